/*
 * Resolves named interface colors whose value depends on the current display mode: day or night
 * palette, base screen resolution and navigator software version. Each palette entry holds one or
 * more colour variants, each tagged with a mode, in a static table indexed by the numeric value of
 * an InterfaceColorNT. A ColorNT instance stores only that index and resolves the colour when it
 * is read, caching the result in the shared table entry. Calling Refresh changes the static mode.
 * When the mode actually differs, Refresh first clears the cached colour of every entry that has
 * more than one variant, so the next read picks a variant again.
 */
using System;
using System.Drawing;

using static ZenriTix.OBTATIX.FenteNor.MapLibrary.NTWrapper;

namespace ZenriTix.OBTATIX.FenteNor.BaseTypes
{
	/// <summary>
	/// A ColorNT is a lightweight handle on one palette entry rather than a stored colour. Every
	/// handle for the same InterfaceColorNT therefore reads the same cached table entry and follows
	/// mode changes without being rebuilt.
	/// </summary>
	public class ColorNT
	{
		/// <summary>
		/// An immutable triple of palette, base resolution and software version. It both tags each
		/// colour variant and describes the mode currently in force.
		/// </summary>
		private class ColorModeNT
		{
			private PaletteMode m_Palette;
			private BaseScreenResolutionNT m_BaseScreenResolution;
			private NavigatorSoftwareVersionNT m_NavigatorSoftwareVersion;
			private static ColorModeNT m_Day320X240;
			private static ColorModeNT m_Night320X240;
			private static ColorModeNT m_Day480X272;
			private static ColorModeNT m_Night480X272;
			private static ColorModeNT m_Day320X240Speego;
			private static ColorModeNT m_Night320X240Speego;

			/// <summary>
			/// Builds the shared preset modes that the colour table uses to tag its variants. They
			/// are ready before DEFAULT_COLOR_MODE reads Day320X240, because reading a static
			/// member first runs this static constructor.
			/// </summary>
			static ColorModeNT()
			{
				m_Day320X240 = new ColorModeNT(PaletteMode.Day, BaseScreenResolutionNT.BSR_320x240);
				m_Night320X240 = new ColorModeNT(PaletteMode.Night, BaseScreenResolutionNT.BSR_320x240);
				m_Day480X272 = new ColorModeNT(PaletteMode.Day, BaseScreenResolutionNT.BSR_480x272);
				m_Night480X272 = new ColorModeNT(PaletteMode.Night, BaseScreenResolutionNT.BSR_480x272);
				m_Day320X240Speego = new ColorModeNT(PaletteMode.Day, BaseScreenResolutionNT.BSR_320x240, NavigatorSoftwareVersionNT.SPEEGO);
				m_Night320X240Speego = new ColorModeNT(PaletteMode.Night, BaseScreenResolutionNT.BSR_320x240, NavigatorSoftwareVersionNT.SPEEGO);
			}

			public static ColorModeNT Day320X240
			{
				get { return m_Day320X240; }
			}
			public static ColorModeNT Night320X240
			{
				get { return m_Night320X240; }
			}
			public static ColorModeNT Day480X272
			{
				get { return m_Day480X272; }
			}
			public static ColorModeNT Night480X272
			{
				get { return m_Night480X272; }
			}
			public static ColorModeNT Day320X240Speego
			{
				get { return m_Day320X240Speego; }
			}
			public static ColorModeNT Night320X240Speego
			{
				get { return m_Night320X240Speego; }
			}

			/// <summary>
			/// Modes built without a version count as SPIRIT. This matters in variant scoring,
			/// where SPIRIT ranks just below an exact version match.
			/// </summary>
			public ColorModeNT(PaletteMode pmPalette, BaseScreenResolutionNT bsrBaseScreenResolution)
				: this(pmPalette, bsrBaseScreenResolution, NavigatorSoftwareVersionNT.SPIRIT)
			{
			}
			public ColorModeNT(PaletteMode pmPalette, BaseScreenResolutionNT bsrBaseScreenResolution, NavigatorSoftwareVersionNT nsvVersion)
			{
				m_Palette = pmPalette;
				m_BaseScreenResolution = bsrBaseScreenResolution;
				m_NavigatorSoftwareVersion = nsvVersion;
			}

			public PaletteMode Palette
			{
				get { return m_Palette; }
			}
			public BaseScreenResolutionNT BaseScreenResolution
			{
				get { return m_BaseScreenResolution; }
			}
			public NavigatorSoftwareVersionNT SoftwareVersion
			{
				get { return m_NavigatorSoftwareVersion; }
			}
		}

		/// <summary>
		/// One candidate colour together with the mode it was designed for.
		/// </summary>
		private class ResourceNT
		{
			private Color m_Color;
			private ColorModeNT m_ColorMode;

			public ResourceNT(Color cColor, ColorModeNT cmMode)
			{
				m_Color = cColor;
				m_ColorMode = cmMode;
			}

			public Color Color
			{
				get { return m_Color; }
			}
			public ColorModeNT ColorMode
			{
				get { return m_ColorMode; }
			}
		}

		/// <summary>
		/// One palette entry: its candidate variants plus the colour last chosen for the current
		/// mode.
		/// </summary>
		private class ColorResourceNT
		{
			ResourceNT[] m_Resources;
			/// <summary>
			/// Color.Empty here means "not yet resolved". ColorNT.Color tests for it to decide when
			/// to call Upload.
			/// </summary>
			Color m_Color = Color.Empty;

			public ColorResourceNT(Color cColor)
			{
				// A single-colour entry is tagged with the default mode. With only one variant,
				// GetAvailableResource returns it without comparing modes.
				this.m_Resources = new ResourceNT[1] { new ResourceNT(cColor, DEFAULT_COLOR_MODE) };
			}
			public ColorResourceNT(ResourceNT[] rResources)
			{
				this.m_Resources = rResources;
			}

			public Color Color
			{
				get { return m_Color; }
			}

			/// <summary>
			/// Only entries with a choice are cleared. A single-variant entry resolves to the same
			/// colour in every mode, so its cached value stays valid.
			/// </summary>
			public void Refresh()
			{
				if (m_Resources.Length > 1)
					m_Color = Color.Empty;
			}

			/// <summary>
			/// Chooses the best variant for the given mode and caches its colour. On a null or
			/// empty variant array it returns early and leaves the cached colour unchanged.
			/// </summary>
			public void Upload(ColorModeNT cmColorMode)
			{
				if (m_Resources == null)
					return;
				if (m_Resources.Length == 0)
					return;

				int AvailableResIndex = GetAvailableResource(m_Resources, cmColorMode);

				m_Color = m_Resources[AvailableResIndex].Color;
			}

			/// <summary>
			/// Keeps the index of the best variant so far, starting at 0, and challenges it with
			/// each later variant. The tests run in strict priority order, and the first difference
			/// decides: availability of the base resolution (only when the two resolutions differ),
			/// closeness of aspect ratio, closeness of width, palette match, then software version
			/// score. A full tie keeps the earlier variant, so array order is the final
			/// tie-breaker.
			/// </summary>
			private int GetAvailableResource(ResourceNT[] ResourcesArray, ColorModeNT CurrentMode)
			{
				Rectangle[] brsArray = ScreenResizingNT.BaseScreenRectangles;
				Rectangle CurBrsRect = brsArray[(int)CurrentMode.BaseScreenResolution];
				double CurRatio = (double)CurBrsRect.Width / (double)CurBrsRect.Height;
				int CurWidth = CurBrsRect.Width;
				int Result = 0; 
	
				// With a single variant there is nothing to compare. The current-mode rectangle is
				// still looked up above, so the mode's resolution must index BaseScreenRectangles.
				if (ResourcesArray.Length == 1) return Result;

				NavigatorSoftwareVersionNT nsvCurrentAppVersion = CurrentMode.SoftwareVersion;

				for (int i = 1; i < ResourcesArray.Length; i++)
				{
					if (ResourcesArray[i].ColorMode.BaseScreenResolution != ResourcesArray[Result].ColorMode.BaseScreenResolution)
					{
						bool IsIResAvailable = ScreenResizingNT.IsBaseResolutionAvailable(ResourcesArray[i].ColorMode.BaseScreenResolution);
						bool IsResAvailable = ScreenResizingNT.IsBaseResolutionAvailable(ResourcesArray[Result].ColorMode.BaseScreenResolution);
	
						// A variant whose base resolution is unavailable never displaces an
						// available one, and the reverse always wins. If both or neither are
						// available, the aspect ratio comparison below decides.
						if (!IsIResAvailable && IsResAvailable) continue;
						if (IsIResAvailable && !IsResAvailable) { Result = i; continue; }
					}

					// Distance between aspect ratios, for example: with the current ratio at 1.76
					// and candidates at 1.33 and 1.76, the distances are 0.43 and 0, so the second
					// candidate wins. This holds even if the first candidate matches the palette.
					double IResRatio = Math.Abs(CurRatio - (double)brsArray[(int)ResourcesArray[i].ColorMode.BaseScreenResolution].Width / (double)brsArray[(int)ResourcesArray[i].ColorMode.BaseScreenResolution].Height);
					double ResRatio = Math.Abs(CurRatio - (double)brsArray[(int)ResourcesArray[Result].ColorMode.BaseScreenResolution].Width / (double)brsArray[(int)ResourcesArray[Result].ColorMode.BaseScreenResolution].Height);

					if (IResRatio > ResRatio)
						continue;
					else if (IResRatio < ResRatio)
					{
						Result = i;
						continue;
					}

					// Reached only when both ratio distances are exactly equal. Whichever width is
					// nearer to the current base width wins.
					int IResWidthDifference = Math.Abs(brsArray[(int)ResourcesArray[i].ColorMode.BaseScreenResolution].Width - CurWidth);
					int ResWidthDifference = Math.Abs(brsArray[(int)ResourcesArray[Result].ColorMode.BaseScreenResolution].Width - CurWidth);
									
					if (IResWidthDifference > ResWidthDifference)
						continue;
					else if (IResWidthDifference < ResWidthDifference)
					{
						Result = i;
						continue;
					}
					else
					{
						// Same geometry on both sides: the variant matching the current palette
						// wins. Palette therefore outranks software version. For example, with the
						// four-variant entry in night 320x240 SPEEGO mode, index 2 (night SPIRIT)
						// beats index 1 (day SPEEGO), and index 3 then beats it on version.
						if (ResourcesArray[Result].ColorMode.Palette != CurrentMode.Palette && ResourcesArray[i].ColorMode.Palette == CurrentMode.Palette)
						{
							Result=i;
							continue;
						}
						else if (ResourcesArray[Result].ColorMode.Palette == CurrentMode.Palette && ResourcesArray[i].ColorMode.Palette != CurrentMode.Palette)
							continue;
						else
						{
							// Version score: 2 for an exact match with the current version, 1 for
							// SPIRIT, 0 for anything else. If the current version is itself
							// SPIRIT, a SPIRIT variant scores 2.
							int IvsInt = 0;
							int IvsRes = 0;

							if (ResourcesArray[Result].ColorMode.SoftwareVersion ==  nsvCurrentAppVersion)
								IvsRes = 2;
							else if (ResourcesArray[Result].ColorMode.SoftwareVersion == NavigatorSoftwareVersionNT.SPIRIT)
								IvsRes = 1;
							else 
								IvsRes = 0;

							if (ResourcesArray[i].ColorMode.SoftwareVersion == nsvCurrentAppVersion)
								IvsInt = 2;
							else if (ResourcesArray[i].ColorMode.SoftwareVersion == NavigatorSoftwareVersionNT.SPIRIT)
								IvsInt = 1;
							else 
								IvsInt = 0;

							// Only a strictly higher score replaces the current best, so equal
							// scores keep the earlier variant.
							if (IvsInt > IvsRes)
							{
								Result = i;
								continue;
							}
						}
					}
				}

				return Result;
			}
		}

		/// <summary>
		/// Declared before the table so that this field is already set when the single-colour
		/// constructors in the table read it. Static initializers run in textual order.
		/// </summary>
		private static readonly ColorModeNT DEFAULT_COLOR_MODE = ColorModeNT.Day320X240;
		
		/// <summary>
		/// Indexed directly by (int)InterfaceColorNT, zero-based. The numbered comments count from
		/// 1, so entry "//1" is index 0. Inserting or reordering entries changes which colour every
		/// enum value gets.
		/// </summary>
		private static ColorResourceNT[] m_InterfaceColor = new ColorResourceNT[]
		{
			//1
			new ColorResourceNT(new ResourceNT[2] {	new ResourceNT(Color.Black, ColorModeNT.Day320X240),
													new ResourceNT(Color.FromArgb(40,64,96), ColorModeNT.Day480X272)}),

			//2
			new ColorResourceNT(new ResourceNT[2] {	new ResourceNT(Color.FromArgb(48,48,48), ColorModeNT.Day320X240),
													new ResourceNT(Color.FromArgb(40,64,96), ColorModeNT.Day480X272)}),

			//3
			new ColorResourceNT(Color.Black),
			
			//4
			new ColorResourceNT(Color.White),

			//5
			new ColorResourceNT(Color.Black),
			
			//6
			new ColorResourceNT(Color.White),
			
			//7
			new ColorResourceNT(Color.FromArgb(217, 216, 240)),
			
			//8
			new ColorResourceNT(Color.Silver),

			//9
			new ColorResourceNT(Color.Black),
			
			//10
			new ColorResourceNT(Color.White),

			//11
			new ColorResourceNT(new ResourceNT[2] {
				new ResourceNT(Color.FromArgb(36,64,116), ColorModeNT.Day320X240),
				new ResourceNT(Color.FromArgb(152, 52, 0), ColorModeNT.Day320X240Speego)
			}),

			//12
			new ColorResourceNT(Color.Black),

			//13
			new ColorResourceNT(Color.White),

			//14
			new ColorResourceNT(Color.Red),

			//15
			new ColorResourceNT(Color.FromArgb(255, 0, 255)),

			//16
			new ColorResourceNT(Color.Black),

			//17
			new ColorResourceNT(Color.White),

			//18
			new ColorResourceNT(Color.DarkGray),

			//19
			new ColorResourceNT(new ResourceNT[4] {
				new ResourceNT(Color.White, ColorModeNT.Day320X240),
				new ResourceNT(Color.White, ColorModeNT.Day320X240Speego),
				new ResourceNT(Color.FromArgb(189, 186, 189), ColorModeNT.Night320X240),
				new ResourceNT(Color.FromArgb(140, 140, 140), ColorModeNT.Night320X240Speego)
			}),
			
			//20
			new ColorResourceNT(Color.White),
			
			//21
			new ColorResourceNT(Color.White),
			
			//22
			new ColorResourceNT(Color.FromArgb(200,216,240)),
			
			//23
			new ColorResourceNT(Color.FromArgb(36,64,116)),
			
			//24
			new ColorResourceNT(Color.FromArgb(255,204,52)),
			
			//25
			new ColorResourceNT(new ResourceNT[2] {	new ResourceNT(Color.FromArgb(36, 64, 116),  ColorModeNT.Day320X240),
													new ResourceNT(Color.White,		        	 ColorModeNT.Day480X272)}),
			
			//26
			new ColorResourceNT(new ResourceNT[2] {	new ResourceNT(Color.FromArgb(200,216,240),  ColorModeNT.Day320X240),
													new ResourceNT(Color.FromArgb(98, 46, 140),	 ColorModeNT.Day480X272)}),
			
			//27
			new ColorResourceNT(Color.FromArgb(36,64,116)),
			
			//28
			new ColorResourceNT(Color.White),
			
			//29
			new ColorResourceNT(Color.FromArgb(120,160,220)),
			
			//30
			new ColorResourceNT(Color.FromArgb(120,160,220)),
			
			//31
			new ColorResourceNT(Color.Black),
			
			//32
			new ColorResourceNT(
				new ResourceNT[2] {
					new ResourceNT(Color.FromArgb(64, 64, 64), ColorModeNT.Day320X240),
					new ResourceNT(Color.FromArgb(96,188,232),	 ColorModeNT.Day480X272)}),

			//33
			new ColorResourceNT(new ResourceNT[2] {	new ResourceNT(Color.FromArgb(48,48,48), ColorModeNT.Day320X240),
													new ResourceNT(Color.White,				 ColorModeNT.Day480X272)}),

			//34
			new ColorResourceNT(Color.FromArgb(200,216,240)),
			
			//35
			new ColorResourceNT(new ResourceNT[2] {	new ResourceNT(Color.White, ColorModeNT.Day320X240),
													new ResourceNT(Color.FromArgb(48,48,48), ColorModeNT.Day320X240Speego)}),
			
			//36
			new ColorResourceNT(Color.White),

			//37
			new ColorResourceNT(Color.Green),

			//38
			new ColorResourceNT(Color.Red),

			//39
			new ColorResourceNT(Color.FromArgb(10,120,60)),

			//40
			new ColorResourceNT(Color.White),

			//41
			new ColorResourceNT(new ResourceNT[2] {
				new ResourceNT(Color.FromArgb(36,64,116), ColorModeNT.Day320X240),
				new ResourceNT(Color.FromArgb(152, 52, 0), ColorModeNT.Day320X240Speego)
			}),

			//42
			new ColorResourceNT(Color.FromArgb(36,64,116)),
			
			//43
			new ColorResourceNT(Color.White),

			//44
			new ColorResourceNT(Color.FromArgb(36,64,116)),

			//45
			new ColorResourceNT(new ResourceNT[2] {	new ResourceNT(Color.FromArgb(120,160,220), ColorModeNT.Day320X240),
													new ResourceNT(Color.FromArgb(188,188,188), ColorModeNT.Day320X240Speego)}),

			//46
			new ColorResourceNT(Color.White),
			
			//47
			new ColorResourceNT(Color.FromArgb(120,160,220)),
			
			//48
			new ColorResourceNT(Color.White),

			//49
			new ColorResourceNT(Color.FromArgb(56,104,188)),
			
			//50
			new ColorResourceNT(new ResourceNT[2] {	new ResourceNT(Color.Red,		ColorModeNT.Day320X240),
													new ResourceNT(Color.DarkRed,	ColorModeNT.Night320X240)}),

			//51
			new ColorResourceNT(Color.FromArgb(164,96,96)),

			//52
			new ColorResourceNT(Color.White),

			//53
			new ColorResourceNT(Color.Black),

			//54
			new ColorResourceNT(Color.Black),

			//55
			new ColorResourceNT(Color.Gray),

			//56
			new ColorResourceNT(Color.White),

			//57
			new ColorResourceNT(Color.Black),

			//58
			new ColorResourceNT(Color.White),

			//59
			new ColorResourceNT(Color.Black),

			//60
			new ColorResourceNT(Color.Brown),

			//61
			new ColorResourceNT(Color.Green),

			//62
			new ColorResourceNT(Color.Blue),

			//63
			new ColorResourceNT(Color.Yellow),

			//64
			new ColorResourceNT(Color.Red),

			//65
			new ColorResourceNT(Color.FromArgb(230, 230, 230)),

			//66
			new ColorResourceNT(Color.FromArgb(204, 204, 204))
		};

		/// <summary>
		/// The mode in force for all colour reads. It starts at day, 320x240, SPIRIT.
		/// </summary>
		private static ColorModeNT m_ColorMode = DEFAULT_COLOR_MODE;

		private static ColorModeNT ColorMode
		{
			get { return m_ColorMode; }
			set
			{
				// Compared field by field because Refresh always passes a new instance, so a
				// reference comparison would always differ and clear the caches needlessly.
				if (m_ColorMode.BaseScreenResolution != value.BaseScreenResolution ||
					m_ColorMode.Palette != value.Palette ||
					m_ColorMode.SoftwareVersion != value.SoftwareVersion)
                                {
					// The caches are cleared before the new mode is stored. Lazy reads afterwards
					// call Upload with the new mode. If the mode is unchanged, nothing is cleared
					// and the cached colours stay.
					for (int i = 0; i < m_InterfaceColor.Length; i++)
						m_InterfaceColor[i].Refresh();

					m_ColorMode = value;
				}
			}
		}

		public static void Refresh(PaletteMode CurrentPaletteMode, 
								BaseScreenResolutionNT bsrBaseScreenResolution, 
								NavigatorSoftwareVersionNT SWVersion)
		{
			// Only stores the new mode. Colours are re-chosen on their next read, not here.
			ColorMode = new ColorModeNT(CurrentPaletteMode, bsrBaseScreenResolution, SWVersion);
		}

		public static void Refresh(PaletteMode CurrentPaletteMode)
		{
			// Switches only the palette and keeps the current resolution and software version.
			Refresh(CurrentPaletteMode, m_ColorMode.BaseScreenResolution, m_ColorMode.SoftwareVersion);
		}

		/// <summary>
		/// Each of these handles stores only its enum value. Its colour is looked up whenever Color
		/// is read.
		/// </summary>
		private static ColorNT m_Empty = new ColorNT(InterfaceColorNT.EmptyColor);

		private static ColorNT m_MarkedTextColor = new ColorNT(InterfaceColorNT.MarkedTextColor);
		
		private static ColorNT m_MapPanelsTextColor = new ColorNT(InterfaceColorNT.MapPanelsTextColor);

		private static ColorNT m_ButtonEnabledTextColor = new ColorNT(InterfaceColorNT.ButtonEnabledTextColor);

		private static ColorNT m_ButtonDisabledTextColor = new ColorNT(InterfaceColorNT.ButtonDisabledTextColor);

		private static ColorNT m_KeyboardButtonEnabledTextColor = new ColorNT(InterfaceColorNT.KeyboardButtonEnabledTextColor);

		private static ColorNT m_KeyboardButtonDisabledTextColor = new ColorNT(InterfaceColorNT.KeyboardButtonDisabledTextColor);

		private static ColorNT m_ListCounterColor = new ColorNT(InterfaceColorNT.ListCounterColor);

		private static ColorNT m_GPSPageTextColor = new ColorNT(InterfaceColorNT.GPSPageTextColor);

		private static ColorNT m_SearchAddressLabelForegroundColor = new ColorNT(InterfaceColorNT.SearchAddressLabelForegroundColor);

		private static ColorNT m_SearchAddressLabelBackgroundColor = new ColorNT(InterfaceColorNT.SearchAddressLabelBackgroundColor);
		
		private static ColorNT m_SearchAddressBoxTextColor = new ColorNT(InterfaceColorNT.SearchAddressBoxTextColor);


		public static ColorNT Empty
		{
			get { return  m_Empty; }
		}
		public static ColorNT MarkedTextColor
		{
			get { return  m_MarkedTextColor; }
		}
		public static ColorNT MapPanelsTextColor
		{
			get { return  m_MapPanelsTextColor; }
		}
		public static ColorNT ButtonEnabledTextColor
		{
			get { return  m_ButtonEnabledTextColor; }
		}
		public static ColorNT ButtonDisabledTextColor
		{
			get { return  m_ButtonDisabledTextColor; }
		}
		public static ColorNT KeyboardButtonEnabledTextColor
		{
			get { return  m_KeyboardButtonEnabledTextColor; }
		}
		public static ColorNT KeyboardButtonDisabledTextColor
		{
			get { return  m_KeyboardButtonDisabledTextColor; }
		}
		public static ColorNT ListCounterColor
		{
			get { return  m_ListCounterColor; }
		}
		public static ColorNT GPSPageTextColor
		{
			get { return m_GPSPageTextColor; }
		}
		public static ColorNT SearchAddressLabelForegroundColor
		{
			get { return m_SearchAddressLabelForegroundColor; }
		}
		public static ColorNT SearchAddressLabelBackgroundColor
		{
			get { return m_SearchAddressLabelBackgroundColor; }
		}
		public static ColorNT SearchAddressBoxTextColor
		{
			get { return m_SearchAddressBoxTextColor; }
		}

		Color m_Color = Color.Empty;
		private InterfaceColorNT m_PaletteColor;

		/// <summary>
		/// Resolution is deferred, so a handle can be created at any time. It does not depend on
		/// the current mode.
		/// </summary>
		public ColorNT(InterfaceColorNT icColor)
		{
			m_PaletteColor = icColor;
		}

		public Color Color
		{
			get
			{
				// EmptyColor returns Color.Empty without indexing the table.
				if (m_PaletteColor == InterfaceColorNT.EmptyColor)
					return Color.Empty;

				// A cached Color.Empty triggers resolution with the current mode. After that,
				// reads return the cached value until a mode change clears it.
				if (m_InterfaceColor[(int)m_PaletteColor].Color == Color.Empty)
					m_InterfaceColor[(int)m_PaletteColor].Upload(ColorMode);

				return m_InterfaceColor[(int)m_PaletteColor].Color;
			}
		}
	}
}
