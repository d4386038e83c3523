using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Resources;

using ZenriTix.OBTATIX.FenteNor.Localization;
using ZenriTix.OBTATIX.FenteNor.WindowsCE;

namespace ZenriTix.OBTATIX.FenteNor.Sound
{
    /// <summary>
    /// One voice language: a file Voice.&lt;culture&gt;.resources in the voices folder. It is a
    /// binary .NET resources file whose entries are named after the SpeakMessageNT values and hold
    /// the WAV sound of each prompt (as a byte array or a stream).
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
        private Hashtable m_Sounds = null;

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

        public string CultureID
        {
            get { return m_CultureID; }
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

        /// <summary>
        /// WAV data of a prompt, or null when the file has none for it. The file is read once, on
        /// the first request.
        /// </summary>
        public byte[] GetMessageSound(SpeakMessageNT Message)
        {
            if (m_Sounds == null)
            {
                m_Sounds = new Hashtable();
                using (ResourceSet Set = new ResourceSet(m_FullPath))
                {
                    foreach (DictionaryEntry Entry in Set)
                    {
                        byte[] Data = Entry.Value as byte[];
                        Stream SoundStream = Entry.Value as Stream;
                        if (Data == null && SoundStream != null)
                        {
                            MemoryStream Copy = new MemoryStream();
                            SoundStream.CopyTo(Copy);
                            Data = Copy.ToArray();
                        }
                        if (Data != null)
                        {
                            m_Sounds[(string)Entry.Key] = Data;
                        }
                    }
                }
            }
            return (byte[])m_Sounds[Message.ToString()];
        }

        #endregion
    }
}
