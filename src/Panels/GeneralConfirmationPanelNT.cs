/*
 * Shows a full-width bar with a message set by the caller and localized accept and discard text
 * buttons, docked to the top or the bottom edge of the parent. The edge depends on the optional
 * TargetLocation. Callers set Text and TargetLocation; CalculateChildLayout then copies the texts
 * into the children and computes all geometry. Draw checks the docking side on every call through
 * LocatePanelOnProperSide and lays the panel out again only when the side has to change. Clicks on
 * the buttons are re-raised as OnAcceptClickedEvent and OnDiscardClickedEvent, with the panel as
 * sender.
 */
using System;
using System.Drawing;

using ZenriTix.OBTATIX.FenteNor.BaseTypes;
using ZenriTix.OBTATIX.FenteNor.WindowsCE;

namespace ZenriTix.OBTATIX.FenteNor.Panels
{
    /// <summary>
    /// <para>
    /// Панель-диалог для вывода сообщений и подтверждения/отмены какого-либо действия.
    /// </para>
    /// </summary>
    public class GeneralConfirmationPanelNT : ContentPanelNT
    {
        private const string GENERAL_TEXT_FONT_NAME = @"Arial";
        private const int GENERAL_TEXT_FONT_SIZE = 10;
        private const FontStyle GENERAL_TEXT_FONT_STYLE = FontStyle.Bold;
        /// <summary>
        /// OFFSET_X pads only the label's left edge, and OFFSET_Y pads only the top; the buttons
        /// are spaced by their own computed gaps.
        /// </summary>
        private const int OFFSET_X = 7;
        private const int OFFSET_Y = 4;
        private const int OFFSET_BEWEEN_LABELS_AND_BUTTONS = 10;

        private string m_Text = String.Empty;
        /// <summary>
        /// When this is null, the panel docks to the top edge.
        /// </summary>
        private LocationNT m_TargetLocation = null;
        private FontNT m_TextFont = null;
        private LabelNT m_TextLabel = null;
        private TextButtonNT m_AcceptButton = null;
        private TextButtonNT m_DiscardButton = null;

        public event OnClickedHandlerNT OnAcceptClickedEvent;

        public event OnClickedHandlerNT OnDiscardClickedEvent;

        public GeneralConfirmationPanelNT(Rectangle Rectangle)
            : base(true, Rectangle)
        {
            m_TextFont = new FontNT(
                    GENERAL_TEXT_FONT_NAME, GENERAL_TEXT_FONT_SIZE, GENERAL_TEXT_FONT_STYLE);

            m_TextLabel = new LabelNT(Rectangle, m_TextFont, String.Empty);
            m_TextLabel.ForegroundColor = ForegroundColor;

            // The button texts stay empty until CalculateChildLayout assigns the localized
            // strings.
            m_AcceptButton = new TextButtonNT(this,
                    ImageResourceNT.IDR_FAKE_BITMAP, ImageResourceNT.IDR_FAKE_BITMAP,
                    String.Empty, m_TextFont, ForegroundColor);
            m_AcceptButton.Visible = true;

            m_DiscardButton = new TextButtonNT(this,
                    ImageResourceNT.IDR_FAKE_BITMAP, ImageResourceNT.IDR_FAKE_BITMAP,
                    String.Empty, m_TextFont, ForegroundColor);
            m_DiscardButton.Visible = true;

            m_AcceptButton.OnClickedEvent += new OnClickedHandlerNT(AcceptButton_OnClicked);
            m_DiscardButton.OnClickedEvent += new OnClickedHandlerNT(DiscardButton_OnClicked);
        }

        public void Initialize()
        {
        }

        public override void Dispose()
        {
            if (m_TextFont != null)
            {
                m_TextFont.Dispose();
                m_TextFont = null;
            }

            if (m_TextLabel != null)
            {
                m_TextLabel.Dispose();
                m_TextLabel = null;
            }

            if (m_AcceptButton != null)
            {
                // Removing an equal delegate here undoes the subscription made in the constructor.
                m_AcceptButton.OnClickedEvent -= new OnClickedHandlerNT(AcceptButton_OnClicked);
                m_AcceptButton.Dispose();
                m_AcceptButton = null;
            }

            if (m_DiscardButton != null)
            {
                m_DiscardButton.OnClickedEvent -= new OnClickedHandlerNT(DiscardButton_OnClicked);
                m_DiscardButton.Dispose();
                m_DiscardButton = null;
            }

            base.Dispose();
        }

        public String Text
        {
            get
            {
                return m_Text;
            }
            set
            {
                // Setting Text does not change the label by itself. It is shown only after the
                // next CalculateChildLayout, which OnSettingsChanged also triggers.
                m_Text = value;
            }
        }

        public LocationNT TargetLocation
        {
            get
            {
                return m_TargetLocation;
            }
            set
            {
                m_TargetLocation = value;
            }
        }

        /// <summary>
        /// This is true while the panel's top edge matches the parent's top, which means it is
        /// docked at the top.
        /// </summary>
        public bool OnTopSize
        {
            get
            {
                return Rectangle.Top == ParentRectangle.Top;
            }
        }

        /// <summary>
        /// The wanted side is compared with the current one, and layout runs only on a mismatch.
        /// This spares each draw a relayout. Result defaults to true, the top side, when there is
        /// no target.
        /// </summary>
        private void LocatePanelOnProperSide()
        {
            bool Result = true;
            if (TargetLocation != null)
            {
                Result = TargetLocation.IsOnBottomSide();
            }

            if (OnTopSize != Result)
            {
                CalculateChildLayout();
            }
        }

        /// <summary>
        /// вычисляет размер и размещение панели с учётом расположения дочерних объектов и положения точки на карте
        /// </summary>
        public override void CalculateChildLayout()
        {
            bool TopSide = true;
            if (TargetLocation != null)
            {
                // The panel docks to the top edge when the target location lies in the bottom half,
                // so the map point it refers to stays visible.
                TopSide = TargetLocation.IsOnBottomSide();
            }

            m_TextLabel.Text = Text;
            m_AcceptButton.Text = Localization.LocalizerNT.Localize("GENERAL_CONFIRMATION_ACCEPT");
            m_DiscardButton.Text = Localization.LocalizerNT.Localize("GENERAL_CONFIRMATION_DISCARD");
            
            Size TextSize = m_TextLabel.TextSize;

            int LabelHeight = 0;
            // LabelHeight equals the text height, but is held at zero or more.
            LabelHeight = Math.Max(LabelHeight, TextSize.Height);

            int ButtonHeight = 0;
            ButtonHeight = Math.Max(ButtonHeight, m_AcceptButton.Height);
            ButtonHeight = Math.Max(ButtonHeight, m_DiscardButton.Height);

            // The height is the top padding, the label, two label-button gaps (one above the
            // buttons and one below them) and the taller button. With 4, 16, 10 and 30, that gives
            // 4+16+2*10+30 = 70.
            int H = OFFSET_Y + LabelHeight + 2 * OFFSET_BEWEEN_LABELS_AND_BUTTONS + ButtonHeight;

            // At the bottom the panel ends at the parent's bottom edge. For a parent bottom of 272
            // and H of 70, it starts at 202.
            int P = TopSide ? ParentRectangle.Top : ParentRectangle.Bottom - H;
            Rectangle = new Rectangle(ParentRectangle.Left, P, ParentRectangle.Width, H);

            int ItemLeft = X + OFFSET_X;
            int ItemTop = Y + OFFSET_Y;
            // The label top is ItemTop + LabelHeight - TextSize.Height, which equals ItemTop
            // whenever the text height is not negative.
            m_TextLabel.Rectangle = new Rectangle(ItemLeft, 
                    ItemTop + LabelHeight - TextSize.Height, TextSize.Width, TextSize.Height);
            ItemTop += LabelHeight + OFFSET_BEWEEN_LABELS_AND_BUTTONS;

            // The free width is split into three gaps. With width 480 and buttons 120 and 100
            // wide, the gap is 86, the buttons sit at 86 and 292, and the right margin is 88
            // because it takes the remainder.
            int HorizOffset = (Width - m_AcceptButton.Width - m_DiscardButton.Width) / 3;
            ItemLeft = HorizOffset;
            // The buttons are placed by RelativeLocation, so the top is converted from absolute to
            // relative to the panel.
            ItemTop = ItemTop - Y;
            // A button shorter than ButtonHeight is centred vertically. A 24-high button in a
            // 30-high row moves down by 3.
            m_AcceptButton.RelativeLocation = new Point(
                    ItemLeft, ItemTop + (ButtonHeight - m_AcceptButton.Height) / 2);
            ItemLeft += m_AcceptButton.Width + HorizOffset;
            m_DiscardButton.RelativeLocation = new Point(
                    ItemLeft, ItemTop + (ButtonHeight - m_DiscardButton.Height) / 2);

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
            // This runs before painting, so if IsOnBottomSide's answer has changed, the panel
            // switches edges on this draw.
            LocatePanelOnProperSide();
            base.Draw(SurfaceBitmap, ScreenRectangle);
            m_TextLabel.Draw(SurfaceBitmap, ScreenRectangle);
            m_AcceptButton.Draw(SurfaceBitmap, ScreenRectangle);
            m_DiscardButton.Draw(SurfaceBitmap, ScreenRectangle);
        }

        public override void DrawPressed(BitmapNT SurfaceBitmap, Rectangle ScreenRectangle, Point Location)
        {
            if (!Visible)
            {
                return;
            }
            base.DrawPressed(SurfaceBitmap, ScreenRectangle, Location);
            m_TextLabel.DrawPressed(SurfaceBitmap, ScreenRectangle, Location);
            m_AcceptButton.DrawPressed(SurfaceBitmap, ScreenRectangle, Location);
            m_DiscardButton.DrawPressed(SurfaceBitmap, ScreenRectangle, Location);
        }

        public override bool MouseClick(Point Location, bool LongClick)
        {
            if (!Visible)
            {
                return false;
            }
            // Accept is tested first. Any other click inside the panel still counts as handled.
            if (m_AcceptButton.MouseClick(Location, LongClick))
            {
                return true;
            }
            if (m_DiscardButton.MouseClick(Location, LongClick))
            {
                return true;
            }
            return IntersectsWith(Location);
        }

        /// <summary>
        /// The click is relayed with the panel as sender. Nothing happens if there are no
        /// subscribers.
        /// </summary>
        private void AcceptButton_OnClicked(object Sender, Point Location, bool LongClick)
        {
            if (OnAcceptClickedEvent != null)
            {
                OnAcceptClickedEvent(this, Location, LongClick);
            }
        }

        private void DiscardButton_OnClicked(object Sender, Point Location, bool LongClick)
        {
            if (OnDiscardClickedEvent != null)
            {
                OnDiscardClickedEvent(this, Location, LongClick);
            }
        }
    }
}
