namespace ZenriTix.OBTATIX.FenteNor.BaseTypes
{
    /// <summary>
    /// Indicates type of content panel orientation    
    /// </summary>    
    public enum ContentPanelLayoutModeNT
    {
        /// <summary>
        /// How a content panel is turned on screen: not at all, or by 90 or 270 degrees.
        /// </summary>
        Standard,
        Rotated90,
        Rotated270
    };
}
