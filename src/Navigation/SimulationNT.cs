/*
 * Drives a simulated GPS position along the navigation route, so the rest of the program can
 * consume simulated data as if a receiver were attached. Start seeds the stored position from the
 * route's start point and activates the route. Each later Update call has the native NTWrapper
 * advance that stored state one step and writes the result into the caller's GPS information
 * object. If the route is no longer activated, Update switches simulation off in the settings
 * instead. SimulateOffRoad and SetNewGPSPosition overwrite the stored position between steps.
 */
using System;
using LocalOpenNETCF.IO.Serial;
using LocalOpenNETCF.IO.Serial.GPS;

using ZenriTix.OBTATIX.FenteNor.BaseTypes;
using ZenriTix.OBTATIX.FenteNor.MapLibrary;

namespace ZenriTix.OBTATIX.FenteNor.Navigation
{
    public class SimulationNT
    {
        // Private Members

        private NavigationNT m_Navigation = null;

        /// <summary>
        /// These fields carry the simulated state from one Update call to the next; each step
        /// starts from the values the previous step left here.
        /// </summary>
        private int m_StoredLatitude = 0;
        private int m_StoredLongitude = 0;
        private int m_StoredSpeed = 0;
        private int m_StoredCourse = 0;
        private int m_StoredArcID = 0;
        private int m_StoredArcSegment = 0;

        // Public Constants

        public const bool ENABLED_DEFAULT = false;

        /// <summary>
        /// These are defaults and bounds for the route-speed setting; this class does not read
        /// them, because Update takes its speed from the application settings.
        /// </summary>
        public const int MAXIMAL_SPEED_ON_ROUTE_DEFAULT = 300;
        public const int MINIMAL_SPEED_ON_ROUTE_DEFAULT = 0;
        public const int SPEED_ON_ROUTE_DEFAULT = 90;

        public const bool SLOW_DOWN_ON_TURNS_DEFAULT = true;

        public const int SPEED_ON_START = 0;
        public const int COURSE_ON_START = 0;
        public const int ARC_ID_ON_START = 0;
        public const int ARC_SEGMENT_ON_START = 0;

        // Constructors

        public SimulationNT(NavigationNT Navigation)
        {
            m_Navigation = Navigation;
        }

        // Public Methods

        public void Start()
        {
            // Call Start before Update; otherwise the stored position is still 0,0 and the route
            // may not be active.
            NTWrapper.NT_RM_Init();

            m_StoredLatitude = m_Navigation.Routing.StartPoint.Latitude;
            m_StoredLongitude = m_Navigation.Routing.StartPoint.Longitude;
            m_StoredSpeed = 0;
            m_StoredCourse = 0;
            m_StoredArcID = 0;
            m_StoredArcSegment = 0;

            m_Navigation.ActivateRoute();
        }

        public void Update(GPSInformationNT TempGPSInformation)
        {
            // The settings singleton is read on every call, so changes to the simulation settings
            // apply at the next step.
            Settings.ApplicationSettingsNT m_ApplicationSettings = Settings.ApplicationSettingsNT.Instance;

            if (!m_ApplicationSettings.SimulationEnabled)
                return;

            if (m_Navigation.Routing.IsActivated)
            {
                // If the route is active but not yet calculated, the stored position is kept and
                // motion is reset. The caller therefore sees the last point standing still, with
                // speed 0.
                if (!m_Navigation.Routing.IsCalculated)
                {
                    m_StoredSpeed = 0;
                    m_StoredCourse = 0;
                    m_StoredArcID = 0;
                    m_StoredArcSegment = 0;
                }
                else
                {
                    int SpeedOnRoute            = 0;
                    int SlowDownOnTurns         = 0;

                    int ResultLatitude          = 0;
                    int ResultLongitude         = 0;
                    int ResultSpeed             = 0;
                    int ResultCourse            = 0;
                    int ResultArcID             = 0;
                    int ResultArcSegment        = 0;

                    SpeedOnRoute = m_ApplicationSettings.SimulationSpeedOnRoute;
                    // The native call takes the slow-down flag as an integer, 1 or 0.
                    SlowDownOnTurns = (m_ApplicationSettings.SimulationSlowDownOnTurns) ? 1 : 0;

                    NTWrapper.NT_SimulationCalculateNextPoint(
                        SpeedOnRoute, 
                        SlowDownOnTurns,

                        m_StoredLatitude,
                        m_StoredLongitude, 
                        m_StoredSpeed, 
                        m_StoredArcID, 
                        m_StoredArcSegment, 
                        
                        ref ResultLatitude,
                        ref ResultLongitude, 
                        ref ResultSpeed, 
                        ref ResultCourse, 
                        ref ResultArcID, 
                        ref ResultArcSegment);

                    // The results are written back so that the next step continues from the new
                    // point and arc segment.
                    m_StoredLatitude    = ResultLatitude;
                    m_StoredLongitude   = ResultLongitude;
                    m_StoredSpeed       =  ResultSpeed;
                    m_StoredCourse      = ResultCourse;
                    m_StoredArcID       =ResultArcID;
                    m_StoredArcSegment  = ResultArcSegment;
                }

                TempGPSInformation.Latitude = m_StoredLatitude;
                TempGPSInformation.Longitude = m_StoredLongitude;
                TempGPSInformation.Speed = m_StoredSpeed;
                TempGPSInformation.Course = m_StoredCourse;

                // The remaining fields are fixed synthetic values that make the simulated fix look
                // like a healthy 3D fix.
                TempGPSInformation.FixState = FixStateNT.Mode3D;
                TempGPSInformation.Altitude = 0;
                TempGPSInformation.GPSDateTime = DateTime.UtcNow;
                TempGPSInformation.HDOP = 0;
                TempGPSInformation.PDOP = 0;
                TempGPSInformation.VDOP = 0;
                TempGPSInformation.IsGPSConnected = true;
                TempGPSInformation.GPSStatus = StatusType.OK;

                // This builds 12 fake satellites with PRNs 1 to 12, spread evenly in azimuth at
                // 360/12 = 30 degrees apart. For example, index 5 gets Math.Round(150.0) = 150,
                // and index 11 gets 330.
                SatelliteNT[] satellites = new SatelliteNT[12];
                for (int index = 0; index < satellites.Length; index++)
                {
                    satellites[index] = new SatelliteNT(
                       index + 1, // SAT_PRN
                       true, // SAT_USED
                       30, // SAT_SIGNAL
                       (int)Math.Round(360.0 / satellites.Length * index), // SAT_AZIMUTH
                       0, // SAT_ELEVATION
                       45); // SAT_EFFICIENT
                }

                TempGPSInformation.Satellites = satellites;
            }
            else
            {
                // When the route is no longer activated, the simulation disables itself and keeps
                // the speed and slow-down settings, so the next Update returns early.
                m_Navigation.Routing.DeactivateRoute();

                m_ApplicationSettings.AssignSimulationParamaters(
                    false,
                    m_ApplicationSettings.SimulationSpeedOnRoute,
                    m_ApplicationSettings.SimulationSlowDownOnTurns);
            }
        }

        public void Stop()
        {
            // Stop only deactivates the route. The stored position and speed stay as they are
            // until Start seeds them again.
            m_Navigation.DeactivateRoute();
        }

        public void SimulateOffRoad(LocationNT Location)
        {
            // This moves the simulated position but keeps its speed and arc fields, so the next
            // native step starts from this point with the previous motion state.
            m_StoredLatitude = Location.Latitude;
            m_StoredLongitude = Location.Longitude;
        }

        public void SetNewGPSPosition(LocationNT mPosition)
        {
            m_StoredLatitude = mPosition.Latitude;
            m_StoredLongitude = mPosition.Longitude;
            // Unlike SimulateOffRoad, this also zeroes the speed, so the next step starts from
            // rest; the arc ID and segment are kept.
            m_StoredSpeed = 0;
        }
    }
}
