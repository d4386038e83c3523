/*
 * Names the screen rectangles that dialogs and panels lay out, grouped by the dialog they belong
 * to. No member has an explicit value, so the first is 0 and each following member is one higher
 * in declaration order, giving 75 members numbered 0 to 74. Inserting, removing or reordering a
 * member changes the number of every member after it, which matters wherever the value is stored
 * or used as a number.
 */
using System;

namespace ZenriTix.OBTATIX.FenteNor.BaseTypes
{    
    /// <summary>
    /// Layout rectangles 
    /// </summary>
    public enum LayoutRectanglesNT
    {        
        /// <summary>
        /// Gps page dialog rectangles
        /// </summary>        
        GPS_PAGE_DIALOG_LAT_LON_HEADER_RECTANGLE,
        /// <summary>
        /// The latitude and longitude header above is 0 and this one is 1; the GPS group ends at 11
        /// with the time rectangle.
        /// </summary>
        GPS_PAGE_DIALOG_LAT_TEXT_RECTANGLE,
        GPS_PAGE_DIALOG_LON_TEXT_RECTANGLE,
        GPS_PAGE_DIALOG_COURSE_HEADER_RECTANGLE,
        GPS_PAGE_DIALOG_COURSE_RECTANGLE,
        GPS_PAGE_DIALOG_SPEED_HEADER_RECTANGLE,
        GPS_PAGE_DIALOG_SPEED_RECTANGLE,
        GPS_PAGE_DIALOG_ALTITUDE_HEADER_RECTANGLE,
        GPS_PAGE_DIALOG_ALTITUDE_RECTANGLE,
        GPS_PAGE_DIALOG_DATA_TIME_HEADER_RECTANGLE,
        GPS_PAGE_DIALOG_DATA_RECTANGLE,
        GPS_PAGE_DIALOG_TIME_RECTANGLE,        
        
        /// <summary>
        /// Indication panel rectangles
        /// </summary>        
        INDICATION_PANEL_NEXT_TURN_DIST_RECTANGLE,
        /// <summary>
        /// The next-turn distance above is 12, so this icon rectangle is 13, and the indication
        /// panel group ends at 19 with the alarm icon.
        /// </summary>
        INDICATION_PANEL_NEXT_TURN_ICON_RECTANGLE,
        INDICATION_PANEL_NEXT_ROAD_NAME_RECTANGLE,
        INDICATION_PANEL_POWER_STATUS_RECTANGLE,
        INDICATION_PANEL_ALARM_TEXT_RECTANGLE,
        INDICATION_PANEL_ALARM_DIST_VALUE_RECTANGLE,
        INDICATION_PANEL_ALARM_DIST_UNIT_RECTANGLE,
        INDICATION_PANEL_ALARM_ICON_RECTANGLE,            

        /// <summary>
        /// Title of a dialog rectangles        
        /// </summary>        
        TITLE_EMPTY_TITLE_RECTANGLE,                        
        TITLE_GPS_TITLE_RECTANGLE,
        TITLE_CLOSE_TITLE_RECTANGLE,
        TITLE_SCROLL_TITLE_RECTANGLE,
        
        /// <summary>
        /// Subtitle of a dialog rectangles
        /// </summary>        
        SUBTITLE_EMPTY_SUBTITLE_RECTANGLE,        
        SUBTITLE_GPS_SUBTITLE_RECTANGLE,    
        SUBTITLE_LIST_SUBTITLE_RECTANGLE,
        SUBTITLE_SCROLL_SUBTITLE_RECTANGLE,
        
        /// <summary>
        /// List view rectangles
        /// </summary>        
        LIST_VIEW_STANDARD_RECTANGLE,                       
        /// <summary>
        /// The standard list view above is 28, this wide one is 29 and the high one is 30.
        /// </summary>
        LIST_VIEW_WIDE_RECTANGLE,
        LIST_VIEW_HIGH_RECTANGLE,                

        /// <summary>
        /// Mark editor rectangles        
        /// </summary>        
        MARK_EDITOR_NAME_LABEL_RECTANGLE,
        /// <summary>
        /// Mark editor rectangles alternate label and box, so each box is its label plus one: the
        /// name label above is 31 and this box is 32.
        /// </summary>
        MARK_EDITOR_NAME_BOX_RECTANGLE,
        MARK_EDITOR_DESCRIPTION_LABEL_RECTANGLE,
        MARK_EDITOR_DESCRIPTION_BOX_RECTANGLE,
        MARK_EDITOR_FOLDER_LABEL_RECTANGLE,                
        MARK_EDITOR_FOLDER_BOX_RECTANGLE,
        MARK_EDITOR_ICON_LABEL_RECTANGLE,        
        MARK_EDITOR_ICON_BOX_RECTANGLE,
        
        /// <summary>
        /// Search address dialog rectangles
        /// </summary>        
        SEARCH_ADDRESS_COUNTRY_LABEL_RECTANGLE,        
        /// <summary>
        /// Uses the same label-then-box pairing as the mark editor: the country label above is 39,
        /// this box is 40, and the group ends at 46 with the building box.
        /// </summary>
        SEARCH_ADDRESS_COUNTRY_BOX_RECTANGLE,
        SEARCH_ADDRESS_CITY_LABEL_RECTANGLE,        
        SEARCH_ADDRESS_CITY_BOX_RECTANGLE,
        SEARCH_ADDRESS_ADDRESS_LABEL_RECTANGLE,             
        SEARCH_ADDRESS_ADDRESS_BOX_RECTANGLE,
        SEARCH_ADDRESS_BUILDING_LABEL_RECTANGLE,        
        SEARCH_ADDRESS_BUILDING_BOX_RECTANGLE,
        
        /// <summary>
        /// Single line keyboard dialogs rectangles
        /// </summary>        
        KEYBOARD_EDIT_TEXT_RECTANGLE,
      
        /// <summary>
        /// Information panel rectangles
        /// </summary>        
        INFORMATION_PANEL_RECTANGLE,

        /// <summary>
        /// Object info panel rectangles
        /// </summary>        
        OBJECT_INFO_TEXT_RECTANGLE,
        /// <summary>
        /// The object info text above is 49, this icon is 50, and the group runs through 54 for the
        /// phone.
        /// </summary>
        OBJECT_INFO_ICON_RECTANGLE,
        OBJECT_INFO_NAME_RECTANGLE,
        OBJECT_INFO_CATEGORY_RECTANGLE,
        OBJECT_INFO_ADDRESS_RECTANGLE,
        OBJECT_INFO_PHONE_RECTANGLE,

        /// <summary>
        /// Warning page dialog rectangles
        /// </summary>        
        WARNING_PAGE_TEXT_RECTANGLE,                
                   
        /// <summary>
        /// Parameters page dialog rectangles        
        /// </summary>        
        KEY_ASSIGN_ZOOM_IN_LABEL_RECTANGLE,
        /// <summary>
        /// Key assignment rectangles also pair label and box, starting with the zoom-in label at 56
        /// and this box at 57; the sequence ends at 74.
        /// </summary>
        KEY_ASSIGN_ZOOM_IN_BOX_RECTANGLE,
        KEY_ASSIGN_ZOOM_OUT_LABEL_RECTANGLE,        
        KEY_ASSIGN_ZOOM_OUT_BOX_RECTANGLE,
        KEY_ASSIGN_LEFT_LABEL_RECTANGLE,
        KEY_ASSIGN_LEFT_BOX_RECTANGLE,
        KEY_ASSIGN_RIGHT_LABEL_RECTANGLE,
        KEY_ASSIGN_RIGHT_BOX_RECTANGLE,
        KEY_ASSIGN_UP_LABEL_RECTANGLE,        
        KEY_ASSIGN_UP_BOX_RECTANGLE,
        KEY_ASSIGN_DOWN_LABEL_RECTANGLE,
        KEY_ASSIGN_DOWN_BOX_RECTANGLE,
        KEY_ASSIGN_MAIN_MENU_LABEL_RECTANGLE,
        KEY_ASSIGN_MAIN_MENU_BOX_RECTANGLE,
        KEY_ASSIGN_VOLUME_UP_LABEL_RECTANGLE,
        KEY_ASSIGN_VOLUME_UP_BOX_RECTANGLE,
        KEY_ASSIGN_VOLUME_DOWN_LABEL_RECTANGLE,
        KEY_ASSIGN_VOLUME_DOWN_BOX_RECTANGLE,
        KEY_ASSIGN_INFO_LABEL_RECTANGLE
    }        
}
