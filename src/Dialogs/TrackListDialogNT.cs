/*
 * Shows a list of tracks in a table, with a title, a close button and a row of action buttons, all
 * filling the parent area. The caller builds the dialog, calls Initialize with the application and
 * a track collection, and then calls StartUsing to fill the table. CalculateChildLayout places
 * every child, and OnSettingsChanged runs it again. Drawing, pressed drawing and clicks go to the
 * base first or last and then to each child in a fixed order. Close clicks go out through
 * OnCloseClickedEvent, and table selection or invalidation asks the application to repaint.
 */
#region using

using System;
using System.Drawing;

using ZenriTix.OBTATIX.FenteNor.BaseTypes;
using ZenriTix.OBTATIX.FenteNor.Collections;
using ZenriTix.OBTATIX.FenteNor.Localization;
using ZenriTix.OBTATIX.FenteNor.WindowsCE;

#endregion

namespace ZenriTix.OBTATIX.FenteNor.Dialogs
{
	/// <summary>
	/// Owns all its child controls and fonts, and releases them in Dispose.
	/// </summary>
	public class TrackListDialogNT : ContentDialogNT
	{
		private const string TEXT_FONT_NAME = "Arial";

		private const int TITLE_FONT_SIZE = 14;
		private const int TEXT_FONT_SIZE = 10;
		/// <summary>
		/// The bold style is shared by the 14-point title font and the 10-point table font.
		/// </summary>
		private const FontStyle TEXT_FONT_STYLE = FontStyle.Bold;

		/// <summary>
		/// Horizontal padding, in pixels, on both sides of the title row; CalculateChildLayout
		/// subtracts both from the title width and uses the right one to inset the close button.
		/// </summary>
		private const int LEFT_TEXT_OFFSET_X = 4;
		private const int RIGHT_TEXT_OFFSET_X = 4;
		private const int TEXT_OFFSET_Y = 0;

		private const int DELIMITER_HEIGHT = 2;

		/// <summary>
		/// Raised from CloseButton_OnClicked with the dialog, not the button, as sender.
		/// </summary>
		public event OnClickedHandlerNT OnCloseClickedEvent;

		private TableViewNT m_TracksView = null;

		/// <summary>
		/// Stays null until Initialize runs, and both table handlers dereference it, so Initialize
		/// must come before any table selection or invalidation.
		/// </summary>
		private IRealApplicationNT m_IRealApplication = null;

		/// <summary>
		/// Stays null until Initialize runs, and StartUsing reads Count from it, so StartUsing
		/// throws if it is called first.
		/// </summary>
		private TrackCollectionNT m_TrackCollection = null;

		private ButtonNT m_CloseButton = null;

		/// <summary>
		/// Each enabled/disabled pair is laid out at the same point; only the enabled buttons get
		/// click handlers.
		/// </summary>
		private ButtonNT m_IncreaseEnabledButton = null;
		private ButtonNT m_IncreaseDisabledButton = null;
		private ButtonNT m_EditEnabledButton = null;
		private ButtonNT m_EditDisabledButton = null;
		private ButtonNT m_DeleteEnabledButton = null;
		private ButtonNT m_DeleteDisabledButton = null;
		private ButtonNT m_DiscardButton = null;

		private FontNT m_TitleFont = null;
		private FontNT m_TextFont = null;

		private LabelNT m_TitleLabel = null;

		// ---------------------------------------------------------------------------
		public TrackListDialogNT(Rectangle Rectangle, IRealApplicationNT IRealApplication) : base(false, Rectangle, IRealApplication)
		{
			m_CloseButton = new ButtonNT(this, ImageResourceNT.IDR_FAKE_BITMAP, ImageResourceNT.IDR_FAKE_BITMAP);
			m_CloseButton.OnClickedEvent += new OnClickedHandlerNT(CloseButton_OnClicked);

			m_CloseButton.Visible = true;

			m_IncreaseEnabledButton = new ButtonNT(this, ImageResourceNT.IDR_FAKE_BITMAP, ImageResourceNT.IDR_FAKE_BITMAP);
			m_IncreaseEnabledButton.OnClickedEvent += new OnClickedHandlerNT(IncreaseButton_OnClicked);
			m_IncreaseEnabledButton.Visible = true;

			// Built with a single image and given no click handler, unlike the enabled buttons.
			m_IncreaseDisabledButton = new ButtonNT(this, ImageResourceNT.IDR_FAKE_BITMAP);

			m_EditEnabledButton = new ButtonNT(this, ImageResourceNT.IDR_FAKE_BITMAP, ImageResourceNT.IDR_FAKE_BITMAP);
			m_EditEnabledButton.OnClickedEvent += new OnClickedHandlerNT(EditButton_OnClicked);
			m_EditEnabledButton.Visible = true;

			m_EditDisabledButton = new ButtonNT(this, ImageResourceNT.IDR_FAKE_BITMAP);

			m_DeleteEnabledButton = new ButtonNT(this, ImageResourceNT.IDR_FAKE_BITMAP, ImageResourceNT.IDR_FAKE_BITMAP);
			m_DeleteEnabledButton.OnClickedEvent += new OnClickedHandlerNT(DeleteButton_OnClicked);
			m_DeleteEnabledButton.Visible = true;
			m_DeleteDisabledButton = new ButtonNT(this, ImageResourceNT.IDR_FAKE_BITMAP);

			m_DiscardButton = new ButtonNT(this, ImageResourceNT.IDR_FAKE_BITMAP, ImageResourceNT.IDR_FAKE_BITMAP);
			m_DiscardButton.OnClickedEvent += new OnClickedHandlerNT(DiscardButton_OnClicked);
			// Starts hidden and is laid out in the same slot as the increase buttons.
			m_DiscardButton.Visible = false;

			m_TitleFont = new FontNT(TEXT_FONT_NAME, TITLE_FONT_SIZE, TEXT_FONT_STYLE);
			m_TextFont = new FontNT(TEXT_FONT_NAME, TEXT_FONT_SIZE, TEXT_FONT_STYLE);

			// The title starts empty; CalculateChildLayout assigns the localized text on every
			// layout pass.
			m_TitleLabel = new LabelNT(Rectangle, m_TitleFont, string.Empty);

			// The standard rectangle is only a start value, because CalculateChildLayout assigns
			// it again before the table lays itself out.
			m_TracksView = new TableViewNT(ListViewNT.StandardRectangle, m_TextFont);
			m_TracksView.OnItemSelectedEvent += new OnClickedHandlerNT(TracksView_OnItemSelected);
			m_TracksView.OnInvalidateEvent += new OnClickedHandlerNT(TracksView_OnInvalidate);
		}

		/// <summary>
		/// Each child first loses its handlers, then is disposed, and its field is set to null, so
		/// a second call skips it; the base is disposed last.
		/// </summary>
		public override void Dispose()
		{
			if(m_CloseButton != null)
			{
				m_CloseButton.OnClickedEvent -= CloseButton_OnClicked;

				m_CloseButton.Dispose();
				m_CloseButton = null;
			}

			if(m_IncreaseEnabledButton != null)
			{
				m_IncreaseEnabledButton.OnClickedEvent -= IncreaseButton_OnClicked;

				m_IncreaseEnabledButton.Dispose();
				m_IncreaseEnabledButton = null;
			}

			if(m_IncreaseDisabledButton != null)
			{
				m_IncreaseDisabledButton.Dispose();
				m_IncreaseDisabledButton = null;
			}

			if(m_EditEnabledButton != null)
			{
				m_EditEnabledButton.OnClickedEvent -= EditButton_OnClicked;

				m_EditEnabledButton.Dispose();
				m_EditEnabledButton = null;
			}

			if(m_EditDisabledButton != null)
			{
				m_EditDisabledButton.Dispose();
				m_EditDisabledButton = null;
			}

			if(m_DeleteEnabledButton != null)
			{
				m_DeleteEnabledButton.OnClickedEvent -= DeleteButton_OnClicked;

				m_DeleteEnabledButton.Dispose();
				m_DeleteEnabledButton = null;
			}

			if(m_DeleteDisabledButton != null)
			{
				m_DeleteDisabledButton.Dispose();
				m_DeleteDisabledButton = null;
			}

			if(m_DiscardButton != null)
			{
				m_DiscardButton.OnClickedEvent -= DiscardButton_OnClicked;

				m_DiscardButton.Dispose();
				m_DiscardButton = null;
			}

			if(m_TitleFont != null)
			{
				m_TitleFont.Dispose();
				m_TitleFont = null;
			}

			if(m_TextFont != null)
			{
				m_TextFont.Dispose();
				m_TextFont = null;
			}

			if(m_TitleLabel != null)
			{
				m_TitleLabel.Dispose();
				m_TitleLabel = null;
			}

			if(m_TracksView != null)
			{
				m_TracksView.OnItemSelectedEvent -= TracksView_OnItemSelected;
				m_TracksView.OnInvalidateEvent -= TracksView_OnInvalidate;

				m_TracksView.Dispose();
				m_TracksView = null;
			}

			base.Dispose();
		}

		/// <summary>
		/// Stores the references as given; nothing here copies them or lays out the dialog.
		/// </summary>
		public void Initialize(IRealApplicationNT IRealApplication, TrackCollectionNT TrackCollection)
		{
			m_IRealApplication = IRealApplication;
			m_TrackCollection = TrackCollection;
		}

		/// <summary>
		/// Wraps each track, in index order, in a TrackInfoValueNT and hands the array to the
		/// table. For example, three tracks give an array of length 3 at indices 0 to 2, and an
		/// empty collection gives an empty array. The table is then reset to page 1.
		/// </summary>
		public void StartUsing()
		{
			TrackInfoValueNT[] i_Array = new TrackInfoValueNT[m_TrackCollection.Count];

			TrackInfoNT i_TrackInfo;
			for(int i = 0; i < i_Array.Length; i++)
			{
				i_TrackInfo = m_TrackCollection[i];
				i_Array[i] = new TrackInfoValueNT(i_TrackInfo);
			}

			m_TracksView.Values = i_Array;
			m_TracksView.CurrentPage = 1;
		}

		public override void CalculateChildLayout()
		{
			// Makes the dialog fill its parent, so the Width, X and Y used below are the parent's.
			Rectangle = ParentRectangle;

			// Localizing here means OnSettingsChanged, which reruns this method, also refreshes
			// the title text.
			m_TitleLabel.Text = LocalizerNT.Localize("TRACK_LIST_TITLE");

			// Landscape is true when the area is narrower than it is tall; both branches compute
			// the same positions.
			bool i_Landscape = Rectangle.Width < Rectangle.Height;

			if(i_Landscape)
			{
				// The top row is as tall as the taller of the title text and the close button. For
				// example, a title of 20 with a button of 32 gives 32.
				int i_TopHeight = Math.Max(m_TitleLabel.MinimalHeight, m_CloseButton.Height);
				int i_BottomHeight = Math.Max(m_IncreaseEnabledButton.Height, Math.Max(m_EditEnabledButton.Height, m_DeleteEnabledButton.Height));

				int i_Y = Y;

				// The title starts at X plus the left offset and is centered vertically, at (32 -
				// 20) / 2 = 6 in the example. Its width leaves room for the close button: with
				// Width 240 and a 32-pixel button, it is 240 - 4 - 4 - 4 - 32 = 196.
				m_TitleLabel.Rectangle = new Rectangle(X + LEFT_TEXT_OFFSET_X, i_Y + (i_TopHeight - m_TitleLabel.MinimalHeight) / 2, Width - 4 - LEFT_TEXT_OFFSET_X - RIGHT_TEXT_OFFSET_X - m_CloseButton.Width, i_TopHeight);

				// The close button is right-aligned inside the right offset. With Width 240 and a
				// 32-pixel button, its x is 240 - 4 - 32 = 204, and it is centered in the top row.
				m_CloseButton.RelativeLocation = new Point(Width - RIGHT_TEXT_OFFSET_X - m_CloseButton.Width, i_Y + (i_TopHeight - m_CloseButton.Height) / 2);

				i_Y += i_TopHeight;

				// The width left after the three buttons is split into four equal gaps: before,
				// between and after them. With Width 240 and three 48-pixel buttons, the gap is
				// (240 - 144) / 4 = 24, so the buttons land at x = 24, 96 and 168. Integer
				// division drops any remainder.
				int i_ButtonDistance = (Width - m_IncreaseEnabledButton.Width - m_EditEnabledButton.Width - m_DeleteEnabledButton.Width) / 4;
				int i_X = i_ButtonDistance;

				m_IncreaseEnabledButton.RelativeLocation = new Point(i_X, i_Y + (i_BottomHeight - m_IncreaseEnabledButton.Height) / 2);
				// The disabled twin is placed on the same point, centered with the enabled
				// button's height.
				m_IncreaseDisabledButton.RelativeLocation = new Point(i_X, i_Y + (i_BottomHeight - m_IncreaseEnabledButton.Height) / 2);
				// The discard button takes the increase slot's x but is centered with the delete
				// button's height.
				m_DiscardButton.RelativeLocation = new Point(i_X, i_Y + (i_BottomHeight - m_DeleteEnabledButton.Height) / 2);

				i_X += m_IncreaseEnabledButton.Width + i_ButtonDistance;

				m_EditEnabledButton.RelativeLocation = new Point(i_X, i_Y + (i_BottomHeight - m_EditEnabledButton.Height) / 2);
				m_EditDisabledButton.RelativeLocation = new Point(i_X, i_Y + (i_BottomHeight - m_EditEnabledButton.Height) / 2);

				i_X += m_EditEnabledButton.Width + i_ButtonDistance;

				m_DeleteEnabledButton.RelativeLocation = new Point(i_X, i_Y + (i_BottomHeight - m_DeleteEnabledButton.Height) / 2);
				m_DeleteDisabledButton.RelativeLocation = new Point(i_X, i_Y + (i_BottomHeight - m_DeleteEnabledButton.Height) / 2);

				i_Y += i_BottomHeight;

				// The table always gets the standard rectangle, whatever the rows above take, and
				// then lays out its own children.
				m_TracksView.Rectangle = ListViewNT.StandardRectangle;
				m_TracksView.CalculateChildLayout();
			}
			else
			{
				int i_TopHeight = Math.Max(m_TitleLabel.MinimalHeight, m_CloseButton.Height);
				int i_BottomHeight = Math.Max(m_IncreaseEnabledButton.Height, Math.Max(m_EditEnabledButton.Height, m_DeleteEnabledButton.Height));

				int i_Y = Y;

				m_TitleLabel.Rectangle = new Rectangle(X + LEFT_TEXT_OFFSET_X, i_Y + (i_TopHeight - m_TitleLabel.MinimalHeight) / 2, Width - 4 - LEFT_TEXT_OFFSET_X - RIGHT_TEXT_OFFSET_X - m_CloseButton.Width, i_TopHeight);

				m_CloseButton.RelativeLocation = new Point(Width - RIGHT_TEXT_OFFSET_X - m_CloseButton.Width, i_Y + (i_TopHeight - m_CloseButton.Height) / 2);

				i_Y += i_TopHeight;

				int i_ButtonDistance = (Width - m_IncreaseEnabledButton.Width - m_EditEnabledButton.Width - m_DeleteEnabledButton.Width) / 4;
				int i_X = i_ButtonDistance;

				m_IncreaseEnabledButton.RelativeLocation = new Point(i_X, i_Y + (i_BottomHeight - m_IncreaseEnabledButton.Height) / 2);
				m_IncreaseDisabledButton.RelativeLocation = new Point(i_X, i_Y + (i_BottomHeight - m_IncreaseEnabledButton.Height) / 2);
				m_DiscardButton.RelativeLocation = new Point(i_X, i_Y + (i_BottomHeight - m_DeleteEnabledButton.Height) / 2);

				i_X += m_IncreaseEnabledButton.Width + i_ButtonDistance;

				m_EditEnabledButton.RelativeLocation = new Point(i_X, i_Y + (i_BottomHeight - m_EditEnabledButton.Height) / 2);
				m_EditDisabledButton.RelativeLocation = new Point(i_X, i_Y + (i_BottomHeight - m_EditEnabledButton.Height) / 2);

				i_X += m_EditEnabledButton.Width + i_ButtonDistance;

				m_DeleteEnabledButton.RelativeLocation = new Point(i_X, i_Y + (i_BottomHeight - m_DeleteEnabledButton.Height) / 2);
				m_DeleteDisabledButton.RelativeLocation = new Point(i_X, i_Y + (i_BottomHeight - m_DeleteEnabledButton.Height) / 2);

				i_Y += i_BottomHeight;

				m_TracksView.Rectangle = ListViewNT.StandardRectangle;
				m_TracksView.CalculateChildLayout();
			}

			// The base layout runs after the children have been positioned.
			base.CalculateChildLayout();
		}

		// ---------------------------------------------------------------------------
		public override void OnSettingsChanged()
		{
			// A full layout pass also applies a changed language to the title.
			CalculateChildLayout();
		}

		// ---------------------------------------------------------------------------
		public override void Draw(BitmapNT SurfaceBitmap, Rectangle ScreenRectangle)
		{
			// A hidden dialog draws none of its children.
			if(!Visible) {return;}

			// The base draws first so the children paint over it. Both members of each
			// enabled/disabled pair are asked to draw at the same slot, so their own state decides
			// which one shows.
			base.Draw(SurfaceBitmap, ScreenRectangle);

			m_CloseButton.Draw(SurfaceBitmap, ScreenRectangle);
			m_TitleLabel.Draw(SurfaceBitmap, ScreenRectangle);
			m_TracksView.Draw(SurfaceBitmap, ScreenRectangle);

			m_IncreaseEnabledButton.Draw(SurfaceBitmap, ScreenRectangle);
			m_IncreaseDisabledButton.Draw(SurfaceBitmap, ScreenRectangle);
			m_EditEnabledButton.Draw(SurfaceBitmap, ScreenRectangle);
			m_EditDisabledButton.Draw(SurfaceBitmap, ScreenRectangle);
			m_DeleteEnabledButton.Draw(SurfaceBitmap, ScreenRectangle);
			m_DeleteDisabledButton.Draw(SurfaceBitmap, ScreenRectangle);
			m_DiscardButton.Draw(SurfaceBitmap, ScreenRectangle);
		}

		/// <summary>
		/// Follows the same order as Draw and passes the touch location on to every child.
		/// </summary>
		public override void DrawPressed(BitmapNT SurfaceBitmap, Rectangle ScreenRectangle, Point Location)
		{
			if(!Visible) {return;}

			base.DrawPressed(SurfaceBitmap, ScreenRectangle, Location);

			m_CloseButton.DrawPressed(SurfaceBitmap, ScreenRectangle, Location);
			m_TitleLabel.DrawPressed(SurfaceBitmap, ScreenRectangle, Location);
			m_TracksView.DrawPressed(SurfaceBitmap, ScreenRectangle, Location);

			m_IncreaseEnabledButton.DrawPressed(SurfaceBitmap, ScreenRectangle, Location);
			m_IncreaseDisabledButton.DrawPressed(SurfaceBitmap, ScreenRectangle, Location);
			m_EditEnabledButton.DrawPressed(SurfaceBitmap, ScreenRectangle, Location);
			m_EditDisabledButton.DrawPressed(SurfaceBitmap, ScreenRectangle, Location);
			m_DeleteEnabledButton.DrawPressed(SurfaceBitmap, ScreenRectangle, Location);
			m_DeleteDisabledButton.DrawPressed(SurfaceBitmap, ScreenRectangle, Location);
			m_DiscardButton.DrawPressed(SurfaceBitmap, ScreenRectangle, Location);
		}

		#region user events

		// ---------------------------------------------------------------------------
		public override bool MouseClick(Point Location, bool LongClick)
		{
			// A hidden dialog reports the click as unhandled. Otherwise the first child that
			// handles the click ends the chain: close, table, discard, the enabled buttons, then
			// the disabled ones. In each shared slot the enabled button therefore gets the first
			// chance.
			if(!Visible) {return false;}

			// Close
			if(m_CloseButton.MouseClick(Location, LongClick))
			{
				return true;
			}

			// Table View
			if(m_TracksView.MouseClick(Location, LongClick))
			{
				return true;
			}

			// Discard
			if(m_DiscardButton.MouseClick(Location, LongClick))
			{
				return true;
			}

			// Increase buttons
			if(m_IncreaseEnabledButton.MouseClick(Location, LongClick))
			{
				return true;
			}

			// Edit buttons
			if(m_EditEnabledButton.MouseClick(Location, LongClick))
			{
				return true;
			}

			// Delete buttons
			if(m_DeleteEnabledButton.MouseClick(Location, LongClick))
			{
				return true;
			}

			// Increase buttons
			if(m_IncreaseDisabledButton.MouseClick(Location, LongClick))
			{
				return true;
			}

			// Edit buttons
			if(m_EditDisabledButton.MouseClick(Location, LongClick))
			{
				return true;
			}

			// Delete buttons
			if(m_DeleteDisabledButton.MouseClick(Location, LongClick))
			{
				return true;
			}

			// A click that no child handles is left to the base dialog.
			return base.MouseClick(Location, LongClick);
		}

		private void CloseButton_OnClicked(object Sender, Point Location, bool LongClick)
		{
			// The check is needed because raising an event with no subscribers would throw a
			// NullReferenceException.
			if(OnCloseClickedEvent != null)
			{
				OnCloseClickedEvent(this, Location, LongClick);
			}
		}

		private void TracksView_OnItemSelected(object Sender, Point Location, bool LongClick)
		{
			// Any selection in the table needs a repaint, which the application performs.
			m_IRealApplication.OnInvalidate();
		}

		private void TracksView_OnInvalidate(object Sender, Point Location, bool LongClick)
		{
			// Passes the table's own repaint request on to the application.
			m_IRealApplication.OnInvalidate();
		}

		private void IncreaseButton_OnClicked(object Sender, Point Location, bool LongClick) {}
		private void EditButton_OnClicked(object Sender, Point Location, bool LongClick) {}
		private void DeleteButton_OnClicked(object Sender, Point Location, bool LongClick) {}
		private void DiscardButton_OnClicked(object Sender, Point Location, bool LongClick) {}

		#endregion
	}
}
