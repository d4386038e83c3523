/*
 * Shows a centred, bordered two-line message built from localized text inside the parent area,
 * unless the wrapper reports exactly two cartridges. The constructor creates the font and two
 * empty labels. CalculateChildLayout, which OnSettingsChanged also runs, fills in the text, sizes
 * the panel around it and sets visibility. Draw paints the panel and then both labels, and draws
 * nothing while the panel is hidden. Dispose releases the font and labels and clears the fields,
 * so a repeat call skips them.
 */
using System;
using System.Drawing;
using ZenriTix.OBTATIX.FenteNor.BaseTypes;
using ZenriTix.OBTATIX.FenteNor.WindowsCE;
using ZenriTix.OBTATIX.FenteNor.Localization;
using ZenriTix.OBTATIX.FenteNor.MapLibrary;


namespace ZenriTix.OBTATIX.FenteNor.Panels
{
    public class ChartAbsencePanelNT : ContentPanelNT
    {
        const string WARNING_TEXT_FONT_NAME = "Arial";
        const int WARNING_TEXT_FONT_SIZE = 16;
        const FontStyle WARNING_TEXT_FONT_STYLE = FontStyle.Bold;

        /// <summary>
        /// Padding in pixels: X is added on the left and right of the text block, Y above and below
        /// it, and the last value is the gap between the two lines.
        /// </summary>
        const int WARNING_OFFSET_X = 16;
        const int WARNING_OFFSET_Y = 10;
        const int WARNING_OFFSET_BETWEEN_LINES = 4;


        private FontNT m_TextFont = null;

        private LabelWithBorderNT m_Label01 = null;
        private LabelWithBorderNT m_Label02 = null;


        public ChartAbsencePanelNT(Rectangle Rectangle)
            : base(false, Rectangle)
        {
            m_TextFont = new FontNT(WARNING_TEXT_FONT_NAME, WARNING_TEXT_FONT_SIZE, WARNING_TEXT_FONT_STYLE);

            // Both labels start with the constructor rectangle and empty text. Their real
            // rectangles are set by CalculateChildLayout.
            m_Label01 = new LabelWithBorderNT(Rectangle, m_TextFont, String.Empty);
            m_Label01.TextPosition = TextPositionNT.StandardCenter;
            m_Label02 = new LabelWithBorderNT(Rectangle, m_TextFont, String.Empty);
            m_Label02.TextPosition = TextPositionNT.StandardCenter;
        }


        public override void Dispose()
        {
            if (m_TextFont != null)
            {
                m_TextFont.Dispose();
                m_TextFont = null;
            }

            if (m_Label01 != null)
            {
                m_Label01.Dispose();
                m_Label01 = null;
            }

            if (m_Label02 != null)
            {
                m_Label02.Dispose();
                m_Label02 = null;
            }
            base.Dispose(); 
        }


        public override void CalculateChildLayout()
        {
            // Text is reloaded on every layout pass, so a rerun through OnSettingsChanged picks up
            // whatever the localizer now returns.
            m_Label01.Text = LocalizerNT.Localize("NO_DETAILED_CHART_AVAILABLE_LINE1_TEXT");
            m_Label02.Text = LocalizerNT.Localize("NO_DETAILED_CHART_AVAILABLE_LINE2_TEXT");

            m_Label01.ForegroundColor = ColorNT.MapPanelsTextColor;
            m_Label02.ForegroundColor = ColorNT.MapPanelsTextColor;

            // Example with a 480x272 parent at (0,0) and lines of 200x20 and 150x20: width is
            // 200+32=232 and X is (480-200-32)/2=124. Height is 40+20+4=64 and Y is
            // (272-40-20-4)/2=104. Integer division drops an odd pixel, and text wider than the
            // parent puts X left of the parent.
            int nMaxTextWidth = Math.Max(m_Label01.TextSize.Width, m_Label02.TextSize.Width);
            int nTotalHeight = m_Label01.TextSize.Height + m_Label02.TextSize.Height;
            
            Rectangle = new Rectangle(ParentRectangle.X + (ParentRectangle.Width - nMaxTextWidth - WARNING_OFFSET_X * 2) / 2,
                                      ParentRectangle.Y + (ParentRectangle.Height - nTotalHeight - WARNING_OFFSET_Y * 2 - WARNING_OFFSET_BETWEEN_LINES) / 2,
                                      nMaxTextWidth + WARNING_OFFSET_X * 2,
                                      nTotalHeight + WARNING_OFFSET_Y * 2 + WARNING_OFFSET_BETWEEN_LINES);

            // In the example, line one sits inside the padding at (140,114). Line two starts 4
            // pixels below its bottom, at 138, which leaves 10 pixels of padding down to the panel
            // bottom at 168. Both labels take the widest text's width so their centred text lines
            // up.
            m_Label01.Rectangle = new Rectangle(Rectangle.X + WARNING_OFFSET_X,
                                                Rectangle.Y + WARNING_OFFSET_Y,
                                                nMaxTextWidth,
                                                m_Label01.TextSize.Height);

            m_Label02.Rectangle = new Rectangle(m_Label01.Left,
                                                m_Label01.Bottom + WARNING_OFFSET_BETWEEN_LINES,
                                                nMaxTextWidth,
                                                m_Label02.TextSize.Height);

            // Visibility is recomputed from the wrapper on every layout pass, and the panel is
            // hidden only when the count is exactly 2.
            int nNumOfCartridges = NTWrapper.cmGetNumOfCartridges();
            Visible = nNumOfCartridges != 2;

            base.CalculateChildLayout();
        }


        public override void OnSettingsChanged()
        {
            CalculateChildLayout();
        }


        public override void Draw(BitmapNT SurfaceBitmap, Rectangle ScreenRectangle)
        {
            // A hidden panel skips the base background as well as both labels.
            if (!Visible)
            {
                return;
            }

            base.Draw(SurfaceBitmap, ScreenRectangle);

            m_Label01.Draw(SurfaceBitmap, ScreenRectangle);
            m_Label02.Draw(SurfaceBitmap, ScreenRectangle);
        }
    }
}
