using System;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;

using LocalOpenNETCF.Drawing;
using ZenriTix.OBTATIX.FenteNor.BaseTypes;
using ZenriTix.OBTATIX.FenteNor.WindowsCE;

namespace ZenriTix.OBTATIX.FenteNor.BaseTypes
{
    /// <summary>
    /// Class that implements multiline text.
    /// </summary>
    public class MultiLineNT : PanelBaseNT
    {
        #region FIELDS

        /// <summary>
        /// These are shared across instances, and MultiLineWithBorderNT and MultiBoxNT inherit
        /// them.
        /// </summary>
        protected static readonly ColorNT MULTILINE_FOREGROUND_COLOR = new ColorNT(InterfaceColorNT.MultilineForegroundColor);
        protected static readonly ColorNT MULTILINE_BACKGROUND_COLOR = new ColorNT(InterfaceColorNT.MultilineBackgroundColor);

        private const PanelBaseBackgroundModeNT MULTILINE_BACKGROUND_MODE = PanelBaseBackgroundModeNT.CompletelyTransparent;
        private const int MULTILINE_BORDER_WIDTH = 0;

        private static readonly ColorNT MULTILINE_BORDER_COLOR = ColorNT.Empty;

        // because of some strange conversion thing (Point -> Size) it is important
        // to measure string exactly like that
        private const string MEASURE_STRING = "Wy";

        private const string ELLIPSES_STRING = "...";

        private int m_TextOffsetBetweenLines = 0;
        private TextPositionNT m_TextPosition = TextPositionNT.StandardMultibox;

        private bool m_IsShadowed = false;
        private ColorNT m_ShadowColor = null;

        private FontNT m_Font = null;
        private string[] m_Texts = null;

        #endregion

        #region CONSTRUCTORS

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="Rectangle">Rectangle with X, Y, Width and Height values.</param>
        public MultiLineNT(Rectangle Rectangle, FontNT Font)
            : this(true, Rectangle, Font)
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="Visible">Flag that indicates is panel visible or not.</param>
        /// <param name="Rectangle">Rectangle with X, Y, Width and Height values.</param>
        public MultiLineNT(bool Visible, Rectangle Rectangle, FontNT Font)
            : base(Visible, Rectangle, MULTILINE_FOREGROUND_COLOR, MULTILINE_BACKGROUND_COLOR, 
                PanelBaseBackgroundModeNT.CompletelyTransparent, MULTILINE_BORDER_WIDTH, 
                MULTILINE_BORDER_COLOR)
        {
            m_Font = Font;
            // Starts with no lines, so Text reads as an empty string until something is assigned.
            m_Texts = new string[0];
        }

        #endregion

        #region INSTANCE PROPERTIES

        /// <summary>
        /// Text offset between lines.
        /// </summary>
        public int TextOffsetBetweenLines
        {
            get { return this.m_TextOffsetBetweenLines; }
            set { this.m_TextOffsetBetweenLines = value; }
        }

        /// <summary>
        /// Text position class.
        /// </summary>
        public TextPositionNT TextPosition
        {
            get { return m_TextPosition; }
            set { m_TextPosition = value; }
        }

        /// <summary>
        /// Indicates is text shadowed or not.
        /// </summary>
        public bool IsShadowed
        {
            get { return this.m_IsShadowed; }
            set { this.m_IsShadowed = value; }
        }

        /// <summary>
        /// Shadow color.
        /// </summary>
        public ColorNT ShadowColor
        {
            get { return this.m_ShadowColor; }
            set { this.m_ShadowColor = value; }
        }

        /// <summary>
        /// Font.
        /// </summary>
        public FontNT Font
        {
            get { return this.m_Font; }
            set { this.m_Font = value; }
        }

        /// <summary>
        /// Array of text lines.
        /// </summary>
        public string[] Texts
        {
            get { return this.m_Texts; }
            // Null is replaced by an empty array, so the drawing code never has to check for null.
            set { this.m_Texts = (value == null) ? new string[] { } : value; }
        }

        /// <summary>
        /// Text.
        /// </summary>
        public string Text
        {
            // Joins lines with no separator, so a Texts value of { "a", "b" } reads as "ab".
            get
            {
                string CompleteString = string.Empty;

                if (this.m_Texts != null)
                {
                    for (int i = 0; i < this.m_Texts.Length; i++)
                    {
                        CompleteString += this.m_Texts[i];
                    }
                }
                return CompleteString;
            }
            set
            {
                // Collapses everything into a single entry, and wrapping is left to SplitText.
                this.m_Texts = (value == null) ? new string[] { } : new string[] { value };
            }
        }

        #endregion

        #region INSTANCE METHODS

        /// <summary>
        /// Calculate minimal height necessary for complete string with given number of lines.
        /// </summary>
        public int CalculateMinimalHeight(int NumberOfLines)
        {
            // A 0x0 bitmap exists only to get a graphics object for measuring; nothing is drawn on
            // it.
            BitmapNT SomeBitmap = new BitmapNT(0, 0);
            GraphicsEx SurfaceGraphics = SomeBitmap.CreateGraphics();
            int LocalHeight = (int)Math.Ceiling(SurfaceGraphics.MeasureString(MEASURE_STRING, this.Font).Height);
            SomeBitmap.ReleaseGraphics(SurfaceGraphics);
            SomeBitmap.Dispose(); SomeBitmap = null;

            // For example, with 2 lines, a line height of 14, a gap of 3, a border of 1 and
            // offsets of 2 and 2, the result is 2+2+2+28+3 = 37. With 1 line there is no gap term.
            return 2 * BorderWidth + this.TextPosition.OffsetBottom + this.TextPosition.OffsetTop + NumberOfLines * LocalHeight +
                (NumberOfLines - 1) * this.TextOffsetBetweenLines;
        }
        
        /// <summary>
        /// Returns how many wrapped lines the text needs at this width, including lines that would
        /// not fit.
        /// </summary>
        public int NumberOfLinesNeededForText(int AvailableWidth)
        {
            int Result = 0;

            BitmapNT SomeBitmap = new BitmapNT(0, 0);
            GraphicsEx SurfaceGraphics = SomeBitmap.CreateGraphics();

            Rectangle OldRectangle = this.Rectangle;
            // The panel rectangle is swapped out temporarily because CreateLines reads Width and
            // the bounds from the instance, not from its parameters. It must be restored before
            // returning.
            this.Rectangle = new Rectangle(0, 0, AvailableWidth, this.CalculateMinimalHeight(1));

            string[] LineTexts;
            Rectangle[] LineRectangles;
            Result = this.CreateLines(SurfaceGraphics, this.Rectangle, out LineTexts, out LineRectangles);

            this.Rectangle = OldRectangle;

            SomeBitmap.ReleaseGraphics(SurfaceGraphics);
            SomeBitmap.Dispose(); SomeBitmap = null;

            return Result;
        }

        /// <summary>
        /// Splits text into more lines.
        /// </summary>
        /// <param name="SurfaceGraphics">Graphics object to be used.</param>
        /// <param name="ScreenRectangle">Base rectangle of the surface that line belongs to.</param>
        /// <param name="LineTexts">Array of texts.</param>
        /// <param name="LineRectangles">Array of rectangles that have size but not correct position coordinates.</param>
        private int CreateLines(GraphicsEx SurfaceGraphics, Rectangle ScreenRectangle,
            out string[] LineTexts, out Rectangle[] LineRectangles)
        {
            // Content width inside the border and both side offsets. The ScreenRectangle parameter
            // is not used for layout.
            int MaxWidth = this.Width - this.TextPosition.OffsetLeft - this.TextPosition.OffsetRight - 2 * BorderWidth; // max width of one line

            // first split complete text into more lines
            string[] SplitedTextArray = AlgorithmsNT.SplitText(SurfaceGraphics, this.Font, this.Texts, 
                MaxWidth);

            // calculate dynamic instance properties
            int YPosition = Y + BorderWidth + this.TextPosition.OffsetTop;
            int Width = this.Width - this.TextPosition.OffsetLeft - this.TextPosition.OffsetRight - 2 * BorderWidth;

            // here we make an array of lines (with rectangles set up), just remember we still don't have valid
            // line positions, we have just make all lines with valid size
            ArrayList FinalRectanglesArray = new ArrayList();
            for (int i = 0; i < SplitedTextArray.Length; i++)
            {
                string LocalText = SplitedTextArray[i].ToString();
                Rectangle TestRect = AlgorithmsNT.MeasureText(SurfaceGraphics, this.Font, LocalText, 
                    new Point(X + BorderWidth + this.TextPosition.OffsetLeft, YPosition), Width);

                // check whether line that is measured will fit in background
                if (TestRect.Bottom > Bottom - BorderWidth - this.TextPosition.OffsetBottom)
                {
                    // Keeps at least one line even if it overflows, so the ellipsis step and
                    // DrawLines always have a last line to index.
                    if (FinalRectanglesArray.Count == 0) // add at least one line
                        FinalRectanglesArray.Add(TestRect);
                    break;
                }
                else
                {
                    FinalRectanglesArray.Add(TestRect);
                    YPosition += TestRect.Height + this.TextOffsetBetweenLines;
                }
            }

            #region Fill LineTexts array with all texts that actually OK

            LineTexts = new string[FinalRectanglesArray.Count];
            for (int i = 0; i < LineTexts.Length; i++)
            {
                LineTexts[i] = SplitedTextArray[i];
            }
            LineRectangles = new Rectangle[FinalRectanglesArray.Count];
            for (int i = 0; i < LineRectangles.Length; i++)
            {
				LineRectangles[i] = (Rectangle)FinalRectanglesArray[i];
            }

            #endregion

            #region Ellipses if not all text is included

            // Some lines were cut off. The next hidden line is joined to the last visible one,
            // then one character is dropped at a time until the text plus "..." passes TrimText
            // without being shortened.
            if (LineTexts.Length < SplitedTextArray.Length)
            {
                // append last line with first text from LineTexts array
                string LocalText = LineTexts[LineTexts.Length - 1] + " " + SplitedTextArray[LineTexts.Length];
                while (true)
                {
                    string ExtendedLocalText = LocalText + ELLIPSES_STRING;
                    string TrimmedLocalText = AlgorithmsNT.TrimText(SurfaceGraphics, this.Font, ExtendedLocalText, Width, true);
                    if (TrimmedLocalText.Length == ExtendedLocalText.Length)
                        break;
                    LocalText = LocalText.Substring(0, LocalText.Length - 1);
                }

                LineTexts[LineTexts.Length - 1] = LocalText + ELLIPSES_STRING;

                // Measures again because the ellipsized text can have a different width, and keeps
                // the Y position of the line it replaces.
                LineRectangles[LineTexts.Length - 1] = AlgorithmsNT.MeasureText(SurfaceGraphics, this.Font, LineTexts[LineTexts.Length - 1],
                    new Point(X + BorderWidth + this.TextPosition.OffsetLeft, LineRectangles[LineTexts.Length - 1].Y), Width);
            }

            #endregion

            // Returns the full wrapped line count, not the number of visible lines.
            return SplitedTextArray.Length;
        }

        /// <summary>
        /// Draws lines on a given surface.
        /// </summary>
        /// <param name="SurfaceGraphics">Graphics object to be used.</param>
        /// <param name="ScreenRectangle">Base rectangle of the surface that line belongs to.</param>
        /// <param name="LineTexts">Array of texts.</param>
        /// <param name="LineRectangles">Array of rectangles that have size but not correct position coordinates.</param>
        private void DrawLines(GraphicsEx SurfaceGraphics, Rectangle ScreenRectangle, 
            string[] LineTexts, Rectangle[] LineRectangles)
        {
            Rectangle TempRect;

            // calculate YOffset because of TextVerticalAlignment
            Int32 YOffset = 0;
            // Moves all lines as a group by the space left below the last line; Top needs no
            // offset.
            if (this.TextPosition.TextVerticalAlignment == TextVerticalAlignmentNT.Down)
            {
                YOffset = Bottom - BorderWidth - this.TextPosition.OffsetBottom - LineRectangles[LineTexts.Length - 1].Bottom;
            }
            else if (this.TextPosition.TextVerticalAlignment == TextVerticalAlignmentNT.Center)
            {
                // Half of the leftover space is used, so the block is centered between its top and
                // the bottom limit.
                YOffset = (Bottom - BorderWidth - this.TextPosition.OffsetBottom - LineRectangles[LineTexts.Length - 1].Bottom) / 2;
            }

            for (int i = 0; i < LineTexts.Length; i++)
            {
                TempRect = LineRectangles[i];

                if (this.TextPosition.TextAlignment == TextAlignmentNT.Right)
                    TempRect.X = Right - BorderWidth - this.TextPosition.OffsetRight - TempRect.Width;
                else if (this.TextPosition.TextAlignment == TextAlignmentNT.Center)
                    TempRect.X = X + (Width - TempRect.Width) / 2;
                else
                    TempRect.X = X + BorderWidth + this.TextPosition.OffsetLeft;
                TempRect.Y += YOffset;

                // When shadowing is on, ShadowColor must be set, or this line throws.
                if (this.IsShadowed)
                    AlgorithmsNT.DrawTextWithBorder(SurfaceGraphics, this.Font, LineTexts[i], TempRect, 
                        this.ForegroundColor.Color, this.ShadowColor.Color);
                else
                    SurfaceGraphics.DrawString(LineTexts[i], this.Font, this.ForegroundColor.Color, TempRect);
            }
        }

        #endregion

        #region MULTILINE_NT METHODS

        /// <summary>
        /// Draw multiline text (first in background, then in text).
        /// </summary>
        /// <param name="SurfaceBitmap">Bitmap to which should draw.</param>
        /// <param name="ScreenRectangle">Rectangle that determines where exactly should be drawn.</param>
        public override void Draw(BitmapNT SurfaceBitmap, Rectangle ScreenRectangle)
        {
            // if not visible, do not draw
            if (!this.Visible)
                return;

            // The background and border are drawn first so the text sits on top of them.
            base.Draw(SurfaceBitmap, ScreenRectangle);

            string[] LineTexts = new string[] { };
            Rectangle[] LineRectangles = new Rectangle[] { };
            GraphicsEx SurfaceGraphics = SurfaceBitmap.CreateGraphics();
            this.CreateLines(SurfaceGraphics, ScreenRectangle, out LineTexts, out LineRectangles);
            this.DrawLines(SurfaceGraphics, ScreenRectangle, LineTexts, LineRectangles);
            SurfaceBitmap.ReleaseGraphics(SurfaceGraphics);
        }

        #endregion
    }
}
