/*
 * Adds a reference to the running application and three click events (back, close, close-all) to a
 * content panel. Each constructor passes its drawing parameters on to ContentPanelNT and stores
 * the application reference. Overloads that take no picture default to the general background
 * picture PNG_GEN_BG, except the one that takes only a background mode.
 */
using System.Drawing;
using ZenriTix.OBTATIX.FenteNor;
using ZenriTix.OBTATIX.FenteNor.WindowsCE;

namespace ZenriTix.OBTATIX.FenteNor.BaseTypes
{
	// Base class for Content Dialogs
	public class ContentDialogNT: ContentPanelNT
	{
		// Element Variables
		protected IRealApplicationNT m_IRealApplication = null;

		// Constructor
		public ContentDialogNT(bool Visible, Rectangle Rectangle, IRealApplicationNT IRealApplication): this(Visible, Rectangle, PanelBackgroundBitmapsNT.PNG_GEN_BG, IRealApplication) {}
		public ContentDialogNT(bool Visible, Rectangle Rectangle, PanelBackgroundBitmapsNT BackgroundBitmap, IRealApplicationNT IRealApplication): base(Visible, Rectangle, BackgroundBitmap)
		{
			m_IRealApplication = IRealApplication;
		}

		/// <summary>
		/// This overload goes through the ContentPanelNT mode constructor, which sets no background
		/// picture, so the dialog draws by color and background mode alone.
		/// </summary>
		public ContentDialogNT(bool Visible, Rectangle Rectangle, PanelBaseBackgroundModeNT BackgroundMode, IRealApplicationNT IRealApplication): base(Visible, Rectangle, BackgroundMode)
		{
			m_IRealApplication = IRealApplication;
		}
		public ContentDialogNT(bool Visible, Rectangle Rectangle, ColorNT ForegroundColor, ColorNT BackgroundColor, PanelBaseBackgroundModeNT BackgroundMode, IRealApplicationNT IRealApplication) : this(Visible, Rectangle, ForegroundColor, BackgroundColor, BackgroundMode, PanelBackgroundBitmapsNT.PNG_GEN_BG, IRealApplication) {}
		public ContentDialogNT(bool Visible, Rectangle Rectangle, ColorNT ForegroundColor, ColorNT BackgroundColor, PanelBaseBackgroundModeNT BackgroundMode, PanelBackgroundBitmapsNT BackgroundBitmap, IRealApplicationNT IRealApplication): base(Visible, Rectangle, ForegroundColor, BackgroundColor, BackgroundMode, BackgroundBitmap)
		{
			m_IRealApplication = IRealApplication;
		}
		#region layout
		public ContentDialogNT(bool Visible, Rectangle Rectangle, ContentPanelLayoutModeNT LayoutMode, ColorNT BackgroundColor, PanelBaseBackgroundModeNT BackgroundMode, IRealApplicationNT IRealApplication): this(Visible, Rectangle, LayoutMode, BackgroundColor, BackgroundMode, PanelBackgroundBitmapsNT.PNG_GEN_BG, IRealApplication) {}
		public ContentDialogNT(bool Visible, Rectangle Rectangle, ContentPanelLayoutModeNT LayoutMode, ColorNT BackgroundColor, PanelBaseBackgroundModeNT BackgroundMode, PanelBackgroundBitmapsNT BackgroundBitmap, IRealApplicationNT IRealApplication) : base(Visible, Rectangle, LayoutMode, BackgroundColor, BackgroundMode, BackgroundBitmap)
		{
			m_IRealApplication = IRealApplication;
		}
		#endregion
		#region events
		  /// <summary>
		  /// The three events are created with the object, so subscribers can attach to them right
		  /// after construction without meeting null.
		  /// </summary>
		  public ClickedEventNT OnBackEvent = new ClickedEventNT();  
		  public ClickedEventNT OnCloseEvent = new ClickedEventNT();  
		  public ClickedEventNT OnCloseAllEvent = new ClickedEventNT();  		
		#endregion

	}
}
