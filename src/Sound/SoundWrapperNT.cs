using System;
using System.Collections;
using System.IO;
using System.Media;
using System.Runtime.InteropServices;
using System.Threading;

using ZenriTix.OBTATIX.FenteNor.MapLibrary;
using ZenriTix.OBTATIX.FenteNor.Navigation;
using ZenriTix.OBTATIX.FenteNor.Settings;

namespace ZenriTix.OBTATIX.FenteNor.Sound
{
    /// <summary>
    /// Voice guidance. It lists the voice languages found in the voices folder, asks the engine
    /// which prompts to say for each GPS fix and plays them, one after the other, on a worker
    /// thread. The volume is a step 0..5 that scales the played samples.
    /// </summary>
    public class SoundWrapperNT
    {
        #region Engine functions

        /// <summary>
        /// Takes the next prompt the engine queued in NT_CalculateSpeakInstructions. Returns a
        /// value greater than 0 and a SpeakMessageNT value in Message while prompts are queued,
        /// 0 when none is left.
        /// </summary>
        [DllImport("NTWrapperMAX.dll", CharSet = CharSet.Unicode)]
        private static extern int NT_GetSpeakMessage(ref int Message);

        #endregion

        #region Constants

        public const int VOLUME_STEPS = 5;

        #endregion

        #region Fields

        private static SoundWrapperNT m_Instance = null;

        private ArrayList m_VoiceFiles = null;
        private bool m_IsStarted = false;
        private int m_Volume = ApplicationSettingsNT.SOUND_VOLUME_DEFAULT;

        private Queue m_Queue = new Queue();
        private Thread m_PlayThread = null;
        private AutoResetEvent m_QueueEvent = new AutoResetEvent(false);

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
        /// Starts voice guidance once the start-up warning is accepted and greets the user.
        /// </summary>
        public void StartUsing()
        {
            m_IsStarted = true;
            Speak(SpeakMessageNT.SPEAK_MSG_WELCOME);
        }

        /// <summary>
        /// Lets the engine work out what to say for this fix and plays every prompt it queued.
        /// Nothing happens before StartUsing, with voice disabled or with no voice language.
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

            int Message = 0;
            while (NT_GetSpeakMessage(ref Message) > 0)
            {
                Speak((SpeakMessageNT)Message);
            }
        }

        /// <summary>
        /// Queues the sound of one prompt in the chosen voice language, if it has one.
        /// </summary>
        private void Speak(SpeakMessageNT Message)
        {
            VoiceFileInfoNT Voice = ApplicationSettingsNT.Instance.VoiceLanguage;
            if (Voice == null || m_Volume == 0)
            {
                return;
            }
            byte[] Sound = Voice.GetMessageSound(Message);
            if (Sound == null)
            {
                return;
            }

            lock (m_Queue)
            {
                m_Queue.Enqueue(Sound);
            }
            if (m_PlayThread == null)
            {
                m_PlayThread = new Thread(new ThreadStart(PlayThread));
                m_PlayThread.IsBackground = true;
                m_PlayThread.Start();
            }
            m_QueueEvent.Set();
        }

        /// <summary>
        /// Plays the queued sounds in order, each to its end before the next.
        /// </summary>
        private void PlayThread()
        {
            while (true)
            {
                m_QueueEvent.WaitOne();
                while (true)
                {
                    byte[] Sound = null;
                    lock (m_Queue)
                    {
                        if (m_Queue.Count == 0)
                        {
                            break;
                        }
                        Sound = (byte[])m_Queue.Dequeue();
                    }
                    using (SoundPlayer Player = new SoundPlayer(new MemoryStream(ApplyVolume(Sound))))
                    {
                        Player.PlaySync();
                    }
                }
            }
        }

        /// <summary>
        /// Returns a copy of a WAV file with its 16-bit PCM samples scaled by the volume step.
        /// Other sample formats are played as they are.
        /// </summary>
        private byte[] ApplyVolume(byte[] Wave)
        {
            byte[] Result = (byte[])Wave.Clone();
            int Steps = m_Volume;
            if (Steps == VOLUME_STEPS)
            {
                return Result;
            }

            int BitsPerSample = 0;
            int Position = 12;
            while (Position + 8 <= Result.Length)
            {
                string ChunkId = System.Text.Encoding.ASCII.GetString(Result, Position, 4);
                int ChunkSize = BitConverter.ToInt32(Result, Position + 4);
                if (ChunkId == "fmt ")
                {
                    BitsPerSample = BitConverter.ToInt16(Result, Position + 22);
                }
                else if (ChunkId == "data" && BitsPerSample == 16)
                {
                    int End = Math.Min(Result.Length, Position + 8 + ChunkSize);
                    for (int i = Position + 8; i + 1 < End; i += 2)
                    {
                        short Sample = (short)(BitConverter.ToInt16(Result, i) * Steps / VOLUME_STEPS);
                        Result[i] = (byte)(Sample & 0xFF);
                        Result[i + 1] = (byte)((Sample >> 8) & 0xFF);
                    }
                    break;
                }
                Position += 8 + ChunkSize + (ChunkSize & 1);
            }
            return Result;
        }

        #endregion
    }
}
