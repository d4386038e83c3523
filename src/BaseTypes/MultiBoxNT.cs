using System.Windows.Forms;
using System.Drawing;

using LocalOpenNETCF.Drawing;
using ZenriTix.OBTATIX.FenteNor.BaseTypes;
using ZenriTix.OBTATIX.FenteNor.WindowsCE;

namespace ZenriTix.OBTATIX.FenteNor.BaseTypes
{
    /// <summary>
    /// Class that implements multiline text with black border.
    /// </summary>
    public class MultiBoxNT : MultiLineNT
    {
        #region FIELDS

        /// <summary>
        /// Unlike the transparent base, the box fills its background and draws a 1-pixel border.
        /// Setting these after the base constructor replaces the base defaults.
        /// </summary>
        private const PanelBaseBackgroundModeNT MULTIBOX_BACKGROUND_MODE = PanelBaseBackgroundModeNT.CompletelyOpaque;
        private const int MULTIBOX_BORDER_WIDTH = 1;

        private static readonly ColorNT MULTIBOX_BORDER_COLOR = new ColorNT(InterfaceColorNT.MultilineBorderShadowColor);

        #endregion

        #region CONSTRUCTORS

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="Rectangle">Rectangle with X, Y, Width and Height values.</param>
        public MultiBoxNT(Rectangle Rectangle, FontNT Font)
            : this(true, Rectangle, Font)
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="Visible">Flag that indicates is panel visible or not.</param>
        /// <param name="Rectangle">Rectangle with X, Y, Width and Height values.</param>
        public MultiBoxNT(bool Visible, Rectangle Rectangle, FontNT Font)
            : base(Visible, Rectangle, Font)
        {
            this.BackgroundMode = MULTIBOX_BACKGROUND_MODE;
            this.BorderWidth = MULTIBOX_BORDER_WIDTH;
            this.BorderColor = MULTIBOX_BORDER_COLOR;
        }

        #endregion
    }
}
