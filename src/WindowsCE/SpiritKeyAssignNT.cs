/*
 * Represents a key binding as up to four scan-code bytes plus a KeyAction from
 * HardwareKeyWrapperNT. KeyScanCodeNT holds the bytes and judges from the first byte whether the
 * key is a hardware key, which also forces it to count as handled. KeyInfoNT owns one
 * KeyScanCodeNT and fills in only as many bytes as its constructor receives, leaving the rest 0.
 * It compares its bytes against raw bytes or another KeyScanCodeNT, and builds a readable name
 * from the first two bytes.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace ZenriTix.OBTATIX.FenteNor.WindowsCE
{
    /// <summary>
    /// Class:KeyScanCodeNT
    /// Description:一个按键的扫描码封装(最多4个)
    /// </summary>
    /// 
    public class KeyScanCodeNT
    {
        /// <summary>
        /// A value of 0 marks an unused position; GetKeyName relies on this for Code2.
        /// </summary>
        private byte m_ScanCode1 = 0;
        private byte m_ScanCode2 = 0;
        private byte m_ScanCode3 = 0;
        private byte m_ScanCode4 = 0;
        /// <summary>
        /// Only the stored flag; the IsHandledKey getter reports true for hardware keys regardless,
        /// so setting it false has no effect on those.
        /// </summary>
        private bool m_IsHandledKey = false;

        /// <summary>
        /// Zeroing Code3 and Code4 repeats the field initializers, so this key compares equal to a
        /// four-code key ending in 0, 0.
        /// </summary>
        public KeyScanCodeNT(byte C1, byte C2)
        {
            m_ScanCode1 = C1;
            m_ScanCode2 = C2;

            m_ScanCode3 = 0;
            m_ScanCode4 = 0;
        }

        public KeyScanCodeNT(byte C1, byte C2, byte C3, byte C4)
        {
            m_ScanCode1 = C1;
            m_ScanCode2 = C2;
            m_ScanCode3 = C3;
            m_ScanCode4 = C4;
        }

        public byte Code1
        {
            get { return m_ScanCode1; }
            set { m_ScanCode1 = value; }
        }

        public byte Code2
        {
            get { return m_ScanCode2; }
            set { m_ScanCode2 = value; }
        }

        public byte Code3
        {
            get { return m_ScanCode3; }
            set { m_ScanCode3 = value; }
        }

        public byte Code4
        {
            get { return m_ScanCode4; }
            set { m_ScanCode4 = value; }
        }



        public bool IsHandledKey
        {
            get
            {
                // A hardware key reports handled whatever m_IsHandledKey holds; for example, Code1
                // 0xC2 with the flag false still returns true.
                if (IsHardwareKey)
                {
                    return true;
                }
                return m_IsHandledKey;
            }
            set { m_IsHandledKey = value; }
        }

        public bool IsHardwareKey
        {
            get
            {
                // Only the first byte decides, and the range is inclusive: 0xC0 through 0xC6
                // qualify and 0xC7 does not.
                if (m_ScanCode1 >= 0xC0 && m_ScanCode1 <= 0xC6)
                {
                    return true;
                }
                return false;
            }
        }

    };

    /// <summary>
    /// Class:KeyInfoNT
    /// Description:一个按键的信息封装
    /// </summary>
    public class KeyInfoNT
    {
        #region Property
        public KeyScanCodeNT KeyScanCode
        {
            get { return m_KeyScanCode; }
            set { m_KeyScanCode = value; }
        }
        #endregion

        /// <summary>
        /// Each KeyInfoNT starts from an all-zero scan code that its constructor then partly
        /// overwrites, so positions a constructor does not take remain 0.
        /// </summary>
        private KeyScanCodeNT m_KeyScanCode = new KeyScanCodeNT(0, 0, 0, 0);
        private HardwareKeyWrapperNT.KeyAction m_Action = HardwareKeyWrapperNT.KeyAction.ACTION_NONE;

        public KeyInfoNT(byte Code1, HardwareKeyWrapperNT.KeyAction Act, bool IsHandledKey)
        {
            m_KeyScanCode.Code1 = Code1;
            m_Action = Act;
            m_KeyScanCode.IsHandledKey = IsHandledKey;
        }

        public KeyInfoNT(byte Code1, byte Code2, HardwareKeyWrapperNT.KeyAction Act, bool IsHandledKey)
        {
            m_KeyScanCode.Code1 = Code1;
            m_KeyScanCode.Code2 = Code2;
            m_Action = Act;
            m_KeyScanCode.IsHandledKey = IsHandledKey;
        }

        public KeyInfoNT(byte Code1, byte Code2, byte Code3, HardwareKeyWrapperNT.KeyAction Act, bool IsHandledKey)
        {
            m_KeyScanCode.Code1 = Code1;
            m_KeyScanCode.Code2 = Code2;
            m_KeyScanCode.Code3 = Code3;
            m_Action = Act;
            m_KeyScanCode.IsHandledKey = IsHandledKey;
        }

        public KeyInfoNT(byte Code1, byte Code2, byte Code3, byte Code4, HardwareKeyWrapperNT.KeyAction Act, bool IsHandledKey)
        {
            m_KeyScanCode.Code1 = Code1;
            m_KeyScanCode.Code2 = Code2;
            m_KeyScanCode.Code3 = Code3;
            m_KeyScanCode.Code4 = Code4;
            m_Action = Act;
            m_KeyScanCode.IsHandledKey = IsHandledKey;
        }

        /// <summary>
        /// Matches on Code1 alone and ignores the other three bytes; a binding with Code1 0x41 and
        /// Code2 0x11 still returns true for CompareKeysCode(0x41).
        /// </summary>
        public bool CompareKeysCode(byte Code1)
        {
            if (m_KeyScanCode.Code1 == Code1)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Like the one- and three-byte overloads, this compares only the leading bytes given; use
        /// CompareKeys or the four-byte overload for an exact match.
        /// </summary>
        public bool CompareKeysCode(byte Code1, byte Code2)
        {
            if (m_KeyScanCode.Code1 == Code1 && m_KeyScanCode.Code2 == Code2)
            {
                return true;
            }

            return false;
        }

        public bool CompareKeysCode(byte Code1, byte Code2, byte Code3)
        {
            if (m_KeyScanCode.Code1 == Code1 &&
                m_KeyScanCode.Code2 == Code2 &&
                m_KeyScanCode.Code3 == Code3)
            {
                return true;
            }

            return false;
        }

        public bool CompareKeysCode(byte Code1, byte Code2, byte Code3, byte Code4)
        {
            if (m_KeyScanCode.Code1 == Code1 &&
                m_KeyScanCode.Code2 == Code2 &&
                m_KeyScanCode.Code3 == Code3 &&
                m_KeyScanCode.Code4 == Code4)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Exact match on all four bytes; the handled flag and action are not compared, and a null
        /// Key throws NullReferenceException at the first access.
        /// </summary>
        public bool CompareKeys(KeyScanCodeNT Key)
        {
            if (m_KeyScanCode.Code1 == Key.Code1 &&
                m_KeyScanCode.Code2 == Key.Code2 &&
                m_KeyScanCode.Code3 == Key.Code3 &&
                m_KeyScanCode.Code4 == Key.Code4)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Builds the name from Code1 and, when it is nonzero, Code2; Code3 and Code4 never appear
        /// in it.
        /// </summary>
        public string GetKeyName()
        {
            string strKeyName = "";


            try
            {
                // special case
                Keys tempKeyCode = (Keys)m_KeyScanCode.Code1;
                // Codes 0xC1 to 0xC6 are shown as App1 to App6 by subtracting 0xC0, so 0xC3 gives
                // "App3"; 0xC0 falls through to the Keys enum name.
                if ((byte)tempKeyCode >= 0xC1 && (byte)tempKeyCode <= 0xC6)
                {
                    strKeyName = strKeyName + "App" + ((byte)((byte)tempKeyCode - 0xC0)).ToString();
                }
                else
                {
                    strKeyName = strKeyName + tempKeyCode.ToString();
                }
                if (m_KeyScanCode.Code2 != 0)
                {
                    tempKeyCode = (Keys)m_KeyScanCode.Code2;
                    // The second key follows a plus sign; for example, Code1 0x41 with Code2 0x11
                    // yields "A+ControlKey".
                    strKeyName = strKeyName + "+" + tempKeyCode.ToString();
                }

            }
            catch
            {
                // Any exception while building the name is caught and replaced by the localized
                // KEY_WRAPPER_UNKNOWN_KEY text.
                strKeyName = ZenriTix.OBTATIX.FenteNor.Localization.LocalizerNT.Localize("KEY_WRAPPER_UNKNOWN_KEY");
            }

            return strKeyName;
        }

        #region public property
        public bool IsHardwareKey
        {
            get { return m_KeyScanCode.IsHardwareKey; }
        }
        public bool IsHandledKey
        {
            get { return m_KeyScanCode.IsHandledKey; }
        }
        /// <summary>
        /// Fixed at construction, since there is no setter.
        /// </summary>
        public HardwareKeyWrapperNT.KeyAction Action
        {
            get { return m_Action; }
        }
        #endregion

    }
}
