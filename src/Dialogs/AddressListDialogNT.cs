using System;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Drawing;
using ZenriTix.OBTATIX.FenteNor.BaseTypes;
using ZenriTix.OBTATIX.FenteNor.Localization;
using ZenriTix.OBTATIX.FenteNor.WindowsCE;
using ZenriTix.OBTATIX.FenteNor.Settings;
using ZenriTix.OBTATIX.FenteNor.MapLibrary;

namespace ZenriTix.OBTATIX.FenteNor.Dialogs
{
	/// <summary>
	/// AddressListDialog.
	/// </summary>
	public class AddressListDialogNT : ContentDialogNT
	{
		/// <summary>
		/// Maximal number of possible streets.
		/// </summary>
		private const int MAXIMAL_NUMBER_OF_STREETS = 100;

		/// <summary>
		/// Maximal number of possible streets for advanced search.
		/// </summary>
		private const int MAXIMAL_NUMBER_OF_STREETS_FOR_ADVANCED_SEARCH = 25;

		/// <summary>
		/// Maximal length of search criteria.
		/// </summary>
		public const int MAXIMAL_LENGTH_OF_SEARCH_CRITERIA = 32;

		/// <summary>
		/// Text font name.
		/// </summary>
		private const string TEXT_FONT_NAME = "Arial";

		/// <summary>
		/// Text font size.
		/// </summary>
		private const int TEXT_FONT_SIZE = 12;

		/// <summary>
		/// List font size.
		/// </summary>
		private const int LIST_FONT_SIZE = 10;

		/// <summary>
		/// Text font style.
		/// </summary>
		private const FontStyle TEXT_FONT_STYLE = FontStyle.Regular;

		/// <summary>
		/// Окно точного поиска адреса сдвигается влево на 4 пикселя (на 4).
		/// </summary>
		private const int OFFSET_X = 4;

		/// <summary>
		/// Окно точного поиска адреса сдвигается вверх на 0 пикселей (на 0).
		/// </summary>
		private const int OFFSET_Y = 0;

		#region NON Auto calculated variables

		/// <summary>
		/// Found address.
		/// </summary>
		private MapAddressNT m_ParentAddress = new MapAddressNT();

		/// <summary>
		/// Search criteria.
		/// </summary>
		private string m_SearchCriteria = String.Empty;

		/// <summary>
		/// Found address.
		/// </summary>
		private MapAddressNT[] m_FoundAddress = new MapAddressNT[0];

		/// <summary>
		/// Advanced search is finished.
		/// </summary>
		private bool m_IsAdvancedSearchFinished = false;

		/// <summary>
		/// Value of progress of advanced search.
		/// </summary>
		private int m_AdvancedSearchProgress = 0;

		/// <summary>
		/// Type of search.
		/// </summary>
		private SearchModeNT m_SearchType = SearchModeNT.ByCityName;

		#endregion

		#region Auto calculated variables

		/// <summary>
		/// Close button.
		/// </summary>
		private ButtonNT m_CloseButton = null;

		/// <summary>
		/// Text font.
		/// </summary>
		private FontNT m_TextFont = null;

		/// <summary>
		/// Title label.
		/// </summary>
		private TitleLabelNT m_TitleLabel = null;

		/// <summary>
		/// Address box.
		/// </summary>
		private MultiBoxNT m_AddressBox = null;

		/// <summary>
		/// Address list.
		/// </summary>
		private DoubleLineListViewNT m_AddressList = null;

		/// <summary>
		/// Number of found addresss.
		/// </summary>
		private int m_NumberOfFoundAddress = 0;

		/// <summary>
		/// Search has to be restarted.
		/// </summary>
		private bool m_IsRefreshNeeded = false;

		/// <summary>
		/// AsynchronousOperation.
		/// </summary>
		private AsynchronousOperationNT m_ThreadFindAddress = null;

		/// <summary>
		/// Status of building search (succeeded or connection lost).
		/// </summary>
		private int m_StatusOfBuildingSearch = -1;

		/// <summary>
		/// Window is opened from keyboard.
		/// </summary>
		private bool m_IsFromKeyboard = false;

		/// <summary>
		/// Need to start keyboard.
		/// </summary>
		private bool m_IsNeedStartKeyboard = false;

		/// <summary>
		/// Callback for the onSwitch Application into waiting mode event.
		/// </summary>
		public ClickedEventNT OnSwitchApplicationIntoWaitingModeEvent = new ClickedEventNT();

		/// <summary>
		/// Callback for the onSwitch Application back from waiting mode event.
		/// </summary>
		public ClickedEventNT OnSwitchApplicationBackFromWaitingModeEvent = new ClickedEventNT();

		/// <summary>
		/// Callback for the onClose clicked event.
		/// </summary>
		public ClickedEventNT OnCloseClickedEvent = new ClickedEventNT();

		/// <summary>
		/// Callback for the onBox clicked event.
		/// </summary>
		public ClickedEventNT OnBoxClickedEvent = new ClickedEventNT();

		/// <summary>
		/// Callback for the onItem clicked event.
		/// </summary>
		public ClickedEventNT OnItemClickedEvent = new ClickedEventNT();

		/// <summary>
		/// Show list screen.
		/// </summary>
		private bool m_IsShowListScreen = false;

		#endregion

		#region Constructor / Destructor

		/// <summary>
		/// Class constructor.
		/// </summary>
		/// <param name="Rectangle">Screen area, occupied by control.</param>
		public AddressListDialogNT(Rectangle Rectangle, IRealApplicationNT IRealApplication)
			: base(false, Rectangle, IRealApplication)
		{
			// Have to create window elements here	
			m_CloseButton = new ButtonNT(this, ImageResourceNT.IDR_PNG_CLOSE_1, ImageResourceNT.IDR_PNG_CLOSE_3);
			m_CloseButton.OnClickedEvent += new OnClickedHandlerNT(CloseButton_OnClicked);
			m_CloseButton.Visible = true;

			m_TextFont = new FontNT(TEXT_FONT_NAME, TEXT_FONT_SIZE, TEXT_FONT_STYLE);

			m_TitleLabel = new TitleLabelNT(TitleTypeNT.CloseTitle, string.Empty);

			m_AddressBox = new MultiBoxNT(Rectangle, m_TextFont);
			m_AddressBox.OnClickedEvent += new OnClickedHandlerNT(AddressBox_OnClicked);
			m_AddressBox.Visible = false;

			m_AddressList = new DoubleLineListViewNT(ListViewNT.HighRectangle, FontNT.ListItemFont);
			m_AddressList.OnInvalidateEvent += new OnClickedHandlerNT(AddressList_OnInvalidate);
			m_AddressList.OnItemSelectedEvent += new OnClickedHandlerNT(AddressList_OnItemSelected);

			m_ThreadFindAddress = new AsynchronousOperationNT(this, new ThreadStart(FindAddress));
			m_ThreadFindAddress.OnContinueEvent += new OnHandlerNT(FindAddressContinue);
			m_ThreadFindAddress.OnStopEvent += new OnHandlerNT(FindAddressFinish);
		}

		/// <summary>
		/// Class destructor.
		/// </summary>
		public override void Dispose()
		{
			// Handlers are removed before each control is disposed, so no event can reach this
			// half-disposed dialog. The base is disposed last.
			if (m_CloseButton != null)
			{
				m_CloseButton.OnClickedEvent -= new OnClickedHandlerNT(CloseButton_OnClicked);
				m_CloseButton.Dispose();
				m_CloseButton = null;
			}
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
			if (m_AddressBox != null)
			{
				m_AddressBox.OnClickedEvent -= new OnClickedHandlerNT(AddressBox_OnClicked);
				m_AddressBox.Dispose();
				m_AddressBox = null;
			}
			if (m_AddressList != null)
			{
				m_AddressList.OnInvalidateEvent -= new OnClickedHandlerNT(AddressList_OnInvalidate);
				m_AddressList.OnItemSelectedEvent -= new OnClickedHandlerNT(AddressList_OnItemSelected);
				m_AddressList.Dispose();
				m_AddressList = null;
			}
			if (m_ThreadFindAddress != null)
			{
				m_ThreadFindAddress.OnContinueEvent -= new OnHandlerNT(FindAddressContinue);
				m_ThreadFindAddress.OnStopEvent -= new OnHandlerNT(FindAddressFinish);
				m_ThreadFindAddress.Dispose();
				m_ThreadFindAddress = null;
			}
			base.Dispose();
		}

		#endregion

		#region Properties

		/// <summary>
		/// MapAddress object.
		/// </summary>
		public MapAddressNT SelectedMapAddress
		{
			get
			{
				// A value of -1 means nothing is selected. In that case the parent address is
				// returned, so the caller always gets an address even when the list is empty.
				int SelectedIndex = m_AddressList.SelectedIndex;
				// If selected index is negative, return without correction	
				if (SelectedIndex == -1)
				{
					return m_ParentAddress;
				}
				// Getting selected map address
				MapAddressValueNT SelectedMapAddressValue = (MapAddressValueNT)m_AddressList.Values[SelectedIndex];
				return SelectedMapAddressValue.MapAddress;
			}
		}

		/// <summary>
		/// Sets searchins expresion.
		/// </summary>
		public string SearchCriteria
		{
			get
			{
				return m_SearchCriteria;
			}
			set
			{
				// Changing the criteria clears the list, resets it to page 1 with no selection and
				// flags a new search. The search itself starts on the next Draw.
				m_SearchCriteria = value;

				MapAddressValueNT[] Values = new MapAddressValueNT[0];
				m_AddressBox.Texts = new string[] { m_SearchCriteria };
				m_AddressList.Values = Values;
				m_AddressList.CurrentPage = 1;
				m_AddressList.SelectedIndex = -1;

				m_IsRefreshNeeded = true;
			}
		}

		#endregion

		#region Search Address

		/// <summary>
		/// Search address.
		/// </summary>
		public void FindAddress()
		{
			m_NumberOfFoundAddress = 0;

			// The criteria are stored as the last city-list search before the native call, even if
			// that search finds nothing.
			ApplicationSettingsNT.Instance.CityListLastSearch = m_SearchCriteria;

			// A search mode other than city or zip makes no native call, so the count stays at
			// zero and the list comes back empty.
			if (m_SearchType == SearchModeNT.ByCityName)
			{
				NTWrapper.NT_FindAddressByCity(m_ParentAddress.CountryName,
											   m_ParentAddress.RegionName,
											   m_ParentAddress.ProvinceName,
											   m_ParentAddress.CommonName,
											   m_ParentAddress.CityName,
											   m_SearchCriteria,
											   string.Empty,
											   string.Empty,
											   string.Empty,
											   m_ParentAddress.DesiredBuildingNumber,
											   AddressListDialogNT.MAXIMAL_NUMBER_OF_STREETS,
											   ref m_NumberOfFoundAddress,
											   ref m_StatusOfBuildingSearch);
			}
			else if (m_SearchType == SearchModeNT.ByZipCode)
			{
				NTWrapper.NT_FindAddressByZip(m_ParentAddress.CountryName,
											  m_ParentAddress.RegionName,
											  m_ParentAddress.ProvinceName,
											  m_ParentAddress.CommonName,
											  string.Empty,
											  m_SearchCriteria,
											  string.Empty,
											  string.Empty,
											  m_ParentAddress.ZipCode,
											  m_ParentAddress.DesiredBuildingNumber,
											  AddressListDialogNT.MAXIMAL_NUMBER_OF_STREETS,
											  ref m_NumberOfFoundAddress,
											  ref m_StatusOfBuildingSearch);
			}
		}

		/// <summary>
		/// Search address continue handler.
		/// </summary>
		/// <param name="s">Sender object.</param>
		public void FindAddressContinue(object s)
		{
			// The count comes from the last FindAddress run. Index i is read from the native
			// result set of that same search, so no other search may run between the two calls.
			MapAddressValueNT[] MapAddressValues = new MapAddressValueNT[m_NumberOfFoundAddress];
			for (int i = 0; i < MapAddressValues.Length; i++)
			{
				int CityFlags = 0;
				int StreetFlags = 0;

				// Each buffer holds 100 characters, and that capacity is passed as the limit for
				// the native copy. Longer names are cut by the native side.
				StringBuilder CommonName = new StringBuilder(AddressListDialogNT.MAXIMAL_NUMBER_OF_STREETS);
				StringBuilder StreetName = new StringBuilder(AddressListDialogNT.MAXIMAL_NUMBER_OF_STREETS);
				StringBuilder ZipCode = new StringBuilder(AddressListDialogNT.MAXIMAL_NUMBER_OF_STREETS);

				StringBuilder CountryName = new StringBuilder(AddressListDialogNT.MAXIMAL_NUMBER_OF_STREETS);
				StringBuilder RegionName = new StringBuilder(AddressListDialogNT.MAXIMAL_NUMBER_OF_STREETS);
				StringBuilder ProvinceName = new StringBuilder(AddressListDialogNT.MAXIMAL_NUMBER_OF_STREETS);
				StringBuilder CityName = new StringBuilder(AddressListDialogNT.MAXIMAL_NUMBER_OF_STREETS);

				StringBuilder Country2Name = new StringBuilder(AddressListDialogNT.MAXIMAL_NUMBER_OF_STREETS);
				StringBuilder Country3Name = new StringBuilder(AddressListDialogNT.MAXIMAL_NUMBER_OF_STREETS);
				StringBuilder AdditionalName = new StringBuilder(AddressListDialogNT.MAXIMAL_NUMBER_OF_STREETS);
				int StreetId = 0;

				// The two country code buffers are not filled by the native call, so both codes
				// reach CreateStreet as empty strings. The last native buffer (AdditionalName)
				// holds the ZIP code, so it goes into CreateStreet's ZIP place.
				StringBuilder Country2Code = new StringBuilder(AddressListDialogNT.MAXIMAL_NUMBER_OF_STREETS);
				StringBuilder Country3Code = new StringBuilder(AddressListDialogNT.MAXIMAL_NUMBER_OF_STREETS);

				NTWrapper.NT_GetAddressInformationByIndex(i, ref CityFlags, ref StreetFlags,
														  CommonName, CommonName.Capacity,
														  StreetName, StreetName.Capacity,
														  ZipCode, ZipCode.Capacity,
														  CountryName, CountryName.Capacity,
														  RegionName, RegionName.Capacity,
														  ProvinceName, ProvinceName.Capacity,
														  CityName, CityName.Capacity,
														  Country2Name, Country2Name.Capacity,
														  Country3Name, Country3Name.Capacity,
														  AdditionalName, AdditionalName.Capacity,
														  ref StreetId);

				MapAddressNT MapTmpAddress = MapAddressNT.CreateStreet(CityFlags, StreetFlags,
					                                                   CommonName.ToString(), StreetName.ToString(), ZipCode.ToString(),
																	   CountryName.ToString(), RegionName.ToString(), ProvinceName.ToString(),
																	   AdditionalName.ToString(), Country2Code.ToString(),
																	   CityName.ToString(), Country2Name.ToString(), Country3Name.ToString(), Country3Code.ToString());

				// The street is turned into a building by its street id, and the result is copied
				// back into the street object. The list then holds the building data.
				MapAddressNT MapAddress = MapAddressNT.CreateBuilding(MapTmpAddress, StreetId);
				MapTmpAddress.CopyFrom(MapAddress);

				MapAddressValues[i] = new MapAddressValueNT(MapAddressTypeNT.Building, MapTmpAddress);
			}
			m_AddressList.Values = MapAddressValues;
			m_AddressList.CurrentPage = 1;
			m_AddressList.SelectedIndex = -1;

			// Two or more hits switch the operation cursor to list mode and force a redraw, so the
			// user can choose an entry.
			if (m_AddressList.Values.Length > 1)
			{
				// Show list was choosen when search is finished
				m_IsShowListScreen = true;
				m_ThreadFindAddress.CursorMode = AsynchronousOperationCursorModeNT.LIST_DIALOG;
				m_IRealApplication.OnInvalidate();
			}
		}

		/// <summary>
		/// Search address finish handler.
		/// </summary>
		/// <param name="s">Sender object.</param>
		public void FindAddressFinish(object s)
		{
			// The native search is stopped before the hits are judged, whatever their number.
			NTWrapper.NT_StopSearch();

			// When the dialog was opened for typing, several hits make it visible, and one or zero
			// hits are resolved by AutoSelect without showing the list.
			if (m_IsFromKeyboard)
			{
				// Число найденных элементов — 1.
				// Панель «окно точного поиска адреса» не показывается, 
				// а автоматически заполняется найденным названием улицы.
				if (m_AddressList.Values.Length > 1)
				{
					Visible = true;
				}
				else
				{
					AutoSelect();
				}
			}

			// The keyboard flag is cleared on every finish, so a later search does not auto-select
			// again unless the flag is set anew.
			m_IsFromKeyboard = false;

			m_IsShowListScreen = true;
			m_IRealApplication.OnInvalidate();
		}
		#endregion

		#region Auto select address

		/// <summary>
		/// Автоматически выбирает адрес из списка.
		/// </summary>
		public void AutoSelect()
		{
			// One hit is selected and reported as an item click. Zero hits clear the building
			// numbers, mark the building as not found and close the dialog, so the typed values
			// stand as the result. Two or more hits do nothing here.
			if (m_AddressList.Values.Length == 1)
			{
				// Если число найденных элементов равно 1, то сразу возвращаем найденный адрес.
				m_AddressList.SelectedIndex = 0;
				OnItemClickedEvent.Fire(this, new Point(0, 0), false);
			}
			else if (m_AddressList.Values.Length == 0)
			{
				// Если число найденных элементов равно 0, то закрываем панель и возвращаем вводимые значения
				// в качестве найденных.
				m_ParentAddress.DesiredBuildingNumber = 0;
				m_ParentAddress.BuildingNumber = 0;
				m_ParentAddress.BuildingSearchResult = BuildingSearchResultNT.NotFound;
				OnCloseClickedEvent.Fire(this, new Point(0, 0), false);
			}
		}
		#endregion

		#region AutoKeyboard

		/// <summary>
		/// Auto keyboard.
		/// </summary>
		public void AutoKeyboard()
		{
			// Only takes effect when StartUsing asked for the keyboard. It hides the list screen
			// and marks the keyboard as the source, so the next search finish is resolved
			// automatically.
			if (m_IsNeedStartKeyboard)
			{
				// В данном случае панель «Введите адрес – окно точного поиска адреса», метод допустимо запускать 
				// только после окончания поиска. Когда открывается панель выбора из списка, запуск метода инициируется 
				// нажатием Кнопки «далее».
				m_IsShowListScreen = false;
				m_IsFromKeyboard = true;
				OnBoxClickedEvent.Fire(this, new Point(0, 0), false);
			}
		}
		#endregion

		#region Calculation of layout

		/// <summary>
		/// Starts to use the dialog.
		/// </summary>
		/// <param name="Type">Type of search.</param>
		/// <param name="ParentAddress">Parent address.</param>
		public void StartUsing(MapAddressNT ParentAddress, SearchModeNT Type, bool IsStartKeyboard)
		{
			m_IsShowListScreen = false;
			m_IsNeedStartKeyboard = IsStartKeyboard;

			// The keyboard flag is the inverse of IsStartKeyboard. Without the keyboard, the first
			// search finish is resolved at once; with it, AutoKeyboard sets the flag later.
			if (IsStartKeyboard == false)
			{
				m_IsFromKeyboard = true;
			}
			else
			{
				m_IsFromKeyboard = false;
			}

			m_SearchType = Type;
			m_ParentAddress = ParentAddress;

			// This goes through the setter, which clears the list and schedules a search for the
			// next Draw, so the type and parent address have to be set before it.
			SearchCriteria = ParentAddress.StreetName;
		}

		/// <summary>
		/// Re-calculates child layout of the object if any parameter has changed.
		/// </summary>
		public override void CalculateChildLayout()
		{
			// Set rectangle - full screen
			Rectangle = ParentRectangle;

			m_TitleLabel.Text = LocalizerNT.Localize("ADDRESS_LIST_TITLE");
			m_TitleLabel.CalculateChildLayout();

			m_CloseButton.RelativeLocation = LayoutNT.GetPosition(LayoutPositionsNT.STANDARD_CLOSE_BUTTON_POSITION);
			m_AddressList.Rectangle = ListViewNT.HighRectangle;
			m_AddressList.CalculateChildLayout();

			base.CalculateChildLayout();
		}

		/// <summary>
		/// Settings have been changed event fires, several elements of control should be changed. 
		/// </summary>
		public override void OnSettingsChanged()
		{
			CalculateChildLayout();
		}

		#endregion

		#region Drawing routines

		/// <summary>
		/// Draws sprite or text on the bitmap surface.
		/// </summary>
		/// <param name="SurfaceBitmap">Surface bitmap.</param>
		/// <param name="ScreenRectangle">Screen rectangle.</param>
		public override void Draw(BitmapNT SurfaceBitmap, Rectangle ScreenRectangle)
		{
			if (Visible == false)
				return;

			// Search requested
			if (m_IsRefreshNeeded)
			{
				m_IsRefreshNeeded = false;
				m_ThreadFindAddress.StartUsing(AsynchronousOperationModeNT.ASYNCHRONOUS_MODE, m_IRealApplication);
			}

			// Nothing is drawn until a search has finished or shown its list, so the first frame
			// does not show a stale list.
			if (m_IsShowListScreen)
			{
				// Drawing background image	
				base.Draw(SurfaceBitmap, ScreenRectangle);

				m_TitleLabel.Draw(SurfaceBitmap, ScreenRectangle);
				m_CloseButton.Draw(SurfaceBitmap, ScreenRectangle);
				m_AddressBox.Draw(SurfaceBitmap, ScreenRectangle);
				m_AddressList.Draw(SurfaceBitmap, ScreenRectangle);
			}
		}

		/// <summary>
		/// Draws pressed sprite or text on the bitmap surface.
		/// </summary>
		/// <param name="SurfaceBitmap">Surface bitmap.</param>
		/// <param name="ScreenRectangle">Screen rectangle.</param>
		/// <param name="Location">Mouse pointer location.</param>
		public override void DrawPressed(BitmapNT SurfaceBitmap, Rectangle ScreenRectangle, Point Location)
		{
			if (Visible == false)
				return;

			base.DrawPressed(SurfaceBitmap, ScreenRectangle, Location);

			m_TitleLabel.DrawPressed(SurfaceBitmap, ScreenRectangle, Location);
			m_CloseButton.DrawPressed(SurfaceBitmap, ScreenRectangle, Location);
			m_AddressBox.DrawPressed(SurfaceBitmap, ScreenRectangle, Location);
			m_AddressList.DrawPressed(SurfaceBitmap, ScreenRectangle, Location);
		}

		#endregion

		#region Mouse handling

		/// <summary>
		/// Handles mouse click on the dialog.
		/// </summary>
		/// <param name="Location">Mouse pointer location.</param>
		/// <param name="LongClick">Button is clicked for long time.</param>
		/// <returns>True, if click was handled.</returns>
		public override bool MouseClick(Point Location, bool LongClick)
		{
			if (Visible == false)
				return false;

			// Search is running, clicks are swallowed
			if (m_ThreadFindAddress.CurrentState != AsynchronousOperationStateNT.IDLE_OPERATION)
				return true;

			if (m_TitleLabel.MouseClick(Location, LongClick))
				return true;
			if (m_CloseButton.MouseClick(Location, LongClick))
				return true;
			if (m_AddressBox.MouseClick(Location, LongClick))
				return true;
			if (m_AddressList.MouseClick(Location, LongClick))
				return true;

			return base.MouseClick(Location, LongClick);
		}

		#endregion

		#region Auto Complete

		/// <summary>
		/// Calculates auto-completion text and available symbols.
		/// </summary>
		/// <param name="AllowedSymbols">Set of allowed for search symbols.</param>
		/// <param name="EnteredText">Entered text.</param>
		/// <param name="IsAutoCompleteSuccessful">Auto-completion is succeeded.</param>
		/// <param name="AutoCompletedText">Auto-completed text.</param>
		/// <param name="AvailableSymbols">Array of available symbols for completion.</param>
		public void OnCalculateAutoComplete(char[] AllowedSymbols, string EnteredText, out bool IsAutoCompleteSuccessful, 
											out string AutoCompletedText, out char[] AvailableSymbols)
		{
			// Every out value gets a default first, so a search mode other than city or zip
			// returns the entered text with no symbols.
			IsAutoCompleteSuccessful = false;
			AutoCompletedText = EnteredText;
			AvailableSymbols = new char[0];

			int Status = 0;
			// Both buffers hold 1024 characters. Their capacity is passed to the native call as
			// its output limit.
			StringBuilder BuildedString = new StringBuilder(1024);
			StringBuilder AvailableString = new StringBuilder(1024);
                        
			if (m_SearchType == SearchModeNT.ByCityName)
			{
				NTWrapper.NT_AutoCompleteStreetByCity(m_ParentAddress.CountryName, m_ParentAddress.RegionName, m_ParentAddress.ProvinceName, m_ParentAddress.CommonName, 
													  EnteredText, 0, new string(AllowedSymbols), ref Status, 
													  BuildedString, BuildedString.Capacity, AvailableString, AvailableString.Capacity);
			}
			else if (m_SearchType == SearchModeNT.ByZipCode)
			{
				NTWrapper.NT_AutoCompleteStreetByZip(m_ParentAddress.CountryName, m_ParentAddress.RegionName, m_ParentAddress.ProvinceName, m_ParentAddress.ZipCode, 
													 EnteredText, 0, new string(AllowedSymbols), ref Status, 
													 BuildedString, BuildedString.Capacity, AvailableString, AvailableString.Capacity);
			}

			// Status is zero when no completion was found. In that case the entered text is
			// returned unchanged, but the available symbols are still taken from the native
			// buffer.
			if (Status != 0)
			{
				IsAutoCompleteSuccessful = true;
				AutoCompletedText = BuildedString.ToString();
			}
			AvailableSymbols = AvailableString.ToString().ToCharArray();
		}

		/// <summary>
		/// Calculates auto-completion for the street.
		/// </summary>
		/// <param name="EnteredText">Entered text.</param>
		/// <param name="AcceptedText">Accepted text.</param>
		public void OnCalculateAutoCompleteAccept(string EnteredText, out string AcceptedText)
		{
			int Status = 0;
			NTWrapper.NT_AutoCompleteStreetAccept(m_ParentAddress.CountryName, m_ParentAddress.RegionName, m_ParentAddress.ProvinceName, m_ParentAddress.CommonName, 
												  EnteredText, ref Status);
                        
			// The native call returns in Status the number of leading characters it accepts. The
			// entered text is cut to that length, so a Status of 3 on "Main" gives "Mai". A Status
			// outside 0 to the text length makes Substring throw.
			AcceptedText = EnteredText.Substring(0, Status);
		}

		#endregion

		#region Advanced search of street

		/// <summary>
		/// Sets controls on the waiting panel.
		/// </summary>
		private void AdjustWaitingPanel()
		{
			string WaitingTitle = LocalizerNT.Localize("ADDRESS_LIST_ADVANCED_SEARCH_WAITING_TITLE");
			string WaitingPrompt;
			WaitingPrompt = LocalizerNT.Localize("ADDRESS_LIST_ADVANCED_SEARCH_WAITING_PROMPT_NORMAL");

			string ButtonName;
			ButtonName = LocalizerNT.Localize("ADDRESS_LIST_ADVANCED_SEARCH_WAITING_BUTTON_NORMAL");

			WaitingPanelProgressDelegateNT WaitingProgressDelegate = new WaitingPanelProgressDelegateNT(ProgressOfAdvancedSearch);
			WaitingPanelTerminationDelegateNT WaitingTerminationDelegate = new WaitingPanelTerminationDelegateNT(StopAdvancedSearch);
		}

		/// <summary>
		/// Started advanced search.
		/// </summary>
		/// <param name="SearchCriteria">Search criteria.</param>
		public void StartAdvancedSearch(string SearchCriteria)
		{
			m_SearchCriteria = SearchCriteria;
                        
			m_AddressBox.Texts = new string[] { m_SearchCriteria };
			m_AddressList.Values = new MapAddressValueNT[0];
			m_AddressList.CurrentPage = 1;
			m_AddressList.SelectedIndex = -1;

			m_IsAdvancedSearchFinished = false;
			m_AdvancedSearchProgress = 0;

			// The worker runs at the lowest priority so that the user interface thread keeps
			// drawing the waiting panel.
			Thread AdvancedSearchThread = new Thread(new ThreadStart(AdvancedSearch));
			AdvancedSearchThread.Priority = ThreadPriority.Lowest;

			// The waiting panel is set up and the application switches into waiting mode before
			// the thread starts, so the first progress poll always finds a panel.
			if (OnSwitchApplicationIntoWaitingModeEvent != null)
			{
				AdjustWaitingPanel();
				OnSwitchApplicationIntoWaitingModeEvent.Fire(this, Point.Empty, false);
			}
			AdvancedSearchThread.Start();
		}

		/// <summary>
		/// Stoped advanced search.
		/// </summary>
		/// <param name="IsCanceled">Information message is need.</param>
		public void StopAdvancedSearch(bool IsCanceled)
		{
			// The finished flag is read under the same lock the worker thread takes when it sets
			// the flag, so the read always sees a completed write.
			bool TempIsAdvancedSearchFinished = false;
			lock (this)
			{
				TempIsAdvancedSearchFinished = m_IsAdvancedSearchFinished;
			}

			if (TempIsAdvancedSearchFinished == false)
			{
				NTWrapper.NT_TerminateAdvancedSearchStreet();

				// Termination is only requested, so this loop polls the finished flag under the
				// lock every 100 ms until the worker thread sets it. The caller blocks for the
				// whole wait.
				while (TempIsAdvancedSearchFinished == false)
				{
					Thread.Sleep(AddressListDialogNT.MAXIMAL_NUMBER_OF_STREETS);
					lock (this)
					{
						TempIsAdvancedSearchFinished = m_IsAdvancedSearchFinished;
					}
				}
			}

			OnSwitchApplicationBackFromWaitingModeEvent.Fire(this, Point.Empty, false);
		}

		/// <summary>
		/// Shows progress of search.
		/// </summary>
		/// <param name="IsFinished">Calculation is finished.</param>
		/// <param name="ProgressValue">Progress value.</param>
		/// <param name="IsSuccess">Calculation is successful.</param>
		public void ProgressOfAdvancedSearch(out bool IsFinished, ref int ProgressValue, out bool IsSuccess)
		{
			lock (this)
			{
				// Success is reported the same as finished, so a search that has ended always
				// counts as successful.
				IsFinished = m_IsAdvancedSearchFinished;
				IsSuccess = m_IsAdvancedSearchFinished;

				int TempNextProgress = 0;
				NTWrapper.NT_GetAdvancedSearchStreetProgress(ref TempNextProgress);
				// The bar moves only when the native progress differs from the stored value. Each
				// step adds 10, and a value above 100 wraps by modulo, so 95 becomes 105 and then
				// 5.
				if (m_AdvancedSearchProgress != TempNextProgress)
				{
					ProgressValue = ProgressValue + AddressListDialogNT.LIST_FONT_SIZE;
					if (ProgressValue > AddressListDialogNT.MAXIMAL_NUMBER_OF_STREETS)
					{
						ProgressValue = ProgressValue % AddressListDialogNT.MAXIMAL_NUMBER_OF_STREETS;
					}
				}
			}
		}

		/// <summary>
		/// Calculates advanced search.
		/// </summary>
		private void AdvancedSearch()
		{
			// The native search fills a result set of at most 25 entries and reports how many it
			// found. A count of zero gives an empty list.
			int NumbserOfFoundAddresss = 0;
			NTWrapper.NT_AdvancedSearchStreet(m_ParentAddress.CountryName,
											  m_ParentAddress.RegionName,
											  m_ParentAddress.ProvinceName,
											  m_ParentAddress.CommonName,
											  m_SearchCriteria,
											  AddressListDialogNT.MAXIMAL_NUMBER_OF_STREETS_FOR_ADVANCED_SEARCH,
											  ref NumbserOfFoundAddresss);

			// Each entry is read by its index from the native result set, in the order
			// NT_GetAddressInformationByIndex fills it; the full-name buffer stays empty.
			MapAddressValueNT[] MapAddressValues = new MapAddressValueNT[NumbserOfFoundAddresss];
			for (int i = 0; i < MapAddressValues.Length; i++)
			{
				int Latitude = 0;
				int Longitude = 0;
				int BuildNumber = 0;

				StringBuilder CountryName = new StringBuilder(AddressListDialogNT.MAXIMAL_NUMBER_OF_STREETS);
				StringBuilder RegionName = new StringBuilder(AddressListDialogNT.MAXIMAL_NUMBER_OF_STREETS);
				StringBuilder ProvinceName = new StringBuilder(AddressListDialogNT.MAXIMAL_NUMBER_OF_STREETS);
				StringBuilder CommonName = new StringBuilder(AddressListDialogNT.MAXIMAL_NUMBER_OF_STREETS);
				StringBuilder CityName = new StringBuilder(AddressListDialogNT.MAXIMAL_NUMBER_OF_STREETS);
				StringBuilder StreetName = new StringBuilder(AddressListDialogNT.MAXIMAL_NUMBER_OF_STREETS);
				StringBuilder StreetPrefix = new StringBuilder(AddressListDialogNT.MAXIMAL_NUMBER_OF_STREETS);
				StringBuilder StreetSuffix = new StringBuilder(AddressListDialogNT.MAXIMAL_NUMBER_OF_STREETS);
				StringBuilder StreetSide = new StringBuilder(AddressListDialogNT.MAXIMAL_NUMBER_OF_STREETS);
				StringBuilder ZipCode = new StringBuilder(AddressListDialogNT.MAXIMAL_NUMBER_OF_STREETS);
				StringBuilder fullname = new StringBuilder(AddressListDialogNT.MAXIMAL_NUMBER_OF_STREETS);

				NTWrapper.NT_GetAddressInformationByIndex(i, ref Latitude, ref Longitude,
														  CountryName, CountryName.Capacity,
														  RegionName, RegionName.Capacity,
														  ProvinceName, ProvinceName.Capacity,
														  CommonName, CommonName.Capacity,
														  CityName, CityName.Capacity,
														  StreetName, StreetName.Capacity,
														  StreetPrefix, StreetPrefix.Capacity,
														  StreetSuffix, StreetSuffix.Capacity,
														  StreetSide, StreetSide.Capacity,
														  ZipCode, ZipCode.Capacity,
														  ref BuildNumber);

				MapAddressNT MapTmpAddress = MapAddressNT.CreateStreet(Latitude, Longitude, 
																	   CountryName.ToString(), RegionName.ToString(), ProvinceName.ToString(), CommonName.ToString(), CityName.ToString(),
																	   StreetName.ToString(), ZipCode.ToString(), fullname.ToString(),
																	   StreetPrefix.ToString(), StreetSuffix.ToString(), StreetSide.ToString(), string.Empty);

				MapAddressValues[i] = new MapAddressValueNT(MapAddressTypeNT.Street, MapTmpAddress);
			}
			m_AddressList.Values = MapAddressValues;

			lock (this)
			{
				// Set last and under the lock, so that the stop and progress callbacks report the
				// search as finished only after the list values have been assigned.
				m_IsAdvancedSearchFinished = true;
			}
		}
		#endregion

		#region Events handlers

		/// <summary>
		/// Close button clicked event handler.
		/// </summary>
		/// <param name="Sender">Sender object.</param>
		/// <param name="Location">Mouse pointer location during clicked event.</param>
		/// <param name="LongClick">Button is clicked for long time.</param>
		private void CloseButton_OnClicked(object Sender, Point Location, bool LongClick)
		{
			OnCloseClickedEvent.Fire(this, Location, LongClick);
		}

		/// <summary>
		/// Address box clicked event handler.
		/// </summary>
		/// <param name="Sender">Sender object.</param>
		/// <param name="Location">Mouse pointer location during clicked event.</param>
		/// <param name="LongClick">Button is clicked for long time.</param>
		private void AddressBox_OnClicked(object Sender, Point Location, bool LongClick)
		{
			// The keyboard source is marked before the event fires, so the search that follows the
			// edit is resolved automatically.
			m_IsFromKeyboard = true;
			OnBoxClickedEvent.Fire(this, Location, LongClick);
		}

		/// <summary>
		/// Address list invalidate handler.
		/// </summary>
		/// <param name="Sender">Sender object.</param>
		/// <param name="Location">Mouse pointer location during clicked event.</param>
		/// <param name="LongClick">Button is clicked for long time.</param>
		private void AddressList_OnInvalidate(object Sender, Point Location, bool LongClick)
		{
			m_IRealApplication.OnInvalidate();
		}

		/// <summary>
		/// Address list item clicked.
		/// </summary>
		/// <param name="Sender">Sender object.</param>
		/// <param name="Location">Mouse pointer location during clicked event.</param>
		/// <param name="LongClick">Button is clicked for long time.</param>
		private void AddressList_OnItemSelected(object Sender, Point Location, bool LongClick)
		{
			// The selection is accepted before listeners are told, so they read the accepted
			// address through SelectedMapAddress.
			SelectedMapAddress.Accept();
			OnItemClickedEvent.Fire(this, Location, LongClick);
		}
		#endregion
	}
}
