/*
 * Lets the user bind hardware keys to nine actions: zoom in, zoom out, up, down, left, right, main
 * menu, volume up and volume down. StartUsing copies the current bindings from the
 * HardwareKeyWrapperNT singleton into a local array indexed by action number, and
 * CalculateChildLayout places the controls and shows each binding's key name. Tapping a value box
 * turns on the wrapper's assign mode and records which action is pending. The wrapper's
 * KeyFoundEvent then reaches HardwareKeyFound, which removes that key from every slot and stores
 * it under the pending action. Edits stay in the local array until OK sends them back to the
 * wrapper, restarts normal mode and fires OnBackEvent.
 */
using System;
using System.Drawing;
using ZenriTix.OBTATIX.FenteNor.BaseTypes;
using ZenriTix.OBTATIX.FenteNor.WindowsCE;
using ZenriTix.OBTATIX.FenteNor.Settings;
using ZenriTix.OBTATIX.FenteNor.Localization;

namespace ZenriTix.OBTATIX.FenteNor.Dialogs
{
    /// <summary>
    /// Full-screen settings dialog built on ContentDialogNT. Each action has a LabelNT holding its
    /// localized name and a MultiBoxNT showing its bound key, and the boxes double as buttons that
    /// start key capture.
    /// </summary>
    public class KeyAssignDialogNT : ContentDialogNT
    {
        #region Member variables

        #region private
        
        #region Constants
        /// <summary>
        /// Initial font for every label and box. CalculateChildLayout later replaces the size with
        /// a value from the layout table.
        /// </summary>
        private const string TEXT_FONT_NAME = "Arial";
        private const int TEXT_FONT_SIZE = 12;
        private const System.Drawing.FontStyle TEXT_FONT_STYLE = System.Drawing.FontStyle.Regular;
        #endregion

        private                   ApplicationSettingsNT                         m_ApplicationSettings                   = ApplicationSettingsNT.Instance;
        // GUI part
        private                   TitleLabelNT                                 m_TitleLabel                            = null;
        private                   SubtitleLabelNT                              m_SubitleLabel                          = null;
        private                   ButtonNT                                     m_LeftButton                            = null;
        private                   ButtonNT                                     m_RightButton                           = null;
        private                   ButtonNT                                     m_OkButton                              = null;

        /// <summary>
        /// A single FontNT instance is passed to all ten labels and all nine boxes. The size
        /// assignment in CalculateChildLayout is therefore made once on this object rather than per
        /// control.
        /// </summary>
        private                   FontNT                                       m_TextFont                              = null;
        private                   LabelNT                                      m_KeyZoomInLabel                        = null;
        private                   LabelNT                                      m_KeyZoomOutLabel                       = null;
        private                   LabelNT                                      m_KeyUpLabel                            = null;
        private                   LabelNT                                      m_KeyDownLabel                          = null;
        private                   LabelNT                                      m_KeyLeftLabel                          = null;
        private                   LabelNT                                      m_KeyRightLabel                         = null;
        private                   LabelNT                                      m_KeyMainMenuLabel                      = null;
        private                   LabelNT                                      m_KeyVolumeUpLabel                      = null;
        private                   LabelNT                                      m_KeyVolumeDownLabel                    = null;
        private                   LabelNT                                      m_KeyInfoLabel                          = null;

        /// <summary>
        /// Each box shows the name of the key bound to one action. All nine share
        /// KeysBox_OnClicked, which works out the action by comparing the sender against these
        /// fields.
        /// </summary>
        private                   MultiBoxNT                                   m_KeyZoomInBox                          = null;
        private                   MultiBoxNT                                   m_KeyZoomOutBox                         = null;
        private                   MultiBoxNT                                   m_KeyUpBox                              = null;
        private                   MultiBoxNT                                   m_KeyDownBox                            = null;
        private                   MultiBoxNT                                   m_KeyLeftBox                            = null;
        private                   MultiBoxNT                                   m_KeyRightBox                           = null;
        private                   MultiBoxNT                                   m_KeyMainMenuBox                        = null;
        private                   MultiBoxNT                                   m_KeyVolumeUpBox                        = null;
        private                   MultiBoxNT                                   m_KeyVolumeDownBox                      = null;
        #endregion

        #region protected
        /// <summary>
        /// The action that the next captured key will be bound to. KeysBox_OnClicked sets it and
        /// HardwareKeyFound reads it as an array index. It stays ACTION_NONE until a box has been
        /// tapped.
        /// </summary>
        private                   HardwareKeyWrapperNT.KeyAction               m_CurrentAction                         = HardwareKeyWrapperNT.KeyAction.ACTION_NONE;
        /// <summary>
        /// Working copy of the bindings, where slot i holds the KeyInfoNT for the action whose
        /// numeric value is i, and null means the action has no key. It has 15 slots while the
        /// dialog shows and writes back only nine. All changes happen here until OK is pressed.
        /// </summary>
        private                   KeyInfoNT[]                                  m_KeyInfoArray                          = new KeyInfoNT[15];
        #endregion
        #endregion

        #region Constructors
        /// <summary>
        /// Builds all child controls with the dialog's rectangle as a placeholder; real rectangles
        /// come from CalculateChildLayout. It also subscribes to the OK button, to the nine boxes
        /// and to the wrapper singleton's KeyFoundEvent. Because the singleton's event keeps a
        /// reference to this dialog, Dispose must run to detach it.
        /// </summary>
        public KeyAssignDialogNT(Rectangle rRectangle, IRealApplicationNT IRealApplication) : base(false, rRectangle, PanelBackgroundBitmapsNT.PNG_SETT_BG, IRealApplication)
        {

            // Title and subtitle start empty. The title text is set on every CalculateChildLayout
            // call.
            this.m_TitleLabel       = new TitleLabelNT(TitleTypeNT.ScrollTitle, String.Empty);
            this.m_SubitleLabel     = new SubtitleLabelNT(SubtitleTypeNT.ScrollSubtitle, String.Empty);

            // The arrow buttons take three images each, while OK takes two. The arrows are made
            // visible here, and CalculateChildLayout sets their Enable to false.
            this.m_LeftButton    = new ButtonNT(this, ImageResourceNT.IDR_PNG_ARR_BK_1,     ImageResourceNT.IDR_PNG_ARR_BK_3,      ImageResourceNT.IDR_PNG_ARR_BK_4);
            this.m_LeftButton.Visible = true;
            
            this.m_RightButton   = new ButtonNT(this, ImageResourceNT.IDR_PNG_ARR_NX_1,    ImageResourceNT.IDR_PNG_ARR_NX_3,      ImageResourceNT.IDR_PNG_ARR_NX_4);
            this.m_RightButton.Visible = true;
            
            this.m_OkButton     = new ButtonNT(this, ImageResourceNT.IDR_PNG_OK_1,        ImageResourceNT.IDR_PNG_OK_3);
            // OK is the only place where the edited bindings are written back to the wrapper.
            this.m_OkButton.OnClickedEvent += new OnClickedHandlerNT(OkButton_OnClicked);
            this.m_OkButton.Visible = true;

            this.m_TextFont = new FontNT(TEXT_FONT_NAME, TEXT_FONT_SIZE, TEXT_FONT_STYLE);
            // Every value label gets the same centered, fully opaque style with the search-address
            // label colors. Only the text set in CalculateChildLayout differs between them.
            this.m_KeyZoomInLabel = new LabelNT(this.Rectangle, this.m_TextFont, String.Empty);
            this.m_KeyZoomInLabel.TextPosition         = TextPositionNT.StandardCenter;
            this.m_KeyZoomInLabel.BackgroundMode       = PanelBaseBackgroundModeNT.CompletelyOpaque;
            this.m_KeyZoomInLabel.ForegroundColor      = ColorNT.SearchAddressLabelForegroundColor;
            this.m_KeyZoomInLabel.BackgroundColor      = ColorNT.SearchAddressLabelBackgroundColor;
            
            this.m_KeyZoomOutLabel = new LabelNT(this.Rectangle, this.m_TextFont, String.Empty);
            this.m_KeyZoomOutLabel.TextPosition        = TextPositionNT.StandardCenter;
            this.m_KeyZoomOutLabel.BackgroundMode      = PanelBaseBackgroundModeNT.CompletelyOpaque;
            this.m_KeyZoomOutLabel.ForegroundColor     = ColorNT.SearchAddressLabelForegroundColor;
            this.m_KeyZoomOutLabel.BackgroundColor     = ColorNT.SearchAddressLabelBackgroundColor;
            
            this.m_KeyUpLabel = new LabelNT(this.Rectangle, this.m_TextFont, String.Empty);
            this.m_KeyUpLabel.TextPosition             = TextPositionNT.StandardCenter;
            this.m_KeyUpLabel.BackgroundMode           = PanelBaseBackgroundModeNT.CompletelyOpaque;
            this.m_KeyUpLabel.ForegroundColor          = ColorNT.SearchAddressLabelForegroundColor;
            this.m_KeyUpLabel.BackgroundColor          = ColorNT.SearchAddressLabelBackgroundColor;
            
            this.m_KeyDownLabel = new LabelNT(this.Rectangle, this.m_TextFont, String.Empty);
            this.m_KeyDownLabel.TextPosition           = TextPositionNT.StandardCenter;
            this.m_KeyDownLabel.BackgroundMode         = PanelBaseBackgroundModeNT.CompletelyOpaque;
            this.m_KeyDownLabel.ForegroundColor        = ColorNT.SearchAddressLabelForegroundColor;
            this.m_KeyDownLabel.BackgroundColor        = ColorNT.SearchAddressLabelBackgroundColor;
            
            this.m_KeyLeftLabel = new LabelNT(this.Rectangle, this.m_TextFont, String.Empty);
            this.m_KeyLeftLabel.TextPosition              = TextPositionNT.StandardCenter;
            this.m_KeyLeftLabel.BackgroundMode            = PanelBaseBackgroundModeNT.CompletelyOpaque;
            this.m_KeyLeftLabel.ForegroundColor           = ColorNT.SearchAddressLabelForegroundColor;
            this.m_KeyLeftLabel.BackgroundColor           = ColorNT.SearchAddressLabelBackgroundColor;
            
            this.m_KeyRightLabel = new LabelNT(this.Rectangle, this.m_TextFont, String.Empty);
            this.m_KeyRightLabel.TextPosition         = TextPositionNT.StandardCenter;
            this.m_KeyRightLabel.BackgroundMode       = PanelBaseBackgroundModeNT.CompletelyOpaque;
            this.m_KeyRightLabel.ForegroundColor      = ColorNT.SearchAddressLabelForegroundColor;
            this.m_KeyRightLabel.BackgroundColor      = ColorNT.SearchAddressLabelBackgroundColor;
            
            this.m_KeyMainMenuLabel = new LabelNT(this.Rectangle, this.m_TextFont, String.Empty);
            this.m_KeyMainMenuLabel.TextPosition       = TextPositionNT.StandardCenter;
            this.m_KeyMainMenuLabel.BackgroundMode     = PanelBaseBackgroundModeNT.CompletelyOpaque;
            this.m_KeyMainMenuLabel.ForegroundColor    = ColorNT.SearchAddressLabelForegroundColor;
            this.m_KeyMainMenuLabel.BackgroundColor    = ColorNT.SearchAddressLabelBackgroundColor;
            
            this.m_KeyVolumeUpLabel = new LabelNT(this.Rectangle, this.m_TextFont, String.Empty);
            this.m_KeyVolumeUpLabel.TextPosition        = TextPositionNT.StandardCenter;
            this.m_KeyVolumeUpLabel.BackgroundMode      = PanelBaseBackgroundModeNT.CompletelyOpaque;
            this.m_KeyVolumeUpLabel.ForegroundColor     = ColorNT.SearchAddressLabelForegroundColor;
            this.m_KeyVolumeUpLabel.BackgroundColor     = ColorNT.SearchAddressLabelBackgroundColor;
            
            this.m_KeyVolumeDownLabel = new LabelNT(this.Rectangle, this.m_TextFont, String.Empty);
            this.m_KeyVolumeDownLabel.TextPosition      = TextPositionNT.StandardCenter;
            this.m_KeyVolumeDownLabel.BackgroundMode    = PanelBaseBackgroundModeNT.CompletelyOpaque;
            this.m_KeyVolumeDownLabel.ForegroundColor   = ColorNT.SearchAddressLabelForegroundColor;
            this.m_KeyVolumeDownLabel.BackgroundColor   = ColorNT.SearchAddressLabelBackgroundColor;

            // The info label is transparent and has no colors of its own. It shows the "press a
            // key" prompt while a capture is pending and is empty the rest of the time.
            this.m_KeyInfoLabel        = new LabelNT(this.Rectangle, this.m_TextFont, String.Empty);
            this.m_KeyInfoLabel.TextPosition      = TextPositionNT.StandardCenter;
            this.m_KeyInfoLabel.BackgroundMode    = PanelBaseBackgroundModeNT.CompletelyTransparent;

            
            // Every box uses the same handler, so a new box must also get a branch in
            // KeysBox_OnClicked. Without one, the final else in that handler would bind it to
            // ACTION_MAIN_MENU.
            this.m_KeyZoomInBox = new MultiBoxNT(this.Rectangle, this.m_TextFont);
            this.m_KeyZoomInBox.TextPosition   = TextPositionNT.StandardCenter;
            this.m_KeyZoomInBox.ForegroundColor= ColorNT.SearchAddressBoxTextColor;
            this.m_KeyZoomInBox.OnClickedEvent += new OnClickedHandlerNT(this.KeysBox_OnClicked);
            this.m_KeyZoomOutBox = new MultiBoxNT(this.Rectangle, this.m_TextFont);
            this.m_KeyZoomOutBox.TextPosition   = TextPositionNT.StandardCenter;
            this.m_KeyZoomOutBox.ForegroundColor= ColorNT.SearchAddressBoxTextColor;
            this.m_KeyZoomOutBox.OnClickedEvent += new OnClickedHandlerNT(this.KeysBox_OnClicked);
            this.m_KeyUpBox = new MultiBoxNT(this.Rectangle, this.m_TextFont);
            this.m_KeyUpBox.TextPosition   = TextPositionNT.StandardCenter;
            this.m_KeyUpBox.ForegroundColor= ColorNT.SearchAddressBoxTextColor;
            this.m_KeyUpBox.OnClickedEvent += new OnClickedHandlerNT(this.KeysBox_OnClicked);
            this.m_KeyDownBox = new MultiBoxNT(this.Rectangle, this.m_TextFont);
            this.m_KeyDownBox.TextPosition   = TextPositionNT.StandardCenter;
            this.m_KeyDownBox.ForegroundColor= ColorNT.SearchAddressBoxTextColor;
            this.m_KeyDownBox.OnClickedEvent += new OnClickedHandlerNT(this.KeysBox_OnClicked);
            this.m_KeyLeftBox = new MultiBoxNT(this.Rectangle, this.m_TextFont);
            this.m_KeyLeftBox.TextPosition   = TextPositionNT.StandardCenter;
            this.m_KeyLeftBox.ForegroundColor= ColorNT.SearchAddressBoxTextColor;
            this.m_KeyLeftBox.OnClickedEvent += new OnClickedHandlerNT(this.KeysBox_OnClicked);
            this.m_KeyRightBox = new MultiBoxNT(this.Rectangle, this.m_TextFont);
            this.m_KeyRightBox.TextPosition   = TextPositionNT.StandardCenter;
            this.m_KeyRightBox.ForegroundColor= ColorNT.SearchAddressBoxTextColor;
            this.m_KeyRightBox.OnClickedEvent += new OnClickedHandlerNT(this.KeysBox_OnClicked);
            this.m_KeyMainMenuBox = new MultiBoxNT(this.Rectangle, this.m_TextFont);
            this.m_KeyMainMenuBox.TextPosition   = TextPositionNT.StandardCenter;
            this.m_KeyMainMenuBox.ForegroundColor= ColorNT.SearchAddressBoxTextColor;
            this.m_KeyMainMenuBox.OnClickedEvent += new OnClickedHandlerNT(this.KeysBox_OnClicked);
            this.m_KeyVolumeUpBox = new MultiBoxNT(this.Rectangle, this.m_TextFont);
            this.m_KeyVolumeUpBox.TextPosition   = TextPositionNT.StandardCenter;
            this.m_KeyVolumeUpBox.ForegroundColor= ColorNT.SearchAddressBoxTextColor;
            this.m_KeyVolumeUpBox.OnClickedEvent += new OnClickedHandlerNT(this.KeysBox_OnClicked);
            this.m_KeyVolumeDownBox = new MultiBoxNT(this.Rectangle, this.m_TextFont);
            this.m_KeyVolumeDownBox.TextPosition   = TextPositionNT.StandardCenter;
            this.m_KeyVolumeDownBox.ForegroundColor= ColorNT.SearchAddressBoxTextColor;
            this.m_KeyVolumeDownBox.OnClickedEvent += new OnClickedHandlerNT(this.KeysBox_OnClicked);
            
            // HardwareKeyFound receives each captured key from the wrapper while assign mode is
            // on.
            HardwareKeyWrapperNT.Instance.KeyFoundEvent += new OnHardwareKeyHandlerNT(this.HardwareKeyFound);

            // Dispose walks this array to dispose the children, so any new control should also be
            // added here. The info label is listed last.
            this.ChildElements = new IGUIElement[]
            {
                m_TitleLabel,
                m_SubitleLabel,
                m_LeftButton,
                m_RightButton,
                m_OkButton,
                m_KeyZoomInLabel,
                m_KeyZoomOutLabel,
                m_KeyUpLabel,
                m_KeyDownLabel,
                m_KeyLeftLabel,
                m_KeyRightLabel,
                m_KeyMainMenuLabel,
                m_KeyVolumeUpLabel,
                m_KeyVolumeDownLabel,
                m_KeyZoomInBox,
                m_KeyZoomOutBox,
                m_KeyUpBox,
                m_KeyDownBox,
                m_KeyLeftBox,
                m_KeyRightBox,
                m_KeyMainMenuBox,
                m_KeyVolumeUpBox,
                m_KeyVolumeDownBox,
                m_KeyInfoLabel
            };
        }

        /// <summary>
        /// Detaches all handlers before disposing the children. Removing a handler with a new
        /// delegate instance works because C# delegates compare equal when their target and method
        /// match.
        /// </summary>
        public override void Dispose()
        {
            if (m_OkButton != null)
            {
                this.m_OkButton.OnClickedEvent -= new OnClickedHandlerNT(OkButton_OnClicked);
            }
            if (m_KeyZoomInBox != null)
            {
                this.m_KeyZoomInBox.OnClickedEvent -= new OnClickedHandlerNT(this.KeysBox_OnClicked);
            }
            if (m_KeyZoomOutBox != null)
            {
                this.m_KeyZoomOutBox.OnClickedEvent -= new OnClickedHandlerNT(this.KeysBox_OnClicked);
            }
            if (m_KeyUpBox != null)
            {
                this.m_KeyUpBox.OnClickedEvent -= new OnClickedHandlerNT(this.KeysBox_OnClicked);
            }
            if (m_KeyDownBox != null)
            {
                this.m_KeyDownBox.OnClickedEvent -= new OnClickedHandlerNT(this.KeysBox_OnClicked);
            }
            if (m_KeyLeftBox != null)
            {
                this.m_KeyLeftBox.OnClickedEvent -= new OnClickedHandlerNT(this.KeysBox_OnClicked);
            }
            if (m_KeyRightBox != null)
            {
                this.m_KeyRightBox.OnClickedEvent -= new OnClickedHandlerNT(this.KeysBox_OnClicked);
            }
            if (m_KeyMainMenuBox != null)
            {
                this.m_KeyMainMenuBox.OnClickedEvent -= new OnClickedHandlerNT(this.KeysBox_OnClicked);
            }
            if (m_KeyVolumeUpBox != null)
            {
                this.m_KeyVolumeUpBox.OnClickedEvent -= new OnClickedHandlerNT(this.KeysBox_OnClicked);
            }
            if (m_KeyVolumeDownBox != null)
            {
                this.m_KeyVolumeDownBox.OnClickedEvent -= new OnClickedHandlerNT(this.KeysBox_OnClicked);
            }

            // Without this line the wrapper singleton would keep a reference to this dialog and
            // keep calling HardwareKeyFound after disposal.
            HardwareKeyWrapperNT.Instance.KeyFoundEvent -= new OnHardwareKeyHandlerNT(this.HardwareKeyFound);
            
            if (this.ChildElements != null)
            {
                // Only children that implement IDisposable are disposed, and their slots are set
                // to null. Other children stay in the array.
                for (int i = 0; i  < this.ChildElements.Length; ++i)
                {
                    if(this.ChildElements[i] is IDisposable)
                    {
                        ((IDisposable)this.ChildElements[i]).Dispose();
                       this.ChildElements[i] = null;
                    }
                }
            }

            // The base class is disposed last, after the children and handlers are released.
            base.Dispose();
        }
        #endregion

        #region Methods
        /// <summary>
        /// Must run each time the dialog is opened, before it is shown. Until then every slot is
        /// null and each box would read KEY_WRAPPER_UNDEFINED. Calling it again throws away unsaved
        /// edits.
        /// </summary>
        public void StartUsing()
        {
            // Slot i receives GetAssignKey((KeyAction)i). This keeps the array's positions in line
            // with the (int)KeyAction casts used in the handlers, for all 15 slots including those
            // the dialog does not show.
            for(int i = 0; i < m_KeyInfoArray.Length; ++i)
            {
                m_KeyInfoArray[i] = HardwareKeyWrapperNT.Instance.GetAssignKey((HardwareKeyWrapperNT.KeyAction)i);
            }
            this.AssignHardwareKeyText();
        }

        /// <summary>
        /// Fills the whole parent rectangle, places each control from the layout tables and sets
        /// the localized texts. It then refreshes the box texts from the working array and calls
        /// the base class last, once all children are set.
        /// </summary>
        public override void CalculateChildLayout()
        {
            this.Rectangle = this.ParentRectangle;
           
            // The title's localization key is looked up again on every layout pass, so the text
            // follows the current language.
            this.m_TitleLabel.Text = LocalizerNT.Localize("SETTINGS_MENU_SYSTEM_INFO");
            this.m_TitleLabel.CalculateChildLayout();
            this.m_SubitleLabel.CalculateChildLayout();

            this.m_LeftButton.RelativeLocation     = LayoutNT.GetPosition(LayoutPositionsNT.STANDARD_LEFT_BUTTON_POSITION);
            this.m_RightButton.RelativeLocation    = LayoutNT.GetPosition(LayoutPositionsNT.STANDARD_RIGHT_BUTTON_POSITION);
            this.m_OkButton.RelativeLocation       = LayoutNT.GetPosition(LayoutPositionsNT.STANDARD_OK_BUTTON_POSITION);
            // The arrow buttons keep their positions and visibility, but their Enable is false in
            // this dialog.
            this.m_LeftButton.Enable               = false;
            this.m_RightButton.Enable              = false;

            this.m_KeyInfoLabel.Rectangle      = LayoutNT.GetRectangle(LayoutRectanglesNT.KEY_ASSIGN_INFO_LABEL_RECTANGLE);
            
            this.m_KeyZoomInLabel.Rectangle    = LayoutNT.GetRectangle(LayoutRectanglesNT.KEY_ASSIGN_ZOOM_IN_LABEL_RECTANGLE);
            this.m_KeyZoomInBox.Rectangle      = LayoutNT.GetRectangle(LayoutRectanglesNT.KEY_ASSIGN_ZOOM_IN_BOX_RECTANGLE);
            this.m_KeyZoomOutLabel.Rectangle   = LayoutNT.GetRectangle(LayoutRectanglesNT.KEY_ASSIGN_ZOOM_OUT_LABEL_RECTANGLE);
            this.m_KeyZoomOutBox.Rectangle     = LayoutNT.GetRectangle(LayoutRectanglesNT.KEY_ASSIGN_ZOOM_OUT_BOX_RECTANGLE);

            this.m_KeyUpLabel.Rectangle        = LayoutNT.GetRectangle(LayoutRectanglesNT.KEY_ASSIGN_UP_LABEL_RECTANGLE);
            this.m_KeyUpBox.Rectangle          = LayoutNT.GetRectangle(LayoutRectanglesNT.KEY_ASSIGN_UP_BOX_RECTANGLE);
            this.m_KeyDownLabel.Rectangle      = LayoutNT.GetRectangle(LayoutRectanglesNT.KEY_ASSIGN_DOWN_LABEL_RECTANGLE);
            this.m_KeyDownBox.Rectangle        = LayoutNT.GetRectangle(LayoutRectanglesNT.KEY_ASSIGN_DOWN_BOX_RECTANGLE);
            this.m_KeyLeftLabel.Rectangle      = LayoutNT.GetRectangle(LayoutRectanglesNT.KEY_ASSIGN_LEFT_LABEL_RECTANGLE);
            this.m_KeyLeftBox.Rectangle        = LayoutNT.GetRectangle(LayoutRectanglesNT.KEY_ASSIGN_LEFT_BOX_RECTANGLE);
            this.m_KeyRightLabel.Rectangle     = LayoutNT.GetRectangle(LayoutRectanglesNT.KEY_ASSIGN_RIGHT_LABEL_RECTANGLE);
            this.m_KeyRightBox.Rectangle       = LayoutNT.GetRectangle(LayoutRectanglesNT.KEY_ASSIGN_RIGHT_BOX_RECTANGLE);

            this.m_KeyMainMenuLabel.Rectangle  = LayoutNT.GetRectangle(LayoutRectanglesNT.KEY_ASSIGN_MAIN_MENU_LABEL_RECTANGLE);
            this.m_KeyMainMenuBox.Rectangle    = LayoutNT.GetRectangle(LayoutRectanglesNT.KEY_ASSIGN_MAIN_MENU_BOX_RECTANGLE);
            this.m_KeyVolumeUpLabel.Rectangle  = LayoutNT.GetRectangle(LayoutRectanglesNT.KEY_ASSIGN_VOLUME_UP_LABEL_RECTANGLE);
            this.m_KeyVolumeUpBox.Rectangle    = LayoutNT.GetRectangle(LayoutRectanglesNT.KEY_ASSIGN_VOLUME_UP_BOX_RECTANGLE);
            this.m_KeyVolumeDownLabel.Rectangle= LayoutNT.GetRectangle(LayoutRectanglesNT.KEY_ASSIGN_VOLUME_DOWN_LABEL_RECTANGLE);
            this.m_KeyVolumeDownBox.Rectangle  = LayoutNT.GetRectangle(LayoutRectanglesNT.KEY_ASSIGN_VOLUME_DOWN_BOX_RECTANGLE);
            
            // The shared font's size is set once here, after the rectangles, and applies to the
            // single FontNT object that every label and box was given.
            this.m_TextFont.Size               = LayoutNT.GetSize(LayoutSizesNT.SEARCH_ADDRESS_BUTTON_FONT_SIZE);

            this.m_KeyZoomInLabel.Text         = LocalizerNT.Localize("SETTINGS_KEY_MAPPING_ZOOM_IN");
            this.m_KeyZoomOutLabel.Text        = LocalizerNT.Localize("SETTINGS_KEY_MAPPING_ZOOM_OUT");
            this.m_KeyUpLabel.Text             = LocalizerNT.Localize("SETTINGS_KEY_MAPPING_UP");
            this.m_KeyDownLabel.Text           = LocalizerNT.Localize("SETTINGS_KEY_MAPPING_DOWN");
            this.m_KeyLeftLabel.Text           = LocalizerNT.Localize("SETTINGS_KEY_MAPPING_LEFT");
            this.m_KeyRightLabel.Text          = LocalizerNT.Localize("SETTINGS_KEY_MAPPING_RIGHT");
            this.m_KeyMainMenuLabel.Text       = LocalizerNT.Localize("SETTINGS_KEY_MAPPING_MAIN_MENU");
            this.m_KeyVolumeUpLabel.Text       = LocalizerNT.Localize("SETTINGS_KEY_MAPPING_VOLUME_UP");
            this.m_KeyVolumeDownLabel.Text     = LocalizerNT.Localize("SETTINGS_KEY_MAPPING_VOLUME_DOWN");
            // A layout pass clears any capture prompt, even though assign mode on the wrapper is
            // not switched off here.
            this.m_KeyInfoLabel.Text           = "";

            // Reads m_KeyInfoArray rather than the wrapper, so edits not yet confirmed with OK
            // survive a relayout.
            this.AssignHardwareKeyText();

            base.CalculateChildLayout();
        }
        
        /// <summary>
        /// A settings change, such as a new language, reruns the full layout. This re-reads every
        /// localized string and layout size.
        /// </summary>
        public override void OnSettingsChanged()
        {
            CalculateChildLayout();
        }

        /// <summary>
        /// Draws nothing while hidden; otherwise the base class draws the background and children.
        /// </summary>
        public override void Draw(BitmapNT SurfaceBitmap, Rectangle ScreenRectangle)
        {
            if (!this.Visible)
            {
                return;
            }
            
            base.Draw(SurfaceBitmap, ScreenRectangle);
        }

        #endregion

        #region private

        /// <summary>
        /// For each of the nine shown actions, writes the bound key's GetKeyName() into its box, or
        /// the localized KEY_WRAPPER_UNDEFINED text if the slot is null. For example, if Up's key
        /// is moved to Left, Up's slot becomes null and the Up box reads undefined.
        /// </summary>
        private void AssignHardwareKeyText()
        {
            this.m_KeyLeftBox.Text        = this.m_KeyInfoArray[(int)HardwareKeyWrapperNT.KeyAction.ACTION_LEFT] == null ? LocalizerNT.Localize("KEY_WRAPPER_UNDEFINED") : this.m_KeyInfoArray[(int)HardwareKeyWrapperNT.KeyAction.ACTION_LEFT].GetKeyName();
            this.m_KeyRightBox.Text       = this.m_KeyInfoArray[(int)HardwareKeyWrapperNT.KeyAction.ACTION_RIGHT] == null ? LocalizerNT.Localize("KEY_WRAPPER_UNDEFINED") : this.m_KeyInfoArray[(int)HardwareKeyWrapperNT.KeyAction.ACTION_RIGHT].GetKeyName();
            this.m_KeyUpBox.Text          = this.m_KeyInfoArray[(int)HardwareKeyWrapperNT.KeyAction.ACTION_UP] == null ? LocalizerNT.Localize("KEY_WRAPPER_UNDEFINED") : this.m_KeyInfoArray[(int)HardwareKeyWrapperNT.KeyAction.ACTION_UP].GetKeyName();
            this.m_KeyDownBox.Text        = this.m_KeyInfoArray[(int)HardwareKeyWrapperNT.KeyAction.ACTION_DOWN] == null ? LocalizerNT.Localize("KEY_WRAPPER_UNDEFINED") : this.m_KeyInfoArray[(int)HardwareKeyWrapperNT.KeyAction.ACTION_DOWN].GetKeyName();
            this.m_KeyZoomInBox.Text      = this.m_KeyInfoArray[(int)HardwareKeyWrapperNT.KeyAction.ACTION_ZOOM_IN] == null ? LocalizerNT.Localize("KEY_WRAPPER_UNDEFINED") : this.m_KeyInfoArray[(int)HardwareKeyWrapperNT.KeyAction.ACTION_ZOOM_IN].GetKeyName();
            this.m_KeyZoomOutBox.Text     = this.m_KeyInfoArray[(int)HardwareKeyWrapperNT.KeyAction.ACTION_ZOOM_OUT] == null ? LocalizerNT.Localize("KEY_WRAPPER_UNDEFINED") : this.m_KeyInfoArray[(int)HardwareKeyWrapperNT.KeyAction.ACTION_ZOOM_OUT].GetKeyName();
            this.m_KeyMainMenuBox.Text    = this.m_KeyInfoArray[(int)HardwareKeyWrapperNT.KeyAction.ACTION_MAIN_MENU] == null ? LocalizerNT.Localize("KEY_WRAPPER_UNDEFINED") : this.m_KeyInfoArray[(int)HardwareKeyWrapperNT.KeyAction.ACTION_MAIN_MENU].GetKeyName();
            this.m_KeyVolumeUpBox.Text    = this.m_KeyInfoArray[(int)HardwareKeyWrapperNT.KeyAction.ACTION_VOLUME_UP] == null ? LocalizerNT.Localize("KEY_WRAPPER_UNDEFINED") : this.m_KeyInfoArray[(int)HardwareKeyWrapperNT.KeyAction.ACTION_VOLUME_UP].GetKeyName();
            this.m_KeyVolumeDownBox.Text  = this.m_KeyInfoArray[(int)HardwareKeyWrapperNT.KeyAction.ACTION_VOLUME_DOWN] == null ? LocalizerNT.Localize("KEY_WRAPPER_UNDEFINED") : this.m_KeyInfoArray[(int)HardwareKeyWrapperNT.KeyAction.ACTION_VOLUME_DOWN].GetKeyName();

        }
        #region Events

        /// <summary>
        /// Commits the working array: each non-null slot among the nine shown actions is passed to
        /// AddKey with its scan code and action. Slots that are null get no AddKey call. After that
        /// it leaves assign mode, restarts normal mode, clears the prompt and fires OnBackEvent to
        /// close the dialog.
        /// </summary>
        private void OkButton_OnClicked(Object Sender, Point Location, bool LongClick)
        {
            if(this.m_KeyInfoArray[(int)HardwareKeyWrapperNT.KeyAction.ACTION_LEFT] != null)
            {
                HardwareKeyWrapperNT.Instance.AddKey(this.m_KeyInfoArray[(int)HardwareKeyWrapperNT.KeyAction.ACTION_LEFT].KeyScanCode, HardwareKeyWrapperNT.KeyAction.ACTION_LEFT);
            }

            if (this.m_KeyInfoArray[(int)HardwareKeyWrapperNT.KeyAction.ACTION_RIGHT] != null)
            {
                HardwareKeyWrapperNT.Instance.AddKey(this.m_KeyInfoArray[(int)HardwareKeyWrapperNT.KeyAction.ACTION_RIGHT].KeyScanCode, HardwareKeyWrapperNT.KeyAction.ACTION_RIGHT);
            }

            if (this.m_KeyInfoArray[(int)HardwareKeyWrapperNT.KeyAction.ACTION_UP] != null)
            {
                HardwareKeyWrapperNT.Instance.AddKey(this.m_KeyInfoArray[(int)HardwareKeyWrapperNT.KeyAction.ACTION_UP].KeyScanCode, HardwareKeyWrapperNT.KeyAction.ACTION_UP);
            }

            if (this.m_KeyInfoArray[(int)HardwareKeyWrapperNT.KeyAction.ACTION_DOWN] != null)
            {
                HardwareKeyWrapperNT.Instance.AddKey(this.m_KeyInfoArray[(int)HardwareKeyWrapperNT.KeyAction.ACTION_DOWN].KeyScanCode, HardwareKeyWrapperNT.KeyAction.ACTION_DOWN);
            }

            if (this.m_KeyInfoArray[(int)HardwareKeyWrapperNT.KeyAction.ACTION_ZOOM_IN] != null)
            {
                HardwareKeyWrapperNT.Instance.AddKey(this.m_KeyInfoArray[(int)HardwareKeyWrapperNT.KeyAction.ACTION_ZOOM_IN].KeyScanCode, HardwareKeyWrapperNT.KeyAction.ACTION_ZOOM_IN);
            }

            if (this.m_KeyInfoArray[(int)HardwareKeyWrapperNT.KeyAction.ACTION_ZOOM_OUT] != null)
            {
                HardwareKeyWrapperNT.Instance.AddKey(this.m_KeyInfoArray[(int)HardwareKeyWrapperNT.KeyAction.ACTION_ZOOM_OUT].KeyScanCode, HardwareKeyWrapperNT.KeyAction.ACTION_ZOOM_OUT);
            }

            if (this.m_KeyInfoArray[(int)HardwareKeyWrapperNT.KeyAction.ACTION_MAIN_MENU] != null)
            {
                HardwareKeyWrapperNT.Instance.AddKey(this.m_KeyInfoArray[(int)HardwareKeyWrapperNT.KeyAction.ACTION_MAIN_MENU].KeyScanCode, HardwareKeyWrapperNT.KeyAction.ACTION_MAIN_MENU);
            }

            if (this.m_KeyInfoArray[(int)HardwareKeyWrapperNT.KeyAction.ACTION_VOLUME_UP] != null)
            {
                HardwareKeyWrapperNT.Instance.AddKey(this.m_KeyInfoArray[(int)HardwareKeyWrapperNT.KeyAction.ACTION_VOLUME_UP].KeyScanCode, HardwareKeyWrapperNT.KeyAction.ACTION_VOLUME_UP);
            }

            if (this.m_KeyInfoArray[(int)HardwareKeyWrapperNT.KeyAction.ACTION_VOLUME_DOWN] != null)
            {
                HardwareKeyWrapperNT.Instance.AddKey(this.m_KeyInfoArray[(int)HardwareKeyWrapperNT.KeyAction.ACTION_VOLUME_DOWN].KeyScanCode, HardwareKeyWrapperNT.KeyAction.ACTION_VOLUME_DOWN);
            }
            
            // Runs only after all AddKey calls, so normal mode is uninitialised and initialised
            // again with the bindings just added.
            HardwareKeyWrapperNT.Instance.SetAssignMode(false);

            HardwareKeyWrapperNT.Instance.UnInitialiseNormalMode();
            HardwareKeyWrapperNT.Instance.InitialiseNormalMode();
            this.m_KeyInfoLabel.Text = "";

            // The click location and long-click flag from the OK button are passed on unchanged.
            OnBackEvent.Fire(this, Location, LongClick);
        }

        /// <summary>
        /// Starts a capture. It shows the prompt, switches the wrapper into assign mode and records
        /// in m_CurrentAction which action the next key is for. Sender is matched by Equals against
        /// each box, so it must not be null.
        /// </summary>
        private void KeysBox_OnClicked(Object Sender, Point Location, bool LongClick)
        {
            this.m_KeyInfoLabel.Text = LocalizerNT.Localize("SETTINGS_KEY_MAPPING_PRESS_KEY");
            HardwareKeyWrapperNT.Instance.SetAssignMode(true);

            if(Sender.Equals(this.m_KeyZoomInBox))
            {
                m_CurrentAction = HardwareKeyWrapperNT.KeyAction.ACTION_ZOOM_IN;
            }
            else if (Sender.Equals(this.m_KeyZoomOutBox))
            {
                m_CurrentAction = HardwareKeyWrapperNT.KeyAction.ACTION_ZOOM_OUT;
            }
            else if (Sender.Equals(this.m_KeyLeftBox))
            {
                m_CurrentAction = HardwareKeyWrapperNT.KeyAction.ACTION_LEFT;
            }
            else if (Sender.Equals(this.m_KeyRightBox))
            {
                m_CurrentAction = HardwareKeyWrapperNT.KeyAction.ACTION_RIGHT;
            }
            else if (Sender.Equals(this.m_KeyUpBox))
            {
                m_CurrentAction = HardwareKeyWrapperNT.KeyAction.ACTION_UP;
            }
            else if (Sender.Equals(this.m_KeyDownBox))
            {
                m_CurrentAction = HardwareKeyWrapperNT.KeyAction.ACTION_DOWN;
            }
            else if (Sender.Equals(this.m_KeyVolumeUpBox))
            {
                m_CurrentAction = HardwareKeyWrapperNT.KeyAction.ACTION_VOLUME_UP;
            }
            else if (Sender.Equals(this.m_KeyVolumeDownBox))
            {
                m_CurrentAction = HardwareKeyWrapperNT.KeyAction.ACTION_VOLUME_DOWN;
            }
            else
            {
                // Any sender not matched above ends up here, which in practice is
                // m_KeyMainMenuBox.
                m_CurrentAction = HardwareKeyWrapperNT.KeyAction.ACTION_MAIN_MENU;
            }

            // Asks the application to redraw so the prompt becomes visible.
            m_IRealApplication.OnInvalidate();
        }

        /// <summary>
        /// Binds a captured key to the pending action. It builds a KeyInfoNT from the four codes,
        /// m_CurrentAction and IsHandledKey, clears every slot that already holds the same key,
        /// stores the new entry and refreshes the box texts. Assign mode stays on here; in this
        /// file only OkButton_OnClicked turns it off.
        /// </summary>
        private void HardwareKeyFound(object s, KeyScanCodeNT Key)
        {
            this.m_KeyInfoLabel.Text = "";

            KeyInfoNT KeyInfo = new KeyInfoNT(Key.Code1, Key.Code2, Key.Code3, Key.Code4, m_CurrentAction, Key.IsHandledKey);
            
            // Ensures a key belongs to at most one action. For example, if key X is bound to Up
            // and the user taps the Left box and presses X, Up's slot is set to null and Left gets
            // X. The scan covers all 15 slots, including those not shown.
            for(int i = 0; i < this.m_KeyInfoArray.Length; ++i)
            {
                if(this.m_KeyInfoArray[i] != null && KeyInfo.CompareKeys(this.m_KeyInfoArray[i].KeyScanCode))
                {
                    this.m_KeyInfoArray[i] = null;
                }
            }

            // The pending action's value is used directly as the array index, matching the layout
            // that StartUsing set up.
            this.m_KeyInfoArray[(int)m_CurrentAction] = KeyInfo;
            AssignHardwareKeyText();

            // Redraw so the cleared prompt and the updated key names appear.
            m_IRealApplication.OnInvalidate();
        }
        #endregion
        #endregion
    }
}
