/*
 * Declares enumerations for alarm kinds, chart perspective and rotation, indication panel mode and
 * state, map presentation, navigation data panel state and power status. All of them except
 * PowerStatusNT give explicit values.
 */
using ZenriTix.OBTATIX.FenteNor.Collections;

namespace ZenriTix.OBTATIX.FenteNor.Panels
{
    public enum AlarmTypeNT
    {
        UnknownAlarm = 0, 
        SafetyCameraAlarm = 1,
        LostFixAlarm = 2,
        SpeedAlarm = 3,
        MarkAlarm = 4,
        DPOIAlarm = 5
    }

    public enum ChartPerspectiveModeNT
    {
        Traditional = 0, 
        Perspective = 1
    }

    public enum ChartRotationModeNT
    {
        NorthUp = 0, 
        TrackUp = 1
    }

    /// <summary>
    /// Values are sequential: ROUTE_AND_ALARM (3) is its own member, not ROUTE (2) combined with a
    /// bit.
    /// </summary>
    public enum IndicationsPanelModeNT
    {
        NO_FIX = 0, 
        NO_ROUTE = 1, 
        ROUTE = 2, 
        ROUTE_AND_ALARM = 3,
        NO_ROUTE_AND_ALARM = 4
    }

    public enum IndicationsPanelStateNT
    {
        Normal = 0, 
        Measurement = 1
    }

    public enum MapPresentationModeNT
    {
        Nautical = 0, 
        Terrestrial = 1, 
        Aeronautic = 2
    }

    public enum NavigationDataPanelStateNT
    {
        NoGPS = 0, 
        NoDestination = 1, 
        DestinationSet = 2
    }

    /// <summary>
    /// NOT_INITIALIZED is 0 and is thus the default until a status is assigned.
    /// </summary>
    public enum PowerStatusNT
    {
        NOT_INITIALIZED, 
        CHARGING, 
        HIGH, 
        LOW, 
        CRITICALLY_LOW
    }
}
