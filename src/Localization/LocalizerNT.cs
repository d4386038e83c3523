/*
 * Builds, once per process, a sorted list of the languages the application can show, and turns
 * string keys into text in one of them. The static constructor starts the list with a built-in
 * English entry. It then adds cultures found as subfolders that hold the resource file, and
 * cultures found as standalone Strings.*.resources files, dropping later duplicates by culture ID.
 * Localize finds the entry for the requested ID. Culture entries read through a ResourceManager
 * bound to this assembly, while file entries read from a ResourceSet opened on that file and kept
 * open until the language changes. The current language, culture and open set are static fields
 * shared by every call.
 */
using System;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Globalization;
using System.Collections;
using ZenriTix.OBTATIX.FenteNor.Settings;
using ZenriTix.OBTATIX.FenteNor.WindowsCE;

namespace ZenriTix.OBTATIX.FenteNor.Localization
{
    /// <summary>
    /// One entry of the language list. IsCultureAvailable true means its strings come from the
    /// assembly's culture resources; false means they come from the file at CultureFilePath.
    /// Ordering and equality both use CultureID only, which lets ArrayList.Contains drop duplicates
    /// and Sort order the list.
    /// </summary>
    public class LanguageNT: System.IComparable 
    {
        public string CultureFilePath = "";
        public string CultureID = "";
        public string CultureLocalizedName = "";
        public bool IsCultureAvailable = false;
        public ImageResourceNT CultureFlag = ImageResourceNT.IDR_FAKE_BITMAP;

        public LanguageNT(string File, string ID, string Name, ImageResourceNT Flag, bool IsCulture)
        {
            CultureFilePath = File;
            CultureID = ID;
            CultureLocalizedName = Name;
            CultureFlag = Flag;
            IsCultureAvailable = IsCulture;
        }

        public int CompareTo(object LanguageNTObject)
	    {
		    // Any object that is not a LanguageNT compares as 0.
		    if (LanguageNTObject is LanguageNT) 
		    {	
			    return this.CultureID.CompareTo(((LanguageNT)LanguageNTObject).CultureID);
		    }
		    return 0;
	    }

        public override bool Equals(object LanguageNTObject)
        {
            if (LanguageNTObject is LanguageNT)
            {
                // Same CultureID means same language, whatever the path, name or flag; the
                // Contains checks in the list builders rely on this.
                if (this.CultureID.CompareTo(((LanguageNT)LanguageNTObject).CultureID) == 0) return true;
                else return false;
            }
            else return false;
        }
    }
    
    public class LocalizerNT
    {
        /// <summary>
        /// Base name given to the ResourceManager: this class's namespace plus .Strings.
        /// </summary>
        public static readonly string TEXT_RESOURCES_NAME = typeof(LocalizerNT).Namespace + ".Strings";
        private static readonly string LANG_FILE_PREFIX = "Strings.";
        private static readonly string LANG_FILE_SUFFIX = ".resources";
        /// <summary>
        /// An optional tag that may sit just before .resources in a file name; it is stripped from
        /// the culture ID.
        /// </summary>
        private static readonly string LANG_FILE_ADD1_SUFFIX = ".win";

        /// <summary>
        /// Filled once by the static constructor and sorted by CultureID; the index-based lookups
        /// below read it directly.
        /// </summary>
        public static LanguageNT[] AvailableLanguages = null;
        /// <summary>
        /// Language ID of the last Localize call; a change closes the cached file resource set.
        /// </summary>
        public static string m_CurrentLanguage = null;

        private static ResourceSet m_ResXResourceSet = null;
        private static ResourceManager m_ResourceManager = null;
        private static CultureInfo m_CurrentCultureInfo = null;
                
        static LocalizerNT()
        {   
            // Generating available language list
            ArrayList TempArrayList = new ArrayList();
            // English has an empty ID, which sorts before every non-empty ID and, used as a
            // culture name, gives the invariant culture.
            TempArrayList.Add(new LanguageNT("", "", "English", ImageResourceNT.IDR_PNG_FL_ENG, true));
            // Folder cultures are added before file cultures, so when both exist for one ID the
            // folder entry is kept and the file is skipped.
            GetBinaryResources(TempArrayList);
            GetTextResources(TempArrayList);
            TempArrayList.Sort();

            AvailableLanguages = new LanguageNT[TempArrayList.Count];
            for (int i = 0; i < AvailableLanguages.Length; i++)
            {
                AvailableLanguages[i] = (LanguageNT)TempArrayList[i];
            }
            TempArrayList.Clear();
        }

        public static LanguageNT[] GetAvailableLanguages()
        {
            return AvailableLanguages;
        }

        private static void GetBinaryResources(ArrayList m_List)
        {
            try
            {
                DirectoryInfo mainDir = new DirectoryInfo(ConstantsNT.APPLICATION_DIRECTORY);
                if (mainDir == null) return;
                
                DirectoryInfo [] directoryArray = mainDir.GetDirectories();
                for (int cont = 0; cont < directoryArray.Length; cont++)
                {
                    if (File.Exists(ConstantsNT.APPLICATION_DIRECTORY + Path.DirectorySeparatorChar + directoryArray[cont] + Path.DirectorySeparatorChar + ConstantsNT.RESOURCE_FILE_NAME))
                    {
                        try
                        {
                            // Called only to reject folders whose name is not a culture: it throws
                            // for those, and the catch skips the folder.
                            CultureInfo mCulture = CultureInfo.CreateSpecificCulture(directoryArray[cont].Name);  
                            
                            LanguageNT NewLangNT = new LanguageNT("", directoryArray[cont].Name, "", GetCountryFlagByCulture(directoryArray[cont].Name), true);
                            if (!m_List.Contains(NewLangNT)) m_List.Add(NewLangNT);
                        }
                        catch {} //Not a culture
                    }
                }
            }
            catch {}
        }
        
        private static void GetTextResources(ArrayList m_List)
        {
            try
            {
                DirectoryInfo mainDir = new DirectoryInfo(ConstantsNT.LOCALIZATION_PATH);

                if (mainDir == null || !mainDir.Exists) return;

                FileInfo[] fileArray = mainDir.GetFiles("*" + LANG_FILE_PREFIX + "*" + LANG_FILE_SUFFIX);
                
                for (int cont = 0; cont < fileArray.Length; cont++)
                {
                    string FileName = fileArray[cont].Name;
                    string DisplayLanguageName = "";

                    // Extracting culture string from "Alias" resource files
                    int TempIndex = FileName.ToLower().LastIndexOf(LANG_FILE_PREFIX.ToLower());
                    // Worked example: X.Strings.fr-FR.win.resources is cut at the last Strings.
                    // (matched case-insensitively) to Strings.fr-FR.win.resources. Removing the
                    // prefix and .resources gives fr-FR.win, and removing the .win tag gives
                    // fr-FR.
                    if (TempIndex != -1) FileName = FileName.Substring(TempIndex);
                    
                    FileName = FileName.Remove(0, LANG_FILE_PREFIX.Length);
                    FileName = FileName.Remove(FileName.Length - LANG_FILE_SUFFIX.Length, LANG_FILE_SUFFIX.Length);
                    string TempFileName = FileName.ToLower();
                    if (TempFileName.EndsWith(LANG_FILE_ADD1_SUFFIX)) FileName = FileName.Remove(FileName.Length - LANG_FILE_ADD1_SUFFIX.Length, LANG_FILE_ADD1_SUFFIX.Length);

                    // Trying to extract the localized language name
                    ResourceSet tempSet = new ResourceSet(fileArray[cont].FullName);
                    if (tempSet != null)
                    {
                        try
                        {
                            // The language's own display name is read from this key, ignoring
                            // case; a throw leaves it empty, and an empty name becomes Unknown
                            // below.
                            DisplayLanguageName = tempSet.GetString("SETTINGS_LANGUAGE_LANGUAGE", true);
                            tempSet.Close();
                            tempSet.Dispose();
                        }
                        catch
                        {
                            DisplayLanguageName = "";
                        }
                    }
                    
                    if (DisplayLanguageName == String.Empty) DisplayLanguageName = "Unknown";

                    // File entries are marked as not culture resources, so Localize reads them
                    // from this full path.
                    LanguageNT NewLangNT = new LanguageNT(fileArray[cont].FullName, FileName, DisplayLanguageName, GetCountryFlagByCulture(FileName), false);
                    if (!m_List.Contains(NewLangNT)) m_List.Add(NewLangNT);
                }
            }
            catch {}
        }

        /// <summary>
        /// Linear search for an exact CultureID match; returns -1 when absent.
        /// </summary>
        private static int GetLanguageInfoByID(string LanguageID)
        {
            for (int cont = 0; cont < AvailableLanguages.Length; cont++)
            {
                if (LanguageID.CompareTo(AvailableLanguages[cont].CultureID) == 0) return cont;
            }
            return -1;
        }
        
        public static ImageResourceNT GetCountryFlagByCulture(string sCultureName)
        {
            // Any culture not listed here gets the fake bitmap, including the empty English ID,
            // whose flag is set directly instead. Each match is exact and case-sensitive.
            ImageResourceNT ImageResource = ImageResourceNT.IDR_FAKE_BITMAP;
            
            if      (sCultureName.CompareTo("it-IT") == 0) ImageResource = ImageResourceNT.IDR_PNG_FL_ITA; // Italia
            else if (sCultureName.CompareTo("fr-FR") == 0) ImageResource = ImageResourceNT.IDR_PNG_FL_FRN; // Francia
            else if (sCultureName.CompareTo("de-DE") == 0) ImageResource = ImageResourceNT.IDR_PNG_FL_DEU; // Germania
            else if (sCultureName.CompareTo("es-ES") == 0) ImageResource = ImageResourceNT.IDR_PNG_FL_ESP; // Spagna
            else if (sCultureName.CompareTo("nn-NO") == 0) ImageResource = ImageResourceNT.IDR_PNG_FL_NRK; // Norvegia
            else if (sCultureName.CompareTo("sv-SE") == 0) ImageResource = ImageResourceNT.IDR_PNG_FL_SWD; // Svezia
            else if (sCultureName.CompareTo("pt-PT") == 0) ImageResource = ImageResourceNT.IDR_PNG_FL_PRT; // Portogallo
            else if (sCultureName.CompareTo("da-DK") == 0) ImageResource = ImageResourceNT.IDR_PNG_FL_DMK; // Danimarca
            else if (sCultureName.CompareTo("nl-NL") == 0) ImageResource = ImageResourceNT.IDR_PNG_FL_DUT; // Olanda
            else if (sCultureName.CompareTo("el-GR") == 0) ImageResource = ImageResourceNT.IDR_PNG_FL_GRK; // Grecia
            else if (sCultureName.CompareTo("fi-FI") == 0) ImageResource = ImageResourceNT.IDR_PNG_FL_FIN; // Finlandia
            else if (sCultureName.CompareTo("cs-CZ") == 0) ImageResource = ImageResourceNT.IDR_PNG_FL_CHK; // Repubblica Ceca
            else if (sCultureName.CompareTo("tr-TR") == 0) ImageResource = ImageResourceNT.IDR_PNG_FL_TRK; // Turchia
            else if (sCultureName.CompareTo("pl-PL") == 0) ImageResource = ImageResourceNT.IDR_PNG_FL_POL; // Polonia
            else if (sCultureName.CompareTo("sl-SI") == 0) ImageResource = ImageResourceNT.IDR_PNG_FL_SLV; // Slovenia
            else if (sCultureName.CompareTo("ca-ES") == 0) ImageResource = ImageResourceNT.IDR_PNG_FL_CAT; // Cataluña
            else if (sCultureName.CompareTo("sk-SK") == 0) ImageResource = ImageResourceNT.IDR_PNG_FL_SLK; // Slovacchia
            else if (sCultureName.CompareTo("en-GB") == 0) ImageResource = ImageResourceNT.IDR_PNG_FL_ENG; // Inghilterra
            else if (sCultureName.CompareTo("pt-BR") == 0) ImageResource = ImageResourceNT.IDR_PNG_FL_BRZ; // Brasile
            else if (sCultureName.CompareTo("ru-RU") == 0) ImageResource = ImageResourceNT.IDR_PNG_FL_RUS; // Russia

            return ImageResource;
        }

        public static string DEFAULT_CULTURE
        {
            get {return "it-IT";}
        }
 
        public static string Localize(string KeyName)
        {
            // Uses the culture stored in the application settings singleton.
            string LocalizedString = LocalizerNT.Localize(KeyName, ZenriTix.OBTATIX.FenteNor.Settings.ApplicationSettingsNT.Instance.Culture);
            return LocalizedString;   
        }

        public static string Localize(string KeyName, string LanguageID)
        {
            string LocalizedString = null;
            int LanguageIndex = -1;

            // Switching language drops the open file set, so the next file lookup reopens it for
            // the new entry. Culture lookups need no reset here because the CultureInfo is rebuilt
            // below when its name differs.
            if (m_CurrentLanguage != LanguageID)
            {
                m_CurrentLanguage = LanguageID;
                if (m_ResXResourceSet != null)
                {
                    m_ResXResourceSet.Close();
                    m_ResXResourceSet.Dispose();
                    m_ResXResourceSet = null;
                }
            }

            LanguageIndex = GetLanguageInfoByID(m_CurrentLanguage);

            // An ID not in the list takes this branch too: indexing with -1 throws, and the catch
            // looks the key up in the invariant culture.
            if (LanguageIndex == -1 || AvailableLanguages[LanguageIndex].IsCultureAvailable)
            {
                // Standard Culture resources
                try
                {
                    // Created once and shared by all later culture lookups.
                    if (m_ResourceManager == null) m_ResourceManager = new ResourceManager(LocalizerNT.TEXT_RESOURCES_NAME, typeof(LocalizerNT).Assembly);

                    // A new CultureInfo is built only when the cached one's Name differs from the
                    // entry's ID. For English, the empty ID yields the invariant culture, whose
                    // Name is also empty, so it is built once and then reused.
                    if (m_CurrentCultureInfo == null || m_CurrentCultureInfo.Name.CompareTo(AvailableLanguages[LanguageIndex].CultureID) != 0)
                        m_CurrentCultureInfo = new CultureInfo(AvailableLanguages[LanguageIndex].CultureID);
                
                    LocalizedString = m_ResourceManager.GetString(KeyName, m_CurrentCultureInfo);
                }
                catch 
                {
                    try
                    {
                        // Fallback after any failure in the lookup above; if this also throws, the
                        // result stays null.
                        LocalizedString = m_ResourceManager.GetString(KeyName, CultureInfo.InvariantCulture);
                    }
                    catch {}
                }
            }
            else
            {
                // Alias resources
                try
                {
                    // Opened on the first lookup after a language change and reused for later
                    // calls with the same ID.
                    if (m_ResXResourceSet == null) m_ResXResourceSet = new ResourceSet(AvailableLanguages[LanguageIndex].CultureFilePath);
                
                    // Key lookup here ignores case, unlike the ResourceManager path.
                    if (m_ResXResourceSet != null) LocalizedString = m_ResXResourceSet.GetString(KeyName, true);

                }
                catch {}
            }
            
            // A missing key or failed lookup yields a single space rather than null, so the caller
            // gets a non-null string.
            if (LocalizedString == null) LocalizedString = " ";
            
            return LocalizedString;
        }
    }
}
