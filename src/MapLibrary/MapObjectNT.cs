using System;
using System.Text;

using ZenriTix.OBTATIX.FenteNor.BaseTypes;
using ZenriTix.OBTATIX.FenteNor.WindowsCE;
using ZenriTix.OBTATIX.FenteNor.Settings;

namespace ZenriTix.OBTATIX.FenteNor.MapLibrary
{
	/// <summary>
	/// Defines some kind of MapObject
	/// </summary>
	public class MapObjectNT : LocationNT
	{
		// Map Object Images by type
		private static amBitmap m_RoadImage = null;
		private static amBitmap m_RegionImage = null;
		private static amBitmap m_WaterImage = null;


		// Static ctor initializes all static types
		static MapObjectNT()
		{
			// Loaded once per process and shared by every instance, so Dispose never releases
			// these images.
			m_RoadImage = new amBitmap(ImageResourceNT.IDR_PNG_STR_ICO);
			m_RegionImage = new amBitmap(ImageResourceNT.IDR_PNG_B_INFO);
			// Regions and water share the info icon; m_WaterImage is never returned by Image,
			// whose default branch serves every type other than road, POI and dynamic POI.
			m_WaterImage = new amBitmap(ImageResourceNT.IDR_PNG_B_INFO);
		}


		// Instance class members
		protected amBitmap m_Image = null;

		// Map object defining members 
		private int m_Index = -1;
		private int m_Level = 0;
		private MapObjectTypeNT m_Type = MapObjectTypeNT.None;
		private string m_Name = string.Empty;
		private string m_Information  = string.Empty;
		private string m_Information1 = string.Empty;
		private string m_Information2 = string.Empty;
		private string m_Information3 = string.Empty;

		/// <summary>
		/// Default ctor
		/// </summary>
		public MapObjectNT() : base(0, 0)
		{
		}

		/// <summary>
		/// Creates an instance of MapObjectNT and initializes it from the client side index
		/// </summary>
		/// <param name="Index">Index of the map object on the client side</param>
		public MapObjectNT(int Index) : base(0, 0)
		{
			// The native call reports the type through this image index, which is cast straight to
			// MapObjectTypeNT, so the enum values must match the native numbering.
			int ImageIndex = 0;
			int Lat = 0;
			int Lon = 0;

			// Instance members
			StringBuilder Information = new StringBuilder(1024);
			// Each capacity is passed to the native call as the buffer limit, so a longer
			// attribute text comes back cut to that length.
			StringBuilder Information1 = new StringBuilder(260);
			StringBuilder Information2 = new StringBuilder(260);
			StringBuilder Information3 = new StringBuilder(260);

			// Must be set first: every native call below reads from this client side index.
			m_Index = Index;

			// Object name, level, and type
			StringBuilder Name = new StringBuilder(1024);
			NTWrapper.NT_GetObjectCommonInfoByIndex(m_Index, ref m_Level, Name, Name.Capacity, ref ImageIndex);

			// Object position
			NTWrapper.NT_GetLatLonByIndex(m_Index, ref Lat, ref Lon);

			// Properties
			Latitude = Lat;
			Longitude = Lon;

			// An index with no matching enum member still casts without error; Image then falls
			// back to the region icon.
			m_Type = (MapObjectTypeNT)ImageIndex;
			m_Name = Name.ToString().Trim();

			// Get first property set
			NTWrapper.NT_GetObjectShortAttributeInfoByIndex(m_Index, Information, Information.Capacity, 
				Information1, Information1.Capacity, Information2, Information2.Capacity,
				Information3, Information3.Capacity);

			// Properties
			m_Information = Information.ToString();
			m_Information1 = Information1.ToString();
			m_Information2 = Information2.ToString();
			m_Information3 = Information3.ToString();
			// Empty texts skip normalizing and stay string.Empty, so callers can test for empty
			// instead of null.
			if (m_Information != string.Empty)
			{
				string [] InformationParts = AlgorithmsNT.NormalizeText(m_Information);
				m_Information = AlgorithmsNT.ConcatenateStrings(InformationParts);
			}

			if (m_Information1 != string.Empty)
			{
				string [] InformationParts = AlgorithmsNT.NormalizeText(m_Information1);
				m_Information1 = AlgorithmsNT.ConcatenateStrings(InformationParts);
			}

			if (m_Information2 != string.Empty)
			{
				string [] InformationParts = AlgorithmsNT.NormalizeText(m_Information2);
				m_Information2 = AlgorithmsNT.ConcatenateStrings(InformationParts);
			}

			if (m_Information3 != string.Empty)
			{
				string [] InformationParts = AlgorithmsNT.NormalizeText(m_Information3);
				m_Information3 = AlgorithmsNT.ConcatenateStrings(InformationParts);
			}

			// Get POI icon if object is tagged as POI
			if (m_Type == MapObjectTypeNT.Poi || m_Type == MapObjectTypeNT.DPoi)
			{
				// Only POI types own a per-instance icon; every other type uses the shared static
				// images.
				m_Image = new amBitmap(Index, amObjectIconType.ObjectIcon);
			}
		}

		// Releases POI icon on object deletion
		/// <summary>
		/// Releases resources
		/// </summary>
		public override void Dispose()
		{
			// Only the per-instance icon is released; the static images stay alive for other
			// instances.
			if (m_Image != null)
			{
				m_Image.Dispose();
				m_Image = null;
			}
			base.Dispose();
		}

		/// <summary>
		/// MapObjects system index on the client side
		/// </summary>
		public int Index
		{
			get
			{
				return m_Index;
			}
			set
			{
				m_Index = value;
			}
		}

		/// <summary>
		/// Level (Zoom) index of the displayed item
		/// </summary>
		public int Level
		{
			get
			{
				return m_Level;
			}
			set
			{
				m_Level = value;
			}
		}

		/// <summary>
		/// Map Object Type
		/// </summary>
		public MapObjectTypeNT Type
		{
			get
			{
				return m_Type;
			}
			set
			{
				m_Type = value;
			}
		}

		/// <summary>
		/// Map Object Name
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

		/// <summary>
		/// Map Object Information
		/// </summary>
		public string Information
		{
			get
			{
				return m_Information;
			}
			set
			{
				m_Information = value;
			}
		}

		/// <summary>
		/// Map Object Information 1
		/// </summary>
		public string Information1
		{
			get
			{
				return m_Information1;
			}
			set
			{
				m_Information1 = value;
			}
		}

		/// <summary>
		/// Map Object Information 2
		/// </summary>
		public string Information2
		{
			get
			{
				return m_Information2;
			}
			set
			{
				m_Information2 = value;
			}
		}

		/// <summary>
		/// Map Object Information 3
		/// </summary>
		public string Information3
		{
			get
			{
				return m_Information3;
			}
			set
			{
				m_Information3 = value;
			}
		}

		/// <summary>
		/// Verifies if the specified loction is the same as the current instance one
		/// </summary>
		/// <param name="Location">Location object to check against</param>
		/// <returns>true if location are equal, false otherwise</returns>
		public override bool IsEqual(LocationNT Location)
		{
			// The cast throws InvalidCastException if Location is not a MapObjectNT, before any
			// comparison is made.
			MapObjectNT ItemToCheck = (MapObjectNT)Location;
			// Type and the information texts are not compared, so two objects differing only there
			// count as equal.
			if (!base.IsEqual(Location))
			{
				return false;
			}
			else if (ItemToCheck.Index != this.Index)
			{
				return false;
			}
			else if (ItemToCheck.Level != this.Level)
			{
				return false;
			}
			else if (ItemToCheck.Name != this.Name)
			{
				return false;
			}
			return true;
		}


		/// <summary>
		/// Copies the current instrance propeties to the specified Location object
		/// </summary>
		/// <param name="Location">Location object to which the current instance properties to be copyed</param>
		public override void CopyTo(LocationNT Location)
		{
			// Exact type match: a PointOfInterestNT target is rejected here, so subclasses must
			// override instead of relying on this check.
			if (Location.GetType() != typeof(MapObjectNT))
			{
				throw new ArgumentException("Value type must be of type " + typeof(MapObjectNT).ToString(), "Value type");
			}

			MapObjectNT ObjectLocation = (MapObjectNT)Location;

			// Type, texts and image are not copied; only index, level, name and the base location
			// carry over.
			ObjectLocation.Index = this.Index;
			ObjectLocation.Level = this.Level;
			ObjectLocation.Name = this.Name;

			base.CopyTo (Location);
		}


		/// <summary>
		/// Copies properties from the specified Location to the current instance
		/// </summary>
		/// <param name="Location">Location object from which the properties copyed to the current instance</param>
		public override void CopyFrom(LocationNT Location)
		{
			// Same exact type rule as CopyTo; passing a subclass throws ArgumentException.
			if (Location.GetType() != typeof(MapObjectNT))
			{
				throw new ArgumentException("Value type must be of type " + typeof(MapObjectNT).ToString(), "Value type");
			}

			MapObjectNT ObjectLocation = (MapObjectNT)Location;

			this.Index = ObjectLocation.Index;
			this.Level = ObjectLocation.Level;
			this.Name = ObjectLocation.Name;

			base.CopyFrom (Location);
		}


		/// <summary>
		/// Gets object icon bitmap
		/// </summary>
		public virtual amBitmap Image
		{
			get
			{
				// For POI types this can return null when no per-instance icon was set.
				switch (m_Type)
				{
					case MapObjectTypeNT.Road:
						return m_RoadImage;
					case MapObjectTypeNT.Poi:
					case MapObjectTypeNT.DPoi:
						return m_Image;
					default:
						return m_RegionImage;
				}
			}
			set
			{
				// The setter only reaches the POI icon; for road and other types the getter
				// ignores it.
				m_Image = value;
			}
		}
	}
}
