/*
 * Implements an address-search dialog with boxes for country, city or ZIP code, street and
 * building number, plus buttons for close, recall, recentre on map, start route and switching
 * between city and ZIP search. It does not run searches itself: clicks on boxes, labels and
 * buttons are passed on through public ClickedEventNT fields, and the current address's Type
 * decides which of those events may fire. Assigning MapAddress fills every box, stores the address
 * as the last used search address in the settings, and recolours and enables controls through
 * UpdateVisualAppearance. Initialize must run before the first MapAddress assignment or
 * StartUsing, because UpdateVisualAppearance reads the recently used list's Count.
 * CalculateChildLayout sets localized captions, rectangles, positions and the font size from
 * LayoutNT, and Draw paints the children and then a lateral bar image.
 */
using System.Drawing;

using ZenriTix.OBTATIX.FenteNor.BaseTypes;
using ZenriTix.OBTATIX.FenteNor.Localization;
using ZenriTix.OBTATIX.FenteNor.MapLibrary;
using ZenriTix.OBTATIX.FenteNor.Settings;
using ZenriTix.OBTATIX.FenteNor.WindowsCE;

using LocalOpenNETCF.Drawing;

namespace ZenriTix.OBTATIX.FenteNor.Dialogs
{
	/// <summary>
	/// Summary description for SearchAddressDialog.
	/// </summary>
	public class SearchAddressDialogNT : ContentDialogNT
	{
		/// <summary>
		/// Background colour for boxes that cannot be used yet; UpdateVisualAppearance sets it
		/// first and then replaces it with the dialog's ForegroundColor once the address type
		/// allows the box.
		/// </summary>
		private static readonly ColorNT DISABLED_BOX_COLOR = 
			new ColorNT(InterfaceColorNT.ContentPanelDisabledBackgroundColor);

		private const string TEXT_FONT_NAME = "Arial";

		private const int TEXT_FONT_SIZE = 12;

		private const FontStyle TEXT_FONT_STYLE = FontStyle.Regular;

		/// <summary>
		/// Stays null until Initialize is called; UpdateVisualAppearance and RecallButton_OnClicked
		/// read its Count without a null check.
		/// </summary>
		private RecentlyUsedAddressListNT m_RecentlyUsedAddressList = null;

		/// <summary>
		/// Starts as a new MapAddressNT, so MapAddress never returns null before the first
		/// assignment.
		/// </summary>
		private MapAddressNT m_MapAddress = new MapAddressNT();

		/// <summary>
		/// Search mode starts as ByCityName, which matches the constructor showing the ZIP switch
		/// button and hiding the city switch button.
		/// </summary>
		private SearchModeNT m_SearchMode = SearchModeNT.ByCityName;

		/// <summary>
		/// The same FontNT instance is passed to every label, box and text button, and
		/// CalculateChildLayout later changes its Size from the layout tables.
		/// </summary>
		private FontNT m_TextFont = null;

		private TitleLabelNT m_TitleLabel = null;

		private LabelNT m_CountryLabel = null;

		private MultiBoxNT m_CountryBox = null;

		private LabelNT m_ZipLabel = null;

		private MultiBoxNT m_ZipBox = null;
		
		private LabelNT m_CityLabel = null;

		private MultiBoxNT m_CityBox = null;

		private LabelNT m_AddressLabel = null;

		private MultiBoxNT m_AddressBox = null;

		private LabelNT m_BuildingLabel = null;

		private MultiBoxNT m_BuildingBox = null;

		private TextButtonNT m_SearchByZipButton = null;

		private TextButtonNT m_SearchByCityButton = null;

		private amBitmap m_LeftBar = null;

		private ButtonNT m_CloseButton = null;

		private ButtonNT m_RecallButton = null;

		private ButtonNT m_RecenterMapButton = null;

		private TextButtonNT m_ActivateRouteButton = null;

		/// <summary>
		/// Gets fired when address country is requested 
		/// </summary>
		public ClickedEventNT			OnCountryClickedEvent		= new ClickedEventNT();

		/// <summary>
		/// Gets fired when address city is requested 
		/// </summary>
		public ClickedEventNT			OnCityClickedEvent			= new ClickedEventNT();

		/// <summary>
		/// Gets fired when address ZIP code is requested
		/// </summary>
		public ClickedEventNT			OnZipClickedEvent			= new ClickedEventNT();

		/// <summary>
		/// Gets fired when address address is requested
		/// </summary>
		public ClickedEventNT			OnAddressClickedEvent		= new ClickedEventNT();

		/// <summary>
		/// Gets fired when address building is requested
		/// </summary>
		public ClickedEventNT			OnBuildingClickedEvent		= new ClickedEventNT();


		/// <summary>
		/// Gets fired when address recall is requested
		/// </summary>
		public ClickedEventNT			OnRecallClickedEvent		= new ClickedEventNT();

		/// <summary>
		/// Gets fired when address recenter on map is requested
		/// </summary>
		public ClickedEventNT			OnRecenterMapClickedEvent	= new ClickedEventNT();

		/// <summary>
		/// Gets fired when address route activate is requested
		/// </summary>
		public ClickedEventNT			OnActivateRouteClickedEvent	= new ClickedEventNT();

		/// <summary>
		/// Creates a new instance of am SearchAddressDialog class.
		/// </summary>
		/// <param name="Rectangle">Dialog rectangle</param>
		/// <param name="IRealApplication">Container for this panel</param>
		public SearchAddressDialogNT(
			Rectangle Rectangle,
			IRealApplicationNT IRealApplication
			): base(false, Rectangle, IRealApplication)
		{
			// Every label and box below is created with the whole dialog rectangle and empty text;
			// CalculateChildLayout later assigns the real rectangles and localized captions.
			m_TextFont = new FontNT(TEXT_FONT_NAME, TEXT_FONT_SIZE, TEXT_FONT_STYLE);

			m_TitleLabel = new TitleLabelNT(TitleTypeNT.CloseTitle, string.Empty);

			// Each label subscribes to the same handler as its box, so tapping a caption behaves
			// exactly like tapping its box, type checks included.
			m_CountryLabel = new LabelNT(Rectangle, m_TextFont, string.Empty);
			m_CountryLabel.BackgroundColor = ColorNT.SearchAddressLabelBackgroundColor;
			m_CountryLabel.TextPosition = TextPositionNT.StandardCenter;
			m_CountryLabel.BackgroundMode = PanelBaseBackgroundModeNT.CompletelyOpaque;
			m_CountryLabel.ForegroundColor = ColorNT.SearchAddressLabelForegroundColor;
			m_CountryLabel.OnClickedEvent += new OnClickedHandlerNT(CountryBox_OnClicked);

			m_CityLabel = new LabelNT(Rectangle, m_TextFont, string.Empty);
			m_CityLabel.BackgroundColor = ColorNT.SearchAddressLabelBackgroundColor;
			m_CityLabel.TextPosition = TextPositionNT.StandardCenter;
			m_CityLabel.BackgroundMode = PanelBaseBackgroundModeNT.CompletelyOpaque;
			m_CityLabel.ForegroundColor = ColorNT.SearchAddressLabelForegroundColor;
			m_CityLabel.OnClickedEvent += new OnClickedHandlerNT(CityBox_OnClicked);

			m_ZipLabel = new LabelNT(Rectangle, m_TextFont, string.Empty);
			m_ZipLabel.BackgroundColor = ColorNT.SearchAddressLabelBackgroundColor;
			m_ZipLabel.TextPosition = TextPositionNT.StandardCenter;
			m_ZipLabel.BackgroundMode = PanelBaseBackgroundModeNT.CompletelyOpaque;
			m_ZipLabel.ForegroundColor = ColorNT.SearchAddressLabelForegroundColor;
			m_ZipLabel.OnClickedEvent += new OnClickedHandlerNT(ZipBox_OnClicked);

			m_AddressLabel = new LabelNT(Rectangle, m_TextFont, string.Empty);
			m_AddressLabel.BackgroundColor = ColorNT.SearchAddressLabelBackgroundColor;
			m_AddressLabel.TextPosition = TextPositionNT.StandardCenter;
			m_AddressLabel.BackgroundMode = PanelBaseBackgroundModeNT.CompletelyOpaque;
			m_AddressLabel.ForegroundColor = ColorNT.SearchAddressLabelForegroundColor;
			m_AddressLabel.OnClickedEvent += new OnClickedHandlerNT(AddressBox_OnClicked);

			m_BuildingLabel = new LabelNT(Rectangle, m_TextFont, string.Empty);
			m_BuildingLabel.BackgroundColor = ColorNT.SearchAddressLabelBackgroundColor;
			m_BuildingLabel.TextPosition = TextPositionNT.StandardCenter;
			m_BuildingLabel.BackgroundMode = PanelBaseBackgroundModeNT.CompletelyOpaque;
			m_BuildingLabel.ForegroundColor = ColorNT.SearchAddressLabelForegroundColor;
			m_BuildingLabel.OnClickedEvent += new OnClickedHandlerNT(BuildingBox_OnClicked);

			// The boxes only get a text colour here; their background colour is set in
			// UpdateVisualAppearance according to the address type.
			m_CountryBox = new MultiBoxNT(Rectangle, m_TextFont);
			m_CountryBox.ForegroundColor = ColorNT.SearchAddressBoxTextColor;
			m_CountryBox.OnClickedEvent += new OnClickedHandlerNT(CountryBox_OnClicked);

			m_ZipBox = new MultiBoxNT(Rectangle, m_TextFont);
			m_ZipBox.OnClickedEvent += new OnClickedHandlerNT(ZipBox_OnClicked);
			m_ZipBox.ForegroundColor = ColorNT.SearchAddressBoxTextColor;
			
			m_CityBox = new MultiBoxNT(Rectangle, m_TextFont);
			m_CityBox.OnClickedEvent += new OnClickedHandlerNT(CityBox_OnClicked);
			m_CityBox.ForegroundColor = ColorNT.SearchAddressBoxTextColor;

			m_AddressBox = new MultiBoxNT(Rectangle, m_TextFont);
			m_AddressBox.OnClickedEvent += new OnClickedHandlerNT(AddressBox_OnClicked);
			m_AddressBox.ForegroundColor = ColorNT.SearchAddressBoxTextColor;
			
			m_BuildingBox = new MultiBoxNT(Rectangle, m_TextFont);
			m_BuildingBox.OnClickedEvent += new OnClickedHandlerNT(BuildingBox_OnClicked);
			m_BuildingBox.ForegroundColor = ColorNT.SearchAddressBoxTextColor;
			
			// Loads the bar once so Draw has an image even before the first layout pass;
			// CalculateChildLayout disposes it and loads the version that fits the screen type.
			m_LeftBar = ImageWrapperNT.Instance.LoadFromResource(ImageResourceNT.IDR_PNG_MTL_BAR);

			// The ZIP and city switch buttons use the same images and are placed at the same
			// position, so only one is visible at a time: this one in ByCityName mode.
			m_SearchByZipButton = new TextButtonNT(this,
				ImageResourceNT.IDR_PNG_ZIP_CT_1, ImageResourceNT.IDR_PNG_ZIP_CT_3, 
				string.Empty, m_TextFont,  ColorNT.ButtonEnabledTextColor);
			m_SearchByZipButton.OnClickedEvent += new OnClickedHandlerNT(SearchByZipButton_OnClicked);
			m_SearchByZipButton.Visible = true;

			m_SearchByCityButton = new TextButtonNT(this,
				ImageResourceNT.IDR_PNG_ZIP_CT_1, ImageResourceNT.IDR_PNG_ZIP_CT_3, 
				string.Empty, m_TextFont,  ColorNT.ButtonEnabledTextColor);
			m_SearchByCityButton.OnClickedEvent += new OnClickedHandlerNT(SearchByCityButton_OnClicked);
			// Hidden at first because the dialog starts in ByCityName mode, where only the ZIP
			// switch is offered.
			m_SearchByCityButton.Visible = false;

			m_CloseButton = new ButtonNT(this,
				ImageResourceNT.IDR_PNG_CLOSE_1, ImageResourceNT.IDR_PNG_CLOSE_3);
			m_CloseButton.OnClickedEvent += new OnClickedHandlerNT(CloseButton_OnClicked);
			m_CloseButton.Visible = true;

			// This constructor takes a third image, unlike the close button; the recall, recentre
			// and route buttons are the ones UpdateVisualAppearance enables or disables.
			m_RecallButton = new ButtonNT(this,
				ImageResourceNT.IDR_PNG_REC_FD_1, ImageResourceNT.IDR_PNG_REC_FD_3,
				ImageResourceNT.IDR_PNG_REC_FD_1);
			m_RecallButton.OnClickedEvent += new OnClickedHandlerNT(RecallButton_OnClicked);
			m_RecallButton.Visible = true;

			m_RecenterMapButton = new ButtonNT(this,
				ImageResourceNT.IDR_PNG_SHOW_M_1, ImageResourceNT.IDR_PNG_SHOW_M_3,
				ImageResourceNT.IDR_PNG_SHOW_M_1);
			m_RecenterMapButton.OnClickedEvent += new OnClickedHandlerNT(RecenterMapButton_OnClicked);
			m_RecenterMapButton.Visible = true;

			// The route button's caption starts empty; CalculateChildLayout decides whether it
			// shows localized text, based on the layout's text offsets.
			m_ActivateRouteButton = new TextButtonNT(this,
				ImageResourceNT.IDR_PNG_GO_1, ImageResourceNT.IDR_PNG_GO_3,
				ImageResourceNT.IDR_PNG_GO_1, string.Empty, m_TextFont, 
				new ColorNT(InterfaceColorNT.GoButtonTextColor));
			m_ActivateRouteButton.OnClickedEvent += new OnClickedHandlerNT(ActivateRouteButton_OnClicked);
			m_ActivateRouteButton.Visible = true;

			// Registers every control as a child of the dialog, so base layout and drawing reach
			// them; the left bar is not a child and is painted separately in Draw.
			ChildElements = new IGUIElement[] 
			{ 
				m_CloseButton, m_SearchByZipButton, m_SearchByCityButton, 
				m_RecallButton, m_RecenterMapButton, m_ActivateRouteButton,
				m_TitleLabel, 
				m_CountryLabel, m_CountryBox, 
				m_CityLabel, m_CityBox, 
				m_ZipLabel, m_ZipBox, 
				m_AddressLabel, m_AddressBox, 
				m_BuildingLabel, m_BuildingBox 
			};
		}

		/// <summary>
		/// Must be called before the first MapAddress assignment or StartUsing, because both lead
		/// to UpdateVisualAppearance, which reads this list's Count.
		/// </summary>
		public void Initialize(RecentlyUsedAddressListNT RecentlyUsedAddressList)
		{
			m_RecentlyUsedAddressList = RecentlyUsedAddressList;
		}

		/// <summary>
		/// Each handler added in the constructor is removed before its control is disposed, and
		/// each field is set to null afterwards, so a second call skips everything already
		/// released.
		/// </summary>
		public override void Dispose() 
		{
			// The shared font goes first; the controls that hold it are disposed after it.
			if (m_TextFont != null)
			{
				m_TextFont.Dispose();
				m_TextFont = null;
			}

			if (m_TitleLabel != null)
			{
				m_TitleLabel.Dispose();
				m_TitleLabel = null;
			}

			if (m_CountryLabel != null)
			{
				// Removes a newly created delegate for the same method and instance; C# delegate
				// equality makes this remove the handler added in the constructor.
				m_CountryLabel.OnClickedEvent -= new OnClickedHandlerNT(CountryBox_OnClicked);
				m_CountryLabel.Dispose();
				m_CountryLabel = null;
			}

			if (m_CityLabel != null)
			{
				m_CityLabel.OnClickedEvent -= new OnClickedHandlerNT(CityBox_OnClicked);
				m_CityLabel.Dispose();
				m_CityLabel = null;
			}

			if (m_ZipLabel != null)
			{
				m_ZipLabel.OnClickedEvent -= new OnClickedHandlerNT(ZipBox_OnClicked);
				m_ZipLabel.Dispose();
				m_ZipLabel = null;
			}

			if (m_CountryBox != null)
			{
				m_CountryBox.OnClickedEvent -= new OnClickedHandlerNT(CountryBox_OnClicked);
				m_CountryBox.Dispose();
				m_CountryBox = null;
			}

			if (m_CityBox != null)
			{
				m_CityBox.OnClickedEvent -= new OnClickedHandlerNT(CityBox_OnClicked);
				m_CityBox.Dispose();
				m_CityBox = null;
			}

			if (m_ZipBox != null)
			{
				m_ZipBox.OnClickedEvent -= new OnClickedHandlerNT(ZipBox_OnClicked);
				m_ZipBox.Dispose();
				m_ZipBox = null;
			}

			if (m_AddressLabel != null)
			{
				m_AddressLabel.OnClickedEvent -= new OnClickedHandlerNT(AddressBox_OnClicked);
				m_AddressLabel.Dispose();
				m_AddressLabel = null;
			}

			if (m_AddressBox != null)
			{
				m_AddressBox.OnClickedEvent -= new OnClickedHandlerNT(AddressBox_OnClicked);
				m_AddressBox.Dispose();
				m_AddressBox = null;
			}

			if (m_BuildingLabel != null)
			{
				m_BuildingLabel.OnClickedEvent -= new OnClickedHandlerNT(BuildingBox_OnClicked);
				m_BuildingLabel.Dispose();
				m_BuildingLabel = null;
			}

			if (m_BuildingBox != null)
			{
				m_BuildingBox.OnClickedEvent -= new OnClickedHandlerNT(BuildingBox_OnClicked);
				m_BuildingBox.Dispose();
				m_BuildingBox = null;
			}

			if (m_SearchByZipButton != null)
			{
				m_SearchByZipButton.OnClickedEvent -= new OnClickedHandlerNT(SearchByZipButton_OnClicked);
				m_SearchByZipButton.Dispose();
				m_SearchByZipButton = null;
			}

			if (m_SearchByCityButton != null)
			{
				m_SearchByCityButton.OnClickedEvent -= new OnClickedHandlerNT(SearchByCityButton_OnClicked);
				m_SearchByCityButton.Dispose();
				m_SearchByCityButton = null;
			}

			if (m_CloseButton != null)
			{
				m_CloseButton.OnClickedEvent -= new OnClickedHandlerNT(CloseButton_OnClicked);
				m_CloseButton.Dispose();
				m_CloseButton = null;
			}

			if (m_RecallButton != null)
			{
				m_RecallButton.OnClickedEvent -= new OnClickedHandlerNT(RecallButton_OnClicked);
				m_RecallButton.Dispose();
				m_RecallButton = null;
			}

			if (m_RecenterMapButton != null)
			{
				m_RecenterMapButton.OnClickedEvent -= new OnClickedHandlerNT(RecenterMapButton_OnClicked);
				m_RecenterMapButton.Dispose();
				m_RecenterMapButton = null;
			}

			if (m_ActivateRouteButton != null)
			{
				m_ActivateRouteButton.OnClickedEvent -= new OnClickedHandlerNT(ActivateRouteButton_OnClicked);
				m_ActivateRouteButton.Dispose();
				m_ActivateRouteButton = null;
			}

			if (m_LeftBar != null)
			{
				m_LeftBar.Dispose();
				m_LeftBar = null;
			}

			// The base dialog is disposed last, after all of this class's own controls and images
			// are released.
			base.Dispose();

		}

		/// <summary>
		/// Reading returns the stored address; assigning it has side effects on the boxes, the
		/// settings and the controls' appearance.
		/// </summary>
		public MapAddressNT MapAddress
		{
			get 
			{
				return m_MapAddress;	
			}

			set
			{
				// The instance is stored as given; its Description texts fill the boxes, one
				// string per box, and the city box shows the short city description.
				m_MapAddress = value;

				m_CountryBox.Texts = new string[] { m_MapAddress.DescriptionCountry };
				m_CityBox.Texts = new string[] { m_MapAddress.DescriptionCityShort };
				m_ZipBox.Texts = new string[] { m_MapAddress.DescriptionZip };
				m_AddressBox.Texts = new string[] { m_MapAddress.DescriptionStreet };
				m_BuildingBox.Texts = new string[] { m_MapAddress.DescriptionBuilding };

				// Every assignment, including those from StartUsing and ConvertIntoBuilding, also
				// saves the address as the last used search address in the application settings.
				ApplicationSettingsNT.Instance.SearchAddressLastUsed = m_MapAddress;

				// Refreshes colours, visibility and enabled state for the new address type; this
				// throws if Initialize has not been called yet.
				UpdateVisualAppearance();
			}
		}			

		/// <summary>
		/// The setter only stores the mode and changes nothing on screen; the new mode shows up at
		/// the next UpdateVisualAppearance, for example through a MapAddress assignment.
		/// </summary>
		public SearchModeNT SearchMode
		{
			get 
			{
				return m_SearchMode;	
			}

			set
			{
				m_SearchMode = value;
			}
		}			

		/// <summary>
		/// Goes through the MapAddress property, so the boxes, the saved last address and the
		/// appearance are all refreshed before the check below.
		/// </summary>
		public void StartUsing(MapAddressNT MapAddress)
		{
			this.MapAddress = MapAddress;

			// With an empty address (Type None) the country request fires at once with point (0,0)
			// and no long click, so picking a country is the first step.
			if (MapAddress.Type == MapAddressTypeNT.None)
			{
				OnCountryClickedEvent.Fire(this, new Point(0, 0), false);
			}
		}

		/// <summary>
		/// Turns typed building-number text into a building address through
		/// MapAddressNT.CreateBuilding; input that is not a positive integer is ignored and the
		/// address stays as it was.
		/// </summary>
		public void ConvertIntoBuilding(string strBuildingNumber)
		{
			// An empty string returns early; null is not equal to string.Empty and goes on to
			// int.Parse, which throws and is caught below.
			if (strBuildingNumber == string.Empty)
			{
				return;
			}

			// Shoud be integer
			int BuildingNumber = 0;
			// int.Parse throws on null, on non-numeric text such as "12a" and on numbers outside
			// the int range; the empty catch makes all of these a silent no-op.
			try
			{
				BuildingNumber = int.Parse(strBuildingNumber);
			}
			catch 
			{ 
				return;
			}

			// Should be positive
			if (BuildingNumber <= 0)
			{
				// Zero and negative numbers are rejected, so "0" and "-3" leave the address
				// unchanged, while "12" goes on to the query with BuildingNumber 12.
				return;
			}
	
			// Query
			BuildingSearchResultNT BuildingSearchResult = BuildingSearchResultNT.NotAvailable;
			// The query is based on the current address and search mode; the out parameter starts
			// as NotAvailable before the call.
			MapAddressNT MapAddress = MapAddressNT.CreateBuilding(this.MapAddress, BuildingNumber, this.SearchMode, out BuildingSearchResult);
			// When no building is available, only the building box text changes, to a localized
			// message; MapAddress and the saved last address stay unchanged.
			if (BuildingSearchResult == BuildingSearchResultNT.NotAvailable)
			{
				m_BuildingBox.Texts = new string[] { LocalizerNT.Localize("SEARCH_ADDRESS_BUILDING_NOT_AVAILABLE") };			
				return;
			}
			
			// Found and NotRequested both replace the address through the property setter, which
			// refills every box; any other result leaves everything as it was.
			if (BuildingSearchResult == BuildingSearchResultNT.Found ||
				BuildingSearchResult == BuildingSearchResultNT.NotRequested)
			{
				this.MapAddress = MapAddress;
			}
		}

		/// <summary>
		/// The dialog takes its parent's rectangle; captions are then localized again on every
		/// pass, so language changes show up after OnSettingsChanged.
		/// </summary>
		public override void CalculateChildLayout()
		{
			// Parent layout
			Rectangle = ParentRectangle;

			m_TitleLabel.Text = LocalizerNT.Localize("SEARCH_ADDRESS_TITLE");
			m_TitleLabel.CalculateChildLayout();
 
			m_CountryLabel.Text = LocalizerNT.Localize("SEARCH_ADDRESS_COUNTRY");
			m_CityLabel.Text    = LocalizerNT.Localize("SEARCH_ADDRESS_CITY");
			m_ZipLabel.Text     = LocalizerNT.Localize("SEARCH_ADDRESS_ZIP");	
			m_AddressLabel.Text = LocalizerNT.Localize("SEARCH_ADDRESS_ADDRESS");
			m_BuildingLabel.Text= LocalizerNT.Localize("SEARCH_ADDRESS_H_NUMBER");

			// At the 480x272 base resolution the two switch buttons show only their images; at
			// every other resolution they show the localized ZIP or city caption.
			if (m_IRealApplication.BaseScreenResolution == BaseScreenResolutionNT.BSR_480x272)
			{
				m_SearchByZipButton.Text = string.Empty;
				m_SearchByCityButton.Text = string.Empty;
			}
			else
			{
				m_SearchByZipButton.Text = LocalizerNT.Localize("SEARCH_ADDRESS_ZIP");
				m_SearchByCityButton.Text = LocalizerNT.Localize("SEARCH_ADDRESS_CITY");
			}

			m_CountryLabel.Rectangle	= LayoutNT.GetRectangle(LayoutRectanglesNT.SEARCH_ADDRESS_COUNTRY_LABEL_RECTANGLE);
			m_CountryBox.Rectangle		= LayoutNT.GetRectangle(LayoutRectanglesNT.SEARCH_ADDRESS_COUNTRY_BOX_RECTANGLE);
			m_CityLabel.Rectangle		= LayoutNT.GetRectangle(LayoutRectanglesNT.SEARCH_ADDRESS_CITY_LABEL_RECTANGLE);
			// The ZIP label and box get the city label's and box's rectangles;
			// UpdateVisualAppearance shows only one of each pair, depending on the search mode.
			m_ZipLabel.Rectangle		= m_CityLabel.Rectangle;
			m_CityBox.Rectangle			= LayoutNT.GetRectangle(LayoutRectanglesNT.SEARCH_ADDRESS_CITY_BOX_RECTANGLE);
			m_ZipBox.Rectangle			= m_CityBox.Rectangle;
			m_AddressLabel.Rectangle	= LayoutNT.GetRectangle(LayoutRectanglesNT.SEARCH_ADDRESS_ADDRESS_LABEL_RECTANGLE);
			m_AddressBox.Rectangle		= LayoutNT.GetRectangle(LayoutRectanglesNT.SEARCH_ADDRESS_ADDRESS_BOX_RECTANGLE);
			m_BuildingLabel.Rectangle	= LayoutNT.GetRectangle(LayoutRectanglesNT.SEARCH_ADDRESS_BUILDING_LABEL_RECTANGLE);
			m_BuildingBox.Rectangle		= LayoutNT.GetRectangle(LayoutRectanglesNT.SEARCH_ADDRESS_BUILDING_BOX_RECTANGLE);

			m_CloseButton.RelativeLocation			= LayoutNT.GetPosition(LayoutPositionsNT.STANDARD_CLOSE_BUTTON_POSITION);
			m_SearchByZipButton.RelativeLocation	= LayoutNT.GetPosition(LayoutPositionsNT.SEARCH_ADDRESS_CITY_BUTTON_POSITION);
			// Both switch buttons sit at the position named for the city button, so switching
			// modes swaps one visible button for the other in the same place.
			m_SearchByCityButton.RelativeLocation	= m_SearchByZipButton.RelativeLocation;
			m_RecenterMapButton.RelativeLocation	= LayoutNT.GetPosition(LayoutPositionsNT.SEARCH_ADDRESS_RECENTER_MAP_BUTTON_POSITION);	
			m_RecallButton.RelativeLocation			= LayoutNT.GetPosition(LayoutPositionsNT.SEARCH_ADDRESS_RECALL_BUTTON_POSITION);
			m_ActivateRouteButton.RelativeLocation	= LayoutNT.GetPosition(LayoutPositionsNT.SEARCH_ADDRESS_ACTIVATE_ROUTE_BUTTON_POSITION);

			// Disposes the previous bar before loading the next one, so repeated layout passes
			// keep only one loaded image; horizontal rectangle screens get one resource and all
			// other screen types get another.
			if (m_LeftBar != null) m_LeftBar.Dispose();
			if (m_IRealApplication.ScreenType == HardwareScreenTypeNT.HORIZONTAL_RECTANGLE_SCREEN)
				m_LeftBar = ImageWrapperNT.Instance.LoadFromResource(ImageResourceNT.IDR_PNG_MTL_BAR);
			else
				m_LeftBar = ImageWrapperNT.Instance.LoadFromResource(ImageResourceNT.IDR_PNG_MTLE_BR);

			// Font size comes from the layout table; it is set before the base layout pass at the
			// end of this method.
			m_TextFont.Size = LayoutNT.GetSize(LayoutSizesNT.SEARCH_ADDRESS_BUTTON_FONT_SIZE);

			m_ActivateRouteButton.TextPosition = LayoutNT.GetTextPosition(LayoutTextPositionsNT.SEARCH_ADDRESS_GO_BUTTON_TEXT_ALIGNMENT);
			// A text position with both offsets zero means the route button shows no caption;
			// otherwise it shows the upper-case localized "go" text.
			if (m_ActivateRouteButton.TextPosition.OffsetLeft == 0 &&
				m_ActivateRouteButton.TextPosition.OffsetTop == 0)
			{
				m_ActivateRouteButton.Text = string.Empty;
			}
			else
			{
				m_ActivateRouteButton.Text = LocalizerNT.Localize("MARK_EDITOR_GO").ToUpper();
			}

			// children
			base.CalculateChildLayout();
		}

		/// <summary>
		/// Any settings change redoes the whole layout, which also reloads captions and the left
		/// bar image.
		/// </summary>
		public override void OnSettingsChanged() 
		{
			CalculateChildLayout();
		}

		/// <summary>
		/// Derives every control's state from two inputs, the address Type and the search mode;
		/// this is called after every address assignment and mode switch.
		/// </summary>
		public void UpdateVisualAppearance()
		{
			// Boxes
			m_CityBox.BackgroundColor = DISABLED_BOX_COLOR;
			// City and ZIP boxes keep the disabled colour only while the address is empty (Type
			// None); any chosen address, even just a country, enables them.
			m_ZipBox.BackgroundColor = DISABLED_BOX_COLOR;
			if (this.MapAddress.Type != MapAddressTypeNT.None)
			{
				m_CityBox.BackgroundColor = this.ForegroundColor;
				m_ZipBox.BackgroundColor = this.ForegroundColor;
			}

			// Exactly one pair is visible: city label and box in ByCityName mode, ZIP label and
			// box in ByZipCode mode.
			m_CityLabel.Visible = this.m_SearchMode == SearchModeNT.ByCityName;
			m_CityBox.Visible = this.m_SearchMode == SearchModeNT.ByCityName;
			m_ZipLabel.Visible = this.m_SearchMode == SearchModeNT.ByZipCode;
			m_ZipBox.Visible = this.m_SearchMode == SearchModeNT.ByZipCode;

			// Boxes
			m_AddressBox.BackgroundColor = DISABLED_BOX_COLOR;
			// Street and building boxes are enabled when the address has reached the level
			// matching the mode, or street or building level. For example, a Zip address in
			// ByCityName mode keeps them disabled.
			m_BuildingBox.BackgroundColor = DISABLED_BOX_COLOR;
			if ((this.MapAddress.Type == MapAddressTypeNT.Zip && this.m_SearchMode == SearchModeNT.ByZipCode) ||
				(this.MapAddress.Type == MapAddressTypeNT.City && this.m_SearchMode == SearchModeNT.ByCityName) ||
				(this.MapAddress.Type == MapAddressTypeNT.Street) ||
				(this.MapAddress.Type == MapAddressTypeNT.Building))
			{
				m_AddressBox.BackgroundColor = this.ForegroundColor;
				m_BuildingBox.BackgroundColor = this.ForegroundColor;
			}

			// Buttons
			m_SearchByZipButton.Visible = this.m_SearchMode == SearchModeNT.ByCityName;
			// Only the button that switches to the other mode is shown; with an empty address both
			// switch buttons get the disabled text colour, and their click handlers also do
			// nothing.
			m_SearchByCityButton.Visible = this.m_SearchMode == SearchModeNT.ByZipCode;
			if (this.MapAddress.Type == MapAddressTypeNT.None)
			{
				m_SearchByCityButton.TextColor = ColorNT.ButtonDisabledTextColor;
				m_SearchByZipButton.TextColor = ColorNT.ButtonDisabledTextColor;
			}
			else
			{
				m_SearchByCityButton.TextColor = ColorNT.ButtonEnabledTextColor;
				m_SearchByZipButton.TextColor = ColorNT.ButtonEnabledTextColor;
			}

			// Recall is enabled only when the recently used list has at least one entry; the click
			// handler checks the same condition.
			m_RecallButton.Enable = m_RecentlyUsedAddressList.Count > 0;
			// Recentre and route are enabled from city level upward; None, Country and Zip
			// addresses leave both disabled.
			m_RecenterMapButton.Enable = 
				this.MapAddress.Type != MapAddressTypeNT.None &&
				this.MapAddress.Type != MapAddressTypeNT.Country &&
				this.MapAddress.Type != MapAddressTypeNT.Zip;
			m_ActivateRouteButton.Enable =
				this.MapAddress.Type != MapAddressTypeNT.None && 
				this.MapAddress.Type != MapAddressTypeNT.Country &&
				this.MapAddress.Type != MapAddressTypeNT.Zip;
		}

		/// <summary>
		/// An invisible dialog draws nothing; otherwise the children are drawn first, so the
		/// lateral bar is painted on top of them.
		/// </summary>
		public override void Draw(BitmapNT SurfaceBitmap, Rectangle ScreenRectangle)
		{
			if (!Visible)
			{
				return;
			}

			// children
			base.Draw(SurfaceBitmap, ScreenRectangle);

			// lateral bar
			GraphicsEx GraphicsEx = SurfaceBitmap.CreateGraphics();
			// The bar is placed at the left edge and aligned to the bottom: y is the dialog height
			// minus the bar height, for example 272 - 100 = 172.
			AlgorithmsNT.DrawImage(GraphicsEx, m_LeftBar.Bitmap, 
				new Point(0, Rectangle.Height - m_LeftBar.Height), Color.Empty);
			SurfaceBitmap.ReleaseGraphics(GraphicsEx);
		}

		/// <summary>
		/// Closing is reported through the inherited OnBackEvent rather than one of this class's
		/// events.
		/// </summary>
		private void CloseButton_OnClicked(object Sender, Point Location, bool LongClick)
		{
			OnBackEvent.Fire(this, Location, LongClick);
		}

		/// <summary>
		/// Country can be requested at any time, including with an empty address; unlike the other
		/// box handlers it has no type check.
		/// </summary>
		private void CountryBox_OnClicked(object Sender, Point Location, bool LongClick)
		{
			OnCountryClickedEvent.Fire(this, Location, LongClick);
		}

		/// <summary>
		/// City and ZIP requests are ignored until a country has been chosen (Type not None).
		/// </summary>
		private void CityBox_OnClicked(object Sender, Point Location, bool LongClick)
		{
			if (this.MapAddress.Type == MapAddressTypeNT.None)
			{
				return;
			}

			OnCityClickedEvent.Fire(this, Location, LongClick);
		}

		private void ZipBox_OnClicked(object Sender, Point Location, bool LongClick)
		{
			if (this.MapAddress.Type == MapAddressTypeNT.None)
			{
				return;
			}

			OnZipClickedEvent.Fire(this, Location, LongClick);
		}

		/// <summary>
		/// Street and building requests need an address below country level, so None and Country
		/// types are ignored.
		/// </summary>
		private void AddressBox_OnClicked(object Sender, Point Location, bool LongClick)
		{
			if (this.MapAddress.Type == MapAddressTypeNT.None)
			{
				return;
			}
			if (this.MapAddress.Type == MapAddressTypeNT.Country)
			{
				return;
			}

			OnAddressClickedEvent.Fire(this, Location, LongClick);
		}

		private void BuildingBox_OnClicked(object Sender, Point Location, bool LongClick)
		{
			if (this.MapAddress.Type == MapAddressTypeNT.None)
			{
				return;
			}
			if (this.MapAddress.Type == MapAddressTypeNT.Country)
			{
				return;
			}

			OnBuildingClickedEvent.Fire(this, Location, LongClick);
		}

		/// <summary>
		/// Switching to ZIP search needs a chosen address; the mode changes only through this
		/// handler or the SearchMode setter.
		/// </summary>
		private void SearchByZipButton_OnClicked(object Sender, Point Location, bool LongClick)
		{
			if (this.MapAddress.Type == MapAddressTypeNT.None)
			{
				return;
			}

			// The mode is set before UpdateVisualAppearance so the visibility swap uses the new
			// value; only the base child layout then runs, so captions and rectangles are not
			// recomputed, and finally the application is asked to redraw.
			m_SearchMode = SearchModeNT.ByZipCode;
			UpdateVisualAppearance();
			base.CalculateChildLayout();
			m_IRealApplication.OnInvalidate();
		}

		private void SearchByCityButton_OnClicked(object Sender, Point Location, bool LongClick)
		{
			if (this.MapAddress.Type == MapAddressTypeNT.None)
			{
				return;
			}

			m_SearchMode = SearchModeNT.ByCityName;
			UpdateVisualAppearance();
			base.CalculateChildLayout();
			m_IRealApplication.OnInvalidate();
		}

		/// <summary>
		/// Fires only when there is at least one recently used address.
		/// </summary>
		private void RecallButton_OnClicked(object Sender, Point Location, bool LongClick)
		{
			if (m_RecentlyUsedAddressList.Count == 0)
			{
				return;
			}

			OnRecallClickedEvent.Fire(this, Location, LongClick);
		}

		/// <summary>
		/// This handler blocks None and Country, but it does not check Zip on its own; whether the
		/// button reacts to a click while disabled depends on ButtonNT.
		/// </summary>
		private void RecenterMapButton_OnClicked(object Sender, Point Location, bool LongClick)
		{
			if (this.MapAddress.Type == MapAddressTypeNT.None)
			{
				return;
			}
			if (this.MapAddress.Type == MapAddressTypeNT.Country)
			{
				return;
			}
	
			OnRecenterMapClickedEvent.Fire(this, Location, LongClick);
		}

		/// <summary>
		/// Same type checks as the recentre handler: a route request passes on only for addresses
		/// below country level.
		/// </summary>
		private void ActivateRouteButton_OnClicked(object Sender, Point Location, bool LongClick)
		{
			if (this.MapAddress.Type == MapAddressTypeNT.None)
			{
				return;
			}
			if (this.MapAddress.Type == MapAddressTypeNT.Country)
			{
				return;
			}

			OnActivateRouteClickedEvent.Fire(this, Location, LongClick);
		}
	}
}
