using System;
using System.Drawing;
using System.Text;
using ZenriTix.OBTATIX.FenteNor.BaseTypes;
using ZenriTix.OBTATIX.FenteNor.MapLibrary;
using ZenriTix.OBTATIX.FenteNor.WindowsCE;

namespace ZenriTix.OBTATIX.FenteNor.Collections
{
	/// <summary>
	/// Saved place on the map with a name, description, creation time, icon and folder. The home
	/// point uses a separate icon and its own XML node name.
	/// </summary>
	public class MarkPointNT : CollectionPointNT
	{
		#region Public Constant Fields

		/// <summary>
		/// Default icon index for the marked points
		/// </summary>
		public const MarkPointIconNT DEFAULT_ICON_INDEX = MarkPointIconNT.Pushpin;

		/// <summary>
		/// Maximum length of name
		/// </summary>
		public const int	MAXIMAL_LENGTH_OF_NAME = 16;

		/// <summary>
		/// Maximum length of description
		/// </summary>
		public const int	MAXIMAL_LENGTH_OF_DESCRIPTION = 50;
		#endregion Public Constant Fields

		#region Private Constant Fields

		/// <summary>
		/// Mark point name font name
		/// </summary>
		private const string MARK_POINT_NAME_FONT_NAME = "Arial";

		/// <summary>
		/// Mark point name font size
		/// </summary>
		private const int MARK_POINT_NAME_FONT_SIZE = 10;

		/// <summary>
		/// Mark point name font style
		/// </summary>
		private const FontStyle MARK_POINT_NAME_FONT_STYLE = FontStyle.Bold;

		/// <summary>
		/// Node name for MarkPoint tag
		/// </summary>
		public const string MARK_POINT_NODE_NAME = "MarkPoint";

		/// <summary>
		/// Node name for Home Mark Point tag
		/// </summary>
		public const string HOME_MARK_POINT_NODE = "HomeMarkPoint";

		#endregion Private Constant Fields

		public static readonly ColorNT MARK_POINT_NAME_FORECOLOR= new ColorNT(InterfaceColorNT.MarkPointNameColor);
		public static readonly ColorNT MARK_POINT_NAME_SHADOW_COLOR = new ColorNT(InterfaceColorNT.MarkPointNameShadowColor);
		
		/// <summary>
		/// Node name for CreationTime tag
		/// </summary>
		private const string CREATION_TIME_XML_NODE = "CreationTime";
		
		/// <summary>
		/// Node name for Name tag
		/// </summary>
		private const string NAME_XML_NODE = "Name";

		/// <summary>
		/// Node name for Description tag
		/// </summary>
		private const string DESCRIPTION_XML_NODE = "Description";

		/// <summary>
		/// Node name for ImageIndex tag
		/// </summary>
		private const string ICON_INDEX_XML_NODE = "IconIndex";

		/// <summary>
		/// Default folder is the marked points directory under the path separator root.
		/// </summary>
		public static readonly string 	MARK_POINT_DEFAULT_FOLDER = PathNT.PATH_SEPARATOR + PathNT.MARKED_POINTS_DIRECTORY;

		#region Private Static Fields

        private static readonly Rectangle[] m_MarkPointBoundingRectangles;
		private static readonly amBitmap[]	m_MarkPointIcons;
		private static readonly Rectangle	m_HomePointBoundingRectangle;
		private static readonly amBitmap	m_HomePointIcon;
		private static Color				m_IconTransparentColor;


        // Font for the mark point names
        private static FontNT m_TextFont;
		#endregion Private Static Fields

		#region Public Static Properties

		#region AllIconImages

		/// <summary>
		/// All mark point icons. Each index of the array refers to specific mark point icon
		/// </summary>
		public static amBitmap[] AllIconImages
		{
			get
			{
				return m_MarkPointIcons;
			}
		}

		#endregion AllIconImages

		#region AllIconBoundingRectangles

		/// <summary>
		/// All areas that take icons of mark points on the bitmap. Each index of the array 
		/// refers to specific mark point icon
		/// </summary>
		public static Rectangle[] AllIconBoundingRectangles
		{
			get
			{
				return m_MarkPointBoundingRectangles;
			}
		}

		#endregion AllIconBoundingRectangles

		#region IconTransparentColor

		/// <summary>
		/// Color for transparent pen when draws an icon
		/// </summary>
		public static Color	IconTransparentColor
		{
			get
			{
				return m_IconTransparentColor;
			}
		}

		#endregion IconTransparentColor

		#endregion Properties
		
		#region Private Fields

		/// <summary>
		/// The time when the mark point is created on the map
		/// </summary>
		private DateTime	m_CreationTime = DateTime.MinValue;

		/// <summary>
		/// Mark point name
		/// </summary>
		private string		m_Name = string.Empty;

		/// <summary>
		/// Mark point description
		/// </summary>
		private string		m_Description = string.Empty;

		/// <summary>
		/// the number of icon that is selected to represent this mark point
		/// </summary>
		private MarkPointIconNT	m_IconIndex = MarkPointIconNT.Pushpin;

		/// <summary>
		/// Full name of folder where the mark point file is located
		/// </summary>
		private string		m_Folder = MARK_POINT_DEFAULT_FOLDER;

		/// <summary>
		/// If true, then this mark point is screen home, otherwise this is regular mark point
		/// </summary>
		bool				m_IsHome = false;

		/// <summary>
		/// <para>If MarkPoint is used for current position, this value tells if MarkPoint is canceled.
		/// Is used for <b>AbstractPanelImageNT.IsCanceled()</b> routine to show red cross when  MarkPoint is canceled</para>
		/// </summary>
		private bool		m_IsCanceled = false;
		#endregion Private Fields

		/// <summary>
		/// Cuts the mark point icons out of one mosaic bitmap when the type is first used. Every
		/// instance shares these arrays.
		/// </summary>
		static MarkPointNT()
		{
			// Transparency color
			m_IconTransparentColor = amBitmap.IMAGE_TRANSPARENT_COLOR;

            // various
            m_MarkPointBoundingRectangles = new Rectangle[33];
            // The mosaic is a grid 6 columns wide with 16x36 cells and a 1-pixel gap and margin.
            // For example, index 7 is row 1, column 1, giving X = 1 + 17 = 18 and Y = 1 + 37 = 38.
            // 33 cells fill rows 0..5, the last row holding 3 icons.
            for (int i = 0; i < m_MarkPointBoundingRectangles.Length; i++)
            {
                Rectangle Bounds = new Rectangle();

                int Row = i / 6;
                int Column = i % 6;
                int Width = 16;
                int Height = 36;

                Bounds.X = 1 + Column * (Width + 1);
                Bounds.Y = 1 + Row * (Height + 1);
                Bounds.Width = Width;
                Bounds.Height = Height;


                m_MarkPointBoundingRectangles[i] = Bounds;
            }

			// IconImage and IconBoundingRectangle index these arrays by (int)IconIndex, so every
			// MarkPointIconNT value must be below 33.
			m_MarkPointIcons = new amBitmap[m_MarkPointBoundingRectangles.Length];
			amBitmap MarkPointIconsMosaicBitmap = new amBitmap(Bitmaps.MARK_POINT_ICONS_MOSAIC);
            for (int i = 0; i < m_MarkPointBoundingRectangles.Length; i++)
            {
                m_MarkPointIcons[i] = MarkPointIconsMosaicBitmap.ExtractImage(m_MarkPointBoundingRectangles[i]);
            }
			// Home point
            m_HomePointBoundingRectangle.X = 3;
            // The home icon comes from below the sixth row (6 * 37), at X = 3 and Y = 226 with the
            // same 16x36 size; it is not one of the grid cells.
            m_HomePointBoundingRectangle.Y = 4 + 6 * 37;
            m_HomePointBoundingRectangle.Width = 16;
            m_HomePointBoundingRectangle.Height = 36;
            m_HomePointIcon = MarkPointIconsMosaicBitmap.ExtractImage(m_HomePointBoundingRectangle);

            m_TextFont = FontNT.ListItemFont;
        }

		#region Constructors

        public MarkPointNT():this( 0, 0, DateTime.UtcNow, string.Empty, string.Empty, DEFAULT_ICON_INDEX)
		{
		}
		

        public MarkPointNT(MarkPointNT MarkPoint)
            : this(MarkPoint.Latitude, MarkPoint.Longitude, MarkPoint.CreationTime, MarkPoint.Name, MarkPoint.Description, MarkPoint.IconIndex, MarkPoint.Folder)
		{
			// IsHome is not a constructor argument, so the copy sets it afterwards. IsCanceled is
			// not copied.
			IsHome = MarkPoint.IsHome;
		}

        public MarkPointNT(int Latitude, int Longitude, DateTime CreationTime, string Name, string Description, MarkPointIconNT IconIndex, string FolderName)
            : this(Latitude, Longitude, CreationTime, Name, Description, IconIndex)
		{
			// Only this constructor, and the copy constructor through it, overrides the default
			// folder.
			Folder = FolderName;
		}
		/// <summary>
		/// Creates a new instance of MarkedPointNT class
		/// </summary>
		/// <param name="Latitude">Latitude of a mark</param>
		/// <param name="Longitude">Longitude of a mark</param>
		/// <param name="CreationTime">When the mark is set up</param>
		/// <param name="Name">The name of mark</param>
		/// <param name="Description">The descriptio of mark</param>
		/// <param name="IconIndex">The number of icon that is selected to represent this mark</param>
        public MarkPointNT(int Latitude, int Longitude, DateTime CreationTime, string Name, string Description, MarkPointIconNT IconIndex)
            : base(Latitude, Longitude)
		{
			// Name and Description are stored as given; MAXIMAL_LENGTH_OF_NAME and
			// MAXIMAL_LENGTH_OF_DESCRIPTION are not enforced here.
			m_CreationTime = CreationTime;
			m_Name = Name;
			m_Description = Description;
			m_IconIndex = IconIndex;
		}

		#endregion Constructors

		#region Properties

		#region OFFSET_TEXT_FROM_ICON_Y
		/// <summary>
		/// <para>
		/// Offset of text from icon (zero means that text starts from bottom of the icon,
		/// positive value means that text is shifted down
		/// </para>
		/// <para>Default value: 0</para>
		/// </summary>
		private int OFFSET_TEXT_FROM_ICON_Y = 0;
		#endregion OFFSET_TEXT_FROM_ICON_Y

		#region CreationTime

		/// <summary>
		/// The time when the mark point is created on the map
		/// </summary>
		public DateTime CreationTime
		{
			get
			{
				return m_CreationTime;
			}
			set
			{
				m_CreationTime = value;
			}
		}

		#endregion CreationTime

		#region Name

		/// <summary>
		/// Mark point name
		/// </summary>
		public string Name
		{
			get
			{
				return m_Name;
			}
			set
			{
				m_Name = value;
			}
		}

		#endregion Name

		#region Description

		/// <summary>
		/// Mark point description
		/// </summary>
        public string Description
		{
			get
			{
				return m_Description;
			}
			set
			{
				m_Description = value;
			}
		}

		#endregion Description

		#region IconIndex

		/// <summary>
		/// the number of icon that is selected to represent this mark point
		/// </summary>
        public MarkPointIconNT IconIndex
		{
			get
			{
				return m_IconIndex;
			}
			set
			{
				m_IconIndex = value;
			}
		}

		#endregion IconIndex

		#region Folder

		/// <summary>
		/// Full name of folder where the mark point file is located
		/// </summary>
		public string Folder
		{
			get
			{
				return m_Folder;
			}
			set
			{
				m_Folder = value;
			}
		}

		#endregion Folder

		#region NextIconIndex

		/// <summary>
		/// Next icon index for this mark point
		/// </summary>
		public MarkPointIconNT NextIconIndex
		{
			get
			{
				// Cycles to the next defined icon and wraps to 0 after the last. This assumes the
				// enum values run 0..n without gaps; a gap would wrap early.
				int Next = ((int)IconIndex) + 1;
				if (!Enum.IsDefined (typeof(MarkPointIconNT), Next))
				{
					Next = 0;
				}

				return (MarkPointIconNT)Next;
			}
		}

		#endregion NextIconIndex

		#region IconImage

		/// <summary>
		/// Icon that represens mark point
		/// </summary>
		public amBitmap IconImage
		{
			get
			{
				if (IsHome)
				{
					// This mark point is home
					return m_HomePointIcon;
				}

				return m_MarkPointIcons[(int)IconIndex];
			}
		}

		#endregion IconImage

		#region IconBoundingRectangle

		/// <summary>
		/// Rectangle inside mosaic bitmap image where the icon takes place
		/// </summary>
		public Rectangle IconBoundingRectangle
		{
			get
			{
				if (IsHome)
				{
					// This mark point is home
					return m_HomePointBoundingRectangle;
				}

				return m_MarkPointBoundingRectangles[(int)IconIndex];
			}
		}


		#endregion IconBoundingRectangle

		#region IsHome

		/// <summary>
		/// Flag that indicates whether or not this mark point is home
		/// </summary>
		public bool IsHome
		{
			set
			{
				m_IsHome = value;
			}
			get
			{
				return m_IsHome;
			}
		}

		#endregion IsHome

		#region IsCanceled

		/// <summary>
		/// <para>Flag that indicates whether or not this mark point is canceled</para>
		/// </summary>
		public bool IsCanceled
		{
			set
			{
				m_IsCanceled = value;
			}
			get
			{
				return m_IsCanceled;
			}
		}

		#endregion IsCanceled

		#endregion Properties

		#region Public Methods

		#region CopyTo
		/// <summary>
		/// Copies the content of current instance into parameter's object instance
		/// </summary>
		/// <param name="Location">Destination location</param>
		public override void CopyTo(LocationNT Location)
		{
			// is parameter has appropriate type?
			if (Location.GetType() != typeof(MarkPointNT))
			{
				throw new ArgumentException("Value type must be of type " + typeof(MarkPointNT), "Value type");
			}

			// Downcasts Location to MarkPointNT to copy it
			MarkPointNT MarkPoint = (MarkPointNT)Location;
			// Folder and IsCanceled are not part of the copy, in either CopyTo or CopyFrom.
			MarkPoint.CreationTime = CreationTime;
			MarkPoint.Name = Name;
			MarkPoint.Description = Description;
			MarkPoint.IconIndex = IconIndex;
			MarkPoint.IsHome = IsHome;
			base.CopyTo (Location);
		}

		#endregion CopyTo

		#region CopyFrom

		public override void CopyFrom( LocationNT Location)
		{
			// is parameter has appropriate type?
			if (Location.GetType() != typeof(MarkPointNT))
			{
				throw new ArgumentException("Value type must be of type " + typeof(MarkPointNT), "Value type");
			}

			// Downcasts Location to MarkPointNT to copy it
			MarkPointNT MarkPoint = (MarkPointNT)Location;
			this.CreationTime = MarkPoint.CreationTime;
			this.Name = MarkPoint.Name;
			this.Description = MarkPoint.Description;
			this.IconIndex = MarkPoint.IconIndex;
			this.IsHome = MarkPoint.IsHome;
			
			base.CopyFrom (Location);
		}
		#endregion CopyFrom
		
		#region Draw

		public override void Draw(BitmapNT SurfaceBitmap, Rectangle ScreenRectangle)
		{
			base.Draw (SurfaceBitmap, ScreenRectangle);

			#region Calculate Point's coordinates

			// Convert Latitude and Longitude to the screen coordinates
            int ScreenX = 0;
            int ScreenY = 0;

			//NOTE: cmMerc2Screen needs the longitude first and then the latitude
			NTWrapper.cmErr MapErr = NTWrapper.cmMerc2Screen(Longitude, Latitude, ref ScreenX, ref ScreenY);
			if (MapErr != NTWrapper.cmErr.cm_NO_ERROR)
			{
				// for some reason we can't convert from geographic to cartesian coordinates
				return;
			}

			// Take to account Map panel rectangle
            Rectangle MapPanelRectangle = Panels.MapPanelNT.Instance.Rectangle;
            ScreenX = MapPanelRectangle.X + ScreenX;
            ScreenY = MapPanelRectangle.Y + MapPanelRectangle.Height - ScreenY;
			#endregion Calculate Point's coordinates

			// Points are skipped only when more than one icon width or height outside the screen
			// rectangle; this margin keeps partly visible icons drawn.
			if (ScreenX < ScreenRectangle.X - IconImage.Width)
			{
				// we don't see icon's piece on the left
				return;
			}

			if (ScreenX > ScreenRectangle.X + ScreenRectangle.Width + IconImage.Width)
			{
				// we don't see icon's piece on the right
				return;
			}

			if (ScreenY < ScreenRectangle.Y - IconImage.Height)
			{
				// we don't see icon's piece on the top
				return;
			}

			if (ScreenY > ScreenRectangle.Y + ScreenRectangle.Height + IconImage.Height)
			{
				// we don't see icon's piece on the bottom
				return;
			}

			// The icon is centred on the projected point.
			Point Location = new Point(
										ScreenX - IconImage.Width / 2,
										ScreenY - IconImage.Height  / 2);
			SurfaceBitmap.DrawImage (IconImage.Bitmap, Location, m_IconTransparentColor);

			LocalOpenNETCF.Drawing.GraphicsEx SurfaceGraphics = SurfaceBitmap.CreateGraphics();

			// Offset
			Point TextPoint = Location;

			// Offset by X
			TextPoint.Offset( 0,
								// Offset by Y: just under the drawn icon
								IconImage.Height + OFFSET_TEXT_FROM_ICON_Y
								);

			// Wide measuring limit so the name is measured as one line before it is centred.
			int WidthOfText = 1000;
			Rectangle TextBounds = AlgorithmsNT.MeasureText (SurfaceGraphics, m_TextFont, Name, TextPoint, WidthOfText);

			// Center mark point name on the drawn icon
			TextBounds.X = TextBounds.X +( IconImage.Width - TextBounds.Width) / 2;

			// Draws text with border on bitmap
			AlgorithmsNT.DrawTextWithBorder( SurfaceGraphics, m_TextFont,
                Name,
				TextBounds, MARK_POINT_NAME_FORECOLOR.Color,
				MARK_POINT_NAME_SHADOW_COLOR.Color);

			SurfaceBitmap.ReleaseGraphics(SurfaceGraphics);
	}

		#endregion Draw

		#region XML

		public override void LoadFromXml()
		{
			#region Variable defintion
			int xmlResultCode = 1;
			int xmlBytesToSkip = 1;
			StringBuilder xmlReadName = new StringBuilder(AlgorithmsNT.MAX_PATH);
			StringBuilder xmlReadValue = new StringBuilder(AlgorithmsNT.MAX_PATH);

			#endregion Variable defintion

			// Any exception, such as a bad number in CreationTime or IconIndex, stops reading this
			// point and keeps whatever was already loaded.
			while ( xmlResultCode > 0)
			{
                try
                {
                    // Read the item
                    xmlResultCode = NTWrapper.NT_XMLReadTag(xmlReadName, xmlReadName.Capacity,
                        xmlReadValue, xmlReadValue.Capacity,
                        ref xmlBytesToSkip);
                    if (0 == xmlResultCode)
                    {
                        // something is wrong, but what do we do with it?
                        // nothing, just exit
                        break;
                    }

                    #region Location

                    if (xmlReadName.ToString() == LOCATION_NODE_NAME)
                    {
                        // Location tag is complex, skip the block
                        if (xmlBytesToSkip > 0)
                        {
                            // A Location tag with bytes still to skip is passed over, leaving the
                            // base coordinates as they were.
                            continue;
                        }

                        // XML
                        xmlResultCode = NTWrapper.NT_XMLEnterCurrentComlexTag();
                        base.LoadFromXml();
                        xmlResultCode = NTWrapper.NT_XMLExitCurrentComlexTag();
                    }
                    #endregion Location

                    #region CreationTime

                    else if (xmlReadName.ToString() == CREATION_TIME_XML_NODE)
                    {
                        // variables
                        long Ticks = long.Parse(xmlReadValue.ToString());

                        // property instance
                        CreationTime = new DateTime(Ticks);
                    }
                    #endregion CreationTime

                    #region Name

                    else if (xmlReadName.ToString() == NAME_XML_NODE)
                    {
                        // variables
                        string Name = xmlReadValue.ToString();

                        // property instance
                        this.Name = Name;
                    }
                    #endregion Name

                    #region Description

                    else if (xmlReadName.ToString() == DESCRIPTION_XML_NODE)
                    {
                        // variables
                        string Description = xmlReadValue.ToString();

                        // property instance
                        this.Description = Description;
                    }
                    #endregion Description

                    #region IconIndex

                    else if (xmlReadName.ToString() == ICON_INDEX_XML_NODE)
                    {
                        // variables
                        int value = int.Parse(xmlReadValue.ToString());
                        // property instance
                        if (Enum.IsDefined(typeof(MarkPointIconNT), value))
                        {
                            // Undefined icon numbers are ignored, so the previous icon stays and
                            // the icon arrays are never indexed out of range.
                            IconIndex = (MarkPointIconNT)value;
                        }
                    }
                    #endregion IconIndex
                }
                catch
                {
                    xmlResultCode = 0;
                }
			}
		}

		public override void SaveIntoXml()
		{
			// don't use LocationNT.SaveIntoXml, because we want to open MarkPoint node
			if (IsHome)
			{
				// Home and regular points differ only in the node name, and the readers rely on
				// that name to tell them apart.
				NTWrapper.NT_XMLWriteTag(HOME_MARK_POINT_NODE, 0);
			}
			else
			{
				NTWrapper.NT_XMLWriteTag(MARK_POINT_NODE_NAME, 0);
			}
			// The base location is written inside this point's node, ahead of the point's own
			// fields. Folder and IsCanceled are not saved.
			base.SaveIntoXml();
			#region CreationTime

			// format
			string strCreationTime = CreationTime.Ticks.ToString();
			// save
			AlgorithmsNT.SaveItemIntoXml(CREATION_TIME_XML_NODE, strCreationTime);

			#endregion CreationTime

			#region Name

			// format
			string strName = Name;
			// save
			AlgorithmsNT.SaveItemIntoXml(NAME_XML_NODE, strName);

			#endregion Name

			#region Description

			// format
			string Description = this.Description;
			// save
			AlgorithmsNT.SaveItemIntoXml(DESCRIPTION_XML_NODE, Description);

			#endregion Description
            
			#region IconIndex

			// format
			string strIconIndex = ((int)IconIndex).ToString();
			// save
			AlgorithmsNT.SaveItemIntoXml(ICON_INDEX_XML_NODE, strIconIndex);

			#endregion IconIndex

			// Closes the node opened at the top of this method.
			NTWrapper.NT_XMLStopWriteTag();

		}

		#endregion XML

		#endregion Public Methods
	}
}
