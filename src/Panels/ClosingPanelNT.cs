/*
 * Shows a centred, bordered closing message over the parent area in one of two modes. Setting
 * IsCriticalClosingMode stores the flag and immediately reruns CalculateChildLayout. That method
 * picks the localized strings, sizes the panel for one line or two and positions the labels, and
 * OnSettingsChanged reruns the same layout. Draw paints the panel and the first label, and adds
 * the second label only in critical mode. Dispose releases the font and labels and clears the
 * fields.
 */
using System;
using System.Drawing;
using ZenriTix.OBTATIX.FenteNor.BaseTypes;
using ZenriTix.OBTATIX.FenteNor.WindowsCE;
using ZenriTix.OBTATIX.FenteNor.Localization;
using ZenriTix.OBTATIX.FenteNor.MapLibrary;


namespace ZenriTix.OBTATIX.FenteNor.Panels
{
    public class ClosingPanelNT : ContentPanelNT
    {
        const string CLOSING_TEXT_FONT_NAME = "Arial";
        const int CLOSING_TEXT_FONT_SIZE = 16;
        const FontStyle CLOSING_TEXT_FONT_STYLE = FontStyle.Bold;

        const int OFFSET_Y = 4;
        const int OFFSET_X = 10;
        const int OFFSET_BETWEEN_LINES = 4;


        /// <summary>
        /// Chooses between the single normal closing line and the two-line critical message with an
        /// opaque background.
        /// </summary>
        private bool m_IsCriticalClosingMode = false;
        private FontNT m_TextFont = null;
        private LabelWithBorderNT m_MessageLabel01 = null;
        private LabelWithBorderNT m_MessageLabel02 = null;


        public ClosingPanelNT(Rectangle Rectangle)
            : base(false, Rectangle)
        {
            m_TextFont = new FontNT(CLOSING_TEXT_FONT_NAME, CLOSING_TEXT_FONT_SIZE, CLOSING_TEXT_FONT_STYLE);

            m_MessageLabel01 = new LabelWithBorderNT(Rectangle, m_TextFont, String.Empty);
            m_MessageLabel01.TextPosition = TextPositionNT.StandardCenter;
            // Colour and centring are set only here. CalculateChildLayout changes only text,
            // rectangles and, in critical mode, the background.
            m_MessageLabel01.ForegroundColor = ColorNT.MapPanelsTextColor;

            m_MessageLabel02 = new LabelWithBorderNT(Rectangle, m_TextFont, String.Empty);
            m_MessageLabel02.TextPosition = TextPositionNT.StandardCenter;
            m_MessageLabel02.ForegroundColor = ColorNT.MapPanelsTextColor; 
        }


        /// <summary>
        /// The font is disposed before the labels that were built with it. Each field is nulled so
        /// a repeat call skips it before base.Dispose runs.
        /// </summary>
        public override void Dispose()
        {
            if (m_TextFont != null)
            {
                m_TextFont.Dispose();
                m_TextFont = null;
            }

            if (m_MessageLabel01 != null)
            {
                m_MessageLabel01.Dispose();
                m_MessageLabel01 = null;
            }

            if (m_MessageLabel02 != null)
            {
                m_MessageLabel02.Dispose();
                m_MessageLabel02 = null;
            }
            base.Dispose(); 
        }


        public bool IsCriticalClosingMode
        {
            get
            {
                return m_IsCriticalClosingMode;
            }
            set
            {
                m_IsCriticalClosingMode = value;
                // Layout depends on the mode, so it is rebuilt on every assignment, including one
                // that sets the same value again.
                CalculateChildLayout();
            }
        }


        public override void CalculateChildLayout()
        {
            // Critical mode also switches the background to fully opaque with its own colour. The
            // other branch does not write BackgroundMode or BackgroundColor, so they keep whatever
            // was last set.
            if (IsCriticalClosingMode)
            {
                m_MessageLabel01.Text = LocalizerNT.Localize("FREE_MEMORY_IS_TOO_LOW");
                m_MessageLabel02.Text = LocalizerNT.Localize("APPLICATION_WILL_BE_CLOSED");

                BackgroundMode = PanelBaseBackgroundModeNT.CompletelyOpaque;
                BackgroundColor = ColorNT.SearchAddressLabelBackgroundColor;
            }
            else
            {
                m_MessageLabel01.Text = LocalizerNT.Localize("CLOSING_TEXT");
                // The second line is given no text, but its TextSize still enters the width
                // maximum below.
                m_MessageLabel02.Text = "";
            }

            int nMaxTextWidth = Math.Max(m_MessageLabel01.TextSize.Width, m_MessageLabel02.TextSize.Width);
            if (IsCriticalClosingMode)
            {
                // Two lines plus the gap. Lines of 200x20 and 180x20 in a 480x272 parent at (0,0)
                // give width 200+20=220 and X=(480-200-20)/2=130. Height is 40+8+4=52 and
                // Y=(272-40-8-4)/2=110.
                int nTotalHeight = m_MessageLabel01.TextSize.Height + m_MessageLabel02.TextSize.Height;

                Rectangle = new Rectangle(ParentRectangle.X + (ParentRectangle.Width - nMaxTextWidth - OFFSET_X * 2) / 2,
                                          ParentRectangle.Y + (ParentRectangle.Height - nTotalHeight - OFFSET_Y * 2 - OFFSET_BETWEEN_LINES) / 2,
                                          nMaxTextWidth + OFFSET_X * 2,
                                          nTotalHeight + OFFSET_Y * 2 + OFFSET_BETWEEN_LINES);
            }
            else
            {
                // One line and no between-lines gap. A 180x20 line gives width 200,
                // X=(480-180-20)/2=140, height 20+8=28 and Y=(272-20-8)/2=122.
                int nTotalHeight = m_MessageLabel01.TextSize.Height;

                Rectangle = new Rectangle(ParentRectangle.X + (ParentRectangle.Width - nMaxTextWidth - OFFSET_X * 2) / 2,
                                          ParentRectangle.Y + (ParentRectangle.Height - nTotalHeight - OFFSET_Y * 2) / 2,
                                          nMaxTextWidth + OFFSET_X * 2,
                                          nTotalHeight + OFFSET_Y * 2);
            }

            m_MessageLabel01.Rectangle = new Rectangle(Rectangle.X + OFFSET_X,
                                                       Rectangle.Y + OFFSET_Y,
                                                       nMaxTextWidth,
                                                       m_MessageLabel01.TextSize.Height);

            // The second label is always placed below the first, even in normal mode, where Draw
            // skips it.
            m_MessageLabel02.Rectangle = new Rectangle(m_MessageLabel01.Left,
                                                       m_MessageLabel01.Bottom + OFFSET_BETWEEN_LINES,
                                                       nMaxTextWidth,
                                                       m_MessageLabel02.TextSize.Height);
            base.CalculateChildLayout();
        }


        public override void OnSettingsChanged()
        {
            CalculateChildLayout();
        }


        public override void Draw(BitmapNT SurfaceBitmap, Rectangle ScreenRectangle)
        {
            if (!Visible)
            {
                return;
            }

            base.Draw(SurfaceBitmap, ScreenRectangle);

            m_MessageLabel01.Draw(SurfaceBitmap, ScreenRectangle);
            // Only critical mode draws the second line. In normal mode its text was set to an
            // empty string during layout.
            if (IsCriticalClosingMode)
            {
                m_MessageLabel02.Draw(SurfaceBitmap, ScreenRectangle);
            }
        }
    }
}
