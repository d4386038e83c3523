/*
 * Declares enumerations for settings pages, keyboard mode and page, mark list mode, route
 * instruction text keys and search modes, plus two delegates that compute autocompletion for typed
 * text. Most values are pinned explicitly, so reordering those members leaves their numbers
 * unchanged; SearchPOIModeNT alone relies on implicit numbering.
 */
using System;

namespace ZenriTix.OBTATIX.FenteNor.Dialogs
{
    /// <summary>
    /// Empty is -1, but default(CommonSettingsTypeNT) is 0, which is GeneralSettings, so an
    /// unassigned value selects a real page rather than Empty.
    /// </summary>
    public enum CommonSettingsTypeNT
    {
        Empty = -1, 
        GeneralSettings = 0,
        Routing = 1,
        DisplayOptions = 2,
        Instructions = 3,
        Power = 4,
        Simulation = 5,
        Alarms = 6,
        Reset = 7,
        MapSettings = 8,
        TrafficSettings = 9
    }

    public enum KeyboardDialogModeNT
    {
        Normal = 0, 
        NumberOnly = 1
    }
    
    public enum KeyboardDialogPageNT
    {
        BigCharacters = 0, 
        NumericAndSigns = 1
    }

    public enum MarkListDialogModeNT
    {
        FoldersForOpen = 0, 
        FoldersForSelect = 1, 
        MarksInFolder = 2
    }

    /// <summary>
    /// AcceptedText is an out parameter, so each handler must assign it before returning.
    /// </summary>
    public delegate void OnCalculateAutoCompleteAcceptHandlerNT(String EnteredText, out String AcceptedText);
    /// <summary>
    /// The three results are out parameters that each handler must set. AllowedSymbols is passed
    /// in, while AvailableSymbols is produced as a separate array.
    /// </summary>
    public delegate void OnCalculateAutoCompleteHandlerNT(Char[] AllowedSymbols, String EnteredText, out Boolean IsAutoCompleteSuccessful, out String AutoCompletedText, out Char[] AvailableSymbols);

    /// <summary>
    /// Indices 0 to 40 are assigned explicitly and without gaps, so a value casts directly to an
    /// Int32 index; for example, ROUTE_INSTRUCTION_INDEX_TURN_LEFT gives 23.
    /// </summary>
    public enum RoutingActionStringNT
    {
        ROUTE_INSTRUCTION_INDEX_EMPTY = 0,
        ROUTE_INSTRUCTION_INDEX_DEPART_FROM = 1,
        ROUTE_INSTRUCTION_INDEX_ARRIVE_AT = 2,
        ROUTE_INSTRUCTION_INDEX_MORE_INSTRUCTIONS = 3,
        ROUTE_INSTRUCTION_INDEX_GO_RIGHT_ON_THE_ROUNDABOUT = 4,
        ROUTE_INSTRUCTION_INDEX_GO_LEFT_ON_THE_ROUNDABOUT = 5,
        ROUTE_INSTRUCTION_INDEX_GO_AROUND_THE_ROUNDABOUT = 6,
        ROUTE_INSTRUCTION_INDEX_CROSS_THE_ROUNDABOUT = 7,
        ROUTE_INSTRUCTION_INDEX_1_EXIT = 8,
        ROUTE_INSTRUCTION_INDEX_2_EXIT = 9,
        ROUTE_INSTRUCTION_INDEX_3_EXIT = 10,
        ROUTE_INSTRUCTION_INDEX_4_EXIT = 11,
        ROUTE_INSTRUCTION_INDEX_5_EXIT = 12,
        ROUTE_INSTRUCTION_INDEX_6_EXIT = 13,
        ROUTE_INSTRUCTION_INDEX_TAKE_2_LEFT = 14,
        ROUTE_INSTRUCTION_INDEX_TAKE_3_LEFT = 15,
        ROUTE_INSTRUCTION_INDEX_TAKE_2_RIGHT = 16,
        ROUTE_INSTRUCTION_INDEX_TAKE_3_RIGHT = 17,
        ROUTE_INSTRUCTION_INDEX_GO_STRAIGHT = 18,
        ROUTE_INSTRUCTION_INDEX_KEEP_LEFT = 19,
        ROUTE_INSTRUCTION_INDEX_KEEP_RIGHT = 20,
        ROUTE_INSTRUCTION_INDEX_BEAR_LEFT = 21,
        ROUTE_INSTRUCTION_INDEX_BEAR_RIGHT = 22,
        ROUTE_INSTRUCTION_INDEX_TURN_LEFT = 23,
        ROUTE_INSTRUCTION_INDEX_TURN_RIGHT = 24,
        ROUTE_INSTRUCTION_INDEX_SHARP_LEFT = 25,
        ROUTE_INSTRUCTION_INDEX_SHARP_RIGHT = 26,
        ROUTE_INSTRUCTION_INDEX_U_TURN = 27,
        ROUTE_INSTRUCTION_INDEX_TAKE_THE_FERRY = 28,
        ROUTE_INSTRUCTION_INDEX_ENTER_HIGHWAY = 29,
        ROUTE_INSTRUCTION_INDEX_EXIT_HIGHWAY = 30,
        ROUTE_INSTRUCTION_INDEX_DESTINATION = 31,
        ROUTE_INSTRUCTION_INDEX_FERRY = 32, 
        ROUTE_INSTRUCTION_INDEX_MULTI_CARRIAGEWAY = 33,
        ROUTE_INSTRUCTION_INDEX_SINGLE_CARRIAGEWAY = 34, 
        ROUTE_INSTRUCTION_INDEX_ROUNDABOUT = 35,
        ROUTE_INSTRUCTION_INDEX_PARKING_AREA = 36, 
        ROUTE_INSTRUCTION_INDEX_RAMP = 37,
        ROUTE_INSTRUCTION_INDEX_WALKWAY = 38, 
        ROUTE_INSTRUCTION_INDEX_BRIDGE_TUNNEL = 39, 
        ROUTE_INSTRUCTION_INDEX_LOCAL_ROAD = 40
    }

    public enum SearchModeNT
    {
        ByCityName = 0, 
        ByZipCode = 1
    }

    /// <summary>
    /// Values are implicit: NearLocation 0, NearDestination 1, NearestCity 2.
    /// </summary>
    public enum SearchPOIModeNT
    {
        NearLocation, 
        NearDestination, 
        NearestCity
    }
}
