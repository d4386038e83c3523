using System;
using System.Collections;
using System.Text;

using ZenriTix.OBTATIX.FenteNor.MapLibrary;

namespace ZenriTix.OBTATIX.FenteNor.Navigation
{
    /// <summary>
    /// The serial ports the engine reports, sorted by port number, for the GPS port setting.
    /// </summary>
    public class SerialPortsNT
    {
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
            int PortNumber = 0;
            StringBuilder PortName = new StringBuilder(AlgorithmsNT.MAX_PATH);
            for (int i = 0; NTWrapper.GPS_GetAvailableCOMPorts(i, ref PortNumber, PortName, PortName.Capacity) != 0; i++)
            {
                m_Ports.Add(new SerialPortNT(PortNumber, PortName.ToString()));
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

        #endregion
    }
}
