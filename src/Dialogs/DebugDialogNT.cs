/*
 * Shows one checkbox and label per DEBUG_LEVEL value and lets the user switch each level on or off
 * in the native layer. The constructor creates the controls and stacks them vertically. Initialize
 * copies the current levels from NTWrapper into the checkboxes, so it must run after construction
 * and before the dialog is shown. Drawing, pressed drawing and clicks are passed on to the close
 * button and the checkboxes. A checkbox click flips its state and writes it back through
 * NT_SetDebugLevel, while the close button raises OnBackEvent.
 */
using System;
using System.Drawing;
using ZenriTix.OBTATIX.FenteNor.BaseTypes;
using ZenriTix.OBTATIX.FenteNor.MapLibrary;
using ZenriTix.OBTATIX.FenteNor.Navigation;
using ZenriTix.OBTATIX.FenteNor.Settings;
using ZenriTix.OBTATIX.FenteNor.WindowsCE;
using LocalOpenNETCF;

namespace ZenriTix.OBTATIX.FenteNor.Dialogs
{
  public class DebugDialogNT : ContentDialogNT
  {
    TitleLabelNT m_TitleLabel = null; 
    SubtitleLabelNT m_SubTitleLabel = null; 
    TextButtonNT m_CloseButton = null; 
    /// <summary>
    /// Both arrays get one slot per enum value and are indexed by each value's integer form, so a
    /// DEBUG_LEVEL value outside 0 to Length-1 would throw in the constructor.
    /// </summary>
    ButtonNT[] m_CheckBoxArray = new ButtonNT[EnumEx.GetValues(typeof(NTWrapper.DEBUG_LEVEL)).Length]; 
    LabelNT[] m_CheckBoxLabelArray = new LabelNT[EnumEx.GetValues(typeof(NTWrapper.DEBUG_LEVEL)).Length]; 

    public DebugDialogNT(Rectangle Rectangle, IRealApplicationNT IRealApplication)
      : base(false, Rectangle, PanelBackgroundBitmapsNT.PNG_GEN_BG, IRealApplication)
    {
      // Title
      m_TitleLabel = new TitleLabelNT(TitleTypeNT.ScrollTitle, String.Empty);

      // Subtitle
      m_SubTitleLabel = new SubtitleLabelNT(SubtitleTypeNT.ScrollSubtitle, String.Empty);

      // Bottom (close button)
      m_CloseButton = new TextButtonNT(this, ImageResourceNT.IDR_PNG_CLOSE_1, ImageResourceNT.IDR_PNG_CLOSE_3,
          String.Empty, FontNT.BottomButtonFont, ColorNT.ButtonEnabledTextColor);
      m_CloseButton.OnClickedEvent += new OnClickedHandlerNT(CloseButton_OnClicked);
      m_CloseButton.Visible = true;

      // Checkboxs and text
      foreach (Enum Element in EnumEx.GetValues(typeof(NTWrapper.DEBUG_LEVEL)))
      {
        NTWrapper.DEBUG_LEVEL DebugLevel = (NTWrapper.DEBUG_LEVEL)Element;
        // This integer is both the array slot and the row number used for vertical placement
        // below.
        Int32 DebugLevelIndex = Convert.ToInt32(DebugLevel);

        // Checkbox
        m_CheckBoxArray[DebugLevelIndex] = new ButtonNT(this,
            new amBitmap(ImageResourceNT.IDR_PNG_CK_BOX_1), new amBitmap(ImageResourceNT.IDR_PNG_CK_BOX_3),
            new amBitmap(ImageResourceNT.IDR_PNG_CK_BOX_4), true);
        m_CheckBoxArray[DebugLevelIndex].Visible = true;
        // Rows are spaced by the checkbox height from a top offset of 40; with a height of 30,
        // index 2 lands at y = 40 + 2*30 = 100.
        m_CheckBoxArray[DebugLevelIndex].RelativeLocation = new Point(10, 40 + DebugLevelIndex * m_CheckBoxArray[DebugLevelIndex].Size.Height); 
        m_CheckBoxArray[DebugLevelIndex].OnClickedEvent += new OnClickedHandlerNT(CheckBox_OnClicked);

        // Text
        m_CheckBoxLabelArray[DebugLevelIndex] = new LabelNT(Rectangle,     
          FontNT.SettingsElementFont,     
          EnumEx.GetName(typeof(NTWrapper.DEBUG_LEVEL), DebugLevelIndex)); 
        m_CheckBoxLabelArray[DebugLevelIndex].Visible = true;
        // The label sits just right of its checkbox, at the same y and height, with a fixed width
        // of 80.
        m_CheckBoxLabelArray[DebugLevelIndex].Rectangle = new Rectangle(10 + m_CheckBoxArray[DebugLevelIndex].Size.Width,
                                                                        40 + DebugLevelIndex * m_CheckBoxArray[DebugLevelIndex].Size.Height,
                                                                        80,
                                                                        m_CheckBoxArray[DebugLevelIndex].Size.Height);
        m_CheckBoxLabelArray[DebugLevelIndex].TextPosition = TextPositionNT.StandardCenter; 
      }
    }

    public override void Dispose()
    {
      // Dispose non-panel children
      if (m_CloseButton != null)
      {
        // Removing with a new delegate instance works because delegates compare equal when they
        // share target and method.
        m_CloseButton.OnClickedEvent -= new OnClickedHandlerNT(CloseButton_OnClicked);
        m_CloseButton.Dispose();
        m_CloseButton = null;
      }

      foreach (ButtonNT Element in m_CheckBoxArray)
      {
        if (Element != null)
        {
          // Each checkbox was subscribed in the constructor, so it is unsubscribed before
          // disposal.
          Element.OnClickedEvent -= new OnClickedHandlerNT(CheckBox_OnClicked);
          Element.Dispose();
        }
      }

      foreach (LabelNT Element in m_CheckBoxLabelArray)
      {
        if (Element != null)
        {
          Element.Dispose();
        }
      }

      // The don't forget the default method
      base.Dispose();
    }

    public void Initialize(NavigationNT Navigation)
    {
      // Intialize the checkboxes to their default values
      foreach (Enum Element in EnumEx.GetValues(typeof(NTWrapper.DEBUG_LEVEL)))
      {
        NTWrapper.DEBUG_LEVEL DebugLevel = (NTWrapper.DEBUG_LEVEL)Element;
        Int32 DebugLevelIndex = Convert.ToInt32(DebugLevel);

        // Convert.ToBoolean turns any nonzero level into a selected checkbox and zero into an
        // unselected one.
        m_CheckBoxArray[DebugLevelIndex].Selected = Convert.ToBoolean(NTWrapper.NT_GetDebugLevel(DebugLevel));
      }
    }

    public void StartUsing()
    {
    }

    public override void CalculateChildLayout()
    {
      // Fit children to the new rectangle
      Rectangle = ParentRectangle;

      // Title
      m_TitleLabel.Text = @"DEBUG WINDOW";
      // The text is set before the label's layout runs, so the layout uses the current text.
      m_TitleLabel.CalculateChildLayout();

      // Subtitle
      m_SubTitleLabel.Text = @"Select debug level";
      // Layout is redone here and again whenever settings change, so the fixed texts are
      // reassigned each time.
      m_SubTitleLabel.CalculateChildLayout();

      // Bottom button (close button)
      m_CloseButton.RelativeLocation = new Point(Width - m_CloseButton.Width, 0);

      // Don't forget the default method
      base.CalculateChildLayout();
    }

    public override void OnSettingsChanged()
    {
      // A settings change can alter sizes or fonts, so the whole layout is recalculated.
      CalculateChildLayout();
    }

    public override void Draw(BitmapNT SurfaceBitmap, Rectangle ScreenRectangle)
    {
      if (!Visible)
        return;

      // Draw children
      base.Draw(SurfaceBitmap, ScreenRectangle);
      // Children are drawn after the base, so they appear on top of the background and titles.
      m_CloseButton.Draw(SurfaceBitmap, ScreenRectangle);
      foreach (ButtonNT ButtonElement in m_CheckBoxArray)
      {
        if (ButtonElement != null)
          ButtonElement.Draw(SurfaceBitmap, ScreenRectangle);
      }
      foreach (LabelNT LabelElement in m_CheckBoxLabelArray)
      {
        if (LabelElement != null)
        { 
          LabelElement.Draw(SurfaceBitmap, ScreenRectangle);
        }
      }
    }

    public override void DrawPressed(BitmapNT SurfaceBitmap, Rectangle ScreenRectangle, Point Location)
    {
      if (!Visible)
        return;

      // Draw children
      base.DrawPressed(SurfaceBitmap, ScreenRectangle, Location);
      // Pressed feedback follows the same child order as normal drawing.
      m_CloseButton.DrawPressed(SurfaceBitmap, ScreenRectangle, Location);
      foreach (ButtonNT ButtonElement in m_CheckBoxArray)
      {
        if (ButtonElement != null)
          ButtonElement.DrawPressed(SurfaceBitmap, ScreenRectangle, Location);
      }
      foreach (LabelNT LabelElement in m_CheckBoxLabelArray)
      {
        if (LabelElement != null)
          LabelElement.DrawPressed(SurfaceBitmap, ScreenRectangle, Location);
      }
    }

    /// <summary>
    /// The close button is tried first, then each checkbox; the first control that handles the
    /// click stops the search, and only unhandled clicks reach the base.
    /// </summary>
    public override Boolean MouseClick(Point Location, Boolean LongClick)
    {
      if (!Visible)
        return false;

      // Button pressed?
      if (m_CloseButton.MouseClick(Location, LongClick))
        return true;
      foreach (ButtonNT ButtonElement in m_CheckBoxArray)
      {
        if (ButtonElement != null)
        {
          if (ButtonElement.MouseClick(Location, LongClick))
            return true;
        }
      }

      // Don't forget the default method
      return base.MouseClick(Location, LongClick);
    }

    void CloseButton_OnClicked(Object Sender, Point Location, Boolean LongClick)
    {
      // Raise the event
      OnBackEvent.Fire(this, Location, LongClick);
    }

    void Settings_OnClicked(Object Sender, Point Location, Boolean LongClick)
    {
    }

    /// <summary>
    /// The sender is matched by scanning the array, and the loop index is cast back to DEBUG_LEVEL,
    /// which matches the constructor only while each enum value equals its slot index.
    /// </summary>
    void CheckBox_OnClicked(Object Sender, Point Location, Boolean LongClick)
    {
      // Check which button sent the event and act accordingly
      for (Int32 I = 0; I < EnumEx.GetValues(typeof(NTWrapper.DEBUG_LEVEL)).Length; I++)
      {
        if ((m_CheckBoxArray[I] != null) && m_CheckBoxArray[I].Equals(Sender))
        {
          // Switch the selected button
          m_CheckBoxArray[I].Selected = !m_CheckBoxArray[I].Selected;
          // The new selection becomes 1 or 0 for the native debug level setting.
          NTWrapper.NT_SetDebugLevel((NTWrapper.DEBUG_LEVEL)I, Convert.ToInt32(m_CheckBoxArray[I].Selected));

          // Update UI
          m_IRealApplication.OnInvalidate();

          // Give up, we found the match
          return;
        }
      }


    }

  }
}
