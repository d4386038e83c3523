/*
 * Wraps domain objects as table item values for list views. Each wrapper passes an icon, bounds or
 * size, and a display text to TableItemValueNT, and keeps the source object so the selected item
 * can be read back. TargetPointLineNT is a table line that draws the base line first. For
 * intermediate target points it then writes the point's list index over the image area.
 * TargetPointViewNT overrides line creation so each of its lines is a TargetPointLineNT.
 */
using System.Drawing;
using ZenriTix.OBTATIX.FenteNor.Collections;
using ZenriTix.OBTATIX.FenteNor.WindowsCE;
using ZenriTix.OBTATIX.FenteNor.MapLibrary;
using LocalOpenNETCF.Drawing;

namespace ZenriTix.OBTATIX.FenteNor.BaseTypes
{
	public class MarkPointValueNT : TableItemValueNT
	{
		#region Construstors

		/// <summary>
		/// The mark point is dereferenced in the base call before the body runs, so it must not be
		/// null. For a home point its IconImage and IconBoundingRectangle are the home icon and
		/// home rectangle.
		/// </summary>
		public MarkPointValueNT( MarkPointNT MarkPoint) : base( MarkPoint.IconImage, MarkPoint.IconBoundingRectangle, MarkPoint.Name)
		{
			m_MarkPoint = MarkPoint;
		}

		#endregion Construstors

		#region Private Fields

		/// <summary>
		/// The collection's item instance
		/// </summary>
		private MarkPointNT m_MarkPoint = null;

		#endregion Private Fields

		#region Properties
		
		#region MarkPoint

		/// <summary>
		/// Mark point instance
		/// </summary>
		public MarkPointNT MarkPoint
		{
            get
            {
                return m_MarkPoint;
            }
		}

		#endregion MarkPoint

		#endregion Properties
	}

	public class TrackInfoValueNT : TableItemValueNT
	{

		#region Construstors

		/// <summary>
		/// Text-only item: only the track name is passed to the base, with no icon.
		/// </summary>
		public TrackInfoValueNT( TrackInfoNT TrackInfo) : base( TrackInfo.TrackName)
		{
			m_TrackInfo = TrackInfo;
		}

		#endregion Construstors

		#region Private Fields

		/// <summary>
		/// The collection's item instance
		/// </summary>
		private TrackInfoNT m_TrackInfo = null;

		#endregion Private Fields

		#region Properties
		
		#region TrackInfo

		/// <summary>
		/// Track info instance
		/// </summary>
		public TrackInfoNT TrackInfo
		{
            get
            {
                return m_TrackInfo;
            }
		}

		#endregion TrackInfo

		#endregion Properties
	}

	public class MarkFolderValueNT : TableItemValueNT
	{
		#region Construstors

		/// <summary>
		/// Unlike the other wrappers, the icon bitmap and its rectangle come from the caller; only
		/// the text comes from the folder.
		/// </summary>
		public MarkFolderValueNT( amBitmap SourceBitmap, Rectangle BoundingRectangele, MarkFolderNT MarkFolder) : 
			base( SourceBitmap, BoundingRectangele, MarkFolder.FolderName)
		{
			m_MarkFolder = MarkFolder;
		}

		#endregion Construstors

		#region Private Fields

		/// <summary>
		/// The collection's item instance
		/// </summary>
		private MarkFolderNT m_MarkFolder = null;

		#endregion Private Fields

		#region Properties
		
		#region MarkFolder

		/// <summary>
		/// Mark folder instance
		/// </summary>
		public MarkFolderNT MarkFolder
		{
            get
            {
                return m_MarkFolder;
            }
		}

		#endregion MarkFolder

		#endregion Properties
	}

	public class MapObjectValueNT : TableItemValueNT
	{
		public static readonly Color TRANSPARENCY_COLOR_FOR_MAP_OBJECT = Color.FromArgb(255, 10, 255);
		
		#region Construstors

		/// <summary>
		/// The base receives only the name. The bitmap is assigned in the body, after m_MapObject
		/// is set, because AssignObjectBitmap reads that field.
		/// </summary>
		public MapObjectValueNT( MapObjectNT MapObject) : base( MapObject.Name)
		{
			m_MapObject = MapObject;
			AssignObjectBitmap();
		}

		#endregion Construstors

		private void	AssignObjectBitmap()
		{
			AssignBitmap (m_MapObject.Image);
		}
		#region Private Fields

		/// <summary>
		/// The collection's item instance
		/// </summary>
		private MapObjectNT m_MapObject = null;

		#endregion Private Fields

		#region Properties
		
		#region MapObject

		/// <summary>
		/// Map object instance
		/// </summary>
		public MapObjectNT MapObject
		{
            get
            {
                return m_MapObject;
            }
		}

		#endregion MapObject

		#endregion Properties
	}

	public class MapCountryValueNT : TableItemValueNT
	{
		#region Construstors

		/// <summary>
		/// The base is sized from the country icon's width and height. The icon itself is assigned
		/// in the body once m_MapAddress is stored.
		/// </summary>
		public MapCountryValueNT( MapAddressNT MapAddress) :
			base( new Size(MapAddress.CountryIcon.Width,
			MapAddress.CountryIcon.Height),
			MapAddress.DescriptionCountry)
		{
			m_MapAddress = MapAddress;
			AssignBitmap (m_MapAddress.CountryIcon);
		}

		#endregion Construstors


		#region Private Fields

		/// <summary>
		/// The collection's item instance
		/// </summary>
		private MapAddressNT m_MapAddress = null;

		#endregion Private Fields

		#region Properties
		
		#region MapAddress

		/// <summary>
		/// Map address instance
		/// </summary>
		public MapAddressNT MapAddress
		{
            get
            {
                return m_MapAddress;
            }
		}

		#endregion MapAddress

		#endregion Properties
	}

	public class TargetPointValueNT : TableItemValueNT
	{
		#region Construstors

		/// <summary>
		/// The whole icon is used as its own bounds. For example, a 16x36 icon gives Rectangle(0,
		/// 0, 16, 36).
		/// </summary>
		public TargetPointValueNT( TargetPointNT tpPoint) :
			base( tpPoint.Icon, new Rectangle(0, 0 ,tpPoint.Icon.Width, tpPoint.Icon.Height), tpPoint.Description)
		{
			m_TargetPoint = tpPoint;
		}

		#endregion Construstors

		#region Properties
		
		#region TargetPoint

		/// <summary>
		/// The TargetPoint passed in the constructor of instance
		/// </summary>
		public TargetPointNT TargetPoint
		{
            get
            {
                return m_TargetPoint;
            }
		}

		#endregion TargetPoint

		#endregion Properties

		#region Private Fields

		/// <summary>
		/// The TargetPoint passed in the constructor of instance
		/// </summary>
		private TargetPointNT m_TargetPoint = null;

		#endregion
	}


    public class TargetPointLineNT : TableLineNT
    {
        /// <summary>
        /// Uses the same foreground and shadow colours as mark point names.
        /// </summary>
        private static readonly ColorNT NUMBER_FOREGROUND_COLOR = new ColorNT(InterfaceColorNT.MarkPointNameColor);
        private static readonly ColorNT NUMBER_SHADOW_COLOR = new ColorNT(InterfaceColorNT.MarkPointNameShadowColor);

	#region Construstors

        public TargetPointLineNT(Rectangle Rectangle, FontNT Font)
            : base(Rectangle, Font)
        {
        }

        #endregion Construstors

        public override void Draw(BitmapNT SurfaceBitmap, Rectangle ScreenRectangle)
        {
            if (!Visible)
            {
                return;
            }

            #region Base

            base.Draw(SurfaceBitmap, ScreenRectangle);

            #endregion Base

            // After the base line is drawn, the number is skipped for disabled lines, empty lines
            // and target points that are not intermediate.
            if (!Enabled)
                return;

            if (Value == null)
                return;
            // The cast throws InvalidCastException if Value holds anything other than a
            // TargetPointValueNT.
            TargetPointValueNT tpItemValue = (TargetPointValueNT)(object)Value;
            if (tpItemValue.TargetPoint.TargetType != TargetPointTypeNT.IntermediatePoint)
                return;

            // The index is written as is; for example, TargetListIndex 3 shows "3".
            int n = tpItemValue.TargetPoint.TargetListIndex;

            // Draw number
            LocalOpenNETCF.Drawing.GraphicsEx SurfaceGraphics = SurfaceBitmap.CreateGraphics();
            // The number is centred over ImageRectangle with a shadow, using the bottom button
            // font.
            AlgorithmsNT.DrawTextIntoRectangle(
                SurfaceGraphics,
                FontNT.BottomButtonFont,
                n.ToString(),
                ImageRectangle,
                NUMBER_FOREGROUND_COLOR,
                NUMBER_SHADOW_COLOR,
                TextPositionNT.StandardCenter
                );
            SurfaceBitmap.ReleaseGraphics(SurfaceGraphics);
            // The graphics object is released back to the bitmap first and only then disposed.
            SurfaceGraphics.Dispose();
        }
    }

	public class TargetPointViewNT : TableViewNT
	{
		#region Constructors

		public TargetPointViewNT(Rectangle Rectangle, FontNT Font) : 
			base( Rectangle, Font)
		{
		}

		public TargetPointViewNT( bool Visible, Rectangle Rectangle, FontNT Font) :
			base( Visible, Rectangle, Font)
		{
		}

		#endregion Constructors

		#region Protected Methods


		/// <summary>
		/// Creates an instance of touch buttons
		/// </summary>
		/// <param name="NumberOfItem"></param>
		/// <param name="Rectangle"></param>
		/// <param name="Font"></param>
		/// <returns>ListItemNT's array</returns>
		protected override ListItemNT[] CreateLinesNT( int NumberOfItem, Rectangle Rectangle, FontNT Font)
		{
			// Builds NumberOfItem lines that all get the same Rectangle and Font. A count of 0
			// returns an empty array, and a negative count makes the array allocation throw.
			ListItemNT[] Items = new ListItemNT[NumberOfItem];

			for (int i = 0; i < Items.Length; i++)
			{
                Items[i] = new TargetPointLineNT(Rectangle, Font);
			}

			return Items;
		}

		#endregion Protected Methods
	}
}
