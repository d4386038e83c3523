/*
 * Searches cities through a native map library for the typed text, shows the matches in a two-line
 * list, and reports the user's choice through events. StartUsing assigns SearchCriteria, which
 * clears the lists and sets m_IsRefreshNeeded. The next visible Draw then starts FindCities on an
 * AsynchronousOperationNT. FindCitiesContinue turns the native results into list values, and
 * FindCitiesFinish either shows the list or auto-selects. A separate advanced search runs on its
 * own low-priority thread; a waiting panel polls its lock-guarded finished flag. The auto-complete
 * methods pass keyboard text to the same native library, scoped by the parent address's country.
 */
using System;
using System.Drawing;
using System.Text;
using System.Threading;

using ZenriTix.OBTATIX.FenteNor.BaseTypes;
using ZenriTix.OBTATIX.FenteNor.MapLibrary;
using ZenriTix.OBTATIX.FenteNor.Settings;
using ZenriTix.OBTATIX.FenteNor.WindowsCE;

namespace ZenriTix.OBTATIX.FenteNor.Dialogs
{
	/// <summary>
	/// Dialog whose screen is drawn only while m_IsShowListScreen is set; it stays hidden while the
	/// keyboard is in use.
	/// </summary>
	public class CityListDialogNT : ZenriTix.OBTATIX.FenteNor.BaseTypes.ContentDialogNT
	{
		/// <summary>
		/// Result cap for the normal search. The native text buffers reuse it as their capacity
		/// (100 chars), and StopAdvancedSearch reuses it as a 100 ms poll interval.
		/// </summary>
		private const int MAXIMAL_NUMBER_OF_CITIES = 100;
		/// <summary>
		/// Result cap passed to the native advanced search.
		/// </summary>
		private const int MAXIMAL_NUMBER_OF_CITIES_FOR_ADVANCED_SEARCH = 25;
		public const int MAXIMAL_LENGTH_OF_SEARCH_CRITERIA = 32;
		
		private const string TEXT_FONT_NAME = "Arial";
		private const int TEXT_FONT_SIZE = 12;
		private const int LIST_FONT_SIZE = 10;
		private const System.Drawing.FontStyle TEXT_FONT_STYLE = System.Drawing.FontStyle.Regular;
		private const int OFFSET_X = 4;
		private const int OFFSET_Y = 0;
		
		/// <summary>
		/// Text last searched for; both the normal and the advanced search read it.
		/// </summary>
		private String m_SearchCriteria = String.Empty;
		private ZenriTix.OBTATIX.FenteNor.MapLibrary.MapAddressNT[] m_FoundCities = new ZenriTix.OBTATIX.FenteNor.MapLibrary.MapAddressNT[0];
		/// <summary>
		/// Its CountryName scopes both the normal search and auto-complete.
		/// </summary>
		private ZenriTix.OBTATIX.FenteNor.MapLibrary.MapAddressNT m_ParentAddress = new MapAddressNT();
		
		/// <summary>
		/// Set only inside lock(this) by the advanced-search thread; read under the same lock by
		/// the polling methods.
		/// </summary>
		private bool m_IsAdvancedSearchFinished = false;
		private int m_AdvancedSearchProgress = 0;
		
		private ZenriTix.OBTATIX.FenteNor.BaseTypes.ButtonNT m_CloseButton = null;
		private ZenriTix.OBTATIX.FenteNor.WindowsCE.FontNT m_TextFont = null;
		private ZenriTix.OBTATIX.FenteNor.BaseTypes.TitleLabelNT m_TitleLabel = null;
		private ZenriTix.OBTATIX.FenteNor.BaseTypes.MultiBoxNT m_CityBox = null;
		private ZenriTix.OBTATIX.FenteNor.BaseTypes.DoubleLineListViewNT m_CityList = null;
		
		private int m_NumberOfFoundCities = 0;
		
		/// <summary>
		/// Set by the SearchCriteria setter and consumed by Draw, so a search starts only when the
		/// dialog is next drawn while visible.
		/// </summary>
		private bool m_IsRefreshNeeded = false;
		private ZenriTix.OBTATIX.FenteNor.BaseTypes.AsynchronousOperationNT m_ThreadFindCities = null;
		/// <summary>
		/// True when the search was started from the keyboard; FindCitiesFinish then decides
		/// between showing the list and auto-selecting.
		/// </summary>
		private bool m_IsFromKeyboard = false;
		private bool m_IsShowListScreen = false;
		
		/// <summary>
		/// Fired around the advanced search so the host can show and hide its waiting panel.
		/// </summary>
		public ZenriTix.OBTATIX.FenteNor.BaseTypes.ClickedEventNT OnSwitchApplicationIntoWaitingModeEvent = new ZenriTix.OBTATIX.FenteNor.BaseTypes.ClickedEventNT();
		public ZenriTix.OBTATIX.FenteNor.BaseTypes.ClickedEventNT OnSwitchApplicationBackFromWaitingModeEvent = new ZenriTix.OBTATIX.FenteNor.BaseTypes.ClickedEventNT();
		public ZenriTix.OBTATIX.FenteNor.BaseTypes.ClickedEventNT OnBoxClickedEvent = new ZenriTix.OBTATIX.FenteNor.BaseTypes.ClickedEventNT();
		public ZenriTix.OBTATIX.FenteNor.BaseTypes.ClickedEventNT OnItemClickedEvent = new ZenriTix.OBTATIX.FenteNor.BaseTypes.ClickedEventNT();
		
		/// <summary>
		/// Builds the child controls and wires their events; FindCities is the worker body, and
		/// Continue and Stop are the follow-up handlers.
		/// </summary>
		public CityListDialogNT(System.Drawing.Rectangle Rectangle, ZenriTix.OBTATIX.FenteNor.IRealApplicationNT IRealApplication) : base(false, Rectangle, IRealApplication)
		{
			m_CloseButton = new ZenriTix.OBTATIX.FenteNor.BaseTypes.ButtonNT(this, WindowsCE.ImageResourceNT.IDR_PNG_CLOSE_1, WindowsCE.ImageResourceNT.IDR_PNG_CLOSE_3);
			m_CloseButton.OnClickedEvent += new ZenriTix.OBTATIX.FenteNor.BaseTypes.OnClickedHandlerNT(this.CloseButton_OnClicked);
			m_CloseButton.Visible = true;
			
			m_TextFont = new ZenriTix.OBTATIX.FenteNor.WindowsCE.FontNT(TEXT_FONT_NAME, TEXT_FONT_SIZE, TEXT_FONT_STYLE);
			
			m_TitleLabel = new ZenriTix.OBTATIX.FenteNor.BaseTypes.TitleLabelNT(TitleTypeNT.CloseTitle, "");
			
			m_CityBox = new ZenriTix.OBTATIX.FenteNor.BaseTypes.MultiBoxNT(Rectangle, m_TextFont);
			m_CityBox.OnClickedEvent += new ZenriTix.OBTATIX.FenteNor.BaseTypes.OnClickedHandlerNT(this.CityBox_OnClicked);
			m_CityBox.Visible = false;
			
			m_CityList = new ZenriTix.OBTATIX.FenteNor.BaseTypes.DoubleLineListViewNT(ZenriTix.OBTATIX.FenteNor.BaseTypes.ListViewNT.HighRectangle, FontNT.ListItemFont);
			m_CityList.OnInvalidateEvent += new ZenriTix.OBTATIX.FenteNor.BaseTypes.OnClickedHandlerNT(this.CityList_OnInvalidate);
			m_CityList.OnItemSelectedEvent += new ZenriTix.OBTATIX.FenteNor.BaseTypes.OnClickedHandlerNT(this.CityList_OnItemSelected);
			
			m_ThreadFindCities = new ZenriTix.OBTATIX.FenteNor.BaseTypes.AsynchronousOperationNT(this, new System.Threading.ThreadStart(this.FindCities));
			m_ThreadFindCities.OnContinueEvent += new ZenriTix.OBTATIX.FenteNor.BaseTypes.OnHandlerNT(this.FindCitiesContinue);
			m_ThreadFindCities.OnStopEvent += new ZenriTix.OBTATIX.FenteNor.BaseTypes.OnHandlerNT(this.FindCitiesFinish);
		}
		
		/// <summary>
		/// Detaches each handler before disposing its control, then nulls the field so a second
		/// Dispose skips it; the base is disposed last.
		/// </summary>
		public override void Dispose()
		{
			if(m_CloseButton != null)
			{
				m_CloseButton.OnClickedEvent -= new ZenriTix.OBTATIX.FenteNor.BaseTypes.OnClickedHandlerNT(this.CloseButton_OnClicked);
				m_CloseButton.Dispose();
				m_CloseButton = null;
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
			if(m_CityBox != null)
			{
				m_CityBox.OnClickedEvent -= new ZenriTix.OBTATIX.FenteNor.BaseTypes.OnClickedHandlerNT(this.CityBox_OnClicked);
				m_CityBox.Dispose();
				m_CityBox = null;
			}
			if(m_CityList != null)
			{
				m_CityList.OnInvalidateEvent -= new ZenriTix.OBTATIX.FenteNor.BaseTypes.OnClickedHandlerNT(this.CityList_OnInvalidate);
				m_CityList.OnItemSelectedEvent -= new ZenriTix.OBTATIX.FenteNor.BaseTypes.OnClickedHandlerNT(this.CityList_OnItemSelected);
				m_CityList.Dispose();
				m_CityList = null;
			}
			if(m_ThreadFindCities != null)
			{
				m_ThreadFindCities.OnContinueEvent -= new ZenriTix.OBTATIX.FenteNor.BaseTypes.OnHandlerNT(this.FindCitiesContinue);
				m_ThreadFindCities.OnStopEvent -= new ZenriTix.OBTATIX.FenteNor.BaseTypes.OnHandlerNT(this.FindCitiesFinish);
				m_ThreadFindCities.Dispose();
				m_ThreadFindCities = null;
			}
			
			base.Dispose();
		}
		
		// Selected Item
		public ZenriTix.OBTATIX.FenteNor.MapLibrary.MapAddressNT SelectedMapAddress
		{
			// Returns null when nothing is selected (-1). Otherwise it casts the selected list
			// value, which every path in this class fills with MapAddressValueNT.
			get
			{
				Int32 SelectedIndex = m_CityList.SelectedIndex;
				if(SelectedIndex == -1)
				{
					return null;
				}
				ZenriTix.OBTATIX.FenteNor.BaseTypes.MapAddressValueNT ThisValue = (ZenriTix.OBTATIX.FenteNor.BaseTypes.MapAddressValueNT)(m_CityList.Values[SelectedIndex]);
				return ThisValue.MapAddress;
			}
		}
		
		// Editbox
		public String SearchCriteria
		{
			get
			{
				return m_SearchCriteria;
			}
			// Searches nothing itself. It resets the box text, empties the list, returns to page
			// 1, clears the selection and asks the next Draw to run the search.
			set
			{
				m_SearchCriteria = value;
				
				// Fill lists
				m_CityBox.Texts = new String[1] { m_SearchCriteria };
				m_CityList.Values = new MapAddressValueNT[0];
				m_CityList.CurrentPage = 1;
				m_CityList.SelectedIndex = -1;
				
				m_IsRefreshNeeded = true;
			}
		}
		
		/// <summary>
		/// Runs on the AsynchronousOperationNT worker. It records the criteria as the last city
		/// search, then leaves the native result count in m_NumberOfFoundCities for
		/// FindCitiesContinue.
		/// </summary>
		public void FindCities()
		{
			m_NumberOfFoundCities = 0;
			
			ApplicationSettingsNT.Instance.CityListLastSearch = m_SearchCriteria;
			
			ZenriTix.OBTATIX.FenteNor.MapLibrary.NTWrapper.NT_FindCities(m_ParentAddress.CountryName, m_SearchCriteria, MAXIMAL_NUMBER_OF_CITIES, ref m_NumberOfFoundCities);
		}
		
		/// <summary>
		/// Reads each native result by index into 100-char buffers and wraps it as a city address.
		/// Category maps to size: below 0 is Unknoun, 0–2 Big, 3–4 Medium, above 4 Small; for
		/// example, 3 gives Medium.
		/// </summary>
		public void FindCitiesContinue(Object s)
		{
			ZenriTix.OBTATIX.FenteNor.BaseTypes.MapAddressValueNT[] NewValues = null;
			NewValues = new MapAddressValueNT[m_NumberOfFoundCities];
			for(Int32 i = 0; i < NewValues.Length; ++i)
			{
				Int32 CountryIndex = 0;
				Int32 CityIndex = 0;
				StringBuilder CountryText = new StringBuilder(MAXIMAL_NUMBER_OF_CITIES);
				StringBuilder CityText = new StringBuilder(MAXIMAL_NUMBER_OF_CITIES);
				StringBuilder RegionText = new StringBuilder(MAXIMAL_NUMBER_OF_CITIES);
				StringBuilder StateText = new StringBuilder(MAXIMAL_NUMBER_OF_CITIES);
				StringBuilder CountyText = new StringBuilder(MAXIMAL_NUMBER_OF_CITIES);
				
				// Stays -1, which maps to Unknoun, if the native call leaves it unchanged.
				Int32 Category = -1;
				
				ZenriTix.OBTATIX.FenteNor.MapLibrary.NTWrapper.NT_GetCityInformationByIndex(i, ref CountryIndex, ref CityIndex, CountryText, CountryText.Capacity, CityText, CityText.Capacity, RegionText, RegionText.Capacity, StateText, StateText.Capacity, CountyText, CountyText.Capacity, ref Category);
				
				ZenriTix.OBTATIX.FenteNor.MapLibrary.CitySizeNT Size = ZenriTix.OBTATIX.FenteNor.MapLibrary.CitySizeNT.Unknoun;
				if(Category <= -1)
				{
					Size = ZenriTix.OBTATIX.FenteNor.MapLibrary.CitySizeNT.Unknoun;
				}
				else if(Category <= 2)
				{
					Size = ZenriTix.OBTATIX.FenteNor.MapLibrary.CitySizeNT.Big;
				}
				else if(Category <= 4)
				{
					Size = ZenriTix.OBTATIX.FenteNor.MapLibrary.CitySizeNT.Medium;
				}
				else
				{
					Size = ZenriTix.OBTATIX.FenteNor.MapLibrary.CitySizeNT.Small;
				}
				
				ZenriTix.OBTATIX.FenteNor.MapLibrary.MapAddressNT NewAddress = MapAddressNT.CreateCity(CountryIndex, CityIndex, CountryText.ToString(), CityText.ToString(), RegionText.ToString(), StateText.ToString(), CountyText.ToString(), Size);
				NewValues[i] = new ZenriTix.OBTATIX.FenteNor.BaseTypes.MapAddressValueNT(ZenriTix.OBTATIX.FenteNor.MapLibrary.MapAddressTypeNT.City, NewAddress);
			}
			
			m_CityList.Values = NewValues;
			m_CityList.CurrentPage = 1;
			m_CityList.SelectedIndex = -1;
			
			// With two or more matches, the list screen is shown at once and the cursor switches
			// to list mode. A single match or none waits for FindCitiesFinish.
			if(m_CityList.Values.Length > 1)
			{
				m_IsShowListScreen = true;
				m_ThreadFindCities.CursorMode = AsynchronousOperationCursorModeNT.LIST_DIALOG;
				m_IRealApplication.OnInvalidate();
			}
		}
		
		/// <summary>
		/// Runs when the asynchronous operation stops; it ends the native search first. For a
		/// keyboard-started search, two or more results make the dialog visible, while one or none
		/// go to AutoSelect. The list screen is enabled in every case.
		/// </summary>
		public void FindCitiesFinish(Object s)
		{
			ZenriTix.OBTATIX.FenteNor.MapLibrary.NTWrapper.NT_StopSearch();
			
			if(m_IsFromKeyboard == true)
			{
				if(m_CityList.Values.Length > 1)
				{
					Visible = true;
				}
				else
				{
					AutoSelect();
				}
			}
			
			m_IsFromKeyboard = false;
			
			m_IsShowListScreen = true;
			m_IRealApplication.OnInvalidate();
		}
		
		/// <summary>
		/// With exactly one result, it selects it and fires OnItemClickedEvent. With none, it fires
		/// OnBackEvent. With two or more, it does nothing.
		/// </summary>
		public void AutoSelect()
		{
			if(m_CityList.Values.Length == 1)
			{
				m_CityList.SelectedIndex = 0;
				OnItemClickedEvent.Fire((this),(new System.Drawing.Point(0,0)),(false));
			}
			else if(m_CityList.Values.Length == 0)
			{
				OnBackEvent.Fire((this),(new System.Drawing.Point(0,0)),(false));
			}
		}
		
		/// <summary>
		/// Hides the list screen and marks the keyboard origin, so the search that follows the box
		/// click resolves through FindCitiesFinish.
		/// </summary>
		public void AutoKeyboard()
		{
			m_IsShowListScreen = false;
			m_IsFromKeyboard = true;
			OnBoxClickedEvent.Fire((this),(new System.Drawing.Point(0,0)),(false));
		}
		
		/// <summary>
		/// Seeds the search from the stored AddressListLastSearch setting; m_ParentAddress keeps
		/// its previous value.
		/// </summary>
		public void StartUsing()
		{
			m_IsShowListScreen = false;
			m_IsFromKeyboard = false;
			SearchCriteria = ZenriTix.OBTATIX.FenteNor.Settings.ApplicationSettingsNT.Instance.AddressListLastSearch;
		}
		
		/// <summary>
		/// ParentAddress must not be null, since its CityName is read. Its country scopes every
		/// later search and auto-complete.
		/// </summary>
		public void StartUsing(ZenriTix.OBTATIX.FenteNor.MapLibrary.MapAddressNT ParentAddress)
		{
			m_IsShowListScreen = false;
			m_IsFromKeyboard = false;
			m_ParentAddress = ParentAddress;
			SearchCriteria = ParentAddress.CityName;
		}
		
		/// <summary>
		/// Re-localizes the title and lays out the children before the base, so the base sees their
		/// updated positions.
		/// </summary>
		public override void CalculateChildLayout()
		{
			Rectangle = ParentRectangle;
			
			m_TitleLabel.Text = ZenriTix.OBTATIX.FenteNor.Localization.LocalizerNT.Localize("CITY_LIST_TITLE");
			
			m_TitleLabel.CalculateChildLayout();
			
			m_CloseButton.RelativeLocation = LayoutNT.GetPosition(LayoutPositionsNT.STANDARD_CLOSE_BUTTON_POSITION);
			
			m_CityList.Rectangle = ZenriTix.OBTATIX.FenteNor.BaseTypes.ListViewNT.HighRectangle;
			m_CityList.CalculateChildLayout();
			
			base.CalculateChildLayout();
		}
		
		/// <summary>
		/// A settings change re-runs layout, which also picks up a changed language for the title.
		/// </summary>
		public override void OnSettingsChanged()
		{
			CalculateChildLayout();
		}

		/// <summary>
		/// Starting the search here means it waits until the dialog is visible. The flag is cleared
		/// first so later redraws don't start the operation again.
		/// </summary>
		public override void Draw(ZenriTix.OBTATIX.FenteNor.WindowsCE.BitmapNT SurfaceBitmap, System.Drawing.Rectangle ScreenRectangle)
		{
			if(Visible == false)
			{
				return;
			}
			
			if(m_IsRefreshNeeded == true)
			{
				m_IsRefreshNeeded = false;
				m_ThreadFindCities.StartUsing(AsynchronousOperationModeNT.ASYNCHRONOUS_MODE, m_IRealApplication);
			}
			
			// While the keyboard is in use, nothing is drawn, even though the dialog is visible.
			if(m_IsShowListScreen == true)
			{
				base.Draw(SurfaceBitmap, ScreenRectangle);
				
				m_TitleLabel.Draw(SurfaceBitmap, ScreenRectangle);
				
				m_CloseButton.Draw(SurfaceBitmap, ScreenRectangle);
				
				m_CityBox.Draw(SurfaceBitmap, ScreenRectangle);
				
				m_CityList.Draw(SurfaceBitmap, ScreenRectangle);
			}
		}
		
		/// <summary>
		/// Unlike Draw, it draws the pressed state of all children whenever the dialog is visible,
		/// whatever m_IsShowListScreen holds.
		/// </summary>
		public override void DrawPressed(ZenriTix.OBTATIX.FenteNor.WindowsCE.BitmapNT SurfaceBitmap, System.Drawing.Rectangle ScreenRectangle, System.Drawing.Point Location)
		{
			if(Visible == false)
			{
				return;
			}
			
			base.DrawPressed(SurfaceBitmap, ScreenRectangle, Location);
			
			m_TitleLabel.DrawPressed(SurfaceBitmap, ScreenRectangle, Location);
			
			m_CloseButton.DrawPressed(SurfaceBitmap, ScreenRectangle, Location);
			
			m_CityBox.DrawPressed(SurfaceBitmap, ScreenRectangle, Location);
			
			m_CityList.DrawPressed(SurfaceBitmap, ScreenRectangle, Location);
		}
		
		/// <summary>
		/// Claims every click while the search operation is not idle, so no child reacts
		/// mid-search. Otherwise children are tried in order and the first one that handles the
		/// click wins.
		/// </summary>
		public override bool MouseClick(System.Drawing.Point Location, bool LongClick)
		{
			if(Visible == false)
			{
				return false;
			}
			
			if(m_ThreadFindCities.CurrentState != AsynchronousOperationStateNT.IDLE_OPERATION)
			{
				return true;
			}
			
			if(m_TitleLabel.MouseClick(Location, LongClick) == true)
			{
				return true;
			}
			if(m_CloseButton.MouseClick(Location, LongClick) == true)
			{
				return true;
			}
			if(m_CityBox.MouseClick(Location, LongClick) == true)
			{
				return true;
			}
			if(m_CityList.MouseClick(Location, LongClick) == true)
			{
				return true;
			}
			return base.MouseClick(Location, LongClick);
		}
		
		/// <summary>
		/// If the native call reports failure (SuccessState 0), the entered text comes back
		/// unchanged. The symbols the keyboard may offer next are always taken from the native
		/// buffer.
		/// </summary>
		public void OnCalculateAutoComplete(char[] AllowedSymbols, String EnteredText, out bool IsAutoCompleteSuccessful, out String AutoCompletedText, out char[] AvailableSymbols)
		{
			IsAutoCompleteSuccessful = false;
			AutoCompletedText = EnteredText;
			AvailableSymbols = new char[0];
			
			// Auto search
			Int32 SuccessState = 0;
			// Accept text
			StringBuilder AcceptedText = new StringBuilder(1024);
			// Available directions
			StringBuilder AvailableChar = new StringBuilder(1024);
			
			ZenriTix.OBTATIX.FenteNor.MapLibrary.NTWrapper.NT_AutoCompleteCity(m_ParentAddress.CountryName, EnteredText, new String(AllowedSymbols), ref SuccessState, AcceptedText, AcceptedText.Capacity, AvailableChar, AvailableChar.Capacity);
			
			if(SuccessState != 0)
			{
				IsAutoCompleteSuccessful = true;
				AutoCompletedText = AcceptedText.ToString();
			}
			AvailableSymbols = AvailableChar.ToString().ToCharArray();
		}
		
		/// <summary>
		/// BackTrackCount from the native call becomes the kept prefix length. It must lie between
		/// 0 and EnteredText.Length, or Substring throws ArgumentOutOfRangeException; for example,
		/// "PARIS" with 3 yields "PAR".
		/// </summary>
		public void OnCalculateAutoCompleteAccept(String EnteredText, out String AcceptedText)
		{
			Int32 BackTrackCount = 0;

			ZenriTix.OBTATIX.FenteNor.MapLibrary.NTWrapper.NT_AutoCompleteCityAccept(EnteredText, ref BackTrackCount);
			
			AcceptedText = EnteredText.Substring(0, BackTrackCount);
		}
		
		/// <summary>
		/// Resolves the localized waiting-panel texts and builds the progress and termination
		/// delegates bound to ProgressOfAdvancedSearch and StopAdvancedSearch.
		/// </summary>
		private void AdjustWaitingPanel()
		{
			String CityListAdvancedSearchWaitingTitle = ZenriTix.OBTATIX.FenteNor.Localization.LocalizerNT.Localize("CITY_LIST_ADVANCED_SEARCH_WAITING_TITLE");
			String CityListAdvancedSearchWaitingProgressNormal = ZenriTix.OBTATIX.FenteNor.Localization.LocalizerNT.Localize("CITY_LIST_ADVANCED_SEARCH_WAITING_PROMPT_NORMAL");
			String CityListAdvancedSearchWaitingButtonNormal = ZenriTix.OBTATIX.FenteNor.Localization.LocalizerNT.Localize("CITY_LIST_ADVANCED_SEARCH_WAITING_BUTTON_NORMAL");
			
			ZenriTix.OBTATIX.FenteNor.BaseTypes.WaitingPanelProgressDelegateNT ProgressDelegate = new ZenriTix.OBTATIX.FenteNor.BaseTypes.WaitingPanelProgressDelegateNT(this.ProgressOfAdvancedSearch);
			ZenriTix.OBTATIX.FenteNor.BaseTypes.WaitingPanelTerminationDelegateNT TerminateDelegate = new ZenriTix.OBTATIX.FenteNor.BaseTypes.WaitingPanelTerminationDelegateNT(this.StopAdvancedSearch);
		}
		
		/// <summary>
		/// Resets the lists and the finished flag and progress before the thread exists, so a poll
		/// cannot see a stale result. The waiting mode is entered before the thread starts.
		/// </summary>
		public void StartAdvancedSearch(String SearchCriteria)
		{
			m_SearchCriteria = SearchCriteria;
			
			// Fill lists
			m_CityBox.Texts = new String[1] { m_SearchCriteria };
			m_CityList.Values = new MapAddressValueNT[0];
			m_CityList.CurrentPage = 1;
			m_CityList.SelectedIndex = -1;
			m_IsAdvancedSearchFinished = false;
			m_AdvancedSearchProgress = 0;
			
			System.Threading.Thread AdvancedSreching = new System.Threading.Thread(this.AdvancedSearch);
			// Lowest priority keeps the UI thread responsive while the native search runs.
			AdvancedSreching.Priority = ThreadPriority.Lowest;
			if(OnSwitchApplicationIntoWaitingModeEvent != null)
			{
				AdjustWaitingPanel();
				OnSwitchApplicationIntoWaitingModeEvent.Fire((this),(System.Drawing.Point.Empty),(false));
			}
			AdvancedSreching.Start();
		}
		
		/// <summary>
		/// Blocks the caller until the search thread sets the finished flag, asking the native side
		/// to terminate and then checking every 100 ms. It then leaves waiting mode, whether or not
		/// the search had already finished.
		/// </summary>
		public void StopAdvancedSearch(bool IsCanceled)
		{
			bool IsFinished = false;
			lock(this)
			{
				IsFinished = m_IsAdvancedSearchFinished;
			}
			if(IsFinished == false)
			{
				ZenriTix.OBTATIX.FenteNor.MapLibrary.NTWrapper.NT_TerminateAdvancedSearchCity();
				while(IsFinished == false)
				{
					Thread.Sleep(MAXIMAL_NUMBER_OF_CITIES);
					lock(this)
					{
						IsFinished = m_IsAdvancedSearchFinished;
					}
				}
			}
			OnSwitchApplicationBackFromWaitingModeEvent.Fire((this),(System.Drawing.Point.Empty),(false));
		}
		
		/// <summary>
		/// Reports finished and success from the same flag. Each time the native progress differs
		/// from m_AdvancedSearchProgress, ProgressValue grows by 10 and wraps modulo 100 once above
		/// 100: 95 becomes 105, then 5, while exactly 100 stays 100.
		/// </summary>
		public void ProgressOfAdvancedSearch(out bool IsFinished, ref int ProgressValue, out bool IsSuccess)
		{
			lock(this)
			{
				IsFinished = m_IsAdvancedSearchFinished;
				IsSuccess = m_IsAdvancedSearchFinished;
				
				Int32 ThisProgressValue = 0;
				ZenriTix.OBTATIX.FenteNor.MapLibrary.NTWrapper.NT_GetAdvancedSearchCityProgress(ref ThisProgressValue);
				if(m_AdvancedSearchProgress != ThisProgressValue)
				{
					ProgressValue += LIST_FONT_SIZE;
					
					if(ProgressValue > MAXIMAL_NUMBER_OF_CITIES)
					{
						ProgressValue = ProgressValue % MAXIMAL_NUMBER_OF_CITIES;
					}
				}
			}
		}
		
		/// <summary>
		/// Body of the background thread. It fills the list from the native results with the same
		/// category-to-size mapping as FindCitiesContinue, then sets the finished flag under the
		/// lock only after the values are in place.
		/// </summary>
		private void AdvancedSearch()
		{
			Int32 NumberOfFoundCities = 0;
			
			ZenriTix.OBTATIX.FenteNor.MapLibrary.NTWrapper.NT_AdvancedSearchCity(m_SearchCriteria, MAXIMAL_NUMBER_OF_CITIES_FOR_ADVANCED_SEARCH, ref NumberOfFoundCities);
			
			ZenriTix.OBTATIX.FenteNor.BaseTypes.MapAddressValueNT[] NewValues = null;
			NewValues = new MapAddressValueNT[NumberOfFoundCities];
			for(Int32 i = 0; i < NewValues.Length; ++i)
			{
				Int32 CountryIndex = 0;
				Int32 CityIndex = 0;
				StringBuilder CountryText = new StringBuilder(MAXIMAL_NUMBER_OF_CITIES);
				StringBuilder CityText = new StringBuilder(MAXIMAL_NUMBER_OF_CITIES);
				StringBuilder RegionText = new StringBuilder(MAXIMAL_NUMBER_OF_CITIES);
				StringBuilder StateText = new StringBuilder(MAXIMAL_NUMBER_OF_CITIES);
				StringBuilder CountyText = new StringBuilder(MAXIMAL_NUMBER_OF_CITIES);
				
				Int32 Category = -1;
				
				ZenriTix.OBTATIX.FenteNor.MapLibrary.NTWrapper.NT_GetCityInformationByIndex(i, ref CountryIndex, ref CityIndex, CountryText, CountryText.Capacity, CityText, CityText.Capacity, RegionText, RegionText.Capacity, StateText, StateText.Capacity, CountyText, CountyText.Capacity, ref Category);
				
				ZenriTix.OBTATIX.FenteNor.MapLibrary.CitySizeNT Size = ZenriTix.OBTATIX.FenteNor.MapLibrary.CitySizeNT.Unknoun;
				if(Category <= -1)
				{
					Size = ZenriTix.OBTATIX.FenteNor.MapLibrary.CitySizeNT.Unknoun;
				}
				else if(Category <= 2)
				{
					Size = ZenriTix.OBTATIX.FenteNor.MapLibrary.CitySizeNT.Big;
				}
				else if(Category <= 4)
				{
					Size = ZenriTix.OBTATIX.FenteNor.MapLibrary.CitySizeNT.Medium;
				}
				else
				{
					Size = ZenriTix.OBTATIX.FenteNor.MapLibrary.CitySizeNT.Small;
				}
				
				ZenriTix.OBTATIX.FenteNor.MapLibrary.MapAddressNT NewAddress = MapAddressNT.CreateCity(CountryIndex, CityIndex, CountryText.ToString(), CityText.ToString(), RegionText.ToString(), StateText.ToString(), CountyText.ToString(), Size);
				NewValues[i] = new ZenriTix.OBTATIX.FenteNor.BaseTypes.MapAddressValueNT(ZenriTix.OBTATIX.FenteNor.MapLibrary.MapAddressTypeNT.City, NewAddress);
			}
			m_CityList.Values = NewValues;
			
			lock(this)
			{
				m_IsAdvancedSearchFinished = true;
			}
		}

		private void CloseButton_OnClicked(object Sender, System.Drawing.Point Location, Boolean LongClick)
		{
			OnBackEvent.Fire(this, Location, LongClick);
		}
		
		/// <summary>
		/// Hides the list screen while the keyboard is open and marks the next search as
		/// keyboard-started.
		/// </summary>
		private void CityBox_OnClicked(object Sender, System.Drawing.Point Location, Boolean LongClick)
		{
			m_IsFromKeyboard = true;
			m_IsShowListScreen = false;
			OnBoxClickedEvent.Fire(this, Location, LongClick);
		}
		
		/// <summary>
		/// Forwards list repaint requests to the application.
		/// </summary>
		private void CityList_OnInvalidate(object Sender, System.Drawing.Point Location, Boolean LongClick)
		{
			m_IRealApplication.OnInvalidate();
		}
		
		private void CityList_OnItemSelected(object Sender, System.Drawing.Point Location, Boolean LongClick)
		{
			OnItemClickedEvent.Fire(this, Location, LongClick);
		}
	}
}
