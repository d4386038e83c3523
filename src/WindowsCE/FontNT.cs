using System.Drawing;
using LocalOpenNETCF.Drawing;


namespace ZenriTix.OBTATIX.FenteNor.WindowsCE
{
	/// <summary>
	/// A shared set of named fonts. Sizes are given at design scale and rescaled together by
	/// RecalculateFontSize.
	/// </summary>
	public class FontNT : FontEx
	{
		// This is Malata Font Hack...
		private const string INTERNAL_ANGLE_FIELD = "angle";
		private const int ANGLE_FIELD_VALUE = 1;

		// Screen Titles like Settings, Search, Dialog caption and so on
		public static readonly FontNT TitleFont = new FontNT("Arial", 12F, FontStyle.Bold);

		// Used for Dialog subtitles
		public static readonly FontNT SubtitleFont = new FontNT("Arial", 11F, FontStyle.Bold);

		// Used for Buttons generally on all screens...
		public static readonly FontNT ButtonFont = new FontNT("Arial", 10F, FontStyle.Regular);

		// Used on main menu
		public static readonly FontNT ListItemFont = new FontNT("Arial", 10F, FontStyle.Regular);

		// Used on main menu
		public static readonly FontNT ListItemAddFont = new FontNT("Arial", 10F, FontStyle.Bold);

		// Used for bottom buttons, like main menu buttons...
		public static readonly FontNT BottomButtonFont = new FontNT("Arial", 12F, FontStyle.Bold);

		// Text like description, using on dialog...
		public static readonly FontNT TextFont = new FontNT("Arial", 11F, FontStyle.Regular);

		// Information bar, zoom bar fonts
		public static readonly FontNT GPSSmallFont = new FontNT("Arial", 7F, FontStyle.Regular);

		// Information bar, zoom bar fonts
		public static readonly FontNT GPSInfoFont = new FontNT("Arial", 8F, FontStyle.Regular);

		// Using for DBInfo screen, route view screen
		public static readonly FontNT DBTitleFont = new FontNT("Arial", 9F, FontStyle.Regular);

		// Using for main menu buttons fonts
		public static readonly FontNT MainMenuButtonFont = new FontNT("Arial", 9F, FontStyle.Bold);

		// Using for settings screen element title font
		public static readonly FontNT SettingsElementTitleFont = new FontNT("Arial", 10F, FontStyle.Regular);

		// Using for settings screen element font
		public static readonly FontNT SettingsElementFont = new FontNT("Arial", 10F, FontStyle.Regular);

		// Using for indication panel
		public static readonly FontNT IndicationPanelInfoFont = new FontNT("Arial", 10F, FontStyle.Regular);

		// Using for indication panel
		public static readonly FontNT IndicationPanelDistanceFont = new FontNT("Arial", 10F, FontStyle.Regular);

		public static readonly FontNT KeyboardTextFont = new FontNT("Arial", 13F, FontStyle.Regular);

		public static readonly FontNT KeyboardButtonFont = new FontNT("Arial", 14F, FontStyle.Regular);

		public static readonly FontNT WalkwayFont = new FontNT("Arial", 10F, FontStyle.Bold);

		
		/// <summary>
		/// Each call passes the design size literal rather than the current Size, so repeated calls
		/// do not compound. Keep these literals in step with the initializers above.
		/// </summary>
		public static void RecalculateFontSize()
		{
			TitleFont.Size = ScreenResizingNT.ResizeFontSize(12.0f);
			SubtitleFont.Size = ScreenResizingNT.ResizeFontSize(11.0f);
			ButtonFont.Size = ScreenResizingNT.ResizeFontSize(10.0f);
			ListItemFont.Size = ScreenResizingNT.ResizeFontSize(10.0f);;
			ListItemAddFont.Size = ScreenResizingNT.ResizeFontSize(10.0f);
			BottomButtonFont.Size = ScreenResizingNT.ResizeFontSize(12.0F);
			TextFont.Size = ScreenResizingNT.ResizeFontSize(11.0f);
			GPSSmallFont.Size = ScreenResizingNT.ResizeFontSize(7.0f);
			GPSInfoFont.Size = ScreenResizingNT.ResizeFontSize(8.0f);
			DBTitleFont.Size = ScreenResizingNT.ResizeFontSize(9.0f);
			MainMenuButtonFont.Size = ScreenResizingNT.ResizeFontSize(9.0f);
			SettingsElementTitleFont.Size = ScreenResizingNT.ResizeFontSize(10.0f);
			SettingsElementFont.Size = ScreenResizingNT.ResizeFontSize(10.0f);
			IndicationPanelInfoFont.Size = ScreenResizingNT.ResizeFontSize(10.0f);
			IndicationPanelDistanceFont.Size = ScreenResizingNT.ResizeFontSize(10.0f);
			KeyboardTextFont.Size = ScreenResizingNT.ResizeFontSize(13.0f);
			KeyboardButtonFont.Size = ScreenResizingNT.ResizeFontSize(14.0f);
			WalkwayFont.Size = ScreenResizingNT.ResizeFontSize(10.0f);
		}


		/// <summary>
		/// The size given here is the design size before any rescaling.
		/// </summary>
		public FontNT(string fontName, float size, FontStyle fontStyle) : base(fontName, size, fontStyle)
		{
		}


		public void Dispose()
		{
			base.Dispose();
		}
	}
}
