/*
 * Static drawing and formatting helpers that work on points, angles, times, text and bitmaps. They
 * cover polygon rotation and offsets, angle and bearing maths, time strings, text fitting and
 * wrapping, outlined shapes, bitmap blits, byte packing and small string utilities. Text drawing
 * runs DrawTextIntoRectangle → SplitText → TrimText (a binary search on measured widths) and
 * TrimTextWithDots, all measuring with the same GraphicsEx and FontNT, so every width is in the
 * same pixels. DrawImage picks one of three blit paths from the bitmap's alpha array and
 * colour-key flag. Every member is static and the class keeps no state between calls.
 */
namespace ZenriTix.OBTATIX.FenteNor {
	using System;
	using System.Drawing;
	using System.Text;
	using System.Collections;
	using System.Globalization;
	using System.IO;
	
	using ZenriTix.OBTATIX.FenteNor.BaseTypes;
	using ZenriTix.OBTATIX.FenteNor.MapLibrary;
	using ZenriTix.OBTATIX.FenteNor.WindowsCE;
	using ZenriTix.OBTATIX.FenteNor.Localization;

	using LocalOpenNETCF.Drawing;


	/// <summary>
	/// Holds only static members and a constant, so it is used without an instance.
	/// </summary>
	public class AlgorithmsNT {

		/// <summary>
		/// Length of the text buffers handed to the engine's XML reads.
		/// </summary>
		public const int MAX_PATH = 260;

		/// <summary>
		/// Rotates the polygon about the origin by Angle degrees, clockwise on the screen.
		/// </summary>
		public static Point[] RotatePolygon(Point[] Polygon, int Angle) {
			// Applies the 2-D rotation matrix and rounds each coordinate to the nearest pixel.
			// Example: (10,0) at Angle 90 gives Cos≈0 and Sin=1, so the point becomes (0,10).
			double Radians = Angle * Math.PI / 180.0;
			double Cos = Math.Cos(Radians), Sin = Math.Sin(Radians);
			// Returns a new array and leaves the input polygon unchanged; an empty polygon yields
			// an empty array.
			Point[] Result = new Point[Polygon.Length];
			for (int i = 0; i < Polygon.Length; i++) {
				Result[i] = new Point((int)Math.Round(Polygon[i].X * Cos - Polygon[i].Y * Sin), (int)Math.Round(Polygon[i].X * Sin + Polygon[i].Y * Cos));
			}
			return Result;
		}

		/// <summary>
		/// Moves every point of the polygon by Offset.
		/// </summary>
		public static Point[] ShiftPolygon(Point[] Polygon, Point Offset) {
			// Like RotatePolygon, this builds a new array, so rotating first and then shifting
			// turns a shape about its own origin and then places it.
			Point[] Result = new Point[Polygon.Length];
			for (int i = 0; i < Polygon.Length; i++) {
				Result[i] = new Point(Polygon[i].X + Offset.X, Polygon[i].Y + Offset.Y);
			}
			return Result;
		}

		/// <summary>
		/// Difference between angles in degrees. Result should be between 0.0 and 180.0.
		/// </summary>
		public static double DifferenceBetweenAngles(double FirstAngle, double SecondAngle) {
		
			while (FirstAngle < 0.0) FirstAngle +=360.0;
			while (FirstAngle >= 360.0) FirstAngle -=360.0;
			while (SecondAngle < 0.0) SecondAngle +=360.0;
			while (SecondAngle >= 360.0) SecondAngle -=360.0;
			double Temp1;
			// Once both angles are folded into [0,360), they are ordered so the smaller comes
			// first.
			if (SecondAngle < FirstAngle) {
				Temp1 = FirstAngle;
				FirstAngle = SecondAngle;
				SecondAngle = Temp1;
			}
			// The result is the shorter of the direct gap and the gap that wraps through 0.
			// Example: 350 and 10 become 10 and 350, giving 340 and 20, so 20 is returned.
			double Temp2 = SecondAngle - FirstAngle;
			double Temp3 = FirstAngle + 360 - SecondAngle;
			return(Math.Min(Temp2, Temp3));
		
		}




		public static double DistanceBeetwenTwoLocation(int Lat1, int Lon1, int Lat2, int Lon2) {
			return 0;
		}




		public static string MakeShortestDateTimeRepresentation(DateTime DateTimeToReresent) {
		
			// Converts to local time before formatting, so the fields read below are local.
			DateTimeToReresent = DateTimeToReresent.ToLocalTime();
			string MonthString;
			string DayString;
			string HourString;
			string MinuteString;
			string SecondString;

			string YearString = DateTimeToReresent.Year.ToString();
		
			MonthString = DateTimeToReresent.Month.ToString();
			// Each field is zero-padded to two digits by hand, e.g. month 3 becomes "03".
			if (MonthString.Length == 1) MonthString = "0" + MonthString;
		
			DayString = DateTimeToReresent.Day.ToString();
			if (DayString.Length == 1) DayString = "0" + DayString;
		
			HourString = DateTimeToReresent.Hour.ToString();
			if (HourString.Length == 1) HourString = "0" + HourString;
		
			MinuteString = DateTimeToReresent.Minute.ToString();
			if (MinuteString.Length == 1) MinuteString = "0" + MinuteString;
		
			SecondString = DateTimeToReresent.Second.ToString();
			if (SecondString.Length == 1) SecondString = "0" + SecondString;
			
			// Only day/month and hours:minutes are returned, e.g. 5 March 14:07 gives "05/03
			// 14:07"; year and seconds are not in the output.
			return DayString + "/" + MonthString + " " + HourString + ":" + MinuteString;

		}




		/// <summary>
		/// Time between two points in hours. If speed equal zero, return "".
		/// </summary>
		public static string MakeDateTimeRepresentationByDistanceSpeed(double DistanceKm, double SpeedKmH) {

			// Speeds below 0.01 km/h, including zero and negatives, give an empty string instead
			// of an infinite or negative time.
			if (SpeedKmH < 0.01) return string.Empty;

			// Converts hours to seconds. Example: 30 km at 60 km/h is 0.5 h, or 1800 s, which
			// MakeDateTimeRepresentation turns into "30:00".
			double TimeInSeconds = (DistanceKm/SpeedKmH)*3600.0;

			return MakeDateTimeRepresentation(TimeInSeconds);

		}




		/// <summary>
		/// Takes whole hours off first, then minutes from the remainder, then seconds, truncating
		/// each toward zero.
		/// </summary>
		public static string MakeDateTimeRepresentation(double TimeInSeconds) {
		
			string Result = string.Empty;
			//otrzymuję godziny
			int Hours = (int)(TimeInSeconds/3600.0);
			TimeInSeconds -= Hours * 3600.0;
			
			// There are two formats. With at least one hour the result is hours, the localized
			// hour unit and minutes, with seconds dropped; under an hour it is minutes:seconds.
			// Example: 3725 s gives hours 1 and minutes 2, so "01" + unit + "02"; 125 s gives
			// "02:05".
			if (Hours > 0) {
				Result += Hours.ToString("d2") + LocalizerNT.Localize("UNITS_TIME_HOUR"); 
			} 

			//otrzymuję minuty
			int Minutes = (int)(TimeInSeconds/60.0);
			TimeInSeconds -= Minutes * 60.0;
				
			if (Hours > 0) 
				Result += Minutes.ToString("d2"); 
			else
				Result += Minutes.ToString("d2") + ":"; 

			//otrzymuję sekundy
			int Sekundy = (int)TimeInSeconds;

			if (Hours <= 0)
				Result += Sekundy.ToString("d2");

			return Result;
		}




		/// <summary>
		/// Returns the part of TextToTrim that fits in MaximalLength pixels, keeping the start when
		/// ToTrimOnRightSide is true and the end otherwise. Text that already fits comes back
		/// whole. Otherwise a binary search over cut positions measures candidate substrings, so n
		/// characters cost about log2(n) MeasureString calls.
		/// </summary>
		public static string TrimText(GraphicsEx Graphics, FontNT Font, string TextToTrim, int MaximalLength, bool ToTrimOnRightSide) {

			SizeF Size = Graphics.MeasureString(TextToTrim, (FontEx)Font);

			if (Math.Ceiling(Size.Width) <= MaximalLength) return TextToTrim;
			
			string TempText = string.Empty;
			// For right trimming, LeftIndex0 is a prefix length known to fit and RightIndex0 is
			// narrowed down from the top. For left trimming, the two bound the start index of the
			// kept suffix.
			int LeftIndex0 = 0;
			int RightIndex0 = TextToTrim.Length - 1;
			int MedianIndex;
			bool IsCorrect = false;

			while (RightIndex0-LeftIndex0 > 1) {
				MedianIndex = (RightIndex0 + LeftIndex0) / 2; 
				if (ToTrimOnRightSide)
					TempText = TextToTrim.Substring(0,MedianIndex);
				else 
					TempText = TextToTrim.Substring(MedianIndex);
				Size = Graphics.MeasureString(TempText, (FontEx)Font);
				if (Math.Ceiling(Size.Width) <= MaximalLength)
					IsCorrect = true;
				else 
					IsCorrect = false;
				
				// A fitting prefix, or a suffix that doesn't fit, raises the left bound; the other
				// two outcomes lower the right bound. Example: with 20 chars and right trimming,
				// probe 9 fits, so the bounds become 9..19 and the next probe is 14.
				if ((ToTrimOnRightSide && IsCorrect) || ((!ToTrimOnRightSide) && (!IsCorrect)))
					LeftIndex0 = MedianIndex;
				else 
					RightIndex0 = MedianIndex;
			}
			// For right trimming the result is the longest prefix known to fit; for left trimming
			// it is the last probe. When the text has fewer than three characters and doesn't
			// fit, the loop never runs and an empty string comes back.
			if (ToTrimOnRightSide) return TextToTrim.Substring(0, LeftIndex0);
			return TempText;
		}




		public static string TrimTextWithDots(GraphicsEx Graphics, FontNT Font, string TextToTrim, int MaximalLength) {
			// A zero width counts as no limit here, so the text is returned whole.
			if (MaximalLength == 0) return TextToTrim;
			string Dots = "...";
			SizeF Size = Graphics.MeasureString(TextToTrim, (FontEx)Font);
			if (Math.Ceiling(Size.Width) <= MaximalLength) return TextToTrim;
			Size = Graphics.MeasureString(Dots, (FontEx)Font);
			// Room left for text once the dots are reserved. If the dots alone are wider than
			// MaximalLength this goes negative, and TrimText then returns an empty string.
			int MaximalTextLength = MaximalLength - (int)Size.Width;
			// Right-trims into the reduced width and then appends the dots, e.g. a label too wide
			// for 60 px, with dots 12 px wide, becomes its longest prefix under 48 px plus "...".
			string Result = TrimText(Graphics, Font, TextToTrim, MaximalTextLength, true);
			Result += Dots;
			return Result;
		}



		public static Rectangle MeasureText(GraphicsEx Graphics, FontNT Font, string TextToDraw, Point StartPoint, int MaximalLength) {
		
			// The rectangle is sized from the right-trimmed text and placed with its top-left at
			// StartPoint; width and height are rounded up to whole pixels.
			TextToDraw = TrimText(Graphics, Font, TextToDraw, MaximalLength, true);

			SizeF Size = Graphics.MeasureString(TextToDraw, (FontEx)Font);
			Rectangle DrawRectangle = new Rectangle(StartPoint.X, StartPoint.Y, (int)Math.Ceiling(Size.Width), (int)Math.Ceiling(Size.Height));
			return DrawRectangle;
		
		}




		public static void DrawTextWithBorder(GraphicsEx Graphics, FontNT Font, string TextToDraw, Rectangle TextRectangle, Color TextColor, Color BorderColor) {

			// Nine passes at offsets -1..1 on both axes, the centre included, paint the text in
			// BorderColor. The last pass in TextColor covers the middle, leaving a one-pixel
			// outline around the glyphs.
			for (int i = -1; i <= 1; i++) {
				for (int j = -1; j <= 1; j++) {
					Rectangle TempRectangle = new Rectangle(TextRectangle.X + j, TextRectangle.Y + i, TextRectangle.Width, TextRectangle.Height);
					Graphics.DrawString(TextToDraw, Font, BorderColor, TempRectangle);
				}
			}
			Graphics.DrawString(TextToDraw, Font, TextColor, TextRectangle);
		
		}




		public static void DrawTextIntoRectangle(GraphicsEx Graphics, FontNT TextFont, string TextToDraw, Rectangle TextRectangle, ColorNT TextColor, TextPositionNT TextPosition) {

			// Passing ColorNT.Empty as the shadow colour makes the full overload draw plain text
			// without an outline.
			DrawTextIntoRectangle(Graphics, TextFont, TextToDraw, TextRectangle, TextColor, ColorNT.Empty, TextPosition);
		}




		public static void DrawTextIntoRectangle(GraphicsEx Graphics, FontNT TextFont, string TextToDraw, Rectangle TextRectangle, ColorNT TextColor, ColorNT ShadowColor, 
																				 TextPositionNT TextPosition) {

			// A null text draws nothing; any other text is passed to the array overload as a
			// one-element array.
			if (null == TextToDraw) return;
			DrawTextIntoRectangle(Graphics, TextFont, new string[1]{TextToDraw}, TextRectangle, TextColor, ShadowColor, TextPosition);

		}




		/// <summary>
		/// Draws one text, wrapped to fit, or several ready-made lines inside TextRectangle reduced
		/// by TextPosition's offsets, aligned as TextPosition says. Multi-line output needs room
		/// for at least two line heights; otherwise only the first input text is drawn, on one line
		/// and trimmed with dots.
		/// </summary>
		public static void DrawTextIntoRectangle(GraphicsEx Graphics, FontNT TextFont, string[] TextsToDraw, Rectangle TextRectangle, ColorNT TextColor, ColorNT ShadowColor, 
																				 TextPositionNT TextPosition) {
		 
		 
			Rectangle WorkingRectangle = TextRectangle;
		 
			// Insets the rectangle by the four margins; margins larger than the rectangle make
			// Width or Height negative.
			WorkingRectangle.X = TextRectangle.X + TextPosition.OffsetLeft;
			WorkingRectangle.Y = WorkingRectangle.Y + TextPosition.OffsetTop;
			WorkingRectangle.Width = TextRectangle.Width - TextPosition.OffsetLeft - TextPosition.OffsetRight;
			WorkingRectangle.Height = TextRectangle.Height - TextPosition.OffsetTop - TextPosition.OffsetBottom;
		 
			string TempText = string.Empty;

			if (TextsToDraw.Length < 1) return;

			string[] Texts;

			// Line pitch in pixels, used both to decide whether two lines fit and to space them.
			int LineHeight = (int)((TextFont.Size + 1)*(ScreenResizingNT.Standard10FontSize/16f));

			if (TextsToDraw.Length == 1) {

				if (null == TextsToDraw[0]) return;
				// If the area is shorter than two lines plus 2 px, the text wraps at full width.
				// Otherwise it wraps at 90% of the width, e.g. 200 px wraps at 180 px, leaving
				// side margins for the multi-line layout.
				if (WorkingRectangle.Height < 2*LineHeight + 2) {
					Texts = AlgorithmsNT.SplitText(Graphics, TextFont, TextsToDraw[0], WorkingRectangle.Width);
				} else {
					Texts = AlgorithmsNT.SplitText(Graphics, TextFont, TextsToDraw[0], WorkingRectangle.Width - WorkingRectangle.Width/10);
				}
				
			} else {
				// Several input texts are treated as finished lines and are not wrapped further.
				Texts = TextsToDraw;
			}
		
		 
		 
			// Multi-line layout: at most NumberOfLine lines are drawn and any further lines are
			// dropped.
			if ((Texts.Length > 1) && (WorkingRectangle.Height >= 2 * LineHeight)) {
				int NumberOfLine = WorkingRectangle.Height/LineHeight;
				if (NumberOfLine * LineHeight > WorkingRectangle.Height) NumberOfLine--;
				// The line count is the number of whole line heights that fit, raised to at least
				// 2 and capped by the number of lines available.
				if (NumberOfLine < 2) NumberOfLine = 2;
				if (Texts.Length < NumberOfLine) NumberOfLine = Texts.Length;
				// Spreads the spare height over NumberOfLine + 4 gaps on top of the line height.
				// Example: height 100, LineHeight 20 and three lines give (100-60)/7 = 5, so lines
				// are 25 px apart.
				int LineInterval = (WorkingRectangle.Height - NumberOfLine*LineHeight)/(NumberOfLine + 4) + LineHeight;
				if (LineInterval < LineHeight) LineInterval = LineHeight;
				// Only vertically centred text uses the widened spacing; top and bottom alignment
				// pack lines at exactly LineHeight.
				if (TextPosition.TextVerticalAlignment != TextVerticalAlignmentNT.Center) 
					LineInterval = LineHeight;
				SizeF TextSize;
				Rectangle DrawRectangle;
				for (int i = 0; i < NumberOfLine; i++) {
					if (null != Texts[i]) {
						TempText = TrimTextWithDots(Graphics, TextFont, Texts[i], WorkingRectangle.Width);
						TextSize = Graphics.MeasureString(TempText, (FontEx)TextFont);
						DrawRectangle = new Rectangle((int)Math.Round(WorkingRectangle.X + (WorkingRectangle.Width - TextSize.Width)/2.0), 
							WorkingRectangle.Y + (int)Math.Round((WorkingRectangle.Height - NumberOfLine*LineInterval)/2.0) + i*LineInterval -
							(int)Math.Ceiling((TextSize.Height - LineHeight))/2, (int)Math.Ceiling(TextSize.Width), (int)Math.Ceiling(TextSize.Height));
						
						// Left and right alignment replace the centred X; right alignment puts the
						// measured text's right edge on the working rectangle's right edge.
						if (TextPosition.TextAlignment == TextAlignmentNT.Left) {
							DrawRectangle.X = WorkingRectangle.X;
						} else if (TextPosition.TextAlignment == TextAlignmentNT.Right) {
							DrawRectangle.X = (int)Math.Round((double)(WorkingRectangle.Right - TextSize.Width));
						}
						
						if (TextPosition.TextVerticalAlignment == TextVerticalAlignmentNT.Up) {
							DrawRectangle.Y = WorkingRectangle.Top + i*LineInterval;
						} else if (TextPosition.TextVerticalAlignment == TextVerticalAlignmentNT.Down) {
							// Bottom alignment anchors the last line at Bottom minus LineHeight
							// and places each earlier line one interval higher.
							DrawRectangle.Y = WorkingRectangle.Bottom - ((NumberOfLine-1-i) * LineInterval) - LineHeight;
						}
					
						// A non-empty ShadowColor draws a one-pixel outline around the text.
						if (ShadowColor != ColorNT.Empty) {
							DrawTextWithBorder(Graphics, TextFont, TempText, DrawRectangle, TextColor.Color, ShadowColor.Color);
						} else {
							Graphics.DrawString(TempText, (FontEx)TextFont, TextColor.Color, DrawRectangle);
						}
					}
				}
				return;
			}
		 
			// The single-line path is reached when wrapping gives one line or the area is below
			// two line heights. It uses the first input text, not the wrapped lines, trimmed with
			// dots to the width.
			TempText = TrimTextWithDots(Graphics, TextFont, TextsToDraw[0], WorkingRectangle.Width);
		 
			SizeF Size = Graphics.MeasureString(TempText, (FontEx)TextFont);
			// Centred on both axes by default; Left/Right and Up/Down below replace X or Y with
			// the matching edge.
			Rectangle Rect = new Rectangle((int)Math.Round(WorkingRectangle.X + (WorkingRectangle.Width - Size.Width)/2.0), 
				WorkingRectangle.Y + (int)Math.Round((WorkingRectangle.Height-Size.Height)/2.0), (int)Math.Ceiling(Size.Width), (int)Math.Ceiling(Size.Height));
		 
			if (TextPosition.TextAlignment == TextAlignmentNT.Left) {
				Rect.X = WorkingRectangle.X;
			} else if (TextPosition.TextAlignment == TextAlignmentNT.Right) {
				Rect.X = (int)Math.Round((double)(WorkingRectangle.Right - Size.Width));
			}
		 
			if (TextPosition.TextVerticalAlignment == TextVerticalAlignmentNT.Up) {
				Rect.Y = WorkingRectangle.Y;
			} else if (TextPosition.TextVerticalAlignment == TextVerticalAlignmentNT.Down) {
				Rect.Y = (int)Math.Round((double)(WorkingRectangle.Bottom - Size.Height));
			}
		 
			if (ShadowColor != ColorNT.Empty) {
				DrawTextWithBorder(Graphics, TextFont, TempText, Rect, TextColor.Color, ShadowColor.Color);
			} else {
				Graphics.DrawString(TempText, (FontEx)TextFont, TextColor.Color, Rect);
			}

		}




		public static void DrawRectangleWithBorder(GraphicsEx Graphics, ColorNT PenColor, ColorNT ShadowColor, int PenWidth, Rectangle Rectangle) {

			LocalOpenNETCF.Drawing.PenEx Pen = null;

			// Uses the same nine-offset outline as DrawTextWithBorder, and each pass creates and
			// disposes its own pen.
			for (int i = -1; i <= 1; i++) {
				for (int j = -1; j <= 1; j++) {
					Rectangle TempRectangle = new Rectangle(j + Rectangle.X, i + Rectangle.Y, Rectangle.Width, Rectangle.Height);
					Pen = new LocalOpenNETCF.Drawing.PenEx(ShadowColor.Color, PenWidth);
					Graphics.DrawRectangle(Pen, TempRectangle);
					Pen.Dispose();
					Pen = null;
				}
			}

			Pen = new LocalOpenNETCF.Drawing.PenEx(PenColor.Color, PenWidth);
			Graphics.DrawRectangle(Pen, Rectangle);
			Pen.Dispose();
			Pen = null;

		}




		/// <summary>
		/// Ellipse version of the outline drawing; OSWrapperNT.DrawEllipse handles each of the nine
		/// shadow passes and the final one.
		/// </summary>
		public static void DrawEllipseWithBorder(GraphicsEx Graphics, Color PenColor, Color ShadowColor, int PenWidth, Rectangle Rectangle) {

			for (int i = -1; i <= 1; i++) {
				for (int j = -1; j <= 1; j++) {
					Rectangle TempRectangle = new Rectangle(j + Rectangle.X, i + Rectangle.Y, Rectangle.Width, Rectangle.Height);
					OSWrapperNT.DrawEllipse(Graphics, PenWidth, ShadowColor, TempRectangle);
				}
			}

			OSWrapperNT.DrawEllipse(Graphics, PenWidth, PenColor, Rectangle);
		}




		/// <summary>
		/// Blits all source pixels to the target's top-left corner. If the source has a per-pixel
		/// alpha array, the target gets one of the same length and the values are copied; a source
		/// without one leaves the target's alpha as it was.
		/// </summary>
		public static void CopyBitmap(BitmapNT TargetBitmap, BitmapNT SourceBitmap) {

			Rectangle SourceRectangle = new Rectangle(0,0, SourceBitmap.Width, SourceBitmap.Height);
			Point TargetLocation = new Point(0,0);

			// The target's graphics is released right after the blit, before the alpha data is
			// touched.
			GraphicsEx Graphics = TargetBitmap.CreateGraphics();
			DrawImageWithoutAlfaChannel(Graphics, SourceBitmap, TargetLocation, SourceRectangle);
			TargetBitmap.ReleaseGraphics(Graphics);

			if (SourceBitmap.AlphaArray == null) {
				return;
			} else {
				TargetBitmap.CreateAlphaChannel(SourceBitmap.AlphaArray.Length);
				SourceBitmap.AlphaArray.CopyTo(TargetBitmap.AlphaArray, 0);
			}
		
		}




		/// <summary>
		/// Draws the whole bitmap by passing a rectangle that covers it to the full overload.
		/// </summary>
		public static void DrawImage(GraphicsEx TargetGraphics, BitmapNT SourceBitmap, Point TargetLocation, Color TransparentColor) {

			Rectangle SourceRectangle = new Rectangle(0,0, SourceBitmap.Width, SourceBitmap.Height);
			DrawImage(TargetGraphics, SourceBitmap, TargetLocation, SourceRectangle, TransparentColor);
		
		}




		public static void DrawImage(GraphicsEx TargetGraphics, BitmapNT SourceBitmap, Point TargetLocation, Rectangle SourceRectangle, Color TransparentColor) {
			
			int startLoopTimestamp = OSWrapperNT.GetTickCount();

			// A per-pixel alpha array wins. Otherwise the bitmap gets an opaque blit, or, if
			// flagged as colour-keyed, a TransparentImage call that skips pixels of
			// TransparentColor. TransparentColor is ignored on the first two paths.
			if (null != SourceBitmap.AlphaArray) {
				DrawImageWithAlfaChannel(TargetGraphics, SourceBitmap, TargetLocation, SourceRectangle);
			} else {
				if (!SourceBitmap.IsTransparencyByColorBitmap) {
					DrawImageWithoutAlfaChannel(TargetGraphics, SourceBitmap, TargetLocation, SourceRectangle);
				} else {
					SourceBitmap.GetHbitmap();
					IntPtr DC = OSWrapperNT.GetDC(IntPtr.Zero);
					// The source's HBITMAP is selected into a memory DC compatible with the screen
					// DC so it can be the blit source; the old object is selected back before the
					// DC is deleted.
					IntPtr TempDC = OSWrapperNT.CreateCompatibleDC(DC);
					IntPtr OldBitmap = OSWrapperNT.SelectObject(TempDC, SourceBitmap.GetHbitmap());
					// Swaps red and blue so that ToArgb's low three bytes read as 0xBBGGRR, the
					// GDI COLORREF layout.
					Color TranspColor = System.Drawing.Color.FromArgb(TransparentColor.B, TransparentColor.G, TransparentColor.R);
					OSWrapperNT.TransparentImage(TargetGraphics.GetHdc(), TargetLocation.X, TargetLocation.Y, SourceRectangle.Width, SourceRectangle.Height, 
						TempDC, SourceRectangle.X, SourceRectangle.Y, SourceRectangle.Width, SourceRectangle.Height, TranspColor.ToArgb());
					OSWrapperNT.SelectObject(TempDC, OldBitmap);
					OSWrapperNT.DeleteDC(TempDC);
					OSWrapperNT.ReleaseDC(IntPtr.Zero, DC);				

				}
			}
			OSWrapperNT.GetTickCount() ;

		}




		static byte GetColorWithAlfaChannel(byte BottomColor, byte TopColor, byte Alfa) {

			// Linear blend of one colour channel: Alfa 255 gives TopColor and 0 gives BottomColor.
			// Example: bottom 0, top 255 and Alfa 128 give 255*128/255 = 128. The largest sum,
			// 255*255, fits easily in an int.
			int DestColor = TopColor*Alfa + BottomColor*(255-Alfa);
			DestColor /= 255;
			return((byte)(DestColor));

		}




		/// <summary>
		/// Composites SourceBitmap onto the target using its alpha array in three steps. It copies
		/// the target's current pixels into a temporary bitmap, hands source, temporary bitmap and
		/// alpha values to NTWrapper.Images_CopyBitmapData, then blits the temporary bitmap back.
		/// </summary>
		public static unsafe void DrawImageWithAlfaChannel(GraphicsEx TargetGraphics, BitmapNT SourceBitmap, Point TargetLocation, Rectangle SourceRectangle) {
		 
			BitmapNT TempBitmap = new BitmapNT(SourceBitmap.Width, SourceBitmap.Height);
			IntPtr DC = OSWrapperNT.GetDC(IntPtr.Zero);
			IntPtr TempDC = OSWrapperNT.CreateCompatibleDC(DC);
			IntPtr OldBitmap = OSWrapperNT.SelectObject(TempDC, TempBitmap.GetHbitmap());
			// Copies the background into the temporary bitmap at SourceRectangle's own offsets, so
			// it lines up pixel for pixel with the source region and can be blitted back from the
			// same offsets.
			OSWrapperNT.BitBlt(TempDC, SourceRectangle.X, SourceRectangle.Y, SourceRectangle.Width, SourceRectangle.Height, TargetGraphics.GetHdc(), 
				TargetLocation.X, TargetLocation.Y, (int)OSWrapperNT.RasterOperation.SRCCOPY);
			// The temporary bitmap is deselected and its DC deleted before the NTWrapper call
			// works on its HBITMAP; a fresh DC is created for the final blit.
			OSWrapperNT.SelectObject(TempDC, OldBitmap);
			OSWrapperNT.DeleteDC(TempDC);

			// fixed pins the alpha array so its address stays valid while the unmanaged call reads
			// it; indexing element 0 requires a non-empty array.
			fixed (byte *AlphaArray = &SourceBitmap.AlphaArray[0]) {
				NTWrapper.Images_CopyBitmapData(SourceBitmap.GetHbitmap(), TempBitmap.GetHbitmap(), AlphaArray, SourceBitmap.Width, SourceBitmap.Height);
			}

			TempDC = OSWrapperNT.CreateCompatibleDC(DC);
			OldBitmap = OSWrapperNT.SelectObject(TempDC, TempBitmap.GetHbitmap());
			OSWrapperNT.BitBlt(TargetGraphics.GetHdc(), TargetLocation.X, TargetLocation.Y, SourceRectangle.Width, SourceRectangle.Height, TempDC, SourceRectangle.X, SourceRectangle.Y, (int)OSWrapperNT.RasterOperation.SRCCOPY);
			OSWrapperNT.SelectObject(TempDC, OldBitmap);
			OSWrapperNT.DeleteDC(TempDC);
			OSWrapperNT.ReleaseDC(IntPtr.Zero, DC);
			TempBitmap.Dispose();
		
		}




		/// <summary>
		/// Plain opaque copy of SourceRectangle to TargetLocation through a temporary memory DC.
		/// </summary>
		static void DrawImageWithoutAlfaChannel(GraphicsEx TargetGraphics, BitmapNT SourceBitmap, Point TargetLocation, Rectangle SourceRectangle) {

			IntPtr DC = OSWrapperNT.GetDC(IntPtr.Zero);
			IntPtr TempDC = OSWrapperNT.CreateCompatibleDC(DC);
			IntPtr OldBitmap = OSWrapperNT.SelectObject(TempDC, SourceBitmap.GetHbitmap());
			OSWrapperNT.BitBlt(TargetGraphics.GetHdc(), TargetLocation.X, TargetLocation.Y, SourceRectangle.Width, SourceRectangle.Height, TempDC, SourceRectangle.X, SourceRectangle.Y, (int)OSWrapperNT.RasterOperation.SRCCOPY);
			OSWrapperNT.SelectObject(TempDC, OldBitmap);
			OSWrapperNT.DeleteDC(TempDC);
			OSWrapperNT.ReleaseDC(IntPtr.Zero, DC);

		}




		#region Calculations

		/// <summary>
		/// 0 - North, 90 - East, 180 - South, 270 - West.
		/// </summary>
		public static double CalculateAngleBetweenTwoGeoLocations(LocationNT FirstLocation, LocationNT SecondLocation) {

			// ACorner and Angle receive the second point's latitude and longitude in degrees;
			// Angle is later reused for the result.
			double ACorner=0;
			double Angle=0;
			double BaseLatitude=0;
			double BaseLongitude=0;
			
			// Both Mercator positions are converted to degrees with NTWrapper.cmMerc2Degree before
			// any trigonometry.
			NTWrapper.cmMerc2Degree(FirstLocation.Longitude, FirstLocation.Latitude, ref BaseLongitude, ref BaseLatitude);
			NTWrapper.cmMerc2Degree(SecondLocation.Longitude, SecondLocation.Latitude, ref Angle, ref ACorner);
				
			// Wraps the longitude difference into [-180, 180) so the bearing goes the shorter way
			// round. Example: from 170 to -170, the second longitude becomes 190, a difference of
			// 20.
			if ((Angle - BaseLongitude) >= 180) Angle -=360;                  //Wersja mapowa
			if ((Angle - BaseLongitude) < -180) Angle +=360;

			// 0.0174532925199432959 is π/180; these lines hold the two latitudes and the absolute
			// longitude difference in radians.
			double PrevoiusPoint_Kat=BaseLatitude*0.0174532925199432959;  
			double CurrentPoint_Kat=ACorner*0.0174532925199432959; 
			double Kat_1=Math.Abs(Angle-BaseLongitude)*0.0174532925199432959;
			double Angle_Return;
			
			// Both branches get the initial great-circle bearing from y = sin Δλ·cos φ2 and x =
			// cos φ1·sin φ2 − sin φ1·cos φ2·cos Δλ. They use π/2 − atan(x/y) when the longitude
			// difference is larger, otherwise atan(y/x), then fix the quadrant from the signs.
			// Example: due east along the equator gives x = 0, so 90°; due north gives y = 0, so
			// 0°.
			if ((Math.Abs(Angle-BaseLongitude))>(Math.Abs(ACorner-BaseLatitude)))
			{
				Angle_Return=Math.Atan((Math.Cos(PrevoiusPoint_Kat)*Math.Sin(CurrentPoint_Kat)-(Math.Sin(PrevoiusPoint_Kat)*Math.Cos(CurrentPoint_Kat)*Math.Cos(Kat_1)))/(Math.Sin(Kat_1)*Math.Cos(CurrentPoint_Kat))); 	
				Angle_Return=(Math.PI)/2-Angle_Return;
				if ((Angle-BaseLongitude)<0) Angle_Return=-Angle_Return;
			}
			else 
			{	
				Angle_Return=Math.Atan(Math.Sin(Kat_1)*Math.Cos(CurrentPoint_Kat)/((Math.Cos(PrevoiusPoint_Kat)*Math.Sin(CurrentPoint_Kat))-(Math.Sin(PrevoiusPoint_Kat)*Math.Cos(CurrentPoint_Kat)*Math.Cos(Kat_1))));
				if ((Angle-BaseLongitude)<0) Angle_Return=-Angle_Return;
				if ((ACorner-BaseLatitude)<0)	Angle_Return=Math.PI+Angle_Return;
			}
			
			// Converts back to degrees and folds the result into [0, 360).
			Angle=Angle_Return/0.0174532925199432959;
			
			while(Angle<0)Angle+=360;
			while(Angle>=360)Angle-=360;
			
			return(Angle);

		}

		#endregion




		#region XML

		public static void SaveItemIntoXml(string ParameterXmlName, string ParameterValue) {
			// Forwards the name and value to NTWrapper.NT_XMLWriteTagWithValue as a single tag.
			NTWrapper.NT_XMLWriteTagWithValue(ParameterXmlName, ParameterValue, 1);
		}

		#endregion




		#region Bits and bytes operations

		/// <summary>
		/// Big-endian packing into the first four elements, which must exist. Example: 0x01020304
		/// gives {1, 2, 3, 4}. The masks are unsigned, so the expression is computed as a 64-bit
		/// value and negative numbers pack correctly, -1 giving four 0xFF bytes.
		/// </summary>
		public static void ConvertIntIntoBytes(int Value, ref byte[] ByteArray) {
			ByteArray[0] = (byte)((Value & 0xff000000) >> 24);
			ByteArray[1] = (byte)((Value & 0x00ff0000) >> 16);
			ByteArray[2] = (byte)((Value & 0x0000ff00) >> 8);
			ByteArray[3] = (byte)(Value & 0x000000ff);
		}

		
		/// <summary>
		/// Replaces each byte with its bitwise complement, e.g. 0x0F becomes 0xF0; applying it
		/// twice restores the array.
		/// </summary>
		public static void XorByteArray(ref byte[] ByteArray) {
			for (int i = 0; i < ByteArray.Length; i++) {
				ByteArray[i] = (byte)~ByteArray[i];
			}
		}

		/// <summary>
		/// Reverses ConvertIntIntoBytes, with Byte1 as the most significant byte. A Byte1 of 0x80
		/// or more gives a negative int, e.g. 0xFF,0xFF,0xFF,0xFF gives -1.
		/// </summary>
		public static int ConvertBytesIntoInt(byte Byte1, byte Byte2, byte Byte3, byte Byte4) {
			return (Byte1 << 24) + (Byte2 << 16) + (Byte3 << 8) + Byte4;
		}

		#endregion




		#region Text operations

		/// <summary>
		/// Passes the single text on as a one-element array and splits at spaces.
		/// </summary>
		public static string[] SplitText(GraphicsEx Graphics, FontNT Font, string TextToSplit, int MaximalWidth) {
			return(SplitText(Graphics, Font, new string[1] {TextToSplit}, MaximalWidth, ' '));
		}




		public static string[] SplitText(GraphicsEx Graphics, FontNT Font, string[] TextsToSplit, int MaximalWidth) {
			return(SplitText(Graphics, Font, TextsToSplit, MaximalWidth, ' '));
		}




		/// <summary>
		/// Greedy word wrap: each input text is trimmed of separators and repeatedly cut to the
		/// longest piece that fits MaximalWidth pixels, breaking at the last separator in that
		/// piece. Lines from all inputs go into one list in order.
		/// </summary>
		public static string[] SplitText(GraphicsEx Graphics, FontNT Font, string[] TextsToSplit, int MaximalWidth, char SeparatorChar) {
		
			ArrayList ReturnArrayList;
			ReturnArrayList = new ArrayList();

			for (int i = 0; i < TextsToSplit.Length; i++) {
			
				string ParagraphString = TextsToSplit[i];
				string MultiParagraphString = ParagraphString.Trim(SeparatorChar);
				string SplittedString;
				string TempString;

				while (MultiParagraphString.Length > 0) {

					SplittedString = TrimText(Graphics, Font, MultiParagraphString, MaximalWidth, true);
					// If the rest fits whole, it becomes the last line of this text.
					if (SplittedString == MultiParagraphString) {
						TempString = MultiParagraphString.Trim(SeparatorChar);
						if (TempString.Length <= 0) break;
						ReturnArrayList.Add(TempString);
						break;
					}
			
					int LastIndex = SplittedString.LastIndexOf(SeparatorChar);
					// Breaks at the last separator that fits and trims separators from both the
					// line and the remainder. Example: "one two three", where "one two th" fits,
					// gives "one two" and continues with "three".
					if (LastIndex != -1) {
						TempString = MultiParagraphString.Substring(0, LastIndex).Trim(SeparatorChar);
						if (TempString.Length > 0) ReturnArrayList.Add(TempString);
						MultiParagraphString = MultiParagraphString.Substring(LastIndex).Trim(SeparatorChar);
					} else {
						// A single word wider than the line: its fitting prefix becomes the line
						// and the rest of that word is dropped. Wrapping resumes after the next
						// separator, or ends if there is none.
						ReturnArrayList.Add(SplittedString);
						int FirstIndex = MultiParagraphString.IndexOf(SeparatorChar);
						if (FirstIndex == -1) break;
						MultiParagraphString = MultiParagraphString.Substring(FirstIndex).Trim(SeparatorChar);
					}
				}
			}

			// Never returns an empty array; empty or separator-only input gives one empty string.
			if (ReturnArrayList.Count == 0) ReturnArrayList.Add(string.Empty);
			string[] ReturnArray = new string[ReturnArrayList.Count];
			for (int i = 0; i < ReturnArray.Length; i++) ReturnArray[i] = ReturnArrayList[i].ToString();
			return(ReturnArray);

		}




		public static string[] NormalizeText(string TextValue) {
			return(NormalizeText(TextValue, '\t', '\n', ' '));
		}




		/// <summary>
		/// Removes every CharToRemove, splits on CharToSplit, trims CharToTrim from each piece and
		/// keeps only non-empty pieces. Example with the defaults: "a\t b\n\n c " becomes {"a b",
		/// "c"}. A null TextValue throws NullReferenceException.
		/// </summary>
		public static string[] NormalizeText(string TextValue, char CharToRemove, char CharToSplit, char CharToTrim) {
		
			string TempText = TextValue.ToString().Replace(CharToRemove.ToString(), string.Empty);

			string[] Texts = TempText.Split(CharToSplit);
			for (int i = 0; i < Texts.Length; i++) Texts[i] = Texts[i].Trim(CharToTrim);

			// The first pass counts non-empty pieces so the second can fill an array of exactly
			// that size.
			int NormalizedStringsCounter = 0;
			for (int i = 0; i < Texts.Length; i++) {
				if (Texts[i].Length > 0) NormalizedStringsCounter++;
			}
			
			int Counter = 0;
			string[] NormalizedStrings = new string[NormalizedStringsCounter];
			for (int i = 0; i < Texts.Length; i++) {
				if (Texts[i].Length > 0) NormalizedStrings[Counter++] = Texts[i];
			}

			return(NormalizedStrings);
		
		}




		public static string ConcatenateStrings(string[] Texts) {
			return(ConcatenateStrings(Texts, ' '));
		}




		/// <summary>
		/// Puts CharToAppend only between elements, so an empty array gives "" and a single element
		/// comes back unchanged. The builder is pre-sized to the text length without separators; a
		/// null element throws NullReferenceException during the length count.
		/// </summary>
		public static string ConcatenateStrings(string[] Texts, char CharToAppend) {
		
			int AllCharsCounter = 0;
			for (int i = 0; i < Texts.Length; i++) AllCharsCounter += Texts[i].Length;
			StringBuilder TempBuilder = new StringBuilder(AllCharsCounter);
			for (int i = 0; i < Texts.Length; i++) {
				if (i > 0) TempBuilder.Append(CharToAppend);
				TempBuilder.Append(Texts[i]);
			}
			return(TempBuilder.ToString());
		
		}




		public static string ReverseString(string SourceString) {
			// Null, empty and one-character strings come back as they are; other strings are
			// rebuilt by appending characters from last to first.
			if ((null == SourceString) || (SourceString.Length < 2)) return(SourceString);
			StringBuilder TempBuilder = new StringBuilder(SourceString.Length);
			for (int i = SourceString.Length-1; i >= 0; i--) TempBuilder.Append(SourceString[i]);
			return(TempBuilder.ToString());
		}




		/// <summary>
		/// Changes number "1,43" into "1.43" when separator is defined by user. The "." is default separator in ToString CF.
		/// </summary>
		public static string SetCurrentNumberSeparator(string NumString) {

			string NumberSeparator = ".";
			try {
				// If reading the culture throws, the default "." stays in use and the string is
				// returned unchanged.
				NumberSeparator = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
			} catch {
				NumberSeparator = ".";
			}
			// Nothing changes when the culture already uses "."; otherwise every occurrence of its
			// separator is replaced.
			if (NumberSeparator != ".") NumString = NumString.Replace(NumberSeparator, ".");
			return(NumString);
		}




		public static string AddDirSeparatorToEndPath(string Path) {

			// Adds the platform directory separator only when it is missing, so a second call
			// returns the same string; a null Path throws NullReferenceException.
			if (! Path.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString())) Path = Path + System.IO.Path.DirectorySeparatorChar.ToString();

			return(Path);

		}


		#endregion

	}

}
