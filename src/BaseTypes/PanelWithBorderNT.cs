/*
 * Draws a filled panel with a multi-pixel bevelled border onto a surface bitmap. The panel base
 * draws the body first, then the border is painted on top as nested one-pixel rings. Ring i is
 * inset by i pixels and takes entry i of the two colour arrays: one colour for top and left, the
 * other for bottom and right. DrawPressed swaps the two arrays so the bevel looks inverted, but
 * only when the panel is visible, pressable and hit by the press location.
 */
using System.Drawing;
using ZenriTix.OBTATIX.FenteNor.WindowsCE;

namespace ZenriTix.OBTATIX.FenteNor.BaseTypes
{
    public class PanelWithBorderNT: PanelBaseNT
    {
	#region Private Constant Fields

	/// <summary>
	/// Default background mode
	/// </summary>
	private const PanelBaseBackgroundModeNT DEFAULT_BACKGROUND_MODE = PanelBaseBackgroundModeNT.CompletelyOpaque;

	#endregion Private Constant Fields

	#region Constructors

	/// <summary>
	/// Shorter form that creates the panel visible; all other arguments pass unchanged to the full
	/// constructor.
	/// </summary>
	public PanelWithBorderNT( 	Rectangle Rectangle, ColorNT ForegroundColor, ColorNT BackgroundColor,
							int BigBorderWidth, ColorNT[] BigBorderLeftTopColors, ColorNT[] BigBorderRightBottomColors) : 
		this( true, Rectangle, ForegroundColor, BackgroundColor, BigBorderWidth, BigBorderLeftTopColors, BigBorderRightBottomColors)
	{
	}

	#endregion Constructors

	#region Private Fields

	/// <summary>
	/// Border width
	/// </summary>
	private int m_BigBorderWidth = 0;

	/// <summary>
	/// Left & Top colors of the border
	/// </summary>
	private ColorNT[] m_BigBorderLeftTopColors = null;

	/// <summary>
	/// Right & Bottom colors of the border
	/// </summary>
	private ColorNT[] m_BigBorderRightBottomColors = null;

	/// <summary>
	/// The flag that indikates whether or not the panel is pressable
	/// </summary>
	private bool m_IsPressable = false;

	#endregion Private Fields

	/// <summary>
	/// The colour arrays are stored as the given references. Each array must hold at least
	/// BigBorderWidth entries, because Draw and DrawPressed index them from 0 to BigBorderWidth -
	/// 1. A width of 0 draws no border.
	/// </summary>
	public PanelWithBorderNT(	bool Visible, Rectangle Rectangle, ColorNT ForegroundColor, ColorNT BackgroundColor,
							int BigBorderWidth, ColorNT[] BigBorderLeftTopColors, ColorNT[] BigBorderRightBottomColors) : 
		base( Visible, Rectangle, ForegroundColor, BackgroundColor, PanelBaseBackgroundModeNT.CompletelyOpaque)
	{
		m_BigBorderWidth = BigBorderWidth;
		m_BigBorderLeftTopColors = BigBorderLeftTopColors;
		m_BigBorderRightBottomColors = BigBorderRightBottomColors;
	}

	#region Properties

	#region BigBorderWidth


	/// <summary>
	/// Width of the border which is drown by two colors
	/// </summary>
	public int BigBorderWidth
	{
		set
		{
			m_BigBorderWidth = value;
		}
		get
		{
			return m_BigBorderWidth;
		}
	}

	#endregion BigBorderWidth

	#region BigBorderLeftTopColors

	/// <summary>
	/// Left and Top colors of the border
	/// </summary>
	public ColorNT[] BigBorderLeftTopColors
	{
		set
		{
			m_BigBorderLeftTopColors = value;
		}
		get
		{
			return m_BigBorderLeftTopColors;
		}
	}

	#endregion BigBorderLeftTopColors

	#region BigBorderRightBottomColors

	/// <summary>
	/// Right and Bottom colors of the border
	/// </summary>
	public ColorNT[] BigBorderRightBottomColors
	{
		set
		{
			m_BigBorderRightBottomColors = value;
		}
		get
		{
			return m_BigBorderRightBottomColors;
		}
	}
	#endregion BigBorderRightBottomColors

	#region IsPressable

	/// <summary>
	/// Flag that indicates whether or not the panel is pressable
	/// </summary>
	public bool IsPressable
	{
		set
		{
			m_IsPressable = value;
		}
		get
		{
			return m_IsPressable;
		}
	}

	#endregion IsPressable

	#endregion Properties
	
	#region Public Methods

	#region Draw

	public override void Draw(BitmapNT SurfaceBitmap, Rectangle ScreenRectangle)
	{
		// A hidden panel draws nothing at all, not even the base body.
		if (!Visible)
		{
			return;
		}

		#region Base

		// The base body is drawn first so the border rings end up on top of it. ScreenRectangle is
		// only passed to the base; the rings use the panel's own Rectangle.
		base.Draw (SurfaceBitmap, ScreenRectangle);

		#endregion Base

		// The graphics object taken from the surface is handed back through ReleaseGraphics once
		// all rings are drawn.
		LocalOpenNETCF.Drawing.GraphicsEx SurfaceGraphics = SurfaceBitmap.CreateGraphics();
		LocalOpenNETCF.Drawing.PenEx Pen = null;

		// Each pass draws one ring, inset by i pixels. For Rectangle (10, 20, 100, 50), so Left
		// 10, Right 110, Top 20, Bottom 70, ring 0 draws: top from (10,20) to (109,20); left from
		// (10,20) to (10,70); bottom from (11,69) to (109,69); right from (109,69) up to (109,19).
		for (int i = 0; i < BigBorderWidth; i++)
		{
			// Top Line
			Pen = new LocalOpenNETCF.Drawing.PenEx(BigBorderLeftTopColors[i].Color);
			SurfaceGraphics.DrawLine(Pen,
									Rectangle.Left + i,
									Rectangle.Top + i,
									Rectangle.Right - i - 1,
									Rectangle.Top + i
									);
			// A new pen is made for every line and disposed right after it is used.
			Pen.Dispose();
			Pen = null;

			// Left Line
			Pen = new LocalOpenNETCF.Drawing.PenEx(BigBorderLeftTopColors[i].Color);
			SurfaceGraphics.DrawLine(Pen,
									Rectangle.Left + i,
									Rectangle.Top + i,
									Rectangle.Left + i,
									Rectangle.Bottom - i
									);

			Pen.Dispose();
			Pen = null;
			
			// next border
			
			// Bottom line
			Pen = new LocalOpenNETCF.Drawing.PenEx(BigBorderRightBottomColors[i].Color);
			// The bottom line starts one pixel right of the left line, which already reaches this
			// row.
			SurfaceGraphics.DrawLine(Pen,
									Rectangle.Left + i + 1,
									Rectangle.Bottom - 1 - i,
									Rectangle.Right - 1 - i,
									Rectangle.Bottom - 1 - i
									);
			Pen.Dispose();
			Pen = null;

			// Right line
			Pen = new LocalOpenNETCF.Drawing.PenEx(BigBorderRightBottomColors[i].Color);
			SurfaceGraphics.DrawLine(Pen,
									Rectangle.Right - 1 - i,
									Rectangle.Bottom - 1 - i,
									Rectangle.Right - 1 - i,
									Rectangle.Top + i - 1
									);
			Pen.Dispose();
			Pen = null;
		}

		SurfaceBitmap.ReleaseGraphics(SurfaceGraphics);
	}

	#endregion Draw

	#region DrawPressed

	/// <summary>
	/// Draws the border of the panel when it's pressed
	/// </summary>
	/// <param name="SurfaceBitmap"></param>
	/// <param name="ScreenRectangle"></param>
	/// <param name="Location"></param>
	public override void DrawPressed(BitmapNT SurfaceBitmap, Rectangle ScreenRectangle, Point Location)
	{
		// Pressed drawing happens only when all three hold: the panel is visible, the press
		// location lies inside it, and IsPressable is set.
		if (!Visible)
		{
			return;
		}
		if (!IntersectsWith(Location))
		{
			return;
		}
		// IsPressable starts as false, so a panel shows no pressed look until the flag is set.
		if (!IsPressable)
		{
			return;
		}

		#region Base

		base.DrawPressed (SurfaceBitmap, ScreenRectangle, Location);

		#endregion Base

		LocalOpenNETCF.Drawing.GraphicsEx SurfaceGraphics = SurfaceBitmap.CreateGraphics();
		LocalOpenNETCF.Drawing.PenEx Pen = null;
		
		for (int i = 0; i < BigBorderWidth; i++)
		{
			// Top Line
			Pen = new LocalOpenNETCF.Drawing.PenEx(BigBorderRightBottomColors[i].Color);
			SurfaceGraphics.DrawLine(Pen,
									Rectangle.Left + i,
									Rectangle.Top + i,
									Rectangle.Right - i - 1,
									Rectangle.Top + i
									);
			Pen.Dispose();
			Pen = null;

			// Left Line
			Pen = new LocalOpenNETCF.Drawing.PenEx(BigBorderRightBottomColors[i].Color);
			SurfaceGraphics.DrawLine(Pen,
									Rectangle.Left + i,
									Rectangle.Top + i,
									Rectangle.Left + i,
									Rectangle.Bottom - i
									);

			Pen.Dispose();
			Pen = null;
			
			// next border
			
			// Bottom line
			Pen = new LocalOpenNETCF.Drawing.PenEx(BigBorderLeftTopColors[i].Color);
			SurfaceGraphics.DrawLine(Pen,
									Rectangle.Left + i + 1,
									Rectangle.Bottom - 1 - i,
									Rectangle.Right - 1 - i,
									Rectangle.Bottom - 1 - i
									);
			Pen.Dispose();
			Pen = null;

			// Right line
			Pen = new LocalOpenNETCF.Drawing.PenEx(BigBorderLeftTopColors[i].Color);
			SurfaceGraphics.DrawLine(Pen,
									Rectangle.Right - 1 - i,
									Rectangle.Bottom - 1 - i,
									Rectangle.Right - 1 - i,
									Rectangle.Top + i - 1
									);
			Pen.Dispose();
			Pen = null;
		}

		SurfaceBitmap.ReleaseGraphics(SurfaceGraphics);
	}

	#endregion DrawPressed

	#endregion Public Methods
    }
}
