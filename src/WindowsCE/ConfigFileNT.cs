/*
 * Reads key=value text files that sit beside the running assembly and applies the values it
 * recognises. The base class holds a table of known keys, which a derived constructor seeds with
 * empty strings. Parse lowercases and trims each line, skips comment lines, and overwrites a value
 * only when its key is already in the table, so unknown keys are ignored. UserConfigFileNT reads
 * an .ini file named after the assembly and copies serial-port settings into static fields of
 * GPSReceiverNT. SystemConfigFileNT reads project.info and hands its values out as strings through
 * GetPathString.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Reflection;
using System.IO;
using LocalOpenNETCF.IO.Serial;
using ZenriTix.OBTATIX.FenteNor.Navigation;

namespace ZenriTix.OBTATIX.FenteNor.WindowsCE
{
	/// <summary>
	/// Summary description for ConfigFileNT.
	/// </summary>
    public class ConfigFileNT
    {		
        private char[] TrimmedChars = new char[6] { ' ', '.', ',', '\r', '\n', '\t' };
        private char[] SplittedChars = new char[1] { '=' };
        private string m_ConfigFileName = null;
        /// <summary>
        /// Keys must be lowercase, because Parse lowercases every line before the lookup. The base
        /// constructors leave this table null, so a derived class must create and seed it before
        /// Parse or GetPathString runs.
        /// </summary>
        protected Hashtable m_FeatureKey = null;
		public ConfigFileNT(string ConfigFileName)
		{
			m_ConfigFileName = ConfigFileName;
		}

        public ConfigFileNT()
        {

        }

        /// <summary>
        /// Returns false only when the file does not exist. An exception while reading is swallowed
        /// and still gives true, and any values read before it are kept.
        /// </summary>
        public virtual bool Parse()
        {
            string Line = "";
            string FeatureString;
            try
            {
                //  Parse config file.
                string ConfigFileName = Path.GetDirectoryName(
                    Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName) + Path.DirectorySeparatorChar + m_ConfigFileName;
                // The name is resolved against the folder of the executing assembly's first
                // module, not the current directory.
                if (!File.Exists(ConfigFileName))
                {
                    return false;
                }
                using (StreamReader sr = new StreamReader(ConfigFileName))
                {
                    while ((Line = sr.ReadLine()) != null)
                    {
                        // Lowercasing the whole line makes keys case-insensitive but also
                        // lowercases values, so a line such as "CPInit1=AT&F" is stored as "at&f".
                        Line = Line.ToLower();
                        Line = Line.TrimStart();
                        Line = Line.TrimEnd();
                        // Lines beginning with '#', ';' or '/' are treated as comments.
                        if (Line.StartsWith("#") || Line.StartsWith(";") || Line.StartsWith("/"))
                            continue;
                        // Only the ends of the line are trimmed, so "cpdefault = 3" gives the key
                        // "cpdefault " with a trailing space, which matches no entry.
                        FeatureString = Line.Split(SplittedChars)[0];
                        if (FeatureString == string.Empty)
                            continue;
                        if (m_FeatureKey.ContainsKey(FeatureString))
                        {
                            // The value is everything after the first '=', so "chartpath=a=b"
                            // stores "a=b". A repeated key overwrites the value from the earlier
                            // line.
                            m_FeatureKey[FeatureString] = Line.Substring((FeatureString + "=").Length);
                        }
                    }
                }
            }
            catch
            {
                
            }
            return true;
        }

        /// <summary>
        /// Returns null for an id that is not in the table, and an empty string for a known key the
        /// file did not set. The id must be lowercase to match.
        /// </summary>
        public string GetPathString(string PathID)
        {
            string ReturnString = null;
            if (m_FeatureKey.ContainsKey(PathID))
            {
                ReturnString = m_FeatureKey[PathID].ToString();
            }
            return ReturnString;
        }
    }

    public class UserConfigFileNT : ConfigFileNT
    {
        /// <summary>
        /// The file name is the assembly's simple name plus ".ini", for example "Nav" gives
        /// "Nav.ini".
        /// </summary>
        public UserConfigFileNT()
            : this(Assembly.GetExecutingAssembly().GetName().Name + ".ini")
        {
        }
        /// <summary>
        /// The key names are lowercased here to match the lowercased lines that Parse reads.
        /// </summary>
        private readonly string COM_PORT_EXCLUDED_KEY = "CPExclude".ToLower();
        private readonly string COM_PORT_DEFAULT_KEY = "CPDefault".ToLower();
        private readonly string COM_PORT_SPEED_DEFAULT_KEY = "CPSpeedDefault".ToLower();
        private readonly string COM_PORT_AUTODISCAVERY_KEY = "CPAutoDiscavery".ToLower();
        private readonly string COM_PORT_INIT_STRING_1_KEY = "CPInit1".ToLower();
        private readonly string COM_PORT_INIT_STRING_2_KEY = "CPInit2".ToLower();
        private readonly string COM_PORT_INIT_STRING_3_KEY = "CPInit3".ToLower();

        private string ValueString = "";
        private UserConfigFileNT(string FileName)
            : base(FileName)
        {
            m_FeatureKey = new Hashtable();
            m_FeatureKey.Add(COM_PORT_EXCLUDED_KEY, string.Empty);
            m_FeatureKey.Add(COM_PORT_DEFAULT_KEY, string.Empty);
            m_FeatureKey.Add(COM_PORT_SPEED_DEFAULT_KEY, string.Empty);
            m_FeatureKey.Add(COM_PORT_AUTODISCAVERY_KEY, string.Empty);
            m_FeatureKey.Add(COM_PORT_INIT_STRING_1_KEY, string.Empty);
            m_FeatureKey.Add(COM_PORT_INIT_STRING_2_KEY, string.Empty);
            m_FeatureKey.Add(COM_PORT_INIT_STRING_3_KEY, string.Empty);
        }
        /// <summary>
        /// A setting is applied only when its entry is non-empty, so a key missing from the file
        /// leaves the current GPSReceiverNT value in place.
        /// </summary>
        public override bool Parse()
        {

            //	Exit if base was unsuccessful.
            if (!base.Parse())
                return false;
            #region Set Excluded COM ports
            if (m_FeatureKey[COM_PORT_EXCLUDED_KEY].ToString() != string.Empty)
            {
                // Space is also a separator, and two separators in a row give an empty piece. A
                // piece that fails to convert leaves 0 in its slot, so "1, 3" becomes {1, 0, 3}.
                char[] SplittedChars = { ',', ';', '|', ' ' };
                string CheckString = m_FeatureKey[COM_PORT_EXCLUDED_KEY].ToString().Trim();
                string[] PortStrings = CheckString.Split(SplittedChars);
                int[] ExcludedPorts = new int[PortStrings.Length];
                for (int i = 0; i < PortStrings.Length; i++)
                {
                    try
                    {
                        ExcludedPorts[i] = Convert.ToInt32(PortStrings[i]);
                    }
                    catch
                    {

                    }
                }
                ZenriTix.OBTATIX.FenteNor.Navigation.GPSReceiverNT.SetExcludedComPorts(ExcludedPorts);
            }
            if (m_FeatureKey[COM_PORT_DEFAULT_KEY].ToString() != string.Empty)
            {
                // A value that is not a number throws in Convert.ToInt32 and is silently skipped,
                // which keeps the previous default.
                ValueString = m_FeatureKey[COM_PORT_DEFAULT_KEY].ToString().Trim();
                try
                {
                    int Port = Convert.ToInt32(ValueString);
                    ZenriTix.OBTATIX.FenteNor.Navigation.GPSReceiverNT.COM_PORT_DEFAULT = Port;
                }
                catch
                { }
            }
            if (m_FeatureKey[COM_PORT_SPEED_DEFAULT_KEY].ToString() != string.Empty)
            {
                ValueString = m_FeatureKey[COM_PORT_SPEED_DEFAULT_KEY].ToString().Trim();
                try
                {
                    // The integer is cast directly to BaudRates. A C# enum cast accepts numbers
                    // that match no member.
                    BaudRates BaudRate = (BaudRates)Convert.ToInt32(ValueString);
                    ZenriTix.OBTATIX.FenteNor.Navigation.GPSReceiverNT.BAUD_RATE_DEFAULT = BaudRate;
                }
                catch
                { }
            }
            if (m_FeatureKey[COM_PORT_AUTODISCAVERY_KEY].ToString() != string.Empty)
            {
                ValueString = m_FeatureKey[COM_PORT_AUTODISCAVERY_KEY].ToString().Trim();
                try
                {
                    int Autodiscovery = Convert.ToInt32(ValueString);
                    // Any nonzero number turns autodiscovery on, for example "2" gives true, while
                    // "0" turns it off.
                    if (Autodiscovery != 0)
                        ZenriTix.OBTATIX.FenteNor.Navigation.GPSReceiverNT.AUTODISCOVERY_DEFAULT = true;
                    else
                        ZenriTix.OBTATIX.FenteNor.Navigation.GPSReceiverNT.AUTODISCOVERY_DEFAULT = false;
                }
                catch
                { }
            }
            #endregion
            return true;
        }

    }
	public class SystemConfigFileNT : ConfigFileNT
	{
        /// <summary>
        /// The keys are written in lowercase because Parse lowercases every line before it looks a
        /// key up.
        /// </summary>
        private const string PROJECT_KEY = "project";
        private const string SCREEN_SIZE_KEY = "screensize";
        private const string ALLOW_RESOLUTIONS_KEY = "allowres";
        private const string CHART_PATH_KEY = "chartpath";
        private const string ROOT_PATH_KEY = "rootpath";
        private const string DEBUG_LOG_PATH_KEY = "debugpath";
        private const string DEBUG_STATUS_KEY = "debuglevel";
        private const string DEBUG_PANEL_KEY = "debugpanel";
        private const string LOCALIZATION_PATH_KEY = "locpath";

        /// <summary>
        /// Reads "project.info" from the assembly's folder.
        /// </summary>
        public SystemConfigFileNT()
            : this("project.info")
        {

        }

        private Rectangle m_VirtualClientRectangle = Rectangle.Empty;
        /// <summary>
        /// Every key this file may set must be seeded here. Parse ignores any key that is not in
        /// the table.
        /// </summary>
        private SystemConfigFileNT(string FileName)
            : base(FileName)
        {
            m_FeatureKey = new Hashtable();
            m_FeatureKey.Add(PROJECT_KEY, string.Empty);
            m_FeatureKey.Add(SCREEN_SIZE_KEY, string.Empty);
            m_FeatureKey.Add(CHART_PATH_KEY, string.Empty);
            m_FeatureKey.Add(ROOT_PATH_KEY, string.Empty);
            m_FeatureKey.Add(DEBUG_LOG_PATH_KEY, string.Empty);
            m_FeatureKey.Add(DEBUG_STATUS_KEY, string.Empty);
            m_FeatureKey.Add(DEBUG_PANEL_KEY, string.Empty);

            m_FeatureKey.Add(ALLOW_RESOLUTIONS_KEY, string.Empty); //  comma separated: 480x640; 240x320;
            m_FeatureKey.Add(LOCALIZATION_PATH_KEY, string.Empty);
        }
       
        /// <summary>
        /// Returns the stored virtual client rectangle, which starts as Rectangle.Empty.
        /// </summary>
        public Rectangle GetVirtualRectangle
        {
            get 
            { 
                return m_VirtualClientRectangle; 
            }
        }
	}
}
