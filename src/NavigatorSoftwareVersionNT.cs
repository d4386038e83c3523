namespace ZenriTix.OBTATIX.FenteNor
{
    /// <summary>
    /// Enumeration of possible navigator software versions
    /// </summary>
    public enum NavigatorSoftwareVersionNT
    {
        /// <summary>
        /// PRODUCT_NAME and RESOURCE_DLL_FILE_NAME branch on these values. Keep those checks in
        /// step when a value is added.
        /// </summary>
        SPEEGO,
        SPIRIT,
        MOTIVO,
        SPIRITXP
    }
}
