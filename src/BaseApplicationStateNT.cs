namespace ZenriTix.OBTATIX.FenteNor
{
    /// <summary>
    /// Enumeration of possible current states of application.
    /// </summary>	
    public enum BaseApplicationStateNT
    {                                    
        /// <summary>
        /// The states the application can be in. Only WaitingExitConfirmation has matching switch
        /// methods shown in the application interface.
        /// </summary>
        Drag, 
        Waiting,      
        Navigation,
        Information,
        Measurement,
        FindingLocation,
        WaitingExitConfirmation
    }   
}
