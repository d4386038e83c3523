/*
 * Plugs a measurement mode into the content-panel manager interface, but most members are empty:
 * it draws nothing, claims no screen area and ignores clicks on its own area. Map clicks and holds
 * are converted from screen to map coordinates and then reported as handled by returning true.
 * Initialize stores the application and navigation objects.
 */
using System;
using ZenriTix.OBTATIX.FenteNor.WindowsCE;
using ZenriTix.OBTATIX.FenteNor.Navigation;
using ZenriTix.OBTATIX.FenteNor.Panels;
using System.Drawing;
using ZenriTix.OBTATIX.FenteNor.BaseTypes;
using LocalOpenNETCF.Drawing;
using ZenriTix.OBTATIX.FenteNor.Settings;

namespace ZenriTix.OBTATIX.FenteNor.Manageres
{
    /// <summary>
    /// Holds no panel of its own; the only fields are the two below, and Initialize sets them.
    /// </summary>
    public class MeasurementManagerNT : IContentPanelManager
    {
        private IRealApplicationNT m_IRealApplication = null;
        private NavigationNT m_Navigation = null;

        public MeasurementManagerNT()
        {
           
        }

        public void Initialize(IRealApplicationNT IRealApplication, NavigationNT Navigation)
        {
            m_IRealApplication = IRealApplication;
            m_Navigation = Navigation;
        }

        /// <summary>
        /// Passes a long press to a panel and repaints the application when the panel answers
        /// Terminate; the result is returned as is.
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
            ApplicationSettingsNT ApplicationSettings = ApplicationSettingsNT.Instance;            
            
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
            return false;
        }

        MouseStayingActionResultNT IContentPanelManager.OnLongStaying(Point Location)
        {
            // No long-press handling, so None is always reported.
            return MouseStayingActionResultNT.None;
        }

        bool IContentPanelManager.OnMapClicked(Point Location, bool LongClick)
        {
            MapPanelNT MapPanel = MapPanelNT.Instance;
            // h counts from the map's left edge and v from its bottom edge. Example: a map
            // rectangle with X=10, Y=30, Height=240 and a click at (60, 90) gives h = 50 and v =
            // 240 - 60 = 180.
            short h = (short)(Location.X - MapPanel.Rectangle.X);
            short v = (short)(MapPanel.Rectangle.Height - (Location.Y - MapPanel.Rectangle.Y));
            int Latitude = 0;
            int Longitude = 0;
            // Longitude is passed before Latitude, the reverse of the variable declarations above.
            MapLibrary.NTWrapper.cmScreen2Merc(h, v, ref Longitude, ref Latitude);
            // True is returned whatever the converted coordinates are.
            return true;
        }

        bool IContentPanelManager.OnMapBeingStayed(Point Location, bool LongClick)
        {
            MapPanelNT MapPanel = MapPanelNT.Instance;
            short h = (short)(Location.X - MapPanel.Rectangle.X);
            short v = (short)(MapPanel.Rectangle.Height - (Location.Y - MapPanel.Rectangle.Y));
            int Latitude = 0;
            int Longitude = 0;
            // Same conversion and argument order as OnMapClicked; the hold is also always reported
            // as handled.
            MapLibrary.NTWrapper.cmScreen2Merc(h, v, ref Longitude, ref Latitude);
            return true;
        }

        void IContentPanelManager.OnTimer()
        {
        }

        bool IContentPanelManager.IntersectsWith(Point Location)
        {
            // No screen point is ever claimed by this manager.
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
