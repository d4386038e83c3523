using System;
using System.Globalization;

using ZenriTix.OBTATIX.FenteNor.Localization;
using ZenriTix.OBTATIX.FenteNor.WindowsCE;

namespace ZenriTix.OBTATIX.FenteNor.Sound
{
    /// <summary>
    /// One voice language: a file Voice.&lt;culture&gt;.resources in the voices folder.
    /// </summary>
    public class VoiceFileInfoNT
    {
        #region Constants

        public const string VOICE_FILE_PREFIX = "Voice.";
        public const string VOICE_FILE_EXTENSION = ".resources";

        #endregion

        #region Fields

        private string m_FullPath = string.Empty;
        private string m_CultureID = string.Empty;

        #endregion

        #region Constructor

        public VoiceFileInfoNT(string FullPath)
        {
            m_FullPath = FullPath;
            string Name = System.IO.Path.GetFileName(FullPath);
            m_CultureID = Name.Substring(VOICE_FILE_PREFIX.Length, Name.Length - VOICE_FILE_PREFIX.Length - VOICE_FILE_EXTENSION.Length);
        }

        #endregion

        #region Properties

        /// <summary>
        /// File name without folder, as stored in the settings.
        /// </summary>
        public string FileName
        {
            get { return System.IO.Path.GetFileName(m_FullPath); }
        }

        #endregion

        #region Methods

        public ImageResourceNT GetCountryFlag()
        {
            return LocalizerNT.GetCountryFlagByCulture(m_CultureID);
        }

        /// <summary>
        /// The language's own name for a known culture, the culture id otherwise.
        /// </summary>
        public string GetFileDescription()
        {
            try
            {
                return CultureInfo.GetCultureInfo(m_CultureID).NativeName;
            }
            catch (ArgumentException)
            {
                return m_CultureID;
            }
        }

        #endregion
    }
}
