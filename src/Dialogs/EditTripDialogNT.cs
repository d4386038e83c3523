/*
 * Lets the user edit the trip's ordered target points by removing points and moving them up or
 * down, and commits the result to navigation only when OK is pressed. StartUsing copies the points
 * from m_Navigation.Routing.TargetPointList into the view, so Initialize must be called first.
 * Every edit works on the view's Values array alone; the close button leaves without assigning
 * anything, which discards the changes. UpdateVisualAppearance recomputes which edit buttons are
 * enabled after each selection or edit, and the edit handlers depend on it to reach them only with
 * a valid selection.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using ZenriTix.OBTATIX.FenteNor.BaseTypes;
using ZenriTix.OBTATIX.FenteNor.Collections;
using ZenriTix.OBTATIX.FenteNor.Localization;
using ZenriTix.OBTATIX.FenteNor.MapLibrary;
using ZenriTix.OBTATIX.FenteNor.Navigation;
using ZenriTix.OBTATIX.FenteNor.WindowsCE;

namespace ZenriTix.OBTATIX.FenteNor.Dialogs
{
	public class EditTripDialogNT : ContentDialogNT
	{

		private NavigationNT m_Navigation             = null;
		private ButtonNT m_CloseButton                = null;
		private TextButtonNT m_ClearPointButton		  = null;
		private TextButtonNT m_MoveUpButton           = null;
		private TextButtonNT m_MoveDownButton         = null;
		private ButtonNT m_OkButton                   = null;
		private TitleLabelNT m_TitleLabel             = null;
		
		/// <summary>
		/// Holds the working copy of the trip; its Values array is the state that the edit handlers
		/// change and that OkButton_OnClicked hands to navigation.
		/// </summary>
		private TargetPointViewNT m_TargetPointsView  = null;
		
		/// <summary>
		/// Default constructor
		/// </summary>
		/// <param name="Rectangle"></param>
		/// <param name="IRealApplication"></param>
		public EditTripDialogNT(Rectangle Rectangle, IRealApplicationNT IRealApplication) : base(false, Rectangle, IRealApplication)
		{
			m_TitleLabel = new TitleLabelNT(TitleTypeNT.CloseTitle, string.Empty);
			
			m_CloseButton = new ButtonNT(this, ImageResourceNT.IDR_PNG_CLOSE_1, ImageResourceNT.IDR_PNG_CLOSE_3);
			m_CloseButton.OnClickedEvent += new OnClickedHandlerNT(this.CloseButton_OnClicked);
			m_CloseButton.Visible = true;

			m_ClearPointButton = new TextButtonNT(this, ImageResourceNT.IDR_PNG_V_BUTT_1, ImageResourceNT.IDR_PNG_V_BUTT_3,	ImageResourceNT.IDR_PNG_V_BUTT_4, string.Empty, FontNT.ButtonFont, ColorNT.ButtonEnabledTextColor);
			m_ClearPointButton.OnClickedEvent += new OnClickedHandlerNT(this.ClearPointButton_OnClicked);
			m_ClearPointButton.SetColorForKeyStates(ColorNT.ButtonEnabledTextColor, ColorNT.ButtonEnabledTextColor, ColorNT.ButtonDisabledTextColor);
			m_ClearPointButton.Visible = true;

			m_MoveUpButton = new TextButtonNT(this, ImageResourceNT.IDR_PNG_V_BUTT_1, ImageResourceNT.IDR_PNG_V_BUTT_3,	ImageResourceNT.IDR_PNG_V_BUTT_4, string.Empty, FontNT.ButtonFont, ColorNT.ButtonEnabledTextColor);
			m_MoveUpButton.OnClickedEvent += new OnClickedHandlerNT(this.MoveUpButton_OnClicked);
			m_MoveUpButton.SetColorForKeyStates(ColorNT.ButtonEnabledTextColor, ColorNT.ButtonEnabledTextColor, ColorNT.ButtonDisabledTextColor);
			m_MoveUpButton.Visible = true;

			m_MoveDownButton = new TextButtonNT(this, ImageResourceNT.IDR_PNG_V_BUTT_1, ImageResourceNT.IDR_PNG_V_BUTT_3,	ImageResourceNT.IDR_PNG_V_BUTT_4, string.Empty, FontNT.ButtonFont, ColorNT.ButtonEnabledTextColor);
			m_MoveDownButton.OnClickedEvent += new OnClickedHandlerNT(this.MoveDownButton_OnClicked);
			m_MoveDownButton.SetColorForKeyStates(ColorNT.ButtonEnabledTextColor, ColorNT.ButtonEnabledTextColor, ColorNT.ButtonDisabledTextColor);
			m_MoveDownButton.Visible = true;

			m_OkButton = new ButtonNT(this, ImageResourceNT.IDR_PNG_ENTER_1, ImageResourceNT.IDR_PNG_ENTER_3, ImageResourceNT.IDR_PNG_ENTER_4);
			m_OkButton.OnClickedEvent += new OnClickedHandlerNT(this.OkButton_OnClicked);
			m_OkButton.Visible = true;
			
			m_TargetPointsView = new TargetPointViewNT(ListViewNT.StandardRectangle, FontNT.ButtonFont);
			m_TargetPointsView.OnItemSelectedEvent += new OnClickedHandlerNT(TargetPointsView_OnItemSelected);
			m_TargetPointsView.OnInvalidateEvent += new OnClickedHandlerNT(TargetPointsView_OnInvalidate);

			// The base dialog works with the controls through this array, so every control created
			// above is listed here.
			ChildElements = new IGUIElement[]
				{
					m_TitleLabel,
					m_CloseButton,
					m_ClearPointButton,
					m_MoveUpButton,
					m_MoveDownButton,
					m_OkButton,
					m_TargetPointsView
				};
		}

		public void Initialize(NavigationNT NavigationData)
		{
			m_Navigation = NavigationData;
		}

		/// <summary>
		/// Handlers are detached before each control is disposed; removing a new delegate works
		/// because delegates with the same target and method compare equal. Nulling the fields
		/// makes a repeated call skip them.
		/// </summary>
		public override void Dispose()
		{
			if (m_TitleLabel != null)
			{
				m_TitleLabel.Dispose();
				m_TitleLabel = null;
			}
			if (m_CloseButton != null)
			{
				m_CloseButton.OnClickedEvent -= new OnClickedHandlerNT(this.CloseButton_OnClicked);
				m_CloseButton.Dispose();
				m_CloseButton = null;
			}
			if (m_ClearPointButton != null)
			{
				m_ClearPointButton.OnClickedEvent -= new OnClickedHandlerNT(this.ClearPointButton_OnClicked);
				m_ClearPointButton.Dispose();
				m_ClearPointButton = null;
			}
			if (m_MoveUpButton != null)
			{
				m_MoveUpButton.OnClickedEvent -= new OnClickedHandlerNT(this.MoveUpButton_OnClicked);
				m_MoveUpButton.Dispose();
				m_MoveUpButton = null;
			}
			if (m_MoveDownButton != null)
			{
				m_MoveDownButton.OnClickedEvent -= new OnClickedHandlerNT(this.MoveDownButton_OnClicked);
				m_MoveDownButton.Dispose();
				m_MoveDownButton = null;
			}
			if (m_OkButton != null)
			{
				m_OkButton.OnClickedEvent -= new OnClickedHandlerNT(this.OkButton_OnClicked);
				m_OkButton.Dispose();
				m_OkButton = null;
			}
			if (m_TargetPointsView != null)
			{
				m_TargetPointsView.OnInvalidateEvent -= new OnClickedHandlerNT(TargetPointsView_OnInvalidate);
				m_TargetPointsView.OnItemSelectedEvent -= new OnClickedHandlerNT(TargetPointsView_OnItemSelected);
				m_TargetPointsView.Dispose();
				m_TargetPointsView = null;
			}

			base.Dispose ();
		}

		public void StartUsing()
		{
			// Each entry wraps an index into the routing's target list, so the view starts in the
			// same order as the current trip.
			TargetPointValueNT[] values = new TargetPointValueNT[m_Navigation.Routing.TargetPointList.Count];
			for (int i = 0; i < values.Length; i++)
			{
				TargetPointNT point = new TargetPointNT(i, 
					m_Navigation.Routing.TargetPointList);
				values[i] = new TargetPointValueNT(point);
			}
			m_TargetPointsView.Values = values;
			// No row is selected after loading, so UpdateVisualAppearance disables all three edit
			// buttons.
			m_TargetPointsView.CurrentPage = 1;
			m_TargetPointsView.SelectedIndex = -1;
			UpdateVisualAppearance();
		}

		public override void OnSettingsChanged ()
		{
			CalculateChildLayout ();
		}

		public override void CalculateChildLayout ()
		{
			this.Rectangle = ParentRectangle;
			m_TitleLabel.Text = LocalizerNT.Localize("ROUTE_DIALOG_EDIT_TRIP").ToUpper();
			m_TitleLabel.CalculateChildLayout();
			m_CloseButton.RelativeLocation = LayoutNT.GetPosition(LayoutPositionsNT.STANDARD_CLOSE_BUTTON_POSITION);
			m_ClearPointButton.RelativeLocation = ListViewNT.AdditionalButtonLocation1;
			m_MoveUpButton.RelativeLocation = ListViewNT.AdditionalButtonLocation2;
			m_MoveDownButton.RelativeLocation = ListViewNT.AdditionalButtonLocation3;
			m_OkButton.RelativeLocation = ListViewNT.AdditionalButtonLocation5;
			m_ClearPointButton.Text = LocalizerNT.Localize("EDIT_TRIP_CLEAR_POINT");
			m_MoveUpButton.Text = LocalizerNT.Localize("EDIT_TRIP_MOVE_UP");
			m_MoveDownButton.Text = LocalizerNT.Localize("EDIT_TRIP_MOVE_DOWN");
			m_TargetPointsView.Rectangle = ListViewNT.StandardRectangle;
			m_TargetPointsView.CalculateChildLayout();
			base.CalculateChildLayout();
		}
		
		public void UpdateVisualAppearance()
		{
			// All edit buttons start disabled and are enabled below only for a valid case.
			m_ClearPointButton.Enable = false;
			m_MoveUpButton.Enable = false;
			m_MoveDownButton.Enable = false;

			// Row 0 can never be cleared or moved, and a trip of two or fewer points cannot be
			// edited at all. A SelectedIndex of -1 (nothing selected) is also stopped here.
			if (m_TargetPointsView.SelectedIndex < 1 || m_TargetPointsView.Values.Length <= 2)
			{
				return;
			}
			m_ClearPointButton.Enable = true;
			// Move up is refused for row 1 so that nothing can be moved into row 0. Example with
			// four points: row 1 enables clear and down, row 3 enables clear and up, and row 2
			// enables all three.
			if (m_TargetPointsView.SelectedIndex > 1)
			{
				m_MoveUpButton.Enable = true;
			}
			if (m_TargetPointsView.SelectedIndex < m_TargetPointsView.Values.Length - 1)
			{
				m_MoveDownButton.Enable = true;
			}
		}

		#region Event handlers
		/// <summary>
		/// OnClickedHandler for the close button below the view.
		/// </summary>
		/// <param name="Sender"></param>
		/// <param name="Location"></param>
		/// <param name="LongClick"></param>
		private void CloseButton_OnClicked(object Sender, Point Location, bool LongClick)
		{
			// Fire the event to signal that the edit trip dialog shall be closed.
			OnBackEvent.Fire(this, Location, LongClick);
		}

		private void ClearPointButton_OnClicked(object Sender, Point Location, bool LongClick)
		{
			// The array is one entry shorter and skips the selected row; for example, [A,B,C,D]
			// with row 2 selected becomes [A,B,D]. This handler can only be reached through an
			// enabled button, which guarantees a selection of 1 or more and at least three points.
			TargetPointValueNT[] values = new TargetPointValueNT[m_TargetPointsView.Values.Length - 1];
			int n = 0;
			for (int i = 0; i < m_TargetPointsView.Values.Length; i++)
			{
				if (i != m_TargetPointsView.SelectedIndex)
				{
					values[n++] = (TargetPointValueNT)m_TargetPointsView.Values[i];
				}
			}
			// A new TargetPointValueNT[] array is assigned here, which keeps the cast in
			// OkButton_OnClicked valid.
			m_TargetPointsView.Values = values;
			m_TargetPointsView.CurrentPage = 1;
			// Clearing the selection after a removal makes UpdateVisualAppearance disable all edit
			// buttons until another row is picked.
			m_TargetPointsView.SelectedIndex = -1;
			UpdateVisualAppearance();
			m_IRealApplication.OnInvalidate();
		}

		/// <summary>
		/// OnClickedHandler for the move up button
		/// </summary>
		/// <param name="Sender"></param>
		/// <param name="Location"></param>
		/// <param name="LongClick"></param>
		private void MoveUpButton_OnClicked(object Sender, Point Location, bool LongClick)
		{
			// The selected entry is swapped in place with the one above it, and SelectedIndex
			// follows it: [A,B,C,D] with row 3 selected becomes [A,B,D,C] with row 2 selected.
			TargetPointValueNT tv = (TargetPointValueNT)m_TargetPointsView.Values[m_TargetPointsView.SelectedIndex]; 
			m_TargetPointsView.Values[m_TargetPointsView.SelectedIndex] =
				m_TargetPointsView.Values[m_TargetPointsView.SelectedIndex - 1];
			m_TargetPointsView.Values[m_TargetPointsView.SelectedIndex - 1] = tv;
			m_TargetPointsView.SelectedIndex--;
			UpdateVisualAppearance();
			m_IRealApplication.OnInvalidate();
		}

		/// <summary>
		/// OnClickedHandler for the move down button
		/// </summary>
		/// <param name="Sender"></param>
		/// <param name="Location"></param>
		/// <param name="LongClick"></param>
		private void MoveDownButton_OnClicked(object Sender, Point Location, bool LongClick)
		{
			// The selected entry is swapped in place with the one below it; the button is enabled
			// only when a row exists below. [A,B,C,D] with row 1 selected becomes [A,C,B,D] with
			// row 2 selected.
			TargetPointValueNT tv = (TargetPointValueNT)m_TargetPointsView.Values[m_TargetPointsView.SelectedIndex]; 
			m_TargetPointsView.Values[m_TargetPointsView.SelectedIndex] =
				m_TargetPointsView.Values[m_TargetPointsView.SelectedIndex + 1];
			m_TargetPointsView.Values[m_TargetPointsView.SelectedIndex + 1] = tv;
			m_TargetPointsView.SelectedIndex++;
			UpdateVisualAppearance();
			m_IRealApplication.OnInvalidate();
		}

		private void OkButton_OnClicked (object Sender, Point Location, bool LongClick)
		{
			// The cast succeeds because Values is only ever assigned TargetPointValueNT[] arrays
			// in this class, and the swaps keep the same array. Navigation receives the points in
			// their edited order.
			m_Navigation.AssignTargetPoints((TargetPointValueNT[])m_TargetPointsView.Values);
			OnBackEvent.Fire(this, Location, LongClick);
		}

		private void TargetPointsView_OnInvalidate (object Sender, Point Location, bool LongClick)
		{
			m_IRealApplication.OnInvalidate();
		}
		

		/// <summary>
		/// The selection is left highlighted here, so only the button states need refreshing before
		/// the redraw.
		/// </summary>
		private void TargetPointsView_OnItemSelected (object Sender, Point Location, bool LongClick)
		{
			UpdateVisualAppearance ();
			m_IRealApplication.OnInvalidate();
		}
		#endregion

	}
}
