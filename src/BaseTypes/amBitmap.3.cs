using System;
using ZenriTix.OBTATIX.FenteNor.WindowsCE;
using System.Resources;
using LocalOpenNETCF.Drawing;
using System.Drawing;

namespace ZenriTix.OBTATIX.FenteNor.BaseTypes
{
    public partial class amBitmap : IDisposable
    {
        class amResourceMode
        {
            /// <summary>
            /// These are the mode descriptors used for the shared screen and palette combinations.
            /// The 240-wide modes use the 320x240 base screen resolution, so they scale with its
            /// stretch factors.
            /// </summary>
            private static amResourceMode m_Day320X240 = new amResourceMode(320, 240, ZenriTix.OBTATIX.FenteNor.MapLibrary.NTWrapper.PaletteMode.Day, BaseScreenResolutionNT.BSR_320x240);
            private static amResourceMode m_Day320X240Speego = new amResourceMode(320, 240, ZenriTix.OBTATIX.FenteNor.MapLibrary.NTWrapper.PaletteMode.Day, BaseScreenResolutionNT.BSR_320x240, NavigatorSoftwareVersionNT.SPEEGO);
            private static amResourceMode m_Day240X240 = new amResourceMode(240, 240, ZenriTix.OBTATIX.FenteNor.MapLibrary.NTWrapper.PaletteMode.Day, BaseScreenResolutionNT.BSR_320x240);
            private static amResourceMode m_Day240X320 = new amResourceMode(240, 320, ZenriTix.OBTATIX.FenteNor.MapLibrary.NTWrapper.PaletteMode.Day, BaseScreenResolutionNT.BSR_320x240);
            private static amResourceMode m_Night320X240 = new amResourceMode(320, 240, ZenriTix.OBTATIX.FenteNor.MapLibrary.NTWrapper.PaletteMode.Night, BaseScreenResolutionNT.BSR_320x240);
            private static amResourceMode m_Night320X240Speego = new amResourceMode(320, 240, ZenriTix.OBTATIX.FenteNor.MapLibrary.NTWrapper.PaletteMode.Night, BaseScreenResolutionNT.BSR_320x240, NavigatorSoftwareVersionNT.SPEEGO);
            private static amResourceMode m_Night240X240 = new amResourceMode(240, 240, ZenriTix.OBTATIX.FenteNor.MapLibrary.NTWrapper.PaletteMode.Night, BaseScreenResolutionNT.BSR_320x240);
            private static amResourceMode m_Night240X320 = new amResourceMode(240, 320, ZenriTix.OBTATIX.FenteNor.MapLibrary.NTWrapper.PaletteMode.Night, BaseScreenResolutionNT.BSR_320x240);
            private static amResourceMode m_Day480X272 = new amResourceMode(480, 272, ZenriTix.OBTATIX.FenteNor.MapLibrary.NTWrapper.PaletteMode.Day, BaseScreenResolutionNT.BSR_480x272);
            private static amResourceMode m_Night480X272 = new amResourceMode(480, 272, ZenriTix.OBTATIX.FenteNor.MapLibrary.NTWrapper.PaletteMode.Night, BaseScreenResolutionNT.BSR_480x272);
            private static amResourceMode m_Day800X480 = new amResourceMode(800, 480, ZenriTix.OBTATIX.FenteNor.MapLibrary.NTWrapper.PaletteMode.Day, BaseScreenResolutionNT.BSR_800x480);
            private static amResourceMode m_Night800X480 = new amResourceMode(800, 480, ZenriTix.OBTATIX.FenteNor.MapLibrary.NTWrapper.PaletteMode.Night, BaseScreenResolutionNT.BSR_800x480);
            #region Static properties
            public static amResourceMode Day320X240 { get { return m_Day320X240; } }
            public static amResourceMode Day320X240Speego { get { return m_Day320X240Speego; } }
            public static amResourceMode Day240X240 { get { return m_Day240X240; } }
            public static amResourceMode Day240X320 { get { return m_Day240X320; } }
            public static amResourceMode Night320X240 { get { return m_Night320X240; } }
            public static amResourceMode Night320X240Speego { get { return m_Night320X240Speego; } }
            public static amResourceMode Night240X240 { get { return m_Night240X240; } }
            public static amResourceMode Night240X320 { get { return m_Night240X320; } }
            public static amResourceMode Day480x272 { get { return m_Day480X272; } }
            public static amResourceMode Night480x272 { get { return m_Night480X272; } }
            public static amResourceMode Day800X480 { get { return m_Day800X480; } }
            public static amResourceMode Night800X480 { get { return m_Night800X480; } }
            #endregion
            #region Constructors
            /// <summary>
            /// When no edition is given, the mode belongs to the SPIRIT edition.
            /// </summary>
            public amResourceMode(int iResolutionX, int iResolutionY, ZenriTix.OBTATIX.FenteNor.MapLibrary.NTWrapper.PaletteMode pmPalette, BaseScreenResolutionNT bsrBaseScreenResolution)
                : this(iResolutionX, iResolutionY, pmPalette, bsrBaseScreenResolution, NavigatorSoftwareVersionNT.SPIRIT)
            {
            }
            public amResourceMode(int iResolutionX, int iResolutionY, ZenriTix.OBTATIX.FenteNor.MapLibrary.NTWrapper.PaletteMode pmPalette, BaseScreenResolutionNT bsrBaseScreenResolution, NavigatorSoftwareVersionNT nsvVersion)
            {
                m_ResolutionX = iResolutionX;
                m_ResolutionY = iResolutionY;
                m_BaseScreenResolution = bsrBaseScreenResolution;
                m_NavigatorSoftwareVersion = nsvVersion;
                // Base resolution is always stored landscape (larger side as X): 240x320 gives a
                // base of 320x240. A square 240x240 keeps 240x240.
                if (m_ResolutionX > m_ResolutionY)
                {
                    m_BaseResolutionX = m_ResolutionX;
                    m_BaseResolutionY = m_ResolutionY;
                }
                else
                {
                    m_BaseResolutionX = m_ResolutionY;
                    m_BaseResolutionY = m_ResolutionX;
                }
                m_Palette = pmPalette;
                // Proportion is width over height, so it is below 1 for portrait modes.
                // BaseProportion is always at least 1: 240x320 gives 0.75 and 1.333.
                m_Proportion = (double)m_ResolutionX / (double)iResolutionY;
                if (m_Proportion >= 1)
                {
                    m_BaseProportion = m_Proportion;
                }
                else
                {
                    m_BaseProportion = (double)iResolutionY / (double)m_ResolutionX;
                }
            }
            #endregion
            private int m_ResolutionX;
            private int m_ResolutionY;
            private int m_BaseResolutionX;
            private int m_BaseResolutionY;
            private ZenriTix.OBTATIX.FenteNor.MapLibrary.NTWrapper.PaletteMode m_Palette;
            private double m_Proportion;
            private double m_BaseProportion;
            private BaseScreenResolutionNT m_BaseScreenResolution;
            private NavigatorSoftwareVersionNT m_NavigatorSoftwareVersion;
            public int ResolutionX { get { return m_ResolutionX; } }
            public int ResolutionY { get { return m_ResolutionY; } }
            public int BaseResolutionX { get { return m_BaseResolutionX; } }
            public int BaseResolutionY { get { return m_BaseResolutionY; } }
            public ZenriTix.OBTATIX.FenteNor.MapLibrary.NTWrapper.PaletteMode Palette { get { return m_Palette; } }
            public double Proportion { get { return m_Proportion; } }
            public double BaseProportion { get { return m_BaseProportion; } }
            public BaseScreenResolutionNT BaseScreenResolution { get { return m_BaseScreenResolution; } }
            public NavigatorSoftwareVersionNT SoftwareVersion { get { return m_NavigatorSoftwareVersion; } }
        }
        class amResource
        {
            private int m_ResourceID;
            private amResourceMode m_ResourceMode;
            public amResource(int ID, amResourceMode Mode)
            {
                m_ResourceID = ID;
                m_ResourceMode = Mode;
            }
            public int ResourceID { get { return m_ResourceID; } }
            public amResourceMode ResourceMode { get { return m_ResourceMode; } }
        }
        class amResourceBitmap : IDisposable
        {
            private amResource[] m_Resources = null;
            private BitmapNT m_Bitmap = null;
            public amResourceBitmap(params amResource[] Resources)
            {
                m_Resources = Resources;
            }
            /// <summary>
            /// A single resource with the default mode, so Upload loads it without any selection.
            /// </summary>
            public amResourceBitmap(int DefaultResourceID)
            {
                m_Resources = new amResource[1];
                m_Resources[0] = new amResource(DefaultResourceID, DEFAULT_RESOURCE_MODE);
            }
            public BitmapNT Bitmap { get { return m_Bitmap; } }
            public bool Lists(int ResourceID)
            {
                foreach (amResource Resource in m_Resources)
                {
                    if (Resource.ResourceID == ResourceID) return true;
                }
                return false;
            }
            /// <summary>
            /// Whether ResourceID is the resource Upload picks first for the mode.
            /// </summary>
            public bool Picks(int ResourceID, amResourceMode CurrentMode)
            {
                return m_Resources.Length > 0 && m_Resources[GetAvailableResource(m_Resources, CurrentMode)].ResourceID == ResourceID;
            }
            /// <summary>
            /// Loads the best resource for the mode. If it decodes to a zero-sized bitmap, that
            /// candidate is removed and the choice is made again among the rest. Each retry shrinks
            /// the array by one, and once one resource is left, its result is kept even if it is
            /// empty. The loop runs at most 100 passes.
            /// </summary>
            public void Upload(amResourceMode CurrentMode)
            {
                for (int _i = 0; _i < 100; _i++)
                {
                    if (m_Resources == null)
                    {
                        return;
                    }
                    if (m_Resources.Length == 0)
                    {
                        return;
                    }
                    int iResourceID = GetAvailableResource(m_Resources, CurrentMode);
                    if (m_Bitmap != null)
                    {
                        m_Bitmap.Dispose();
                    }
                    // The stretch factors come from the chosen resource's own base resolution, not
                    // from the current mode, so art drawn for a smaller base screen is scaled up
                    // on load.
                    m_Bitmap = ImageWrapperNT.Instance.LoadFromResource(m_Resources[iResourceID].ResourceID,
                        ScreenResizingNT.StretchArrayX[(int)m_Resources[iResourceID].ResourceMode.BaseScreenResolution],
                        ScreenResizingNT.StretchArrayY[(int)m_Resources[iResourceID].ResourceMode.BaseScreenResolution]);
                    // With only one resource left, there is nothing to fall back to, so whatever
                    // was loaded is returned, including null or an empty bitmap.
                    if (m_Resources.Length == 1)
                    {
                        return;
                    }
                    // A bitmap counts as loaded when either dimension is non-zero.
                    if ((m_Bitmap != null) && ((m_Bitmap.Height != 0) || (m_Bitmap.Width != 0)))
                    {
                        break;
                    }
                    else
                    {
                        if (m_Bitmap != null)
                        {
                            m_Bitmap.Dispose();
                            m_Bitmap = null;
                        }
                        // This rebuilds the array without the failed index. The order of the
                        // remaining entries is kept, so the tie rules in GetAvailableResource
                        // still favour the earlier ones.
                        amResource[] amtrResources = new amResource[m_Resources.Length - 1];
                        uint uiCounter = 0;
                        for (int i = 0; i < m_Resources.Length; i++)
                        {
                            if (i != iResourceID)
                            {
                                amtrResources[uiCounter] = m_Resources[i];
                                uiCounter++;
                            }
                        }
                        m_Resources = amtrResources;
                    }
                }
            }
            private int GetAvailableResource(amResource[] ResourcesArray, amResourceMode CurrentMode)
            {
                int iResult = 0;
                NavigatorSoftwareVersionNT nsvVersion = CurrentMode.SoftwareVersion;
                // A single pass that keeps the best index so far. Each rule below runs only when
                // all earlier rules tie, so the order of the blocks is the priority order. When
                // every rule ties, the earlier entry stays, so the first resource in the array
                // wins full ties.
                for (int i = 1; i < ResourcesArray.Length; i++)
                {
                    // Check screen base resolution
                    if (ResourcesArray[i].ResourceMode.BaseScreenResolution != ResourcesArray[iResult].ResourceMode.BaseScreenResolution)
                    {
                        // A resource whose base resolution is available beats one whose base
                        // resolution is not, before any geometry is compared. When both or neither
                        // are available, the proportion rules decide.
                        bool bParticipantIsBaseResolutionAvailable = ScreenResizingNT.IsBaseResolutionAvailable(ResourcesArray[i].ResourceMode.BaseScreenResolution);
                        bool bTopParticipantIsBaseResolutionAvailable = ScreenResizingNT.IsBaseResolutionAvailable(ResourcesArray[iResult].ResourceMode.BaseScreenResolution);
                        if (!bParticipantIsBaseResolutionAvailable)
                        {   // If not avaliable -- then move on
                            if (bTopParticipantIsBaseResolutionAvailable)
                            {
                                continue;
                            }
                        }
                        else if (!bTopParticipantIsBaseResolutionAvailable)
                        {   // Reverse check. If existing resource is not available, then existing resource is Bad!!!
                            iResult = i;
                            continue;
                        }
                    }
                    #region Mode resolution comparison algorithm
                    // Checking Resource proportion
                    double dblCurrentModeResourceProportionDifference = Math.Min(Math.Abs(ResourcesArray[i].ResourceMode.Proportion - CurrentMode.Proportion), Math.Abs(ResourcesArray[i].ResourceMode.Proportion - CurrentMode.BaseProportion));
                    double dblTopModeResourceProportionDifference = Math.Min(Math.Abs(ResourcesArray[iResult].ResourceMode.Proportion - CurrentMode.Proportion), Math.Abs(ResourcesArray[iResult].ResourceMode.Proportion - CurrentMode.BaseProportion));
                    if (dblCurrentModeResourceProportionDifference > dblTopModeResourceProportionDifference)
                    {
                        continue;
                    }
                    if (dblCurrentModeResourceProportionDifference < dblTopModeResourceProportionDifference)
                    {
                        iResult = i;
                        continue;
                    }
                    // Checking Vertical Proportion
                    if (ResourcesArray[i].ResourceMode.Proportion - CurrentMode.Proportion > ResourcesArray[iResult].ResourceMode.Proportion - CurrentMode.Proportion)
                    {
                        continue;
                    }
                    if (ResourcesArray[i].ResourceMode.Proportion - CurrentMode.Proportion < ResourcesArray[iResult].ResourceMode.Proportion - CurrentMode.Proportion)
                    {
                        iResult = i;
                        continue;
                    }
                    // Checking Base Horizontal Resolution
                    int iParticipantBaseResolutionXDifference = Math.Abs(ResourcesArray[i].ResourceMode.BaseResolutionX - CurrentMode.BaseResolutionX);
                    int iTopModeBaseResolutionXDifference = Math.Abs(ResourcesArray[iResult].ResourceMode.BaseResolutionX - CurrentMode.BaseResolutionX);
                    if (iParticipantBaseResolutionXDifference > iTopModeBaseResolutionXDifference)
                    {
                        continue;
                    }
                    if (iParticipantBaseResolutionXDifference < iTopModeBaseResolutionXDifference)
                    {
                        iResult = i;
                        continue;
                    }
                    // Checking palette
                    if (ResourcesArray[iResult].ResourceMode.Palette != CurrentMode.Palette)
                    {
                        if (ResourcesArray[i].ResourceMode.Palette == CurrentMode.Palette)
                        {
                            iResult = i;
                            continue;
                        }
                    }
                    else if (ResourcesArray[i].ResourceMode.Palette != CurrentMode.Palette)
                    {
                        continue;
                    }
                    // Checking navigator software version
                    int iParticipantSoftwareVersionValue = 0;
                    int iTopModeSoftwareVersionValue = 0;
                    if (ResourcesArray[iResult].ResourceMode.SoftwareVersion == nsvVersion)
                    {
                        iTopModeSoftwareVersionValue = 2;
                    }
                    else if (ResourcesArray[iResult].ResourceMode.SoftwareVersion == NavigatorSoftwareVersionNT.SPIRIT)
                    {
                        iTopModeSoftwareVersionValue = 1;
                    }
                    else
                    {
                        iTopModeSoftwareVersionValue = 0;
                    }
                    if (ResourcesArray[i].ResourceMode.SoftwareVersion == nsvVersion)
                    {
                        iParticipantSoftwareVersionValue = 2;
                    }
                    else if (ResourcesArray[i].ResourceMode.SoftwareVersion == NavigatorSoftwareVersionNT.SPIRIT)
                    {
                        iParticipantSoftwareVersionValue = 1;
                    }
                    else
                    {
                        iParticipantSoftwareVersionValue = 0;
                    }
                    if (iParticipantSoftwareVersionValue > iTopModeSoftwareVersionValue)
                    {
                        iResult = i;
                        continue;
                    }
                    if (iParticipantSoftwareVersionValue < iTopModeSoftwareVersionValue)
                    {
                        continue;
                    }
                    #endregion
                }
                return iResult;
            }
            /// <summary>
            /// Current Bitmap will be disposed
            /// </summary>
            public void Refresh(amResourceMode CurrentMode)
            {
                if (m_Bitmap != null)
                {
                    m_Bitmap.Dispose();
                    m_Bitmap = null;
                }
            }
            public void Dispose()
            {
                if (m_Bitmap != null)
                {
                    m_Bitmap.Dispose();
                }
                m_Bitmap = null;
            }
        }
    }
    public class ButtonNT : IDisposable, IGUIElement
    {
        public event OnClickedHandlerNT OnClickedEvent;
        public ButtonNT(PanelBaseNT ParentPanel, ImageResourceNT ResourceID) : this(ParentPanel, ResourceID, false, Point.Empty) { }
        private PanelBaseNT m_ParentPanel = null;
        private bool m_Visible = false;
        private bool m_Enable = true;
        private bool m_Selected = false;
        private Point m_Location = Point.Empty;
        private amBitmap m_NormalBitmap = null;
        private amBitmap m_PressedBitmap = null;
        private amBitmap m_DisabledBitmap = null;
        private bool m_UseReferenceOnBitmap = false;
        private Color m_TransparentColor = Color.Empty;
        public ButtonNT(PanelBaseNT ParentPanel, ImageResourceNT ResourceID, bool Visible, Point Location)
        {
            m_ParentPanel = ParentPanel;
            m_Visible = Visible;
            m_Location = Location;
            m_Enable = true;
            m_NormalBitmap = new amBitmap(ResourceID);
            // The colour of the top-left pixel of the normal image is the transparent key for
            // every state image. It is used both when drawing and in hit testing, so that corner
            // must hold the background colour.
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
        public ButtonNT(PanelBaseNT ParentPanel, BitmapNT Bitmap, bool Visible, Point Location)
        {
            m_ParentPanel = ParentPanel;
            m_Visible = Visible;
            m_Location = Location;
            // The key is read from the caller's bitmap before it is wrapped.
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
        public ButtonNT(PanelBaseNT ParentPanel, amBitmap NormalBitmap, amBitmap PressedBitmap, amBitmap DisabledBitmap, bool Visible, Point Location, bool UseReferenceOnBitmap)
        {
            m_ParentPanel = ParentPanel;
            m_Visible = Visible;
            m_Location = Location;
            m_TransparentColor = NormalBitmap.GetPixel(new Point(0, 0));
            m_Enable = true;
            m_UseReferenceOnBitmap = UseReferenceOnBitmap;
            // When UseReferenceOnBitmap is set, the caller's bitmaps are shared rather than copied
            // and Dispose leaves them alone. The caller keeps ownership and must keep them alive
            // while the button draws.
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
        /// Only bitmaps this button owns are disposed. Shared ones are left for their owner.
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
        /// Size always comes from the normal image. Pressed and disabled images are drawn at the
        /// same location, but their size is not used for hit testing.
        /// </summary>
        public int Width { get { return m_NormalBitmap.Width; } }
        public int Height { get { return m_NormalBitmap.Height; } }
        public Size Size { get { return new Size(m_NormalBitmap.Width, m_NormalBitmap.Height); } }
        public Point RelativeLocation { get { return m_Location; } set { m_Location = value; } }
        /// <summary>
        /// The location is relative to the parent panel, so the absolute position moves when the
        /// panel moves.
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
        protected void FireClickedEvent(Point Location, bool LongClick)
        {
            if (OnClickedEvent != null)
            {
                OnClickedEvent(this, Location, LongClick);
            }
        }
        /// <summary>
        /// A hit needs the point to lie inside the bounds and on a pixel that is not the
        /// transparent key. A tap on a see-through corner of a round button therefore misses. A
        /// hidden button never hits.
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
                // Pixel checks use coordinates relative to the image's top-left corner.
                Point pRelativeCoordinates = new Point(Location.X - rAbsoluteRectangle.Left, Location.Y - rAbsoluteRectangle.Top);
                bResult = m_NormalBitmap.CheckPoint(pRelativeCoordinates, m_TransparentColor);
            }
            return bResult;
        }
        public virtual void Draw(BitmapNT SurfaceBitmap, Rectangle ScreenRectangle)
        {
            // The graphics object is released after drawing so the surface can be used again.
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
            // Selected without a pressed image falls back to the normal image. A disabled button
            // without a disabled image is not drawn at all.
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
        /// This draws the pressed look only under the finger. A hidden, disabled or missed button,
        /// or one without a pressed image, leaves the surface untouched.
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
        /// Returns true when the tap lands on the button, even when no handler is attached, so the
        /// caller can treat the tap as consumed.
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
        /// DontTerminate is returned while the finger stays on a visible opaque pixel. Any other
        /// point gives None.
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
