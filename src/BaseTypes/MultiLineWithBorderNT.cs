using System.Windows.Forms;
using System.Drawing;

using LocalOpenNETCF.Drawing;
using ZenriTix.OBTATIX.FenteNor.BaseTypes;
using ZenriTix.OBTATIX.FenteNor.WindowsCE;

namespace ZenriTix.OBTATIX.FenteNor.BaseTypes
{
    /// <summary>
    /// Class that implements multiline text with limited size.
    /// </summary>
    public class MultiLineWithBorderNT : MultiLineNT
    {
        #region FIELDS

        private static readonly ColorNT MULTILINE_WITH_BORDER_SHADOW_COLOR = new ColorNT(InterfaceColorNT.MultilineBorderShadowColor);

        #endregion

        #region CONSTRUCTORS

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="Rectangle">Rectangle with X, Y, Width and Height values.</param>
        public MultiLineWithBorderNT(Rectangle Rectangle, FontNT Font)
            : base(Rectangle, Font)
        {
            // Turns on the outlined text style with a shared shadow color; everything else comes
            // from MultiLineNT.
            IsShadowed = true; ShadowColor = MULTILINE_WITH_BORDER_SHADOW_COLOR;
        }

        #endregion
    }
}
