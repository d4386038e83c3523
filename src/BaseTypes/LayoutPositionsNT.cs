namespace ZenriTix.OBTATIX.FenteNor.BaseTypes
{    
    /// <summary>
    /// Layout points
    /// </summary>
    public enum LayoutPositionsNT
    {
        /// <summary>
        /// Positions in Gps page dialog
        /// </summary>        
        GPS_PAGE_DIALOG_SCY_POSITION,
        /// <summary>
        /// Named layout points, grouped by dialog. The values are sequential, so inserting one
        /// renumbers every entry after it.
        /// </summary>
        GPS_PAGE_DIALOG_SATELITE_BAR_POSITION,                

        /// <summary>
        /// Positions in Indication panel    
        /// </summary>        
        INDICATION_PANEL_CENTER_BUTTON_POSITION,
        /// <summary>
        /// Button and status points of the indication panel.
        /// </summary>
        INDICATION_PANEL_LOCATION_BUTTON_POSITION,
        INDICATION_PANEL_LEFT_BUTTON_POSITION,
        INDICATION_PANEL_GPS_STATUS_POSITION,
        INDICATION_PANEL_MAIN_MENU_POSITION,                

        /// <summary>
        /// Positions in Standard menu dialog
        /// </summary>        
        STANDARD_MENU_BUTTON_1_POSITION,
        /// <summary>
        /// Six menu button slots, numbered 1 to 6 in order.
        /// </summary>
        STANDARD_MENU_BUTTON_2_POSITION,
        STANDARD_MENU_BUTTON_3_POSITION,
        STANDARD_MENU_BUTTON_4_POSITION,
        STANDARD_MENU_BUTTON_5_POSITION,
        STANDARD_MENU_BUTTON_6_POSITION,                

        /// <summary>
        /// Positions in Standard buttons bar
        /// </summary>        
        STANDARD_MAP_BUTTON_POSITION,
        /// <summary>
        /// Shared button slots of the standard buttons bar.
        /// </summary>
        STANDARD_SETTINGS_BUTTON_POSITION,
        STANDARD_LEFT_BUTTON_POSITION,
        STANDARD_RIGHT_BUTTON_POSITION,
        STANDARD_OK_BUTTON_POSITION,
        STANDARD_CLOSE_BUTTON_POSITION,                

        /// <summary>
        /// Positions in User preferences dialog        
        /// </summary>        
        USER_PREFERENCES_GENERAL_SETTINGS_POSITION,
        /// <summary>
        /// One slot for each entry in the user preferences dialog.
        /// </summary>
        USER_PREFERENCES_LANGUAGE_POSITION,
        USER_PREFERENCES_ROUTING_POSITION,
        USER_PREFERENCES_DISPLAY_OPTIONS_POSITION,
        USER_PREFERENCES_VOICE_OPTIONS_POSITION,
        USER_PREFERENCES_SIMULATION_POSITION,
        USER_PREFERENCES_ALARMS_POSITION,
        USER_PREFERENCES_RESET_POSITION,                

        /// <summary>
        /// Positions in Map control panel
        /// </summary>        
        MAP_CONTROL_PANEL_ZOOM_IN_POSITION,
        /// <summary>
        /// Map control buttons. The alternative back button has its own slot next to the usual one.
        /// </summary>
        MAP_CONTROL_PANEL_ZOOM_OUT_POSITION,
        MAP_CONTROL_PANEL_SHOW_ROUTE_POSITION,
        MAP_CONTROL_PANEL_CLOSE_APP_POSITION,
        MAP_CONTROL_PANEL_BACK_BUTTON_POSITION,
        MAP_CONTROL_PANEL_ALTERNATIVE_BACK_BUTTON_POSITION,                

        /// <summary>
        /// Positions in List view dialog
        /// </summary>        
        LIST_VIEW_ADDITIONAL_BUTTON1_POSITION,
        /// <summary>
        /// Five extra button slots for the list view, numbered 1 to 5.
        /// </summary>
        LIST_VIEW_ADDITIONAL_BUTTON2_POSITION,
        LIST_VIEW_ADDITIONAL_BUTTON3_POSITION,
        LIST_VIEW_ADDITIONAL_BUTTON4_POSITION,
        LIST_VIEW_ADDITIONAL_BUTTON5_POSITION,
                
        /// <summary>
        /// Positions in Mark editor dialog
        /// </summary>          
        MARK_EDITOR_SET_HOME_BUTTON_POSITION,
        /// <summary>
        /// Button slots of the mark editor dialog.
        /// </summary>
        MARK_EDITOR_DELETE_BUTTON_POSITION,
        MARK_EDITOR_SHOW_ON_MAP_BUTTON_POSITION,
        MARK_EDITOR_GO_BUTTON_POSITION,
        MARK_EDITOR_ACCEPT_BUTTON_POSITION,                

        /// <summary>
        /// Positions in Search address dialog
        /// </summary>          
        SEARCH_ADDRESS_CITY_BUTTON_POSITION,
        /// <summary>
        /// Button slots of the search address dialog.
        /// </summary>
        SEARCH_ADDRESS_RECENTER_MAP_BUTTON_POSITION,
        SEARCH_ADDRESS_RECALL_BUTTON_POSITION,
        SEARCH_ADDRESS_ACTIVATE_ROUTE_BUTTON_POSITION,                

        /// <summary>
        /// Grouped by keyboard dialog. Each keyboard dialog has this 3 buttons in same locations.
        /// </summary>        
        KEYBOARD_ACCEPT_BUTTON_POSITION,        
        /// <summary>
        /// Every keyboard dialog uses these three slots in the same places.
        /// </summary>
        KEYBOARD_BACK_BUTTON_POSITION,
        KEYBOARD_ADDITIONAL_BUTTON_POSITION,
        
        /// <summary>
        /// Positions in Information panel
        /// </summary>        
        INFORMATION_PANEL_INFORMATION_BUTTON_POSITION,
        /// <summary>
        /// Action buttons of the information panel.
        /// </summary>
        INFORMATION_PANEL_START_ASSIGN_POSITION,
        INFORMATION_PANEL_DESTINATION_ASSIGN_POSITION,
        INFORMATION_PANEL_ADD_MARK_POSITION,
        INFORMATION_PANEL_BLOCKED_ROAD_POSITION,
        INFORMATION_PANEL_SET_VIA_POSITION,
        INFORMATION_PANEL_CLOSE_BUTTON_POSITION,                

        /// <summary>
        /// Positions in Where to go dialog        
        /// </summary>        
        WTG_ADDRESS_POSITION,
        /// <summary>
        /// Entries of the "where to go" dialog.
        /// </summary>
        WTG_HOME_POSITION,
        WTG_POI_POSITION,
        WTG_CONTACT_POSITION,

        /// <summary>
        /// Positions in Warning page
        /// </summary>        
        WARNING_PAGE_UP_POSITION,
        /// <summary>
        /// Navigation and accept slots of the warning page.
        /// </summary>
        WARNING_PAGE_DOWN_POSITION,
        WARNING_PAGE_ACCEPT_POSITION,
        WARNING_PAGE_LANGUAGE_POSITION,
        WARNING_PAGE_PAGE_NUM_POSITION,

        /// <summary>
        /// Asynchronous operation cursor position
        /// </summary>        
        ASYNCHRONOUS_OPERATION_CURSOR_POSITION,

        /// <summary>
        /// Show on map back button position
        /// </summary>        
        SHOW_ON_MAP_BACK_BUTTON_POSITION
    }            
}
