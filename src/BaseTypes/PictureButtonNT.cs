/*
 * Draws a button whose face, after the base button drawing, is overlaid with a single bitmap. The
 * constructor stores the bitmap and an optional offset. Draw and DrawPressed each let the base
 * paint its normal or pressed image first. Both then place the bitmap on top using the same
 * placement rule, so the picture does not move between the two states.
 */
namespace ZenriTix.OBTATIX.FenteNor.BaseTypes
{
    using ZenriTix.OBTATIX.FenteNor.WindowsCE;
    using LocalOpenNETCF.Drawing;
    using System.Drawing;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// a button without any text
    /// </summary>
    public class PictureButtonNT : ButtonNT
    {
        // Fields
        private amBitmap m_Bitmap = null;
        /// <summary>
        /// Offset of the picture from the button's top-left corner. Point.Empty (0,0) means "center
        /// the picture", so an offset of exactly zero cannot be requested.
        /// </summary>
        private Point m_RelativePoint = Point.Empty;

        // Methods
        public PictureButtonNT(ContentPanelNT ParentPanel, ZenriTix.OBTATIX.FenteNor.WindowsCE.ImageResourceNT NormalResourceID, ZenriTix.OBTATIX.FenteNor.WindowsCE.ImageResourceNT PressedResourceID, amBitmap Picture, Point PicturePosition) : base((PanelBaseNT) ParentPanel, NormalResourceID, PressedResourceID)
        {
            // A null Picture is accepted; both draw methods then paint only the base button.
            this.m_Bitmap = Picture;
            this.m_RelativePoint = PicturePosition;
        }

        /// <summary>
        /// Draw the ButtonNT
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
            if (this.m_Bitmap != null)
            {
                Point location = new Point(base.AbsoluteLocation.X, base.AbsoluteLocation.Y);
                if (this.m_RelativePoint != Point.Empty)
                {
                    location.X = location.X + this.m_RelativePoint.X;
                    location.Y = location.Y + this.m_RelativePoint.Y;
                }
                else
                {
                    // Centering uses integer division, so odd leftovers truncate: a 100x40 button
                    // with a 33x32 bitmap gives offset (33, 4). A bitmap larger than the button
                    // yields a negative offset and overhangs the left and top edges.
                    location.X = location.X + ((base.Width - this.m_Bitmap.Width) / 2);
                    location.Y = location.Y + ((base.Height - this.m_Bitmap.Height) / 2);
                }
                AlgorithmsNT.DrawImage(Graphics, this.m_Bitmap.Bitmap, location, this.m_Bitmap.TransparentColor);
            }
        }

        /// <summary>
        /// Draw the pressed state of the ButtonNT
        /// </summary>
        /// <param name="Graphics"></param>
        /// <param name="ScreenRectangle"></param>
        /// <param name="Location"></param>
        public override void DrawPressed(GraphicsEx Graphics, Rectangle ScreenRectangle, Point Location)
        {
            // The pressed face is drawn only for a visible, enabled button for which
            // base.IntersectsWith accepts Location. Otherwise the method returns without painting
            // anything.
            if ((!this.Visible || !base.Enable) || !base.IntersectsWith(Location))
            {
                return;
            }
            base.DrawPressed(Graphics, ScreenRectangle, Location);
            if (this.m_Bitmap != null)
            {
                // This is the same placement as in Draw, so the picture does not shift when the
                // button is pressed.
                Point location = new Point(base.AbsoluteLocation.X, base.AbsoluteLocation.Y);
                if (this.m_RelativePoint != Point.Empty)
                {
                    location.X = location.X + this.m_RelativePoint.X;
                    location.Y = location.Y + this.m_RelativePoint.Y;
                }
                else
                {
                    location.X = location.X + ((base.Width - this.m_Bitmap.Width) / 2);
                    location.Y = location.Y + ((base.Height - this.m_Bitmap.Height) / 2);
                }
                AlgorithmsNT.DrawImage(Graphics, this.m_Bitmap.Bitmap, location, this.m_Bitmap.TransparentColor);
            }
        }
    }
}
