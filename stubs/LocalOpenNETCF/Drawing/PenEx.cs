// Stand-in for LocalOpenNETCF.Drawing.PenEx (OpenNETCF's GDI pen), drawn with System.Drawing.
using System;
using System.Drawing;

namespace LocalOpenNETCF.Drawing
{
    /// <summary>
    /// A solid pen. As in GDI the colour has no transparency.
    /// </summary>
    public class PenEx : IDisposable
    {
        private Pen m_Pen;

        public PenEx(Color Color) : this(Color, 1)
        {
        }

        public PenEx(Color Color, int Width)
        {
            m_Pen = new Pen(Color.FromArgb(255, Color), Width);
        }

        internal Pen Pen
        {
            get
            {
                return m_Pen;
            }
        }

        public void Dispose()
        {
            m_Pen.Dispose();
        }
    }
}
