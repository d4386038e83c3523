/*
 * Turns a press-and-hold on the map into a road target for the outer application. OnMapBeingStayed
 * converts the screen point to map coordinates, asks the routing engine for the nearest road,
 * stores it in TargetLocation and raises OnTargetLocationStayedEvent. The other
 * IContentPanelManager members draw nothing and claim no clicks. Initialize must run first, since
 * that path reads m_Navigation.
 */
using System;
using ZenriTix.OBTATIX.FenteNor.WindowsCE;
using ZenriTix.OBTATIX.FenteNor.Settings;
using ZenriTix.OBTATIX.FenteNor.Navigation;
using ZenriTix.OBTATIX.FenteNor.MapLibrary;
using ZenriTix.OBTATIX.FenteNor.Panels;
using System.Drawing;
using ZenriTix.OBTATIX.FenteNor.BaseTypes;
using ZenriTix.OBTATIX.FenteNor.Collections;
using LocalOpenNETCF.Drawing;

namespace ZenriTix.OBTATIX.FenteNor.Manageres
{
    public class FindingLocationManagerNT : IContentPanelManager
    {
        /// <summary>
        /// Raised only after TargetLocation has been set, so handlers can read the chosen road from
        /// it.
        /// </summary>
        public event OnClickedHandlerNT OnTargetLocationStayedEvent;

        private IRealApplicationNT m_IRealApplication = null;
        private NavigationNT m_Navigation = null;
        private MapAddressNT m_TargetLocation = null;

        public FindingLocationManagerNT()
        {
        }

        public void Initialize(IRealApplicationNT IRealApplication, NavigationNT Navigation)
        {
            m_IRealApplication = IRealApplication;
            m_Navigation = Navigation;
        }

        /// <summary>
        /// Passes a long press to the panel and repaints the application when the panel answers
        /// Terminate; the result is returned unchanged.
        /// </summary>
        private MouseStayingActionResultNT OnLongStayingHelper(PanelBaseNT Panel, Point Location)
        {
            MouseStayingActionResultNT Result = Panel.MouseStaying(Location);
            if (Result == MouseStayingActionResultNT.Terminate)
            {
                m_IRealApplication.OnInvalidate();
            }
            return Result;
        }

        public MapAddressNT TargetLocation
        {
            get { return m_TargetLocation; }
            set { m_TargetLocation = value; }
        }

        #region IContentPanelManager Members

        void IContentPanelManager.OnStart(GraphicsEx RealGraphics, Rectangle RealRectangle)
        {
        }

        void IContentPanelManager.OnResize(Rectangle RealRectangle, Rectangle MapRectangle)
        {
        }

        void IContentPanelManager.OnSettingsChanged()
        {
        }

        void IContentPanelManager.OnPanelBackgroundChanged()
        {
        }

        void IContentPanelManager.OnStop(GraphicsEx RealGraphics, Rectangle RealRectangle)
        {
        }

        void IContentPanelManager.OnPaintOverMap(BitmapNT SurfaceBitmap, Rectangle ScreenRectangle)
        {
        }

        void IContentPanelManager.OnPaint(BitmapNT SurfaceBitmap, Rectangle ScreenRectangle)
        {
        }

        void IContentPanelManager.OnPaintPressed(BitmapNT SurfaceBitmap, Rectangle ScreenRectangle, Point Location)
        {
        }

        bool IContentPanelManager.OnClick(Point Location, bool LongClick)
        {
            // Clicks on the content area are never handled here.
            return false;
        }

        MouseStayingActionResultNT IContentPanelManager.OnLongStaying(Point Location)
        {
            return MouseStayingActionResultNT.None;
        }

        bool IContentPanelManager.OnMapClicked(Point Location, bool LongClick)
        {

            return false;

        }

        bool IContentPanelManager.OnMapBeingStayed(Point Location, bool LongClick)
        {
            MapPanelNT MapPanel = MapPanelNT.Instance;
            // h is the offset from the map's left edge; v flips the Y axis so it counts up from
            // the bottom. Example: a map at Y=20 with Height=200 and a press at Y=70 gives v = 200
            // - (70 - 20) = 150.
            short h = (short)(Location.X - MapPanel.Rectangle.X);
            short v = (short)(MapPanel.Rectangle.Height - (Location.Y - MapPanel.Rectangle.Y));
            int Latitude = 0;
            int Longitude = 0;
            // Longitude comes before Latitude in this call, the opposite order to the LocationNT
            // constructor below.
            NTWrapper.cmScreen2Merc(h, v, ref Longitude, ref Latitude);
            ApplicationSettingsNT Settings = ApplicationSettingsNT.Instance;
            LocationNT TheClickLocation = new LocationNT(Latitude, Longitude);
            MapAddressNT TheRoard = m_Navigation.Routing.FindNearestRoad(TheClickLocation);
            // If no road is found, or the road is a walkway while the routing settings avoid
            // walkways, the hold is refused: TargetLocation keeps its old value and no event is
            // raised.
            if (TheRoard == null || (TheRoard.IsWalkway && Settings.RoutingAvoidWalkway == true))
            {
                return false;
            }
            else
            {
                // Assigned before the event fires so that subscribers see the new road.
                TargetLocation = TheRoard;
                if (OnTargetLocationStayedEvent != null)
                {
                    OnTargetLocationStayedEvent(this, Location, LongClick);
                }
            }
            return true;
        }

        void IContentPanelManager.OnTimer()
        {
        }

        /// <summary>
        /// Reports false for every point, so this manager never claims a screen area of its own.
        /// </summary>
        bool IContentPanelManager.IntersectsWith(Point Location)
        {
            return false;
        }

        void IContentPanelManager.OnEnter(BaseApplicationStateNT State, Enum ManagerMode)
        {
        }

        void IContentPanelManager.OnLeave()
        {
        }

        #endregion
    }
}
