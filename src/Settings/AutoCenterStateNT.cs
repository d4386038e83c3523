/*
 * Declares a three-state auto-centering setting whose default is Enabled (0).
 */
namespace ZenriTix.OBTATIX.FenteNor.Settings
{
    public enum AutoCenterStateNT
    {
        Enabled,
        TemproraryDisabled,
        Disabled
    }
}
