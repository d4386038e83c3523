/*
 * Shows a confirmation panel for one mark point: the mark's name with Edit, Delete and Close
 * buttons. CalculateChildLayout sizes the panel from localized label text and button heights, and
 * pins it to the top or bottom of the parent. It then places the labels and buttons relative to
 * the panel's new position. Each Draw re-checks which side the panel belongs on and refreshes the
 * shown name, so a moved or renamed mark is followed without an explicit call. Button clicks and
 * deletion of the target mark are re-raised as the panel's own events, with the panel as sender.
 */
namespace ZenriTix.OBTATIX.FenteNor.Panels
{
    using System.Drawing;
    using ZenriTix.OBTATIX.FenteNor.BaseTypes;
    using ZenriTix.OBTATIX.FenteNor.Collections;
    using ZenriTix.OBTATIX.FenteNor.Localization;
    using ZenriTix.OBTATIX.FenteNor.WindowsCE;

    /// <summary>
    /// Confirmation panel for one mark point. It spans the full parent width and sits at the
    /// parent's top edge when the mark's IsOnBottomSide() is true, else at its bottom edge. It
    /// forwards button presses and external deletion of the mark to its owner through its four
    /// events.
    /// </summary>
    public class MarkEditConfirmationPanelNT : ContentPanelNT
    {
        private const PanelBaseBackgroundModeNT CONFIRMATION_BACKGROUND_MODE = PanelBaseBackgroundModeNT.CompletelyOpaque;

        private const string CONFIRMATION_TEXT_FONT_NAME = "Arial";
        private const int CONFIRMATION_TEXT_FONT_SIZE = 10;
        private const FontStyle CONFIRMATION_TEXT_FONT_STYLE = FontStyle.Bold;

        /// <summary>
        /// Horizontal margin, used at the left of the name row and at the right of both the value
        /// label and the close button.
        /// </summary>
        private const int OFFSET_X = 7;
        /// <summary>
        /// Vertical margin; only the top margin positions anything, but the panel height counts it
        /// twice so a matching gap stays below the button row.
        /// </summary>
        private const int OFFSET_Y = 4;

        private const int OFFSET_X_BETWEEN_LABELS = 7;
        private const int OFFSET_Y_BETWEEN_LABELS = 0;

        private const int OFFSET_BEWEEN_LABELS_AND_BUTTONS = 10;

        /// <summary>
        /// May be null; the layout then defaults to the top side, and the value label keeps
        /// whatever text it last had.
        /// </summary>
        private MarkPointNT m_TargetMarkPoint = null;

        private FontNT m_TextFont = null;

        private LabelNT m_FieldNameLabel = null;
        private LabelNT m_FieldValueLabel = null;

        private LabelNT m_EditLabel = null;
        private LabelNT m_DeleteLabel = null;

        private ButtonNT m_EditButton = null;
        private ButtonNT m_DeleteButton = null;
        private ButtonNT m_CloseButton = null;

        public event OnClickedHandlerNT OnEditClickedEvent;
        public event OnClickedHandlerNT OnDeleteClickedEvent;
        public event OnClickedHandlerNT OnExternalDeleteEvent;
        public event OnClickedHandlerNT OnCloseClickedEvent;

        /// <summary>
        /// The labels start with the panel's rectangle and empty text as placeholders; their real
        /// text and bounds are set by CalculateChildLayout.
        /// </summary>
        public MarkEditConfirmationPanelNT(Rectangle Rectangle)
            : base(true, Rectangle, PanelBaseBackgroundModeNT.CompletelyOpaque)
        {
            m_TextFont = new FontNT(CONFIRMATION_TEXT_FONT_NAME, CONFIRMATION_TEXT_FONT_SIZE, CONFIRMATION_TEXT_FONT_STYLE);

            m_FieldNameLabel = new LabelNT(Rectangle, m_TextFont, string.Empty);
            m_FieldNameLabel.ForegroundColor = this.ForegroundColor;

            m_FieldValueLabel = new LabelNT(Rectangle, m_TextFont, string.Empty);
            m_FieldValueLabel.ForegroundColor = this.ForegroundColor;

            m_EditLabel = new LabelNT(Rectangle, m_TextFont, string.Empty);
            m_EditLabel.ForegroundColor = this.ForegroundColor;

            m_DeleteLabel = new LabelNT(Rectangle, m_TextFont, string.Empty);
            m_DeleteLabel.ForegroundColor = this.ForegroundColor;

            m_EditButton = new ButtonNT(this, ImageResourceNT.IDR_FAKE_BITMAP, ImageResourceNT.IDR_FAKE_BITMAP);
            m_EditButton.Visible = true;

            m_DeleteButton = new ButtonNT(this, ImageResourceNT.IDR_FAKE_BITMAP, ImageResourceNT.IDR_FAKE_BITMAP);
            m_DeleteButton.Visible = true;

            m_CloseButton = new ButtonNT(this, ImageResourceNT.IDR_FAKE_BITMAP, ImageResourceNT.IDR_FAKE_BITMAP);
            m_CloseButton.Visible = true;

            // These handlers are removed again in Dispose with newly built delegates, which works
            // because delegate removal matches on target and method.
            m_EditButton.OnClickedEvent += new OnClickedHandlerNT(EditButton_OnClicked);
            m_DeleteButton.OnClickedEvent += new OnClickedHandlerNT(DeleteButton_OnClicked);
            m_CloseButton.OnClickedEvent += new OnClickedHandlerNT(CloseButton_OnClicked);
        }

        public void Initialize()
        {
        }

        /// <summary>
        /// Each child is released once and its field nulled, so a second Dispose skips it. Button
        /// handlers are detached before the buttons are disposed, and the base class is disposed
        /// last.
        /// </summary>
        public override void Dispose()
        {
            if (m_TextFont != null)
            {
                m_TextFont.Dispose();
                m_TextFont = null;
            }

            if (m_FieldNameLabel != null)
            {
                m_FieldNameLabel.Dispose();
                m_FieldNameLabel = null;
            }

            if (m_FieldValueLabel != null)
            {
                m_FieldValueLabel.Dispose();
                m_FieldValueLabel = null;
            }

            if (m_EditLabel != null)
            {
                m_EditLabel.Dispose();
                m_EditLabel = null;
            }

            if (m_DeleteLabel != null)
            {
                m_DeleteLabel.Dispose();
                m_DeleteLabel = null;
            }

            if (m_EditButton != null)
            {
                m_EditButton.OnClickedEvent -= new OnClickedHandlerNT(EditButton_OnClicked);
                m_EditButton.Dispose();
                m_EditButton = null;
            }

            if (m_DeleteButton != null)
            {
                m_DeleteButton.OnClickedEvent -= new OnClickedHandlerNT(DeleteButton_OnClicked);
                m_DeleteButton.Dispose();
                m_DeleteButton = null;
            }

            if (m_CloseButton != null)
            {
                m_CloseButton.OnClickedEvent -= new OnClickedHandlerNT(CloseButton_OnClicked);
                m_CloseButton.Dispose();
                m_CloseButton = null;
            }

            base.Dispose();
        }

        public MarkPointNT TargetMarkPoint
        {
            get
            {
                return m_TargetMarkPoint;
            }
            set
            {
                // The deletion handler is detached from the previous target whenever the target is set.
                if (m_TargetMarkPoint != null)
                {
                    m_TargetMarkPoint.OnCollectionPointDeletedEvent -= new OnCollectionPointDeletedHandlerNT(MarkPoint_OnExternalDelete);
                }

                m_TargetMarkPoint = value;

                // Null is accepted and simply leaves no subscription; a non-null target is watched
                // so its deletion reaches OnExternalDeleteEvent.
                if (m_TargetMarkPoint != null)
                {
                    m_TargetMarkPoint.OnCollectionPointDeletedEvent += new OnCollectionPointDeletedHandlerNT(MarkPoint_OnExternalDelete);
                }

                // Refreshes the name right away instead of waiting for the next Draw.
                UpdateVisualAppearance();
            }
        }

        /// <summary>
        /// True when the panel's top edge coincides with the parent's top edge, as
        /// CalculateChildLayout sets it for the top side.
        /// </summary>
        public bool OnTopSize
        {
            get
            {
                return this.Rectangle.Top == this.ParentRectangle.Top;
            }
        }

        /// <summary>
        /// Runs the full layout only when the wanted side differs from the current one, so the
        /// per-Draw call is cheap when nothing moved. The default of true with no target matches
        /// CalculateChildLayout, so the two never disagree and cause repeated layouts.
        /// </summary>
        private void LocatePanelOnProperSide()
        {
            bool NewOnTopSide = true;

            if (TargetMarkPoint != null)
            {
                NewOnTopSide = TargetMarkPoint.IsOnBottomSide();
            }

            if (OnTopSize != NewOnTopSide)
            {
                CalculateChildLayout();
            }
        }

        public override void CalculateChildLayout()
        {
            bool OnTopSide = true;

            if (TargetMarkPoint != null)
            {
                OnTopSide = TargetMarkPoint.IsOnBottomSide();
            }

            // Localized text is reassigned on every layout, so OnSettingsChanged picks up a
            // language change before the sizes below are measured.
            m_FieldNameLabel.Text = LocalizerNT.Localize("MARK_EDIT_CONFIRMATION_MARK_NAME") + ":";
            m_EditLabel.Text = LocalizerNT.Localize("MARK_EDIT_CONFIRMATION_EDIT");
            m_DeleteLabel.Text = LocalizerNT.Localize("MARK_EDIT_CONFIRMATION_DELETE");

            Size MarkNameSize = m_FieldNameLabel.TextSize;
            Size EditSize = m_EditLabel.TextSize;
            Size DeleteSize = m_DeleteLabel.TextSize;

            // Each row is as tall as its tallest member; text in the name row is bottom-aligned to
            // that height below.
            int MarkNameRowHeight = 0;
            MarkNameRowHeight = System.Math.Max(MarkNameRowHeight, MarkNameSize.Height);
            MarkNameRowHeight = System.Math.Max(MarkNameRowHeight, m_FieldValueLabel.MinimalHeight);

            int LabelRowHeight = 0;
            LabelRowHeight = System.Math.Max(LabelRowHeight, EditSize.Height);
            LabelRowHeight = System.Math.Max(LabelRowHeight, DeleteSize.Height);

            int ButtonRowHeight = 0;
            ButtonRowHeight = System.Math.Max(ButtonRowHeight, m_EditButton.Height);
            ButtonRowHeight = System.Math.Max(ButtonRowHeight, m_DeleteButton.Height);
            ButtonRowHeight = System.Math.Max(ButtonRowHeight, m_CloseButton.Height);

            // Example: name row 16, label row 16, buttons 40 gives 2*4 + 16 + 10 + 16 + 40 = 90
            // pixels.
            int PanelHeight = 2 * OFFSET_Y + MarkNameRowHeight + OFFSET_BEWEEN_LABELS_AND_BUTTONS + LabelRowHeight + ButtonRowHeight;

            // On the bottom side the panel ends exactly at the parent's bottom edge; with height
            // 90 and parent bottom 320, the top is 230.
            int PanelTop = OnTopSide ?
                this.ParentRectangle.Top :
                this.ParentRectangle.Bottom - PanelHeight;

            Rectangle = new Rectangle(this.ParentRectangle.Left, PanelTop, this.ParentRectangle.Width, PanelHeight);

            // These coordinates are read after the panel rectangle is replaced above, so the
            // children follow the panel to its new side.
            int X = this.X + OFFSET_X;
            int Y = this.Y + OFFSET_Y;

            m_FieldNameLabel.Rectangle = new Rectangle(X, Y + MarkNameRowHeight - MarkNameSize.Height, MarkNameSize.Width, MarkNameSize.Height);
            X += m_FieldNameLabel.Width + OFFSET_X_BETWEEN_LABELS;

            m_FieldValueLabel.Rectangle = new Rectangle(X, Y + MarkNameRowHeight - m_FieldValueLabel.MinimalHeight,
                Right - OFFSET_X - X, m_FieldValueLabel.MinimalHeight);

            // Skips down past the gap and the edit/delete label row to the top of the button row;
            // in the example that is 4 + 16 + 10 + 16 = 46 below the panel top.
            Y += MarkNameRowHeight + OFFSET_BEWEEN_LABELS_AND_BUTTONS + LabelRowHeight;

            {
                int StepOffsetX = m_EditButton.Width + m_DeleteButton.Width + m_CloseButton.Width;
                
                // Spare width is split into four integer steps. Example: width 240 and three
                // 48-pixel buttons give (240 - 7 - 144) / 4 = 22, so Edit starts at 22 and Delete
                // at 22 + 48 + 22 = 92.
                StepOffsetX = ((Width - OFFSET_X - m_EditButton.Width - m_DeleteButton.Width - m_CloseButton.Width) / 4);

                X = this.X + StepOffsetX;
                // Button locations are relative to the panel; each button is centred vertically in
                // the button row by half the difference between the row height and its own height.
                m_EditButton.RelativeLocation = new Point(X - this.X, Y - this.Y + (ButtonRowHeight - m_EditButton.Height) / 2);
                X += StepOffsetX + m_EditButton.Width;

                m_DeleteButton.RelativeLocation = new Point(X - this.X, Y - this.Y + (ButtonRowHeight - m_DeleteButton.Height) / 2);
                X += StepOffsetX + m_EditButton.Width;

                // The close button is right-aligned against the margin instead of using the step;
                // in the example it sits at 240 - 7 - 48 = 185.
                m_CloseButton.RelativeLocation = new Point(this.Width - OFFSET_X - m_CloseButton.Width, Y - this.Y + (ButtonRowHeight - m_CloseButton.Height) / 2);
            }

            // Moves back up to the label row, which sits directly above the buttons.
            Y -= LabelRowHeight;

            // This must follow the button placement, because each label is centred horizontally
            // over its button's absolute position.
            m_EditLabel.Rectangle = new Rectangle(m_EditButton.AbsoluteLocation.X + (m_EditButton.Width - EditSize.Width) / 2, Y, EditSize.Width, EditSize.Height);
            m_DeleteLabel.Rectangle = new Rectangle(m_DeleteButton.AbsoluteLocation.X + (m_DeleteButton.Width - DeleteSize.Width) / 2, Y, DeleteSize.Width, DeleteSize.Height);

            base.CalculateChildLayout();
        }

        /// <summary>
        /// Called from the TargetMarkPoint setter, OnSettingsChanged and every Draw, so changes to
        /// the mark's name appear on the next redraw.
        /// </summary>
        public void UpdateVisualAppearance()
        {
            if (TargetMarkPoint == null)
            {
                return;
            }

            m_FieldValueLabel.Text = TargetMarkPoint.Name;
        }

        public override void OnSettingsChanged()
        {
            // Layout runs first so the new localized labels are measured before the name is
            // refreshed.
            CalculateChildLayout();
            UpdateVisualAppearance();
        }

        public override void Draw(BitmapNT SurfaceBitmap, Rectangle ScreenRectangle)
        {
            // A hidden panel neither draws nor relocates itself.
            if (!this.Visible)
            {
                return;
            }

            // Moves the panel before anything is drawn, so the background and children are painted
            // in their new places in the same frame.
            LocatePanelOnProperSide();
            UpdateVisualAppearance();

            // The base background is drawn first and the labels and buttons are painted over it.
            base.Draw(SurfaceBitmap, ScreenRectangle);
            m_FieldNameLabel.Draw(SurfaceBitmap, ScreenRectangle);
            m_FieldValueLabel.Draw(SurfaceBitmap, ScreenRectangle);
            m_EditLabel.Draw(SurfaceBitmap, ScreenRectangle);
            m_DeleteLabel.Draw(SurfaceBitmap, ScreenRectangle);
            m_EditButton.Draw(SurfaceBitmap, ScreenRectangle);
            m_DeleteButton.Draw(SurfaceBitmap, ScreenRectangle);
            m_CloseButton.Draw(SurfaceBitmap, ScreenRectangle);
        }

        /// <summary>
        /// Unlike Draw, this neither relocates the panel nor refreshes the name; it passes the
        /// press location to the base and to every child.
        /// </summary>
        public override void DrawPressed(BitmapNT SurfaceBitmap, Rectangle ScreenRectangle, Point Location)
        {
            if (!this.Visible)
            {
                return;
            }

            base.DrawPressed(SurfaceBitmap, ScreenRectangle, Location);
            m_FieldNameLabel.DrawPressed(SurfaceBitmap, ScreenRectangle, Location);
            m_FieldValueLabel.DrawPressed(SurfaceBitmap, ScreenRectangle, Location);
            m_EditLabel.DrawPressed(SurfaceBitmap, ScreenRectangle, Location);
            m_DeleteLabel.DrawPressed(SurfaceBitmap, ScreenRectangle, Location);
            m_EditButton.DrawPressed(SurfaceBitmap, ScreenRectangle, Location);
            m_DeleteButton.DrawPressed(SurfaceBitmap, ScreenRectangle, Location);
            m_CloseButton.DrawPressed(SurfaceBitmap, ScreenRectangle, Location);
        }

        /// <summary>
        /// Buttons are tried in a fixed order and the first one that reports the click stops the
        /// search. Otherwise the result comes from IntersectsWith on the location, so a hit on the
        /// panel outside the buttons is reported through it.
        /// </summary>
        public override bool MouseClick(Point Location, bool LongClick)
        {
            if (!this.Visible)
            {
                return false;
            }

            if (m_EditButton.MouseClick(Location, LongClick))
            {
                return true;
            }

            if (m_DeleteButton.MouseClick(Location, LongClick))
            {
                return true;
            }

            if (m_CloseButton.MouseClick(Location, LongClick))
            {
                return true;
            }

            return IntersectsWith(Location);
        }

        /// <summary>
        /// Re-raised with the panel as sender instead of the button, so the owner identifies the
        /// panel.
        /// </summary>
        private void EditButton_OnClicked(object Sender, Point Location, bool LongClick)
        {
            if (OnEditClickedEvent != null)
            {
                OnEditClickedEvent(this, Location, LongClick);
            }
        }

        private void DeleteButton_OnClicked(object Sender, Point Location, bool LongClick)
        {
            if (OnDeleteClickedEvent != null)
            {
                OnDeleteClickedEvent(this, Location, LongClick);
            }
        }

        /// <summary>
        /// The deletion comes from the mark point rather than from a click, so the event carries a
        /// zero point and a false long-click flag.
        /// </summary>
        private void MarkPoint_OnExternalDelete(object Sender)
        {
            if (OnExternalDeleteEvent != null)
            {
                OnExternalDeleteEvent(this, new Point(0, 0), false);
            }
        }

        private void CloseButton_OnClicked(object Sender, Point Location, bool LongClick)
        {
            if (OnCloseClickedEvent != null)
            {
                OnCloseClickedEvent(this, Location, LongClick);
            }
        }
    }
}
