/*
 * Runs a route simulation for demonstration mode that restarts itself. The constructor reads map
 * information from the native library and picks a row of DemoStartStop by the prefix of the map
 * data string. It then snaps that row's start and stop coordinates to the nearest roads. OnTimer
 * is called repeatedly from outside: it starts the demo while the DemoEnabled setting is on,
 * restarts it after TIMER_LIMIT idle ticks counted only after a MouseClick, and tears it down once
 * when the setting is switched off. MouseClick and OnTimer share the m_Timer and m_IsWait state.
 */
using System;
using System.Text;
using ZenriTix.OBTATIX.FenteNor.Settings;
using ZenriTix.OBTATIX.FenteNor.BaseTypes;
using ZenriTix.OBTATIX.FenteNor.MapLibrary;


namespace ZenriTix.OBTATIX.FenteNor.Navigation
{
    public class DemoNT
    {
        public const bool ENABLED_DEFAULT = false;

        private enum DemoType { Milano, Berlin, Madrid, Paris, Athina, Bruxelles, Praha, Liverpool, Stockholm };

        /// <summary>
        /// Settings come from the shared singleton, so the DemoEnabled flag and simulation values
        /// read here are the ones every other user of ApplicationSettingsNT sees and changes.
        /// </summary>
        private ApplicationSettingsNT m_ApplicationSettings = ApplicationSettingsNT.Instance;
        private NavigationNT m_Navigation = null;
        private BaseApplicationNT m_BaseApplication = null;
        private Manageres.DialogManagerNT m_DialogManager = null;
        private Sound.SoundWrapperNT m_SoundWrapper = null;

        /// <summary>
        /// Counts OnTimer calls since the last MouseClick; reaching TIMER_LIMIT restarts the demo.
        /// The first OnTimer call starts the demo regardless because m_IsActive begins false.
        /// </summary>
        private int m_Timer = TIMER_LIMIT;
        private const int TIMER_LIMIT = 300;
        /// <summary>
        /// m_IsActive is true from a demo start until the setting is switched off. m_IsWait is set
        /// by MouseClick and is the only thing that lets m_Timer grow.
        /// </summary>
        private bool m_IsActive = false;
        private bool m_IsWait = false;

        /// <summary>
        /// Each row holds start latitude, start longitude, stop latitude and stop longitude in the
        /// integer form LocationNT takes. The constructor uses exactly one row, and row 0 is the
        /// fallback.
        /// </summary>
        private int[][] DemoStartStop = new int[][]  {   
                                new int[] {5467612, 1127421, 5471066, 1118424},
                                new int[] {6895550, 1483409, 6895643, 1493118},
                                new int[] {4925969, -414069, 4926863, -412272},
                                new int[] {6250708, 255840, 6250297, 261292},
                                new int[] {4576333, 2645240, 4577082, 2640821},
                                new int[] {6597884, 480436, 6594521, 484310},
                                new int[] {6461871, 1603527, 6461730, 1605795},
                                new int[] {7054934, -325269, 7059352, -331596},
                                new int[] {8252491, 2010379, 8251015, 2011352}};

        /// <summary>
        /// These are road-snapped endpoints produced by the constructor. They stay null if
        /// FindNearestRoad throws, and OnTimer passes them on unchanged.
        /// </summary>
        private MapLibrary.MapAddressNT m_DemoStartPoint = null;
        private MapLibrary.MapAddressNT m_DemoStopPoint = null;

        public DemoNT(NavigationNT Navigation, BaseApplicationNT BaseApplication, Manageres.DialogManagerNT DialogManager, Sound.SoundWrapperNT SoundWrapper)
        {
            m_Navigation = Navigation;
            m_BaseApplication = BaseApplication;
            m_DialogManager = DialogManager;
            m_SoundWrapper = SoundWrapper;

            // These are receivers for NT_GetCdgInfo; only MapDataString is read afterwards. Each
            // StringBuilder is passed together with its Capacity as the buffer size.
            int AreaCount = 0, StreetCount = 0;
            byte UnitLength = 0; short Latitude = 0;
            short Longitude = 0; StringBuilder Compiler = new StringBuilder(100);
            int Version = 0; int Release = 0; int Month = 0; int Year = 0;
            byte MapDataClass = 0; StringBuilder MapDataString = new StringBuilder(100);
            int CoordCount = 0; byte DisableRouting = 0;
            int CdgNorth = 0;
            int CdgWest = 0;
            byte CdgEastQuarter = 0; byte CdgNorthQuarter = 0;
            StringBuilder MapCode = new StringBuilder(100);
            try
            {
                NTWrapper.NT_WrireDebugString("try in NT_GetCdgInfo");
                // Map 1 is queried. If the call throws, the catch only logs and MapDataString
                // keeps whatever it held, which normally leaves no known prefix and so selects row
                // 0 below.
                NTWrapper.NT_GetCdgInfo(1, ref AreaCount, ref StreetCount, ref UnitLength,
                    ref Latitude, ref Longitude, Compiler, Compiler.Capacity, ref Version, ref Release,
                    ref Month, ref Year, ref MapDataClass, MapDataString, MapDataString.Capacity,
                    ref CoordCount, ref DisableRouting, ref CdgNorth, ref CdgWest, ref CdgEastQuarter,
                    ref CdgNorthQuarter, MapCode, MapCode.Capacity);
            }
            catch
            {
                NTWrapper.NT_WrireDebugString("catch in NT_GetCdgInfo");
            }
            finally
            {
                NTWrapper.NT_WrireDebugString("finally  in NT_GetCdgInfo");
            }

            string dMapCode = MapDataString.ToString();

            // Index follows the prefix of the map data string: "EU-Q002." selects row 1, up to
            // "EU-Q009." for row 8, and anything else keeps row 0. For example, a string beginning
            // "EU-Q005." gives Index 4, the fifth row.
            int Index = 0;
            if (dMapCode.StartsWith("EU-Q002."))
            {
                Index = 1;
            }
            else if (dMapCode.StartsWith("EU-Q003."))
            {
                Index = 2;
            }
            else if (dMapCode.StartsWith("EU-Q004."))
            {
                Index = 3;
            }
            else if (dMapCode.StartsWith("EU-Q005."))
            {
                Index = 4;
            }
            else if (dMapCode.StartsWith("EU-Q006."))
            {
                Index = 5;
            }
            else if (dMapCode.StartsWith("EU-Q007."))
            {
                Index = 6;
            }
            else if (dMapCode.StartsWith("EU-Q008."))
            {
                Index = 7;
            }
            else if (dMapCode.StartsWith("EU-Q009."))
            {
                Index = 8;
            }

            int StartLateModif = DemoStartStop[Index][0];
            int StartLonModif = DemoStartStop[Index][1];
            int StopLateModif = DemoStartStop[Index][2];
            int StopLonModif = DemoStartStop[Index][3];

            // Start and stop are resolved in separate try blocks, so a failure on one still lets
            // the other be set.
            try
            {
                NTWrapper.NT_WrireDebugString("Find nearest roads for start");
                LocationNT StartPoint = new LocationNT( StartLateModif, StartLonModif );
                m_DemoStartPoint = m_Navigation.Routing.FindNearestRoad( StartPoint );
            }
            catch
            {
                NTWrapper.NT_WrireDebugString("Find nearest roads for start exception");
            }
            try
            {
                NTWrapper.NT_WrireDebugString("Find nearest roads for finish");
                LocationNT FinishPoint = new LocationNT( StopLateModif, StopLonModif );
                m_DemoStopPoint = m_Navigation.Routing.FindNearestRoad( FinishPoint );
            }
            catch
            {
                NTWrapper.NT_WrireDebugString("Find nearest roads for finish exception");
            }
        }

        /// <summary>
        /// With the demo running, a MouseClick sets m_IsWait and zeroes m_Timer, and each later
        /// call adds one. The 300th quiet call brings m_Timer to 300, and the 301st call restarts
        /// the demo. Without a click the counter stays put, so a running demo is not restarted by
        /// this path.
        /// </summary>
        public void OnTimer()
        {
            // Если демонстрация включена
            if (m_ApplicationSettings.DemoEnabled)
            {
                // Если демонстрация запускается в первый раз - то просто запускаем таймер
                // Если таймер превысил время - то сбрасываем все текущие установки, и запускаем
                // демонстрацию с начала
                if (!m_IsActive || (m_Timer >= TIMER_LIMIT))
                {
                    // The restart clears m_IsWait, so the new run is not timed until the next
                    // click.
                    m_Timer = 0;
                    m_IsActive = true;
                    m_IsWait = false;
                    // текущий режим - старница с предупреждением
                    if (m_DialogManager.IsVisible)
                    {
                        // Routing and sound are started with StartUsing only when leaving the
                        // warning page dialog. For any other visible dialog only ResetToStartState
                        // is called.
                        if (m_DialogManager.State == Manageres.DialogManagerStateNT.WarningPageDialog)
                        {
                            m_Navigation.Routing.StartUsing(m_Navigation);
                            m_SoundWrapper.StartUsing();
                        }
                        m_DialogManager.ResetToStartState();
                    }
                    else if (m_BaseApplication.State != BaseApplicationStateNT.Navigation)
                        m_BaseApplication.State = BaseApplicationStateNT.Navigation;

                    // Сброс текущего маршрута
                    m_Navigation.FullDestroyRoute();
                    // сбрасываем установки программы на значение по умолчанию
                    m_ApplicationSettings.ResetToDefaultOptionsWithoutDemo();

                    // передаем параметры
                    m_Navigation.AssignStartPoint( m_DemoStartPoint );
                    m_Navigation.AssignStopPoint( m_DemoStopPoint );
                    // Simulation is switched on while the route speed and turn slow-down from
                    // settings are passed back unchanged; only the first argument differs.
                    m_ApplicationSettings.AssignSimulationParamaters( true, 
                        m_ApplicationSettings.SimulationSpeedOnRoute,
                        m_ApplicationSettings.SimulationSlowDownOnTurns);
                    
                    // Навигатор сам построит маршрут
                }
                else // текущая демонстрация работает
                    // если ждем нажатия кнопки - инкременируем таймер,
                    // иначе ничего не делаем
                    if (m_IsWait) 
                        m_Timer++;
            }
                // если демонстрация выключена, а мы раньше ее запускали
            else if (m_IsActive)
            {
                // Сбрасываем все необходимые параметры
                // и оставляем сброшенную навигатором демонстрацию
                m_Timer = 0; m_IsActive = false; m_IsWait = false;
                // This branch runs once per switch-off because m_IsActive is cleared above.
                // Simulation is turned off with its other values kept, and the route is
                // deactivated before it is destroyed.
                m_ApplicationSettings.AssignSimulationParamaters( false, 
                    m_ApplicationSettings.SimulationSpeedOnRoute,
                    m_ApplicationSettings.SimulationSlowDownOnTurns);
                m_Navigation.DeactivateRoute();
                m_Navigation.FullDestroyRoute();
            }
        }

        /// <summary>
        /// Every click, whatever its location or length, zeroes the idle count and enables
        /// counting. It returns false in every case.
        /// </summary>
        public bool MouseClick(System.Drawing.Point Location, bool LongClick)
        {
            // таймер сбрасывается в статус "ждем"
            m_Timer = 0;
            m_IsWait = true;
            return false;
        }
    }
}
