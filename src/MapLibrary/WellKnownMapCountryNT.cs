using ZenriTix.OBTATIX.FenteNor.BaseTypes;
using ZenriTix.OBTATIX.FenteNor.WindowsCE;
using ZenriTix.OBTATIX.FenteNor.Settings;

namespace ZenriTix.OBTATIX.FenteNor.MapLibrary
{
    #region Class WellKnownMapCountryNT

    /// <summary>
    /// Pairs a country name with the resource ID of its flag icon. Both are fixed in the
    /// constructor and have no setters.
    /// </summary>
    public class WellKnownMapCountryNT
    {
        #region Constructor

        public WellKnownMapCountryNT(string Name, ImageResourceNT ImageResourceID)
        {
            m_Name = Name;
            m_IconResource = ImageResourceID;
        }

        #endregion

        #region Properties

        /// <summary>
        /// получить имя страны
        /// </summary>
        public string Name
        {
            get
            {
                return m_Name;
            }
        }

        /// <summary>
        /// получить флаг страны, управляемый амовским битмапом
        /// </summary>
        public amBitmap Icon
        {
            get
            {
                return m_Icon;
            }
        }

        /// <summary>
        /// получить ID unmanaged ресурса флага страны
        /// </summary>
        public ImageResourceNT IconResource
        {
            get
            {
                return m_IconResource;
            }
        }

        #endregion

        #region private Fields

        /// <summary>
        /// имя страны
        /// </summary>
        private string m_Name = string.Empty;

        /// <summary>
        /// флаг страны, управляемый амовским битмапом
        /// </summary>
        private amBitmap m_Icon = null;

        /// <summary>
        /// ID unmanaged ресурса флага страны
        /// </summary>
        private ImageResourceNT m_IconResource = ImageResourceNT.IDR_PNG_FL_ENG;

        #endregion
    }

    #endregion
}
