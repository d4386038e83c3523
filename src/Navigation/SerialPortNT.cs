/*
 * Pairs a port number with a description and lets collections of them be sorted by port number;
 * both values are fixed at construction.
 */
using System;

namespace ZenriTix.OBTATIX.FenteNor.Navigation
{
    public class SerialPortNT : IComparable
    {
        // Private Members

        private int m_PortNumber = 0;
        private string m_Description = string.Empty;

        // Constructors

        public SerialPortNT(int PortNumber, string Description)
        {
            m_PortNumber = PortNumber;
            m_Description = Description;
        }

        // Public Properties

        public int PortNumber
        {
            get { return m_PortNumber; }
        }

        public string Description
        {
            get { return m_Description; }
        }

        // Public Methods

        public int CompareTo(object SerialPortObject)
        {
            // Any object that is not a SerialPortNT, null included, compares as equal (0) rather
            // than throwing. Description plays no part: for ports 3 and 5, 3.CompareTo(5) gives
            // -1, and two entries with the same number give 0.
            if (SerialPortObject is SerialPortNT)
            {
                if (this.PortNumber > ((SerialPortNT)SerialPortObject).PortNumber)
                {
                    return 1;
                }
                else if (this.PortNumber < ((SerialPortNT)SerialPortObject).PortNumber)
                {
                    return -1;
                }

                return 0;
            }

            return 0;
        }
    }
}
