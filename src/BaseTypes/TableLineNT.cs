/*
 * Lays out and draws a table row: an icon column at the left, text after it, and for mark-folder
 * values a right-hand box with the folder's mark count. Setting Value feeds the icon keeper and
 * count label and places them in rectangles computed here, which are empty while Value is null.
 * Draw paints the base row, then the icon and label when enabled.
 */
using System;
using System.Drawing;
using ZenriTix.OBTATIX.FenteNor.WindowsCE;
using ZenriTix.OBTATIX.FenteNor.MapLibrary;
using LocalOpenNETCF.Drawing;

namespace ZenriTix.OBTATIX.FenteNor.BaseTypes
{  
  public class TableLineNT:ListLineNT
  {
    // Fields
    private const double DISTANCE_COLUMN_RATIO = 0.25;
    /// <summary>
    /// Created with the whole row rectangle; moved into ImageRectangle when a value is set.
    /// </summary>
    private IconKeeperNT m_IconKeeper = null;
    private LabelNT m_AdditionalInfo = null;

    public TableLineNT(Rectangle Rectangle, FontNT Font)
      : this(true, Rectangle, Font)
		{ }

    public TableLineNT(bool Visible, Rectangle Rectangle, FontNT Font)
			: base(Visible, Rectangle, Font)
		{
      m_IconKeeper = new IconKeeperNT(Rectangle);
      m_AdditionalInfo = new LabelNT(Rectangle, FontNT.ListItemFont, string.Empty);
      m_AdditionalInfo.TextPosition = TextPositionNT.StandardRight;
		}

    //AUXILARY METHODS
    #region IDisposable implementation
    public override void Dispose()
    {
      // Children are released before the base and nulled, so a second Dispose skips them.
      if(m_IconKeeper != null)
      {
        m_IconKeeper.Dispose();
        m_IconKeeper = null;
      }
      if(m_AdditionalInfo != null)
      {
        m_AdditionalInfo.Dispose();
        m_AdditionalInfo = null;
      }

      base.Dispose();
    }
    #endregion

    #region Member access

    public override ListItemValueNT Value
    {
      get { return base.Value; }
      set
      {
        base.Value = value;

        // Hard cast: a non-TableItemValueNT value throws here, while null skips the block and
        // leaves the icon keeper as it was.
        TableItemValueNT tableItemValue = (TableItemValueNT)Value;
        if (tableItemValue != null)
        {
          m_IconKeeper.Bitmap = tableItemValue.Bitmap;
          // Read after base.Value is set, since ImageRectangle is empty while Value is null.
          m_IconKeeper.Rectangle = ImageRectangle;
        }

        MarkFolderValueNT markFolderValue = Value as MarkFolderValueNT;
        if (markFolderValue != null )
        {
          // d3 pads to three digits, so 7 marks show as (007).
          m_AdditionalInfo.Text = "(" + markFolderValue.MarkFolder.MarksInFolderNum.ToString("d3") + ")";
          // This is set only for folders. For other values the label text is cleared.
          m_AdditionalInfo.Rectangle = DistanceRectangle;
        }
        else
        {
          m_AdditionalInfo.Text = string.Empty;
        }
      }
    }

    public override Rectangle TextRectangle
		{
			get
			{
				if (Value == null)
				{
					return Rectangle.Empty;
				}
				int offsetSize = LayoutNT.GetSize(
					LayoutSizesNT.LIST_VIEW_ITEM_TEXT_X_OFFSET_SIZE);
				int offsetY = LayoutNT.GetSize(
					LayoutSizesNT.LIST_VIEW_ITEM_TEXT_Y_OFFSET_SIZE);
        // With X 0, Width 240, IconBoxWidth 40 and offset 4, text starts at 44 and is 240 - 40 - 8
        // = 188 wide; folder rows lose DistanceBoxWidth more so text stops short of
        // DistanceRectangle.
        Rectangle textRectangle = new Rectangle(
					X + ListViewNT.IconBoxWidth + offsetSize,
					Y + offsetY,
					Width - ListViewNT.IconBoxWidth - 2 * offsetSize,
					Height - 2 * offsetY);
        MarkFolderValueNT markFolderValue = Value as MarkFolderValueNT;
        if (markFolderValue != null )
        {
          textRectangle.Width = textRectangle.Width - ListViewNT.DistanceBoxWidth;
        }
        return textRectangle;
			}
		}

    public Rectangle DistanceRectangle
    {
      get
      {
        if (Value == null)
        {
          return Rectangle.Empty;
        }
        int offsetY = LayoutNT.GetSize(LayoutSizesNT.LIST_VIEW_ITEM_TEXT_Y_OFFSET_SIZE);
        // Covers the last DistanceBoxWidth pixels of the row, inset vertically like the text.
        Rectangle distanceRectangle = new Rectangle(
          Right - ListViewNT.DistanceBoxWidth, Y + offsetY,
          ListViewNT.DistanceBoxWidth,Height - 2 * offsetY);
        return distanceRectangle;
      }
    }

    public Rectangle ImageRectangle
		{
			get
			{
				if (Value == null)
				{
					return Rectangle.Empty;
				}
        Rectangle imageRectangle = new Rectangle(X, Y, ListViewNT.IconBoxWidth, Height);
        return imageRectangle;
			}
		}
    #endregion

    #region Drawing methods
    public override void Draw(BitmapNT SurfaceBitmap, Rectangle ScreenRectangle)
		{
			if (!Visible)
			{
				return;
			}
      base.Draw(SurfaceBitmap, ScreenRectangle);
			// A disabled row keeps only the base drawing, without icon or count label.
			if (!Enabled)
			{
				return;
			}
      m_IconKeeper.Draw(SurfaceBitmap, ScreenRectangle);
      m_AdditionalInfo.Draw(SurfaceBitmap, ScreenRectangle);
    }
    #endregion
  }
}
