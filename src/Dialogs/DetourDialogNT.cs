/*
 * Shows the roads that the native engine offers for a detour as a checkable list, sends the
 * checked ones back to the engine and recalculates the route. Initialize must supply the
 * navigation object before either detour button is clicked, and StartUsing refills the list from
 * NTWrapper each time the dialog is opened. Row taps toggle each item's Selected flag and keep
 * m_SelectedCount in step. UpdateVisualAppearance derives the two action buttons' enabled state
 * from that count and from m_IsDetourActive. Both the detour and the clear action rebuild the
 * route through NavigationNT and then close every dialog with OnCloseAllEvent.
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
	public class DetourDialogNT : ContentDialogNT
	{

		private NavigationNT m_Navigation               = null;
		private ButtonNT m_CloseButton                  = null;
		private TextButtonNT m_DetourButton				= null;
		private TextButtonNT m_ClearDetourButton		= null;
		private TitleLabelNT m_TitleLabel               = null;
		private TableViewNT m_StreetsForDetourView		= null;
		private amBitmap m_DetourBitmap                 = null;

		/// <summary>
		/// Set to true by the detour action and to false by the clear action; it starts false for
		/// each new instance, so the clear button stays disabled until this instance has applied a
		/// detour.
		/// </summary>
		private bool m_IsDetourActive					= false;
		/// <summary>
		/// Number of rows whose Selected flag is on; StartUsing resets it and
		/// StreetsForDetourView_OnItemSelected keeps it in step, never letting it go below zero.
		/// </summary>
		private int  m_SelectedCount					= 0;

		/// <summary>
		/// Default constructor
		/// </summary>
		/// <param name="Rectangle"></param>
		/// <param name="IRealApplication"></param>
		public DetourDialogNT(Rectangle Rectangle, IRealApplicationNT IRealApplication) : base(false, Rectangle, IRealApplication)
		{
			// One icon is shared by every row that StartUsing creates, so it is owned here and
			// released in Dispose.
			m_DetourBitmap = new amBitmap(ImageResourceNT.IDR_PNG_DET_ICO);
			m_TitleLabel = new TitleLabelNT(TitleTypeNT.CloseTitle, string.Empty);
			m_CloseButton = new ButtonNT(this, ImageResourceNT.IDR_PNG_CLOSE_1, ImageResourceNT.IDR_PNG_CLOSE_3);
			m_CloseButton.OnClickedEvent += new OnClickedHandlerNT(this.CloseButton_OnClicked);
			m_CloseButton.Visible = true;
			m_DetourButton = new TextButtonNT(this, ImageResourceNT.IDR_PNG_V_BUTT_1, ImageResourceNT.IDR_PNG_V_BUTT_3,	ImageResourceNT.IDR_PNG_V_BUTT_4, string.Empty, FontNT.ButtonFont, ColorNT.ButtonEnabledTextColor);
			m_DetourButton.OnClickedEvent += new OnClickedHandlerNT(this.DetourButton_OnClicked);
			m_DetourButton.SetColorForKeyStates(ColorNT.ButtonEnabledTextColor, ColorNT.ButtonEnabledTextColor, ColorNT.ButtonDisabledTextColor);
			m_DetourButton.Visible = true;
			m_ClearDetourButton = new TextButtonNT(this, ImageResourceNT.IDR_PNG_V_BUTT_1, ImageResourceNT.IDR_PNG_V_BUTT_3,	ImageResourceNT.IDR_PNG_V_BUTT_4, string.Empty, FontNT.ButtonFont, ColorNT.ButtonEnabledTextColor);
			m_ClearDetourButton.OnClickedEvent += new OnClickedHandlerNT(this.ClearDetourButton_OnClicked);
			m_ClearDetourButton.SetColorForKeyStates(ColorNT.ButtonEnabledTextColor, ColorNT.ButtonEnabledTextColor, ColorNT.ButtonDisabledTextColor);
			m_ClearDetourButton.Visible = true;
			m_StreetsForDetourView = new TableViewNT(ListViewNT.StandardRectangle, FontNT.ButtonFont);
			m_StreetsForDetourView.OnItemSelectedEvent += new OnClickedHandlerNT(StreetsForDetourView_OnItemSelected);
			m_StreetsForDetourView.OnInvalidateEvent += new OnClickedHandlerNT(StreetsForDetourView_OnInvalidate);

			// The base dialog works with the controls through this array, so every control created
			// above is listed here.
			ChildElements = new IGUIElement[]
				{
					m_TitleLabel,
					m_CloseButton,
					m_DetourButton,
					m_ClearDetourButton,
					m_StreetsForDetourView
				};
		}

		public void Initialize(NavigationNT NavigationData)
		{
			m_Navigation = NavigationData;
		}

		/// <summary>
		/// Handlers are detached before each control is disposed. Removing a freshly created
		/// delegate works because C# delegates compare equal when they have the same target and
		/// method. Fields are set to null, so a second call skips them.
		/// </summary>
		public override void Dispose()
		{
			if (m_DetourBitmap != null)
			{
				m_DetourBitmap.Dispose();
				m_DetourBitmap = null;
			}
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
			if (m_DetourButton != null)
			{
				m_DetourButton.OnClickedEvent -= new OnClickedHandlerNT(this.DetourButton_OnClicked);
				m_DetourButton.Dispose();
				m_DetourButton = null;
			}
			if (m_ClearDetourButton != null)
			{
				m_ClearDetourButton.OnClickedEvent -= new OnClickedHandlerNT(this.ClearDetourButton_OnClicked);
				m_ClearDetourButton.Dispose();
				m_ClearDetourButton = null;
			}
			if (m_StreetsForDetourView != null)
			{
				m_StreetsForDetourView.OnInvalidateEvent -= new OnClickedHandlerNT(StreetsForDetourView_OnInvalidate);
				m_StreetsForDetourView.OnItemSelectedEvent -= new OnClickedHandlerNT(StreetsForDetourView_OnItemSelected);
				m_StreetsForDetourView.Dispose();
				m_StreetsForDetourView = null;
			}

			base.Dispose ();
		}

		public void StartUsing()
		{
			// The native call returns the number of candidate roads and sizes the array. With zero
			// roads the method returns before it touches the view, m_SelectedCount or the button
			// states.
			TableItemValueNT[] values = new TableItemValueNT[NTWrapper.NT_PrepareRoadsForDetour()];
			if (values.Length == 0)
			{
				return;
			}

			System.Text.StringBuilder builder = new System.Text.StringBuilder(100);
			for (int i = 0; i < values.Length; i++)
			{
				// Road names are fetched by index into a 100-character buffer, so row i always
				// matches native road i; DetourButton_OnClicked relies on this when it sends
				// indices back.
				NTWrapper.NT_GetRoadForDetour(i, builder, 100);
				values[i] = new TableItemValueNT(m_DetourBitmap, new Rectangle(0, 0, m_DetourBitmap.Width, m_DetourBitmap.Height), 
					builder.ToString());
			}
			m_StreetsForDetourView.Values = values;
			// A fresh list has no checked rows, so the count restarts at zero and
			// UpdateVisualAppearance below disables the detour button.
			m_SelectedCount = 0;
			m_StreetsForDetourView.CurrentPage = 1;
			m_StreetsForDetourView.SelectedIndex = -1;
			UpdateVisualAppearance();
		}

		public override void OnSettingsChanged ()
		{
			CalculateChildLayout ();
		}

		public override void CalculateChildLayout ()
		{
			this.Rectangle = ParentRectangle;
			m_TitleLabel.Text = LocalizerNT.Localize("ROUTE_DIALOG_DETOUR").ToUpper();
			m_TitleLabel.CalculateChildLayout();
			m_DetourButton.Text = LocalizerNT.Localize("DETOUR_DETOUR");
			m_ClearDetourButton.Text = LocalizerNT.Localize("DETOUR_CLEAR_DETOUR");
			m_CloseButton.RelativeLocation = LayoutNT.GetPosition(LayoutPositionsNT.STANDARD_CLOSE_BUTTON_POSITION);
			m_DetourButton.RelativeLocation = ListViewNT.AdditionalButtonLocation1;
			m_ClearDetourButton.RelativeLocation = ListViewNT.AdditionalButtonLocation2;
			m_StreetsForDetourView.Rectangle = ListViewNT.StandardRectangle;
			m_StreetsForDetourView.CalculateChildLayout();
			base.CalculateChildLayout();
		}

		public void UpdateVisualAppearance()
		{
			// Example: with two rows checked the count is 2 and the detour button is enabled;
			// unchecking both brings it back to 0 and disables the button.
			if (m_SelectedCount > 0)
			{
				m_DetourButton.Enable = true;
			}
			else
			{
				m_DetourButton.Enable = false;
			}
		
			if (m_IsDetourActive)
			{
				m_ClearDetourButton.Enable = true;
			}
			else
			{
				m_ClearDetourButton.Enable = false;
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
			// Fire the event to signal that the detour dialog shall be closed.
			OnBackEvent.Fire(this, Location, LongClick);
		}
		
		/// <summary>
		/// OnClickedHandler for the detour button that shows on lower right of the dialog.
		/// </summary>
		/// <param name="Sender"></param>
		/// <param name="Location"></param>
		/// <param name="LongClick"></param>
		private void DetourButton_OnClicked(object Sender, Point Location, bool LongClick)
		{
			// Checked rows are passed to the engine by their list index, in ascending order,
			// before NT_Detour applies them.
			for (int i=0;i<m_StreetsForDetourView.Values.Length;i++)
			{
				if (m_StreetsForDetourView.Values[i].Selected)
				{
					NTWrapper.NT_AddRoadToDetour(i);
				}
			}

			NTWrapper.NT_Detour();
			m_IsDetourActive = true;
			// The route is rebuilt only after the engine has applied or removed the detoured
			// roads, so the new route reflects the change.
			m_Navigation.CreateRoute();
			OnCloseAllEvent.Fire(this, Location, LongClick);
		}
		
		private void ClearDetourButton_OnClicked (object Sender, Point Location, bool LongClick)
		{
			NTWrapper.NT_RemoveDetouredArcs();
			m_IsDetourActive = false;
			m_Navigation.CreateRoute();
			OnCloseAllEvent.Fire(this, Location, LongClick);
		}

		private void StreetsForDetourView_OnInvalidate (object Sender, Point Location, bool LongClick)
		{
			m_IRealApplication.OnInvalidate();
		}
		

		private void StreetsForDetourView_OnItemSelected (object Sender, Point Location, bool LongClick)
		{
			// A tap toggles the check mark on the tapped row: tapping the same row twice turns it
			// on (count +1) and then off again (count -1).
			m_StreetsForDetourView.Values[m_StreetsForDetourView.SelectedIndex].Selected = !m_StreetsForDetourView.Values[m_StreetsForDetourView.SelectedIndex].Selected;
			if (m_StreetsForDetourView.Values[m_StreetsForDetourView.SelectedIndex].Selected)
			{
				m_SelectedCount++;
			}
			else if (m_SelectedCount > 0)
			{
				m_SelectedCount--;
			}
			// The page is read before SelectedIndex is cleared and written back afterwards, so the
			// list stays on the page the user was viewing while no row remains highlighted.
			int currentPage = m_StreetsForDetourView.CurrentPage;
			m_StreetsForDetourView.SelectedIndex = -1;
			m_StreetsForDetourView.CurrentPage = currentPage;
			UpdateVisualAppearance();
			m_IRealApplication.OnInvalidate();
		}
		#endregion

	}
}
