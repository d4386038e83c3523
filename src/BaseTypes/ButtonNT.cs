/*
 * Implements a bitmap-backed button placed inside a parent panel. The constructors load a normal
 * image and, optionally, pressed and disabled images, and take the transparent color from the
 * normal image's top-left pixel. The position is kept relative to the panel and turned into screen
 * coordinates by adding the panel's X and Y. A hit needs a visible button, a point inside its
 * rectangle, and a passing CheckPoint on the normal image at that spot. Draw picks an image from
 * Enable and Selected, DrawPressed shows the pressed image only under a hit, MouseClick raises
 * OnClickedEvent on a hit, and Dispose frees the images unless they were passed in by reference.
 */
using System;
using ZenriTix.OBTATIX.FenteNor.WindowsCE;
using System.Resources;
using LocalOpenNETCF.Drawing;
using System.Drawing;

namespace ZenriTix.OBTATIX.FenteNor.BaseTypes
{
    public class ButtonNT : IDisposable, IGUIElement
    {
        public event OnClickedHandlerNT OnClickedEvent;
        /// <summary>
        /// The shorter overloads create a hidden button at Point.Empty, so Show and
        /// RelativeLocation must be set before it draws or takes clicks.
        /// </summary>
        public ButtonNT(PanelBaseNT ParentPanel, ImageResourceNT ResourceID) : this(ParentPanel, ResourceID, false, Point.Empty) { }
        private PanelBaseNT m_ParentPanel = null;
        private bool m_Visible = false;
        private bool m_Enable = true;
        private bool m_Selected = false;
        private Point m_Location = Point.Empty;
        private amBitmap m_NormalBitmap = null;
        private amBitmap m_PressedBitmap = null;
        private amBitmap m_DisabledBitmap = null;
        /// <summary>
        /// When true, the three image fields hold the caller's own instances, and Dispose leaves
        /// them untouched.
        /// </summary>
        private bool m_UseReferenceOnBitmap = false;
        private Color m_TransparentColor = Color.Empty;
        /// <summary>
        /// Pixel (0,0) of the loaded normal image becomes the transparent color used both for
        /// drawing and for hit testing.
        /// </summary>
        public ButtonNT(PanelBaseNT ParentPanel, ImageResourceNT ResourceID, bool Visible, Point Location)
        {
            m_ParentPanel = ParentPanel;
            m_Visible = Visible;
            m_Location = Location;
            m_Enable = true;
            m_NormalBitmap = new amBitmap(ResourceID);
            m_TransparentColor = m_NormalBitmap.GetPixel(new Point(0, 0));
        }
        public static readonly Color DEFAULT_BUTTON_TRANSPARENCY_COLOR = Color.FromArgb(255, 0, 255);
        public ButtonNT(PanelBaseNT ParentPanel, ImageResourceNT NormalResourceID, ImageResourceNT PressedResourceID) : this(ParentPanel, NormalResourceID, PressedResourceID, false, Point.Empty) { }
        public ButtonNT(PanelBaseNT ParentPanel, ImageResourceNT NormalResourceID, ImageResourceNT PressedResourceID, bool Visible, Point Location)
        {
            m_ParentPanel = ParentPanel;
            m_Visible = Visible;
            m_Location = Location;
            m_Enable = true;
            m_NormalBitmap = new amBitmap(NormalResourceID);
            m_PressedBitmap = new amBitmap(PressedResourceID);
            m_TransparentColor = m_NormalBitmap.GetPixel(new Point(0, 0));
        }
        public ButtonNT(PanelBaseNT ParentPanel, ImageResourceNT NormalResourceID, ImageResourceNT PressedResourceID, ImageResourceNT DisabledResourceID) : this(ParentPanel, NormalResourceID, PressedResourceID, DisabledResourceID, false, Point.Empty) { }
        public ButtonNT(PanelBaseNT ParentPanel, ImageResourceNT NormalResourceID, ImageResourceNT PressedResourceID, ImageResourceNT DisabledResourceID, bool Visible, Point Location)
        {
            m_ParentPanel = ParentPanel;
            m_Visible = Visible;
            m_Location = Location;
            m_Enable = true;
            m_NormalBitmap = new amBitmap(NormalResourceID);
            m_PressedBitmap = new amBitmap(PressedResourceID);
            m_DisabledBitmap = new amBitmap(DisabledResourceID);
            m_TransparentColor = m_NormalBitmap.GetPixel(new Point(0, 0));
        }
        public ButtonNT(PanelBaseNT ParentPanel, BitmapNT Bitmap) : this(ParentPanel, Bitmap, false, Point.Empty) { }
        /// <summary>
        /// The color is read from the caller's BitmapNT, and a new amBitmap is then built from it,
        /// which Dispose frees later.
        /// </summary>
        public ButtonNT(PanelBaseNT ParentPanel, BitmapNT Bitmap, bool Visible, Point Location)
        {
            m_ParentPanel = ParentPanel;
            m_Visible = Visible;
            m_Location = Location;
            m_TransparentColor = Bitmap.GetPixel(new Point(0, 0));
            m_Enable = true;
            m_NormalBitmap = new amBitmap(Bitmap);
        }
        public ButtonNT(PanelBaseNT ParentPanel, BitmapNT NormalBitmap, BitmapNT PressedBitmap) : this(ParentPanel, NormalBitmap, PressedBitmap, false, Point.Empty) { }
        public ButtonNT(PanelBaseNT ParentPanel, BitmapNT NormalBitmap, BitmapNT PressedBitmap, bool Visible, Point Location)
        {
            m_ParentPanel = ParentPanel;
            m_Visible = Visible;
            m_Location = Location;
            m_TransparentColor = NormalBitmap.GetPixel(new Point(0, 0));
            m_Enable = true;
            m_NormalBitmap = new amBitmap(NormalBitmap);
            m_PressedBitmap = new amBitmap(PressedBitmap);
        }
        public ButtonNT(PanelBaseNT ParentPanel, amBitmap NormalBitmap, amBitmap PressedBitmap, amBitmap DisabledBitmap, bool UseReferenceOnBitmap) : this(ParentPanel, NormalBitmap, PressedBitmap, DisabledBitmap, false, Point.Empty, UseReferenceOnBitmap) { }
        /// <summary>
        /// With UseReferenceOnBitmap false, each image is wrapped in a new amBitmap that this
        /// button disposes. With true, the given instances are stored as they are, so several
        /// buttons can share one set of images while the caller stays responsible for freeing them.
        /// </summary>
        public ButtonNT(PanelBaseNT ParentPanel, amBitmap NormalBitmap, amBitmap PressedBitmap, amBitmap DisabledBitmap, bool Visible, Point Location, bool UseReferenceOnBitmap)
        {
            m_ParentPanel = ParentPanel;
            m_Visible = Visible;
            m_Location = Location;
            m_TransparentColor = NormalBitmap.GetPixel(new Point(0, 0));
            m_Enable = true;
            m_UseReferenceOnBitmap = UseReferenceOnBitmap;
            if (!m_UseReferenceOnBitmap)
            {
                m_NormalBitmap = new amBitmap(NormalBitmap);
                m_PressedBitmap = new amBitmap(PressedBitmap);
                m_DisabledBitmap = new amBitmap(DisabledBitmap);
            }
            else
            {
                m_NormalBitmap = NormalBitmap;
                m_PressedBitmap = PressedBitmap;
                m_DisabledBitmap = DisabledBitmap;
            }
        }
        /// <summary>
        /// Each image is disposed and set to null only if this button created it. With referenced
        /// images nothing is released here.
        /// </summary>
        public virtual void Dispose()
        {
            if ((m_NormalBitmap != null) && (!m_UseReferenceOnBitmap))
            {
                m_NormalBitmap.Dispose();
                m_NormalBitmap = null;
            }
            if ((m_PressedBitmap != null) && (!m_UseReferenceOnBitmap))
            {
                m_PressedBitmap.Dispose();
                m_PressedBitmap = null;
            }
            if ((m_DisabledBitmap != null) && (!m_UseReferenceOnBitmap))
            {
                m_DisabledBitmap.Dispose();
                m_DisabledBitmap = null;
            }
        }
        #region IGUIElement Members
        public bool Visible { get { return m_Visible; } set { m_Visible = value; } }
        public bool Enable { get { return m_Enable; } set { m_Enable = value; } }
        public bool Selected { get { return m_Selected; } set { m_Selected = value; } }
        /// <summary>
        /// Width, Height and Size all come from the normal image; the pressed and disabled images
        /// are drawn at the same top-left corner but are never measured.
        /// </summary>
        public int Width { get { return m_NormalBitmap.Width; } }
        public int Height { get { return m_NormalBitmap.Height; } }
        public Size Size { get { return new Size(m_NormalBitmap.Width, m_NormalBitmap.Height); } }
        public Point RelativeLocation { get { return m_Location; } set { m_Location = value; } }
        /// <summary>
        /// Example: with the panel at (100, 50) and RelativeLocation (10, 20), AbsoluteLocation is
        /// (110, 70).
        /// </summary>
        public Point AbsoluteLocation { get { return new Point(m_ParentPanel.X + this.RelativeRectangle.X, m_ParentPanel.Y + this.RelativeRectangle.Y); } }
        public Rectangle RelativeRectangle { get { return new Rectangle(m_Location.X, m_Location.Y, this.Width, this.Height); } }
        public Rectangle AbsoluteRectangle { get { return new Rectangle(this.AbsoluteLocation.X, this.AbsoluteLocation.Y, this.Width, this.Height); } }
        public void Show()
        {
            this.Visible = true;
        }
        public void Hide()
        {
            this.Visible = false;
        }
        public void Enabled()
        {
            this.Enable = true;
        }
        public void Disabled()
        {
            this.Enable = false;
        }
        /// <summary>
        /// Lets derived classes raise OnClickedEvent; nothing happens when no handler is attached.
        /// </summary>
        protected void FireClickedEvent(Point Location, bool LongClick)
        {
            if (OnClickedEvent != null)
            {
                OnClickedEvent(this, Location, LongClick);
            }
        }
        /// <summary>
        /// Hit testing runs in two stages: the absolute rectangle first, then the point shifted
        /// into image coordinates and passed to CheckPoint with the transparent color, whose result
        /// is returned. Example: for a rectangle at (110, 70), the point (115, 72) is checked at
        /// image pixel (5, 2). Enable is not consulted here.
        /// </summary>
        public bool IntersectsWith(Point Location)
        {
            if (!Visible)
            {
                return false;
            }
            Rectangle rAbsoluteRectangle = AbsoluteRectangle;
            bool bResult = true;
            if (!rAbsoluteRectangle.Contains(Location.X, Location.Y))
            {
                bResult = false;
            }
            if (bResult)
            {
                Point pRelativeCoordinates = new Point(Location.X - rAbsoluteRectangle.Left, Location.Y - rAbsoluteRectangle.Top);
                bResult = m_NormalBitmap.CheckPoint(pRelativeCoordinates, m_TransparentColor);
            }
            return bResult;
        }
        /// <summary>
        /// Creates graphics on the surface, draws through the GraphicsEx overload, then releases
        /// the graphics. ScreenRectangle is passed on, but placement below uses only
        /// AbsoluteLocation.
        /// </summary>
        public virtual void Draw(BitmapNT SurfaceBitmap, Rectangle ScreenRectangle)
        {
            GraphicsEx g = SurfaceBitmap.CreateGraphics();
            Draw(g, ScreenRectangle);
            SurfaceBitmap.ReleaseGraphics(g);
        }
        public virtual void Draw(GraphicsEx Graphics, Rectangle ScreenRectangle)
        {
            if (!Visible)
            {
                return;
            }
            // An enabled button shows the pressed image when Selected and a pressed image exists,
            // and the normal image otherwise. A disabled button with no disabled image draws
            // nothing.
            if (Enable)
            {
                if (Selected && (m_PressedBitmap != null))
                {
                    AlgorithmsNT.DrawImage(Graphics, m_PressedBitmap.Bitmap, this.AbsoluteLocation, m_TransparentColor);
                }
                else
                {
                    AlgorithmsNT.DrawImage(Graphics, m_NormalBitmap.Bitmap, this.AbsoluteLocation, m_TransparentColor);
                }
            }
            else if (m_DisabledBitmap != null)
            {
                AlgorithmsNT.DrawImage(Graphics, m_DisabledBitmap.Bitmap, this.AbsoluteLocation, m_TransparentColor);
            }
        }
        public virtual void DrawPressed(BitmapNT SurfaceBitmap, Rectangle ScreenRectangle, Point Location)
        {
            GraphicsEx g = SurfaceBitmap.CreateGraphics();
            DrawPressed(g, ScreenRectangle, Location);
            SurfaceBitmap.ReleaseGraphics(g);
        }
        /// <summary>
        /// Draws the pressed image only for a visible, enabled button that has a pressed image and
        /// whose hit test passes at Location; in every other case it returns and leaves the surface
        /// unchanged.
        /// </summary>
        public virtual void DrawPressed(GraphicsEx Graphics, Rectangle ScreenRectangle, Point Location)
        {
            if (!Visible)
            {
                return;
            }
            if (!Enable)
            {
                return;
            }
            if (!IntersectsWith(Location))
            {
                return;
            }
            if (m_PressedBitmap == null)
            {
                return;
            }
            AlgorithmsNT.DrawImage(Graphics, m_PressedBitmap.Bitmap, this.AbsoluteLocation, m_TransparentColor);
        }
        /// <summary>
        /// Returns true on a hit even when no handler is attached, so the caller can tell the click
        /// was consumed. Hidden or disabled buttons never consume a click. The event is raised
        /// directly here, not through FireClickedEvent.
        /// </summary>
        public virtual bool MouseClick(Point Location, bool LongClick)
        {
            if (!Visible)
            {
                return false;
            }
            if (!Enable)
            {
                return false;
            }
            if (IntersectsWith(Location))
            {
                if (OnClickedEvent != null)
                {
                    OnClickedEvent(this, Location, LongClick);
                }
                return true;
            }
            return false;
        }
        /// <summary>
        /// Unlike MouseClick, Enable is not checked, so a visible but disabled button under the
        /// pointer still answers DontTerminate. Visibility is checked inside IntersectsWith.
        /// </summary>
        public virtual MouseStayingActionResultNT MouseStaying(Point Location)
        {
            if (!IntersectsWith(Location))
            {
                return MouseStayingActionResultNT.None;
            }
            else
            {
                return MouseStayingActionResultNT.DontTerminate;
            }
        }
        #endregion
    }
}
