/*
 * List row with fixed interface colors. Its text color follows its selection, and its click fires
 * whenever the point lies in its rectangle.
 */
using System.Drawing;
using ZenriTix.OBTATIX.FenteNor.WindowsCE;
using ZenriTix.OBTATIX.FenteNor;
using LocalOpenNETCF.Drawing;

namespace ZenriTix.OBTATIX.FenteNor.BaseTypes
{
	public class ListLineNT : ListItemNT
	{
		private static readonly ColorNT NORMAL_FOREGROUND_COLOR = new ColorNT(InterfaceColorNT.ListTextColor);
		private static readonly ColorNT SELECTED_FOREGROUND_COLOR = new ColorNT(InterfaceColorNT.ListSelectedTextColor);
		private static readonly ColorNT NORMAL_BACKGROUND_COLOR = new ColorNT(InterfaceColorNT.ContentPanelBackgroundColor);

		public ListLineNT(Rectangle Rectangle, FontNT Font) : this(true, Rectangle, Font) {}
		public ListLineNT(bool Visible, Rectangle Rectangle, FontNT Font) : base(Visible, Rectangle, Font, NORMAL_FOREGROUND_COLOR, NORMAL_BACKGROUND_COLOR)
		{
		}

		public override bool Selected
		{
			get
			{
				return base.Selected;
			}
			set
			{
				// The color is swapped before the flag is stored, so a row selected only through
				// its value keeps the normal text color.
				ForegroundColor = (value)? SELECTED_FOREGROUND_COLOR : NORMAL_FOREGROUND_COLOR;
				base.Selected = value;
			}
		}
		
		public override bool MouseClick(Point Location, bool LongClick)
		{
			if (!Visible || !Enabled) return false;

			// Hit test by rectangle alone, regardless of background mode. Outside the rectangle
			// the base checks fail the same way and return false.
			if (Rectangle.Contains(Location.X, Location.Y))
			{
				FireClickedEvent(this, Location, LongClick);
				return true;
			}

			return base.MouseClick(Location, LongClick);
		}
	}
}
