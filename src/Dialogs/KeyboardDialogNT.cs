/*
 * Runs a modal on-screen keyboard whose keys edit one text line, with an optional autocomplete
 * handler that limits which keys stay enabled. A caller must call Initialize once to create and
 * lay out the keys, then one of the StartUsing overloads each time the dialog is shown. Every key
 * press changes m_Text or m_Page and then goes through OnTextChanged, which asks the autocomplete
 * handler, puts the completed text on the line and re-enables the keys through UpdateKeys and
 * IsSymbolAllowed. The accept and back buttons only raise OnAcceptedEvent or OnCanceledEvent, and
 * the owner then reads Text or AutoCompleteText.
 */
using System;
using System.Drawing;

using LocalOpenNETCF.Drawing;
using ZenriTix.OBTATIX.FenteNor.BaseTypes;
using ZenriTix.OBTATIX.FenteNor.WindowsCE;
using ZenriTix.OBTATIX.FenteNor.Localization;

namespace ZenriTix.OBTATIX.FenteNor.Dialogs
{
  /// <summary>
  /// The on-screen keyboard shared by the dialogs. A grid of keys types into one text line; the
  /// owner reads Text (or AutoCompleteText) after OnAcceptedEvent. With an autocomplete handler
  /// only the keys whose characters the handler reports stay enabled, and the line shows the
  /// completed text.
  /// </summary>
  public class KeyboardDialogNT : ContentDialogNT
  {
    /// <summary>
    /// Six columns by five rows gives 30 keys: 26 character slots plus the four function slots.
    /// </summary>
    private const int KEYS_IN_ROW = 6;
    private const int KEY_ROWS = 5;

    /// <summary>
    /// The first 26 slots type the characters of the page; the last four are space, clear, page
    /// switch and delete.
    /// </summary>
    private const int CHARACTER_KEYS_NUMBER = 26;
    /// <summary>
    /// Key i sits in column i % 6 and row i / 6, so slot 26 is column 2 of row 4, and the function
    /// keys fill the last four places of the bottom row.
    /// </summary>
    private const int SPACE_KEY_INDEX = 26;
    private const int CLEAR_KEY_INDEX = 27;
    private const int PAGE_KEY_INDEX = 28;
    private const int DELETE_KEY_INDEX = 29;

    /// <summary>
    /// Both page strings need exactly 26 characters, because UpdateKeys indexes them from 0 to 25.
    /// </summary>
    private const string BIG_CHARACTERS = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
    /// <summary>
    /// The first ten characters are the digits, which AllowedSymbols takes for any mode other than
    /// Normal.
    /// </summary>
    private const string NUMERIC_AND_SIGNS = "1234567890-.,'/&()+#@:!?*=";
    private const string DELETE_KEY_TEXT = "<-";

    /// <summary>
    /// Raised by the accept and back buttons.
    /// </summary>
    public ClickedEventNT OnAcceptedEvent = new ClickedEventNT();
    public ClickedEventNT OnCanceledEvent = new ClickedEventNT();

    private KeyboardDialogModeNT m_Mode = KeyboardDialogModeNT.Normal;
    private KeyboardDialogPageNT m_Page = KeyboardDialogPageNT.BigCharacters;
    /// <summary>
    /// Stays 0 until StartUsing sets it, and while it is 0 IsSymbolAllowed rejects every character.
    /// </summary>
    private int m_MaxLength = 0;
    private string m_Text = string.Empty;

    private bool m_IsAutoComplete = false;
    private OnCalculateAutoCompleteHandlerNT m_AutoComplete = null;
    private OnCalculateAutoCompleteAcceptHandlerNT m_AutoCompleteAccept = null;
    /// <summary>
    /// This holds what the text line shows: the typed text, or the handler's completion when it
    /// reports success.
    /// </summary>
    private string m_AutoCompletedText = string.Empty;
    /// <summary>
    /// Filled only when the accept button is pressed, and cleared by each StartUsing.
    /// </summary>
    private string m_AutoCompleteText = string.Empty;
    /// <summary>
    /// The characters the last autocomplete answer allows; while it is empty and a handler is set,
    /// every character key is disabled.
    /// </summary>
    private char[] m_AvailableSymbols = new char[0];

    private TitleLabelNT m_TitleLabel = null;
    private LabelNT m_TextLabel = null;
    private KeyboardButtonNT[] m_Keys = null;
    private ButtonNT m_AcceptButton = null;
    private ButtonNT m_BackButton = null;

    /// <summary>
    /// The caller's extra button (e.g. the folder icon); the caller owns and disposes it.
    /// </summary>
    private ButtonNT m_AdditionalButton = null;

    /// <summary>
    /// Key faces shared by every key, so each key holds only a reference.
    /// </summary>
    private amBitmap m_KeyNormalBitmap = null;
    private amBitmap m_KeyPressedBitmap = null;

    /// <summary>
    /// No keys are made here; they do not exist until Initialize is called, so the layout and key
    /// updates skip them until then.
    /// </summary>
    public KeyboardDialogNT(Rectangle Rectangle, IRealApplicationNT IRealApplication)
      : base(false, Rectangle, PanelBackgroundBitmapsNT.PNG_KB_BG, IRealApplication)
    {
      m_TitleLabel = new TitleLabelNT(TitleTypeNT.EmptyTitle, string.Empty);

      m_TextLabel = new LabelNT(Rectangle, FontNT.KeyboardTextFont, string.Empty);
      m_TextLabel.ForegroundColor = new ColorNT(InterfaceColorNT.KeyboardTextForegroundColor);
      m_TextLabel.AssignBackgroundParameters(new ColorNT(InterfaceColorNT.KeyboardTextBackgroundColor),
        PanelBaseBackgroundModeNT.CompletelyOpaque);

      m_AcceptButton = new ButtonNT(this, ImageResourceNT.IDR_PNG_ENTER_1, ImageResourceNT.IDR_PNG_ENTER_3, ImageResourceNT.IDR_PNG_ENTER_4);
      m_AcceptButton.OnClickedEvent += new OnClickedHandlerNT(AcceptButton_OnClicked);
      m_AcceptButton.Visible = true;

      m_BackButton = new ButtonNT(this, ImageResourceNT.IDR_PNG_BACK_B_1, ImageResourceNT.IDR_PNG_BACK_B_3);
      m_BackButton.OnClickedEvent += new OnClickedHandlerNT(BackButton_OnClicked);
      m_BackButton.Visible = true;
    }

    /// <summary>
    /// Creates the keys. The key font is measured on the given graphics so that the longest
    /// function key text is known to fit before the keys are laid out.
    /// </summary>
    public void Initialize(GraphicsEx Graphics)
    {
      // The two faces are created before the keys because each key is handed these same instances.
      m_KeyNormalBitmap = new amBitmap(ImageResourceNT.IDR_PNG_KEY_1);
      m_KeyPressedBitmap = new amBitmap(ImageResourceNT.IDR_PNG_KEY_3);

      m_Keys = new KeyboardButtonNT[KEYS_IN_ROW * KEY_ROWS];
      for (int i = 0; i < m_Keys.Length; i++)
      {
        // The normal face doubles as the disabled face; a disabled key differs by its text colour.
        m_Keys[i] = new KeyboardButtonNT(this, m_KeyNormalBitmap, m_KeyPressedBitmap, m_KeyNormalBitmap, true,
          '\0', string.Empty, FontNT.KeyboardButtonFont, ColorNT.KeyboardButtonEnabledTextColor);
        m_Keys[i].SetColorForKeyStates(ColorNT.KeyboardButtonEnabledTextColor, ColorNT.KeyboardButtonEnabledTextColor,
          ColorNT.KeyboardButtonDisabledTextColor);
        m_Keys[i].OnClickedEvent += new OnClickedHandlerNT(Key_OnClicked);
        m_Keys[i].Visible = true;
      }

      // A function text wider than the key is shown in the smaller button font instead.
      int KeyWidth = LayoutNT.GetSize(LayoutSizesNT.KEYBOARD_KEY_WIDTH_SIZE);
      string SpaceText = LocalizerNT.Localize(LocalizationStringNT.KEYBOARD_SPACE);
      string ClearText = LocalizerNT.Localize(LocalizationStringNT.KEYBOARD_CLEAR);
      // If either text is too wide, both keys switch font so that the two function keys look
      // alike.
      if (Graphics.MeasureString(SpaceText, FontNT.KeyboardButtonFont).Width > KeyWidth ||
          Graphics.MeasureString(ClearText, FontNT.KeyboardButtonFont).Width > KeyWidth)
      {
        m_Keys[SPACE_KEY_INDEX].TextFont = FontNT.ButtonFont;
        m_Keys[CLEAR_KEY_INDEX].TextFont = FontNT.ButtonFont;
      }

      // This is the first layout pass that finds the keys, so it places them and fills their
      // characters.
      CalculateChildLayout();
    }

    public override void Dispose()
    {
      // Key click handlers are removed before each key is disposed, and the shared faces are
      // released only after every key that uses them.
      if (m_TitleLabel != null)
      {
        m_TitleLabel.Dispose();
        m_TitleLabel = null;
      }

      if (m_TextLabel != null)
      {
        m_TextLabel.Dispose();
        m_TextLabel = null;
      }

      if (m_Keys != null)
      {
        for (int i = 0; i < m_Keys.Length; i++)
        {
          m_Keys[i].OnClickedEvent -= new OnClickedHandlerNT(Key_OnClicked);
          m_Keys[i].Dispose();
        }
        m_Keys = null;
      }

      if (m_KeyNormalBitmap != null)
      {
        m_KeyNormalBitmap.Dispose();
        m_KeyNormalBitmap = null;
      }

      if (m_KeyPressedBitmap != null)
      {
        m_KeyPressedBitmap.Dispose();
        m_KeyPressedBitmap = null;
      }

      if (m_AcceptButton != null)
      {
        m_AcceptButton.OnClickedEvent -= new OnClickedHandlerNT(AcceptButton_OnClicked);
        m_AcceptButton.Dispose();
        m_AcceptButton = null;
      }

      if (m_BackButton != null)
      {
        m_BackButton.OnClickedEvent -= new OnClickedHandlerNT(BackButton_OnClicked);
        m_BackButton.Dispose();
        m_BackButton = null;
      }

      // Only the reference is dropped; the caller owns the additional button.
      m_AdditionalButton = null;
      base.Dispose();
    }

    /// <summary>
    /// The text typed, without completion.
    /// </summary>
    public string Text
    {
      get { return m_Text; }
    }

    /// <summary>
    /// After acceptance with autocomplete: the completed text as the accept handler confirmed it.
    /// </summary>
    public string AutoCompleteText
    {
      get { return m_AutoCompleteText; }
    }

    public bool IsAutoComplete
    {
      get { return m_IsAutoComplete; }
    }

    public void StartUsing(KeyboardDialogModeNT Mode, KeyboardDialogPageNT Page, string Title, int MaxLength, string Text)
    {
      StartUsing(Mode, Page, Title, MaxLength, Text, null, null, null);
    }

    /// <summary>
    /// Shows the caller's button in the additional place; its clicks go to the caller.
    /// </summary>
    public void StartUsing(KeyboardDialogModeNT Mode, KeyboardDialogPageNT Page, string Title, int MaxLength, string Text,
      ButtonNT Button)
    {
      StartUsing(Mode, Page, Title, MaxLength, Text, Button, null, null);
    }

    public void StartUsing(KeyboardDialogModeNT Mode, KeyboardDialogPageNT Page, string Title, int MaxLength, string Text,
      OnCalculateAutoCompleteHandlerNT AutoComplete, OnCalculateAutoCompleteAcceptHandlerNT AutoCompleteAccept)
    {
      StartUsing(Mode, Page, Title, MaxLength, Text, null, AutoComplete, AutoCompleteAccept);
    }

    /// <summary>
    /// Each call replaces the mode, page, limit, text, extra button and handlers left from an
    /// earlier use.
    /// </summary>
    private void StartUsing(KeyboardDialogModeNT Mode, KeyboardDialogPageNT Page, string Title, int MaxLength, string Text,
      ButtonNT Button, OnCalculateAutoCompleteHandlerNT AutoComplete, OnCalculateAutoCompleteAcceptHandlerNT AutoCompleteAccept)
    {
      m_Mode = Mode;
      // Number-only input always uses the page with the digits.
      m_Page = (Mode == KeyboardDialogModeNT.NumberOnly) ? KeyboardDialogPageNT.NumericAndSigns : Page;
      m_MaxLength = MaxLength;
      // A null text counts as empty; a longer text is cut to the limit, so "ABCDEFG" with a limit
      // of 5 becomes "ABCDE".
      m_Text = (Text == null) ? string.Empty : Text;
      if (m_Text.Length > m_MaxLength)
      {
        m_Text = m_Text.Substring(0, m_MaxLength);
      }

      m_TitleLabel.Text = Title;

      // Passing null hides an earlier caller's button, since drawing and clicks handle the
      // additional button only when it is set.
      m_AdditionalButton = Button;
      if (m_AdditionalButton != null)
      {
        m_AdditionalButton.RelativeLocation = LayoutNT.GetPosition(LayoutPositionsNT.KEYBOARD_ADDITIONAL_BUTTON_POSITION);
        m_AdditionalButton.Visible = true;
      }

      m_AutoComplete = AutoComplete;
      m_AutoCompleteAccept = AutoCompleteAccept;
      // Autocomplete is on exactly when a calculate handler is given; an accept handler alone does
      // nothing.
      m_IsAutoComplete = (AutoComplete != null);
      m_AutoCompleteText = string.Empty;

      // This must come after the handlers and text are stored, so that the first autocomplete
      // answer, the line and the keys match the new state.
      OnTextChanged();
    }

    public override void CalculateChildLayout()
    {
      // The dialog takes its parent's whole rectangle.
      Rectangle = ParentRectangle;

      m_TitleLabel.CalculateChildLayout();
      m_TextLabel.Rectangle = LayoutNT.GetRectangle(LayoutRectanglesNT.KEYBOARD_EDIT_TEXT_RECTANGLE);
      m_TextLabel.TextPosition = new TextPositionNT(TextAlignmentNT.Left, TextVerticalAlignmentNT.Center,
        LayoutNT.GetSize(LayoutSizesNT.KEYBOARD_TEXT_X_OFFSET_SIZE), 0, LayoutNT.GetSize(LayoutSizesNT.KEYBOARD_TEXT_Y_OFFSET_SIZE), 0);

      m_AcceptButton.RelativeLocation = LayoutNT.GetPosition(LayoutPositionsNT.KEYBOARD_ACCEPT_BUTTON_POSITION);
      m_BackButton.RelativeLocation = LayoutNT.GetPosition(LayoutPositionsNT.KEYBOARD_BACK_BUTTON_POSITION);
      if (m_AdditionalButton != null)
      {
        m_AdditionalButton.RelativeLocation = LayoutNT.GetPosition(LayoutPositionsNT.KEYBOARD_ADDITIONAL_BUTTON_POSITION);
      }

      if (m_Keys != null)
      {
        int StartX = LayoutNT.GetSize(LayoutSizesNT.KEYBOARD_KEY_START_X_OFFSET_SIZE);
        int StartY = LayoutNT.GetSize(LayoutSizesNT.KEYBOARD_KEY_START_Y_OFFSET_SIZE);
        int StepX = LayoutNT.GetSize(LayoutSizesNT.KEYBOARD_KEY_WIDTH_SIZE) + LayoutNT.GetSize(LayoutSizesNT.KEYBOARD_KEY_X_OFFSET_SIZE);
        int StepY = LayoutNT.GetSize(LayoutSizesNT.KEYBOARD_KEY_HEIGHT_SIZE) + LayoutNT.GetSize(LayoutSizesNT.KEYBOARD_KEY_Y_OFFSET_SIZE);
        for (int i = 0; i < m_Keys.Length; i++)
        {
          // Worked example: the page key, index 28, lands at StartX + 4 * StepX and StartY + 4 *
          // StepY.
          m_Keys[i].RelativeLocation = new Point(StartX + (i % KEYS_IN_ROW) * StepX, StartY + (i / KEYS_IN_ROW) * StepY);
        }
      }

      // Refreshing the keys here puts characters and enabled states on them after the layout first
      // finds them.
      UpdateKeys();

      base.CalculateChildLayout();
    }

    public override void OnSettingsChanged()
    {
      CalculateChildLayout();
    }

    public override void Draw(BitmapNT SurfaceBitmap, Rectangle ScreenRectangle)
    {
      if (!Visible)
      {
        return;
      }

      // The base draws the background first, so the labels, keys and buttons drawn after it appear
      // on top.
      base.Draw(SurfaceBitmap, ScreenRectangle);

      m_TitleLabel.Draw(SurfaceBitmap, ScreenRectangle);
      m_TextLabel.Draw(SurfaceBitmap, ScreenRectangle);
      if (m_Keys != null)
      {
        for (int i = 0; i < m_Keys.Length; i++)
        {
          m_Keys[i].Draw(SurfaceBitmap, ScreenRectangle);
        }
      }
      m_AcceptButton.Draw(SurfaceBitmap, ScreenRectangle);
      m_BackButton.Draw(SurfaceBitmap, ScreenRectangle);
      if (m_AdditionalButton != null)
      {
        m_AdditionalButton.Draw(SurfaceBitmap, ScreenRectangle);
      }
    }

    public override void DrawPressed(BitmapNT SurfaceBitmap, Rectangle ScreenRectangle, Point Location)
    {
      if (!Visible)
      {
        return;
      }

      // Only the keys and buttons get a pressed look; the labels are not asked to draw pressed.
      base.DrawPressed(SurfaceBitmap, ScreenRectangle, Location);

      if (m_Keys != null)
      {
        for (int i = 0; i < m_Keys.Length; i++)
        {
          m_Keys[i].DrawPressed(SurfaceBitmap, ScreenRectangle, Location);
        }
      }
      m_AcceptButton.DrawPressed(SurfaceBitmap, ScreenRectangle, Location);
      m_BackButton.DrawPressed(SurfaceBitmap, ScreenRectangle, Location);
      if (m_AdditionalButton != null)
      {
        m_AdditionalButton.DrawPressed(SurfaceBitmap, ScreenRectangle, Location);
      }
    }

    public override bool MouseClick(Point Location, bool LongClick)
    {
      if (!Visible)
      {
        return false;
      }

      // The keys are tried first, then accept, back, the additional button and finally the base;
      // the first control that takes the click ends the search.
      if (m_Keys != null)
      {
        for (int i = 0; i < m_Keys.Length; i++)
        {
          if (m_Keys[i].MouseClick(Location, LongClick))
          {
            return true;
          }
        }
      }

      if (m_AcceptButton.MouseClick(Location, LongClick))
      {
        return true;
      }

      if (m_BackButton.MouseClick(Location, LongClick))
      {
        return true;
      }

      if (m_AdditionalButton != null && m_AdditionalButton.MouseClick(Location, LongClick))
      {
        return true;
      }

      return base.MouseClick(Location, LongClick);
    }

    /// <summary>
    /// Every character the current mode lets the user type, as offered to the autocomplete
    /// handler.
    /// </summary>
    private char[] AllowedSymbols
    {
      get
      {
        // Any mode other than Normal offers only the ten digits; Normal offers 26 letters, 26
        // signs and a space, 53 characters in all.
        string Symbols = NUMERIC_AND_SIGNS.Substring(0, 10);
        if (m_Mode == KeyboardDialogModeNT.Normal)
        {
          Symbols = BIG_CHARACTERS + NUMERIC_AND_SIGNS + " ";
        }
        return Symbols.ToCharArray();
      }
    }

    /// <summary>
    /// Runs the autocomplete handler on the typed text, then refreshes the text line and keys.
    /// </summary>
    private void OnTextChanged()
    {
      // Both results are reset before the handler runs, so an earlier answer never stays when the
      // handler is missing or fails.
      m_AutoCompletedText = m_Text;
      m_AvailableSymbols = new char[0];

      if (m_AutoComplete != null)
      {
        bool IsAutoCompleteSuccessful = false;
        string AutoCompletedText = m_Text;
        char[] AvailableSymbols = null;
        // The handler gets the allowed characters and the typed text, and it answers with a
        // success flag, a completion and the characters that may come next.
        m_AutoComplete(AllowedSymbols, m_Text, out IsAutoCompleteSuccessful, out AutoCompletedText, out AvailableSymbols);
        if (IsAutoCompleteSuccessful)
        {
          m_AutoCompletedText = AutoCompletedText;
        }
        // A null list keeps the empty list set above, which disables every character key.
        if (AvailableSymbols != null)
        {
          m_AvailableSymbols = AvailableSymbols;
        }
      }

      // The line shows the completion, while m_Text keeps only what was typed.
      m_TextLabel.Text = m_AutoCompletedText;
      UpdateKeys();
      // The owner application is asked to redraw so the new line and key states become visible.
      m_IRealApplication.OnInvalidate();
    }

    private bool IsSymbolAllowed(char Symbol)
    {
      // The length limit is checked first, so at the limit every character key, including space,
      // is disabled, while clear and delete stay usable.
      if (m_Text.Length >= m_MaxLength)
      {
        return false;
      }
      if (m_Mode == KeyboardDialogModeNT.NumberOnly && !char.IsDigit(Symbol))
      {
        return false;
      }
      // Without a handler, the mode and length checks alone decide.
      if (m_AutoComplete == null)
      {
        return true;
      }

      // The handler may report lower-case letters; the keys show capitals.
      for (int i = 0; i < m_AvailableSymbols.Length; i++)
      {
        if (char.ToUpperInvariant(m_AvailableSymbols[i]) == char.ToUpperInvariant(Symbol))
        {
          return true;
        }
      }
      return false;
    }

    /// <summary>
    /// Puts the current page's characters on the keys and enables each key as the mode, the
    /// length limit and the autocomplete answer allow.
    /// </summary>
    private void UpdateKeys()
    {
      if (m_Keys == null)
      {
        return;
      }

      // The page picks which 26 characters go on the character keys.
      string PageSymbols = (m_Page == KeyboardDialogPageNT.BigCharacters) ? BIG_CHARACTERS : NUMERIC_AND_SIGNS;
      for (int i = 0; i < CHARACTER_KEYS_NUMBER; i++)
      {
        m_Keys[i].Character = PageSymbols[i];
        m_Keys[i].Text = PageSymbols[i].ToString();
        m_Keys[i].Enable = IsSymbolAllowed(PageSymbols[i]);
      }

      m_Keys[SPACE_KEY_INDEX].Character = ' ';
      m_Keys[SPACE_KEY_INDEX].Text = LocalizerNT.Localize(LocalizationStringNT.KEYBOARD_SPACE);
      m_Keys[SPACE_KEY_INDEX].Enable = IsSymbolAllowed(' ');

      m_Keys[CLEAR_KEY_INDEX].Text = LocalizerNT.Localize(LocalizationStringNT.KEYBOARD_CLEAR);
      // Clear and delete are enabled only while there is typed text to remove.
      m_Keys[CLEAR_KEY_INDEX].Enable = (m_Text.Length > 0);

      m_Keys[PAGE_KEY_INDEX].Text = (m_Page == KeyboardDialogPageNT.BigCharacters) ?
        NUMERIC_AND_SIGNS.Substring(0, 3) : BIG_CHARACTERS.Substring(0, 3);
      // The page key can be used only in Normal mode; other modes stay on the page set by
      // StartUsing.
      m_Keys[PAGE_KEY_INDEX].Enable = (m_Mode == KeyboardDialogModeNT.Normal);

      m_Keys[DELETE_KEY_INDEX].Text = DELETE_KEY_TEXT;
      m_Keys[DELETE_KEY_INDEX].Enable = (m_Text.Length > 0);
    }

    private void Key_OnClicked(object Sender, Point Location, bool LongClick)
    {
      // The sender is found by its reference among the keys.
      int Index = Array.IndexOf(m_Keys, Sender);
      if (Index == CLEAR_KEY_INDEX)
      {
        m_Text = string.Empty;
      }
      else if (Index == DELETE_KEY_INDEX)
      {
        // Removes the last typed character.
        m_Text = m_Text.Substring(0, m_Text.Length - 1);
      }
      else if (Index == PAGE_KEY_INDEX)
      {
        // The text does not change here, but going through OnTextChanged relabels the keys for the
        // new page.
        m_Page = (m_Page == KeyboardDialogPageNT.BigCharacters) ?
          KeyboardDialogPageNT.NumericAndSigns : KeyboardDialogPageNT.BigCharacters;
      }
      else
      {
        // Character keys and space both append their Character; the space key holds ' '.
        m_Text = m_Text + m_Keys[Index].Character;
      }

      OnTextChanged();
    }

    /// <summary>
    /// With autocomplete the shown (completed) text is passed through the accept handler first,
    /// and the result is kept as AutoCompleteText.
    /// </summary>
    private void AcceptButton_OnClicked(object Sender, Point Location, bool LongClick)
    {
      if (m_IsAutoComplete)
      {
        // The completion is stored first, so without an accept handler AutoCompleteText is the
        // completion as shown.
        m_AutoCompleteText = m_AutoCompletedText;
        if (m_AutoCompleteAccept != null)
        {
          // The accept handler's output replaces the stored completion.
          m_AutoCompleteAccept(m_AutoCompletedText, out m_AutoCompleteText);
        }
      }

      // The event is raised after AutoCompleteText is set, so listeners can read it.
      OnAcceptedEvent.Fire(this, Location, LongClick);
    }

    private void BackButton_OnClicked(object Sender, Point Location, bool LongClick)
    {
      // Cancelling leaves Text and AutoCompleteText as they are.
      OnCanceledEvent.Fire(this, Location, LongClick);
    }
  }
}
