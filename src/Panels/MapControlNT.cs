/*
 * Overlay panel over the map that holds five image buttons and re-raises their clicks as its own
 * events, with the panel as sender. The constructor builds and wires the buttons. Initialize must
 * then supply the application, GPS, routing and navigation objects before OnTimer runs or the
 * show-route button is clicked, because both use them without a null check. OnTimer is polled to
 * show or hide the show-route and back buttons. CalculateChildLayout places every button from the
 * layout table and picks one of two back-button spots, depending on whether show-route is visible.
 */
using System.Drawing;

using ZenriTix.OBTATIX.FenteNor.WindowsCE;
using ZenriTix.OBTATIX.FenteNor.MapLibrary;
using ZenriTix.OBTATIX.FenteNor.Navigation;
using ZenriTix.OBTATIX.FenteNor.BaseTypes;
using ZenriTix.OBTATIX.FenteNor.Settings;

namespace ZenriTix.OBTATIX.FenteNor.Panels
{
    public class MapControlNT : ContentPanelNT
    {
        /// <summary>
        /// Subscribers receive the panel as sender, not the button, together with the click
        /// location and the long-click flag.
        /// </summary>
        public event OnClickedHandlerNT OnZoomInClickedEvent = null;
        public event OnClickedHandlerNT OnZoomOutClickedEvent = null;
        public event OnClickedHandlerNT OnCloseApplicationClickedEvent = null;
        public event OnClickedHandlerNT OnShowRouteClickedEvent = null;
        public event OnClickedHandlerNT OnBackClickedEvent = null;

		private IRealApplicationNT		m_IRealApplication   = null;
		private GPSInformationNT        m_GPSInformation     = null;
        private RoutingNT               m_Routing            = null;
        private NavigationNT            m_Navigation         = null;

        private ButtonNT                m_ZoomInButton       = null;
        private ButtonNT                m_ZoomOutButton      = null;
        private ButtonNT                m_CloseApplicationButton = null;
        private ButtonNT                m_ShowRouteButton = null;
        private ButtonNT				m_BackButton = null;
        /// <summary>
        /// Both back-button slots are filled only by CalculateChildLayout. The main slot is used
        /// while show-route is visible and the alternative slot otherwise, so OnTimer must not run
        /// before the first layout pass or the button moves to Point.Empty.
        /// </summary>
        private Point					m_BackButtonPos = Point.Empty;
        private Point					m_BackButtonAltPos = Point.Empty;
        
        public MapControlNT(Rectangle	Rectangle)
            :base(true,Rectangle,PanelBaseBackgroundModeNT.CompletelyTransparent)
        {
            // Each array entry is also an assignment, so the same button objects end up both in
            // the base panel's child list and in the fields used below.
            this.ChildElements = 
                new IGUIElement[]
                {
                    m_ZoomInButton = new ButtonNT(this,ImageResourceNT.IDR_PNG_Z_IN_1,ImageResourceNT.IDR_PNG_Z_IN_3,ImageResourceNT.IDR_PNG_Z_IN_4),
                    m_ZoomOutButton = new ButtonNT(this, ImageResourceNT.IDR_PNG_Z_OUT_1,   ImageResourceNT.IDR_PNG_Z_OUT_3,ImageResourceNT.IDR_PNG_Z_OUT_4),
                    m_ShowRouteButton = new ButtonNT(this, ImageResourceNT.IDR_PNG_SW_RT_1, ImageResourceNT.IDR_PNG_SW_RT_3, ImageResourceNT.IDR_PNG_Z_OUT_4),
                    m_CloseApplicationButton = new ButtonNT(this, ImageResourceNT.IDR_PNG_CLS_B_1,  ImageResourceNT.IDR_PNG_CLS_B_3),
                    m_BackButton = new ButtonNT(this, ImageResourceNT.IDR_PNG_NOPAN_1,  ImageResourceNT.IDR_PNG_NOPAN_3),
                };

            this.m_ZoomInButton.OnClickedEvent          += new OnClickedHandlerNT(ZoomInButton_OnClicked);
            this.m_ZoomInButton.Visible                 = true;

            this.m_ZoomOutButton.OnClickedEvent         += new OnClickedHandlerNT(ZoomOutButton_OnClicked);
            this.m_ZoomOutButton.Visible                = true;

            this.m_CloseApplicationButton.OnClickedEvent+= new OnClickedHandlerNT(CloseApplicationButton_OnClicked);
            this.m_CloseApplicationButton.Visible       = true;

            this.m_ShowRouteButton.OnClickedEvent += new OnClickedHandlerNT(ShowRouteButton_OnClicked);
            // Show-route and back start hidden; only OnTimer reveals them, based on routing and
            // GPS state.
            this.m_ShowRouteButton.Visible = false;
            
            this.m_BackButton.OnClickedEvent += new OnClickedHandlerNT(BackButton_OnClicked);
            this.m_BackButton.Visible = false;

		}
		
		/// <summary>
		/// Stores references only and performs no other setup.
		/// </summary>
		public void Initialize(IRealApplicationNT IRealApplication, GPSInformationNT GPSInformation, RoutingNT Routing, NavigationNT Navigation)
		{			
			m_IRealApplication   = IRealApplication;
			m_GPSInformation     = GPSInformation;
			m_Routing			 = Routing;
			m_Navigation	     = Navigation;
        }

		/// <summary>
		/// Each button is unhooked, disposed and nulled, so a second Dispose skips it; the base
		/// disposal runs last.
		/// </summary>
		public override void Dispose()
		{
            if (this.m_ZoomInButton != null)
            {
                // Removing a freshly created delegate works because delegates compare equal when
                // their target and method match.
                this.m_ZoomInButton.OnClickedEvent -= new OnClickedHandlerNT(ZoomInButton_OnClicked);
                this.m_ZoomInButton.Dispose();
                this.m_ZoomInButton = null;
            }

            if (this.m_ZoomOutButton != null)
            {
                this.m_ZoomOutButton.OnClickedEvent -= new OnClickedHandlerNT(ZoomOutButton_OnClicked);
                this.m_ZoomOutButton.Dispose();
                this.m_ZoomOutButton = null;
            }

            if (this.m_CloseApplicationButton != null)
            {
                this.m_CloseApplicationButton.OnClickedEvent -= new OnClickedHandlerNT(CloseApplicationButton_OnClicked);
                this.m_CloseApplicationButton.Dispose();
                this.m_CloseApplicationButton = null;
            }

            if (this.m_ShowRouteButton != null)
            {
                this.m_ShowRouteButton.OnClickedEvent -= new OnClickedHandlerNT(ShowRouteButton_OnClicked);
                this.m_ShowRouteButton.Dispose();
                this.m_ShowRouteButton = null;
            }

            if (this.m_BackButton != null)
            {
                this.m_BackButton.OnClickedEvent -= new OnClickedHandlerNT(BackButton_OnClicked);
                this.m_BackButton.Dispose();
                this.m_BackButton = null;
            }

			base.Dispose();
		}

        public override void CalculateChildLayout()
        {
            // The panel always fills its parent, so the button positions below are relative to the
            // parent's rectangle.
            this.Rectangle = ParentRectangle;

            this.m_ZoomInButton.RelativeLocation  = LayoutNT.GetPosition(LayoutPositionsNT.MAP_CONTROL_PANEL_ZOOM_IN_POSITION);
            this.m_ZoomOutButton.RelativeLocation = LayoutNT.GetPosition(LayoutPositionsNT.MAP_CONTROL_PANEL_ZOOM_OUT_POSITION);
            this.m_ShowRouteButton.RelativeLocation = LayoutNT.GetPosition(LayoutPositionsNT.MAP_CONTROL_PANEL_SHOW_ROUTE_POSITION);
            this.m_CloseApplicationButton.RelativeLocation = LayoutNT.GetPosition(LayoutPositionsNT.MAP_CONTROL_PANEL_CLOSE_APP_POSITION);
            this.m_BackButtonPos = LayoutNT.GetPosition(LayoutPositionsNT.MAP_CONTROL_PANEL_BACK_BUTTON_POSITION);
            this.m_BackButtonAltPos = LayoutNT.GetPosition(LayoutPositionsNT.MAP_CONTROL_PANEL_ALTERNATIVE_BACK_BUTTON_POSITION);

            // Keeps the back button consistent with the show-route state at layout time, matching
            // the moves that OnTimer makes when that state changes.
            if (!m_ShowRouteButton.Visible)
                m_BackButton.RelativeLocation = this.m_BackButtonAltPos;
            else
                m_BackButton.RelativeLocation = this.m_BackButtonPos;

            // The base layout runs after every child location has been set.
            base.CalculateChildLayout();
        }

		public void OnTimer()
		{
            // Acts only on a change of routing state, so OnInvalidate fires once per transition
            // rather than on every tick. For example, when the route becomes calculated while
            // show-route is hidden, the button is shown, back moves to its main slot and a redraw
            // is requested.
            if (m_Routing.IsCalculated && !this.m_ShowRouteButton.Visible)
            {
                m_ShowRouteButton.Visible = true;
				//Если уже существует маршрут, то перемещаем кнопку "не следить за движением" выше, чтобы не перекрывать её кнопкой "показать маршрут"
				m_BackButton.RelativeLocation = m_BackButtonPos;
                m_IRealApplication.OnInvalidate();
            }
            else if (!m_Routing.IsCalculated && m_ShowRouteButton.Visible)
            {
                m_ShowRouteButton.Visible = false;
				//Если маршрут отсуствует, перемещаем на место, снизу ( где была кнопка "показать маршрут" )
				m_BackButton.RelativeLocation = this.m_BackButtonAltPos;
                m_IRealApplication.OnInvalidate();
            }

			// Back is visible only when NT_IsAutocenterWork returns zero or less and a GPS fix
			// exists; this visibility change does not itself call OnInvalidate.
			if (NTWrapper.NT_IsAutocenterWork() <= 0 && m_GPSInformation.Fix)
			{
				this.m_BackButton.Visible = true;
			}
			else
			{
				this.m_BackButton.Visible = false;
			}


		}
        
        /// <summary>
        /// The zoom, close and back handlers all raise the matching panel event only when it has
        /// subscribers.
        /// </summary>
        private void ZoomInButton_OnClicked(object Sender,Point Location,bool LongClick)
        {
            if (this.OnZoomInClickedEvent != null)
            {
                this.OnZoomInClickedEvent(this,Location,LongClick);
            }
        }

        private void ZoomOutButton_OnClicked(object Sender,Point Location,bool LongClick)
        {
            if (this.OnZoomOutClickedEvent != null)
            {
                this.OnZoomOutClickedEvent(this,Location,LongClick);
            }
        }

        private void CloseApplicationButton_OnClicked(object Sender,Point Location,bool LongClick)
        {
            if (this.OnCloseApplicationClickedEvent != null)
            {
                this.OnCloseApplicationClickedEvent(this,Location,LongClick);
            }
        }

        private void ShowRouteButton_OnClicked(object Sender,Point Location,bool LongClick)
        {
            // If either route end is unassigned, the click only triggers a redraw and
            // OnShowRouteClickedEvent is not raised.
            if (m_Navigation.Routing.StartPoint.Mode == Collections.TargetPointModeNT.NotAssigned ||
                m_Navigation.Routing.StopPoint.Mode  == Collections.TargetPointModeNT.NotAssigned)
            {
                m_IRealApplication.OnInvalidate();
                return;
            }

            if (this.OnShowRouteClickedEvent != null)
            {
                this.OnShowRouteClickedEvent(this, Location, LongClick);
            }
        }

        private void BackButton_OnClicked(object Sender, Point Location, bool LongClick)
        {
                if (this.OnBackClickedEvent != null)
                {
                    this.OnBackClickedEvent(this, Location, LongClick);
                }
        }

    }
}
