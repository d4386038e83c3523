using System;
using System.Drawing;
using System.Text;
using ZenriTix.OBTATIX.FenteNor.BaseTypes;
using ZenriTix.OBTATIX.FenteNor.Collections;
using ZenriTix.OBTATIX.FenteNor.MapLibrary;
using ZenriTix.OBTATIX.FenteNor.Panels;
using ZenriTix.OBTATIX.FenteNor.Settings;
using ZenriTix.OBTATIX.FenteNor.Sound;
using ZenriTix.OBTATIX.FenteNor.WindowsCE;

namespace ZenriTix.OBTATIX.FenteNor.Navigation
{
    /// <summary>
    /// Provides services to perform routing and navigation services.
    /// </summary>
    public class NavigationNT : IDisposable
    {
        const int MAXIMAL_GOOD_FIX_COUNTER = 3;

        public const string NAVIGATION_NODE_NAME = "Navigation";

        IRealApplicationNT m_IRealApplication = null;

        TrackNT m_Track = null;

        BlockedRoadListNT m_BlockedRoadList = new BlockedRoadListNT();

        RoutingNT m_Routing = new RoutingNT();
        SimulationNT m_Simulation = null;
        GPSReceiverNT m_GPSReceiver = new GPSReceiverNT();
        GPSInformationNT m_CurrentGPSInformation = new GPSInformationNT();
        GPSInformationNT m_LastValidGPSInformation = new GPSInformationNT();

        int m_GoodFixCounter = 0;

        public NavigationNT()
        {
            m_Track = new TrackNT(m_CurrentGPSInformation);
            m_Simulation = new SimulationNT(this);
        }

        public void Dispose()
        {
            m_GPSReceiver.Dispose();
        }

        public void Initialize(IRealApplicationNT IRealApplication)
        {
            m_IRealApplication = IRealApplication;
        }

        /// <summary>
        /// Gets routing instance.
        /// </summary>
        public RoutingNT Routing
        {
            get
            {
                return m_Routing;
            }
        }
        /// <summary>
        /// Provides instance of Simulation.
        /// </summary>
        public SimulationNT Simulation
        {
            get
            {
                return m_Simulation;
            }
        }
        /// <summary>
        /// Gets instance of GPSReceiver.
        /// </summary>
        public GPSReceiverNT GPSReceiver
        {
            get
            {
                return m_GPSReceiver;
            }
        }
        /// <summary>
        /// Gets current GPS information
        /// </summary>
        public GPSInformationNT CurrentGPSInformation
        {
            get
            {
                return m_CurrentGPSInformation;
            }
        }
        /// <summary>
        /// Gets last valid GPS information.
        /// </summary>
        public GPSInformationNT LastValidGPSInformation
        {
            get
            {
                return m_LastValidGPSInformation;
            }
        }
        /// <summary>
        /// Gets track instance.
        /// </summary>
        public TrackNT Track
        {
            get
            {
                return m_Track;
            }
        }
        /// <summary>
        /// Is called by timer regularly.
        /// </summary>
        public bool OnTimer()
        {
            // Skips the whole tick, returning false with no GPS read, track update or redraw
            // check, while any asynchronous operation runs, so navigation state is never touched
            // in parallel with it.
            if (AsynchronousOperationNT.IsAnyThreadActive)
                return false;

            int tickCount = OSWrapperNT.GetTickCount();

            m_GPSReceiver.UpdateSomeGPSInformation();
            // A fresh snapshot is copied out of the receiver so that simulation and routing work
            // on this tick's values while m_CurrentGPSInformation still holds the previously
            // accepted ones for comparison below.
            GPSInformationNT gpsInformation = new GPSInformationNT();
            m_GPSReceiver.CopyTo(gpsInformation);

            int integerTickCounter = OSWrapperNT.GetTickCount();
            // The simulation, once switched on in the settings, is started (seeded at the start
            // point, route activated) when a calculated route waits to be driven; Update then
            // drives it and switches it off again when no route is active.
            if (ApplicationSettingsNT.Instance.SimulationEnabled && m_Routing.IsCalculated && !m_Routing.IsActivated)
                m_Simulation.Start();
            m_Simulation.Update(gpsInformation);
            int integerElapsed = OSWrapperNT.GetTickCount() - integerTickCounter;

            DebugPanelNT.Instance.SetDebugString3WORefresh = "Sim: " + integerElapsed;

            // When routing asks for an invalidate, the method returns at once: speech, track, last
            // valid fix and the redraw logic are all skipped for this tick and only run on a later
            // tick.
            bool bInvalidate = m_Routing.UpdateCurrentLocation(gpsInformation);
            if (bInvalidate)
                return bInvalidate;

            // Retrieve speak instructions if something new has occurred.
            SoundWrapperNT.Instance.RetrieveSpeakInstructions(gpsInformation);

            if (gpsInformation.Fix)
            {
                // Only fixed positions reach the last valid information and the track; a tick
                // without fix breaks the track so no line joins points across the gap.
                m_LastValidGPSInformation.CopyFrom(gpsInformation);
                Track.Add(new TrackPointNT(gpsInformation.Latitude, gpsInformation.Longitude));
            }
            else
            {
                Track.Break();
            }
            // If any change in mode, state(independed systemticks), info(does not depend of constant time), invalidate
            bool bSignificalChangeOccured = false;
            // Any change between fix and no fix counts as significant; both sides without fix
            // leave the flag false.
            if (m_CurrentGPSInformation.Fix == false && gpsInformation.Fix == false)
                bSignificalChangeOccured = false;
            else if (m_CurrentGPSInformation.Fix == false && gpsInformation.Fix == true)
                bSignificalChangeOccured = true;
            else if (m_CurrentGPSInformation.Fix == true && gpsInformation.Fix == false)
                bSignificalChangeOccured = true;

            // Counted only when the GPS time moved on. Moving faster than 1 (in the receiver's
            // speed unit) now or in the accepted state forces an update; otherwise the counter
            // grows, so a standing vehicle still refreshes every third new timestamp, e.g. counts
            // 1, 2, 3 reach MAXIMAL_GOOD_FIX_COUNTER and the copy happens.
            if (m_CurrentGPSInformation.GPSDateTime != gpsInformation.GPSDateTime)
            {
                if (gpsInformation.Speed > 1)
                    bSignificalChangeOccured = true;
                else
                    if (m_CurrentGPSInformation.Speed > 1)
                    bSignificalChangeOccured = true;

                if (bSignificalChangeOccured == false)
                    m_GoodFixCounter++;

                if (m_GoodFixCounter >= MAXIMAL_GOOD_FIX_COUNTER)
                    bSignificalChangeOccured = true;
            }

            // A connect or disconnect of the receiver is always significant, regardless of fix and
            // time.
            if (m_CurrentGPSInformation.IsGPSConnected != gpsInformation.IsGPSConnected)
                bSignificalChangeOccured = true;

            // The accepted state changes only here, and the counter restarts from zero with it.
            if (bSignificalChangeOccured == true)
            {
                m_CurrentGPSInformation.CopyFrom(gpsInformation);
                m_GoodFixCounter = 0;
            }

            // Speed and course come from the accepted state, not this tick's snapshot, and are
            // passed by reference so the native side may replace them; the returned course becomes
            // the map angle.
            double dSpeedMeterPerSecond = CurrentGPSInformation.Speed;
            double dCourse = CurrentGPSInformation.Course;
            if (CurrentGPSInformation.Fix == true)
            {
                NTWrapper.NT_NavigationInfo(CurrentGPSInformation.Latitude, CurrentGPSInformation.Longitude, ref dSpeedMeterPerSecond, ref dCourse);
                MapPanelNT.Instance.Info.Angle = (int)dCourse;
            }
            else
            {
                // Without fix, a zero location, speed and course are reported and the map angle
                // follows the course handed back.
                dSpeedMeterPerSecond = 0;
                dCourse = 0;
                NTWrapper.NT_NavigationInfo(0, 0, ref dSpeedMeterPerSecond, ref dCourse);
                MapPanelNT.Instance.Info.Angle = (int)dCourse;
            }


            // Redraw is requested through the application only when the native side reports it
            // needed and an application was given to Initialize.
            if (NTWrapper.NT_IsRedrawNeeded() != 0)
                if (m_IRealApplication != null)
                    m_IRealApplication.OnInvalidate();

            int _tickCount = OSWrapperNT.GetTickCount();
            int elapsed = _tickCount - tickCount;

            DebugPanelNT.Instance.SetDebugString2WORefresh = "Nav: " + elapsed;

            // Reaching this line, bInvalidate is always false, since a true value returned
            // earlier.
            return bInvalidate;
        }
        /// <summary>
        /// Draws exisiting track.
        /// </summary>
        /// <param name="SurfaceBitmap">Surface, where is drawn.</param>
        /// <param name="ScreenRectangle">Surface rectangle.</param>
        public void Draw(BitmapNT SurfaceBitmap, Rectangle ScreenRectangle)
        {
            Track.Draw(SurfaceBitmap, ScreenRectangle);
        }
        /// <summary>
        /// Creates route.
        /// </summary>
        public void CreateRoute()
        {
            // With no start point set yet and a usable fix, the nearest road to the accepted
            // position becomes the start, so a route can start from the vehicle.
            if (m_Routing.StartPoint.Mode == TargetPointModeNT.NotAssigned &&
                    CurrentGPSInformation.FixState != FixStateNT.NoFix)
                m_Routing.AssignStartPoint(m_Routing.FindNearestRoad(
                    new LocationNT(CurrentGPSInformation.Latitude, CurrentGPSInformation.Longitude)));

            m_Routing.CreateRoute();
        }
        /// <summary>
        /// Destroys route.
        /// </summary>
        public void DestroyRoute()
        {
            m_Routing.DestroyRoute();
        }
        /// <summary>
        /// Assigns start point with in parameter represented address.
        /// </summary>
        /// <param name="MapAddress">New start point address.</param>
        public void AssignStartPoint(MapAddressNT MapAddress)
        {
            // A route is rebuilt only when routing accepts the new point.
            if (m_Routing.AssignStartPoint(MapAddress))
                CreateRoute();
        }
        /// <summary>
        /// Assigns stop point with in parameter represented address.
        /// </summary>
        /// <param name="MapAddress">New stop point address.</param>
        public void AssignStopPoint(MapAddressNT MapAddress)
        {
            if (m_Routing.AssignStopPoint(MapAddress))
                CreateRoute();
        }
        /// <summary>
        /// Assigns target points with in parameter represented values.
        /// </summary>
        /// <param name="TargetPointValues">New target point values.</param>
        public void AssignTargetPoints(TargetPointValueNT[] TargetPointValues)
        {
            if (m_Routing.AssignTargetPoints(TargetPointValues))
                CreateRoute();
        }
        /// <summary>
        /// Fully destroys route.
        /// </summary>
        public void FullDestroyRoute()
        {
            // Destroys the route before clearing start, stop and target points.
            m_Routing.DestroyRoute();
            m_Routing.AssignStartPoint(null);
            m_Routing.AssignStopPoint(null);
            m_Routing.TargetPointList.Clear();
        }
        /// <summary>
        /// Activates recently created route.
        /// </summary>
        public void ActivateRoute()
        {
            // Activation and deactivation are ignored while no stop point is defined.
            if (Routing.StopPoint.Mode == TargetPointModeNT.NotAssigned)
                return;

            m_Routing.ActivateRoute();
        }
        /// <summary>
        /// Deactivates recently activated route.
        /// </summary>
        public void DeactivateRoute()
        {
            if (Routing.StopPoint.Mode == TargetPointModeNT.NotAssigned)
                return;

            m_Routing.DeactivateRoute();
        }
        /// <summary>
        /// Adds user defined blocked road at specified location.
        /// </summary>
        public bool AddBlockedRoad(LocationNT Location)
        {
            int bFound = 0;
            IntPtr hRoad = IntPtr.Zero;
            // The native side reports through bFound whether a road exists at the location and
            // returns its handle; only then is it mirrored in the list and the route rebuilt.
            NTWrapper.NT_AddBlockedRoad(Location.Latitude, Location.Longitude, ref bFound, ref hRoad);
            if (bFound != 0)
            {
                // Store added blocked road into collection.
                BlockedRoadNT BlockedRoad = new BlockedRoadNT(Location.Latitude, Location.Longitude, hRoad);
                m_BlockedRoadList.Add(BlockedRoad);
                // Recalculate route with new restriction.
                CreateRoute();
                // Return true.
                return true;
            }
            return false;
        }
        /// <summary>
        /// Removes user defined blocked road which is placed at specified location.
        /// </summary>
        public bool RemoveBlockedRoad(LocationNT Location)
        {
            int bFound = 0;
            IntPtr hReturedBlockedRoad = IntPtr.Zero;
            NTWrapper.NT_DeleteBlockedRoad(Location.Latitude, Location.Longitude, ref bFound, ref hReturedBlockedRoad);
            if (bFound != 0)
            {
                // Search blocked road in collection and remove it.
                int integerIndex = m_BlockedRoadList.FindBlockedRoad(hReturedBlockedRoad);
                m_BlockedRoadList.RemoveAt(integerIndex);
                // Recalculate route with new restriction.
                CreateRoute();
                // Return true.
                return true;
            }
            return false;
        }
        /// <summary>
        /// Determines whether road is blocked.
        /// </summary>
        public bool IsBlockedRoad(LocationNT Location)
        {
            int bFound = 0;
            IntPtr hRoad = IntPtr.Zero;
            NTWrapper.NT_SearchForBlockedRoad(Location.Latitude, Location.Longitude, ref bFound, ref hRoad);
            return bFound != 0;
        }
        /// <summary>
        /// Clears all blocked road.
        /// </summary>
        public void ClearBlockedRoad()
        {
            // Native and managed lists are cleared together so they stay in step before the route
            // is rebuilt.
            NTWrapper.NT_ClearBlockedRoad();
            m_BlockedRoadList.Clear();
            CreateRoute();
        }
        /// <summary>
        /// Determines whether any road is blocked.
        /// </summary>
        public bool IsAnyRoadBlocked()
        {
            int result = NTWrapper.NT_IsAnyBlockedRoads();
            return result > 0;
        }
        public void LoadFromXml()
        {
            int value = 1;
            int valueClose = 1;

            StringBuilder stringBuilder = new StringBuilder(260);
            StringBuilder stringBuilderData = new StringBuilder(260);
            while (value > 0)
            {
                try
                {
                    // Reads tags one after another until the reader returns 0 or an exception sets
                    // value to 0; valueClose tells whether the tag read is a closing one.
                    value = NTWrapper.NT_XMLReadTag(stringBuilder, stringBuilder.Capacity, stringBuilderData, stringBuilderData.Capacity, ref valueClose);
                    if (value == 0)
                        break;

                    if (stringBuilder.ToString() == "BlockedRoadList")
                    {
                        // The closing BlockedRoadList tag is skipped; only its opening tag enters
                        // the nested content.
                        if (valueClose > 0)
                            continue;

                        value = NTWrapper.NT_XMLEnterCurrentComlexTag();
                        m_BlockedRoadList.LoadFromXml(this);
                        value = NTWrapper.NT_XMLExitCurrentComlexTag();
                    }
                    else
                        m_Routing.LoadFromXml(stringBuilder, valueClose);
                }
                catch
                {
                    value = 0;
                }
            }
        }
        public void SaveIntoXml()
        {
            // The Navigation element wraps routing first, then blocked roads, and must be closed
            // after both.
            NTWrapper.NT_XMLWriteTag(NAVIGATION_NODE_NAME, 0);
            m_Routing.SaveIntoXml();
            m_BlockedRoadList.SaveIntoXml();
            NTWrapper.NT_XMLStopWriteTag();
        }
    }
}
