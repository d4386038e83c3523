/*
 * Shows one mark point's name, description, folder and icon in tappable fields, with buttons to
 * accept, discard, delete, show on map, go to the mark and make it home. The constructor builds
 * every child element once and registers them in ChildElements. The owner then calls Initialize to
 * capture GPS information and StartUsing to set the new-mark flag and run layout, and assigns
 * MarkPoint, which fills the fields. CalculateChildLayout applies localized texts, layout
 * rectangles and positions and reloads the bottom bar image. Draw refreshes the fields from the
 * mark on every call before drawing. Most clicks are re-raised as public events with this dialog
 * as sender so the owner does the editing, while the set-home and GPS position buttons change the
 * mark directly.
 */
#region Using Directives

using System;
using System.Drawing;
using System.Drawing.Imaging;

using ZenriTix.OBTATIX.FenteNor.Collections;
using ZenriTix.OBTATIX.FenteNor.Localization;
using ZenriTix.OBTATIX.FenteNor.Navigation;
using ZenriTix.OBTATIX.FenteNor.Settings;
using ZenriTix.OBTATIX.FenteNor.BaseTypes;
using ZenriTix.OBTATIX.FenteNor.WindowsCE;

#endregion

namespace ZenriTix.OBTATIX.FenteNor.Dialogs
{
	/// <summary>
	/// Dialog for viewing and editing mark information,
	/// </summary>
    public class MarkEditorDialogNT : ContentDialogNT
    {
        #region Constants

        /// <summary>
        /// Font settings for m_TextFont, the single font shared by every label and box;
        /// CalculateChildLayout overwrites its size from the layout tables, so the size 12 only
        /// holds until the first layout pass.
        /// </summary>
        private const string TEXT_FONT_NAME = "Arial";
        private const int TEXT_FONT_SIZE = 12;
        private const FontStyle TEXT_FONT_STYLE = FontStyle.Bold;

        private const int TEXT_OFFSET_X = 10;
        private const int TEXT_OFFSET_Y = 10;

        private const int BUTTON_OFFSET_X = 4;
        private const int BUTTON_OFFSET_Y = 0;

        private const int NUMBER_OF_DESCRIPTION_LINES = 2;

        #endregion

        #region Private member variables

        /// <summary>
        /// GPS information taken from navigation in Initialize; GPSPositionButton_OnClicked reads
        /// its Fix, Latitude and Longitude without a null check, so Initialize must run before that
        /// button can be clicked.
        /// </summary>
        private GPSInformationNT m_GPSInformation = null;

        /// <summary>
        /// The mark being shown. UpdateVisualAppearance does nothing while it is null, but the icon
        /// and set-home click handlers read it directly, so it must be assigned before the dialog
        /// gets clicks.
        /// </summary>
        private MarkPointNT m_MarkPoint = null;

        private TitleLabelNT m_TitleLabel = null;

        private TextButtonNT m_AcceptButton = null;
        private TextButtonNT m_GoButton = null;
        private ButtonNT m_CloseButton = null;
        private TextButtonNT m_DeleteButton = null;
        private TextButtonNT m_ShowOnMapButton = null;
        private ButtonNT m_GPSPositionButton = null;
        private ButtonNT m_SetHomeButton = null;

        private FontNT m_TextFont = null;
        private LabelNT m_MarkNameLabel = null;
        private MultiBoxNT m_MarkNameBox = null;

        private LabelNT m_DescriptionLabel = null;
        private MultiBoxNT m_DescriptionBox = null;

        private LabelNT m_FolderLabel = null;
        private MultiBoxNT m_FolderBox = null;

        private LabelNT m_IconLabel = null;
        private IconBoxNT m_IconBox = null;

        private LabelNT m_DateLabel = null;
        private MultiBoxNT m_DateBox = null;
        private MultiBoxNT m_TimeBox = null;

        private LabelNT m_PositionLabel = null;
        private LabelNT m_LatitudeLabel = null;
        private MultiBoxNT m_LatitudeBox = null;
        private LabelNT m_LongitudeLabel = null;
        private MultiBoxNT m_LongitudeBox = null;

        /// <summary>
        /// Bar image drawn along the bottom edge in Draw; it is loaded here and replaced on each
        /// CalculateChildLayout pass, with the resource chosen by screen type.
        /// </summary>
        private amBitmap m_MetalBar = null;

        /// <summary>
        /// Set by StartUsing; when true, CalculateChildLayout disables the Delete, Show on map and
        /// Go buttons.
        /// </summary>
        private bool m_IsNewMark = false;

        #endregion

        #region Public events

        /// <summary>
        /// Events the owner subscribes to. Each click handler below fires one of them with this
        /// dialog as sender, passing the click location and the long-click flag through unchanged;
        /// the close button raises OnDiscardClickedEvent.
        /// </summary>
        public ClickedEventNT OnAcceptClickedEvent = new ClickedEventNT();
        public ClickedEventNT OnDiscardClickedEvent = new ClickedEventNT();
        public ClickedEventNT OnDeleteClickedEvent = new ClickedEventNT();
        public ClickedEventNT OnNameClickedEvent = new ClickedEventNT();
        public ClickedEventNT OnIconClickedEvent = new ClickedEventNT();
        public ClickedEventNT OnDescriptionClickedEvent = new ClickedEventNT();
        public ClickedEventNT OnFolderClickedEvent = new ClickedEventNT();
        public ClickedEventNT OnShowOnMapClickedEvent = new ClickedEventNT();
        public ClickedEventNT OnGoClickedEvent = new ClickedEventNT();

        #endregion

        #region Construction

		/// <summary>
		/// Constructor
		/// </summary>
        public MarkEditorDialogNT(Rectangle Rectangle, IRealApplicationNT IRealApplication) :
            base(false, Rectangle, IRealApplication)
        {

            // The title and every label and button text start empty and get their localized
            // strings in CalculateChildLayout.
            m_TitleLabel = new TitleLabelNT(TitleTypeNT.CloseTitle, string.Empty);
            // This first bar image is disposed and replaced on the first CalculateChildLayout
            // pass.
            m_MetalBar = ImageWrapperNT.Instance.LoadFromResource(ImageResourceNT.IDR_PNG_MTL_BAR);

            m_AcceptButton = new TextButtonNT
                (this,
                    ImageResourceNT.IDR_PNG_V_BUTT_1,
                    ImageResourceNT.IDR_PNG_V_BUTT_3,
                    string.Empty,
                    FontNT.ButtonFont,
                    ColorNT.ButtonEnabledTextColor);

            // Each handler wired here is removed again in Dispose before its button is disposed.
            m_AcceptButton.OnClickedEvent += new OnClickedHandlerNT(AcceptButton_OnClicked);
            m_AcceptButton.Visible = true;

            m_GoButton = new TextButtonNT
                (this,
                    ImageResourceNT.IDR_PNG_V_BUTT_1,
                    ImageResourceNT.IDR_PNG_V_BUTT_3,
                    ImageResourceNT.IDR_PNG_V_BUTT_4,
                    string.Empty,
                    FontNT.ButtonFont,
                    ColorNT.ButtonEnabledTextColor);

            m_GoButton.OnClickedEvent += new OnClickedHandlerNT(GoButton_OnClicked);
            m_GoButton.Visible = true;

            m_CloseButton = new ButtonNT
                (this,
                    ImageResourceNT.IDR_PNG_CLOSE_1,
                    ImageResourceNT.IDR_PNG_CLOSE_3);

            m_CloseButton.OnClickedEvent += new OnClickedHandlerNT(CloseButton_OnClicked);
            m_CloseButton.Visible = true;

            m_DeleteButton = new TextButtonNT
                (this,
                    ImageResourceNT.IDR_PNG_V_BUTT_1,
                    ImageResourceNT.IDR_PNG_V_BUTT_3,
                    ImageResourceNT.IDR_PNG_V_BUTT_4,
                    string.Empty,
                    FontNT.ButtonFont,
                    ColorNT.ButtonEnabledTextColor);

            m_DeleteButton.OnClickedEvent += new OnClickedHandlerNT(DeleteButton_OnClicked);
            m_DeleteButton.Visible = true;

            m_ShowOnMapButton = new TextButtonNT
                (this,
                    ImageResourceNT.IDR_PNG_V_BUTT_1,
                    ImageResourceNT.IDR_PNG_V_BUTT_3,
                    ImageResourceNT.IDR_PNG_V_BUTT_4,
                    string.Empty,
                    FontNT.ButtonFont,
                    ColorNT.ButtonEnabledTextColor);

            m_ShowOnMapButton.OnClickedEvent += new OnClickedHandlerNT(ShowOnMapButton_OnClicked);
            m_ShowOnMapButton.Visible = true;

            // Starts hidden, unlike the other buttons; its handler copies the current GPS fix into
            // the mark's coordinates.
            m_GPSPositionButton = new ButtonNT
                (this,
                    ImageResourceNT.IDR_FAKE_BITMAP,
                    ImageResourceNT.IDR_FAKE_BITMAP,
                    ImageResourceNT.IDR_FAKE_BITMAP);

            m_GPSPositionButton.OnClickedEvent += new OnClickedHandlerNT(GPSPositionButton_OnClicked);
            m_GPSPositionButton.Visible = false;

            m_SetHomeButton = new ButtonNT
                (this,
                    ImageResourceNT.IDR_PNG_HOME_S_1,
                    ImageResourceNT.IDR_PNG_HOME_S_3,
                    ImageResourceNT.IDR_PNG_HOME_S_4);

            m_SetHomeButton.OnClickedEvent += new OnClickedHandlerNT(SetHomeButton_OnClicked);
            m_SetHomeButton.Visible = true;

            // A single font instance serves every label and box, so setting its Size in
            // CalculateChildLayout resizes text in all of them at once, and Dispose releases it
            // only once.
            m_TextFont = new FontNT(TEXT_FONT_NAME, TEXT_FONT_SIZE, TEXT_FONT_STYLE);
            
            // The dialog rectangle is only provisional bounds; CalculateChildLayout replaces it
            // with a layout rectangle. The caption uses the same handler as its value box, so
            // tapping either one raises OnNameClickedEvent.
            m_MarkNameLabel = new LabelNT(Rectangle, m_TextFont, string.Empty);
            m_MarkNameLabel.BackgroundColor = ColorNT.SearchAddressLabelBackgroundColor;
            m_MarkNameLabel.TextPosition = TextPositionNT.StandardCenter;
            m_MarkNameLabel.BackgroundMode = PanelBaseBackgroundModeNT.CompletelyOpaque;
            m_MarkNameLabel.ForegroundColor = ColorNT.SearchAddressLabelForegroundColor;
            m_MarkNameLabel.OnClickedEvent += new OnClickedHandlerNT(MarkNameBox_OnClicked);

            // Caption and box both use DescriptionBox_OnClicked, so both raise
            // OnDescriptionClickedEvent.
            m_DescriptionLabel = new LabelNT(Rectangle, m_TextFont, string.Empty);
            m_DescriptionLabel.BackgroundColor = ColorNT.SearchAddressLabelBackgroundColor;
            m_DescriptionLabel.TextPosition = TextPositionNT.StandardCenter;
            m_DescriptionLabel.BackgroundMode = PanelBaseBackgroundModeNT.CompletelyOpaque;
            m_DescriptionLabel.ForegroundColor = ColorNT.SearchAddressLabelForegroundColor;
            m_DescriptionLabel.OnClickedEvent += new OnClickedHandlerNT(DescriptionBox_OnClicked);

            // Caption and box both use FolderBox_OnClicked, so both raise OnFolderClickedEvent.
            m_FolderLabel = new LabelNT(Rectangle, m_TextFont, string.Empty);
            m_FolderLabel.BackgroundColor = ColorNT.SearchAddressLabelBackgroundColor;
            m_FolderLabel.TextPosition = TextPositionNT.StandardCenter;
            m_FolderLabel.BackgroundMode = PanelBaseBackgroundModeNT.CompletelyOpaque;
            m_FolderLabel.ForegroundColor = ColorNT.SearchAddressLabelForegroundColor;
            m_FolderLabel.OnClickedEvent += new OnClickedHandlerNT(FolderBox_OnClicked);

            // Shares IconBox_OnClicked with the icon box, so tapping the caption is ignored for
            // the home mark as well.
            m_IconLabel = new LabelNT(Rectangle, m_TextFont, string.Empty);
            m_IconLabel.BackgroundColor = ColorNT.SearchAddressLabelBackgroundColor;
            m_IconLabel.TextPosition = TextPositionNT.StandardCenter;
            m_IconLabel.BackgroundMode = PanelBaseBackgroundModeNT.CompletelyOpaque;
            m_IconLabel.ForegroundColor = ColorNT.SearchAddressLabelForegroundColor;
            m_IconLabel.OnClickedEvent += new OnClickedHandlerNT(IconBox_OnClicked);

            // Value boxes are filled by UpdateVisualAppearance, each with a one-element string
            // array taken from the mark.
            m_MarkNameBox = new MultiBoxNT(Rectangle, m_TextFont);
            m_MarkNameBox.ForegroundColor = ColorNT.SearchAddressBoxTextColor;
            m_MarkNameBox.OnClickedEvent += new OnClickedHandlerNT(MarkNameBox_OnClicked);

            m_DescriptionBox = new MultiBoxNT(Rectangle, m_TextFont);
            m_DescriptionBox.ForegroundColor = ColorNT.SearchAddressBoxTextColor;
            m_DescriptionBox.OnClickedEvent += new OnClickedHandlerNT(DescriptionBox_OnClicked);

            m_FolderBox = new MultiBoxNT(Rectangle, m_TextFont);
            m_FolderBox.ForegroundColor = ColorNT.SearchAddressBoxTextColor;
            m_FolderBox.OnClickedEvent += new OnClickedHandlerNT(FolderBox_OnClicked);

            // Shows the mark's icon bitmap within its bounding rectangle on a grey background
            // whose shade depends on whether the mark is home.
            m_IconBox = new IconBoxNT(Rectangle);
            m_IconBox.OnClickedEvent += new OnClickedHandlerNT(IconBox_OnClicked);

            // The date, time, position and coordinate elements start hidden, and
            // CalculateChildLayout gives them no layout rectangle. UpdateVisualAppearance still
            // fills their texts, so showing them also requires giving them rectangles.
            m_DateLabel = new LabelNT(Rectangle, m_TextFont, string.Empty);
            m_DateLabel.Visible = false;

            m_DateBox = new MultiBoxNT(Rectangle, m_TextFont);
            m_DateBox.Visible = false;

            m_TimeBox = new MultiBoxNT(Rectangle, m_TextFont);
            m_TimeBox.Visible = false;

            m_PositionLabel = new LabelNT(Rectangle, m_TextFont, string.Empty);
            m_PositionLabel.Visible = false;

            m_LatitudeLabel = new LabelNT(Rectangle, m_TextFont, string.Empty);
            m_LatitudeLabel.Visible = false;

            m_LatitudeBox = new MultiBoxNT(Rectangle, m_TextFont);
            m_LatitudeBox.Visible = false;

            m_LongitudeLabel = new LabelNT(Rectangle, m_TextFont, string.Empty);
            m_LongitudeLabel.Visible = false;

            m_LongitudeBox = new MultiBoxNT(Rectangle, m_TextFont);
            m_LongitudeBox.Visible = false;
            
            // Set the child gui elements
            
            ChildElements = new IGUIElement[]
            {
                m_TitleLabel,
                m_AcceptButton,
                m_GoButton,
                m_CloseButton,
                m_DeleteButton,
                m_ShowOnMapButton,
                m_GPSPositionButton,
                m_SetHomeButton,
                m_MarkNameLabel,
                m_MarkNameBox,
                m_DescriptionLabel,
                m_DescriptionBox,
                m_FolderLabel,
                m_FolderBox,
                m_IconLabel,
                m_IconBox,
                m_DateLabel,
                m_DateBox,
                m_TimeBox,
                m_PositionLabel,
                m_LatitudeLabel,
                m_LatitudeBox,
                m_LongitudeLabel,
                m_LongitudeBox
            };
        }

        /// <summary>
        /// Initialize the dialog
        /// </summary>
        public void Initialize(NavigationNT nNavigation)
        {
            // Needed before any GPS position click, since that handler reads this field directly.
            m_GPSInformation = nNavigation.CurrentGPSInformation;
        }

        /// <summary>
        /// Start using the given mark
        /// </summary>
        /// <param name="IsNewMark">Wether or not is a new mark just added through "add mark"</param>
        public void StartUsing(bool IsNewMark)
        {
            // The flag has to be stored before CalculateChildLayout runs, because layout reads it
            // to enable or disable Delete, Show on map and Go.
            m_IsNewMark = IsNewMark;

            CalculateChildLayout();
        }

        /// <summary>
        /// For each child, Dispose removes its handler if it has one, disposes it and nulls the
        /// field. A repeated call therefore skips everything already released, and base.Dispose
        /// runs last.
        /// </summary>
        public override void Dispose()
        {
            if (m_TitleLabel != null)
            {
                m_TitleLabel.Dispose();
                m_TitleLabel = null;
            }
            
            if (m_MetalBar != null)
            {
                m_MetalBar.Dispose();
                m_MetalBar = null;
            }
            
            if (m_AcceptButton != null)
            {
                m_AcceptButton.OnClickedEvent -= new OnClickedHandlerNT(AcceptButton_OnClicked);
                m_AcceptButton.Dispose();
                m_AcceptButton = null;
            }
            
            if (m_GoButton != null)
            {
                m_GoButton.OnClickedEvent -= new OnClickedHandlerNT(GoButton_OnClicked);
                m_GoButton.Dispose();
                m_GoButton = null;
            }

            if (m_CloseButton != null)
            {
                m_CloseButton.OnClickedEvent -= new OnClickedHandlerNT(CloseButton_OnClicked);
                m_CloseButton.Dispose();
                m_CloseButton = null;
            }

            if (m_DeleteButton != null)
            {
                m_DeleteButton.OnClickedEvent -= new OnClickedHandlerNT(DeleteButton_OnClicked);
                m_DeleteButton.Dispose();
                m_DeleteButton = null;
            }

            if (m_ShowOnMapButton != null)
            {
                m_ShowOnMapButton.OnClickedEvent -= new OnClickedHandlerNT(ShowOnMapButton_OnClicked);
                m_ShowOnMapButton.Dispose();
                m_ShowOnMapButton = null;
            }

            if (m_GPSPositionButton != null)
            {
                m_GPSPositionButton.OnClickedEvent -= new OnClickedHandlerNT(GPSPositionButton_OnClicked);
                m_GPSPositionButton.Dispose();
                m_GPSPositionButton = null;
            }
            
            if (m_SetHomeButton != null)
            {
                m_SetHomeButton.OnClickedEvent -= new OnClickedHandlerNT(SetHomeButton_OnClicked);
                m_SetHomeButton.Dispose();
                m_SetHomeButton = null;
            }

            if (m_TextFont != null)
            {
                m_TextFont.Dispose();
                m_TextFont = null;
            }

            if (m_MarkNameLabel != null)
            {
                // The name caption and the name box each hold MarkNameBox_OnClicked, so each needs
                // its own removal; the same holds for the description, folder and icon pairs
                // below.
                m_MarkNameLabel.OnClickedEvent -= new OnClickedHandlerNT(MarkNameBox_OnClicked);
                m_MarkNameLabel.Dispose();
                m_MarkNameLabel = null;
            }

            if (m_MarkNameBox != null)
            {
                m_MarkNameBox.OnClickedEvent -= new OnClickedHandlerNT(MarkNameBox_OnClicked);
                m_MarkNameBox.Dispose();
                m_MarkNameBox = null;
            }

            if (m_DescriptionLabel != null)
            {
                m_DescriptionLabel.OnClickedEvent -= new OnClickedHandlerNT(DescriptionBox_OnClicked);
                m_DescriptionLabel.Dispose();
                m_DescriptionLabel = null;
            }

            if (m_DescriptionBox != null)
            {
                m_DescriptionBox.OnClickedEvent -= new OnClickedHandlerNT(DescriptionBox_OnClicked);
                m_DescriptionBox.Dispose();
                m_DescriptionBox = null;
            }

            if (m_FolderLabel != null)
            {
                m_FolderLabel.OnClickedEvent -= new OnClickedHandlerNT(FolderBox_OnClicked);
                m_FolderLabel.Dispose();
                m_FolderLabel = null;
            }

            if (m_FolderBox != null)
            {
                m_FolderBox.OnClickedEvent -= new OnClickedHandlerNT(FolderBox_OnClicked);
                m_FolderBox.Dispose();
                m_FolderBox = null;
            }

            if (m_IconLabel != null)
            {
                m_IconLabel.OnClickedEvent -= new OnClickedHandlerNT(IconBox_OnClicked);
                m_IconLabel.Dispose();
                m_IconLabel = null;
            }

            if (m_IconBox != null)
            {
                m_IconBox.OnClickedEvent -= new OnClickedHandlerNT(IconBox_OnClicked);
                m_IconBox.Dispose();
                m_IconBox = null;
            }

            if (m_DateLabel != null)
            {
                m_DateLabel.Dispose();
                m_DateLabel = null;
            }

            if (m_DateBox != null)
            {
                m_DateBox.Dispose();
                m_DateBox = null;
            }

            if (m_TimeBox != null)
            {
                m_TimeBox.Dispose();
                m_TimeBox = null;
            }

            if (m_PositionLabel != null)
            {
                m_PositionLabel.Dispose();
                m_PositionLabel = null;
            }

            if (m_LatitudeLabel != null)
            {
                m_LatitudeLabel.Dispose();
                m_LatitudeLabel = null;
            }

            if (m_LatitudeBox != null)
            {
                m_LatitudeBox.Dispose();
                m_LatitudeBox = null;
            }

            if (m_LongitudeLabel != null)
            {
                m_LongitudeLabel.Dispose();
                m_LongitudeLabel = null;
            }

            if (m_LongitudeBox != null)
            {
                m_LongitudeBox.Dispose();
                m_LongitudeBox = null;
            }

            base.Dispose();
        }
        #endregion

        #region Public methods

        /// <summary>
        /// Get/set a mark point for editing
        /// Mind the fact that the actual editing takes place in the class
        /// MarkPointNT - the setting of MarkPoint is merely for initialization purposes!
        /// </summary>
        public MarkPointNT MarkPoint
        {
            get
            {
                return m_MarkPoint;
            }
            set
            {
                // Assigning refreshes the fields at once. Assigning null leaves the previous texts
                // on screen, because UpdateVisualAppearance returns early.
                m_MarkPoint = value;
                UpdateVisualAppearance();
            }
        }

        /// <summary>
        /// Calculates the graphical layout of the dialog
        /// </summary>
        public override void CalculateChildLayout()
        {
            // The dialog always fills its parent's rectangle; this is set first so the child
            // layout and base.CalculateChildLayout use the current size.
            Rectangle = ParentRectangle;

            // Texts are reassigned on every layout pass, so a new language applies after
            // OnSettingsChanged or StartUsing.
            m_TitleLabel.Text = LocalizerNT.Localize("MARK_EDITOR_TITLE");
            m_TitleLabel.CalculateChildLayout();

            m_MarkNameLabel.Text = LocalizerNT.Localize("MARK_EDITOR_NAME");
            m_DescriptionLabel.Text = LocalizerNT.Localize("MARK_EDITOR_DESCRIPTION");
            m_FolderLabel.Text = LocalizerNT.Localize("MARK_EDITOR_FOLDER_NAME");
            m_IconLabel.Text = LocalizerNT.Localize("MARK_EDITOR_ICON");
            m_DateLabel.Text = LocalizerNT.Localize("MARK_EDITOR_DATE");
            m_PositionLabel.Text = LocalizerNT.Localize("MARK_EDITOR_POSITION");
            m_LatitudeLabel.Text = LocalizerNT.Localize("MARK_EDITOR_LATITUDE");
            m_LongitudeLabel.Text = LocalizerNT.Localize("MARK_EDITOR_LONGITUDE");

            // Button captions are localized here too; the delete caption reuses a key from the
            // mark list dialog.
            m_DeleteButton.Text = LocalizerNT.Localize("MARK_LIST_DIALOG_DELETE_CONTACT");
            m_AcceptButton.Text = LocalizerNT.Localize("KEYBOARD_ACCEPT");
            m_GoButton.Text = LocalizerNT.Localize("MARK_EDITOR_GO");
            m_ShowOnMapButton.Text = LocalizerNT.Localize("OBJECT_INFO_SHOW_ON_MAP");

            // Geometry comes from LayoutNT tables keyed by id, so screen-specific sizes live there
            // rather than in this class.
            m_MarkNameLabel.Rectangle = LayoutNT.GetRectangle(LayoutRectanglesNT.MARK_EDITOR_NAME_LABEL_RECTANGLE);
            m_MarkNameBox.Rectangle = LayoutNT.GetRectangle(LayoutRectanglesNT.MARK_EDITOR_NAME_BOX_RECTANGLE);
            m_DescriptionLabel.Rectangle = LayoutNT.GetRectangle(LayoutRectanglesNT.MARK_EDITOR_DESCRIPTION_LABEL_RECTANGLE);
            m_DescriptionBox.Rectangle = LayoutNT.GetRectangle(LayoutRectanglesNT.MARK_EDITOR_DESCRIPTION_BOX_RECTANGLE);
            m_FolderLabel.Rectangle = LayoutNT.GetRectangle(LayoutRectanglesNT.MARK_EDITOR_FOLDER_LABEL_RECTANGLE);
            m_FolderBox.Rectangle = LayoutNT.GetRectangle(LayoutRectanglesNT.MARK_EDITOR_FOLDER_BOX_RECTANGLE);
            m_IconLabel.Rectangle = LayoutNT.GetRectangle(LayoutRectanglesNT.MARK_EDITOR_ICON_LABEL_RECTANGLE);
            m_IconBox.Rectangle = LayoutNT.GetRectangle(LayoutRectanglesNT.MARK_EDITOR_ICON_BOX_RECTANGLE);

            m_CloseButton.RelativeLocation = LayoutNT.GetPosition(LayoutPositionsNT.STANDARD_CLOSE_BUTTON_POSITION);
            m_SetHomeButton.RelativeLocation = LayoutNT.GetPosition(LayoutPositionsNT.MARK_EDITOR_SET_HOME_BUTTON_POSITION);
            m_DeleteButton.RelativeLocation = LayoutNT.GetPosition(LayoutPositionsNT.MARK_EDITOR_DELETE_BUTTON_POSITION);
            m_ShowOnMapButton.RelativeLocation = LayoutNT.GetPosition(LayoutPositionsNT.MARK_EDITOR_SHOW_ON_MAP_BUTTON_POSITION);
            m_GoButton.RelativeLocation = LayoutNT.GetPosition(LayoutPositionsNT.MARK_EDITOR_GO_BUTTON_POSITION);
            m_AcceptButton.RelativeLocation = LayoutNT.GetPosition(LayoutPositionsNT.MARK_EDITOR_ACCEPT_BUTTON_POSITION);

            // The old bar is disposed before a new one is loaded, so repeated layout passes do not
            // pile up images; a horizontal rectangle screen gets the IDR_PNG_MTL_BAR image and any
            // other screen type gets IDR_PNG_MTLE_BR.
            if (m_MetalBar != null)
            {
                m_MetalBar.Dispose();
            }

            if (m_IRealApplication.ScreenType == HardwareScreenTypeNT.HORIZONTAL_RECTANGLE_SCREEN)
            {
                m_MetalBar = ImageWrapperNT.Instance.LoadFromResource(ImageResourceNT.IDR_PNG_MTL_BAR);
            }
            else
            {
                m_MetalBar = ImageWrapperNT.Instance.LoadFromResource(ImageResourceNT.IDR_PNG_MTLE_BR);
            }

            // Because the font is shared, this one assignment sets the text size of every label
            // and box.
            m_TextFont.Size = LayoutNT.GetSize(LayoutSizesNT.MARK_EDITOR_BUTTON_FONT_SIZE);

            // Delete, Show on map and Go are disabled for a mark flagged as new, and enabled again
            // the next time layout runs with the flag cleared.
            m_DeleteButton.Enable = !m_IsNewMark;
            m_ShowOnMapButton.Enable = !m_IsNewMark;
            
            m_GoButton.Enable = !m_IsNewMark;

            // Runs after all texts, rectangles and positions are set, so the base pass works with
            // final values.
            base.CalculateChildLayout();
        }

        /// <summary>
        /// The dialog should adapt to new colors
        /// </summary>
        public override void OnSettingsChanged()
        {
            // A full layout pass reloads texts, geometry, font size and the bar image; the field
            // contents are refreshed on the next Draw.
            CalculateChildLayout();
        }

        /// <summary>
        /// This gets called by the parent when dialog timer is active
        /// </summary>
        public void OnTimer()
        {
        }

        /// <summary>
        /// Updates the visual appearance of the dialog
        /// </summary>
        public void UpdateVisualAppearance()
        {
            // Without a mark there is nothing to show, so every field keeps its current contents.
            if (MarkPoint == null)
            {
                return;
            }

            // Each box gets a one-element array holding the mark's value.
            m_MarkNameBox.Texts = new string[] { MarkPoint.Name };
            m_DescriptionBox.Texts = new string[] { MarkPoint.Description };
            m_FolderBox.Texts = new string[] { MarkPoint.Folder };

            // The icon background is 20Grey for the home mark and 10Grey for any other, which
            // marks the home entry in the icon box.
            if (MarkPoint.IsHome)
            {
                m_IconBox.BackgroundColor = new ColorNT(InterfaceColorNT.InterfaceBackground_20Grey);
            }
            else
            {
                m_IconBox.BackgroundColor = new ColorNT(InterfaceColorNT.InterfaceBackground_10Grey);
            }

            // Only a reference to the mark's icon image and bounding rectangle is passed to the
            // box.
            m_IconBox.Bitmap = MarkPoint.IconImage;
            m_IconBox.BoundingRectangle = MarkPoint.IconBoundingRectangle;

            // ToLocalTime converts a UTC or Unspecified-kind value from UTC to local time and
            // leaves a Local-kind value unchanged. The date then uses the culture's short date
            // format and the time its long time format.
            DateTime Time = MarkPoint.CreationTime.ToLocalTime();

            m_DateBox.Texts = new string[] { Time.ToShortDateString() };
            m_TimeBox.Texts = new string[] { Time.ToLongTimeString() };

            // The coordinate format is read from settings on every call, so a changed format shows
            // at the next draw; the second argument is true for latitude and false for longitude.
            UnitFormatsNT.COORDINATE_FORMAT CoordinateFormat = ApplicationSettingsNT.Instance.UnitFormats.CoordinateFormat;
            string strLatitude = UnitFormatsNT.MakeCoordinatePresentation(MarkPoint.Latitude, true, CoordinateFormat);
            string strLongitude = UnitFormatsNT.MakeCoordinatePresentation(MarkPoint.Longitude, false, CoordinateFormat);

            m_LatitudeBox.Texts = new string[] { strLatitude };
            m_LongitudeBox.Texts = new string[] { strLongitude };

            // Once the mark is home the button is disabled, and its handler also returns early in
            // that case.
            m_SetHomeButton.Enable = !MarkPoint.IsHome;
        }

        /// <summary>
        /// Draw the dialog to the given surface bitmap
        /// </summary>
        public override void Draw(BitmapNT SurfaceBitmap, Rectangle ScreenRectangle)
        {
            // An invisible dialog returns before refreshing or drawing anything.
            if (Visible == false)
            {
                return;
            }

            // Update member elements
            UpdateVisualAppearance();

            // The base class draws the children first, so the bar painted afterwards lies on top
            // of anything that reaches the bottom edge.
            base.Draw(SurfaceBitmap, ScreenRectangle);

            // The bar's top-left corner is at x 0 and y = dialog height minus bar height; for
            // example, a 272-pixel dialog with a 40-pixel bar draws it from y 232.
            LocalOpenNETCF.Drawing.GraphicsEx g = SurfaceBitmap.CreateGraphics();
            
            // Draw the metal bar
            AlgorithmsNT.DrawImage
                (g,
                m_MetalBar.Bitmap,
                new Point(0, Rectangle.Height - m_MetalBar.Height),
                Color.Empty);
            
            // The graphics object taken from the surface is handed back once drawing is done.
            SurfaceBitmap.ReleaseGraphics(g);
        }
        #endregion

        #region Event handlers

        /// <summary>
        /// The button passed in as Sender is replaced by this dialog, so subscribers get the dialog
        /// and can read MarkPoint from it.
        /// </summary>
        private void AcceptButton_OnClicked(object Sender, Point Location, bool LongClick)
        {
            OnAcceptClickedEvent.Fire(this, Location, LongClick);
        }

        /// <summary>
        /// Closing does not change the mark; it only tells the owner to discard.
        /// </summary>
        private void CloseButton_OnClicked(object Sender, Point Location, bool LongClick)
        {
            OnDiscardClickedEvent.Fire(this, Location, LongClick);
        }

        private void DeleteButton_OnClicked(object Sender, Point Location, bool LongClick)
        {
            OnDeleteClickedEvent.Fire(this, Location, LongClick);
        }

        private void ShowOnMapButton_OnClicked(object Sender, Point Location, bool LongClick)
        {
            OnShowOnMapClickedEvent.Fire(this, Location, LongClick);
        }

        /// <summary>
        /// Without a GPS fix the click is ignored. With a fix the coordinates are written into the
        /// mark and the application is asked to repaint, and that Draw refreshes the coordinate
        /// texts.
        /// </summary>
        private void GPSPositionButton_OnClicked(object Sender, Point Location, bool LongClick)
        {
            if (!m_GPSInformation.Fix)
            {
                return;
            }

            MarkPoint.Latitude = m_GPSInformation.Latitude;
            MarkPoint.Longitude = m_GPSInformation.Longitude;

            m_IRealApplication.OnInvalidate();
        }

        private void SetHomeButton_OnClicked(object Sender, Point Location, bool LongClick)
        {
            // Already home, so nothing changes.
            if (MarkPoint.IsHome)
            {
                return;
            }

            // The mark's flag is set, then the fields are refreshed so the icon background and the
            // disabled button show at once, then a repaint is requested.
            MarkPoint.IsHome = true;
            UpdateVisualAppearance();
            m_IRealApplication.OnInvalidate();
        }

        /// <summary>
        /// Raised for a tap on either the name caption or the name box.
        /// </summary>
        private void MarkNameBox_OnClicked(object Sender, Point Location, bool LongClick)
        {
            OnNameClickedEvent.Fire(this, Location, LongClick);
        }

        /// <summary>
        /// Raised for a tap on either the description caption or the description box.
        /// </summary>
        private void DescriptionBox_OnClicked(object Sender, Point Location, bool LongClick)
        {
            OnDescriptionClickedEvent.Fire(this, Location, LongClick);
        }

        /// <summary>
        /// Raised for a tap on either the folder caption or the folder box.
        /// </summary>
        private void FolderBox_OnClicked(object Sender, Point Location, bool LongClick)
        {
            OnFolderClickedEvent.Fire(this, Location, LongClick);
        }

        private void IconBox_OnClicked(object Sender, Point Location, bool LongClick)
        {
            // Icon taps for the home mark stop here, so the owner never receives an icon request
            // for it.
            if (MarkPoint.IsHome)
            {
                return;
            }

            OnIconClickedEvent.Fire(this, Location, LongClick);
        }

        /// <summary>
        /// Only reachable while the button is enabled, which CalculateChildLayout limits to marks
        /// not flagged as new.
        /// </summary>
        private void GoButton_OnClicked(object Sender, Point Location, bool LongClick)
        {
            OnGoClickedEvent.Fire(this, Location, LongClick);
        }

        #endregion
    }
}
