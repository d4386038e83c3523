using System;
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
    public class ScrollMultiLineNT : PanelBaseNT
    {
        #region FIELDS

        protected static readonly ColorNT MULTILINE_FOREGROUND_COLOR = new ColorNT(InterfaceColorNT.MultilineForegroundColor);
        protected static readonly ColorNT MULTILINE_BACKGROUND_COLOR = new ColorNT(InterfaceColorNT.MultilineBackgroundColor);

        /// <summary>
        /// Multiline panel that splits wrapped text into pages, where CurrentPage chooses the page
        /// shown. There is no ellipsis, alignment or shadow drawing.
        /// </summary>
        private const PanelBaseBackgroundModeNT MULTILINE_BACKGROUND_MODE = PanelBaseBackgroundModeNT.CompletelyTransparent;
        private const int MULTILINE_BORDER_WIDTH = 0;

        private static readonly ColorNT MULTILINE_BORDER_COLOR = ColorNT.Empty;

        // because of some strange conversion thing (Point -> Size) it is important
        // to measure string exactly like that
        private const string MEASURE_STRING = "Wy";

        private const string ELLIPSES_STRING = "...";

        private int m_TextOffsetX = 0;
        private int m_TextOffsetY = 0;
        private int m_TextOffsetBetweenLines = 0;

        private bool m_IsShadowed = false;
        private Color m_ShadowColor = Color.Empty;

        private FontNT m_Font = null;
        private string[] m_Texts = null;

        private int m_CurrentPage = 0;
        /// <summary>
        /// Set only by CreateLines, so it is stale until PrecalculatePage or Draw has run.
        /// </summary>
        private int m_AvailablePage = 0;


        #endregion

        #region CONSTRUCTORS

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="Rectangle">Rectangle with X, Y, Width and Height values.</param>
        public ScrollMultiLineNT(Rectangle Rectangle, FontNT Font)
            : this(true, Rectangle, Font)
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="Visible">Flag that indicates is panel visible or not.</param>
        /// <param name="Rectangle">Rectangle with X, Y, Width and Height values.</param>
        public ScrollMultiLineNT(bool Visible, Rectangle Rectangle, FontNT Font)
            : base(Visible, Rectangle, MULTILINE_FOREGROUND_COLOR, MULTILINE_BACKGROUND_COLOR,
                PanelBaseBackgroundModeNT.CompletelyTransparent, MULTILINE_BORDER_WIDTH,
                MULTILINE_BORDER_COLOR)
        {
            m_Font = Font;
            m_Texts = new string[0];
        }

        #endregion

        #region DubleTapMap PROPERTIES

        public int TextOffsetX
        {
            get { return this.m_TextOffsetX; }
            set { this.m_TextOffsetX = value; }
        }

        public int TextOffsetY
        {
            get { return this.m_TextOffsetY; }
            set { this.m_TextOffsetY = value; }
        }

        public int TextOffsetBetweenLines
        {
            get { return this.m_TextOffsetBetweenLines; }
            set { this.m_TextOffsetBetweenLines = value; }
        }

        public bool IsShadowed
        {
            get { return this.m_IsShadowed; }
            set { this.m_IsShadowed = value; }
        }

        public Color ShadowColor
        {
            get { return this.m_ShadowColor; }
            set { this.m_ShadowColor = value; }
        }

        public int CurrentPage
        {
            get { return this.m_CurrentPage; }
            // Not clamped; a page beyond AvailablePage draws no lines.
            set { this.m_CurrentPage = value; }
        }

        public int AvailablePage
        {
            get { return this.m_AvailablePage; }
        }

        public FontNT Font
        {
            get { return this.m_Font; }
            set { this.m_Font = value; }
        }

        public string[] Texts
        {
            get { return this.m_Texts; }
            set { this.m_Texts = (value == null) ? new string[] { } : value; }
        }

        #endregion

        #region DubleTapMap METHODS

        public int CalculateMinimalHeight(int NumberOfLines)
        {
            BitmapNT SomeBitmap = new BitmapNT(0, 0);
            GraphicsEx SurfaceGraphics = SomeBitmap.CreateGraphics();
            int LocalHeight = (int)Math.Ceiling(SurfaceGraphics.MeasureString(MEASURE_STRING, this.Font).Height);
            SomeBitmap.ReleaseGraphics(SurfaceGraphics);
            SomeBitmap.Dispose(); SomeBitmap = null;

            // TextOffsetY is applied at both the top and bottom margins, which is why it counts
            // twice.
            return 2 * BorderWidth + 2 * this.TextOffsetY + NumberOfLines * LocalHeight +
                (NumberOfLines - 1) * this.TextOffsetBetweenLines;
        }

        /// <summary>
        /// Split text into more lines.
        /// </summary>
        public void PrecalculatePage()
        {
            BitmapNT SomeBitmap = new BitmapNT(0, 0);
            GraphicsEx SurfaceGraphics = SomeBitmap.CreateGraphics();
            string[] LineTexts; Rectangle[] LineRectangles;
            this.CreateLines(SurfaceGraphics, this.Rectangle, m_CurrentPage, out LineTexts, out LineRectangles);
            SomeBitmap.ReleaseGraphics(SurfaceGraphics);
            SomeBitmap.Dispose(); SomeBitmap = null;
        }

        /// <summary>
        /// Splits text into more lines.
        /// </summary>
        /// <param name="SurfaceGraphics">Graphics object to be used.</param>
        /// <param name="ScreenRectangle">Base rectangle of the surface that line belongs to.</param>
        /// <param name="LineTexts">Array of texts.</param>
        /// <param name="LineRectangles">Array of rectangles that have size but not correct position coordinates.</param>
        private int CreateLines(GraphicsEx SurfaceGraphics, Rectangle ScreenRectangle, int ShowPage,
            out string[] LineTexts, out Rectangle[] LineRectangles)
        {
            int MaxWidth = this.Width - 2 * this.TextOffsetX - 2 * BorderWidth; // max width of one line

            // first split complete text into more lines
            string[] SplitedTextArray = AlgorithmsNT.SplitText(SurfaceGraphics, this.Font, this.Texts, MaxWidth);

            // memory allocation
            LineTexts = new string[SplitedTextArray.Length];
            // Sized for every wrapped line, but only the first CurrentLines entries are filled, so
            // callers must use the returned count.
            LineRectangles = new Rectangle[SplitedTextArray.Length];

            // drawing texts
            int CurrentLines = 0;
            int CurrentPage = 0;
            int YPosition = this.Y + BorderWidth + this.TextOffsetY;
            for (int i = 0; i < SplitedTextArray.Length; i++)
            {
                string LocalText = SplitedTextArray[i].ToString();
                int Width = this.Width - 2 * this.TextOffsetX - 2 * BorderWidth;
                Rectangle TestRect = AlgorithmsNT.MeasureText(SurfaceGraphics, this.Font, LocalText,
                    new Point(X + BorderWidth + this.TextOffsetX, YPosition), Width);

                // check whether line that is measured will fit in background
                if (TestRect.Bottom > Bottom - BorderWidth - this.TextOffsetY)
                {
                    // A line that overflows starts a new page and is placed at the top of it. On
                    // that page it is measured again, because its Y position has changed.
                    CurrentPage++;
                    YPosition = Y + BorderWidth + this.TextOffsetY;
                    if (ShowPage == CurrentPage)
                    {
                        TestRect = AlgorithmsNT.MeasureText(SurfaceGraphics, this.Font, LocalText,
                            new Point(X + BorderWidth + this.TextOffsetX, YPosition), Width);
                        LineTexts[CurrentLines] = SplitedTextArray[i];
                        LineRectangles[CurrentLines] = TestRect;
                        CurrentLines++;
                    }
                    YPosition += TestRect.Height + this.TextOffsetBetweenLines;
                }
                else
                {
                    if (ShowPage == CurrentPage)
                    {
                        LineTexts[CurrentLines] = SplitedTextArray[i];
                        LineRectangles[CurrentLines] = TestRect;
                        CurrentLines++;
                    }
                    YPosition += TestRect.Height + this.TextOffsetBetweenLines;
                }
            }

            // The page index starts at 0, so the count is the last index plus 1. Empty text still
            // gives 1 page.
            m_AvailablePage = CurrentPage + 1;

            return CurrentLines;
        }

        /// <summary>
        /// Draws lines on a given surface.
        /// </summary>
        /// <param name="SurfaceGraphics">Graphics object to be used.</param>
        /// <param name="ScreenRectangle">Base rectangle of the surface that line belongs to.</param>
        /// <param name="LineTexts">Array of texts.</param>
        /// <param name="LineRectangles">Array of rectangles that have size but not correct position coordinates.</param>
        private void DrawLines(GraphicsEx SurfaceGraphics, Rectangle ScreenRectangle,
            string[] LineTexts, Rectangle[] LineRectangles, int Num)
        {
            // Draws only the Num filled entries, because the rest of the arrays are left empty.
            for (int i = 0; i < Num; i++)
            {
                SurfaceGraphics.DrawString(LineTexts[i], this.Font, this.ForegroundColor.Color, LineRectangles[i]);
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
            if (!Visible)
                return;

            base.Draw(SurfaceBitmap, ScreenRectangle);

            string[] LineTexts = new string[] { };
            Rectangle[] LineRectangles = new Rectangle[] { };
            GraphicsEx SurfaceGraphics = SurfaceBitmap.CreateGraphics();
            int Num = this.CreateLines(SurfaceGraphics, ScreenRectangle, CurrentPage, out LineTexts, out LineRectangles);
            this.DrawLines(SurfaceGraphics, ScreenRectangle, LineTexts, LineRectangles, Num);
            SurfaceBitmap.ReleaseGraphics(SurfaceGraphics);
        }

        #endregion
    }
}
