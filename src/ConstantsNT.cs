using System;
using System.Drawing;
using System.IO;
using System.Reflection;

namespace ZenriTix.OBTATIX.FenteNor
{
    /// <summary>
    /// Holds the fixed sizes, speeds, fonts, names and paths shared by the whole program. The
    /// static fields are set up in declaration order, so the card root must come before the charts
    /// path that uses it.
    /// </summary>
    public class ConstantsNT
    {
        /// <summary>
        /// Minimal offset between mouse location down and last mouse location to enable MouseMove event handling for dragging
        /// </summary>                
        public const double DRAGGING_MINIMAL_OFFSET = 7.0;

        /// <summary>
        /// Minimal speed required for autocalculation of the course line.
        /// </summary>        
        public const double COURSE_LINE_MINIMAL_SPEED = 0.6;

        /// <summary>
        /// Minimal speed required for autocalculation of the map center point.
        /// </summary>        
        public const double AUTO_CENTER_MODE_MINIMAL_SPEED = 0.6;

        /// <summary>
        /// Minimal speed required for handling static navigation.
        /// </summary>        
        public const double STATIC_NAVIGATION_MINIMAL_SPEED = 1.0;
        
        /// <summary>
        /// Calculated automatically zoom corresponds to specified speed.
        /// </summary>        
        public const double AUTO_ZOOM_MINIMAL_SPEED = 5.0;

        /// <summary>
        /// Used to avoid autocalculation of the course line in case of deviation of vehicle angle.
        /// </summary>             
        public const double VEHICLE_ANGLE_DEVIATION = 30.0;

        /// <summary>
        /// Height of command bar in pixels.
        /// </summary>        
        public const int COMMAND_BAR_HEIGHT = 42;
        
        /// <summary>
        /// Pixel offsets of the control bar from the edge of the screen.
        /// </summary>
        public const int CONTROL_BAR_OFSET_X = 4;

        public const int CONTROL_BAR_OFSET_Y = 4;
        
        /// <summary>
        /// Fixed pixel size of the information panel.
        /// </summary>
        public const int INFORMATION_PANEL_WIDTH = 168;

        public const int INFORMATION_PANEL_HEIGHT = 100;

        /// <summary>
        /// Pixel height of the measurement panel and the inset of its text.
        /// </summary>
        public const int MEASUREMENT_PANEL_HEIGHT = 31;

        public const int MEASUREMENT_PANEL_TEXT_OFFSET = 3;

        /// <summary>
        /// Pixel offsets of the navigation data panel.
        /// </summary>
        public const int NAVATION_DATA_PANEL_OFFSET_X = 7;

        public const int NAVATION_DATA_PANEL_OFFSET_Y = 7;

        /// <summary>
        /// Pixel offsets of the closing panel.
        /// </summary>
        public const int CLOSING_PANEL_OFFSET_X = 7;

        public const int CLOSING_PANEL_OFFSET_Y = 7;
        
        /// <summary>
        /// Fixed pixel size of the keyboard panel.
        /// </summary>
        public const int KEYBOARD_PANEL_WIDTH = 215;

        public const int KEYBOARD_PANEL_HEIGHT = 252;

        /// <summary>
        /// Minimal timespan to start negative staying action.
        /// </summary>        
        public const int MINIMAL_TIME_DURATION_OF_LONG_STAYING = 300;

        /// <summary>
        /// Font height of loading panel text.
        /// </summary>        
        public const int LOADING_TEXT_FONT_SIZE = 14;
        
        /// <summary>
        /// Minimal mouse offset in pixels to start negative staying action.
        /// </summary>        
        public const int PIXEL_APPROXIMITY = 15;
        
        /// <summary>
        ///  Font name of all text on closing panel. 
        /// </summary>
        public const string PANEL_TEXT_FONT_NAME = "Arial";

        /// <summary>
        ///  Font height of all text on closing panel.
        /// </summary>
        public const int PANEL_TEXT_FONT_SIZE = 16;

        /// <summary>
        /// Font style of all text on closing panel.
        /// </summary>
        public const FontStyle PANEL_TEXT_FONT_STYLE = FontStyle.Bold;
                
        /// <summary>
        /// Name of the XML attribute that holds a setting's value.
        /// </summary>
        public const string VALUE_XML_ATTRIBUTE = "Value";

        public const string COMPANY_NAME = "PelriVo S.r.l.";
        public const string COPYRIGHT_TEXT = "2006 PelriVo s.r.l.";
        public const string PRODUCT_NAME_FIRST_LINE = "PelriVo";

        /// <summary>
        /// Single-character pieces used to join display strings.
        /// </summary>
        public const string COPYRIGHT_SIGN = "(c)";
        public const string SPACE_LETTER = " ";
        public const string DOT_LETTER = ".";
        public const string COLON_LETTER = ":";

        /// <summary>
        /// Singleton mutex's name.
        /// </summary>        
        public const string SINGLETON_MUTEX_NAME = "SingletonMutexName";

        /// <summary>
        /// In case of detailed map presence, number of displayed cartriges is always fixed.
        /// </summary>        
        public const int NUMBER_OF_CARTRIDGES_WHEN_DETAILED_IS_PRESENT = 2;

        /// <summary>
        /// Border offset value along X axis.
        /// </summary>        
        public const int DIALOG_BORDER_OFFSET_X = 4;

        /// <summary>
        /// Border offset value along Y axis.
        /// </summary>        
        public const int DIALOG_BORDER_OFFSET_Y = 0;

        /// <summary>
        /// Namespace of the assembly.
        /// </summary>                
        public readonly static string ASSEMBLY_NAMESPACE = typeof(ConstantsNT).Namespace;

        /// <summary>
        /// Application directory.
        /// </summary>                
        public readonly static string APPLICATION_DIRECTORY = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);

        /// <summary>
        /// Root directory of device.
        /// </summary>                
        private readonly static string m_default_card_root_directory = APPLICATION_DIRECTORY.Substring(0, DefaultCardRootLength());

        /// <summary>
        /// Length of the first path segment of the application directory, or the whole directory
        /// when it has only one segment.
        /// </summary>
        private static int DefaultCardRootLength()
        {
            int index = APPLICATION_DIRECTORY.IndexOf(Path.DirectorySeparatorChar, 1);
            return index < 0 ? APPLICATION_DIRECTORY.Length : index;
        }

        /// <summary>
        /// User assigned root directory of device. If assigned as null, default root directoy of device is used.
        /// </summary>                
        private static string m_assign_card_root_directory = String.Empty;
      
        /// <summary>
        /// Directory name of charts located on card.
        /// </summary>                
        private readonly static string CHARTS_DIRECTORY_NAME = Path.DirectorySeparatorChar + "CHARTS" + Path.DirectorySeparatorChar;

        /// <summary>
        /// Full path of charts directory located on card.
        /// </summary>                
        private readonly static string m_default_charts_path = m_default_card_root_directory + CHARTS_DIRECTORY_NAME;
                
        /// <summary>
        /// User assigned charts path. If assigned as null, default charts path is used.
        /// </summary>                
        private static string m_assign_chart_path = String.Empty;
        
        /// <summary>
        /// Debug log level.
        /// </summary>                
        public static int DEBUG_LOG_LEVEL = 0;

        /// <summary>
        /// User assigned debug log path. If assigned as null, application directory is used.
        /// </summary>                
        private static string m_assign_debug_path = String.Empty;

        /// <summary>
        /// User assigned localization path. If assigned as null, default application localization path is used.
        /// </summary>                
        private static string m_assign_localization_path = String.Empty;

        /// <summary>
        ///  Transparent color used to create transparent images.
        /// </summary>
        public readonly static Color TRANSPARENT_COLOR = Color.FromArgb(255, 10, 255);

        /// <summary>
        /// Project version.
        /// </summary>                
        public static NavigatorSoftwareVersionNT SWVersion = NavigatorSoftwareVersionNT.SPIRIT;

        /// <summary>
        /// Root directory of device. Respond for aquire root directory from command line parameter or from default value.
        /// </summary>             
        public static string CARD_ROOT_DIRECTORY
        {
            // A null value is ignored and the earlier assignment is kept. Assigning an empty
            // string brings back the default root.
            set
            {
                if (value != null)
                    m_assign_card_root_directory = value;
            }
            get
            {
                // An empty assigned value means nothing was assigned. The default root is the
                // first path segment of the application directory, for example "\Storage Card"
                // from "\Storage Card\App".
                if (m_assign_card_root_directory != String.Empty)
                    return m_assign_card_root_directory;
                else
                    return m_default_card_root_directory;
            }
        }

        /// <summary>
        /// Charts directory of card. Respond for aquire charts path from command line parameter or from default value.
        /// </summary>             
        public static string CHARTS_PATH
        {
            // A null value is ignored. Assigning an empty string brings back the default charts
            // path.
            set
            {
                if (value != null)
                    m_assign_chart_path = value;
            }
            get
            {
                // The default charts path is the default card root with "\CHARTS\" added, for
                // example "\Storage Card\CHARTS\".
                if (m_assign_chart_path != String.Empty)
                    return m_assign_chart_path;
                else
                    return m_default_charts_path;
            }
        }

        /// <summary>
        /// Debug log directory. Respond for aquire debug log directory from command line parameter or from default value.
        /// </summary>             
        public static string DEBUG_LOG_PATH
        {
            // A null value is ignored. Assigning an empty string makes the log go to the
            // application directory again.
            set
            {
                if (value != null)
                    m_assign_debug_path = value;
            }
            get
            {                
                if (m_assign_debug_path != String.Empty)
                    return m_assign_debug_path;
                else
                    return APPLICATION_DIRECTORY;                
            }
        }

        /// <summary>
        /// Localization directory. Respond for aquire localization directory from command line parameter or from default value.
        /// </summary>             
        public static string LOCALIZATION_PATH
        {
            // A null value is ignored. Assigning an empty string brings back the "locals" folder
            // under the application directory.
            set
            {
                if (value != null)
                    m_assign_localization_path = value;
            }
            get
            {
                if (m_assign_localization_path != String.Empty)
                    return m_assign_localization_path;
                else
                    return APPLICATION_DIRECTORY + Path.DirectorySeparatorChar + "locals";
            }
        }
                
        /// <summary>
        /// Voice directory located at card.
        /// </summary>             
        public static string VOICE_ROOT_DIRECTORY
        {
            // Depends on CARD_ROOT_DIRECTORY, so a root assigned at run time changes the voice
            // path as well.
            get
            {
                return CARD_ROOT_DIRECTORY + Path.DirectorySeparatorChar;
            }
        }
               
        /// <summary>
        /// Resource file name depended of namespace.
        /// </summary>             
        public static string RESOURCE_FILE_NAME
        {
            get
            {
                // The name comes from the executing module's file name. For example "Nav.exe"
                // gives "Nav.resources.dll".
                FileInfo fileInfo = new FileInfo(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
                return fileInfo.Name.Substring(0, fileInfo.Name.Length - fileInfo.Extension.Length) + ".resources.dll";
            }
        }

        /// <summary>
        /// Version number.
        /// </summary>             
        public static string VERSION_NUMBER
        {
            get
            {
                // A build number of zero is left out. For example 1.4.0 gives "1.4" and 1.4.31
                // gives "1.4.31".
                Version version = Assembly.GetExecutingAssembly().GetName().Version;
                if (version.Build == 0)
                    return version.Major + DOT_LETTER + version.Minor;
                else
                    return version.Major + DOT_LETTER + version.Minor + DOT_LETTER + version.Build + "";
            }
        }

        /// <summary>
        /// Build number.
        /// </summary>             
        public static string BUILD_NUMBER
        {
            get
            {
                Version version = Assembly.GetExecutingAssembly().GetName().Version;

                // Only the low 8 bits of the revision are kept, so the result is always 0 to 255.
                // For example revision 23951 (0x5D8F) gives "143".
                return (version.Revision & 0xFF).ToString();
            }
        }
        
        /// <summary>
        /// Dll resource depended of framework version.
        /// </summary>             
        public static string RESOURCE_DLL_FILE_NAME
        {
            get
            {
                // Every version other than SPEEGO, including MOTIVO and SPIRITXP, uses the Spirit
                // image library.
                if (SWVersion == NavigatorSoftwareVersionNT.SPEEGO)
                    return "SpeegoImages.dll";
                else                                        
                    return "SpiritImages.dll";
            }
        }

        /// <summary>
        /// Product name depended of framework version.
        /// </summary>             
        public static string PRODUCT_NAME
        {
            get
            {
                // SPIRIT and SPIRITXP both fall through to "SpiritMobile".
                if (SWVersion == NavigatorSoftwareVersionNT.SPEEGO)
                    return "SPEEGO";
                else if (SWVersion == NavigatorSoftwareVersionNT.MOTIVO)
                    return "MOTIVO";
                else
                    return "SpiritMobile";
            }
        }

        /// <summary>
        /// New line string.
        /// </summary>             
        public static string NewLine
        {
            get
            {
                // Always CR LF, whatever platform the code runs on.
                return "\r\n";
            }
        }
    }
}
