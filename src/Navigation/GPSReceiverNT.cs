/*
 * Holds GPS state as a location and keeps it updated from a native GPS library. GPSInformationNT
 * adds fix state, time, altitude, speed, course, dilutions of precision and a satellite list to
 * LocationNT, copying satellites element by element on every get and set. GPSReceiverNT starts and
 * stops the native receiver. Each call to UpdateSomeGPSInformation or UpdateSatellite polls the
 * native side into the receiver's own inherited properties, where several values arrive scaled by
 * ten. A count of polls without a new native timer tick marks the receiver disconnected.
 * InitializeReceiver must precede EnableGPSTrace.
 */
using System;
using System.Runtime.InteropServices;
using LocalOpenNETCF.IO.Serial;
using LocalOpenNETCF.IO.Serial.GPS;
using ZenriTix.OBTATIX.FenteNor.BaseTypes;
using ZenriTix.OBTATIX.FenteNor.MapLibrary;
using ZenriTix.OBTATIX.FenteNor.Settings;
using ZenriTix;
using LocalOpenNETCF.Drawing;


namespace ZenriTix.OBTATIX.FenteNor.Navigation
{
    public enum FixStateNT { NotSet, Mode2D, Mode3D, NoFix }
    /// <summary>
    /// Latitude and longitude live in LocationNT as integers, which the receiver fills straight
    /// from the native record. The satellite array is never shared with callers or sources.
    /// </summary>
    public class GPSInformationNT : LocationNT
    {
        public const VehicleIconNT VEHICLE_ICON_DEFAULT = VehicleIconNT.Vehicle;
        public const bool COURSE_OVER_GROUND_VISIBILITY_DEFAULT = false;

        private FixStateNT m_FixState = FixStateNT.NotSet;
        private StatusType m_GPSStatus = StatusType.NotSet;
        private bool m_IsGPSConnected = false;
        private DateTime m_GPSDateTime = DateTime.MinValue;
        private double m_Altitude = 0;
        private double m_Speed = 0; // km/h
        private double m_Course = 0; // degree
        private double m_HDOP = 0;
        private double m_PDOP = 0;
        private double m_VDOP = 0;
        /// <summary>
        /// It starts empty rather than null, so the Satellites getter and the copy methods work
        /// before any update.
        /// </summary>
        private SatelliteNT[] m_Satellites = new SatelliteNT[0];

        public GPSInformationNT()
            : base( 0, 0 )
        {
        }

        /// <summary>
        /// Each satellite is copied with Copy, so later changes to the caller's array don't reach
        /// this object. Satellites must not be null or contain null entries.
        /// </summary>
        public GPSInformationNT( FixStateNT FixState, DateTime GPSDateTime, int Latitude, int Longitude,
            double Altitude, double Speed, double Course, double HDOP, double PDOP, double VDOP,
            bool IsGPSConnected, SatelliteNT[] Satellites )
            : base( Latitude, Longitude )
        {
            m_FixState = FixState;
            m_GPSDateTime = GPSDateTime;
            m_Altitude = Altitude;
            m_Speed = Speed; m_Course = Course;
            m_HDOP = HDOP;
            m_PDOP = PDOP;
            m_VDOP = VDOP;
            m_Satellites = new SatelliteNT[Satellites.Length];
            m_IsGPSConnected = IsGPSConnected;
            for (int i = 0; i < Satellites.Length; i++)
                m_Satellites[i] = Satellites[i].Copy();
        }

        /// <summary>
        /// True only for Mode2D or Mode3D; NotSet and NoFix both count as no fix.
        /// </summary>
        public virtual bool Fix { get { return (FixState == FixStateNT.Mode2D) || (FixState == FixStateNT.Mode3D); } }
        public FixStateNT FixState { get { return m_FixState; } set { m_FixState = value; } }
        public StatusType GPSStatus { get { return m_GPSStatus; } set { m_GPSStatus = value; } }
        public bool IsGPSConnected { get { return m_IsGPSConnected; } set { m_IsGPSConnected = value; } }
        public DateTime GPSDateTime { get { return m_GPSDateTime; } set { m_GPSDateTime = value; } }
        public double Altitude { get { return m_Altitude; } set { m_Altitude = value; } }
        public double Speed { get { return m_Speed; } set { m_Speed = value; } }
        public double Course { get { return m_Course; } set { m_Course = value; } }
        public double HDOP { get { return m_HDOP; } set { m_HDOP = value; } }
        public double PDOP { get { return m_PDOP; } set { m_PDOP = value; } }
        public double VDOP { get { return m_VDOP; } set { m_VDOP = value; } }
        /// <summary>
        /// The getter and setter each allocate a new array and copy every element, so two reads
        /// return two independent arrays.
        /// </summary>
        public SatelliteNT[] Satellites
        {
            get
            {
                SatelliteNT[] Result = new SatelliteNT[m_Satellites.Length];
                for (int i = 0; i < m_Satellites.Length; i++)
                    Result[i] = m_Satellites[i].Copy();
                return Result;
            }
            set
            {
                m_Satellites = new SatelliteNT[value.Length];
                for (int i = 0; i < value.Length; i++)
                    m_Satellites[i] = value[i].Copy();
            }
        }

        /// <summary>
        /// The target must be exactly GPSInformationNT, so a GPSReceiverNT or any other subclass is
        /// rejected with ArgumentException. Satellites pass through the copying getter and setter,
        /// so the target gets its own array. base.CopyTo then copies the LocationNT part.
        /// </summary>
        public override void CopyTo(LocationNT Location)
        {
            if (Location.GetType() != typeof(GPSInformationNT))
                throw new ArgumentException("Value type must be of type " + typeof(GPSInformationNT).ToString(), "Value type");
            GPSInformationNT Value = (GPSInformationNT)Location;
            Value.FixState = this.FixState;
            Value.GPSDateTime = GPSDateTime;
            Value.Altitude = Altitude;
            Value.Speed = Speed;
            Value.Course = Course;
            Value.HDOP = HDOP;
            Value.PDOP = PDOP;
            Value.VDOP = VDOP;
            Value.Satellites = Satellites;
            Value.GPSStatus = GPSStatus;
            Value.IsGPSConnected = IsGPSConnected;
            base.CopyTo(Location);
            return;
        }

        /// <summary>
        /// The same exact-type rule applies as in CopyTo, with data flowing into this instance. A
        /// GPSReceiverNT source is rejected.
        /// </summary>
        public override void CopyFrom(LocationNT Location)
        {
            if (Location.GetType() != typeof(GPSInformationNT))
                throw new ArgumentException("Value type must be of type " + typeof(GPSInformationNT).ToString(), "Value type");
            GPSInformationNT Value = (GPSInformationNT)Location;
            FixState = Value.FixState;
            GPSDateTime = Value.GPSDateTime;
            Altitude = Value.Altitude;
            Speed = Value.Speed;
            Course = Value.Course;
            HDOP = Value.HDOP;
            PDOP = Value.PDOP;
            VDOP = Value.VDOP;
            Satellites = Value.Satellites;
            GPSStatus = Value.GPSStatus;
            IsGPSConnected = Value.IsGPSConnected;
            base.CopyFrom(Location);
            return;
        }
    }

    /// <summary>
    /// Values are fixed at construction because there are no setters. Copy builds a new instance
    /// with the same six values.
    /// </summary>
    public class SatelliteNT
    {
        public SatelliteNT( int ID, bool Active, int SignalNoiceRatio, int Azimuth, int Channel, int Elevation )
        {
            m_ID = ID;
            m_Active = Active;
            m_SignalNoiceRatio = SignalNoiceRatio;
            m_Azimuth = Azimuth;
            m_Channel = Channel;
            m_Elevation = Elevation;
        }

        private int m_ID = 0;
        private bool m_Active = false;
        private int m_SignalNoiceRatio = 0;
        private int m_Azimuth = 0;
        private int m_Channel = 0;
        private int m_Elevation = 0;
        public int ID { get { return m_ID; } }
        public bool Active { get { return m_Active; } }
        public int SignalNoiceRatio { get { return m_SignalNoiceRatio; } }
        public int Azimuth { get { return m_Azimuth; } }
        public int Channel { get { return m_Channel; } }
        public int Elevation { get { return m_Elevation; } }

        public SatelliteNT Copy()
        {
            SatelliteNT Result = new SatelliteNT( ID, Active, SignalNoiceRatio, Azimuth, Channel, Elevation );
            return Result;
        }
    }

    public class GPSReceiverNT : GPSInformationNT, IDisposable
    {
        /// <summary>
        /// Each default pairs a backing field with a Changed flag. The getter returns a built-in
        /// value until the setter is first used, and the stored value from then on.
        /// </summary>
        private static bool m_AutoDiscaveryChanged = false;

        private static bool m_AutoDiscavery = false;
        public static bool AUTODISCOVERY_DEFAULT 
        { 
            get
            {
                // Before any set this yields true. After a set the left side is false, so the set
                // value is returned.
                return !m_AutoDiscaveryChanged || m_AutoDiscavery;
            }
            set
            {
                m_AutoDiscavery = value;
                m_AutoDiscaveryChanged = true;
            }
        }

        private static bool m_ComPortDefaultChanged = false;

        private static int m_ComPortDefault;
        public static int COM_PORT_DEFAULT 
        { 
            get
            {
                // The built-in default is port 1 until COM_PORT_DEFAULT is assigned.
                return !m_ComPortDefaultChanged ? 1 : m_ComPortDefault;
            }
            set
            {
                m_ComPortDefault = value;
                m_ComPortDefaultChanged = true;
            }
        }
        
        private static bool m_BaudRateDefaultChanged = false;

        public static BaudRates m_BaudRateDefault;
        public static BaudRates BAUD_RATE_DEFAULT 
        { 
            get
            {
                // The built-in default is CBR_4800 until BAUD_RATE_DEFAULT is assigned.
                return !m_BaudRateDefaultChanged ? BaudRates.CBR_4800 : m_BaudRateDefault;
            }
            set
            {
                m_BaudRateDefault = value;
                m_BaudRateDefaultChanged = true;
            }
        }
        public const int MAXIMAL_TIMEOUT_FOR_STOPPING_RECEIVER = 10000;
        /// <summary>
        /// Compared against the raw native speed after multiplying by ten, because that speed
        /// arrives in tenths.
        /// </summary>
        public const double SPEED_MIN_THRESHOLD = 4.63;
        /// <summary>
        /// The number of polls without a new native timer tick that is tolerated before the
        /// receiver is treated as disconnected.
        /// </summary>
        public const int MAX_GPS_SENTENCES_TIMEOUT = 10;
        private bool m_Initialized = false;
        private GPS m_GPSReceiver = null;
        /// <summary>
        /// Counts UpdateSomeGPSInformation calls since the last new tick. LastGPSTimerTick holds
        /// the tick read on the previous poll, with 0 meaning none yet.
        /// </summary>
        private int DelayFromLastSentenceFromGPS = 0;
        private int LastGPSTimerTick = 0;

        /// <summary>
        /// Filled by Marshal.PtrToStructure from the buffer GetCurrentGPSInfo writes, so field
        /// order and types fix which value lands where. Speed, course, altitude and the three
        /// dilutions are divided by ten on use, Fix above 0 means a fix, and GPSMode 3 means 3D.
        /// </summary>
        public struct GPSDATA
        {
            public int TimerTick;
            public int Fix;
            public int Lat;
            public int Lon;
            public int Speed;
            public int Course;
            public int Hour;
            public int Min;
            public int Sec;
            public int Day;
            public int Month;
            public int Year;
            public int PDOP;
            public int HDOP;
            public int VDOP;
            public int GPSMode;
            public int Alt;
        }

        /// <summary>
        /// Read once per slot by UpdateSatellite through PtrToStructure, so the order and sizes of
        /// these mixed byte and 16-bit fields define the layout.
        /// </summary>
        public struct SATDATA
        {
            public Byte Active;
            public Byte Channel;
            public UInt16 Elevation;
            public UInt16 Azimuth;
            public Byte SNR;
        }

        /// <summary>
        /// Starts with no fix, not connected, the current UTC time and an empty satellite list.
        /// </summary>
        public GPSReceiverNT()
            : base( FixStateNT.NotSet, DateTime.UtcNow, 0, 0, 0, 0, 0, 0, 0, 0, false, new SatelliteNT[] { } )
        {
        }

        /// <summary>
        /// Reinitializing first tears down any previous receiver. The order is GPS object,
        /// GPS_Initialise, then GPSStart with the port, the baud rate's integer value and
        /// autodiscovery as 1 or 0. Connection is reported only later, by UpdateSomeGPSInformation.
        /// </summary>
        public void InitializeReceiver( bool AutoDiscovery, int COMPort, BaudRates BaudRate, bool GPSTraceEnabled )
        {
            if ( m_GPSReceiver != null )
                UninitializeReceiver();

            m_GPSReceiver = new GPS();
            IsGPSConnected = false; DelayFromLastSentenceFromGPS = 0;

            NTWrapper.GPS_Initialise();

            int AutoDiscoveryActive = 0;
            if ( AutoDiscovery )
                AutoDiscoveryActive = 1;
            NTWrapper.GPSStart( COMPort, (int)BaudRate, AutoDiscoveryActive );

            m_Initialized = true;
        }

        /// <summary>
        /// Stops the native receiver before uninitialising it, then clears the connection flag and
        /// delay counter. It does not check whether a receiver was started.
        /// </summary>
        public void UninitializeReceiver()
        {
            NTWrapper.GPSStop();
            NTWrapper.GPS_UnInitialise();
            IsGPSConnected = false; DelayFromLastSentenceFromGPS = 0;
            m_GPSReceiver = null;

            m_Initialized = false;
        }

        /// <summary>
        /// Returns early when there is no receiver object, so Dispose without InitializeReceiver,
        /// or a second Dispose, does not reach the native stop calls.
        /// </summary>
        public void Dispose()
        {
            if ( m_GPSReceiver == null )
                return;
            UninitializeReceiver();
        }

        public bool Initialized { get { return m_Initialized; } }

        /// <summary>
        /// Uses the trace flag of the GPS object, which exists only between InitializeReceiver and
        /// UninitializeReceiver. Outside that span m_GPSReceiver is null and access throws
        /// NullReferenceException.
        /// </summary>
        public bool EnableGPSTrace
        {
            get
            {
                return m_GPSReceiver.TraceOn;
            }
            set
            {
                m_GPSReceiver.TraceOn = value;
            }
        }

        /// <summary>
        /// One poll reads the native GPS record through a temporary unmanaged buffer. Properties
        /// are updated only when the record's timer tick differs from the previous poll's and a
        /// previous tick exists, so the first poll only stores the tick. An exception inside is
        /// swallowed and skips the rest, including storing the tick, but the buffer is still freed.
        /// </summary>
        public unsafe void UpdateSomeGPSInformation()
        {
            IntPtr D = GDIPlus.LocalAlloc(64, Marshal.SizeOf(typeof(GPSDATA)));
            if (D != IntPtr.Zero)
            {
                try
                {
                    NTWrapper.GetCurrentGPSInfo((void*)D);
                    GPSDATA G = (GPSDATA)Marshal.PtrToStructure(D, typeof(GPSDATA));
                    // Example: the first poll reads tick 120 and only stores it. A later poll
                    // reading 150 updates the properties. Another poll reading 150 changes nothing
                    // but the delay count.
                    if (G.TimerTick != LastGPSTimerTick && LastGPSTimerTick != 0)
                    {
                        // Если данные пришли - значит ресивер обнаружен
                        IsGPSConnected = true;
                        // Если включен режим - AutoDiscovery, то нужно вытащить текущие значения COM порта и Baud Rate
                        if (ApplicationSettingsNT.Instance.AutoDiscovery)
                        {
                            // The current settings seed the ref arguments. GPSGetSettings
                            // overwrites them with the port and baud rate found, which go to
                            // AutoDoscoveryComplete. This repeats on every new tick while
                            // AutoDiscovery stays on.
                            int OutCOMPort = ApplicationSettingsNT.Instance.COMPort;
                            int OutBaudRate = (int)ApplicationSettingsNT.Instance.BaudRate;
                            int OutAutoDoscoveryActive = 1;
                            NTWrapper.GPSGetSettings(ref OutCOMPort, ref OutBaudRate, ref OutAutoDoscoveryActive);
                            ApplicationSettingsNT.Instance.AutoDoscoveryComplete(OutCOMPort, (BaudRates)OutBaudRate);
                        }

                        if (G.Fix > 0)
                        {
                            GPSStatus = StatusType.OK;
                            if (G.GPSMode == 3)
                                FixState = FixStateNT.Mode3D;
                            else
                                FixState = FixStateNT.Mode2D;
                            Latitude = G.Lat;
                            Longitude = G.Lon;
                            // The dilutions of precision come in tenths too.
                            PDOP = G.PDOP / 10.0; HDOP = G.HDOP / 10.0; VDOP = G.VDOP / 10.0;
                            // The raw speed is in tenths, so the threshold is scaled to 46.3. A
                            // raw 46 gives speed 0, while a raw 50 goes through Misc.KnotsToKph
                            // and the result is divided by ten.
                            if (G.Speed > SPEED_MIN_THRESHOLD * 10)
                            {
                                Speed = (double)Misc.KnotsToKph((decimal)G.Speed);
                                Speed /= 10;
                            }
                            else
                                Speed = 0;
                            // Course is taken only while moving, so at zero speed the last course
                            // is kept.
                            if (Speed != 0)
                            {
                                Course = G.Course;
                                Course /= 10;
                            }
                            // Altitude is read, in tenths, only with a 3D fix; a 2D fix sets it to
                            // 0.
                            if (FixState == FixStateNT.Mode3D)
                            {
                                Altitude = G.Alt;
                                Altitude /= 10;

                                Altitude = Altitude;

                            }
                            else
                                Altitude = 0;
                            // The date fields come straight from the record. An out-of-range value
                            // makes the DateTime constructor throw, and the catch then drops the
                            // remaining steps of this poll.
                            GPSDateTime = new DateTime(G.Year, G.Month, G.Day, G.Hour, G.Min, G.Sec);
                        }
                        else
                        {
                            // Without a fix, position, speed, course and dilutions keep their
                            // previous values; only status and fix state change.
                            GPSStatus = StatusType.Warning;
                            FixState = FixStateNT.NotSet;
                        }
                        // Reset on every new tick, with or without a fix, so the timeout below
                        // measures silence from the native side rather than lack of fix.
                        DelayFromLastSentenceFromGPS = 0;
                    }
                    LastGPSTimerTick = G.TimerTick;
                }
                catch
                {
                }

                GDIPlus.LocalFree(D);
            }
            // Incremented on every poll, including one that just reset it, so after a new tick it
            // is 1. Ten more polls without a new tick take it to 11, which exceeds
            // MAX_GPS_SENTENCES_TIMEOUT and clears connection, status, fix state and dilutions.
            DelayFromLastSentenceFromGPS++;
            if ((DelayFromLastSentenceFromGPS > MAX_GPS_SENTENCES_TIMEOUT) && IsGPSConnected)
            {
                IsGPSConnected = false; GPSStatus = StatusType.NotSet;
                FixState = FixStateNT.NotSet; DelayFromLastSentenceFromGPS = 0;
                HDOP = 0; PDOP = 0; VDOP = 0;
            }
        }


        /// <summary>
        /// Reads 32 satellite slots through one reused buffer, giving each satellite the slot index
        /// plus one as its ID. The array is stored in Satellites only when all 32 reads succeed.
        /// After an exception the partly filled array, with null in slots not reached, is still
        /// returned. If allocation fails, all 32 entries are null.
        /// </summary>
        public unsafe SatelliteNT[] UpdateSatellite()
        {
            SatelliteNT[] Result = new SatelliteNT[32];
            IntPtr D = GDIPlus.LocalAlloc(64, Marshal.SizeOf(typeof(SATDATA)));
            if (D != IntPtr.Zero)
            {
                try {
                    SATDATA S = new SATDATA(); 
                    for (int i = 0; i < 32; i++ )
                    {
                        NTWrapper.GetCurrentSatInfo((void*)D, i);
						S = (SATDATA)Marshal.PtrToStructure(D, typeof(SATDATA));
                        { 
                            Result[i] = new SatelliteNT(i+1, ((S.Active > 0) ? true: false), S.SNR, S.Azimuth, S.Channel, S.Elevation );
                        }
                    }    
                    Satellites = Result;
                }
                catch
                {
                }    
            
                GDIPlus.LocalFree(D);
            }
            return Result;
        }

        
        /// <summary>
        /// Static, so it works before any receiver exists, and null or empty input does nothing.
        /// Each int takes 4 bytes, so three ports need 12 bytes. The buffer is freed as soon as
        /// GPS_SetExcludedComPorts returns, and a failed allocation skips the call silently.
        /// </summary>
        public static void SetExcludedComPorts( int[] ExcludedComPortArray )
        {
            if (ExcludedComPortArray == null || ExcludedComPortArray.Length == 0)
                return;

            IntPtr ExcludedComPorts = IntPtr.Zero;
            ExcludedComPorts = GDIPlus.LocalAlloc(64, ExcludedComPortArray.Length * 4);
            if (ExcludedComPorts != IntPtr.Zero)
            {
                System.Runtime.InteropServices.Marshal.Copy( ExcludedComPortArray, 0, ExcludedComPorts, ExcludedComPortArray.Length );
                NTWrapper.GPS_SetExcludedComPorts( ExcludedComPorts, ExcludedComPortArray.Length );
                GDIPlus.LocalFree(ExcludedComPorts);
            }
        }

        
        /// <summary>
        /// Locks this instance so CopyTo and CopyFrom calls on one receiver run one at a time. The
        /// base class's exact-type rule still applies to Location.
        /// </summary>
        public override void CopyTo( LocationNT Location )
        {
            lock ( this )
            {
                base.CopyTo( Location );
            }
        }

        public override void CopyFrom( LocationNT Location )
        {
            lock ( this )
            {
                base.CopyFrom( Location );
            }
        }
    }
}
