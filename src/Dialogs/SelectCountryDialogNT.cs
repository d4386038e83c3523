/*
 * Lets the user pick a country by running a native country search and listing the matches under a
 * search box. Setting SearchCriteria, directly or through either StartUsing, clears the list and
 * raises a refresh flag. The next visible Draw then starts the asynchronous operation. It runs
 * FindCountries and reports through continue and stop events: FindCountriesContinue reads the
 * found names into the list, and FindCountriesFinish ends the search. For a search started from
 * the keyboard, FindCountriesFinish shows the dialog when several countries match, picks the only
 * match, or goes back when none match.
 */
using System;
using System.Text;
using System.Drawing;
using ZenriTix.OBTATIX.FenteNor.BaseTypes;
using ZenriTix.OBTATIX.FenteNor.Localization;
using ZenriTix.OBTATIX.FenteNor.Settings;
using ZenriTix.OBTATIX.FenteNor.WindowsCE;
using ZenriTix.OBTATIX.FenteNor.MapLibrary;

namespace ZenriTix.OBTATIX.FenteNor.Dialogs
{
    public class SelectCountryDialogNT : ContentDialogNT
    {
        private const int MAXIMAL_NUMBER_OF_COUNTRIES = 10;

        public const int MAXIMAL_LENGTH_OF_SEARCH_CRITERIA = 32;

        private const string TEXT_FONT_NAME = "Arial";

        private const int TEXT_FONT_SIZE = 12;

        private const int LIST_FONT_SIZE = 10;

        private const FontStyle TEXT_FONT_STYLE = FontStyle.Regular;

        private string m_SearchCriteria = string.Empty;

        /// <summary>
        /// Declared with new, so inside this class it hides the base dialog's OFFSET_X.
        /// </summary>
        private new const int OFFSET_X = 4;

        private const int OFFSET_Y = 0;

        public ClickedEventNT OnSwitchApplicationIntoWaitingModeEvent = new ClickedEventNT();

        public ClickedEventNT OnSwitchApplicationBackFromWaitingModeEvent = new ClickedEventNT();

        /// <summary>
        /// Raised when the search box is tapped and by AutoKeyboard.
        /// </summary>
        public ClickedEventNT OnBoxClickedEvent = new ClickedEventNT();

        /// <summary>
        /// Raised when a list row is picked or when AutoSelect takes the only match; the handler
        /// can read SelectedMapAddress.
        /// </summary>
        public ClickedEventNT OnItemClickedEvent = new ClickedEventNT();

        private ButtonNT m_CloseButton = null;

        private FontNT m_TextFont = null;

        private FontNT m_ListFont = null;

        private TitleLabelNT m_TitleLabel = null;

        private MultiBoxNT m_CountryBox = null;

        private ListViewNT m_CountryList = null;

        /// <summary>
        /// Written by the native search in FindCountries and read by FindCountriesContinue to size
        /// the result array.
        /// </summary>
        private int m_NumberOfFoundCountries = 0;

        /// <summary>
        /// Set by the SearchCriteria setter and consumed by Draw, which clears it and starts the
        /// search once.
        /// </summary>
        private bool m_IsRefreshNeeded = false;

        private AsynchronousOperationNT m_ThreadFindCountries = null;

        /// <summary>
        /// True while the current search came from keyboard entry; FindCountriesFinish then
        /// auto-selects or reveals the dialog, and clears it.
        /// </summary>
        private bool m_IsFromKeyboard = false;

        /// <summary>
        /// Gates all child drawing in Draw. Turned off while a new search is pending, on by
        /// FindCountriesContinue when more than one country matches, and on by every
        /// FindCountriesFinish.
        /// </summary>
        private bool m_IsShowListScreen = false;

        public SelectCountryDialogNT(Rectangle Rectangle, IRealApplicationNT IRealApplication) : base(false, Rectangle, IRealApplication)
        {
            m_CloseButton = new ButtonNT(this, ImageResourceNT.IDR_PNG_CLOSE_1, ImageResourceNT.IDR_PNG_CLOSE_3);
            m_CloseButton.OnClickedEvent += new OnClickedHandlerNT(CloseButton_OnClicked);
            m_CloseButton.Visible = true;

            m_TextFont = new FontNT(TEXT_FONT_NAME, TEXT_FONT_SIZE, TEXT_FONT_STYLE);
            m_ListFont = new FontNT(TEXT_FONT_NAME, LIST_FONT_SIZE, TEXT_FONT_STYLE);

            // Title text stays empty until CalculateChildLayout localizes it.
            m_TitleLabel = new TitleLabelNT(TitleTypeNT.CloseTitle, string.Empty);

            m_CountryBox = new MultiBoxNT(Rectangle, m_TextFont);
            m_CountryBox.OnClickedEvent += new OnClickedHandlerNT(CountryBox_OnClicked);
            m_CountryBox.Visible = false;

            m_CountryList = new ListViewNT(ListViewNT.HighRectangle, m_ListFont);
            m_CountryList.OnInvalidateEvent += new OnClickedHandlerNT(CountryList_OnInvalidate);
            m_CountryList.OnItemSelectedEvent += new OnClickedHandlerNT(CountryList_OnItemSelected);

            // The operation is built around FindCountries and reports back through its continue
            // and stop events, whose handlers are attached next.
            m_ThreadFindCountries = new AsynchronousOperationNT(this, FindCountries);
            m_ThreadFindCountries.OnContinueEvent += new OnHandlerNT(FindCountriesContinue);
            m_ThreadFindCountries.OnStopEvent += new OnHandlerNT(FindCountriesFinish);
        }

        public override void Dispose()
        {
            if (m_CloseButton != null)
            {
                // Each handler is removed before its child is disposed; removing with a new
                // delegate works because delegates compare by target and method.
                m_CloseButton.OnClickedEvent -= new OnClickedHandlerNT(CloseButton_OnClicked);
                m_CloseButton.Dispose();
                m_CloseButton = null;
            }

            if (m_TextFont != null)
            {
                m_TextFont.Dispose();
                m_TextFont = null;
            }

            if (m_ListFont != null)
            {
                m_ListFont.Dispose();
                m_ListFont = null;
            }

            if (m_TitleLabel != null)
            {
                m_TitleLabel.Dispose();
                m_TitleLabel = null;
            }

            if (m_CountryBox != null)
            {
                m_CountryBox.OnClickedEvent -= new OnClickedHandlerNT(CountryBox_OnClicked);
                m_CountryBox.Dispose();
                m_CountryBox = null;
            }

            if (m_CountryList != null)
            {
                m_CountryList.OnInvalidateEvent -= new OnClickedHandlerNT(CountryList_OnInvalidate);
                m_CountryList.OnItemSelectedEvent -= new OnClickedHandlerNT(CountryList_OnItemSelected);
                m_CountryList.Dispose();
                m_CountryList = null;
            }

            if (m_ThreadFindCountries != null)
            {
                m_ThreadFindCountries.OnContinueEvent -= new OnHandlerNT(FindCountriesContinue);
                m_ThreadFindCountries.OnStopEvent -= new OnHandlerNT(FindCountriesFinish);
                m_ThreadFindCountries.Dispose();
                m_ThreadFindCountries = null;
            }

            // The base is disposed last, after every child this class owns.
            base.Dispose();
        }

        public MapAddressNT SelectedMapAddress
        {
            get
            {
                // -1 means no row is selected, the state that both the SearchCriteria setter and
                // FindCountriesContinue reset to.
                int nSelectedIndex = m_CountryList.SelectedIndex;
                if (nSelectedIndex == -1)
                {
                    return null;
                }

                // The cast holds because this class only ever fills the list with
                // MapAddressValueNT items.
                MapAddressValueNT value = (MapAddressValueNT)m_CountryList.Values[nSelectedIndex];

                return (MapAddressNT)(value.MapAddress);
            }
        }

        public string SearchCriteria
        {
            get
            {
                return m_SearchCriteria;
            }
            set
            {
                // Assigning does not search: it shows the text in the box, empties the list,
                // resets paging and selection, and leaves the search to the next Draw.
                m_SearchCriteria = value;

                MapAddressValueNT[] MapAddressValues = new MapAddressValueNT[0];
                m_CountryBox.Texts = new string[] { m_SearchCriteria };
                m_CountryList.Values = MapAddressValues;
                m_CountryList.CurrentPage = 1;
                m_CountryList.SelectedIndex = -1;
                m_IsRefreshNeeded = true;
            }
        }

        public void FindCountries()
        {
            // Reset first so a native call that reports nothing leaves zero results instead of the
            // previous count.
            m_NumberOfFoundCountries = 0;

            // Saved as the last search, which the parameterless StartUsing reads back next time.
            ApplicationSettingsNT.Instance.CountryListLastSearch = m_SearchCriteria;
            NTWrapper.NT_FindCountries(m_SearchCriteria, ref m_NumberOfFoundCountries);
        }

        public void FindCountriesContinue(object s)
        {
            MapAddressValueNT[] MapAddressValues = new MapAddressValueNT[m_NumberOfFoundCountries];

            StringBuilder sbCountry = null;
            // One native lookup per found index; for 3 matches, indexes 0, 1 and 2 are read in
            // order.
            for (int Index = 0; Index < MapAddressValues.Length; Index++)
            {
                // Each name is read into a fresh 100-character buffer whose capacity is passed as
                // the limit.
                sbCountry = new StringBuilder(100);
                NTWrapper.NT_GetCountryNameByIndex(Index, sbCountry, sbCountry.Capacity);
                // Country entries carry only the name; both numeric arguments are 0.
                MapAddressNT MapAddress = MapAddressNT.CreateCountry(0, 0, sbCountry.ToString());

                MapAddressValues[Index] = new MapAddressValueNT(MapAddressTypeNT.Country, MapAddress);
            }

            m_CountryList.Values = MapAddressValues;
            m_CountryList.CurrentPage = 1;
            m_CountryList.SelectedIndex = -1;

            // With two or more matches the list screen shows at once and the cursor switches to
            // list mode; with one or none the outcome waits for FindCountriesFinish.
            if (m_CountryList.Values.Length > 1)
            {
                m_IsShowListScreen = true;
                m_ThreadFindCountries.CursorMode = AsynchronousOperationCursorModeNT.LIST_DIALOG;
                m_IRealApplication.OnInvalidate();
            }
        }

        public void FindCountriesFinish(object s)
        {
            // The native search is stopped before the results are acted on.
            NTWrapper.NT_StopSearch();
            // Keyboard-started search: for example 3 matches make the dialog visible, 1 match is
            // selected at once, and 0 matches go back.
            if (m_IsFromKeyboard == true)
            {
                if (m_CountryList.Values.Length > 1)
                {
                    Visible = true;
                }
                else
                {
                    AutoSelect();
                }
            }
            // The list screen is enabled on every finish, and the keyboard flag is cleared so the
            // next search starts without it.
            m_IsShowListScreen = true;
            m_IsFromKeyboard = false;
            m_IRealApplication.OnInvalidate();
        }

        public void AutoSelect()
        {
            // Exactly one value selects row 0 and fires OnItemClickedEvent as if it were tapped;
            // no values fire OnBackEvent; two or more do nothing.
            if (m_CountryList.Values.Length == 1)
            {
                m_CountryList.SelectedIndex = 0;
                OnItemClickedEvent.Fire(this, new Point(0, 0), false);
            }
            else if (m_CountryList.Values.Length == 0)
            {
                OnBackEvent.Fire(this, new Point(0, 0), false);
            }
        }

        public void AutoKeyboard()
        {
            // Hides the list and marks keyboard origin before raising the box event, so the search
            // that follows ends through the auto-select path.
            m_IsShowListScreen = false;
            m_IsFromKeyboard = true;
            OnBoxClickedEvent.Fire(this, new Point(0, 0), false);
        }

        /// <summary>
        /// Both overloads clear the screen and keyboard flags, then assign SearchCriteria, which
        /// schedules a fresh search; this one reuses the text FindCountries last saved.
        /// </summary>
        public void StartUsing()
        {
            m_IsShowListScreen = false;
            m_IsFromKeyboard = false;
            SearchCriteria = ApplicationSettingsNT.Instance.CountryListLastSearch;
        }

        /// <summary>
        /// Seeds the search with the parent address's country name; ParentAddress must not be null.
        /// </summary>
        public void StartUsing(MapAddressNT ParentAddress)
        {
            m_IsShowListScreen = false;
            m_IsFromKeyboard = false;
            SearchCriteria = ParentAddress.CountryName;
        }

        public override void CalculateChildLayout()
        {
            // Fills the parent area, localizes the title, puts the close button at the top-right
            // corner and sizes the list, with the base layout last.
            Rectangle = ParentRectangle;

            m_TitleLabel.Text = LocalizerNT.Localize("SELECT_COUNTRY_TITLE");
            m_TitleLabel.CalculateChildLayout();

            m_CloseButton.RelativeLocation = new Point(Width - m_CloseButton.Width, 0);

            m_CountryList.Rectangle = ListViewNT.HighRectangle;
            m_CountryList.CalculateChildLayout();

            base.CalculateChildLayout();
        }

        public override void OnSettingsChanged()
        {
            // Re-running layout also re-localizes the title after a settings change.
            CalculateChildLayout();
        }

        public override void Draw(BitmapNT SurfaceBitmap, Rectangle ScreenRectangle)
        {
            if (Visible == false)
            {
                return;
            }

            // The search starts lazily on the first visible Draw after the criteria change; the
            // flag is cleared first so later frames do not start it again.
            if (m_IsRefreshNeeded == true)
            {
                m_IsRefreshNeeded = false;
                m_ThreadFindCountries.StartUsing(AsynchronousOperationModeNT.ASYNCHRONOUS_MODE, m_IRealApplication);
            }

            // Until the list screen is enabled, none of this dialog is painted.
            if (m_IsShowListScreen == true)
            {
                base.Draw(SurfaceBitmap, ScreenRectangle);
                m_TitleLabel.Draw(SurfaceBitmap, ScreenRectangle);
                m_CloseButton.Draw(SurfaceBitmap, ScreenRectangle);
                m_CountryBox.Draw(SurfaceBitmap, ScreenRectangle);
                m_CountryList.Draw(SurfaceBitmap, ScreenRectangle);
            }
        }

        public override void DrawPressed(BitmapNT SurfaceBitmap, Rectangle ScreenRectangle, Point Location)
        {
            if (Visible == false)
            {
                return;
            }

            // Pressed feedback goes to every child whether or not the list screen is on.
            base.DrawPressed(SurfaceBitmap, ScreenRectangle, Location);
            m_TitleLabel.DrawPressed(SurfaceBitmap, ScreenRectangle, Location);
            m_CloseButton.DrawPressed(SurfaceBitmap, ScreenRectangle, Location);
            m_CountryBox.DrawPressed(SurfaceBitmap, ScreenRectangle, Location);
            m_CountryList.DrawPressed(SurfaceBitmap, ScreenRectangle, Location);
        }

        public override bool MouseClick(Point Location, bool LongClick)
        {
            if (Visible == false)
            {
                return false;
            }

            // Children are tried in a fixed order; the first to handle the click ends the search,
            // and the base gets it only if none did.
            if (m_TitleLabel.MouseClick(Location, LongClick) == true)
            {
                return true;
            }

            if (m_CloseButton.MouseClick(Location, LongClick) == true)
            {
                return true;
            }

            if (m_CountryBox.MouseClick(Location, LongClick) == true)
            {
                return true;
            }

            if (m_CountryList.MouseClick(Location, LongClick) == true)
            {
                return true;
            }

            return base.MouseClick(Location, LongClick);
        }

        public void OnCalculateAutoComplete(char[] AllowedSymbols, string EnteredText, out bool IsAutoCompleteSuccessful, 
            out string AutoCompletedText, out char[] AvailableSymbols)
        {
            // Defaults returned when the native call reports failure: the entered text unchanged
            // and no symbols.
            IsAutoCompleteSuccessful = false;
            AutoCompletedText = EnteredText;
            AvailableSymbols = new char[0];

            int nAutoCompleteSuccessful = 0;
            StringBuilder sbAutoCompletedText = new StringBuilder(1024);
            StringBuilder sbAvailableSymbols = new StringBuilder(1024);
            // The allowed symbols are joined into one string, and the native call fills two
            // 1024-character buffers.
            NTWrapper.NT_AutoCompleteCountry(EnteredText, new string (AllowedSymbols), ref nAutoCompleteSuccessful, 
                sbAutoCompletedText, sbAutoCompletedText.Capacity, sbAvailableSymbols, sbAvailableSymbols.Capacity);
            if (nAutoCompleteSuccessful != 0)
            {
                IsAutoCompleteSuccessful = true;
                AutoCompletedText = sbAutoCompletedText.ToString();
            }
            // Available symbols come from the buffer even when completion failed.
            AvailableSymbols = sbAvailableSymbols.ToString().ToCharArray();
        }

        public void OnCalculateAutoCompleteAccept(string EnteredText, out string AcceptedText)
        {
            int nAcceptedTextLength = 0;
            // The native call returns how many leading characters of EnteredText to keep, e.g. 3
            // turns "Germ" into "Ger". It must be between 0 and EnteredText.Length, or Substring
            // throws.
            NTWrapper.NT_AutoCompleteCountryAccept(EnteredText, ref nAcceptedTextLength);
            AcceptedText = EnteredText.Substring(0, nAcceptedTextLength);
        }

        private void AdjustWaitingPanel()
        {
            string szTitle = LocalizerNT.Localize("CITY_LIST_ADVANCED_SEARCH_WAITING_TITLE");
            string szProgressText = LocalizerNT.Localize("CITY_LIST_ADVANCED_SEARCH_WAITING_PROMPT_NORMAL");
            string szCancelButtonName = LocalizerNT.Localize("CITY_LIST_ADVANCED_SEARCH_WAITING_BUTTON_NORMAL");
            WaitingPanelProgressDelegateNT ProgressDelegate = new WaitingPanelProgressDelegateNT(ProgressOfAdvancedSearch);
            WaitingPanelTerminationDelegateNT TerminationDelegate = new WaitingPanelTerminationDelegateNT(StopAdvancedSearch);
        }

        public void StartAdvancedSearch(string SearchCriteria)
        {
        }

        public void StopAdvancedSearch(bool IsCanceled)
        {
        }

        public void ProgressOfAdvancedSearch(out bool IsFinished, ref int ProgressValue, out bool IsSuccess)
        {
            IsFinished = true;
            IsSuccess = true;
        }

        private void AdvancedSearch()
        {
        }

        /// <summary>
        /// Close leaves through OnBackEvent, the same event AutoSelect fires when nothing matched.
        /// </summary>
        private void CloseButton_OnClicked(Object Sender, Point Location, bool LongClick)
        {
            OnBackEvent.Fire(this, Location, LongClick);
        }

        /// <summary>
        /// Unlike AutoKeyboard, this sets the keyboard flag after the event fires and leaves the
        /// list screen flag unchanged.
        /// </summary>
        private void CountryBox_OnClicked(Object Sender, Point Location, bool LongClick)
        {
            OnBoxClickedEvent.Fire(this, Location, LongClick);
            m_IsFromKeyboard = true;
        }

        /// <summary>
        /// Forwards the list's repaint request to the application.
        /// </summary>
        private void CountryList_OnInvalidate(Object Sender, Point Location, bool LongClick)
        {
            m_IRealApplication.OnInvalidate();
        }

        /// <summary>
        /// A row pick is forwarded as OnItemClickedEvent; SelectedMapAddress then returns that
        /// row's address.
        /// </summary>
        private void CountryList_OnItemSelected(Object Sender, Point Location, bool LongClick)
        {
            OnItemClickedEvent.Fire(this, Location, LongClick);
        }
    }
}
