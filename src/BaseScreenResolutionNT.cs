namespace ZenriTix.OBTATIX.FenteNor
{    
    /// <summary>
    /// Enumeration of possible base screen resolutions.
    /// </summary>       
    public enum BaseScreenResolutionNT
    {       
        /// <summary>
        /// Base screen resolutions, given as width by height in pixels.
        /// </summary>
        BSR_320x240,
        BSR_480x272,
        BSR_800x480,
        BSR_240x320 = BSR_320x240,
        BSR_272x480 = BSR_480x272,
        BSR_480x800 = BSR_800x480
    }

    /// <summary>
    /// Enumeration of possible hardware device types
    /// </summary>    
    public enum HardwareDeviceTypeNT
    {
        /// <summary>
        /// Device kinds that the main window reports to the application.
        /// </summary>
        STANDART_POCKET_PC_2003_DEVICE,
        MALATA_DEVICE
    }

    /// <summary>
    /// Enumeration of possible screen types
    /// </summary>    
    public enum HardwareScreenTypeNT
    {
        /// <summary>
        /// Screen shapes that the main window reports through ScreenType.
        /// </summary>
        HORIZONTAL_RECTANGLE_SCREEN,
        VERTICAL_RECTANGLE_SCREEN,
        SQUARE_SCREEN
    }        
}
