using System;
using System.Text;
using System.ComponentModel;

using ZenriTix.OBTATIX.FenteNor.BaseTypes;
using ZenriTix.OBTATIX.FenteNor.WindowsCE;
using ZenriTix.OBTATIX.FenteNor.Settings;

namespace ZenriTix.OBTATIX.FenteNor.MapLibrary
{
	/// <summary>
	/// PointOfInterestNT class defines points of interest (POI) on the map.
	/// </summary>
	public class PointOfInterestNT : MapObjectNT
	{
		// Category assigned to current PointOfInterest
		private POICategoryNT m_Category = null;

		/// <summary>
		/// Default ctor
		/// </summary>
		public PointOfInterestNT() : base()
		{
			return;
		}

		/// <summary>
		/// Creates an instance of PointOfInterestNT class and initializes it from the
		/// system given index.
		/// </summary>
		/// <param name="Index">Index assigned to the PointOfInterest on the client side</param>
		public PointOfInterestNT(int Index) : base()
		{
			// Category is still null here, so this keeps m_Category null until the lookup below.
			m_Category = Category;
			// Set explicitly because base() never reads the type from the native side.
			Type = MapObjectTypeNT.Poi;

			int CategoryID = 0;
			int Lat = 0;
			int Lon = 0;

			StringBuilder Name = new StringBuilder(260);
			StringBuilder Phone = new StringBuilder(260);
			StringBuilder URL = new StringBuilder(260);
			StringBuilder Abstract = new StringBuilder(260);

			NTWrapper.NT_GetPOIInformationByIndex(Index, ref CategoryID, ref Lat, ref Lon,
				Name, Name.Capacity, Phone, Phone.Capacity,
				URL, URL.Capacity, Abstract, Abstract.Capacity);

			// Static categories are searched first; the dynamic group is the fallback, so on a
			// duplicate ID the static one wins.
			POICategoryNT POICategory = POICategoryNT.FindCategory(CategoryID);
			if (POICategory == null)
			{
				POICategory = ApplicationSettingsNT.Instance.DynamicPOICategoryGroup.FindCategory(CategoryID);
			}
			Category = POICategory;
			Latitude = Lat;
			Longitude = Lon;
			this.Name = Name.ToString().Trim();
			// With no category, Information stays empty and an unnamed POI keeps an empty name.
			if (Category != null )
			{
				// An unnamed POI takes the category name as its display name; a named one shows
				// the category in Information.
				if (this.Name == string.Empty)
				{
					this.Name = Category.Name;
				}
				else
				{
					Information = Category.Name;
				}
			}
			Information1 = Phone.ToString().Trim();
			Information2 = URL.ToString().Trim();
			Information3 = Abstract.ToString().Trim();

			// Uses the POI icon type, unlike the object icon in MapObjectNT, and owns it, so
			// Dispose releases it.
			m_Image = new amBitmap(Index, amObjectIconType.POIIcon);
		}

		/// <summary>
		/// Gets/sets the POI Category
		/// </summary>
		public POICategoryNT Category
		{
			get
			{
				return m_Category;
			}
			set
			{
				m_Category = value;
			}
		}

		/// <summary>
		/// Verifies if the specified loction is the same as the current instance one
		/// </summary>
		/// <param name="Location">Location object to check against</param>
		/// <returns>true if location are equal, false otherwise</returns>
		public override bool IsEqual(LocationNT Location)
		{
			// The cast throws InvalidCastException when Location is not a PointOfInterestNT.
			PointOfInterestNT ItemToCheck = (PointOfInterestNT)Location;
			if (!base.IsEqual(Location))
			{
				return false;
			}
			else if ((ItemToCheck.Category == null) != (this.Category == null))
			{
				return false;
			}
			else if (this.Category != null && ItemToCheck.Category.ID != this.Category.ID)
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
			// The category reference is shared, not cloned, between both instances.
			if (Location.GetType() != typeof(PointOfInterestNT))
			{
				throw new ArgumentException("Value type must be of type " + typeof(PointOfInterestNT).ToString(), "Value type");
			}

			PointOfInterestNT POILocation = (PointOfInterestNT)Location;
			POILocation.Category = this.Category;
			base.CopyTo (Location);
		}


		/// <summary>
		/// Copies properties from the specified Location to the current instance
		/// </summary>
		/// <param name="Location">Location object from which the properties copyed to the current instance</param>
		public override void CopyFrom(LocationNT Location)
		{
			if (Location.GetType() != typeof(PointOfInterestNT))
			{
				throw new ArgumentException("Value type must be of type " + typeof(PointOfInterestNT).ToString(), "Value type");
			}

			PointOfInterestNT POILocation = (PointOfInterestNT)Location;
			this.Category = POILocation.Category;
			base.CopyFrom (Location);
		}
	}
}
