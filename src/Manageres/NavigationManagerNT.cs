/*
 * Shows one navigation data panel as a content panel of the application through
 * IContentPanelManager. Initialize stores the application callback and the navigation data, and
 * OnStart then builds the panel from them, so Initialize has to run first. OnStop disposes the
 * panel. Every other interface handler, and the State setter, uses the panel without a null check,
 * so they only work between OnStart and OnStop. The stored State decides whether the panel is
 * visible, both when State is set and on OnEnter, and redraws are requested through the
 * application callback.
 */
using System;
using System.Drawing;
using LocalOpenNETCF.Drawing;
using ZenriTix.OBTATIX.FenteNor.BaseTypes;
using ZenriTix.OBTATIX.FenteNor.Navigation;
using ZenriTix.OBTATIX.FenteNor.Panels;
using ZenriTix.OBTATIX.FenteNor.WindowsCE;

namespace ZenriTix.OBTATIX.FenteNor.Manageres
{
    #region Class NavigationManagerNT

    public class NavigationManagerNT : IContentPanelManager
    {
        #region public

        #region public Constants

        public const bool NAVIGATION_DATA_PANEL_ENABLED_DEFAULT = true;

        #endregion

        #region public Events

        public event OnClickedHandlerNT OnGPSMarkClickedEvent;
        public event OnClickedHandlerNT OnRecenterClickedEvent;

        #endregion

        public NavigationManagerNT()
        {
        }

        /// <summary>
        /// инициализация полей, необходимых для последующей работы
        /// </summary>
        /// <param name="IRealApplication">IRealApplicationNT для
        /// коллбэк-рекомендаций</param>
        /// <param name="Navigation">больше этих данных нигде не получить</param>
        public void Initialize(IRealApplicationNT IRealApplication,
                                    NavigationNT Navigation)
        {
            // Both references are only stored here. They reach the panel when OnStart passes them
            // to its own Initialize, so values given after OnStart do not reach a panel that
            // already exists.
            m_IRealApplication = IRealApplication;
            m_Navigation = Navigation;
        }

        #endregion

        #region private


        /// <summary>
        /// получить/выставить режим работы данной панели
        /// </summary>
        public NavigationManagerStateNT State
        {
            get
            {
                return m_State;
            }
            // Needs OnStart to have created the panel, since the panel and the callback are both
            // used unconditionally. Setting the same state again still hides, reshows and redraws.
            set
            {
                m_State = value;

                // сначала панель данных прячется при любом состоянии
                m_NavigationDataPanel.Visible = false;

                // если выбран режим панели данных навигации, показываем ее
                if (m_State == NavigationManagerStateNT.NavigationDataPanel)
                {
                    m_NavigationDataPanel.Visible = true;
                }

                // в любом случае контентная картинка сменилась, что бы там
                // кто не думал, так что перерисовываемся...
                m_IRealApplication.OnInvalidate();
            }
        }

        /// <summary>
        /// Asks the panel how it reacts to the pointer resting at Location, and requests a redraw
        /// only when the answer is Terminate. The answer is returned unchanged.
        /// </summary>
        MouseStayingActionResultNT OnLongStayingHelper(PanelBaseNT Panel,
                                    Point Location)
        {
            MouseStayingActionResultNT msar = Panel.MouseStaying(Location);

            if (MouseStayingActionResultNT.Terminate == msar)
            {
                // вызов повтора отрисовки окна
                m_IRealApplication.OnInvalidate();
            }

            return msar;
        }

        #endregion

        #region private Fields

        private IRealApplicationNT m_IRealApplication = null; // коллбэк

        // данные, содержащие информацию о позиции, trace'е и т.д.
        private NavigationNT m_Navigation = null; 

        /// <summary>
        /// Starts in the data panel mode, so unless State is changed the panel becomes visible on
        /// OnEnter.
        /// </summary>
        private NavigationManagerStateNT m_State = NavigationManagerStateNT.NavigationDataPanel;

        // панелька данных GPS Navigation'а
        private NavigationDataPanelNT m_NavigationDataPanel = null;

        #endregion

        #region IContentPanelManager Members

        void IContentPanelManager.OnStart(GraphicsEx RealGraphics, Rectangle RealRectangle)
        {
            // The panel is first sized against the whole real rectangle; OnResize later makes the
            // map rectangle its parent.
            m_NavigationDataPanel = new NavigationDataPanelNT(RealRectangle);
            m_NavigationDataPanel.Initialize(m_IRealApplication, m_Navigation);
        }

        void IContentPanelManager.OnResize(Rectangle RealRectangle, Rectangle MapRectangle)
        {
            // панелька принимает к сведению новые размеры контентной
            // части и перестраивает свое положение

            m_NavigationDataPanel.ParentRectangle = MapRectangle;
            // Layout is recalculated only after the new parent rectangle is assigned, so the child
            // positions are computed from the new size.
            m_NavigationDataPanel.CalculateChildLayout();
        }

        void IContentPanelManager.OnSettingsChanged()
        {
            m_NavigationDataPanel.OnSettingsChanged();
        }

        void IContentPanelManager.OnPanelBackgroundChanged()
        {

            // Background colour and mode are read from the settings singleton on each call, not
            // kept in this manager.
            ZenriTix.OBTATIX.FenteNor.Settings.ApplicationSettingsNT AppSettings = ZenriTix.OBTATIX.FenteNor.Settings.ApplicationSettingsNT.Instance;

            // если была вызвана функция смены фона в настройках, то мы меняем фон
            // в панельке
            m_NavigationDataPanel.AssignBackgroundParameters(AppSettings.PanelBackgroundColor,
                                                            AppSettings.PanelBackgroundMode);
        }

        void IContentPanelManager.OnStop(GraphicsEx RealGraphics, Rectangle RealRectangle)
        {
            // The null check makes a repeated OnStop harmless. After OnStop, the handlers that use
            // the panel would fail until OnStart creates it again.
            if (m_NavigationDataPanel != null)
            {
                m_NavigationDataPanel.Dispose();
                m_NavigationDataPanel = null;
            }
        }

        void IContentPanelManager.OnPaintOverMap(BitmapNT SurfaceBitmap, Rectangle ScreenRectangle)
        {
            m_NavigationDataPanel.DrawOverMap(SurfaceBitmap, ScreenRectangle);
        }

        void IContentPanelManager.OnPaint(BitmapNT SurfaceBitmap, Rectangle ScreenRectangle)
        {
            m_NavigationDataPanel.Draw(SurfaceBitmap, ScreenRectangle);
        }

        void IContentPanelManager.OnPaintPressed(BitmapNT SurfaceBitmap, Rectangle ScreenRectangle, Point Location)
        {
            m_NavigationDataPanel.DrawPressed(SurfaceBitmap, ScreenRectangle, Location);
        }

        bool IContentPanelManager.OnClick(Point Location, bool LongClick)
        {
            // The click counts as handled only when the panel reports that it took it; false means
            // the panel did not.
            if (m_NavigationDataPanel.MouseClick(Location, LongClick))
            {
                return true;
            }

            return false;
        }

        MouseStayingActionResultNT IContentPanelManager.OnLongStaying(Point Location)
        {
            MouseStayingActionResultNT msar = MouseStayingActionResultNT.None;

            // Both branches return the helper's result, so None from the panel gives None and any
            // other value is returned as is.
            msar = OnLongStayingHelper(m_NavigationDataPanel, Location);
            if (MouseStayingActionResultNT.None != msar)
            {
                return msar;
            }

            return MouseStayingActionResultNT.None;
        }

        bool IContentPanelManager.OnMapClicked(Point Location, bool LongClick)
        {
            // This manager never handles map clicks or the pointer resting on the map, so this and
            // the next handler return false.
            return false;
        }

        bool IContentPanelManager.OnMapBeingStayed(Point Location, bool LongClick)
        {
            return false;
        }

        void IContentPanelManager.OnTimer()
        {
            m_NavigationDataPanel.OnTimer();
        }

        bool IContentPanelManager.IntersectsWith(Point Location)
        {
            if (m_NavigationDataPanel.IntersectsWith(Location))
            {
                return true;
            }

            return false;
        }

        void IContentPanelManager.OnEnter(BaseApplicationStateNT State, Enum ManagerMode)
        {
            // Visibility on entry follows the stored state, the same rule the State setter
            // applies.
            m_NavigationDataPanel.Visible = (NavigationManagerStateNT.NavigationDataPanel == m_State);
        }

        void IContentPanelManager.OnLeave()
        {
            // Only visibility changes on leave. m_State is kept, so the next OnEnter shows the
            // panel again if the state still asks for it.
            m_NavigationDataPanel.Visible = false;
        }

        #endregion
    }

    #endregion
}
