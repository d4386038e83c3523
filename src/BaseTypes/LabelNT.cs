using System;
using System.Drawing;

using ZenriTix.OBTATIX.FenteNor.WindowsCE;

namespace ZenriTix.OBTATIX.FenteNor.BaseTypes
{
    /// <summary>
    /// Class represents text positioning (alignment) for text
    /// </summary>
    public class TextPositionNT
    {
        /// <summary>
        /// These presets are shared static instances, so every label that uses one sees any later
        /// change to its offsets, including those made by RecalculateOffset.
        /// </summary>
        private static TextPositionNT m_StandardLeft = new TextPositionNT(TextAlignmentNT.Left, TextVerticalAlignmentNT.Center, 0, 0, 0, 0);
        private static TextPositionNT m_StandardCenter = new TextPositionNT(TextAlignmentNT.Center, TextVerticalAlignmentNT.Center, 0, 0, 0, 0);
        private static TextPositionNT m_StandardRight = new TextPositionNT(TextAlignmentNT.Right, TextVerticalAlignmentNT.Center, 0, 0, 0, 0);
        /// <summary>
        /// The map, settings, menu and multibox offsets here are only starting values;
        /// RecalculateOffset replaces some of them with sizes from the current layout.
        /// </summary>
        private static TextPositionNT m_StandardMap = new TextPositionNT(TextAlignmentNT.Center, TextVerticalAlignmentNT.Center, 40, 0, 16, 0);
        private static TextPositionNT m_StandardSettings = new TextPositionNT(TextAlignmentNT.Center, TextVerticalAlignmentNT.Center, 0, 0, 16, 0);
        private static TextPositionNT m_StandardMenu = new TextPositionNT(TextAlignmentNT.Center, TextVerticalAlignmentNT.Center, 0, 0, 30, 0);
        private static TextPositionNT m_StandardMultibox = new TextPositionNT(TextAlignmentNT.Left, TextVerticalAlignmentNT.Center, 4, 0, 0, 0);

        /// <summary>
        /// These field defaults are always overwritten by the only constructor, so they never take
        /// effect.
        /// </summary>
        private TextAlignmentNT m_TextAlignment = TextAlignmentNT.Left;
        private TextVerticalAlignmentNT m_TextVerticalAlignment = TextVerticalAlignmentNT.Up;
        private int m_OffsetLeft = 0;
        private int m_OffsetRight = 0;
        private int m_OffsetTop = 0;
        private int m_OffsetBottom = 0;

        /// <summary>
        /// Call this after the layout changes, so the shared presets pick up the new sizes. It
        /// writes only the map left and top, settings top, menu top and multibox left offsets;
        /// right and bottom offsets and the left, center and right presets keep their constructor
        /// values.
        /// </summary>
        static public void RecalculateOffset()
        {
            // Writes into the shared instance itself, so a label already holding StandardMap sees
            // the new offset at its next draw without being reassigned.
            m_StandardMap.OffsetLeft = LayoutNT.GetSize(LayoutSizesNT.STANDARD_MAP_BUTTON_LEFT_OFFSET_SIZE);
            m_StandardMap.OffsetTop = LayoutNT.GetSize(LayoutSizesNT.STANDARD_MAP_BUTTON_TOP_OFFSET_SIZE);

            m_StandardSettings.OffsetTop = LayoutNT.GetSize(LayoutSizesNT.STANDARD_SETTINGS_BUTTON_TOP_OFFSET_SIZE);

            m_StandardMenu.OffsetTop = LayoutNT.GetSize(LayoutSizesNT.STANDARD_MENU_BUTTON_TOP_OFFSET_SIZE);

            m_StandardMultibox.OffsetLeft = LayoutNT.GetSize(LayoutSizesNT.STANDARD_MULTIBOX_LEFT_OFFSET_SIZE);
        }

        /// <summary>
        /// Property to access <code>StandardLeft</code> <typeparamref name="TextPositionNT"/>.
        /// </summary>
        static public TextPositionNT StandardLeft
        {
            get
            {
                return m_StandardLeft;
            }
        }

        /// <summary>
        /// Property to access <code>StandardCenter</code> <typeparamref name="TextPositionNT"/>.
        /// </summary>
        static public TextPositionNT StandardCenter
        {
            get
            {
                return m_StandardCenter;
            }
        }
        
        /// <summary>
        /// Property to access <code>StandardRight</code> <typeparamref name="TextPositionNT"/>.
        /// </summary>
        static public TextPositionNT StandardRight
        {
            get
            {
                return m_StandardRight;
            }
        }

        /// <summary>
        /// Property to access <code>StandardMap</code> <typeparamref name="TextPositionNT"/>.
        /// </summary>
        static public TextPositionNT StandardMap
        {
            get
            {
                return m_StandardMap;
            }
        }

        /// <summary>
        /// Property to access <code>StandardSettings</code> <typeparamref name="TextPositionNT"/>.
        /// </summary>
        static public TextPositionNT StandardSettings
        {
            get
            {
                return m_StandardSettings;
            }
        }

        /// <summary>
        /// Property to access <code>StandardMenu</code> <typeparamref name="TextPositionNT"/>.
        /// </summary>
        static public TextPositionNT StandardMenu
        {
            get
            {
                return m_StandardMenu;
            }
        }

        /// <summary>
        /// Property to access <code>StandardMultibox</code> <typeparamref name="TextPositionNT"/>.
        /// </summary>
        static public TextPositionNT StandardMultibox
        {
            get
            {
                return m_StandardMultibox;
            }
        }        

        /// <summary>
        /// Constructor to create <typeparamref name="TextPositionNT"/>.
        /// </summary>
        /// <param name="taTextAlignment">Text aligment in horisontal direction</param>
        /// <param name="tvaTextVerticalAlignment">Text aligment in vertical direction</param>
        /// <param name="iOffsetLeft">Left text offset</param>
        /// <param name="iOffsetRight">Right text offset</param>
        /// <param name="iOffsetTop">Top text offset</param>
        /// <param name="iOffsetBottom">Bottom text offset</param>
        public TextPositionNT(TextAlignmentNT taTextAlignment, TextVerticalAlignmentNT tvaTextVerticalAlignment, int iOffsetLeft, int iOffsetRight, int iOffsetTop, int iOffsetBottom)
        {
            // Alignment is fixed once constructed; only the four offsets can be changed
            // afterwards.
            m_TextAlignment = taTextAlignment;
            m_TextVerticalAlignment = tvaTextVerticalAlignment;
            m_OffsetLeft = iOffsetLeft;
            m_OffsetRight = iOffsetRight;
            m_OffsetTop = iOffsetTop;
            m_OffsetBottom = iOffsetBottom;
        }

        /// <summary>
        /// Property to get <code>TextAlignment</code>. 
        /// </summary>
        public TextAlignmentNT TextAlignment
        {
            get
            {                
                return m_TextAlignment;
            }
        }

        /// <summary>
        /// Property to get <code>TextVerticalAlignment</code>. 
        /// </summary>
        public TextVerticalAlignmentNT TextVerticalAlignment
        {
            get
            {               
                return m_TextVerticalAlignment;
            }
        }

        /// <summary>
        /// Property to get/set <code>OffsetLeft</code>. 
        /// </summary>
        public int OffsetLeft
        {
            get
            {
                return m_OffsetLeft;
            }
            set
            {
                m_OffsetLeft = value;
            }
        }

        /// <summary>
        /// Property to get/set <code>OffsetRight</code>. 
        /// </summary>
        public int OffsetRight
        {
            get
            {
                return m_OffsetRight;
            }
            set
            {
                m_OffsetRight = value;
            }
        }

        /// <summary>
        /// Property to get/set <code>OffsetTop</code>. 
        /// </summary>
        public int OffsetTop
        {
            get
            {
                return m_OffsetTop;
            }
            set
            {
                m_OffsetTop = value;
            }
        }

        /// <summary>
        /// Property to get/set <code>OffsetBottom</code>. 
        /// </summary>
        public int OffsetBottom
        {
            get
            {
                return m_OffsetBottom;
            }
            set
            {
                m_OffsetBottom = value;
            }
        }
    }


    /// <summary>
    /// Class represents basic text label 
    /// </summary>
    /// <remarks>
    /// There is property <code>TextPosition</code> of type <typeparamref name="TextPositionNT"/>. Defining text position.
    /// </remarks>
    public class LabelNT : PanelBaseNT
    {
        static private readonly ColorNT LABEL_FOREGROUND_COLOR = new ColorNT(InterfaceColorNT.LabelForegroundColor);
        static private readonly ColorNT LABEL_BACKGROUND_COLOR = new ColorNT(InterfaceColorNT.LabelBackgroundColor);
        
        /// <summary>
        /// Labels start completely transparent, so only the text is drawn over whatever lies
        /// beneath unless a subclass changes the background.
        /// </summary>
        private const PanelBaseBackgroundModeNT LABEL_BACKGROUND_MODE = PanelBaseBackgroundModeNT.CompletelyTransparent;

        /// <summary>
        /// A string with a tall capital and a descender, so the measured height covers both ascent
        /// and descent of the font whatever the label text is.
        /// </summary>
        private const string MEASURE_STRING = "Wy";

        private FontNT m_Font = null;
        private string m_Text = String.Empty;
        /// <summary>
        /// Labels start with the shared left preset; the reference is stored as is, so editing its
        /// offsets through a label alters every label using that preset.
        /// </summary>
        private TextPositionNT m_TextPosition = TextPositionNT.StandardLeft;
        private bool m_IsShadowed = false;
        /// <summary>
        /// Used only when IsShadowed is true; Draw ignores it otherwise.
        /// </summary>
        private ColorNT m_ShadowColor = ColorNT.Empty;

        /// <summary>
        /// Constructor to create visible label.
        /// </summary>
        /// <param name="Rectangle">Requested rectangle</param>
        /// <param name="Font">Font of the text</param>
        /// <param name="Text">Text for the label</param>
        public LabelNT(Rectangle Rectangle, FontNT Font, string Text)
            : this(true, Rectangle, Font, Text)
        {
        }

        /// <summary>
        /// Constructor to create label.
        /// </summary>
        /// <param name="Visible">Visibility of the label</param>
        /// <param name="Rectangle">Requested rectangle</param>
        /// <param name="Font">Font of the text</param>
        /// <param name="Text">Text for the label</param>
        public LabelNT(bool Visible, Rectangle Rectangle, FontNT Font, string Text)
            : base(Visible, Rectangle, LABEL_FOREGROUND_COLOR, LABEL_BACKGROUND_COLOR, LABEL_BACKGROUND_MODE)
        {           
            m_Font = Font;
            m_Text = Text;            
        }

        /// <summary>
        /// Property to get/set <code>Font</code>. 
        /// </summary>
        public FontNT Font
        {
            get
            {
                return m_Font;
            }
            set
            {
                m_Font = value;
            }
        }

        /// <summary>
        /// Property to get/set <code>Text</code>. 
        /// </summary>
        public string Text
        {
            get
            {                
                return m_Text;
            }
            set
            {
                m_Text = value;
            }
        }

        /// <summary>
        /// Property to get/set <code>TextPosition</code>.
        /// </summary>
        public TextPositionNT TextPosition
        {
            get
            {
                return m_TextPosition;
            }
            set
            {
                m_TextPosition = value;
            }
        }

        /// <summary>
        /// Property to get/set <code>IsShadowed</code>.
        /// </summary>
        public bool IsShadowed
        {
            get
            {
                return m_IsShadowed;
            }
            set
            {
                m_IsShadowed = value;
            }
        }

        /// <summary>
        /// Property to get/set <code>ShadowColor</code>.
        /// </summary>
        public ColorNT ShadowColor
        {
            get
            {
                return m_ShadowColor;
            }
            set
            {
                m_ShadowColor = value;
            }
        }

        /// <summary>
        /// Property to get minimal vertical size for the current font.
        /// </summary>
        public int MinimalHeight
        {
           get
           {
                // A zero-sized bitmap is used only to obtain a graphics context for measuring;
                // nothing is drawn on it.
                BitmapNT DrawingBitmap = new BitmapNT(0, 0);
                LocalOpenNETCF.Drawing.GraphicsEx DrawingGraphics = DrawingBitmap.CreateGraphics();

                // Rounded up so a fractional font height never yields a rectangle that clips the
                // glyphs, for example 13.2 becomes 14.
                int iMinimalHeight = (int)Math.Ceiling(DrawingGraphics.MeasureString(LabelNT.MEASURE_STRING, this.Font).Height);

                // Graphics is released before the bitmap is disposed, on every call, since this
                // property is not cached and builds a new bitmap each time.
                DrawingBitmap.ReleaseGraphics(DrawingGraphics);
                DrawingBitmap.Dispose();
                DrawingBitmap = null;

                return iMinimalHeight;
           }
        }

        /// <summary>
        /// Property to get size of the text
        /// </summary>
        public Size TextSize
        {
            get
            {
                BitmapNT DrawingBitmap = new BitmapNT(0, 0);
                LocalOpenNETCF.Drawing.GraphicsEx DrawingGraphics = DrawingBitmap.CreateGraphics();

                // Measured from the origin with a width limit of 1000, so the result is the extent
                // of the text alone, independent of the label's own rectangle.
                Rectangle TextRectangle = AlgorithmsNT.MeasureText(DrawingGraphics, this.Font, this.Text, new Point(0, 0), 1000);

                DrawingBitmap.ReleaseGraphics(DrawingGraphics);
                DrawingBitmap.Dispose();
                DrawingBitmap = null;

                return new Size(TextRectangle.Width, TextRectangle.Height);
            }
        }
       
        /// <summary>
        /// Implementation of PanelBaseNT draw method.
        /// </summary>
        /// <param name="SurfaceBitmap">Bitmap for drawing</param>
        /// <param name="ScreenRectangle">Screen rectangle</param>
        public override void Draw(BitmapNT SurfaceBitmap, Rectangle ScreenRectangle)
        {
            // An invisible label draws nothing at all, not even its background.
            if (!this.Visible)
            {
                return;
            }

            // The base draw runs first so the text is painted on top of the background.
            base.Draw(SurfaceBitmap, ScreenRectangle);

            LocalOpenNETCF.Drawing.GraphicsEx cGraphics = SurfaceBitmap.CreateGraphics();

            // The shadowed overload takes ShadowColor in addition to the foreground color; the
            // plain one does not.
            if (this.IsShadowed)
            {
                AlgorithmsNT.DrawTextIntoRectangle(cGraphics, this.Font, this.Text, this.Rectangle, this.ForegroundColor, this.ShadowColor, this.TextPosition);
            }
            else
            {
                AlgorithmsNT.DrawTextIntoRectangle(cGraphics, this.Font, this.Text, this.Rectangle, this.ForegroundColor, this.TextPosition);
            }
            
            // Release the graphics obtained from the surface bitmap so each draw takes and returns
            // exactly one.
            SurfaceBitmap.ReleaseGraphics(cGraphics);
        }
    }
}
