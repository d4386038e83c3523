/*
 * Shows an InformationPanelNT for a location picked on the map and turns the panel's buttons into
 * routing changes. OnStart creates the panel and subscribes to its eleven events, and OnStop
 * unsubscribes and disposes it. Most other members forward to the panel, so they only work between
 * those two calls. Initialize has to come before OnStart because the panel is given the navigation
 * object. A press-and-hold on the map sets TargetLocation, which also looks up a nearby mark and
 * via point, and then shows the panel. Button handlers either edit NavigationNT routing or
 * re-raise one of this class's events.
 */
using System;
using System.Collections.Generic;
using ZenriTix.OBTATIX.FenteNor.Panels;
using ZenriTix.OBTATIX.FenteNor.WindowsCE;
using System.Drawing;
using ZenriTix.OBTATIX.FenteNor.BaseTypes;
using ZenriTix.OBTATIX.FenteNor.Navigation;
using ZenriTix.OBTATIX.FenteNor.Collections;
using LocalOpenNETCF.Drawing;

namespace ZenriTix.OBTATIX.FenteNor.Manageres
{
    public class InformationManagerNT : IContentPanelManager
    {
        /// <summary>
        /// Search radius passed to both FindNearestPoint calls in the TargetLocation setter,
        /// together with the panel's parent rectangle; the unit is whatever those methods use.
        /// </summary>
        private const int MAXIMAL_DISTANCE_TO_NEAREST_MARK_POINT = 10;

        /// <summary>
        /// These five events carry no logic here: panel clicks are re-raised on them with this
        /// manager as sender.
        /// </summary>
        public event OnClickedHandlerNT OnFullInfoClickedEvent;
        public event OnClickedHandlerNT OnAddMarkClickedEvent;
        public event OnClickedHandlerNT OnEditMarkClickedEvent;
        public event OnClickedHandlerNT OnSwitchToNavigationStateClickedEvent;
        public event OnHandlerNT OnForceUpdateOfMapEvent;

        private IRealApplicationNT m_IRealApplication = null;
        private NavigationNT m_Navigation = null;
        private MarkListNT m_MarkList = null;
        /// <summary>
        /// Starts as InformationPanel; the State setter is the only place that changes it.
        /// </summary>
        private InformationManagerStateNT m_State = InformationManagerStateNT.InformationPanel;

        private InformationPanelNT m_InformationPanel = null;

        public InformationManagerNT()
        {

        }

        public void Initialize(IRealApplicationNT IRealApplication, NavigationNT Navigation, MarkListNT MarkList) {
            m_IRealApplication = IRealApplication;
            m_Navigation = Navigation;
            m_MarkList = MarkList;
        }

        private MouseStayingActionResultNT OnLongStayingHelper(PanelBaseNT Panel, Point Location) {
            MouseStayingActionResultNT Result = Panel.MouseStaying(Location);
            if (Result == MouseStayingActionResultNT.Terminate) {
                m_IRealApplication.OnInvalidate();
            }
            return Result;
        }

        /// <summary>
        /// Reads and writes go through m_InformationPanel, so this property needs OnStart to have
        /// run.
        /// </summary>
        public LocationNT TargetLocation {
            get { return m_InformationPanel.TargetLocation; }
            set {
                // A mark within the radius replaces the raw location as the panel's target, which
                // is what later lets the edit handler find a MarkPointNT.
                MarkPointNT MarkPoint = (MarkPointNT) m_MarkList.FindNearestPoint(value, MAXIMAL_DISTANCE_TO_NEAREST_MARK_POINT,
                                                                                 m_InformationPanel.ParentRectangle);
                // The nearest via point in the routing list is looked up separately and handed to
                // the panel; the remove-via handler later takes it back from there.
                m_InformationPanel.TargetPoint = m_Navigation.Routing.TargetPointList.FindNearestPoint(value, MAXIMAL_DISTANCE_TO_NEAREST_MARK_POINT,
                                                                                 m_InformationPanel.ParentRectangle);
                // Example: a hold near a saved mark shows that mark, while a hold on open map
                // keeps the plain LocationNT.
                m_InformationPanel.TargetLocation = (MarkPoint != null) ? MarkPoint : value;                
            }
        }

        public InformationManagerStateNT State {
            get { return m_State; }
            // The panel is shown and the screen repainted even when the value does not change, so
            // assigning the current state works as a refresh; OnMapBeingStayed and OnExternDelete
            // rely on that.
            set {
                m_State = value;
                m_InformationPanel.Visible = true;
                m_IRealApplication.OnInvalidate();
            }
        }

        #region IContentPanelManager Members

        void IContentPanelManager.OnStart(GraphicsEx RealGraphics, Rectangle RealRectangle)
        {
            // A new panel is built on every start. The handler list below must stay identical to
            // the one removed in OnStop so that every subscription is undone.
            m_InformationPanel = new InformationPanelNT(RealRectangle);
            m_InformationPanel.Initialize(m_Navigation, m_IRealApplication);
            m_InformationPanel.OnInformationClickedEvent += new OnClickedHandlerNT(InformationPanel_OnInformationClicked);
            m_InformationPanel.OnMarkPointAddClickedEvent += new OnClickedHandlerNT(InformationPanel_OnMarkPointAddClicked);
            m_InformationPanel.OnMarkPointEditClickedEvent += new OnClickedHandlerNT(InformationPanel_OnMarkPointEditClicked);
            m_InformationPanel.OnDestinationAssignClickedEvent += new OnClickedHandlerNT(InformationPanel_OnDestinationAssignClicked);
            m_InformationPanel.OnSourceAssignClickedEvent += new OnClickedHandlerNT(InformationPanel_OnSourceAssignClicked);
            m_InformationPanel.OnBlockedRoadAssignClickedEvent += new OnClickedHandlerNT(InformationPanel_OnBlockedRoadAssignClicked);
            m_InformationPanel.OnBlockedRoadRemoveClickedEvent += new OnClickedHandlerNT(InformationPanel_OnBlockedRoadRemoveClicked);
            m_InformationPanel.OnCloseClickedEvent += new OnClickedHandlerNT(InformationPanel_OnCloseClicked);
            m_InformationPanel.OnSetViaClickedEvent += new OnClickedHandlerNT(InformationPanel_OnSetViaClicked);
            m_InformationPanel.OnRemoveViaClickedEvent += new OnClickedHandlerNT(InformationPanel_OnRemoveViaClicked);
            m_InformationPanel.OnExternalDeleteEvent += new OnClickedHandlerNT(InformationPanel_OnExternDelete);
        }

        void IContentPanelManager.OnResize(Rectangle RealRectangle, Rectangle MapRectangle)
        {
            // The panel is laid out against the map area rather than the whole window, and its
            // children are recomputed to match.
            m_InformationPanel.ParentRectangle = MapRectangle;
            m_InformationPanel.CalculateChildLayout();
        }

        void IContentPanelManager.OnSettingsChanged()
        {
            m_InformationPanel.OnSettingsChanged();
        }

        void IContentPanelManager.OnPanelBackgroundChanged()
        {
        }

        void IContentPanelManager.OnStop(GraphicsEx RealGraphics, Rectangle RealRectangle)
        {
            // Removing with a fresh delegate works because delegates compare equal when their
            // target and method match.
            m_InformationPanel.OnInformationClickedEvent -= new OnClickedHandlerNT(InformationPanel_OnInformationClicked);
            m_InformationPanel.OnMarkPointAddClickedEvent -= new OnClickedHandlerNT(InformationPanel_OnMarkPointAddClicked);
            m_InformationPanel.OnMarkPointEditClickedEvent -= new OnClickedHandlerNT(InformationPanel_OnMarkPointEditClicked);
            m_InformationPanel.OnDestinationAssignClickedEvent -= new OnClickedHandlerNT(InformationPanel_OnDestinationAssignClicked);
            m_InformationPanel.OnSourceAssignClickedEvent -= new OnClickedHandlerNT(InformationPanel_OnSourceAssignClicked);
            m_InformationPanel.OnBlockedRoadAssignClickedEvent -= new OnClickedHandlerNT(InformationPanel_OnBlockedRoadAssignClicked);
            m_InformationPanel.OnBlockedRoadRemoveClickedEvent -= new OnClickedHandlerNT(InformationPanel_OnBlockedRoadRemoveClicked);
            m_InformationPanel.OnCloseClickedEvent -= new OnClickedHandlerNT(InformationPanel_OnCloseClicked);
            m_InformationPanel.OnSetViaClickedEvent -= new OnClickedHandlerNT(InformationPanel_OnSetViaClicked);
            m_InformationPanel.OnRemoveViaClickedEvent -= new OnClickedHandlerNT(InformationPanel_OnRemoveViaClicked);
            m_InformationPanel.OnExternalDeleteEvent -= new OnClickedHandlerNT(InformationPanel_OnExternDelete);
            // Once the field is null, any later paint, click or resize call fails until OnStart
            // creates a new panel.
            if (m_InformationPanel != null)
            {
                m_InformationPanel.Dispose();
                m_InformationPanel = null;
            }
        }

        void IContentPanelManager.OnPaintOverMap(BitmapNT SurfaceBitmap, Rectangle ScreenRectangle)
        {
            m_InformationPanel.DrawOverMap(SurfaceBitmap, ScreenRectangle);
        }

        void IContentPanelManager.OnPaint(BitmapNT SurfaceBitmap, Rectangle ScreenRectangle)
        {
            m_InformationPanel.Draw(SurfaceBitmap, ScreenRectangle);
        }

        void IContentPanelManager.OnPaintPressed(BitmapNT SurfaceBitmap, Rectangle ScreenRectangle, Point Location)
        {
            m_InformationPanel.DrawPressed(SurfaceBitmap, ScreenRectangle, Location);
        }

        bool IContentPanelManager.OnClick(Point Location, bool LongClick)
        {
            if (m_InformationPanel.MouseClick(Location, LongClick))
            {
                return true;
            }
            return false;
        }

        MouseStayingActionResultNT IContentPanelManager.OnLongStaying(Point Location)
        {
            MouseStayingActionResultNT Result = MouseStayingActionResultNT.None;
            // The helper repaints the application when the panel answers Terminate; any result
            // other than None is passed on.
            Result = OnLongStayingHelper(m_InformationPanel, Location);
            if (Result != MouseStayingActionResultNT.None)
            {
                return Result;
            }
            return MouseStayingActionResultNT.None;
        }

        bool IContentPanelManager.OnMapClicked(Point Location, bool LongClick)
        {
            return false;
        }

        bool IContentPanelManager.OnMapBeingStayed(Point Location, bool LongClick)
        {
            MapPanelNT MapPanel = MapPanelNT.Instance;
            short h = (short)(Location.X - MapPanel.Rectangle.X);
            short v = (short)(MapPanel.Rectangle.Height - (Location.Y - MapPanel.Rectangle.Y));
            int Latitude = 0;
            int Longitude = 0;
            // Same flipped-Y conversion as in the other managers, and Longitude again comes before
            // Latitude.
            MapLibrary.NTWrapper.cmScreen2Merc(h, v, ref Longitude, ref Latitude);
            // Goes through the TargetLocation setter, so the mark and via-point lookups apply to
            // the held point too.
            TargetLocation = new LocationNT(Latitude, Longitude);
            // Re-assigns the state so the panel becomes visible and the screen is repainted.
            State = InformationManagerStateNT.InformationPanel;
            return true;
        }

        void IContentPanelManager.OnTimer()
        {
        }

        /// <summary>
        /// Hit-testing is left entirely to the panel.
        /// </summary>
        bool IContentPanelManager.IntersectsWith(Point Location)
        {
            if (m_InformationPanel.IntersectsWith(Location))
            {
                return true;
            }
            return false;
        }

        void IContentPanelManager.OnEnter(BaseApplicationStateNT State, Enum ManagerMode)
        {
            // this.State is needed because the parameter named State hides the property; entering
            // always resets to the information panel.
            this.State = InformationManagerStateNT.InformationPanel;
        }

        void IContentPanelManager.OnLeave()
        {
        }

        #endregion

        #region Events
        private void InformationPanel_OnInformationClicked(object Sender, Point Location, bool LongClick)
        {
            if (OnFullInfoClickedEvent != null)
            {
                OnFullInfoClickedEvent(this, Location, LongClick);
            }
        }

        private void InformationPanel_OnMarkPointAddClicked(object Sender, Point Location, bool LongClick) 
        {
            if (OnAddMarkClickedEvent != null)
            {
                OnAddMarkClickedEvent(this, Location, LongClick);
            }
        }

        private void InformationPanel_OnMarkPointEditClicked(object Sender, Point Location, bool LongClick) 
        {
            // Edit is only forwarded when the current target is a mark; for a plain location the
            // click is ignored.
            MarkPointNT MarkPoint = TargetLocation as MarkPointNT;
            if (MarkPoint == null)
            {
                return;
            }
            if (OnEditMarkClickedEvent != null)
            {
                OnEditMarkClickedEvent(this, Location, LongClick);
            }
        }

        private void InformationPanel_OnDestinationAssignClicked(object Sender, Point Location, bool LongClick) 
        {
            // The destination is set and the route rebuilt whether or not there is a GPS fix; the
            // route is made active only when there is a fix.
            m_Navigation.Routing.StopPoint.AssignLocation(TargetLocation, TargetPointModeNT.DirectDestination);
            if (m_Navigation.CurrentGPSInformation.Fix) {
                m_Navigation.ActivateRoute();                
            } else {
                m_Navigation.DeactivateRoute();
            }
            m_Navigation.CreateRoute();
            if (OnSwitchToNavigationStateClickedEvent != null) {
                OnSwitchToNavigationStateClickedEvent(this, Location, LongClick);
            }
        }

        private void InformationPanel_OnSourceAssignClicked(object Sender, Point Location, bool LongClick) 
        {
            // A new start point always leaves the route inactive before it is rebuilt.
            m_Navigation.Routing.StartPoint.AssignLocation(TargetLocation, TargetPointModeNT.DirectDestination);
            m_Navigation.DeactivateRoute();
            m_Navigation.CreateRoute();
            if (OnSwitchToNavigationStateClickedEvent != null)
            {
                OnSwitchToNavigationStateClickedEvent(this, Location, LongClick);
            }
        }

        private void InformationPanel_OnBlockedRoadAssignClicked(object Sender, Point Location, bool LongClick) 
        {
            m_Navigation.AddBlockedRoad(m_InformationPanel.TargetLocation);
            // Assigning the panel's own value back re-runs its TargetLocation setter after the
            // blocked-road change, and the map is then asked to redraw.
            m_InformationPanel.TargetLocation = m_InformationPanel.TargetLocation;
            if (OnForceUpdateOfMapEvent != null)
            {
                OnForceUpdateOfMapEvent(this);
            }
        }

        private void InformationPanel_OnBlockedRoadRemoveClicked(object Sender, Point Location, bool LongClick) 
        {
            m_Navigation.RemoveBlockedRoad(m_InformationPanel.TargetLocation);
            // Same refresh as after adding a blocked road.
            m_InformationPanel.TargetLocation = m_InformationPanel.TargetLocation;
            if (OnForceUpdateOfMapEvent != null)
            {
                OnForceUpdateOfMapEvent(this);
            }
        }

        private void InformationPanel_OnCloseClicked(object Sender, Point Location, bool LongClick) 
        {
            // Closing raises the same event as assigning a source or destination.
            if (OnSwitchToNavigationStateClickedEvent != null)
            {
                OnSwitchToNavigationStateClickedEvent(this, Location, LongClick);
            }
        }

        private void InformationPanel_OnSetViaClicked(object Sender, Point Location, bool LongClick) 
        {
            // A new via point is built from the panel's target. It is only shown and routed if the
            // list accepts it, which Add signals with an index of zero or more.
            TargetPointNT Target = new TargetPointNT();

            Target.AssignLocation(m_InformationPanel.TargetLocation, TargetPointModeNT.DirectDestination); 
            if (m_Navigation.Routing.TargetPointList.Add(Target) >= 0)
            {
                // The panel's appearance and layout are refreshed before the route is rebuilt.
                m_InformationPanel.TargetPoint = Target;
                m_InformationPanel.UpdateVisualAppearance();
                m_InformationPanel.CalculateChildLayout();
                m_Navigation.CreateRoute();
            }
        }

        private void InformationPanel_OnRemoveViaClicked(object Sender, Point Location, bool LongClick) 
        {
            // The reference is taken before the panel's copy is cleared so that the same object
            // can be removed from the routing list.
            TargetPointNT Target = m_InformationPanel.TargetPoint;
            m_InformationPanel.TargetPoint = null;
            m_Navigation.Routing.TargetPointList.Remove(Target);
            m_InformationPanel.UpdateVisualAppearance();
            m_InformationPanel.CalculateChildLayout();
            m_Navigation.CreateRoute();
        }

        private void InformationPanel_OnExternDelete(object Sender, Point Location, bool LongClick)
        {
            m_InformationPanel.TargetPoint = null;
            // Rebuilding from the bare coordinates drops any mark object and runs the setter
            // again, so the mark and via-point searches are repeated against the current lists.
            TargetLocation = new LocationNT(TargetLocation.Latitude, TargetLocation.Longitude);
            // The panel is shown and repainted again only when the manager is in the
            // InformationPanel state.
            if (m_State == InformationManagerStateNT.InformationPanel)
            {
                State = InformationManagerStateNT.InformationPanel;
            }
        }

        #endregion
    }
}
