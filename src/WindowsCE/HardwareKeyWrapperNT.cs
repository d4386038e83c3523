using System;
using System.Collections;
using System.Windows.Forms;

namespace ZenriTix.OBTATIX.FenteNor.WindowsCE
{
    /// <summary>
    /// Raised in assign mode with the key (or key combination) the user pressed.
    /// </summary>
    public delegate void OnHardwareKeyHandlerNT(object Sender, KeyScanCodeNT Key);

    /// <summary>
    /// Turns key presses into map actions through a table of KeyInfoNT entries. MainFormNT passes
    /// every KeyDown and KeyUp here and dispatches CheckPressedKey's action. In assign mode (the key
    /// assignment dialog) a press is reported through KeyFoundEvent instead of being dispatched.
    /// The device's application keys (scan codes 0xC1 to 0xC6) are taken from the message loop
    /// while normal mode is initialised and re-raised through HardwareKeyPress, whichever control
    /// has the focus.
    /// </summary>
    public class HardwareKeyWrapperNT : IMessageFilter
    {
        #region Types

        /// <summary>
        /// Actions a key can be bound to. The values run from 0; the key assignment dialog keeps
        /// one slot per value up to 14. NoKeyPress is the "nothing to dispatch" result and the same
        /// value as ACTION_NONE.
        /// </summary>
        public enum KeyAction
        {
            ACTION_NONE = 0,
            NoKeyPress = ACTION_NONE,
            ACTION_ZOOM_IN = 1,
            ACTION_ZOOM_OUT = 2,
            ACTION_UP = 3,
            ACTION_DOWN = 4,
            ACTION_LEFT = 5,
            ACTION_RIGHT = 6,
            ACTION_MAIN_MENU = 7,
            ACTION_VOLUME_UP = 8,
            ACTION_VOLUME_DOWN = 9
        }

        #endregion

        #region Constants

        private const int WM_KEYDOWN = 0x0100;
        private const int WM_KEYUP = 0x0101;

        /// <summary>
        /// Most keys pressed together that a binding can hold.
        /// </summary>
        private const int MAXIMAL_PRESSED_KEYS = 4;

        #endregion

        #region Fields

        private static HardwareKeyWrapperNT m_Instance = null;

        private ArrayList m_Keys = new ArrayList();
        private byte[] m_PressedKeys = new byte[MAXIMAL_PRESSED_KEYS];
        private int m_PressedKeysNum = 0;
        private bool m_AssignMode = false;
        private bool m_NormalModeInitialised = false;

        #endregion

        #region Events

        /// <summary>
        /// An application key pressed while another control has the focus.
        /// </summary>
        public event KeyEventHandler HardwareKeyPress;

        public event OnHardwareKeyHandlerNT KeyFoundEvent;

        #endregion

        #region Constructor

        private HardwareKeyWrapperNT()
        {
            AssignDefaultKeys();
        }

        public static HardwareKeyWrapperNT Instance
        {
            get
            {
                if (m_Instance == null)
                {
                    m_Instance = new HardwareKeyWrapperNT();
                }
                return m_Instance;
            }
        }

        #endregion

        #region Key table

        /// <summary>
        /// Arrows pan, App1 (and F1, the first soft key, on a keyboard) opens the main menu, App2 and App3
        /// (and + and - on a keyboard) zoom,
        /// and the volume keys change the volume.
        /// </summary>
        private void AssignDefaultKeys()
        {
            m_Keys.Clear();
            m_Keys.Add(new KeyInfoNT((byte)Keys.Up, KeyAction.ACTION_UP, true));
            m_Keys.Add(new KeyInfoNT((byte)Keys.Down, KeyAction.ACTION_DOWN, true));
            m_Keys.Add(new KeyInfoNT((byte)Keys.Left, KeyAction.ACTION_LEFT, true));
            m_Keys.Add(new KeyInfoNT((byte)Keys.Right, KeyAction.ACTION_RIGHT, true));
            m_Keys.Add(new KeyInfoNT(0xC1, KeyAction.ACTION_MAIN_MENU, true));
            m_Keys.Add(new KeyInfoNT((byte)Keys.F1, KeyAction.ACTION_MAIN_MENU, true));
            m_Keys.Add(new KeyInfoNT(0xC2, KeyAction.ACTION_ZOOM_IN, true));
            m_Keys.Add(new KeyInfoNT(0xC3, KeyAction.ACTION_ZOOM_OUT, true));
            m_Keys.Add(new KeyInfoNT((byte)Keys.Add, KeyAction.ACTION_ZOOM_IN, true));
            m_Keys.Add(new KeyInfoNT((byte)Keys.Subtract, KeyAction.ACTION_ZOOM_OUT, true));
            m_Keys.Add(new KeyInfoNT((byte)Keys.VolumeUp, KeyAction.ACTION_VOLUME_UP, true));
            m_Keys.Add(new KeyInfoNT((byte)Keys.VolumeDown, KeyAction.ACTION_VOLUME_DOWN, true));
        }

        /// <summary>
        /// Binds a key to an action. The action's earlier key and any other binding of the same
        /// key are dropped, so a key never triggers two actions.
        /// </summary>
        public void AddKey(KeyScanCodeNT KeyScanCode, KeyAction Action)
        {
            for (int i = m_Keys.Count - 1; i >= 0; i--)
            {
                KeyInfoNT Info = (KeyInfoNT)m_Keys[i];
                if (Info.Action == Action || Info.CompareKeys(KeyScanCode))
                {
                    m_Keys.RemoveAt(i);
                }
            }
            m_Keys.Add(new KeyInfoNT(KeyScanCode.Code1, KeyScanCode.Code2, KeyScanCode.Code3, KeyScanCode.Code4,
                Action, KeyScanCode.IsHandledKey));
        }

        /// <summary>
        /// The binding of an action, or null when no key is bound to it.
        /// </summary>
        public KeyInfoNT GetAssignKey(KeyAction Action)
        {
            for (int i = 0; i < m_Keys.Count; i++)
            {
                if (((KeyInfoNT)m_Keys[i]).Action == Action)
                {
                    return (KeyInfoNT)m_Keys[i];
                }
            }
            return null;
        }

        #endregion

        #region Modes

        /// <summary>
        /// Starts taking the application keys from the message loop. Called once the main form
        /// is loaded.
        /// </summary>
        public void Initialise()
        {
            InitialiseNormalMode();
        }

        /// <summary>
        /// Stops taking the application keys. Called when the program ends.
        /// </summary>
        public void Uninitialise()
        {
            UnInitialiseNormalMode();
            m_AssignMode = false;
        }

        public void InitialiseNormalMode()
        {
            if (!m_NormalModeInitialised)
            {
                Application.AddMessageFilter(this);
                m_NormalModeInitialised = true;
            }
            m_PressedKeysNum = 0;
        }

        public void UnInitialiseNormalMode()
        {
            if (m_NormalModeInitialised)
            {
                Application.RemoveMessageFilter(this);
                m_NormalModeInitialised = false;
            }
            m_PressedKeysNum = 0;
        }

        public bool AssignMode
        {
            get { return m_AssignMode; }
        }

        public void SetAssignMode(bool AssignMode)
        {
            m_AssignMode = AssignMode;
            m_PressedKeysNum = 0;
        }

        #endregion

        #region Key handling

        /// <summary>
        /// Records a pressed key. In assign mode the keys held so far are reported through
        /// KeyFoundEvent and false is returned. Otherwise true is returned when the keys held match
        /// a binding, so CheckPressedKey has an action to give; a binding's handled flag marks the
        /// key as handled.
        /// </summary>
        public bool KeyDown(KeyEventArgs e)
        {
            byte Code = (byte)e.KeyValue;
            bool Known = false;
            for (int i = 0; i < m_PressedKeysNum; i++)
            {
                if (m_PressedKeys[i] == Code)
                {
                    Known = true;
                }
            }
            if (!Known && m_PressedKeysNum < MAXIMAL_PRESSED_KEYS)
            {
                m_PressedKeys[m_PressedKeysNum++] = Code;
            }

            KeyScanCodeNT Pressed = PressedKeys();

            if (m_AssignMode)
            {
                if (KeyFoundEvent != null)
                {
                    KeyFoundEvent(this, Pressed);
                }
                e.Handled = true;
                return false;
            }

            KeyInfoNT Info = FindKey(Pressed);
            if (Info == null)
            {
                return false;
            }
            e.Handled = Info.IsHandledKey;
            return true;
        }

        /// <summary>
        /// Forgets a released key.
        /// </summary>
        public void KeyUp(KeyEventArgs e)
        {
            byte Code = (byte)e.KeyValue;
            for (int i = 0; i < m_PressedKeysNum; i++)
            {
                if (m_PressedKeys[i] == Code)
                {
                    for (int j = i + 1; j < m_PressedKeysNum; j++)
                    {
                        m_PressedKeys[j - 1] = m_PressedKeys[j];
                    }
                    m_PressedKeysNum--;
                    break;
                }
            }
        }

        /// <summary>
        /// The action bound to the keys held now, or NoKeyPress.
        /// </summary>
        public KeyAction CheckPressedKey()
        {
            KeyInfoNT Info = FindKey(PressedKeys());
            if (Info == null)
            {
                return KeyAction.NoKeyPress;
            }
            return Info.Action;
        }

        private KeyScanCodeNT PressedKeys()
        {
            byte[] Codes = new byte[MAXIMAL_PRESSED_KEYS];
            Array.Copy(m_PressedKeys, Codes, m_PressedKeysNum);
            return new KeyScanCodeNT(Codes[0], Codes[1], Codes[2], Codes[3]);
        }

        private KeyInfoNT FindKey(KeyScanCodeNT Key)
        {
            for (int i = 0; i < m_Keys.Count; i++)
            {
                if (((KeyInfoNT)m_Keys[i]).CompareKeys(Key))
                {
                    return (KeyInfoNT)m_Keys[i];
                }
            }
            return null;
        }

        /// <summary>
        /// Takes the application keys out of the message loop: a press is raised through
        /// HardwareKeyPress and a release forgotten here, so no control sees them twice.
        /// </summary>
        public bool PreFilterMessage(ref Message m)
        {
            if (m.Msg != WM_KEYDOWN && m.Msg != WM_KEYUP)
            {
                return false;
            }
            int Code = (int)(long)m.WParam & 0xFF;
            if (Code < 0xC1 || Code > 0xC6)
            {
                return false;
            }

            KeyEventArgs Args = new KeyEventArgs((Keys)Code);
            if (m.Msg == WM_KEYDOWN)
            {
                if (HardwareKeyPress != null)
                {
                    HardwareKeyPress(this, Args);
                }
            }
            else
            {
                KeyUp(Args);
            }
            return true;
        }

        #endregion
    }
}
