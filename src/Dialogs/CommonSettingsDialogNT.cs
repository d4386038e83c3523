/*
 * Presents one kind of settings, picked by a CommonSettingsTypeNT, as a row of pages that the user
 * steps through with the left and right arrows and confirms with OK. StartUsing builds the pages
 * for that kind. Each page holds setting elements or one free panel, and each element copies its
 * starting value from an initialize delegate. Taps change only those copies, except the volume and
 * brightness arrows and the reset and calibration buttons, which act at once. On OK every page's
 * Apply hands its copy to an apply delegate that writes ApplicationSettingsNT, user data is saved
 * if one of them set m_NeedSaveSettings, and the back event fires.
 */
using System;
using System.Drawing;

using ZenriTix.OBTATIX.FenteNor.BaseTypes;
using ZenriTix.OBTATIX.FenteNor.WindowsCE;
using ZenriTix.OBTATIX.FenteNor.Settings;
using ZenriTix.OBTATIX.FenteNor.MapLibrary;
using Microsoft.Win32;
using LocalOpenNETCF.IO.Serial;
using ZenriTix.OBTATIX.FenteNor.Navigation;

namespace ZenriTix.OBTATIX.FenteNor.Dialogs
{
    /// <summary>
    /// Dialog whose static layout fields are shared by every instance and read by the nested
    /// element classes each time they lay out. All nested types are private except
    /// SettingElementNT.
    /// </summary>
    public class CommonSettingsDialogNT : ContentDialogNT
    {
        /// <summary>
        /// Row positions and sizes used to build every element rectangle: ELEM1_X is the left edge,
        /// the ELEMn_Y values are row tops, ELEMn_SX widths and ELEMn_SY heights, in the order they
        /// are passed to Rectangle. All stay 0 until OnResize fills them from LayoutNT.
        /// </summary>
        public static int COMMON_SETTINGS_ELEM1_X = 0;
        public static int COMMON_SETTINGS_ELEM1_Y = 0;
        public static int COMMON_SETTINGS_ELEM2_Y = 0;
        public static int COMMON_SETTINGS_ELEM3_Y = 0;
        public static int COMMON_SETTINGS_ELEM4_Y = 0;
        public static int COMMON_SETTINGS_ELEM5_Y = 0;

        public static int COMMON_SETTINGS_ELEM1_SX = 0;
        public static int COMMON_SETTINGS_ELEM2_SX = 0;
        public static int COMMON_SETTINGS_ELEM3_SX = 0;
        public static int COMMON_SETTINGS_ELEM4_SX = 0;

        public static int COMMON_SETTINGS_ELEM1_SY = 0;
        public static int COMMON_SETTINGS_ELEM2_SY = 0;
        public static int COMMON_SETTINGS_ELEM3_SY = 0;
        public static int COMMON_SETTINGS_ELEM4_SY = 0;
        public static int COMMON_SETTINGS_ELEM5_SY = 0;

        /// <summary>
        /// Vertical gap between the rows inside an element: the radio, check box, slider and button
        /// layouts step down by ELEM1_SY plus this gap for each row.
        /// </summary>
        public static int COMMON_SETTINGS_BETWEEN_ELEM_SY = 0;

        /// <summary>
        /// Horizontal gap between a control (item button, label background) and the text beside it;
        /// it is also subtracted from label widths so the text keeps within the element.
        /// </summary>
        public static int COMMON_SETTINGS_TEXT_SX = 0;

        /// <summary>
        /// Text colours for enabled and disabled elements, created once and shared by all elements;
        /// disabled radio, check box, slider and button text uses the second one.
        /// </summary>
        public static ColorNT COMMON_SETTINGS_TEXT_COLOR = new ColorNT(InterfaceColorNT.SettingsEnabledTextColor);
        public static ColorNT COMMON_SETTINGS_DISABLED_TEXT_COLOR = new ColorNT(InterfaceColorNT.SettingsDisabledTextColor);

        /// <summary>
        /// Refreshes every layout static from LayoutNT, then the slider's own sizes. It has to run
        /// before pages are built: item labels and slider text labels take their size from these
        /// values in their constructors and keep it, while positions are recomputed on every
        /// CalculateChildLayout.
        /// </summary>
        public static void OnResize()
        {
            COMMON_SETTINGS_ELEM1_X = LayoutNT.GetSize(LayoutSizesNT.COMMON_SETTINGS_ELEM1_X_SIZE);
            COMMON_SETTINGS_ELEM1_Y = LayoutNT.GetSize(LayoutSizesNT.COMMON_SETTINGS_ELEM1_Y_SIZE);
            COMMON_SETTINGS_ELEM2_Y = LayoutNT.GetSize(LayoutSizesNT.COMMON_SETTINGS_ELEM2_Y_SIZE);
            COMMON_SETTINGS_ELEM3_Y = LayoutNT.GetSize(LayoutSizesNT.COMMON_SETTINGS_ELEM3_Y_SIZE);
            COMMON_SETTINGS_ELEM4_Y = LayoutNT.GetSize(LayoutSizesNT.COMMON_SETTINGS_ELEM4_Y_SIZE);
            COMMON_SETTINGS_ELEM5_Y = LayoutNT.GetSize(LayoutSizesNT.COMMON_SETTINGS_ELEM5_Y_SIZE);

            COMMON_SETTINGS_ELEM1_SX = LayoutNT.GetSize(LayoutSizesNT.COMMON_SETTINGS_ELEM1_SX_SIZE);
            COMMON_SETTINGS_ELEM2_SX = LayoutNT.GetSize(LayoutSizesNT.COMMON_SETTINGS_ELEM2_SX_SIZE);
            COMMON_SETTINGS_ELEM3_SX = LayoutNT.GetSize(LayoutSizesNT.COMMON_SETTINGS_ELEM3_SX_SIZE);
            COMMON_SETTINGS_ELEM4_SX = LayoutNT.GetSize(LayoutSizesNT.COMMON_SETTINGS_ELEM4_SX_SIZE);

            COMMON_SETTINGS_ELEM1_SY = LayoutNT.GetSize(LayoutSizesNT.COMMON_SETTINGS_ELEM1_SY_SIZE);
            COMMON_SETTINGS_ELEM2_SY = LayoutNT.GetSize(LayoutSizesNT.COMMON_SETTINGS_ELEM2_SY_SIZE);
            COMMON_SETTINGS_ELEM3_SY = LayoutNT.GetSize(LayoutSizesNT.COMMON_SETTINGS_ELEM3_SY_SIZE);
            COMMON_SETTINGS_ELEM4_SY = LayoutNT.GetSize(LayoutSizesNT.COMMON_SETTINGS_ELEM4_SY_SIZE);
            COMMON_SETTINGS_ELEM5_SY = LayoutNT.GetSize(LayoutSizesNT.COMMON_SETTINGS_ELEM5_SY_SIZE);

            COMMON_SETTINGS_BETWEEN_ELEM_SY = LayoutNT.GetSize(LayoutSizesNT.COMMON_SETTINGS_BETWEEN_ELEM_SY_SIZE);

            COMMON_SETTINGS_TEXT_SX = LayoutNT.GetSize(LayoutSizesNT.COMMON_SETTINGS_TEXT_SX_SIZE);

            SettingSliderNT.OnResize();
        }

        /// <summary>
        /// Baud rates the baud slider steps through, lowest first. The slider value is an index
        /// into this array, so its range is 0 to Length - 1, here 0 to 17, and the left arrow moves
        /// to a lower rate; new rates must go in their sorted place to keep that.
        /// </summary>
        public readonly BaudRates[] BAUD_RATES_ARRAY = new BaudRates[]
		{
			BaudRates.CBR_110,
			BaudRates.CBR_300,
			BaudRates.CBR_600,
			BaudRates.CBR_1200,
			BaudRates.CBR_2400,
			BaudRates.CBR_4800,
			BaudRates.CBR_9600,
			BaudRates.CBR_14400,
			BaudRates.CBR_19200,
			BaudRates.CBR_38400,
			BaudRates.CBR_56000,
			BaudRates.CBR_57600,
			BaudRates.CBR_115200,
			BaudRates.CBR_128000,
			BaudRates.CBR_230400,
			BaudRates.CBR_256000,
			BaudRates.CBR_460800,
			BaudRates.CBR_921600
		};

        NavigationNT m_Navigation = null;
        /// <summary>
        /// Shared settings object: the initialize delegates read from it, and the apply delegates
        /// and the volume and brightness arrow delegates write to it.
        /// </summary>
        ApplicationSettingsNT m_ApplicationSettings = ApplicationSettingsNT.Instance;

        /// <summary>
        /// Shows the page counter, for example "2/3", with the page caption put in front when the
        /// current page has one.
        /// </summary>
        SubtitleLabelNT m_SubtitleLabel = null;

        ButtonNT m_LeftButton = null;
        ButtonNT m_RightButton = null;
        ButtonNT m_OkButton = null;

        /// <summary>
        /// Chosen by StartUsing; it selects both the pages PreparePages builds and the fixed page
        /// and element indexes RecalculateRectangles writes, so the two switches must agree case by
        /// case.
        /// </summary>
        CommonSettingsTypeNT m_Type = CommonSettingsTypeNT.Empty;
        /// <summary>
        /// Pages of the current kind; null before StartUsing and for the Power kind. The dialog
        /// owns them and disposes them when the kind is rebuilt or the dialog is disposed.
        /// </summary>
        CommonSettingsDialogPageNT[] m_Pages = null;
        private CommonSettingsDialogPageNT[] Pages
        {
            get { return m_Pages; }
        }
        /// <summary>
        /// Zero-based index into m_Pages of the page on screen; the subtitle shows it plus one.
        /// </summary>
        private int m_CurrentPage = 0;
        /// <summary>
        /// Counts the pages whose Visible is true; in this class only a FreeStylePageNT can report
        /// false. CurrentPage indexes the full array, so capping it at this count hides a page only
        /// when the hidden page is last, as the DPOI page is for Alarms: with no DPOI categories
        /// the count is 2 and index 2 is never reached.
        /// </summary>
        private int VisiblePageCount
        {
            get
            {
                int nVisibleCount = 0;
                for (int i = 0; i < m_Pages.Length; i++)
                {
                    if (m_Pages[i].Visible)
                    {
                        nVisibleCount++;
                    }
                }

                return nVisibleCount;
            }
        }
        public int CurrentPage
        {
            get { return m_CurrentPage; }
            // Clamps the new index to 0 .. visible count - 1. With 3 visible pages, setting 5
            // stores 2 and setting -1 stores 0, which lets the arrow handlers add or subtract 1
            // without checking bounds themselves.
            set
            {
                int nTotalPages = VisiblePageCount;

                if (m_Pages == null)
                {
                    m_CurrentPage = 0;
                    return;
                }

                if (value > nTotalPages - 1)
                {
                    m_CurrentPage = nTotalPages - 1;
                    return;
                }

                if (value < 0)
                {
                    m_CurrentPage = 0;
                    return;
                }

                m_CurrentPage = value;
            }
        }

        /// <summary>
        /// Volume is handled in whole steps from 0 to 5. MIN_VOLUME also serves as the lower limit
        /// 0 of the COM port and baud rate sliders.
        /// </summary>
        public const double MIN_VOLUME = 0;
        public const double MAX_VOLUME = 5;

        /// <summary>
        /// Set by apply handlers when they change a stored setting, read once by OkButton_OnClicked
        /// to decide whether to save, and cleared after that save or by the reset buttons, which
        /// save on their own. One flag is shared by all pages of one OK.
        /// </summary>
        private bool m_NeedSaveSettings = false;

        /// <summary>
        /// Creates the subtitle and the three navigation buttons and hooks their clicks. No pages
        /// exist yet: StartUsing builds them, and until then Draw, DrawPressed and MouseClick skip
        /// the page part.
        /// </summary>
        public CommonSettingsDialogNT(Rectangle Rectangle, IRealApplicationNT IRealApplication)
            : base(false, Rectangle, PanelBackgroundBitmapsNT.PNG_SETT_BG, IRealApplication)
        {
            /*
             * SubtitleLabel
             */
            m_SubtitleLabel = new SubtitleLabelNT(SubtitleTypeNT.ScrollSubtitle, "");

            /*
             * LeftButton
             */
            m_LeftButton = new ButtonNT(this, ImageResourceNT.IDR_PNG_ARR_BK_1, ImageResourceNT.IDR_PNG_ARR_BK_3, ImageResourceNT.IDR_PNG_ARR_BK_4);
            m_LeftButton.OnClickedEvent += new OnClickedHandlerNT(LeftButton_OnClicked);
            m_LeftButton.Visible = true;

            /*
             * RightButton
             */
            m_RightButton = new ButtonNT(this, ImageResourceNT.IDR_PNG_ARR_NX_1, ImageResourceNT.IDR_PNG_ARR_NX_3, ImageResourceNT.IDR_PNG_ARR_NX_4);
            m_RightButton.OnClickedEvent += new OnClickedHandlerNT(RightButton_OnClicked);
            m_RightButton.Visible = true;

            /*
             * OkButton
             */
            m_OkButton = new ButtonNT(this, ImageResourceNT.IDR_PNG_OK_1, ImageResourceNT.IDR_PNG_OK_3);
            m_OkButton.OnClickedEvent += new OnClickedHandlerNT(OkButton_OnClicked);
            m_OkButton.Visible = true;
        }
        /// <summary>
        /// Releases the subtitle, the buttons and every page. Each click handler is unhooked before
        /// its button is disposed, so a disposed button no longer calls into this dialog; disposing
        /// a page disposes its elements in turn.
        /// </summary>
        public override void Dispose()
        {
            if (m_SubtitleLabel != null)
            {
                m_SubtitleLabel.Dispose();
                m_SubtitleLabel = null;
            }

            if (m_LeftButton != null)
            {
                m_LeftButton.OnClickedEvent -= new OnClickedHandlerNT(LeftButton_OnClicked);
                m_LeftButton.Dispose();
                m_LeftButton = null;
            }

            if (m_RightButton != null)
            {
                m_RightButton.OnClickedEvent -= new OnClickedHandlerNT(RightButton_OnClicked);
                m_RightButton.Dispose();
                m_RightButton = null;
            }

            if (m_OkButton != null)
            {
                m_OkButton.OnClickedEvent -= new OnClickedHandlerNT(OkButton_OnClicked);
                m_OkButton.Dispose();
                m_OkButton = null;
            }

            if (m_Pages != null)
            {
                for (int i = 0; i < m_Pages.Length; i++)
                {
                    m_Pages[i].Dispose();
                }
            }

            base.Dispose();
        }
        public void Initialize(NavigationNT Navigation)
        {
            m_Navigation = Navigation;
        }
        /// <summary>
        /// Selects the settings kind and rebuilds. The order matters: PreparePages switches on
        /// m_Type, and CalculateChildLayout indexes the pages PreparePages made. Calling it again
        /// with another kind disposes the previous pages first.
        /// </summary>
        public void StartUsing(CommonSettingsTypeNT CommonSettingsType)
        {
            m_Type = CommonSettingsType;

            PreparePages();

            CalculateChildLayout();
        }
        /// <summary>
        /// Delegates that tie each element to the settings: an initialize delegate returns the
        /// current value, an apply delegate receives the edited value on OK, and a button delegate
        /// runs on the click.
        /// </summary>
        private delegate void OnButtonClickedHandlerNT();
        /// <summary>
        /// Returns one flag per check box item; a null or empty result disables the whole check box
        /// group.
        /// </summary>
        private delegate bool[] OnCheckboxInitializeHandlerNT();
        private delegate void OnCheckboxApplyHandlerNT(bool[] Values);
        /// <summary>
        /// Returns the selected radio value as its first entry; a null or empty result disables the
        /// group.
        /// </summary>
        private delegate int[] OnRadiobuttonInitializeHandlerNT();
        private delegate void OnRadiobuttonApplyHandlerNT(int[] Values);
        /// <summary>
        /// Returns the slider's starting value; a slider built without one is disabled.
        /// </summary>
        private delegate double OnSliderInitializeHandlerNT();
        private delegate void OnSliderApplyHandlerNT(double Value);
        /// <summary>
        /// The left and right delegates return the next value, which the slider then clamps to its
        /// limits; they alone decide the step size, which need not be 1.
        /// </summary>
        private delegate double OnSliderLeftHandlerNT(double Value);
        private delegate double OnSliderRightHandlerNT(double Value);
        /// <summary>
        /// Formats the slider value for the text drawn over the bar.
        /// </summary>
        private delegate string OnSliderGetStringHandlerNT(double Value);
        /// <summary>
        /// Disposes any earlier pages, then builds the elements and pages for m_Type and calls
        /// StartUsing on each page. Every element gets its rectangle here from the layout statics;
        /// RecalculateRectangles later assigns the same rectangles again from fresh values.
        /// </summary>
        private void PreparePages()
        {
            if (m_Pages != null)
            {
                for (int i = 0; i < m_Pages.Length; i++)
                {
                    m_Pages[i].Dispose();
                }

                // The page index goes back to 0 while m_Pages still holds the earlier array,
                // because the setter counts the pages in m_Pages.
                CurrentPage = 0;
                m_Pages = null;
            }

            // Each case builds its elements first and then groups them into pages. The order of
            // elements inside a page and of pages in the array must match the indexes used in
            // RecalculateRectangles.
            switch (m_Type)
            {
                case CommonSettingsTypeNT.GeneralSettings:
                    // Radio values 0 and 1 are the values GeneralSettingsUnitsInitialize and
                    // GeneralSettingsUnitsApply use for miles and kilometers; the -1 starting
                    // value is replaced by what the initializer returns.
                    SettingRadiobuttonNT GeneralSettingsUnits = new SettingRadiobuttonNT(
                        m_IRealApplication, this,
                        "SETTINGS_GENERAL_UNITS_TITLE",
                        new Rectangle(
                            COMMON_SETTINGS_ELEM1_X,
                            COMMON_SETTINGS_ELEM1_Y,
                            COMMON_SETTINGS_ELEM2_SX,
                            COMMON_SETTINGS_ELEM3_SY),
                        new string[]
							{
								"SETTINGS_GENERAL_UNITS_MILES",
								"SETTINGS_GENERAL_UNITS_KILOMETERS"
							},
                        new int[] { 0, 1 },
                        -1,
                        GeneralSettingsUnitsInitialize,
                        GeneralSettingsUnitsApply);
                    // The On/Off labels carry values 1 and 0, so the first button matches
                    // AutoDiscovery true, which COMAutodiscoveryInitialize reports as 1.
                    SettingRadiobuttonNT COMAutodiscovery = new SettingRadiobuttonNT(
                        m_IRealApplication, this,
                        "SETTINGS_COM_AUTODISCOVERY",
                        new Rectangle(
                            COMMON_SETTINGS_ELEM1_X,
                            COMMON_SETTINGS_ELEM1_Y,
                            COMMON_SETTINGS_ELEM2_SX,
                            COMMON_SETTINGS_ELEM2_SY),
                        new string[]
							{
								"SETTINGS_MAP_SETTINGS_TURN_DETAIL_ON",
								"SETTINGS_MAP_SETTINGS_TURN_DETAIL_OFF"
							},
                        new int[] { 1, 0 },
                        -1,
                        COMAutodiscoveryInitialize,
                        COMAutodiscoveryApply);
                    // The slider value is an index into the SerialPortsNT list, so the range is 0
                    // to Count - 1. Count is read here as an argument, before the slider
                    // constructor calls COMInitialize, which initializes the list again. With no
                    // ports the range 0 to -1 is narrowed to 0 to 0 by the slider constructor.
                    SettingSliderNT COMPort = new SettingSliderNT(
                        m_IRealApplication, this,
                        "SETTINGS_COM_PORT",
                        new Rectangle(
                            COMMON_SETTINGS_ELEM1_X,
                            COMMON_SETTINGS_ELEM3_Y,
                            COMMON_SETTINGS_ELEM4_SX,
                            COMMON_SETTINGS_ELEM3_SY),
                        MIN_VOLUME,
                        SerialPortsNT.Instance.Count - 1,
                        COMInitialize,
                        COMApply,
                        COMLeft,
                        COMRight,
                        COMString);
                    // Index slider over BAUD_RATES_ARRAY, from 0 to Length - 1.
                    SettingSliderNT COMBaudRate = new SettingSliderNT(
                        m_IRealApplication, this,
                        "SETTINGS_COM_BAUD_RATE",
                        new Rectangle(
                            COMMON_SETTINGS_ELEM1_X,
                            COMMON_SETTINGS_ELEM1_Y,
                            COMMON_SETTINGS_ELEM4_SX,
                            COMMON_SETTINGS_ELEM3_SY),
                        MIN_VOLUME,
                        BAUD_RATES_ARRAY.Length - 1,
                        COMBaudRateInitialize,
                        COMBaudRateApply,
                        COMBaudRateLeft,
                        COMBaudRateRight,
                        COMBaudRateString);
                    // The SPIRIT version gets only the units page; other versions also get the COM
                    // autodiscovery and port page and the baud rate page. RecalculateRectangles
                    // repeats this split because the page count differs.
                    if ((int)ConstantsNT.SWVersion == (int)NavigatorSoftwareVersionNT.SPIRIT)
                    {
                        m_Pages = new CommonSettingsDialogPageNT[]
							{
								new CommonSettingsDialogPageNT(
									m_IRealApplication,
									"SETTINGS_GENERAL_TITLE",
									new SettingElementNT[] { GeneralSettingsUnits })
							};
                    }
                    else
                    {
                        m_Pages = new CommonSettingsDialogPageNT[]
							{
								new CommonSettingsDialogPageNT(
									m_IRealApplication,
									"SETTINGS_GENERAL_TITLE",
									new SettingElementNT[] { GeneralSettingsUnits }),
								new CommonSettingsDialogPageNT(
									m_IRealApplication,
									"SETTINGS_GENERAL_TITLE",
									new SettingElementNT[] { COMAutodiscovery, COMPort }),
								new CommonSettingsDialogPageNT(
									m_IRealApplication,
									"SETTINGS_GENERAL_TITLE",
									new SettingElementNT[] { COMBaudRate }),
							};
                    }
                    break;

                case CommonSettingsTypeNT.MapSettings:
                    // The 2D and 3D labels carry values 0 and 1, which MapSettingsVisionInitialize
                    // and MapSettingsVisionApply map to the traditional and the perspective chart
                    // mode.
                    SettingRadiobuttonNT MapSettingsVision = new SettingRadiobuttonNT(
                        m_IRealApplication, this,
                        "SETTINGS_MAP_SETTINGS_VISION_TITLE",
                        new Rectangle(
                            COMMON_SETTINGS_ELEM1_X,
                            COMMON_SETTINGS_ELEM4_Y,
                            COMMON_SETTINGS_ELEM3_SX,
                            COMMON_SETTINGS_ELEM2_SY),
                        new string[]
							{
								"SETTINGS_GPS_FIX_2D",
								"SETTINGS_GPS_FIX_3D"
							},
                        new int[] { 0, 1 },
                        -1,
                        MapSettingsVisionInitialize,
                        MapSettingsVisionApply);
                    SettingRadiobuttonNT MapSettingsMapDirection = new SettingRadiobuttonNT(
                        m_IRealApplication, this,
                        "SETTINGS_MAP_SETTINGS_MAP_DIRECTION_TITLE",
                        new Rectangle(
                            COMMON_SETTINGS_ELEM1_X,
                            COMMON_SETTINGS_ELEM1_Y,
                            COMMON_SETTINGS_ELEM3_SX,
                            COMMON_SETTINGS_ELEM3_SY),
                        new string[]
							{
								"SETTINGS_MAP_SETTINGS_MAP_DIRECTION_NORTH",
								"SETTINGS_MAP_SETTINGS_MAP_DIRECTION_DIRECTION"
							},
                        new int[] { 0, 1 },
                        -1,
                        MapSettingsMapDirectionInitialize,
                        MapSettingsMapDirectionApply);
                    SettingRadiobuttonNT MapSettingsAutoZoom = new SettingRadiobuttonNT(
                        m_IRealApplication, this,
                        "SETTINGS_MAP_SETTINGS_AUTO_ZOOM_TITLE",
                        new Rectangle(
                            COMMON_SETTINGS_ELEM1_X,
                            COMMON_SETTINGS_ELEM1_Y,
                            COMMON_SETTINGS_ELEM3_SX,
                            COMMON_SETTINGS_ELEM3_SY),
                        new string[]
							{
								"SETTINGS_MAP_SETTINGS_TURN_DETAIL_ON",
								"SETTINGS_MAP_SETTINGS_TURN_DETAIL_OFF"
							},
                        new int[] { 1, 0 },
                        -1,
                        MapSettingsAutoZoomInitialize,
                        MapSettingsAutoZoomApply);
                    SettingRadiobuttonNT MapSettingsDataBox = new SettingRadiobuttonNT(
                        m_IRealApplication, this,
                        "SETTINGS_MAP_SETTINGS_DATA_BOX",
                        new Rectangle(
                            COMMON_SETTINGS_ELEM1_X,
                            COMMON_SETTINGS_ELEM4_Y,
                            COMMON_SETTINGS_ELEM3_SX,
                            COMMON_SETTINGS_ELEM2_SY),
                        new string[]
							{
								"SETTINGS_MAP_SETTINGS_TURN_DETAIL_ON",
								"SETTINGS_MAP_SETTINGS_TURN_DETAIL_OFF"
							},
                        new int[] { 1, 0 },
                        -1,
                        MapSettingsDataBoxInitialize,
                        MapSettingsDataBoxApply);

                    // Page one holds map direction then vision, page two auto zoom then data box.
                    // RecalculateRectangles gives index 0 of each page the rectangle at ELEM1_Y
                    // and index 1 the one at ELEM4_Y.
                    m_Pages = new CommonSettingsDialogPageNT[]
						{
							new CommonSettingsDialogPageNT(
								m_IRealApplication,
								"SETTINGS_MAP_SETTINGS_TITLE",
								new SettingElementNT[] { MapSettingsMapDirection, MapSettingsVision }),
							new CommonSettingsDialogPageNT(
								m_IRealApplication,
								"SETTINGS_MAP_SETTINGS_TITLE",
								new SettingElementNT[] { MapSettingsAutoZoom, MapSettingsDataBox }),
						};
                    break;

                case CommonSettingsTypeNT.Routing:
                    // The seven item keys are in the same order as the array
                    // RoutingAvoidInitialize returns and the indexes RoutingAvoidApply reads: toll
                    // road, U-turns, highways, walkways, ferry, built-up areas, unpaved roads.
                    SettingCheckboxNT RoutingAvoid = new SettingCheckboxNT(
                        m_IRealApplication, this,
                        "SETTINGS_ROUTE_OPTIONS_AVOID_TITLE",
                        new Rectangle(
                            COMMON_SETTINGS_ELEM1_X,
                            COMMON_SETTINGS_ELEM1_Y,
                            COMMON_SETTINGS_ELEM3_SX,
                            COMMON_SETTINGS_ELEM5_SY),
                        new string[]
							{
								"SETTINGS_ROUTE_OPTIONS_AVOID_TOLL_ROAD",
								"SETTINGS_ROUTE_OPTIONS_AVOID_UTURNS",
								"SETTINGS_ROUTE_OPTIONS_AVOID_HIGHWAYS",
								"SETTINGS_ROUTE_OPTIONS_AVOID_WALKWAYS",
								"SETTINGS_ROUTE_OPTIONS_AVOID_FERRY_ROUTES",
								"SETTINGS_ROUTE_OPTIONS_AVOID_BUILT_UP_AREAS",
                                "SETTINGS_ROUTE_OPTIONS_AVOID_UNPAVED_ROADS"
							},
                        RoutingAvoidInitialize,
                        RoutingAvoidApply);
                    // Values 0 to 3 stand for off-road, fastest, shortest and fewer turns, the
                    // encoding used by RoutingRoutePreferencesInitialize and
                    // RoutingRoutePreferencesApply.
                    SettingRadiobuttonNT RoutingRoutePreferences = new SettingRadiobuttonNT(
                        m_IRealApplication, this,
                        "SETTINGS_ROUTE_OPTIONS_ROUTE_PREFERENCES_TITLE",
                        new Rectangle(
                            COMMON_SETTINGS_ELEM1_X,
                            COMMON_SETTINGS_ELEM1_Y,
                            COMMON_SETTINGS_ELEM3_SX,
                            COMMON_SETTINGS_ELEM3_SY),
                        new string[]
							{
								"SETTINGS_ROUTE_OPTIONS_ROUTE_PREFERENCES_OFF_ROAD",
								"SETTINGS_ROUTE_OPTIONS_ROUTE_PREFERENCES_FASTEST_TIME",
								"SETTINGS_ROUTE_OPTIONS_ROUTE_PREFERENCES_SHORTEST_DISTANCE",
								"SETTINGS_ROUTE_OPTIONS_ROUTE_PREFERENCES_FEWER_TURNS"
							},
                        new int[] { 0, 1, 2, 3 },
                        -1,
                        RoutingRoutePreferencesInitialize,
                        RoutingRoutePreferencesApply);

                    m_Pages = new CommonSettingsDialogPageNT[]
						{
							new CommonSettingsDialogPageNT(
								m_IRealApplication,
								"SETTINGS_ROUTE_OPTIONS_TITLE",
								new SettingElementNT[] { RoutingAvoid }),
							new CommonSettingsDialogPageNT(
								m_IRealApplication,
								"SETTINGS_ROUTE_OPTIONS_TITLE",
								new SettingElementNT[] { RoutingRoutePreferences })
						};
                    break;

                case CommonSettingsTypeNT.Instructions:
                    // Volume slider over steps 0 to 5; its arrow delegates write the sound volume
                    // on each press rather than on OK.
                    SettingSliderNT VoiceOptionsVolume = new SettingSliderNT(
                        m_IRealApplication, this,
                        "SETTINGS_APPLICATION_VOLUME_LABEL",
                        new Rectangle(
                            COMMON_SETTINGS_ELEM1_X,
                            COMMON_SETTINGS_ELEM3_Y,
                            COMMON_SETTINGS_ELEM4_SX,
                            COMMON_SETTINGS_ELEM3_SY),
                        MIN_VOLUME,
                        MAX_VOLUME,
                        VoiceOptionsVolumeInitialize,
                        VoiceOptionsVolumeApply,
                        VoiceOptionsVolumeLeft,
                        VoiceOptionsVolumeRight,
                        VoiceOptionsVolumeString);
                    SettingRadiobuttonNT VoiceOptionsVoicePrompt = new SettingRadiobuttonNT(
                        m_IRealApplication, this,
                        "SETTINGS_VOICE_OPTIONS_VOICE_PROMPT_TITLE",
                        new Rectangle(
                            COMMON_SETTINGS_ELEM1_X,
                            COMMON_SETTINGS_ELEM1_Y,
                            COMMON_SETTINGS_ELEM3_SX,
                            COMMON_SETTINGS_ELEM2_SY),
                        new string[]
							{
								"SETTINGS_VOICE_OPTIONS_VOICE_PROMPT_SIMPLIFIED",
								"SETTINGS_VOICE_OPTIONS_VOICE_PROMPT_DETAILED"
							},
                        new int[] { 0, 1 },
                        -1,
                        VoiceOptionsVoicePromptInitialize,
                        VoiceOptionsVoicePromptApply);

                    m_Pages = new CommonSettingsDialogPageNT[]
						{
							new CommonSettingsDialogPageNT(
								m_IRealApplication,
								"SETTINGS_VOICE_OPTIONS_TITLE",
								new SettingElementNT[] { VoiceOptionsVolume, VoiceOptionsVoicePrompt }),
						};
                    break;

                case CommonSettingsTypeNT.Simulation:
                    SettingRadiobuttonNT SimulationSimulationMode = new SettingRadiobuttonNT(
                        m_IRealApplication, this,
                        "SETTINGS_SIMULATION_TAB",
                        new Rectangle(
                            COMMON_SETTINGS_ELEM1_X,
                            COMMON_SETTINGS_ELEM1_Y,
                            COMMON_SETTINGS_ELEM3_SX,
                            COMMON_SETTINGS_ELEM2_SY),
                        new string[]
							{
								"SETTINGS_MAP_SETTINGS_TURN_DETAIL_ON",
								"SETTINGS_MAP_SETTINGS_TURN_DETAIL_OFF"
							},
                        new int[] { 1, 0 },
                        -1,
                        SimulationInitialize,
                        SimulationApply);
                    // Speed slider from 0 to 100 in km/h, the unit the arrow step is converted
                    // into; the text shows the speed in the user's unit.
                    SettingSliderNT SimulationSpeedOnRoute = new SettingSliderNT(
                        m_IRealApplication, this,
                        "SETTINGS_SIMULATION_SPEED_ON_ROUTE",
                        new Rectangle(
                            COMMON_SETTINGS_ELEM1_X,
                            COMMON_SETTINGS_ELEM3_Y,
                            COMMON_SETTINGS_ELEM4_SX,
                            COMMON_SETTINGS_ELEM3_SY),
                        0,
                        100,
                        SimulationSpeedInitialize,
                        SimulationSpeedApply,
                        SimulationSpeedLeft,
                        SimulationSpeedRight,
                        SimulationSpeedString);
                    SettingRadiobuttonNT DemoDemo = new SettingRadiobuttonNT(
                        m_IRealApplication, this,
                        "SETTINGS_SIMULATION_DEMO_TITLE",
                        new Rectangle(
                            COMMON_SETTINGS_ELEM1_X,
                            COMMON_SETTINGS_ELEM1_Y,
                            COMMON_SETTINGS_ELEM3_SX,
                            COMMON_SETTINGS_ELEM2_SY),
                        new string[]
							{
								"SETTINGS_MAP_SETTINGS_TURN_DETAIL_ON",
								"SETTINGS_MAP_SETTINGS_TURN_DETAIL_OFF"
							},
                        new int[] { 1, 0 },
                        -1,
                        DemoInitialize,
                        DemoApply);

                    m_Pages = new CommonSettingsDialogPageNT[]
						{
							new CommonSettingsDialogPageNT(
								m_IRealApplication,
								"SETTINGS_SIMULATION_SETTINGS_TITLE",
								new SettingElementNT[] { SimulationSimulationMode, SimulationSpeedOnRoute }),
						};
                    break;

                case CommonSettingsTypeNT.Alarms:
                    // Distance slider from 0 to 5000 in meters, the unit the arrow step is
                    // converted into; values below 100 stand for off.
                    SettingSliderNT SafetyCamerasAlarm = new SettingSliderNT(
                        m_IRealApplication, this,
                        "SETTINGS_ALARMS_SAFETY_CAMERA",
                        new Rectangle(
                            COMMON_SETTINGS_ELEM1_X,
                            COMMON_SETTINGS_ELEM1_Y,
                            COMMON_SETTINGS_ELEM4_SX,
                            COMMON_SETTINGS_ELEM3_SY),
                        0,
                        5000,
                        SafetyCamerasAlarmInitialize,
                        SafetyCamerasAlarmApply,
                        SafetyCamerasAlarmLeft,
                        SafetyCamerasAlarmRight,
                        SafetyCamerasAlarmString);
                    // On/Off labels with values 1 and 0, read and written by
                    // ContactAlarmInitialize and ContactAlarmApply as the marks-tracked flag.
                    SettingRadiobuttonNT ContactAlarm = new SettingRadiobuttonNT(
                        m_IRealApplication, this,
                        "SETTINGS_ALARMS_CONTACT",
                        new Rectangle(
                            COMMON_SETTINGS_ELEM1_X,
                            COMMON_SETTINGS_ELEM4_Y,
                            COMMON_SETTINGS_ELEM3_SX,
                            COMMON_SETTINGS_ELEM2_SY),
                        new string[]
							{
								"SETTINGS_MAP_SETTINGS_TURN_DETAIL_ON",
								"SETTINGS_MAP_SETTINGS_TURN_DETAIL_OFF"
							},
                        new int[] { 1, 0 },
                        -1,
                        ContactAlarmInitialize,
                        ContactAlarmApply);
                    // Speed limit slider from 0 to 200 in km/h; values below 10 stand for off.
                    SettingSliderNT SpeedAlarm = new SettingSliderNT(
                        m_IRealApplication, this,
                        "SETTINGS_ALARMS_SPEED",
                        new Rectangle(
                            COMMON_SETTINGS_ELEM1_X,
                            COMMON_SETTINGS_ELEM1_Y,
                            COMMON_SETTINGS_ELEM4_SX,
                            COMMON_SETTINGS_ELEM3_SY),
                        0,
                        200,
                        SpeedAlarmInitialize,
                        SpeedAlarmApply,
                        SpeedAlarmLeft,
                        SpeedAlarmRight,
                        SpeedAlarmString);
                    // Panel sized to the whole dialog. It hides itself when there are no DPOI
                    // categories, which also hides the page that wraps it.
                    DPOIAlarmPageNT oDPOIAlarms = new DPOIAlarmPageNT(this.Rectangle, m_IRealApplication);

                    // The third page carries the caption "DPOI", which CalculateChildLayout puts
                    // in front of the page counter, for example "DPOI - 3/3".
                    m_Pages = new CommonSettingsDialogPageNT[]
						{
							new CommonSettingsDialogPageNT(
								m_IRealApplication,
								"SETTINGS_ALARMS_TAB",
                            new SettingElementNT[] { SafetyCamerasAlarm, ContactAlarm }),
							new CommonSettingsDialogPageNT(
								m_IRealApplication,
								"SETTINGS_ALARMS_TAB",
								new SettingElementNT[] { SpeedAlarm }),
                            new FreeStylePageNT(m_IRealApplication, "SETTINGS_ALARMS_TAB", oDPOIAlarms, "DPOI")
						};
                    break;

                case CommonSettingsTypeNT.Reset:
                    // A button element runs its delegate on the click itself; nothing waits for
                    // OK.
                    SettingButtonNT ResetClearRecently = new SettingButtonNT(
                        m_IRealApplication, this,
                        "SETTINGS_RESET_CLEAR_RECENTLY_TITLE",
                        new Rectangle(
                            COMMON_SETTINGS_ELEM1_X,
                            COMMON_SETTINGS_ELEM1_Y,
                            COMMON_SETTINGS_ELEM3_SX,
                            COMMON_SETTINGS_ELEM2_SY),
                        "SETTINGS_RESET_CLEAR_RECENTLY",
                        ClearRecently);

                    SettingButtonNT ResetResetDefaultOptions = new SettingButtonNT(
                        m_IRealApplication, this,
                        "SETTINGS_RESET_RESET_DEFAULT_OPTIONS_TITLE",
                        new Rectangle(
                            COMMON_SETTINGS_ELEM1_X,
                            COMMON_SETTINGS_ELEM3_Y,
                            COMMON_SETTINGS_ELEM3_SX,
                            COMMON_SETTINGS_ELEM2_SY),
                        "SETTINGS_RESET_TITLE",
                        ResetDefaultOptions);

                    m_Pages = new CommonSettingsDialogPageNT[]
						{
							new CommonSettingsDialogPageNT(
								m_IRealApplication,
								"SETTINGS_RESET_TITLE",
								new SettingElementNT[] { ResetClearRecently, ResetResetDefaultOptions })
						};
                    break;

                case CommonSettingsTypeNT.DisplayOptions:
                    // Brightness slider from 0 to 10; its arrow delegates write the brightness on
                    // each press.
                    SettingSliderNT DisplayOptionsBrightness = new SettingSliderNT(
                        m_IRealApplication, this,
                        "SETTINGS_DISPLAY_OPTIONS_BRIGHTNESS",
                        new Rectangle(
                            COMMON_SETTINGS_ELEM1_X,
                            COMMON_SETTINGS_ELEM1_Y,
                            COMMON_SETTINGS_ELEM4_SX,
                            COMMON_SETTINGS_ELEM3_SY),
                        0,
                        10,
                        DisplayOptionsBrightnessInitialize,
                        DisplayOptionsBrightnessApply,
                        DisplayOptionsBrightnessLeft,
                        DisplayOptionsBrightnessRight,
                        DisplayOptionsBrightnessString);
                    SettingRadiobuttonNT DisplayOptionsVision = new SettingRadiobuttonNT(
                        m_IRealApplication, this,
                        "SETTINGS_DISPLAY_SETTINGS_VISION",
                        new Rectangle(
                            COMMON_SETTINGS_ELEM1_X,
                            COMMON_SETTINGS_ELEM4_Y,
                            COMMON_SETTINGS_ELEM3_SX,
                            COMMON_SETTINGS_ELEM2_SY),
                        new string[]
							{
								"SETTINGS_DISPLAY_OPTIONS_VISION_DAY_VISION",
								"SETTINGS_DISPLAY_OPTIONS_VISION_NIGHT_VISION"
							},
                        new int[] { 0, 1 },
                        -1,
                        DisplayOptionsVisionInitialize,
                        DisplayOptionsVisionApply);
                    SettingButtonNT DisplayOptionsScreenCalibration = new SettingButtonNT(
                        m_IRealApplication, this,
                        "SETTINGS_DISPLAY_OPTIONS_SCREEN_CALIBRATION_TITLE",
                        new Rectangle(
                            COMMON_SETTINGS_ELEM1_X,
                            COMMON_SETTINGS_ELEM1_Y,
                            COMMON_SETTINGS_ELEM3_SX,
                            COMMON_SETTINGS_ELEM2_SY),
                        "SETTINGS_DISPLAY_OPTIONS_CALIBRATION",
                        DisplayScreenCalibration);

                    m_Pages = new CommonSettingsDialogPageNT[]
						{
							new CommonSettingsDialogPageNT(
								m_IRealApplication,
								"SETTINGS_DISPLAY_OPTIONS_TITLE",
                            new SettingElementNT[] { DisplayOptionsBrightness, DisplayOptionsVision }),
							new CommonSettingsDialogPageNT(
								m_IRealApplication,
								"SETTINGS_DISPLAY_OPTIONS_TITLE",
								new SettingElementNT[] { DisplayOptionsScreenCalibration })
						};
                    break;
                // The power type builds no pages. m_Pages then stays null.
                case CommonSettingsTypeNT.Power:
                    break;
            }

            // Only sliders act on StartUsing: they call their initialize delegate again and
            // relayout. So each slider's initializer runs twice per build, once in its constructor
            // and once here. Radio groups and check boxes keep what their constructors read.
            if (m_Pages != null)
            {
                for (int i = 0; i < m_Pages.Length; i++)
                {
                    m_Pages[i].StartUsing();
                }
            }
        }
        /// <summary>
        /// Assigns each element rectangle of the current kind again from the layout statics, so a
        /// resize after the pages were built moves the elements. Page and element indexes are
        /// fixed, and the rectangles repeat those passed in PreparePages; a change in one place has
        /// to be made in the other. Power has no pages and nothing to set.
        /// </summary>
        private void RecalculateRectangles()
        {
            switch (m_Type)
            {
                case CommonSettingsTypeNT.GeneralSettings:
                    {
                        // Same SPIRIT split as in PreparePages: one page there, three otherwise,
                        // so indexes 1 and 2 are touched only in the else branch.
                        if ((int)ConstantsNT.SWVersion == (int)NavigatorSoftwareVersionNT.SPIRIT)
                        {
                            m_Pages[0].ElementArray[0].Rectangle = new Rectangle(
                            COMMON_SETTINGS_ELEM1_X,
                            COMMON_SETTINGS_ELEM1_Y,
                            COMMON_SETTINGS_ELEM2_SX,
                            COMMON_SETTINGS_ELEM3_SY);
                        }
                        else
                        {
                            m_Pages[0].ElementArray[0].Rectangle = new Rectangle(
                            COMMON_SETTINGS_ELEM1_X,
                            COMMON_SETTINGS_ELEM1_Y,
                            COMMON_SETTINGS_ELEM2_SX,
                            COMMON_SETTINGS_ELEM3_SY);

                            m_Pages[1].ElementArray[0].Rectangle = new Rectangle(
                                COMMON_SETTINGS_ELEM1_X,
                                COMMON_SETTINGS_ELEM1_Y,
                                COMMON_SETTINGS_ELEM2_SX,
                                COMMON_SETTINGS_ELEM2_SY);
                            m_Pages[1].ElementArray[1].Rectangle = new Rectangle(
                                COMMON_SETTINGS_ELEM1_X,
                                COMMON_SETTINGS_ELEM3_Y,
                                COMMON_SETTINGS_ELEM4_SX,
                                COMMON_SETTINGS_ELEM3_SY);

                            m_Pages[2].ElementArray[0].Rectangle = new Rectangle(
                                COMMON_SETTINGS_ELEM1_X,
                                COMMON_SETTINGS_ELEM1_Y,
                                COMMON_SETTINGS_ELEM4_SX,
                                COMMON_SETTINGS_ELEM3_SY);
                        }
                    }
                    break;
                case CommonSettingsTypeNT.MapSettings:
                    {
                        m_Pages[0].ElementArray[0].Rectangle = new Rectangle(
                                COMMON_SETTINGS_ELEM1_X,
                                COMMON_SETTINGS_ELEM1_Y,
                                COMMON_SETTINGS_ELEM3_SX,
                                COMMON_SETTINGS_ELEM3_SY);
                        m_Pages[0].ElementArray[1].Rectangle = new Rectangle(
                            COMMON_SETTINGS_ELEM1_X,
                            COMMON_SETTINGS_ELEM4_Y,
                            COMMON_SETTINGS_ELEM3_SX,
                            COMMON_SETTINGS_ELEM2_SY);

                        m_Pages[1].ElementArray[0].Rectangle = new Rectangle(
                            COMMON_SETTINGS_ELEM1_X,
                            COMMON_SETTINGS_ELEM1_Y,
                            COMMON_SETTINGS_ELEM3_SX,
                            COMMON_SETTINGS_ELEM3_SY);
                        m_Pages[1].ElementArray[1].Rectangle = new Rectangle(
                            COMMON_SETTINGS_ELEM1_X,
                            COMMON_SETTINGS_ELEM4_Y,
                            COMMON_SETTINGS_ELEM3_SX,
                            COMMON_SETTINGS_ELEM2_SY);
                    }
                    break;
                case CommonSettingsTypeNT.Routing:
                    {
                        m_Pages[0].ElementArray[0].Rectangle = new Rectangle(
                                COMMON_SETTINGS_ELEM1_X,
                                COMMON_SETTINGS_ELEM1_Y,
                                COMMON_SETTINGS_ELEM3_SX,
                                COMMON_SETTINGS_ELEM5_SY);
                        m_Pages[1].ElementArray[0].Rectangle = new Rectangle(
                                COMMON_SETTINGS_ELEM1_X,
                                COMMON_SETTINGS_ELEM1_Y,
                                COMMON_SETTINGS_ELEM3_SX,
                                COMMON_SETTINGS_ELEM3_SY);
                    }
                    break;
                case CommonSettingsTypeNT.Instructions:
                    {
                        m_Pages[0].ElementArray[0].Rectangle = new Rectangle(
                            COMMON_SETTINGS_ELEM1_X,
                            COMMON_SETTINGS_ELEM3_Y,
                            COMMON_SETTINGS_ELEM4_SX,
                            COMMON_SETTINGS_ELEM3_SY);
                        m_Pages[0].ElementArray[1].Rectangle = new Rectangle(
                            COMMON_SETTINGS_ELEM1_X,
                            COMMON_SETTINGS_ELEM1_Y,
                            COMMON_SETTINGS_ELEM3_SX,
                            COMMON_SETTINGS_ELEM2_SY);
                    }
                    break;
                case CommonSettingsTypeNT.Simulation:
                    {
                        m_Pages[0].ElementArray[0].Rectangle = new Rectangle(
                                COMMON_SETTINGS_ELEM1_X,
                                COMMON_SETTINGS_ELEM1_Y,
                            COMMON_SETTINGS_ELEM3_SX,
                                COMMON_SETTINGS_ELEM2_SY);
                        m_Pages[0].ElementArray[1].Rectangle = new Rectangle(
                            COMMON_SETTINGS_ELEM1_X,
                            COMMON_SETTINGS_ELEM3_Y,
                            COMMON_SETTINGS_ELEM4_SX,
                            COMMON_SETTINGS_ELEM3_SY);
                    }
                    break;
                case CommonSettingsTypeNT.Alarms:
                    {
                        /*
						 * Settings for SafetyCamerasAlarm and ContactAlarm
						 */
                        m_Pages[0].ElementArray[0].Rectangle = new Rectangle(
                            COMMON_SETTINGS_ELEM1_X,
                            COMMON_SETTINGS_ELEM1_Y,
                            COMMON_SETTINGS_ELEM4_SX,
                            COMMON_SETTINGS_ELEM3_SY);
                        m_Pages[0].ElementArray[1].Rectangle = new Rectangle(
                            COMMON_SETTINGS_ELEM1_X,
                            COMMON_SETTINGS_ELEM4_Y,
                            COMMON_SETTINGS_ELEM3_SX,
                            COMMON_SETTINGS_ELEM2_SY);

                        m_Pages[1].ElementArray[0].Rectangle = new Rectangle(
                            COMMON_SETTINGS_ELEM1_X,
                            COMMON_SETTINGS_ELEM1_Y,
                            COMMON_SETTINGS_ELEM4_SX,
                            COMMON_SETTINGS_ELEM3_SY);

                        ((FreeStylePageNT)m_Pages[2]).FreeStylePanel.Rectangle = this.Rectangle;
                    }
                    break;
                case CommonSettingsTypeNT.Reset:
                    {
                        m_Pages[0].ElementArray[0].Rectangle = new Rectangle(
                                COMMON_SETTINGS_ELEM1_X,
                                COMMON_SETTINGS_ELEM1_Y,
                                COMMON_SETTINGS_ELEM3_SX,
                                COMMON_SETTINGS_ELEM2_SY);
                        m_Pages[0].ElementArray[1].Rectangle = new Rectangle(
                                COMMON_SETTINGS_ELEM1_X,
                                COMMON_SETTINGS_ELEM3_Y,
                                COMMON_SETTINGS_ELEM3_SX,
                                COMMON_SETTINGS_ELEM2_SY);
                    }
                    break;
                case CommonSettingsTypeNT.DisplayOptions:
                    {
                        m_Pages[0].ElementArray[0].Rectangle = new Rectangle(
                            COMMON_SETTINGS_ELEM1_X,
                            COMMON_SETTINGS_ELEM1_Y,
                            COMMON_SETTINGS_ELEM4_SX,
                            COMMON_SETTINGS_ELEM3_SY);
                        m_Pages[0].ElementArray[1].Rectangle = new Rectangle(
                            COMMON_SETTINGS_ELEM1_X,
                            COMMON_SETTINGS_ELEM4_Y,
                            COMMON_SETTINGS_ELEM3_SX,
                            COMMON_SETTINGS_ELEM2_SY);

                        m_Pages[1].ElementArray[0].Rectangle = new Rectangle(
                            COMMON_SETTINGS_ELEM1_X,
                            COMMON_SETTINGS_ELEM1_Y,
                            COMMON_SETTINGS_ELEM3_SX,
                            COMMON_SETTINGS_ELEM2_SY);
                    }
                    break;
                case CommonSettingsTypeNT.Power:
                    break;
            }
        }
        /// <summary>
        /// Fills the parent, then builds the subtitle text and arrow states and lays out only the
        /// current page. The subtitle is the one-based page number and the visible count: page
        /// index 1 of 3 gives "2/3", and a page with a caption gives for example "DPOI - 3/3". With
        /// no pages (Power) it shows "1/1" and both arrows are disabled.
        /// </summary>
        public override void CalculateChildLayout()
        {
            Rectangle = ParentRectangle;

            m_SubtitleLabel.CalculateChildLayout();

            int nCurrentPage = CurrentPage + 1;
            int nTotalPages = 1;
            if (m_Pages != null)
            {
                nTotalPages = VisiblePageCount;
            }
            m_SubtitleLabel.Text = nCurrentPage.ToString() + "/" + nTotalPages.ToString();

            m_LeftButton.RelativeLocation = LayoutNT.GetPosition(LayoutPositionsNT.STANDARD_LEFT_BUTTON_POSITION);
            m_RightButton.RelativeLocation = LayoutNT.GetPosition(LayoutPositionsNT.STANDARD_RIGHT_BUTTON_POSITION);
            m_OkButton.RelativeLocation = LayoutNT.GetPosition(LayoutPositionsNT.STANDARD_OK_BUTTON_POSITION);

            // The left arrow is enabled from page 2 on and the right one while another visible
            // page follows; with a single page both are off.
            m_LeftButton.Enable = nCurrentPage > 1;
            m_RightButton.Enable = nCurrentPage < nTotalPages;

            if (m_Pages != null)
            {
                if (m_Pages[CurrentPage].PageCaption != string.Empty)
                {
                    m_SubtitleLabel.Text = m_Pages[CurrentPage].PageCaption + " - " + m_SubtitleLabel.Text;
                }
                // Rectangles are reset first, the X override below comes next and the page layout
                // last, because the page's CalculateChildLayout reads the rectangles.
                RecalculateRectangles();
                if (m_Pages[CurrentPage].ElementArray != null)
                {
                    for (int i = 0; i < m_Pages[CurrentPage].ElementArray.Length; i++)
                    {
                        Rectangle rNewRectangle = m_Pages[CurrentPage].ElementArray[i].Rectangle;

                        // Every element of the shown page is moved to the common left edge. Pages
                        // not on screen are laid out when an arrow handler makes them current and
                        // calls this method.
                        rNewRectangle.X = COMMON_SETTINGS_ELEM1_X;

                        m_Pages[CurrentPage].ElementArray[i].Rectangle = rNewRectangle;
                    }
                }

                m_Pages[CurrentPage].CalculateChildLayout();
            }
        }
        /// <summary>
        /// A relayout is enough here because element titles and item labels are localized, and
        /// slider text is formatted, inside the layout calls.
        /// </summary>
        public override void OnSettingsChanged()
        {
            CalculateChildLayout();
        }
        /// <summary>
        /// Draws nothing when hidden; otherwise the background, subtitle and buttons, then only the
        /// current page.
        /// </summary>
        public override void Draw(BitmapNT SurfaceBitmap, Rectangle ScreenRectangle)
        {
            if (Visible == false)
            {
                return;
            }

            base.Draw(SurfaceBitmap, ScreenRectangle);

            m_SubtitleLabel.Draw(SurfaceBitmap, ScreenRectangle);

            m_LeftButton.Draw(SurfaceBitmap, ScreenRectangle);
            m_RightButton.Draw(SurfaceBitmap, ScreenRectangle);
            m_OkButton.Draw(SurfaceBitmap, ScreenRectangle);

            if (m_Pages == null)
            {
                return;
            }

            m_Pages[CurrentPage].Draw(SurfaceBitmap, ScreenRectangle);
        }
        /// <summary>
        /// Same order as Draw, for the pressed look at Location.
        /// </summary>
        public override void DrawPressed(BitmapNT SurfaceBitmap, Rectangle ScreenRectangle, Point Location)
        {
            if (Visible == false)
            {
                return;
            }

            base.DrawPressed(SurfaceBitmap, ScreenRectangle, Location);

            m_SubtitleLabel.DrawPressed(SurfaceBitmap, ScreenRectangle, Location);

            m_LeftButton.DrawPressed(SurfaceBitmap, ScreenRectangle, Location);
            m_RightButton.DrawPressed(SurfaceBitmap, ScreenRectangle, Location);
            m_OkButton.DrawPressed(SurfaceBitmap, ScreenRectangle, Location);

            if (m_Pages == null)
            {
                return;
            }

            m_Pages[CurrentPage].DrawPressed(SurfaceBitmap, ScreenRectangle, Location);
        }
        /// <summary>
        /// Hit order: the three navigation buttons, then the current page, then the base panel. A
        /// hidden dialog consumes no click; the first control that handles the point wins and true
        /// is returned.
        /// </summary>
        public override bool MouseClick(Point Location, bool LongClick)
        {
            if (Visible == false)
            {
                return false;
            }

            if (m_LeftButton.MouseClick(Location, LongClick))
            {
                return true;
            }

            if (m_RightButton.MouseClick(Location, LongClick))
            {
                return true;
            }

            if (m_OkButton.MouseClick(Location, LongClick))
            {
                return true;
            }

            if (m_Pages == null)
            {
                return base.MouseClick(Location, LongClick);
            }

            if (m_Pages[CurrentPage].MouseClick(Location, LongClick))
            {
                return true;
            }

            return base.MouseClick(Location, LongClick);
        }
        /// <summary>
        /// Lowers the volume by one step outside the slider. The current step comes from
        /// VoiceOptionsVolumeInitialize, not from the slider, and nothing happens at step 0.
        /// VoiceOptionsVolumeLeft writes the new step, so from step 3 it stores 2. When the
        /// Instructions pages are up, StartUsing makes their slider read the volume again and the
        /// screen is repainted.
        /// </summary>
        public void ReduceVolume()
        {
            double nVolume = VoiceOptionsVolumeInitialize();
            if (nVolume <= MIN_VOLUME)
            {
                return;
            }

            nVolume = VoiceOptionsVolumeLeft(nVolume);

            if (m_Type == CommonSettingsTypeNT.Instructions)
            {
                for (int i = 0; i < m_Pages.Length; i++)
                {
                    m_Pages[i].StartUsing();
                }
                m_IRealApplication.OnInvalidate();
            }
        }
        /// <summary>
        /// Mirror of ReduceVolume: stops at step 5, otherwise VoiceOptionsVolumeRight writes one
        /// step up, and open Instructions pages are refreshed and repainted.
        /// </summary>
        public void IncreaseVolume()
        {
            double nVolume = VoiceOptionsVolumeInitialize();
            if (nVolume >= MAX_VOLUME)
            {
                return;
            }

            nVolume = VoiceOptionsVolumeRight(nVolume);

            if (m_Type == CommonSettingsTypeNT.Instructions)
            {
                for (int i = 0; i < m_Pages.Length; i++)
                {
                    m_Pages[i].StartUsing();
                }
                m_IRealApplication.OnInvalidate();
            }
        }
        /// <summary>
        /// Moves one page back; the CurrentPage setter stops at 0. The relayout updates the counter
        /// and arrow states and lays out the new page before it is repainted.
        /// </summary>
        void LeftButton_OnClicked(object Sender, Point Location, bool LongClick)
        {
            CurrentPage -= 1;
            CalculateChildLayout();
            m_IRealApplication.OnInvalidate();
        }
        /// <summary>
        /// Moves one page forward; the setter stops at the last visible page.
        /// </summary>
        void RightButton_OnClicked(object Sender, Point Location, bool LongClick)
        {
            CurrentPage += 1;
            CalculateChildLayout();
            m_IRealApplication.OnInvalidate();
        }
        /// <summary>
        /// Commits the edits: every page's Apply runs in array order, hidden pages included, and a
        /// hidden DPOI panel returns early. If any apply handler set m_NeedSaveSettings, user data
        /// is saved once and the flag reset; then the back event fires. With no pages nothing is
        /// applied and the event does not fire.
        /// </summary>
        void OkButton_OnClicked(object Sender, Point Location, bool LongClick)
        {
            if (m_Pages == null)
            {
                return;
            }

            for (int i = 0; i < m_Pages.Length; i++)
            {
                m_Pages[i].Apply();
            }

            if (m_NeedSaveSettings)
            {
                m_NeedSaveSettings = false;
                ZenriTix.OBTATIX.FenteNor.Storage.StorageNT.Instance.SaveUserData();
            }
            OnBackEvent.Fire(this, Location, LongClick);
        }
        int[] GeneralSettingsStartPageInitialize()
        {
            return null;
        }
        void GeneralSettingsStartPageApply(int[] Values)
        {
        }
        /// <summary>
        /// Returns 1 only for kilometers with km/h and 0 only for miles with mph. Any other mix
        /// returns 2, which matches neither radio value, so no button is selected.
        /// </summary>
        int[] GeneralSettingsUnitsInitialize()
        {
            int[] Values = new int[1] { 2 };

            if (m_ApplicationSettings.UnitFormats.DistanceFormat == UnitFormatsNT.DISTANCE_FORMAT.KILOMETERS &&
                m_ApplicationSettings.UnitFormats.SpeedFormat == UnitFormatsNT.SPEED_FORMAT.KILOMETERS_PER_HOUR)
            {
                Values[0] = 1;
            }
            if (m_ApplicationSettings.UnitFormats.DistanceFormat == UnitFormatsNT.DISTANCE_FORMAT.STATUE_MILES &&
                m_ApplicationSettings.UnitFormats.SpeedFormat == UnitFormatsNT.SPEED_FORMAT.MILES_PER_HOUR)
            {
                Values[0] = 0;
            }

            return Values;
        }
        /// <summary>
        /// Value 0 sets miles, mph and miles for altitude; value 1 sets kilometers, km/h and
        /// kilometers for altitude; any other value, or none, keeps the current formats.
        /// AssignUnits runs, with the coordinate format kept, only when one of the three differs;
        /// for example 1 while set to miles switches all three and flags a save.
        /// </summary>
        void GeneralSettingsUnitsApply(int[] Values)
        {
            UnitFormatsNT.DISTANCE_FORMAT eDistanceFormat = m_ApplicationSettings.UnitFormats.DistanceFormat;
            UnitFormatsNT.SPEED_FORMAT eSpeedFormat = m_ApplicationSettings.UnitFormats.SpeedFormat;
            UnitFormatsNT.ALTITUDE_FORMAT eAltitudeFormat = m_ApplicationSettings.UnitFormats.AltitudeFormat;

            if (Values != null && Values.Length > 0)
            {
                if (Values[0] == 0)
                {
                    eDistanceFormat = UnitFormatsNT.DISTANCE_FORMAT.STATUE_MILES;
                    eSpeedFormat = UnitFormatsNT.SPEED_FORMAT.MILES_PER_HOUR;
                    eAltitudeFormat = UnitFormatsNT.ALTITUDE_FORMAT.STATUE_MILES;
                }
                else if (Values[0] == 1)
                {
                    eDistanceFormat = UnitFormatsNT.DISTANCE_FORMAT.KILOMETERS;
                    eSpeedFormat = UnitFormatsNT.SPEED_FORMAT.KILOMETERS_PER_HOUR;
                    eAltitudeFormat = UnitFormatsNT.ALTITUDE_FORMAT.KILOMETERS;
                }
            }

            if (eDistanceFormat != m_ApplicationSettings.UnitFormats.DistanceFormat ||
                eSpeedFormat != m_ApplicationSettings.UnitFormats.SpeedFormat ||
                eAltitudeFormat != m_ApplicationSettings.UnitFormats.AltitudeFormat)
            {
                m_NeedSaveSettings = true;
                m_ApplicationSettings.UnitFormats.AssignUnits(
                    m_ApplicationSettings.UnitFormats.CoordinateFormat,
                    eSpeedFormat,
                    eDistanceFormat,
                    eAltitudeFormat);
            }

        }
        /// <summary>
        /// Reports AutoDiscovery as 1 when on and 0 when off, the values of the On and Off buttons.
        /// </summary>
        int[] COMAutodiscoveryInitialize()
        {
            int[] Values = new int[1] { 0 };

            if (true == m_ApplicationSettings.AutoDiscovery)
            {
                Values[0] = 1;
            }

            return Values;
        }
        /// <summary>
        /// Null or empty input keeps the stored flag; otherwise only 1 turns discovery on. The
        /// setter runs only on a change and keeps the stored port and baud rate.
        /// </summary>
        void COMAutodiscoveryApply(int[] Values)
        {
            bool autodicovery = m_ApplicationSettings.AutoDiscovery;

            if (Values != null && Values.Length > 0)
            {
                autodicovery = false;
                if (Values[0] == 1)
                {
                    autodicovery = true;
                }
            }

            if (autodicovery != m_ApplicationSettings.AutoDiscovery)
            {
                m_ApplicationSettings.AssignCOMParameters(
                    autodicovery, 
                    m_ApplicationSettings.COMPort, 
                    m_ApplicationSettings.BaudRate);
            }
        }
        /// <summary>
        /// Initializes the port list again on each call and returns the list index of the stored
        /// port. That index, not the port number, is the slider value; COMApply and COMString turn
        /// it back into a port.
        /// </summary>
        double COMInitialize()
        {
            SerialPortsNT.Instance.Initialize();

            int nPort = SerialPortsNT.Instance.FindSerialPortIndex(m_ApplicationSettings.COMPort);
            return nPort;
        }
        void COMApply(double Value)
        {
            // This converts the slider index back to the real port number before comparing it with
            // the stored COM port. With no port listed there is none to store.
            if (SerialPortsNT.Instance.Count == 0)
            {
                return;
            }
            int nPort = SerialPortsNT.Instance[(int)Value].PortNumber;

            if (nPort != m_ApplicationSettings.COMPort)
            {
                m_ApplicationSettings.AssignCOMParameters(
                    m_ApplicationSettings.AutoDiscovery,
                    nPort,
                    m_ApplicationSettings.BaudRate);
            }
        }
        /// <summary>
        /// Steps one list index per press; the slider then clamps to 0 .. Count - 1.
        /// </summary>
        double COMLeft(double Value)
        {
            return Value - 1;
        }
        double COMRight(double Value)
        {
            return Value + 1;
        }
        string COMString(double Value)
        {
            int nPort = (int)Value;

            // This shows the real port number and its description, for example "COM3: " followed
            // by the description, rather than the index. With no port listed it shows nothing.
            if (SerialPortsNT.Instance.Count == 0)
            {
                return string.Empty;
            }
            string sValue = "COM" + SerialPortsNT.Instance[nPort].PortNumber.ToString() + ": " + SerialPortsNT.Instance[nPort].Description.ToString();

            return sValue;
        }
        /// <summary>
        /// Finds the stored baud rate in BAUD_RATES_ARRAY by linear search and returns its index;
        /// 9600 gives 6. A rate not in the array gives 0, the first entry.
        /// </summary>
        double COMBaudRateInitialize()
        {
            int nValueIndex = 0;
            for(int i = 0; i < BAUD_RATES_ARRAY.Length; i++)
            {
                if(m_ApplicationSettings.BaudRate == BAUD_RATES_ARRAY[i])
                {
                    nValueIndex = i;
                    break;
                }
            }

            return nValueIndex;
        }
        /// <summary>
        /// Converts the slider index back to a BaudRates value and calls AssignCOMParameters,
        /// keeping discovery and port, only when that rate differs from the stored one; index 12
        /// gives CBR_115200.
        /// </summary>
        void COMBaudRateApply(double Value)
        {
            int nIndex = (int)Value;
            BaudRates eBaudRate = GPSReceiverNT.BAUD_RATE_DEFAULT;
            if (nIndex >= 0 && nIndex < BAUD_RATES_ARRAY.Length)
            {
                eBaudRate = BAUD_RATES_ARRAY[nIndex];
            }

            if (BAUD_RATES_ARRAY[nIndex] != m_ApplicationSettings.BaudRate)
            {
                m_ApplicationSettings.AssignCOMParameters(
                    m_ApplicationSettings.AutoDiscovery,
                    m_ApplicationSettings.COMPort,
                    eBaudRate);
            }
        }
        /// <summary>
        /// One array index per press; the slider then clamps to 0 .. Length - 1.
        /// </summary>
        double COMBaudRateLeft(double Value)
        {
            return Value - 1;
        }
        double COMBaudRateRight(double Value)
        {
            return Value + 1;
        }
        /// <summary>
        /// Shows the integer value of the BaudRates member at that index; an index outside the
        /// array shows the default rate instead.
        /// </summary>
        string COMBaudRateString(double Value)
        {
            int nBaud = (int)Value;
            string sBaud = string.Empty;

            if (nBaud < 0 || nBaud >= BAUD_RATES_ARRAY.Length)
            {
                sBaud = ((int)GPSReceiverNT.BAUD_RATE_DEFAULT).ToString();
            }
            else
            {
                sBaud = ((int)BAUD_RATES_ARRAY[nBaud]).ToString();
            }

            return sBaud;
        }
        int[] MapSettingsMapDetailInitialize()
        {
            return null;
        }
        void MapSettingsMapDetailApply(int[] Values)
        {
        }
        /// <summary>
        /// 1 for the perspective mode, 0 for anything else.
        /// </summary>
        int[] MapSettingsVisionInitialize()
        {
            int[] Values = new int[1] { 0 };

            if (m_ApplicationSettings.PerspectiveEnabled == Panels.ChartPerspectiveModeNT.Perspective)
            {
                Values[0] = 1;
            }

            return Values;
        }
        /// <summary>
        /// Only value 1 selects perspective; any other value, null or empty gives the traditional
        /// mode. The setting is written and a save flagged only on a change.
        /// </summary>
        void MapSettingsVisionApply(int[] Values)
        {
            Panels.ChartPerspectiveModeNT eChartPerspectiveMode = ZenriTix.OBTATIX.FenteNor.Panels.ChartPerspectiveModeNT.Traditional;

            if (Values != null && Values.Length > 0)
            {
                if (Values[0] == 1)
                {
                    eChartPerspectiveMode = ZenriTix.OBTATIX.FenteNor.Panels.ChartPerspectiveModeNT.Perspective;
                }
            }
            if (m_ApplicationSettings.PerspectiveEnabled != eChartPerspectiveMode)
            {
                m_NeedSaveSettings = true;
                m_ApplicationSettings.PerspectiveEnabled = eChartPerspectiveMode;
            }
        }
        /// <summary>
        /// 1 for TrackUp, 0 for any other rotation mode, which the radio group shows as north up.
        /// </summary>
        int[] MapSettingsMapDirectionInitialize()
        {
            int[] Values = new int[1] { 0 };

            if (m_ApplicationSettings.ChartRotationMode == Panels.ChartRotationModeNT.TrackUp)
            {
                Values[0] = 1;
            }

            return Values;
        }
        /// <summary>
        /// Only 1 gives TrackUp; everything else, including no value, gives NorthUp. Written and
        /// flagged for saving only on a change.
        /// </summary>
        void MapSettingsMapDirectionApply(int[] Values)
        {
            Panels.ChartRotationModeNT eMode = Panels.ChartRotationModeNT.NorthUp;

            if (Values != null && Values.Length > 0)
            {
                if (Values[0] == 1)
                {
                    eMode = ZenriTix.OBTATIX.FenteNor.Panels.ChartRotationModeNT.TrackUp;
                }
            }

            if (m_ApplicationSettings.ChartRotationMode != eMode)
            {
                m_NeedSaveSettings = true;
                m_ApplicationSettings.ChartRotationMode = eMode;
            }
        }
        int[] MapSettingsTurnDetailInitialize()
        {
            return null;
        }
        void MapSettingsTurnDetailApply(int[] Values)
        {
        }
        /// <summary>
        /// 1 when auto zoom is on, matching the On button's value.
        /// </summary>
        int[] MapSettingsAutoZoomInitialize()
        {
            int[] Values = new int[1] { 0 };

            if (m_ApplicationSettings.AutoZoomEnabled)
            {
                Values[0] = 1;
            }

            return Values;
        }
        /// <summary>
        /// Only 1 turns auto zoom on; null or empty input turns it off. Written and flagged only on
        /// a change.
        /// </summary>
        void MapSettingsAutoZoomApply(int[] Values)
        {
            bool bAutoZoomEnabled = false;

            if (Values != null && Values.Length > 0)
            {
                if (Values[0] == 1)
                {
                    bAutoZoomEnabled = true;
                }
            }

            if (m_ApplicationSettings.AutoZoomEnabled != bAutoZoomEnabled)
            {
                m_NeedSaveSettings = true;
                m_ApplicationSettings.AutoZoomEnabled = bAutoZoomEnabled;
            }
        }
        int[] MapSettingsScaleOnMapInitialize()
        {
            return null;
        }
        void MapSettingsScaleOnMapApply(int[] Values)
        {
        }
        int[] MapSettingsLandElevationInitialize()
        {
            return null;
        }
        void MapSettingsLandElevationApply(int[] Values)
        {
        }
        /// <summary>
        /// 1 when the navigation data panel is on, matching the On button's value.
        /// </summary>
        int[] MapSettingsDataBoxInitialize()
        {
            int[] Values = new int[1] { 0 };

            if (m_ApplicationSettings.NavigationDataPanelEnabled)
            {
                Values[0] = 1;
            }

            return Values;
        }
        /// <summary>
        /// Only 1 turns the data panel on; null or empty input turns it off. Written and flagged
        /// only on a change.
        /// </summary>
        void MapSettingsDataBoxApply(int[] Values)
        {
            bool bNavigationDataPanelEnabled = false;

            if (Values != null && Values.Length > 0)
            {
                if (Values[0] == 1)
                {
                    bNavigationDataPanelEnabled = true;
                }
            }

            if (m_ApplicationSettings.NavigationDataPanelEnabled != bNavigationDataPanelEnabled)
            {
                m_NeedSaveSettings = true;
                m_ApplicationSettings.NavigationDataPanelEnabled = bNavigationDataPanelEnabled;
            }
        }
        /// <summary>
        /// Builds a new array on each call, so the check box toggles its own copy and the settings
        /// change only when RoutingAvoidApply runs on OK. The order must match the item keys in
        /// PreparePages.
        /// </summary>
        bool[] RoutingAvoidInitialize()
        {
            bool[] theStatus = new bool[] 
            {
                m_ApplicationSettings.RoutingAvoidTollRoad,
                m_ApplicationSettings.RoutingAvoidUTurn,
                m_ApplicationSettings.RoutingAvoidHighway,
                m_ApplicationSettings.RoutingAvoidWalkway,
                m_ApplicationSettings.RoutingAvoidFerryRoad,
                m_ApplicationSettings.RoutingAvoidBuiltUpAreas,
                m_ApplicationSettings.RoutingAvoidUnpavedRoads
            };

            return theStatus;
        }
        /// <summary>
        /// Compares each of the seven flags with the stored value, keeps the stored one for any
        /// index the array lacks, and flags a save on a difference. AssignRoutingParameters takes
        /// the avoid flags in another order than the array: toll, highway, walkway, U-turn, ferry,
        /// built-up, unpaved. The route preference flags are passed through unchanged.
        /// </summary>
        void RoutingAvoidApply(bool[] Values)
        {
            if (Values == null || Values.Length == 0)
            {
                return;
            }

            bool bTollRoad = m_ApplicationSettings.RoutingAvoidTollRoad;
            bool bUTurn = m_ApplicationSettings.RoutingAvoidUTurn;
            bool bHighway = m_ApplicationSettings.RoutingAvoidHighway;
            bool bWalkway = m_ApplicationSettings.RoutingAvoidWalkway;
            bool bFerryRoad = m_ApplicationSettings.RoutingAvoidFerryRoad;
            bool bBuiltUpArea = m_ApplicationSettings.RoutingAvoidBuiltUpAreas;
            bool bUnpavedRoads = m_ApplicationSettings.RoutingAvoidUnpavedRoads;

            if (Values.Length > 0 && bTollRoad != Values[0])
            {
                bTollRoad = Values[0];
                m_NeedSaveSettings = true;
            }
            if (Values.Length > 1 && bUTurn != Values[1])
            {
                bUTurn = Values[1];
                m_NeedSaveSettings = true;
            }
            if (Values.Length > 2 && bHighway != Values[2])
            {
                bHighway = Values[2];
                m_NeedSaveSettings = true;
            }
            if (Values.Length > 3 && bWalkway != Values[3])
            {
                bWalkway = Values[3];
                m_NeedSaveSettings = true;
            }
            if (Values.Length > 4 && bFerryRoad != Values[4])
            {
                bFerryRoad = Values[4];
                m_NeedSaveSettings = true;
            }
            if (Values.Length > 5 && bBuiltUpArea != Values[5])
            {
                bBuiltUpArea = Values[5];
                m_NeedSaveSettings = true;
            }
            if (Values.Length > 6 && bUnpavedRoads != Values[6])
            {
                bUnpavedRoads = Values[6];
                m_NeedSaveSettings = true;
            }

            // The flag is shared with the other apply handlers of this OK, so a change made by an
            // earlier page also leads to this call, which then writes back the same avoid values.
            if (m_NeedSaveSettings)
            {
                m_ApplicationSettings.AssignRoutingParameters(
                    m_ApplicationSettings.RoutingOffRoad,
                    m_ApplicationSettings.RoutingFastTime,
                    m_ApplicationSettings.RoutingShorterDistance,
                    m_ApplicationSettings.RoutingLeastTurns,
                    bTollRoad,
                    bHighway,
                    bWalkway,
                    bUTurn,
                    bFerryRoad,
                    bBuiltUpArea,
                    bUnpavedRoads);
            }
        }
        /// <summary>
        /// Maps the stored flags to one radio value, testing fastest, then shortest, then fewer
        /// turns; when none of these is set the result is 0, the off-road entry.
        /// </summary>
        int[] RoutingRoutePreferencesInitialize()
        {
            int[] Values = new int[1] { 0 };

            if (m_ApplicationSettings.RoutingFastTime)
            {
                Values[0] = 1;
            }
            else if (m_ApplicationSettings.RoutingShorterDistance)
            {
                Values[0] = 2;
            }
            else if (m_ApplicationSettings.RoutingLeastTurns)
            {
                Values[0] = 3;
            }

            return Values;
        }
        /// <summary>
        /// Makes the chosen preference the only true one of the four. Choosing an entry whose flag
        /// is already true changes nothing; with fastest stored, choosing 2 sets shortest, clears
        /// the other three and flags a save. The avoid flags are passed through unchanged, and as
        /// in RoutingAvoidApply the shared flag can make the setter run with unchanged values.
        /// </summary>
        void RoutingRoutePreferencesApply(int[] Values)
        {
            bool bOnRoad = m_ApplicationSettings.RoutingOffRoad;
            bool bFasterTime = m_ApplicationSettings.RoutingFastTime;
            bool bShorterDistance = m_ApplicationSettings.RoutingShorterDistance;
            bool bFewerTurns = m_ApplicationSettings.RoutingLeastTurns;

            if (Values != null && Values.Length > 0)
            {
                if (Values[0] == 0 && bOnRoad == false)
                {
                    bOnRoad = true;
                    m_NeedSaveSettings = true;
                    bFasterTime = false;
                    bShorterDistance = false;
                    bFewerTurns = false;
                }
                else if (Values[0] == 1 && bFasterTime == false)
                {
                    bFasterTime = true;
                    m_NeedSaveSettings = true;
                    bOnRoad = false;
                    bShorterDistance = false;
                    bFewerTurns = false;
                }
                else if (Values[0] == 2 && bShorterDistance == false)
                {
                    bShorterDistance = true;
                    m_NeedSaveSettings = true;
                    bOnRoad = false;
                    bFasterTime = false;
                    bFewerTurns = false;
                }
                else if (Values[0] == 3 && bFewerTurns == false)
                {
                    bFewerTurns = true;
                    m_NeedSaveSettings = true;
                    bOnRoad = false;
                    bFasterTime = false;
                    bShorterDistance = false;
                }
            }

            if (m_NeedSaveSettings)
            {
                m_ApplicationSettings.AssignRoutingParameters(
                    bOnRoad,
                    bFasterTime,
                    bShorterDistance,
                    bFewerTurns,
                    m_ApplicationSettings.RoutingAvoidTollRoad,
                    m_ApplicationSettings.RoutingAvoidHighway,
                    m_ApplicationSettings.RoutingAvoidWalkway,
                    m_ApplicationSettings.RoutingAvoidUTurn,
                    m_ApplicationSettings.RoutingAvoidFerryRoad,
                    m_ApplicationSettings.RoutingAvoidBuiltUpAreas,
                    m_ApplicationSettings.RoutingAvoidUnpavedRoads);
            }
        }
        /// <summary>
        /// Turns the value waveOutGetVolume fills in into a step from 0 to 5. If the call throws,
        /// the value stays 0 and the step is 0.
        /// </summary>
        double VoiceOptionsVolumeInitialize()
        {
            int nStep = 0;

            uint nVolume = 0;
            try
            {
                ZenriTix.OBTATIX.FenteNor.Sound.SoundWrapperNT.waveOutGetVolume(0, ref nVolume);
            }
            catch { }

            // When the upper 16 bits are zero the lower 16 bits are moved up, so one set of 32-bit
            // thresholds serves both cases: 0x00008000 becomes 0x80000000, which is above
            // 0x77777777 and not above 0xaaaaaaaa, giving step 3.
            if ((nVolume & 0xffff0000) == 0)
            {
                nVolume <<= 16;
            }

            // Each band includes its upper threshold: a value equal to a threshold gets the lower
            // step, and anything above the last threshold gets 5.
            if (nVolume <= 0x22222222)
            {
                nStep = 0;
            }
            else if (nVolume <= 0x44444444)
            {
                nStep = 1;
            }
            else if (nVolume <= 0x77777777)
            {
                nStep = 2;
            }
            else if (nVolume <= 0xaaaaaaaa)
            {
                nStep = 3;
            }
            else if (nVolume <= 0xdddddddd)
            {
                nStep = 4;
            }
            else
            {
                nStep = 5;
            }

            return nStep;
        }
        /// <summary>
        /// Nothing to do on OK: the arrow delegates below already wrote the volume.
        /// </summary>
        void VoiceOptionsVolumeApply(double Value)
        {
        }
        /// <summary>
        /// Drops the fraction of Value, writes the new step to SoundVolume at once and returns it
        /// for the slider.
        /// </summary>
        double VoiceOptionsVolumeLeft(double Value)
        {
            int nValue = (int)Value - 1;

            m_ApplicationSettings.SoundVolume = nValue;

            return nValue;
        }
        /// <summary>
        /// Same as the left delegate, one step up.
        /// </summary>
        double VoiceOptionsVolumeRight(double Value)
        {
            int nValue = (int)Value + 1;

            m_ApplicationSettings.SoundVolume = nValue;

            return nValue;
        }
        /// <summary>
        /// Shows the step as a percentage of the 0..5 range: step 3 gives "60 %", step 5 "100 %";
        /// step 0 shows the localized low text instead of "0 %".
        /// </summary>
        string VoiceOptionsVolumeString(double Value)
        {
            int nVoice = (int)(100 * Value / (MAX_VOLUME - MIN_VOLUME));

            string sVoice = string.Empty;

            if (nVoice == 0)
            {
                sVoice = ZenriTix.OBTATIX.FenteNor.Localization.LocalizerNT.Localize("SETTINGS_VOICE_OPTIONS_VOLUME_LOW");
            }
            else
            {
                sVoice = nVoice.ToString() + " %";
            }

            return sVoice;
        }
        /// <summary>
        /// 0 for simplified, 1 for detailed; any other mode returns 2, which matches no button, so
        /// none is selected.
        /// </summary>
        int[] VoiceOptionsVoicePromptInitialize()
        {
            int[] Values = new int[1] { 2 };

            if (m_ApplicationSettings.VoiceEnabled == ZenriTix.OBTATIX.FenteNor.Sound.VoiceSettingsNT.Simplified)
            {
                Values[0] = 0;
            }
            else if (m_ApplicationSettings.VoiceEnabled == ZenriTix.OBTATIX.FenteNor.Sound.VoiceSettingsNT.Detailed)
            {
                Values[0] = 1;
            }

            return Values;
        }
        /// <summary>
        /// Values 0 and 1 pick simplified or detailed; anything else keeps the stored mode. Written
        /// and flagged only on a change.
        /// </summary>
        void VoiceOptionsVoicePromptApply(int[] Values)
        {
            ZenriTix.OBTATIX.FenteNor.Sound.VoiceSettingsNT eMode = m_ApplicationSettings.VoiceEnabled;

            if (Values != null && Values.Length > 0)
            {
                if (Values[0] == 0)
                {
                    eMode = ZenriTix.OBTATIX.FenteNor.Sound.VoiceSettingsNT.Simplified;
                }
                else if (Values[0] == 1)
                {
                    eMode = ZenriTix.OBTATIX.FenteNor.Sound.VoiceSettingsNT.Detailed;
                }
            }

            if (eMode != m_ApplicationSettings.VoiceEnabled)
            {
                m_NeedSaveSettings = true;
                m_ApplicationSettings.VoiceEnabled = eMode;
            }
        }
        /// <summary>
        /// 1 when simulation is on, the value of the On button.
        /// </summary>
        int[] SimulationInitialize()
        {
            int[] Values = new int[1] { 0 };

            if (m_ApplicationSettings.SimulationEnabled)
            {
                Values[0] = 1;
            }

            return Values;
        }
        /// <summary>
        /// Only 1 turns simulation on. The setter runs on every OK, keeping speed and slow-down,
        /// whether or not the mode changed.
        /// </summary>
        void SimulationApply(int[] Values)
        {
            bool bSimulationModeEnabled = false;

            if (Values != null && Values.Length > 0)
            {
                if (Values[0] == 1)
                {
                    bSimulationModeEnabled = true;
                }
            }

            m_ApplicationSettings.AssignSimulationParamaters(
                bSimulationModeEnabled,
                m_ApplicationSettings.SimulationSpeedOnRoute,
                m_ApplicationSettings.SimulationSlowDownOnTurns);
        }
        /// <summary>
        /// Starts the slider at the stored speed, in km/h.
        /// </summary>
        double SimulationSpeedInitialize()
        {
            return m_ApplicationSettings.SimulationSpeedOnRoute;
        }
        /// <summary>
        /// Flags a save when the truncated speed differs, then writes it on every OK with the mode
        /// and slow-down kept.
        /// </summary>
        void SimulationSpeedApply(double Value)
        {
            if ((int)Value != m_ApplicationSettings.SimulationSpeedOnRoute)
            {
                m_NeedSaveSettings = true;
            }

            m_ApplicationSettings.AssignSimulationParamaters(
                m_ApplicationSettings.SimulationEnabled,
                (int)Value,
                m_ApplicationSettings.SimulationSlowDownOnTurns);
        }
        /// <summary>
        /// Steps by one unit of the user's speed format converted to km/h, so each press is one
        /// unit of the displayed speed.
        /// </summary>
        double SimulationSpeedLeft(double Value)
        {
            return Value - UnitFormatsNT.ConvertSpeedInKmH(1, m_ApplicationSettings.UnitFormats.SpeedFormat);
        }
        double SimulationSpeedRight(double Value)
        {
            return Value + UnitFormatsNT.ConvertSpeedInKmH(1, m_ApplicationSettings.UnitFormats.SpeedFormat);
        }
        /// <summary>
        /// Converts the stored km/h value to the user's unit, drops the fraction and appends the
        /// unit name.
        /// </summary>
        string SimulationSpeedString(double Value)
        {
            int nValue = (int)UnitFormatsNT.ConvertSpeed(Value, m_ApplicationSettings.UnitFormats.SpeedFormat);
            string sValue =
                nValue.ToString() + " " + UnitFormatsNT.SpeedUnitName(m_ApplicationSettings.UnitFormats.SpeedFormat);

            return sValue;
        }
        int[] DemoInitialize()
        {
            int[] Values = new int[1] { 0 };

            if (m_ApplicationSettings.DemoEnabled)
            {
                Values[0] = 1;
            }

            return Values;
        }
        void DemoApply(int[] Values)
        {
            bool bDemoModeEnabled = false;

            if (Values != null && Values.Length > 0)
            {
                if (Values[0] == 1)
                {
                    bDemoModeEnabled = true;
                }
            }

            m_ApplicationSettings.AssignDemoParamaters(bDemoModeEnabled);
        }
        /// <summary>
        /// A disabled safety camera alarm starts the slider at 0, which the text shows as off;
        /// otherwise it starts at the stored distance.
        /// </summary>
        double SafetyCamerasAlarmInitialize()
        {
            if (false == m_ApplicationSettings.SafetyCamerasTracked)
            {
                return 0;
            }

            return m_ApplicationSettings.SafetyCamerasDistance;
        }
        /// <summary>
        /// Distances below 100 are stored as 0 and disable tracking; 100 or more enable it at that
        /// distance. For example 60 stores 0 untracked and 300 stores 300 tracked. The setter runs
        /// on every OK with the shown flag kept; only a change flags a save.
        /// </summary>
        void SafetyCamerasAlarmApply(double Value)
        {
            int nValue = (int)Value;
            if (nValue < 100)
            {
                nValue = 0;
            }

            if ((nValue >= 100) != m_ApplicationSettings.SafetyCamerasTracked || nValue != m_ApplicationSettings.SafetyCamerasDistance)
            {
                m_NeedSaveSettings = true;
            }


            m_ApplicationSettings.AssignSafetyCamerasParamaters(
                m_ApplicationSettings.SafetyCamerasShown,
                nValue >= 100,
                nValue);
        }
        /// <summary>
        /// The step is 0.1 of the user's distance unit, in meters. Dropping below 100 goes straight
        /// to 0: with a step of 100, 150 becomes 50 and so 0.
        /// </summary>
        double SafetyCamerasAlarmLeft(double Value)
        {
            double metersStep = UnitFormatsNT.ConvertDistanceIntoMeters(0.1, m_ApplicationSettings.UnitFormats.DistanceFormat);

            double nValue = Value - metersStep;
            if (nValue < 100)
            {
                nValue = 0;
            }
            return nValue;
        }
        /// <summary>
        /// A result below 100, as from 0, becomes 100, so the first press from off gives the
        /// smallest active distance.
        /// </summary>
        double SafetyCamerasAlarmRight(double Value)
        {
            double metersStep = UnitFormatsNT.ConvertDistanceIntoMeters(0.1, m_ApplicationSettings.UnitFormats.DistanceFormat);

            double nValue = Value + metersStep;
            if (nValue < 100)
            {
                nValue = 100;
            }

            return nValue;
        }
        /// <summary>
        /// Below 100 shows the localized Off text; otherwise the distance formatted in the user's
        /// unit.
        /// </summary>
        string SafetyCamerasAlarmString(double Value)
        {
            if (Value < 100)
            {
                return ZenriTix.OBTATIX.FenteNor.Localization.LocalizerNT.Localize("SETTINGS_MAP_SETTINGS_TURN_DETAIL_OFF");
            }

            string sValue = UnitFormatsNT.MakeDistancePresentattion(Value, m_ApplicationSettings.UnitFormats.DistanceFormat);

            return sValue;
        }

        /// <summary>
        /// 1 when marks are tracked, the value of the On button.
        /// </summary>
        int[] ContactAlarmInitialize()
        {
            int[] Values = new int[1] { 0 };

            if (m_ApplicationSettings.MarksTracked)
            {
                Values[0] = 1;
            }

            return Values;
        }
        /// <summary>
        /// Only 1 turns tracking on; written on every OK with marks distance, no-fix alarm and
        /// speed alarm kept.
        /// </summary>
        void ContactAlarmApply(int[] Values)
        {
            bool bTracked = false;

            if (Values != null && Values.Length > 0)
            {
                if (Values[0] == 1)
                {
                    bTracked = true;
                }
            }

            m_ApplicationSettings.AssignAlarmsParameters(
                bTracked,
                m_ApplicationSettings.MarksDistance,
                m_ApplicationSettings.NoGPSFixAlarmEnabled,
                m_ApplicationSettings.SpeedAlarmEnabled,
                m_ApplicationSettings.SpeedAlarmLimit);
        }

        /// <summary>
        /// A disabled speed alarm starts at 0, shown as off; otherwise at the stored limit in km/h.
        /// </summary>
        double SpeedAlarmInitialize()
        {
            if (false == m_ApplicationSettings.SpeedAlarmEnabled)
            {
                return 0;
            }

            return m_ApplicationSettings.SpeedAlarmLimit;
        }
        /// <summary>
        /// Limits below 10 are stored as 0 with the alarm off; 10 or more turn it on. For example 8
        /// stores 0 off and 60 stores 60 on. The setter runs on every OK; only a change flags a
        /// save.
        /// </summary>
        void SpeedAlarmApply(double Value)
        {
            int limit_kmh = (int)Value;
            if (limit_kmh < 10)
            {
                limit_kmh = 0;
            }

            if ((limit_kmh >= 10) != m_ApplicationSettings.SpeedAlarmEnabled || limit_kmh != m_ApplicationSettings.SpeedAlarmLimit)
            {
                m_NeedSaveSettings = true;
            }

            m_ApplicationSettings.AssignAlarmsParameters(
                m_ApplicationSettings.MarksTracked,
                m_ApplicationSettings.MarksDistance,
                m_ApplicationSettings.NoGPSFixAlarmEnabled,
                limit_kmh >= 10,
                limit_kmh);
        }
        /// <summary>
        /// Steps one unit of the user's speed format, in km/h; dropping below 10 goes straight to
        /// 0.
        /// </summary>
        double SpeedAlarmLeft(double Value)
        {
            double kmhStep = UnitFormatsNT.ConvertSpeedInKmH(1, m_ApplicationSettings.UnitFormats.SpeedFormat);

            double nValue = Value - kmhStep;
            if (nValue < 10)
            {
                nValue = 0;
            }

            return nValue;
        }
        /// <summary>
        /// A result below 10, as from 0, becomes 10, the lowest active limit.
        /// </summary>
        double SpeedAlarmRight(double Value)
        {
            double kmhStep = UnitFormatsNT.ConvertSpeedInKmH(1, m_ApplicationSettings.UnitFormats.SpeedFormat);

            double nValue = Value + kmhStep;
            if (nValue < 10)
            {
                nValue = 10;
            }

            return nValue;
        }
        /// <summary>
        /// Below 10 shows the localized Off text; otherwise the limit converted to the user's unit,
        /// truncated, with the unit name.
        /// </summary>
        string SpeedAlarmString(double Value)
        {
            string sValue = string.Empty;

            if (Value < 10)
            {
                sValue = ZenriTix.OBTATIX.FenteNor.Localization.LocalizerNT.Localize("SETTINGS_MAP_SETTINGS_TURN_DETAIL_OFF");
            }
            else
            {
                sValue =
                    ((int)(UnitFormatsNT.ConvertSpeed(Value, m_ApplicationSettings.UnitFormats.SpeedFormat))).ToString() + " " +
                    UnitFormatsNT.SpeedUnitName(m_ApplicationSettings.UnitFormats.SpeedFormat);
            }

            return sValue;
        }
        /// <summary>
        /// Runs on the button click, not on OK: clears the recently used list and saves user data
        /// at once, so the pending-save flag is cleared since that save has just run.
        /// </summary>
        void ClearRecently()
        {
            m_ApplicationSettings.ClearLastUsed();
            m_NeedSaveSettings = false;

            ZenriTix.OBTATIX.FenteNor.Storage.StorageNT.Instance.SaveUserData();
        }
        /// <summary>
        /// Runs on the click: restores the default options and saves at once; the flag is cleared
        /// for the same reason.
        /// </summary>
        void ResetDefaultOptions()
        {
            m_ApplicationSettings.ResetToDefaultOptions();
            m_NeedSaveSettings = false;

            ZenriTix.OBTATIX.FenteNor.Storage.StorageNT.Instance.SaveUserData();
        }
        /// <summary>
        /// Reads the backlight level through NTWrapper. The SPIRIT path reports 0 when step_adj is
        /// 0; other versions read a single value.
        /// </summary>
        double DisplayOptionsBrightnessInitialize()
        {
            int nValue = 0;
            if ((int)ConstantsNT.SWVersion == (int)NavigatorSoftwareVersionNT.SPIRIT)
            {
                int Mode = 0;
                int step_adj = 0;
                ZenriTix.OBTATIX.FenteNor.MapLibrary.NTWrapper.NT_GetBackLightValue(ref Mode, ref nValue, ref step_adj);
                if (step_adj == 0)
                {
                    nValue = 0;
                }
            }
            else
            {
                nValue = ZenriTix.OBTATIX.FenteNor.MapLibrary.NTWrapper.NT_UGetBacklightValues();
            }
            return nValue;
        }
        /// <summary>
        /// Nothing to do on OK: the arrow delegates write Brightness at once.
        /// </summary>
        void DisplayOptionsBrightnessApply(double Value)
        {
        }
        /// <summary>
        /// Writes the new level to Brightness on each press and returns it for the slider, which
        /// clamps it to 0 .. 10.
        /// </summary>
        double DisplayOptionsBrightnessLeft(double Value)
        {
            int nValue = (int)Value - 1;

            m_ApplicationSettings.Brightness = nValue;

            return nValue;
        }
        /// <summary>
        /// Same as the left delegate, one level up.
        /// </summary>
        double DisplayOptionsBrightnessRight(double Value)
        {
            int nValue = (int)Value + 1;

            m_ApplicationSettings.Brightness = nValue;

            return nValue;
        }
        /// <summary>
        /// Shows the level as a plain number.
        /// </summary>
        string DisplayOptionsBrightnessString(double Value)
        {
            return Value.ToString();
        }
        /// <summary>
        /// 1 for the night palette, 0 for any other palette; the -1 start is replaced in both
        /// branches.
        /// </summary>
        int[] DisplayOptionsVisionInitialize()
        {
            int[] Values = new int[1] { -1 };

            if (m_ApplicationSettings.PaletteMode == ZenriTix.OBTATIX.FenteNor.MapLibrary.NTWrapper.PaletteMode.NIGHT_PALETTE_MODE)
            {
                Values[0] = 1;
            }
            else
            {
                Values[0] = 0;
            }

            return Values;
        }
        /// <summary>
        /// 0 selects the default palette and 1 the night palette; other values keep the stored one.
        /// Written and flagged only on a change.
        /// </summary>
        void DisplayOptionsVisionApply(int[] Values)
        {
            ZenriTix.OBTATIX.FenteNor.MapLibrary.NTWrapper.PaletteMode ePaletteMode = m_ApplicationSettings.PaletteMode;

            if (Values != null && Values.Length > 0)
            {
                if (Values[0] == 0)
                {
                    ePaletteMode = ZenriTix.OBTATIX.FenteNor.MapLibrary.NTWrapper.PaletteMode.DEFAULT_PALETTE_MODE;
                }
                else if (Values[0] == 1)
                {
                    ePaletteMode = ZenriTix.OBTATIX.FenteNor.MapLibrary.NTWrapper.PaletteMode.NIGHT_PALETTE_MODE;
                }
            }

            if (ePaletteMode != m_ApplicationSettings.PaletteMode)
            {
                m_NeedSaveSettings = true;
                m_ApplicationSettings.PaletteMode = ePaletteMode;
            }
        }
        /// <summary>
        /// Runs on the click: starts touch calibration, then repaints.
        /// </summary>
        void DisplayScreenCalibration()
        {
            ZenriTix.OBTATIX.FenteNor.WindowsCE.OSWrapperNT.TouchCalibrate();

            m_IRealApplication.OnInvalidate();
        }

        #region SettingElementNT
        /// <summary>
        /// Base of every setting element: a title label on a shared background in the top row of
        /// the element rectangle. Subclasses add controls in the rows below, read their value in
        /// the constructor or StartUsing, and pass it to an apply delegate in Apply; the base
        /// StartUsing and Apply do nothing.
        /// </summary>
        public class SettingElementNT : IDisposable
        {
            /// <summary>
            /// One background bitmap for all elements, loaded once by the static constructor; its
            /// size sets the title label's width and height.
            /// </summary>
            static amBitmap m_LabelBackground = null;

            string m_LabelLoc = string.Empty;
            LabelNT m_Label = null;

            static SettingElementNT()
            {
                m_LabelBackground = null;

                m_LabelBackground =
                    new amBitmap(ImageResourceNT.IDR_PNG_TT_BG);
            }
            protected Rectangle m_Rectangle;
            protected PanelBaseNT m_ParentPanel = null;
            protected IRealApplicationNT m_IRealApplication = null;

            /// <summary>
            /// Keeps the title key and rectangle; the label's text and final position are set in
            /// CalculateChildLayout, so the localized text is refreshed on each layout.
            /// </summary>
            public SettingElementNT(
                IRealApplicationNT IRealApplication,
                PanelBaseNT ParentPanel,
                string LabelLoc,
                Rectangle InputRectangle)
            {
                m_Label = new LabelNT(new Rectangle(
                    InputRectangle.X + COMMON_SETTINGS_TEXT_SX,
                    InputRectangle.Y,
                    (int)m_LabelBackground.Width - COMMON_SETTINGS_TEXT_SX,
                    (int)m_LabelBackground.Height),
                    FontNT.SettingsElementTitleFont,
                    string.Empty);
                m_LabelLoc = LabelLoc;
                m_ParentPanel = ParentPanel;
                m_Rectangle = InputRectangle;
                m_IRealApplication = IRealApplication;
            }
            public Rectangle Rectangle
            {
                get { return m_Rectangle; }
                set { m_Rectangle = value; }
            }
            public virtual void Dispose()
            {
                if (m_Label != null)
                {
                    m_Label.Dispose();
                    m_Label = null;
                }
            }
            public virtual void StartUsing()
            {
            }
            /// <summary>
            /// Centers the title in the first row: Y plus half of ELEM1_SY minus the background
            /// height. With ELEM1_SY 40 and a background 30 high the label sits at Y + 5.
            /// </summary>
            public virtual void CalculateChildLayout()
            {
                m_Label.Text = Localization.LocalizerNT.Localize(m_LabelLoc);
                m_Label.Rectangle = new Rectangle(
                    Rectangle.X + COMMON_SETTINGS_TEXT_SX,
                    Rectangle.Y + ((COMMON_SETTINGS_ELEM1_SY - m_LabelBackground.Height) / 2),
                    (int)m_LabelBackground.Width - COMMON_SETTINGS_TEXT_SX,
                    (int)m_LabelBackground.Height);
                m_Label.ForegroundColor = COMMON_SETTINGS_TEXT_COLOR;
            }
            /// <summary>
            /// The background goes at the element's left edge and the label's Y, so it lines up
            /// with the title; the graphics object is created and released within each draw.
            /// </summary>
            public virtual void Draw(BitmapNT SurfaceBitmap, Rectangle ScreenRectangle)
            {
                LocalOpenNETCF.Drawing.GraphicsEx g = SurfaceBitmap.CreateGraphics();
                AlgorithmsNT.DrawImage(
                    g,
                    m_LabelBackground.Bitmap,
                    new Point(m_Rectangle.Location.X, m_Label.Y),
                    Color.Empty);
                SurfaceBitmap.ReleaseGraphics(g);
                m_Label.Draw(SurfaceBitmap, ScreenRectangle);
            }
            public virtual void DrawPressed(BitmapNT SurfaceBitmap, Rectangle ScreenRectangle, Point Location)
            {
                m_Label.DrawPressed(SurfaceBitmap, ScreenRectangle, Location);
            }
            /// <summary>
            /// The title does not react to clicks; subclasses return this when none of their
            /// controls took the point.
            /// </summary>
            public virtual bool MouseClick(Point Location, bool LongClick)
            {
                return false;
            }
            public virtual void Apply()
            {
            }
        }
        #endregion
        #region SettingRadiobuttonNT
        /// <summary>
        /// Radio group: one value in m_Value, one button and label per item, and Selected on each
        /// button whose item value equals m_Value. Apply sends that value as a one-entry array.
        /// </summary>
        private class SettingRadiobuttonNT : SettingElementNT
        {
            OnRadiobuttonApplyHandlerNT m_OnSettingApplyHandler = null;

            bool m_IsEnabled = true;

            int m_Value = -1;

            string[] m_ItemArray = null;
            int[] m_ItemValueArray = null;
            ButtonNT[] m_ButtonArray = null;
            LabelNT[] m_LabelArray = null;

            static amBitmap m_ReleasedItemBitmap = null;
            static amBitmap m_PressedItemBitmap = null;
            static amBitmap m_DisabledItemBitmap = null;

            static SettingRadiobuttonNT()
            {
                m_ReleasedItemBitmap = null;
                m_PressedItemBitmap = null;
                m_DisabledItemBitmap = null;

                m_ReleasedItemBitmap = new amBitmap(ImageResourceNT.IDR_PNG_RADIO_1);
                m_PressedItemBitmap = new amBitmap(ImageResourceNT.IDR_PNG_RADIO_3);
                m_DisabledItemBitmap = new amBitmap(ImageResourceNT.IDR_PNG_RADIO_4);
            }
            /// <summary>
            /// Reads the starting value through the initialize delegate; a null or empty result
            /// disables every button and grays the labels. Item labels get half the element width
            /// minus button and gap, since items may sit in two columns.
            /// </summary>
            public SettingRadiobuttonNT(
                IRealApplicationNT IRealApplication,
                PanelBaseNT ParentPanel,
                string LabelLoc,
                Rectangle InputRectangle,
                string[] ItemArray,
                int[] ItemValueArray,
                int Value,
                OnRadiobuttonInitializeHandlerNT OnRadiobuttonInitializeHandler,
                OnRadiobuttonApplyHandlerNT OnRadiobuttonApplyHandler)
                : base(IRealApplication, ParentPanel, LabelLoc, InputRectangle)
            {
                m_ItemArray = ItemArray;
                m_ItemValueArray = ItemValueArray;
                m_Value = Value;
                m_OnSettingApplyHandler = OnRadiobuttonApplyHandler;

                if (null != OnRadiobuttonApplyHandler)
                {
                    int[] ValueArray = OnRadiobuttonInitializeHandler();

                    if (null != ValueArray && ValueArray.Length > 0)
                    {
                        m_Value = ValueArray[0];
                    }
                    else
                    {
                        m_IsEnabled = false;
                    }
                }

                if (m_ItemArray != null && m_ItemValueArray != null)
                {
                    // Keys or values beyond the shorter of the two arrays are left out.
                    int nItemCount = Math.Min(m_ItemArray.Length, m_ItemValueArray.Length);

                    m_ButtonArray = new ButtonNT[nItemCount];
                    m_LabelArray = new LabelNT[nItemCount];
                    for (int i = 0; i < nItemCount; i++)
                    {
                        m_ButtonArray[i] = new ButtonNT(
                            m_ParentPanel,
                            m_ReleasedItemBitmap,
                            m_PressedItemBitmap,
                            m_DisabledItemBitmap,
                            true);
                        m_ButtonArray[i].OnClickedEvent += new OnClickedHandlerNT(ItemButton_OnClicked);
                        m_ButtonArray[i].Visible = true;
                        m_LabelArray[i] = new LabelNT(new Rectangle(
                            0,
                            0,
                            m_Rectangle.Width / 2 - m_ButtonArray[i].Width - COMMON_SETTINGS_TEXT_SX,
                            m_ButtonArray[i].Height),
                            FontNT.SettingsElementFont,
                            string.Empty);

                        if (false == m_IsEnabled)
                        {
                            m_ButtonArray[i].Enable = false;
                        }
                    }
                }
            }
            public override void Dispose()
            {
                base.Dispose();

                if (m_ButtonArray != null)
                {
                    for (int i = 0; i < m_ButtonArray.Length; i++)
                    {
                        if (m_ButtonArray[i] != null)
                        {
                            m_ButtonArray[i].OnClickedEvent -= new OnClickedHandlerNT(ItemButton_OnClicked);
                            m_ButtonArray[i].Dispose();
                            m_ButtonArray[i] = null;
                        }
                        if (m_LabelArray[i] != null)
                        {
                            m_LabelArray[i].Dispose();
                            m_LabelArray[i] = null;
                        }
                    }
                }
            }
            /// <summary>
            /// Places items one row each below the title; an item that would overflow the element
            /// height goes to a second column at half width, starting level with the first item.
            /// </summary>
            public override void CalculateChildLayout()
            {
                base.CalculateChildLayout();

                if (m_ButtonArray != null)
                {
                    for (int i = 0; i < m_ButtonArray.Length; i++)
                    {
                        int nX = 0;
                        int nY = 0;

                        // Worked case with ELEM1_SY 30, gap 10 and height 100: item 0 needs 2*30 +
                        // 10 = 70, fits, and goes left at Y + 40; item 1 needs 3*30 + 2*10 = 110,
                        // too tall, so nJ = (100 + 10) / 40 - 1 = 1 and it goes right at Y + 40,
                        // beside item 0; item 2 goes right at Y + 80.
                        if ((i + 2) * COMMON_SETTINGS_ELEM1_SY +
                            (i + 1) * COMMON_SETTINGS_BETWEEN_ELEM_SY > m_Rectangle.Height)
                        {
                            nX = m_Rectangle.X + m_Rectangle.Width / 2;
                            int nJ = (m_Rectangle.Height + COMMON_SETTINGS_BETWEEN_ELEM_SY) /
                                (COMMON_SETTINGS_ELEM1_SY + COMMON_SETTINGS_BETWEEN_ELEM_SY) - 1;
                            nY = m_Rectangle.Y + (i - nJ + 1) *
                                (COMMON_SETTINGS_ELEM1_SY + COMMON_SETTINGS_BETWEEN_ELEM_SY);
                        }
                        else
                        {
                            nX = m_Rectangle.X;
                            nY = m_Rectangle.Y + (i + 1) *
                                (COMMON_SETTINGS_ELEM1_SY + COMMON_SETTINGS_BETWEEN_ELEM_SY);
                        }

                        m_ButtonArray[i].RelativeLocation = new Point(nX, nY);
                        m_LabelArray[i].Location = new Point(
                            m_ButtonArray[i].RelativeLocation.X + m_ButtonArray[i].Width + COMMON_SETTINGS_TEXT_SX,
                            m_ButtonArray[i].RelativeLocation.Y);
                        m_LabelArray[i].Text = Localization.LocalizerNT.Localize(m_ItemArray[i]);

                        // A value matching no item, such as 2 from the units initializer, leaves
                        // every button unselected.
                        if (m_Value == m_ItemValueArray[i])
                        {
                            m_ButtonArray[i].Selected = true;
                        }
                        else
                        {
                            m_ButtonArray[i].Selected = false;
                        }

                        if (m_IsEnabled)
                        {
                            m_LabelArray[i].ForegroundColor = COMMON_SETTINGS_TEXT_COLOR;
                        }
                        else
                        {
                            m_LabelArray[i].ForegroundColor = COMMON_SETTINGS_DISABLED_TEXT_COLOR;
                        }
                    }
                }
            }

            public override void Draw(BitmapNT SurfaceBitmap, Rectangle ScreenRectangle)
            {
                base.Draw(SurfaceBitmap, ScreenRectangle);

                if (m_ButtonArray != null)
                {
                    for (int i = 0; i < m_ButtonArray.Length; i++)
                    {
                        m_ButtonArray[i].Draw(SurfaceBitmap, ScreenRectangle);
                        m_LabelArray[i].Draw(SurfaceBitmap, ScreenRectangle);
                    }
                }
            }
            public override void DrawPressed(BitmapNT SurfaceBitmap, Rectangle ScreenRectangle, Point Location)
            {
                base.DrawPressed(SurfaceBitmap, ScreenRectangle, Location);
            }
            /// <summary>
            /// Buttons and labels are tested in item order; the first one that takes the point
            /// wins.
            /// </summary>
            public override bool MouseClick(Point Location, bool LongClick)
            {
                if (m_ButtonArray != null)
                {
                    for (int i = 0; i < m_ButtonArray.Length; i++)
                    {
                        if (m_ButtonArray[i].MouseClick(Location, LongClick))
                        {
                            return true;
                        }
                        if (m_LabelArray[i].MouseClick(Location, LongClick))
                        {
                            return true;
                        }
                    }
                }

                return base.MouseClick(Location, LongClick);
            }
            public override void Apply()
            {
                if (m_OnSettingApplyHandler != null)
                {
                    m_OnSettingApplyHandler(new int[] { m_Value });
                }
            }
            /// <summary>
            /// Stores the value of the button under the click point, then relayouts so the Selected
            /// states follow, and repaints.
            /// </summary>
            void ItemButton_OnClicked(object Sender, Point Location, bool LongClick)
            {
                if (m_ButtonArray == null)
                {
                    return;
                }

                for (int i = 0; i < m_ButtonArray.Length; i++)
                {
                    if (m_ButtonArray[i].IntersectsWith(Location))
                    {
                        m_Value = m_ItemValueArray[i];
                    }
                }
                CalculateChildLayout();
                m_IRealApplication.OnInvalidate();
            }
        }
        #endregion
        #region SettingCheckboxNT
        /// <summary>
        /// Check box group: one flag per item in m_ItemValueArray, which is the array the
        /// initialize delegate returned; taps toggle entries in it and Apply passes the whole
        /// array.
        /// </summary>
        private class SettingCheckboxNT : SettingElementNT
        {
            OnCheckboxApplyHandlerNT m_OnCheckboxApplyHandler = null;

            bool m_IsEnabled = true;

            string[] m_ItemArray = null;
            bool[] m_ItemValueArray = null;
            ButtonNT[] m_ButtonArray = null;
            LabelNT[] m_LabelArray = null;

            static amBitmap m_ReleasedItemBitmap = null;
            static amBitmap m_PressedItemBitmap = null;
            static amBitmap m_DisabledItemBitmap = null;

            static SettingCheckboxNT()
            {
                m_ReleasedItemBitmap = null;
                m_PressedItemBitmap = null;
                m_DisabledItemBitmap = null;

                m_ReleasedItemBitmap = new amBitmap(ImageResourceNT.IDR_PNG_CK_BOX_1);
                m_PressedItemBitmap = new amBitmap(ImageResourceNT.IDR_PNG_CK_BOX_3);
                m_DisabledItemBitmap = new amBitmap(ImageResourceNT.IDR_PNG_CK_BOX_4);
            }
            /// <summary>
            /// A null or empty result from the initializer disables every box and grays the labels.
            /// </summary>
            public SettingCheckboxNT(
                IRealApplicationNT IRealApplication,
                PanelBaseNT ParentPanel,
                string LabelLoc,
                Rectangle InputRectangle,
                string[] ItemArray,
                OnCheckboxInitializeHandlerNT OnCheckboxInitializeHandler,
                OnCheckboxApplyHandlerNT OnCheckboxApplyHandler)
                : base(IRealApplication, ParentPanel, LabelLoc, InputRectangle)
            {
                m_ItemArray = ItemArray;
                m_OnCheckboxApplyHandler = OnCheckboxApplyHandler;

                if (null != OnCheckboxInitializeHandler)
                {
                    bool[] ValueArray = OnCheckboxInitializeHandler();

                    if (null != ValueArray && ValueArray.Length > 0)
                    {
                        m_ItemValueArray = ValueArray;
                    }
                    else
                    {
                        m_IsEnabled = false;
                    }
                }

                if (m_ItemArray != null)
                {
                    int nItemCount = m_ItemArray.Length;

                    m_ButtonArray = new ButtonNT[nItemCount];
                    m_LabelArray = new LabelNT[nItemCount];
                    for (int i = 0; i < nItemCount; i++)
                    {
                        m_ButtonArray[i] = new ButtonNT(m_ParentPanel, m_ReleasedItemBitmap, m_PressedItemBitmap, m_DisabledItemBitmap, true);
                        m_ButtonArray[i].OnClickedEvent += new OnClickedHandlerNT(ItemButton_OnClicked);
                        m_ButtonArray[i].Visible = true;
                        m_LabelArray[i] = new LabelNT(new Rectangle(0, 0, m_Rectangle.Width / 2 - m_ButtonArray[i].Width - COMMON_SETTINGS_TEXT_SX, m_ButtonArray[i].Height), FontNT.SettingsElementFont, string.Empty);

                        if (false == m_IsEnabled)
                        {
                            m_ButtonArray[i].Enable = false;
                        }
                    }
                }
            }
            public override void Dispose()
            {
                base.Dispose();

                if (m_ButtonArray != null)
                {
                    for (int i = 0; i < m_ButtonArray.Length; i++)
                    {
                        if (m_ButtonArray[i] != null)
                        {
                            m_ButtonArray[i].OnClickedEvent -= new OnClickedHandlerNT(ItemButton_OnClicked);
                            m_ButtonArray[i].Dispose();
                            m_ButtonArray[i] = null;
                        }
                        if (m_LabelArray[i] != null)
                        {
                            m_LabelArray[i].Dispose();
                            m_LabelArray[i] = null;
                        }
                    }
                }
            }
            public override void CalculateChildLayout()
            {
                base.CalculateChildLayout();

                if (m_ButtonArray != null)
                {
                    for (int i = 0; i < m_ButtonArray.Length; i++)
                    {
                        int nX = 0;
                        int nY = 0;

                        if ((i + 2) * COMMON_SETTINGS_ELEM1_SY +
                            (i + 1) * COMMON_SETTINGS_BETWEEN_ELEM_SY > m_Rectangle.Height)
                        {
                            nX = m_Rectangle.X + m_Rectangle.Width / 2;
                            int nJ = (m_Rectangle.Height + COMMON_SETTINGS_BETWEEN_ELEM_SY) /
                                (COMMON_SETTINGS_ELEM1_SY + COMMON_SETTINGS_BETWEEN_ELEM_SY) - 1;
                            nY = m_Rectangle.Y + (i - nJ + 1) *
                                (COMMON_SETTINGS_ELEM1_SY + COMMON_SETTINGS_BETWEEN_ELEM_SY);
                        }
                        else
                        {
                            nX = m_Rectangle.X;
                            nY = m_Rectangle.Y + (i + 1) *
                                (COMMON_SETTINGS_ELEM1_SY + COMMON_SETTINGS_BETWEEN_ELEM_SY);
                        }

                        m_ButtonArray[i].RelativeLocation = new Point(nX, nY);
                        m_LabelArray[i].Location = new Point(
                            m_ButtonArray[i].RelativeLocation.X + m_ButtonArray[i].Width + COMMON_SETTINGS_TEXT_SX,
                            m_ButtonArray[i].RelativeLocation.Y);
                        m_LabelArray[i].Text = Localization.LocalizerNT.Localize(m_ItemArray[i]);

                        // An item with no flag in the array is disabled rather than shown as
                        // checked or unchecked.
                        if(i >= m_ItemValueArray.Length)
                        {
                            m_ButtonArray[i].Enable = false;
                        }
                        else if (m_ItemValueArray[i] == true)
                        {
                            m_ButtonArray[i].Selected = true;
                        }
                        else
                        {
                            m_ButtonArray[i].Selected = false;
                        }

                        if (m_IsEnabled)
                        {
                            m_LabelArray[i].ForegroundColor = COMMON_SETTINGS_TEXT_COLOR;
                        }
                        else
                        {
                            m_LabelArray[i].ForegroundColor = COMMON_SETTINGS_DISABLED_TEXT_COLOR;
                        }
                    }
                }
            }

            public override void Draw(BitmapNT SurfaceBitmap, Rectangle ScreenRectangle)
            {
                base.Draw(SurfaceBitmap, ScreenRectangle);

                if (m_ButtonArray != null)
                {
                    for (int i = 0; i < m_ButtonArray.Length; i++)
                    {
                        m_ButtonArray[i].Draw(SurfaceBitmap, ScreenRectangle);
                        m_LabelArray[i].Draw(SurfaceBitmap, ScreenRectangle);
                    }
                }
            }
            public override void DrawPressed(BitmapNT SurfaceBitmap, Rectangle ScreenRectangle, Point Location)
            {
                base.DrawPressed(SurfaceBitmap, ScreenRectangle, Location);
            }
            public override bool MouseClick(Point Location, bool LongClick)
            {
                if (m_ButtonArray != null)
                {
                    for (int i = 0; i < m_ButtonArray.Length; i++)
                    {
                        if (m_ButtonArray[i].MouseClick(Location, LongClick))
                        {
                            return true;
                        }
                        if (m_LabelArray[i].MouseClick(Location, LongClick))
                        {
                            return true;
                        }
                    }
                }

                return base.MouseClick(Location, LongClick);
            }
            public override void Apply()
            {
                if (m_OnCheckboxApplyHandler != null)
                {
                    m_OnCheckboxApplyHandler(m_ItemValueArray);
                }
            }
            /// <summary>
            /// Toggles the flag of the box under the click point, then relayouts and repaints.
            /// </summary>
            void ItemButton_OnClicked(object Sender, Point Location, bool LongClick)
            {
                if (m_ButtonArray == null)
                {
                    return;
                }

                for (int i = 0; i < m_ButtonArray.Length; i++)
                {
                    if (m_ButtonArray[i].IntersectsWith(Location))
                    {
                        m_ItemValueArray[i] = !m_ItemValueArray[i];
                    }
                }
                CalculateChildLayout();
                m_IRealApplication.OnInvalidate();
            }
        }
        #endregion
        #region SettingSliderNT
        /// <summary>
        /// Slider: a value kept within [min, max], arrows on both sides of a bar image, and the
        /// formatted value over the bar. The delegates choose the step; after each step the value
        /// is clamped and relaid out, and Apply sends it as it stands.
        /// </summary>
        private class SettingSliderNT : SettingElementNT
        {
            /// <summary>
            /// Bar size shared by all sliders, set by OnResize; constructors read SLIDER_HEIGHT for
            /// the text label.
            /// </summary>
            static int SLIDER_WIDTH = 0;
            static int SLIDER_HEIGHT = 0;

            OnSliderInitializeHandlerNT m_OnSliderInitializeHandler = null;
            OnSliderApplyHandlerNT m_OnSliderApplyHandler = null;
            OnSliderLeftHandlerNT m_OnSliderLeftHandler = null;
            OnSliderRightHandlerNT m_OnSliderRightHandler = null;
            OnSliderGetStringHandlerNT m_OnSliderGetStringHandler = null;

            bool m_IsEnabled = true;

            double m_SliderValue = 0;
            double m_SliderMin = 0;
            double m_SliderMax = 0;
            ButtonNT m_RightButton = null;
            ButtonNT m_LeftButton = null;
            LabelNT m_Label = null;
            Point m_SliderBarLocation = Point.Empty;

            static amBitmap m_ReleasedLeftBitmap = null;
            static amBitmap m_PressedLeftBitmap = null;
            static amBitmap m_DisabledLeftBitmap = null;
            static amBitmap m_ReleasedRightBitmap = null;
            static amBitmap m_PressedRightBitmap = null;
            static amBitmap m_DisabledRightBitmap = null;

            static SettingSliderNT()
            {
                m_ReleasedLeftBitmap = null;
                m_PressedLeftBitmap = null;
                m_DisabledLeftBitmap = null;
                m_ReleasedRightBitmap = null;
                m_PressedRightBitmap = null;
                m_DisabledRightBitmap = null;

                m_ReleasedLeftBitmap = new amBitmap(ImageResourceNT.IDR_PNG_ARR_L_1);
                m_PressedLeftBitmap = new amBitmap(ImageResourceNT.IDR_PNG_ARR_L_3);
                m_DisabledLeftBitmap = new amBitmap(ImageResourceNT.IDR_PNG_ARR_L_4);
                m_ReleasedRightBitmap = new amBitmap(ImageResourceNT.IDR_PNG_ARR_H_1);
                m_PressedRightBitmap = new amBitmap(ImageResourceNT.IDR_PNG_ARR_H_3);
                m_DisabledRightBitmap = new amBitmap(ImageResourceNT.IDR_PNG_ARR_H_4);
            }
            public static void OnResize()
            {
                SLIDER_WIDTH = LayoutNT.GetSize(LayoutSizesNT.COMMON_SETTINGS_SLIDER_WIDTH_SIZE);
                SLIDER_HEIGHT = LayoutNT.GetSize(LayoutSizesNT.COMMON_SETTINGS_SLIDER_HEIGHT_SIZE);
            }

            /// <summary>
            /// Without an initialize delegate the slider is disabled: both arrows off and the text
            /// grayed.
            /// </summary>
            public SettingSliderNT(
                IRealApplicationNT IRealApplication,
                PanelBaseNT ParentPanel,
                string LabelLoc,
                Rectangle InputRectangle,
                double MinLimit,
                double MaxLimit,
                OnSliderInitializeHandlerNT OnSliderInitializeHandler,
                OnSliderApplyHandlerNT OnSliderApplyHandler,
                OnSliderLeftHandlerNT OnSliderLeftHandler,
                OnSliderRightHandlerNT OnSliderRightHandler,
                OnSliderGetStringHandlerNT OnSliderGetStringHandler)
                : base(IRealApplication, ParentPanel, LabelLoc, InputRectangle)
            {
                m_OnSliderInitializeHandler = OnSliderInitializeHandler;
                m_OnSliderApplyHandler = OnSliderApplyHandler;
                m_OnSliderLeftHandler = OnSliderLeftHandler;
                m_OnSliderRightHandler = OnSliderRightHandler;
                m_OnSliderGetStringHandler = OnSliderGetStringHandler;

                if (null != OnSliderInitializeHandler)
                {
                    double currentValue = OnSliderInitializeHandler();

                    m_SliderValue = currentValue;
                }
                else
                {
                    m_IsEnabled = false;
                }

                m_SliderMin = MinLimit;
                m_SliderMax = MaxLimit;
                // A max below min is raised to min; the COM port slider with no ports gets 0 .. 0.
                if (m_SliderMax < m_SliderMin)
                {
                    m_SliderMax = m_SliderMin;
                }

                m_LeftButton = new ButtonNT(
                    m_ParentPanel,
                    m_ReleasedLeftBitmap,
                    m_PressedLeftBitmap,
                    m_DisabledLeftBitmap,
                    true);
                m_LeftButton.OnClickedEvent += new OnClickedHandlerNT(LeftButton_OnClicked);
                m_LeftButton.Visible = true;
                m_RightButton = new ButtonNT(
                    m_ParentPanel,
                    m_ReleasedRightBitmap,
                    m_PressedRightBitmap,
                    m_DisabledRightBitmap,
                    true);
                m_RightButton.OnClickedEvent += new OnClickedHandlerNT(RightButton_OnClicked);
                m_RightButton.Visible = true;
                // Text label as wide as the element minus both arrows and as high as the bar;
                // CalculateChildLayout centers it over the bar.
                m_Label = new LabelNT(new Rectangle(0, 0, m_Rectangle.Width - m_LeftButton.Width - m_RightButton.Width, SLIDER_HEIGHT), FontNT.SettingsElementFont, string.Empty);
                m_Label.TextPosition = TextPositionNT.StandardCenter;

                if (false == m_IsEnabled)
                {
                    m_LeftButton.Enable = false;
                    m_RightButton.Enable = false;
                    m_Label.ForegroundColor = COMMON_SETTINGS_DISABLED_TEXT_COLOR;
                }
            }
            public override void Dispose()
            {
                base.Dispose();

                if (m_LeftButton != null)
                {
                    m_LeftButton.OnClickedEvent -= new OnClickedHandlerNT(LeftButton_OnClicked);
                    m_LeftButton.Dispose();
                    m_LeftButton = null;
                }
                if (m_RightButton != null)
                {
                    m_RightButton.OnClickedEvent -= new OnClickedHandlerNT(RightButton_OnClicked);
                    m_RightButton.Dispose();
                    m_RightButton = null;
                }
                if (m_Label != null)
                {
                    m_Label.Dispose();
                    m_Label = null;
                }
            }
            /// <summary>
            /// Reads the value again, for example after the volume was changed outside the slider,
            /// and relayouts so the text follows.
            /// </summary>
            public override void StartUsing()
            {
                if (null != m_OnSliderInitializeHandler)
                {
                    double currentValue = m_OnSliderInitializeHandler();
                    m_SliderValue = currentValue;
                    CalculateChildLayout();
                }
            }
            /// <summary>
            /// The slider takes the row under the element's label: the left arrow, the bar and
            /// the right arrow side by side, with the value text centred over the bar.
            /// </summary>
            public override void CalculateChildLayout()
            {
                base.CalculateChildLayout();

                // The arrows and bar sit in the row below the title.
                int nY = m_Rectangle.Y + COMMON_SETTINGS_ELEM1_SY + COMMON_SETTINGS_BETWEEN_ELEM_SY;
                m_LeftButton.RelativeLocation = new Point(m_Rectangle.X, nY);
                // The bar is centered vertically on the arrow height; the right arrow starts where
                // the bar ends.
                m_SliderBarLocation = new Point(m_Rectangle.X + m_LeftButton.Width, nY + (m_LeftButton.Height - SLIDER_HEIGHT) / 2);
                m_RightButton.RelativeLocation = new Point(m_SliderBarLocation.X + SLIDER_WIDTH, nY);
                m_Label.Location = new Point(m_SliderBarLocation.X + (SLIDER_WIDTH - m_Label.Width) / 2, m_SliderBarLocation.Y);
                if (m_OnSliderGetStringHandler != null)
                {
                    m_Label.Text = m_OnSliderGetStringHandler(m_SliderValue);
                }
            }
            /// <summary>
            /// Chooses one of 21 bar images by where the value sits between min and max, loads it
            /// for this draw only and disposes it afterwards.
            /// </summary>
            public override void Draw(BitmapNT SurfaceBitmap, Rectangle ScreenRectangle)
            {
                base.Draw(SurfaceBitmap, ScreenRectangle);

                int stepIndex = 0;
                if (m_SliderMax > m_SliderMin)
                {
                    // stepIndex runs from 0 to 20: volume 3 in 0 .. 5 gives 20 * 0.6 = 12, so
                    // IDR_PNG_BAR_1 + 12 is drawn, and at max it is 20. The image resources after
                    // IDR_PNG_BAR_1 must therefore be 21 in a row. With min equal to max the first
                    // image is used.
                    stepIndex = (int)(20d * ((m_SliderValue - m_SliderMin) / (m_SliderMax - m_SliderMin)));
                }
                amBitmap barBitmap = new amBitmap((ImageResourceNT)((int)ImageResourceNT.IDR_PNG_BAR_1 + stepIndex));
                LocalOpenNETCF.Drawing.GraphicsEx g = SurfaceBitmap.CreateGraphics();
                AlgorithmsNT.DrawImage(
                    g,
                    barBitmap.Bitmap,
                    m_SliderBarLocation,
                    Color.Empty);
                SurfaceBitmap.ReleaseGraphics(g);
                barBitmap.Dispose();

                m_LeftButton.Draw(SurfaceBitmap, ScreenRectangle);
                m_RightButton.Draw(SurfaceBitmap, ScreenRectangle);

                m_Label.Draw(SurfaceBitmap, ScreenRectangle);
            }
            public override void DrawPressed(BitmapNT SurfaceBitmap, Rectangle ScreenRectangle, Point Location)
            {
                base.DrawPressed(SurfaceBitmap, ScreenRectangle, Location);

                m_LeftButton.DrawPressed(SurfaceBitmap, ScreenRectangle, Location);
                m_RightButton.DrawPressed(SurfaceBitmap, ScreenRectangle, Location);
            }
            public override bool MouseClick(Point Location, bool LongClick)
            {
                if (m_LeftButton.MouseClick(Location, LongClick))
                {
                    return true;
                }
                if (m_RightButton.MouseClick(Location, LongClick))
                {
                    return true;
                }
                if (m_Label.MouseClick(Location, LongClick))
                {
                    return true;
                }

                // A click on the bar, edges included, moves the value toward the clicked spot by
                // repeated arrow steps.
                if (Location.X >= m_SliderBarLocation.X && Location.X <= m_SliderBarLocation.X + SLIDER_WIDTH &&
                    Location.Y >= m_SliderBarLocation.Y && Location.Y <= m_SliderBarLocation.Y + SLIDER_HEIGHT)
                {
                    // Both positions are expressed as 0..100 percent. With a bar 200 wide, a click
                    // 150 in gives 75; a volume of 2 in 0 .. 5 gives 40, and right steps lead to
                    // 60 and 80, where the loop stops at step 4. nPrevious ends the loop once a
                    // step leaves the value unchanged, such as at a limit.
                    int nIndexClick = (int)(100d * (Location.X - m_SliderBarLocation.X) / SLIDER_WIDTH);
                    int nIndexCurrent = (int)(100d * (double)((double)m_SliderValue - m_SliderMin) / (m_SliderMax - m_SliderMin));
                    double nPrevious = -1;

                    if (nIndexClick > nIndexCurrent)
                    {
                        while (nIndexClick > nIndexCurrent && m_SliderValue != nPrevious)
                        {
                            nPrevious = m_SliderValue;
                            RightButton_OnClicked(this, Point.Empty, false);
                            nIndexCurrent = (int)(100d * (double)((double)m_SliderValue - m_SliderMin) / (m_SliderMax - m_SliderMin));
                        }
                    }
                    else if (nIndexClick < nIndexCurrent)
                    {
                        while (nIndexClick < nIndexCurrent && m_SliderValue != nPrevious)
                        {
                            nPrevious = m_SliderValue;
                            LeftButton_OnClicked(this, Point.Empty, false);
                            nIndexCurrent = (int)(100d * (double)((double)m_SliderValue - m_SliderMin) / (m_SliderMax - m_SliderMin));
                        }
                    }
                }

                return base.MouseClick(Location, LongClick);
            }
            public override void Apply()
            {
                if (m_OnSliderApplyHandler != null)
                {
                    m_OnSliderApplyHandler(m_SliderValue);
                }
            }
            /// <summary>
            /// Applies the left delegate, if any, clamps the result to the limits, then relayouts
            /// so the text shows the new value and repaints.
            /// </summary>
            void LeftButton_OnClicked(object Sender, Point Location, bool LongClick)
            {
                if (m_OnSliderLeftHandler != null)
                {
                    m_SliderValue = m_OnSliderLeftHandler(m_SliderValue);
                }
                if (m_SliderValue > m_SliderMax)
                {
                    m_SliderValue = m_SliderMax;
                }
                if (m_SliderValue < m_SliderMin)
                {
                    m_SliderValue = m_SliderMin;
                }
                CalculateChildLayout();
                m_IRealApplication.OnInvalidate();
            }
            /// <summary>
            /// Same as the left arrow, with the right delegate.
            /// </summary>
            void RightButton_OnClicked(object Sender, Point Location, bool LongClick)
            {
                if (m_OnSliderRightHandler != null)
                {
                    m_SliderValue = m_OnSliderRightHandler(m_SliderValue);
                }
                if (m_SliderValue > m_SliderMax)
                {
                    m_SliderValue = m_SliderMax;
                }
                if (m_SliderValue < m_SliderMin)
                {
                    m_SliderValue = m_SliderMin;
                }
                CalculateChildLayout();
                m_IRealApplication.OnInvalidate();
            }
        }
        #endregion
        #region SettingButtonNT
        /// <summary>
        /// Titled text button: a click runs its delegate at once, and Apply does nothing, so these
        /// actions take effect without OK.
        /// </summary>
        private class SettingButtonNT : SettingElementNT
        {
            OnButtonClickedHandlerNT m_OnButtonClickedHandler = null;

            bool m_IsEnabled = true;

            TextButtonNT m_Button = null;
            string m_ButtonLoc = string.Empty;

            static amBitmap m_ReleasedBitmap = null;
            static amBitmap m_PressedBitmap = null;
            static amBitmap m_DisabledBitmap = null;

            static SettingButtonNT()
            {
                m_ReleasedBitmap = null;
                m_PressedBitmap = null;
                m_DisabledBitmap = null;

                m_ReleasedBitmap = new amBitmap(ImageResourceNT.IDR_PNG_BUTT_1);
                m_PressedBitmap = new amBitmap(ImageResourceNT.IDR_PNG_BUTT_3);
                m_DisabledBitmap = new amBitmap(ImageResourceNT.IDR_PNG_BUTT_4);
            }

            public SettingButtonNT(
                IRealApplicationNT IRealApplication,
                ContentPanelNT ParentPanel,
                string LabelLoc,
                Rectangle InputRectangle,
                string ButtonLoc,
                OnButtonClickedHandlerNT OnButtonClickedHandler)
                : base(IRealApplication, ParentPanel, LabelLoc, InputRectangle)
            {
                m_OnButtonClickedHandler = OnButtonClickedHandler;

                // A null click delegate disables the button.
                if (null == OnButtonClickedHandler)
                {
                    m_IsEnabled = false;
                }

                m_ButtonLoc = ButtonLoc;
                m_Button = new TextButtonNT(
                    ParentPanel,
                    m_ReleasedBitmap,
                    m_PressedBitmap,
                    m_DisabledBitmap,
                    true,
                    string.Empty,
                    FontNT.ButtonFont,
                    COMMON_SETTINGS_TEXT_COLOR);
                // Released and pressed states use the normal text colour, the disabled state the
                // disabled one.
                m_Button.SetColorForKeyStates(COMMON_SETTINGS_TEXT_COLOR, COMMON_SETTINGS_TEXT_COLOR, COMMON_SETTINGS_DISABLED_TEXT_COLOR);
                m_Button.OnClickedEvent += new OnClickedHandlerNT(Button_OnClicked);
                m_Button.Visible = true;

                if (false == m_IsEnabled)
                {
                    m_Button.Enable = false;
                }
            }
            public override void Dispose()
            {
                base.Dispose();

                if (m_Button != null)
                {
                    m_Button.OnClickedEvent -= new OnClickedHandlerNT(Button_OnClicked);
                    m_Button.Dispose();
                    m_Button = null;
                }
            }
            public override void CalculateChildLayout()
            {
                base.CalculateChildLayout();

                // The button goes in the row below the title; its text is localized on each
                // layout.
                int y = m_Rectangle.Y + COMMON_SETTINGS_ELEM1_SY + COMMON_SETTINGS_BETWEEN_ELEM_SY;
                m_Button.RelativeLocation = new Point(m_Rectangle.X, y);
                m_Button.Text = Localization.LocalizerNT.Localize(m_ButtonLoc);
            }
            public override void Draw(BitmapNT SurfaceBitmap, Rectangle ScreenRectangle)
            {
                base.Draw(SurfaceBitmap, ScreenRectangle);

                m_Button.Draw(SurfaceBitmap, ScreenRectangle);
            }
            public override void DrawPressed(BitmapNT SurfaceBitmap, Rectangle ScreenRectangle, Point Location)
            {
                base.DrawPressed(SurfaceBitmap, ScreenRectangle, Location);

                m_Button.DrawPressed(SurfaceBitmap, ScreenRectangle, Location);
            }
            public override bool MouseClick(Point Location, bool LongClick)
            {
                if (m_Button.MouseClick(Location, LongClick))
                {
                    return true;
                }

                return base.MouseClick(Location, LongClick);
            }
            public override void Apply()
            {
            }
            /// <summary>
            /// Runs the delegate, then relayouts and repaints.
            /// </summary>
            void Button_OnClicked(object Sender, Point Location, bool LongClick)
            {
                if (m_OnButtonClickedHandler != null)
                {
                    m_OnButtonClickedHandler();
                }

                CalculateChildLayout();
                m_IRealApplication.OnInvalidate();
            }
        }
        #endregion

        #region ApplyContentPanelNT
        /// <summary>
        /// Transparent content panel with an Apply hook, so a free-style page can pass OK on to it.
        /// </summary>
        private class ApplyContentPanelNT : ContentPanelNT
        {
            public ApplyContentPanelNT(bool Visible, Rectangle Rectangle)
                : base(Visible, Rectangle, PanelBaseBackgroundModeNT.CompletelyTransparent)
            {
            }

            public virtual void Apply()
            {
            }
        }
        #endregion
        #region DPOIAlarmPageNT
        /// <summary>
        /// Lists the dynamic POI categories in a table; tapping a row toggles that category's
        /// Selected mark, and on OK Apply passes the marks to ApplyDPOIAlarmSelection.
        /// </summary>
        private class DPOIAlarmPageNT : ApplyContentPanelNT
        {
            IRealApplicationNT m_IRealApplication = null;
            ApplicationSettingsNT m_ApplicationSettings = ApplicationSettingsNT.Instance;
            /// <summary>
            /// Read once per instance from the settings; null means there are no categories.
            /// </summary>
            DPOICategoryNT[] m_DCategories = (DPOICategoryNT[])ZenriTix.OBTATIX.FenteNor.Settings.ApplicationSettingsNT.Instance.DynamicPOICategoryGroup.Categories;
            private TableViewNT m_DCategoryView = null;

            public DPOIAlarmPageNT(Rectangle Rectangle, IRealApplicationNT IRealApplication)
                : base(false, Rectangle)
            {
                m_IRealApplication = IRealApplication;
                // The panel is visible only when categories exist; without them no table is built
                // and the page wrapping this panel is hidden.
                Visible = m_DCategories != null;

                if (!Visible)
                {
                    return;
                }

                m_DCategoryView = new TableViewNT(ListViewNT.StandardRectangle, FontNT.ButtonFont);
                m_DCategoryView.MetalBar = ImageResourceNT.IDR_PNG_MTLE_BR;
                /// add internal events
                m_DCategoryView.OnInvalidateEvent += new OnClickedHandlerNT(DCategoryView_OnInvalidate);
                m_DCategoryView.OnItemSelectedEvent += new OnClickedHandlerNT(DCategoryView_OnItemSelected);
                /// define items
                DCategoryAlarmValueNT[] ItemArray = new DCategoryAlarmValueNT[m_DCategories.Length];
                // One DCategoryAlarmValueNT per category, in category order.
                for (int iInd = 0; iInd < m_DCategories.Length; iInd++)
                {
                    DPOICategoryNT DCategory = m_DCategories[iInd];

                    ItemArray[iInd] = new DCategoryAlarmValueNT(DCategory);
                }

                m_DCategoryView.Values = ItemArray;

                m_DCategoryView.CurrentPage = 1;
                m_DCategoryView.SelectedIndex = -1;

                // The table is the panel's only child element.
                ChildElements = new IGUIElement[1] { m_DCategoryView };
            }
            public override void Dispose()
            {
                if (m_DCategoryView != null)
                {
                    m_DCategoryView.OnInvalidateEvent -= new OnClickedHandlerNT(DCategoryView_OnInvalidate);
                    m_DCategoryView.OnItemSelectedEvent -= new OnClickedHandlerNT(DCategoryView_OnItemSelected);
                    m_DCategoryView.Dispose();
                    m_DCategoryView = null;
                }

                base.Dispose();
            }
            /// <summary>
            /// Puts the table back on the standard list rectangle before its own layout and the
            /// base layout.
            /// </summary>
            public override void CalculateChildLayout()
            {
                m_DCategoryView.Rectangle = ListViewNT.StandardRectangle;
                m_DCategoryView.CalculateChildLayout();
                base.CalculateChildLayout();
            }

            /// <summary>
            /// A hidden panel has no table and writes nothing.
            /// </summary>
            public override void Apply()
            {
                if (!Visible)
                {
                    return;
                }

                m_ApplicationSettings.ApplyDPOIAlarmSelection((DCategoryAlarmValueNT[])(object)m_DCategoryView.Values);
            }
            void DCategoryView_OnInvalidate(object Sender, Point Location, bool LongClick)
            {
                m_IRealApplication.OnInvalidate();
            }
            /// <summary>
            /// Flips the Selected mark of the tapped row, then resets the selection; the page is
            /// read before the reset and written back after it, so the table stays on the page the
            /// user was on.
            /// </summary>
            void DCategoryView_OnItemSelected(object Sender, Point Location, bool LongClick)
            {
                m_DCategoryView.Values[m_DCategoryView.SelectedIndex].Selected = !m_DCategoryView.Values[m_DCategoryView.SelectedIndex].Selected;

                int nPage = m_DCategoryView.CurrentPage;
                m_DCategoryView.SelectedIndex = -1;
                m_DCategoryView.CurrentPage = nPage;

                m_IRealApplication.OnInvalidate();
            }
        }
        #endregion

        #region CommonSettingsDialogPageNT
        /// <summary>
        /// A page: a title label and an array of setting elements, with each call passed on to
        /// every element in order. Its PageCaption is empty and it is always visible;
        /// FreeStylePageNT overrides both.
        /// </summary>
        private class CommonSettingsDialogPageNT : IDisposable
        {
            SettingElementNT[] m_ElementArray = null;

            string m_TitleLoc = string.Empty;
            TitleLabelNT m_TitleLabel = null;
            IRealApplicationNT m_IRealApplication = null;

            public CommonSettingsDialogPageNT(IRealApplicationNT IRealApplication, string TitleLoc, SettingElementNT[] ElementArray)
            {
                m_TitleLoc = TitleLoc;
                m_ElementArray = ElementArray;
                m_TitleLabel = new TitleLabelNT(TitleTypeNT.ScrollTitle, string.Empty);
                m_IRealApplication = IRealApplication;
            }
            public virtual void Dispose()
            {
                if (m_TitleLabel != null)
                {
                    m_TitleLabel.Dispose();
                    m_TitleLabel = null;
                }
                if (m_ElementArray != null)
                {
                    for (int i = 0; i < m_ElementArray.Length; i++)
                    {
                        m_ElementArray[i].Dispose();
                    }
                }
            }
            public SettingElementNT[] ElementArray
            {
                get { return m_ElementArray; }
            }
            /// <summary>
            /// No caption, so CalculateChildLayout shows only the counter.
            /// </summary>
            public virtual string PageCaption
            {
                get { return string.Empty; }
            }
            /// <summary>
            /// Passes StartUsing to each element; only sliders act on it.
            /// </summary>
            public void StartUsing()
            {
                if (m_ElementArray != null)
                {
                    for (int i = 0; i < m_ElementArray.Length; i++)
                    {
                        m_ElementArray[i].StartUsing();
                    }
                }
            }
            public virtual void CalculateChildLayout()
            {
                m_TitleLabel.Text = Localization.LocalizerNT.Localize(m_TitleLoc);
                m_TitleLabel.CalculateChildLayout();

                if (m_ElementArray != null)
                {
                    for (int i = 0; i < m_ElementArray.Length; i++)
                    {
                        m_ElementArray[i].CalculateChildLayout();
                    }
                }
            }
            public virtual void Draw(BitmapNT SurfaceBitmap, Rectangle ScreenRectangle)
            {
                m_TitleLabel.Draw(SurfaceBitmap, ScreenRectangle);

                if (m_ElementArray != null)
                {
                    for (int i = 0; i < m_ElementArray.Length; i++)
                    {
                        m_ElementArray[i].Draw(SurfaceBitmap, ScreenRectangle);
                    }
                }
            }
            public virtual void DrawPressed(BitmapNT SurfaceBitmap, Rectangle ScreenRectangle, Point Location)
            {
                m_TitleLabel.DrawPressed(SurfaceBitmap, ScreenRectangle, Location);

                if (m_ElementArray != null)
                {
                    for (int i = 0; i < m_ElementArray.Length; i++)
                    {
                        m_ElementArray[i].DrawPressed(SurfaceBitmap, ScreenRectangle, Location);
                    }
                }
            }
            /// <summary>
            /// The first element that takes the point wins; false when none does.
            /// </summary>
            public virtual bool MouseClick(Point Location, bool LongClick)
            {
                if (m_ElementArray != null)
                {
                    for (int i = 0; i < m_ElementArray.Length; i++)
                    {
                        if (m_ElementArray[i].MouseClick(Location, LongClick))
                        {
                            return true;
                        }
                    }
                }

                return false;
            }
            /// <summary>
            /// Passes OK to every element; a page without elements does nothing.
            /// </summary>
            public virtual void Apply()
            {
                if (m_ElementArray == null)
                {
                    return;
                }

                for (int i = 0; i < m_ElementArray.Length; i++)
                {
                    m_ElementArray[i].Apply();
                }
            }

            public virtual bool Visible
            {
                get { return true; }
            }
        }
        #endregion
        #region FreeStylePage
        /// <summary>
        /// Page without elements that hosts one panel; the base title still draws, while
        /// visibility, caption and Apply come from the panel and the caption given here.
        /// </summary>
        private class FreeStylePageNT : CommonSettingsDialogPageNT
        {
            private ApplyContentPanelNT m_FreeStylePanel = null;
            private string m_Caption = string.Empty;

            public FreeStylePageNT(
                IRealApplicationNT IRealApplication,
                string TitleLoc,
                ApplyContentPanelNT cpFreeStylePanel,
                string sCaption)
                : base(IRealApplication, TitleLoc, null)
            {
                m_FreeStylePanel = cpFreeStylePanel;
                m_Caption = sCaption;
            }
            public override void Dispose()
            {
                base.Dispose();

                if (m_FreeStylePanel != null)
                {
                    m_FreeStylePanel.Dispose();
                    m_FreeStylePanel = null;
                }
            }
            public override string PageCaption
            {
                get { return m_Caption; }
            }
            public ApplyContentPanelNT FreeStylePanel
            {
                get { return m_FreeStylePanel; }
            }
            public override void CalculateChildLayout()
            {
                base.CalculateChildLayout();

                if (m_FreeStylePanel != null)
                {
                    m_FreeStylePanel.CalculateChildLayout();
                }
            }
            public override void Draw(BitmapNT SurfaceBitmap, Rectangle ScreenRectangle)
            {
                base.Draw(SurfaceBitmap, ScreenRectangle);

                if (m_FreeStylePanel != null)
                {
                    m_FreeStylePanel.Draw(SurfaceBitmap, ScreenRectangle);
                }
            }
            public override void DrawPressed(BitmapNT SurfaceBitmap, Rectangle ScreenRectangle, Point Location)
            {
                base.DrawPressed(SurfaceBitmap, ScreenRectangle, Location);

                if (m_FreeStylePanel != null)
                {
                    m_FreeStylePanel.DrawPressed(SurfaceBitmap, ScreenRectangle, Location);
                }
            }
            /// <summary>
            /// The panel is tried before the empty element list.
            /// </summary>
            public override bool MouseClick(Point Location, bool LongClick)
            {
                bool bRes = false;
                if (m_FreeStylePanel != null)
                {
                    bRes = m_FreeStylePanel.MouseClick(Location, LongClick);
                }

                if (bRes)
                {
                    return true;
                }

                return base.MouseClick(Location, LongClick);
            }
            /// <summary>
            /// Follows the panel, so a hidden DPOI panel removes this page from the visible count.
            /// </summary>
            public override bool Visible
            {
                get
                {
                    if (m_FreeStylePanel != null)
                    {
                        return m_FreeStylePanel.Visible;
                    }
                    else
                    {
                        return base.Visible;
                    }
                }
            }
            /// <summary>
            /// OK reaches the panel's Apply instead of an element loop.
            /// </summary>
            public override void Apply()
            {
                m_FreeStylePanel.Apply();
            }
        }
        #endregion
    }
}
