/*
 * Defines the fifteen fixed POI category groups, each pairing an integer ID with a localization
 * key and an array of POICategoryNT values; the static constructor builds them and collects them
 * into ConstantGroups for lookup by ID. DPOICategoryGroupNT is a group whose categories are
 * discovered at runtime through NTWrapper. It caches the discovered list and uses Refresh to
 * derive Categories from the entries marked Selected. It also reads and writes the selection and
 * alarm flags through NTWrapper XML tag calls. LoadFromXml ends with Refresh; after Selected flags
 * change elsewhere, Refresh must run before Categories, IsAlarmEnabled or SaveIntoXml reflect
 * them.
 */
using ZenriTix.OBTATIX.FenteNor.Localization;
using ZenriTix.OBTATIX.FenteNor.WindowsCE;
using System;
using System.Text;

namespace ZenriTix.OBTATIX.FenteNor.MapLibrary
{
	//POI category groups
	public class POICategoryGroupNT : IDisposable
	{
		//Constant POI definitions
		public static POICategoryGroupNT POI_GROUP_ATTRACTIONS;
		public static POICategoryGroupNT POI_GROUP_EMERGENCY;
		public static POICategoryGroupNT POI_GROUP_ENTERTAINMENT;
		public static POICategoryGroupNT POI_GROUP_FOOD_DRINK;
		public static POICategoryGroupNT POI_GROUP_GOVERNMENT;
		public static POICategoryGroupNT POI_GROUP_LODGING;
		public static POICategoryGroupNT POI_GROUP_MEDICAL_SERVICES;
		public static POICategoryGroupNT POI_GROUP_NATURAL_ATTRACTIONS;
		public static POICategoryGroupNT POI_GROUP_SERVICES;
		public static POICategoryGroupNT POI_GROUP_SHOPPING;
		public static POICategoryGroupNT POI_GROUP_SPORT_FACILITIES;
		public static POICategoryGroupNT POI_GROUP_TRANSPORT;
		public static POICategoryGroupNT POI_GROUP_CAR_SERVICES;
		public static POICategoryGroupNT POI_GROUP_RECREATIONAL_VEHICLES;
		public static POICategoryGroupNT POI_GROUP_OTHERS;

		/// <summary>
		/// Builds the groups in ID order 0 through 14, each with its own new array. These IDs must
		/// stay in step with the cases in ImageID. One category may sit in several groups:
		/// SD_TAPOI_CAR_REPAIR is in both the services group (8) and the car services group (12),
		/// and SD_TAPOI_CAMPING_SITE is in both lodging (5) and recreational vehicles (13).
		/// </summary>
		static POICategoryGroupNT()
		{
			// GroupID, GroupNameID and Categories are scratch variables reused for every group, so
			// all three must be reassigned before each constructor call.
			int GroupID= 0;
			string GroupNameID = "POI_GROUP_ATTRACTIONS";
			POICategoryNT[] Categories = new POICategoryNT[]
			{
				POICategoryNT.SD_TAPOI_ABBEY, 
				POICategoryNT.SD_TAPOI_CASTLE, 
				POICategoryNT.SD_TAPOI_CHURCH, 
				POICategoryNT.SD_TAPOI_CITY_CENTRE,
				POICategoryNT.SD_TAPOI_CONSTRUCTION, 
				POICategoryNT.SD_TAPOI_FORTRESS, 
				POICategoryNT.SD_TAPOI_MILITARY_CEMETERY, 
				POICategoryNT.SD_TAPOI_MONASTERY, 
				POICategoryNT.SD_TAPOI_BUILDING, 
				POICategoryNT.SD_TAPOI_MONUMENT, 
				POICategoryNT.SD_TAPOI_PUBLIC_PLACE, 
				POICategoryNT.SD_TAPOI_PANORAMICVIEW,
				POICategoryNT.SD_TAPOI_TOURIST_ATTRACTION, 
				POICategoryNT.SD_TAPOI_VIEW, 
				POICategoryNT.SD_TAPOI_WATERMILL, 
				POICategoryNT.SD_TAPOI_WINDMILL
			};
			POI_GROUP_ATTRACTIONS = new POICategoryGroupNT(GroupID, GroupNameID, Categories);

			GroupID = 1;
			GroupNameID = "POI_GROUP_EMERGENCY";
			Categories = new POICategoryNT[]
			{
				POICategoryNT.SD_TAPOI_FIRST_AID,
				POICategoryNT.SD_TAPOI_FIRE_STATION, 
				POICategoryNT.SD_TAPOI_HOSPITAL_POLYCLINIC, 
				POICategoryNT.SD_TAPOI_POLICE_STATION,
				POICategoryNT.SD_TAPOI_STATE_POLICE_STATION
			};
			POI_GROUP_EMERGENCY = new POICategoryGroupNT(GroupID, GroupNameID, Categories);

			GroupID = 2;
			GroupNameID = "POI_GROUP_ENTERTAINMENT";
			Categories = new POICategoryNT[]
			{
				POICategoryNT.SD_TAPOI_AMUSEMENT_PARK, 
				POICategoryNT.SD_TAPOI_ARTS_CENTRE, 
				POICategoryNT.SD_TAPOI_CASINO, 
				POICategoryNT.SD_TAPOI_CINEMA, 
				POICategoryNT.SD_TAPOI_CONCERT_HALL, 
				POICategoryNT.SD_TAPOI_CULTURAL_PLACE, 
				POICategoryNT.SD_TAPOI_ENTERTEINMENT, 
				POICategoryNT.SD_TAPOI_EXHIBITION_CENTRE, 
				POICategoryNT.SD_TAPOI_HOLIDAY_AREA, 
				POICategoryNT.SD_TAPOI_LEISURE_CENTRE, 
				POICategoryNT.SD_TAPOI_LIBRARY, 
				POICategoryNT.SD_TAPOI_MINI_ROUNDABOUT, 
				POICategoryNT.SD_TAPOI_MUSEUM, 
				POICategoryNT.SD_TAPOI_MUSIC_CENTRE, 
				POICategoryNT.SD_TAPOI_NIGHTLIFE, 
				POICategoryNT.SD_TAPOI_OPERA, 
				POICategoryNT.SD_TAPOI_RECREATIONAL_AREA,
				POICategoryNT.SD_TAPOI_RECREATIONAL_TERRAIN,
				POICategoryNT.SD_TAPOI_THEATRE, 
				POICategoryNT.SD_TAPOI_ZOO
			};
			POI_GROUP_ENTERTAINMENT = new POICategoryGroupNT(GroupID, GroupNameID, Categories);

			GroupID = 3;
			GroupNameID = "POI_GROUP_FOOD_DRINK";
			Categories = new POICategoryNT[]
			{
				POICategoryNT.SD_TAPOI_CAFFE_PUB, 
				POICategoryNT.SD_TAPOI_KIOSK, 
				POICategoryNT.SD_TAPOI_RESTAURANT,
				POICategoryNT.SD_TAPOI_WINERY
			};
			POI_GROUP_FOOD_DRINK = new POICategoryGroupNT(GroupID, GroupNameID, Categories);

			GroupID = 4;
			GroupNameID = "POI_GROUP_GOVERNMENT";
			Categories = new POICategoryNT[]
			{
				POICategoryNT.SD_TAPOI_CITY_HALL, 
				POICategoryNT.SD_TAPOI_COURTHOUSE, 
				POICategoryNT.SD_TAPOI_EMBASSY, 
				POICategoryNT.SD_TAPOI_FRONTIER_CROSSING, 
				POICategoryNT.SD_TAPOI_GOVERNMENT_BUILDING, 
				POICategoryNT.SD_TAPOI_GOVERNMENT_OFFICE, 
				POICategoryNT.SD_TAPOI_PRISON
			};
			POI_GROUP_GOVERNMENT = new POICategoryGroupNT(GroupID, GroupNameID, Categories);

			GroupID = 5;
			GroupNameID = "POI_GROUP_LODGING";
			Categories = new POICategoryNT[]
			{
				POICategoryNT.SD_TAPOI_CAMPING_SITE,
				POICategoryNT.SD_TAPOI_HOTEL_MOTEL
			};
			POI_GROUP_LODGING = new POICategoryGroupNT(GroupID, GroupNameID, Categories);

			GroupID = 6;
			GroupNameID = "POI_GROUP_MEDICAL_SERVICES";
			Categories = new POICategoryNT[]
			{
				POICategoryNT.SD_TAPOI_DENTISTS, 
				POICategoryNT.SD_TAPOI_DOCTORS, 
				POICategoryNT.SD_TAPOI_PHARMACY, 
				POICategoryNT.SD_TAPOI_VETERINARIANS
			};
			POI_GROUP_MEDICAL_SERVICES = new POICategoryGroupNT(GroupID, GroupNameID, Categories);

			GroupID = 7;
			GroupNameID = "POI_GROUP_NATURAL_ATTRACTIONS";
			Categories = new POICategoryNT[]
			{
				POICategoryNT.SD_TAPOI_BEACH, 
				POICategoryNT.SD_TAPOI_LAND_USE, 
				POICategoryNT.SD_TAPOI_MOUNTAINT_PASS,
				POICategoryNT.SD_TAPOI_MOUNTAIN_PEAK,
				POICategoryNT.SD_TAPOI_NATURE_RESERVE, 
				POICategoryNT.SD_TAPOI_ROCKS, 
				POICategoryNT.SD_TAPOI_TERRAIN
			};
			POI_GROUP_NATURAL_ATTRACTIONS = new POICategoryGroupNT(GroupID, GroupNameID, Categories);

			GroupID = 8;
			GroupNameID = "POI_GROUP_SERVICES";
			Categories = new POICategoryNT[]
			{
				POICategoryNT.SD_TAPOI_BANK, 
				POICategoryNT.SD_TAPOI_CAR_REPAIR, 
				POICategoryNT.SD_TAPOI_CASH_DISPENSER, 
				POICategoryNT.SD_TAPOI_CONVENTION_CENTRE, 
				POICategoryNT.SD_TAPOI_ELECTIVE_DISTRICT, 
				POICategoryNT.SD_TAPOI_FACTORY_GROUND, 
				POICategoryNT.SD_TAPOI_FREE_PORT, 
				POICategoryNT.SD_TAPOI_INDUSTRIAL_ACTIVITY, 
				POICategoryNT.SD_TAPOI_POST_OFFICE, 
				POICategoryNT.SD_TAPOI_TOURIST_INFORMATION,
				POICategoryNT.SD_TAPOI_UNIVERSITY,
				POICategoryNT.SD_TAPOI_SCHOOL,
				POICategoryNT.SD_TAPOI_WC,
				POICategoryNT.SD_TAPOI_PLACE_OF_WORSHIP
			};
			POI_GROUP_SERVICES = new POICategoryGroupNT(GroupID, GroupNameID, Categories);

			GroupID = 9;
			GroupNameID = "POI_GROUP_SHOPPING";
			Categories = new POICategoryNT[]
			{
				POICategoryNT.SD_TAPOI_CAR_DEALER, 
				POICategoryNT.SD_TAPOI_SHOP, 
				POICategoryNT.SD_TAPOI_SHOPPING_CENTRE,
				POICategoryNT.SD_TAPOI_VEHICLE_EQUIP_PROVIDER
			};
			POI_GROUP_SHOPPING = new POICategoryGroupNT(GroupID, GroupNameID, Categories);

			GroupID = 10;
			GroupNameID = "POI_GROUP_SPORT_FACILITIES";
			Categories = new POICategoryNT[]
			{
				POICategoryNT.SD_TAPOI_GOLF_COURSE,
				POICategoryNT.SD_TAPOI_CAR_RACETRACK, 
				POICategoryNT.SD_TAPOI_HIPPODROME, 
				POICategoryNT.SD_TAPOI_ICE_SKATING_RINK, 
				POICategoryNT.SD_TAPOI_SKATING_RANG, 
				POICategoryNT.SD_TAPOI_SPORT_HALL, 
				POICategoryNT.SD_TAPOI_SPORTS_CENTRE, 
				POICategoryNT.SD_TAPOI_STADIUM, 
				POICategoryNT.SD_TAPOI_SWIMMING_POOL, 
				POICategoryNT.SD_TAPOI_TENNIS_COURT, 
				POICategoryNT.SD_TAPOI_WALKING_TERRAIN, 
				POICategoryNT.SD_TAPOI_WATER_SPORTS
			};
			POI_GROUP_SPORT_FACILITIES = new POICategoryGroupNT(GroupID, GroupNameID, Categories);

			GroupID = 11;
			GroupNameID = "POI_GROUP_TRANSPORT";
			Categories = new POICategoryNT[]
			{
				POICategoryNT.SD_TAPOI_AIRLINE_ACCESS, 
				POICategoryNT.SD_TAPOI_AIRPORT, 
				POICategoryNT.SD_TAPOI_BOVAG_GARAGE, 
				POICategoryNT.SD_TAPOI_BRUNNEL,
				POICategoryNT.SD_TAPOI_ENTRY_POINT, 
				POICategoryNT.SD_TAPOI_HIGHWAY_EXIT, 
				POICategoryNT.SD_TAPOI_FERRY_TERMINAL, 
				POICategoryNT.SD_TAPOI_LIGHT_HOUSE, 
				POICategoryNT.SD_TAPOI_MAIN_RAILWAY_STATION, 
				POICategoryNT.SD_TAPOI_MAIN_RAILWAY_STATION_CLF, 
				POICategoryNT.SD_TAPOI_MILITARY_AIRPORT, 
				POICategoryNT.SD_TAPOI_MINOR_RAILWAY_STATION, 
				POICategoryNT.SD_TAPOI_MINOR_RAILWAY_STATION_CLF, 
				POICategoryNT.SD_TAPOI_PARK_RIDE_FACILITY, 
				POICategoryNT.SD_TAPOI_OPEN_PARKING_AREA, 
				POICategoryNT.SD_TAPOI_PARKING_GARAGE, 
				POICategoryNT.SD_TAPOI_PASSENGER_FREIGHT_AIRPORT,
				POICategoryNT.SD_TAPOI_PETROL_STATION,
				POICategoryNT.SD_TAPOI_RAMP, 
				POICategoryNT.SD_TAPOI_RENT_A_CAR_FACILITY, 
				POICategoryNT.SD_TAPOI_RENT_A_CAR_PARKING, 
				POICategoryNT.SD_TAPOI_REST_AREA, 
				POICategoryNT.SD_TAPOI_TRUCK_STOP, 
				POICategoryNT.SD_TAPOI_METRO_STATION, 
				POICategoryNT.SD_TAPOI_METRO_STATION_CLF,
				POICategoryNT.SD_TAPOI_YACHT_BASIN
			};
			POI_GROUP_TRANSPORT = new POICategoryGroupNT(GroupID, GroupNameID, Categories);

			GroupID = 12;
			GroupNameID = "POI_GROUP_CAR_SERVICES";
			Categories = new POICategoryNT[]
			{
				POICategoryNT.SD_TAPOI_CAR_REPAIR,
				POICategoryNT.SD_TAPOI_CAR_DEALER,
				POICategoryNT.SD_TAPOI_PETROL_STATION,
				POICategoryNT.SD_TAPOI_PARKING_GARAGE,
				POICategoryNT.SD_TAPOI_RENT_A_CAR_FACILITY,
				POICategoryNT.SD_TAPOI_RENT_A_CAR_PARKING,
				POICategoryNT.SD_TAPOI_BOVAG_GARAGE,
				POICategoryNT.SD_TAPOI_VEHICLE_EQUIP_PROVIDER,
				POICategoryNT.SD_TAPOI_AUTORIZED_CAR_REPAIR

			};
			POI_GROUP_CAR_SERVICES = new POICategoryGroupNT(GroupID, GroupNameID, Categories);

			GroupID = 13;
			GroupNameID = "POI_GROUP_RECREATIONAL_VEHICLES";
			Categories = new POICategoryNT[]
			{
				POICategoryNT.SD_TAPOI_CAMPING_SITE,
				POICategoryNT.SD_TAPOI_RV_PARK_CAMPGROUND,
				POICategoryNT.SD_TAPOI_RV_SERVICE,
				POICategoryNT.SD_TAPOI_RV_PARKING,
				POICategoryNT.SD_TAPOI_AGRITURIZM
			};
			POI_GROUP_RECREATIONAL_VEHICLES = new POICategoryGroupNT(GroupID, GroupNameID, Categories);

			GroupID = 14;
			GroupNameID = "POI_GROUP_OTHERS";
			Categories = new POICategoryNT[]
			{
				POICategoryNT.SD_TAPOI_UNSPECIFIED
			};
			// The static fields are next gathered into m_ConstantGroups in ID order; a group added
			// here must also be added to that array, or FindGroup and ConstantGroups will not see
			// it.
			POI_GROUP_OTHERS = new POICategoryGroupNT(GroupID, GroupNameID, Categories);

			//Initialize the common list of POICategoryGroups
			m_ConstantGroups = new POICategoryGroupNT[]
			{
				POI_GROUP_ATTRACTIONS,
				POI_GROUP_EMERGENCY,
				POI_GROUP_ENTERTAINMENT,
				POI_GROUP_FOOD_DRINK,
				POI_GROUP_GOVERNMENT,
				POI_GROUP_LODGING,
				POI_GROUP_MEDICAL_SERVICES,
				POI_GROUP_NATURAL_ATTRACTIONS,
				POI_GROUP_SERVICES,
				POI_GROUP_SHOPPING,
				POI_GROUP_SPORT_FACILITIES,
				POI_GROUP_TRANSPORT,
				POI_GROUP_CAR_SERVICES,
				POI_GROUP_RECREATIONAL_VEHICLES,
				POI_GROUP_OTHERS
			};
		}

		/// <summary>
		/// Stores the arguments as given; the array reference is kept, so the array passed in is
		/// the one later returned by Categories.
		/// </summary>
		protected POICategoryGroupNT(int ID, string LocalizationID, POICategoryNT[] Categories)
		{
			m_ID = ID;
			m_LocalizationID = LocalizationID;
			m_Categories = Categories;
		}
		
		#region Properties

		public int ID
		{
			get { return m_ID; }
		}
		
		/// <summary>
		/// An empty key gives an empty name; any other key is passed to LocalizerNT.Localize on
		/// every read, with nothing cached.
		/// </summary>
		public string Name
		{
			get 
			{ 
				if (m_LocalizationID == string.Empty) 
				{
					return string.Empty;    
				}
				return LocalizerNT.Localize(m_LocalizationID); 
			}
		}

		//Image
		public virtual ImageResourceNT ImageID
		{
			// Starts from the IDR_PNG_POI_OTHE resource and replaces it by ID, so ID 14 and any ID
			// outside 0 to 14 both end up with that resource; for example, ID 12 gives
			// IDR_PNG_POI_CARS.
			get 
			{ 
				ImageResourceNT image = ImageResourceNT.IDR_PNG_POI_OTHE;

				switch (m_ID)
				{
					case 0:
						image = ImageResourceNT.IDR_PNG_POI_ATTR;
						break;
					case 1:
						image = ImageResourceNT.IDR_PNG_POI_EMER;
						break;
					case 2:
						image = ImageResourceNT.IDR_PNG_POI_ENTE;
						break;
					case 3:
						image = ImageResourceNT.IDR_PNG_POI_REST;
						break;
					case 4:
						image = ImageResourceNT.IDR_PNG_POI_PUBB;
						break;
					case 5:
						image = ImageResourceNT.IDR_PNG_POI_HOTE;
						break;
					case 6:
						image = ImageResourceNT.IDR_PNG_POI_MEDI;
						break;
					case 7:
						image = ImageResourceNT.IDR_PNG_POI_NATU;
						break;
					case 8:
						image = ImageResourceNT.IDR_PNG_POI_SERV;
						break;
					case 9:
						image = ImageResourceNT.IDR_PNG_POI_SHOP;
						break;
					case 10:
						image = ImageResourceNT.IDR_PNG_POI_SPOR;
						break;
					case 11:
						image = ImageResourceNT.IDR_PNG_POI_TRAS;
						break;
					case 12:
						image = ImageResourceNT.IDR_PNG_POI_CARS;
						break;
					case 13:
						image = ImageResourceNT.IDR_PNG_POI_CAMP;
						break;
					case 14:
						image = ImageResourceNT.IDR_PNG_POI_OTHE;
						break;
					default:
						break;
				}

				return image; 
			}
		}

		//List of categories
		public virtual POICategoryNT[] Categories
		{
			// Virtual: in DPOICategoryGroupNT this returns only the selected dynamic categories,
			// which is null while none are selected.
			get { return m_Categories; }
		}
		
		public int Length
		{
			// Goes through the virtual Categories, so on a dynamic group it counts only the
			// selected categories; there Categories can be null, so check it before reading
			// Length.
			get { return Categories.Length; }
		}

		//List of constant group (not user dynamic categories loaded from PA_Files)
		public static POICategoryGroupNT[] ConstantGroups
		{
			get { return m_ConstantGroups; }
		}
		
		#endregion
		
		#region Public methods

		public POICategoryNT this[int Index]
		{
			get 
			{ 
				// Checks against the virtual Categories, so on a dynamic group only selected
				// categories are reachable; a negative or too-large index raises
				// IndexOutOfRangeException.
				if ((Index < 0) || (Index >= Categories.Length))
				{
					throw new IndexOutOfRangeException();
				}
				return Categories[Index]; 
			}
		}
		
		//Find a desired POI category group in ConstantGroups
		public static POICategoryGroupNT FindGroup(int CategoryGroupID)
		{
			// Linear scan over the fifteen constant groups that returns the first ID match. Any ID
			// outside 0 to 14, including DYNAMIC_POI_GROUP_ID, gives null because dynamic groups
			// are never put into ConstantGroups.
			for (int i = 0; i < ConstantGroups.Length; i++)
			{
				POICategoryGroupNT Group = ConstantGroups[i];
				if (Group.ID == CategoryGroupID)
				{
					return Group;
				}
			}
			return null;
		}
		#endregion

		/// <summary>
		/// The base group holds nothing to release; the method is virtual so the dynamic subclass
		/// can dispose its discovered categories.
		/// </summary>
		public virtual void Dispose()
		{}

		#region Private fields

		private static POICategoryGroupNT[] m_ConstantGroups;
		private int m_ID = -1;
		private string m_LocalizationID = string.Empty;
		private POICategoryNT[] m_Categories = null;

		#endregion
	}

	//User dynamic POI category group class
	public class DPOICategoryGroupNT : POICategoryGroupNT
	{
		/// <summary>
		/// One past 14, the highest constant group ID, so it does not clash with any constant
		/// group.
		/// </summary>
		public const int DYNAMIC_POI_GROUP_ID = 15;

		#region Private fields
		
		/// <summary>
		/// Tag names shared by LoadFromXml and SaveIntoXml. Saved elements are named USERS_FILE
		/// plus an index, such as "UserFile0", which is why loading matches them with StartsWith.
		/// </summary>
		private const string USERS_FILE				= "UserFile";
		private const string USERS_FILE_NAME		= "FileName";
		private const string USERS_FILE_ALARM		= "Alarm";

		/// <summary>
		/// m_DynamicCategories caches every category reported by NTWrapper.
		/// m_SelectedDynamicCategories is the selected subset that Refresh rebuilds and Categories
		/// returns; it is null when nothing is selected.
		/// </summary>
		private DPOICategoryNT[]	m_DynamicCategories = null;
		private DPOICategoryNT[]	m_SelectedDynamicCategories = null;

		/// <summary>
		/// Set once discovery has filled m_DynamicCategories, after which DynamicCategories no
		/// longer queries NTWrapper; m_MaxSelectionNum is filled by that same query.
		/// </summary>
		private bool m_IsDCategoriesChecked	= false;
		private int m_MaxSelectionNum		= 0;
		
		#endregion

		#region Constructor and destructor

		/// <summary>
		/// Passes null as the base category array because Categories is overridden and never reads
		/// the base field.
		/// </summary>
		public DPOICategoryGroupNT(int ID, string LocalizationID) :
			base(ID, LocalizationID, null)
		{
		}

		/// <summary>
		/// Disposes every discovered category and then the base; if discovery has not produced a
		/// list, only the base is disposed.
		/// </summary>
		public override void Dispose()
		{
			if (m_DynamicCategories == null)
			{
				base.Dispose(); 
				return;
			}

			for (int i = 0; i < m_DynamicCategories.Length; i++)
			{
				m_DynamicCategories[i].Dispose();
			}
			base.Dispose(); 
		}
		#endregion

		#region Category properties
		
		//Image
		public override ImageResourceNT ImageID
		{
			get 
			{ 
				return ImageResourceNT.IDR_PNG_POI_USER; 
			}
		}

		//List of categories
		public override POICategoryNT[] Categories
		{
			get { return m_SelectedDynamicCategories; }
		}
		#endregion

		#region Content properties

		//E.g., all files having properly blb + dir files
		public DPOICategoryNT[] DynamicCategories
		{
			// Lazy discovery. The first successful read asks NTWrapper how many files are present
			// and builds one DPOICategoryNT per index. When the count is zero or less, it returns
			// the current field (null at first) without setting the flag, so each later read
			// queries again.
			get 
			{ 
				if (m_IsDCategoriesChecked)
				{
					return m_DynamicCategories;
				}
				
				int NumberCategories = 0;
				// Fills both the file count and m_MaxSelectionNum through ref parameters, so
				// MaxSelectionNum is only meaningful after this getter has run.
				NTWrapper.NT_DPOIGetPresentFiles(ref NumberCategories, ref m_MaxSelectionNum);
				if (NumberCategories <= 0)
				{
					return m_DynamicCategories;
				}

				m_DynamicCategories = new DPOICategoryNT[NumberCategories];

				// One builder and one CategoryID are reused for every index; ToString copies the
				// current name before the next call overwrites the buffer.
				StringBuilder sb = new StringBuilder(100);
				int CategoryID = 0;
				for (int i = 0; i < NumberCategories; i++)
				{
					NTWrapper.NT_DPOIGetFileInfoByIndex(
						i, 
						ref CategoryID, 
						sb, sb.Capacity);

					// Each category records its position i in the wrapper's list along with its ID
					// and name.
					m_DynamicCategories[i] = new DPOICategoryNT(
						CategoryID,
						i,
						sb.ToString());
				}
				
				// The flag is set only after every slot is filled.
				m_IsDCategoriesChecked = true;
				return m_DynamicCategories; 
			}
		}

		//Max. number of selected categories
		public int MaxSelectionNum
		{
			// Stays 0 until DynamicCategories has queried NTWrapper.
			get { return m_MaxSelectionNum; }
		}
		
		//Check if alarm is enabled for at least one selected category
		public bool IsAlarmEnabled
		{
			// Looks only at the selected categories and returns true at the first one with Alarm
			// set. It returns false when nothing is selected. The cast holds because Refresh
			// stores only DPOICategoryNT entries.
			get
			{
				if (Categories == null)
				{
					return false;
				}
				
				bool IsEnabled = false;
				
				for (int i = 0; i < Categories.Length; i++)
				{
					DPOICategoryNT dPOICategory = (DPOICategoryNT)Categories[i];
					if (dPOICategory.Alarm)
					{
						IsEnabled = true;
						break;
					}
				}
				
				return IsEnabled;
			}
		}		
		#endregion

		#region Public methods

		//Refresh the group
		public void Refresh()
		{
			// Runs in two passes: it counts the selected entries, then allocates an array of
			// exactly that size and fills it in discovery order. For example, with five discovered
			// entries of which the second and fourth are selected, it builds a two-element array
			// in that order. With none selected, the field becomes null rather than an empty
			// array.
			int NumberSelectedCategories = 0;
			
			// Reading DynamicCategories may trigger discovery through NTWrapper here.
			if (DynamicCategories == null)
			{
				return;
			}
			
			for (int i = 0; i < DynamicCategories.Length; i++)
			{
				if (DynamicCategories[i].Selected)
				{
					NumberSelectedCategories++;
				}
			}

			if (NumberSelectedCategories == 0)
			{
				m_SelectedDynamicCategories = null;
				return;
			}

			m_SelectedDynamicCategories = new DPOICategoryNT[NumberSelectedCategories];
			NumberSelectedCategories = 0;

			for (int i = 0; i < DynamicCategories.Length; i++)
			{
				if (DynamicCategories[i].Selected)
				{
					m_SelectedDynamicCategories[NumberSelectedCategories++] = DynamicCategories[i];
				}
			}
		}

		//Find a desired POI category in POI PAK file
		public DPOICategoryNT FindCategory(int CategoryID)
		{
			// Linear scan over the discovered list by ID that returns the first match, or null.
			for (int i = 0; i < DynamicCategories.Length; i++)
			{
				DPOICategoryNT DynamicCategory = DynamicCategories[i];
				if (DynamicCategory.ID == CategoryID)
				{
					return DynamicCategory;
				}
			}
			return null;
		}

		//Load settings from XML file
		public void LoadFromXml()
		{
			//No dynamic poi exist
			if (DynamicCategories == null || DynamicCategories.Length == 0)
			{
				return;
			}

			// Reads tags in sequence from the XML reader's current position until NTWrapper
			// returns 0. Each top-level UserFile element supplies a FileName and an Alarm value,
			// and the matching discovered category is marked Selected with that Alarm. Categories
			// not named in the XML keep whatever Selected state they already had.
			int NextTagFlag = 1; 
			int TagLevelFlag = 1;
			StringBuilder TagName = new System.Text.StringBuilder(260);
			StringBuilder TagValue = new System.Text.StringBuilder(260);

			string PaFileName = string.Empty;
			bool IsAlarmed = false;

			while (NextTagFlag > 0)
			{
				try
				{
					NextTagFlag = NTWrapper.NT_XMLReadTag(
						TagName, TagName.Capacity,
						TagValue, TagValue.Capacity,
						ref TagLevelFlag);

					if (NextTagFlag == 0)
					{
						break;
					}

					// StartsWith is used because saved element names carry an index suffix, such
					// as "UserFile3".
					if (TagName.ToString().StartsWith(USERS_FILE))
					{
						// A UserFile tag read with a positive TagLevelFlag is skipped without
						// being entered.
						if (TagLevelFlag > 0)
						{
							continue;
						}

						NextTagFlag = NTWrapper.NT_XMLEnterCurrentComlexTag();

						PaFileName = string.Empty;
						IsAlarmed = false;
						// Reads child tags until the wrapper returns a non-positive flag; FileName
						// and Alarm may come in either order, and any other child is ignored.
						while (NextTagFlag > 0)
						{
							NextTagFlag = NTWrapper.NT_XMLReadTag(
								TagName, TagName.Capacity,
								TagValue, TagValue.Capacity,
								ref TagLevelFlag);

							if (TagName.ToString() == USERS_FILE_NAME)
							{
								PaFileName = TagValue.ToString();
							}
							else if (TagName.ToString() == USERS_FILE_ALARM)
							{
								// Any integer above 0 means true. A non-numeric value throws, and
								// the catch below then ends the whole load.
								IsAlarmed = int.Parse(TagValue.ToString()) > 0 ? true : false;
							}
						}

						// Exact name comparison; a saved file name that matches no discovered
						// category is ignored.
						for (int i = 0; i < DynamicCategories.Length; i++)
						{
							if (DynamicCategories[i].FileName.CompareTo(PaFileName) == 0)
							{
								DynamicCategories[i].Selected = true;
								DynamicCategories[i].Alarm = IsAlarmed;
								break;
							}
						}	

						// The flag returned on leaving the element decides whether the outer loop
						// keeps reading.
						NextTagFlag = NTWrapper.NT_XMLExitCurrentComlexTag();
					}
				}
				catch
				{
					// Any exception stops reading, but categories already matched stay marked and
					// Refresh still runs.
					NextTagFlag = 0;
				}
			}

			// Rebuilds the selected list from the flags just set, so Categories and SaveIntoXml
			// reflect the load.
			Refresh();
		}

		//Save settings to XML file
		public void SaveIntoXml(string XmlNodeName)
		{
			//The root tag in the configure XML file
			NTWrapper.NT_XMLWriteTag(XmlNodeName, 0);
			
			// Writes from the list built by the last Refresh, as UserFile0, UserFile1 and so on,
			// each holding FileName and an Alarm of "1" or "0"; with nothing selected only the
			// empty root tag is written.
			if (m_SelectedDynamicCategories != null)
			{
				for (int i = 0; i < m_SelectedDynamicCategories.Length; i++)
				{
					NTWrapper.NT_XMLWriteTag(USERS_FILE + i.ToString(), 0);
					AlgorithmsNT.SaveItemIntoXml(USERS_FILE_NAME, m_SelectedDynamicCategories[i].FileName);
					
					string Alarmed = m_SelectedDynamicCategories[i].Alarm? "1" : "0";
					AlgorithmsNT.SaveItemIntoXml(USERS_FILE_ALARM, Alarmed);
					NTWrapper.NT_XMLStopWriteTag();
				}
			}

			//The root tag in the configure XML file
			NTWrapper.NT_XMLStopWriteTag();
		}
		#endregion
	}
}
