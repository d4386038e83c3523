using System;
using System.Collections;
using System.IO;

using ZenriTix.OBTATIX.FenteNor.MapLibrary;
using ZenriTix.OBTATIX.FenteNor.Navigation;
using ZenriTix.OBTATIX.FenteNor.Settings;

namespace ZenriTix.OBTATIX.FenteNor.Sound
{
    /// <summary>
    /// Voice guidance. It lists the voice languages found in the voices folder and hands each GPS
    /// fix to the engine, which says the prompts. The volume is a step 0..5.
    /// </summary>
    public class SoundWrapperNT
    {
        #region Constants

        public const int VOLUME_STEPS = 5;

        #endregion

        #region Fields

        private static SoundWrapperNT m_Instance = null;

        private ArrayList m_VoiceFiles = null;
        private bool m_IsStarted = false;
        private int m_Volume = ApplicationSettingsNT.SOUND_VOLUME_DEFAULT;

        #endregion

        #region Constructor

        private SoundWrapperNT()
        {
        }

        public static SoundWrapperNT Instance
        {
            get
            {
                if (m_Instance == null)
                {
                    m_Instance = new SoundWrapperNT();
                }
                return m_Instance;
            }
        }

        #endregion

        #region Voice files

        /// <summary>
        /// Lists the voice files in ConstantsNT.VOICE_ROOT_DIRECTORY again. Objects from an
        /// earlier listing are no longer offered.
        /// </summary>
        public void Initialize()
        {
            m_VoiceFiles = new ArrayList();
            if (!Directory.Exists(ConstantsNT.VOICE_ROOT_DIRECTORY))
            {
                return;
            }
            string[] Files = Directory.GetFiles(ConstantsNT.VOICE_ROOT_DIRECTORY,
                VoiceFileInfoNT.VOICE_FILE_PREFIX + "*" + VoiceFileInfoNT.VOICE_FILE_EXTENSION);
            Array.Sort(Files);
            for (int i = 0; i < Files.Length; i++)
            {
                m_VoiceFiles.Add(new VoiceFileInfoNT(Files[i]));
            }
        }

        private ArrayList VoiceFiles
        {
            get
            {
                if (m_VoiceFiles == null)
                {
                    Initialize();
                }
                return m_VoiceFiles;
            }
        }

        public uint GetVoiceFilesNum()
        {
            return (uint)VoiceFiles.Count;
        }

        public VoiceFileInfoNT GetVoiceFile(int Index)
        {
            return (VoiceFileInfoNT)VoiceFiles[Index];
        }

        /// <summary>
        /// The listed voice file with the given file name, or null.
        /// </summary>
        public VoiceFileInfoNT FindVoiceFile(string FileName)
        {
            for (int i = 0; i < VoiceFiles.Count; i++)
            {
                if (((VoiceFileInfoNT)VoiceFiles[i]).FileName == FileName)
                {
                    return (VoiceFileInfoNT)VoiceFiles[i];
                }
            }
            return null;
        }

        #endregion

        #region Volume

        /// <summary>
        /// Volume step 0 (silent) to 5 (full).
        /// </summary>
        public int Volume
        {
            get { return m_Volume; }
            set { m_Volume = Math.Max(0, Math.Min(VOLUME_STEPS, value)); }
        }

        /// <summary>
        /// Reports the volume the way the device call does: the left channel in the low word and
        /// the right channel in the high word, each 0..0xFFFF. The device handle is not used.
        /// </summary>
        public static void waveOutGetVolume(int hwo, ref uint Volume)
        {
            uint Channel = (uint)(Instance.m_Volume * 0xFFFF / VOLUME_STEPS);
            Volume = Channel | (Channel << 16);
        }

        #endregion

        #region Speaking

        /// <summary>
        /// Starts voice guidance once the start-up warning is accepted.
        /// </summary>
        public void StartUsing()
        {
            m_IsStarted = true;
        }

        /// <summary>
        /// Hands the fix and the voice mode to the engine, which says what is due. Nothing happens
        /// before StartUsing, with voice disabled or with no voice language.
        /// </summary>
        public void RetrieveSpeakInstructions(GPSInformationNT GPSInformation)
        {
            ApplicationSettingsNT Settings = ApplicationSettingsNT.Instance;
            if (!m_IsStarted || Settings.VoiceEnabled == VoiceSettingsNT.Disabled || Settings.VoiceLanguage == null)
            {
                return;
            }

            NTWrapper.NT_CalculateSpeakInstructions((int)GPSInformation.Speed, (int)GPSInformation.Course,
                GPSInformation.Fix ? 1 : 0, Settings.VoiceEnabled);
        }

        #endregion
    }
}
