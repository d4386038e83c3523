// Stand-in for LocalOpenNETCF.Win32.Registry and RegistryKey (OpenNETCF's registry classes) over Microsoft.Win32
// (under Mono a file registry in ~/.mono/registry).
using System;

namespace LocalOpenNETCF.Win32
{
    /// <summary>
    /// The registry roots the program opens.
    /// </summary>
    public static class Registry
    {
        private static readonly RegistryKey m_CurrentUser = new RegistryKey(Microsoft.Win32.Registry.CurrentUser);

        public static RegistryKey CurrentUser
        {
            get
            {
                return m_CurrentUser;
            }
        }
    }

    /// <summary>
    /// A registry key.
    /// </summary>
    public class RegistryKey
    {
        private Microsoft.Win32.RegistryKey m_Key;

        internal RegistryKey(Microsoft.Win32.RegistryKey Key)
        {
            m_Key = Key;
        }

        /// <summary>
        /// Null when the key does not exist.
        /// </summary>
        public RegistryKey OpenSubKey(string Name, bool Writable)
        {
            Microsoft.Win32.RegistryKey SubKey = m_Key.OpenSubKey(Name, Writable);
            return SubKey == null ? null : new RegistryKey(SubKey);
        }

        public object GetValue(string Name, object DefaultValue)
        {
            return m_Key.GetValue(Name, DefaultValue);
        }

        public void SetValue(string Name, object Value)
        {
            m_Key.SetValue(Name, Value);
        }

        public void Close()
        {
            m_Key.Close();
        }
    }
}
