/*
 * Scales coordinates, sizes and font sizes laid out for fixed base resolutions onto the real
 * screen. SetStretch must run first: it fills static X and Y factor arrays and measures a
 * reference font height, and until then every factor is 1.0, so resize calls return their inputs.
 * Each resize method looks up the factors for a base resolution (the BSR_320x240 slot by default),
 * multiplies, and truncates to int. GetBestBaseResolution picks the base rectangle whose shape
 * best matches an area. IsBaseResolutionAvailable checks a resolution against the software's
 * allowed list.
 */
using System;
using System.Drawing;



namespace ZenriTix.OBTATIX.FenteNor
{
	public class ScreenResizingNT
	{
		public ScreenResizingNT()
		{
		}
		
        /// <summary>
        /// Factors are screen pixels per base pixel. X uses portrait base widths (240, 272, 480)
        /// for vertical and square screens and landscape widths otherwise. Y uses landscape long
        /// sides (320, 480, 800) only for vertical screens. Example: a 640x480 horizontal screen
        /// gives X 640/320 = 2.0 and Y 480/240 = 2.0.
        /// </summary>
        public static void SetStretch(Rectangle ScreenRectangle, HardwareScreenTypeNT ScreenType, BaseScreenResolutionNT BaseScreenResolution)
        {
            m_ScreenType = ScreenType;
            m_BaseScreenResolution = BaseScreenResolution;

            if(ScreenType == HardwareScreenTypeNT.VERTICAL_RECTANGLE_SCREEN ||
				ScreenType == HardwareScreenTypeNT.SQUARE_SCREEN)
            {
                m_StretchArrayX[(int)BaseScreenResolutionNT.BSR_240x320] = ScreenRectangle.Width/240.0;
                m_StretchArrayX[(int)BaseScreenResolutionNT.BSR_272x480] = ScreenRectangle.Width/272.0;
                m_StretchArrayX[(int)BaseScreenResolutionNT.BSR_480x800] = ScreenRectangle.Width/480.0;
            }
            else
            {
                m_StretchArrayX[(int)BaseScreenResolutionNT.BSR_320x240] = ScreenRectangle.Width/320.0;
                m_StretchArrayX[(int)BaseScreenResolutionNT.BSR_480x272] = ScreenRectangle.Width/480.0;
                m_StretchArrayX[(int)BaseScreenResolutionNT.BSR_800x480] = ScreenRectangle.Width/800.0;
            }

            if(ScreenType == HardwareScreenTypeNT.VERTICAL_RECTANGLE_SCREEN)
            {
                m_StretchArrayY[(int)BaseScreenResolutionNT.BSR_320x240] = ScreenRectangle.Height/320.0;
                m_StretchArrayY[(int)BaseScreenResolutionNT.BSR_480x272] = ScreenRectangle.Height/480.0;
                m_StretchArrayY[(int)BaseScreenResolutionNT.BSR_800x480] = ScreenRectangle.Height/800.0;
            }
            else
            {
                m_StretchArrayY[(int)BaseScreenResolutionNT.BSR_240x320] = ScreenRectangle.Height/240.0;
                m_StretchArrayY[(int)BaseScreenResolutionNT.BSR_272x480] = ScreenRectangle.Height/272.0;
                m_StretchArrayY[(int)BaseScreenResolutionNT.BSR_480x800] = ScreenRectangle.Height/480.0;
            }

			// Measures the height of "A" in 10-point Arial on the screen device context (null
			// window handle), which ResizeFontSize uses to correct for the display's font scale.
			// The cast truncates, so 15.8 becomes 15.
			LocalOpenNETCF.Drawing.GraphicsEx graphics = LocalOpenNETCF.Drawing.GraphicsEx.FromHwnd(IntPtr.Zero);
			WindowsCE.FontNT font = new WindowsCE.FontNT("Arial", 10.0F, FontStyle.Regular);
			m_Standard10FontSize = (int)graphics.MeasureString("A", font).Height;
			font.Dispose();
			font = null;
			graphics.Dispose();
			graphics = null;
        }
        /// <summary>
        /// Factor for the BSR_320x240 slot, the same one the single-argument resize overloads use.
        /// </summary>
        public static double StretchX
        {
            get
            {
                return m_StretchArrayX[(int)BaseScreenResolutionNT.BSR_320x240];
            }
        }

        public static double StretchY
        {
            get
            {
                return m_StretchArrayY[(int)BaseScreenResolutionNT.BSR_320x240];
            }
        }

        /// <summary>
        /// Returns the array the resize methods read, not a copy, so writes into it change every
        /// later result.
        /// </summary>
        public static double[] StretchArrayX
        {
            get
            {
                return m_StretchArrayX;
            }
        }

        public static double[] StretchArrayY
        {
            get
            {
                return m_StretchArrayY;
            }
        }

        /// <summary>
        /// The screen shape given to the last SetStretch.
        /// </summary>
        public static HardwareScreenTypeNT ScreenType
        {
            get
            {
                return m_ScreenType;
            }
        }

        /// <summary>
        /// Truncated pixel height measured by SetStretch, or 16 until it runs.
        /// </summary>
        public static int Standard10FontSize
        {
            get
            {
                return m_Standard10FontSize;
            }
        }

        
        public static Rectangle ResizeRectangle(Rectangle BaseRectangle)
        {
            return ResizeRectangle(BaseRectangle, BaseScreenResolutionNT.BSR_320x240);
        }

        public static Point ResizePoint(Point BasePoint)
        {
            return ResizePoint(BasePoint, BaseScreenResolutionNT.BSR_320x240);
        }

        public static int ResizeByX(int ByX)
        {
            return ResizeByX(ByX, BaseScreenResolutionNT.BSR_320x240);
        }

        public static int ResizeByY(int ByY)
        {
            return ResizeByY(ByY, BaseScreenResolutionNT.BSR_320x240);
        }

        public static float ResizeFontSize(float BaseFontSize)
        {
            return ResizeFontSize(BaseFontSize, BaseScreenResolutionNT.BSR_320x240);
        }
							
		/// <summary>
		/// X and Width scale by the X factor, Y and Height by the Y factor, each truncated toward
		/// zero. With factor 1.5 on both axes, (10, 11, 101, 20) becomes (15, 16, 151, 30).
		/// </summary>
		public static Rectangle ResizeRectangle(Rectangle BaseRectangle, BaseScreenResolutionNT ScreenResolution)
		{
			if(m_StretchArrayX[(int)ScreenResolution] == 1 &&
				m_StretchArrayY[(int)ScreenResolution] == 1)
			{
				return BaseRectangle;
			}

            Rectangle newRectangle = new Rectangle((int)(BaseRectangle.X * m_StretchArrayX[(int)ScreenResolution]), (int)(BaseRectangle.Y * m_StretchArrayY[(int)ScreenResolution]), (int)(BaseRectangle.Width * m_StretchArrayX[(int)ScreenResolution]), (int)(BaseRectangle.Height * m_StretchArrayY[(int)ScreenResolution]));
			return newRectangle;
		}

        public static Point ResizePoint(Point BasePoint, BaseScreenResolutionNT ScreenResolution)
        {
			if(m_StretchArrayX[(int)ScreenResolution] == 1 &&
				m_StretchArrayY[(int)ScreenResolution] == 1)
			{
				return BasePoint;
			}

            Point newPoint = new Point((int)(BasePoint.X * m_StretchArrayX[(int)ScreenResolution]), (int)(BasePoint.Y * m_StretchArrayY[(int)ScreenResolution]));
            return newPoint;
        }

        /// <summary>
        /// Checks both axes for the shortcut although only X is used. Negative input truncates
        /// toward zero, so -3 at 1.5 gives -4.
        /// </summary>
        public static int ResizeByX(int ByX, BaseScreenResolutionNT ScreenResolution)
		{
			if(m_StretchArrayX[(int)ScreenResolution] == 1 &&
				m_StretchArrayY[(int)ScreenResolution] == 1)
			{
				return ByX;
			}

			int X = (int)(ByX * m_StretchArrayX[(int)ScreenResolution]);
			return X;
		}

        public static int ResizeByY(int ByY, BaseScreenResolutionNT ScreenResolution)
        {
			if(m_StretchArrayX[(int)ScreenResolution] == 1 &&
				m_StretchArrayY[(int)ScreenResolution] == 1)
			{
				return ByY;
			}

			int Y = (int)(ByY * m_StretchArrayY[(int)ScreenResolution]);
			return Y;
		}

        /// <summary>
        /// When both factors are exactly 1, BaseFontSize comes back unchanged and skips the
        /// measured-height correction below.
        /// </summary>
        public static float ResizeFontSize(float BaseFontSize, BaseScreenResolutionNT ScreenResolution)
        {
			if(m_StretchArrayX[(int)ScreenResolution] == 1 &&
				m_StretchArrayY[(int)ScreenResolution] == 1)
			{
				return BaseFontSize;
			}

            float fReverseStretchY = (float)(m_StretchArrayY[(int)ScreenResolution]);
            float fReverseStretchX = (float)(m_StretchArrayX[(int)ScreenResolution]);

            // Damps upscaling: when both axes enlarge, only half of each excess is kept, so 2.0
            // becomes 1.5. If either axis is 1.0 or less, both factors stay as they are.
            if(fReverseStretchY > 1.0 && fReverseStretchX > 1.0)
            {
				fReverseStretchY = 1.0F + (float)(m_StretchArrayY[(int)ScreenResolution] - 1.0)/2;
				fReverseStretchX = 1.0F + (float)(m_StretchArrayX[(int)ScreenResolution] - 1.0)/2;
            }

            // Yields 1 on a display whose 10-point font measures 16 pixels.
            float fStandard10FontSize = 16.0F/m_Standard10FontSize;

			// The smaller axis is used so text fits both ways. Example: X 2.0 and Y 2.5 damp to
			// 1.5 and 1.75, giving 1.5, and base size 10 with a measured height of 16 returns 15.
			float fReverseStretch = (fReverseStretchY > fReverseStretchX ? fReverseStretchX : fReverseStretchY);
            
            fReverseStretch *= (BaseFontSize * fStandard10FontSize);
            
			return fReverseStretch;
        }

		/// <summary>
		/// Chooses the base rectangle whose side ratio is closest to the given one and returns its
		/// array index cast to the enum. On a ratio tie, the base width nearest the longer side
		/// wins.
		/// </summary>
		public static BaseScreenResolutionNT GetBestBaseResolution(Rectangle rRectangle)
		{
            Rectangle[] rBaseRectangles = BaseScreenRectangles;
            // Long side over short, matching the landscape base rectangles. Example: 480x640 gives
            // 1.333, an exact match for 320x240 against differences of 0.431 and 0.333, so index 0
            // wins. A zero side makes no difference compare greater or less, so only the width
            // rule decides.
            double dRectangleRatio = (rRectangle.Width > rRectangle.Height ? (double)rRectangle.Width/(double)rRectangle.Height : (double)rRectangle.Height/(double)rRectangle.Width);
            int iWidth = Math.Max(rRectangle.Width, rRectangle.Height);
            
            int iSelected = 0;

            for(int i = 1; i < rBaseRectangles.Length; ++i)
            {
                double ratio1 = Math.Abs(dRectangleRatio - (double)rBaseRectangles[i].Width/(double)rBaseRectangles[i].Height);
                double ratio2 = Math.Abs(dRectangleRatio - (double)rBaseRectangles[iSelected].Width/(double)rBaseRectangles[iSelected].Height);
                
                if(ratio1 > ratio2)
                    continue;

                if(ratio1 < ratio2)
                {
                    iSelected = i;
                    continue;
                }

                // Only a strictly closer width replaces the current choice, so equal distances
                // keep the earlier entry.
                if(Math.Abs(rBaseRectangles[i].Width - iWidth) <= Math.Abs(rBaseRectangles[iSelected].Width - iWidth))
                {
                    if(Math.Abs(rBaseRectangles[i].Width - iWidth) < Math.Abs(rBaseRectangles[iSelected].Width - iWidth))
                        iSelected = i;
                }
            }

            return (BaseScreenResolutionNT)iSelected;
        }

		/// <summary>
		/// Factors indexed by the enum's integer value, 1.0 until SetStretch fills them.
		/// </summary>
		private static double[] m_StretchArrayY					= new double[3]{ 1.0,1.0,1.0};
		private static double[] m_StretchArrayX					= new double[3]{ 1.0,1.0,1.0};

		private static HardwareScreenTypeNT m_ScreenType		= HardwareScreenTypeNT.HORIZONTAL_RECTANGLE_SCREEN;
		private static BaseScreenResolutionNT m_BaseScreenResolution	= BaseScreenResolutionNT.BSR_320x240;
		private static int m_Standard10FontSize = 16;

        public static Rectangle[] BaseScreenRectangles
        {
            get
            {
                return m_BaseScreenRectangles;
            }
        }

        /// <summary>
        /// GetBestBaseResolution casts the index of the chosen entry straight to
        /// BaseScreenResolutionNT.
        /// </summary>
        private static Rectangle[] m_BaseScreenRectangles =     new Rectangle[3]{new Rectangle(0,0,320,240),
                                                                                    new Rectangle(0,0,480,272),
                                                                                    new Rectangle(0,0,800,480)};

        /// <summary>
        /// Linear search of the software's allowed list, and an empty list gives false.
        /// </summary>
        public static bool IsBaseResolutionAvailable(BaseScreenResolutionNT bsrResolution)
        {
            bool bAvailible = false;

            for (int i = 0; i < ZenriTix.OBTATIX.FenteNor.SoftwareVersionNT.AvailableResolutions.Length; i++)
            {
                if (ZenriTix.OBTATIX.FenteNor.SoftwareVersionNT.AvailableResolutions[i] ==
                    bsrResolution)
                {
                    bAvailible = true;
                    break;
                }
            }
            return bAvailible;
        }
    }

}
