/*
 * Lets the user pick a ZIP code for one country from a native map engine and shows the matches in
 * a list. Assigning SearchCriteria clears the list and flags a refresh. The next Draw of the
 * visible dialog starts a background operation that runs FindZip. The operation's continue and
 * stop events then call FindZipContinue, which turns the engine's matches into list values, and
 * FindZipFinish, which ends the engine search and may auto-select or go back. m_ParentAddress
 * supplies the country for every engine call, and one of the StartUsing overloads is meant to run
 * before the dialog is shown.
 */
using System;
using System.Text;
using System.Drawing;

using ZenriTix.OBTATIX.FenteNor.WindowsCE;
using ZenriTix.OBTATIX.FenteNor.BaseTypes;
using ZenriTix.OBTATIX.FenteNor.Localization;
using ZenriTix.OBTATIX.FenteNor.MapLibrary;
using ZenriTix.OBTATIX.FenteNor.Settings;

namespace ZenriTix.OBTATIX.FenteNor.Dialogs
{
    public class ZipListDialogNT : ContentDialogNT
    {
        private const int MAXIMAL_NUMBER_OF_ZIP = 10;
        public const int MAXIMAL_LENGTH_OF_SEARCH_CRITERIA = 6;

        private const string TEXT_FONT_NAME = "Arial";
        private const int TEXT_FONT_SIZE = 12;
        private const int LIST_FONT_SIZE = 10;
        /// <summary>
        /// Zero is FontStyle.Regular, so both fonts are plain Arial.
        /// </summary>
        private const FontStyle TEXT_FONT_STYLE = 0;

        private const int OFFSET_X = 4;
        private const int OFFSET_Y = 0;

        /// <summary>
        /// Changed only through the SearchCriteria setter, which also resets the list and schedules
        /// a new search.
        /// </summary>
        private string m_SearchCriteria = string.Empty;

        private ButtonNT m_CloseButton = null;

        private FontNT m_TextFont = null;
        private FontNT m_ListFont = null;

        private TitleLabelNT m_TitleLabel = null;
        private MultiBoxNT m_ZipBox = null;
        private ListViewNT m_ZipList = null;
        /// <summary>
        /// FindZip writes this on the background operation through a ref argument, and
        /// FindZipContinue reads it to size the result array. It is reset to 0 before each query.
        /// </summary>
        private int m_NumberOfFoundZip = 0;
        /// <summary>
        /// Set by the SearchCriteria setter and consumed by Draw. A new criteria is therefore
        /// searched on the next paint of a visible dialog, not when it is assigned.
        /// </summary>
        private bool m_IsRefreshNeeded = false;
        private AsynchronousOperationNT m_ThreadFindZip = null;
        /// <summary>
        /// Marks a search started from the keyboard path, either a box click or AutoKeyboard.
        /// FindZipFinish reads it to choose between showing the dialog and auto-selecting, then
        /// clears it.
        /// </summary>
        private bool m_IsFromKeyboard = false;
        /// <summary>
        /// Gates painting in Draw. It stays false after StartUsing and AutoKeyboard until a search
        /// yields more than one match or finishes.
        /// </summary>
        private bool m_IsShowListScreen = false;
        /// <summary>
        /// The country name is taken from here for every engine call. StartUsing(MapAddressNT)
        /// replaces it; the parameterless StartUsing keeps the previous address.
        /// </summary>
        private MapAddressNT m_ParentAddress = new MapAddressNT();

        public ClickedEventNT OnSwitchApplicationIntoWaitingModeEvent = new ClickedEventNT();
        public ClickedEventNT OnSwitchApplicationBackFromWaitingModeEvent = new ClickedEventNT();
        public ClickedEventNT OnBoxClickedEvent = new ClickedEventNT();
        public ClickedEventNT OnItemClickedEvent = new ClickedEventNT();

        public ZipListDialogNT( Rectangle Rectangle, IRealApplicationNT IRealApplication )
            : base( false, Rectangle, IRealApplication )
        {
            m_CloseButton = new ButtonNT( this, ImageResourceNT.IDR_PNG_CLOSE_1, ImageResourceNT.IDR_PNG_CLOSE_3 );
            m_CloseButton.OnClickedEvent += new OnClickedHandlerNT( CloseButton_OnClicked );
            m_CloseButton.Visible = true;

            m_TextFont = new FontNT( TEXT_FONT_NAME, TEXT_FONT_SIZE, TEXT_FONT_STYLE );
            m_ListFont = new FontNT( TEXT_FONT_NAME, LIST_FONT_SIZE, TEXT_FONT_STYLE );

            m_TitleLabel = new TitleLabelNT( TitleTypeNT.CloseTitle, string.Empty );

            m_ZipBox = new MultiBoxNT( Rectangle, m_TextFont );
            m_ZipBox.OnClickedEvent += new OnClickedHandlerNT( ZipBox_OnClicked );
            m_ZipBox.Visible = false;

            m_ZipList = new ListViewNT( ListViewNT.HighRectangle, m_ListFont );
            m_ZipList.OnInvalidateEvent += new OnClickedHandlerNT( ZipList_OnInvalidate );
            m_ZipList.OnItemSelectedEvent += new OnClickedHandlerNT(ZipList_OnItemSelected);
            m_NumberOfFoundZip = 0;

            m_IsRefreshNeeded = false;
            // FindZip is the body run by the operation. FindZipContinue and FindZipFinish,
            // attached just below, handle its results.
            m_ThreadFindZip = new AsynchronousOperationNT(this, new System.Threading.ThreadStart(FindZip));
            m_IsFromKeyboard = false;
            m_ThreadFindZip.OnContinueEvent += new OnHandlerNT(FindZipContinue);
            m_ThreadFindZip.OnStopEvent += new OnHandlerNT(FindZipFinish);

            m_IsShowListScreen = false;
        }

        /// <summary>
        /// Each handler is detached before its control is disposed. Every field is nulled, so
        /// calling Dispose again skips this class's members.
        /// </summary>
        public override void Dispose()
        {
            if(m_CloseButton != null)
            {
                m_CloseButton.OnClickedEvent -= new OnClickedHandlerNT( CloseButton_OnClicked );
                m_CloseButton.Dispose();
                m_CloseButton = null;
            }

            if(m_TextFont != null)
            {
                m_TextFont.Dispose();
                m_TextFont = null;
            }

            if(m_ListFont != null)
            {
                m_ListFont.Dispose();
                m_ListFont = null;
            }

            if(m_TitleLabel != null)
            {
                m_TitleLabel.Dispose();
                m_TitleLabel = null;
            }

            if(m_ZipBox != null)
            {
                m_ZipBox.OnClickedEvent -= new OnClickedHandlerNT( ZipBox_OnClicked );
                m_ZipBox.Dispose();
                m_ZipBox = null;
            }

            if(m_ZipList != null)
            {
                m_ZipList.OnInvalidateEvent -= new OnClickedHandlerNT(ZipList_OnInvalidate);
                m_ZipList.OnItemSelectedEvent -= new OnClickedHandlerNT(ZipList_OnItemSelected);
                m_ZipList.Dispose();
                m_ZipList = null;
            }

            if(m_ThreadFindZip != null)
            {
                m_ThreadFindZip.OnContinueEvent -= new OnHandlerNT(FindZipContinue);
                m_ThreadFindZip.OnStopEvent -= new OnHandlerNT(FindZipFinish);
                m_ThreadFindZip.Dispose();
                m_ThreadFindZip = null;
            }

            base.Dispose();
        }

        /// <summary>
        /// Returns null when the list has no selection (index -1). Otherwise it casts the selected
        /// value, which FindZipContinue always creates as a MapAddressValueNT.
        /// </summary>
        public MapAddressNT SelectedMapAddress
        {
            get
            {
                int Index = m_ZipList.SelectedIndex;
                if (Index == -1)
                {
                    return null;
                }
                else
                {
                    MapAddressValueNT AddressValue = (MapAddressValueNT)m_ZipList.Values[Index];
                    return AddressValue.MapAddress;
                }
            }
        }

        public string SearchCriteria
        {
            get
            {
                return m_SearchCriteria;
            }
            // Puts the criteria into the box, empties the list, resets it to page 1 with no
            // selection, and defers the actual search to Draw.
            set
            {
                m_SearchCriteria = value;

                MapAddressValueNT[] ValueArray = new MapAddressValueNT[0];
                m_ZipBox.Texts = new string[] { m_SearchCriteria };
                m_ZipList.Values = ValueArray;
                m_ZipList.CurrentPage = 1;
                m_ZipList.SelectedIndex = -1;

                m_IsRefreshNeeded = true;
            }
        }

        /// <summary>
        /// Saves the criteria as the last search in the application settings before querying, so
        /// the parameterless StartUsing can reopen with it. The engine returns only a count through
        /// the ref argument; FindZipContinue fetches the matches afterwards by index.
        /// </summary>
        public void FindZip()
        {
            m_NumberOfFoundZip = 0;
            ApplicationSettingsNT.Instance.ZipListLastSearch = m_SearchCriteria;
            NTWrapper.NT_FindZip(m_ParentAddress.CountryName, m_SearchCriteria, MAXIMAL_NUMBER_OF_ZIP, ref m_NumberOfFoundZip);
        }

        /// <summary>
        /// Reads each match by index into a 100-character buffer and wraps it as a ZIP address with
        /// coordinates 0,0 and the parent country. For example, a count of 3 fetches indices 0, 1
        /// and 2. The list screen is then turned on and a repaint requested. With 0 or 1 match the
        /// screen stays off, leaving FindZipFinish to decide.
        /// </summary>
        public void FindZipContinue(object s)
        {
            MapAddressValueNT[] ValueArray = new MapAddressValueNT[m_NumberOfFoundZip];
            for (int i = 0; i < ValueArray.Length; i++)
            {
                StringBuilder ZipInfoStringBuilder = new StringBuilder(100);
                NTWrapper.NT_GetZipInformationByIndex(i, ZipInfoStringBuilder, ZipInfoStringBuilder.Capacity);

                MapAddressNT MapAddress = MapAddressNT.CreateZip(0, 0, m_ParentAddress.CountryName, ZipInfoStringBuilder.ToString());
                ValueArray[i] = new MapAddressValueNT(MapAddressTypeNT.Zip, MapAddress);
            }
            m_ZipList.Values = ValueArray;
            m_ZipList.CurrentPage = 1;
            m_ZipList.SelectedIndex = -1;

            if (m_ZipList.Values.Length > 1)
            {
                m_IsShowListScreen = true;
                m_IRealApplication.OnInvalidate();
            }
        }

        /// <summary>
        /// Ends the engine search first. On the keyboard path, more than one match makes the dialog
        /// visible, while one or none goes to AutoSelect. On every path the list screen is then
        /// enabled, the cursor mode is set to LIST_DIALOG and a repaint is requested.
        /// </summary>
        public void FindZipFinish(object s)
        {
            NTWrapper.NT_StopSearch();

            if (m_IsFromKeyboard == true)
            {
                if (m_ZipList.Values.Length > 1)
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
            m_ThreadFindZip.CursorMode = AsynchronousOperationCursorModeNT.LIST_DIALOG;
            m_IRealApplication.OnInvalidate();
        }

        /// <summary>
        /// Exactly one match is selected at index 0 and reported as an item click, as if tapped. No
        /// match fires the back event. With two or more matches nothing happens.
        /// </summary>
        public void AutoSelect()
        {
            if (m_ZipList.Values.Length == 1)
            {
                m_ZipList.SelectedIndex = 0;
                OnItemClickedEvent.Fire(this, new Point(0, 0), false);
            }
            else if (m_ZipList.Values.Length == 0)
            {
                OnBackEvent.Fire(this, new Point(0, 0), false);
            }
        }

        /// <summary>
        /// Hides the list and raises the box-click event as if the box were tapped. The keyboard
        /// flag makes the following search's result be shown or auto-selected.
        /// </summary>
        public void AutoKeyboard()
        {
            m_IsShowListScreen = false;

            m_IsFromKeyboard = true;
            OnBoxClickedEvent.Fire(this, new Point(0, 0), false);
        }

        /// <summary>
        /// Reopens with the last criteria saved by FindZip, keeping the current parent address and
        /// country.
        /// </summary>
        public void StartUsing()
        {
            m_IsShowListScreen = false;
            m_IsFromKeyboard = false;
            SearchCriteria = ApplicationSettingsNT.Instance.ZipListLastSearch;
        }

        /// <summary>
        /// ParentAddress must not be null, since its ZipCode is read at once. It becomes the
        /// country source and initial criteria for later searches.
        /// </summary>
        public void StartUsing(MapAddressNT ParentAddress)
        {
            m_IsShowListScreen = false;
            m_IsFromKeyboard = false;
            m_ParentAddress = ParentAddress;
            SearchCriteria = ParentAddress.ZipCode;
        }

        /// <summary>
        /// The dialog fills its parent. The close button is pinned to the top-right corner; a width
        /// of 240 with a 40-wide button puts it at x = 200.
        /// </summary>
        public override void CalculateChildLayout()
        {
            Rectangle = this.ParentRectangle;
            m_TitleLabel.Text = LocalizerNT.Localize("SELECT_ZIP_TITLE");
            m_TitleLabel.CalculateChildLayout();
            m_CloseButton.RelativeLocation = new Point(this.Width - m_CloseButton.Width, 0);

            m_ZipList.Rectangle = ListViewNT.HighRectangle;
            m_ZipList.CalculateChildLayout();
            
            base.CalculateChildLayout();
        }

        public override void OnSettingsChanged()
        {
            CalculateChildLayout();
        }

        public override void Draw(BitmapNT SurfaceBitmap, Rectangle ScreenRectangle)
        {
            if ( Visible == false )
            {
                return;
            }

            // The pending search is started before the list-screen check, so it starts even while
            // nothing is painted yet.
            if (m_IsRefreshNeeded == true)
            {
                m_IsRefreshNeeded = false;
                m_ThreadFindZip.StartUsing(AsynchronousOperationModeNT.ASYNCHRONOUS_MODE, m_IRealApplication);
            }
            // Children are painted only once a search has enabled the list screen. Until then a
            // visible dialog draws nothing.
            if (m_IsShowListScreen == true)
            {
                base.Draw(SurfaceBitmap, ScreenRectangle);
                m_TitleLabel.Draw(SurfaceBitmap, ScreenRectangle);
                m_CloseButton.Draw(SurfaceBitmap, ScreenRectangle);
                m_ZipBox.Draw(SurfaceBitmap, ScreenRectangle);
                m_ZipList.Draw(SurfaceBitmap, ScreenRectangle);
            }
        }

        /// <summary>
        /// Unlike Draw, this ignores the list-screen flag and paints the pressed state whenever the
        /// dialog is visible.
        /// </summary>
        public override void DrawPressed(BitmapNT SurfaceBitmap, Rectangle ScreenRectangle, Point Location)
        {
            if ( Visible == false )
            {
                return;
            }

            base.DrawPressed(SurfaceBitmap, ScreenRectangle, Location);
            m_TitleLabel.DrawPressed(SurfaceBitmap, ScreenRectangle, Location);
            m_CloseButton.DrawPressed( SurfaceBitmap, ScreenRectangle, Location );
            m_ZipBox.DrawPressed(SurfaceBitmap, ScreenRectangle, Location);
            m_ZipList.DrawPressed(SurfaceBitmap, ScreenRectangle, Location);
        }

        public override bool MouseClick(Point Location, bool LongClick)
        {
            if ( Visible == false )
            {
                return false;
            }

            // Every click is swallowed while the background search is in any state other than
            // IDLE, so the list can't be touched while it is being refilled.
            if (m_ThreadFindZip.CurrentState != AsynchronousOperationStateNT.IDLE_OPERATION)
            {
                return true;
            }
            // Hit testing runs in order: title, close button, box, list, then the base dialog. The
            // first control that handles the click ends it.
            if (m_TitleLabel.MouseClick(Location, LongClick) == true)
            {
                return true;
            }
            else if (m_CloseButton.MouseClick(Location, LongClick) == true)
            {
                return true;
            }
            else if (m_ZipBox.MouseClick(Location, LongClick) == true)
            {
                return true;
            }
            else if (m_ZipList.MouseClick(Location, LongClick) == true)
            {
                return true;
            }

            return base.MouseClick( Location, LongClick );
        }

        /// <summary>
        /// The defaults report failure with the entered text unchanged. A nonzero Intermediate from
        /// the engine means it completed the text into the 1024-character buffer. The available
        /// symbols are read from the engine buffer whether or not the completion succeeded.
        /// </summary>
        public void OnCalculateAutoComplete(char[] AllowedSymbols, string EnteredText, out bool IsAutoCompleteSuccessful, out string AutoCompletedText, out char[] AvailableSymbols)
        {
            IsAutoCompleteSuccessful = false;
            AutoCompletedText = EnteredText;
            AvailableSymbols = new char[0];

            int Intermediate = 0;
            StringBuilder AutoCompletedZipCode = new StringBuilder(1024);
            StringBuilder AvailableSymbolsZipCode = new StringBuilder(1024);
            NTWrapper.NT_AutoCompleteZipCode(m_ParentAddress.CountryName, EnteredText, new string(AllowedSymbols), ref Intermediate, AutoCompletedZipCode, AutoCompletedZipCode.Capacity, AvailableSymbolsZipCode, AvailableSymbolsZipCode.Capacity);
            if (Intermediate != 0)
            {
                IsAutoCompleteSuccessful = true;
                AutoCompletedText = AutoCompletedZipCode.ToString();
            }
            AvailableSymbols = AvailableSymbolsZipCode.ToString().ToCharArray();
        }

        /// <summary>
        /// The engine has no accept call for ZIP codes, so the whole entered text is accepted.
        /// </summary>
        public void OnCalculateAutoCompleteAccept(string EnteredText, out string AcceptedText)
        {
            int Accepted = EnteredText.Length;
            AcceptedText = EnteredText.Substring(0, Accepted);
        }

        private void AdjustWaitingPanel()
        {
            LocalizerNT.Localize("CITY_LIST_ADVANCED_SEARCH_WAITING_TITLE");
            LocalizerNT.Localize("CITY_LIST_ADVANCED_SEARCH_WAITING_PROMPT_NORMAL");
            LocalizerNT.Localize("CITY_LIST_ADVANCED_SEARCH_WAITING_BUTTON_NORMAL");

            // Binds ProgressOfAdvancedSearch and StopAdvancedSearch to the waiting-panel progress
            // and termination delegate types.
            BaseTypes.WaitingPanelProgressDelegateNT WaitingPanelProgressDelegateNT = new BaseTypes.WaitingPanelProgressDelegateNT(ProgressOfAdvancedSearch);
            BaseTypes.WaitingPanelTerminationDelegateNT WaitingPanelTerminationDelegateNT = new BaseTypes.WaitingPanelTerminationDelegateNT(StopAdvancedSearch);
        }

        public void StartAdvancedSearch( string SearchCriteria )
        {
        }

        public void StopAdvancedSearch(bool IsCanceled)
        {
        }

        /// <summary>
        /// Reports the search as finished and successful on the first call and leaves ProgressValue
        /// unchanged.
        /// </summary>
        public void ProgressOfAdvancedSearch(out bool IsFinished, ref int ProgressValue, out bool IsSuccess)
        {
            IsFinished = true;
            IsSuccess = true;
        }

        private void AdvancedSearch()
        {
        }

        /// <summary>
        /// Closing is reported to listeners as the back event.
        /// </summary>
        private void CloseButton_OnClicked(object Sender, Point Location, bool LongClick)
        {
            OnBackEvent.Fire(this, Location, LongClick);
        }

        /// <summary>
        /// Marks the keyboard path before raising the event, so FindZipFinish later shows the list
        /// or auto-selects.
        /// </summary>
        private void ZipBox_OnClicked(object Sender, Point Location, bool LongClick)
        {
            m_IsFromKeyboard = true;
            OnBoxClickedEvent.Fire(this, Location, LongClick);
        }

        /// <summary>
        /// Repaint requests from the list are forwarded to the application.
        /// </summary>
        private void ZipList_OnInvalidate(object Sender, Point Location, bool LongClick)
        {
            m_IRealApplication.OnInvalidate();
        }

        /// <summary>
        /// A selection is forwarded as the dialog's item click; listeners read the choice through
        /// SelectedMapAddress.
        /// </summary>
        private void ZipList_OnItemSelected(object Sender, Point Location, bool LongClick)
        {
            OnItemClickedEvent.Fire(this, Location, LongClick);
        }
    }
}
