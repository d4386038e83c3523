#region

using System;
using System.Drawing;
using LocalOpenNETCF.Drawing;
using ZenriTix.OBTATIX.FenteNor.BaseTypes;

#endregion

namespace ZenriTix.OBTATIX.FenteNor.WindowsCE
{
    /// <summary>
    /// The image loader. The image resource library is art that does not ship, so every image is
    /// a blank placeholder made at run time: a plain bitmap filled with one flat colour.
    /// </summary>
    public class ImageWrapperNT
    {
        #region Fields

        /// <summary>
        /// Side of a placeholder image at the art's base resolution, before stretching. It is about
        /// the size of a button image on a 240 pixel wide screen.
        /// </summary>
        private const int PLACEHOLDER_BASE_SIZE = 32;

        /// <summary>
        /// The flat colour of a placeholder. It is not amBitmap's transparent colour, so the
        /// placeholder stays visible when drawn with the colour key.
        /// </summary>
        private static readonly Color PLACEHOLDER_COLOR = Color.FromArgb(192, 192, 192);

        /// <summary>
        /// Screen backgrounds are darker, so the buttons drawn on them stand out.
        /// </summary>
        private static readonly Color BACKGROUND_COLOR = Color.FromArgb(72, 80, 96);

        /// <summary>
        /// Pressed or selected images (*_3, and *_2 of a selected list row) are darker and disabled
        /// images (*_4) nearer the background, so those states show.
        /// </summary>
        private static readonly Color PRESSED_COLOR = Color.FromArgb(112, 112, 112);
        private static readonly Color DISABLED_COLOR = Color.FromArgb(96, 104, 120);

        private static ImageWrapperNT m_Instance = null;

        #endregion

        #region Construction

        private ImageWrapperNT()
        {
        }

        /// <summary>
        /// The single loader, made on first use.
        /// </summary>
        public static ImageWrapperNT Instance
        {
            get
            {
                if (m_Instance == null)
                {
                    m_Instance = new ImageWrapperNT();
                }
                return m_Instance;
            }
        }

        #endregion

        #region Loading

        /// <summary>
        /// Makes the image for a native resource ID. The art is scaled on load by the stretch
        /// factors of its base resolution, so the placeholder is too; it is at least one pixel
        /// each way, so amBitmap's resource selection counts it as loaded.
        /// </summary>
        public BitmapNT LoadFromResource(int ResourceID, double StretchX, double StretchY)
        {
            ImageResourceNT Slot = amBitmap.FindResourceSlot(ResourceID);
            Size BaseSize = IsBackground(Slot) ? new Size(320, 240) : new Size(PLACEHOLDER_BASE_SIZE, PLACEHOLDER_BASE_SIZE);
            // A portrait screen's art is stretched from a 240x320 base, so its backgrounds are that shape.
            if (IsBackground(Slot) && ScreenResizingNT.ScreenType == HardwareScreenTypeNT.VERTICAL_RECTANGLE_SCREEN)
            {
                BaseSize = new Size(240, 320);
            }
            // The settings label background is a strip one row high behind a label, not a screen.
            if (Slot == ImageResourceNT.IDR_PNG_TT_BG)
            {
                BaseSize = new Size(320, PLACEHOLDER_BASE_SIZE);
            }
            // The navigation data box sizes itself from its picture, which holds three lines of values.
            else if (Slot == ImageResourceNT.IDR_PNG_DAT_BOX)
            {
                BaseSize = new Size(80, 130);
            }
            int iWidth = Math.Max(1, (int)(BaseSize.Width * StretchX));
            int iHeight = Math.Max(1, (int)(BaseSize.Height * StretchY));

            BitmapNT Result = CreatePlaceholder(iWidth, iHeight, IsBackground(Slot) ? BACKGROUND_COLOR : StateColor(Slot));
            // The hidden buttons of the system-info page draw nothing (alpha 0) and still take taps.
            if (Slot == ImageResourceNT.IDR_PNG_HIDDEN_BUTTON)
            {
                Result.CreateAlphaChannel(iWidth * iHeight);
                Result.SkipClickOverTransparentColor = false;
            }
            return Result;
        }

        /// <summary>
        /// Screen backgrounds cover the base screen; every other image is a button-sized square.
        /// </summary>
        private static bool IsBackground(ImageResourceNT Slot)
        {
            return Slot.ToString().EndsWith("_BG") && Slot != ImageResourceNT.IDR_PNG_CITY_BG && Slot != ImageResourceNT.IDR_PNG_PG_BG;
        }

        /// <summary>
        /// The fill of a button-sized image by the state it shows. The slider bar steps
        /// (IDR_PNG_BAR_*) are no button states.
        /// </summary>
        private static Color StateColor(ImageResourceNT Slot)
        {
            string Name = Slot.ToString();
            if (Name.StartsWith("IDR_PNG_BAR_")) return PLACEHOLDER_COLOR;
            return Name.EndsWith("_2") || Name.EndsWith("_3") ? PRESSED_COLOR : Name.EndsWith("_4") ? DISABLED_COLOR : PLACEHOLDER_COLOR;
        }

        /// <summary>
        /// Makes a placeholder image of the given size, filled with the flat placeholder colour.
        /// </summary>
        internal static BitmapNT CreatePlaceholder(int Width, int Height)
        {
            return CreatePlaceholder(Width, Height, PLACEHOLDER_COLOR);
        }

        private static BitmapNT CreatePlaceholder(int Width, int Height, Color FillColor)
        {
            BitmapNT Result = new BitmapNT(Width, Height);
            GraphicsEx gxTmp = Result.CreateGraphics();
            gxTmp.FillRectangle(FillColor, new Rectangle(0, 0, Width, Height));
            Result.ReleaseGraphics(gxTmp);

            return Result;
        }

        /// <summary>
        /// The image of a slot of amBitmap's resource table. It loads through the table, on first
        /// use, for the current resource mode.
        /// </summary>
        public amBitmap LoadFromResource(ImageResourceNT ResourceID)
        {
            return new amBitmap(ResourceID);
        }

        #endregion
    }
}
