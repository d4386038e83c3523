using System.Drawing;

using ZenriTix.OBTATIX.FenteNor.WindowsCE;

namespace ZenriTix.OBTATIX.FenteNor.BaseTypes
{
    /// <summary>
    /// Basic label with border. Can be used to subtitle some controls.
    /// </summary>
    public class LabelWithBorderNT : LabelNT
    {
        /// <summary>
        /// The foreground color is shared with title labels.
        /// </summary>
        static private readonly ColorNT LABEL_WITH_BORDER_FOREGROUND_COLOR = new ColorNT(InterfaceColorNT.TitleLabelForegroundColor);
        static private readonly ColorNT LABEL_WITH_BORDER_BACKGROUND_COLOR = ColorNT.Empty;
        static private readonly ColorNT LABEL_WITH_BORDER_SHADOW_COLOR = new ColorNT(InterfaceColorNT.MultilineBorderShadowColor);

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="Rectangle">Requested rectangle</param>
        /// <param name="Font">Requested font</param>
        /// <param name="Text">Text to draw</param>
        public LabelWithBorderNT(Rectangle Rectangle, FontNT Font, string Text)
            : base(Rectangle, Font, Text)
        {
            this.ForegroundColor = LABEL_WITH_BORDER_FOREGROUND_COLOR;
            // Overrides the base label background colors set in the LabelNT constructor, so these
            // assignments must follow the base call.
            this.BackgroundColor = LABEL_WITH_BORDER_BACKGROUND_COLOR;

            // Shadowing is switched on here for every bordered label; callers can still turn it
            // off through IsShadowed.
            this.IsShadowed = true;
            this.ShadowColor = LABEL_WITH_BORDER_SHADOW_COLOR;
        }
    }
}
