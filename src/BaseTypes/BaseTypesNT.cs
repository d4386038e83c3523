/*
 * Declares shared enumerations and delegate signatures, with no executable code. It covers keys
 * for layout sizes and text positions, panel background images, shading levels and transparency
 * modes, text alignment, and object icon kinds. It also defines handler shapes for clicks, for
 * plain notifications and for opening a waiting panel with three callbacks. Every enum here takes
 * implicit values counted from 0 in declaration order, so inserting, removing or reordering a
 * member renumbers each member after it wherever a value is stored or used as a number.
 */
using System;
using System.Drawing;
using ZenriTix.OBTATIX.FenteNor.Collections;

namespace ZenriTix.OBTATIX.FenteNor.BaseTypes
{
    /// <summary>
    /// Keys are grouped by name prefix and numbered in declaration order. For example, the six
    /// GPS_PAGE members take 0 to 5 and INDICATION_PANEL_HEIGHT_SIZE is 6, so a member added inside
    /// the GPS group would make it 7.
    /// </summary>
    public enum LayoutSizesNT
    {
        GPS_PAGE_SAT_COLUMN_DX_SIZE,
        GPS_PAGE_SAT_COLUMN_TEXT_WIDTH_SIZE,
        GPS_PAGE_SAT_COLUMN_TEXT_HEIGHT_SIZE,
        GPS_PAGE_SAT_COLUMN_WIDTH_SIZE,
        GPS_PAGE_SAT_COLUMN_HEIGHT_SIZE,
        GPS_PAGE_SKY_RADIUS_SIZE,

        INDICATION_PANEL_HEIGHT_SIZE,

        STANDARD_MAP_BUTTON_LEFT_OFFSET_SIZE,
        STANDARD_MAP_BUTTON_TOP_OFFSET_SIZE,
        STANDARD_SETTINGS_BUTTON_TOP_OFFSET_SIZE,
        STANDARD_MENU_BUTTON_TOP_OFFSET_SIZE,
        STANDARD_MULTIBOX_LEFT_OFFSET_SIZE,
        
        COMMON_SETTINGS_SLIDER_WIDTH_SIZE,
        COMMON_SETTINGS_SLIDER_HEIGHT_SIZE,
        COMMON_SETTINGS_ELEM1_X_SIZE,
        COMMON_SETTINGS_ELEM1_Y_SIZE, 
        COMMON_SETTINGS_ELEM2_Y_SIZE,
        COMMON_SETTINGS_ELEM3_Y_SIZE,
        COMMON_SETTINGS_ELEM4_Y_SIZE,
        COMMON_SETTINGS_ELEM5_Y_SIZE,
        COMMON_SETTINGS_ELEM1_SX_SIZE,
        COMMON_SETTINGS_ELEM2_SX_SIZE,
        COMMON_SETTINGS_ELEM3_SX_SIZE,
        COMMON_SETTINGS_ELEM4_SX_SIZE, 
        COMMON_SETTINGS_ELEM1_SY_SIZE,
        COMMON_SETTINGS_ELEM2_SY_SIZE,
        COMMON_SETTINGS_ELEM3_SY_SIZE,
        COMMON_SETTINGS_ELEM4_SY_SIZE,
        COMMON_SETTINGS_ELEM5_SY_SIZE,
        COMMON_SETTINGS_BETWEEN_ELEM_SY_SIZE,
        COMMON_SETTINGS_TEXT_SX_SIZE,

        LIST_VIEW_ICON_BOX_WIDTH_SIZE, 
        LIST_VIEW_DISTANCE_BOX_WIDTH_SIZE,
        LIST_VIEW_METAL_BAR_Y_OFFSET_SIZE,
        LIST_VIEW_ARROW_X_OFFSET_SIZE,
        LIST_VIEW_ITEM_HEIGHT_SIZE,
        LIST_VIEW_ITEM_TEXT_X_OFFSET_SIZE,
        LIST_VIEW_ITEM_TEXT_Y_OFFSET_SIZE,

        MARK_EDITOR_BUTTON_FONT_SIZE,

        SEARCH_ADDRESS_BUTTON_FONT_SIZE,

        KEYBOARD_KEY_START_X_OFFSET_SIZE,
        KEYBOARD_KEY_START_Y_OFFSET_SIZE,
        KEYBOARD_KEY_X_OFFSET_SIZE,
        KEYBOARD_KEY_Y_OFFSET_SIZE,
        KEYBOARD_KEY_WIDTH_SIZE,
        KEYBOARD_KEY_HEIGHT_SIZE,
        KEYBOARD_CURSOR_X_OFFSET_SIZE,
        KEYBOARD_CURSOR_Y_OFFSET_SIZE,
        KEYBOARD_CURSOR_WIDTH_SIZE,
        KEYBOARD_CURSOR_HEIGHT_SIZE,
        KEYBOARD_TEXT_X_OFFSET_SIZE,
        KEYBOARD_TEXT_Y_OFFSET_SIZE,
        KEYBOARD_DELETE_BUTTON_NEED,

        SYSTEM_INFO_X_OFFSET_SIZE,
        SYSTEM_INFO_Y_OFFSET_SIZE,
        SYSTEM_INFO_TEXT_X_OFFSET_SIZE,
        SYSTEM_INFO_TEXT_INDENT_SIZE,
        SYSTEM_INFO_TEXT_STRING_HEIGHT_SIZE,

        WAITING_PANEL_X_OFFSET_SIZE,
        WAITING_PANEL_Y_OFFSET_SIZE,
        WAITING_PANEL_TEXT_HEIGHT_SIZE,

        WALKWAY_OPTION_X_OFFSET_SIZE,
        WALKWAY_OPTION_Y_OFFSET_SIZE,
        WALKWAY_OPTION_Y_OFFSET_BETWEEN_ITEMS_SIZE,
        WALKWAY_OPTION_OFFSET_BETWEEN_LINES_IN_MULTIBOXES_SIZE,
        WALKWAY_OPTION_TITLE_HEIGHT_SIZE,

        NAVIGATION_DATA_VALUE_BOTTOM_OFFSET_SIZE,
        NAVIGATION_DATA_UNIT_BOTTOM_OFFSET_SIZE,
        NAVIGATION_DATA_TOP_OFFSET_SIZE,

        EXIT_CONFIRMATION_X_OFFSET_SIZE,
        EXIT_CONFIRMATION_Y_OFFSET_SIZE,
        EXIT_CONFIRMATION_BEWEEN_LABELS_AND_BUTTONS_SIZE,
        
        SELECT_ICON_Y_OFFSET_SIZE,

        ROTATION_PANEL_X_OFFSET_SIZE,
        ROTATION_PANEL_Y_OFFSET_SIZE,
        ROTATION_PANEL_SIDE_SIZE
    }


    /// <summary>
    /// The numbering runs from GPS_PAGE_DIALOG_LAT_LON_HEADER_ALIGNMENT at 0 to
    /// SEARCH_ADDRESS_GO_BUTTON_TEXT_ALIGNMENT, the last, at 16.
    /// </summary>
    public enum LayoutTextPositionsNT
    {
        GPS_PAGE_DIALOG_LAT_LON_HEADER_ALIGNMENT,
        GPS_PAGE_DIALOG_LAT_TEXT_ALIGNMENT, 
        GPS_PAGE_DIALOG_LON_TEXT_ALIGNMENT,
        GPS_PAGE_DIALOG_COURSE_HEADER_ALIGNMENT,
        GPS_PAGE_DIALOG_SPEED_HEADER_ALIGNMENT,
        GPS_PAGE_DIALOG_ALTITUDE_HEADER_ALIGNMENT,
        GPS_PAGE_DIALOG_DATA_TIME_HEADER_ALIGNMENT,

        INDICATION_PANEL_MAIN_MENU_TEXT_ALIGNMENT,

        TITLE_EMPTY_TITLE_ALIGNMENT,
        TITLE_GPS_TITLE_ALIGNMENT,
        TITLE_CLOSE_TITLE_ALIGNMENT,
        TITLE_SCROLL_TITLE_ALIGNMENT,

        SUBTITLE_EMPTY_SUBTITLE_ALIGNMENT,
        SUBTITLE_GPS_SUBTITLE_ALIGNMENT,
        SUBTITLE_LIST_SUBTITLE_ALIGNMENT,
        SUBTITLE_SCROLL_SUBTITLE_ALIGNMENT,

        SEARCH_ADDRESS_GO_BUTTON_TEXT_ALIGNMENT
    }


    /// <summary>
    /// Carries the sender, the click position as a System.Drawing.Point and a LongClick flag, so
    /// one handler serves both kinds of press.
    /// </summary>
    public delegate void OnClickedHandlerNT(object Sender, Point Location, Boolean LongClick);
    public delegate void OnHandlerNT(object Sender);
    /// <summary>
    /// The prompt and button texts come in normal and failed pairs, and the three callbacks use the
    /// WaitingPanel delegate types declared just below.
    /// </summary>
    public delegate void OnWaitingPanelHandlerNT(String TitleText, String NormalPromptText, String FailedPromptText, String NormalButtonText, String FailedButtonText, WaitingPanelStartingDelegateNT StartCallback, WaitingPanelProgressDelegateNT ProgressCallback, WaitingPanelTerminationDelegateNT TerminationCallback);
    /// <summary>
    /// IsFinished and IsSuccess are out parameters, so every implementation must assign both before
    /// returning. ProgressValue is ref, so the implementation reads the caller's current value and
    /// may replace it.
    /// </summary>
    public delegate void WaitingPanelProgressDelegateNT(out Boolean IsFinished, ref Int32 ProgressValue, out Boolean IsSuccess);
    public delegate void WaitingPanelStartingDelegateNT();
    public delegate void WaitingPanelTerminationDelegateNT(Boolean IsCancelsed);

    /// <summary>
    /// NONE is last, so its value is 11. An unassigned field holds
    /// default(PanelBackgroundBitmapsNT), which is PNG_GEN_BG, not NONE.
    /// </summary>
    public enum PanelBackgroundBitmapsNT
    {
        PNG_GEN_BG,
        PNG_GND_BG,
        PNG_GPS_BG,
        PNG_KB_BG,
        PNG_MM_BG,
        PNG_MSS_BG,
        PNG_SETT_BG,
        PNG_ST_BG,
        PNG_SYS_BG,
        PNG_WN_BG,
        PNG_WTG_BG, 
        NONE
    }

    /// <summary>
    /// Ordered from Lightest at 0 to Darkest at 4, so a numeric comparison orders the shades;
    /// moving a member breaks that ordering.
    /// </summary>
    public enum PanelBaseBackgroundColorIndexNT
    {
        Lightest, 
        Light, 
        Standard,
        Dark,
        Darkest
    }

    /// <summary>
    /// CompletelyOpaque is 0 and so is the default. Without [Flags], the last member is its own
    /// value rather than a combination of opacity and click behaviour.
    /// </summary>
    public enum PanelBaseBackgroundModeNT
    {
        CompletelyOpaque,
        HalfTransparent,
        CompletelyTransparent,
        CompletelyOpaqueAndClickTransparent
    }

    public enum TextAlignmentNT
    {
        Left,
        Center,
        Right
    }

    /// <summary>
    /// Vertical counterpart to TextAlignmentNT. Center is 1 in both, but they are distinct types
    /// and need an explicit cast to convert.
    /// </summary>
    public enum TextVerticalAlignmentNT
    {
        Up,
        Center,
        Down
    }


    /// <summary>
    /// Default is ObjectIcon; the three members take 0, 1 and 2.
    /// </summary>
    public enum amObjectIconType
    {
        ObjectIcon,
        POIIcon,
        DPOIIcon
    }

}
