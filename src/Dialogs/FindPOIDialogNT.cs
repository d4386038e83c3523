/*
 * Builds a points-of-interest search page holding a title, a subtitle, two arrow buttons, map and
 * main-menu buttons, and three buttons for searching near the current position, the destination or
 * a city. The constructor creates every control, subscribes its click handlers and registers them
 * in ChildElements. Initialize must run before StartUsing, because StartUsing reads m_Navigation
 * to decide which search buttons are usable. CalculateChildLayout sets the localized texts and the
 * positions, and it runs again on each settings change. Clicks are not handled here: each one is
 * passed on as a dialog event with the original location and long-click flag.
 */
using System;
using System.Drawing;
using ZenriTix.OBTATIX.FenteNor.Navigation;
using ZenriTix.OBTATIX.FenteNor.WindowsCE;
using ZenriTix.OBTATIX.FenteNor.BaseTypes;
using ZenriTix.OBTATIX.FenteNor.Localization;
using ZenriTix.OBTATIX.FenteNor.MapLibrary;

namespace ZenriTix.OBTATIX.FenteNor.Dialogs
{
	/// <summary>
	/// Function to search for points of interest
	/// </summary>
	public class FindPOIDialogNT : ContentDialogNT
	{
		/// <summary>
		/// A reference to the navigation data object
		/// </summary>
		private NavigationNT m_Navigation = null;
		
		/// <summary>
		/// The title
		/// </summary>
		private TitleLabelNT m_TitleLabel = null;
		
		/// <summary>
		/// The subtitle
		/// </summary>
		private SubtitleLabelNT m_SubtitleLabel = null;
		
		/// <summary>
		/// The left button
		/// </summary>
		private ButtonNT m_LeftButton = null;

		/// <summary>
		/// The right button
		/// </summary>
		private ButtonNT m_RightButton = null;
		
		/// <summary>
		/// Map button
		/// </summary>
		private TextButtonNT m_MapButton = null;
		
		/// <summary>
		/// Main menu button
		/// </summary>
		private TextButtonNT m_MainMenuButton = null;
		
		/// <summary>
		/// Near my position button
		/// </summary>
		private TextButtonNT m_MyPositionButton = null;
	
		/// <summary>
		/// Near my destination button
		/// </summary>
		private TextButtonNT m_DestinationButton = null;

		/// <summary>
		/// Near a city button
		/// </summary>
		private TextButtonNT m_NearCityButton = null;

		/// <summary>
		/// Event fired when the My Position button is clicked
		/// </summary>
		public ClickedEventNT OnMyPositionClickedEvent = 
			new ClickedEventNT();
		
		/// <summary>
		/// Event fired when the Destination button is clicked
		/// </summary>
		public ClickedEventNT OnDestinationClickedEvent = 
			new ClickedEventNT();

		/// <summary>
		/// Event fired when the Near city button is clicked
		/// </summary>
		public ClickedEventNT OnNearCityClickedEvent = 
			new ClickedEventNT();

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="Rectangle">The parent rectangle</param>
		public FindPOIDialogNT(System.Drawing.Rectangle Rectangle,
			IRealApplicationNT IRealApplication) : base(
			false,
			Rectangle,
			PanelBackgroundBitmapsNT.PNG_GND_BG,
			IRealApplication)
		{
			// The title starts empty and gets its localized text only in CalculateChildLayout, so
			// it shows nothing until layout has run.
			m_TitleLabel = new TitleLabelNT(
				TitleTypeNT.ScrollTitle,
				String.Empty);
			// The subtitle starts as "1/1", and nothing in this class changes that text later.
			m_SubtitleLabel = new SubtitleLabelNT(
				SubtitleTypeNT.ScrollSubtitle,
				"1/1");

			// The arrow buttons take three images, unlike the bottom buttons, which take two and a
			// text.
			m_LeftButton = new ButtonNT(
				this,
				ImageResourceNT.IDR_PNG_ARR_BK_1,
				ImageResourceNT.IDR_PNG_ARR_BK_3,
				ImageResourceNT.IDR_PNG_ARR_BK_4);
			// Both arrow buttons are shown but created disabled, and no later code in this class
			// enables them.
			m_LeftButton.Visible = true;
			m_LeftButton.Enable = false;
			
			m_RightButton = new ButtonNT(
				this,
				ImageResourceNT.IDR_PNG_ARR_NX_1,
				ImageResourceNT.IDR_PNG_ARR_NX_3,
				ImageResourceNT.IDR_PNG_ARR_NX_4);
			m_RightButton.Visible = true;
			m_RightButton.Enable = false;

			m_MapButton = new TextButtonNT(
				(ContentPanelNT)this,
				ImageResourceNT.IDR_PNG_MAP_1,
				ImageResourceNT.IDR_PNG_MAP_3,
				String.Empty,
				FontNT.BottomButtonFont,
				ColorNT.ButtonEnabledTextColor);
			// Each subscription made here has a matching unsubscription in Dispose; add any new
			// handler to both places.
			m_MapButton.OnClickedEvent += 
				new OnClickedHandlerNT(MapButton_OnClicked);
			m_MapButton.Visible = true;
			m_MapButton.TextPosition = TextPositionNT.StandardMap;
			
			m_MainMenuButton = new TextButtonNT(
				(ContentPanelNT)this,
				ImageResourceNT.IDR_PNG_DX_1,
				ImageResourceNT.IDR_PNG_DX_3,
				String.Empty,
				FontNT.BottomButtonFont,
				ColorNT.ButtonEnabledTextColor);
			m_MainMenuButton.OnClickedEvent += 
				new OnClickedHandlerNT(MainMenuButton_OnClicked);
			m_MainMenuButton.Visible = true;
			m_MainMenuButton.TextPosition = TextPositionNT.StandardSettings;

			m_MyPositionButton = new TextButtonNT(
				(ContentPanelNT)this,
				ImageResourceNT.IDR_PNG_HERE_1,
				ImageResourceNT.IDR_PNG_HERE_3,
				ImageResourceNT.IDR_PNG_HERE_4,
				String.Empty,
				FontNT.ButtonFont,
				ColorNT.ButtonEnabledTextColor);
			m_MyPositionButton.OnClickedEvent += 
				new OnClickedHandlerNT(MyPositionButton_OnClicked);
			m_MyPositionButton.Visible = true;
			// Position and destination buttons start disabled; StartUsing decides whether they
			// become usable from the live navigation state.
			m_MyPositionButton.Enable = false;
			m_MyPositionButton.TextPosition = TextPositionNT.StandardMenu;

			m_DestinationButton = new TextButtonNT(
				(ContentPanelNT)this,
				ImageResourceNT.IDR_PNG_DEST_1,
				ImageResourceNT.IDR_PNG_DEST_3,
				ImageResourceNT.IDR_PNG_DEST_4,
				String.Empty,
				FontNT.ButtonFont,
				ColorNT.ButtonEnabledTextColor);
			m_DestinationButton.OnClickedEvent += 
				new OnClickedHandlerNT(DestinationButton_OnClicked);
			m_DestinationButton.Visible = true;
			m_DestinationButton.Enable = false;
			m_DestinationButton.TextPosition = TextPositionNT.StandardMenu;

			m_NearCityButton = new TextButtonNT(
				(ContentPanelNT)this,
				ImageResourceNT.IDR_PNG_CITY_1,
				ImageResourceNT.IDR_PNG_CITY_3,
				ImageResourceNT.IDR_PNG_CITY_4,
				String.Empty,
				FontNT.ButtonFont,
				ColorNT.ButtonEnabledTextColor);
			m_NearCityButton.OnClickedEvent += 
				new OnClickedHandlerNT(NearCityButton_OnClicked);
			m_NearCityButton.Visible = true;
			// Near-city search needs no GPS fix or destination, so this button is enabled from the
			// start.
			m_NearCityButton.Enable = true;
			m_NearCityButton.TextPosition = TextPositionNT.StandardMenu;

			// Registers the controls with the base dialog, which handles them from here on; a new
			// control left out of this array stays unknown to the base dialog.
			ChildElements = new IGUIElement[]
				{
					m_LeftButton,
					m_RightButton,
					m_MapButton,
					m_MainMenuButton,
					m_MyPositionButton,
					m_DestinationButton,
					m_NearCityButton,
					m_TitleLabel,
					m_SubtitleLabel
				};
		}

		/// <summary>
		/// Dispose the instance
		/// </summary>
		public override void Dispose()
		{
			// Every field is checked for null and cleared after disposal, so a second call to
			// Dispose skips work that is already done.
			if (m_TitleLabel != null)
			{
				m_TitleLabel.Dispose();
				m_TitleLabel = null;
			}

			if (m_SubtitleLabel != null)
			{
				m_SubtitleLabel.Dispose();
				m_SubtitleLabel = null;
			}

			if (m_LeftButton != null)
			{
				m_LeftButton.Dispose();
				m_LeftButton = null;
			}

			if (m_RightButton != null)
			{
				m_RightButton.Dispose();
				m_RightButton = null;
			}

			if (m_MapButton != null)
			{
				// Removing a newly created delegate still detaches the handler, because delegates
				// compare equal when they share the same target and method.
				m_MapButton.OnClickedEvent -= 
					new OnClickedHandlerNT(MapButton_OnClicked);
				m_MapButton.Dispose();
				m_MapButton = null;
			}

			if (m_MainMenuButton != null)
			{
				m_MainMenuButton.OnClickedEvent -= 
					new OnClickedHandlerNT(MainMenuButton_OnClicked);
				m_MainMenuButton.Dispose();
				m_MainMenuButton = null;
			}

			if (m_MyPositionButton != null)
			{
				m_MyPositionButton.OnClickedEvent -= 
					new OnClickedHandlerNT(MyPositionButton_OnClicked);
				m_MyPositionButton.Dispose();
				m_MyPositionButton = null;
			}

			if (m_DestinationButton != null)
			{
				m_DestinationButton.OnClickedEvent -= 
					new OnClickedHandlerNT(DestinationButton_OnClicked);
				m_DestinationButton.Dispose();
				m_DestinationButton = null;
			}

			if (m_NearCityButton != null)
			{
				m_NearCityButton.OnClickedEvent -= 
					new OnClickedHandlerNT(NearCityButton_OnClicked);
				m_NearCityButton.Dispose();
				m_NearCityButton = null;
			}
			
			// The base dialog is disposed last, after every child control it lists has been
			// released here.
			base.Dispose();
		}

		/// <summary>
		/// Initialize this instance
		/// </summary>
		/// <param name="Navigation">A reference to the navigation data object</param>
		public void Initialize(NavigationNT Navigation)
		{
			// Keeps the navigation object that StartUsing reads; calling StartUsing before this
			// dereferences a null field.
			m_Navigation = Navigation;
		}

		/// <summary>
		/// Gets ready to show the dialog
		/// </summary>
		public void StartUsing()
		{
			// The near-position search is usable only while the GPS information reports a fix;
			// without a fix the button is disabled again, even if it was enabled before.
			if (m_Navigation.CurrentGPSInformation.Fix == true)
				m_MyPositionButton.Enable = true;
			else
				m_MyPositionButton.Enable = false;

			// Searching near the destination needs a routing stop point, so the button is enabled
			// for any mode other than NotAssigned.
			if (m_Navigation.Routing.StopPoint.Mode != Collections.TargetPointModeNT.NotAssigned)
				m_DestinationButton.Enable = true;
			else
				m_DestinationButton.Enable = false;

			// Re-enabled on each call, so this button is always usable whenever the dialog is
			// shown.
			m_NearCityButton.Enable = true;
		}

		/// <summary>
		/// Calculate the layout of child elements
		/// </summary>
		public override void CalculateChildLayout()
		{			
			// The dialog takes the full parent rectangle before any child layout is computed.
			Rectangle = ParentRectangle;
			// The text is assigned before the label computes its layout, so that layout works with
			// the current localized title.
			m_TitleLabel.Text = 
				LocalizerNT.Localize("FIND_POI_DIALOG_FIND_POI").ToUpper();
			m_TitleLabel.CalculateChildLayout();
			m_SubtitleLabel.CalculateChildLayout();
			
			m_MapButton.Text = 
				LocalizerNT.Localize("SETTINGS_GENERAL_START_PAGE_MAP").ToUpper();
			m_MainMenuButton.Text = 
				LocalizerNT.Localize("FIND_POI_DIALOG_MAIN_MENU").ToUpper();
			// The three search buttons keep the localized casing, while the title and the two
			// bottom buttons are upper-cased.
			m_MyPositionButton.Text = 
				LocalizerNT.Localize("FIND_POI_DIALOG_NEAR_MY_POSITION");
			m_DestinationButton.Text = 
				LocalizerNT.Localize("FIND_POI_DIALOG_NEAR_MY_DESTINATION");
			m_NearCityButton.Text = 
				LocalizerNT.Localize("FIND_POI_DIALOG_NEAR_A_CITY");

			// Positions come from shared named layout slots, and the three search buttons fill
			// menu slots 1 to 3 in order.
			m_LeftButton.RelativeLocation = 
				LayoutNT.GetPosition(LayoutPositionsNT.STANDARD_LEFT_BUTTON_POSITION);
			m_RightButton.RelativeLocation = 
				LayoutNT.GetPosition(LayoutPositionsNT.STANDARD_RIGHT_BUTTON_POSITION);
			m_MapButton.RelativeLocation = 
				LayoutNT.GetPosition(LayoutPositionsNT.STANDARD_MAP_BUTTON_POSITION);
			m_MainMenuButton.RelativeLocation = 
				LayoutNT.GetPosition(LayoutPositionsNT.STANDARD_SETTINGS_BUTTON_POSITION);
			m_MyPositionButton.RelativeLocation = 
				LayoutNT.GetPosition(LayoutPositionsNT.STANDARD_MENU_BUTTON_1_POSITION);
			m_DestinationButton.RelativeLocation = 
				LayoutNT.GetPosition(LayoutPositionsNT.STANDARD_MENU_BUTTON_2_POSITION);
			m_NearCityButton.RelativeLocation = 
				LayoutNT.GetPosition(LayoutPositionsNT.STANDARD_MENU_BUTTON_3_POSITION);
		}

		/// <summary>
		/// Notify the child that settings has changed
		/// </summary>
		public override void OnSettingsChanged()
		{
			// Re-running layout picks up both new localized texts and new layout positions after a
			// settings change.
			CalculateChildLayout();
		}

		private void MapButton_OnClicked(object Sender, Point Location, bool LongClick)
		{
			// The map button fires the close-all event, while the main-menu button fires the
			// single close event.
			OnCloseAllEvent.Fire(this, Location, LongClick);
		}

		private void MainMenuButton_OnClicked(object Sender, Point Location, bool LongClick)
		{
			OnCloseEvent.Fire(this, Location, LongClick);
		}

		private void MyPositionButton_OnClicked(object Sender, Point Location, bool LongClick)
		{
			// The three search-button handlers forward the click unchanged, with this dialog as
			// sender, so the owner of the public events chooses what each search does.
			OnMyPositionClickedEvent.Fire(this, Location, LongClick);
		}

		private void DestinationButton_OnClicked(object Sender, Point Location, bool LongClick)
		{
			OnDestinationClickedEvent.Fire(this, Location, LongClick);
		}

		private void NearCityButton_OnClicked(object Sender, Point Location, bool LongClick)
		{
			OnNearCityClickedEvent.Fire(this, Location, LongClick);
		}
	}
}
