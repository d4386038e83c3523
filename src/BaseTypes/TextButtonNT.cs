/*
 * Draws a button that puts a line of text over the base button image, with separate text colors
 * for the normal, pressed and disabled states. Each constructor hands its image arguments to the
 * matching base constructor and stores the text, font and normal-state color. The pressed and
 * disabled colors keep their field defaults until SetColorForKeyStates replaces them. Draw lets
 * the base paint first and then writes the text over the whole button area in the normal or
 * disabled color, depending on Enable; DrawPressed does the same with the pressed color. Text,
 * font and position are read through the properties at draw time, so changes show at the next
 * redraw.
 */
namespace ZenriTix.OBTATIX.FenteNor.BaseTypes
{
    using ZenriTix.OBTATIX.FenteNor.WindowsCE;
    using LocalOpenNETCF.Drawing;
    using System.Drawing;
    using System.Runtime.CompilerServices;

    public class TextButtonNT : ButtonNT
    {
        // Fields
        private string m_Text = string.Empty;
        /// <summary>
        /// Used only by Draw when the button is disabled. DrawPressed returns early for disabled
        /// buttons, so there is no pressed-and-disabled color.
        /// </summary>
        private ColorNT m_TextColorDisabled = ColorNT.ButtonDisabledTextColor;
        /// <summary>
        /// Starts equal to the normal-state default. Only SetColorForKeyStates changes it, since
        /// the TextColor property and the constructors touch only the normal color.
        /// </summary>
        private ColorNT m_TextColorPressed = ColorNT.ButtonEnabledTextColor;
        private ColorNT m_TextColorUsual = ColorNT.ButtonEnabledTextColor;
        /// <summary>
        /// Null until a constructor stores LineFont. Every constructor here assigns it, passing
        /// through whatever the caller gave.
        /// </summary>
        private ZenriTix.OBTATIX.FenteNor.WindowsCE.FontNT m_TextFont = null;
        /// <summary>
        /// Every constructor leaves this at StandardCenter; change it through TextPosition.
        /// </summary>
        private TextPositionNT m_TextPosition = TextPositionNT.StandardCenter;

        // Methods
        public TextButtonNT(ContentPanelNT ParentPanel, ZenriTix.OBTATIX.FenteNor.WindowsCE.BitmapNT Bitmap, string LineString, ZenriTix.OBTATIX.FenteNor.WindowsCE.FontNT LineFont, ColorNT LineColor) : base((PanelBaseNT) ParentPanel, Bitmap)
        {
            // The same three assignments close every constructor. Only the base call differs: a
            // single bitmap, a normal/pressed pair, a bitmap triple with the UseReferenceBitmap
            // flag, or image resource IDs.
            this.m_Text = LineString;
            this.m_TextColorUsual = LineColor;
            this.m_TextFont = LineFont;
        }

        public TextButtonNT(ContentPanelNT ParentPanel, ZenriTix.OBTATIX.FenteNor.WindowsCE.BitmapNT NormalBitmap, ZenriTix.OBTATIX.FenteNor.WindowsCE.BitmapNT PressedBitmap, string LineString, ZenriTix.OBTATIX.FenteNor.WindowsCE.FontNT LineFont, ColorNT LineColor) : base((PanelBaseNT) ParentPanel, NormalBitmap, PressedBitmap)
        {
            this.m_Text = LineString;
            this.m_TextColorUsual = LineColor;
            this.m_TextFont = LineFont;
        }

        public TextButtonNT(ContentPanelNT ParentPanel, amBitmap NormalBitmap, amBitmap PressedBitmap, amBitmap DisabledBitmap, bool UseReferenceBitmap, string LineString, ZenriTix.OBTATIX.FenteNor.WindowsCE.FontNT LineFont, ColorNT LineColor) : base((PanelBaseNT) ParentPanel, NormalBitmap, PressedBitmap, DisabledBitmap, UseReferenceBitmap)
        {
            this.m_Text = LineString;
            this.m_TextColorUsual = LineColor;
            this.m_TextFont = LineFont;
        }

        public TextButtonNT(ContentPanelNT ParentPanel, ZenriTix.OBTATIX.FenteNor.WindowsCE.ImageResourceNT NormalResourceID, string LineString, ZenriTix.OBTATIX.FenteNor.WindowsCE.FontNT LineFont, ColorNT LineColor) : base((PanelBaseNT) ParentPanel, NormalResourceID)
        {
            this.m_Text = LineString;
            this.m_TextColorUsual = LineColor;
            this.m_TextFont = LineFont;
        }

        public TextButtonNT(ContentPanelNT ParentPanel, ZenriTix.OBTATIX.FenteNor.WindowsCE.ImageResourceNT NormalResourceID, ZenriTix.OBTATIX.FenteNor.WindowsCE.ImageResourceNT PressedResourceID, string LineString, ZenriTix.OBTATIX.FenteNor.WindowsCE.FontNT LineFont, ColorNT LineColor) : base((PanelBaseNT) ParentPanel, NormalResourceID, PressedResourceID)
        {
            this.m_Text = LineString;
            this.m_TextColorUsual = LineColor;
            this.m_TextFont = LineFont;
        }

        public TextButtonNT(ContentPanelNT ParentPanel, ZenriTix.OBTATIX.FenteNor.WindowsCE.ImageResourceNT NormalResourceID, ZenriTix.OBTATIX.FenteNor.WindowsCE.ImageResourceNT PressedResourceID, ZenriTix.OBTATIX.FenteNor.WindowsCE.ImageResourceNT DisabledResourceID, string LineString, ZenriTix.OBTATIX.FenteNor.WindowsCE.FontNT LineFont, ColorNT LineColor) : base((PanelBaseNT) ParentPanel, NormalResourceID, PressedResourceID, DisabledResourceID)
        {
            this.m_Text = LineString;
            this.m_TextColorUsual = LineColor;
            this.m_TextFont = LineFont;
        }

        /// <summary>
        /// Draw the Button
        /// </summary>
        /// <param name="Graphics"></param>
        /// <param name="ScreenRectangle"></param>
        public override void Draw(GraphicsEx Graphics, Rectangle ScreenRectangle)
        {
            if (!this.Visible)
            {
                return;
            }
            base.Draw(Graphics, ScreenRectangle);
            // The text area is the whole button rectangle at its absolute location, not
            // ScreenRectangle, so placement inside the button is left to TextPosition. For
            // example, a button at (10,20) sized 80x30 gives the rectangle (10,20,80,30).
            Rectangle drawingArea = new Rectangle(base.AbsoluteLocation.X, base.AbsoluteLocation.Y, base.Width, base.Height);
            // Enable only picks the color; the text is drawn in both cases.
            if (base.Enable)
            {
                AlgorithmsNT.DrawTextIntoRectangle(Graphics, this.TextFont, this.Text, drawingArea, this.m_TextColorUsual, this.TextPosition);
            }
            else
            {
                AlgorithmsNT.DrawTextIntoRectangle(Graphics, this.TextFont, this.Text, drawingArea, this.m_TextColorDisabled, this.TextPosition);
            }
        }

        /// <summary>
        /// Draw the pressed state of the Button
        /// </summary>
        /// <param name="Graphics"></param>
        /// <param name="ScreenRectangle"></param>
        /// <param name="Location"></param>
        public override void DrawPressed(GraphicsEx Graphics, Rectangle ScreenRectangle, Point Location)
        {
            // A hidden or disabled button, or a Location the button does not intersect, returns
            // without drawing either the base pressed face or the text.
            if ((!this.Visible || !base.Enable) || !base.IntersectsWith(Location))
            {
                return;
            }
            base.DrawPressed(Graphics, ScreenRectangle, Location);
            Rectangle drawingArea = new Rectangle(base.AbsoluteLocation.X, base.AbsoluteLocation.Y, base.Width, base.Height);
            AlgorithmsNT.DrawTextIntoRectangle(Graphics, this.TextFont, this.Text, drawingArea, this.m_TextColorPressed, this.TextPosition);
        }

        /// <summary>
        /// Set the colors
        /// </summary>
        /// <param name="UsualState"></param>
        /// <param name="PressedState"></param>
        /// <param name="DisabledState"></param>
        public void SetColorForKeyStates(ColorNT UsualState, ColorNT PressedState, ColorNT DisabledState)
        {
            // Replaces all three colors at once. To change a single state, pass the current values
            // for the others. Afterwards only the normal color can be read back, through
            // TextColor.
            this.m_TextColorUsual = UsualState;
            this.m_TextColorPressed = PressedState;
            this.m_TextColorDisabled = DisabledState;
        }

        // Properties
        /// <summary>
        /// the Color parameter
        /// </summary>
        public ColorNT TextColor
        {
            // TextColor maps only to the normal-state color; setting it leaves the pressed and
            // disabled colors unchanged.
            get
            {
                return this.m_TextColorUsual;
            }
            set
            {
                this.m_TextColorUsual = value;
            }
        }

        /// <summary>
        /// the Font parameter
        /// </summary>
        public ZenriTix.OBTATIX.FenteNor.WindowsCE.FontNT TextFont
        {
            get
            {
                return this.m_TextFont;
            }
            set
            {
                this.m_TextFont = value;
            }
        }

        /// <summary>
        /// Te Text parameter
        /// </summary>
        public string Text
        {
            get
            {
                return this.m_Text;
            }
            set
            {
                this.m_Text = value;
            }
        }

        public TextPositionNT TextPosition
        {
            get
            {
                return this.m_TextPosition;
            }
            set
            {
                this.m_TextPosition = value;
            }
        }
    }
}
