using System;
using System.Drawing;
using LocalOpenNETCF.Drawing;
using ZenriTix.OBTATIX.FenteNor.BaseTypes;
using ZenriTix.OBTATIX.FenteNor.Collections;
using ZenriTix.OBTATIX.FenteNor.Dialogs;
using ZenriTix.OBTATIX.FenteNor.Manageres;
using ZenriTix.OBTATIX.FenteNor.MapLibrary;
using ZenriTix.OBTATIX.FenteNor.Navigation;
using ZenriTix.OBTATIX.FenteNor.Panels;
using ZenriTix.OBTATIX.FenteNor.Settings;
using ZenriTix.OBTATIX.FenteNor.Sound;
using ZenriTix.OBTATIX.FenteNor.Storage;
using ZenriTix.OBTATIX.FenteNor.WindowsCE;

namespace ZenriTix.OBTATIX.FenteNor
{
    /// <summary>
    /// The application core behind the main window. It owns the navigation data, the five
    /// content managers and the map panels, paints them into a back buffer, routes the pen by
    /// State and drives the timers. The main window reaches it through IBaseApplicationNT, and it
    /// calls back through IRealApplicationNT.
    /// </summary>
    public class BaseApplicationNT : IBaseApplicationNT
    {
        #region Fields

        private IRealApplicationNT m_IRealApplication = null;

        /// <summary>
        /// The current state, and the map state (Navigation, Information, Measurement or
        /// FindingLocation) that Drag, Waiting and WaitingExitConfirmation return to.
        /// </summary>
        private BaseApplicationStateNT m_State = BaseApplicationStateNT.Navigation;
        private BaseApplicationStateNT m_BaseState = BaseApplicationStateNT.Navigation;
        private BaseApplicationStateNT m_StateBeforeExitConfirmation = BaseApplicationStateNT.Navigation;
        private BaseApplicationStateNT m_StateBeforeWaiting = BaseApplicationStateNT.Navigation;

        private GraphicsEx m_RealGraphics = null;
        private Rectangle m_RealRectangle = Rectangle.Empty;
        private Rectangle m_MapRectangle = Rectangle.Empty;
        private BitmapNT m_SurfaceBitmap = null;

        private NavigationNT m_Navigation = null;
        private MarkListNT m_MarkList = null;
        private RecentlyUsedAddressListNT m_RecentlyUsedAddressList = null;
        private RecentlyUsedCategoryListNT m_RecentlyUsedCategoryList = null;
        private SoundWrapperNT m_SoundWrapper = null;
        private DemoNT m_Demo = null;

        private NavigationManagerNT m_NavigationManager = null;
        private InformationManagerNT m_InformationManager = null;
        private MeasurementManagerNT m_MeasurementManager = null;
        private FindingLocationManagerNT m_FindingLocationManager = null;
        private DialogManagerNT m_DialogManager = null;
        private IContentPanelManager[] m_Managers = null;

        private MapInfoNT m_MapInfo = null;
        private MapPanelNT m_MapPanel = null;
        private MapControlNT m_MapControl = null;
        private RotationPanelNT m_RotationPanel = null;
        private ScaleReferencePanelNT m_ScaleReferencePanel = null;
        private ChartAbsencePanelNT m_ChartAbsencePanel = null;
        private IndicationsPanelNT m_IndicationsPanel = null;
        private AlarmPanelNT m_AlarmPanel = null;
        private DebugPanelNT m_DebugPanel = null;
        private WaitingPanelNT m_WaitingPanel = null;
        private ExitConfirmationPanelNT m_ExitConfirmationPanel = null;
        private ClosingPanelNT m_ClosingPanel = null;

        /// <summary>
        /// Pen state. MainFormNT reads IsMousePressed and LastMousePoint for the busy indicator.
        /// </summary>
        private bool m_IsMousePressed = false;
        private Point m_LastMousePoint = Point.Empty;
        private Point m_MouseDownPoint = Point.Empty;
        private int m_MouseDownTime = 0;

        /// <summary>
        /// Set when a long press was handled, so the release that follows is not a tap.
        /// </summary>
        private bool m_IsLongStayingProcessed = false;

        #endregion

        /// <summary>
        /// Starts the engine and builds what nothing else builds: the navigation data, the lists
        /// and the managers, joined together. Panels and dialogs come in OnStart, when the screen
        /// rectangle is known.
        /// </summary>
        public BaseApplicationNT(IRealApplicationNT IRealApplication)
        {
            m_IRealApplication = IRealApplication;

            // The engine comes first: the target point list of NavigationNT lives in it.
            NTWrapper.NT_InitializeWithPath(MapPresentationModeNT.Terrestrial, ConstantsNT.SWVersion,
                                            ConstantsNT.CHARTS_PATH, ConstantsNT.CARD_ROOT_DIRECTORY,
                                            ConstantsNT.APPLICATION_DIRECTORY, ConstantsNT.DEBUG_LOG_PATH);

            // <exe>.ini gives the GPS port defaults before the settings are first built from them.
            new UserConfigFileNT().Parse();

            m_Navigation = new NavigationNT();
            m_Navigation.Initialize(m_IRealApplication);
            m_MarkList = new MarkListNT();
            m_RecentlyUsedAddressList = new RecentlyUsedAddressListNT();
            m_RecentlyUsedCategoryList = new RecentlyUsedCategoryListNT();
            m_SoundWrapper = SoundWrapperNT.Instance;

            m_NavigationManager = new NavigationManagerNT();
            m_InformationManager = new InformationManagerNT();
            m_MeasurementManager = new MeasurementManagerNT();
            m_FindingLocationManager = new FindingLocationManagerNT();
            m_DialogManager = new DialogManagerNT();

            m_NavigationManager.Initialize(m_IRealApplication, m_Navigation);
            m_InformationManager.Initialize(m_IRealApplication, m_Navigation, m_MarkList);
            m_MeasurementManager.Initialize(m_IRealApplication, m_Navigation);
            m_FindingLocationManager.Initialize(m_IRealApplication, m_Navigation);
            // Must precede its OnStart, which builds the dialogs with these references.
            m_DialogManager.Initialize(m_IRealApplication, m_Navigation, m_MarkList,
                                       m_RecentlyUsedAddressList, m_RecentlyUsedCategoryList, m_SoundWrapper);

            m_Managers = new IContentPanelManager[]
            {
                m_NavigationManager,
                m_InformationManager,
                m_MeasurementManager,
                m_FindingLocationManager,
                m_DialogManager
            };

            m_DialogManager.OnSwitchToMeasurementStateClickedEvent += new OnClickedHandlerNT(DialogManager_OnSwitchToMeasurementStateClicked);
            m_DialogManager.OnSwitchToFindingLocationStateClickedEvent += new OnClickedHandlerNT(DialogManager_OnSwitchToFindingLocationStateClicked);
            m_DialogManager.OnSwitchApplicationIntoWaitingModeEvent += new OnHandlerNT(OnSwitchApplicationIntoWaitingMode);
            m_DialogManager.OnSwitchApplicationBackFromWaitingModeEvent += new OnHandlerNT(OnSwitchApplicationBackFromWaitingMode);
            m_DialogManager.OnNewMarkPointChangedEvent += new OnClickedHandlerNT(DialogManager_OnNewMarkPointChanged);
            m_DialogManager.OnExistingMarkPointChangedEvent += new OnClickedHandlerNT(DialogManager_OnExistingMarkPointChanged);
            m_DialogManager.OnShowRouteClickedEvent += new OnClickedHandlerNT(OnShowRouteClicked);
            m_DialogManager.OnRecenterMapClickedEvent += new OnClickedHandlerNT(DialogManager_OnRecenterMapClicked);
            m_DialogManager.OnPressedEvent += new OnClickedHandlerNT(DialogManager_OnPressed);
            m_DialogManager.OnForceUpdateMapEvent += new OnHandlerNT(DialogManager_OnForceUpdateMap);

            m_InformationManager.OnFullInfoClickedEvent += new OnClickedHandlerNT(InformationManager_OnFullInfoClicked);
            m_InformationManager.OnAddMarkClickedEvent += new OnClickedHandlerNT(InformationManager_OnAddMarkClicked);
            m_InformationManager.OnEditMarkClickedEvent += new OnClickedHandlerNT(InformationManager_OnEditMarkClicked);
            m_InformationManager.OnSwitchToNavigationStateClickedEvent += new OnClickedHandlerNT(InformationManager_OnSwitchToNavigationStateClicked);
            m_InformationManager.OnForceUpdateOfMapEvent += new OnHandlerNT(OnForceUpdateOfMap);

            m_FindingLocationManager.OnTargetLocationStayedEvent += new OnClickedHandlerNT(FindingLocationManager_OnTargetLocationStayed);

            m_Navigation.Routing.OnSwitchApplicationIntoWaitingMode += new OnHandlerNT(OnSwitchApplicationIntoWaitingMode);
            m_Navigation.Routing.OnSwitchApplicationBackFromWaitingMode += new OnHandlerNT(OnSwitchApplicationBackFromWaitingMode);
            m_Navigation.Routing.OnForceUpdateOfMapEvent += new OnHandlerNT(OnForceUpdateOfMap);
            m_Navigation.Routing.OnWaitingPanelEvent += new OnWaitingPanelHandlerNT(Routing_OnWaitingPanel);
        }

        #region Properties

        /// <summary>
        /// Setting a map state (Navigation, Information, Measurement, FindingLocation) switches
        /// the active manager; the other states only change how the pen is routed.
        /// </summary>
        public BaseApplicationStateNT State
        {
            get
            {
                return m_State;
            }
            set
            {
                SwitchState(value);
            }
        }

        public bool IsMousePressed
        {
            get
            {
                return m_IsMousePressed;
            }
        }

        public Point LastMousePoint
        {
            get
            {
                return m_LastMousePoint;
            }
        }

        #endregion

        #region Private helpers

        /// <summary>
        /// The manager that owns the map for the current map state.
        /// </summary>
        private IContentPanelManager ActiveManager
        {
            get
            {
                if (m_BaseState == BaseApplicationStateNT.Information)
                {
                    return m_InformationManager;
                }
                if (m_BaseState == BaseApplicationStateNT.Measurement)
                {
                    return m_MeasurementManager;
                }
                if (m_BaseState == BaseApplicationStateNT.FindingLocation)
                {
                    return m_FindingLocationManager;
                }
                return m_NavigationManager;
            }
        }

        private static bool IsMapState(BaseApplicationStateNT State)
        {
            return State == BaseApplicationStateNT.Navigation || State == BaseApplicationStateNT.Information ||
                   State == BaseApplicationStateNT.Measurement || State == BaseApplicationStateNT.FindingLocation;
        }

        /// <summary>
        /// A map state leaves the old manager and enters the new one; the others are set as they
        /// are.
        /// </summary>
        private void SwitchState(BaseApplicationStateNT NewState)
        {
            if (!IsMapState(NewState))
            {
                m_State = NewState;
                m_IRealApplication.OnInvalidate();
                return;
            }

            if (NewState != m_BaseState)
            {
                ActiveManager.OnLeave();
                m_BaseState = NewState;

                Enum ManagerMode;
                if (NewState == BaseApplicationStateNT.Navigation)
                {
                    ManagerMode = m_NavigationManager.State;
                }
                else if (NewState == BaseApplicationStateNT.Information)
                {
                    ManagerMode = InformationManagerStateNT.InformationPanel;
                }
                else if (NewState == BaseApplicationStateNT.Measurement)
                {
                    ManagerMode = DialogManagerStateNT.MeasurementMode;
                }
                else
                {
                    ManagerMode = DialogManagerStateNT.FindingLocationMode;
                }
                ActiveManager.OnEnter(NewState, ManagerMode);

                m_IndicationsPanel.State = (NewState == BaseApplicationStateNT.Measurement) ?
                                           IndicationsPanelStateNT.Measurement : IndicationsPanelStateNT.Normal;
            }
            m_State = NewState;
            m_IRealApplication.OnInvalidate();
        }

        /// <summary>
        /// An opaque dialog covers the whole screen. The show-on-map dialog is see-through.
        /// </summary>
        private bool IsOpaqueDialogShown()
        {
            return m_DialogManager.IsVisible && m_DialogManager.State != DialogManagerStateNT.ShowOnMapDialog;
        }

        /// <summary>
        /// True when the point is on the map itself, with no map panel over it.
        /// </summary>
        private bool IsOverMapOnly(Point Location)
        {
            if (!m_MapRectangle.Contains(Location))
            {
                return false;
            }
            if (ActiveManager.IntersectsWith(Location) || m_MapControl.IntersectsWith(Location) ||
                m_RotationPanel.IntersectsWith(Location) || m_AlarmPanel.IntersectsWith(Location) ||
                m_IndicationsPanel.IntersectsWith(Location))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Stretch, layout, colours, bitmaps and fonts follow the screen rectangle and palette.
        /// </summary>
        private void RefreshScreenParameters(Rectangle RealRectangle)
        {
            BaseScreenResolutionNT BaseScreenResolution = m_IRealApplication.BaseScreenResolution;
            NTWrapper.PaletteMode Palette = ApplicationSettingsNT.Instance.PaletteMode;

            ScreenResizingNT.SetStretch(RealRectangle, m_IRealApplication.ScreenType, BaseScreenResolution);
            LayoutNT.Refresh(RealRectangle, BaseScreenResolution, ConstantsNT.SWVersion);
            ColorNT.Refresh(Palette, BaseScreenResolution, ConstantsNT.SWVersion);
            amBitmap.Refresh(RealRectangle, Palette, BaseScreenResolution, ConstantsNT.SWVersion);
            FontNT.RecalculateFontSize();
            ListViewNT.OnResize();
            CommonSettingsDialogNT.OnResize();
        }

        /// <summary>
        /// Hands the map settings to the engine, and the palette to the colours and bitmaps.
        /// </summary>
        private void ApplyMapSettings()
        {
            ApplicationSettingsNT Settings = ApplicationSettingsNT.Instance;

            NTWrapper.NT_MapSettings((NTWrapper.NT_IsAutocenterWork() > 0) ? 1 : 0,
                                     Settings.AutoZoomEnabled ? 1 : 0,
                                     (Settings.ChartRotationMode == ChartRotationModeNT.NorthUp) ? 1 : 0,
                                     (Settings.PerspectiveEnabled == ChartPerspectiveModeNT.Perspective) ? 1 : 0,
                                     1,
                                     (Settings.PaletteMode == NTWrapper.PaletteMode.NIGHT_PALETTE_MODE) ? 1 : 0);

            ColorNT.Refresh(Settings.PaletteMode);
            amBitmap.Refresh(Settings.PaletteMode);
        }

        /// <summary>
        /// Loads the user data: settings, marks, recently used lists, map position, blocked
        /// roads and target points.
        /// </summary>
        private void LoadUserData()
        {
            // StorageNT keeps these references, so its SaveUserData (called by the settings
            // dialogs and by OnStop) writes the same objects back. Without a file yet, the
            // defaults stay.
            StorageNT.Instance.Initialize(m_Navigation, m_MarkList, m_MapInfo, m_RecentlyUsedCategoryList, m_RecentlyUsedAddressList);
            StorageNT.Instance.LoadUserData();
        }

        /// <summary>
        /// Paints the current screen into the back buffer and copies it onto the window.
        /// </summary>
        private void PaintSurface(GraphicsEx RealGraphics, Rectangle RealRectangle)
        {
            Rectangle SurfaceRectangle = new Rectangle(0, 0, m_SurfaceBitmap.Width, m_SurfaceBitmap.Height);
            IContentPanelManager DialogManager = m_DialogManager;

            if (IsOpaqueDialogShown())
            {
                DialogManager.OnPaint(m_SurfaceBitmap, RealRectangle);
            }
            else
            {
                m_MapPanel.Draw(m_SurfaceBitmap);

                ActiveManager.OnPaintOverMap(m_SurfaceBitmap, RealRectangle);
                DialogManager.OnPaintOverMap(m_SurfaceBitmap, RealRectangle);

                m_Navigation.Draw(m_SurfaceBitmap, RealRectangle);
                m_MarkList.Draw(m_SurfaceBitmap, RealRectangle);
                for (int i = 0; i < m_Navigation.Routing.TargetPointList.Count; i++)
                {
                    m_Navigation.Routing.TargetPointList[i].Draw(m_SurfaceBitmap, RealRectangle);
                }

                ActiveManager.OnPaint(m_SurfaceBitmap, RealRectangle);

                m_ScaleReferencePanel.Draw(m_SurfaceBitmap, RealRectangle);
                m_RotationPanel.Draw(m_SurfaceBitmap, RealRectangle);
                m_ChartAbsencePanel.Draw(m_SurfaceBitmap, RealRectangle);
                m_MapControl.Draw(m_SurfaceBitmap, RealRectangle);
                m_AlarmPanel.Draw(m_SurfaceBitmap, RealRectangle);
                m_DebugPanel.Draw(m_SurfaceBitmap, RealRectangle);
                m_IndicationsPanel.Draw(m_SurfaceBitmap, RealRectangle);

                // The show-on-map dialog lies over the map.
                if (m_DialogManager.IsVisible)
                {
                    DialogManager.OnPaint(m_SurfaceBitmap, RealRectangle);
                }
            }

            m_WaitingPanel.Draw(m_SurfaceBitmap, RealRectangle);
            m_ExitConfirmationPanel.Draw(m_SurfaceBitmap, RealRectangle);
            m_ClosingPanel.Draw(m_SurfaceBitmap, RealRectangle);

            // Pressed look of whatever is under the pen.
            if (m_IsMousePressed && m_State != BaseApplicationStateNT.Drag && !m_IsLongStayingProcessed)
            {
                if (m_State == BaseApplicationStateNT.Waiting)
                {
                    m_WaitingPanel.DrawPressed(m_SurfaceBitmap, RealRectangle, m_LastMousePoint);
                }
                else if (m_State == BaseApplicationStateNT.WaitingExitConfirmation)
                {
                    m_ExitConfirmationPanel.DrawPressed(m_SurfaceBitmap, RealRectangle, m_LastMousePoint);
                }
                else if (m_DialogManager.IsVisible)
                {
                    DialogManager.OnPaintPressed(m_SurfaceBitmap, RealRectangle, m_LastMousePoint);
                }
                else
                {
                    ActiveManager.OnPaintPressed(m_SurfaceBitmap, RealRectangle, m_LastMousePoint);
                    m_MapControl.DrawPressed(m_SurfaceBitmap, RealRectangle, m_LastMousePoint);
                    m_AlarmPanel.DrawPressed(m_SurfaceBitmap, RealRectangle, m_LastMousePoint);
                }
            }

            RealGraphics.DrawImage(m_SurfaceBitmap, RealRectangle, SurfaceRectangle);
        }

        /// <summary>
        /// Pans the map by the pen movement, in map panel pixels.
        /// </summary>
        private void DragMap(Point From, Point To)
        {
            NTWrapper.NT_DragMap(From.X - m_MapRectangle.X, From.Y - m_MapRectangle.Y,
                                 To.X - m_MapRectangle.X, To.Y - m_MapRectangle.Y);
            m_IRealApplication.OnInvalidate();
        }

        #endregion

        #region IBaseApplicationNT Members

        /// <summary>
        /// Builds the back buffer, the map panel and the map panels, and starts the managers.
        /// </summary>
        public void OnStart(GraphicsEx RealGraphics, Rectangle RealRectangle)
        {
            m_RealGraphics = RealGraphics;
            m_RealRectangle = RealRectangle;
            m_MapRectangle = new Rectangle(RealRectangle.X, RealRectangle.Y, RealRectangle.Width, RealRectangle.Height - ConstantsNT.COMMAND_BAR_HEIGHT);

            RefreshScreenParameters(RealRectangle);

            m_SurfaceBitmap = new BitmapNT(RealRectangle.Width, RealRectangle.Height);

            // NavigationNT, RoutingNT and amBitmap write to the debug panel from the first tick.
            m_DebugPanel = DebugPanelNT.Initialize(m_IRealApplication, m_MapRectangle);

            // The map panel is the shared singleton the collections and managers convert
            // coordinates with; its rectangle also sizes the engine's map window.
            m_MapPanel = MapPanelNT.Instance;
            m_MapPanel.Rectangle = m_MapRectangle;
            m_MapInfo = m_MapPanel.Info;

            m_MapControl = new MapControlNT(m_MapRectangle);
            m_MapControl.Initialize(m_IRealApplication, m_Navigation.CurrentGPSInformation, m_Navigation.Routing, m_Navigation);
            m_MapControl.OnZoomInClickedEvent += new OnClickedHandlerNT(MapControl_OnZoomInClicked);
            m_MapControl.OnZoomOutClickedEvent += new OnClickedHandlerNT(MapControl_OnZoomOutClicked);
            m_MapControl.OnCloseApplicationClickedEvent += new OnClickedHandlerNT(MapControl_OnCloseApplicationClicked);
            m_MapControl.OnShowRouteClickedEvent += new OnClickedHandlerNT(OnShowRouteClicked);
            m_MapControl.OnBackClickedEvent += new OnClickedHandlerNT(MapControl_OnBackClicked);

            m_RotationPanel = new RotationPanelNT(m_MapRectangle);
            m_RotationPanel.Initilize(m_MapInfo, m_IRealApplication);
            m_RotationPanel.OnNorthUpClickedEvent += new OnClickedHandlerNT(RotationPanel_OnNorthUpClicked);
            m_RotationPanel.OnTrackUpClickedEvent += new OnClickedHandlerNT(RotationPanel_OnTrackUpClicked);

            m_ScaleReferencePanel = new ScaleReferencePanelNT(m_MapRectangle);
            m_ScaleReferencePanel.Visible = true;
            m_ChartAbsencePanel = new ChartAbsencePanelNT(m_MapRectangle);

            m_IndicationsPanel = new IndicationsPanelNT(RealRectangle);
            m_IndicationsPanel.Initialize(m_IRealApplication, m_Navigation);
            m_IndicationsPanel.OnMainMenuClickedEvent += new OnClickedHandlerNT(IndicationsPanel_OnMainMenuClicked);
            m_IndicationsPanel.OnGPSStatusClickedEvent += new OnClickedHandlerNT(IndicationsPanel_OnGPSStatusClicked);

            m_AlarmPanel = new AlarmPanelNT(m_MapRectangle, m_IRealApplication);
            m_AlarmPanel.Initialize(m_Navigation, m_MarkList);
            m_AlarmPanel.OnCancelClickedEvent += new OnClickedHandlerNT(AlarmPanel_OnCancelClicked);

            m_WaitingPanel = new WaitingPanelNT(RealRectangle, m_IRealApplication);
            m_ExitConfirmationPanel = new ExitConfirmationPanelNT(RealRectangle);
            m_ExitConfirmationPanel.OnExitAcceptClickedEvent += new OnClickedHandlerNT(ExitConfirmationPanel_OnExitAcceptClicked);
            m_ExitConfirmationPanel.OnExitDiscardClickedEvent += new OnClickedHandlerNT(ExitConfirmationPanel_OnExitDiscardClicked);
            m_ClosingPanel = new ClosingPanelNT(RealRectangle);

            for (int i = 0; i < m_Managers.Length; i++)
            {
                m_Managers[i].OnStart(RealGraphics, RealRectangle);
            }
            // The program starts in the Navigation state: its manager shows the data box.
            ActiveManager.OnEnter(m_BaseState, m_NavigationManager.State);
        }

        /// <summary>
        /// The heavy start-up: user data, map position, map settings, GPS, backlight, routing
        /// texts, the demo, and the warning page.
        /// </summary>
        public void OnInitialize()
        {
            ApplicationSettingsNT Settings = ApplicationSettingsNT.Instance;

            LoadUserData();

            m_MapInfo.SetMapParametersOnLoad(m_MapInfo);
            ApplyMapSettings();
            RefreshScreenParameters(m_RealRectangle);
            for (int i = 0; i < m_Managers.Length; i++)
            {
                m_Managers[i].OnSettingsChanged();
            }

            m_Navigation.GPSReceiver.InitializeReceiver(Settings.AutoDiscovery, Settings.COMPort, Settings.BaudRate, false);
            BacklightWrapperNT.Initialize();
            m_Navigation.Routing.OnSettingsChanged();

            m_Demo = new DemoNT(m_Navigation, this, m_DialogManager, m_SoundWrapper);

            ((IContentPanelManager)m_DialogManager).OnEnter(m_BaseState, DialogManagerStateNT.WarningPageDialog);
            m_IRealApplication.OnInvalidate();
        }

        /// <summary>
        /// Saves the user data, stops the managers and panels, the GPS, the backlight and the
        /// engine.
        /// </summary>
        public void OnStop(GraphicsEx RealGraphics, Rectangle RealRectangle)
        {
            StorageNT.Instance.SaveUserData();

            for (int i = 0; i < m_Managers.Length; i++)
            {
                m_Managers[i].OnStop(RealGraphics, RealRectangle);
            }

            m_MapControl.Dispose();
            m_RotationPanel.Dispose();
            m_ScaleReferencePanel.Dispose();
            m_ChartAbsencePanel.Dispose();
            m_IndicationsPanel.Dispose();
            m_AlarmPanel.Dispose();
            m_WaitingPanel.Dispose();
            m_ExitConfirmationPanel.Dispose();
            m_ClosingPanel.Dispose();
            m_MapPanel.Dispose();

            m_Navigation.Dispose();
            BacklightWrapperNT.Uninitialize();
            NTWrapper.NT_Uninitialize();

            m_SurfaceBitmap.Dispose();
            m_SurfaceBitmap = null;
        }

        /// <summary>
        /// The window is in front again: repaint it.
        /// </summary>
        public void OnActivate()
        {
            m_IRealApplication.OnInvalidate();
        }

        /// <summary>
        /// Another window took the focus: a press in progress will not be released here, so it
        /// is dropped.
        /// </summary>
        public void OnDeactivate()
        {
            m_IsMousePressed = false;
            if (m_State == BaseApplicationStateNT.Drag)
            {
                m_State = m_BaseState;
            }
        }

        /// <summary>
        /// Relays everything out for the new screen: the map is the screen less the command bar.
        /// </summary>
        public void OnResize(Rectangle RealRectangle)
        {
            m_RealRectangle = RealRectangle;
            m_MapRectangle = new Rectangle(RealRectangle.X, RealRectangle.Y, RealRectangle.Width, RealRectangle.Height - ConstantsNT.COMMAND_BAR_HEIGHT);

            RefreshScreenParameters(RealRectangle);

            if (m_SurfaceBitmap.Width != RealRectangle.Width || m_SurfaceBitmap.Height != RealRectangle.Height)
            {
                m_SurfaceBitmap.Dispose();
                m_SurfaceBitmap = new BitmapNT(RealRectangle.Width, RealRectangle.Height);
            }

            // Also resizes the engine's map window and sets the map info's rectangle.
            m_MapPanel.Rectangle = m_MapRectangle;

            m_MapControl.ParentRectangle = m_MapRectangle;
            m_MapControl.CalculateChildLayout();
            m_RotationPanel.ParentRectangle = m_MapRectangle;
            m_RotationPanel.CalculateChildLayout();
            m_ScaleReferencePanel.ParentRectangle = m_MapRectangle;
            m_ScaleReferencePanel.CalculateChildLayout();
            m_ChartAbsencePanel.ParentRectangle = m_MapRectangle;
            m_ChartAbsencePanel.CalculateChildLayout();
            m_AlarmPanel.ParentRectangle = m_MapRectangle;
            m_AlarmPanel.CalculateChildLayout();
            m_DebugPanel.ParentRectangle = m_MapRectangle;
            m_DebugPanel.CalculateChildLayout();
            m_IndicationsPanel.ParentRectangle = RealRectangle;
            m_IndicationsPanel.CalculateChildLayout();
            m_WaitingPanel.ParentRectangle = RealRectangle;
            m_WaitingPanel.CalculateChildLayout();
            m_ExitConfirmationPanel.ParentRectangle = RealRectangle;
            m_ExitConfirmationPanel.CalculateChildLayout();
            m_ClosingPanel.ParentRectangle = RealRectangle;
            m_ClosingPanel.CalculateChildLayout();

            for (int i = 0; i < m_Managers.Length; i++)
            {
                m_Managers[i].OnResize(RealRectangle, m_MapRectangle);
            }

            m_IRealApplication.OnInvalidate();
        }

        public void OnPaint(GraphicsEx RealGraphics, Rectangle RealRectangle)
        {
            if (m_SurfaceBitmap == null)
            {
                return;
            }
            PaintSurface(RealGraphics, RealRectangle);
        }

        /// <summary>
        /// Records the press for drag, long press and pressed feedback. A press restarts the
        /// demo's idle count.
        /// </summary>
        public void OnMouseDown(GraphicsEx RealGraphics, Rectangle RealRectangle, Point MousePoint, bool IsRightButton)
        {
            m_IsMousePressed = true;
            m_IsLongStayingProcessed = false;
            m_LastMousePoint = MousePoint;
            m_MouseDownPoint = MousePoint;
            m_MouseDownTime = OSWrapperNT.GetTickCount();

            if (m_Demo != null)
            {
                m_Demo.MouseClick(MousePoint, false);
            }

            m_IRealApplication.OnInvalidate();
        }

        /// <summary>
        /// A move of more than DRAGGING_MINIMAL_OFFSET from a press on the bare map starts
        /// dragging; while dragging, the map follows the pen.
        /// </summary>
        public void OnMouseMove(GraphicsEx RealGraphics, Rectangle RealRectangle, Point MousePoint)
        {
            if (!m_IsMousePressed)
            {
                return;
            }

            if (m_State == BaseApplicationStateNT.Drag)
            {
                DragMap(m_LastMousePoint, MousePoint);
                m_LastMousePoint = MousePoint;
                return;
            }

            if (IsMapState(m_State) && !m_DialogManager.IsVisible && !AsynchronousOperationNT.IsAnyThreadActive && !m_IsLongStayingProcessed)
            {
                int dx = MousePoint.X - m_MouseDownPoint.X;
                int dy = MousePoint.Y - m_MouseDownPoint.Y;
                if (Math.Sqrt(dx * dx + dy * dy) > ConstantsNT.DRAGGING_MINIMAL_OFFSET && IsOverMapOnly(m_MouseDownPoint))
                {
                    m_State = BaseApplicationStateNT.Drag;
                    DragMap(m_MouseDownPoint, MousePoint);
                }
            }
            m_LastMousePoint = MousePoint;
        }

        /// <summary>
        /// A release is a tap, offered in turn to the running asynchronous operation, the
        /// dialogs, the modal panels, the active manager, the map panels and then the map.
        /// </summary>
        public void OnMouseUp(GraphicsEx RealGraphics, Rectangle RealRectangle, Point MousePoint)
        {
            bool WasPressed = m_IsMousePressed;
            m_IsMousePressed = false;
            m_LastMousePoint = MousePoint;

            if (!WasPressed)
            {
                return;
            }

            if (AsynchronousOperationNT.IsAnyThreadActive && AsynchronousOperationNT.CurrentOperation != null)
            {
                AsynchronousOperationNT.CurrentOperation.MouseClick(MousePoint, false);
                m_IRealApplication.OnInvalidate();
                return;
            }

            if (m_State == BaseApplicationStateNT.Drag)
            {
                m_State = m_BaseState;
                m_IRealApplication.OnInvalidate();
                return;
            }

            if (m_IsLongStayingProcessed)
            {
                m_IRealApplication.OnInvalidate();
                return;
            }

            bool LongClick = (OSWrapperNT.GetTickCount() - m_MouseDownTime) >= ConstantsNT.MINIMAL_TIME_DURATION_OF_LONG_STAYING;
            IContentPanelManager DialogManager = m_DialogManager;

            if (m_State == BaseApplicationStateNT.Waiting)
            {
                m_WaitingPanel.MouseClick(MousePoint, LongClick);
            }
            else if (m_State == BaseApplicationStateNT.WaitingExitConfirmation)
            {
                m_ExitConfirmationPanel.MouseClick(MousePoint, LongClick);
            }
            else if (DialogManager.IntersectsWith(MousePoint))
            {
                DialogManager.OnClick(MousePoint, LongClick);
            }
            else if (m_AlarmPanel.MouseClick(MousePoint, LongClick))
            {
            }
            else if (ActiveManager.OnClick(MousePoint, LongClick))
            {
            }
            else if (m_IndicationsPanel.MouseClick(MousePoint, LongClick) || m_MapControl.MouseClick(MousePoint, LongClick) ||
                     m_RotationPanel.MouseClick(MousePoint, LongClick))
            {
            }
            else if (m_MapRectangle.Contains(MousePoint))
            {
                ActiveManager.OnMapClicked(MousePoint, LongClick);
            }

            m_IRealApplication.OnInvalidate();
        }

        public void OnBackLightTimer()
        {
            BacklightWrapperNT.TimerExpired();
        }

        /// <summary>
        /// Once a second: GPS and route guidance, the managers', panels' and demo's timers.
        /// </summary>
        public void OnSlowTimer()
        {
            m_Navigation.OnTimer();

            for (int i = 0; i < m_Managers.Length; i++)
            {
                m_Managers[i].OnTimer();
            }

            m_MapControl.OnTimer();
            m_AlarmPanel.OnTimer();
            m_WaitingPanel.OnTimer();
            m_IndicationsPanel.OnTimer();
            m_Demo.OnTimer();
        }

        /// <summary>
        /// Every 100 ms: the waiting animation and long press detection. A pen held still for
        /// MINIMAL_TIME_DURATION_OF_LONG_STAYING goes to OnLongStaying; if no panel takes it and
        /// it is on the bare map, to OnMapBeingStayed (from Navigation this opens Information).
        /// </summary>
        public void OnFastTimer()
        {
            m_WaitingPanel.OnFastTimer();

            if (!m_IsMousePressed || m_IsLongStayingProcessed || m_State == BaseApplicationStateNT.Drag ||
                AsynchronousOperationNT.IsAnyThreadActive)
            {
                return;
            }
            if (OSWrapperNT.GetTickCount() - m_MouseDownTime < ConstantsNT.MINIMAL_TIME_DURATION_OF_LONG_STAYING)
            {
                return;
            }
            if (m_State == BaseApplicationStateNT.Waiting || m_State == BaseApplicationStateNT.WaitingExitConfirmation)
            {
                return;
            }

            IContentPanelManager Target = m_DialogManager.IsVisible ? (IContentPanelManager)m_DialogManager : ActiveManager;
            MouseStayingActionResultNT Result = Target.OnLongStaying(m_LastMousePoint);

            if (Result == MouseStayingActionResultNT.DontTerminate)
            {
                // The panel repeats its action while the pen stays, one period at a time.
                m_MouseDownTime = OSWrapperNT.GetTickCount();
                return;
            }
            if (Result == MouseStayingActionResultNT.Terminate)
            {
                m_IsLongStayingProcessed = true;
                return;
            }

            if (!m_DialogManager.IsVisible && IsOverMapOnly(m_LastMousePoint))
            {
                m_IsLongStayingProcessed = true;
                if (m_State == BaseApplicationStateNT.Navigation)
                {
                    SwitchState(BaseApplicationStateNT.Information);
                }
                ActiveManager.OnMapBeingStayed(m_LastMousePoint, true);
                m_IRealApplication.OnInvalidate();
            }
        }

        /// <summary>
        /// Shows the exit confirmation; the pen then reaches only its Yes and No.
        /// </summary>
        public void OnSwitchApplicationIntoExitConfirmationMode()
        {
            if (m_State == BaseApplicationStateNT.WaitingExitConfirmation)
            {
                return;
            }
            m_StateBeforeExitConfirmation = m_State;
            m_State = BaseApplicationStateNT.WaitingExitConfirmation;
            m_ExitConfirmationPanel.Visible = true;
            m_IRealApplication.OnInvalidate();
        }

        public void OnSwitchApplicationBackFromExitConfirmationMode()
        {
            m_ExitConfirmationPanel.Visible = false;
            m_State = m_StateBeforeExitConfirmation;
            m_IRealApplication.OnInvalidate();
        }

        /// <summary>
        /// False while an opaque dialog covers the map.
        /// </summary>
        public bool IsMapVisible()
        {
            return !IsOpaqueDialogShown();
        }

        /// <summary>
        /// Zoom, pan and main menu on the map; volume anywhere.
        /// </summary>
        public void OnMapHardwareKeyEvent(HardwareKeyWrapperNT.KeyAction Key)
        {
            if (Key == HardwareKeyWrapperNT.KeyAction.ACTION_VOLUME_UP)
            {
                m_DialogManager.IncreaseVolume();
                return;
            }
            if (Key == HardwareKeyWrapperNT.KeyAction.ACTION_VOLUME_DOWN)
            {
                m_DialogManager.ReduceVolume();
                return;
            }

            if (!IsMapState(m_State))
            {
                return;
            }

            // While a dialog is open (the warning page among them) the map keys do nothing.
            if (m_DialogManager.IsVisible)
            {
                return;
            }

            if (Key == HardwareKeyWrapperNT.KeyAction.ACTION_MAIN_MENU)
            {
                ((IContentPanelManager)m_DialogManager).OnEnter(m_BaseState, DialogManagerStateNT.MainMenuDialog);
                return;
            }

            // A key pans by a quarter of the map.
            Point Center = new Point(m_MapRectangle.X + m_MapRectangle.Width / 2, m_MapRectangle.Y + m_MapRectangle.Height / 2);
            int StepX = m_MapRectangle.Width / 4;
            int StepY = m_MapRectangle.Height / 4;

            if (Key == HardwareKeyWrapperNT.KeyAction.ACTION_ZOOM_IN)
            {
                NTWrapper.NT_ZoomINNew();
                m_IRealApplication.OnInvalidate();
            }
            else if (Key == HardwareKeyWrapperNT.KeyAction.ACTION_ZOOM_OUT)
            {
                NTWrapper.NT_ZoomOUTNew();
                m_IRealApplication.OnInvalidate();
            }
            else if (Key == HardwareKeyWrapperNT.KeyAction.ACTION_UP)
            {
                DragMap(Center, new Point(Center.X, Center.Y + StepY));
            }
            else if (Key == HardwareKeyWrapperNT.KeyAction.ACTION_DOWN)
            {
                DragMap(Center, new Point(Center.X, Center.Y - StepY));
            }
            else if (Key == HardwareKeyWrapperNT.KeyAction.ACTION_LEFT)
            {
                DragMap(Center, new Point(Center.X + StepX, Center.Y));
            }
            else if (Key == HardwareKeyWrapperNT.KeyAction.ACTION_RIGHT)
            {
                DragMap(Center, new Point(Center.X - StepX, Center.Y));
            }
        }

        #endregion

        #region Event handlers

        private void DialogManager_OnSwitchToMeasurementStateClicked(object Sender, Point Location, bool LongClick)
        {
            SwitchState(BaseApplicationStateNT.Measurement);
        }

        private void DialogManager_OnSwitchToFindingLocationStateClicked(object Sender, Point Location, bool LongClick)
        {
            SwitchState(BaseApplicationStateNT.FindingLocation);
        }

        /// <summary>
        /// A long operation (a route calculation) runs; the pen goes only to the waiting panel.
        /// </summary>
        private void OnSwitchApplicationIntoWaitingMode(object Sender)
        {
            if (m_State == BaseApplicationStateNT.Waiting)
            {
                return;
            }
            m_StateBeforeWaiting = m_State;
            m_State = BaseApplicationStateNT.Waiting;
            m_IRealApplication.OnInvalidate();
        }

        private void OnSwitchApplicationBackFromWaitingMode(object Sender)
        {
            m_WaitingPanel.Visible = false;
            if (m_State == BaseApplicationStateNT.Waiting)
            {
                m_State = m_StateBeforeWaiting;
            }
            m_IRealApplication.OnInvalidate();
        }

        private void Routing_OnWaitingPanel(String TitleText, String NormalPromptText, String FailedPromptText, String NormalButtonText, String FailedButtonText, WaitingPanelStartingDelegateNT StartCallback, WaitingPanelProgressDelegateNT ProgressCallback, WaitingPanelTerminationDelegateNT TerminationCallback)
        {
            m_WaitingPanel.StartUsing(TitleText, NormalPromptText, FailedPromptText, NormalButtonText, FailedButtonText, StartCallback, ProgressCallback, TerminationCallback);
            m_WaitingPanel.Visible = true;
            m_IRealApplication.OnInvalidate();
        }

        /// <summary>
        /// A mark made in the editor joins the mark list and is saved.
        /// </summary>
        private void DialogManager_OnNewMarkPointChanged(object Sender, Point Location, bool LongClick)
        {
            MarkPointNT MarkPoint = m_DialogManager.MarkEditorDialogMarkPoint;
            m_MarkList.Add(MarkPoint);
            if (MarkPoint.IsHome)
            {
                m_MarkList.HomeMark = MarkPoint;
            }
            StorageNT.Instance.SaveUserData();
            m_IRealApplication.OnInvalidate();
        }

        private void DialogManager_OnExistingMarkPointChanged(object Sender, Point Location, bool LongClick)
        {
            StorageNT.Instance.SaveUserData();
            m_IRealApplication.OnInvalidate();
        }

        /// <summary>
        /// Fits the whole route, from the start point to the stop point, on the map.
        /// </summary>
        private void OnShowRouteClicked(object Sender, Point Location, bool LongClick)
        {
            TargetPointNT StartPoint = m_Navigation.Routing.StartPoint;
            TargetPointNT StopPoint = m_Navigation.Routing.StopPoint;
            NTWrapper.NT_ShowRoute(StartPoint.Latitude, StartPoint.Longitude, StopPoint.Latitude, StopPoint.Longitude);
            m_IRealApplication.OnInvalidate();
        }

        /// <summary>
        /// Centres the map on the place the show-on-map dialog shows, at the current level.
        /// </summary>
        private void DialogManager_OnRecenterMapClicked(object Sender, Point Location, bool LongClick)
        {
            LocationNT Center = m_DialogManager.RecenterMapLocation;
            if (Center == null)
            {
                return;
            }
            int Level = 0;
            int Latitude = 0;
            int Longitude = 0;
            double Angle = 0;
            NTWrapper.NT_GetMapParams(ref Level, ref Latitude, ref Longitude, ref Angle);
            NTWrapper.NT_UpdateMapLocation(Center.Latitude, Center.Longitude, Level);
            m_IRealApplication.OnInvalidate();
        }

        private void DialogManager_OnPressed(object Sender, Point Location, bool LongClick)
        {
            m_IRealApplication.OnInvalidate();
        }

        /// <summary>
        /// The dialogs closed down to the map: settings changed there reach the engine, the
        /// managers and the backlight.
        /// </summary>
        private void DialogManager_OnForceUpdateMap(object Sender)
        {
            ApplyMapSettings();
            for (int i = 0; i < m_Managers.Length; i++)
            {
                m_Managers[i].OnSettingsChanged();
            }
            m_ChartAbsencePanel.OnSettingsChanged();
            BacklightWrapperNT.SettingsChanged();
            m_MapInfo.ForceUpdate = true;
            m_IRealApplication.OnInvalidate();
        }

        private void OnForceUpdateOfMap(object Sender)
        {
            m_MapInfo.ForceUpdate = true;
            m_IRealApplication.OnInvalidate();
        }

        private void InformationManager_OnFullInfoClicked(object Sender, Point Location, bool LongClick)
        {
            m_DialogManager.FullInfoDialogLocation = m_InformationManager.TargetLocation;
            ((IContentPanelManager)m_DialogManager).OnEnter(m_BaseState, DialogManagerStateNT.FullInfoDialog);
        }

        /// <summary>
        /// Opens the mark editor on a new mark at the pressed place.
        /// </summary>
        private void InformationManager_OnAddMarkClicked(object Sender, Point Location, bool LongClick)
        {
            LocationNT Target = m_InformationManager.TargetLocation;
            string MarkName = Localization.LocalizerNT.Localize("MARK_EDITOR_NEW_ICON_NAME") + " " + m_MarkList.RetrieveNextUniqueName();

            m_DialogManager.MarkEditorDialogMarkPoint = new MarkPointNT(Target.Latitude, Target.Longitude, DateTime.UtcNow,
                                                                        MarkName, String.Empty, MarkPointNT.DEFAULT_ICON_INDEX);
            m_DialogManager.IsMarkEditorDialogMarkPointNew = true;
            ((IContentPanelManager)m_DialogManager).OnEnter(m_BaseState, DialogManagerStateNT.MarkEditorDialog);
        }

        private void InformationManager_OnEditMarkClicked(object Sender, Point Location, bool LongClick)
        {
            m_DialogManager.MarkEditorDialogMarkPoint = (MarkPointNT)m_InformationManager.TargetLocation;
            m_DialogManager.IsMarkEditorDialogMarkPointNew = false;
            ((IContentPanelManager)m_DialogManager).OnEnter(m_BaseState, DialogManagerStateNT.MarkEditorDialog);
        }

        private void InformationManager_OnSwitchToNavigationStateClicked(object Sender, Point Location, bool LongClick)
        {
            SwitchState(BaseApplicationStateNT.Navigation);
        }

        private void FindingLocationManager_OnTargetLocationStayed(object Sender, Point Location, bool LongClick)
        {
            m_IRealApplication.OnInvalidate();
        }

        private void MapControl_OnZoomInClicked(object Sender, Point Location, bool LongClick)
        {
            NTWrapper.NT_ZoomINNew();
            m_IRealApplication.OnInvalidate();
        }

        private void MapControl_OnZoomOutClicked(object Sender, Point Location, bool LongClick)
        {
            NTWrapper.NT_ZoomOUTNew();
            m_IRealApplication.OnInvalidate();
        }

        private void MapControl_OnCloseApplicationClicked(object Sender, Point Location, bool LongClick)
        {
            OnSwitchApplicationIntoExitConfirmationMode();
        }

        /// <summary>
        /// Back to following the vehicle.
        /// </summary>
        private void MapControl_OnBackClicked(object Sender, Point Location, bool LongClick)
        {
            NTWrapper.NT_BackToAuto();
            m_IRealApplication.OnInvalidate();
        }

        /// <summary>
        /// A tap while north-up switches to track-up, and the other way round.
        /// </summary>
        private void RotationPanel_OnNorthUpClicked(object Sender, Point Location, bool LongClick)
        {
            ApplicationSettingsNT.Instance.ChartRotationMode = ChartRotationModeNT.TrackUp;
            ApplyMapSettings();
            m_IRealApplication.OnInvalidate();
        }

        private void RotationPanel_OnTrackUpClicked(object Sender, Point Location, bool LongClick)
        {
            ApplicationSettingsNT.Instance.ChartRotationMode = ChartRotationModeNT.NorthUp;
            ApplyMapSettings();
            m_IRealApplication.OnInvalidate();
        }

        private void IndicationsPanel_OnMainMenuClicked(object Sender, Point Location, bool LongClick)
        {
            ((IContentPanelManager)m_DialogManager).OnEnter(m_BaseState, DialogManagerStateNT.MainMenuDialog);
        }

        private void IndicationsPanel_OnGPSStatusClicked(object Sender, Point Location, bool LongClick)
        {
            ((IContentPanelManager)m_DialogManager).OnEnter(m_BaseState, DialogManagerStateNT.GPSPageDialog);
        }

        private void AlarmPanel_OnCancelClicked(object Sender, Point Location, bool LongClick)
        {
            m_IRealApplication.OnInvalidate();
        }

        /// <summary>
        /// Yes: the closing panel is painted at once, then the window is asked to close.
        /// </summary>
        private void ExitConfirmationPanel_OnExitAcceptClicked(object Sender, Point Location, bool LongClick)
        {
            m_ExitConfirmationPanel.Visible = false;
            m_ClosingPanel.Visible = true;
            PaintSurface(m_RealGraphics, m_RealRectangle);
            m_IRealApplication.OnCloseApplication();
        }

        private void ExitConfirmationPanel_OnExitDiscardClicked(object Sender, Point Location, bool LongClick)
        {
            OnSwitchApplicationBackFromExitConfirmationMode();
        }

        #endregion
    }
}
