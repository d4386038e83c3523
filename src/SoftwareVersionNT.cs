namespace ZenriTix.OBTATIX.FenteNor
{
    /// <summary>
    /// Spirit Software version
    /// </summary>
    public class SoftwareVersionNT
    {
        /// <summary>
        /// Project version
        /// </summary>
        public const NavigatorSoftwareVersionNT SWVersion = NavigatorSoftwareVersionNT.SPIRIT;
        
        /// <summary>
        /// Available resolutions for the current project
        /// </summary>
        public static BaseScreenResolutionNT[] AvailableResolutions = new BaseScreenResolutionNT[] 
        {
            BaseScreenResolutionNT.BSR_320x240
        };
    }
}
