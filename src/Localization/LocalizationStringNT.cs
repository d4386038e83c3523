/*
 * Declares a flat catalogue of localization keys: one class whose only members are public string
 * constants, each holding text identical to its own identifier, so UNITS_TIME_HOUR holds
 * "UNITS_TIME_HOUR". The class has no methods, no state and no required call order. Other code
 * reads a constant wherever it needs a key, and nothing in the class turns a key into translated
 * text. The nested #region blocks group the keys by screen or feature but leave no trace in the
 * compiled class. C# forbids two members with the same name, and every value equals its name, so
 * no two keys share a value.
 */
#region

using System;

#endregion

namespace ZenriTix.OBTATIX.FenteNor.Localization
{
    /// <summary>
    /// A public, non-static class with no instance members, used only through its const fields, for
    /// example LocalizationStringNT.KEYBOARD_SPACE. Each const is a compile-time literal that the
    /// compiler copies into every caller. A caller built in another assembly therefore keeps the
    /// old text after a value here changes, until that caller is rebuilt. Adding a constant does
    /// not affect existing callers. Renaming one breaks them at compile time, and keeping the old
    /// value under a new name would end the name-equals-value match that every key here has.
    /// </summary>
    public class LocalizationStringNT
    {
        #region Fields

        #region Units

        /// <summary>
        /// Four speed-unit keys, one for each unit named in its identifier. The class has no
        /// speed-unit key beyond these four, so code that picks a unit must land on one of these
        /// exact strings.
        /// </summary>
        public const string UNITS_SPEED_KILOMETERS_PER_HOUR = "UNITS_SPEED_KILOMETERS_PER_HOUR";
        public const string UNITS_SPEED_KNOTS = "UNITS_SPEED_KNOTS";
        public const string UNITS_SPEED_METERS_PER_SECOND = "UNITS_SPEED_METERS_PER_SECOND";
        public const string UNITS_SPEED_MILES_PER_HOUR = "UNITS_SPEED_MILES_PER_HOUR";
        /// <summary>
        /// The small-distance units come as a pair, meters and feet. They are separate from the
        /// big-distance keys below, so a distance shown in meters and one shown in kilometers use
        /// different keys.
        /// </summary>
        public const string UNITS_SMALL_DISTANCE_METERS = "UNITS_SMALL_DISTANCE_METERS";
        public const string UNITS_SMALL_DISTANCE_FEET = "UNITS_SMALL_DISTANCE_FEET";
        /// <summary>
        /// Three big-distance keys. Each value is spelled exactly as its identifier, including
        /// STATUE, so the matching entry in any resource table must carry that same spelling.
        /// </summary>
        public const string UNITS_BIG_DISTANCE_KILOMETERS = "UNITS_BIG_DISTANCE_KILOMETERS";
        public const string UNITS_BIG_DISTANCE_NAUTICAL_MILES = "UNITS_BIG_DISTANCE_NAUTICAL_MILES";
        public const string UNITS_BIG_DISTANCE_STATUE_MILES = "UNITS_BIG_DISTANCE_STATUE_MILES";
        /// <summary>
        /// The only time-unit key in the class; no minute or second unit key is declared alongside
        /// it.
        /// </summary>
        public const string UNITS_TIME_HOUR = "UNITS_TIME_HOUR";

        #endregion

        #region Settings

        /// <summary>
        /// A settings tab key that sits outside the nested GPS Fix region. Region placement is
        /// purely visual, so moving a constant between regions changes neither its name nor its
        /// value.
        /// </summary>
        public const string SETTINGS_TRACK_TAB = "SETTINGS_TRACK_TAB";

        #region GPS Fix

        /// <summary>
        /// A heading key followed by three option keys (NO, 2D, 3D), all sharing the
        /// SETTINGS_GPS_FIX prefix. Prefix concatenation works here: "SETTINGS_GPS_FIX" + "_3D"
        /// yields "SETTINGS_GPS_FIX_3D", the value on the last line of the group.
        /// </summary>
        public const string SETTINGS_GPS_FIX = "SETTINGS_GPS_FIX";
        public const string SETTINGS_GPS_FIX_NO = "SETTINGS_GPS_FIX_NO";
        public const string SETTINGS_GPS_FIX_2D = "SETTINGS_GPS_FIX_2D";
        public const string SETTINGS_GPS_FIX_3D = "SETTINGS_GPS_FIX_3D";

        #endregion

        #endregion

        #region Start Page

        //Warning Page
        public const string WARNING_PAGE_HEADER = "WARNING_PAGE_HEADER";
        /// <summary>
        /// The warning page keys come in two sets of three articles: plain ones and ones ending in
        /// _GS. The header key just above has no _GS variant, so both sets share that single header
        /// key.
        /// </summary>
        public const string WARNING_PAGE_FIRST_ARTICLE = "WARNING_PAGE_FIRST_ARTICLE";
        public const string WARNING_PAGE_SECOND_ARTICLE = "WARNING_PAGE_SECOND_ARTICLE";
        public const string WARNING_PAGE_THIRD_ARTICLE = "WARNING_PAGE_THIRD_ARTICLE";
        /// <summary>
        /// The _GS keys are distinct strings from their plain counterparts. Looking up
        /// "WARNING_PAGE_FIRST_ARTICLE_GS" never returns the entry for
        /// "WARNING_PAGE_FIRST_ARTICLE", so each needs its own entry wherever keys are resolved.
        /// </summary>
        public const string WARNING_PAGE_FIRST_ARTICLE_GS = "WARNING_PAGE_FIRST_ARTICLE_GS";
        public const string WARNING_PAGE_SECOND_ARTICLE_GS = "WARNING_PAGE_SECOND_ARTICLE_GS";
        public const string WARNING_PAGE_THIRD_ARTICLE_GS = "WARNING_PAGE_THIRD_ARTICLE_GS";

        #endregion

        #region Closing Page

        //Closing Page
        public const string CLOSING_TEXT = "CLOSING_TEXT";

        #endregion

        #region Exit confirmation

        /// <summary>
        /// A single-key region. The whole prompt lives under one key, so any line breaks or wording
        /// changes belong in the resource text, not here.
        /// </summary>
        public const string EXIT_CONFIRMATION_TEXT = "EXIT_CONFIRMATION_TEXT";

        #endregion

        #region No Charts Warning

        /// <summary>
        /// The message is split across two keys, LINE1 and LINE2. A caller wanting the full text
        /// has to read both, and the order is carried only by the numeral in each name.
        /// </summary>
        public const string NO_DETAILED_CHART_AVAILABLE_LINE1_TEXT = "NO_DETAILED_CHART_AVAILABLE_LINE1_TEXT";
        public const string NO_DETAILED_CHART_AVAILABLE_LINE2_TEXT = "NO_DETAILED_CHART_AVAILABLE_LINE2_TEXT";

        #endregion

        #region VirtualKeyboard

        /// <summary>
        /// Four keyboard labels, one for each of space, cancel, accept and clear. No key here
        /// covers other keys such as backspace or shift.
        /// </summary>
        public const string KEYBOARD_SPACE = "KEYBOARD_SPACE";
        public const string KEYBOARD_CANCEL = "KEYBOARD_CANCEL";
        public const string KEYBOARD_ACCEPT = "KEYBOARD_ACCEPT";
        public const string KEYBOARD_CLEAR = "KEYBOARD_CLEAR";

        #endregion

        #region POI Full Info

        /// <summary>
        /// The title and the object-list caption open the POI full-info group. The info-button key
        /// below is separated from them by a blank line only.
        /// </summary>
        public const string FULL_INFO_TITLE = "FULL_INFO_TITLE";
        public const string FULL_INFO_OBJECT_LIST_CAPTION = "FULL_INFO_OBJECT_LIST_CAPTION";

        /// <summary>
        /// The button key shares the FULL_INFO_ prefix but not the FULL_INFO_POI_ prefix used by
        /// the four field keys after it.
        /// </summary>
        public const string FULL_INFO_OBJECT_INFO_BUTTON = "FULL_INFO_OBJECT_INFO_BUTTON";

        //POI
        public const string FULL_INFO_POI_CATEGORY = "FULL_INFO_POI_CATEGORY";
        /// <summary>
        /// Together with FULL_INFO_POI_CATEGORY just above, these keys form four field labels with
        /// the common prefix FULL_INFO_POI_: category, name, information and address.
        /// </summary>
        public const string FULL_INFO_POI_NAME = "FULL_INFO_POI_NAME";
        public const string FULL_INFO_POI_INFORMATION = "FULL_INFO_POI_INFORMATION";
        public const string FULL_INFO_POI_ADDRESS = "FULL_INFO_POI_ADDRESS";

        #endregion

        #region POI Object Info

        /// <summary>
        /// The object-info group mirrors the full-info group's title-plus-caption layout. It adds a
        /// show-on-map key, but its identifiers use the OBJECT_INFO_ prefix, so none of its values
        /// overlap with FULL_INFO_ keys.
        /// </summary>
        public const string OBJECT_INFO_TITLE = "OBJECT_INFO_TITLE";
        public const string OBJECT_INFO_ATTRIBUTE_LIST_CAPTION = "OBJECT_INFO_ATTRIBUTE_LIST_CAPTION";
        public const string OBJECT_INFO_SHOW_ON_MAP = "OBJECT_INFO_SHOW_ON_MAP";

        /// <summary>
        /// This key sits inside the POI Object Info region but carries the ROTATION_ prefix, not
        /// OBJECT_INFO_, so a search by prefix for the region's keys would miss it.
        /// </summary>
        public const string ROTATION_NORTH_DIRECTION_SIGN = "ROTATION_NORTH_DIRECTION_SIGN";

        #endregion

        #region Map Page Popup's localization

        /// <summary>
        /// The region label names popups, yet its keys carry three different prefixes:
        /// ABOUT_DIALOG_, MAIN_MENU_DIALOG_ and MARK_EDITOR_/MARK_EDIT_. Finding every key in the
        /// region therefore needs more than one prefix.
        /// </summary>
        public const string ABOUT_DIALOG_COPYRIGHT_TITLE = "ABOUT_DIALOG_COPYRIGHT_TITLE";

        /// <summary>
        /// Version and build are separate keys, so the label for each is stored and translated
        /// independently.
        /// </summary>
        public const string ABOUT_DIALOG_APPLICATION_VERSION = "ABOUT_DIALOG_APPLICATION_VERSION";
        public const string ABOUT_DIALOG_APPLICATION_BUILD = "ABOUT_DIALOG_APPLICATION_BUILD";
        /// <summary>
        /// A title key followed by three menu-item keys. More MAIN_MENU_DIALOG_ keys are declared
        /// far below under the Dialogs region, so the full set of main-menu keys is split across
        /// two regions.
        /// </summary>
        public const string MAIN_MENU_DIALOG_TITLE = "MAIN_MENU_DIALOG_TITLE";

        public const string MAIN_MENU_DIALOG_MEASURE = "MAIN_MENU_DIALOG_MEASURE";
        public const string MAIN_MENU_DIALOG_ROUTE = "MAIN_MENU_DIALOG_ROUTE";
        public const string MAIN_MENU_DIALOG_SETTINGS = "MAIN_MENU_DIALOG_SETTINGS";

        //Mark Editor
        public const string MARK_EDITOR_TITLE = "MARK_EDITOR_TITLE";
        /// <summary>
        /// The mark editor field labels share the MARK_EDITOR_ prefix. Latitude and longitude are
        /// separate keys next to the combined position key, so both the single and the split form
        /// have their own text.
        /// </summary>
        public const string MARK_EDITOR_NAME = "MARK_EDITOR_NAME";
        public const string MARK_EDITOR_DESCRIPTION = "MARK_EDITOR_DESCRIPTION";
        public const string MARK_EDITOR_ICON = "MARK_EDITOR_ICON";
        public const string MARK_EDITOR_DATE = "MARK_EDITOR_DATE";
        public const string MARK_EDITOR_POSITION = "MARK_EDITOR_POSITION";
        public const string MARK_EDITOR_LATITUDE = "MARK_EDITOR_LATITUDE";
        public const string MARK_EDITOR_LONGITUDE = "MARK_EDITOR_LONGITUDE";
        public const string MARK_EDITOR_NEW_ICON_NAME = "MARK_EDITOR_NEW_ICON_NAME";
        public const string MARK_EDITOR_FOLDER_NAME = "MARK_EDITOR_FOLDER_NAME";
        public const string MARK_EDITOR_GO = "MARK_EDITOR_GO";
        /// <summary>
        /// The three confirmation keys use the shorter prefix MARK_EDIT_ rather than MARK_EDITOR_.
        /// A lookup built from "MARK_EDITOR_" + "CONFIRMATION_EDIT" would form a string that
        /// matches none of the values here.
        /// </summary>
        public const string MARK_EDIT_CONFIRMATION_MARK_NAME = "MARK_EDIT_CONFIRMATION_MARK_NAME";
        public const string MARK_EDIT_CONFIRMATION_EDIT = "MARK_EDIT_CONFIRMATION_EDIT";
        public const string MARK_EDIT_CONFIRMATION_DELETE = "MARK_EDIT_CONFIRMATION_DELETE";

        //Track List
        public const string TRACK_LIST_TITLE = "TRACK_LIST_TITLE";

        /// <summary>
        /// The accept and discard keys have a GENERAL_ prefix rather than one tied to this region,
        /// so they are not specific to any one dialog.
        /// </summary>
        public const string GENERAL_CONFIRMATION_ACCEPT = "GENERAL_CONFIRMATION_ACCEPT";
        public const string GENERAL_CONFIRMATION_DISCARD = "GENERAL_CONFIRMATION_DISCARD";

        #endregion

        #region Select Locations

        /// <summary>
        /// A title followed by five source-option keys (map, address, POI, mark, home), all
        /// prefixed SELECT_LOCATION_.
        /// </summary>
        public const string SELECT_LOCATION_TITLE = "SELECT_LOCATION_TITLE";

        public const string SELECT_LOCATION_MAP = "SELECT_LOCATION_MAP";
        public const string SELECT_LOCATION_ADDRESS = "SELECT_LOCATION_ADDRESS";
        public const string SELECT_LOCATION_POI = "SELECT_LOCATION_POI";
        public const string SELECT_LOCATION_MARK = "SELECT_LOCATION_MARK";
        public const string SELECT_LOCATION_HOME = "SELECT_LOCATION_HOME";

        /// <summary>
        /// The route-calculation waiting keys pair a prompt with a button for each of two states,
        /// NORMAL and FAILED. Only the long title has no state suffix, so both states share it.
        /// </summary>
        public const string ROUTE_CALCULATION_WAITING_LONG_TITLE = "ROUTE_CALCULATION_WAITING_LONG_TITLE";
        public const string ROUTE_CALCULATION_WAITING_PROMPT_NORMAL = "ROUTE_CALCULATION_WAITING_PROMPT_NORMAL";
        public const string ROUTE_CALCULATION_WAITING_BUTTON_NORMAL = "ROUTE_CALCULATION_WAITING_BUTTON_NORMAL";

        /// <summary>
        /// The failure pair matches the normal pair above: replacing the suffix NORMAL with FAILED
        /// in "ROUTE_CALCULATION_WAITING_PROMPT_NORMAL" yields exactly this value.
        /// </summary>
        public const string ROUTE_CALCULATION_WAITING_PROMPT_FAILED = "ROUTE_CALCULATION_WAITING_PROMPT_FAILED";
        public const string ROUTE_CALCULATION_WAITING_BUTTON_FAILED = "ROUTE_CALCULATION_WAITING_BUTTON_FAILED";

        #endregion

        #region Routing Option Page

        /// <summary>
        /// The unnamed-road key stands apart from the nine segment-type keys that follow, all of
        /// which end in _TEXT.
        /// </summary>
        public const string ROUTING_UNNAMED_ROAD_TEXT = "ROUTING_UNNAMED_ROAD_TEXT";

        //segment type
        public const string ROUTING_FERRY_TEXT = "ROUTING_FERRY_TEXT";
        /// <summary>
        /// There are nine ROUTING_*_TEXT segment keys. A parallel set of nine TURN_LIST_ segment
        /// keys appears below, spelled differently: MULTI_CARRIAGE_WAY here but MULTI_CARRIAGEWAY
        /// there, and SLIP_ROAD here but RAMP there. A key from one set cannot stand in for the
        /// other.
        /// </summary>
        public const string ROUTING_MULTI_CARRIAGE_WAY_TEXT = "ROUTING_MULTI_CARRIAGE_WAY_TEXT";
        public const string ROUTING_SINGLE_CARRIAGE_WAY_TEXT = "ROUTING_SINGLE_CARRIAGE_WAY_TEXT";
        public const string ROUTING_ROUNDABOUT_TEXT = "ROUTING_ROUNDABOUT_TEXT";
        public const string ROUTING_PARKING_AREA_TEXT = "ROUTING_PARKING_AREA_TEXT";
        public const string ROUTING_SLIP_ROAD_TEXT = "ROUTING_SLIP_ROAD_TEXT";
        public const string ROUTING_WALKWAY_TEXT = "ROUTING_WALKWAY_TEXT";
        public const string ROUTING_BRIDGE_TUNNEL_TEXT = "ROUTING_BRIDGE_TUNNEL_TEXT";
        public const string ROUTING_LOCAL_ROAD_TEXT = "ROUTING_LOCAL_ROAD_TEXT";

        #endregion

        #region Mark Search

        /// <summary>
        /// The mark-search dialog has a title and a range key. Range keys with the same role but
        /// separate text exist for POI search (SEARCH_POI_DIALOG_RANGE), so each search dialog owns
        /// its own range label.
        /// </summary>
        public const string SEARCH_MARK_DIALOG_TITLE = "SEARCH_MARK_DIALOG_TITLE";
        public const string SEARCH_MARK_DIALOG_RANGE = "SEARCH_MARK_DIALOG_RANGE";

        /// <summary>
        /// The mark list dialog has two titles, one for the mark list and one for the folder list,
        /// then folder actions (choose, add, edit, delete) and contact actions (add, delete). There
        /// is no edit-contact key among them.
        /// </summary>
        public const string MARK_LIST_DIALOG_TITLE = "MARK_LIST_DIALOG_TITLE";
        public const string MARK_FOLDER_LIST_DIALOG_TITLE = "MARK_FOLDER_LIST_DIALOG_TITLE";
        public const string MARK_LIST_DIALOG_CHOOSE_FOLDER = "MARK_LIST_DIALOG_CHOOSE_FOLDER";
        public const string MARK_LIST_DIALOG_ADD_FOLDER = "MARK_LIST_DIALOG_ADD_FOLDER";
        public const string MARK_LIST_DIALOG_EDIT_FOLDER = "MARK_LIST_DIALOG_EDIT_FOLDER";
        public const string MARK_LIST_DIALOG_DELETE_FOLDER = "MARK_LIST_DIALOG_DELETE_FOLDER";
        public const string MARK_LIST_DIALOG_ADD_CONTACT = "MARK_LIST_DIALOG_ADD_CONTACT";
        public const string MARK_LIST_DIALOG_DELETE_CONTACT = "MARK_LIST_DIALOG_DELETE_CONTACT";

        #endregion

        #region Search Address

        /// <summary>
        /// The address-search field labels share the SEARCH_ADDRESS_ prefix. The house-number label
        /// SEARCH_ADDRESS_H_NUMBER is declared much further down, outside this region, but carries
        /// the same prefix.
        /// </summary>
        public const string SEARCH_ADDRESS_TITLE = "SEARCH_ADDRESS_TITLE";

        public const string SEARCH_ADDRESS_COUNTRY = "SEARCH_ADDRESS_COUNTRY";
        public const string SEARCH_ADDRESS_CITY = "SEARCH_ADDRESS_CITY";
        public const string SEARCH_ADDRESS_ZIP = "SEARCH_ADDRESS_ZIP";
        public const string SEARCH_ADDRESS_ADDRESS = "SEARCH_ADDRESS_ADDRESS";
        public const string SEARCH_ADDRESS_BUILDING = "SEARCH_ADDRESS_BUILDING";
        /// <summary>
        /// Two building-status keys follow the building label. NOT_AVAILABLE and NOT_FOUND are
        /// distinct values, so each status can carry its own wording.
        /// </summary>
        public const string SEARCH_ADDRESS_BUILDING_NOT_AVAILABLE = "SEARCH_ADDRESS_BUILDING_NOT_AVAILABLE";
        public const string SEARCH_ADDRESS_BUILDING_NOT_FOUND = "SEARCH_ADDRESS_BUILDING_NOT_FOUND";

        /// <summary>
        /// The selection dialog titles for country, city, ZIP, address and recently used addresses
        /// are spread through the region, each with a _TITLE suffix.
        /// </summary>
        public const string SELECT_COUNTRY_TITLE = "SELECT_COUNTRY_TITLE";

        /// <summary>
        /// The city list title is followed by a waiting-title, prompt and button trio for advanced
        /// search. Only the NORMAL form exists for prompt and button, unlike route calculation,
        /// which also has FAILED.
        /// </summary>
        public const string CITY_LIST_TITLE = "CITY_LIST_TITLE";
        /// <summary>
        /// Three keys share the prefix CITY_LIST_ADVANCED_SEARCH_WAITING_. Appending "_TITLE",
        /// "_PROMPT_NORMAL" or "_BUTTON_NORMAL" to that prefix gives each value exactly.
        /// </summary>
        public const string CITY_LIST_ADVANCED_SEARCH_WAITING_TITLE = "CITY_LIST_ADVANCED_SEARCH_WAITING_TITLE";
        public const string CITY_LIST_ADVANCED_SEARCH_WAITING_PROMPT_NORMAL = "CITY_LIST_ADVANCED_SEARCH_WAITING_PROMPT_NORMAL";
        public const string CITY_LIST_ADVANCED_SEARCH_WAITING_BUTTON_NORMAL = "CITY_LIST_ADVANCED_SEARCH_WAITING_BUTTON_NORMAL";

        public const string SELECT_ZIP_TITLE = "SELECT_ZIP_TITLE";

        /// <summary>
        /// The address-list group repeats the city-list layout under the prefix ADDRESS_LIST_: one
        /// title plus the same three advanced-search waiting keys.
        /// </summary>
        public const string ADDRESS_LIST_TITLE = "ADDRESS_LIST_TITLE";
        public const string ADDRESS_LIST_ADVANCED_SEARCH_WAITING_TITLE = "ADDRESS_LIST_ADVANCED_SEARCH_WAITING_TITLE";
        public const string ADDRESS_LIST_ADVANCED_SEARCH_WAITING_PROMPT_NORMAL = "ADDRESS_LIST_ADVANCED_SEARCH_WAITING_PROMPT_NORMAL";
        public const string ADDRESS_LIST_ADVANCED_SEARCH_WAITING_BUTTON_NORMAL = "ADDRESS_LIST_ADVANCED_SEARCH_WAITING_BUTTON_NORMAL";

        /// <summary>
        /// A standalone title key for recently used addresses. No list or button keys follow it in
        /// this region.
        /// </summary>
        public const string SELECT_RECENTLY_USED_ADDRESS_TITLE = "SELECT_RECENTLY_USED_ADDRESS_TITLE";

        #endregion

        #region Search Poi

        //POI Categories
        public const string SELECT_POI_CATEGORY_PRIMARY_ALL_CATEGORIES = "SELECT_POI_CATEGORY_PRIMARY_ALL_CATEGORIES";

        /// <summary>
        /// The POI search dialog has two title keys, by range and by city-and-name, plus a range
        /// label. The category keys below use a different prefix, POI_CATEGORY_.
        /// </summary>
        public const string SEARCH_POI_DIALOG_TITLE_RANGE = "SEARCH_POI_DIALOG_TITLE_RANGE";
        public const string SEARCH_POI_DIALOG_TITLE_CITY_AND_NAME = "SEARCH_POI_DIALOG_TITLE_CITY_AND_NAME";
        public const string SEARCH_POI_DIALOG_RANGE = "SEARCH_POI_DIALOG_RANGE";

        /// <summary>
        /// This run holds 127 POI_CATEGORY_ keys, from AIRLINE_ACCESS through AGRITURIZM, with no
        /// gaps. Each value is spelled exactly as its identifier, so resource entries have to use
        /// these spellings character for character.
        /// </summary>
        public const string POI_CATEGORY_AIRLINE_ACCESS = "POI_CATEGORY_AIRLINE_ACCESS";
        public const string POI_CATEGORY_AIRPORT = "POI_CATEGORY_AIRPORT";
        public const string POI_CATEGORY_CAR_DEALER = "POI_CATEGORY_CAR_DEALER";
        public const string POI_CATEGORY_CITY_CENTRE = "POI_CATEGORY_CITY_CENTRE";
        public const string POI_CATEGORY_ENTRY_POINT = "POI_CATEGORY_ENTRY_POINT";
        public const string POI_CATEGORY_FERRY_TERMINAL = "POI_CATEGORY_FERRY_TERMINAL";
        public const string POI_CATEGORY_FRONTIER_CROSSING = "POI_CATEGORY_FRONTIER_CROSSING";
        public const string POI_CATEGORY_GOVERNMENT_OFFICE = "POI_CATEGORY_GOVERNMENT_OFFICE";
        public const string POI_CATEGORY_HOSPITAL_POLYCLINIC = "POI_CATEGORY_HOSPITAL_POLYCLINIC";
        public const string POI_CATEGORY_HOTEL_MOTEL = "POI_CATEGORY_HOTEL_MOTEL";
        public const string POI_CATEGORY_OPEN_PARKING_AREA = "POI_CATEGORY_OPEN_PARKING_AREA";
        public const string POI_CATEGORY_PARKING_GARAGE = "POI_CATEGORY_PARKING_GARAGE";
        public const string POI_CATEGORY_PETROL_STATION = "POI_CATEGORY_PETROL_STATION";
        public const string POI_CATEGORY_POST_OFFICE = "POI_CATEGORY_POST_OFFICE";
        public const string POI_CATEGORY_METRO_STATION = "POI_CATEGORY_METRO_STATION";
        public const string POI_CATEGORY_RENT_A_CAR_FACILITY = "POI_CATEGORY_RENT_A_CAR_FACILITY";
        public const string POI_CATEGORY_RENT_A_CAR_PARKING = "POI_CATEGORY_RENT_A_CAR_PARKING";
        public const string POI_CATEGORY_REST_AREA = "POI_CATEGORY_REST_AREA";
        public const string POI_CATEGORY_RESTAURANT = "POI_CATEGORY_RESTAURANT";
        public const string POI_CATEGORY_SHOPPING_CENTRE = "POI_CATEGORY_SHOPPING_CENTRE";
        public const string POI_CATEGORY_BEACH = "POI_CATEGORY_BEACH";
        public const string POI_CATEGORY_HIGHWAY_EXIT = "POI_CATEGORY_HIGHWAY_EXIT";
        public const string POI_CATEGORY_MINOR_RAILWAY_STATION = "POI_CATEGORY_MINOR_RAILWAY_STATION";
        public const string POI_CATEGORY_MAIN_RAILWAY_STATION = "POI_CATEGORY_MAIN_RAILWAY_STATION";
        public const string POI_CATEGORY_PARK_RIDE_FACILITY = "POI_CATEGORY_PARK_RIDE_FACILITY";
        /// <summary>
        /// The three _CLF keys are separate values from the metro, minor railway and main railway
        /// station keys declared earlier, so each pair resolves to different entries.
        /// </summary>
        public const string POI_CATEGORY_METRO_STATION_CLF = "POI_CATEGORY_METRO_STATION_CLF";
        public const string POI_CATEGORY_MINOR_RAILWAY_STATION_CLF = "POI_CATEGORY_MINOR_RAILWAY_STATION_CLF";
        public const string POI_CATEGORY_MAIN_RAILWAY_STATION_CLF = "POI_CATEGORY_MAIN_RAILWAY_STATION_CLF";
        public const string POI_CATEGORY_PASSENGER_FREIGHT_AIRPORT = "POI_CATEGORY_PASSENGER_FREIGHT_AIRPORT";
        public const string POI_CATEGORY_MILITARY_AIRPORT = "POI_CATEGORY_MILITARY_AIRPORT";
        public const string POI_CATEGORY_VIEW = "POI_CATEGORY_VIEW";
        public const string POI_CATEGORY_CONSTRUCTION = "POI_CATEGORY_CONSTRUCTION";
        public const string POI_CATEGORY_BUILDING = "POI_CATEGORY_BUILDING";
        public const string POI_CATEGORY_MONUMENT = "POI_CATEGORY_MONUMENT";
        public const string POI_CATEGORY_ABBEY = "POI_CATEGORY_ABBEY";
        public const string POI_CATEGORY_CHURCH = "POI_CATEGORY_CHURCH";
        public const string POI_CATEGORY_CASTLE = "POI_CATEGORY_CASTLE";
        public const string POI_CATEGORY_WINDMILL = "POI_CATEGORY_WINDMILL";
        public const string POI_CATEGORY_WATERMILL = "POI_CATEGORY_WATERMILL";
        public const string POI_CATEGORY_FORTRESS = "POI_CATEGORY_FORTRESS";
        public const string POI_CATEGORY_TERRAIN = "POI_CATEGORY_TERRAIN";
        public const string POI_CATEGORY_WALKING_TERRAIN = "POI_CATEGORY_WALKING_TERRAIN";
        public const string POI_CATEGORY_NATURE_RESERVE = "POI_CATEGORY_NATURE_RESERVE";
        public const string POI_CATEGORY_MILITARY_CEMETERY = "POI_CATEGORY_MILITARY_CEMETERY";
        public const string POI_CATEGORY_CAMPING_SITE = "POI_CATEGORY_CAMPING_SITE";
        public const string POI_CATEGORY_HOLIDAY_AREA = "POI_CATEGORY_HOLIDAY_AREA";
        public const string POI_CATEGORY_RECREATIONAL_AREA = "POI_CATEGORY_RECREATIONAL_AREA";
        public const string POI_CATEGORY_HIPPODROME = "POI_CATEGORY_HIPPODROME";
        public const string POI_CATEGORY_CAR_RACETRACK = "POI_CATEGORY_CAR_RACETRACK";
        public const string POI_CATEGORY_GOLF_COURSE = "POI_CATEGORY_GOLF_COURSE";
        public const string POI_CATEGORY_ROCKS = "POI_CATEGORY_ROCKS";
        public const string POI_CATEGORY_AMUSEMENT_PARK = "POI_CATEGORY_AMUSEMENT_PARK";
        public const string POI_CATEGORY_ZOO = "POI_CATEGORY_ZOO";
        public const string POI_CATEGORY_STADIUM = "POI_CATEGORY_STADIUM";
        public const string POI_CATEGORY_RECREATIONAL_TERRAIN = "POI_CATEGORY_RECREATIONAL_TERRAIN";
        public const string POI_CATEGORY_PUBLIC_PLACE = "POI_CATEGORY_PUBLIC_PLACE";
        public const string POI_CATEGORY_CITY_HALL = "POI_CATEGORY_CITY_HALL";
        public const string POI_CATEGORY_POLICE_STATION = "POI_CATEGORY_POLICE_STATION";
        public const string POI_CATEGORY_STATE_POLICE_STATION = "POI_CATEGORY_STATE_POLICE_STATION";
        public const string POI_CATEGORY_FIRE_STATION = "POI_CATEGORY_FIRE_STATION";
        public const string POI_CATEGORY_COURTHOUSE = "POI_CATEGORY_COURTHOUSE";
        public const string POI_CATEGORY_CULTURAL_PLACE = "POI_CATEGORY_CULTURAL_PLACE";
        public const string POI_CATEGORY_MUSEUM = "POI_CATEGORY_MUSEUM";
        public const string POI_CATEGORY_ARTS_CENTRE = "POI_CATEGORY_ARTS_CENTRE";
        public const string POI_CATEGORY_LIGHT_HOUSE = "POI_CATEGORY_LIGHT_HOUSE";
        public const string POI_CATEGORY_MONASTERY = "POI_CATEGORY_MONASTERY";
        public const string POI_CATEGORY_SPORT_HALL = "POI_CATEGORY_SPORT_HALL";
        public const string POI_CATEGORY_GOVERNMENT_BUILDING = "POI_CATEGORY_GOVERNMENT_BUILDING";
        public const string POI_CATEGORY_PRISON = "POI_CATEGORY_PRISON";
        public const string POI_CATEGORY_LIBRARY = "POI_CATEGORY_LIBRARY";
        public const string POI_CATEGORY_UNIVERSITY = "POI_CATEGORY_UNIVERSITY";
        public const string POI_CATEGORY_THEATRE = "POI_CATEGORY_THEATRE";
        public const string POI_CATEGORY_FACTORY_GROUND = "POI_CATEGORY_FACTORY_GROUND";
        public const string POI_CATEGORY_LAND_USE = "POI_CATEGORY_LAND_USE";
        /// <summary>
        /// The spellings in this run, such as MOUNTAINT_PASS, SKATING_RANG and ENTERTEINMENT,
        /// appear identically in the identifier and the value. A resource entry spelled any other
        /// way would not match.
        /// </summary>
        public const string POI_CATEGORY_MOUNTAINT_PASS = "POI_CATEGORY_MOUNTAINT_PASS";
        public const string POI_CATEGORY_INDUSTRIAL_ACTIVITY = "POI_CATEGORY_INDUSTRIAL_ACTIVITY";
        public const string POI_CATEGORY_UNSPECIFIED = "POI_CATEGORY_UNSPECIFIED";
        public const string POI_CATEGORY_PLACE_OF_WORSHIP = "POI_CATEGORY_PLACE_OF_WORSHIP";
        public const string POI_CATEGORY_SPORTS_CENTRE = "POI_CATEGORY_SPORTS_CENTRE";
        public const string POI_CATEGORY_SKATING_RANG = "POI_CATEGORY_SKATING_RANG";
        public const string POI_CATEGORY_WATER_SPORTS = "POI_CATEGORY_WATER_SPORTS";
        public const string POI_CATEGORY_TOURIST_ATTRACTION = "POI_CATEGORY_TOURIST_ATTRACTION";
        public const string POI_CATEGORY_TOURIST_INFORMATION = "POI_CATEGORY_TOURIST_INFORMATION";
        public const string POI_CATEGORY_EXHIBITION_CENTRE = "POI_CATEGORY_EXHIBITION_CENTRE";
        public const string POI_CATEGORY_EMBASSY = "POI_CATEGORY_EMBASSY";
        public const string POI_CATEGORY_FREE_PORT = "POI_CATEGORY_FREE_PORT";
        public const string POI_CATEGORY_CASINO = "POI_CATEGORY_CASINO";
        public const string POI_CATEGORY_CINEMA = "POI_CATEGORY_CINEMA";
        public const string POI_CATEGORY_OPERA = "POI_CATEGORY_OPERA";
        public const string POI_CATEGORY_CONCERT_HALL = "POI_CATEGORY_CONCERT_HALL";
        public const string POI_CATEGORY_MUSIC_CENTRE = "POI_CATEGORY_MUSIC_CENTRE";
        public const string POI_CATEGORY_ENTERTEINMENT = "POI_CATEGORY_ENTERTEINMENT";
        public const string POI_CATEGORY_CAFFE_PUB = "POI_CATEGORY_CAFFE_PUB";
        public const string POI_CATEGORY_CASH_DISPENSER = "POI_CATEGORY_CASH_DISPENSER";
        public const string POI_CATEGORY_DOCTORS = "POI_CATEGORY_DOCTORS";
        public const string POI_CATEGORY_DENTISTS = "POI_CATEGORY_DENTISTS";
        public const string POI_CATEGORY_VETERINARIANS = "POI_CATEGORY_VETERINARIANS";
        public const string POI_CATEGORY_TRUCK_STOP = "POI_CATEGORY_TRUCK_STOP";
        public const string POI_CATEGORY_WC = "POI_CATEGORY_WC";
        public const string POI_CATEGORY_KIOSK = "POI_CATEGORY_KIOSK";
        public const string POI_CATEGORY_CONVENTION_CENTRE = "POI_CATEGORY_CONVENTION_CENTRE";
        public const string POI_CATEGORY_NIGHTLIFE = "POI_CATEGORY_NIGHTLIFE";
        public const string POI_CATEGORY_PHARMACY = "POI_CATEGORY_PHARMACY";
        public const string POI_CATEGORY_PANORAMICVIEW = "POI_CATEGORY_PANORAMICVIEW";
        public const string POI_CATEGORY_SWIMMING_POOL = "POI_CATEGORY_SWIMMING_POOL";
        public const string POI_CATEGORY_YACHT_BASIN = "POI_CATEGORY_YACHT_BASIN";
        public const string POI_CATEGORY_LEISURE_CENTRE = "POI_CATEGORY_LEISURE_CENTRE";
        /// <summary>
        /// The category list includes identifiers that overlap other groups by wording, such as
        /// MINI_ROUNDABOUT here and TURN_LIST_ROUNDABOUT below. They remain distinct strings.
        /// </summary>
        public const string POI_CATEGORY_MINI_ROUNDABOUT = "POI_CATEGORY_MINI_ROUNDABOUT";
        public const string POI_CATEGORY_MOUNTAIN_PEAK = "POI_CATEGORY_MOUNTAIN_PEAK";
        public const string POI_CATEGORY_BOVAG_GARAGE = "POI_CATEGORY_BOVAG_GARAGE";
        public const string POI_CATEGORY_BRUNNEL = "POI_CATEGORY_BRUNNEL";
        public const string POI_CATEGORY_SHOP = "POI_CATEGORY_SHOP";
        public const string POI_CATEGORY_ELECTIVE_DISTRICT = "POI_CATEGORY_ELECTIVE_DISTRICT";
        public const string POI_CATEGORY_TENNIS_COURT = "POI_CATEGORY_TENNIS_COURT";
        public const string POI_CATEGORY_WINERY = "POI_CATEGORY_WINERY";
        public const string POI_CATEGORY_ICE_SKATING_RINK = "POI_CATEGORY_ICE_SKATING_RINK";
        public const string POI_CATEGORY_RAMP = "POI_CATEGORY_RAMP";
        public const string POI_CATEGORY_SCHOOL = "POI_CATEGORY_SCHOOL";
        public const string POI_CATEGORY_VEHICLE_EQUIP_PROVIDER = "POI_CATEGORY_VEHICLE_EQUIP_PROVIDER";
        public const string POI_CATEGORY_BANK = "POI_CATEGORY_BANK";
        public const string POI_CATEGORY_FIRST_AID = "POI_CATEGORY_FIRST_AID";
        public const string POI_CATEGORY_CAR_REPAIR = "POI_CATEGORY_CAR_REPAIR";
        public const string POI_CATEGORY_RV_PARK_CAMPGROUND = "POI_CATEGORY_RV_PARK_CAMPGROUND";
        public const string POI_CATEGORY_RV_SERVICE = "POI_CATEGORY_RV_SERVICE";
        public const string POI_CATEGORY_RV_PARKING = "POI_CATEGORY_RV_PARKING";
        public const string POI_CATEGORY_AUTORIZED_CAR_REPAIR = "POI_CATEGORY_AUTORIZED_CAR_REPAIR";
        /// <summary>
        /// The last POI_CATEGORY_ key. Any category added later is independent of the POI_GROUP_
        /// keys that follow, since nothing in this class links a category to a group.
        /// </summary>
        public const string POI_CATEGORY_AGRITURIZM = "POI_CATEGORY_AGRITURIZM";

        //POI Category Groups
        public const string POI_GROUP = "POI_GROUP";
        /// <summary>
        /// Sixteen POI_GROUP_ keys follow the plain POI_GROUP key declared just above, running from
        /// ATTRACTIONS through USER.
        /// </summary>
        public const string POI_GROUP_ATTRACTIONS = "POI_GROUP_ATTRACTIONS";
        public const string POI_GROUP_EMERGENCY = "POI_GROUP_EMERGENCY";
        public const string POI_GROUP_ENTERTAINMENT = "POI_GROUP_ENTERTAINMENT";
        public const string POI_GROUP_FOOD_DRINK = "POI_GROUP_FOOD_DRINK";
        public const string POI_GROUP_GOVERNMENT = "POI_GROUP_GOVERNMENT";
        public const string POI_GROUP_LODGING = "POI_GROUP_LODGING";
        public const string POI_GROUP_MEDICAL_SERVICES = "POI_GROUP_MEDICAL_SERVICES";
        public const string POI_GROUP_NATURAL_ATTRACTIONS = "POI_GROUP_NATURAL_ATTRACTIONS";
        public const string POI_GROUP_SERVICES = "POI_GROUP_SERVICES";
        public const string POI_GROUP_SHOPPING = "POI_GROUP_SHOPPING";
        public const string POI_GROUP_SPORT_FACILITIES = "POI_GROUP_SPORT_FACILITIES";
        public const string POI_GROUP_TRANSPORT = "POI_GROUP_TRANSPORT";
        /// <summary>
        /// OTHERS sits between TRANSPORT and CAR_SERVICES rather than at the end, so the
        /// declaration order of these constants carries no sorting meaning.
        /// </summary>
        public const string POI_GROUP_OTHERS = "POI_GROUP_OTHERS";
        public const string POI_GROUP_CAR_SERVICES = "POI_GROUP_CAR_SERVICES";
        public const string POI_GROUP_RECREATIONAL_VEHICLES = "POI_GROUP_RECREATIONAL_VEHICLES";
        /// <summary>
        /// The final group key. The shown class defines no mapping between POI_GROUP_USER and any
        /// POI_CATEGORY_ key.
        /// </summary>
        public const string POI_GROUP_USER = "POI_GROUP_USER";

        #endregion

        #region ROM

        //COM Setting
        public const string SETTINGS_COM_AUTODISCOVERY = "SETTINGS_COM_AUTODISCOVERY";
        /// <summary>
        /// The COM settings keys share the SETTINGS_ prefix with the general settings keys below.
        /// The region label ROM does not appear in any of their values.
        /// </summary>
        public const string SETTINGS_COM_PORT = "SETTINGS_COM_PORT";
        /// <summary>
        /// The unnamed-port key uses SETTINGS_UNNAMED_PORT, without COM_ after SETTINGS_, unlike
        /// the three other keys in this group.
        /// </summary>
        public const string SETTINGS_UNNAMED_PORT = "SETTINGS_UNNAMED_PORT";
        public const string SETTINGS_COM_BAUD_RATE = "SETTINGS_COM_BAUD_RATE";

        #endregion

        #region Extended Search

        /// <summary>
        /// A title followed by two search-type option keys, by range and by name, each prefixed
        /// SELECT_SEARCH_TYPE_.
        /// </summary>
        public const string SELECT_SEARCH_TYPE_TITLE = "SELECT_SEARCH_TYPE_TITLE";
        public const string SELECT_SEARCH_TYPE_BY_RANGE = "SELECT_SEARCH_TYPE_BY_RANGE";
        public const string SELECT_SEARCH_TYPE_BY_NAME = "SELECT_SEARCH_TYPE_BY_NAME";

        /// <summary>
        /// The by-name search takes a title and two value labels, city and name, under the prefix
        /// SELECT_SEARCH_BY_NAME_VALUES_.
        /// </summary>
        public const string SELECT_SEARCH_BY_NAME_VALUES_TITLE = "SELECT_SEARCH_BY_NAME_VALUES_TITLE";
        public const string SELECT_SEARCH_BY_NAME_VALUES_CITY = "SELECT_SEARCH_BY_NAME_VALUES_CITY";
        public const string SELECT_SEARCH_BY_NAME_VALUES_NAME = "SELECT_SEARCH_BY_NAME_VALUES_NAME";

        #endregion

        #region Select Icon

        /// <summary>
        /// The only key in its region; the icon selection dialog has a title key and nothing else
        /// here.
        /// </summary>
        public const string SELECT_ICON_DIALOG_TITLE = "SELECT_ICON_DIALOG_TITLE";

        #endregion

        #region Walkway Routing

        /// <summary>
        /// Six walkway-option keys share the prefix WALKWAY_OPTION_DIALOG_: title, warning, closest
        /// road, prompt, disable settings and navigate to closest.
        /// </summary>
        public const string WALKWAY_OPTION_DIALOG_TITLE = "WALKWAY_OPTION_DIALOG_TITLE";
        public const string WALKWAY_OPTION_DIALOG_WARNING = "WALKWAY_OPTION_DIALOG_WARNING";
        public const string WALKWAY_OPTION_DIALOG_CLOSEST_ROAD = "WALKWAY_OPTION_DIALOG_CLOSEST_ROAD";
        public const string WALKWAY_OPTION_DIALOG_PROMPT = "WALKWAY_OPTION_DIALOG_PROMPT";
        public const string WALKWAY_OPTION_DIALOG_DISABLE_SETTINGS = "WALKWAY_OPTION_DIALOG_DISABLE_SETTINGS";
        public const string WALKWAY_OPTION_DIALOG_NAVIGATE_TO_CLOSEST = "WALKWAY_OPTION_DIALOG_NAVIGATE_TO_CLOSEST";

        #endregion

        #region Safety Camera

        /// <summary>
        /// Sixteen safety-camera keys numbered 00 through 15, each with a descriptive suffix.
        /// Zero-padding a number, as in n.ToString("00") for n = 3, gives "03", but the full key
        /// "SAFETY_CAMERA_03_RED_LIGHT" also needs its suffix, so the number alone cannot rebuild a
        /// key.
        /// </summary>
        public const string SAFETY_CAMERA_00_FIXED = "SAFETY_CAMERA_00_FIXED";
        public const string SAFETY_CAMERA_01_FIXED = "SAFETY_CAMERA_01_FIXED";
        public const string SAFETY_CAMERA_02_MOBILE = "SAFETY_CAMERA_02_MOBILE";
        public const string SAFETY_CAMERA_03_RED_LIGHT = "SAFETY_CAMERA_03_RED_LIGHT";
        public const string SAFETY_CAMERA_04_SPECIAL = "SAFETY_CAMERA_04_SPECIAL";
        /// <summary>
        /// Several numbers share a suffix (FIXED at 00, 01, 05 and 06; MOBILE at 02 and 07;
        /// RED_LIGHT at 03 and 09). Each numbered key is still a distinct value with its own entry.
        /// </summary>
        public const string SAFETY_CAMERA_05_FIXED = "SAFETY_CAMERA_05_FIXED";
        public const string SAFETY_CAMERA_06_FIXED = "SAFETY_CAMERA_06_FIXED";
        public const string SAFETY_CAMERA_07_MOBILE = "SAFETY_CAMERA_07_MOBILE";
        public const string SAFETY_CAMERA_08_DETER = "SAFETY_CAMERA_08_DETER";
        public const string SAFETY_CAMERA_09_RED_LIGHT = "SAFETY_CAMERA_09_RED_LIGHT";
        public const string SAFETY_CAMERA_10_RED_LIGHT_SPEED = "SAFETY_CAMERA_10_RED_LIGHT_SPEED";
        public const string SAFETY_CAMERA_11_OVERTAKING = "SAFETY_CAMERA_11_OVERTAKING";
        public const string SAFETY_CAMERA_12_LTA = "SAFETY_CAMERA_12_LTA";
        /// <summary>
        /// The three SICVE_TUTOR keys (START, CHECK, END) take numbers 13 to 15 in sequence,
        /// matching the order in which they are declared.
        /// </summary>
        public const string SAFETY_CAMERA_13_SICVE_TUTOR_START = "SAFETY_CAMERA_13_SICVE_TUTOR_START";
        public const string SAFETY_CAMERA_14_SICVE_TUTOR_CHECK = "SAFETY_CAMERA_14_SICVE_TUTOR_CHECK";
        public const string SAFETY_CAMERA_15_SICVE_TUTOR_END = "SAFETY_CAMERA_15_SICVE_TUTOR_END";

        #endregion

        #region Alarm

        /// <summary>
        /// The alarms tab key opens a region that also holds safety-camera panel keys and three
        /// alarm texts. The SAFETY_CAMERA_PANEL_ keys do not follow the numbered SAFETY_CAMERA_NN_
        /// pattern above.
        /// </summary>
        public const string SETTINGS_ALARMS_TAB = "SETTINGS_ALARMS_TAB";

        public const string SAFETY_CAMERA_PANEL_TITLE = "SAFETY_CAMERA_PANEL_TITLE";

        public const string SAFETY_CAMERA_PANEL_CANCEL = "SAFETY_CAMERA_PANEL_CANCEL";

        /// <summary>
        /// Three alarm texts (speed, fix lost, mark) share the prefix ALARM_PANEL_ and the suffix
        /// _ALARM_TEXT.
        /// </summary>
        public const string ALARM_PANEL_SPEED_ALARM_TEXT = "ALARM_PANEL_SPEED_ALARM_TEXT";
        public const string ALARM_PANEL_FIX_LOST_ALARM_TEXT = "ALARM_PANEL_FIX_LOST_ALARM_TEXT";
        public const string ALARM_PANEL_MARK_ALARM_TEXT = "ALARM_PANEL_MARK_ALARM_TEXT";

        #endregion

        #region SpecificString

        /// <summary>
        /// The language tab key plus two labels, voice and language. The label
        /// SETTINGS_TEXT_LANGUAGE_TITLE further down is a separate key with its own value.
        /// </summary>
        public const string SETTINGS_LANGUAGE_TAB = "SETTINGS_LANGUAGE_TAB";

        public const string SETTINGS_LANGUAGE_VOICE = "SETTINGS_LANGUAGE_VOICE";

        public const string SETTINGS_LANGUAGE_LANGUAGE = "SETTINGS_LANGUAGE_LANGUAGE";

        #endregion

        #region Simulation

        /// <summary>
        /// The simulation region holds a tab key and a speed-on-route key.
        /// SETTINGS_SIMULATION_SETTINGS_TITLE and SETTINGS_SIMULATION_DEMO_TITLE, declared later,
        /// share the prefix but sit in another region.
        /// </summary>
        public const string SETTINGS_SIMULATION_TAB = "SETTINGS_SIMULATION_TAB";

        public const string SETTINGS_SIMULATION_SPEED_ON_ROUTE = "SETTINGS_SIMULATION_SPEED_ON_ROUTE";


        #endregion

        #region  Turn List

        /// <summary>
        /// The Turn List region holds the dialog title but also two SETTINGS_ keys, so the region
        /// does not match a single prefix.
        /// </summary>
        public const string TURN_LIST_DIALOG_TITLE = "TURN_LIST_DIALOG_TITLE";

        /// <summary>
        /// A voice setting key stored here. SETTINGS_VOICE_OPTIONS_VOICE_PROMPT_SIMPLIFIED later is
        /// a different string, so the two need separate entries.
        /// </summary>
        public const string SETTINGS_APPLICATION_VOICE_SIMPLIFIED = "SETTINGS_APPLICATION_VOICE_SIMPLIFIED";

        /// <summary>
        /// A POI safety-camera setting key. It is distinct from SETTINGS_ALARMS_SAFETY_CAMERA and
        /// SETTINGS_MAP_ICONS_SAFETY, which also refer to safety cameras by name.
        /// </summary>
        public const string SETTINGS_POI_SAFETY_CAMERAS = "SETTINGS_POI_SAFETY_CAMERAS";

        #endregion

        /// <summary>
        /// Depart-from and arrive-at keys sit outside any inner region but inside the enclosing
        /// Fields region, like the other loose constants that follow.
        /// </summary>
        public const string TURN_LIST_DEPART_FROM = "TURN_LIST_DEPART_FROM";
        public const string TURN_LIST_ARRIVE_AT = "TURN_LIST_ARRIVE_AT";

        /// <summary>
        /// A standalone key for the turn list; nothing in the class ties it to a count or limit.
        /// </summary>
        public const string TURN_LIST_MORE_INSTRUCTIONS = "TURN_LIST_MORE_INSTRUCTIONS";

        #region Roundabout

        /// <summary>
        /// Four roundabout instruction keys (right, left, around, cross) precede the numbered exit
        /// keys.
        /// </summary>
        public const string TURN_LIST_GO_RIGHT_ON_THE_ROUNDABOUT = "TURN_LIST_GO_RIGHT_ON_THE_ROUNDABOUT";
        public const string TURN_LIST_GO_LEFT_ON_THE_ROUNDABOUT = "TURN_LIST_GO_LEFT_ON_THE_ROUNDABOUT";
        public const string TURN_LIST_GO_AROUND_THE_ROUNDABOUT = "TURN_LIST_GO_AROUND_THE_ROUNDABOUT";
        public const string TURN_LIST_CROSS_THE_ROUNDABOUT = "TURN_LIST_CROSS_THE_ROUNDABOUT";
        /// <summary>
        /// Six exit keys numbered 1 to 6. Building "TURN_LIST_" + n + "_EXIT" with n = 3 gives
        /// "TURN_LIST_3_EXIT", a declared value, while n = 7 gives a string that matches no
        /// constant in this class.
        /// </summary>
        public const string TURN_LIST_1_EXIT = "TURN_LIST_1_EXIT";
        public const string TURN_LIST_2_EXIT = "TURN_LIST_2_EXIT";
        public const string TURN_LIST_3_EXIT = "TURN_LIST_3_EXIT";
        public const string TURN_LIST_4_EXIT = "TURN_LIST_4_EXIT";
        public const string TURN_LIST_5_EXIT = "TURN_LIST_5_EXIT";
        public const string TURN_LIST_6_EXIT = "TURN_LIST_6_EXIT";

        #endregion

        #region Turn Action

        /// <summary>
        /// Fifteen turn-action keys. The TAKE_ keys exist only for 2 and 3 on each side; there is
        /// no TAKE_1 or TAKE_4 key.
        /// </summary>
        public const string TURN_LIST_TAKE_2_LEFT = "TURN_LIST_TAKE_2_LEFT";
        public const string TURN_LIST_TAKE_3_LEFT = "TURN_LIST_TAKE_3_LEFT";
        public const string TURN_LIST_TAKE_2_RIGHT = "TURN_LIST_TAKE_2_RIGHT";
        public const string TURN_LIST_TAKE_3_RIGHT = "TURN_LIST_TAKE_3_RIGHT";
        public const string TURN_LIST_GO_STRAIGHT = "TURN_LIST_GO_STRAIGHT";
        public const string TURN_LIST_KEEP_LEFT = "TURN_LIST_KEEP_LEFT";
        public const string TURN_LIST_KEEP_RIGHT = "TURN_LIST_KEEP_RIGHT";
        /// <summary>
        /// KEEP, BEAR, TURN and SHARP each come as a LEFT/RIGHT pair, eight keys in all, followed
        /// by the unpaired U_TURN and TAKE_THE_FERRY.
        /// </summary>
        public const string TURN_LIST_BEAR_LEFT = "TURN_LIST_BEAR_LEFT";
        public const string TURN_LIST_BEAR_RIGHT = "TURN_LIST_BEAR_RIGHT";
        public const string TURN_LIST_TURN_LEFT = "TURN_LIST_TURN_LEFT";
        public const string TURN_LIST_TURN_RIGHT = "TURN_LIST_TURN_RIGHT";
        public const string TURN_LIST_SHARP_LEFT = "TURN_LIST_SHARP_LEFT";
        public const string TURN_LIST_SHARP_RIGHT = "TURN_LIST_SHARP_RIGHT";
        public const string TURN_LIST_U_TURN = "TURN_LIST_U_TURN";
        public const string TURN_LIST_TAKE_THE_FERRY = "TURN_LIST_TAKE_THE_FERRY";

        #endregion

        /// <summary>
        /// Highway entry, highway exit and destination keys sit outside a region, between Turn
        /// Action and SEGMENT_TYPES.
        /// </summary>
        public const string TURN_LIST_ENTER_HIGHWAY = "TURN_LIST_ENTER_HIGHWAY";
        public const string TURN_LIST_EXIT_HIGHWAY = "TURN_LIST_EXIT_HIGHWAY";
        public const string TURN_LIST_DESTINATION = "TURN_LIST_DESTINATION";

        #region SEGMENT_TYPES

        /// <summary>
        /// Nine TURN_LIST_ segment-type keys running parallel to the ROUTING_*_TEXT keys above.
        /// TURN_LIST_ROUNDABOUT here is a different string from the four TURN_LIST_*_ROUNDABOUT
        /// instruction keys.
        /// </summary>
        public const string TURN_LIST_FERRY = "TURN_LIST_FERRY";
        public const string TURN_LIST_MULTI_CARRIAGEWAY = "TURN_LIST_MULTI_CARRIAGEWAY";
        public const string TURN_LIST_SINGLE_CARRIAGEWAY = "TURN_LIST_SINGLE_CARRIAGEWAY";
        public const string TURN_LIST_ROUNDABOUT = "TURN_LIST_ROUNDABOUT";
        public const string TURN_LIST_PARKING_AREA = "TURN_LIST_PARKING_AREA";
        /// <summary>
        /// RAMP takes the slot that SLIP_ROAD holds in the ROUTING_ set, so the two sets do not
        /// share identifiers one for one.
        /// </summary>
        public const string TURN_LIST_RAMP = "TURN_LIST_RAMP";
        public const string TURN_LIST_WALKWAY = "TURN_LIST_WALKWAY";
        public const string TURN_LIST_BRIDGE_TUNNEL = "TURN_LIST_BRIDGE_TUNNEL";
        public const string TURN_LIST_LOCAL_ROAD = "TURN_LIST_LOCAL_ROAD";

        #endregion

        #region SoundLanguages
        /// <summary>
        /// Twenty-one SOUND_LANGUAGE_ keys. Their identifiers and values mix forms such as DEUTSCH,
        /// NORSK, SLOVENSKI and CATALANO with English names, and each value matches its identifier
        /// exactly.
        /// </summary>
        public const string SOUND_LANGUAGE_ENGLISH = "SOUND_LANGUAGE_ENGLISH";
        public const string SOUND_LANGUAGE_ITALIAN = "SOUND_LANGUAGE_ITALIAN";
        public const string SOUND_LANGUAGE_FRENCH = "SOUND_LANGUAGE_FRENCH";
        public const string SOUND_LANGUAGE_DEUTSCH = "SOUND_LANGUAGE_DEUTSCH";
        public const string SOUND_LANGUAGE_SPAHISH = "SOUND_LANGUAGE_SPAHISH";
        public const string SOUND_LANGUAGE_NORSK = "SOUND_LANGUAGE_NORSK";
        public const string SOUND_LANGUAGE_SWEDISH = "SOUND_LANGUAGE_SWEDISH";
        public const string SOUND_LANGUAGE_PORTUGUESE = "SOUND_LANGUAGE_PORTUGUESE";
        public const string SOUND_LANGUAGE_DANISH = "SOUND_LANGUAGE_DANISH";
        public const string SOUND_LANGUAGE_DUTCH = "SOUND_LANGUAGE_DUTCH";
        public const string SOUND_LANGUAGE_GREEK = "SOUND_LANGUAGE_GREEK";
        public const string SOUND_LANGUAGE_FINNISH = "SOUND_LANGUAGE_FINNISH";
        public const string SOUND_LANGUAGE_CZECH = "SOUND_LANGUAGE_CZECH";
        public const string SOUND_LANGUAGE_TURKISH = "SOUND_LANGUAGE_TURKISH";
        public const string SOUND_LANGUAGE_POLISH = "SOUND_LANGUAGE_POLISH";
        public const string SOUND_LANGUAGE_SLOVENSKI = "SOUND_LANGUAGE_SLOVENSKI";
        public const string SOUND_LANGUAGE_CATALANO = "SOUND_LANGUAGE_CATALANO";
        public const string SOUND_LANGUAGE_SLOVAK = "SOUND_LANGUAGE_SLOVAK";
        /// <summary>
        /// BRITISH and ENGLISH are separate keys, as are BRAZILAN and PORTUGUESE, so each pair
        /// resolves to two distinct entries.
        /// </summary>
        public const string SOUND_LANGUAGE_BRITISH = "SOUND_LANGUAGE_BRITISH";
        public const string SOUND_LANGUAGE_BRAZILAN = "SOUND_LANGUAGE_BRAZILAN";
        public const string SOUND_LANGUAGE_RUSSIAN = "SOUND_LANGUAGE_RUSSIAN";
        #endregion
        /// <summary>
        /// The volume label sits outside any region. It is a different value from
        /// SETTINGS_VOICE_OPTIONS_VOLUME_LOW and MAIN_MENU_DIALOG_VOLUME declared later.
        /// </summary>
        public const string SETTINGS_APPLICATION_VOLUME_LABEL = "SETTINGS_APPLICATION_VOLUME_LABEL";

        /// <summary>
        /// A tab key followed by ten key-mapping labels, nine of them actions plus a press-key
        /// prompt, all prefixed SETTINGS_KEY_MAPPING_.
        /// </summary>
        public const string SETTINGS_KEY_MAPPING_TAB = "SETTINGS_KEY_MAPPING_TAB";
        public const string SETTINGS_KEY_MAPPING_LEFT = "SETTINGS_KEY_MAPPING_LEFT";
        public const string SETTINGS_KEY_MAPPING_RIGHT = "SETTINGS_KEY_MAPPING_RIGHT";
        public const string SETTINGS_KEY_MAPPING_UP = "SETTINGS_KEY_MAPPING_UP";
        public const string SETTINGS_KEY_MAPPING_DOWN = "SETTINGS_KEY_MAPPING_DOWN";
        public const string SETTINGS_KEY_MAPPING_ZOOM_IN = "SETTINGS_KEY_MAPPING_ZOOM_IN";
        public const string SETTINGS_KEY_MAPPING_ZOOM_OUT = "SETTINGS_KEY_MAPPING_ZOOM_OUT";
        public const string SETTINGS_KEY_MAPPING_MAIN_MENU = "SETTINGS_KEY_MAPPING_MAIN_MENU";
        public const string SETTINGS_KEY_MAPPING_VOLUME_UP = "SETTINGS_KEY_MAPPING_VOLUME_UP";
        public const string SETTINGS_KEY_MAPPING_VOLUME_DOWN = "SETTINGS_KEY_MAPPING_VOLUME_DOWN";
        /// <summary>
        /// The extra spaces before the equals sign do not change the value; C# ignores whitespace
        /// between tokens.
        /// </summary>
        public const string SETTINGS_KEY_MAPPING_PRESS_KEY   = "SETTINGS_KEY_MAPPING_PRESS_KEY";

        /// <summary>
        /// Two KEY_WRAPPER_ keys, unknown key and undefined, kept apart from the
        /// SETTINGS_KEY_MAPPING_ set.
        /// </summary>
        public const string KEY_WRAPPER_UNKNOWN_KEY = "KEY_WRAPPER_UNKNOWN_KEY";
        public const string KEY_WRAPPER_UNDEFINED = "KEY_WRAPPER_UNDEFINED";

        /// <summary>
        /// The house-number key shares the SEARCH_ADDRESS_ prefix but is declared here, far from
        /// the Search Address region. A prefix search still finds it, while a look through that
        /// region alone would not.
        /// </summary>
        public const string SEARCH_ADDRESS_H_NUMBER = "SEARCH_ADDRESS_H_NUMBER";

        #region SubSettings

        /// <summary>
        /// The system-info menu key opens the SubSettings region. The two SYSTEM_INFO_ keys in the
        /// Dialogs region below are separate strings.
        /// </summary>
        public const string SETTINGS_MENU_SYSTEM_INFO = "SETTINGS_MENU_SYSTEM_INFO";

        public const string SETTINGS_USER_PREFERENCES_TITLE = "SETTINGS_USER_PREFERENCES_TITLE";
        public const string SETTINGS_USER_PREFERENCES_ROUTING = "SETTINGS_USER_PREFERENCES_ROUTING";

        /// <summary>
        /// The general settings keys form a title plus two sub-groups, each with a title and
        /// options: start page (main menu, map) and units (miles, kilometers).
        /// </summary>
        public const string SETTINGS_GENERAL_TITLE = "SETTINGS_GENERAL_TITLE";
        public const string SETTINGS_GENERAL_START_PAGE_TITLE = "SETTINGS_GENERAL_START_PAGE_TITLE";
        public const string SETTINGS_GENERAL_START_PAGE_MAIN_MENU = "SETTINGS_GENERAL_START_PAGE_MAIN_MENU";
        public const string SETTINGS_GENERAL_START_PAGE_MAP = "SETTINGS_GENERAL_START_PAGE_MAP";
        public const string SETTINGS_GENERAL_UNITS_TITLE = "SETTINGS_GENERAL_UNITS_TITLE";
        public const string SETTINGS_GENERAL_UNITS_MILES = "SETTINGS_GENERAL_UNITS_MILES";
        public const string SETTINGS_GENERAL_UNITS_KILOMETERS = "SETTINGS_GENERAL_UNITS_KILOMETERS";

        /// <summary>
        /// The map settings keys follow a title-then-options pattern. Detail has three options
        /// (SIMPLE, FULL, NORMAL), direction has two (NORTH, DIRECTION), and turn detail has two
        /// (ON, OFF), while the later titles have no option keys here.
        /// </summary>
        public const string SETTINGS_MAP_SETTINGS_TITLE = "SETTINGS_MAP_SETTINGS_TITLE";
        public const string SETTINGS_MAP_SETTINGS_MAP_DETAIL_TITLE = "SETTINGS_MAP_SETTINGS_MAP_DETAIL_TITLE";
        public const string SETTINGS_MAP_SETTINGS_MAP_DETAIL_SIMPLE = "SETTINGS_MAP_SETTINGS_MAP_DETAIL_SIMPLE";
        public const string SETTINGS_MAP_SETTINGS_MAP_DETAIL_FULL = "SETTINGS_MAP_SETTINGS_MAP_DETAIL_FULL";
        public const string SETTINGS_MAP_SETTINGS_MAP_DETAIL_NORMAL = "SETTINGS_MAP_SETTINGS_MAP_DETAIL_NORMAL";
        public const string SETTINGS_MAP_SETTINGS_VISION_TITLE = "SETTINGS_MAP_SETTINGS_VISION_TITLE";
        public const string SETTINGS_MAP_SETTINGS_MAP_DIRECTION_TITLE = "SETTINGS_MAP_SETTINGS_MAP_DIRECTION_TITLE";
        public const string SETTINGS_MAP_SETTINGS_MAP_DIRECTION_NORTH = "SETTINGS_MAP_SETTINGS_MAP_DIRECTION_NORTH";
        public const string SETTINGS_MAP_SETTINGS_MAP_DIRECTION_DIRECTION = "SETTINGS_MAP_SETTINGS_MAP_DIRECTION_DIRECTION";
        public const string SETTINGS_MAP_SETTINGS_TURN_DETAIL_TITLE = "SETTINGS_MAP_SETTINGS_TURN_DETAIL_TITLE";
        public const string SETTINGS_MAP_SETTINGS_TURN_DETAIL_ON = "SETTINGS_MAP_SETTINGS_TURN_DETAIL_ON";
        public const string SETTINGS_MAP_SETTINGS_TURN_DETAIL_OFF = "SETTINGS_MAP_SETTINGS_TURN_DETAIL_OFF";
        public const string SETTINGS_MAP_SETTINGS_AUTO_ZOOM_TITLE = "SETTINGS_MAP_SETTINGS_AUTO_ZOOM_TITLE";
        public const string SETTINGS_MAP_SETTINGS_SCALE_ON_MAP_TITLE = "SETTINGS_MAP_SETTINGS_SCALE_ON_MAP_TITLE";
        public const string SETTINGS_MAP_SETTINGS_LAND_ELEVATION_TITLE = "SETTINGS_MAP_SETTINGS_LAND_ELEVATION_TITLE";

        /// <summary>
        /// Eight avoid-option keys follow the avoid title, each prefixed
        /// SETTINGS_ROUTE_OPTIONS_AVOID_.
        /// </summary>
        public const string SETTINGS_ROUTE_OPTIONS_TITLE = "SETTINGS_ROUTE_OPTIONS_TITLE";
        public const string SETTINGS_ROUTE_OPTIONS_AVOID_TITLE = "SETTINGS_ROUTE_OPTIONS_AVOID_TITLE";
        public const string SETTINGS_ROUTE_OPTIONS_AVOID_TOLL_ROAD = "SETTINGS_ROUTE_OPTIONS_AVOID_TOLL_ROAD";
        public const string SETTINGS_ROUTE_OPTIONS_AVOID_UTURNS = "SETTINGS_ROUTE_OPTIONS_AVOID_UTURNS";
        public const string SETTINGS_ROUTE_OPTIONS_AVOID_HIGHWAYS = "SETTINGS_ROUTE_OPTIONS_AVOID_HIGHWAYS";
        public const string SETTINGS_ROUTE_OPTIONS_AVOID_WALKWAYS = "SETTINGS_ROUTE_OPTIONS_AVOID_WALKWAYS";
        public const string SETTINGS_ROUTE_OPTIONS_AVOID_FERRY_ROUTES = "SETTINGS_ROUTE_OPTIONS_AVOID_FERRY_ROUTES";
        public const string SETTINGS_ROUTE_OPTIONS_AVOID_BUILT_UP_AREAS = "SETTINGS_ROUTE_OPTIONS_AVOID_BUILT_UP_AREAS";
        public const string SETTINGS_ROUTE_OPTIONS_AVOID_UNPAVED_ROADS = "SETTINGS_ROUTE_OPTIONS_AVOID_UNPAVED_ROADS";
        public const string SETTINGS_ROUTE_OPTIONS_AVOID_HEAVY_TRAFFIC = "SETTINGS_ROUTE_OPTIONS_AVOID_HEAVY_TRAFFIC";

        /// <summary>
        /// Four route-preference option keys follow their title: off road, fastest time, shortest
        /// distance and fewer turns.
        /// </summary>
        public const string SETTINGS_ROUTE_OPTIONS_ROUTE_PREFERENCES_TITLE = "SETTINGS_ROUTE_OPTIONS_ROUTE_PREFERENCES_TITLE";
        public const string SETTINGS_ROUTE_OPTIONS_ROUTE_PREFERENCES_OFF_ROAD = "SETTINGS_ROUTE_OPTIONS_ROUTE_PREFERENCES_OFF_ROAD";
        public const string SETTINGS_ROUTE_OPTIONS_ROUTE_PREFERENCES_FASTEST_TIME = "SETTINGS_ROUTE_OPTIONS_ROUTE_PREFERENCES_FASTEST_TIME";
        public const string SETTINGS_ROUTE_OPTIONS_ROUTE_PREFERENCES_SHORTEST_DISTANCE = "SETTINGS_ROUTE_OPTIONS_ROUTE_PREFERENCES_SHORTEST_DISTANCE";
        public const string SETTINGS_ROUTE_OPTIONS_ROUTE_PREFERENCES_FEWER_TURNS = "SETTINGS_ROUTE_OPTIONS_ROUTE_PREFERENCES_FEWER_TURNS";

        /// <summary>
        /// Five separate _TITLE keys for settings pages. Nothing in this class links them to the
        /// option keys declared elsewhere.
        /// </summary>
        public const string SETTINGS_SIMULATION_SETTINGS_TITLE = "SETTINGS_SIMULATION_SETTINGS_TITLE";
        public const string SETTINGS_MAP_ICONS_TITLE = "SETTINGS_MAP_ICONS_TITLE";
        public const string SETTINGS_TIME_ZONE_TITLE = "SETTINGS_TIME_ZONE_TITLE";
        public const string SETTINGS_TRAFFIC_SETTINGS_TITLE = "SETTINGS_TRAFFIC_SETTINGS_TITLE";
        public const string SETTINGS_SET_DATA_BOXES_TITLE = "SETTINGS_SET_DATA_BOXES_TITLE";

        /// <summary>
        /// The map-icon keys cover two categories (safety, contacts) and two bulk actions (select
        /// all, deselect all).
        /// </summary>
        public const string SETTINGS_MAP_ICONS_SAFETY = "SETTINGS_MAP_ICONS_SAFETY";
        public const string SETTINGS_MAP_ICONS_CONTACTS = "SETTINGS_MAP_ICONS_CONTACTS";
        public const string SETTINGS_MAP_ICONS_SELECT_ALL = "SETTINGS_MAP_ICONS_SELECT_ALL";
        public const string SETTINGS_MAP_ICONS_DESELECT_ALL = "SETTINGS_MAP_ICONS_DESELECT_ALL";

        /// <summary>
        /// A map-settings data-box key; SETTINGS_SET_DATA_BOXES_TITLE a few lines up is a different
        /// value.
        /// </summary>
        public const string SETTINGS_MAP_SETTINGS_DATA_BOX = "SETTINGS_MAP_SETTINGS_DATA_BOX";

        public const string SETTINGS_SIMULATION_DEMO_TITLE = "SETTINGS_SIMULATION_DEMO_TITLE";

        public const string SETTINGS_USER_PREFERENCES_BUTTON_TEXT = "SETTINGS_USER_PREFERENCES_BUTTON_TEXT";

        /// <summary>
        /// Voice options hold a title, a low-volume key and a prompt title with two choices,
        /// SIMPLIFIED and DETAILED.
        /// </summary>
        public const string SETTINGS_VOICE_OPTIONS_TITLE = "SETTINGS_VOICE_OPTIONS_TITLE";
        public const string SETTINGS_VOICE_OPTIONS_VOLUME_LOW = "SETTINGS_VOICE_OPTIONS_VOLUME_LOW";
        public const string SETTINGS_VOICE_OPTIONS_VOICE_PROMPT_TITLE = "SETTINGS_VOICE_OPTIONS_VOICE_PROMPT_TITLE";
        public const string SETTINGS_VOICE_OPTIONS_VOICE_PROMPT_SIMPLIFIED = "SETTINGS_VOICE_OPTIONS_VOICE_PROMPT_SIMPLIFIED";
        public const string SETTINGS_VOICE_OPTIONS_VOICE_PROMPT_DETAILED = "SETTINGS_VOICE_OPTIONS_VOICE_PROMPT_DETAILED";

        /// <summary>
        /// Three alarm setting keys (safety camera, contact, speed) under the prefix
        /// SETTINGS_ALARMS_, which SETTINGS_ALARMS_TAB also shares.
        /// </summary>
        public const string SETTINGS_ALARMS_SAFETY_CAMERA = "SETTINGS_ALARMS_SAFETY_CAMERA";
        public const string SETTINGS_ALARMS_CONTACT = "SETTINGS_ALARMS_CONTACT";
        public const string SETTINGS_ALARMS_SPEED = "SETTINGS_ALARMS_SPEED";

        /// <summary>
        /// The reset keys pair a clear-recently title with its action key, then add a
        /// reset-defaults title that has no paired action key here.
        /// </summary>
        public const string SETTINGS_RESET_TITLE = "SETTINGS_RESET_TITLE";
        public const string SETTINGS_RESET_CLEAR_RECENTLY_TITLE = "SETTINGS_RESET_CLEAR_RECENTLY_TITLE";
        public const string SETTINGS_RESET_CLEAR_RECENTLY = "SETTINGS_RESET_CLEAR_RECENTLY";
        public const string SETTINGS_RESET_RESET_DEFAULT_OPTIONS_TITLE = "SETTINGS_RESET_RESET_DEFAULT_OPTIONS_TITLE";

        public const string SETTINGS_TEXT_LANGUAGE_TITLE = "SETTINGS_TEXT_LANGUAGE_TITLE";

        /// <summary>
        /// The display keys mix two prefixes, SETTINGS_DISPLAY_OPTIONS_ and
        /// SETTINGS_DISPLAY_SETTINGS_. The brightness and auto-brightness keys therefore differ in
        /// more than their last word.
        /// </summary>
        public const string SETTINGS_DISPLAY_OPTIONS_TITLE = "SETTINGS_DISPLAY_OPTIONS_TITLE";
        public const string SETTINGS_DISPLAY_OPTIONS_BRIGHTNESS = "SETTINGS_DISPLAY_OPTIONS_BRIGHTNESS";

        public const string SETTINGS_DISPLAY_SETTINGS_AUTO_BRIGHTNESS = "SETTINGS_DISPLAY_SETTINGS_AUTO_BRIGHTNESS";
        public const string SETTINGS_DISPLAY_OPTIONS_AUTO_BRIGHTNESS_AUTO = "SETTINGS_DISPLAY_OPTIONS_AUTO_BRIGHTNESS_AUTO";

        /// <summary>
        /// A vision heading under DISPLAY_SETTINGS_ with three options (DAY_VISION, NIGHT_VISION,
        /// AUTO_VISION) under DISPLAY_OPTIONS_VISION_.
        /// </summary>
        public const string SETTINGS_DISPLAY_SETTINGS_VISION = "SETTINGS_DISPLAY_SETTINGS_VISION";
        public const string SETTINGS_DISPLAY_OPTIONS_VISION_DAY_VISION = "SETTINGS_DISPLAY_OPTIONS_VISION_DAY_VISION";
        public const string SETTINGS_DISPLAY_OPTIONS_VISION_NIGHT_VISION = "SETTINGS_DISPLAY_OPTIONS_VISION_NIGHT_VISION";
        public const string SETTINGS_DISPLAY_OPTIONS_VISION_AUTO_VISION = "SETTINGS_DISPLAY_OPTIONS_VISION_AUTO_VISION";

        /// <summary>
        /// A calibration title and a calibration key, both under SETTINGS_DISPLAY_OPTIONS_, ending
        /// the SubSettings region.
        /// </summary>
        public const string SETTINGS_DISPLAY_OPTIONS_SCREEN_CALIBRATION_TITLE = "SETTINGS_DISPLAY_OPTIONS_SCREEN_CALIBRATION_TITLE";
        public const string SETTINGS_DISPLAY_OPTIONS_CALIBRATION = "SETTINGS_DISPLAY_OPTIONS_CALIBRATION";

        #endregion

        #region Point of Interest Dialog

        /// <summary>
        /// The POI dialog keys open with a heading, then three near-location options (destination,
        /// my position, and a general near key), then categories and results.
        /// </summary>
        public const string POI_DIALOG_POINT_OF_INTEREST = "POI_DIALOG_POINT_OF_INTEREST";

        public const string POI_DIALOG_POI_NEAR_DESTINATION = "POI_DIALOG_POI_NEAR_DESTINATION";
        public const string POI_DIALOG_POI_NEAR_MY_POSITION = "POI_DIALOG_POI_NEAR_MY_POSITION";
        public const string POI_DIALOG_POI_NEAR = "POI_DIALOG_POI_NEAR";

        public const string POI_DIALOG_CATEGORIES = "POI_DIALOG_CATEGORIES";
        public const string POI_DIALOG_RESULTS = "POI_DIALOG_RESULTS";

        #endregion

        #region Dialogs

        /// <summary>
        /// The GPS page keys under GPS_PAGE_DIALOG_ cover the page title, connection status
        /// (NOT_CONNECTED, CONNECTED), fix and simulator labels, and five data labels.
        /// </summary>
        public const string GPS_PAGE_DIALOG_GPS_PAGE = "GPS_PAGE_DIALOG_GPS_PAGE";

        public const string GPS_PAGE_DIALOG_GPS_STATUS = "GPS_PAGE_DIALOG_GPS_STATUS";
        public const string GPS_PAGE_DIALOG_NOT_CONNECTED = "GPS_PAGE_DIALOG_NOT_CONNECTED";
        public const string GPS_PAGE_DIALOG_CONNECTED = "GPS_PAGE_DIALOG_CONNECTED";

        public const string GPS_PAGE_DIALOG_FIX_GOOD = "GPS_PAGE_DIALOG_FIX_GOOD";
        public const string GPS_PAGE_DIALOG_SIMULATOR = "GPS_PAGE_DIALOG_SIMULATOR";

        /// <summary>
        /// The data labels include LAT_LON as one key, unlike the mark editor, which has separate
        /// latitude and longitude keys.
        /// </summary>
        public const string GPS_PAGE_DIALOG_LAT_LON = "GPS_PAGE_DIALOG_LAT_LON";
        public const string GPS_PAGE_DIALOG_COURSE = "GPS_PAGE_DIALOG_COURSE";
        public const string GPS_PAGE_DIALOG_SPEED = "GPS_PAGE_DIALOG_SPEED";
        public const string GPS_PAGE_DIALOG_DATA_TIME = "GPS_PAGE_DIALOG_DATA_TIME";
        public const string GPS_PAGE_DIALOG_ALTITUDE = "GPS_PAGE_DIALOG_ALTITUDE";

        /// <summary>
        /// Three warning page dialog keys. They are separate values from the WARNING_PAGE_ article
        /// keys in the Start Page region.
        /// </summary>
        public const string WARNING_PAGE_DIALOG_WARNING = "WARNING_PAGE_DIALOG_WARNING";
        public const string WARNING_PAGE_DIALOG_ACCEPT = "WARNING_PAGE_DIALOG_ACCEPT";
        public const string WARNING_PAGE_DIALOG_LANGUAGE_SETTING = "WARNING_PAGE_DIALOG_LANGUAGE_SETTING";

        /// <summary>
        /// The find-POI dialog has a title, three near options and a main-menu key, all under
        /// FIND_POI_DIALOG_.
        /// </summary>
        public const string FIND_POI_DIALOG_FIND_POI = "FIND_POI_DIALOG_FIND_POI";
        public const string FIND_POI_DIALOG_NEAR_MY_POSITION = "FIND_POI_DIALOG_NEAR_MY_POSITION";
        public const string FIND_POI_DIALOG_NEAR_MY_DESTINATION = "FIND_POI_DIALOG_NEAR_MY_DESTINATION";
        public const string FIND_POI_DIALOG_NEAR_A_CITY = "FIND_POI_DIALOG_NEAR_A_CITY";

        public const string FIND_POI_DIALOG_MAIN_MENU = "FIND_POI_DIALOG_MAIN_MENU";

        /// <summary>
        /// More MAIN_MENU_DIALOG_ keys, continuing the set declared in the Map Page Popup region.
        /// All of them share one prefix across two regions.
        /// </summary>
        public const string MAIN_MENU_DIALOG_WHERE_TO_GO = "MAIN_MENU_DIALOG_WHERE_TO_GO";
        public const string MAIN_MENU_DIALOG_ROUTE_FUNCTION = "MAIN_MENU_DIALOG_ROUTE_FUNCTION";
        public const string MAIN_MENU_DIALOG_DRIVE_ME_HOME = "MAIN_MENU_DIALOG_DRIVE_ME_HOME";
        public const string MAIN_MENU_DIALOG_DISPLAY_SETTINGS = "MAIN_MENU_DIALOG_DISPLAY_SETTINGS";
        public const string MAIN_MENU_DIALOG_VOLUME = "MAIN_MENU_DIALOG_VOLUME";

        #region Route

        /// <summary>
        /// The route function keys use the prefix ROUTE_DIALOG_; the edit-trip and detour action
        /// keys below use EDIT_TRIP_ and DETOUR_ instead.
        /// </summary>
        public const string ROUTE_DIALOG_ROUTE_FUNCTIONS = "ROUTE_DIALOG_ROUTE_FUNCTIONS";

        public const string ROUTE_DIALOG_TURN_LIST = "ROUTE_DIALOG_TURN_LIST";
        public const string ROUTE_DIALOG_INVERTE_ROUTE = "ROUTE_DIALOG_INVERTE_ROUTE";

        public const string ROUTE_DIALOG_RECALCULATE_TO_DESTINATION = "ROUTE_DIALOG_RECALCULATE_TO_DESTINATION";
        public const string ROUTE_DIALOG_CLEAR_ROUTE = "ROUTE_DIALOG_CLEAR_ROUTE";
        public const string ROUTE_DIALOG_CLEAR_BLOCKED_ROADS = "ROUTE_DIALOG_CLEAR_BLOCKED_ROADS";

        public const string ROUTE_DIALOG_EDIT_TRIP = "ROUTE_DIALOG_EDIT_TRIP";

        public const string ROUTE_DIALOG_DETOUR = "ROUTE_DIALOG_DETOUR";

        /// <summary>
        /// Three edit-trip action keys: clear point, move up and move down.
        /// </summary>
        public const string EDIT_TRIP_CLEAR_POINT = "EDIT_TRIP_CLEAR_POINT";
        public const string EDIT_TRIP_MOVE_UP = "EDIT_TRIP_MOVE_UP";
        public const string EDIT_TRIP_MOVE_DOWN = "EDIT_TRIP_MOVE_DOWN";

        /// <summary>
        /// Two detour keys. DETOUR_DETOUR repeats the word in its identifier and value, and
        /// ROUTE_DIALOG_DETOUR is a separate value.
        /// </summary>
        public const string DETOUR_DETOUR = "DETOUR_DETOUR";
        public const string DETOUR_CLEAR_DETOUR = "DETOUR_CLEAR_DETOUR";

        #endregion

        #region WTG

        /// <summary>
        /// Five WTG_DIALOG_ keys. WTG_DIALOG_DRIVE_ME_HOME and MAIN_MENU_DIALOG_DRIVE_ME_HOME are
        /// distinct strings.
        /// </summary>
        public const string WTG_DIALOG_WHERE_TO_GO = "WTG_DIALOG_WHERE_TO_GO";
        public const string WTG_DIALOG_ADDRESS = "WTG_DIALOG_ADDRESS";
        public const string WTG_DIALOG_DRIVE_ME_HOME = "WTG_DIALOG_DRIVE_ME_HOME";
        public const string WTG_DIALOG_POI = "WTG_DIALOG_POI";
        public const string WTG_DIALOG_CONTACT = "WTG_DIALOG_CONTACT";

        #endregion

        #region System Info

        /// <summary>
        /// Two system-info keys, software and present charts, closing the nested System Info and
        /// Dialogs regions.
        /// </summary>
        public const string SYSTEM_INFO_SOFTWARE = "SYSTEM_INFO_SOFTWARE";
        public const string SYSTEM_INFO_PRESENT_CHARTS = "SYSTEM_INFO_PRESENT_CHARTS";

        #endregion

        #endregion

        #region Navigation Info

        /// <summary>
        /// Three navigation panel keys (speed, final TTG, final distance), used as they stand.
        /// </summary>
        public const string NAVIGATION_PANEL_SPEED = "NAVIGATION_PANEL_SPEED";
        public const string NAVIGATION_PANEL_FINAL_TTG = "NAVIGATION_PANEL_FINAL_TTG";
        public const string NAVIGATION_PANEL_FINAL_DISTANCE = "NAVIGATION_PANEL_FINAL_DISTANCE";

        #endregion

        #region On Map MANU

        /// <summary>
        /// A single key for the on-map button; its value matches its identifier, MANU included.
        /// </summary>
        public const string ON_MAP_MANU_BUTTON = "ON_MAP_MANU_BUTTON";

        #endregion

        #region Memory Warning

        /// <summary>
        /// Two keys for the low-memory message, kept apart: the memory condition and the closing
        /// notice each have their own entry.
        /// </summary>
        public const string FREE_MEMORY_IS_TOO_LOW = "FREE_MEMORY_IS_TOO_LOW";
        public const string APPLICATION_WILL_BE_CLOSED = "APPLICATION_WILL_BE_CLOSED";

        #endregion

        #endregion
    }
}
