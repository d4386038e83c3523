/*
 * Shows a grid of icon buttons for picking one icon, plus an OK button to leave. StartUsing
 * replaces the buttons with one per supplied bitmap, highlights the preselected one, stores row
 * and column counts for both screen shapes and lays the grid out. CalculateChildLayout picks the
 * counts for the current screen, sizes each row and column by its largest button, spreads the free
 * space as equal gaps and centres every button in its cell. Tapping an item records its index and
 * raises OnItemClickedEvent; OK raises OnBackEvent.
 */
using System;
using System.Drawing;
using ZenriTix.OBTATIX.FenteNor.WindowsCE;
using ZenriTix.OBTATIX.FenteNor.BaseTypes;
using ZenriTix.OBTATIX.FenteNor.Localization;

namespace ZenriTix.OBTATIX.FenteNor.Dialogs
{
    /// <summary>
    /// Pairs one icon button with its position in the icon array.
    /// </summary>
    public class SelectIconDialogItemNT : IDisposable
    {
        private int m_Index = -1;
        private PictureButtonNT m_Button = null;

        /// <summary>
        /// The button draws the key background images with the icon on top; its location is set
        /// later by the dialog's layout.
        /// </summary>
        public SelectIconDialogItemNT(ContentDialogNT ParentDialog, int Index, bool bIsSelected, amBitmap IconBitmap)
        {
            m_Index = Index;
            m_Button = new PictureButtonNT(ParentDialog, 
                ImageResourceNT.IDR_PNG_KEY_1, ImageResourceNT.IDR_PNG_KEY_3, IconBitmap, Point.Empty);
            m_Button.Selected = bIsSelected;
            m_Button.Visible = true;
        }

        public int Index
        {
            set
            {
                m_Index = value;
            }
            get
            {
                return m_Index;
            }
        }

        public PictureButtonNT Button
        {
            set
            {
                m_Button = value;
            }
            get
            {
                return m_Button;
            }
        }

        public void Dispose()
        {
            if (m_Button != null)
            {
                m_Button.Dispose();
                m_Button = null;
            }
        }

        public void Draw(BitmapNT SurfaceBitmap, Rectangle ScreenRectangle)
        {
            m_Button.Draw(SurfaceBitmap, ScreenRectangle);
        }

        public void DrawPressed(BitmapNT SurfaceBitmap, Rectangle ScreenRectangle, Point Location)
        {
            m_Button.DrawPressed(SurfaceBitmap, ScreenRectangle, Location);
        }

        public bool MouseClick(Point Location, bool LongClick)
        {
            if (m_Button.MouseClick(Location, LongClick) == true)
            {
                return true;
            }
            return false;
        }
    }

    public class SelectIconDialogNT : ContentDialogNT
    {
        public ClickedEventNT OnItemClickedEvent = new ClickedEventNT();

        private TitleLabelNT m_TitleLabel = null;
        private ButtonNT m_CloseButton = null;
        /// <summary>
        /// Empty rather than null, so loops over the items work before StartUsing.
        /// </summary>
        private SelectIconDialogItemNT[] m_Items = new SelectIconDialogItemNT[0];
        /// <summary>
        /// Index of the last tapped item, or -1; the preselection given to StartUsing only
        /// highlights a button and does not set this.
        /// </summary>
        private int m_SelectedIndex = -1;

        /// <summary>
        /// Grid sizes for vertical or square screens (Normal) and for other screens (Rotated); 0
        /// until StartUsing.
        /// </summary>
        private int m_NumberOfRowsNormal = 0;
        private int m_NumberOfColumnNormal = 0;
        private int m_NumberOfRowsRotated = 0;
        private int m_NumberOfColumnRotated = 0;

        public SelectIconDialogNT(Rectangle Rectangle, IRealApplicationNT IRealApplication)
            : base(false, Rectangle, PanelBackgroundBitmapsNT.PNG_SETT_BG, IRealApplication)
        {
            m_TitleLabel = new TitleLabelNT(TitleTypeNT.EmptyTitle, string.Empty);

            m_CloseButton = new ButtonNT(this, ImageResourceNT.IDR_PNG_OK_1, ImageResourceNT.IDR_PNG_OK_3);
            m_CloseButton.OnClickedEvent += new OnClickedHandlerNT(CloseButton_OnClicked);
            m_CloseButton.Visible = true;
        }

        public void DisposeItems()
        {
            // Each click handler is removed before its button is disposed; afterwards the
            // selection and grid sizes return to their empty values.
            for (int i = 0; i < m_Items.Length; i++)
            {
                m_Items[i].Button.OnClickedEvent -= new OnClickedHandlerNT(ItemButton_OnClicked);
                m_Items[i].Dispose();
                m_Items[i] = null;
            }
            m_Items = new SelectIconDialogItemNT[0];
            m_SelectedIndex = -1;

            m_NumberOfRowsNormal = 0;
            m_NumberOfRowsRotated = 0;
            m_NumberOfColumnNormal = 0;
            m_NumberOfColumnRotated = 0;
        }

        public override void Dispose()
        {
            if (m_TitleLabel != null)
            {
                m_TitleLabel.Dispose();
                m_TitleLabel = null;
            }

            if (m_CloseButton != null)
            {
                m_CloseButton.OnClickedEvent -= new OnClickedHandlerNT(CloseButton_OnClicked);
                m_CloseButton.Dispose();
                m_CloseButton = null;
            }

            // Items are released after the title and OK button, before the base.
            DisposeItems();

            base.Dispose();
        }

        public int SelectedIndex
        {
            get
            {
                return m_SelectedIndex;
            }
        }

        /// <summary>
        /// Discards any previous items first. IconBitmaps must not be null, and a SelectedIndex
        /// outside 0..Length-1 highlights nothing.
        /// </summary>
        public void StartUsing(amBitmap[] IconBitmaps, int SelectedIndex, 
                                int NumberOfRowsNormal, int NumberOfColumnNormal, int NumberOfRowsRotated, int NumberOfColumnRotated)
        {
            DisposeItems();

            m_Items = new SelectIconDialogItemNT[IconBitmaps.Length];
            for (int i = 0; i < m_Items.Length; i++)
            {
                m_Items[i] = new SelectIconDialogItemNT(this, i, (i == SelectedIndex) ? true : false, IconBitmaps[i]);
                m_Items[i].Button.OnClickedEvent += new OnClickedHandlerNT(ItemButton_OnClicked);
            }

            m_NumberOfRowsNormal = NumberOfRowsNormal;
            m_NumberOfRowsRotated = NumberOfRowsRotated;
            m_NumberOfColumnNormal = NumberOfColumnNormal;
            m_NumberOfColumnRotated = NumberOfColumnRotated;

            // Layout runs at once so the new buttons are placed before the next draw.
            CalculateChildLayout();
        }

        public override void CalculateChildLayout()
        {
            Rectangle = ParentRectangle;

            int NumberOfRows = 0;
            int NumberOfColumns = 0;
            int Index = 0;

            // Vertical and square screens use the Normal grid sizes; every other screen type uses
            // the Rotated ones.
            if (m_IRealApplication.ScreenType == HardwareScreenTypeNT.VERTICAL_RECTANGLE_SCREEN || m_IRealApplication.ScreenType == HardwareScreenTypeNT.SQUARE_SCREEN)
            {
                NumberOfRows = m_NumberOfRowsNormal;
                NumberOfColumns = m_NumberOfColumnNormal;
            }
            else
            {
                NumberOfRows = m_NumberOfRowsRotated;
                NumberOfColumns = m_NumberOfColumnRotated;
            }

            m_TitleLabel.Text = LocalizerNT.Localize("SELECT_ICON_DIALOG_TITLE");
            m_TitleLabel.CalculateChildLayout();

            m_CloseButton.RelativeLocation = LayoutNT.GetPosition(LayoutPositionsNT.STANDARD_OK_BUTTON_POSITION);

            // Each row is as tall as its tallest button; a partly filled last row stops at the
            // final item.
            int[] RowHeights = new int[NumberOfRows];
            int Row = 0;
            int Column = 0;
            for (Row = 0; Row < NumberOfRows; Row++)
            {
                RowHeights[Row] = 0;
                for (Column = 0; Column < NumberOfColumns; Column++)
                {
                    // Items fill row by row: with 4 columns, item 6 sits in row 1, column 2.
                    Index = Row * NumberOfColumns + Column;
                    if (Index >= m_Items.Length)
                    {
                        break;
                    }
                    if (RowHeights[Row] < m_Items[Index].Button.Height)
                    {
                        RowHeights[Row] = m_Items[Index].Button.Height;
                    }
                }
            }

            int nSize = LayoutNT.GetSize(LayoutSizesNT.SELECT_ICON_Y_OFFSET_SIZE);

            int AltitudeSum = 0;
            for (Row = 0; Row < NumberOfRows; Row++)
            {
                AltitudeSum += RowHeights[Row];
            }
            // Free height is what remains after the size offset, the title, half the OK button and
            // all row heights. It is split into rows + 3 equal gaps: two above the first row, one
            // between rows, and the rest below.
            int YOffset = (Height - m_CloseButton.Height / 2 - nSize - m_TitleLabel.Height - AltitudeSum) / (NumberOfRows + 3);

            // Each column is as wide as its widest button.
            int[] ColumnWidths = new int[NumberOfColumns];
            int ColumnWidth = 0;
            for (Column = 0; Column < NumberOfColumns; Column++)
            {
                ColumnWidths[Column] = 0;
                for (Row = 0; Row < NumberOfRows; Row++)
                {
                    Index = Row * NumberOfColumns + Column;
                    if (Index >= m_Items.Length)
                    {
                        break;
                    }
                    ColumnWidth = m_Items[Index].Button.Width;
                    if (ColumnWidths[Column] < ColumnWidth)
                    {
                        ColumnWidths[Column] = ColumnWidth;
                    }
                }
            }

            int WidthSum = 0;
            for (Column = 0; Column < NumberOfColumns; Column++)
            {
                WidthSum += ColumnWidths[Column];
            }
            // Free width is split into columns + 3 gaps: two before the first column, one between
            // columns, two after the last. E.g. width 240 with three 60-pixel columns gives
            // XOffset 10 and columns starting at 20, 90 and 160.
            int XOffset = (Width - WidthSum) / (NumberOfColumns + 3);

            // Rows start below the size offset and the title, plus two vertical gaps.
            int Y = nSize + m_TitleLabel.Height + 2 * YOffset;
            // Items past Rows × Columns are not placed by these loops.
            for (Row = 0; Row < NumberOfRows; Row++)
            {
                int X = 2 * XOffset;
                for (Column = 0; Column < NumberOfColumns; Column++)
                {
                    Index = Row * NumberOfColumns + Column;
                    if (Index >= m_Items.Length)
                    {
                        break;
                    }
                    // Each button is centred in its cell, so smaller icons line up with the
                    // largest in their row and column.
                    m_Items[Index].Button.RelativeLocation = new Point(X + (ColumnWidths[Column] - m_Items[Index].Button.Width) / 2,
                                                                        Y + (RowHeights[Row] - m_Items[Index].Button.Height) / 2);
                    X += ColumnWidths[Column] + XOffset;
                }
                Y += RowHeights[Row] + YOffset;
            }

            // The base layout runs after the children are positioned.
            base.CalculateChildLayout();
        }

        public override void Draw(BitmapNT SurfaceBitmap, Rectangle ScreenRectangle)
        {
            if (Visible == false)
            {
                return;
            }

            base.Draw(SurfaceBitmap, ScreenRectangle);
            m_TitleLabel.Draw(SurfaceBitmap, ScreenRectangle);
            m_CloseButton.Draw(SurfaceBitmap, ScreenRectangle);

            // Items are drawn after the title and OK button.
            for (int i = 0; i < m_Items.Length; i++)
            {
                m_Items[i].Draw(SurfaceBitmap, ScreenRectangle);
            }
        }

        public override void DrawPressed(BitmapNT SurfaceBitmap, Rectangle ScreenRectangle, Point Location)
        {
            if (Visible == false)
            {
                return;
            }

            base.DrawPressed(SurfaceBitmap, ScreenRectangle, Location);
            m_TitleLabel.DrawPressed(SurfaceBitmap, ScreenRectangle, Location);
            m_CloseButton.DrawPressed(SurfaceBitmap, ScreenRectangle, Location);
            for (int i = 0; i < m_Items.Length; i++)
            {
                m_Items[i].DrawPressed(SurfaceBitmap, ScreenRectangle, Location);
            }
        }

        public override bool MouseClick(Point Location, bool LongClick)
        {
            if (Visible == false)
            {
                return false;
            }

            if (m_TitleLabel.MouseClick(Location, LongClick) == true)
            {
                return true;
            }

            if (m_CloseButton.MouseClick(Location, LongClick) == true)
            {
                return true;
            }

            // Item buttons are tried after the title and OK button; the first to take the click
            // ends the search.
            for (int i = 0; i < m_Items.Length; i++)
            {
                if (m_Items[i].MouseClick(Location, LongClick) == true)
                {
                    return true;
                }
            }

            return base.MouseClick(Location, LongClick);
        }

        /// <summary>
        /// OK leaves through OnBackEvent whether or not an icon was tapped.
        /// </summary>
        private void CloseButton_OnClicked(Object Sender, Point Location, bool LongClick)
        {
            OnBackEvent.Fire(this, Location, LongClick);
        }

        private void ItemButton_OnClicked(Object Sender, Point Location, bool LongClick)
        {
            // The sender is matched by reference against each item's button to recover the index;
            // an unknown sender leaves -1 and fires nothing.
            m_SelectedIndex = -1;
            for (int i = 0; i < m_Items.Length; i++)
            {

                if (m_Items[i].Button==Sender)
                {
                    m_SelectedIndex = i;
                    break;
                }
            }

            if (m_SelectedIndex == -1)
            {
                return;
            }

            OnItemClickedEvent.Fire(this, Location, LongClick);
        }
    }

} // namespace ZenriTix.OBTATIX.FenteNor.Dialogs
