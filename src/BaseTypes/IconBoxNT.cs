/*
 * An icon keeper drawn as an opaque box with a border of width 1 in the multiline border shadow
 * colour. The base constructor sets a transparent background, and both constructors end here, so
 * these settings always replace it.
 */
using System;
using LocalOpenNETCF.Drawing;
using ZenriTix.OBTATIX.FenteNor.WindowsCE;


namespace ZenriTix.OBTATIX.FenteNor.BaseTypes
{
    public class IconBoxNT : IconKeeperNT
    {
        private const PanelBaseBackgroundModeNT ICONBOX_BACKGROUND_MODE = PanelBaseBackgroundModeNT.CompletelyOpaque;

        private const int ICONBOX_BORDER_WIDTH = 1;

        private static readonly ColorNT ICONBOX_BORDER_COLOR = new ColorNT(InterfaceColorNT.MultilineBorderShadowColor);

        // Create An Object.
        public IconBoxNT(System.Drawing.Rectangle Rectangle) : this(true, Rectangle)
        {
        }
        public IconBoxNT(bool Visible, System.Drawing.Rectangle Rectangle)
            : base(Visible, Rectangle)
        {
            // Set Background Mode And Borders.
            this.BackgroundMode = ICONBOX_BACKGROUND_MODE;
            this.BorderWidth = ICONBOX_BORDER_WIDTH;
            this.BorderColor = ICONBOX_BORDER_COLOR;
        }
    }
}
