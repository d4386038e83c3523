/*
 * Picks one of several resource images of the same bitmap according to a screen mode, loads it,
 * and keeps these helpers nested inside amBitmap. amResourceMode describes a mode by resolution,
 * palette, base screen resolution and software version, and precomputes a landscape base size and
 * aspect proportions for comparison; amResource pairs a resource ID with such a mode.
 * amResourceBitmap holds the candidates, ranks them against the current mode with
 * GetAvailableResource, and Upload loads the winner through ImageWrapperNT, dropping candidates
 * that load empty and ranking again. Bitmap is null until Upload runs and again after Refresh or
 * Dispose.
 */
using System;
using ZenriTix.OBTATIX.FenteNor.WindowsCE;
using System.Resources;
using LocalOpenNETCF.Drawing;
using System.Drawing;

namespace ZenriTix.OBTATIX.FenteNor.BaseTypes
{
    public partial class amBitmap : IDisposable
    {
        /// <summary>
        /// Immutable description of a display mode; every field is set only in the constructor, so
        /// the static presets below can be shared by all candidates.
        /// </summary>
        class amResourceMode
        {
            /// <summary>
            /// Shared presets. The 240x240 and 240x320 modes also report BSR_320x240 as their base
            /// screen resolution, and the Speego presets differ from their plain twins only in
            /// software version.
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
            /// Uses SPIRIT as the software version, which is also the version GetAvailableResource
            /// ranks second after an exact match.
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
                // Base resolution always puts the longer side in X, so portrait and landscape
                // modes of the same size compare equal: 240x320 gives base 320x240, while 240x240
                // takes the else branch with no visible change.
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
                // Proportion is width over height, for example 240/320 = 0.75 for a portrait mode
                // and 480/272 ≈ 1.765 for a wide one.
                m_Proportion = (double)m_ResolutionX / (double)iResolutionY;
                // BaseProportion is the proportion of the landscape orientation and is never below
                // 1: 320x240 keeps 1.333, while 240x320 gets 320/240 = 1.333 instead of 0.75.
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
        /// <summary>
        /// One candidate image: a resource ID and the mode it was drawn for.
        /// </summary>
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
        /// <summary>
        /// Owns the loaded BitmapNT and disposes it on reload, Refresh and Dispose; the candidate
        /// list can shrink during Upload as failed candidates are removed.
        /// </summary>
        class amResourceBitmap : IDisposable
        {
            private amResource[] m_Resources = null;
            private BitmapNT m_Bitmap = null;
            /// <summary>
            /// Stores the given array reference; Upload never writes into it but replaces
            /// m_Resources with a new, shorter array when it drops a candidate.
            /// </summary>
            public amResourceBitmap(params amResource[] Resources)
            {
                m_Resources = Resources;
            }
            /// <summary>
            /// Single-candidate form; with one candidate Upload loads once and keeps whatever comes
            /// back, even an empty image.
            /// </summary>
            public amResourceBitmap(int DefaultResourceID)
            {
                m_Resources = new amResource[1];
                m_Resources[0] = new amResource(DefaultResourceID, DEFAULT_RESOURCE_MODE);
            }
            public BitmapNT Bitmap { get { return m_Bitmap; } }
            /// <summary>
            /// Checks only the candidates still held, so an ID that Upload dropped after an empty
            /// load is no longer listed.
            /// </summary>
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
                // Returns false for an empty list and otherwise uses the same ranking as Upload on
                // the current, possibly shrunk, list.
                return m_Resources.Length > 0 && m_Resources[GetAvailableResource(m_Resources, CurrentMode)].ResourceID == ResourceID;
            }
            public void Upload(amResourceMode CurrentMode)
            {
                // Each failed attempt removes one candidate, so the loop normally ends by success
                // or by reaching the single-candidate return well before the cap of 100 passes.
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
                    // The previous image is released before being replaced, so no BitmapNT is left
                    // undisposed when reloading.
                    if (m_Bitmap != null)
                    {
                        m_Bitmap.Dispose();
                    }
                    // Stretch factors come from arrays indexed by the chosen candidate's
                    // BaseScreenResolution value cast to int, so the image is scaled from the
                    // resolution it was drawn for.
                    m_Bitmap = ImageWrapperNT.Instance.LoadFromResource(m_Resources[iResourceID].ResourceID,
                        ScreenResizingNT.StretchArrayX[(int)m_Resources[iResourceID].ResourceMode.BaseScreenResolution],
                        ScreenResizingNT.StretchArrayY[(int)m_Resources[iResourceID].ResourceMode.BaseScreenResolution]);
                    // With only one candidate left there is nothing to fall back to, so the result
                    // is kept as is, including null or a zero-sized image.
                    if (m_Resources.Length == 1)
                    {
                        return;
                    }
                    // A load counts as successful when the bitmap exists and at least one
                    // dimension is non-zero.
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
                        // Rebuilds the list without the failed index while keeping order; for
                        // example candidates [A, B, C] with B failing become [A, C], and the next
                        // pass ranks again.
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
            /// <summary>
            /// Runs a tournament: iResult starts at the first candidate and each later candidate is
            /// compared with the current best by criteria in fixed order, where the first strict
            /// difference decides and a complete tie keeps the earlier one. An empty array returns
            /// 0, so callers check the length first.
            /// </summary>
            private int GetAvailableResource(amResource[] ResourcesArray, amResourceMode CurrentMode)
            {
                int iResult = 0;
                NavigatorSoftwareVersionNT nsvVersion = CurrentMode.SoftwareVersion;
                for (int i = 1; i < ResourcesArray.Length; i++)
                {
                    // Check screen base resolution
                    if (ResourcesArray[i].ResourceMode.BaseScreenResolution != ResourcesArray[iResult].ResourceMode.BaseScreenResolution)
                    {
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
                    // An equal score falls through to the end of the pass, so the earlier
                    // candidate stays the best.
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
            /// <summary>
            /// Releases only the loaded image; the candidate list is kept, so Upload can still load
            /// again afterwards.
            /// </summary>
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
}
