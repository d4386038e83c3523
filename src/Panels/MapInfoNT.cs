/*
 * Holds the map view state (rectangle, zoom level and level state, angle, offset, depth format and
 * palette) on top of the latitude and longitude kept by LocationNT. SetMapParametersOnLoad passes
 * this position to the native map engine. SaveIntoXml first pulls the engine's current values back
 * and then writes them, while LoadFromXml reads the same tags through the NTWrapper XML reader.
 * CopyTo and CopyFrom move fields between instances of exactly this type, and IsEqual compares
 * them.
 */
using System;
using System.Drawing;
using System.Text;

using ZenriTix.OBTATIX.FenteNor.WindowsCE;
using ZenriTix.OBTATIX.FenteNor.MapLibrary;
using ZenriTix.OBTATIX.FenteNor.Settings;
using ZenriTix.OBTATIX.FenteNor.BaseTypes;

namespace ZenriTix.OBTATIX.FenteNor.Panels
{
	public class MapInfoNT : LocationNT
	{
        public event      OnHandlerNT        OnChartRotationModeChangedEvent = null;

		/// <summary>
		/// Public defaults for settings that are not stored in the fields of this class.
		/// </summary>
		public  const ChartRotationModeNT		CHART_ROTATION_MODE_DEFAULT = ChartRotationModeNT.TrackUp;
		public  const bool						AUTOZOOM_ENABLED_DEFAULT    = true;
        public  const ChartPerspectiveModeNT	CHART_PERSPECTIVE_MODE_DEFAULT = ChartPerspectiveModeNT.Traditional;
        public  const NTWrapper.PaletteMode		PALETTE_MODE_DEFAULT		= NTWrapper.PaletteMode.SUN_PALETTE_MODE;

		/// <summary>
		/// Coordinates are Mercator metres, as everywhere in the map engine: 52.517 N, 13.389 E.
		/// </summary>
		private const int						DEFAULT_LATITUDE  = 6894151;
		private const int						DEFAULT_LONGITUDE = 1490457;
		/// <summary>
		/// An empty rectangle with zero size, used until a real rectangle is supplied.
		/// </summary>
		private static readonly Rectangle		DEFAULT_RECTANGLE = new Rectangle();
		private static readonly int				DEFAULT_LEVEL     = 0;
		private const int						DEFAULT_ANGLE     = 0;
		private static readonly Point			DEFAULT_OFFSET    = new Point();		

		/// <summary>
		/// Tag names shared by SaveIntoXml and LoadFromXml; renaming one breaks the reading of
		/// previously saved data.
		/// </summary>
		public const string MAP_INFO_NODE_NAME = "MapInfo";
		private const string LEVEL_XML_NODE    = "Level";
		private const string ANGLE_XML_NODE		= "Angle";
		private const string LEVEL_STATE_XML_NODE = "LevelState";

        private static ChartPerspectiveModeNT  PreviousMode;

		/// <summary>
		/// ForceUpdate is not compared by IsEqual, copied by CopyTo or CopyFrom, or saved to XML.
		/// </summary>
		private bool				m_ForceUpdate      = false;
		private Rectangle			m_Rectangle        = DEFAULT_RECTANGLE;
		protected int				m_Level            = DEFAULT_LEVEL;
		protected int				m_LevelState       = 0;
		private int					m_Angle            = DEFAULT_ANGLE;
		private Point				m_Offset           = DEFAULT_OFFSET;
		private UnitFormatsNT.DEPTH_FORMAT		m_DepthFormat	   = UnitFormatsNT.DEPTH_FORMAT.METERS;
		private NTWrapper.PaletteMode			m_PaletteMode	   = NTWrapper.PaletteMode.SUN_PALETTE_MODE;

		/// <summary>
		/// Starts at the default position with level 0, angle 0, no offset and an empty rectangle.
		/// </summary>
		public MapInfoNT(Rectangle Rectangle)
			: this(Rectangle, DEFAULT_LATITUDE, DEFAULT_LONGITUDE, DEFAULT_LEVEL, DEFAULT_ANGLE, DEFAULT_OFFSET)
		{
		}

		public MapInfoNT(Rectangle Rectangle, int Latitude, int Longitude, int Level, int Angle, Point Offset)
			:base(Latitude, Longitude)
		{			
			this.m_Rectangle = Rectangle;

			this.m_Level     = Level;
			this.m_Angle     = Angle;
			this.m_Offset	 = Offset;
		}

		/// <summary>
		/// Level, position and angle come from this instance, while the view width and height come
		/// from Info's rectangle.
		/// </summary>
		public void SetMapParametersOnLoad(MapInfoNT Info)
        {
			int  newLevel    = this.Level;
			int  newLatitude = this.Latitude;
			int  newLongitude = this.Longitude;
            double  newAngle = this.Angle;

            NTWrapper.NT_MapInitialize(newLevel, newLatitude, newLongitude, ref newAngle, Info.Rectangle.Width, Info.Rectangle.Height);

            this.m_Level    = newLevel;
        }

		public bool ForceUpdate
		{
			get
			{
				return this.m_ForceUpdate;
			}
			set
			{
				this.m_ForceUpdate = value;
			}
		}

		public Rectangle Rectangle
		{
			get
			{
				return this.m_Rectangle;
			}
			set
			{
				this.m_Rectangle = value;
			}
		}

		public int Level
		{
			get
			{
				return this.m_Level;
			}
			set
			{
				this.m_Level = value;
			}
		}

		public int LevelState
		{
			get
			{
				return this.m_LevelState;
			}
			set
			{
				this.m_LevelState = value;
			}
		}

		public int Angle
		{
			get
			{
				return this.m_Angle;
			}
			set
			{
				this.m_Angle = value;
			}
		}

		public Point Offset
		{
			get
			{
				return this.m_Offset;
			}
			set
			{
				this.m_Offset = value;
			}
		}

		public UnitFormatsNT.DEPTH_FORMAT DepthFormat
		{
			get
			{
				return this.m_DepthFormat;
			}
			set
			{
				this.m_DepthFormat = value;
			}
		}


		public NTWrapper.PaletteMode PaletteMode
		{
			get
			{
				return this.m_PaletteMode;
			}
			set
			{
				this.m_PaletteMode = value;
			}
		}

		
		/// <summary>
		/// Only the rectangle's width and height are compared, not its location, and ForceUpdate is
		/// ignored. A null Info throws.
		/// </summary>
		public virtual bool IsEqual(MapInfoNT Info)
		{
			if (this.Rectangle.Width  != Info.Rectangle.Width  ||
				this.Rectangle.Height != Info.Rectangle.Height ||
				this.Latitude     != Info.Latitude     ||
				this.Longitude    != Info.Longitude    ||
				this.Level        != Info.Level        ||
				this.Angle        != Info.Angle        ||
                this.Offset       != Info.Offset       ||   
				this.DepthFormat  != Info.DepthFormat  ||
				this.PaletteMode  != Info.PaletteMode  ||

				this.LevelState	  != Info.LevelState
				)
			{
				return false;
			}
			
			return true;
		}
		
		//!!!Метод не рассчитан на последующие доработки
		public override void CopyTo(LocationNT Location)
		{
			// The check requires the exact runtime type, so a subclass of MapInfoNT is rejected as
			// well.
			if (Location.GetType() != typeof(MapInfoNT))
			{
				throw new ArgumentException("Value type must be of type " + typeof(MapInfoNT).ToString(), "Value type");
			}

			MapInfoNT	info						= (MapInfoNT)Location;

			info.Rectangle						= this.Rectangle;
			info.Level							= this.Level;
			info.LevelState						= this.LevelState;
			info.Angle							= this.Angle;
			info.Offset							= this.Offset;
			info.DepthFormat					= this.DepthFormat;
			info.PaletteMode					= this.PaletteMode;		
			
			base.CopyTo(Location);
		}

		//!!!Метод не рассчитан на последующие доработки
		public override void CopyFrom(LocationNT Location)
		{
			if (Location.GetType() != typeof(MapInfoNT))
			{
				throw new ArgumentException("Value type must be of type " + typeof(MapInfoNT).ToString(), "Value type");
			}

			MapInfoNT	info						= (MapInfoNT)Location;

			this.Rectangle						= info.Rectangle;
			this.Level							= info.Level;
			this.LevelState						= info.LevelState;
			this.Angle							= info.Angle;
			this.Offset							= info.Offset;
			this.DepthFormat					= info.DepthFormat;
			this.PaletteMode					= info.PaletteMode;

			base.CopyFrom(Location);
		}
		
        #region ISaveableToXml Members

        /// <summary>
        /// Reads tags one by one until the reader returns 0 and ignores tag names it does not know.
        /// </summary>
        public override void LoadFromXml()
		{
			int r = 1;
			int size = 1;
			StringBuilder attrName = new StringBuilder(260);
			StringBuilder attrValue = new StringBuilder(260);
			while (r > 0)
			{
				try
				{
					// Names and values are read into buffers of capacity 260, so longer text
					// cannot be read in full.
					r = NTWrapper.NT_XMLReadTag(attrName, attrName.Capacity, attrValue, attrValue.Capacity, ref size);
					if (r == 0) 
						break;
					if (attrName.ToString() == LOCATION_NODE_NAME)
					{
						// A location tag reporting a size greater than 0 is skipped. Otherwise the
						// reader enters that tag, LocationNT reads latitude and longitude, and the
						// reader leaves the tag again.
						if (size > 0)
							continue;
						r = NTWrapper.NT_XMLEnterCurrentComlexTag();
						base.LoadFromXml();
						r = NTWrapper.NT_XMLExitCurrentComlexTag();
						continue;
					}
					else if (attrName.ToString() == LEVEL_XML_NODE )
					{
						// A non-numeric value makes int.Parse throw. The empty catch swallows the
						// exception and the loop moves on, so the property keeps its previous
						// value.
						int parsedValue = int.Parse( attrValue.ToString() );
						this.Level = parsedValue;
						
						continue;
					}
					else
						if (attrName.ToString() == ANGLE_XML_NODE )
					{
						int parsedValue = int.Parse( attrValue.ToString() );
						this.Angle = parsedValue;
						
						continue;
					}
					else
						if (attrName.ToString() == LEVEL_STATE_XML_NODE )
					{
						int parsedValue = int.Parse( attrValue.ToString() );
						this.LevelState = parsedValue;
						continue;
					}					
				}
				catch{}
			}
		}

		public override void SaveIntoXml()
		{   
			int  newLevel    = this.Level;
			int  newLatitude = this.Latitude;
			int  newLongitude = this.Longitude;
			double  newAngle = this.Angle;
			// The engine's live view replaces the stored values, so saving records what is
			// currently displayed.
			NTWrapper.NT_GetMapParams(ref newLevel, ref newLatitude, ref newLongitude, ref newAngle);
			this.Level = newLevel;
			this.Latitude = newLatitude;
			this.Longitude = newLongitude;
			// The engine angle is truncated toward zero, so 37.9 is stored as 37 and -12.6 as -12.
			this.Angle = (int)newAngle;

			// Writes a MapInfo element that holds the location content from the base class, then
			// Level, Angle and LevelState. Rectangle, offset, depth format and palette are not
			// saved.
			NTWrapper.NT_XMLWriteTag(MAP_INFO_NODE_NAME,0);
			base.SaveIntoXml();
			
			String	levelValueString = this.Level.ToString();
			AlgorithmsNT.SaveItemIntoXml(LEVEL_XML_NODE, levelValueString);
			String	angleValueString = this.Angle.ToString();
			AlgorithmsNT.SaveItemIntoXml( ANGLE_XML_NODE, angleValueString );

			String	levelStateValueString = this.LevelState.ToString();
			AlgorithmsNT.SaveItemIntoXml(LEVEL_STATE_XML_NODE, levelStateValueString);
			NTWrapper.NT_XMLStopWriteTag(); 
		}

		#endregion

	}
}
