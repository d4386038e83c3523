/*
 * Declares enumerations for mark folder and point icons, target point mode and type, and track
 * point storing modes, plus a sender-only notification delegate. All values are implicit and
 * counted from 0.
 */
using System;
using System.Windows.Forms;

using ZenriTix.OBTATIX.FenteNor.MapLibrary;
using ZenriTix.OBTATIX.FenteNor.Manageres;

namespace ZenriTix.OBTATIX.FenteNor.Collections
{
    public enum MarkFolderIconNT
    { 
        Simple, 
        Favorites,
        Friends,
        Halt,
        Home,
        Question,
        Settings,
        Dangerous,
        Trip,
        Work
    }

    /// <summary>
    /// Sixteen icons numbered 0 to 15, with Pushpin as the default.
    /// </summary>
    public enum MarkPointIconNT
    { 
        Pushpin, 
        Sign, 
        Restaurant, 
        Communication, 
        Church, 
        SmallHome, 
        FastFood, 
        Cinema, 
        Bar, 
        Factory, 
        Parking, 
        Hospital, 
        Post, 
        CurrencyExchange, 
        Theater, 
        Coffee
    }

    public delegate void OnTargetPointAssignedHandlerNT(object Sender);

    public enum TargetPointModeNT
    {
        NotAssigned,
        DirectDestination
    }

    public enum TargetPointTypeNT
    {
        StartPoint, 
        IntermediatePoint, 
        StopPoint
    }

    /// <summary>
    /// Values are plain sequential numbers, so DistanceOrTime (2) and DistanceAndTime (3) are
    /// separate choices rather than bit combinations of the first two.
    /// </summary>
    public enum TrackPointStoringModeNT
    {
        DistanceOnly,
        TimeOnly,
        DistanceOrTime,
        DistanceAndTime,
        Automatic
    }
}
