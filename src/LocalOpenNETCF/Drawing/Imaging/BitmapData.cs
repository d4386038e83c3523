/*
 * Holds the description of a locked pixel buffer: its pixel format, the Scan0 pointer to the first
 * row, the stride between rows, and its width and height. Each property is a plain get/set over
 * its field with no checks, so whoever fills it in must keep the values consistent.
 */
using System;
using System.Windows.Forms;


using System.Drawing.Imaging;

namespace LocalOpenNETCF.Drawing.Imaging {
    #region BitmapData

    public class BitmapData
    {
        #region Constants

        /// <summary>
        /// The lock mode BitmapEx.LockBits is called with.
        /// </summary>
        public const ImageLockMode ReadWrite = ImageLockMode.ReadWrite;
        #endregion
        #region Data fields

        private Int32 width;
        private Int32 height;
        private Int32 stride;
        private PixelFormat pixelFormat;
        private IntPtr scan0;
        #endregion
        #region Constructor: BitmapData

        /// <summary>
        /// Leaves every field at its zero or default value, including IntPtr.Zero for Scan0; the
        /// real values are assigned afterwards through the properties.
        /// </summary>
        public BitmapData()
        {
        }
        #endregion
        #region Properties

        public PixelFormat PixelFormat {
            get { return this.pixelFormat; }
            set { this.pixelFormat = value; }
        }
        public IntPtr Scan0 {
            get { return this.scan0; }
            set { this.scan0 = value; }
        }
        public Int32 Stride {
            get { return this.stride; }
            set { this.stride = value; }
        }
        public Int32 Width {
            get { return this.width; }
            set { this.width = value; }
        }
        public Int32 Height {
            get { return this.height; }
            set { this.height = value; }
        }
        #endregion
    }
    #endregion
}
