/*
 * Draws a map orientation control and turns taps on it into one of two click events. When
 * NTWrapper.NT_IsNorthUpWork() returns more than zero, it draws a bordered square with a small
 * rotated arrow. Otherwise it draws a larger rotated arrow with a localized label and uses a
 * circular hit area. Initilize must supply the MapInfoNT before Draw runs, because both drawing
 * branches rotate the arrow by m_MapInfo.Angle. IsCircleArrow is queried on every draw, hit test
 * and click, so the mode follows the native state without being cached.
 */
using System;
using System.Drawing;
using LocalOpenNETCF.Drawing;
using ZenriTix.OBTATIX.FenteNor;
using ZenriTix.OBTATIX.FenteNor.BaseTypes;
using ZenriTix.OBTATIX.FenteNor.WindowsCE;
using ZenriTix.OBTATIX.FenteNor.Settings;
using ZenriTix.OBTATIX.FenteNor.MapLibrary;
using ZenriTix.OBTATIX.FenteNor.Localization;

namespace ZenriTix.OBTATIX.FenteNor.Panels
{
	/// <summary>
	/// Панель ориентации карты (стрелка севера/треки)
	/// </summary>
	public class RotationPanelNT : ContentPanelNT
	{
		private const string ROTATION_PANEL_TEXT_FONT_NAME = "Arial";
		private const int ROTATION_PANEL_TEXT_FONT_SIZE = 7;
		private const FontStyle ROTATION_PANEL_TEXT_FONT_STYLE = FontStyle.Regular;
		private const int ROTATION_PEN_WIDTH = 1;

		private FontNT m_TextFont;
		private IRealApplicationNT m_IRealApplication;
		private MapInfoNT m_MapInfo;

		public event OnClickedHandlerNT OnNorthUpClickedEvent;
		public event OnClickedHandlerNT OnTrackUpClickedEvent;

        private static readonly ColorNT ROTATION_PANEL_COLOR = new ColorNT(InterfaceColorNT.RotationPanelColor);
        private static readonly ColorNT ROTATION_PANEL_SHADOW_COLOR = new ColorNT(InterfaceColorNT.RotationPanelShadowColor);
		/// <summary>
		/// Closed outline (the first point is repeated last) centered on the origin, with its tip
		/// at negative Y so it points up on screen before rotation; the big polygon is this one
		/// scaled by 5/3.
		/// </summary>
		private static readonly Point[] ROTATION_PANEL_NORTH_ARROW_POLYGON_SMALL =
			new Point[]	{ new Point(0, 3),
																new Point(-6, 6),
																new Point(0, -9),
																new Point(6, 6),
																new Point(0, 3) };

		private static readonly Point[] ROTATION_PANEL_NORTH_ARROW_POLYGON_BIG =
			new Point[]	{ new Point(0, 5),
																new Point(-10, 10),
																new Point(0, -15),
																new Point(10, 10),
																new Point(0, 5) };

		public RotationPanelNT(Rectangle Rectangle)
			: base(true, Rectangle, ContentPanelLayoutModeNT.Standard, ColorNT.Empty, PanelBaseBackgroundModeNT.CompletelyOpaque)
		{
			m_TextFont = new FontNT(ROTATION_PANEL_TEXT_FONT_NAME, ROTATION_PANEL_TEXT_FONT_SIZE, ROTATION_PANEL_TEXT_FONT_STYLE);
		}

		/// <summary>
		/// Stores the map and application references; this must be called before the first Draw,
		/// which reads m_MapInfo.Angle.
		/// </summary>
		public void Initilize(MapInfoNT MapInfo, IRealApplicationNT IRealApplication)
		{
			m_IRealApplication = IRealApplication;
			m_MapInfo = MapInfo;
		}
    #region IDisposable

    /// <summary>
    /// Releases the text font once and nulls it so a repeated Dispose skips it, then lets the base
    /// panel clean up.
    /// </summary>
    public override void Dispose()
    {
      if (m_TextFont != null)
      {
        m_TextFont.Dispose();
        m_TextFont = null;
      }
      base.Dispose();
    }

    #endregion

		public override void CalculateChildLayout()
		{
			int OffsetX = LayoutNT.GetSize(LayoutSizesNT.ROTATION_PANEL_X_OFFSET_SIZE);
			int OffsetY = LayoutNT.GetSize(LayoutSizesNT.ROTATION_PANEL_Y_OFFSET_SIZE);
			int RotationPanelSize = LayoutNT.GetSize(LayoutSizesNT.ROTATION_PANEL_SIDE_SIZE);

			// Rebuilds the bounds from the parent's current origin, so this must run again after
			// the parent moves; width and height are both the side size, giving a square.
			Rectangle = new Rectangle(ParentRectangle.X + OffsetX, ParentRectangle.Y + OffsetY, RotationPanelSize, RotationPanelSize);
		}

        private bool IsCircleArrow()
        {
            return (NTWrapper.NT_IsNorthUpWork() <= 0);
        }

		public override void Draw(BitmapNT SurfaceBitmap, Rectangle ScreenRectangle)
		{
			if (!Visible)
			{
				return;
			}

			GraphicsEx g = SurfaceBitmap.CreateGraphics();
			
			// The border rectangle is widened by the pen width on the right only; its height is
			// unchanged.
			Rectangle r = new Rectangle(Rectangle.X, Rectangle.Y, Rectangle.Width + ROTATION_PEN_WIDTH, Rectangle.Height);

            if (!IsCircleArrow())
            {
                AlgorithmsNT.DrawRectangleWithBorder(g, ROTATION_PANEL_COLOR, ROTATION_PANEL_SHADOW_COLOR, ROTATION_PEN_WIDTH, r);

                // The arrow is rotated around (0,0) first and then shifted to the panel center;
                // shifting before rotating would swing it around the wrong point.
                Point Origin = new Point(Rectangle.X + Rectangle.Width / 2, Rectangle.Y + Rectangle.Height / 2);

                Point[] Arrow = AlgorithmsNT.RotatePolygon(ROTATION_PANEL_NORTH_ARROW_POLYGON_SMALL, m_MapInfo.Angle);
                Arrow = AlgorithmsNT.ShiftPolygon(Arrow, Origin);

                OSWrapperNT.DrawPolygon(g, Arrow, ROTATION_PANEL_SHADOW_COLOR.Color, ROTATION_PANEL_COLOR.Color);
            }
            else
            {
                Point Origin = new Point(Rectangle.X + Rectangle.Width / 2, Rectangle.Y + Rectangle.Height / 2);

                Point[] Arrow = AlgorithmsNT.RotatePolygon(ROTATION_PANEL_NORTH_ARROW_POLYGON_BIG, m_MapInfo.Angle);
                Arrow = AlgorithmsNT.ShiftPolygon(Arrow, Origin);

                OSWrapperNT.DrawPolygon(g, Arrow, ROTATION_PANEL_SHADOW_COLOR.Color, ROTATION_PANEL_COLOR.Color);

                string Text = LocalizerNT.Localize("ROTATION_NORTH_DIRECTION_SIGN");


                // The label is measured at the origin, then centered in the panel with an extra 2
                // pixels to the right; for example, width 40 and text width 10 give X + 17.
                Rectangle TextSize = AlgorithmsNT.MeasureText(g, m_TextFont, Text, new Point(0, 0), Width);
                TextSize = new Rectangle(2 + X + (Width - TextSize.Width) / 2, Y + (Height - TextSize.Height) / 2, TextSize.Width, TextSize.Height);

                g.DrawString(Text, m_TextFont, ColorNT.MapPanelsTextColor.Color, TextSize);
            }
			// The graphics taken from the surface bitmap are handed back after either branch.
			SurfaceBitmap.ReleaseGraphics(g);
		}

		public override bool MouseClick(Point Location, bool LongClick)
		{
			if (!Visible)
			{
				return false;
			}

			if (!IntersectsWith(Location))
			{
				return false;
			}
            // While NT_IsPerspectiveWork() is 1 or more, a tap inside the panel is consumed (true
            // is returned) but no event is raised.
            if (NTWrapper.NT_IsPerspectiveWork() >= 1)
                return true;
            // The event matches the drawn mode: the square form fires OnNorthUpClickedEvent and
            // the circle form fires OnTrackUpClickedEvent; both pass false as the long-click
            // argument whatever LongClick was.
            if (!IsCircleArrow())
            {
                if (OnNorthUpClickedEvent != null)
                {
                    OnNorthUpClickedEvent(this, Location, false);
                }
            }
            else
            {
                if (OnTrackUpClickedEvent != null)
                {
                    OnTrackUpClickedEvent(this, Location, false);
                }
            }
            return true;
		}

		public override bool IntersectsWith(Point Location)
		{
			if (!Visible)
			{
				return false;
			}

			if (!base.IntersectsWith(Location))
			{
				return false;
			}

            // In square mode the base rectangle test is enough; in circle mode the point must also
            // lie within half the width of the center.
            if (!IsCircleArrow())
                return true;

            Point Center = new Point(Rectangle.X + Rectangle.Width / 2, Rectangle.Y + Rectangle.Height / 2);
            double Distance = Math.Sqrt((Location.X - Center.X) * (Location.X - Center.X) + (Location.Y - Center.Y) * (Location.Y - Center.Y));
            // The radius uses integer division, so width 40 gives 20; a point 15 pixels right of
            // and 15 below the center (distance about 21.2) is rejected even though it lies inside
            // the rectangle.
            if (Distance > Rectangle.Width / 2)
                return false;

			return true;
		}
	}
}
