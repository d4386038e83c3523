/*
 * Holds the user's options in one lazily created object and moves them between three places.
 * Dialogs read the getters and write back through setters and the Assign… methods. The native
 * engine and the sound wrapper receive some values as soon as they change. The user-data XML is
 * written by SaveIntoXml and read back by LoadFromXml. LoadItem sets fields directly, so
 * LoadFromXml ends by pushing the volume and the POI group flags to the sound wrapper and the
 * engine itself, while the reset methods go through the same Assign… methods and the SoundVolume
 * setter so the engine sees the defaults at once.
 */
using System;
using System.Text;

using LocalOpenNETCF.IO.Serial;

using ZenriTix.OBTATIX.FenteNor.BaseTypes;
using ZenriTix.OBTATIX.FenteNor.Collections;
using ZenriTix.OBTATIX.FenteNor.Dialogs;
using ZenriTix.OBTATIX.FenteNor.MapLibrary;
using ZenriTix.OBTATIX.FenteNor.Navigation;
using ZenriTix.OBTATIX.FenteNor.Panels;
using ZenriTix.OBTATIX.FenteNor.Sound;

namespace ZenriTix.OBTATIX.FenteNor.Settings
{
    /// <summary>
    /// The single store of the user's options. Dialogs read the values and write them back through
    /// the Assign… methods; StorageNT saves and loads them with SaveIntoXml and LoadFromXml.
    /// Distances (marks, safety cameras) are kept in small units (metres or feet) and the speed
    /// limit in km/h.
    /// </summary>
    public class ApplicationSettingsNT
    {
        #region Constants

        /// <summary>
        /// Name of the element that holds the settings in the user-data XML.
        /// </summary>
        public const string APPLICATION_SETTINGS_NODE_NAME = "ApplicationSettings";

        /// <summary>
        /// Name of the element that holds the selected dynamic POI files inside the settings.
        /// </summary>
        public const string DYNAMIC_POI_NODE_NAME = "DynamicPOICategoryGroup";

        /// <summary>
        /// Defaults for the map display options; the fields below start from them, and
        /// ResetToDefaultOptionsWithoutDemo copies them back.
        /// </summary>
        public const ChartRotationModeNT CHART_ROTATION_MODE_DEFAULT = ChartRotationModeNT.NorthUp;
        public const ChartPerspectiveModeNT PERSPECTIVE_DEFAULT = ChartPerspectiveModeNT.Traditional;
        public const bool AUTO_ZOOM_DEFAULT = false;
        public const bool NAVIGATION_DATA_PANEL_DEFAULT = true;
        public const NTWrapper.PaletteMode PALETTE_MODE_DEFAULT = NTWrapper.PaletteMode.DEFAULT_PALETTE_MODE;
        public const VoiceSettingsNT VOICE_DEFAULT = VoiceSettingsNT.Detailed;
        /// <summary>
        /// Volume step on the 0..5 scale of the voice options slider.
        /// </summary>
        public const int SOUND_VOLUME_DEFAULT = 3;
        public const int SOUND_VOLUME_MIN = 0;
        public const int SOUND_VOLUME_MAX = 5;
        /// <summary>
        /// Simulation and demo defaults; the simulation speed is stored and handed out as a plain
        /// int with no range check in this class.
        /// </summary>
        public const bool SIMULATION_DEFAULT = false;
        public const int SIMULATION_SPEED_DEFAULT = 50;
        public const bool SIMULATION_SLOW_DOWN_DEFAULT = true;
        public const bool DEMO_DEFAULT = false;
        public const bool MARKS_TRACKED_DEFAULT = false;
        /// <summary>
        /// Default mark distance, 500 in the small unit (metres or feet); the safety camera
        /// distance below starts at the same value.
        /// </summary>
        public const int MARKS_DISTANCE_DEFAULT = 500;
        public const bool NO_GPS_FIX_ALARM_DEFAULT = false;
        public const bool SPEED_ALARM_DEFAULT = false;
        /// <summary>
        /// Default speed alarm limit, 130 km/h; neither AssignAlarmsParameters nor LoadItem checks
        /// the range of a new limit.
        /// </summary>
        public const int SPEED_ALARM_LIMIT_DEFAULT = 130;
        public const bool SAFETY_CAMERAS_SHOWN_DEFAULT = true;
        public const bool SAFETY_CAMERAS_TRACKED_DEFAULT = false;
        public const int SAFETY_CAMERAS_DISTANCE_DEFAULT = 500;
        /// <summary>
        /// One default shared by all fifteen POI groups, so every group is shown after a reset.
        /// </summary>
        public const bool POI_SHOWN_DEFAULT = true;
        /// <summary>
        /// BackLightSupportEnabled starts from this, and nothing in this class changes it
        /// afterwards.
        /// </summary>
        public const bool BACKLIGHT_SUPPORT_DEFAULT = true;
        /// <summary>
        /// Initial panel background mode; like the panel colour, it has only a getter and is
        /// neither saved nor reset here.
        /// </summary>
        public const PanelBaseBackgroundModeNT PANEL_BACKGROUND_MODE_DEFAULT = PanelBaseBackgroundModeNT.CompletelyTransparent;

        #endregion

        #region Fields

        /// <summary>
        /// Backing field of Instance; stays null until Instance is first read.
        /// </summary>
        private static ApplicationSettingsNT m_Instance = null;

        /// <summary>
        /// Created with the object and never replaced: a reset calls RestoreDefaultsValue on it and
        /// LoadFromXml loads into it, so the UnitFormats getter always hands out this same object.
        /// </summary>
        private UnitFormatsNT m_UnitFormats = new UnitFormatsNT();
        /// <summary>
        /// Null until DynamicPOICategoryGroup is first read; every use in this class goes through
        /// that getter, so the group exists before it is touched.
        /// </summary>
        private DPOICategoryGroupNT m_DynamicPOICategoryGroup = null;

        /// <summary>
        /// Kept non-null: the setter turns null into empty, and LoadItem stores text taken from a
        /// StringBuilder, which is never null.
        /// </summary>
        private string m_Culture = string.Empty;
        /// <summary>
        /// The resolved voice file; null either when none was chosen or while a loaded name in
        /// m_VoiceLanguageFileName is still waiting to be found.
        /// </summary>
        private VoiceFileInfoNT m_VoiceLanguage = null;
        /// <summary>
        /// File name of the voice language read from the XML, resolved on first use of
        /// VoiceLanguage because the voice files may be scanned after the settings are loaded.
        /// </summary>
        private string m_VoiceLanguageFileName = string.Empty;
        private VoiceSettingsNT m_VoiceEnabled = VOICE_DEFAULT;
        /// <summary>
        /// Kept within SOUND_VOLUME_MIN..SOUND_VOLUME_MAX by both the SoundVolume setter and
        /// LoadItem.
        /// </summary>
        private int m_SoundVolume = SOUND_VOLUME_DEFAULT;

        /// <summary>
        /// Port settings start from the GPS receiver's own defaults; only AssignCOMParameters,
        /// AutoDoscoveryComplete, a reset and LoadItem change them.
        /// </summary>
        private bool m_AutoDiscovery = GPSReceiverNT.AUTODISCOVERY_DEFAULT;
        private int m_COMPort = GPSReceiverNT.COM_PORT_DEFAULT;
        private BaudRates m_BaudRate = GPSReceiverNT.BAUD_RATE_DEFAULT;

        private ChartRotationModeNT m_ChartRotationMode = CHART_ROTATION_MODE_DEFAULT;
        private ChartPerspectiveModeNT m_PerspectiveEnabled = PERSPECTIVE_DEFAULT;
        private bool m_AutoZoomEnabled = AUTO_ZOOM_DEFAULT;
        private bool m_NavigationDataPanelEnabled = NAVIGATION_DATA_PANEL_DEFAULT;
        private NTWrapper.PaletteMode m_PaletteMode = PALETTE_MODE_DEFAULT;
        private bool m_BackLightSupportEnabled = BACKLIGHT_SUPPORT_DEFAULT;
        /// <summary>
        /// Taken from the interface colour when the settings object is created; it is neither saved
        /// to XML nor restored by a reset.
        /// </summary>
        private ColorNT m_PanelBackgroundColor = new ColorNT(InterfaceColorNT.ContentPanelBackgroundColor);
        private PanelBaseBackgroundModeNT m_PanelBackgroundMode = PANEL_BACKGROUND_MODE_DEFAULT;

        /// <summary>
        /// Routing flags: only fastest time is on by default, and the reset passes the same pattern
        /// to AssignRoutingParameters.
        /// </summary>
        private bool m_RoutingOffRoad = false;
        private bool m_RoutingFastTime = true;
        private bool m_RoutingShorterDistance = false;
        private bool m_RoutingLeastTurns = false;
        private bool m_RoutingAvoidTollRoad = false;
        private bool m_RoutingAvoidHighway = false;
        private bool m_RoutingAvoidWalkway = false;
        private bool m_RoutingAvoidUTurn = false;
        private bool m_RoutingAvoidFerryRoad = false;
        private bool m_RoutingAvoidBuiltUpAreas = false;
        private bool m_RoutingAvoidUnpavedRoads = false;

        private bool m_SimulationEnabled = SIMULATION_DEFAULT;
        private int m_SimulationSpeedOnRoute = SIMULATION_SPEED_DEFAULT;
        private bool m_SimulationSlowDownOnTurns = SIMULATION_SLOW_DOWN_DEFAULT;
        private bool m_DemoEnabled = DEMO_DEFAULT;

        private bool m_MarksTracked = MARKS_TRACKED_DEFAULT;
        private int m_MarksDistance = MARKS_DISTANCE_DEFAULT;
        private bool m_NoGPSFixAlarmEnabled = NO_GPS_FIX_ALARM_DEFAULT;
        private bool m_SpeedAlarmEnabled = SPEED_ALARM_DEFAULT;
        private int m_SpeedAlarmLimit = SPEED_ALARM_LIMIT_DEFAULT;

        private bool m_SafetyCamerasShown = SAFETY_CAMERAS_SHOWN_DEFAULT;
        private bool m_SafetyCamerasTracked = SAFETY_CAMERAS_TRACKED_DEFAULT;
        private int m_SafetyCamerasDistance = SAFETY_CAMERAS_DISTANCE_DEFAULT;

        private bool m_POI_CarServiceEnabled = POI_SHOWN_DEFAULT;
        private bool m_POI_TransportEnabled = POI_SHOWN_DEFAULT;
        private bool m_POI_EmergencyEnabled = POI_SHOWN_DEFAULT;
        private bool m_POI_AttractionsEnabled = POI_SHOWN_DEFAULT;
        private bool m_POI_EntertainmentEnabled = POI_SHOWN_DEFAULT;
        private bool m_POI_FoodAndDrinkEnabled = POI_SHOWN_DEFAULT;
        private bool m_POI_GovernementEnabled = POI_SHOWN_DEFAULT;
        private bool m_POI_LodgingEnabled = POI_SHOWN_DEFAULT;
        private bool m_POI_MedicalServiceEnabled = POI_SHOWN_DEFAULT;
        private bool m_POI_NaturalAttractionsEnabled = POI_SHOWN_DEFAULT;
        private bool m_POI_ServicesEnabled = POI_SHOWN_DEFAULT;
        private bool m_POI_ShoppingEnabled = POI_SHOWN_DEFAULT;
        private bool m_POI_SportFacilitiesEnabled = POI_SHOWN_DEFAULT;
        private bool m_POI_OthersEnabled = POI_SHOWN_DEFAULT;
        private bool m_POI_RecreationalVehiclesEnabled = POI_SHOWN_DEFAULT;

        /// <summary>
        /// Track options start from TrackNT's defaults and have getters only; SaveIntoXml writes
        /// just the storing flag and the show flag, so the mode, thresholds and colour keep these
        /// defaults.
        /// </summary>
        private bool m_TrackPointStoringEnabled = TrackNT.ENABLED_STORING_DEFAULT;
        private bool m_TrackShow = TrackNT.SHOW_DEFAULT;
        private TrackPointStoringModeNT m_TrackPointStoringMode = TrackNT.STORING_MODE_DEFAULT;
        private int m_TrackPointStoringTimeThreshold = TrackNT.TIME_THRESHOLD_IN_SECONDS_DEFAULT;
        private double m_TrackPointStoringDistanceThreshold = TrackNT.DISTANCE_THRESHOLD_IN_METERS_DEFAULT;
        private ColorNT m_TrackColor = TrackNT.COLOR_DEFAULT;

        /// <summary>
        /// The city and the address list dialogs share one remembered search text: both write
        /// CityListLastSearch, and the city list reads it back as AddressListLastSearch.
        /// </summary>
        private string m_CityListLastSearch = string.Empty;
        /// <summary>
        /// Like the city text, the country and zip texts turn null into empty in their setters.
        /// </summary>
        private string m_CountryListLastSearch = string.Empty;
        private string m_ZipListLastSearch = string.Empty;
        /// <summary>
        /// Starts as an empty address; ClearLastUsed and LoadFromXml replace it with a new object
        /// rather than clearing the existing one.
        /// </summary>
        private MapAddressNT m_SearchAddressLastUsed = new MapAddressNT();

        #endregion

        #region Constructor

        /// <summary>
        /// Private, so Instance is the only way to get the settings object.
        /// </summary>
        private ApplicationSettingsNT()
        {
        }

        /// <summary>
        /// The one settings object, created on first use with the default values.
        /// </summary>
        public static ApplicationSettingsNT Instance
        {
            get
            {
                // The first read creates the object with the field initialisers as its defaults;
                // later reads return that same object.
                if (m_Instance == null)
                {
                    m_Instance = new ApplicationSettingsNT();
                }
                return m_Instance;
            }
        }

        #endregion

        #region Language and sound

        /// <summary>
        /// Culture id of the text language; empty means the built-in English.
        /// </summary>
        public string Culture
        {
            get { return m_Culture; }
            // Null becomes empty, so readers can compare against string.Empty without a null
            // check.
            set { m_Culture = (value == null) ? string.Empty : value; }
        }

        /// <summary>
        /// One of the objects SoundWrapperNT lists, so the language dialog can compare by reference.
        /// A name loaded from XML is looked up among the voice files the first time it is read.
        /// </summary>
        public VoiceFileInfoNT VoiceLanguage
        {
            get
            {
                // Looks the name up only while no file is resolved and a loaded name is pending;
                // an empty name means there is nothing to resolve.
                if (m_VoiceLanguage == null && m_VoiceLanguageFileName != string.Empty)
                {
                    m_VoiceLanguage = SoundWrapperNT.Instance.FindVoiceFile(m_VoiceLanguageFileName);
                    // If the voice files do not contain the name yet, the name is kept, so the
                    // next read tries again and SaveIntoXml writes it back unchanged.
                    if (m_VoiceLanguage != null)
                    {
                        m_VoiceLanguageFileName = string.Empty;
                    }
                }
                return m_VoiceLanguage;
            }
            set
            {
                // An explicit choice, null included, drops any pending loaded name, so that name
                // cannot later be resolved over the user's choice.
                m_VoiceLanguage = value;
                m_VoiceLanguageFileName = string.Empty;
            }
        }

        public VoiceSettingsNT VoiceEnabled
        {
            get { return m_VoiceEnabled; }
            set { m_VoiceEnabled = value; }
        }

        /// <summary>
        /// Volume step 0..5. The slider may pass one step beyond either end, which is clamped. The
        /// level goes to the sound wrapper at once.
        /// </summary>
        public int SoundVolume
        {
            // Write-only: the stored step is read only by SaveIntoXml, and LoadFromXml sends it to
            // the sound wrapper after loading.
            set
            {
                // With the slider one step past either end, 6 gives Min(5,6)=5 and -1 gives
                // Max(0,-1)=0.
                m_SoundVolume = Math.Max(SOUND_VOLUME_MIN, Math.Min(SOUND_VOLUME_MAX, value));
                SoundWrapperNT.Instance.Volume = m_SoundVolume;
            }
        }

        #endregion

        #region GPS port

        /// <summary>
        /// Read-only here; the three port values change together through AssignCOMParameters.
        /// </summary>
        public bool AutoDiscovery
        {
            get { return m_AutoDiscovery; }
        }

        public int COMPort
        {
            get { return m_COMPort; }
        }

        public BaudRates BaudRate
        {
            get { return m_BaudRate; }
        }

        /// <summary>
        /// Stores the port dialog's choice as one unit; nothing here ties COMPort or BaudRate to
        /// existing ports or to the BaudRates members.
        /// </summary>
        public void AssignCOMParameters(bool AutoDiscovery, int COMPort, BaudRates BaudRate)
        {
            m_AutoDiscovery = AutoDiscovery;
            m_COMPort = COMPort;
            m_BaudRate = BaudRate;
        }

        /// <summary>
        /// Keeps the port and speed that auto-discovery found, so the next start tries them first.
        /// Auto-discovery itself stays as the user set it.
        /// </summary>
        public void AutoDoscoveryComplete(int COMPort, BaudRates BaudRate)
        {
            m_COMPort = COMPort;
            m_BaudRate = BaudRate;
        }

        #endregion

        #region Map display

        /// <summary>
        /// Plain stored values; unlike SoundVolume and Brightness, these setters push nothing to
        /// the engine.
        /// </summary>
        public ChartRotationModeNT ChartRotationMode
        {
            get { return m_ChartRotationMode; }
            set { m_ChartRotationMode = value; }
        }

        public ChartPerspectiveModeNT PerspectiveEnabled
        {
            get { return m_PerspectiveEnabled; }
            set { m_PerspectiveEnabled = value; }
        }

        public bool AutoZoomEnabled
        {
            get { return m_AutoZoomEnabled; }
            set { m_AutoZoomEnabled = value; }
        }

        public bool NavigationDataPanelEnabled
        {
            get { return m_NavigationDataPanelEnabled; }
            set { m_NavigationDataPanelEnabled = value; }
        }

        public NTWrapper.PaletteMode PaletteMode
        {
            get { return m_PaletteMode; }
            set { m_PaletteMode = value; }
        }

        /// <summary>
        /// Getter only; the field keeps its initial default.
        /// </summary>
        public bool BackLightSupportEnabled
        {
            get { return m_BackLightSupportEnabled; }
        }

        /// <summary>
        /// Brightness level 0..10 (0 the brightest), applied to the display at once the same way
        /// the display options page reads it: through the engine on SPIRIT builds, through the
        /// backlight registry value and its change event otherwise.
        /// </summary>
        public int Brightness
        {
            // Write-only and not stored: nothing is kept in this object, and each assignment goes
            // straight to the device calls below.
            set
            {
                // The enum values are compared as ints; any build other than SPIRIT takes the
                // second branch.
                if ((int)ConstantsNT.SWVersion == (int)NavigatorSoftwareVersionNT.SPIRIT)
                {
                    int Mode = 0;
                    int Value = 0;
                    int Status = 0;
                    // Reads the current backlight state first, so the current Mode is passed back
                    // unchanged and only the level is replaced by value.
                    NTWrapper.NT_GetBackLightValue(ref Mode, ref Value, ref Status);
                    NTWrapper.NT_SetBackLightValue(Mode, value);
                }
                else
                {
                    // NT_UChangeBacklight takes no argument, so the first call must store the
                    // level before it runs.
                    NTWrapper.NT_USetBacklightValues(value);
                    NTWrapper.NT_UChangeBacklight();
                }
            }
        }

        public ColorNT PanelBackgroundColor
        {
            get { return m_PanelBackgroundColor; }
        }

        public PanelBaseBackgroundModeNT PanelBackgroundMode
        {
            get { return m_PanelBackgroundMode; }
        }

        /// <summary>
        /// Returns the shared unit formats object itself, so changes made through it are written
        /// out with the settings.
        /// </summary>
        public UnitFormatsNT UnitFormats
        {
            get { return m_UnitFormats; }
        }

        #endregion

        #region Routing

        /// <summary>
        /// Read-only routing flags; dialogs write all eleven at once through
        /// AssignRoutingParameters.
        /// </summary>
        public bool RoutingOffRoad { get { return m_RoutingOffRoad; } }
        public bool RoutingFastTime { get { return m_RoutingFastTime; } }
        public bool RoutingShorterDistance { get { return m_RoutingShorterDistance; } }
        public bool RoutingLeastTurns { get { return m_RoutingLeastTurns; } }
        public bool RoutingAvoidTollRoad { get { return m_RoutingAvoidTollRoad; } }
        public bool RoutingAvoidHighway { get { return m_RoutingAvoidHighway; } }
        public bool RoutingAvoidWalkway { get { return m_RoutingAvoidWalkway; } }
        public bool RoutingAvoidUTurn { get { return m_RoutingAvoidUTurn; } }
        public bool RoutingAvoidFerryRoad { get { return m_RoutingAvoidFerryRoad; } }
        public bool RoutingAvoidBuiltUpAreas { get { return m_RoutingAvoidBuiltUpAreas; } }
        public bool RoutingAvoidUnpavedRoads { get { return m_RoutingAvoidUnpavedRoads; } }

        /// <summary>
        /// Overwrites all eleven flags in parameter order; no rule among them is enforced here, so
        /// several of the route-type flags can be true at once.
        /// </summary>
        public void AssignRoutingParameters(bool RoutingOffRoad, bool RoutingFastTime, bool RoutingShorterDistance,
            bool RoutingLeastTurns, bool RoutingAvoidTollRoad, bool RoutingAvoidHighway, bool RoutingAvoidWalkway,
            bool RoutingAvoidUTurn, bool RoutingAvoidFerryRoad, bool RoutingAvoidBuiltUpAreas, bool RoutingAvoidUnpavedRoads)
        {
            m_RoutingOffRoad = RoutingOffRoad;
            m_RoutingFastTime = RoutingFastTime;
            m_RoutingShorterDistance = RoutingShorterDistance;
            m_RoutingLeastTurns = RoutingLeastTurns;
            m_RoutingAvoidTollRoad = RoutingAvoidTollRoad;
            m_RoutingAvoidHighway = RoutingAvoidHighway;
            m_RoutingAvoidWalkway = RoutingAvoidWalkway;
            m_RoutingAvoidUTurn = RoutingAvoidUTurn;
            m_RoutingAvoidFerryRoad = RoutingAvoidFerryRoad;
            m_RoutingAvoidBuiltUpAreas = RoutingAvoidBuiltUpAreas;
            m_RoutingAvoidUnpavedRoads = RoutingAvoidUnpavedRoads;
        }

        #endregion

        #region Simulation and demo

        public bool SimulationEnabled { get { return m_SimulationEnabled; } }
        public int SimulationSpeedOnRoute { get { return m_SimulationSpeedOnRoute; } }
        public bool SimulationSlowDownOnTurns { get { return m_SimulationSlowDownOnTurns; } }

        /// <summary>
        /// Stores the three simulation values as given; the speed is not range-checked.
        /// </summary>
        public void AssignSimulationParamaters(bool SimulationEnabled, int SimulationSpeedOnRoute, bool SimulationSlowDownOnTurns)
        {
            m_SimulationEnabled = SimulationEnabled;
            m_SimulationSpeedOnRoute = SimulationSpeedOnRoute;
            m_SimulationSlowDownOnTurns = SimulationSlowDownOnTurns;
        }

        public bool DemoEnabled { get { return m_DemoEnabled; } }

        /// <summary>
        /// Demo mode is set on its own; only ResetToDefaultOptions, not the WithoutDemo variant,
        /// resets it.
        /// </summary>
        public void AssignDemoParamaters(bool DemoEnabled)
        {
            m_DemoEnabled = DemoEnabled;
        }

        #endregion

        #region Alarms and safety cameras

        public bool MarksTracked { get { return m_MarksTracked; } }
        public int MarksDistance { get { return m_MarksDistance; } }
        public bool NoGPSFixAlarmEnabled { get { return m_NoGPSFixAlarmEnabled; } }
        public bool SpeedAlarmEnabled { get { return m_SpeedAlarmEnabled; } }
        public int SpeedAlarmLimit { get { return m_SpeedAlarmLimit; } }

        /// <summary>
        /// Stores the alarm values as given: distances stay in the small unit and the limit in
        /// km/h, exactly as the caller passed them.
        /// </summary>
        public void AssignAlarmsParameters(bool MarksTracked, int MarksDistance, bool NoGPSFixAlarmEnabled,
            bool SpeedAlarmEnabled, int SpeedAlarmLimit)
        {
            m_MarksTracked = MarksTracked;
            m_MarksDistance = MarksDistance;
            m_NoGPSFixAlarmEnabled = NoGPSFixAlarmEnabled;
            m_SpeedAlarmEnabled = SpeedAlarmEnabled;
            m_SpeedAlarmLimit = SpeedAlarmLimit;
        }

        public bool SafetyCamerasShown { get { return m_SafetyCamerasShown; } }
        public bool SafetyCamerasTracked { get { return m_SafetyCamerasTracked; } }
        public int SafetyCamerasDistance { get { return m_SafetyCamerasDistance; } }

        /// <summary>
        /// Stores the camera values as given; the distance is in the same small unit as the mark
        /// distance.
        /// </summary>
        public void AssignSafetyCamerasParamaters(bool SafetyCamerasShown, bool SafetyCamerasTracked, int SafetyCamerasDistance)
        {
            m_SafetyCamerasShown = SafetyCamerasShown;
            m_SafetyCamerasTracked = SafetyCamerasTracked;
            m_SafetyCamerasDistance = SafetyCamerasDistance;
        }

        #endregion

        #region Points of interest

        public bool POI_CarServiceEnabled { get { return m_POI_CarServiceEnabled; } }
        public bool POI_TransportEnabled { get { return m_POI_TransportEnabled; } }
        public bool POI_EmergencyEnabled { get { return m_POI_EmergencyEnabled; } }
        public bool POI_AttractionsEnabled { get { return m_POI_AttractionsEnabled; } }
        public bool POI_EntertainmentEnabled { get { return m_POI_EntertainmentEnabled; } }
        public bool POI_FoodAndDrinkEnabled { get { return m_POI_FoodAndDrinkEnabled; } }
        public bool POI_GovernementEnabled { get { return m_POI_GovernementEnabled; } }
        public bool POI_LodgingEnabled { get { return m_POI_LodgingEnabled; } }
        public bool POI_MedicalServiceEnabled { get { return m_POI_MedicalServiceEnabled; } }
        public bool POI_NaturalAttractionsEnabled { get { return m_POI_NaturalAttractionsEnabled; } }
        public bool POI_ServicesEnabled { get { return m_POI_ServicesEnabled; } }
        public bool POI_ShoppingEnabled { get { return m_POI_ShoppingEnabled; } }
        public bool POI_SportFacilitiesEnabled { get { return m_POI_SportFacilitiesEnabled; } }
        public bool POI_OthersEnabled { get { return m_POI_OthersEnabled; } }
        public bool POI_RecreationalVehiclesEnabled { get { return m_POI_RecreationalVehiclesEnabled; } }

        /// <summary>
        /// Stores which POI groups the map shows and switches the matching engine groups on or off.
        /// </summary>
        public void AssignPOIShowMode(bool CarServiceEnabled, bool TransportEnabled, bool EmergencyEnabled,
            bool AttractionsEnabled, bool EntertainmentEnabled, bool FoodAndDrinkEnabled, bool GovernementEnabled,
            bool LodgingEnabled, bool MedicalServiceEnabled, bool NaturalAttractionsEnabled, bool ServicesEnabled,
            bool ShoppingEnabled, bool SportFacilitiesEnabled, bool OthersEnabled, bool RecreationalVehiclesEnabled)
        {
            m_POI_CarServiceEnabled = CarServiceEnabled;
            m_POI_TransportEnabled = TransportEnabled;
            m_POI_EmergencyEnabled = EmergencyEnabled;
            m_POI_AttractionsEnabled = AttractionsEnabled;
            m_POI_EntertainmentEnabled = EntertainmentEnabled;
            m_POI_FoodAndDrinkEnabled = FoodAndDrinkEnabled;
            m_POI_GovernementEnabled = GovernementEnabled;
            m_POI_LodgingEnabled = LodgingEnabled;
            m_POI_MedicalServiceEnabled = MedicalServiceEnabled;
            m_POI_NaturalAttractionsEnabled = NaturalAttractionsEnabled;
            m_POI_ServicesEnabled = ServicesEnabled;
            m_POI_ShoppingEnabled = ShoppingEnabled;
            m_POI_SportFacilitiesEnabled = SportFacilitiesEnabled;
            m_POI_OthersEnabled = OthersEnabled;
            m_POI_RecreationalVehiclesEnabled = RecreationalVehiclesEnabled;

            // The engine is updated on every call, even when no flag changed, and each call ends
            // with a reload of the group icons.
            ApplyPOIShowMode();
        }

        /// <summary>
        /// Sends the stored group flags to the engine and makes it reload the group icons.
        /// </summary>
        private void ApplyPOIShowMode()
        {
            // One engine call per group, before the single reload at the end; AssignPOIShowMode
            // and LoadFromXml both use this to bring the engine in line with the fields.
            SetPOIGroupStatus(NTWrapper.POIGroup.ePOI_EURO_CAR_SERVICES, m_POI_CarServiceEnabled);
            SetPOIGroupStatus(NTWrapper.POIGroup.ePOI_EURO_TRANSPORT, m_POI_TransportEnabled);
            SetPOIGroupStatus(NTWrapper.POIGroup.ePOI_EURO_EMERGENCY, m_POI_EmergencyEnabled);
            SetPOIGroupStatus(NTWrapper.POIGroup.ePOI_EURO_ATTRACTIONS, m_POI_AttractionsEnabled);
            SetPOIGroupStatus(NTWrapper.POIGroup.ePOI_EURO_ENTERTAINMENT, m_POI_EntertainmentEnabled);
            SetPOIGroupStatus(NTWrapper.POIGroup.ePOI_EURO_FOOD_AND_DRINK, m_POI_FoodAndDrinkEnabled);
            SetPOIGroupStatus(NTWrapper.POIGroup.ePOI_EURO_GOVERNMENT, m_POI_GovernementEnabled);
            SetPOIGroupStatus(NTWrapper.POIGroup.ePOI_EURO_LODGING, m_POI_LodgingEnabled);
            SetPOIGroupStatus(NTWrapper.POIGroup.ePOI_EURO_MEDICAL_SERVICES, m_POI_MedicalServiceEnabled);
            SetPOIGroupStatus(NTWrapper.POIGroup.ePOI_EURO_NATURAL_ATTRACTIONS, m_POI_NaturalAttractionsEnabled);
            SetPOIGroupStatus(NTWrapper.POIGroup.ePOI_EURO_SERVICES, m_POI_ServicesEnabled);
            SetPOIGroupStatus(NTWrapper.POIGroup.ePOI_EURO_SHOPPING, m_POI_ShoppingEnabled);
            SetPOIGroupStatus(NTWrapper.POIGroup.ePOI_EURO_SPORT_FACILITIES, m_POI_SportFacilitiesEnabled);
            SetPOIGroupStatus(NTWrapper.POIGroup.ePOI_EURO_OTHERS, m_POI_OthersEnabled);
            SetPOIGroupStatus(NTWrapper.POIGroup.ePOI_EURO_RECREATIONAL_VEHICLES, m_POI_RecreationalVehiclesEnabled);
            // Reloaded once, after all fifteen groups are set, rather than after each one.
            NTWrapper.NT_ReloadPOIGroup();
        }

        private void SetPOIGroupStatus(NTWrapper.POIGroup Group, bool Enabled)
        {
            // The engine takes the flag as an int: true becomes 1 and false becomes 0.
            NTWrapper.NT_SetPOIGroupStatus(Group, Enabled ? 1 : 0);
        }

        /// <summary>
        /// The group of the user's dynamic POI files, created on first use.
        /// </summary>
        public DPOICategoryGroupNT DynamicPOICategoryGroup
        {
            get
            {
                if (m_DynamicPOICategoryGroup == null)
                {
                    // Created with the fixed dynamic group id and the label key given here; this
                    // one object then serves loading, saving and both selection methods.
                    m_DynamicPOICategoryGroup = new DPOICategoryGroupNT(DPOICategoryGroupNT.DYNAMIC_POI_GROUP_ID, "POI_GROUP_USER");
                }
                return m_DynamicPOICategoryGroup;
            }
        }

        /// <summary>
        /// Selects or unselects each dynamic POI file as the map icons dialog left it, then
        /// rebuilds the group's selected list.
        /// </summary>
        public void ApplyDPOISelection(DCategoryValueNT[] Values)
        {
            // Null means no selection was handed back; the group is then neither changed nor
            // refreshed.
            if (Values == null)
            {
                return;
            }
            // Each Category must be a DPOICategoryNT or the cast throws InvalidCastException; an
            // empty array changes nothing but still leads to the refresh.
            for (int i = 0; i < Values.Length; i++)
            {
                ((DPOICategoryNT)Values[i].Category).Selected = Values[i].Selected;
            }
            // Refresh runs once, after every flag is set, so the selected list is rebuilt from the
            // final state.
            DynamicPOICategoryGroup.Refresh();
        }

        /// <summary>
        /// Turns the alarm of each selected dynamic POI file on or off as the alarms page left it.
        /// </summary>
        public void ApplyDPOIAlarmSelection(DCategoryAlarmValueNT[] Values)
        {
            // Null leaves every alarm as it was.
            if (Values == null)
            {
                return;
            }
            // Same cast rule as ApplyDPOISelection, and no refresh follows: only the alarm flag of
            // each category changes.
            for (int i = 0; i < Values.Length; i++)
            {
                ((DPOICategoryNT)Values[i].Category).Alarm = Values[i].Selected;
            }
        }

        #endregion

        #region Track

        /// <summary>
        /// Getters only; after construction, only LoadItem changes any of these, and then only the
        /// storing and show flags.
        /// </summary>
        public bool TrackPointStoringEnabled { get { return m_TrackPointStoringEnabled; } }
        public bool TrackShow { get { return m_TrackShow; } }
        public TrackPointStoringModeNT TrackPointStoringMode { get { return m_TrackPointStoringMode; } }
        public int TrackPointStoringTimeThreshold { get { return m_TrackPointStoringTimeThreshold; } }
        public double TrackPointStoringDistanceThreshold { get { return m_TrackPointStoringDistanceThreshold; } }
        public ColorNT TrackColor { get { return m_TrackColor; } }

        #endregion

        #region Last used

        public string AddressListLastSearch
        {
            // Reads the city search text; there is no separate field for the address list.
            get { return m_CityListLastSearch; }
        }

        public string CityListLastSearch
        {
            // Write-only; the value is read back through AddressListLastSearch, and null is stored
            // as empty.
            set { m_CityListLastSearch = (value == null) ? string.Empty : value; }
        }

        public string CountryListLastSearch
        {
            get { return m_CountryListLastSearch; }
            set { m_CountryListLastSearch = (value == null) ? string.Empty : value; }
        }

        public string ZipListLastSearch
        {
            get { return m_ZipListLastSearch; }
            set { m_ZipListLastSearch = (value == null) ? string.Empty : value; }
        }

        /// <summary>
        /// The address the search dialog starts from; an empty address (type None) means none yet.
        /// </summary>
        public MapAddressNT SearchAddressLastUsed
        {
            get { return m_SearchAddressLastUsed; }
            // Stores the given object itself, replacing the old one rather than copying into it.
            set { m_SearchAddressLastUsed = value; }
        }

        /// <summary>
        /// Forgets the last search texts, the last used address and the recently used addresses
        /// kept in the user-data file; the caller saves.
        /// </summary>
        public void ClearLastUsed()
        {
            // The texts go back to empty and the address to a fresh empty one, the same state the
            // fields start in.
            m_CityListLastSearch = string.Empty;
            m_CountryListLastSearch = string.Empty;
            m_ZipListLastSearch = string.Empty;
            m_SearchAddressLastUsed = new MapAddressNT();
            // The recently used list is cleared only when it exists; a null list is left alone.
            if (Storage.StorageNT.Instance.RecentlyUsedAddressList != null)
            {
                Storage.StorageNT.Instance.RecentlyUsedAddressList.Clear();
            }
        }

        #endregion

        #region Defaults

        /// <summary>
        /// Puts every option back to its default, demo mode included.
        /// </summary>
        public void ResetToDefaultOptions()
        {
            // Runs the full reset first and then resets demo mode, so callers of this method get
            // both.
            ResetToDefaultOptionsWithoutDemo();
            m_DemoEnabled = DEMO_DEFAULT;
        }

        /// <summary>
        /// Puts every option back to its default except demo mode, which the demo itself uses
        /// while it runs. Language, the last used entries and the dynamic POI selection are kept.
        /// </summary>
        public void ResetToDefaultOptionsWithoutDemo()
        {
            // Resets the unit formats in place, so UnitFormats keeps returning the same object.
            m_UnitFormats.RestoreDefaultsValue();

            m_VoiceEnabled = VOICE_DEFAULT;
            // Goes through the property rather than the field, so the sound wrapper is also set to
            // the default volume.
            SoundVolume = SOUND_VOLUME_DEFAULT;

            // The port settings are reset through the fields directly; the auto-discovery flag
            // returns to its default as well.
            m_AutoDiscovery = GPSReceiverNT.AUTODISCOVERY_DEFAULT;
            m_COMPort = GPSReceiverNT.COM_PORT_DEFAULT;
            m_BaudRate = GPSReceiverNT.BAUD_RATE_DEFAULT;

            m_ChartRotationMode = CHART_ROTATION_MODE_DEFAULT;
            m_PerspectiveEnabled = PERSPECTIVE_DEFAULT;
            m_AutoZoomEnabled = AUTO_ZOOM_DEFAULT;
            m_NavigationDataPanelEnabled = NAVIGATION_DATA_PANEL_DEFAULT;
            m_PaletteMode = PALETTE_MODE_DEFAULT;

            // Literal arguments in parameter order: only RoutingFastTime is true, the same as the
            // field initialisers.
            AssignRoutingParameters(false, true, false, false, false, false, false, false, false, false, false);
            // Reuses the Assign methods, so each group is reset with the same assignments the
            // dialogs use.
            AssignSimulationParamaters(SIMULATION_DEFAULT, SIMULATION_SPEED_DEFAULT, SIMULATION_SLOW_DOWN_DEFAULT);
            AssignAlarmsParameters(MARKS_TRACKED_DEFAULT, MARKS_DISTANCE_DEFAULT, NO_GPS_FIX_ALARM_DEFAULT,
                SPEED_ALARM_DEFAULT, SPEED_ALARM_LIMIT_DEFAULT);
            AssignSafetyCamerasParamaters(SAFETY_CAMERAS_SHOWN_DEFAULT, SAFETY_CAMERAS_TRACKED_DEFAULT, SAFETY_CAMERAS_DISTANCE_DEFAULT);
            // Goes through AssignPOIShowMode, so the engine groups are switched on and reloaded,
            // not just the fields.
            AssignPOIShowMode(POI_SHOWN_DEFAULT, POI_SHOWN_DEFAULT, POI_SHOWN_DEFAULT, POI_SHOWN_DEFAULT, POI_SHOWN_DEFAULT,
                POI_SHOWN_DEFAULT, POI_SHOWN_DEFAULT, POI_SHOWN_DEFAULT, POI_SHOWN_DEFAULT, POI_SHOWN_DEFAULT,
                POI_SHOWN_DEFAULT, POI_SHOWN_DEFAULT, POI_SHOWN_DEFAULT, POI_SHOWN_DEFAULT, POI_SHOWN_DEFAULT);
        }

        #endregion

        #region XML work

        /// <summary>
        /// Writes an ApplicationSettings element: one simple tag per value, then the last used
        /// address, the unit formats and the selected dynamic POI files as child elements.
        /// </summary>
        public void SaveIntoXml()
        {
            // Opens the settings element; every SaveItem and child save below writes inside it
            // until NT_XMLStopWriteTag closes it, so the two calls must stay paired.
            NTWrapper.NT_XMLWriteTag(APPLICATION_SETTINGS_NODE_NAME, 0);

            SaveItem("Culture", m_Culture);
            // Reading VoiceLanguage may first resolve a pending name; if nothing is found, the
            // pending file name is written so it survives the save, and with neither set an empty
            // value is written.
            SaveItem("VoiceLanguage", (VoiceLanguage == null) ? m_VoiceLanguageFileName : VoiceLanguage.FileName);
            // Enums are written by member name, and LoadItem parses the name back with Enum.Parse.
            SaveItem("VoiceEnabled", m_VoiceEnabled.ToString());
            SaveItem("SoundVolume", m_SoundVolume);

            SaveItem("AutoDiscovery", m_AutoDiscovery);
            SaveItem("COMPort", m_COMPort);
            // The baud rate is written as its numeric value and cast straight back on load.
            SaveItem("BaudRate", (int)m_BaudRate);

            SaveItem("ChartRotationMode", m_ChartRotationMode.ToString());
            SaveItem("PerspectiveEnabled", m_PerspectiveEnabled.ToString());
            SaveItem("AutoZoomEnabled", m_AutoZoomEnabled);
            SaveItem("NavigationDataPanelEnabled", m_NavigationDataPanelEnabled);
            SaveItem("PaletteMode", m_PaletteMode.ToString());

            SaveItem("RoutingOffRoad", m_RoutingOffRoad);
            SaveItem("RoutingFastTime", m_RoutingFastTime);
            SaveItem("RoutingShorterDistance", m_RoutingShorterDistance);
            SaveItem("RoutingLeastTurns", m_RoutingLeastTurns);
            SaveItem("RoutingAvoidTollRoad", m_RoutingAvoidTollRoad);
            SaveItem("RoutingAvoidHighway", m_RoutingAvoidHighway);
            SaveItem("RoutingAvoidWalkway", m_RoutingAvoidWalkway);
            SaveItem("RoutingAvoidUTurn", m_RoutingAvoidUTurn);
            SaveItem("RoutingAvoidFerryRoad", m_RoutingAvoidFerryRoad);
            SaveItem("RoutingAvoidBuiltUpAreas", m_RoutingAvoidBuiltUpAreas);
            SaveItem("RoutingAvoidUnpavedRoads", m_RoutingAvoidUnpavedRoads);

            SaveItem("SimulationEnabled", m_SimulationEnabled);
            SaveItem("SimulationSpeedOnRoute", m_SimulationSpeedOnRoute);
            SaveItem("SimulationSlowDownOnTurns", m_SimulationSlowDownOnTurns);
            SaveItem("DemoEnabled", m_DemoEnabled);

            // Of the track options, only these two flags are written.
            SaveItem("TrackPointStoringEnabled", m_TrackPointStoringEnabled);
            SaveItem("TrackShow", m_TrackShow);

            SaveItem("MarksTracked", m_MarksTracked);
            SaveItem("MarksDistance", m_MarksDistance);
            SaveItem("NoGPSFixAlarmEnabled", m_NoGPSFixAlarmEnabled);
            SaveItem("SpeedAlarmEnabled", m_SpeedAlarmEnabled);
            SaveItem("SpeedAlarmLimit", m_SpeedAlarmLimit);

            SaveItem("SafetyCamerasShown", m_SafetyCamerasShown);
            SaveItem("SafetyCamerasTracked", m_SafetyCamerasTracked);
            SaveItem("SafetyCamerasDistance", m_SafetyCamerasDistance);

            SaveItem("POI_CarServiceEnabled", m_POI_CarServiceEnabled);
            SaveItem("POI_TransportEnabled", m_POI_TransportEnabled);
            SaveItem("POI_EmergencyEnabled", m_POI_EmergencyEnabled);
            SaveItem("POI_AttractionsEnabled", m_POI_AttractionsEnabled);
            SaveItem("POI_EntertainmentEnabled", m_POI_EntertainmentEnabled);
            SaveItem("POI_FoodAndDrinkEnabled", m_POI_FoodAndDrinkEnabled);
            SaveItem("POI_GovernementEnabled", m_POI_GovernementEnabled);
            SaveItem("POI_LodgingEnabled", m_POI_LodgingEnabled);
            SaveItem("POI_MedicalServiceEnabled", m_POI_MedicalServiceEnabled);
            SaveItem("POI_NaturalAttractionsEnabled", m_POI_NaturalAttractionsEnabled);
            SaveItem("POI_ServicesEnabled", m_POI_ServicesEnabled);
            SaveItem("POI_ShoppingEnabled", m_POI_ShoppingEnabled);
            SaveItem("POI_SportFacilitiesEnabled", m_POI_SportFacilitiesEnabled);
            SaveItem("POI_OthersEnabled", m_POI_OthersEnabled);
            SaveItem("POI_RecreationalVehiclesEnabled", m_POI_RecreationalVehiclesEnabled);

            SaveItem("CityListLastSearch", m_CityListLastSearch);
            SaveItem("CountryListLastSearch", m_CountryListLastSearch);
            SaveItem("ZipListLastSearch", m_ZipListLastSearch);
            // Child elements follow the simple tags; LoadFromXml finds them by element name, not
            // by position.
            m_SearchAddressLastUsed.SaveIntoXml();

            m_UnitFormats.SaveIntoXml();
            // Reading the property here creates the dynamic POI group if it did not exist, so this
            // element is always written.
            DynamicPOICategoryGroup.SaveIntoXml(DYNAMIC_POI_NODE_NAME);

            // Closes the element opened at the start of the method.
            NTWrapper.NT_XMLStopWriteTag();
        }

        /// <summary>
        /// Each overload turns its value into text for AlgorithmsNT.SaveItemIntoXml.
        /// </summary>
        private void SaveItem(string Name, string Value)
        {
            AlgorithmsNT.SaveItemIntoXml(Name, Value);
        }

        /// <summary>
        /// Plain decimal text, which int.Parse in LoadItem reads back.
        /// </summary>
        private void SaveItem(string Name, int Value)
        {
            AlgorithmsNT.SaveItemIntoXml(Name, Value.ToString());
        }

        /// <summary>
        /// Booleans become "1" or "0"; ParseBool treats any number above zero as true, so "1" reads
        /// back as true.
        /// </summary>
        private void SaveItem(string Name, bool Value)
        {
            AlgorithmsNT.SaveItemIntoXml(Name, Value ? "1" : "0");
        }

        /// <summary>
        /// Reads the children of the ApplicationSettings element; the caller has entered it. Unknown
        /// tags are skipped, and a value that does not parse leaves its option as it was.
        /// </summary>
        public void LoadFromXml()
        {
            // Starting at 1 lets the loop make its first read.
            int Result = 1;
            int IsSimple = 1;
            // Each buffer has room for 260 characters, and its capacity is passed to the engine as
            // the limit for that buffer.
            StringBuilder TagName = new StringBuilder(260);
            StringBuilder TagValue = new StringBuilder(260);

            // The loop runs while the engine reports a positive result; a result of 0 means no
            // more children and ends the loop at once.
            while (Result > 0)
            {
                Result = NTWrapper.NT_XMLReadTag(TagName, TagName.Capacity, TagValue, TagValue.Capacity, ref IsSimple);
                if (Result == 0)
                {
                    break;
                }

                string Name = TagName.ToString();
                // The read sets IsSimple; 0 marks an element with children, which has no single
                // value to parse.
                if (IsSimple == 0)
                {
                    // Child elements: the unit formats, the dynamic POI selection and the last used address.
                    if (Name == UnitFormatsNT.UNIT_FORMATS_NODE_NAME || Name == DYNAMIC_POI_NODE_NAME || Name == MapAddressNT.MAP_ADDRESS_NODE_NAME)
                    {
                        // Only the three known child elements are entered, and each enter is
                        // matched by the exit below, so the reader returns to the settings level;
                        // any other complex tag is skipped without being entered.
                        NTWrapper.NT_XMLEnterCurrentComlexTag();
                        if (Name == UnitFormatsNT.UNIT_FORMATS_NODE_NAME)
                        {
                            m_UnitFormats.LoadFromXml();
                        }
                        else if (Name == MapAddressNT.MAP_ADDRESS_NODE_NAME)
                        {
                            // A fresh address object receives the loaded values, so none of the
                            // old address's values carry over.
                            m_SearchAddressLastUsed = new MapAddressNT();
                            m_SearchAddressLastUsed.LoadFromXml();
                        }
                        else
                        {
                            DynamicPOICategoryGroup.LoadFromXml();
                        }
                        NTWrapper.NT_XMLExitCurrentComlexTag();
                    }
                    // Complex tags never reach LoadItem.
                    continue;
                }

                // A bad value throws inside LoadItem before its field is assigned, and the loop
                // goes on: "abc" for an int gives FormatException, an unknown enum name gives
                // ArgumentException, and "99999999999" gives OverflowException.
                try
                {
                    LoadItem(Name, TagValue.ToString());
                }
                catch (FormatException)
                {
                }
                catch (ArgumentException)
                {
                }
                catch (OverflowException)
                {
                }
            }

            // LoadItem writes fields directly, so the volume and the POI group flags are handed to
            // the sound wrapper and the engine here; options missing from the XML keep their
            // current values and are sent as well.
            SoundWrapperNT.Instance.Volume = m_SoundVolume;
            ApplyPOIShowMode();
        }

        private static bool ParseBool(string Value)
        {
            // Any integer above zero is true: "1" and "2" give true, "0" and "-1" give false; a
            // word such as "true" throws FormatException, which LoadFromXml swallows.
            return int.Parse(Value) > 0;
        }

        private void LoadItem(string Name, string Value)
        {
            // The names match the tags SaveIntoXml writes; an unknown name matches no case and
            // changes nothing.
            switch (Name)
            {
                case "Culture": m_Culture = Value; break;
                // Clears the resolved file, so the VoiceLanguage getter looks up the new name on
                // its next read.
                case "VoiceLanguage": m_VoiceLanguage = null; m_VoiceLanguageFileName = Value; break;
                case "VoiceEnabled": m_VoiceEnabled = (VoiceSettingsNT)Enum.Parse(typeof(VoiceSettingsNT), Value); break;
                // Clamped like the setter: a stored "9" loads as 5 and "-2" as 0; the sound
                // wrapper is updated only after the loop.
                case "SoundVolume": m_SoundVolume = Math.Max(SOUND_VOLUME_MIN, Math.Min(SOUND_VOLUME_MAX, int.Parse(Value))); break;

                case "AutoDiscovery": m_AutoDiscovery = ParseBool(Value); break;
                case "COMPort": m_COMPort = int.Parse(Value); break;
                // The cast accepts any int without checking it against the BaudRates members.
                case "BaudRate": m_BaudRate = (BaudRates)int.Parse(Value); break;

                // Enum.Parse here is case-sensitive and also accepts a numeric string.
                case "ChartRotationMode": m_ChartRotationMode = (ChartRotationModeNT)Enum.Parse(typeof(ChartRotationModeNT), Value); break;
                case "PerspectiveEnabled": m_PerspectiveEnabled = (ChartPerspectiveModeNT)Enum.Parse(typeof(ChartPerspectiveModeNT), Value); break;
                case "AutoZoomEnabled": m_AutoZoomEnabled = ParseBool(Value); break;
                case "NavigationDataPanelEnabled": m_NavigationDataPanelEnabled = ParseBool(Value); break;
                case "PaletteMode": m_PaletteMode = (NTWrapper.PaletteMode)Enum.Parse(typeof(NTWrapper.PaletteMode), Value); break;

                case "RoutingOffRoad": m_RoutingOffRoad = ParseBool(Value); break;
                case "RoutingFastTime": m_RoutingFastTime = ParseBool(Value); break;
                case "RoutingShorterDistance": m_RoutingShorterDistance = ParseBool(Value); break;
                case "RoutingLeastTurns": m_RoutingLeastTurns = ParseBool(Value); break;
                case "RoutingAvoidTollRoad": m_RoutingAvoidTollRoad = ParseBool(Value); break;
                case "RoutingAvoidHighway": m_RoutingAvoidHighway = ParseBool(Value); break;
                case "RoutingAvoidWalkway": m_RoutingAvoidWalkway = ParseBool(Value); break;
                case "RoutingAvoidUTurn": m_RoutingAvoidUTurn = ParseBool(Value); break;
                case "RoutingAvoidFerryRoad": m_RoutingAvoidFerryRoad = ParseBool(Value); break;
                case "RoutingAvoidBuiltUpAreas": m_RoutingAvoidBuiltUpAreas = ParseBool(Value); break;
                case "RoutingAvoidUnpavedRoads": m_RoutingAvoidUnpavedRoads = ParseBool(Value); break;

                case "SimulationEnabled": m_SimulationEnabled = ParseBool(Value); break;
                case "SimulationSpeedOnRoute": m_SimulationSpeedOnRoute = int.Parse(Value); break;
                case "SimulationSlowDownOnTurns": m_SimulationSlowDownOnTurns = ParseBool(Value); break;
                case "DemoEnabled": m_DemoEnabled = ParseBool(Value); break;

                // Only the two saved track flags are read back.
                case "TrackPointStoringEnabled": m_TrackPointStoringEnabled = ParseBool(Value); break;
                case "TrackShow": m_TrackShow = ParseBool(Value); break;

                case "MarksTracked": m_MarksTracked = ParseBool(Value); break;
                case "MarksDistance": m_MarksDistance = int.Parse(Value); break;
                case "NoGPSFixAlarmEnabled": m_NoGPSFixAlarmEnabled = ParseBool(Value); break;
                case "SpeedAlarmEnabled": m_SpeedAlarmEnabled = ParseBool(Value); break;
                case "SpeedAlarmLimit": m_SpeedAlarmLimit = int.Parse(Value); break;

                case "SafetyCamerasShown": m_SafetyCamerasShown = ParseBool(Value); break;
                case "SafetyCamerasTracked": m_SafetyCamerasTracked = ParseBool(Value); break;
                case "SafetyCamerasDistance": m_SafetyCamerasDistance = int.Parse(Value); break;

                case "POI_CarServiceEnabled": m_POI_CarServiceEnabled = ParseBool(Value); break;
                case "POI_TransportEnabled": m_POI_TransportEnabled = ParseBool(Value); break;
                case "POI_EmergencyEnabled": m_POI_EmergencyEnabled = ParseBool(Value); break;
                case "POI_AttractionsEnabled": m_POI_AttractionsEnabled = ParseBool(Value); break;
                case "POI_EntertainmentEnabled": m_POI_EntertainmentEnabled = ParseBool(Value); break;
                case "POI_FoodAndDrinkEnabled": m_POI_FoodAndDrinkEnabled = ParseBool(Value); break;
                case "POI_GovernementEnabled": m_POI_GovernementEnabled = ParseBool(Value); break;
                case "POI_LodgingEnabled": m_POI_LodgingEnabled = ParseBool(Value); break;
                case "POI_MedicalServiceEnabled": m_POI_MedicalServiceEnabled = ParseBool(Value); break;
                case "POI_NaturalAttractionsEnabled": m_POI_NaturalAttractionsEnabled = ParseBool(Value); break;
                case "POI_ServicesEnabled": m_POI_ServicesEnabled = ParseBool(Value); break;
                case "POI_ShoppingEnabled": m_POI_ShoppingEnabled = ParseBool(Value); break;
                case "POI_SportFacilitiesEnabled": m_POI_SportFacilitiesEnabled = ParseBool(Value); break;
                case "POI_OthersEnabled": m_POI_OthersEnabled = ParseBool(Value); break;
                case "POI_RecreationalVehiclesEnabled": m_POI_RecreationalVehiclesEnabled = ParseBool(Value); break;

                // The search texts are taken exactly as read, empty text included.
                case "CityListLastSearch": m_CityListLastSearch = Value; break;
                case "CountryListLastSearch": m_CountryListLastSearch = Value; break;
                case "ZipListLastSearch": m_ZipListLastSearch = Value; break;
            }
        }

        #endregion
    }
}
