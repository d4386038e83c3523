/*
 * Wraps a bitmap that is either owned pixel data or a shared slot in the static resource table
 * m_ResourceBitmap. Static Refresh calls build a new amResourceMode, and the ResourceMode setter
 * pushes it to every slot when it differs. Resource-backed instances load their slot lazily
 * through the Bitmap property. DrawOn and Fill first copy the shared slot into a private bitmap,
 * so edits never reach the slot. Other constructors copy, share or natively render their pixels.
 */
using System;
using System.Drawing;
using ZenriTix.OBTATIX.FenteNor.WindowsCE;
using ZenriTix.OBTATIX.FenteNor.MapLibrary;
using ZenriTix.OBTATIX.FenteNor.Panels;

namespace ZenriTix.OBTATIX.FenteNor.BaseTypes
{
    public partial class amBitmap : IDisposable
    {
        protected const Int32 IMAGE_WIDTH = 16;
        protected const Int32 IMAGE_HEIGHT = 16;

        /// <summary>
        /// Index into m_ResourceBitmap; used only while m_IsResourceBitmap is true.
        /// </summary>
        private ImageResourceNT m_ImageResource;


        private static amResourceMode ResourceMode
        {
            get
            {
                return (m_ResourceMode);
            }

            set
            {
                // Only palette, both resolutions and software version are compared, so an equal
                // mode triggers no refresh.
                if ((m_ResourceMode.Palette != value.Palette) ||
                    (m_ResourceMode.ResolutionX != value.ResolutionX) ||
                    (m_ResourceMode.ResolutionY != value.ResolutionY) ||
                    (m_ResourceMode.SoftwareVersion != value.SoftwareVersion))
                {
                    // Every slot is refreshed before m_ResourceMode is replaced, so during each
                    // Refresh call the field still holds the old mode.
                    for (Int32 iCounter = 0; iCounter < m_ResourceBitmap.Length; iCounter++)
                    {
                        m_ResourceBitmap[iCounter].Refresh(value);
                    }

                    m_ResourceMode = value;
                }
            }
        }

        /// <summary>
        /// Changes only the palette and keeps resolution, base resolution and version from the
        /// current mode; any value other than NIGHT_PALETTE_MODE selects the day palette.
        /// </summary>
        public static void Refresh(NTWrapper.PaletteMode CurrentPalette)
        {
            if (CurrentPalette == NTWrapper.PaletteMode.NIGHT_PALETTE_MODE)
            {
                ResourceMode = new amResourceMode(
                        ResourceMode.ResolutionX,
                        ResourceMode.ResolutionY,
                        NTWrapper.PaletteMode.NIGHT_PALETTE_MODE,
                        ResourceMode.BaseScreenResolution,
                        ResourceMode.SoftwareVersion);
            }
            else
            {
                ResourceMode = new amResourceMode(
                        ResourceMode.ResolutionX,
                        ResourceMode.ResolutionY,
                        NTWrapper.PaletteMode.DAY_PALETTE_MODE,
                        ResourceMode.BaseScreenResolution,
                        ResourceMode.SoftwareVersion);
            }
        }

        /// <summary>
        /// Rebuilds the whole mode from the screen size, palette, base resolution and version; as
        /// above, any non-night palette becomes day.
        /// </summary>
        public static void Refresh(Rectangle ScreenRectangle, NTWrapper.PaletteMode CurrentPalette, BaseScreenResolutionNT BaseScreenResolution, NavigatorSoftwareVersionNT SWVersion)
        {
            if (CurrentPalette == NTWrapper.PaletteMode.NIGHT_PALETTE_MODE)
            {
                ResourceMode = new amResourceMode(
                        ScreenRectangle.Width,
                        ScreenRectangle.Height,
                        NTWrapper.PaletteMode.NIGHT_PALETTE_MODE,
                        BaseScreenResolution,
                        SWVersion);
            }
            else
            {
                ResourceMode = new amResourceMode(
                        ScreenRectangle.Width,
                        ScreenRectangle.Height,
                        NTWrapper.PaletteMode.DAY_PALETTE_MODE,
                        BaseScreenResolution,
                        SWVersion);
            }
        }

        #region Constructors

        public amBitmap(BitmapNT Prototype)
            : this(Prototype, false)
        {
        }

        private BitmapNT m_Bitmap = null;
        private Boolean m_IsResourceBitmap = false;

        /// <summary>
        /// With ByRef true the instance shares Prototype instead of copying it, so Dispose on this
        /// instance disposes Prototype too. A null Prototype leaves m_Bitmap null, and later
        /// members that read Bitmap would then throw.
        /// </summary>
        public amBitmap(BitmapNT Prototype, Boolean ByRef)
        {
            if (Prototype == null)
            {
                return;
            }
            if (ByRef)
            {
                m_Bitmap = Prototype;
                return;
            }

            m_Bitmap = new BitmapNT(Prototype.Width, Prototype.Height);
            AlgorithmsNT.CopyBitmap(m_Bitmap, Prototype);
            m_IsResourceBitmap = false;
        }

        /// <summary>
        /// Always deep-copies; the source's Bitmap property is read, so a resource-backed source is
        /// uploaded first if needed.
        /// </summary>
        public amBitmap(amBitmap Prototype)
        {
            if (Prototype == null)
            {
                return;
            }

            m_Bitmap = new BitmapNT(Prototype.Bitmap.Width, Prototype.Bitmap.Height);
            AlgorithmsNT.CopyBitmap(m_Bitmap, Prototype.Bitmap);
            m_IsResourceBitmap = false;
        }

        public amBitmap(int iWidth, int iHeight)
        {
            m_Bitmap = new BitmapNT(iWidth, iHeight);
            m_IsResourceBitmap = false;
        }

        /// <summary>
        /// When the index fails this check nothing is set, m_IsResourceBitmap stays false and
        /// Bitmap returns null.
        /// </summary>
        public amBitmap(ImageResourceNT ResourceID)
        {
            if ((int)ResourceID > m_ResourceBitmap.Length)
            {
                return;
            }

            m_ImageResource = ResourceID;
            m_IsResourceBitmap = true;
        }

        public amBitmap(int Index, amObjectIconType oitType)
        {
            // The stretch values add to the 16-pixel base size, e.g. StretchX 0 gives width 16 and
            // StretchX 1 gives width 32.
            int iImageSizeMult = 1 + (int)ScreenResizingNT.StretchX;
            int iImageSizeDivide = 1 + (int)ScreenResizingNT.StretchY;


            int ImageWidth = IMAGE_WIDTH * iImageSizeMult;
            int ImageHeight = IMAGE_HEIGHT * iImageSizeDivide;

            m_Bitmap = new BitmapNT(ImageWidth, ImageHeight);
            m_IsResourceBitmap = false;

            // Transparency for this icon is decided by comparing colors, which CheckPoint relies
            // on.
            m_Bitmap.IsTransparencyByColorBitmap = true;

            Color BkgColor = Color.Empty;
            Color BkgColor2 = Color.Empty;
            int BkgColor3 = 0;

            BkgColor = IMAGE_TRANSPARENT_COLOR;
            // Red and blue are swapped before packing, e.g. (R=255,G=0,B=128) becomes
            // (R=128,G=0,B=255); the native draw calls receive this packed ARGB value as the
            // background color.
            BkgColor2 = Color.FromArgb(BkgColor.B, BkgColor.G, BkgColor.R);
            BkgColor3 = BkgColor2.ToArgb();

            LocalOpenNETCF.Drawing.GraphicsEx gx = m_Bitmap.CreateGraphics();
            // Pre-fills the whole bitmap with the transparent color so pixels the native call
            // leaves untouched stay transparent.
            gx.FillRectangle(BkgColor, new Rectangle(0, 0, m_Bitmap.Width, m_Bitmap.Height));
            m_Bitmap.ReleaseGraphics(gx);
            gx.Dispose();

            if (oitType == amObjectIconType.POIIcon)
            {
                NTWrapper.NT_DrawPOIIconByIndex(Index, m_Bitmap.GetHbitmap(), BkgColor3, iImageSizeMult, iImageSizeDivide);
            }
            else if (oitType == amObjectIconType.DPOIIcon)
            {
                // DPOI icons are drawn at scale 1,1 although the bitmap was sized with the stretch
                // multipliers.
                NTWrapper.NT_DrawDPOIIconByIndex(Index, m_Bitmap.GetHbitmap(), BkgColor3, 1, 1);
            }
            else
            {
                NTWrapper.NT_DrawObjectIconByIndex(Index, m_Bitmap.GetHbitmap(), BkgColor3, iImageSizeMult, iImageSizeDivide);
            }
        }

        #endregion

        /// <summary>
        /// Returns true when the point counts as a hit. Color-keyed bitmaps miss on pixels equal to
        /// TransparentColor. Alpha bitmaps miss on zero alpha only when
        /// SkipClickOverTransparentColor is set, and with no AlphaArray every point hits.
        /// </summary>
        public Boolean CheckPoint(Point PointForCheck, Color TransparentColor)
        {
            Boolean bRes = true;

            if (Bitmap.IsTransparencyByColorBitmap)
            {
                Color TestedColor = Bitmap.GetPixel(PointForCheck);

                if (TestedColor == TransparentColor)
                {
                    bRes = false;
                }
            }
            else
            {
                if (Bitmap.AlphaArray != null)
                {
                    byte AlphaOfPoint = 0;

                    // Row-major index, e.g. width 32 and point (3,2) give 2*32+3 = 67.
                    Int32 ArrayIndex = PointForCheck.Y * Bitmap.Width + PointForCheck.X;

                    try
                    {
                        AlphaOfPoint = Bitmap.AlphaArray[ArrayIndex];
                    }
                    catch
                    {
                        DebugPanelNT.Instance.SetDebugString5 = " W:" + Bitmap.Width + " H:" + Bitmap.Height + " X:" + PointForCheck.X + " Y:" + PointForCheck.Y;
                    }

                    if (AlphaOfPoint == (byte)0 && Bitmap.SkipClickOverTransparentColor)
                    {
                        bRes = false;
                    }
                }
            }

            return bRes;
        }

        public BitmapNT Bitmap
        {
            get
            {
                // Resource-backed instances share the slot's bitmap; it is uploaded with the
                // current mode on first access.
                if (m_IsResourceBitmap)
                {
                    if (m_ResourceBitmap[(int)m_ImageResource].Bitmap == null)
                    {
                        m_ResourceBitmap[(int)m_ImageResource].Upload(m_ResourceMode);
                    }

                    return m_ResourceBitmap[(int)m_ImageResource].Bitmap;
                }
                else
                {
                    return m_Bitmap;
                }
            }

        }

        public Color GetPixel(Point PointForCheck)
        {
            return Bitmap.GetPixel(PointForCheck);
        }

        public Color GetPixel(int iX, int iY)
        {
            return Bitmap.GetPixel(iX, iY);
        }

        public int Height
        {
            get
            {
                return Bitmap.Height;
            }
        }

        public int Width
        {
            get
            {
                return Bitmap.Width;
            }
        }

        public Color TransparentColor
        {
            get
            {
                return Bitmap.TransparentColor;
            }
        }

        public void DrawOn(amBitmap OverBitmap, Point RelativePoint)
        {
            DrawOn(OverBitmap.Bitmap, RelativePoint);
        }

        /// <summary>
        /// Paints OverBitmap onto this image at RelativePoint, using OverBitmap's transparent color
        /// as the key.
        /// </summary>
        public void DrawOn(BitmapNT OverBitmap, Point RelativePoint)
        {
            if (m_IsResourceBitmap)
            {
                // Copy-on-write: Bitmap is read while the flag is still true, so the copy comes
                // from the shared slot; the flag is cleared only afterwards, and other users of
                // the slot keep the unmodified picture.
                m_Bitmap = new BitmapNT(Bitmap.Width, Bitmap.Height);

                AlgorithmsNT.CopyBitmap(m_Bitmap, Bitmap);
                m_IsResourceBitmap = false;
            }


            LocalOpenNETCF.Drawing.GraphicsEx gxTmp = m_Bitmap.CreateGraphics();
            AlgorithmsNT.DrawImage(gxTmp, OverBitmap, RelativePoint, OverBitmap.TransparentColor);
            m_Bitmap.ReleaseGraphics(gxTmp);
        }

        /// <summary>
        /// Copies the part of this image inside SourceRectangle into a new image of that size.
        /// </summary>
        public amBitmap ExtractImage(Rectangle SourceRectangle)
        {
            BitmapNT Part = new BitmapNT(SourceRectangle.Width, SourceRectangle.Height);
            LocalOpenNETCF.Drawing.GraphicsEx gxTmp = Part.CreateGraphics();
            // The source rectangle's top-left lands at (0,0) of Part.
            AlgorithmsNT.DrawImage(gxTmp, Bitmap, new Point(0, 0), SourceRectangle, Color.Empty);
            Part.ReleaseGraphics(gxTmp);
            // Goes through the copying constructor, so the result owns its own pixels.
            return new amBitmap(Part);
        }

        /// <summary>
        /// The table slot that lists the native resource ResourceID, or IDR_FAKE_BITMAP when none does.
        /// Several slots may list one picture; the slot that picks it for the current mode wins.
        /// </summary>
        internal static ImageResourceNT FindResourceSlot(int ResourceID)
        {
            // Example: if slots 2 and 5 list the ID and only 5 picks it for m_ResourceMode, 5 is
            // returned; if neither picks it, 2, the first listed, is returned.
            ImageResourceNT Listed = ImageResourceNT.IDR_FAKE_BITMAP;
            for (int i = 0; i < m_ResourceBitmap.Length; i++)
            {
                if (!m_ResourceBitmap[i].Lists(ResourceID)) continue;
                if (m_ResourceBitmap[i].Picks(ResourceID, m_ResourceMode)) return (ImageResourceNT)i;
                if (Listed == ImageResourceNT.IDR_FAKE_BITMAP) Listed = (ImageResourceNT)i;
            }
            return Listed;
        }

        public void Fill(Color FillColor)
        {
            // Same copy-on-write step as in DrawOn, so filling never alters the shared slot.
            if (m_IsResourceBitmap)
            {
                m_Bitmap = new BitmapNT(Bitmap.Width, Bitmap.Height);

                AlgorithmsNT.CopyBitmap(m_Bitmap, Bitmap);
                m_IsResourceBitmap = false;
            }

            LocalOpenNETCF.Drawing.GraphicsEx gxTmp = m_Bitmap.CreateGraphics();
            gxTmp.FillRectangle(FillColor, new Rectangle(0, 0, m_Bitmap.Width, m_Bitmap.Height));
            m_Bitmap.ReleaseGraphics(gxTmp);
        }

        public void Dispose()
        {
            if (m_IsResourceBitmap)
            {
                // A resource-backed instance disposes the shared slot entry itself, which affects
                // every instance using that slot.
                m_ResourceBitmap[(int)m_ImageResource].Dispose();
            }
            else
            {
                if (m_Bitmap != null)
                {
                    m_Bitmap.Dispose();
                }
            }
        }
    }
}
