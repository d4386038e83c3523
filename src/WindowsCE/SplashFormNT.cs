/*
 * Shows a borderless, maximized splash form whose image depends on the window's shape. The
 * constructor loads three bitmaps (normal, rotated, square) from embedded resources, with names
 * chosen by the software version constant, and only then builds the controls. The Resize handler
 * picks whichever loaded bitmap fits the current aspect, and Dispose frees all three.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Reflection;

namespace ZenriTix.OBTATIX.FenteNor.WindowsCE
{
    public class SplashFormNT : Form
    {
        // Required designer variable.
        private PictureBox SplashPictureBox;

        /// <summary>
        /// Each bitmap field stays null if its resource is not found, and the Resize handler then
        /// never shows it.
        /// </summary>
        private Bitmap m_SplashNormal = null;

        private Bitmap m_SplashRotated = null;

        private Bitmap m_SplashSquare = null;

        //=========================================================================
		#region FORM HANDLING
		//=========================================================================

		private string NormalSplashImageName
		{
			get
			{
				// For SPEEGO and MOTIVO, this and the other two name properties return the same
				// resource, so all three bitmaps come from one image. Only the remaining version
				// uses distinct files.
				if (ConstantsNT.SWVersion == NavigatorSoftwareVersionNT.SPEEGO)
					return "res.SplashNormalSpeego.png";
				else if (ConstantsNT.SWVersion == NavigatorSoftwareVersionNT.MOTIVO)
				    return "res.SplashNormalMotivo.png";
				else
					return "res.SplashRotatedSpirit.jpg";
			}
		}

        private string RotatedSplashImageName
        {
			get
			{
				if (ConstantsNT.SWVersion == NavigatorSoftwareVersionNT.SPEEGO)
					return "res.SplashNormalSpeego.png";
				else if (ConstantsNT.SWVersion == NavigatorSoftwareVersionNT.MOTIVO)
				    return "res.SplashNormalMotivo.png";
				else
					return "res.SplashNormalSpirit.jpg";
            }
        }

        private string SquareSplashImageName
        {
            get
            {
				if (ConstantsNT.SWVersion == NavigatorSoftwareVersionNT.SPEEGO)
					return "res.SplashNormalSpeego.png";
				else if (ConstantsNT.SWVersion == NavigatorSoftwareVersionNT.MOTIVO)
				    return "res.SplashNormalMotivo.png";
				else
					return "res.SplashSquareSpirit.jpg";
            }
        }

        /// <summary>
        /// The bitmaps are freed whatever the value of disposing, and are set to null so that a
        /// second call skips them.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (m_SplashNormal != null)
            {
                m_SplashNormal.Dispose();
                m_SplashNormal = null;
            }
            if (m_SplashRotated != null)
            {
                m_SplashRotated.Dispose();
                m_SplashRotated = null;
            }
            if (m_SplashSquare != null)
            {
                m_SplashSquare.Dispose();
                m_SplashSquare = null;
            }
            base.Dispose(disposing);
        }

        public SplashFormNT()
        {
            Assembly asm = System.Reflection.Assembly.GetExecutingAssembly();
            // The resource name is the assembly namespace, a dot and the image name. A missing
            // resource gives a null stream and leaves the field null instead of throwing.
            Stream m_Stream = asm.GetManifestResourceStream(ConstantsNT.ASSEMBLY_NAMESPACE + "." + NormalSplashImageName);
            if (m_Stream != null)
            {
                m_SplashNormal = new Bitmap(m_Stream);
                m_Stream.Close();
                m_Stream = null;
            }
            m_Stream = asm.GetManifestResourceStream(ConstantsNT.ASSEMBLY_NAMESPACE + "." + RotatedSplashImageName);
            if (m_Stream != null)
            {
                m_SplashRotated = new Bitmap(m_Stream);
                m_Stream.Close();
                m_Stream = null;
            }
            m_Stream = asm.GetManifestResourceStream(ConstantsNT.ASSEMBLY_NAMESPACE + "." + SquareSplashImageName);
            if (m_Stream != null)
            {
                m_SplashSquare = new Bitmap(m_Stream);
                m_Stream.Close();
                m_Stream = null;
            }

            // The controls are built after the bitmaps are loaded, so the Resize handler wired up
            // here already sees the final bitmap fields.
            InitializeComponent();
        }

        private void InitializeComponent()
        {
        	this.SplashPictureBox = new System.Windows.Forms.PictureBox();
        	// 
        	// SplashPictureBox
        	// 
        	this.SplashPictureBox.Location = new System.Drawing.Point(2, 2);
        	this.SplashPictureBox.Size = new System.Drawing.Size(240, 320);
        	this.SplashPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
        	// 
        	// SplashFormNT
        	// 
        	this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
        	this.ClientSize = new System.Drawing.Size(240, 320);
        	this.ControlBox = false;
        	this.Controls.Add(this.SplashPictureBox);
        	this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
        	this.MaximizeBox = false;
        	this.MinimizeBox = false;
        	this.Text = "PelriVo Spirit";
        	this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
        	this.Resize += new System.EventHandler(this.SplashFormNT_Resize);
        	this.Load += new System.EventHandler(this.SplashFormNT_Load);
        }

        private void SplashFormNT_Load(object sender, EventArgs e)
        {
            // The picture box is fitted to the form once, when the form loads. Later resizes
            // change only its image.
            SplashPictureBox.Location = this.Location;
            SplashPictureBox.Size = this.Size;
        }

        private Rectangle VirtualClientRectangle
        {
            get
            {
                // MainFormNT's rectangle takes priority whenever it is not empty. Otherwise the
                // form's own client area is used.
                if (MainFormNT.m_VirtualClientRectangle != Rectangle.Empty)
                    return MainFormNT.m_VirtualClientRectangle;
                return ClientRectangle;
            }
        }

        private void SplashFormNT_Resize(object sender, EventArgs e)
        {
            // With a 40-pixel margin, 240x320 gives 80 and shows the normal image, 320x240 shows
            // the rotated one, and 300x280 (difference 20) shows the square one. If the matching
            // bitmap is null, no later test holds either, so the current image is left as it is.
            if (VirtualClientRectangle.Height - VirtualClientRectangle.Width > 40 && m_SplashNormal != null)
            {
                SplashPictureBox.Image = m_SplashNormal;
            }
            else if (VirtualClientRectangle.Width - VirtualClientRectangle.Height > 40 && m_SplashRotated != null)
            {
                SplashPictureBox.Image = m_SplashRotated;
            }
            else if (Math.Abs(VirtualClientRectangle.Width - VirtualClientRectangle.Height) <= 40 && m_SplashSquare != null)
            {
                SplashPictureBox.Image = m_SplashSquare;
            }
        }

		#endregion
		//=========================================================================
    }
}
