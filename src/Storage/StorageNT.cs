using System;
using System.IO;
using System.Text;

using ZenriTix.OBTATIX.FenteNor.Collections;
using ZenriTix.OBTATIX.FenteNor.MapLibrary;
using ZenriTix.OBTATIX.FenteNor.Navigation;
using ZenriTix.OBTATIX.FenteNor.Panels;
using ZenriTix.OBTATIX.FenteNor.Settings;

namespace ZenriTix.OBTATIX.FenteNor.Storage
{
    /// <summary>
    /// Keeps the settings and the user's data in one XML file written through the engine's XML
    /// store. The file holds one UserData element whose children are the elements the objects
    /// write themselves: ApplicationSettings, Navigation (routing, target points, blocked roads),
    /// MarkList, MapInfo, RecentlyUsedCategoryList and RecentlyUsedAddressList. The data objects
    /// belong to the application core, which hands them in with Initialize; an object not handed
    /// in is neither saved nor loaded.
    /// </summary>
    public class StorageNT
    {
        #region Constants

        /// <summary>
        /// Name of the single top-level element of the user-data file.
        /// </summary>
        public const string USER_DATA_NODE_NAME = "UserData";

        /// <summary>
        /// File name of the user data in the application directory.
        /// </summary>
        public const string USER_DATA_FILE_NAME = "UserData.xml";

        #endregion

        #region Fields

        private static StorageNT m_Instance = null;

        private NavigationNT m_Navigation = null;
        private MarkListNT m_MarkList = null;
        private MapInfoNT m_MapInfo = null;
        private RecentlyUsedCategoryListNT m_RecentlyUsedCategoryList = null;
        private RecentlyUsedAddressListNT m_RecentlyUsedAddressList = null;

        #endregion

        #region Constructor

        private StorageNT()
        {
        }

        public static StorageNT Instance
        {
            get
            {
                if (m_Instance == null)
                {
                    m_Instance = new StorageNT();
                }
                return m_Instance;
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Full path of the user-data file: UserData.xml in the application directory.
        /// </summary>
        public string FileName
        {
            get
            {
                return System.IO.Path.Combine(ConstantsNT.APPLICATION_DIRECTORY, USER_DATA_FILE_NAME);
            }
        }

        /// <summary>
        /// The recently used addresses kept in the file, or null until handed in.
        /// </summary>
        public RecentlyUsedAddressListNT RecentlyUsedAddressList
        {
            get { return m_RecentlyUsedAddressList; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Hands in the core's data objects that are kept in the file. Any of them may be null.
        /// </summary>
        public void Initialize(NavigationNT Navigation, MarkListNT MarkList, MapInfoNT MapInfo,
            RecentlyUsedCategoryListNT RecentlyUsedCategoryList, RecentlyUsedAddressListNT RecentlyUsedAddressList)
        {
            m_Navigation = Navigation;
            m_MarkList = MarkList;
            m_MapInfo = MapInfo;
            m_RecentlyUsedCategoryList = RecentlyUsedCategoryList;
            m_RecentlyUsedAddressList = RecentlyUsedAddressList;
        }

        /// <summary>
        /// Writes the settings and every handed-in object into the file, then copies the settings
        /// the engine keeps for itself into its backup block.
        /// </summary>
        public void SaveUserData()
        {
            NTWrapper.NT_NewXML();
            NTWrapper.NT_XMLStartWrite();

            NTWrapper.NT_XMLWriteTag(USER_DATA_NODE_NAME, 0);

            ApplicationSettingsNT.Instance.SaveIntoXml();
            if (m_Navigation != null)
            {
                m_Navigation.SaveIntoXml();
            }
            if (m_MarkList != null)
            {
                m_MarkList.SaveIntoXml();
            }
            if (m_MapInfo != null)
            {
                m_MapInfo.SaveIntoXml();
            }
            if (m_RecentlyUsedCategoryList != null)
            {
                m_RecentlyUsedCategoryList.SaveIntoXml();
            }
            if (m_RecentlyUsedAddressList != null)
            {
                m_RecentlyUsedAddressList.SaveIntoXml();
            }

            NTWrapper.NT_XMLStopWriteTag();

            NTWrapper.NT_SaveXML(FileName);

            new ApplicationSettingsSyncNT().CopyBackUpDataToWrapper();
        }

        /// <summary>
        /// Reads the file written by SaveUserData into the settings and the handed-in objects.
        /// Returns false, leaving everything as it was, when there is no file yet.
        /// </summary>
        public bool LoadUserData()
        {
            if (!File.Exists(FileName))
            {
                return false;
            }

            NTWrapper.NT_NewXML();
            NTWrapper.NT_LoadXML(FileName);
            NTWrapper.NT_XMLStartRead();

            int Result = 1;
            int IsSimple = 1;
            StringBuilder TagName = new StringBuilder(260);
            StringBuilder TagValue = new StringBuilder(260);

            while (Result > 0)
            {
                Result = NTWrapper.NT_XMLReadTag(TagName, TagName.Capacity, TagValue, TagValue.Capacity, ref IsSimple);
                if (Result == 0)
                {
                    break;
                }
                if (TagName.ToString() == USER_DATA_NODE_NAME && IsSimple == 0)
                {
                    NTWrapper.NT_XMLEnterCurrentComlexTag();
                    LoadUserDataElements();
                    NTWrapper.NT_XMLExitCurrentComlexTag();
                }
            }

            new ApplicationSettingsSyncNT().CopyBackUpDataToWrapper();
            return true;
        }

        /// <summary>
        /// Reads the children of UserData, entering each known element and letting its owner read
        /// it.
        /// </summary>
        private void LoadUserDataElements()
        {
            int Result = 1;
            int IsSimple = 1;
            StringBuilder TagName = new StringBuilder(260);
            StringBuilder TagValue = new StringBuilder(260);

            while (Result > 0)
            {
                Result = NTWrapper.NT_XMLReadTag(TagName, TagName.Capacity, TagValue, TagValue.Capacity, ref IsSimple);
                if (Result == 0)
                {
                    break;
                }
                if (IsSimple > 0)
                {
                    continue;
                }

                string Name = TagName.ToString();
                NTWrapper.NT_XMLEnterCurrentComlexTag();

                if (Name == ApplicationSettingsNT.APPLICATION_SETTINGS_NODE_NAME)
                {
                    ApplicationSettingsNT.Instance.LoadFromXml();
                }
                else if (Name == NavigationNT.NAVIGATION_NODE_NAME && m_Navigation != null)
                {
                    m_Navigation.LoadFromXml();
                }
                else if (Name == MarkListNT.MARK_LIST_NODE_NAME && m_MarkList != null)
                {
                    m_MarkList.LoadFromXml();
                }
                else if (Name == MapInfoNT.MAP_INFO_NODE_NAME && m_MapInfo != null)
                {
                    m_MapInfo.LoadFromXml();
                }
                else if (Name == RecentlyUsedCategoryListNT.RECENTLY_USED_CATEGORY_LIST_NODE_NAME && m_RecentlyUsedCategoryList != null)
                {
                    m_RecentlyUsedCategoryList.LoadFromXml();
                }
                else if (Name == RecentlyUsedAddressListNT.RECENTLY_USED_ADDRESS_LIST_NODE_NAME && m_RecentlyUsedAddressList != null)
                {
                    m_RecentlyUsedAddressList.LoadFromXml();
                }

                NTWrapper.NT_XMLExitCurrentComlexTag();
            }
        }

        #endregion
    }
}
