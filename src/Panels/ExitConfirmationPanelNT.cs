/*
 * Shows a bordered, localized exit message with yes and no image buttons, centred within the
 * parent rectangle, and re-raises the button clicks as its own two events with the panel as
 * sender. The constructor creates the font, the label and the buttons, and subscribes to the
 * button clicks. CalculateChildLayout sizes the panel around the message text and then places the
 * children; OnSettingsChanged re-runs it. Draw, DrawPressed and MouseClick pass through to the
 * children only while the panel is visible. Dispose releases the children and removes the
 * handlers.
 */
using System;
using System.Drawing;

using ZenriTix.OBTATIX.FenteNor.BaseTypes;
using ZenriTix.OBTATIX.FenteNor.WindowsCE;

namespace ZenriTix.OBTATIX.FenteNor.Panels
{
    public class ExitConfirmationPanelNT : ContentPanelNT
    {
        private const string CLOSING_TEXT_FONT_NAME = @"Arial";
        private const int CLOSING_TEXT_FONT_SIZE = 16;
        private const FontStyle CLOSING_TEXT_FONT_STYLE = FontStyle.Bold;

        private FontNT m_TextFont = null;
        private LabelWithBorderNT m_MessageLabel = null;
        private ButtonNT m_ExitAccept = null;
        private ButtonNT m_ExitDiscard = null;

        public event OnClickedHandlerNT OnExitAcceptClickedEvent;

        public event OnClickedHandlerNT OnExitDiscardClickedEvent;

        public ExitConfirmationPanelNT(Rectangle Rectangle)
            : base(false, Rectangle)
        {
            // The panel owns this font and disposes it in Dispose; the label only uses it.
            m_TextFont = new FontNT(CLOSING_TEXT_FONT_NAME, CLOSING_TEXT_FONT_SIZE, CLOSING_TEXT_FONT_STYLE);

            // The label starts with the panel's rectangle and empty text; its real text and bounds
            // are set in CalculateChildLayout.
            m_MessageLabel = new LabelWithBorderNT(Rectangle, m_TextFont, String.Empty);
            m_MessageLabel.ForegroundColor = ColorNT.MapPanelsTextColor;

            // Both buttons take this panel as parent and get two image resources each; their
            // positions are set later through RelativeLocation.
            m_ExitAccept = new ButtonNT(this,
                    ImageResourceNT.IDR_PNG_YES_B_1, ImageResourceNT.IDR_PNG_YES_B_3);
            m_ExitAccept.Visible = true;

            m_ExitDiscard = new ButtonNT(this,
                    ImageResourceNT.IDR_PNG_NO_B_1, ImageResourceNT.IDR_PNG_NO_B_3);
            m_ExitDiscard.Visible = true;

            // These subscriptions are removed again in Dispose.
            m_ExitAccept.OnClickedEvent += new OnClickedHandlerNT(ExitAcceptButton_OnClicked);
            m_ExitDiscard.OnClickedEvent += new OnClickedHandlerNT(ExitDiscardButton_OnClicked);
        }

        public override void Dispose()
        {
            if (m_TextFont != null)
            {
                m_TextFont.Dispose();
                m_TextFont = null;
            }

            if (m_MessageLabel != null)
            {
                m_MessageLabel.Dispose();
                m_MessageLabel = null;
            }

            if (m_ExitAccept != null)
            {
                // A new delegate for the same method and target compares equal, so this removes
                // the handler added in the constructor.
                m_ExitAccept.OnClickedEvent -= new OnClickedHandlerNT(ExitAcceptButton_OnClicked);
                m_ExitAccept.Dispose();
                m_ExitAccept = null;
            }

            if (m_ExitDiscard != null)
            {
                m_ExitDiscard.OnClickedEvent -= new OnClickedHandlerNT(ExitDiscardButton_OnClicked);
                m_ExitDiscard.Dispose();
                m_ExitDiscard = null;
            }

            // The base panel is disposed only after the children it contains.
            base.Dispose();
        }

        public override void CalculateChildLayout()
        {
            // The text is localized on every layout, so a language change that reaches
            // OnSettingsChanged also resizes the panel to the new message.
            m_MessageLabel.Text = Localization.LocalizerNT.Localize("EXIT_CONFIRMATION_TEXT");
            Size TextSize = m_MessageLabel.TextSize;
            int VertOffset         = LayoutNT.GetSize(LayoutSizesNT.EXIT_CONFIRMATION_Y_OFFSET_SIZE);
            int HorizOffset        = LayoutNT.GetSize(LayoutSizesNT.EXIT_CONFIRMATION_X_OFFSET_SIZE);
            int VertOffsetBetween  = LayoutNT.GetSize(LayoutSizesNT.EXIT_CONFIRMATION_BEWEEN_LABELS_AND_BUTTONS_SIZE);
            int BtnsHeight         = 0;
            BtnsHeight             = Math.Max(BtnsHeight, m_ExitAccept.Height);
            BtnsHeight             = Math.Max(BtnsHeight, m_ExitDiscard.Height);
            // The height is the text plus the taller button, with VertOffset above and below and
            // VertOffsetBetween between them. With offset 10, text 20, gap 8 and buttons 40, the
            // height is 2*10+20+8+40 = 88.
            int TotalHeight        = 2 * VertOffset + TextSize.Height + VertOffsetBetween + BtnsHeight;           
            
            // The text is centred in the parent and padded by HorizOffset on both sides. With
            // parent X 0 and width 480, text width 300 and offset 10, the panel spans x 80 to 400.
            Rectangle = new Rectangle(ParentRectangle.X + (ParentRectangle.Width - TextSize.Width) / 2 - HorizOffset,
                                      ParentRectangle.Y + (ParentRectangle.Height - TotalHeight) / 2, 
                                      TextSize.Width + 2 * HorizOffset,
                                      TotalHeight);
            
            // X and Y already reflect the rectangle assigned just above.
            int ItemLeft   = X + HorizOffset;
            int ItemTop    = Y + VertOffset;

            m_MessageLabel.Rectangle = new Rectangle(ItemLeft, ItemTop, TextSize.Width, TextSize.Height);
            
            ItemTop += TextSize.Height + VertOffsetBetween;

            // The free width is split into three equal gaps: left, between and right. With width
            // 320 and two buttons 100 wide, the gap is 40, and the buttons sit at 40 and 180. Any
            // remainder from the integer division goes to the right gap.
            int BtnsHorizOffset = (Width - m_ExitAccept.Width - m_ExitDiscard.Width) / 3;
            ItemLeft = BtnsHorizOffset;
            // The label uses absolute coordinates, but the buttons use RelativeLocation, so the
            // top is made relative to the panel here.
            ItemTop = ItemTop - Y;
            m_ExitAccept.RelativeLocation = new Point(ItemLeft, ItemTop);
            ItemLeft += BtnsHorizOffset + m_ExitAccept.Width;
            m_ExitDiscard.RelativeLocation = new Point(ItemLeft, ItemTop);

            // The base layout runs after the children have their positions.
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
            // The children are drawn after the base panel, in the order label, accept, discard.
            base.Draw(SurfaceBitmap, ScreenRectangle);
            m_MessageLabel.Draw(SurfaceBitmap, ScreenRectangle);
            m_ExitAccept.Draw(SurfaceBitmap, ScreenRectangle);
            m_ExitDiscard.Draw(SurfaceBitmap, ScreenRectangle);
        }

        public override void DrawPressed(BitmapNT SurfaceBitmap, Rectangle ScreenRectangle, Point Location)
        {
            if (!Visible)
            {
                return;
            }
            base.DrawPressed(SurfaceBitmap, ScreenRectangle, Location);
            m_MessageLabel.DrawPressed(SurfaceBitmap, ScreenRectangle, Location);
            m_ExitAccept.DrawPressed(SurfaceBitmap, ScreenRectangle, Location);
            m_ExitDiscard.DrawPressed(SurfaceBitmap, ScreenRectangle, Location);
        }

        /// <summary>
        /// The accept button gets the click first. A click anywhere else inside the panel still
        /// returns true, so it counts as handled. A click outside the panel returns false.
        /// </summary>
        public override bool MouseClick(Point Location, bool LongClick)
        {
            if (!Visible)
            {
                return false;
            }
            if (m_ExitAccept.MouseClick(Location, LongClick))
            {
                return true;
            }
            if (m_ExitDiscard.MouseClick(Location, LongClick))
            {
                return true;
            }
            return IntersectsWith(Location);
        }

        /// <summary>
        /// The click is relayed with the panel as sender rather than the button. Nothing happens if
        /// no one has subscribed.
        /// </summary>
        private void ExitAcceptButton_OnClicked(object Sender, Point Location, bool LongClick)
        {
            if (OnExitAcceptClickedEvent != null)
            {
                OnExitAcceptClickedEvent(this, Location, LongClick);
            }
        }

        private void ExitDiscardButton_OnClicked(object Sender, Point Location, bool LongClick)
        {
            if (OnExitDiscardClickedEvent != null)
            {
                OnExitDiscardClickedEvent(this, Location, LongClick);
            }
        }
    }
}
