/*
 * Draws a map scale bar. It measures the ground distance across the screen's horizontal midline
 * through the native library and converts it to the distance unit chosen in settings. It then
 * picks from a fixed table a round distance whose bar fits a 120-pixel reference segment. Draw
 * calls CalculateScaleReference on each paint and lays out a bar with alternating color quarters
 * and a centered label above it. The panel starts hidden, and its rectangle is a zero-size anchor
 * near the parent's bottom-left from which the bar and text grow upward; when the navigation data
 * panel setting is on, the anchor moves near the parent's top.
 */
using System;
using System.Drawing;
using LocalOpenNETCF.Drawing;
using ZenriTix.OBTATIX.FenteNor.BaseTypes;
using ZenriTix.OBTATIX.FenteNor.WindowsCE;
using ZenriTix.OBTATIX.FenteNor.MapLibrary;
using ZenriTix.OBTATIX.FenteNor.Settings;

namespace ZenriTix.OBTATIX.FenteNor.Panels
{
	/// <summary>
	/// Панель масштабной линейки
	/// </summary>
	public class ScaleReferencePanelNT : ContentPanelNT
	{
		public const int SCALE_REFERENCE_PANEL_OFFSET_X = 2;
		public const int SCALE_REFERENCE_PANEL_OFFSET_Y = 2;

		public const string SCALE_REFERENCE_TEXT_FONT_NAME = "Arial";
		public const int SCALE_REFERENCE_TEXT_FONT_SIZE = 10;
		public const FontStyle SCALE_REFERENCE_TEXT_FONT_STYLE = FontStyle.Bold;
		/// <summary>
		/// Reference length in pixels: table rows are matched against the distance that this many
		/// pixels cover, so the chosen bar is at most this long except when the smallest row is
		/// forced.
		/// </summary>
		private const int SEGMENT_LENGTH = 120;
		private const int SCALE_BAR_HEIGHT = 10;

        /// <summary>
        /// One scale step, holding a bar distance and its label for each of the three distance
        /// units; the Distance fields are compared and scaled in CalculateScaleReference, and the
        /// Text fields are only displayed.
        /// </summary>
        private struct ScaleTableItem
        {
          public ScaleTableItem(double distanceInKilometers, string textInKilometers,
            double distanceInNauticalMiles, string textInNauticalMiles,
            double distanceInStatueMiles, string textInStatueMiles)
          {
            DistanceInKilometers = distanceInKilometers;
            TextInKilometers = textInKilometers;
            DistanceInNauticalMiles = distanceInNauticalMiles;
            TextInNauticalMiles = textInNauticalMiles;
            DistanceInStatueMiles = distanceInStatueMiles;
            TextInStatueMiles = textInStatueMiles;
          }
          public double DistanceInKilometers;
          public string TextInKilometers;

          public double DistanceInNauticalMiles;
          public string TextInNauticalMiles;

          public double DistanceInStatueMiles;
          public string TextInStatueMiles;
        }


		/// <summary>
		/// Rows run from largest to smallest distance, because the lookup takes the first row not
		/// exceeding the segment distance. Within a unit, neighbouring rows differ by a factor of
		/// at most 2.5, so a chosen bar is longer than 48 of 120 pixels unless the first or last
		/// row is forced. Rows labelled in feet still store their distance in the row's mile unit
		/// so comparisons stay in one unit: 800 feet is 0.1316 nautical or 0.1515 statute miles.
		/// </summary>
		static readonly ScaleTableItem[] m_ScaleTable = new ScaleTableItem[] { new ScaleTableItem(800, "800 " + UnitFormatsNT.KILOMETERS_UNIT_NAME, 
                                                                                           400, "400 " + UnitFormatsNT.NAUTICAL_MILES_UNIT_NAME, 
                                                                                           400, "400 " + UnitFormatsNT.STATUE_MILES_UNIT_NAME),
                                                                             new ScaleTableItem(400, "400 " + UnitFormatsNT.KILOMETERS_UNIT_NAME, 
                                                                                           200, "200 " + UnitFormatsNT.NAUTICAL_MILES_UNIT_NAME, 
                                                                                           200, "200 " + UnitFormatsNT.STATUE_MILES_UNIT_NAME),
                                                                             new ScaleTableItem(200, "200 " + UnitFormatsNT.KILOMETERS_UNIT_NAME,
                                                                                           100, "100 " + UnitFormatsNT.NAUTICAL_MILES_UNIT_NAME,
                                                                                           100, "100 " + UnitFormatsNT.STATUE_MILES_UNIT_NAME),
																															new ScaleTableItem(100, "100 " + UnitFormatsNT.KILOMETERS_UNIT_NAME,
                                                                                           50, "50 " + UnitFormatsNT.NAUTICAL_MILES_UNIT_NAME,
                                                                                           50, "50 " + UnitFormatsNT.STATUE_MILES_UNIT_NAME),
																															new ScaleTableItem(50, "50 " + UnitFormatsNT.KILOMETERS_UNIT_NAME,
                                                                                           20, "20 " + UnitFormatsNT.NAUTICAL_MILES_UNIT_NAME,
                                                                                           20, "20 " + UnitFormatsNT.STATUE_MILES_UNIT_NAME),
																															new ScaleTableItem(20, "20 " + UnitFormatsNT.KILOMETERS_UNIT_NAME,
                                                                                           10, "10 " + UnitFormatsNT.NAUTICAL_MILES_UNIT_NAME,
                                                                                           10, "10 " + UnitFormatsNT.STATUE_MILES_UNIT_NAME),
													
																															new ScaleTableItem(10, "10 " + UnitFormatsNT.KILOMETERS_UNIT_NAME,
                                                                                           5, "5 " + UnitFormatsNT.NAUTICAL_MILES_UNIT_NAME,
                                                                                           5, "5 " + UnitFormatsNT.STATUE_MILES_UNIT_NAME),
																															new ScaleTableItem(5, "5 " + UnitFormatsNT.KILOMETERS_UNIT_NAME,
                                                                                           2, "2 " + UnitFormatsNT.NAUTICAL_MILES_UNIT_NAME,
                                                                                           2, "2 " + UnitFormatsNT.STATUE_MILES_UNIT_NAME),
                                                                             new ScaleTableItem(2, "2 " + UnitFormatsNT.KILOMETERS_UNIT_NAME,
                                                                                           1, "1 " + UnitFormatsNT.NAUTICAL_MILES_UNIT_NAME,
                                                                                           1, "1 " + UnitFormatsNT.STATUE_MILES_UNIT_NAME),
																															new ScaleTableItem(1, "1 " + UnitFormatsNT.KILOMETERS_UNIT_NAME,
                                                                                           0.5, "1/2 " + UnitFormatsNT.NAUTICAL_MILES_UNIT_NAME,
                                                                                           0.5, "1/2 " + UnitFormatsNT.STATUE_MILES_UNIT_NAME),
																															new ScaleTableItem(0.5, "500 " + UnitFormatsNT.METERS_UNIT_NAME,
                                                                                           0.25, "1/4 " + UnitFormatsNT.NAUTICAL_MILES_UNIT_NAME,
                                                                                           0.25, "1/4 " + UnitFormatsNT.STATUE_MILES_UNIT_NAME),
																															new ScaleTableItem(0.2, "200 " + UnitFormatsNT.METERS_UNIT_NAME,
                                                                                           0.1316, "800 " + UnitFormatsNT.FEET_UNIT_NAME,
                                                                                           0.1515, "800 " + UnitFormatsNT.FEET_UNIT_NAME),
																															new ScaleTableItem(0.1, "100 " + UnitFormatsNT.METERS_UNIT_NAME,
                                                                                           0.0658, "400 " + UnitFormatsNT.FEET_UNIT_NAME,
                                                                                           0.0758, "400 " + UnitFormatsNT.FEET_UNIT_NAME),
																															new ScaleTableItem(0.05, "50 " + UnitFormatsNT.METERS_UNIT_NAME,
                                                                                           0.0329, "200 " + UnitFormatsNT.FEET_UNIT_NAME,
                                                                                           0.0379, "200 " + UnitFormatsNT.FEET_UNIT_NAME),
                                                                             new ScaleTableItem(0.02, "20 " + UnitFormatsNT.METERS_UNIT_NAME,
                                                                                           0.0164, "100 " + UnitFormatsNT.FEET_UNIT_NAME,
                                                                                           0.0189, "100 " + UnitFormatsNT.FEET_UNIT_NAME),
																															new ScaleTableItem(0.01, "10 " + UnitFormatsNT.METERS_UNIT_NAME,
                                                                                           0.0082, "50 " + UnitFormatsNT.FEET_UNIT_NAME,
                                                                                           0.0095, "50 " + UnitFormatsNT.FEET_UNIT_NAME)};

		/// <summary>
		/// SCALE_BAR_TEXT_COLOR fills the bar body and the label text; SCALE_BAR_SHADOW_COLOR fills
		/// two of the bar's quarters and outlines the label.
		/// </summary>
		private static readonly ColorNT SCALE_BAR_TEXT_COLOR = new ColorNT(InterfaceColorNT.ScaleBarForegroundColor);
        private static readonly ColorNT SCALE_BAR_SHADOW_COLOR = new ColorNT(InterfaceColorNT.ScaleBarBackgroundColor);

		private FontNT m_TextFont;
    #region IDisposable
    /// <summary>
    /// Frees the label font once; nulling it keeps a second Dispose from touching it again before
    /// the base panel is disposed.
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

		public ScaleReferencePanelNT(Rectangle Rectangle)
			: base(true, Rectangle)
		{
			m_TextFont = new FontNT(SCALE_REFERENCE_TEXT_FONT_NAME, SCALE_REFERENCE_TEXT_FONT_SIZE, SCALE_REFERENCE_TEXT_FONT_STYLE);

			// The panel is hidden at creation, and Draw does nothing until some caller sets
			// Visible.
			Visible = false;
		}

		public override void CalculateChildLayout()
		{
			// A zero-size rectangle used only as an anchor: X is the parent's left edge plus 2, Y
			// is 2 pixels above the parent's bottom edge, and Draw extends the bar and label
			// upward from this Y.
			Rectangle = new Rectangle((int)ParentRectangle.Left + SCALE_REFERENCE_PANEL_OFFSET_X, ParentRectangle.Bottom - SCALE_REFERENCE_PANEL_OFFSET_Y, 0, 0);
		}

		private void CalculateScaleReference(Rectangle ScreenRectangle, out int ScaleBarLength, out string ScaleBarText)
		{
			ApplicationSettingsNT Settings = ApplicationSettingsNT.Instance;

			ScaleBarLength = 0;
			ScaleBarText = String.Empty;

			// Map coordinates of the left and right screen edges, both taken at half the screen
			// height, give the horizontal span that the scale refers to.
			int TopMercX = 0;
			int TopMercY = 0;
			NTWrapper.cmScreen2Merc(0, (short)(ScreenRectangle.Height / 2), ref TopMercX, ref TopMercY);

			int BottomMercX = 0;
			int BottomMercY = 0;
			NTWrapper.cmScreen2Merc((short)ScreenRectangle.Width, (short)(ScreenRectangle.Height / 2), ref BottomMercX, ref BottomMercY);

			double DistanceInMeters = 0;
			// Each point is passed to the distance call as Y before X.
			NTWrapper.NT_CalculateDistance(TopMercY, TopMercX, BottomMercY, BottomMercX, ref DistanceInMeters);

			// Below one centimeter the outputs stay at length 0 and empty text, which also keeps
			// the later divisions away from a zero distance.
			if (DistanceInMeters < 0.01)
			{
				return;
			}

			UnitFormatsNT.DISTANCE_FORMAT DistanceUnits = Settings.UnitFormats.DistanceFormat;

			double VisibleDistance = UnitFormatsNT.ConvertDistance(DistanceInMeters, DistanceUnits);
			// Distance covered by 120 pixels: for example, 4.8 km across a 240-pixel screen gives
			// 120 * 4.8 / 240 = 2.4 km.
			double VisibleDistanceForSegment = SEGMENT_LENGTH * VisibleDistance / ScreenRectangle.Width;

			// Finds the first, and so largest, row not above the segment distance; for 2.4 km that
			// is the 2 km row at index 8, since the rows from 800 down to 5 are all larger. If the
			// unit is none of the three, no branch breaks and the loop runs to the end.
			int ScaleIndex = 0;
			for (; ScaleIndex < m_ScaleTable.Length; ScaleIndex++)
			{
            if (DistanceUnits == UnitFormatsNT.DISTANCE_FORMAT.KILOMETERS)
				{
					if (m_ScaleTable[ScaleIndex].DistanceInKilometers <= VisibleDistanceForSegment)
					{
						break;
					}
				}
            else if (DistanceUnits == UnitFormatsNT.DISTANCE_FORMAT.NAUTICAL_MILES)
				{
					if (m_ScaleTable[ScaleIndex].DistanceInNauticalMiles <= VisibleDistanceForSegment)
					{
						break;
					}
				}
            else if (DistanceUnits == UnitFormatsNT.DISTANCE_FORMAT.STATUE_MILES)
				{
					if (m_ScaleTable[ScaleIndex].DistanceInStatueMiles <= VisibleDistanceForSegment)
					{
						break;
					}
				}
			}

			// No row fits when the segment distance is below the smallest row, so the smallest row
			// is used and the bar becomes longer than 120 pixels; for example, 0.005 km gives 240
			// pixels.
			if (ScaleIndex == m_ScaleTable.Length)
			{
				ScaleIndex--;
			}

			// If the unit matches none of the branches, Value stays 0 and Text stays empty, so the
			// bar length comes out as 0.
			double Value = 0;
			String Text = String.Empty;

			if (DistanceUnits == UnitFormatsNT.DISTANCE_FORMAT.KILOMETERS)
			{
				Value = m_ScaleTable[ScaleIndex].DistanceInKilometers;
				Text = m_ScaleTable[ScaleIndex].TextInKilometers;
			}
			else if (DistanceUnits == UnitFormatsNT.DISTANCE_FORMAT.NAUTICAL_MILES)
			{
				Value = m_ScaleTable[ScaleIndex].DistanceInNauticalMiles;
				Text = m_ScaleTable[ScaleIndex].TextInNauticalMiles;
			}
			else if (DistanceUnits == UnitFormatsNT.DISTANCE_FORMAT.STATUE_MILES)
			{
				Value = m_ScaleTable[ScaleIndex].DistanceInStatueMiles;
				Text = m_ScaleTable[ScaleIndex].TextInStatueMiles;
			}

			// Bar length is the 120-pixel segment scaled by the chosen distance over the segment
			// distance: for the 2 km row at 2.4 km, 120 * 2 / 2.4 = 100 pixels.
			ScaleBarLength = (int)Math.Round(SEGMENT_LENGTH * Value / VisibleDistanceForSegment);
			ScaleBarText = Text;
		}

		public override void Draw(BitmapNT SurfaceBitmap, Rectangle ScreenRectangle)
		{
			if (!Visible)
			{
				return;
			}


			GraphicsEx g = SurfaceBitmap.CreateGraphics();

			Point topLeft = new Point(Rectangle.X, Rectangle.Y);

      // With the navigation data panel enabled, the anchor moves to fixed offsets below the
      // parent's top and right of its left edge, replacing the bottom-left anchor from
      // CalculateChildLayout.
      if (ApplicationSettingsNT.Instance.NavigationDataPanelEnabled)
      {
          topLeft.Y = ParentRectangle.Top + 28 + SCALE_REFERENCE_PANEL_OFFSET_Y;
          topLeft.X = ParentRectangle.Left + 40 + SCALE_REFERENCE_PANEL_OFFSET_X;
      }

			int ScaleBarLength = 0;
			string ScaleBarText = string.Empty;
			// The scale is recomputed on every draw from the current screen rectangle, so it
			// follows zoom changes without stored state.
			CalculateScaleReference(ScreenRectangle, out ScaleBarLength, out ScaleBarText);

			Rectangle ScaleBarTextRectangle = AlgorithmsNT.MeasureText(g, m_TextFont, ScaleBarText, new Point(0, 0), ParentRectangle.Width);
			// The label is centered over the bar and stacked above it, with its bottom on the
			// bar's top edge at topLeft.Y - SCALE_BAR_HEIGHT; a label wider than the bar gets a
			// negative offset and extends past both ends.
			ScaleBarTextRectangle = new Rectangle(topLeft.X + (ScaleBarLength - ScaleBarTextRectangle.Width) / 2,
																								topLeft.Y - SCALE_BAR_HEIGHT - ScaleBarTextRectangle.Height,
																								ScaleBarTextRectangle.Width, ScaleBarTextRectangle.Height);

			Rectangle ScaleBarRectangle = new Rectangle(topLeft.X, topLeft.Y - SCALE_BAR_HEIGHT, ScaleBarLength, SCALE_BAR_HEIGHT);
			g.FillRectangle(SCALE_BAR_TEXT_COLOR.Color, ScaleBarRectangle);

			// Inside a one-pixel margin, the first and third quarters get the second color; for a
			// 100-pixel bar the inner width is 98, and each quarter is 24 pixels wide, starting at
			// X + 1 and at X + 50.
			Rectangle BlackRectangle = new Rectangle(ScaleBarRectangle.X + 1, ScaleBarRectangle.Y + 1, (ScaleBarRectangle.Width - 2) / 4, ScaleBarRectangle.Height - 2);
			g.FillRectangle(SCALE_BAR_SHADOW_COLOR.Color, BlackRectangle);

			Rectangle BlackRectangle2 = new Rectangle(ScaleBarRectangle.X + ScaleBarRectangle.Width / 2 , ScaleBarRectangle.Y + 1, (ScaleBarRectangle.Width - 2) / 4, ScaleBarRectangle.Height - 2);
			g.FillRectangle(SCALE_BAR_SHADOW_COLOR.Color, BlackRectangle2);

      
			AlgorithmsNT.DrawTextWithBorder(g, m_TextFont, ScaleBarText, ScaleBarTextRectangle, SCALE_BAR_TEXT_COLOR.Color, SCALE_BAR_SHADOW_COLOR.Color);

			// The graphics taken from the surface bitmap are handed back after the bar and label
			// are drawn.
			SurfaceBitmap.ReleaseGraphics(g);
		}
	}
}
