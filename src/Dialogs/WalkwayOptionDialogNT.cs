/*
 * Shows a full-screen dialog that takes a map address, asks the routing object for the nearest
 * road, and shows that road's street-and-building text with localized warning and prompt texts. It
 * offers two text buttons and a close button, and re-raises their clicks as the dialog's own
 * events. Initialize must supply the routing object before StartUsing or the SourceMapAddress
 * setter runs, because the setter calls it straight away. CalculateChildLayout fills in every text
 * and then places the children in one column on vertical or square screens and in two columns on
 * any other screen. Draw, DrawPressed and MouseClick pass each call on to the children in a fixed
 * order.
 */
using System;
using System.Drawing;

using ZenriTix.OBTATIX.FenteNor.Navigation;
using ZenriTix.OBTATIX.FenteNor.MapLibrary;
using ZenriTix.OBTATIX.FenteNor.BaseTypes;
using ZenriTix.OBTATIX.FenteNor.WindowsCE;
using ZenriTix.OBTATIX.FenteNor.Localization;

namespace ZenriTix.OBTATIX.FenteNor.Dialogs
{
  public class WalkwayOptionDialogNT : ContentDialogNT
  {
    /// <summary>
    /// Line counts passed to CalculateMinimalHeight; only the vertical or square layout uses them,
    /// while the two-column layout splits the free height instead.
    /// </summary>
    private const int NUMBER_OF_LINES_IN_WARNING_TEXT_BOX = 3;
    private const int NUMBER_OF_LINES_IN_ROAD_TEXT_BOX = 2;
    private const int NUMBER_OF_LINES_IN_DISABLE_SETTING_BOX = 3;
    private const int NUMBER_OF_LINES_IN_NAVIGATE_TO_CLOSEST_BOX = 3;

    /// <summary>
    /// Public events fired from the button handlers with the dialog as sender, so listeners see the
    /// dialog and not the inner button.
    /// </summary>
    public ClickedEventNT OnDisableSettingClickedEvent = new ClickedEventNT();
    public ClickedEventNT OnNavigateToClosestClickedEvent = new ClickedEventNT();

    /// <summary>
    /// Layout spacings, 0 until CalculateChildLayout reads them from LayoutNT on each layout pass.
    /// </summary>
    private int OFFSET_X = 0;
    private int OFFSET_Y = 0;
    private int OFFSET_Y_BETWEEN_ITEMS = 0;
    private int OFFSET_BETWEEN_LINES_IN_MULTIBOXES = 0;

    /// <summary>
    /// Null until Initialize runs; setting SourceMapAddress before then dereferences it.
    /// </summary>
    private RoutingNT m_Routing = null;
    /// <summary>
    /// Both addresses start as empty objects, so the getters return a non-null value even before
    /// any lookup has run.
    /// </summary>
    private MapAddressNT m_SourceMapAddress = new MapAddressNT();
    private MapAddressNT m_ClosestMapAddress = new MapAddressNT();

    private TitleLabelNT m_TitleLabel = null;
    private MultiLineNT m_WarningMultiLine = null;
    private LabelNT m_ClosestRoadLabel = null;
    private MultiBoxNT m_ClosestRoadMultiBox = null;
    private LabelNT m_PromptLabel = null;
    private MultiLineNT m_DisableSettingMultiLine = null;
    private MultiLineNT m_NavigateToClosestMultiLine = null;
    
    private ButtonNT m_CloseButton = null;
    private TextButtonNT m_DisableSettingButton = null;
    private TextButtonNT m_NavigateToClosestButton = null;

    /// <summary>
    /// Every child is built with the dialog rectangle only as a placeholder and with empty text;
    /// CalculateChildLayout sets the real texts and rectangles. The buttons get this dialog as
    /// parent, and their click handlers are hooked here and unhooked in Dispose.
    /// </summary>
    public WalkwayOptionDialogNT(Rectangle Rectangle, IRealApplicationNT IRealApplication)
      : base(false, Rectangle, IRealApplication)
    {
      // INITIALIZE COMPONENTS.
      m_TitleLabel = new TitleLabelNT(TitleTypeNT.CloseTitle, string.Empty);

      m_WarningMultiLine = new MultiLineNT(Rectangle, FontNT.WalkwayFont);
      m_WarningMultiLine.TextOffsetBetweenLines = OFFSET_BETWEEN_LINES_IN_MULTIBOXES;
      m_WarningMultiLine.ForegroundColor = ColorNT.MarkedTextColor;

      m_ClosestRoadLabel = new LabelNT(Rectangle, FontNT.WalkwayFont, string.Empty);
      m_ClosestRoadMultiBox = new MultiBoxNT(Rectangle, FontNT.WalkwayFont);
      m_PromptLabel = new LabelNT(Rectangle, FontNT.WalkwayFont, string.Empty);

      m_DisableSettingMultiLine = new MultiLineNT(Rectangle, FontNT.WalkwayFont);
      m_DisableSettingMultiLine.TextOffsetBetweenLines = OFFSET_BETWEEN_LINES_IN_MULTIBOXES;

      m_NavigateToClosestMultiLine = new MultiLineNT(Rectangle, FontNT.WalkwayFont);
      m_NavigateToClosestMultiLine.TextOffsetBetweenLines = OFFSET_BETWEEN_LINES_IN_MULTIBOXES;

      m_CloseButton = new ButtonNT(this, ImageResourceNT.IDR_PNG_CLOSE_1, ImageResourceNT.IDR_PNG_CLOSE_3);
      m_CloseButton.OnClickedEvent += new OnClickedHandlerNT(CloseButton_OnClicked);
      m_CloseButton.Visible = true;

      m_DisableSettingButton = new TextButtonNT(this, ImageResourceNT.IDR_PNG_BUTT_1,
        ImageResourceNT.IDR_PNG_BUTT_3, string.Empty, FontNT.ButtonFont, ColorNT.ButtonEnabledTextColor);
      m_DisableSettingButton.OnClickedEvent += new OnClickedHandlerNT(DisableSettingButton_OnClicked);
      m_DisableSettingButton.Visible = true;

      m_NavigateToClosestButton = new TextButtonNT(this, ImageResourceNT.IDR_PNG_BUTT_G_1,
        ImageResourceNT.IDR_PNG_BUTT_3, string.Empty, FontNT.ButtonFont, ColorNT.ButtonEnabledTextColor);
      m_NavigateToClosestButton.OnClickedEvent += new OnClickedHandlerNT(NavigateToClosestButton_OnClicked);
      m_NavigateToClosestButton.Visible = true;
    }

    /// <summary>
    /// Must run before StartUsing or the SourceMapAddress setter, which both need m_Routing.
    /// </summary>
    public void Initialize(NavigationNT nNavigation)
    {
      // INITIALIZE.
      m_Routing = nNavigation.Routing;
    }

    /// <summary>
    /// Each child is disposed once and set to null, so a second Dispose skips it. Handlers are
    /// removed before the buttons are disposed. Removal with a new delegate works because C#
    /// delegates compare equal by target and method.
    /// </summary>
    public override void Dispose()
    {
      // RELEASE COMPONENTS.
      if (m_TitleLabel != null)
      {
        m_TitleLabel.Dispose();
        m_TitleLabel = null;
      }

      if (m_WarningMultiLine != null)
      {
        m_WarningMultiLine.Dispose();
        m_WarningMultiLine = null;
      }

      if (m_ClosestRoadLabel != null)
      {
        m_ClosestRoadLabel.Dispose();
        m_ClosestRoadLabel = null;
      }

      if (m_ClosestRoadMultiBox != null)
      {
        m_ClosestRoadMultiBox.Dispose();
        m_ClosestRoadMultiBox = null;
      }

      if (m_PromptLabel != null)
      {
        m_PromptLabel.Dispose();
        m_PromptLabel = null;
      }

      if (m_DisableSettingMultiLine != null)
      {
        m_DisableSettingMultiLine.Dispose();
        m_DisableSettingMultiLine = null;
      }

      if (m_NavigateToClosestMultiLine != null)
      {
        m_NavigateToClosestMultiLine.Dispose();
        m_NavigateToClosestMultiLine = null;
      }

      if (m_CloseButton != null)
      {
        m_CloseButton.OnClickedEvent -= new OnClickedHandlerNT(CloseButton_OnClicked);
        m_CloseButton.Dispose();
        m_CloseButton = null;
      }

      if (m_DisableSettingButton != null)
      {
        m_DisableSettingButton.OnClickedEvent -= new OnClickedHandlerNT(DisableSettingButton_OnClicked);
        m_DisableSettingButton.Dispose();
        m_DisableSettingButton = null;
      }

      if (m_NavigateToClosestButton != null)
      {
        m_NavigateToClosestButton.OnClickedEvent -= new OnClickedHandlerNT(NavigateToClosestButton_OnClicked);
        m_NavigateToClosestButton.Dispose();
        m_NavigateToClosestButton = null;
      }
      base.Dispose();
    }

    public MapAddressNT SourceMapAddress
    {
      get
      {
        return m_SourceMapAddress;
      }
      set
      {
        m_SourceMapAddress = value;

        // If no road is found, the new source address is still stored, but the closest address and
        // the road box keep their earlier values, or the empty initial ones.
        MapAddressNT ClosestMapAddress = m_Routing.FindNearestRoad(m_SourceMapAddress, 0, 0, 1.0, true);
        if (ClosestMapAddress == null)
        {
          return;
        }
        m_ClosestMapAddress = ClosestMapAddress;
        // Writes the source's city name onto the object the routing call returned, so
        // ClosestMapAddress carries the source city.
        m_ClosestMapAddress.CityName = m_SourceMapAddress.CityName;

        m_ClosestRoadMultiBox.Texts = new string[1] { ClosestMapAddress.DescriptionStreetAndBuilding };
      }
    }

    /// <summary>
    /// Read-only; gives the result of the last successful lookup, or the empty initial address if
    /// none has succeeded.
    /// </summary>
    public MapAddressNT ClosestMapAddress
    {
      get
      {
        return m_ClosestMapAddress;
      }
    }

    /// <summary>
    /// Only runs the SourceMapAddress setter, which triggers the nearest-road lookup.
    /// </summary>
    public void StartUsing(MapAddressNT MapAddress)
    {
      // INITIALIZE.
      SourceMapAddress = MapAddress;
    }

    /// <summary>
    /// Texts are set again on every call, before any sizes are measured, because the minimal
    /// heights and label TextSize depend on the current text. Calling it again after a settings
    /// change therefore refreshes both the wording and the positions.
    /// </summary>
    public override void CalculateChildLayout()
    {
      Rectangle = ParentRectangle;

      m_TitleLabel.Text = LocalizerNT.Localize("WALKWAY_OPTION_DIALOG_TITLE");
      m_TitleLabel.CalculateChildLayout();

      m_WarningMultiLine.Texts = new string[1] { LocalizerNT.Localize("WALKWAY_OPTION_DIALOG_WARNING") };
      m_ClosestRoadLabel.Text = LocalizerNT.Localize("WALKWAY_OPTION_DIALOG_CLOSEST_ROAD");
      m_PromptLabel.Text = LocalizerNT.Localize("WALKWAY_OPTION_DIALOG_PROMPT");
      m_DisableSettingMultiLine.Texts = new string[1] { LocalizerNT.Localize("WALKWAY_OPTION_DIALOG_DISABLE_SETTINGS") };
      m_NavigateToClosestMultiLine.Texts = new string[1] { LocalizerNT.Localize("WALKWAY_OPTION_DIALOG_NAVIGATE_TO_CLOSEST") };

      // Both option buttons use the same localized caption.
      m_DisableSettingButton.Text = LocalizerNT.Localize("MARK_EDITOR_GO");
      m_NavigateToClosestButton.Text = LocalizerNT.Localize("MARK_EDITOR_GO");
      
      // Close button.
      m_CloseButton.RelativeLocation = LayoutNT.GetPosition(LayoutPositionsNT.STANDARD_CLOSE_BUTTON_POSITION);

      OFFSET_X = LayoutNT.GetSize(LayoutSizesNT.WALKWAY_OPTION_X_OFFSET_SIZE);
      OFFSET_Y = LayoutNT.GetSize(LayoutSizesNT.WALKWAY_OPTION_Y_OFFSET_SIZE);
      OFFSET_Y_BETWEEN_ITEMS = LayoutNT.GetSize(LayoutSizesNT.WALKWAY_OPTION_Y_OFFSET_BETWEEN_ITEMS_SIZE);
      OFFSET_BETWEEN_LINES_IN_MULTIBOXES = LayoutNT.GetSize(LayoutSizesNT.WALKWAY_OPTION_OFFSET_BETWEEN_LINES_IN_MULTIBOXES_SIZE);
      int Y_DIALOG_TITLE = LayoutNT.GetSize(LayoutSizesNT.WALKWAY_OPTION_TITLE_HEIGHT_SIZE);
      int WarningBoxHeight;
      int ClosestRoadBoxHeight;
      int DisableSettingBoxHeight;
      int NavigateToClosestBoxHeight;
      int CurrentY = 0;
      int CurrentX = 0;

        // One-column layout: each option row is as tall as the larger of its button and its
        // three-line text.
        if (m_IRealApplication.ScreenType == HardwareScreenTypeNT.VERTICAL_RECTANGLE_SCREEN ||
            m_IRealApplication.ScreenType == HardwareScreenTypeNT.SQUARE_SCREEN)
        {
            WarningBoxHeight = m_WarningMultiLine.CalculateMinimalHeight(NUMBER_OF_LINES_IN_WARNING_TEXT_BOX);
            ClosestRoadBoxHeight = m_ClosestRoadMultiBox.CalculateMinimalHeight(NUMBER_OF_LINES_IN_ROAD_TEXT_BOX);
            DisableSettingBoxHeight = System.Math.Max(
                    m_DisableSettingButton.Height, m_DisableSettingMultiLine.CalculateMinimalHeight(NUMBER_OF_LINES_IN_DISABLE_SETTING_BOX));
            NavigateToClosestBoxHeight = System.Math.Max(
                   m_NavigateToClosestButton.Height, m_NavigateToClosestMultiLine.CalculateMinimalHeight(NUMBER_OF_LINES_IN_NAVIGATE_TO_CLOSEST_BOX));

            int buttonWidth = System.Math.Max(m_DisableSettingButton.Width, m_NavigateToClosestButton.Width);

            // Height left after the title, three fixed gaps and every label and box, split six
            // ways. Example: Height 320, title 40, gap 5, warning 60, road label 20, road box 40,
            // prompt 20, option rows 50 and 50 give 25 spare pixels, so each flexible gap is 4
            // after integer division. If the content is taller than the dialog, the gaps go
            // negative and items move up over each other.
            int Empty_Space = Height - Y_DIALOG_TITLE - 3 * OFFSET_Y_BETWEEN_ITEMS -
                              WarningBoxHeight - m_ClosestRoadLabel.TextSize.Height -
                              ClosestRoadBoxHeight - m_PromptLabel.TextSize.Height -
                              DisableSettingBoxHeight - NavigateToClosestBoxHeight;
            int OFFSET_Y_BETWEEN_ITEMS2 = Empty_Space / 6;

            // Child rectangles take absolute coordinates, but buttons take RelativeLocation, which
            // is why the button points subtract Y and use OFFSET_X alone.
            CurrentX = X + OFFSET_X;
            CurrentY = Y + OFFSET_Y;
            CurrentY = CurrentY + Y_DIALOG_TITLE;

            CurrentY = CurrentY + OFFSET_Y_BETWEEN_ITEMS2;
            m_WarningMultiLine.Rectangle = new Rectangle(CurrentX, CurrentY, Width - 2 * OFFSET_X, WarningBoxHeight);
            CurrentY = CurrentY + m_WarningMultiLine.Height + OFFSET_Y_BETWEEN_ITEMS2;
            m_ClosestRoadLabel.Rectangle = new Rectangle(
              CurrentX, CurrentY, Width - 2 * OFFSET_X, m_ClosestRoadLabel.TextSize.Height);
            CurrentY = CurrentY + m_ClosestRoadLabel.Height + OFFSET_Y_BETWEEN_ITEMS;
            m_ClosestRoadMultiBox.Rectangle = new Rectangle(CurrentX, CurrentY, Width - 2 * OFFSET_X, ClosestRoadBoxHeight);
            CurrentY = CurrentY + m_ClosestRoadMultiBox.Height + OFFSET_Y_BETWEEN_ITEMS2;
            m_PromptLabel.Rectangle = new Rectangle(CurrentX, CurrentY, Width - 2 * OFFSET_X, m_PromptLabel.TextSize.Height);
            CurrentY = CurrentY + m_PromptLabel.Height + OFFSET_Y_BETWEEN_ITEMS2;

            // Despite its name, this is the absolute x where the option texts start: right of the
            // widest button plus one gap. Example: X 0, OFFSET_X 10, button width 80 and Width 240
            // give text at x 100 and width 240 - 30 - 80 = 130, which ends at 230 and leaves a
            // 10-pixel right margin.
            int AVAILABLE_BUTTON_WIDTH = CurrentX + buttonWidth + OFFSET_X;

            m_DisableSettingButton.RelativeLocation = new Point(OFFSET_X, CurrentY - Y);
            m_DisableSettingMultiLine.Rectangle = new Rectangle(
              AVAILABLE_BUTTON_WIDTH, CurrentY, Width - 3 * OFFSET_X - buttonWidth, DisableSettingBoxHeight);
            // The row advances by the text box height, which is already the larger of button and
            // text, so the next button starts below this one.
            CurrentY = CurrentY + m_DisableSettingMultiLine.Height + OFFSET_Y_BETWEEN_ITEMS2;

            m_NavigateToClosestButton.RelativeLocation = new Point(OFFSET_X, CurrentY - Y);
            m_NavigateToClosestMultiLine.Rectangle = new Rectangle(
              AVAILABLE_BUTTON_WIDTH, CurrentY, Width - 3 * OFFSET_X - buttonWidth, NavigateToClosestBoxHeight);
            CurrentY = CurrentY + m_NavigateToClosestMultiLine.Height + OFFSET_Y_BETWEEN_ITEMS;
        }
        else
        {
            // Two-column layout: warning, road label and road box go on the left; prompt and the
            // two button-plus-text blocks go on the right. The usable height drops the title and
            // OFFSET_Y above and below.
            int HEIGHT_FOR_TEXT_BOXES = Height - Y_DIALOG_TITLE - 2 * OFFSET_Y;
            // The warning box and the road box share equally what is left after the road label and
            // three gaps. Example: Height 240, title 40, OFFSET_Y 10 leave 180; a label of 20 and
            // a gap of 5 give (180 - 20 - 15) / 2 = 72.
            int TEXT_BOX_HEIGHT =
              (HEIGHT_FOR_TEXT_BOXES - m_ClosestRoadLabel.TextSize.Height - 3 * OFFSET_Y_BETWEEN_ITEMS) / 2;
            // Each option block, a button with its text under it, gets half of what is left after
            // the prompt label and two gaps. With the numbers above that is (180 - 20 - 10) / 2 =
            // 75.
            int PROMPT_TEXT_BOX_HEIGHT =
              (HEIGHT_FOR_TEXT_BOXES - m_PromptLabel.TextSize.Height - 2 * OFFSET_Y_BETWEEN_ITEMS) / 2;
            // Width minus left, middle and right margins, halved; Width 400 with OFFSET_X 10 gives
            // 185 per column.
            int HALF_SCREEN_WIDTH = (Width - 3 * OFFSET_X) / 2;
            int buttonWidth = System.Math.Max(m_DisableSettingButton.Width, m_NavigateToClosestButton.Width);
            CurrentX = X + OFFSET_X;
            CurrentY = Y + Y_DIALOG_TITLE + OFFSET_Y;

            int TEMP_Y = CurrentY;
            m_WarningMultiLine.Rectangle = new Rectangle(CurrentX, TEMP_Y, HALF_SCREEN_WIDTH, TEXT_BOX_HEIGHT);
            TEMP_Y = TEMP_Y + m_WarningMultiLine.Height + OFFSET_Y_BETWEEN_ITEMS;
            m_ClosestRoadLabel.Rectangle = new Rectangle(
              CurrentX, TEMP_Y, HALF_SCREEN_WIDTH, m_ClosestRoadLabel.TextSize.Height);
            TEMP_Y = TEMP_Y + m_ClosestRoadLabel.Height + OFFSET_Y_BETWEEN_ITEMS;
            m_ClosestRoadMultiBox.Rectangle = new Rectangle(CurrentX, TEMP_Y, HALF_SCREEN_WIDTH, TEXT_BOX_HEIGHT);

            // The right column starts at the same top as the left one.
            int TEMP_Y_FOR_BOTTOM_BUTTONS = CurrentY;

            CurrentX = CurrentX + HALF_SCREEN_WIDTH + OFFSET_X;
            m_PromptLabel.Rectangle = new Rectangle(
              CurrentX, TEMP_Y_FOR_BOTTOM_BUTTONS, HALF_SCREEN_WIDTH, m_PromptLabel.TextSize.Height);
            TEMP_Y_FOR_BOTTOM_BUTTONS = TEMP_Y_FOR_BOTTOM_BUTTONS + m_PromptLabel.Height + OFFSET_Y_BETWEEN_ITEMS;
            // Top of the first option block, kept here as the base that both blocks are measured
            // from.
            CurrentY = TEMP_Y_FOR_BOTTOM_BUTTONS;
            m_DisableSettingButton.RelativeLocation = new Point(CurrentX - X, TEMP_Y_FOR_BOTTOM_BUTTONS - Y);
            TEMP_Y_FOR_BOTTOM_BUTTONS =
              TEMP_Y_FOR_BOTTOM_BUTTONS + m_DisableSettingButton.Height + OFFSET_Y_BETWEEN_ITEMS;
            // The text fills the rest of the block under the button, so a taller button leaves
            // less text height. A button taller than the block makes the height negative.
            m_DisableSettingMultiLine.Rectangle = new Rectangle(
              CurrentX, TEMP_Y_FOR_BOTTOM_BUTTONS, HALF_SCREEN_WIDTH,
              CurrentY + PROMPT_TEXT_BOX_HEIGHT - TEMP_Y_FOR_BOTTOM_BUTTONS);
            // The second block starts one gap below the end of the first.
            TEMP_Y_FOR_BOTTOM_BUTTONS = CurrentY + PROMPT_TEXT_BOX_HEIGHT + OFFSET_Y_BETWEEN_ITEMS;
            m_NavigateToClosestButton.RelativeLocation =
              new Point(CurrentX - X, TEMP_Y_FOR_BOTTOM_BUTTONS - Y);
            TEMP_Y_FOR_BOTTOM_BUTTONS =
              TEMP_Y_FOR_BOTTOM_BUTTONS + m_NavigateToClosestButton.Height + OFFSET_Y_BETWEEN_ITEMS;
            // Ends at CurrentY + 2 * PROMPT_TEXT_BOX_HEIGHT + gap, which mirrors the first block's
            // bottom edge.
            m_NavigateToClosestMultiLine.Rectangle = new Rectangle(
              CurrentX, TEMP_Y_FOR_BOTTOM_BUTTONS, HALF_SCREEN_WIDTH,
              CurrentY + 2 * PROMPT_TEXT_BOX_HEIGHT + OFFSET_Y_BETWEEN_ITEMS - TEMP_Y_FOR_BOTTOM_BUTTONS);
        }


      // The base layout runs only after every child has its rectangle or location.
      base.CalculateChildLayout();
    }

    /// <summary>
    /// Settings such as language or screen type can change, so the texts and layout are rebuilt.
    /// </summary>
    public override void OnSettingsChanged()
    {
      CalculateChildLayout();
    }

    /// <summary>
    /// The base draws first so the children paint over its background; where children overlap, the
    /// later one in this list ends up on top.
    /// </summary>
    public override void Draw(BitmapNT SurfaceBitmap, Rectangle ScreenRectangle)
    {
      // DRAW ONLY IF VISIBLE.
      if (!Visible)
      {
        return;
      }

      // DRAW.
      base.Draw(SurfaceBitmap, ScreenRectangle);

      m_TitleLabel.Draw(SurfaceBitmap, ScreenRectangle);

      m_CloseButton.Draw(SurfaceBitmap, ScreenRectangle);

      m_WarningMultiLine.Draw(SurfaceBitmap, ScreenRectangle);
      m_ClosestRoadLabel.Draw(SurfaceBitmap, ScreenRectangle);
      m_ClosestRoadMultiBox.Draw(SurfaceBitmap, ScreenRectangle);
      m_PromptLabel.Draw(SurfaceBitmap, ScreenRectangle);
      m_DisableSettingButton.Draw(SurfaceBitmap, ScreenRectangle);
      m_DisableSettingMultiLine.Draw(SurfaceBitmap, ScreenRectangle);
      m_NavigateToClosestButton.Draw(SurfaceBitmap, ScreenRectangle);
      m_NavigateToClosestMultiLine.Draw(SurfaceBitmap, ScreenRectangle);
    }

    /// <summary>
    /// Same order as Draw; Location is passed on so each child can decide whether to draw itself as
    /// pressed.
    /// </summary>
    public override void DrawPressed(BitmapNT SurfaceBitmap, Rectangle ScreenRectangle, Point Location)
    {
      // DRAW ONLY IF VISIBLE.
      if (!Visible)
      {
        return;
      }

      // DRAW.
      base.DrawPressed(SurfaceBitmap, ScreenRectangle, Location);

      m_TitleLabel.DrawPressed(SurfaceBitmap, ScreenRectangle, Location);

      m_CloseButton.DrawPressed(SurfaceBitmap, ScreenRectangle, Location);

      m_WarningMultiLine.DrawPressed(SurfaceBitmap, ScreenRectangle, Location);
      m_ClosestRoadLabel.DrawPressed(SurfaceBitmap, ScreenRectangle, Location);
      m_ClosestRoadMultiBox.DrawPressed(SurfaceBitmap, ScreenRectangle, Location);
      m_PromptLabel.DrawPressed(SurfaceBitmap, ScreenRectangle, Location);
      m_DisableSettingButton.DrawPressed(SurfaceBitmap, ScreenRectangle, Location);
      m_DisableSettingMultiLine.DrawPressed(SurfaceBitmap, ScreenRectangle, Location);
      m_NavigateToClosestButton.DrawPressed(SurfaceBitmap, ScreenRectangle, Location);
      m_NavigateToClosestMultiLine.DrawPressed(SurfaceBitmap, ScreenRectangle, Location);
    }

    /// <summary>
    /// A hidden dialog takes no clicks. Otherwise the first child that returns true ends the
    /// search, so a child earlier in the list wins where rectangles overlap. The base only sees
    /// clicks that no child handled.
    /// </summary>
    public override bool MouseClick(Point Location, bool LongClick)
    {
      // ONLY IF VISIBLE.
      if (!Visible)
      {
        return false;
      }

      // COMPONENTS.
      if (m_TitleLabel.MouseClick(Location, LongClick))
      {
        return true;
      }

      if (m_CloseButton.MouseClick(Location, LongClick))
      {
        return true;
      }

      if (m_WarningMultiLine.MouseClick(Location, LongClick))
      {
        return true;
      }

      if (m_ClosestRoadLabel.MouseClick(Location, LongClick))
      {
        return true;
      }

      if (m_ClosestRoadMultiBox.MouseClick(Location, LongClick))
      {
        return true;
      }

      if (m_PromptLabel.MouseClick(Location, LongClick))
      {
        return true;
      }

      if (m_DisableSettingButton.MouseClick(Location, LongClick))
      {
        return true;
      }

      if (m_DisableSettingMultiLine.MouseClick(Location, LongClick))
      {
        return true;
      }

      if (m_NavigateToClosestButton.MouseClick(Location, LongClick))
      {
        return true;
      }

      if (m_NavigateToClosestMultiLine.MouseClick(Location, LongClick))
      {
        return true;
      }

      return base.MouseClick(Location, LongClick);
    }

    /// <summary>
    /// Closing is reported through the inherited OnBackEvent; the dialog does not hide itself here.
    /// </summary>
    private void CloseButton_OnClicked(object Sender, Point Location, bool LongClick)
    {
      OnBackEvent.Fire(this, Location, LongClick);
    }

    /// <summary>
    /// Re-fired with the dialog, not the button, as sender.
    /// </summary>
    private void DisableSettingButton_OnClicked(object Sender, Point Location, bool LongClick)
    {
      OnDisableSettingClickedEvent.Fire(this, Location, LongClick);
    }

    /// <summary>
    /// Re-fired with the dialog, not the button, as sender, in the same way as the disable-setting
    /// click.
    /// </summary>
    private void NavigateToClosestButton_OnClicked(object Sender, Point Location, bool LongClick)
    {
      OnNavigateToClosestClickedEvent.Fire(this, Location, LongClick);
    }
  }
}
