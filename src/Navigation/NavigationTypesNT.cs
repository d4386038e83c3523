/*
 * Declares the GPS update notification delegate and routing enumerations. Three of them are
 * [Flags] bit sets, combined with bitwise OR and tested with AND; RoutingActionTypeNT and
 * VehicleIconNT hold single values.
 */
using System;

namespace ZenriTix.OBTATIX.FenteNor.Navigation
{
    public delegate void OnNewGPSInformationHandlerNT(object Sender);

    /// <summary>
    /// Each member is one bit. For example, eSearchTime | eAvoidToll | eAvoidFerry is 0x10 + 0x40 +
    /// 0x100 = 0x150. No member is 0, so an empty mask prints as 0.
    /// </summary>
    [Flags]
    public enum RouteCalculationModeNT
    {
        eSearchDijkstra = 0x00000001,
        eSearchBidi = 0x00000002,
        eSearchHeuristic = 0x00000004,
        eSearchDistance = 0x00000008,
        eSearchTime = 0x00000010,
        eShowDebug = 0x00000020,
        eAvoidToll = 0x00000040,
        eAvoidUTurn = 0x00000080,
        eAvoidFerry = 0x00000100,
        eAvoidWalkways = 0x00000200,
        eAvoidFreeways = 0x00000800,
        eAvoidBuildUpArea = 0x00004000, 
        eApplyTurnCost = 0x00008000,
        eAvoidUnpavedRoads = 0x00020000
    }

    /// <summary>
    /// Numbering jumps from DestinationRight at 14 to MotorwayExit at 30. None is -1, while
    /// default(RoutingActionTypeNT) is Forward.
    /// </summary>
    public enum RoutingActionTypeNT
    {
        None = -1,
        Forward = 0,
        Continue = 1,
        KeepLeft = 2,
        KeepRight = 3,
        BearLeft = 4,
        BearRight = 5,
        TurnLeft = 6,
        TurnRight = 7,
        SharpLeft = 8,
        SharpRight = 9,
        UTurnLeft = 10,
        UTurnRight = 11,
        Destination = 12,
        DestinationLeft = 13,
        DestinationRight = 14,
        MotorwayExit = 30,
        RoundAbout = 31,
        Start = 32,
        Finish = 33,
        Intermediate = 34,
        Unknown = 35
    }

    [Flags]
    public enum RoutingBuildModeNT
    {
        eREQUEST_TO_NOTHING = 0,
        eREQUEST_TO_PARTIAL_ROUTE_REBUILD_MODE = 1,
        eREQUEST_TO_FULL_ROUTE_REBUILD_MODE = 2 
    }

    /// <summary>
    /// Several outcomes can be set at once; for example, eIsCalculated | eIsOnRoute | eIsFixGood is
    /// 1 + 2 + 512 = 515.
    /// </summary>
    [Flags]
    public enum RoutingResultNT
    {
        eIsCalculated = 1,
        eIsOnRoute = 2,
        eIsDestination = 4,
        eIsThreadStarted = 8,
        eIsNeedRecalculateRoute = 16,
        eNextRoadInfoReady = 32,
        eCurrentRoadInfoReady = 64,
        eIsNeedForceRecalculateRoute = 128,
        eIsNeedUpdateTurnList = 256,
        eIsFixGood = 512
    }

    public enum VehicleIconNT
    {
        Vehicle = 0, 
        BigDot = 1
    }
}
