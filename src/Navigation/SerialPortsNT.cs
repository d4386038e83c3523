using System;
using System.Collections;
using System.IO.Ports;

namespace ZenriTix.OBTATIX.FenteNor.Navigation
{
    /// <summary>
    /// The serial ports of this machine, sorted by port number, for the GPS port setting. A port
    /// named COMn has number n. On Linux /dev/ttySn is number n + 1 (as COM1 is ttyS0),
    /// /dev/ttyUSBn is 101 + n and /dev/ttyACMn is 201 + n; the description is the device name.
    /// </summary>
    public class SerialPortsNT
    {
        #region Constants

        private const int USB_PORT_NUMBER_BASE = 101;
        private const int ACM_PORT_NUMBER_BASE = 201;

        #endregion

        #region Fields

        private static SerialPortsNT m_Instance = null;

        private ArrayList m_Ports = new ArrayList();

        #endregion

        #region Constructor

        private SerialPortsNT()
        {
        }

        public static SerialPortsNT Instance
        {
            get
            {
                if (m_Instance == null)
                {
                    m_Instance = new SerialPortsNT();
                    m_Instance.Initialize();
                }
                return m_Instance;
            }
        }

        #endregion

        #region Properties

        public int Count
        {
            get { return m_Ports.Count; }
        }

        public SerialPortNT this[int Index]
        {
            get { return (SerialPortNT)m_Ports[Index]; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Lists the ports again.
        /// </summary>
        public void Initialize()
        {
            m_Ports.Clear();
            string[] Names = SerialPort.GetPortNames();
            for (int i = 0; i < Names.Length; i++)
            {
                int PortNumber = PortNumberOf(Names[i]);
                if (PortNumber > 0 && IndexOf(PortNumber) < 0)
                {
                    m_Ports.Add(new SerialPortNT(PortNumber, Names[i]));
                }
            }
            m_Ports.Sort();
        }

        /// <summary>
        /// Position of the port with this number in the list. A port that is not there gives 0,
        /// so the settings page starts at the first port.
        /// </summary>
        public int FindSerialPortIndex(int PortNumber)
        {
            return Math.Max(0, IndexOf(PortNumber));
        }

        private int IndexOf(int PortNumber)
        {
            for (int i = 0; i < m_Ports.Count; i++)
            {
                if (((SerialPortNT)m_Ports[i]).PortNumber == PortNumber)
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Port number of a port name, or 0 for a name of another kind.
        /// </summary>
        private static int PortNumberOf(string Name)
        {
            if (Name.StartsWith("COM"))
            {
                return ParseNumber(Name.Substring(3), 0);
            }
            if (Name.StartsWith("/dev/ttyS"))
            {
                return ParseNumber(Name.Substring(9), 1);
            }
            if (Name.StartsWith("/dev/ttyUSB"))
            {
                return ParseNumber(Name.Substring(11), USB_PORT_NUMBER_BASE);
            }
            if (Name.StartsWith("/dev/ttyACM"))
            {
                return ParseNumber(Name.Substring(11), ACM_PORT_NUMBER_BASE);
            }
            return 0;
        }

        private static int ParseNumber(string Text, int Base)
        {
            int Number;
            if (!int.TryParse(Text, out Number))
            {
                return 0;
            }
            return Number + Base;
        }

        #endregion
    }
}
