/*
 * Shows a pop-up panel of actions for one selected map location: information, add or edit a mark
 * point, set start or destination, block or unblock the nearest road, set or remove a via point,
 * and close. The constructor creates ten buttons and routes each click to a private handler that
 * re-raises a matching panel event, with the panel itself as sender. Initialize must supply the
 * navigation object before a non-null TargetLocation is set, because the setter calls
 * UpdateVisualAppearance, which queries routing through it. Setting TargetLocation hooks deletion
 * of a mark point, chooses which button of each pair is shown, and recomputes the layout.
 * DrawOverMap marks the location with a cross, and Dispose unhooks and releases every button.
 */
using System.Drawing;

using LocalOpenNETCF.Drawing;

using ZenriTix.OBTATIX.FenteNor.BaseTypes;
using ZenriTix.OBTATIX.FenteNor.Collections;
using ZenriTix.OBTATIX.FenteNor.MapLibrary;
using ZenriTix.OBTATIX.FenteNor.Navigation;
using ZenriTix.OBTATIX.FenteNor.Settings;
using ZenriTix.OBTATIX.FenteNor.WindowsCE;


namespace ZenriTix.OBTATIX.FenteNor.Panels
{
	public class InformationPanelNT : ContentPanelNT
	{
		#region events

		/// <summary>
		/// Each event is raised only by the matching button handler below, and it receives this
		/// panel as sender rather than the button that was pressed.
		/// </summary>
		public event OnClickedHandlerNT OnInformationClickedEvent;
		public event OnClickedHandlerNT OnMarkPointAddClickedEvent;
		public event OnClickedHandlerNT OnMarkPointEditClickedEvent;
		public event OnClickedHandlerNT OnDestinationAssignClickedEvent;
		public event OnClickedHandlerNT OnBlockedRoadAssignClickedEvent;
		public event OnClickedHandlerNT OnBlockedRoadRemoveClickedEvent;
		public event OnClickedHandlerNT OnSetViaClickedEvent;
		public event OnClickedHandlerNT OnRemoveViaClickedEvent;
		public event OnClickedHandlerNT OnSourceAssignClickedEvent;
		public event OnClickedHandlerNT OnCloseClickedEvent;

		/// <summary>
		/// Raised when the mark point currently held in TargetLocation is deleted elsewhere; it
		/// passes an empty Point and LongClick false, since no click is involved.
		/// </summary>
		public event OnClickedHandlerNT OnExternalDeleteEvent;

		#endregion events

		#region constructors

		/// <summary>
		/// Buttons get no position or visibility here: positions come from CalculateChildLayout and
		/// visibility from UpdateVisualAppearance, both of which run when TargetLocation is set or
		/// settings change.
		/// </summary>
		public InformationPanelNT(Rectangle Rectangle) : base(true, Rectangle)
		{
			//set up buttons

			m_InformationButton = new ButtonNT(this, ImageResourceNT.IDR_PNG_INFO_1, ImageResourceNT.IDR_PNG_INFO_3);

			// The add/edit, block/unblock and set/remove-via buttons form pairs; each pair shares
			// one position and UpdateVisualAppearance shows exactly one button of it, so they
			// appear to toggle in place.
			m_MarkPointAddButton = new ButtonNT(this, ImageResourceNT.IDR_PNG_MARK_1, ImageResourceNT.IDR_PNG_MARK_3);
			m_MarkPointEditButton = new ButtonNT(this, ImageResourceNT.IDR_PNG_EDMARK_1, ImageResourceNT.IDR_PNG_EDMARK_3);

			m_DestinationAssignButton = new ButtonNT(this, ImageResourceNT.IDR_PNG_DEST_M_1, ImageResourceNT.IDR_PNG_DEST_M_3);
			m_SourceAssignButton = new ButtonNT(this, ImageResourceNT.IDR_PNG_START_1, ImageResourceNT.IDR_PNG_START_3);

			m_BlockedRoadAssignButton = new ButtonNT(this, ImageResourceNT.IDR_PNG_BLCK_1, ImageResourceNT.IDR_PNG_BLCK_3);
			m_BlockedRoadRemoveButton = new ButtonNT(this, ImageResourceNT.IDR_PNG_UBLCK_1, ImageResourceNT.IDR_PNG_UBLCK_3);

			m_SetViaPoint = new ButtonNT(this, ImageResourceNT.IDR_PNG_VIAP_1, ImageResourceNT.IDR_PNG_VIAP_3);
			m_RemoveViaPoint = new ButtonNT(this, ImageResourceNT.IDR_PNG_DVIAP_1, ImageResourceNT.IDR_PNG_DVIAP_3);

			m_CloseButton = new ButtonNT(this, ImageResourceNT.IDR_PNG_CLS_P_1, ImageResourceNT.IDR_PNG_CLS_P_3);

			//pop up handlers

			m_InformationButton.OnClickedEvent +=new OnClickedHandlerNT(InformationButton_OnClicked);
			m_MarkPointAddButton.OnClickedEvent +=new OnClickedHandlerNT(MarkPointAddButton_OnClicked);
			m_MarkPointEditButton.OnClickedEvent +=new OnClickedHandlerNT(MarkPointEditButton_OnClicked);
			m_DestinationAssignButton.OnClickedEvent +=new OnClickedHandlerNT(DestinationAssignButton_OnClicked);
			m_SourceAssignButton.OnClickedEvent +=new OnClickedHandlerNT(SourceAssignButton_OnClicked);
			m_BlockedRoadAssignButton.OnClickedEvent +=new OnClickedHandlerNT(BlockedRoadAssignButton_OnClicked);
			m_BlockedRoadRemoveButton.OnClickedEvent +=new OnClickedHandlerNT(BlockedRoadRemoveButton_OnClicked);
			m_SetViaPoint.OnClickedEvent +=new OnClickedHandlerNT(SetViaPoint_OnClicked);
			m_RemoveViaPoint.OnClickedEvent +=new OnClickedHandlerNT(RemoveViaPoint_OnClicked);
			m_CloseButton.OnClickedEvent +=new OnClickedHandlerNT(CloseButton_OnClicked);
		}

		#endregion constructors

		#region methods

		/// <summary>
		/// Only stores the references. m_Navigation is read by UpdateVisualAppearance whenever
		/// TargetLocation is non-null, so this call has to come before the first non-null location
		/// is assigned.
		/// </summary>
		public void Initialize(NavigationNT Navigation, IRealApplicationNT IRealApplication)
		{
            m_IRealApplication = IRealApplication;
			m_Navigation = Navigation;
		}

		/// <summary>
		/// Each button is unsubscribed, disposed and set to null behind a null check, so a second
		/// Dispose call skips the buttons and goes straight to the base class. Removal with a new
		/// delegate works because delegates with the same target and method compare equal.
		/// </summary>
		public override void Dispose()
		{
			//pop up handlers

			if (m_InformationButton != null)
			{
				m_InformationButton.OnClickedEvent -= new OnClickedHandlerNT(InformationButton_OnClicked);
				m_InformationButton.Dispose();
				m_InformationButton = null;
			}

			if (m_MarkPointAddButton != null)
			{
				m_MarkPointAddButton.OnClickedEvent -= new OnClickedHandlerNT(MarkPointAddButton_OnClicked);
				m_MarkPointAddButton.Dispose();
				m_MarkPointAddButton = null;
			}

			if (m_MarkPointEditButton != null)
			{
				m_MarkPointEditButton.OnClickedEvent -= new OnClickedHandlerNT(MarkPointEditButton_OnClicked);
				m_MarkPointEditButton.Dispose();
				m_MarkPointEditButton = null;
			}

			if (m_DestinationAssignButton != null)
			{
				m_DestinationAssignButton.OnClickedEvent -= new OnClickedHandlerNT(DestinationAssignButton_OnClicked);
				m_DestinationAssignButton.Dispose();
				m_DestinationAssignButton = null;
			}

			if (m_SourceAssignButton != null)
			{
				m_SourceAssignButton.OnClickedEvent -= new OnClickedHandlerNT(SourceAssignButton_OnClicked);
				m_SourceAssignButton.Dispose();
				m_SourceAssignButton = null;
			}

			if (m_BlockedRoadAssignButton != null)
			{
				m_BlockedRoadAssignButton.OnClickedEvent -= new OnClickedHandlerNT(BlockedRoadAssignButton_OnClicked);
				m_BlockedRoadAssignButton.Dispose();
				m_BlockedRoadAssignButton = null;
			}

			if (m_BlockedRoadRemoveButton != null)
			{
				m_BlockedRoadRemoveButton.OnClickedEvent -= new OnClickedHandlerNT(BlockedRoadRemoveButton_OnClicked);
				m_BlockedRoadRemoveButton.Dispose();
				m_BlockedRoadRemoveButton = null;
			}

			if (m_CloseButton != null)
			{
				m_CloseButton.OnClickedEvent -= new OnClickedHandlerNT(CloseButton_OnClicked);
				m_CloseButton.Dispose();
				m_CloseButton = null;
			}

			if (m_SetViaPoint != null)
			{
				m_SetViaPoint.OnClickedEvent -= new OnClickedHandlerNT(SetViaPoint_OnClicked);
				m_SetViaPoint.Dispose();
				m_SetViaPoint = null;
			}

			if (m_RemoveViaPoint != null)
			{
				m_RemoveViaPoint.OnClickedEvent -= new OnClickedHandlerNT(RemoveViaPoint_OnClicked);
				m_RemoveViaPoint.Dispose();
				m_RemoveViaPoint = null;
			}

			base.Dispose();
		}

		/// <summary>
		/// A plain store: unlike TargetLocation, setting it does not refresh the buttons, so the
		/// set/remove-via pair only reflects a change at the next UpdateVisualAppearance call.
		/// </summary>
		public TargetPointNT TargetPoint
		{
			get
			{
				return m_TargetPoint;
			}
			set
			{
				m_TargetPoint = value;
			}
		}

        public LocationNT TargetLocation
		{
			get
			{
				return m_TargetLocation;
			}
			set
			{
                // Keeps the deletion subscription tied to the current location only. Going from
                // mark point A to a plain LocationNT unhooks A and hooks nothing. Setting the same
                // mark point again first removes and then re-adds the handler, so it is never
                // attached twice.
                MarkPointNT p1 = m_TargetLocation as MarkPointNT;

                MarkPointNT p2 = value as MarkPointNT;

                bool sub = false;

                bool add = false;

                if (p2 != null)
                {
                    add = true;
                }

                if (p1 != null)
                {
                    sub = true;
                }

                if (sub)
                {
                    ((MarkPointNT)m_TargetLocation).OnCollectionPointDeletedEvent -= new OnCollectionPointDeletedHandlerNT(MarkPoint_OnExternalDelete);
                }

				// The old value is unhooked above before this assignment, because after it the old
				// reference can no longer be reached.
				m_TargetLocation = value;

                if (add)
                {
                    ((MarkPointNT)m_TargetLocation).OnCollectionPointDeletedEvent += new OnCollectionPointDeletedHandlerNT(MarkPoint_OnExternalDelete);
                }

				// Visibility is refreshed before layout; both must run after the assignment, since
				// each reads the new location or positions the buttons it affects.
				UpdateVisualAppearance();

				CalculateChildLayout();
			}
		}
		
		/// <summary>
		/// Returns early on a null location. Otherwise it looks up the nearest road and checks
		/// blocking at that road's coordinates, not at the target itself. When no road is found,
		/// blockedRoad stays false and the block button is shown. A MarkPointNT target shows Edit
		/// instead of Add, and a non-null TargetPoint shows Remove Via instead of Set Via.
		/// </summary>
		public void UpdateVisualAppearance()
		{
			if (TargetLocation == null)
			{
				return;
			}

			ApplicationSettingsNT applicationSettings = ApplicationSettingsNT.Instance;

			MapAddressNT mapAddress = m_Navigation.Routing.FindNearestRoad(TargetLocation);

			bool road = mapAddress != null;

			bool blockedRoad = false;

			if (road)
			{
				blockedRoad = m_Navigation.IsBlockedRoad(new LocationNT(mapAddress.Latitude, mapAddress.Longitude));
			}

			MarkPointNT markPoint = TargetLocation as MarkPointNT;

			m_InformationButton.Visible = true;
			m_MarkPointAddButton.Visible = markPoint == null;
			m_MarkPointEditButton.Visible = markPoint != null;
			m_DestinationAssignButton.Visible = true;
			m_SourceAssignButton.Visible = true;
			m_BlockedRoadAssignButton.Visible = !blockedRoad;
			m_BlockedRoadRemoveButton.Visible = blockedRoad;
			m_CloseButton.Visible = true;
			m_SetViaPoint.Visible = m_TargetPoint == null;
			m_RemoveViaPoint.Visible = m_TargetPoint != null;
		}

		//this function will new and suggest the new rectangles for the components

		public override void CalculateChildLayout()
		{
			// The layout table gives absolute screen positions; each one is turned into a position
			// relative to the panel by subtracting the panel origin. For example, with the panel
			// at (10, 200) and the information button at (20, 210), the button's relative location
			// is (10, 10).
			Rectangle = LayoutNT.GetRectangle(LayoutRectanglesNT.INFORMATION_PANEL_RECTANGLE);

			Point informationButtonPosition = LayoutNT.GetPosition(LayoutPositionsNT.INFORMATION_PANEL_INFORMATION_BUTTON_POSITION);
			Point startAssignPosition = LayoutNT.GetPosition(LayoutPositionsNT.INFORMATION_PANEL_START_ASSIGN_POSITION);
			Point destinationAssignPosition = LayoutNT.GetPosition(LayoutPositionsNT.INFORMATION_PANEL_DESTINATION_ASSIGN_POSITION);
			Point addMarkPosition = LayoutNT.GetPosition(LayoutPositionsNT.INFORMATION_PANEL_ADD_MARK_POSITION);
			Point blockedRoadPosition = LayoutNT.GetPosition(LayoutPositionsNT.INFORMATION_PANEL_BLOCKED_ROAD_POSITION);
			Point setViaPosition = LayoutNT.GetPosition(LayoutPositionsNT.INFORMATION_PANEL_SET_VIA_POSITION);
			Point closeButtonPosition = LayoutNT.GetPosition(LayoutPositionsNT.INFORMATION_PANEL_CLOSE_BUTTON_POSITION);

			informationButtonPosition.X -= Rectangle.X;
			informationButtonPosition.Y -= Rectangle.Y;
			startAssignPosition.X -= Rectangle.X;
			startAssignPosition.Y -= Rectangle.Y;
			destinationAssignPosition.X -= Rectangle.X;
			destinationAssignPosition.Y -= Rectangle.Y;
			addMarkPosition.X -= Rectangle.X;
			addMarkPosition.Y -= Rectangle.Y;
			blockedRoadPosition.X -= Rectangle.X;
			blockedRoadPosition.Y -= Rectangle.Y;
			setViaPosition.X -= Rectangle.X;
			setViaPosition.Y -= Rectangle.Y;
			closeButtonPosition.X -= Rectangle.X;
			closeButtonPosition.Y -= Rectangle.Y;

			m_InformationButton.RelativeLocation = informationButtonPosition;
			m_SourceAssignButton.RelativeLocation = startAssignPosition;
			m_DestinationAssignButton.RelativeLocation = destinationAssignPosition;
			m_MarkPointAddButton.RelativeLocation = addMarkPosition;
			// Both buttons of a pair take the same position; only the visible one is seen.
			m_MarkPointEditButton.RelativeLocation = addMarkPosition;
			m_BlockedRoadAssignButton.RelativeLocation = blockedRoadPosition;
			m_BlockedRoadRemoveButton.RelativeLocation = blockedRoadPosition;
			m_SetViaPoint.RelativeLocation = setViaPosition;
			m_RemoveViaPoint.RelativeLocation = setViaPosition;
			m_CloseButton.RelativeLocation = closeButtonPosition;

			// The base call runs last, after every button has its relative location.
			base.CalculateChildLayout();
		}

		/// <summary>
		/// Reruns the same refresh-then-layout sequence as the TargetLocation setter, because
		/// settings can change the layout table.
		/// </summary>
		public override void OnSettingsChanged()
		{
			UpdateVisualAppearance();

			CalculateChildLayout();
		}

		//this function will draw the target point cross

		private void DrawTargetPoint(BitmapNT SurfaceBitmap, Rectangle ScreenRectangle)
		{
			int x = 0, y = 0;

			// The wrapper takes longitude before latitude. On any error code nothing is drawn.
			NTWrapper.cmErr error = NTWrapper.cmMerc2Screen(TargetLocation.Longitude, TargetLocation.Latitude, ref x, ref y);

			if (error != NTWrapper.cmErr.cm_NO_ERROR)
			{
				return;
			}

			Rectangle rectangle = MapPanelNT.Instance.Rectangle;

			// The converted y counts upward from the bottom of the map panel, so it is flipped and
			// offset into screen space. With the map panel at (0, 40), height 200 and a converted
			// point of (50, 30), the cross lands at (50, 210). The difference is cast to short
			// before being added.
			x += rectangle.X;
			y = rectangle.Y + (short)(rectangle.Height - y);

			//check that we are actually on screen

			bool draw = true;

			// The cross is skipped only when its centre lies more than TARGET_POINT_CROSS_WIDTH
			// outside the screen rectangle, so a cross sitting partly off the edge is still drawn.
			if (x < ScreenRectangle.X - TARGET_POINT_CROSS_WIDTH)
			{
				draw = false;
			}

			if (x > ScreenRectangle.X + ScreenRectangle.Width + TARGET_POINT_CROSS_WIDTH)
			{
				draw = false;
			}

			if (y < ScreenRectangle.Y - TARGET_POINT_CROSS_WIDTH)
			{
				draw = false;
			}

			if (y > ScreenRectangle.Y + ScreenRectangle.Height + TARGET_POINT_CROSS_WIDTH)
			{
				draw = false;
			}

			//draw now

			if(draw)
			{
				GraphicsEx graphics = SurfaceBitmap.CreateGraphics();

				PenEx pen = null;

				pen = new PenEx(TARGET_POINT_COLOR.Color, TARGET_POINT_PEN_WIDTH);

				// Integer halving of 27 gives 13, so with x = 100 the horizontal stroke runs from
				// 87 to 114; the +1 makes the arm lengths match around the centre. The vertical
				// stroke below follows the same rule.
				graphics.DrawLine(pen, x - TARGET_POINT_CROSS_WIDTH / 2, y, x + TARGET_POINT_CROSS_WIDTH / 2 + 1, y);
				pen.Dispose();
				pen = null;

				pen = new PenEx(TARGET_POINT_COLOR.Color, TARGET_POINT_PEN_WIDTH);

				graphics.DrawLine(pen, x, y - TARGET_POINT_CROSS_WIDTH / 2, x, y + TARGET_POINT_CROSS_WIDTH / 2 + 1);
				pen.Dispose();
				pen = null;

				// The graphics object taken from the bitmap is handed back once both strokes are
				// done.
				SurfaceBitmap.ReleaseGraphics(graphics);
			}
		}

        /// <summary>
        /// The panel background is drawn first, then every button on top of it. Paired buttons
        /// share a position and both are asked to draw.
        /// </summary>
        public override void Draw(BitmapNT SurfaceBitmap, Rectangle ScreenRectangle)
		{
			if (!Visible)
			{
				return;
			}

			base.Draw(SurfaceBitmap, ScreenRectangle);

			m_InformationButton.Draw(SurfaceBitmap, ScreenRectangle);
			m_MarkPointAddButton.Draw(SurfaceBitmap, ScreenRectangle);
			m_MarkPointEditButton.Draw(SurfaceBitmap, ScreenRectangle);
			m_DestinationAssignButton.Draw(SurfaceBitmap, ScreenRectangle);
			m_SourceAssignButton.Draw(SurfaceBitmap, ScreenRectangle);
			m_BlockedRoadAssignButton.Draw(SurfaceBitmap, ScreenRectangle);
			m_BlockedRoadRemoveButton.Draw(SurfaceBitmap, ScreenRectangle);
			m_SetViaPoint.Draw(SurfaceBitmap, ScreenRectangle);
			m_RemoveViaPoint.Draw(SurfaceBitmap, ScreenRectangle);
			m_CloseButton.Draw(SurfaceBitmap, ScreenRectangle);
		}

		/// <summary>
		/// Mirrors Draw, passing the press location down so each button can decide whether to
		/// render its pressed image.
		/// </summary>
		public override void DrawPressed(BitmapNT SurfaceBitmap, Rectangle ScreenRectangle, Point Location)
		{
			if (!Visible)
			{
				return;
			}

			base.DrawPressed(SurfaceBitmap, ScreenRectangle, Location);

			m_InformationButton.DrawPressed(SurfaceBitmap, ScreenRectangle, Location);
			m_MarkPointAddButton.DrawPressed(SurfaceBitmap, ScreenRectangle, Location);
			m_MarkPointEditButton.DrawPressed(SurfaceBitmap, ScreenRectangle, Location);
			m_DestinationAssignButton.DrawPressed(SurfaceBitmap, ScreenRectangle, Location);
			m_SourceAssignButton.DrawPressed(SurfaceBitmap, ScreenRectangle, Location);
			m_BlockedRoadAssignButton.DrawPressed(SurfaceBitmap, ScreenRectangle, Location);
			m_BlockedRoadRemoveButton.DrawPressed(SurfaceBitmap, ScreenRectangle, Location);
			m_SetViaPoint.DrawPressed(SurfaceBitmap, ScreenRectangle, Location);
			m_RemoveViaPoint.DrawPressed(SurfaceBitmap, ScreenRectangle, Location);
			m_CloseButton.DrawPressed(SurfaceBitmap, ScreenRectangle, Location);
		}

		/// <summary>
		/// Called separately from Draw, for the map layer; it draws only the target cross, and only
		/// while the panel is visible and has a location.
		/// </summary>
		public override void DrawOverMap(BitmapNT SurfaceBitmap, Rectangle ScreenRectangle)
		{
			if (!Visible || TargetLocation == null)
			{
				return;
			}

			DrawTargetPoint(SurfaceBitmap, ScreenRectangle);
		}

        /// <summary>
        /// Buttons are asked in a fixed order and the first one that returns true ends the search.
        /// When no button takes the click, the result is whether the point lies inside the panel,
        /// so a click on empty panel area still returns true.
        /// </summary>
        public override bool MouseClick(Point Location, bool LongClick)
		{
			if (!Visible)
			{
				return false;
			}

			if (m_InformationButton.MouseClick(Location, LongClick))
			{
				return true;
			}

			if (m_MarkPointAddButton.MouseClick(Location, LongClick))
			{
				return true;
			}

			if (m_MarkPointEditButton.MouseClick(Location, LongClick))
			{
				return true;
			}

			if (m_DestinationAssignButton.MouseClick(Location, LongClick))
			{
				return true;
			}

			if (m_SourceAssignButton.MouseClick(Location, LongClick))
			{
				return true;
			}

			if (m_BlockedRoadAssignButton.MouseClick(Location, LongClick))
			{
				return true;
			}

			if (m_BlockedRoadRemoveButton.MouseClick(Location, LongClick))
			{
				return true;
			}

			if (m_SetViaPoint.MouseClick(Location, LongClick))
			{
				return true;
			}

			if (m_RemoveViaPoint.MouseClick(Location, LongClick))
			{
				return true;
			}

			if (m_CloseButton.MouseClick(Location, LongClick))
			{
				return true;
			}

            return IntersectsWith(Location);
		}

		/// <summary>
		/// All ten handlers follow the same pattern: they ignore the button's Sender and re-raise
		/// with this panel, passing on the original Location and LongClick, and they do nothing
		/// when the event has no subscribers.
		/// </summary>
		private void InformationButton_OnClicked(object Sender, Point Location, bool LongClick)
		{
			if (OnInformationClickedEvent != null)
			{
				OnInformationClickedEvent(this, Location, LongClick);
			}
		}

		private void MarkPointAddButton_OnClicked(object Sender, Point Location, bool LongClick)
		{
			if (OnMarkPointAddClickedEvent != null)
			{
				OnMarkPointAddClickedEvent(this, Location, LongClick);
			}
		}

		private void MarkPointEditButton_OnClicked(object Sender, Point Location, bool LongClick)
		{
			if (OnMarkPointEditClickedEvent != null)
			{
				OnMarkPointEditClickedEvent(this, Location, LongClick);
			}
		}

		private void DestinationAssignButton_OnClicked(object Sender, Point Location, bool LongClick)
		{
			if (OnDestinationAssignClickedEvent != null)
			{
				OnDestinationAssignClickedEvent(this, Location, LongClick);
			}
		}

		private void SourceAssignButton_OnClicked(object Sender, Point Location, bool LongClick)
		{
			if (OnSourceAssignClickedEvent != null)
			{
				OnSourceAssignClickedEvent(this, Location, LongClick);
			}
		}

		private void BlockedRoadAssignButton_OnClicked(object Sender, Point Location, bool LongClick)
		{
			if (OnBlockedRoadAssignClickedEvent != null)
			{
				OnBlockedRoadAssignClickedEvent(this, Location, LongClick);
			}
		}

		private void BlockedRoadRemoveButton_OnClicked(object Sender, Point Location, bool LongClick)
		{
			if (OnBlockedRoadRemoveClickedEvent != null)
			{
				OnBlockedRoadRemoveClickedEvent(this, Location, LongClick);
			}
		}

		private void CloseButton_OnClicked(object Sender, Point Location, bool LongClick)
		{
			if (OnCloseClickedEvent != null)
			{
				OnCloseClickedEvent(this, Location, LongClick);
			}
		}

		private void SetViaPoint_OnClicked(object Sender, Point Location, bool LongClick)
		{
			if (OnSetViaClickedEvent != null)
			{
				OnSetViaClickedEvent(this, Location, LongClick);
			}
		}

		private void RemoveViaPoint_OnClicked(object Sender, Point Location, bool LongClick)
		{
			if (OnRemoveViaClickedEvent != null)
			{
				OnRemoveViaClickedEvent(this, Location, LongClick);
			}
		}

        /// <summary>
        /// Hooked only on the mark point currently held in m_TargetLocation; it forwards the
        /// deletion as OnExternalDeleteEvent with an empty Point and LongClick false.
        /// </summary>
        void MarkPoint_OnExternalDelete(object Sender)
        {
            if (OnExternalDeleteEvent != null)
            {
                OnExternalDeleteEvent(this, new System.Drawing.Point(), false);
            }
        }

		#endregion methods

		#region fields

		private IRealApplicationNT m_IRealApplication = null;
		private NavigationNT m_Navigation = null;

        /// <summary>
        /// May hold a MarkPointNT. Changing it only through the TargetLocation setter keeps the
        /// deletion subscription consistent.
        /// </summary>
        private LocationNT m_TargetLocation = null;
		/// <summary>
		/// Its null or non-null state decides which via-point button UpdateVisualAppearance shows.
		/// </summary>
		private TargetPointNT m_TargetPoint = null;

		private ButtonNT m_InformationButton = null;
		private ButtonNT m_MarkPointAddButton = null;
        private ButtonNT m_MarkPointEditButton = null;
		private ButtonNT m_DestinationAssignButton = null;
		private ButtonNT m_BlockedRoadAssignButton = null;
		private ButtonNT m_BlockedRoadRemoveButton = null;
		private ButtonNT m_SetViaPoint = null;
		private ButtonNT m_RemoveViaPoint = null;
		private ButtonNT m_SourceAssignButton = null;
		private ButtonNT m_CloseButton = null;

		#endregion fields

		#region constants

		/// <summary>
		/// The cross is 27 pixels across, drawn with 3-pixel strokes; the same width also serves as
		/// the off-screen margin in DrawTargetPoint.
		/// </summary>
		private const int TARGET_POINT_PEN_WIDTH = 3;
		private const int TARGET_POINT_CROSS_WIDTH = 27;

		/// <summary>
		/// Read once, when the class is initialised; every stroke of the cross uses this colour.
		/// </summary>
		private static readonly ColorNT TARGET_POINT_COLOR = ColorNT.MarkedTextColor;

		#endregion constants
	}
}
