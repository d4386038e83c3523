// Stand-in for LocalOpenNETCF.Drawing.FontEx (OpenNETCF's GDI font), drawn with System.Drawing.
using System;
using System.Drawing;

namespace LocalOpenNETCF.Drawing
{
    /// <summary>
    /// A font whose size can change at run time; the System.Drawing font is made again after a change.
    /// </summary>
    public class FontEx
    {
        /// <summary>
        /// Text escapement in tenths of a degree, as in a GDI LOGFONT. FontNT may write it by reflection, so the name
        /// must stay; GraphicsEx draws text horizontally.
        /// </summary>
        private int angle = 0;

        private string m_Name;
        private float m_Size;
        private FontStyle m_Style;
        private Font m_Font = null;

        public FontEx(string FontName, float Size, FontStyle Style)
        {
            m_Name = FontName;
            m_Size = Size;
            m_Style = Style;
        }

        /// <summary>
        /// The size in points.
        /// </summary>
        public float Size
        {
            get
            {
                return m_Size;
            }
            set
            {
                m_Size = value;
                Dispose();
            }
        }

        /// <summary>
        /// The System.Drawing font for the current size.
        /// </summary>
        internal Font Font
        {
            get
            {
                if (m_Font == null)
                {
                    m_Font = new Font(m_Name, m_Size, m_Style);
                }
                return m_Font;
            }
        }

        public void Dispose()
        {
            if (m_Font != null)
            {
                m_Font.Dispose();
                m_Font = null;
            }
        }
    }
}
