/*
 * Maps each on-screen element of the navigator to a point, rectangle, text placement or size for
 * the current screen. Each element keeps design values for several screen modes. On the first
 * request after a mode change, GetAvailableResource picks the entry closest to the current mode,
 * the value is passed through ScreenResizingNT together with that entry's base resolution, and the
 * result is cached on the element. Refresh builds a new mode from the screen rectangle, and the
 * LayoutMode setter clears all four caches when width, height or software version differ. The
 * public getters index the static tables by the integer value of an element enum, so each table's
 * order must follow its enum.
 */
using System;
using System.Drawing;

namespace ZenriTix.OBTATIX.FenteNor.BaseTypes
{	
	/// <summary>
	/// Класс-расчитывает значения (координоты, размер и положение текста) в зависмости от разрешения экрана навигатора
    /// </summary>
    /// <remarks>
    /// Навигатор Спирит был разработан под разрешение экрана 320x240.
	/// Для навигаторов с другим разрешением будут автоматически расчитаны
	/// эквивалентные координаты.
	/// </remarks>
	public partial class LayoutNT
	{
		/// <summary>
		/// Класс-описывает режим расчета лэайоута
		/// </summary>
		private class LayoutModeNT
		{
			/// <summary>
			/// Named modes that the tables below attach to their design values. Every one except
			/// lm320X240Speego goes through the three-argument constructor and so carries
			/// NavigatorSoftwareVersionNT.SPIRIT. The third argument is the base resolution the
			/// entry's numbers were written for, and it is what gets passed to ScreenResizingNT
			/// when the entry is chosen.
			/// </summary>
			public static LayoutModeNT lm320X240 = new LayoutModeNT(320, 240, BaseScreenResolutionNT.BSR_320x240);
			/// <summary>
			/// Same 320x240 geometry and base as lm320X240, but tagged SPEEGO. When all other
			/// criteria tie, GetAvailableResource rates a SPEEGO entry higher on a SPEEGO device,
			/// so tables that list both 320x240 variants use this one there.
			/// </summary>
			public static LayoutModeNT lm320X240Speego = new LayoutModeNT(320, 240, BaseScreenResolutionNT.BSR_320x240, NavigatorSoftwareVersionNT.SPEEGO);
			/// <summary>
			/// Square mode. Its numbers are scaled from BSR_320x240, the same base as the 320x240
			/// modes, so during selection it competes with them on proportion without the
			/// availability check.
			/// </summary>
			public static LayoutModeNT lm240X240 = new LayoutModeNT(240, 240, BaseScreenResolutionNT.BSR_320x240);
			/// <summary>
			/// Portrait mode with BSR_320x240 as base. Proportion is 0.75 and BaseProportion is
			/// 1.333, so during selection it can tie on distance with landscape 320x240 entries.
			/// </summary>
			public static LayoutModeNT lm240X320 = new LayoutModeNT(240, 320, BaseScreenResolutionNT.BSR_320x240);
			/// <summary>
			/// Wide mode with its own base, BSR_480x272. When it is compared with a 320x240-based
			/// entry, the base resolutions differ, so the availability test in GetAvailableResource
			/// runs before any proportion is compared.
			/// </summary>
			public static LayoutModeNT lm480x272 = new LayoutModeNT(480, 272, BaseScreenResolutionNT.BSR_480x272);
			/// <summary>
			/// Landscape and portrait modes both use BSR_800x480, so values listed for either are
			/// scaled from the same base.
			/// </summary>
			public static LayoutModeNT lm800X480 = new LayoutModeNT(800, 480, BaseScreenResolutionNT.BSR_800x480);
			public static LayoutModeNT lm480X800 = new LayoutModeNT(480, 800, BaseScreenResolutionNT.BSR_800x480);

			/// <summary>
			/// Width and height of the screen exactly as given. Portrait screens keep X smaller
			/// than Y here.
			/// </summary>
			private int m_ResolutionX;
			private int m_ResolutionY;
			/// <summary>
			/// Orientation-free copy of the resolution: the constructor stores the longer side in X
			/// and the shorter side in Y. GetAvailableResource compares BaseResolutionX against the
			/// current mode when proportions tie.
			/// </summary>
			private int m_BaseResolutionX;
			private int m_BaseResolutionY;
			/// <summary>
			/// Width divided by height, so below 1 for portrait, 1 for square, above 1 for
			/// landscape.
			/// </summary>
			private double m_Proportion;
			/// <summary>
			/// Proportion of the longer side to the shorter side, always 1 or more, used so an
			/// entry can match a screen of the same shape in the other orientation.
			/// </summary>
			private double m_BaseProportion;
			/// <summary>
			/// Base resolution the coordinates of an entry were authored for. Upload methods hand
			/// it to ScreenResizingNT with the chosen value.
			/// </summary>
			private BaseScreenResolutionNT m_BaseScreenResolution;
			/// <summary>
			/// Software variant of the mode. It affects selection only in the last tie-break of
			/// GetAvailableResource.
			/// </summary>
			private NavigatorSoftwareVersionNT m_NavigatorSoftwareVersion;

			/// <summary>
			/// Shortcut constructor that tags the mode as SPIRIT. All named modes but the Speego
			/// one, and any mode built with it, rate 1 in the version tie-break unless the current
			/// version is SPIRIT too.
			/// </summary>
			public LayoutModeNT(int iResolutionX, int iResolutionY, BaseScreenResolutionNT bsrBaseScreenResolution)
			:this(iResolutionX, iResolutionY, bsrBaseScreenResolution, NavigatorSoftwareVersionNT.SPIRIT)
			{
			}

			/// <summary>
			/// Stores the raw size and tags, then derives the orientation-free size and both ratios
			/// once, so the selection loop only reads precomputed values.
			/// </summary>
			public LayoutModeNT(int iResolutionX, int iResolutionY, BaseScreenResolutionNT bsrBaseScreenResolution, NavigatorSoftwareVersionNT nsvVersion)
			{
				m_ResolutionX = iResolutionX;
				m_ResolutionY = iResolutionY;
				m_BaseScreenResolution = bsrBaseScreenResolution;
				m_NavigatorSoftwareVersion = nsvVersion;

				// Puts the longer side into BaseResolutionX. A square screen fails the strict test
				// and takes the else branch, which gives the same result because both sides are
				// equal.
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

				// Double division, so 240x320 gives 0.75 and 800x480 gives 1.6667. A height of
				// zero yields an infinite value, or NaN when both sides are zero, rather than an
				// exception.
				m_Proportion = (double)m_ResolutionX / (double)iResolutionY;
				// Keeps the ratio when it is 1 or more; otherwise inverts it. So 240x320 gets
				// BaseProportion 320/240 = 1.333, the same as 320x240, and 240x240 gets 1.
				if (m_Proportion >= 1)
				{
					m_BaseProportion = m_Proportion;
				}
				else
				{
					m_BaseProportion = (double)iResolutionY / (double)m_ResolutionX;
				}
			}

			public int ResolutionX
			{
				get
				{
					return m_ResolutionX;
				}
			}

			public int ResolutionY
			{
				get
				{
					return m_ResolutionY;
				}
			}

			/// <summary>
			/// Longer screen side, compared with the current mode's value in the third tie-break of
			/// GetAvailableResource.
			/// </summary>
			public int BaseResolutionX
			{
				get
				{
					return m_BaseResolutionX;
				}
			}

			public int BaseResolutionY
			{
				get
				{
					return m_BaseResolutionY;
				}
			}

			/// <summary>
			/// Signed shape of the mode. Selection measures distances to it and, on a tie in
			/// distance, prefers the entry whose Proportion is lower.
			/// </summary>
			public double Proportion
			{
				get
				{
					return m_Proportion;
				}
			}

			/// <summary>
			/// Always at least 1. Selection measures each entry's Proportion against this value as
			/// well as against Proportion, and keeps the smaller distance.
			/// </summary>
			public double BaseProportion
			{
				get
				{
					return m_BaseProportion;
				}
			}

			/// <summary>
			/// Base resolution passed to ScreenResizingNT and tested with IsBaseResolutionAvailable
			/// during selection. For the current mode itself, the selection code in this file never
			/// reads it.
			/// </summary>
			public BaseScreenResolutionNT BaseScreenResolution
			{
				get
				{
					return m_BaseScreenResolution;
				}
			}

			/// <summary>
			/// Compared with the current mode's version in the final tie-break: an exact match
			/// rates 2, SPIRIT rates 1, anything else rates 0.
			/// </summary>
			public NavigatorSoftwareVersionNT SoftwareVersion
			{
				get
				{
					return m_NavigatorSoftwareVersion;
				}
			}
		}

		/// <summary>
		/// Common base of all design values: ties one value to the LayoutModeNT it was authored
		/// for, which is all GetAvailableResource needs to compare entries.
		/// </summary>
		private class ResourceNT
		{
			/// <summary>
			/// Mode the value belongs to. It is set once in the constructor and never changed
			/// afterward.
			/// </summary>
			private LayoutModeNT m_LayoutMode;

			public ResourceNT(LayoutModeNT lmMode)
			{
				m_LayoutMode = lmMode;
			}

			public LayoutModeNT LayoutMode
			{
				get
				{
					return m_LayoutMode;
				}
			}
		}

		private partial class PositionResourceNT : LayoutNT.ResourceNT
		{
			/// <summary>
			/// Design-time point in the coordinates of the entry's mode. It is only read after
			/// selection and passed through ScreenResizingNT.ResizePoint.
			/// </summary>
			private Point m_Position;

			/// <summary>
			/// Builds the point from two integers. Negative or out-of-screen numbers are stored as
			/// given, without checks.
			/// </summary>
			public PositionResourceNT(int iX, int iY, LayoutModeNT lmMode)
			:base(lmMode)
			{
				m_Position = new Point(iX, iY);
			}


			public Point Position
			{
				get
				{
					return m_Position;
				}
			}
		}

		/// <summary>
		/// Design value holding a whole TextPositionNT: alignment plus four offsets.
		/// </summary>
		private class TextPositionResourceNT : LayoutNT.ResourceNT
		{
			/// <summary>
			/// Alignment and offsets as authored. On upload the alignment is kept and the offsets
			/// are scaled.
			/// </summary>
			private TextPositionNT m_TextPosition;

			/// <summary>
			/// Wraps an existing TextPositionNT, such as TextPositionNT.StandardCenter, for one
			/// mode.
			/// </summary>
			public TextPositionResourceNT(TextPositionNT tpTextPosition, LayoutModeNT lmMode)
			:base(lmMode)
			{
				m_TextPosition = tpTextPosition;
			}

			/// <summary>
			/// Builds the text position from its parts. The left and right offsets are later scaled
			/// by X, and the top and bottom offsets by Y.
			/// </summary>
			public TextPositionResourceNT(TextAlignmentNT taAlignment, TextVerticalAlignmentNT tvaAlignment, int iOffsetLeft, int iOffsetRight, int iOffsetTop, int iOffsetBottom, LayoutModeNT lmMode)
			:base(lmMode)
			{
				m_TextPosition = new TextPositionNT(taAlignment, tvaAlignment, iOffsetLeft, iOffsetRight, iOffsetTop, iOffsetBottom);
			}

			public TextPositionNT TextPosition
			{
				get
				{
					return m_TextPosition;
				}
			}
		}

		private partial class RectangleResourceNT : LayoutNT.ResourceNT
		{
			/// <summary>
			/// Design-time rectangle in the entry's mode coordinates, scaled as a whole by
			/// ScreenResizingNT.ResizeRectangle on upload.
			/// </summary>
			private Rectangle m_Rectangle;

			/// <summary>
			/// Takes X, Y, width and height in that order, matching the Rectangle constructor of
			/// System.Drawing.
			/// </summary>
			public RectangleResourceNT(int iX, int iY, int iWidth, int iHeight, LayoutModeNT lmMode)
			:base(lmMode)
			{
				m_Rectangle = new Rectangle(iX, iY, iWidth, iHeight);
			}

			public Rectangle Rectangle
			{
				get
				{
					return m_Rectangle;
				}
			}
		}

		/// <summary>
		/// Single integer design value. How it is scaled depends on the SizeTypeNT of the owning
		/// SizeLayoutResourceNT, not on this class.
		/// </summary>
		private class SizeResourceNT : LayoutNT.ResourceNT
		{
			private int m_Size;

			/// <summary>
			/// Stores the raw number. Zero is a valid value and appears in the tables for spacings
			/// that are absent in some modes.
			/// </summary>
			public SizeResourceNT(int iSize, LayoutModeNT lmMode)
			:base(lmMode)
			{
				m_Size = iSize;
			}

			public int Size
			{
				get
				{
					return m_Size;
				}
			}
		}

		/// <summary>
		/// Base of the four cached element kinds: holds all design variants of one element and a
		/// flag that says whether the derived class's cached value matches the current mode.
		/// Subclasses set the flag in Upload and clear it in Refresh.
		/// </summary>
		private class LayoutResourceNT
		{
			/// <summary>
			/// Variants of one element, one per mode. The constructors of the subclasses accept
			/// only arrays of their own resource type, which is what makes the casts in each Upload
			/// hold.
			/// </summary>
			protected ResourceNT[] m_Resources;
			/// <summary>
			/// False until an Upload succeeds and again after each Refresh. The static getters call
			/// Upload whenever it is false, so the cached value is computed lazily once per mode.
			/// </summary>
			protected bool m_IsCorrect = false;

			/// <summary>
			/// Keeps the given array reference as is. Null or empty arrays are accepted here and
			/// handled by Upload, which then leaves the element uncached.
			/// </summary>
			public LayoutResourceNT(ResourceNT[] rResources)
			{
				m_Resources = rResources;
			}

			/// <summary>
			/// Returns the index of the variant closest to CurrentMode by a chain of tests:
			/// base-resolution availability, distance of proportions, lower proportion, difference
			/// of the longer side, then software version. The first test that separates the
			/// candidate from the best so far decides; on a full tie the earlier entry stays.
			/// Example for a 240x240 screen with entries 240x320, 240x240, 320x240, which all share
			/// one base: distances are 0.25, 0 and 0.333, so index 1 is taken and index 2 is
			/// skipped.
			/// </summary>
			protected int GetAvailableResource(ResourceNT[] ResourcesArray, LayoutModeNT CurrentMode)
			{
				// Best index so far. It starts at the first entry, so each later entry must beat
				// it to replace it.
				int iAvailableResourcesIndex = 0;
				// A one-entry array needs no comparison. An empty array would skip the loop and
				// return 0, an index that does not exist, so every caller rejects empty arrays
				// before calling.
				if (ResourcesArray.Length == 1)
				{
					return iAvailableResourcesIndex;
				}

				// Read once, because only the version tie-break needs the current software
				// variant.
				NavigatorSoftwareVersionNT nsvCurrentVersion = CurrentMode.SoftwareVersion;

				// Starts at 1 because entry 0 is the initial best. Each pass compares one
				// candidate with the best so far and either keeps the best or moves it to the
				// candidate.
				for (int i = 1; i < ResourcesArray.Length; i++)
				{
					// Операции с разрешением
					if (ResourcesArray[i].LayoutMode.BaseScreenResolution != ResourcesArray[iAvailableResourcesIndex].LayoutMode.BaseScreenResolution)
					{
						// Availability is only checked when the two entries have different base
						// resolutions. With equal bases the test is skipped and comparison starts
						// at proportions.
						bool bI, bAvailable;
						// Asks ScreenResizingNT whether each entry's base resolution is available.
						// The two results decide whether availability alone settles this
						// comparison.
						bI = ScreenResizingNT.IsBaseResolutionAvailable(ResourcesArray[i].LayoutMode.BaseScreenResolution);
						bAvailable = ScreenResizingNT.IsBaseResolutionAvailable(ResourcesArray[iAvailableResourcesIndex].LayoutMode.BaseScreenResolution);

						// Candidate unavailable and best available: the candidate is skipped.
						// Candidate unavailable and best unavailable: falls through to
						// proportions.
						if (!bI)
						{
							if (bAvailable == true)
							{
								continue;
							}
						}
						else
						{
							// Candidate available and best unavailable: the candidate wins
							// outright without looking at proportions. Both available: falls
							// through to proportions.
							if (bAvailable == false)
							{
								iAvailableResourcesIndex = i;
								continue;
							}
						}
					}

					// Операции с пропорциями
					double dProportionI = Math.Min(Math.Abs(ResourcesArray[i].LayoutMode.Proportion - CurrentMode.Proportion), Math.Abs(ResourcesArray[i].LayoutMode.Proportion - CurrentMode.BaseProportion));
					// Distance of each entry from the current shape: the smaller of its gap to
					// Proportion and to BaseProportion. On a 240x320 screen (0.75 and 1.333), a
					// 320x240 entry (1.333) gets distance 0, the same as a 240x320 entry, which is
					// why orientation is settled by the next test.
					double dProportionAvailable = Math.Min(Math.Abs(ResourcesArray[iAvailableResourcesIndex].LayoutMode.Proportion - CurrentMode.Proportion), Math.Abs(ResourcesArray[iAvailableResourcesIndex].LayoutMode.Proportion - CurrentMode.BaseProportion));
					
					// A clearly farther entry is skipped and a clearly closer one taken. Only an
					// exact tie in distance reaches the following tests.
					if (dProportionI > dProportionAvailable)
					{
						continue;
					}
					else if (dProportionI < dProportionAvailable)
					{
						// Closer in shape, so the candidate becomes the new best without any
						// further test.
						iAvailableResourcesIndex = i;
					}
						
                    // Операции со знаками пропорциий
					else if (ResourcesArray[i].LayoutMode.Proportion - CurrentMode.Proportion > ResourcesArray[iAvailableResourcesIndex].LayoutMode.Proportion - CurrentMode.Proportion)
					{
						// Reached on equal distance. Since both sides subtract the same current
						// Proportion, this in effect skips the candidate with the higher
						// proportion. On a 240x320 screen, 320x240 (0.583 above) loses to 240x320
						// (0 above), so the portrait entry is kept.
						continue;
					}
					else if (ResourcesArray[i].LayoutMode.Proportion - CurrentMode.Proportion < ResourcesArray[iAvailableResourcesIndex].LayoutMode.Proportion - CurrentMode.Proportion)
					{
						// Lower proportion on an equal distance, so the candidate takes over.
						// Equal proportions go on to the resolution test.
						iAvailableResourcesIndex = i;
					}
						
                    // Операции с базовыми разрешениями экранов
					else
					{
						// Same shape and orientation: prefers the entry whose longer side is
						// nearest the current screen's longer side, so a 320-wide entry beats an
						// 800-wide one for a 320x240 screen.
						int iBaseDifferenceI = Math.Abs(ResourcesArray[i].LayoutMode.BaseResolutionX - CurrentMode.BaseResolutionX);
						int iBaseDifferenceAvailable = Math.Abs(ResourcesArray[iAvailableResourcesIndex].LayoutMode.BaseResolutionX - CurrentMode.BaseResolutionX);
						// A larger size gap skips the candidate and a smaller one takes it. An
						// equal gap goes on to the version rating.
						if (iBaseDifferenceI > iBaseDifferenceAvailable)
						{
							continue;
						}
						else if (iBaseDifferenceI < iBaseDifferenceAvailable)
						{
							iAvailableResourcesIndex = i;
						}
                        // Операции с версиями
						else
						{
							// Ratings: 2 for the current software version, 1 for SPIRIT, 0
							// otherwise. On a SPEEGO 320x240 screen, lm320X240 rates 1 and
							// lm320X240Speego rates 2, so the Speego entry wins even though every
							// earlier test tied.
							int iVersionRatingI = 0;
							int iVersionRatingAvailable = 0;

							// When the current version is SPIRIT, the first test already gives a
							// SPIRIT entry rating 2, so SPIRIT and exact matches rate the same.
							if (ResourcesArray[iAvailableResourcesIndex].LayoutMode.SoftwareVersion == nsvCurrentVersion)
							{
								iVersionRatingAvailable = 2;
							}
							else if (ResourcesArray[iAvailableResourcesIndex].LayoutMode.SoftwareVersion == NavigatorSoftwareVersionNT.SPIRIT)
							{
								iVersionRatingAvailable = 1;
							}
							else
							{
								iVersionRatingAvailable = 0;
							}

							// Same rating rule applied to the candidate, so both ratings are on
							// one scale before they are compared.
							if (ResourcesArray[i].LayoutMode.SoftwareVersion == nsvCurrentVersion)
							{
								iVersionRatingI = 2;
							}
							else if (ResourcesArray[i].LayoutMode.SoftwareVersion == NavigatorSoftwareVersionNT.SPIRIT)
							{
								iVersionRatingI = 1;
							}
							else
							{
								iVersionRatingI = 0;
							}

							// Strict comparison: on an equal rating the earlier entry in the array
							// is kept, so within a table the order of fully tied entries decides.
							if (iVersionRatingI > iVersionRatingAvailable)
							{
								iAvailableResourcesIndex = i;
							}
							else
							{
								continue;
							}
						}
					}
				}
				// Always a valid index for a non-empty array, because it starts at 0 and is only
				// set to loop indices.
				return iAvailableResourcesIndex;
			}
			
			/// <summary>
			/// Read by the static getters to decide whether Upload must run before the cached value
			/// is returned.
			/// </summary>
			public bool IsCorrect
			{
				get
				{
					return m_IsCorrect;
				}
			}
		}

		/// <summary>
		/// Cached position element: selects one PositionResourceNT for the current mode and stores
		/// the scaled point until the next Refresh.
		/// </summary>
		private class PositionLayoutResourceNT : LayoutResourceNT
		{
			/// <summary>
			/// One-value form: wraps the point in a single entry tagged DEFAULT_LAYOUT_MODE. With
			/// one entry, selection returns index 0 at once and the point is always scaled from
			/// BSR_320x240.
			/// </summary>
			public PositionLayoutResourceNT(int iX, int iY)
			:this(new LayoutNT.PositionResourceNT[1] {new PositionResourceNT(iX, iY, DEFAULT_LAYOUT_MODE)})
			{
			}

			/// <summary>
			/// Cached result. It stays Point.Empty while the element is uncached or has no entries.
			/// </summary>
			private Point m_Position = Point.Empty;

			/// <summary>
			/// Main constructor. The array may hold any number of modes in any order, but order
			/// matters for fully tied entries.
			/// </summary>
			public PositionLayoutResourceNT(PositionResourceNT[] rResources)
			:base (rResources)
			{
			}
			
			/// <summary>
			/// Returns whatever is cached and does not upload on its own, so callers go through
			/// LayoutNT.GetPosition to get a current value.
			/// </summary>
			public Point Position
			{
				get
				{
					return m_Position;
				}
			}
			
			/// <summary>
			/// Drops the cached point and marks it stale, so the next GetPosition call recomputes
			/// it for the new mode.
			/// </summary>
			public void Refresh()
			{
				m_Position = Point.Empty;
				m_IsCorrect = false;
			}

			/// <summary>
			/// Chooses the best variant for the given mode, scales its point and marks the cache
			/// valid.
			/// </summary>
			public void Upload(LayoutModeNT lmLayoutMode)
			{
				// Null or empty resources leave IsCorrect false, so the element keeps returning
				// Point.Empty and Upload runs again on every request.
				if (m_Resources == null)
				{
					return;
				}
				if (m_Resources.Length == 0)
				{
					return;
				}

				// Needs at least one entry, which the two checks above guarantee.
				int iAvailableResourceIndex = GetAvailableResource(m_Resources, lmLayoutMode);

				// The cast holds because the constructors only take PositionResourceNT arrays. The
				// chosen entry's own base resolution, not the current screen's, tells
				// ScreenResizingNT what to scale from.
				m_Position = ScreenResizingNT.ResizePoint(((PositionResourceNT)m_Resources[iAvailableResourceIndex]).Position, m_Resources[iAvailableResourceIndex].LayoutMode.BaseScreenResolution);
				// Set last, so the flag is never true with a point from an earlier mode.
				m_IsCorrect = true;
			}
		}

		/// <summary>
		/// Cached text placement element. Same select-then-scale pattern as positions, applied to
		/// the four offsets of a TextPositionNT.
		/// </summary>
		private class TextPositionLayoutResourceNT : LayoutResourceNT
		{
			/// <summary>
			/// Wraps a ready TextPositionNT as one entry tagged DEFAULT_LAYOUT_MODE, so its offsets
			/// are scaled from BSR_320x240.
			/// </summary>
			public TextPositionLayoutResourceNT(TextPositionNT tpTextPosition)
			:this(new LayoutNT.TextPositionResourceNT[1] {new TextPositionResourceNT(tpTextPosition, DEFAULT_LAYOUT_MODE)})
			{
			}
			
			/// <summary>
			/// Builds one entry tagged DEFAULT_LAYOUT_MODE from alignment and offsets, for elements
			/// that have a single non-standard placement.
			/// </summary>
			public TextPositionLayoutResourceNT(TextAlignmentNT taAlignment, TextVerticalAlignmentNT tvaAlignment, int iOffsetLeft, int iOffsetRight, int iOffsetTop, int iOffsetBottom)
			:this(new LayoutNT.TextPositionResourceNT[1] {new TextPositionResourceNT(taAlignment, tvaAlignment, iOffsetLeft, iOffsetRight, iOffsetTop, iOffsetBottom, DEFAULT_LAYOUT_MODE)})
			{
			}

			/// <summary>
			/// Starts at, and falls back to, TextPositionNT.StandardCenter, so an element with no
			/// entries yields a centered placement instead of an empty one.
			/// </summary>
			private TextPositionNT m_TextPosition = TextPositionNT.StandardCenter;

			public TextPositionLayoutResourceNT(TextPositionResourceNT[] rResources)
			:base(rResources)
			{
			}

			public TextPositionNT TextPosition
			{
				get
				{
					return m_TextPosition;
				}
			}

			/// <summary>
			/// Puts the placement back to StandardCenter and marks it stale, so the next
			/// GetTextPosition call recomputes it.
			/// </summary>
			public void Refresh()
			{
				m_TextPosition = TextPositionNT.StandardCenter;
				m_IsCorrect = false;
			}

			/// <summary>
			/// Chooses a variant and builds a new TextPositionNT with the same alignment and scaled
			/// offsets.
			/// </summary>
			public void Upload(LayoutModeNT lmLayoutMode)
			{
				if (m_Resources == null)
				{
					return;
				}
				if (m_Resources.Length == 0)
				{
					return;
				}

				// Safe to call here because null and empty arrays have already returned.
				int iAvailableResourceIndex = GetAvailableResource(m_Resources, lmLayoutMode);

				// Both values are read from the same chosen entry, so the offsets are scaled from
				// the base they were written for.
				TextPositionNT tp = ((TextPositionResourceNT)m_Resources[iAvailableResourceIndex]).TextPosition;
				BaseScreenResolutionNT bsr = m_Resources[iAvailableResourceIndex].LayoutMode.BaseScreenResolution;

				// Horizontal offsets go through ResizeByX and vertical offsets through ResizeByY.
				// For the Scale panel on 480x272, the 40-pixel left offset is scaled by X from
				// BSR_480x272 while the zero offsets stay scaled zeros.
				m_TextPosition = new TextPositionNT(tp.TextAlignment, tp.TextVerticalAlignment, ScreenResizingNT.ResizeByX(tp.OffsetLeft, bsr), ScreenResizingNT.ResizeByX(tp.OffsetRight, bsr), ScreenResizingNT.ResizeByY(tp.OffsetTop, bsr), ScreenResizingNT.ResizeByY(tp.OffsetBottom, bsr));
				m_IsCorrect = true;
			}
		}

		/// <summary>
		/// Cached rectangle element. Selection is the same, and the whole rectangle is scaled in
		/// one call.
		/// </summary>
		private class RectangleLayoutResourceNT : LayoutResourceNT
		{
			public RectangleLayoutResourceNT(int iX, int iY, int iWidth, int iHeight)
			:this(new LayoutNT.RectangleResourceNT[1] {new RectangleResourceNT(iX, iY, iWidth, iHeight, DEFAULT_LAYOUT_MODE)})
			{
			}

			/// <summary>
			/// Cached result. It stays Rectangle.Empty while uncached or when the element has no
			/// entries.
			/// </summary>
			private Rectangle m_Rectangle = Rectangle.Empty;

			public RectangleLayoutResourceNT(RectangleResourceNT[] rResources)
			:base(rResources)
			{
			}
			
			public Rectangle Rectangle
			{
				get
				{
					return m_Rectangle;
				}
			}
			
			/// <summary>
			/// Clears the cache so the next GetRectangle call recomputes for the new mode.
			/// </summary>
			public void Refresh()
			{
				m_Rectangle = Rectangle.Empty;
				m_IsCorrect = false;
			}

			/// <summary>
			/// Chooses a variant and scales its rectangle with that variant's base resolution.
			/// </summary>
			public void Upload(LayoutModeNT lmLayoutMode)
			{
				if (m_Resources == null)
				{
					return;
				}
				if (m_Resources.Length == 0)
				{
					return;
				}

				// Runs only for a non-empty array, as the checks above ensure.
				int iAvailableResourceIndex = GetAvailableResource(m_Resources, lmLayoutMode);

				// The cast holds because only RectangleResourceNT arrays reach the constructors.
				// Position and size are scaled together by ScreenResizingNT.ResizeRectangle.
				m_Rectangle = ScreenResizingNT.ResizeRectangle(((RectangleResourceNT)m_Resources[iAvailableResourceIndex]).Rectangle, m_Resources[iAvailableResourceIndex].LayoutMode.BaseScreenResolution);
				m_IsCorrect = true;
			}
		}

		/// <summary>
		/// Selects how SizeLayoutResourceNT.Upload turns a stored number into a screen size.
		/// </summary>
		private enum SizeTypeNT
		{
			/// <summary>
			/// Stored number is used as is, with no scaling. It is the default and also the
			/// fallback for any value not handled explicitly.
			/// </summary>
			stNoResize,
			/// <summary>
			/// Scaled along Y only.
			/// </summary>
			stVertical,
			/// <summary>
			/// Scaled along X only.
			/// </summary>
			stHorizontal,
			/// <summary>
			/// Scaled along both axes, and the smaller result is kept.
			/// </summary>
			stMinimal,
			/// <summary>
			/// Scaled along both axes, and the larger result is kept.
			/// </summary>
			stMaximal,
			/// <summary>
			/// Scaled by ScreenResizingNT.ResizeFontSize instead of an axis.
			/// </summary>
			stFontSize
		}

		/// <summary>
		/// Cached integer element. Its SizeTypeNT, fixed at construction, chooses the scaling rule
		/// applied to the selected value.
		/// </summary>
		private class SizeLayoutResourceNT : LayoutResourceNT
		{
			/// <summary>
			/// One-value form tagged DEFAULT_LAYOUT_MODE. For example, SizeLayoutResourceNT(40,
			/// stHorizontal) always scales 40 along X from BSR_320x240.
			/// </summary>
			public SizeLayoutResourceNT(int iSize, SizeTypeNT stType)
			:this(new LayoutNT.SizeResourceNT[1] {new SizeResourceNT(iSize, DEFAULT_LAYOUT_MODE)}, stType)
			{
			}

			/// <summary>
			/// Cached size. It stays 0 while uncached, so a 0 from GetSize may also mean an element
			/// with no entries.
			/// </summary>
			private int m_Size = 0;
			/// <summary>
			/// Scaling rule. It is set once by the constructor and shared by all the element's mode
			/// entries.
			/// </summary>
			private SizeTypeNT m_SizeType = SizeTypeNT.stNoResize;

			/// <summary>
			/// Main constructor. The scaling rule applies to whichever entry the selection picks.
			/// </summary>
			public SizeLayoutResourceNT(SizeResourceNT[] rResources, SizeTypeNT stType)
			:base(rResources)
			{
				m_SizeType = stType;
			}

			public int Size
			{
				get
				{
					return m_Size;
				}
			}

			/// <summary>
			/// Marks the size stale and zeroes it, so the next GetSize call recomputes for the new
			/// mode.
			/// </summary>
			public void Refresh()
			{
				m_IsCorrect = false;
				m_Size = 0;
			}

			/// <summary>
			/// Chooses a variant, then scales its number according to m_SizeType.
			/// </summary>
			public void Upload(LayoutModeNT lmLayoutMode)
			{
				if (m_Resources == null)
				{
					return;
				}
				if (m_Resources.Length == 0)
				{
					return;
				}

				// The array is known to be non-empty here.
				int iAvailableResourceIndex = GetAvailableResource(m_Resources, lmLayoutMode);

				// The four axis-based types share one computation of both axes; font size and
				// no-resize are handled in the branches below.
				if (m_SizeType == SizeTypeNT.stMaximal || m_SizeType == SizeTypeNT.stMinimal || m_SizeType == SizeTypeNT.stHorizontal || m_SizeType == SizeTypeNT.stVertical)
				{
					// Both axes are scaled from the chosen entry's base resolution even when only
					// one of them is used, so that the switch below can pick from either.
					int iResizedX = ScreenResizingNT.ResizeByX(((SizeResourceNT)m_Resources[iAvailableResourceIndex]).Size, m_Resources[iAvailableResourceIndex].LayoutMode.BaseScreenResolution);
					int iResizedY = ScreenResizingNT.ResizeByY(((SizeResourceNT)m_Resources[iAvailableResourceIndex]).Size, m_Resources[iAvailableResourceIndex].LayoutMode.BaseScreenResolution);
					// Picks the axis result for the type. The switch sees only the four types
					// admitted above, so its default arm is reached only by stVertical.
					switch (m_SizeType)
					{
						// Keeps the larger of the two scaled values: a size that must not shrink
						// along either axis.
						case SizeTypeNT.stMaximal:
							m_Size = Math.Max(iResizedX, iResizedY);
							break;
						// Keeps the smaller of the two scaled values. The last table entry uses
						// it, so its 24 fits the tighter axis.
						case SizeTypeNT.stMinimal:
							m_Size = Math.Min(iResizedX, iResizedY);
							break;
						// Width-like sizes and horizontal gaps follow the X scale.
						case SizeTypeNT.stHorizontal:
							m_Size = iResizedX;
							break;
						// Height-like sizes and vertical gaps follow the Y scale.
						case SizeTypeNT.stVertical:
						default:
							m_Size = iResizedY;
							break;
					}
				}
				else if (m_SizeType == SizeTypeNT.stFontSize)
				{
					// Font sizes use their own scaling call, and the (int) cast drops any
					// fractional part of its result.
					m_Size = (int)ScreenResizingNT.ResizeFontSize(((SizeResourceNT)m_Resources[iAvailableResourceIndex]).Size, m_Resources[iAvailableResourceIndex].LayoutMode.BaseScreenResolution);
				}
				else
				{
					// stNoResize: returns the selected number unchanged, so values such as 60, 100
					// and 170 for the Switch0 width are already given per mode in the table.
					m_Size = ((SizeResourceNT)m_Resources[iAvailableResourceIndex]).Size;
				}

				// Set only after m_Size holds the new value, so a size from an earlier mode is
				// never reported as valid.
				m_IsCorrect = true;
			}
		}

		/// <summary>
		/// Mode used by every one-value constructor and the initial value of m_LayoutMode. C# runs
		/// static field initializers in textual order, so this field must stay above the tables:
		/// placed below them, it would still be null when the one-value constructors inside the
		/// tables run.
		/// </summary>
		private static readonly LayoutModeNT DEFAULT_LAYOUT_MODE = LayoutModeNT.lm320X240;

		/// <summary>
		/// Design positions, one PositionLayoutResourceNT per element, read by GetPosition at the
		/// index given by the integer value of LayoutPositionsNT. Entries need not cover every
		/// mode: an element listing only 240x320, 240x240 and 320x240 still yields a point on a
		/// 480x272 screen from whichever of those the selection picks. The order inside an element
		/// matters only when all selection criteria tie, and then the earlier entry is kept.
		/// </summary>
		private static PositionLayoutResourceNT[] m_LayoutPositions =
		{
			new PositionLayoutResourceNT(new PositionResourceNT[4] {//Информационная панель
                //Обрезанный текст String[11] + Switcher02m
				new PositionResourceNT(97, 103, LayoutModeNT.lm240X320),
				new PositionResourceNT(97, 42, LayoutModeNT.lm240X240),
				new PositionResourceNT(165, 42, LayoutModeNT.lm320X240),
				new PositionResourceNT(263, 50, LayoutModeNT.lm480x272)
			}),
			new PositionLayoutResourceNT(new PositionResourceNT[4] {
                //Информационная панель
                //Обрезанный текст String[19] + Switcher02
				new PositionResourceNT(34, 261, LayoutModeNT.lm240X320),
				new PositionResourceNT(70, 183, LayoutModeNT.lm240X240),
				new PositionResourceNT(145, 183, LayoutModeNT.lm320X240),
				new PositionResourceNT(6, 215, LayoutModeNT.lm480x272)
			}),
			new PositionLayoutResourceNT(new PositionResourceNT[6] {//Информационная панель
                //Район - Город + Switcher01m
				new PositionResourceNT(62, 272, LayoutModeNT.lm240X320),
				new PositionResourceNT(62, 192, LayoutModeNT.lm240X240),
				new PositionResourceNT(62, 192, LayoutModeNT.lm320X240),
				new PositionResourceNT(62, 224, LayoutModeNT.lm480x272),
				new PositionResourceNT(92, 734, LayoutModeNT.lm480X800),
				new PositionResourceNT(92, 414, LayoutModeNT.lm800X480)
			}),
			new PositionLayoutResourceNT(new PositionResourceNT[6] {//Информационная панель
                //Район - Город + Switcher01
				new PositionResourceNT(62, 304, LayoutModeNT.lm240X320),
				new PositionResourceNT(62, 224, LayoutModeNT.lm240X240),
				new PositionResourceNT(62, 224, LayoutModeNT.lm320X240),
				new PositionResourceNT(62, 256, LayoutModeNT.lm480x272),
				new PositionResourceNT(92, 772, LayoutModeNT.lm480X800),
				new PositionResourceNT(92, 452, LayoutModeNT.lm800X480)
			}),
			new PositionLayoutResourceNT(new PositionResourceNT[6] {//Информационная панель
                // Связка - MapLevelInfo + Line0m
				new PositionResourceNT(0, 272, LayoutModeNT.lm240X320),
				new PositionResourceNT(0, 192, LayoutModeNT.lm240X240),
				new PositionResourceNT(0, 192, LayoutModeNT.lm320X240),
				new PositionResourceNT(0, 200, LayoutModeNT.lm480x272),
				new PositionResourceNT(0, 734, LayoutModeNT.lm480X800),
				new PositionResourceNT(0, 414, LayoutModeNT.lm800X480)
			}),
			new PositionLayoutResourceNT(new PositionResourceNT[6] {//Информационная панель
                // Маскировка - MapLevelInfo + Line0m + Level
				new PositionResourceNT(0, 0, LayoutModeNT.lm240X320),
				new PositionResourceNT(0, 0, LayoutModeNT.lm240X240),
				new PositionResourceNT(232, 224, LayoutModeNT.lm320X240),
				new PositionResourceNT(390, 256, LayoutModeNT.lm480x272),
				new PositionResourceNT(0, 0, LayoutModeNT.lm480X800),
				new PositionResourceNT(672, 452, LayoutModeNT.lm800X480)
			}),
			new PositionLayoutResourceNT(new PositionResourceNT[6] {//Информационная панель
                // Маскировка - MapLevelInfo + Line0m + Level и подложка
				new PositionResourceNT(15, 0, LayoutModeNT.lm240X320),
				new PositionResourceNT(15, 0, LayoutModeNT.lm240X240),
				new PositionResourceNT(272, 192, LayoutModeNT.lm320X240),
				new PositionResourceNT(430, 224, LayoutModeNT.lm480x272),
				new PositionResourceNT(28, 0, LayoutModeNT.lm480X800),
				new PositionResourceNT(742, 414, LayoutModeNT.lm800X480)
			}),
			new PositionLayoutResourceNT(new PositionResourceNT[4] {//Справочник поиска по адресам - Область ввод 
				new PositionResourceNT(20, 48, LayoutModeNT.lm240X320),
				new PositionResourceNT(20, 48, LayoutModeNT.lm240X240),
				new PositionResourceNT(17, 48, LayoutModeNT.lm320X240),
				new PositionResourceNT(51, 65, LayoutModeNT.lm480x272)
			}),
			new PositionLayoutResourceNT(new PositionResourceNT[4] {//Справочник поиска по адресам - Команд. кнопка вверх 
				new PositionResourceNT(130, 48, LayoutModeNT.lm240X320),
				new PositionResourceNT(130, 48, LayoutModeNT.lm240X240),
				new PositionResourceNT(115, 48, LayoutModeNT.lm320X240),				
				new PositionResourceNT(184, 65, LayoutModeNT.lm480x272)
			}),
			new PositionLayoutResourceNT(new PositionResourceNT[4] {//Справочник поиска по адресам - Команд. кнопка вниз 
				new PositionResourceNT(20, 121, LayoutModeNT.lm240X320),
				new PositionResourceNT(20, 121, LayoutModeNT.lm240X240),
				new PositionResourceNT(213, 48, LayoutModeNT.lm320X240),
				new PositionResourceNT(317, 65, LayoutModeNT.lm480x272)
			}),
			new PositionLayoutResourceNT(new PositionResourceNT[4] {//Справочник поиска по адресам - вывод полного кода/имени - кнопка вверх 
				new PositionResourceNT(130, 121, LayoutModeNT.lm240X320),
				new PositionResourceNT(130, 121, LayoutModeNT.lm240X240),
				new PositionResourceNT(17, 116, LayoutModeNT.lm320X240),				
				new PositionResourceNT(51, 142, LayoutModeNT.lm480x272)
			}),
			new PositionLayoutResourceNT(new PositionResourceNT[4] {//Справочник поиска по адресам - вывод полного кода/имени - кнопка вниз 
				new PositionResourceNT(20, 194, LayoutModeNT.lm240X320),
				new PositionResourceNT(20, 48, LayoutModeNT.lm240X240),
				new PositionResourceNT(115, 116, LayoutModeNT.lm320X240),
				new PositionResourceNT(184, 142, LayoutModeNT.lm480x272)
			}),
			new PositionLayoutResourceNT(new PositionResourceNT[4] {//Справочник поиска по адресам - переключатель НМ-RU-EN/EN-RU-NM 
				new PositionResourceNT(130, 194, LayoutModeNT.lm240X320),
				new PositionResourceNT(130, 48, LayoutModeNT.lm240X240),
				new PositionResourceNT(213, 116, LayoutModeNT.lm320X240),				
				new PositionResourceNT(317, 142, LayoutModeNT.lm480x272)
			}),
			new PositionLayoutResourceNT(new PositionResourceNT[4] {//Справочник поиска по адресам - правая панель - кнопка Город 
				new PositionResourceNT(0, 269, LayoutModeNT.lm240X320),
				new PositionResourceNT(0, 194, LayoutModeNT.lm240X240),
				new PositionResourceNT(0, 194, LayoutModeNT.lm320X240),
				new PositionResourceNT(0, 218, LayoutModeNT.lm480x272)				
			}),
			new PositionLayoutResourceNT(new PositionResourceNT[4] { //Справочник поиска по адресам - правая панель - кнопка Поиск 
				new PositionResourceNT(125, 269, LayoutModeNT.lm240X320),
				new PositionResourceNT(125, 194, LayoutModeNT.lm240X240),
				new PositionResourceNT(188, 194, LayoutModeNT.lm320X240),
				new PositionResourceNT(240, 218, LayoutModeNT.lm480x272)
			}),
			new PositionLayoutResourceNT(0, 0),
			new PositionLayoutResourceNT(new PositionResourceNT[4] {//Справочник поиска по адресам - правая панель - кнопка OK 
				new PositionResourceNT(218, 0, LayoutModeNT.lm240X320),
				new PositionResourceNT(218, 0, LayoutModeNT.lm240X240),
				new PositionResourceNT(268, 0, LayoutModeNT.lm320X240),
				new PositionResourceNT(428, 0, LayoutModeNT.lm480x272)				
			}),
			new PositionLayoutResourceNT(new PositionResourceNT[4] {//Справочник поиска по адресам - правая панель - кнопка Color 
				new PositionResourceNT(202, 282, LayoutModeNT.lm240X320),
				new PositionResourceNT(202, 202, LayoutModeNT.lm240X240),
				new PositionResourceNT(282, 202, LayoutModeNT.lm320X240),
				new PositionResourceNT(442, 234, LayoutModeNT.lm480x272)			
			}),
			new PositionLayoutResourceNT(new PositionResourceNT[4] {//Метка курсор в панорамном режиме 
				new PositionResourceNT(218, 0, LayoutModeNT.lm240X320),
				new PositionResourceNT(218, 0, LayoutModeNT.lm240X240),
				new PositionResourceNT(248, 0, LayoutModeNT.lm320X240),
				new PositionResourceNT(410, 0, LayoutModeNT.lm480x272)
			}),
			new PositionLayoutResourceNT(new PositionResourceNT[4] {//Справочник поиска по адресам - Область ввод (дубликат позиции 2) 
				new PositionResourceNT(20, 48, LayoutModeNT.lm240X320),
				new PositionResourceNT(20, 48, LayoutModeNT.lm240X240),
				new PositionResourceNT(17, 40, LayoutModeNT.lm320X240),
				new PositionResourceNT(51, 54, LayoutModeNT.lm480x272)
			}),
			new PositionLayoutResourceNT(new PositionResourceNT[4] {//Справочник поиска по адресам - Команд. кнопка вверх (дубликат позиции 3) 
				new PositionResourceNT(130, 48, LayoutModeNT.lm240X320),
				new PositionResourceNT(130, 48, LayoutModeNT.lm240X240),
				new PositionResourceNT(115, 40, LayoutModeNT.lm320X240),				
				new PositionResourceNT(184, 54, LayoutModeNT.lm480x272)
			}),
			new PositionLayoutResourceNT(new PositionResourceNT[4] {//Справочник поиска по адресам - Команд. кнопка вниз (дубликат позиции 2)
				new PositionResourceNT(20, 121, LayoutModeNT.lm240X320),
				new PositionResourceNT(20, 121, LayoutModeNT.lm240X240),
				new PositionResourceNT(213, 40, LayoutModeNT.lm320X240),
				new PositionResourceNT(317, 54, LayoutModeNT.lm480x272)
			}),
			new PositionLayoutResourceNT(new PositionResourceNT[4] {//Справочник поиска по адресам - вывод полного кода/имени - кнопка вверх (дубликат позиции 5)
				new PositionResourceNT(130, 121, LayoutModeNT.lm240X320),
				new PositionResourceNT(130, 121, LayoutModeNT.lm240X240),
				new PositionResourceNT(17, 108, LayoutModeNT.lm320X240),				
				new PositionResourceNT(51, 128, LayoutModeNT.lm480x272)
			}),
			new PositionLayoutResourceNT(new PositionResourceNT[4] {//Справочник поиска по адресам - вывод полного кода/имени - кнопка вниз
				new PositionResourceNT(20, 194, LayoutModeNT.lm240X320),
				new PositionResourceNT(20, 48, LayoutModeNT.lm240X240),				
				new PositionResourceNT(115, 108, LayoutModeNT.lm320X240),
				new PositionResourceNT(184, 128, LayoutModeNT.lm480x272)
			}),
			new PositionLayoutResourceNT(new PositionResourceNT[4] {//Справочник поиска по адресам - переключатель НМ-RU-EN/EN-RU-NM (дубликат позиции 7)
				new PositionResourceNT(130, 194, LayoutModeNT.lm240X320),
				new PositionResourceNT(130, 48, LayoutModeNT.lm240X240),
				new PositionResourceNT(213, 108, LayoutModeNT.lm320X240),								
				new PositionResourceNT(317, 128, LayoutModeNT.lm480x272)
			}),
			new PositionLayoutResourceNT(new PositionResourceNT[4] {//Справочник поиска по адресам - правая панель - кнопка Город (дубликат позиции 8) 
				new PositionResourceNT(20, 48, LayoutModeNT.lm240X320),
				new PositionResourceNT(20, 121, LayoutModeNT.lm240X240),
				new PositionResourceNT(17, 176, LayoutModeNT.lm320X240),
				new PositionResourceNT(51, 202, LayoutModeNT.lm480x272)				
			}),
			new PositionLayoutResourceNT(new PositionResourceNT[4] { //Справочник поиска по адресам - правая панель - кнопка Поиск (дубликат позиции 9) 
				new PositionResourceNT(130, 48, LayoutModeNT.lm240X320),
				new PositionResourceNT(130, 121, LayoutModeNT.lm240X240),
				new PositionResourceNT(115, 176, LayoutModeNT.lm320X240),				
				new PositionResourceNT(184, 202, LayoutModeNT.lm480x272)
			}),			
			new PositionLayoutResourceNT(new PositionResourceNT[7] {//Панель навигации (структура с районом) 
				new PositionResourceNT(198, 110, LayoutModeNT.lm240X320),
				new PositionResourceNT(198, 30, LayoutModeNT.lm240X240),
				new PositionResourceNT(278, 30, LayoutModeNT.lm320X240),
				new PositionResourceNT(274, 25, LayoutModeNT.lm320X240Speego),				
				new PositionResourceNT(438, 35, LayoutModeNT.lm480x272),
				new PositionResourceNT(430, 170, LayoutModeNT.lm480X800),
				new PositionResourceNT(750, 170, LayoutModeNT.lm800X480)
			}),
			new PositionLayoutResourceNT(new PositionResourceNT[7] {//Панель навигации (структура без района) 
				new PositionResourceNT(198, 220, LayoutModeNT.lm240X320),
				new PositionResourceNT(198, 140, LayoutModeNT.lm240X240),
				new PositionResourceNT(278, 140, LayoutModeNT.lm320X240),
				new PositionResourceNT(274, 145, LayoutModeNT.lm320X240Speego),
				new PositionResourceNT(438, 155, LayoutModeNT.lm480x272),
				new PositionResourceNT(430, 330, LayoutModeNT.lm480X800),
				new PositionResourceNT(750, 330, LayoutModeNT.lm800X480)
			}),
			new PositionLayoutResourceNT(new PositionResourceNT[7] {//Панель навигации (структура без района + без Далее) 
				new PositionResourceNT(208, 170, LayoutModeNT.lm240X320),
				new PositionResourceNT(208, 90, LayoutModeNT.lm240X240),
				new PositionResourceNT(288, 90, LayoutModeNT.lm320X240),
				new PositionResourceNT(274, 85, LayoutModeNT.lm320X240Speego),
				new PositionResourceNT(448, 100, LayoutModeNT.lm480x272),
				new PositionResourceNT(430, 250, LayoutModeNT.lm480X800),
				new PositionResourceNT(750, 250, LayoutModeNT.lm800X480)
			}),
			new PositionLayoutResourceNT(new PositionResourceNT[6] {//Метка курсор в навигации 
				new PositionResourceNT(218, 0, LayoutModeNT.lm240X320),
				new PositionResourceNT(218, 0, LayoutModeNT.lm240X240),
				new PositionResourceNT(298, 0, LayoutModeNT.lm320X240),
				new PositionResourceNT(458, 0, LayoutModeNT.lm480x272),
				new PositionResourceNT(458, 0, LayoutModeNT.lm480X800),
				new PositionResourceNT(778, 0, LayoutModeNT.lm800X480)
			}),			
			new PositionLayoutResourceNT(new PositionResourceNT[7] {//Панель навигации (структура без района) - стрелка 
				new PositionResourceNT(208, 55, LayoutModeNT.lm240X320),
				new PositionResourceNT(176, 0, LayoutModeNT.lm240X240),
				new PositionResourceNT(256, 0, LayoutModeNT.lm320X240),
				new PositionResourceNT(250, 0, LayoutModeNT.lm320X240Speego),
				new PositionResourceNT(416, 0, LayoutModeNT.lm480x272),
				new PositionResourceNT(430, 90, LayoutModeNT.lm480X800),
				new PositionResourceNT(750, 90, LayoutModeNT.lm800X480)
			}),
			new PositionLayoutResourceNT(new PositionResourceNT[7] {//Панель навигации (структура без района, только в режиме Инкогнито) 
				new PositionResourceNT(208, 170, LayoutModeNT.lm240X320),
				new PositionResourceNT(208, 90, LayoutModeNT.lm240X240),
				new PositionResourceNT(288, 90, LayoutModeNT.lm320X240),
				new PositionResourceNT(268, 79, LayoutModeNT.lm320X240Speego),				
				new PositionResourceNT(448, 100, LayoutModeNT.lm480x272),
				new PositionResourceNT(430, 250, LayoutModeNT.lm480X800),
				new PositionResourceNT(750, 250, LayoutModeNT.lm800X480)
			}),
			new PositionLayoutResourceNT(new PositionResourceNT[4] {//заставка 1 
				new PositionResourceNT(3, 255, LayoutModeNT.lm240X320),
				new PositionResourceNT(3, 187, LayoutModeNT.lm240X240),
				new PositionResourceNT(248, 47, LayoutModeNT.lm320X240),
				new PositionResourceNT(365, 44, LayoutModeNT.lm480x272)
			}),
			new PositionLayoutResourceNT(new PositionResourceNT[4] {//заставка 2 
				new PositionResourceNT(50, 255, LayoutModeNT.lm240X320),
				new PositionResourceNT(50, 187, LayoutModeNT.lm240X240),
				new PositionResourceNT(248, 84, LayoutModeNT.lm320X240),
				new PositionResourceNT(365, 89, LayoutModeNT.lm480x272)
			}),
			new PositionLayoutResourceNT(new PositionResourceNT[4] {//заставка 3 
				new PositionResourceNT(97, 255, LayoutModeNT.lm240X320),
				new PositionResourceNT(97, 187, LayoutModeNT.lm240X240),
				new PositionResourceNT(248, 121, LayoutModeNT.lm320X240),
				new PositionResourceNT(365, 134, LayoutModeNT.lm480x272)
			}),
			new PositionLayoutResourceNT(new PositionResourceNT[4] {//заставка 4 
				new PositionResourceNT(144, 255, LayoutModeNT.lm240X320),
				new PositionResourceNT(144, 187, LayoutModeNT.lm240X240),
				new PositionResourceNT(248, 158, LayoutModeNT.lm320X240),
				new PositionResourceNT(365, 179, LayoutModeNT.lm480x272)
			}),
			new PositionLayoutResourceNT(new PositionResourceNT[4] {//заставка 5 
				new PositionResourceNT(191, 255, LayoutModeNT.lm240X320),
				new PositionResourceNT(191, 187, LayoutModeNT.lm240X240),
				new PositionResourceNT(248, 195, LayoutModeNT.lm320X240),
				new PositionResourceNT(365, 224, LayoutModeNT.lm480x272)
			}),
			new PositionLayoutResourceNT(new PositionResourceNT[4] {//заставка 6 
				new PositionResourceNT(168, 195, LayoutModeNT.lm240X320),
				new PositionResourceNT(168, 148, LayoutModeNT.lm240X240),
				new PositionResourceNT(248, 158, LayoutModeNT.lm320X240),
				new PositionResourceNT(207, 224, LayoutModeNT.lm480x272)
			}),
			new PositionLayoutResourceNT(new PositionResourceNT[4] {//заставка 7 
				new PositionResourceNT(26, 257, LayoutModeNT.lm240X320),
				new PositionResourceNT(26, 189, LayoutModeNT.lm240X240),
				new PositionResourceNT(26, 203, LayoutModeNT.lm320X240),
				new PositionResourceNT(365, 44, LayoutModeNT.lm480x272)
			}),
			new PositionLayoutResourceNT(new PositionResourceNT[4] {//заставка 8 
				new PositionResourceNT(81, 257, LayoutModeNT.lm240X320),
				new PositionResourceNT(81, 189, LayoutModeNT.lm240X240),
				new PositionResourceNT(100, 203, LayoutModeNT.lm320X240),
				new PositionResourceNT(365, 89, LayoutModeNT.lm480x272)
			}),
			new PositionLayoutResourceNT(new PositionResourceNT[4] {//заставка 9 
				new PositionResourceNT(136, 257, LayoutModeNT.lm240X320),
				new PositionResourceNT(136, 189, LayoutModeNT.lm240X240),
				new PositionResourceNT(174, 203, LayoutModeNT.lm320X240),
				new PositionResourceNT(365, 134, LayoutModeNT.lm480x272)				
			}),
			new PositionLayoutResourceNT(new PositionResourceNT[4] {//заставка 10 
				new PositionResourceNT(191, 257, LayoutModeNT.lm240X320),
				new PositionResourceNT(191, 189, LayoutModeNT.lm240X240),
				new PositionResourceNT(248, 203, LayoutModeNT.lm320X240),
				new PositionResourceNT(365, 179, LayoutModeNT.lm480x272)
			}),
			new PositionLayoutResourceNT(new PositionResourceNT[4] {//заставка 11 
				new PositionResourceNT(193, 195, LayoutModeNT.lm240X320),
				new PositionResourceNT(193, 148, LayoutModeNT.lm240X240),
				new PositionResourceNT(248, 158, LayoutModeNT.lm320X240),				
				new PositionResourceNT(207, 224, LayoutModeNT.lm480x272)
			}),
			new PositionLayoutResourceNT(new PositionResourceNT[4] {//заставка 12 
				new PositionResourceNT(25, 257, LayoutModeNT.lm240X320),
				new PositionResourceNT(25, 177, LayoutModeNT.lm240X240),
				new PositionResourceNT(25, 197, LayoutModeNT.lm320X240),
				new PositionResourceNT(365, 44, LayoutModeNT.lm480x272)
			}),
			new PositionLayoutResourceNT(new PositionResourceNT[4] {//заставка 13 
				new PositionResourceNT(80, 257, LayoutModeNT.lm240X320),
				new PositionResourceNT(80, 177, LayoutModeNT.lm240X240),
				new PositionResourceNT(95, 197, LayoutModeNT.lm320X240),
				new PositionResourceNT(365, 89, LayoutModeNT.lm480x272)
			}),
			new PositionLayoutResourceNT(new PositionResourceNT[4] {//заставка 14 
				new PositionResourceNT(182, 257, LayoutModeNT.lm240X320),
				new PositionResourceNT(182, 177, LayoutModeNT.lm240X240),
				new PositionResourceNT(258, 197, LayoutModeNT.lm320X240),
				new PositionResourceNT(365, 134, LayoutModeNT.lm480x272)
			}),
			new PositionLayoutResourceNT(new PositionResourceNT[6] {//заставка 15 
				new PositionResourceNT(191, 255, LayoutModeNT.lm240X320),
				new PositionResourceNT(191, 208, LayoutModeNT.lm240X240),
				new PositionResourceNT(248, 195, LayoutModeNT.lm320X240),
				new PositionResourceNT(365, 224, LayoutModeNT.lm480x272),
				new PositionResourceNT(430, 250, LayoutModeNT.lm480X800),
				new PositionResourceNT(750, 250, LayoutModeNT.lm800X480)
			}),
			new PositionLayoutResourceNT(new PositionResourceNT[6] {//заставка 16 
				new PositionResourceNT(3, 255, LayoutModeNT.lm240X320),
				new PositionResourceNT(3, 208, LayoutModeNT.lm240X240),
				new PositionResourceNT(248, 47, LayoutModeNT.lm320X240),
				new PositionResourceNT(365, 44, LayoutModeNT.lm480x272),
				new PositionResourceNT(430, 250, LayoutModeNT.lm480X800),
				new PositionResourceNT(750, 250, LayoutModeNT.lm800X480)
			}),
			new PositionLayoutResourceNT(new PositionResourceNT[6] {//заставка 17 
				new PositionResourceNT(50, 270, LayoutModeNT.lm240X320),
				new PositionResourceNT(50, 208, LayoutModeNT.lm240X240),
				new PositionResourceNT(248, 84, LayoutModeNT.lm320X240),
				new PositionResourceNT(365, 89, LayoutModeNT.lm480x272),
				new PositionResourceNT(430, 250, LayoutModeNT.lm480X800),
				new PositionResourceNT(750, 250, LayoutModeNT.lm800X480)
			}),
			new PositionLayoutResourceNT(new PositionResourceNT[6] {//Панель зуммирования с дополнительным левым блоком - левый блок 
				new PositionResourceNT(1, 80, LayoutModeNT.lm240X320),
				new PositionResourceNT(1, 80, LayoutModeNT.lm240X240),
				new PositionResourceNT(77, 20, LayoutModeNT.lm320X240),
				new PositionResourceNT(147, 20, LayoutModeNT.lm480x272),
				new PositionResourceNT(1, 160, LayoutModeNT.lm480X800),
				new PositionResourceNT(279, 20, LayoutModeNT.lm800X480)
			}),
			new PositionLayoutResourceNT(new PositionResourceNT[6] {//Панель зуммирования с дополнительным левым блоком - правый блок 
				new PositionResourceNT(56, 80, LayoutModeNT.lm240X320),
				new PositionResourceNT(56, 80, LayoutModeNT.lm240X240),
				new PositionResourceNT(132, 20, LayoutModeNT.lm320X240),
				new PositionResourceNT(209, 20, LayoutModeNT.lm480x272),
				new PositionResourceNT(82, 160, LayoutModeNT.lm480X800),
				new PositionResourceNT(360, 20, LayoutModeNT.lm800X480)
			}),
			new PositionLayoutResourceNT(new PositionResourceNT[6] {//Панель зуммирования с дополнительным левым блоком - кнопка Display 
				new PositionResourceNT(111, 80, LayoutModeNT.lm240X320),
				new PositionResourceNT(111, 80, LayoutModeNT.lm240X240),
				new PositionResourceNT(187, 20, LayoutModeNT.lm320X240),
				new PositionResourceNT(271, 20, LayoutModeNT.lm480x272),
				new PositionResourceNT(163, 160, LayoutModeNT.lm480X800),
				new PositionResourceNT(441, 20, LayoutModeNT.lm800X480)
			}),
			new PositionLayoutResourceNT(new PositionResourceNT[6] {//Панель зуммирования с дополнительным левым блоком - кнопка Map 
				new PositionResourceNT(1, 135, LayoutModeNT.lm240X320),
				new PositionResourceNT(1, 135, LayoutModeNT.lm240X240),
				new PositionResourceNT(77, 75, LayoutModeNT.lm320X240),
				new PositionResourceNT(147, 82, LayoutModeNT.lm480x272),
				new PositionResourceNT(1, 241, LayoutModeNT.lm480X800),
				new PositionResourceNT(279, 101, LayoutModeNT.lm800X480)
			}),
			new PositionLayoutResourceNT(new PositionResourceNT[6] {//Панель зуммирования с дополнительным левым блоком - кнопка Scheme 
				new PositionResourceNT(56, 135, LayoutModeNT.lm240X320),
				new PositionResourceNT(56, 135, LayoutModeNT.lm240X240),
				new PositionResourceNT(132, 75, LayoutModeNT.lm320X240),
				new PositionResourceNT(209, 82, LayoutModeNT.lm480x272),
				new PositionResourceNT(82, 241, LayoutModeNT.lm480X800),
				new PositionResourceNT(360, 101, LayoutModeNT.lm800X480)				
			}),
			new PositionLayoutResourceNT(new PositionResourceNT[6] {//Панель зуммирования с дополнительным левым блоком - кнопка Photo 
				new PositionResourceNT(111, 135, LayoutModeNT.lm240X320),
				new PositionResourceNT(111, 135, LayoutModeNT.lm240X240),
				new PositionResourceNT(187, 75, LayoutModeNT.lm320X240),
				new PositionResourceNT(271, 82, LayoutModeNT.lm480x272),
				new PositionResourceNT(163, 241, LayoutModeNT.lm480X800),
				new PositionResourceNT(441, 101, LayoutModeNT.lm800X480)
			}),
			new PositionLayoutResourceNT(new PositionResourceNT[6] {//Окно справки по коммунальным жалбам 1 
				new PositionResourceNT(148, 60, LayoutModeNT.lm240X320),
				new PositionResourceNT(148, 60, LayoutModeNT.lm240X240),
				new PositionResourceNT(224, 0, LayoutModeNT.lm320X240),
				new PositionResourceNT(315, 0, LayoutModeNT.lm480x272),
				new PositionResourceNT(224, 140, LayoutModeNT.lm480X800),
				new PositionResourceNT(504, 0, LayoutModeNT.lm800X480)
			}),
			new PositionLayoutResourceNT(new PositionResourceNT[4] {//Панель GPS 
				new PositionResourceNT(20, 48, LayoutModeNT.lm240X320),
				new PositionResourceNT(20, 48, LayoutModeNT.lm240X240),
				new PositionResourceNT(66, 48, LayoutModeNT.lm320X240),			
				new PositionResourceNT(114, 65, LayoutModeNT.lm480x272)
			}),
			new PositionLayoutResourceNT(new PositionResourceNT[4] {//Панель GPS - ввод/просмотр координат 
				new PositionResourceNT(130, 48, LayoutModeNT.lm240X320),
				new PositionResourceNT(130, 48, LayoutModeNT.lm240X240),
				new PositionResourceNT(165, 48, LayoutModeNT.lm320X240),				
				new PositionResourceNT(255, 65, LayoutModeNT.lm480x272)
			}),
			new PositionLayoutResourceNT(new PositionResourceNT[4] {//Панель GPS - вывод сочетания кнопок 
				new PositionResourceNT(20, 116, LayoutModeNT.lm240X320),
				new PositionResourceNT(20, 116, LayoutModeNT.lm240X240),
				new PositionResourceNT(66, 116, LayoutModeNT.lm320X240),				
				new PositionResourceNT(114, 142, LayoutModeNT.lm480x272)
			}),
			new PositionLayoutResourceNT(new PositionResourceNT[4] {//Панель GPS - кнопка OK 
				new PositionResourceNT(130, 116, LayoutModeNT.lm240X320),
				new PositionResourceNT(130, 116, LayoutModeNT.lm240X240),
				new PositionResourceNT(165, 116, LayoutModeNT.lm320X240),				
				new PositionResourceNT(255, 142, LayoutModeNT.lm480x272)
			}),
			new PositionLayoutResourceNT(new PositionResourceNT[4] {//Курсор GPS - кнопка вниз/сброс 
				new PositionResourceNT(198, 40, LayoutModeNT.lm240X320),
				new PositionResourceNT(198, 40, LayoutModeNT.lm240X240),
				new PositionResourceNT(278, 24, LayoutModeNT.lm320X240),
				new PositionResourceNT(328, 44, LayoutModeNT.lm480x272)
			}),
			new PositionLayoutResourceNT(new PositionResourceNT[4] {//Курсор GPS - кнопка вверх/оставить открытым 
				new PositionResourceNT(198, 232, LayoutModeNT.lm240X320),
				new PositionResourceNT(198, 152, LayoutModeNT.lm240X240),
				new PositionResourceNT(278, 116, LayoutModeNT.lm320X240),
				new PositionResourceNT(328, 208, LayoutModeNT.lm480x272)
			}),
			new PositionLayoutResourceNT(new PositionResourceNT[4] {//Курсор GPS - кнопка Scale 
				new PositionResourceNT(170, 286, LayoutModeNT.lm240X320),
				new PositionResourceNT(170, 206, LayoutModeNT.lm240X240),
				new PositionResourceNT(236, 160, LayoutModeNT.lm320X240),
				new PositionResourceNT(365, 224, LayoutModeNT.lm480x272)
			}),
			new PositionLayoutResourceNT(new PositionResourceNT[4] {//Курсор GPS - кнопка Route move 
				new PositionResourceNT(0, 289, LayoutModeNT.lm240X320),
				new PositionResourceNT(0, 209, LayoutModeNT.lm240X240),
				new PositionResourceNT(0, 209, LayoutModeNT.lm320X240),
				new PositionResourceNT(365, 44, LayoutModeNT.lm480x272)
			}),
			new PositionLayoutResourceNT(new PositionResourceNT[4] {//Курсор GPS - кнопка Scroll/Copy 
				new PositionResourceNT(198, 136, LayoutModeNT.lm240X320),
				new PositionResourceNT(198, 86, LayoutModeNT.lm240X240),
				new PositionResourceNT(278, 70, LayoutModeNT.lm320X240),
				new PositionResourceNT(328, 141, LayoutModeNT.lm480x272)
			}),
			new PositionLayoutResourceNT(new PositionResourceNT[4] {//Панель/окно Scale - бегунок масштаба 
				new PositionResourceNT(207, 39, LayoutModeNT.lm240X320),
				new PositionResourceNT(207, 39, LayoutModeNT.lm240X240),
				new PositionResourceNT(225, 43, LayoutModeNT.lm320X240),
				new PositionResourceNT(322, 53, LayoutModeNT.lm480x272)
			}),
			new PositionLayoutResourceNT(new PositionResourceNT[3] {
				new PositionResourceNT(80, 0, LayoutModeNT.lm240X320),
				new PositionResourceNT(80, 0, LayoutModeNT.lm240X240),
				new PositionResourceNT(0, 0, LayoutModeNT.lm320X240)
			})
		};

		/// <summary>
		/// Design text placements read by GetTextPosition, indexed by LayoutTextPositionsNT. Many
		/// elements list StandardCenter for 320x240 and another standard placement for 480x272.
		/// Selection decides between them, and with mixed base resolutions the availability test in
		/// GetAvailableResource runs before the shapes are compared.
		/// </summary>
		private static TextPositionLayoutResourceNT[] m_LayoutTextPositions =
		{
			new TextPositionLayoutResourceNT(new TextPositionResourceNT[2] {
                // Справочник поиска по адресам,  Командная кнопка ближайший дом - имя
				new TextPositionResourceNT(TextPositionNT.StandardCenter, LayoutModeNT.lm320X240),
				new TextPositionResourceNT(TextPositionNT.StandardLeft, LayoutModeNT.lm480x272)
			}),
			new TextPositionLayoutResourceNT(new TextPositionResourceNT[2] {
                // Справочник поиска по адресам,  Командная кнопка ближайший дом - номер дома
				new TextPositionResourceNT(TextPositionNT.StandardCenter, LayoutModeNT.lm320X240),
				new TextPositionResourceNT(TextPositionNT.StandardRight, LayoutModeNT.lm480x272)
			}),
			new TextPositionLayoutResourceNT(new TextPositionResourceNT[2] {
                // Справочник поиска по адресам, Боковой отступ табулированного текста
				new TextPositionResourceNT(TextPositionNT.StandardCenter, LayoutModeNT.lm320X240),
				new TextPositionResourceNT(TextPositionNT.StandardRight, LayoutModeNT.lm480x272)
			}),
			new TextPositionLayoutResourceNT(new TextPositionResourceNT[2] {
                // Главное меню - Пункт Налаживание соединения с GSM модемом... 
				new TextPositionResourceNT(TextPositionNT.StandardCenter, LayoutModeNT.lm320X240),
				new TextPositionResourceNT(TextPositionNT.StandardLeft, LayoutModeNT.lm480x272)
			}),
			new TextPositionLayoutResourceNT(new TextPositionResourceNT[2] {
                // Главное меню - Пункт Маскировка... 
				new TextPositionResourceNT(TextPositionNT.StandardCenter, LayoutModeNT.lm320X240),
				new TextPositionResourceNT(TextPositionNT.StandardLeft, LayoutModeNT.lm480x272)
			}),
			new TextPositionLayoutResourceNT(new TextPositionResourceNT[2] {
                // Главное меню - Пункт Выключить... 
				new TextPositionResourceNT(TextPositionNT.StandardCenter, LayoutModeNT.lm320X240),
				new TextPositionResourceNT(TextPositionNT.StandardLeft, LayoutModeNT.lm480x272)
			}),
			new TextPositionLayoutResourceNT(new TextPositionResourceNT[2] {
				new TextPositionResourceNT(TextPositionNT.StandardCenter, LayoutModeNT.lm320X240),
				new TextPositionResourceNT(TextPositionNT.StandardLeft, LayoutModeNT.lm480x272)
			}),
			new TextPositionLayoutResourceNT(new TextPositionResourceNT[6] {
                // Панель навигации - метка курсор
				new TextPositionResourceNT(TextAlignmentNT.Center, TextVerticalAlignmentNT.Up, 0, 0, 3, 0, LayoutModeNT.lm240X320),
				new TextPositionResourceNT(TextAlignmentNT.Center, TextVerticalAlignmentNT.Up, 0, 0, 3, 0, LayoutModeNT.lm240X240),
				new TextPositionResourceNT(TextAlignmentNT.Center, TextVerticalAlignmentNT.Down, 0, 0, 0, 2, LayoutModeNT.lm320X240),
				new TextPositionResourceNT(TextAlignmentNT.Center, TextVerticalAlignmentNT.Down, 0, 0, 0, 2, LayoutModeNT.lm480x272),
				new TextPositionResourceNT(TextAlignmentNT.Center, TextVerticalAlignmentNT.Up, 0, 0, 6, 0, LayoutModeNT.lm480X800),
				new TextPositionResourceNT(TextAlignmentNT.Center, TextVerticalAlignmentNT.Down, 0, 0, 0, 4, LayoutModeNT.lm800X480)
			}),
			new TextPositionLayoutResourceNT(new TextPositionResourceNT[2] {
                // Панель зуммирования с дополнительным левым блоком - кнопка Map
				new TextPositionResourceNT(TextPositionNT.StandardCenter, LayoutModeNT.lm320X240),
				new TextPositionResourceNT(TextPositionNT.StandardLeft, LayoutModeNT.lm480x272)
			}),
			new TextPositionLayoutResourceNT(new TextPositionResourceNT[2] {
                // Панель зуммирования с дополнительным левым блоком - кнопка Scheme
				new TextPositionResourceNT(TextPositionNT.StandardCenter, LayoutModeNT.lm320X240),
				new TextPositionResourceNT(TextPositionNT.StandardLeft, LayoutModeNT.lm480x272)
			}),
			new TextPositionLayoutResourceNT(new TextPositionResourceNT[2] {
                // Панель зуммирования с дополнительным левым блоком - кнопка Photo
				new TextPositionResourceNT(TextPositionNT.StandardCenter, LayoutModeNT.lm320X240),
				new TextPositionResourceNT(TextPositionNT.StandardLeft, LayoutModeNT.lm480x272)
			}),			
			new TextPositionLayoutResourceNT(TextPositionNT.StandardCenter),
			new TextPositionLayoutResourceNT(TextPositionNT.StandardLeft),
			new TextPositionLayoutResourceNT(new TextPositionResourceNT[2] {
                // Панель GPS - табулированный текст
				new TextPositionResourceNT(TextPositionNT.StandardCenter, LayoutModeNT.lm320X240),
				new TextPositionResourceNT(TextPositionNT.StandardLeft, LayoutModeNT.lm480x272)
			}),
			new TextPositionLayoutResourceNT(TextPositionNT.StandardLeft),
			new TextPositionLayoutResourceNT(TextPositionNT.StandardCenter),
			new TextPositionLayoutResourceNT(new TextPositionResourceNT[4] {
                // Панель Scale -
				new TextPositionResourceNT(TextAlignmentNT.Center, TextVerticalAlignmentNT.Center, 0, 0, 32, 0 , LayoutModeNT.lm240X320),
				new TextPositionResourceNT(TextAlignmentNT.Center, TextVerticalAlignmentNT.Center, 0, 0, 32, 0, LayoutModeNT.lm240X240),
				new TextPositionResourceNT(TextAlignmentNT.Center, TextVerticalAlignmentNT.Center, 0, 0, 0, 0, LayoutModeNT.lm320X240),				
				new TextPositionResourceNT(TextAlignmentNT.Center, TextVerticalAlignmentNT.Center, 40, 0, 0, 0, LayoutModeNT.lm480x272)
			})
		};

		/// <summary>
		/// Design rectangles read by GetRectangle, indexed by LayoutRectanglesNT. Some elements
		/// have a single entry, for example one tagged only lm480x272; for those, selection returns
		/// index 0 on every screen and the rectangle is always scaled from BSR_480x272.
		/// </summary>
		private static RectangleLayoutResourceNT[] m_LayoutRectangles = 
		{
			new RectangleLayoutResourceNT(new RectangleResourceNT[4] {//Информационная панель - Дистанция до цели
				new RectangleResourceNT(10, 37, 140, 14, LayoutModeNT.lm240X320),
				new RectangleResourceNT(5, 3, 64, 14, LayoutModeNT.lm240X240),
				new RectangleResourceNT(16, 44, 106, 14, LayoutModeNT.lm320X240),				
				new RectangleResourceNT(10, 50, 100, 14, LayoutModeNT.lm480x272)
			}),
			new RectangleLayoutResourceNT(new RectangleResourceNT[4] {//Информационная панель - ETA
				new RectangleResourceNT(6, 55, 149, 17, LayoutModeNT.lm240X320),
				new RectangleResourceNT(2, 18, 71, 11, LayoutModeNT.lm240X240),
				new RectangleResourceNT(11, 61, 119, 17, LayoutModeNT.lm320X240),
				new RectangleResourceNT(40, 62, 120, 17, LayoutModeNT.lm480x272)
			}),
			new RectangleLayoutResourceNT(new RectangleResourceNT[4] {//Информационная панель - TripTime
				new RectangleResourceNT(6, 68, 149, 17, LayoutModeNT.lm240X320),
				new RectangleResourceNT(2, 31, 71, 11, LayoutModeNT.lm240X240),
				new RectangleResourceNT(11, 82, 119, 17, LayoutModeNT.lm320X240),
				new RectangleResourceNT(40, 80, 120, 17, LayoutModeNT.lm480x272)
			}),
			new RectangleLayoutResourceNT(new RectangleResourceNT[4] {//Информационная панель - скорость
				new RectangleResourceNT(169, 37, 64, 14, LayoutModeNT.lm240X320),
				new RectangleResourceNT(5, 51, 55, 13, LayoutModeNT.lm240X240),
				new RectangleResourceNT(9, 109, 51, 14, LayoutModeNT.lm320X240),				
				new RectangleResourceNT(10, 102, 100, 14, LayoutModeNT.lm480x272)
			}),
			new RectangleLayoutResourceNT(new RectangleResourceNT[4] {//Информационная панель - Время наблюдения
				new RectangleResourceNT(162, 60, 72, 15, LayoutModeNT.lm240X320),
				new RectangleResourceNT(4, 68, 56, 22, LayoutModeNT.lm240X240),
				new RectangleResourceNT(2, 140, 61, 15, LayoutModeNT.lm320X240),
				new RectangleResourceNT(6, 124, 120, 15, LayoutModeNT.lm480x272)
			}),
			new RectangleLayoutResourceNT(new RectangleResourceNT[4] {//Информационная панель - Рассчетная скорость
				new RectangleResourceNT(12, 89, 64, 15, LayoutModeNT.lm240X320),
				new RectangleResourceNT(5, 99, 55, 13, LayoutModeNT.lm240X240),
				new RectangleResourceNT(76, 109, 52, 15, LayoutModeNT.lm320X240),			
				new RectangleResourceNT(130, 102, 100, 14, LayoutModeNT.lm480x272),
			}),
			new RectangleLayoutResourceNT(new RectangleResourceNT[4] {//Информационная панель - Максимальная скорость 
				new RectangleResourceNT(6, 110, 72, 15, LayoutModeNT.lm240X320),
				new RectangleResourceNT(4, 116, 56, 22, LayoutModeNT.lm240X240),
				new RectangleResourceNT(69, 140, 61, 15, LayoutModeNT.lm320X240),				
				new RectangleResourceNT(126, 124, 120, 15, LayoutModeNT.lm480x272)
			}),
			new RectangleLayoutResourceNT(new RectangleResourceNT[4] {//Информационная панель - Дистанция в проекции
				new RectangleResourceNT(12, 142, 64, 14, LayoutModeNT.lm240X320),
				new RectangleResourceNT(5, 146, 55, 13, LayoutModeNT.lm240X240),
				new RectangleResourceNT(71, 177, 61, 14, LayoutModeNT.lm320X240),				
				new RectangleResourceNT(130, 153, 100, 14, LayoutModeNT.lm480x272)
			}),
			new RectangleLayoutResourceNT(new RectangleResourceNT[4] {//Информационная панель - Время стоянки
				new RectangleResourceNT(6, 165, 72, 15, LayoutModeNT.lm240X320),
				new RectangleResourceNT(4, 162, 56, 22, LayoutModeNT.lm240X240),
				new RectangleResourceNT(69, 203, 61, 15, LayoutModeNT.lm320X240),
				new RectangleResourceNT(130, 175, 120, 15, LayoutModeNT.lm480x272)
			}),
			new RectangleLayoutResourceNT(new RectangleResourceNT[4] {//Информационная панель - процент пробега
				new RectangleResourceNT(12, 194, 64, 14, LayoutModeNT.lm240X320),
				new RectangleResourceNT(5, 194, 55, 13, LayoutModeNT.lm240X240),
				new RectangleResourceNT(4, 177, 61, 14, LayoutModeNT.lm320X240),				
				new RectangleResourceNT(10, 153, 100, 14, LayoutModeNT.lm480x272)
			}),
			new RectangleLayoutResourceNT(new RectangleResourceNT[4] {//Информационная панель - Каждая следующая строка( Название улицы)
				new RectangleResourceNT(6, 211, 72, 12, LayoutModeNT.lm240X320),
				new RectangleResourceNT(4, 210, 56, 12, LayoutModeNT.lm240X240),
				new RectangleResourceNT(0, 196, 66, 12, LayoutModeNT.lm320X240),
				new RectangleResourceNT(6, 168, 120, 12, LayoutModeNT.lm480x272)
			}),
			new RectangleLayoutResourceNT(new RectangleResourceNT[4] {//Информационная панель - Каждая следующая строка(Название улицы)
				new RectangleResourceNT(6, 225, 72, 12, LayoutModeNT.lm240X320),
				new RectangleResourceNT(4, 224, 56, 12, LayoutModeNT.lm240X240),
				new RectangleResourceNT(2, 213, 61, 12, LayoutModeNT.lm320X240),				
				new RectangleResourceNT(6, 183, 120, 12, LayoutModeNT.lm480x272)
			}),
			new RectangleLayoutResourceNT(new RectangleResourceNT[6] {//Информационная панель - Обрезанный текст(String[10]String[11]Switcher02m) 
				new RectangleResourceNT(0, 304, 62, 16, LayoutModeNT.lm240X320),
				new RectangleResourceNT(0, 224, 62, 16, LayoutModeNT.lm240X240),
				new RectangleResourceNT(0, 224, 62, 16, LayoutModeNT.lm320X240),
				new RectangleResourceNT(0, 256, 62, 16, LayoutModeNT.lm480x272),
				new RectangleResourceNT(0, 772, 92, 28, LayoutModeNT.lm480X800),
				new RectangleResourceNT(0, 452, 92, 28, LayoutModeNT.lm800X480)
			}),
			new RectangleLayoutResourceNT(new RectangleResourceNT[6] {//Информационная панель - Обрезанный текст(String[18]String[19]Switcher02) 
				new RectangleResourceNT(0, 272, 62, 30, LayoutModeNT.lm240X320),
				new RectangleResourceNT(0, 192, 62, 30, LayoutModeNT.lm240X240),
				new RectangleResourceNT(0, 192, 62, 30, LayoutModeNT.lm320X240),
				new RectangleResourceNT(0, 210, 60, 45, LayoutModeNT.lm480x272),
				new RectangleResourceNT(0, 734, 92, 37, LayoutModeNT.lm480X800),
				new RectangleResourceNT(0, 414, 92, 37, LayoutModeNT.lm800X480)
			}),
			new RectangleLayoutResourceNT(new RectangleResourceNT[6] {//Информационная панель - Город + Длинное имя улицы 
				new RectangleResourceNT(65, 272, 225, 32, LayoutModeNT.lm240X320),
				new RectangleResourceNT(65, 192, 175, 32, LayoutModeNT.lm240X240),
				new RectangleResourceNT(65, 192, 225, 32, LayoutModeNT.lm320X240),
				new RectangleResourceNT(65, 224, 325, 32, LayoutModeNT.lm480x272),
				new RectangleResourceNT(95, 414, 645, 38, LayoutModeNT.lm800X480),
				new RectangleResourceNT(95, 734, 325, 38, LayoutModeNT.lm480X800)
			}),
			new RectangleLayoutResourceNT(new RectangleResourceNT[1] {//Информационная панель - Обрезанный текст(Район - Город) + String[1/2] + Switcher01m 
				new RectangleResourceNT(390, 224, 40, 32, LayoutModeNT.lm480x272)
			}),
			new RectangleLayoutResourceNT(new RectangleResourceNT[6] {//Информационная панель - Обрезанный текст(Район - Город) + Switcher01 
				new RectangleResourceNT(94, 272, 101, 32, LayoutModeNT.lm240X320),
				new RectangleResourceNT(94, 192, 101, 32, LayoutModeNT.lm240X240),
				new RectangleResourceNT(94, 192, 133, 32, LayoutModeNT.lm320X240),
				new RectangleResourceNT(94, 224, 251, 32, LayoutModeNT.lm480x272),
				new RectangleResourceNT(130, 734, 300, 38, LayoutModeNT.lm480X800),
				new RectangleResourceNT(130, 414, 562, 38, LayoutModeNT.lm800X480)
			}),
			new RectangleLayoutResourceNT(new RectangleResourceNT[6] {//Информационная панель - Пробег
				new RectangleResourceNT(195, 272, 45, 18, LayoutModeNT.lm240X320),
				new RectangleResourceNT(195, 192, 45, 18, LayoutModeNT.lm240X240),
				new RectangleResourceNT(227, 192, 45, 18, LayoutModeNT.lm320X240),
				new RectangleResourceNT(345, 224, 45, 18, LayoutModeNT.lm480x272),
				new RectangleResourceNT(430, 734, 50, 22, LayoutModeNT.lm480X800),
				new RectangleResourceNT(692, 414, 50, 22, LayoutModeNT.lm800X480)
			}),
			new RectangleLayoutResourceNT(new RectangleResourceNT[6] {//Информационная панель - Нетто время 
				new RectangleResourceNT(195, 290, 45, 14, LayoutModeNT.lm240X320),
				new RectangleResourceNT(195, 210, 45, 14, LayoutModeNT.lm240X240),
				new RectangleResourceNT(227, 210, 45, 14, LayoutModeNT.lm320X240),
				new RectangleResourceNT(345, 242, 45, 14, LayoutModeNT.lm480x272),
				new RectangleResourceNT(430, 756, 50, 16, LayoutModeNT.lm480X800),
				new RectangleResourceNT(692, 436, 50, 16, LayoutModeNT.lm800X480)
			}),
			new RectangleLayoutResourceNT(new RectangleResourceNT[6] {//Информационная панель - Switcher02m
				new RectangleResourceNT(62, 272,32, 32, LayoutModeNT.lm240X320),
				new RectangleResourceNT(62, 192, 32, 32, LayoutModeNT.lm240X240),
				new RectangleResourceNT(62, 192, 32, 32, LayoutModeNT.lm320X240),
				new RectangleResourceNT(62, 224, 32, 32, LayoutModeNT.lm480x272),
				new RectangleResourceNT(92, 734, 38, 38, LayoutModeNT.lm480X800),
				new RectangleResourceNT(92, 414, 38, 38, LayoutModeNT.lm800X480)
			}),
			new RectangleLayoutResourceNT(new RectangleResourceNT[4] {//Информационная панель - Связка MapLevelInfo + Line0m
				new RectangleResourceNT(0, 0, 240, 18, LayoutModeNT.lm240X320),
				new RectangleResourceNT(0, 0, 240, 18, LayoutModeNT.lm240X240),
				new RectangleResourceNT(0, 0, 320, 18, LayoutModeNT.lm320X240),
				new RectangleResourceNT(40, 0, 440, 22, LayoutModeNT.lm480x272)
			}),
			new RectangleLayoutResourceNT(new RectangleResourceNT[4] {//Информационная панель - Маскировка MapLevelInfo + Line0m + Level 
				new RectangleResourceNT(0, 0, 218, 18, LayoutModeNT.lm240X320),
				new RectangleResourceNT(80, 0, 138, 18, LayoutModeNT.lm240X240),
				new RectangleResourceNT(0, 0, 248, 22, LayoutModeNT.lm320X240),
				new RectangleResourceNT(28, 0, 382, 22, LayoutModeNT.lm480x272)
			}),
			new RectangleLayoutResourceNT(new RectangleResourceNT[4] {//Инфромационная панель - Маскировка MapLevelInfo + Line0m + Level 
				new RectangleResourceNT(0, 0, 218, 18, LayoutModeNT.lm240X320),
				new RectangleResourceNT(0, 0, 218, 18, LayoutModeNT.lm240X240),
				new RectangleResourceNT(0, 0, 248, 18, LayoutModeNT.lm320X240),
				new RectangleResourceNT(28, 0, 382, 22, LayoutModeNT.lm480x272)
			}),
			new RectangleLayoutResourceNT(new RectangleResourceNT[4] {//Информационная панель - Поиск по адресам - введенный текст и подсказка в строке поиска 
				new RectangleResourceNT(22, 0, 196, 18, LayoutModeNT.lm240X320),
				new RectangleResourceNT(22, 0, 196, 18, LayoutModeNT.lm240X240),
				new RectangleResourceNT(52, 0, 216, 18, LayoutModeNT.lm320X240),
				new RectangleResourceNT(52, 0, 376, 22, LayoutModeNT.lm480x272)
			}),
			new RectangleLayoutResourceNT(new RectangleResourceNT[4] {//Информационная панель - Поиск по адресам - область ввода 
				new RectangleResourceNT(8, 20, 210, 16, LayoutModeNT.lm240X320),
				new RectangleResourceNT(8, 20, 210, 16, LayoutModeNT.lm240X240),
				new RectangleResourceNT(8, 20, 224, 16, LayoutModeNT.lm320X240),
				new RectangleResourceNT(28, 22, 452, 18, LayoutModeNT.lm480x272)
			}),
			new RectangleLayoutResourceNT(new RectangleResourceNT[4] {//Информационная панель - Таб. Области поиск - малая высота таблицы 
				new RectangleResourceNT(0, 20, 218, 16, LayoutModeNT.lm240X320),
				new RectangleResourceNT(80, 20, 138, 16, LayoutModeNT.lm240X240),
				new RectangleResourceNT(0, 22, 320, 18, LayoutModeNT.lm320X240),					
				new RectangleResourceNT(28, 22, 452, 18, LayoutModeNT.lm480x272)				
			}),
			new RectangleLayoutResourceNT(new RectangleResourceNT[4] { //Информационная панель - Поиск по адресам - Город + Поиск 
				new RectangleResourceNT(6, 20, 212, 16, LayoutModeNT.lm240X320),
				new RectangleResourceNT(6, 20, 212, 16, LayoutModeNT.lm240X240),
				new RectangleResourceNT(22, 20, 298, 16, LayoutModeNT.lm320X240),
				new RectangleResourceNT(28, 22, 458, 18, LayoutModeNT.lm480x272)
			}),
			new RectangleLayoutResourceNT(new RectangleResourceNT[4] {//Информационная панель - Поиск по адресам - введенный текст и подсказка в строке поиска (дубликат двух строк) 
				new RectangleResourceNT(22, 20, 196, 16, LayoutModeNT.lm240X320),
				new RectangleResourceNT(22, 20, 196, 16, LayoutModeNT.lm240X240),
				new RectangleResourceNT(52, 20, 216, 16, LayoutModeNT.lm320X240),
				new RectangleResourceNT(52, 22, 376, 18,LayoutModeNT.lm480x272)
			}),
			new RectangleLayoutResourceNT(new RectangleResourceNT[4] {//Инфромационная панель - Поиск по адресам - область со списоком 
				new RectangleResourceNT(22, 40, 180, 206, LayoutModeNT.lm240X320),
				new RectangleResourceNT(22, 36, 180, 143, LayoutModeNT.lm240X240),
				new RectangleResourceNT(22, 44, 180, 190, LayoutModeNT.lm320X240),
				new RectangleResourceNT(26, 44, 300, 222, LayoutModeNT.lm480x272)
			}),
			new RectangleLayoutResourceNT(new RectangleResourceNT[4] {//Информационная панель - Поиск по адресам - нижняя панель 
				new RectangleResourceNT(22, 40, 180, 274, LayoutModeNT.lm240X320),
				new RectangleResourceNT(22, 36, 180, 202, LayoutModeNT.lm240X240),
				new RectangleResourceNT(22, 44, 235, 190, LayoutModeNT.lm320X240),
				new RectangleResourceNT(26, 44, 400, 222, LayoutModeNT.lm480x272)
			}),
			new RectangleLayoutResourceNT(new RectangleResourceNT[4] {//Информационная панель - Поиск по адресам - нижняя панель 
				new RectangleResourceNT(22, 40, 180, 274, LayoutModeNT.lm240X320),
				new RectangleResourceNT(22, 36, 180, 202, LayoutModeNT.lm240X240),
				new RectangleResourceNT(22, 44, 180, 190, LayoutModeNT.lm320X240),
				new RectangleResourceNT(26, 44, 300, 222, LayoutModeNT.lm480x272)
			}),
			new RectangleLayoutResourceNT(new RectangleResourceNT[4] {//Инфромационная панель - Поиск по адресам - клавиатура 
				new RectangleResourceNT(22, 45, 78, 45, LayoutModeNT.lm240X320),
				new RectangleResourceNT(22, 38, 78, 24, LayoutModeNT.lm240X240),
				new RectangleResourceNT(22, 47, 78, 26, LayoutModeNT.lm320X240),
				new RectangleResourceNT(26, 44, 90, 42, LayoutModeNT.lm480x272)
			}),
			new RectangleLayoutResourceNT(new RectangleResourceNT[4] {//Информационная панель - Поиск по адресам - клавиатура 
				new RectangleResourceNT(100, 45, 138, 45, LayoutModeNT.lm240X320),
				new RectangleResourceNT(100, 38, 138, 24, LayoutModeNT.lm240X240),
				new RectangleResourceNT(100, 47, 218, 26, LayoutModeNT.lm320X240),
				new RectangleResourceNT(116, 44, 204, 42, LayoutModeNT.lm480x272)
			}),
			new RectangleLayoutResourceNT(new RectangleResourceNT[4] {//Информационная панель - Поиск по адресам - клавиатура 
				new RectangleResourceNT(22, 95, 78, 45, LayoutModeNT.lm240X320),
				new RectangleResourceNT(22, 66, 78, 50, LayoutModeNT.lm240X240),
				new RectangleResourceNT(22, 84, 78, 26, LayoutModeNT.lm320X240),
				new RectangleResourceNT(26, 89, 90, 42, LayoutModeNT.lm480x272)
			}),
			new RectangleLayoutResourceNT(new RectangleResourceNT[4] {//Информационная панель - Поиск по адресам - клавиатура 
				new RectangleResourceNT(100, 95, 138, 45, LayoutModeNT.lm240X320),
				new RectangleResourceNT(100, 66, 138, 50, LayoutModeNT.lm240X240),
				new RectangleResourceNT(100, 84, 218, 26, LayoutModeNT.lm320X240),
				new RectangleResourceNT(116, 89, 204, 42, LayoutModeNT.lm480x272)				
			}),
			new RectangleLayoutResourceNT(new RectangleResourceNT[4] {//Информационная панель - Поиск по адресам - клавиатура 
				new RectangleResourceNT(22, 145, 78, 45, LayoutModeNT.lm240X320),
				new RectangleResourceNT(22, 120, 78, 24, LayoutModeNT.lm240X240),
				new RectangleResourceNT(22, 121, 78, 26, LayoutModeNT.lm320X240),
				new RectangleResourceNT(26, 134, 90, 42, LayoutModeNT.lm480x272)
			}),
			new RectangleLayoutResourceNT(new RectangleResourceNT[4] {//Информационная панель - Поиск по адресам - клавиатура 
				new RectangleResourceNT(100, 145, 138, 45, LayoutModeNT.lm240X320),
				new RectangleResourceNT(100, 120, 138, 24, LayoutModeNT.lm240X240),
				new RectangleResourceNT(100, 121, 218, 26, LayoutModeNT.lm320X240),
				new RectangleResourceNT(116, 134, 204, 42, LayoutModeNT.lm480x272)
			}),
			new RectangleLayoutResourceNT(new RectangleResourceNT[4] {//Информационная панель - Поиск по адресам - клавиатура 
				new RectangleResourceNT(22, 195, 78, 34, LayoutModeNT.lm240X320),
				new RectangleResourceNT(22, 148, 78, 34, LayoutModeNT.lm240X240),
				new RectangleResourceNT(22, 158, 78, 34, LayoutModeNT.lm320X240),
				new RectangleResourceNT(26, 179, 90, 42, LayoutModeNT.lm480x272)				
			}),
			new RectangleLayoutResourceNT(new RectangleResourceNT[4] {//Информационная панель - Поиск по адресам - клавиатура 
				new RectangleResourceNT(100, 195, 66, 34, LayoutModeNT.lm240X320),
				new RectangleResourceNT(100, 148, 66, 34, LayoutModeNT.lm240X240),
				new RectangleResourceNT(100, 158, 146, 34, LayoutModeNT.lm320X240),
				new RectangleResourceNT(116, 179, 204, 42, LayoutModeNT.lm480x272)
			}),
			new RectangleLayoutResourceNT(new RectangleResourceNT[4] {//Информационная панель - Поиск по адресам - клавиатура 
				new RectangleResourceNT(22, 45, 78, 45, LayoutModeNT.lm240X320),
				new RectangleResourceNT(22, 38, 78, 24, LayoutModeNT.lm240X240),
				new RectangleResourceNT(22, 47, 78, 26, LayoutModeNT.lm320X240),
				new RectangleResourceNT(26, 44, 90, 42, LayoutModeNT.lm480x272)				
			}),
			new RectangleLayoutResourceNT(new RectangleResourceNT[4] {//Информационная панель - Поиск по адресам - клавиатура 
				new RectangleResourceNT(100, 45, 138, 45, LayoutModeNT.lm240X320),
				new RectangleResourceNT(100, 38, 138, 24, LayoutModeNT.lm240X240),
				new RectangleResourceNT(100, 47, 218, 26, LayoutModeNT.lm320X240),
				new RectangleResourceNT(116, 44, 204, 42, LayoutModeNT.lm480x272)
			}),
			new RectangleLayoutResourceNT(new RectangleResourceNT[4] {//Информационная панель - Поиск по адресам - клавиатура 
				new RectangleResourceNT(22, 95, 78, 45, LayoutModeNT.lm240X320),
				new RectangleResourceNT(22, 66, 78, 24, LayoutModeNT.lm240X240),
				new RectangleResourceNT(22, 84, 78, 26, LayoutModeNT.lm320X240),
				new RectangleResourceNT(26, 89, 90, 42, LayoutModeNT.lm480x272)
			}),
			new RectangleLayoutResourceNT(new RectangleResourceNT[4] {//Информационная панель - Поиск по адресам - клавиатура 
				new RectangleResourceNT(100, 95, 138, 45, LayoutModeNT.lm240X320),
				new RectangleResourceNT(100, 66, 138, 24, LayoutModeNT.lm240X240),
				new RectangleResourceNT(100, 84, 218, 26, LayoutModeNT.lm320X240),
				new RectangleResourceNT(116, 89, 204, 42, LayoutModeNT.lm480x272)
			}),
			new RectangleLayoutResourceNT(new RectangleResourceNT[4] {//Информационная панель - Поиск по адресам - клавиатура 
				new RectangleResourceNT(22, 145, 78, 45, LayoutModeNT.lm240X320),
				new RectangleResourceNT(22, 94, 78, 50, LayoutModeNT.lm240X240),
				new RectangleResourceNT(22, 121, 78, 26, LayoutModeNT.lm320X240),				
				new RectangleResourceNT(26, 134, 90, 42, LayoutModeNT.lm480x272)
			}),
			new RectangleLayoutResourceNT(new RectangleResourceNT[4] {//Информационная панель - Поиск по адресам - клавиатура 
				new RectangleResourceNT(100, 145, 138, 45, LayoutModeNT.lm240X320),
				new RectangleResourceNT(100, 94, 138, 50, LayoutModeNT.lm240X240),
				new RectangleResourceNT(100, 121, 218, 26, LayoutModeNT.lm320X240),
				new RectangleResourceNT(116, 134, 204, 42, LayoutModeNT.lm480x272)
			}),
			new RectangleLayoutResourceNT(new RectangleResourceNT[4] {//Информационная панель - Поиск по адресам - клавиатура 
				new RectangleResourceNT(22, 195, 78, 45, LayoutModeNT.lm240X320),
				new RectangleResourceNT(22, 148, 78, 24, LayoutModeNT.lm240X240),
				new RectangleResourceNT(22, 158, 78, 26, LayoutModeNT.lm320X240),
				new RectangleResourceNT(26, 179, 90, 42, LayoutModeNT.lm480x272)
			}),
			new RectangleLayoutResourceNT(new RectangleResourceNT[4] {//Информационная панель - Поиск по адресам - клавиатура 
				new RectangleResourceNT(100, 195, 91, 45, LayoutModeNT.lm240X320),
				new RectangleResourceNT(100, 148, 91, 24, LayoutModeNT.lm240X240),
				new RectangleResourceNT(100, 158, 146, 26, LayoutModeNT.lm320X240),
				new RectangleResourceNT(116, 179, 204, 42, LayoutModeNT.lm480x272)
			}),
			new RectangleLayoutResourceNT(new RectangleResourceNT[4] {//Информационная панель - Окно вопроса про обновление карт
				new RectangleResourceNT(9, 40, 218, 18, LayoutModeNT.lm240X320),
				new RectangleResourceNT(9, 40, 218, 18, LayoutModeNT.lm240X240),
				new RectangleResourceNT(7, 44, 218, 18, LayoutModeNT.lm320X240),
				new RectangleResourceNT(5, 51, 338, 24, LayoutModeNT.lm480x272)				
			}),
			new RectangleLayoutResourceNT(new RectangleResourceNT[6] {//Информационная панель - Справка по коммунальным услугам
				new RectangleResourceNT(0, 60, 166, 130, LayoutModeNT.lm240X320),
				new RectangleResourceNT(0, 60, 166, 130, LayoutModeNT.lm240X240),
				new RectangleResourceNT(76, 0, 166, 130, LayoutModeNT.lm320X240),
				new RectangleResourceNT(146, 0, 187, 144, LayoutModeNT.lm480x272),
				new RectangleResourceNT(0, 140, 244, 182, LayoutModeNT.lm480X800),
				new RectangleResourceNT(278, 0, 244, 182, LayoutModeNT.lm800X480)
			}),
			new RectangleLayoutResourceNT(new RectangleResourceNT[3] {//Панель GPS - область доп. информации
				new RectangleResourceNT(4, 47, 232, 192, LayoutModeNT.lm240X320),
				new RectangleResourceNT(4, 39, 232, 145, LayoutModeNT.lm240X240),
				new RectangleResourceNT(8, 47, 232, 182, LayoutModeNT.lm320X240)
			}),
			new RectangleLayoutResourceNT(new RectangleResourceNT[3] {//Панель GPS - Command служебная клавиша
				new RectangleResourceNT(10, 48, 32, 32, LayoutModeNT.lm240X320),
				new RectangleResourceNT(10, 40, 32, 32, LayoutModeNT.lm240X240),
				new RectangleResourceNT(14, 48, 32, 32, LayoutModeNT.lm320X240)			
			}),
			new RectangleLayoutResourceNT(new RectangleResourceNT[3] {//Панель GPS - Ссылочная комбинация
				new RectangleResourceNT(46, 43, 185, 41, LayoutModeNT.lm240X320),
				new RectangleResourceNT(46, 35, 185, 41, LayoutModeNT.lm240X240),
				new RectangleResourceNT(50, 43, 185, 41, LayoutModeNT.lm320X240)
			}),
			new RectangleLayoutResourceNT(new RectangleResourceNT[3] {//Курсор GPS - Тип координат
				new RectangleResourceNT(14, 82, 217, 16, LayoutModeNT.lm240X320),
				new RectangleResourceNT(14, 74, 217, 16, LayoutModeNT.lm240X240),
				new RectangleResourceNT(18, 82, 217, 16, LayoutModeNT.lm320X240)
			}),
			new RectangleLayoutResourceNT(new RectangleResourceNT[3] {//Курсор GPS - Ссылочная комбинация
				new RectangleResourceNT(14, 100, 217, 41, LayoutModeNT.lm240X320),
				new RectangleResourceNT(14, 92, 217, 41, LayoutModeNT.lm240X240),
				new RectangleResourceNT(18, 100, 217, 41, LayoutModeNT.lm320X240)
			}),
			new RectangleLayoutResourceNT(new RectangleResourceNT[3] {//Курсор GPS - Status
				new RectangleResourceNT(14, 143, 217, 16, LayoutModeNT.lm240X320),
				new RectangleResourceNT(14, 135, 217, 16, LayoutModeNT.lm240X240),
				new RectangleResourceNT(18, 143, 217, 16, LayoutModeNT.lm320X240)
			}),
			new RectangleLayoutResourceNT(new RectangleResourceNT[4] {//Панель зуммирования с дополнительным левым блоком - левый блок 
				new RectangleResourceNT(10, 40, 188, 220, LayoutModeNT.lm240X320),
				new RectangleResourceNT(10, 40, 188, 140, LayoutModeNT.lm240X240),
				new RectangleResourceNT(30, 24, 236, 120, LayoutModeNT.lm320X240),
				new RectangleResourceNT(40, 44, 222, 218, LayoutModeNT.lm480x272)
			}),
			new RectangleLayoutResourceNT(new RectangleResourceNT[3] {//Панель зуммирования с дополнительным левым блоком - правый блок 
				new RectangleResourceNT(4, 40, 110, 20, LayoutModeNT.lm240X320),
				new RectangleResourceNT(4, 36, 110, 17, LayoutModeNT.lm240X240),
				new RectangleResourceNT(4, 40, 110, 20, LayoutModeNT.lm320X240)
			}),
			new RectangleLayoutResourceNT(new RectangleResourceNT[3] {//Панель зуммирования с дополнительным левым блоком - кнопка Display 
				new RectangleResourceNT(114, 40, 122, 20, LayoutModeNT.lm240X320),
				new RectangleResourceNT(114, 36, 122, 17, LayoutModeNT.lm240X240),
				new RectangleResourceNT(114, 40, 100, 20, LayoutModeNT.lm320X240)
			}),
			new RectangleLayoutResourceNT(new RectangleResourceNT[3] {//Панель зуммирования с дополнительным левым блоком - кнопка Map 
				new RectangleResourceNT(4, 62, 110, 20, LayoutModeNT.lm240X320),
				new RectangleResourceNT(4, 54, 110, 17, LayoutModeNT.lm240X240),
				new RectangleResourceNT(4, 62, 110, 20, LayoutModeNT.lm320X240)
			}),
			new RectangleLayoutResourceNT(new RectangleResourceNT[3] {//Панель зуммирования с дополнительным левым блоком - кнопка Scheme 
				new RectangleResourceNT(114, 62, 122, 20, LayoutModeNT.lm240X320),
				new RectangleResourceNT(114, 54, 122, 17, LayoutModeNT.lm240X240),
				new RectangleResourceNT(114, 62, 100, 20, LayoutModeNT.lm320X240)
			}),
			new RectangleLayoutResourceNT(new RectangleResourceNT[3] {//Панель зуммирования с дополнительным левым блоком - кнопка Photo 
				new RectangleResourceNT(4, 84, 110, 20, LayoutModeNT.lm240X320),
				new RectangleResourceNT(4, 72, 110, 17, LayoutModeNT.lm240X240),
				new RectangleResourceNT(4, 84, 110, 20, LayoutModeNT.lm320X240)
			}),
			new RectangleLayoutResourceNT(new RectangleResourceNT[3] {//Панель зуммирования с дополнительным левым блоком - кнопка 3D 
				new RectangleResourceNT(114, 84, 122, 20, LayoutModeNT.lm240X320),
				new RectangleResourceNT(114, 72, 122, 17, LayoutModeNT.lm240X240),
				new RectangleResourceNT(114, 84, 100, 20, LayoutModeNT.lm320X240)
			}),
			new RectangleLayoutResourceNT(new RectangleResourceNT[3] {//Панель зуммирования с дополнительным левым блоком - кнопка Map 
				new RectangleResourceNT(4, 106, 110, 20, LayoutModeNT.lm240X320),
				new RectangleResourceNT(4, 90, 110, 17, LayoutModeNT.lm240X240),
				new RectangleResourceNT(4, 106, 110, 20, LayoutModeNT.lm320X240)
			}),
			new RectangleLayoutResourceNT(new RectangleResourceNT[3] {//Панель зуммирования с дополнительным левым блоком - кнопка Scheme 
				new RectangleResourceNT(114, 106, 122, 20, LayoutModeNT.lm240X320),
				new RectangleResourceNT(114, 90, 122, 17, LayoutModeNT.lm240X240),
				new RectangleResourceNT(114, 106, 100, 20, LayoutModeNT.lm320X240)
			}),
			new RectangleLayoutResourceNT(new RectangleResourceNT[3] {//Панель зуммирования с дополнительным левым блоком - кнопка Photo 
				new RectangleResourceNT(4, 128, 110, 20, LayoutModeNT.lm240X320),
				new RectangleResourceNT(4, 108, 110, 17, LayoutModeNT.lm240X240),
				new RectangleResourceNT(4, 128, 110, 20, LayoutModeNT.lm320X240)
			}),
			new RectangleLayoutResourceNT(new RectangleResourceNT[3] {//Панель зуммирования с дополнительным левым блоком - кнопка 3D 
				new RectangleResourceNT(114, 128, 122, 20, LayoutModeNT.lm240X320),
				new RectangleResourceNT(114, 108, 122, 17, LayoutModeNT.lm240X240),
				new RectangleResourceNT(114, 128, 100, 20, LayoutModeNT.lm320X240)
			}),
			new RectangleLayoutResourceNT(new RectangleResourceNT[3] {//Панель зуммирования с дополнительным левым блоком - кнопка Map 
				new RectangleResourceNT(4, 150, 110, 20, LayoutModeNT.lm240X320),
				new RectangleResourceNT(4, 126, 110, 17, LayoutModeNT.lm240X240),
				new RectangleResourceNT(4, 150, 110, 20, LayoutModeNT.lm320X240)
			}),
			new RectangleLayoutResourceNT(new RectangleResourceNT[3] {//Панель зуммирования с дополнительным левым блоком - кнопка Scheme 
				new RectangleResourceNT(114, 150, 122, 20, LayoutModeNT.lm240X320),
				new RectangleResourceNT(114, 126, 122, 17, LayoutModeNT.lm240X240),
				new RectangleResourceNT(114, 150, 100, 20, LayoutModeNT.lm320X240)
			}),
			new RectangleLayoutResourceNT(new RectangleResourceNT[3] {//Панель зуммирования с дополнительным левым блоком - кнопка Photo 
				new RectangleResourceNT(4, 172, 110, 20, LayoutModeNT.lm240X320),
				new RectangleResourceNT(4, 144, 110, 17, LayoutModeNT.lm240X240),
				new RectangleResourceNT(4, 172, 110, 20, LayoutModeNT.lm320X240)
			}),
			new RectangleLayoutResourceNT(new RectangleResourceNT[3] {//Панель зуммирования с дополнительным левым блоком - кнопка 3D 
				new RectangleResourceNT(114, 172, 122, 20, LayoutModeNT.lm240X320),
				new RectangleResourceNT(114, 144, 122, 17, LayoutModeNT.lm240X240),
				new RectangleResourceNT(114, 172, 100, 20, LayoutModeNT.lm320X240)
			}),
			new RectangleLayoutResourceNT(new RectangleResourceNT[3] {//Панель зуммирования с дополнительным левым блоком - кнопка Map 
				new RectangleResourceNT(4, 194, 110, 20, LayoutModeNT.lm240X320),
				new RectangleResourceNT(4, 162, 110, 17, LayoutModeNT.lm240X240),
				new RectangleResourceNT(4, 194, 110, 20, LayoutModeNT.lm320X240)
			}),
			new RectangleLayoutResourceNT(new RectangleResourceNT[3] {//Панель зуммирования с дополнительным левым блоком - кнопка Scheme 
				new RectangleResourceNT(114, 194, 122, 20, LayoutModeNT.lm240X320),
				new RectangleResourceNT(114, 162, 122, 17, LayoutModeNT.lm240X240),
				new RectangleResourceNT(114, 194, 100, 20, LayoutModeNT.lm320X240)
			}),
			new RectangleLayoutResourceNT(new RectangleResourceNT[3] {//Панель зуммирования с дополнительным левым блоком - кнопка Photo 
				new RectangleResourceNT(4, 216, 110, 20, LayoutModeNT.lm240X320),
				new RectangleResourceNT(4, 180, 110, 17, LayoutModeNT.lm240X240),
				new RectangleResourceNT(4, 216, 110, 20, LayoutModeNT.lm320X240)
			}),
			new RectangleLayoutResourceNT(new RectangleResourceNT[3] {//Панель зуммирования с дополнительным левым блоком - кнопка 3D 
				new RectangleResourceNT(114, 216, 122, 20, LayoutModeNT.lm240X320),
				new RectangleResourceNT(114, 180, 122, 17, LayoutModeNT.lm240X240),
				new RectangleResourceNT(114, 216, 100, 20, LayoutModeNT.lm320X240)
			}),
			new RectangleLayoutResourceNT(new RectangleResourceNT[3] {//Панель зуммирования с дополнительным левым блоком - кнопка закрытия 
				new RectangleResourceNT(4, 270, 110, 20, LayoutModeNT.lm240X320),
				new RectangleResourceNT(4, 210, 110, 20, LayoutModeNT.lm240X240),
				new RectangleResourceNT(214, 40, 106, 20, LayoutModeNT.lm320X240)
			})
		};

		/// <summary>
		/// Design sizes read by GetSize, indexed by LayoutSizesNT, each with its own SizeTypeNT.
		/// The type, not the comment on an entry, decides whether a number is scaled by X, by Y, by
		/// both or not at all, so changing the type changes the result on every screen other than
		/// the entry's own base.
		/// </summary>
		private static SizeLayoutResourceNT[] m_LayoutSizes =
		{
			new SizeLayoutResourceNT(new SizeResourceNT[2] {//Размер ресатра панорамного режима Шага и размер 
				new SizeResourceNT(14, LayoutModeNT.lm320X240),
				new SizeResourceNT(20, LayoutModeNT.lm480x272)
			}, SizeTypeNT.stHorizontal),
			new SizeLayoutResourceNT(new SizeResourceNT[2] {//Размер ресатра панорамного режима line1/2 Шага и размер его точек + размер ресатра режима Информационная панель - Состояние связи с GPS (Primitive0.08) 
				new SizeResourceNT(12, LayoutModeNT.lm320X240),
				new SizeResourceNT(18, LayoutModeNT.lm480x272)
			}, SizeTypeNT.stHorizontal),
			new SizeLayoutResourceNT(new SizeResourceNT[2] {//размер ресурса панорамного режима длины штриха точек в Line1/2 
				new SizeResourceNT(10, LayoutModeNT.lm320X240),
				new SizeResourceNT(10, LayoutModeNT.lm480x272)
			}, SizeTypeNT.stVertical),
			new SizeLayoutResourceNT(new SizeResourceNT[2] {//Размер ресатра панорамного режима Ширины Line0 и Line0m 
				new SizeResourceNT(12, LayoutModeNT.lm320X240),
				new SizeResourceNT(18, LayoutModeNT.lm480x272)
			}, SizeTypeNT.stHorizontal),
			new SizeLayoutResourceNT(new SizeResourceNT[2] {//Размер ресатра панорамного режима Ширины левой половины Line0 и Line0m 
				new SizeResourceNT(54, LayoutModeNT.lm320X240),
				new SizeResourceNT(54, LayoutModeNT.lm480x272)
			}, SizeTypeNT.stVertical),
			new SizeLayoutResourceNT(new SizeResourceNT[3] {//Размер 1 ресурса панорамного режима Ширины изображения Switch0 и Switch0m
				new SizeResourceNT(60, LayoutModeNT.lm320X240),
				new SizeResourceNT(100, LayoutModeNT.lm480x272),
				new SizeResourceNT(170, LayoutModeNT.lm800X480)
			}, SizeTypeNT.stNoResize),
			new SizeLayoutResourceNT(new SizeResourceNT[3] {//Размер 2 ресурса панорамного режима высоты изображения Switch0 и Switch0m
				new SizeResourceNT(47, LayoutModeNT.lm320X240),
				new SizeResourceNT(48, LayoutModeNT.lm480x272),
				new SizeResourceNT(66, LayoutModeNT.lm800X480)
			}, SizeTypeNT.stVertical),
			new SizeLayoutResourceNT(40, SizeTypeNT.stHorizontal),//Размер ресатра панорамного режима длины стрелки ДоНМЕР
			new SizeLayoutResourceNT(16, SizeTypeNT.stVertical),//Размер ресатра панорамного режима ширины стрелки ДоНМЕР(Общий)
			new SizeLayoutResourceNT(16, SizeTypeNT.stVertical),//Размер ресатра панорамного режима ширины стрелки ДоНМЕР(Вершина)
			new SizeLayoutResourceNT(30, SizeTypeNT.stVertical),//Размер ресатра панорамного режима длины стрелки ДоНМЕР
			new SizeLayoutResourceNT(4, SizeTypeNT.stHorizontal),//Размер ресатра панорамного режима расстояния до стрелки ДоНМЕР
			new SizeLayoutResourceNT(new SizeResourceNT[2] {//Размер ресатра панорамного режима ширины Line0m (только режим Инкогнито)
				new SizeResourceNT(150, LayoutModeNT.lm320X240),
				new SizeResourceNT(318, LayoutModeNT.lm480x272)
			}, SizeTypeNT.stHorizontal),
			new SizeLayoutResourceNT(new SizeResourceNT[2] {//Размер ресатра панорамного режима длины стрелки Line0m (только режим Инкогнито) 
				new SizeResourceNT(34, LayoutModeNT.lm320X240),
				new SizeResourceNT(27, LayoutModeNT.lm480x272)
			}, SizeTypeNT.stVertical),
			new SizeLayoutResourceNT(new SizeResourceNT[4] {//Размер ресатра панорамного режима расстояния до стрелки пробега и правой управляющей панели и размер ресурса расстояния до Line0 
				new SizeResourceNT(0, LayoutModeNT.lm240X320),
				new SizeResourceNT(0, LayoutModeNT.lm240X240),
				new SizeResourceNT(6, LayoutModeNT.lm320X240),
				new SizeResourceNT(0, LayoutModeNT.lm480x272)
			}, SizeTypeNT.stHorizontal),
			new SizeLayoutResourceNT(new SizeResourceNT[2] {//Размер ресатра Ширины Ограничение скорости 
				new SizeResourceNT(47, LayoutModeNT.lm320X240),
				new SizeResourceNT(45, LayoutModeNT.lm480x272)
			}, SizeTypeNT.stVertical),
			new SizeLayoutResourceNT(new SizeResourceNT[2] {//Размер ресурса Ширины Левая половина ограничения скорости 
				new SizeResourceNT(84, LayoutModeNT.lm320X240),
				new SizeResourceNT(90, LayoutModeNT.lm480x272)
			}, SizeTypeNT.stVertical),
			new SizeLayoutResourceNT(new SizeResourceNT[2] {//Размер ресурса Высоты изображения знака ограничения скорости широкого 
				new SizeResourceNT(121, LayoutModeNT.lm320X240),
				new SizeResourceNT(135, LayoutModeNT.lm480x272)
			}, SizeTypeNT.stVertical),
			new SizeLayoutResourceNT(new SizeResourceNT[2] {//Размер ресурса Высоты изображения знака ограничения скорости узкого
				new SizeResourceNT(158, LayoutModeNT.lm320X240),
				new SizeResourceNT(180, LayoutModeNT.lm480x272)
			}, SizeTypeNT.stVertical),
			new SizeLayoutResourceNT(new SizeResourceNT[2] {//Размер ресатра Высоты Ограничение скорости 
				new SizeResourceNT(195, LayoutModeNT.lm320X240),
				new SizeResourceNT(225, LayoutModeNT.lm480x272)
			}, SizeTypeNT.stVertical),
			new SizeLayoutResourceNT(new SizeResourceNT[2] {//Размер ресурса Расстояние до пиктограммы зуммирования по горизонтали 
				new SizeResourceNT(80, LayoutModeNT.lm320X240),
				new SizeResourceNT(80, LayoutModeNT.lm480x272)
			}, SizeTypeNT.stHorizontal),
			new SizeLayoutResourceNT(new SizeResourceNT[2] {//Размер ресурса Расстояние до боковой панели панелей зуммирования  
				new SizeResourceNT(160, LayoutModeNT.lm320X240),
				new SizeResourceNT(160, LayoutModeNT.lm480x272)
			}, SizeTypeNT.stHorizontal),
			new SizeLayoutResourceNT(new SizeResourceNT[2] {//Размер ресурса Расстояние до боковой узкой панели панелей зуммирования 
				new SizeResourceNT(240, LayoutModeNT.lm320X240),
				new SizeResourceNT(240, LayoutModeNT.lm480x272)
			}, SizeTypeNT.stHorizontal),
			new SizeLayoutResourceNT(new SizeResourceNT[2] {//Размер ресатра панорамного режима Ширины Line0mm 
				new SizeResourceNT(150, LayoutModeNT.lm320X240),
				new SizeResourceNT(318, LayoutModeNT.lm480x272)
			}, SizeTypeNT.stHorizontal),
			new SizeLayoutResourceNT(new SizeResourceNT[2] {//Размер ресатра панорамного режима длины стрелки Line0mm
				new SizeResourceNT(34, LayoutModeNT.lm320X240),
				new SizeResourceNT(40, LayoutModeNT.lm480x272)
			}, SizeTypeNT.stVertical),
			new SizeLayoutResourceNT(new SizeResourceNT[2] {//Размер ресатра панорамного режима длины стрелки Line0m
				new SizeResourceNT(71, LayoutModeNT.lm320X240),
				new SizeResourceNT(85, LayoutModeNT.lm480x272)
			}, SizeTypeNT.stVertical),
			new SizeLayoutResourceNT(new SizeResourceNT[2] {//Размер ресатра панорамного режима Высоты Ограничение скорости
				new SizeResourceNT(108, LayoutModeNT.lm320X240),
				new SizeResourceNT(130, LayoutModeNT.lm480x272)
			}, SizeTypeNT.stVertical),
			new SizeLayoutResourceNT(new SizeResourceNT[2] {//Размер ресатра панорамного режима Высоты Буфера направления движения к ближайшему перекрестку 
				new SizeResourceNT(145, LayoutModeNT.lm320X240),
				new SizeResourceNT(175, LayoutModeNT.lm480x272)
			}, SizeTypeNT.stVertical),
			new SizeLayoutResourceNT(new SizeResourceNT[2] {//Размер ресатра панорамного режима Высота цветного окна ограничения скорости 
				new SizeResourceNT(182, LayoutModeNT.lm320X240),
				new SizeResourceNT(220, LayoutModeNT.lm480x272)
			}, SizeTypeNT.stVertical),
			new SizeLayoutResourceNT(new SizeResourceNT[2] {//Размер ресурса шрифта РасстоянияСкоростиПроцента и Ограничения скорости и вынесенного вниз текста НЖЕ Ограничение Скорости 
				new SizeResourceNT(3, LayoutModeNT.lm320X240),
				new SizeResourceNT(5, LayoutModeNT.lm480x272)
			}, SizeTypeNT.stVertical),
			new SizeLayoutResourceNT(new SizeResourceNT[2] {//Размер ресатра Ширины левой половины Ограничения скорости и Switcher02m 
				new SizeResourceNT(5, LayoutModeNT.lm320X240),
				new SizeResourceNT(5, LayoutModeNT.lm480x272)
			}, SizeTypeNT.stHorizontal),
			new SizeLayoutResourceNT(new SizeResourceNT[2] {
				new SizeResourceNT(40, LayoutModeNT.lm320X240),
				new SizeResourceNT(52, LayoutModeNT.lm480x272)
			}, SizeTypeNT.stHorizontal),
			new SizeLayoutResourceNT(new SizeResourceNT[4] {//Размер ресурса шрифта строк Время прибытия (ETA) и Пробег(TripMeter) 
				new SizeResourceNT(35, LayoutModeNT.lm240X320),
				new SizeResourceNT(35, LayoutModeNT.lm240X240),
				new SizeResourceNT(45, LayoutModeNT.lm320X240),
				new SizeResourceNT(70, LayoutModeNT.lm480x272)
			}, SizeTypeNT.stHorizontal),
			new SizeLayoutResourceNT(new SizeResourceNT[4] {//Размер ресурса расстояния между строками информационной панели отображениемых по вертикали 
				new SizeResourceNT(6, LayoutModeNT.lm240X320),
				new SizeResourceNT(2, LayoutModeNT.lm240X240),
				new SizeResourceNT(6, LayoutModeNT.lm320X240),
				new SizeResourceNT(6, LayoutModeNT.lm480x272)
			}, SizeTypeNT.stVertical),
			new SizeLayoutResourceNT(new SizeResourceNT[2] {//Размер ресурса расстояния между словами в информационной панели отображениемых по горизонтали (после двоеточия) 
				new SizeResourceNT(4, LayoutModeNT.lm320X240),
				new SizeResourceNT(2,  LayoutModeNT.lm480x272)
			}, SizeTypeNT.stHorizontal),
			new SizeLayoutResourceNT(new SizeResourceNT[2] {//Размер ресатра панорамного режима Ширины изображения PathArrow 
				new SizeResourceNT(34, LayoutModeNT.lm320X240),
				new SizeResourceNT(42, LayoutModeNT.lm480x272)
			}, SizeTypeNT.stVertical),
			new SizeLayoutResourceNT(6, SizeTypeNT.stHorizontal),//Размер ресурса bordering изображения PathArrow 
			new SizeLayoutResourceNT(1, SizeTypeNT.stVertical),//Размер ресурса bordering изображения PathArrow
			new SizeLayoutResourceNT(new SizeResourceNT[3] {//Размер ресурса шрифта дистанции для масштабируемых панелей масштабирования 
				new SizeResourceNT(12, LayoutModeNT.lm240X320),
				new SizeResourceNT(11, LayoutModeNT.lm240X240),
				new SizeResourceNT(12, LayoutModeNT.lm320X240)
			}, SizeTypeNT.stFontSize),
			new SizeLayoutResourceNT(new SizeResourceNT[3] {//Размер ресурса шрифта основных строк информационной панели 
				new SizeResourceNT(12, LayoutModeNT.lm240X320),
				new SizeResourceNT(11, LayoutModeNT.lm240X240),
				new SizeResourceNT(12, LayoutModeNT.lm320X240),
			}, SizeTypeNT.stFontSize),
			new SizeLayoutResourceNT(new SizeResourceNT[4] {//Размер ресурса расстояния между словами в информационной панели отображениемых по горизонтали (перед двоеточия) 
				new SizeResourceNT(9, LayoutModeNT.lm240X320),
				new SizeResourceNT(9, LayoutModeNT.lm240X240),
				new SizeResourceNT(6, LayoutModeNT.lm320X240),
				new SizeResourceNT(4, LayoutModeNT.lm480x272)
			}, SizeTypeNT.stHorizontal),
			new SizeLayoutResourceNT(new SizeResourceNT[2] {//Размер ресатра Высоты Левая половина Ограничения скорости 
				new SizeResourceNT(65, LayoutModeNT.lm320X240),
				new SizeResourceNT(86, LayoutModeNT.lm480x272)
			}, SizeTypeNT.stVertical),
			new SizeLayoutResourceNT(new SizeResourceNT[2] {//Размер ресурса расстояния между строками информационной панели отображениемых по вертикали Расстояние в дюймах PROJLON 
				new SizeResourceNT(3, LayoutModeNT.lm320X240),
				new SizeResourceNT(4, LayoutModeNT.lm480x272)
			}, SizeTypeNT.stHorizontal),
			new SizeLayoutResourceNT(new SizeResourceNT[2] {//Размер ресурса расстояния между строками информационной панели отображениемых по вертикали Расстояние в дюймах PROJLAT 
				new SizeResourceNT(1, LayoutModeNT.lm320X240),
				new SizeResourceNT(5, LayoutModeNT.lm480x272)
			}, SizeTypeNT.stVertical),
			new SizeLayoutResourceNT(new SizeResourceNT[4] {//Размер ресурса длины полей Область ввода Справочника поиска по адресам 
				new SizeResourceNT(34, LayoutModeNT.lm240X320),
				new SizeResourceNT(35, LayoutModeNT.lm240X240),
				new SizeResourceNT(34, LayoutModeNT.lm320X240),
				new SizeResourceNT(54, LayoutModeNT.lm480x272)
			}, SizeTypeNT.stHorizontal),
			new SizeLayoutResourceNT(new SizeResourceNT[4] {//Размер ресурса длины высоты указателя окна Область ввода Справочника поиска по адресам 
				new SizeResourceNT(34, LayoutModeNT.lm240X320),
				new SizeResourceNT(27, LayoutModeNT.lm240X240),
				new SizeResourceNT(34, LayoutModeNT.lm320X240),
				new SizeResourceNT(32, LayoutModeNT.lm480x272)
			}, SizeTypeNT.stVertical),
			new SizeLayoutResourceNT(1, SizeTypeNT.stHorizontal),//Размер ресурса расстояния между строками окна область нижней строки 
			new SizeLayoutResourceNT(1, SizeTypeNT.stVertical),//Размер ресатра панорамного режима Высоты окна область нижней строки 
			new SizeLayoutResourceNT(3, SizeTypeNT.stHorizontal),
			new SizeLayoutResourceNT(16, SizeTypeNT.stVertical),
			new SizeLayoutResourceNT(5, SizeTypeNT.stHorizontal),
			new SizeLayoutResourceNT(0, SizeTypeNT.stVertical),
			new SizeLayoutResourceNT(new SizeResourceNT[4] {//Размер ресурса шрифта окна 
				new SizeResourceNT(1, LayoutModeNT.lm240X320),
				new SizeResourceNT(0, LayoutModeNT.lm240X240),
				new SizeResourceNT(1, LayoutModeNT.lm320X240),
				new SizeResourceNT(0, LayoutModeNT.lm480x272)
			}, SizeTypeNT.stNoResize),
			new SizeLayoutResourceNT(new SizeResourceNT[4] {//Размер ресурса расстояния между строками окна список цен 
				new SizeResourceNT(22, LayoutModeNT.lm240X320),
				new SizeResourceNT(22, LayoutModeNT.lm240X240),
				new SizeResourceNT(25, LayoutModeNT.lm320X240),
				new SizeResourceNT(23, LayoutModeNT.lm480x272)
			}, SizeTypeNT.stHorizontal),
			new SizeLayoutResourceNT(new SizeResourceNT[2] {//Размер ресатра панорамного режима Высоты окна список цен 
				new SizeResourceNT(47, LayoutModeNT.lm320X240),
				new SizeResourceNT(45, LayoutModeNT.lm480x272)
			}, SizeTypeNT.stVertical),
			new SizeLayoutResourceNT(new SizeResourceNT[3] {//Размер ресурса расстояния между словами в окне списка цен и вопросе о дальнейших действиях 
				new SizeResourceNT(0, LayoutModeNT.lm240X320),
				new SizeResourceNT(0, LayoutModeNT.lm240X240),
				new SizeResourceNT(3, LayoutModeNT.lm320X240)
			}, SizeTypeNT.stHorizontal),
			new SizeLayoutResourceNT(5, SizeTypeNT.stHorizontal),//Размер ресурса расстояния между словами в информационной панели (под узлом имен в Правил NodesList) 
			new SizeLayoutResourceNT(20, SizeTypeNT.stVertical),//Размер ресатра панорамного режима высоты строки полей ввода GPS координат 
			new SizeLayoutResourceNT(3, SizeTypeNT.stHorizontal),//Размер ресурса расстояния между словами в окне Панели GPS 
			new SizeLayoutResourceNT(3, SizeTypeNT.stVertical),//Размер ресатра панорамного режима расстояния от верхнего края ссылочной комбинации до нижнего края области информации
			new SizeLayoutResourceNT(90, SizeTypeNT.stVertical),//Размер ресатра панорамного режима расстояния от нижнего края ссылочной комбинации до верха кнопок "Вниз", "Да" и "Скрыть"
			new SizeLayoutResourceNT(4, SizeTypeNT.stHorizontal),//Размер ресурса расстояния между словами в окне бегунка масштабирования 
			new SizeLayoutResourceNT(0, SizeTypeNT.stVertical),//Смещение кнопок "Вверх", "Нет" и "Показать" вниз от нижнего края Ссылочной комбинации до команды "Редактор CSV"
			new SizeLayoutResourceNT(2, SizeTypeNT.stVertical),//Смещение кнопок "Вверх", "Нет" и "Показать" вниз от нижнего края Ссылочной комбинации до команды "Прокрутить до точки"
			new SizeLayoutResourceNT(0, SizeTypeNT.stVertical),//Смещение кнопок "Вверх", "Нет" и "Показать" вниз от нижнего края Ссылочной комбинации до команды "GPS координаты в буфере"
			new SizeLayoutResourceNT(new SizeResourceNT[3] {
				new SizeResourceNT(35, LayoutModeNT.lm240X320),
				new SizeResourceNT(35, LayoutModeNT.lm240X240),
				new SizeResourceNT(40, LayoutModeNT.lm320X240)
			}, SizeTypeNT.stVertical),
			new SizeLayoutResourceNT(1, SizeTypeNT.stVertical),
			new SizeLayoutResourceNT(2, SizeTypeNT.stVertical),
			new SizeLayoutResourceNT(new SizeResourceNT[3] {//Ширины файла опознавательных знаков GPS-курсора 
				new SizeResourceNT(8, LayoutModeNT.lm320X240),
				new SizeResourceNT(25, LayoutModeNT.lm480x272),
				new SizeResourceNT(2,  LayoutModeNT.lm800X480)
			}, SizeTypeNT.stVertical),
			new SizeLayoutResourceNT(10, SizeTypeNT.stHorizontal),//Размер ресурса расстояния между словами в Состоянии связи с GPS и Связью с GSM
			new SizeLayoutResourceNT(4, SizeTypeNT.stVertical),//Сжатие строки GPS-координат по вертикали
			new SizeLayoutResourceNT(10, SizeTypeNT.stVertical),//Размер ресурса расстояния между словами в информационной панели под треугольником 
			new SizeLayoutResourceNT(0, SizeTypeNT.stVertical),//Смещение вниз области информации о местее курсора между CSV редактора и областью ввода

			new SizeLayoutResourceNT(new SizeResourceNT[5] {//Размер ресурса расстояния между словами в центрированном окончании обрезанного текста информационной панели 
				new SizeResourceNT(86, LayoutModeNT.lm240X320),
				new SizeResourceNT(6, LayoutModeNT.lm240X240),
				new SizeResourceNT(6, LayoutModeNT.lm320X240),
				new SizeResourceNT(6, LayoutModeNT.lm480x272),
				new SizeResourceNT(6, LayoutModeNT.lm800X480)
			}, SizeTypeNT.stHorizontal),
			new SizeLayoutResourceNT(new SizeResourceNT[3] {//Размер ресурса расстояния между словами в центрированном начале левой половины обрезанного текста информационной панели 
				new SizeResourceNT(6, LayoutModeNT.lm320X240),
				new SizeResourceNT(6, LayoutModeNT.lm480x272),
				new SizeResourceNT(6, LayoutModeNT.lm800X480)
			}, SizeTypeNT.stVertical),
			new SizeLayoutResourceNT(new SizeResourceNT[3] {//Размер ресатра панорамного режима размера шрифта обрезанного текста информационной панели, отображаемого в одну строку(String[11] and String[19]) 
				new SizeResourceNT(24, LayoutModeNT.lm320X240),
				new SizeResourceNT(24, LayoutModeNT.lm480x272),
				new SizeResourceNT(24, LayoutModeNT.lm800X480)
				}, SizeTypeNT.stMinimal)
		};

		/// <summary>
		/// Public entry point to switch modes: builds a mode from the screen rectangle's width and
		/// height plus the given base and version. Cached values are recomputed lazily by the
		/// getters afterward, not here.
		/// </summary>
		public static void Refresh(Rectangle ScreenRectangle, BaseScreenResolutionNT BaseScreenResolution, NavigatorSoftwareVersionNT SWVersion)
		{
			// Goes through the LayoutMode setter, which decides whether anything changes and
			// clears the caches before the new mode is stored.
			LayoutMode = new LayoutModeNT(ScreenRectangle.Width, ScreenRectangle.Height, BaseScreenResolution, SWVersion);
		}

		/// <summary>
		/// Mode that all getters pass to Upload. It starts as DEFAULT_LAYOUT_MODE, so getters
		/// called before any Refresh lay out for a 320x240 SPIRIT screen.
		/// </summary>
		private static LayoutModeNT m_LayoutMode = DEFAULT_LAYOUT_MODE;
		/// <summary>
		/// Private, so Refresh is the only way to change the mode.
		/// </summary>
		private static LayoutModeNT LayoutMode
		{
			get
			{
				return m_LayoutMode;
			}
			set
			{
				// Only width, height and software version count as a change. These are also the
				// only parts of the current mode that GetAvailableResource reads, through
				// Proportion, BaseProportion, BaseResolutionX and SoftwareVersion. A repeated call
				// with the same values keeps every cache.
				if (m_LayoutMode.ResolutionX != value.ResolutionX || 
					m_LayoutMode.ResolutionY != value.ResolutionY ||
                    m_LayoutMode.SoftwareVersion != value.SoftwareVersion)
				{
					// Every element of all four tables is marked stale before the new mode is
					// stored, so no getter can reuse a value computed for the previous screen.
					for (int i = 0; i < m_LayoutPositions.Length; i++)
					{
						m_LayoutPositions[i].Refresh();
					}
					for (int i = 0; i < m_LayoutRectangles.Length; i++)
					{
						m_LayoutRectangles[i].Refresh();
					}
					for (int i = 0; i < m_LayoutSizes.Length; i++)
					{
						m_LayoutSizes[i].Refresh();
					}
					for (int i = 0; i < m_LayoutTextPositions.Length; i++)
					{
						m_LayoutTextPositions[i].Refresh();
					}
					// Assigned after the invalidation loops. Between the two steps the caches are
					// empty but still tied to the old mode, and the next getter call uploads
					// against whatever mode is stored then.
					m_LayoutMode = value;
				}
			}
		}

		/// <summary>
		/// Lazy lookup: uploads the element for the current mode if its cache is stale, then
		/// returns the cached point. An enum value outside the table throws
		/// IndexOutOfRangeException; an element with no entries returns Point.Empty.
		/// </summary>
		static public Point GetPosition(LayoutPositionsNT lpElement)
		{
			// After a successful upload, later calls skip this branch until the next mode change
			// clears the flag.
			if (!m_LayoutPositions[(int)lpElement].IsCorrect)
			{
				// Uses the stored field, not the property, and this is the only place the element
				// is recomputed.
				m_LayoutPositions[(int)lpElement].Upload(m_LayoutMode);
			}
			// Returned even when Upload stored nothing, which gives Point.Empty for an element
			// with no entries.
			return m_LayoutPositions[(int)lpElement].Position;
		}

		/// <summary>
		/// Same lazy pattern for text placements. An element with no entries returns
		/// TextPositionNT.StandardCenter.
		/// </summary>
		static public TextPositionNT GetTextPosition(LayoutTextPositionsNT ltpElement)
		{
			if (!m_LayoutTextPositions[(int)ltpElement].IsCorrect)
			{
				m_LayoutTextPositions[(int)ltpElement].Upload(m_LayoutMode);
			}
			return m_LayoutTextPositions[(int)ltpElement].TextPosition;
		}

		/// <summary>
		/// Same lazy pattern for rectangles. An element with no entries returns Rectangle.Empty.
		/// </summary>
		static public Rectangle GetRectangle(LayoutRectanglesNT lrElement)
		{
			if (!m_LayoutRectangles[(int)lrElement].IsCorrect)
			{
				m_LayoutRectangles[(int)lrElement].Upload(m_LayoutMode);
			}
			return m_LayoutRectangles[(int)lrElement].Rectangle;
		}

		/// <summary>
		/// Same lazy pattern for sizes. The scaling rule comes from the element's SizeTypeNT, and
		/// an element with no entries returns 0.
		/// </summary>
		static public int GetSize(LayoutSizesNT lsElement)
		{
			if (!m_LayoutSizes[(int)lsElement].IsCorrect)
			{
				m_LayoutSizes[(int)lsElement].Upload(m_LayoutMode);
			}
			return m_LayoutSizes[(int)lsElement].Size;
		}
	}
}
