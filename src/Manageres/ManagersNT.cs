/*
 * Declares state enumerations for three managers. The first lists modes followed by many dialog
 * states, the second has a single information panel state, and the third chooses between a
 * navigation data panel and a GPS status panel. All values are implicit and counted from 0.
 */
namespace ZenriTix.OBTATIX.FenteNor.Manageres
{
    /// <summary>
    /// The four modes come first as 0 to 3, so FullInfoDialog is 4; inserting a member shifts every
    /// later dialog value.
    /// </summary>
    public enum DialogManagerStateNT
    {
        NavigationMode,
        InformationMode,
        MeasurementMode,
        FindingLocationMode,

        FullInfoDialog,
        MarkEditorDialog,
        KeyboardDialog,
        SelectIconDialog,
        MainMenuDialog,
        
        RouteDialog,
        SelectPOICategoryDialog,
        SearchAddressDialog,
        SelectCountryDialog,
        CityListDialog,
        ZipListDialog,
        AddressListDialog,
        SelectRecentlyUsedAddressDialog,
        WalkwayOptionDialogNT,

        SettingsMenuDialog,
        UserPreferencesDialog,
        SystemInfo,        
        SettingsDialog,
        SelectTurnsListDialog,
        MarkListDialog,
        FindPOIDialog,
        GPSPageDialog,
        LanguageDialog,
        ObjectInfoDialog,
        WTGDialog,
        WarningPageDialog,
        MapIconsDialog,

        DebugDialog,
        ShowOnMapDialog,

        KeyAssignDialog, 
        EditTripDialog,

        DetourDialog,
        StartNavigationDialog
    }

    public enum InformationManagerStateNT
    {
        InformationPanel
    }

    public enum NavigationManagerStateNT
    {
        NavigationDataPanel,
        GPSStatusPanel
    }
}
