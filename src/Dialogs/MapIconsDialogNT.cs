/*
 * Lets the user choose which groups of map icons are shown: fixed POI category groups, safety
 * cameras, dynamic POI categories and a single contacts row. Each group lives in its own table
 * view, and only the table for the current page is visible at a time. StartUsing loads the tables
 * from the shared ApplicationSettingsNT instance. CalculateChildLayout positions everything and
 * calls UpdateVisualAppearance. The arrow buttons change CurrentPage, while row taps and Select
 * all / Deselect all change the Selected flags in memory only. The OK handler writes the category,
 * safety camera and dynamic POI choices back to settings and then fires OnBackEvent.
 */
namespace ZenriTix.OBTATIX.FenteNor.Dialogs
{
    using System.Drawing;

    using ZenriTix.OBTATIX.FenteNor.BaseTypes;
    using ZenriTix.OBTATIX.FenteNor.Localization;
    using ZenriTix.OBTATIX.FenteNor.MapLibrary;
    using ZenriTix.OBTATIX.FenteNor.Settings;
    using ZenriTix.OBTATIX.FenteNor.WindowsCE;

    public class MapIconsDialogNT : ContentDialogNT
    {
        /// <summary>
        /// Zero-based index of the visible page. The setter clamps the value into 0..PageCount-1
        /// instead of throwing. For example, with PageCount 3, setting 5 stores 2 and setting -1
        /// stores 0. Reading PageCount here can compute and cache it on first use.
        /// </summary>
        public int CurrentPage
        {
            get
            {
                return m_CurrentPage;
            }
            set
            {
                if (value > this.PageCount - 1)
                {
                    m_CurrentPage = this.PageCount - 1;
                    return;
                }
                if (value < 0)
                {
                    m_CurrentPage = 0;
                    return;
                }
                m_CurrentPage = value;
            }
        }
        /// <summary>
        /// Gives 3 pages when the settings hold at least one dynamic POI category, otherwise 2. A
        /// null array and an empty array both count as none. The result is cached in m_PageCount on
        /// first read, so the count stays fixed for this dialog even if the dynamic categories
        /// change later.
        /// </summary>
        public int PageCount
        {
            get
            {
                if (m_PageCount != 0)
                {
                    return m_PageCount;
                }
                else
                {
                    if (m_ApplicationSettings.DynamicPOICategoryGroup.DynamicCategories == null || m_ApplicationSettings.DynamicPOICategoryGroup.DynamicCategories.Length == 0)
                    {
                        return m_PageCount = 2;
                    }
                    return m_PageCount = 3;
                }
            }
        }

        /// <summary>
        /// Shared settings singleton. StartUsing reads from it and OkButton_OnClicked writes to it.
        /// </summary>
        private ApplicationSettingsNT m_ApplicationSettings = ApplicationSettingsNT.Instance;

        private TitleLabelNT m_TitleLabel = null;
        /// <summary>
        /// The subtitle shows the page title and the "n/total" position, and UpdateVisualAppearance
        /// rewrites it.
        /// </summary>
        private SubtitleLabelNT m_SubitleLabel = null;
        private ButtonNT m_LeftButton = null;
        private ButtonNT m_RightButton = null;
        private ButtonNT m_OkButton = null;
        private TextButtonNT m_SelectAllButton = null;
        private TextButtonNT m_DeselectAllButton = null;

        /// <summary>
        /// Backing field for CurrentPage, zero-based. Page 0 is the category table.
        /// </summary>
        private int m_CurrentPage = 0;
        /// <summary>
        /// A value of 0 means "not computed yet"; PageCount fills it lazily.
        /// </summary>
        private int m_PageCount = 0;

        /// <summary>
        /// One table per page. UpdateVisualAppearance keeps exactly one of them visible.
        /// </summary>
        private TableViewNT m_CategoryGroupView = null;
        private TableViewNT m_SafetyGroupView = null;
        private TableViewNT m_ContactsGroupView = null;
        private TableViewNT m_DPOIGroupView = null;

        /// <summary>
        /// Builds the child controls and subscribes to their events. The tables stay empty and the
        /// button texts stay blank until StartUsing and CalculateChildLayout run.
        /// </summary>
        public MapIconsDialogNT(Rectangle rRectangle, IRealApplicationNT IRealApplication) : base(false, rRectangle, PanelBackgroundBitmapsNT.PNG_SETT_BG, IRealApplication)
        {
            m_TitleLabel = new TitleLabelNT(TitleTypeNT.ScrollTitle, string.Empty);
            m_SubitleLabel = new SubtitleLabelNT(SubtitleTypeNT.ScrollSubtitle, string.Empty);

            // The arrow buttons get three images each, while the OK button below gets two.
            m_LeftButton = new ButtonNT(this, ImageResourceNT.IDR_PNG_ARR_BK_1, ImageResourceNT.IDR_PNG_ARR_BK_3, ImageResourceNT.IDR_PNG_ARR_BK_4);
            m_LeftButton.OnClickedEvent += new OnClickedHandlerNT(this.LeftButton_OnClicked);
            m_LeftButton.Visible = true;

            m_RightButton = new ButtonNT(this, ImageResourceNT.IDR_PNG_ARR_NX_1, ImageResourceNT.IDR_PNG_ARR_NX_3, ImageResourceNT.IDR_PNG_ARR_NX_4);
            m_RightButton.OnClickedEvent += new OnClickedHandlerNT(this.RightButton_OnClicked);
            m_RightButton.Visible = true;

            m_OkButton = new ButtonNT(this, ImageResourceNT.IDR_PNG_OK_1, ImageResourceNT.IDR_PNG_OK_3);
            m_OkButton.OnClickedEvent += new OnClickedHandlerNT(this.OkButton_OnClicked);
            m_OkButton.Visible = true;

            // Text is left empty here because CalculateChildLayout assigns the localized captions,
            // which also lets a language change refresh them.
            m_SelectAllButton = new TextButtonNT(this, ImageResourceNT.IDR_PNG_V_BUTT_1, ImageResourceNT.IDR_PNG_V_BUTT_3, ImageResourceNT.IDR_PNG_V_BUTT_4, string.Empty, FontNT.ButtonFont, ColorNT.ButtonEnabledTextColor);
            m_SelectAllButton.OnClickedEvent += new OnClickedHandlerNT(this.SelectAllButton_OnClicked);
            m_SelectAllButton.SetColorForKeyStates(ColorNT.ButtonEnabledTextColor, ColorNT.ButtonEnabledTextColor, ColorNT.ButtonDisabledTextColor);
            m_SelectAllButton.Visible = true;

            m_DeselectAllButton = new TextButtonNT(this, ImageResourceNT.IDR_PNG_V_BUTT_1, ImageResourceNT.IDR_PNG_V_BUTT_3, ImageResourceNT.IDR_PNG_V_BUTT_4, string.Empty, FontNT.ButtonFont, ColorNT.ButtonEnabledTextColor);
            m_DeselectAllButton.OnClickedEvent += new OnClickedHandlerNT(this.DeselectAllButton_OnClicked);
            m_DeselectAllButton.SetColorForKeyStates(ColorNT.ButtonEnabledTextColor, ColorNT.ButtonEnabledTextColor, ColorNT.ButtonDisabledTextColor);
            m_DeselectAllButton.Visible = true;

            // All four tables share the same rectangle and font. They overlap, and only visibility
            // decides which one the user sees.
            m_CategoryGroupView = new TableViewNT(ListViewNT.StandardRectangle, FontNT.ButtonFont);
            m_CategoryGroupView.OnInvalidateEvent += new OnClickedHandlerNT(this.CategoryGroupView_OnInvalidate);
            m_CategoryGroupView.OnItemSelectedEvent += new OnClickedHandlerNT(this.CategoryGroupView_OnItemSelected);
            m_CategoryGroupView.MetalBar = ImageResourceNT.IDR_PNG_MTLE_BR;

            m_SafetyGroupView = new TableViewNT(ListViewNT.StandardRectangle, FontNT.ButtonFont);
            m_SafetyGroupView.OnInvalidateEvent += new OnClickedHandlerNT(this.SafetyGroupView_OnInvalidate);
            m_SafetyGroupView.OnItemSelectedEvent += new OnClickedHandlerNT(this.SafetyGroupView_OnItemSelected);
            m_SafetyGroupView.MetalBar = ImageResourceNT.IDR_PNG_MTLE_BR;

            m_ContactsGroupView = new TableViewNT(ListViewNT.StandardRectangle, FontNT.ButtonFont);
            m_ContactsGroupView.OnInvalidateEvent += new OnClickedHandlerNT(this.ContactsGroupView_OnInvalidate);
            m_ContactsGroupView.OnItemSelectedEvent += new OnClickedHandlerNT(this.ContactsGroupView_OnItemSelected);
            m_ContactsGroupView.MetalBar = ImageResourceNT.IDR_PNG_MTLE_BR;

            m_DPOIGroupView = new TableViewNT(ListViewNT.StandardRectangle,FontNT.ButtonFont);
            m_DPOIGroupView.OnInvalidateEvent += new OnClickedHandlerNT(this.DPOIGroupView_OnInvalidate);
            m_DPOIGroupView.OnItemSelectedEvent += new OnClickedHandlerNT(this.DPOIGroupView_OnItemSelected);
            m_DPOIGroupView.MetalBar = ImageResourceNT.IDR_PNG_MTLE_BR;

            // Registers every control as a child of the dialog. A control created above but not
            // listed here would not be handled as part of the dialog by the base class.
            ChildElements = new IGUIElement[] { m_TitleLabel, m_SubitleLabel, m_LeftButton, m_RightButton,
                                                m_OkButton, m_SelectAllButton, m_DeselectAllButton,
                                                m_CategoryGroupView, m_SafetyGroupView, m_ContactsGroupView, m_DPOIGroupView };
        }
        
        /// <summary>
        /// Each control is unsubscribed before it is disposed, then its field is set to null. A
        /// second Dispose call therefore skips the released controls. Removing with a new delegate
        /// instance works because .NET delegates compare equal when their target and method match.
        /// </summary>
        public override void Dispose()
        {
            if (m_TitleLabel != null)
            {
                m_TitleLabel.Dispose();
                m_TitleLabel = null;
            }
            if (m_SubitleLabel != null)
            {
                m_SubitleLabel.Dispose();
                m_SubitleLabel = null;
            }

            if (m_LeftButton != null)
            {
                m_LeftButton.OnClickedEvent -= new OnClickedHandlerNT(this.LeftButton_OnClicked);
                m_LeftButton.Dispose();
                m_LeftButton = null;
            }
            if (m_RightButton != null)
            {
                m_RightButton.OnClickedEvent -= new OnClickedHandlerNT(this.RightButton_OnClicked);
                m_RightButton.Dispose();
                m_RightButton = null;
            }
            if (m_OkButton != null)
            {
                m_OkButton.OnClickedEvent -= new OnClickedHandlerNT(this.OkButton_OnClicked);
                m_OkButton.Dispose();
                m_OkButton = null;
            }
            if (m_SelectAllButton != null)
            {
                m_SelectAllButton.OnClickedEvent -= new OnClickedHandlerNT(this.SelectAllButton_OnClicked);
                m_SelectAllButton.Dispose();
                m_SelectAllButton = null;
            }
            if (m_DeselectAllButton != null)
            {
                m_DeselectAllButton.OnClickedEvent -= new OnClickedHandlerNT(this.DeselectAllButton_OnClicked);
                m_DeselectAllButton.Dispose();
                m_DeselectAllButton = null;
            }

            if (m_CategoryGroupView != null)
            {
                m_CategoryGroupView.OnInvalidateEvent -= new OnClickedHandlerNT(this.CategoryGroupView_OnInvalidate);
                m_CategoryGroupView.OnItemSelectedEvent -= new OnClickedHandlerNT(this.CategoryGroupView_OnItemSelected);
                m_CategoryGroupView.Dispose();
                m_CategoryGroupView = null;
            }

            if (m_SafetyGroupView != null)
            {
                m_SafetyGroupView.OnInvalidateEvent -= new OnClickedHandlerNT(this.SafetyGroupView_OnInvalidate);
                m_SafetyGroupView.OnItemSelectedEvent -= new OnClickedHandlerNT(this.SafetyGroupView_OnItemSelected);
                m_SafetyGroupView.Dispose();
                m_SafetyGroupView = null;
            }

            if (m_ContactsGroupView != null)
            {
                m_ContactsGroupView.OnInvalidateEvent -= new OnClickedHandlerNT(this.ContactsGroupView_OnInvalidate);
                m_ContactsGroupView.OnItemSelectedEvent -= new OnClickedHandlerNT(this.ContactsGroupView_OnItemSelected);
                m_ContactsGroupView.Dispose();
                m_ContactsGroupView = null;
            }

            if (m_DPOIGroupView != null)
            {
                m_DPOIGroupView.OnInvalidateEvent -= new OnClickedHandlerNT(this.DPOIGroupView_OnInvalidate);
                m_DPOIGroupView.OnItemSelectedEvent -= new OnClickedHandlerNT(this.DPOIGroupView_OnItemSelected);
                m_DPOIGroupView.Dispose();
                m_DPOIGroupView = null;
            }

            // The base class is disposed last, after all owned controls are released.
            base.Dispose();
        }

        /// <summary>
        /// Fills all four tables from the current settings. Call this before showing the dialog:
        /// the item handlers and the OK handler index into the Values arrays, and those arrays are
        /// empty until this runs.
        /// </summary>
        public void StartUsing()
        {
            // One row per constant POI category group, in the order of ConstantGroups.
            CategoryValueNT[] _Values = new CategoryValueNT[POICategoryGroupNT.ConstantGroups.Length];
            for (int i = 0; i < POICategoryGroupNT.ConstantGroups.Length; i++)
            {
                POICategoryGroupNT t_POICategoryGroup = POICategoryGroupNT.ConstantGroups[i];
                _Values[i] = new CategoryValueNT(t_POICategoryGroup);
            }
            m_CategoryGroupView.Values = _Values;
            // Each table's own CurrentPage is its internal scroll page. It is separate from the
            // dialog's CurrentPage, and is reset to 1 here.
            m_CategoryGroupView.CurrentPage = 1;
            // A SelectedIndex of -1 clears any highlighted row.
            m_CategoryGroupView.SelectedIndex = -1;
            // Row index i maps to one fixed settings flag, for example 0 to attractions and 12 to
            // car service. OkButton_OnClicked uses the same index-to-flag mapping, so both places
            // must change together. The Length guards skip any flag whose row does not exist when
            // fewer groups are defined.
            if (POICategoryGroupNT.ConstantGroups.Length > 0)
            {
                m_CategoryGroupView.Values[0].Selected = m_ApplicationSettings.POI_AttractionsEnabled;
            }
            if (POICategoryGroupNT.ConstantGroups.Length > 1)
            {
                m_CategoryGroupView.Values[1].Selected = m_ApplicationSettings.POI_EmergencyEnabled;
            }
            if (POICategoryGroupNT.ConstantGroups.Length > 2)
            {
                m_CategoryGroupView.Values[2].Selected = m_ApplicationSettings.POI_EntertainmentEnabled;
            }
            if (POICategoryGroupNT.ConstantGroups.Length > 3)
            {
                m_CategoryGroupView.Values[3].Selected = m_ApplicationSettings.POI_FoodAndDrinkEnabled;
            }
            if (POICategoryGroupNT.ConstantGroups.Length > 4)
            {
                m_CategoryGroupView.Values[4].Selected = m_ApplicationSettings.POI_GovernementEnabled;
            }
            if (POICategoryGroupNT.ConstantGroups.Length > 5)
            {
                m_CategoryGroupView.Values[5].Selected = m_ApplicationSettings.POI_LodgingEnabled;
            }
            if (POICategoryGroupNT.ConstantGroups.Length > 6)
            {
                m_CategoryGroupView.Values[6].Selected = m_ApplicationSettings.POI_MedicalServiceEnabled;
            }
            if (POICategoryGroupNT.ConstantGroups.Length > 7)
            {
                m_CategoryGroupView.Values[7].Selected = m_ApplicationSettings.POI_NaturalAttractionsEnabled;
            }
            if (POICategoryGroupNT.ConstantGroups.Length > 8)
            {
                m_CategoryGroupView.Values[8].Selected = m_ApplicationSettings.POI_ServicesEnabled;
            }
            if (POICategoryGroupNT.ConstantGroups.Length > 9)
            {
                m_CategoryGroupView.Values[9].Selected = m_ApplicationSettings.POI_ShoppingEnabled;
            }
            if (POICategoryGroupNT.ConstantGroups.Length > 10)
            {
                m_CategoryGroupView.Values[10].Selected = m_ApplicationSettings.POI_SportFacilitiesEnabled;
            }
            if (POICategoryGroupNT.ConstantGroups.Length > 11)
            {
                m_CategoryGroupView.Values[11].Selected = m_ApplicationSettings.POI_TransportEnabled;
            }
            if (POICategoryGroupNT.ConstantGroups.Length > 12)
            {
                m_CategoryGroupView.Values[12].Selected = m_ApplicationSettings.POI_CarServiceEnabled;
            }
            if (POICategoryGroupNT.ConstantGroups.Length > 13)
            {
                m_CategoryGroupView.Values[13].Selected = m_ApplicationSettings.POI_RecreationalVehiclesEnabled;
            }
            if (POICategoryGroupNT.ConstantGroups.Length > 14)
            {
                m_CategoryGroupView.Values[14].Selected = m_ApplicationSettings.POI_OthersEnabled;
            }

            // The safety table has a single row, and its check state reflects whether safety
            // cameras are shown.
            m_SafetyGroupView.Values = new TableItemValueNT[1] { new TableItemValueNT(string.Empty) };
            m_SafetyGroupView.CurrentPage = 1;
            m_SafetyGroupView.SelectedIndex = -1;
            m_SafetyGroupView.Values[0].Text = LocalizerNT.Localize("SETTINGS_POI_SAFETY_CAMERAS");
            m_SafetyGroupView.Values[0].Selected = m_ApplicationSettings.SafetyCamerasShown;

            // The contacts table also has a single row. Its Selected flag is not loaded from
            // settings here.
            m_ContactsGroupView.Values = new TableItemValueNT[1] { new TableItemValueNT(string.Empty) };
            m_ContactsGroupView.CurrentPage = 1;
            m_ContactsGroupView.SelectedIndex = -1;
            m_ContactsGroupView.Values[0].Text = LocalizerNT.Localize("SETTINGS_MAP_ICONS_CONTACTS");

            // When DynamicCategories is null, the length stays 0 and the dynamic POI table gets an
            // empty array rather than null.
            int t_DPOILength = 0;
            if (m_ApplicationSettings.DynamicPOICategoryGroup.DynamicCategories != null)
            {
                t_DPOILength = m_ApplicationSettings.DynamicPOICategoryGroup.DynamicCategories.Length;
            }
            // The DCategoryValueNT counter is reset before any value in this pass is constructed.
            // Moving this call below the loop would change the state those constructors see.
            DCategoryValueNT.ResetCounter();
            DCategoryValueNT[] t_DPOICategoryValueS = new DCategoryValueNT[t_DPOILength];
            for (int i = 0; i < t_DPOILength; i++)
            {
                DPOICategoryNT t_DPOICategory = m_ApplicationSettings.DynamicPOICategoryGroup.DynamicCategories[i];
                t_DPOICategoryValueS[i] = new DCategoryValueNT(t_DPOICategory);
                // Each row copies the selection state straight from its dynamic category in
                // settings.
                t_DPOICategoryValueS[i].Selected = m_ApplicationSettings.DynamicPOICategoryGroup.DynamicCategories[i].Selected;
            }
            m_DPOIGroupView.Values = t_DPOICategoryValueS;
            m_DPOIGroupView.CurrentPage = 1;
            m_DPOIGroupView.SelectedIndex = -1;
        }

        #region Private

        /// <summary>
        /// Shows the table for CurrentPage and hides the rest, then updates the subtitle and arrow
        /// enable states. t_Page is one-based: CurrentPage 1 gives page 2, the safety table.
        /// </summary>
        private void UpdateVisualAppearance()
        {
            int t_Page = CurrentPage + 1;
            string t_PageTitle = string.Empty;
            switch (t_Page)
            {
                case 1:
                    t_PageTitle = LocalizerNT.Localize("WTG_DIALOG_POI");
                    m_CategoryGroupView.Visible = true;
                    m_SafetyGroupView.Visible = false;
                    m_ContactsGroupView.Visible = false;
                    m_DPOIGroupView.Visible = false;
                    break;
                case 2:
                    t_PageTitle = LocalizerNT.Localize("SETTINGS_MAP_ICONS_SAFETY");
                    m_CategoryGroupView.Visible = false;
                    m_SafetyGroupView.Visible = true;
                    m_ContactsGroupView.Visible = false;
                    m_DPOIGroupView.Visible = false;
                    break;
                case 3:
                    // The dynamic POI page title is a literal string, not a localized one.
                    t_PageTitle = "DPOI";
                    m_CategoryGroupView.Visible = false;
                    m_SafetyGroupView.Visible = false;
                    m_ContactsGroupView.Visible = false;
                    m_DPOIGroupView.Visible = true;
                    break;
                case 4:
                default:
                    t_PageTitle = LocalizerNT.Localize("SETTINGS_MAP_ICONS_CONTACTS");
                    m_CategoryGroupView.Visible = false;
                    m_SafetyGroupView.Visible = false;
                    m_ContactsGroupView.Visible = true;
                    m_DPOIGroupView.Visible = false;
                    break;
            }
            // For example, CurrentPage 1 with PageCount 3 gives "<safety title> - 2/3".
            m_SubitleLabel.Text = t_PageTitle + " - " + t_Page.ToString() + "/" + PageCount.ToString();
            // The left arrow is disabled on page 1 and the right arrow on the last page, so at the
            // ends the CurrentPage clamping does not need to act.
            m_LeftButton.Enable = t_Page > 1;
            m_RightButton.Enable = t_Page < this.PageCount;
        }

        #endregion

        #region IWindow

        /// <summary>
        /// Runs a full layout pass. It fits the dialog to its parent, applies localized texts,
        /// places the buttons and tables, then refreshes page visibility and the subtitle before
        /// the base pass.
        /// </summary>
        public override void CalculateChildLayout()
        {
            Rectangle = ParentRectangle;
            m_TitleLabel.Text = LocalizerNT.Localize("SETTINGS_MAP_ICONS_TITLE");
            m_TitleLabel.CalculateChildLayout();
            m_SubitleLabel.CalculateChildLayout();

            m_SelectAllButton.Text = LocalizerNT.Localize("SETTINGS_MAP_ICONS_SELECT_ALL");
            m_DeselectAllButton.Text = LocalizerNT.Localize("SETTINGS_MAP_ICONS_DESELECT_ALL");

            m_LeftButton.RelativeLocation = LayoutNT.GetPosition(LayoutPositionsNT.STANDARD_LEFT_BUTTON_POSITION);
            m_RightButton.RelativeLocation = LayoutNT.GetPosition(LayoutPositionsNT.STANDARD_RIGHT_BUTTON_POSITION);
            m_OkButton.RelativeLocation = LayoutNT.GetPosition(LayoutPositionsNT.STANDARD_OK_BUTTON_POSITION);
            m_SelectAllButton.RelativeLocation = ListViewNT.AdditionalButtonLocation1;
            m_DeselectAllButton.RelativeLocation = ListViewNT.AdditionalButtonLocation2;

            m_CategoryGroupView.Rectangle = ListViewNT.StandardRectangle;
            m_CategoryGroupView.CalculateChildLayout();

            m_SafetyGroupView.Rectangle = ListViewNT.StandardRectangle;
            m_SafetyGroupView.CalculateChildLayout();

            m_ContactsGroupView.Rectangle = ListViewNT.StandardRectangle;
            m_ContactsGroupView.CalculateChildLayout();

            m_DPOIGroupView.Rectangle = ListViewNT.StandardRectangle;
            m_DPOIGroupView.CalculateChildLayout();
   
            // Called here so visibility and the subtitle are correct after any relayout, including
            // the one triggered by OnSettingsChanged.
            UpdateVisualAppearance();

            base.CalculateChildLayout();
        }

        /// <summary>
        /// A settings change such as the language reruns the whole layout, so localized texts and
        /// positions are refreshed.
        /// </summary>
        public override void OnSettingsChanged()
        {
            CalculateChildLayout();
        }

        #endregion

        #region EventHandlers

        #region Main

        /// <summary>
        /// Moves back one page. The CurrentPage setter stops at 0, then the view is refreshed and
        /// the application is asked to redraw.
        /// </summary>
        private void LeftButton_OnClicked(object Sender, Point Location, bool LongClick)
        {
            CurrentPage--;
            UpdateVisualAppearance();
            m_IRealApplication.OnInvalidate();
        }

        /// <summary>
        /// Moves forward one page. The setter stops at PageCount-1.
        /// </summary>
        private void RightButton_OnClicked(object Sender, Point Location, bool LongClick)
        {
            CurrentPage++;
            UpdateVisualAppearance();
            m_IRealApplication.OnInvalidate();
        }

        /// <summary>
        /// Commits the choices from the tables to settings and then leaves the dialog. Each local
        /// starts from the current setting, so a flag whose row index does not exist keeps its
        /// stored value.
        /// </summary>
        private void OkButton_OnClicked(object Sender, Point Location, bool LongClick)
        {
            bool t_CarServiceEnabled = m_ApplicationSettings.POI_CarServiceEnabled;
            bool t_TransportEnabled = m_ApplicationSettings.POI_TransportEnabled;
            bool t_EmergencyEnabled = m_ApplicationSettings.POI_EmergencyEnabled;
            bool t_AttractionsEnabled = m_ApplicationSettings.POI_AttractionsEnabled;
            bool t_EntertainmentEnabled = m_ApplicationSettings.POI_EntertainmentEnabled;
            bool t_FoodAndDrinkEnabled = m_ApplicationSettings.POI_FoodAndDrinkEnabled;
            bool t_GovernementEnabled = m_ApplicationSettings.POI_GovernementEnabled;
            bool t_LodgingEnabled = m_ApplicationSettings.POI_LodgingEnabled;
            bool t_MedicalServiceEnabled = m_ApplicationSettings.POI_MedicalServiceEnabled;
            bool t_NaturalAttractionsEnabled = m_ApplicationSettings.POI_NaturalAttractionsEnabled;
            bool t_ServicesEnabled = m_ApplicationSettings.POI_ServicesEnabled;
            bool t_ShoppingEnabled = m_ApplicationSettings.POI_ShoppingEnabled;
            bool t_SportFacilitiesEnabled = m_ApplicationSettings.POI_SportFacilitiesEnabled;
            bool t_OthersEnabled = m_ApplicationSettings.POI_OthersEnabled;
            bool t_RecreationalVehiclesEnabled = m_ApplicationSettings.POI_RecreationalVehiclesEnabled;

            // Reads back with the same index-to-flag mapping StartUsing used to load.
            if (m_CategoryGroupView.Values.Length > 0)
            {
                t_AttractionsEnabled = m_CategoryGroupView.Values[0].Selected;
            }
            if (m_CategoryGroupView.Values.Length > 1)
            {
                t_EmergencyEnabled = m_CategoryGroupView.Values[1].Selected;
            }
            if (m_CategoryGroupView.Values.Length > 2)
            {
                t_EntertainmentEnabled = m_CategoryGroupView.Values[2].Selected;
            }
            if (m_CategoryGroupView.Values.Length > 3)
            {
                t_FoodAndDrinkEnabled = m_CategoryGroupView.Values[3].Selected;
            }
            if (m_CategoryGroupView.Values.Length > 4)
            {
                t_GovernementEnabled = m_CategoryGroupView.Values[4].Selected;
            }
            if (m_CategoryGroupView.Values.Length > 5)
            {
                t_LodgingEnabled = m_CategoryGroupView.Values[5].Selected;
            }
            if (m_CategoryGroupView.Values.Length > 6)
            {
                t_MedicalServiceEnabled = m_CategoryGroupView.Values[6].Selected;
            }
            if (m_CategoryGroupView.Values.Length > 7)
            {
                t_NaturalAttractionsEnabled = m_CategoryGroupView.Values[7].Selected;
            }
            if (m_CategoryGroupView.Values.Length > 8)
            {
                t_ServicesEnabled = m_CategoryGroupView.Values[8].Selected;
            }
            if (m_CategoryGroupView.Values.Length > 9)
            {
                t_ShoppingEnabled = m_CategoryGroupView.Values[9].Selected;
            }
            if (m_CategoryGroupView.Values.Length > 10)
            {
                t_SportFacilitiesEnabled = m_CategoryGroupView.Values[10].Selected;
            }
            if (m_CategoryGroupView.Values.Length > 11)
            {
                t_TransportEnabled = m_CategoryGroupView.Values[11].Selected;
            }
            if (m_CategoryGroupView.Values.Length > 12)
            {
                t_CarServiceEnabled = m_CategoryGroupView.Values[12].Selected;
            }
            if (m_CategoryGroupView.Values.Length > 13)
            {
                t_RecreationalVehiclesEnabled = m_CategoryGroupView.Values[13].Selected;
            }
            if (m_CategoryGroupView.Values.Length > 14)
            {
                t_OthersEnabled = m_CategoryGroupView.Values[14].Selected;
            }
            // AssignPOIShowMode takes its arguments in a different order from the row indexes, so
            // values must be matched by name, not by position.
            m_ApplicationSettings.AssignPOIShowMode(t_CarServiceEnabled, t_TransportEnabled, t_EmergencyEnabled,
                                                    t_AttractionsEnabled, t_EntertainmentEnabled, t_FoodAndDrinkEnabled,
                                                    t_GovernementEnabled, t_LodgingEnabled, t_MedicalServiceEnabled,
                                                    t_NaturalAttractionsEnabled, t_ServicesEnabled, t_ShoppingEnabled,
                                                    t_SportFacilitiesEnabled, t_OthersEnabled, t_RecreationalVehiclesEnabled);

            // Only the "shown" flag comes from the dialog. The tracked flag and the distance are
            // passed back unchanged from settings. Values[0] has to exist, so StartUsing must have
            // run.
            m_ApplicationSettings.AssignSafetyCamerasParamaters(m_SafetyGroupView.Values[0].Selected, m_ApplicationSettings.SafetyCamerasTracked, m_ApplicationSettings.SafetyCamerasDistance);

            // The cast succeeds because StartUsing assigned a DCategoryValueNT[] to this table,
            // and .NET array covariance keeps that runtime type.
            m_ApplicationSettings.ApplyDPOISelection(m_DPOIGroupView.Values as DCategoryValueNT[]);
            // Fires the back event with the click's location and long-click flag after all
            // settings are written.
            OnBackEvent.Fire(this, Location, LongClick);
        }

        #endregion
        #region CategoryGroup

        /// <summary>
        /// Forwards the table's repaint request to the application.
        /// </summary>
        private void CategoryGroupView_OnInvalidate(object Sender, Point Location, bool LongClick)
        {
            m_IRealApplication.OnInvalidate();
        }

        /// <summary>
        /// Flips the tapped category row. A group whose ID is 15 does not toggle; instead it jumps
        /// to page index 2 (the dynamic POI page when there are 3 pages). With only 2 pages, the
        /// setter clamps that to 1, the safety page. SelectedIndex must be a valid row when this
        /// event fires.
        /// </summary>
        private void CategoryGroupView_OnItemSelected(object Sender, Point Location, bool LongClick)
        {
            if (((CategoryValueNT)m_CategoryGroupView.Values[m_CategoryGroupView.SelectedIndex]).CategoryGroup.ID != 15)
            {
                m_CategoryGroupView.Values[m_CategoryGroupView.SelectedIndex].Selected = !m_CategoryGroupView.Values[m_CategoryGroupView.SelectedIndex].Selected;
            }
            else
            {
                CurrentPage = 2;
                UpdateVisualAppearance();
            }
            // The table's scroll page is saved before clearing the selection and restored
            // afterwards. The table then stays on the page the user was viewing even if resetting
            // SelectedIndex moves it.
            int t_Page = m_CategoryGroupView.CurrentPage;
            m_CategoryGroupView.SelectedIndex = -1;
            m_CategoryGroupView.CurrentPage = t_Page;
            m_IRealApplication.OnInvalidate();
        }

        #endregion
        #region SafetyGroup

        private void SafetyGroupView_OnInvalidate(object Sender, Point Location, bool LongClick)
        {
            m_IRealApplication.OnInvalidate();
        }

        /// <summary>
        /// The safety table has one row, so row 0 is toggled whichever index was reported. The
        /// selection is then cleared.
        /// </summary>
        private void SafetyGroupView_OnItemSelected(object Sender, Point Location, bool LongClick)
        {
            m_SafetyGroupView.Values[0].Selected = !m_SafetyGroupView.Values[0].Selected;
            m_SafetyGroupView.SelectedIndex = -1;
            m_IRealApplication.OnInvalidate();
        }

        #endregion
        #region ContactsGroup

        private void ContactsGroupView_OnInvalidate(object Sender, Point Location, bool LongClick)
        {
            m_IRealApplication.OnInvalidate();
        }

        /// <summary>
        /// Toggles the single contacts row in memory only; the OK handler does not read it.
        /// </summary>
        private void ContactsGroupView_OnItemSelected(object Sender, Point Location, bool LongClick)
        {
            m_ContactsGroupView.Values[0].Selected = !m_ContactsGroupView.Values[0].Selected;
            m_ContactsGroupView.SelectedIndex = -1;
            m_IRealApplication.OnInvalidate();
        }

        #endregion
        #region DPOIGroup

        private void DPOIGroupView_OnInvalidate(object Sender, Point Location, bool LongClick)
        {
            m_IRealApplication.OnInvalidate();
        }

        /// <summary>
        /// Toggles the tapped dynamic category, then clears the selection while keeping the table's
        /// scroll page, as in the category handler.
        /// </summary>
        private void DPOIGroupView_OnItemSelected(object Sender, Point Location, bool LongClick)
        {
            m_DPOIGroupView.Values[m_DPOIGroupView.SelectedIndex].Selected = !m_DPOIGroupView.Values[m_DPOIGroupView.SelectedIndex].Selected;
            int t_Page = m_DPOIGroupView.CurrentPage;
            m_DPOIGroupView.SelectedIndex = -1;
            m_DPOIGroupView.CurrentPage = t_Page;
            m_IRealApplication.OnInvalidate();
        }

        #endregion

        #region SelectAll

        /// <summary>
        /// Chooses the table by CurrentPage with the same page order UpdateVisualAppearance uses: 0
        /// categories, 1 safety, 2 dynamic POI, anything else contacts. It then marks every row
        /// selected. An empty table leaves the loop with nothing to do.
        /// </summary>
        private void SelectAllButton_OnClicked(object Sender, Point Location, bool LongClick)
        {
            TableViewNT t_TableView = null;
            switch (CurrentPage)
            {
                case 0:
                    t_TableView = m_CategoryGroupView;
                    break;
                case 1:
                    t_TableView = m_SafetyGroupView;
                    break;
                case 2:
                    t_TableView = m_DPOIGroupView;
                    break;
                case 3:
                default:
                    t_TableView = m_ContactsGroupView;
                    break;
            }
            // Only the in-memory rows change here; settings are written when OK is pressed.
            for (int i = 0; i < t_TableView.Values.Length; i++)
            {
                t_TableView.Values[i].Selected = true;
            }
            m_IRealApplication.OnInvalidate();
        }

        #endregion
        #region DeselectAll

        /// <summary>
        /// Mirror of SelectAllButton_OnClicked: the same table choice by CurrentPage, but every row
        /// is cleared.
        /// </summary>
        private void DeselectAllButton_OnClicked(object Sender, Point Location, bool LongClick)
        {
            TableViewNT t_TableView = null;
            switch (CurrentPage)
            {
                case 0:
                    t_TableView = m_CategoryGroupView;
                    break;
                case 1:
                    t_TableView = m_SafetyGroupView;
                    break;
                case 2:
                    t_TableView = m_DPOIGroupView;
                    break;
                case 3:
                default:
                    t_TableView = m_ContactsGroupView;
                    break;
            }
            // Clears every row of the chosen table. As with Select all, nothing is saved until OK.
            for (int i = 0; i < t_TableView.Values.Length; i++)
            {
                t_TableView.Values[i].Selected = false;
            }
            m_IRealApplication.OnInvalidate();
        }

        #endregion

        #endregion
    }

}
