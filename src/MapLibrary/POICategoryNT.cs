namespace ZenriTix.OBTATIX.FenteNor.MapLibrary
{
	using System;
	using System.Windows.Forms;
	using ZenriTix.OBTATIX.FenteNor.BaseTypes;
	using ZenriTix.OBTATIX.FenteNor.Localization;

	/// <summary>
	/// Wraps the category of the type of points
	/// </summary>
	public class POICategoryNT : IDisposable
	{
		/// <summary>
		/// Stays -1 only until the constructor runs. Every instance, fixed or loaded from a file,
		/// receives its code through the constructor.
		/// </summary>
		private int m_ID = -1;
		/// <summary>
		/// An empty localization key means "no translated name". The Name getter returns an empty
		/// string for it and never calls the localizer.
		/// </summary>
		private string m_LocalizationID = string.Empty;

		/// <summary>
		/// Initializes the instance with the given parameters
		/// </summary>
		/// <param name="ID">The identifier of the point type's category</param>
		/// <param name="LocalizationID">Localisation identifier of the category</param>
		protected POICategoryNT(int ID, string LocalizationID)
		{
			// The code is stored as given. Nothing here checks that it is unique. FindCategory
			// returns the first category in the fixed array whose code matches.
			m_ID = ID;
			// DPOICategoryNT passes an empty key here, so its base Name is empty unless it
			// supplies its own readable name.
			m_LocalizationID = LocalizationID;
		}

		/// <summary>
		/// Reads only the identifier of the category
		/// </summary>
		public int ID
		{
			get
			{
				return m_ID;
			}
		}

		/// <summary>
		/// Reads only the name of the category. The name is localized.
		/// </summary>
		public virtual string Name
		{
			// Looked up again on every read, so the text follows the current localizer language
			// and is not cached.
			get
			{
				// Compared against string.Empty, not null. A null key would reach the localizer.
				if (m_LocalizationID == string.Empty)
					return string.Empty;

				// The key is a resource identifier such as "POI_CATEGORY_AIRPORT", not display
				// text.
				return LocalizerNT.Localize(m_LocalizationID);
			}
		}

		/// <summary>
		/// Reads the array with all constant categories.
		/// </summary>
		public static POICategoryNT[] ConstantCategories
		{
			get
			{
				// This returns the live static array, not a copy, so a caller that writes to an
				// element changes the catalogue for everyone. C# runs static field initializers in
				// textual order. The array must therefore stay declared after all the SD_TAPOI_
				// fields, or its elements would be captured while still null and FindCategory
				// would fail on them. A new fixed category needs both a field and an entry in the
				// array. Without the array entry it is never found by code.
				return m_ConstantCategories;
			}
		}

		/// <summary>
		/// Searches for a <see cref="POICategoryNT">POIType</see> by its identifier.
		/// </summary>
		/// <param name="CategoryID">Identifier to search for</param>
		/// <returns>The instance of the type, that has the specified identifier, or null (nil) if not found</returns>
		public static POICategoryNT FindCategory(int CategoryID)
		{
			// This is a linear scan over the fixed categories only. Categories created from map
			// data files (DPOICategoryNT) are never in this array, so their codes are not found
			// here. The fixed codes are not contiguous: 37 and 123 have no category, so looking
			// them up returns null. The loop never stops early on a missing code, because entries
			// are not guaranteed to be sorted by code.
			for (int Index = 0; Index < ConstantCategories.Length; Index++)
			{
				POICategoryNT Category = ConstantCategories[Index];
				// Codes are compared by value. If two entries ever shared a code, the earlier one
				// in the array would win and the later one could never be returned.
				if (Category.ID == CategoryID)
					return Category;
			}
	
			// Callers must handle null. An unknown code, including a negative one, is not an error
			// here.
			return null;
		}

		/// <summary>
		/// A method for releasing the resources used
		/// </summary>
		public virtual void Dispose()
		{
		}

		/// <summary>
		/// This is an airline access.
		/// </summary>
		public static POICategoryNT SD_TAPOI_AIRLINE_ACCESS = new POICategoryNT(0, "POI_CATEGORY_AIRLINE_ACCESS");
		/// <summary>
		/// This is an airport.
		/// </summary>
		public static POICategoryNT SD_TAPOI_AIRPORT = new POICategoryNT(1, "POI_CATEGORY_AIRPORT");
		/// <summary>
		/// This is a car dealer.
		/// </summary>
		public static POICategoryNT SD_TAPOI_CAR_DEALER = new POICategoryNT(2, "POI_CATEGORY_CAR_DEALER");
		/// <summary>
		/// This is a city centre.
		/// </summary>
		public static POICategoryNT SD_TAPOI_CITY_CENTRE = new POICategoryNT(3, "POI_CATEGORY_CITY_CENTRE");
		/// <summary>
		/// This is an entry point.
		/// </summary>
		public static POICategoryNT SD_TAPOI_ENTRY_POINT = new POICategoryNT(4, "POI_CATEGORY_ENTRY_POINT");
		/// <summary>
		/// This is a ferry terminal.
		/// </summary>
		public static POICategoryNT SD_TAPOI_FERRY_TERMINAL = new POICategoryNT(5, "POI_CATEGORY_FERRY_TERMINAL");
		/// <summary>
		/// This is a frontier crossing (International Border Crossing Without Facilities).
		/// </summary>
		public static POICategoryNT SD_TAPOI_FRONTIER_CROSSING = new POICategoryNT(6, "POI_CATEGORY_FRONTIER_CROSSING");
		/// <summary>
		/// This is a government office.
		/// </summary>
		public static POICategoryNT SD_TAPOI_GOVERNMENT_OFFICE = new POICategoryNT(7, "POI_CATEGORY_GOVERNMENT_OFFICE");
		/// <summary>
		/// This is a hospital/poliklinic.
		/// </summary>
		public static POICategoryNT SD_TAPOI_HOSPITAL_POLYCLINIC = new POICategoryNT(8, "POI_CATEGORY_HOSPITAL_POLYCLINIC");
		/// <summary>
		/// This is a hotel or motel.
		/// </summary>
		public static POICategoryNT SD_TAPOI_HOTEL_MOTEL = new POICategoryNT(9, "POI_CATEGORY_HOTEL_MOTEL");
		/// <summary>
		/// This is an open parking area (Open car park or uncovered car park).
		/// </summary>
		public static POICategoryNT SD_TAPOI_OPEN_PARKING_AREA = new POICategoryNT(10, "POI_CATEGORY_OPEN_PARKING_AREA");
		/// <summary>
		/// This is a parking garage.
		/// </summary>
		public static POICategoryNT SD_TAPOI_PARKING_GARAGE = new POICategoryNT(11, "POI_CATEGORY_PARKING_GARAGE");
		/// <summary>
		/// This is a petrol station.
		/// </summary>
		public static POICategoryNT SD_TAPOI_PETROL_STATION = new POICategoryNT(12, "POI_CATEGORY_PETROL_STATION");
		/// <summary>
		/// This is a post office.
		/// </summary>
		public static POICategoryNT SD_TAPOI_POST_OFFICE = new POICategoryNT(13, "POI_CATEGORY_POST_OFFICE");
		/// <summary>
		/// This is a metro station.
		/// </summary>
		public static POICategoryNT SD_TAPOI_METRO_STATION = new POICategoryNT(14, "POI_CATEGORY_METRO_STATION");
		/// <summary>
		/// This is a rent-a-car station.
		/// </summary>
		public static POICategoryNT SD_TAPOI_RENT_A_CAR_FACILITY = new POICategoryNT(15, "POI_CATEGORY_RENT_A_CAR_FACILITY");
		/// <summary>
		/// This is a rent-a-car parking area.
		/// </summary>
		public static POICategoryNT SD_TAPOI_RENT_A_CAR_PARKING = new POICategoryNT(16, "POI_CATEGORY_RENT_A_CAR_PARKING");
		/// <summary>
		/// This is a rest area.
		/// </summary>
		public static POICategoryNT SD_TAPOI_REST_AREA = new POICategoryNT(17, "POI_CATEGORY_REST_AREA");
		/// <summary>
		/// This is a restaurant.
		/// </summary>
		public static POICategoryNT SD_TAPOI_RESTAURANT = new POICategoryNT(18, "POI_CATEGORY_RESTAURANT");
		/// <summary>
		/// This is a shopping centre.
		/// </summary>
		public static POICategoryNT SD_TAPOI_SHOPPING_CENTRE = new POICategoryNT(19, "POI_CATEGORY_SHOPPING_CENTRE");
		/// <summary>
		/// This is a pebble bank/breakwater/ groyne (Sandy Ground).
		/// </summary>
		public static POICategoryNT SD_TAPOI_BEACH = new POICategoryNT(20, "POI_CATEGORY_BEACH");
		/// <summary>
		/// This is an exit of a highway.
		/// </summary>
		public static POICategoryNT SD_TAPOI_HIGHWAY_EXIT = new POICategoryNT(21, "POI_CATEGORY_HIGHWAY_EXIT");
		/// <summary>
		/// This is a minor railway station.
		/// </summary>
		public static POICategoryNT SD_TAPOI_MINOR_RAILWAY_STATION = new POICategoryNT(22, "POI_CATEGORY_MINOR_RAILWAY_STATION");
		/// <summary>
		/// This is a main railway station.
		/// </summary>
		public static POICategoryNT SD_TAPOI_MAIN_RAILWAY_STATION = new POICategoryNT(23, "POI_CATEGORY_MAIN_RAILWAY_STATION");
		/// <summary>
		/// This is a park & ride facility.
		/// </summary>
		public static POICategoryNT SD_TAPOI_PARK_RIDE_FACILITY = new POICategoryNT(24, "POI_CATEGORY_PARK_RIDE_FACILITY");
		/// <summary>
		/// This is a metro station from the Common Location Framework interface.
		/// </summary>
		public static POICategoryNT SD_TAPOI_METRO_STATION_CLF = new POICategoryNT(25, "POI_CATEGORY_METRO_STATION_CLF");
		/// <summary>
		/// This is a minor railway station from the Common Location Framework interface.
		/// </summary>
		public static POICategoryNT SD_TAPOI_MINOR_RAILWAY_STATION_CLF = new POICategoryNT(26, "POI_CATEGORY_MINOR_RAILWAY_STATION_CLF");
		/// <summary>
		/// This is a main railway station from the Common Location Framework interface.
		/// </summary>
		public static POICategoryNT SD_TAPOI_MAIN_RAILWAY_STATION_CLF = new POICategoryNT(27, "POI_CATEGORY_MAIN_RAILWAY_STATION_CLF");
		/// <summary>
		/// This is a passenger freight airport.
		/// </summary>
		public static POICategoryNT SD_TAPOI_PASSENGER_FREIGHT_AIRPORT = new POICategoryNT(28, "POI_CATEGORY_PASSENGER_FREIGHT_AIRPORT");
		/// <summary>
		/// This is a military aireport.
		/// </summary>
		public static POICategoryNT SD_TAPOI_MILITARY_AIRPORT = new POICategoryNT(29, "POI_CATEGORY_MILITARY_AIRPORT");
		/// <summary>
		/// This is a view point that is not building.
		/// </summary>
		public static POICategoryNT SD_TAPOI_VIEW = new POICategoryNT(30, "POI_CATEGORY_VIEW");
		/// <summary>
		/// This is a construction or location under construction.
		/// </summary>
		public static POICategoryNT SD_TAPOI_CONSTRUCTION = new POICategoryNT(31, "POI_CATEGORY_CONSTRUCTION");
		/// <summary>
		/// This is a building.
		/// </summary>
		public static POICategoryNT SD_TAPOI_BUILDING = new POICategoryNT(32, "POI_CATEGORY_BUILDING");
		/// <summary>
		/// This is a monument or monumental location.
		/// </summary>
		public static POICategoryNT SD_TAPOI_MONUMENT = new POICategoryNT(33, "POI_CATEGORY_MONUMENT");
		/// <summary>
		/// This is an abbey monastery.
		/// </summary>
		public static POICategoryNT SD_TAPOI_ABBEY = new POICategoryNT(34, "POI_CATEGORY_ABBEY");
		/// <summary>
		/// This is a church.
		/// </summary>
		public static POICategoryNT SD_TAPOI_CHURCH = new POICategoryNT(35, "POI_CATEGORY_CHURCH");
		/// <summary>
		/// This is a castle.
		/// </summary>
		public static POICategoryNT SD_TAPOI_CASTLE = new POICategoryNT(36, "POI_CATEGORY_CASTLE");
		/// <summary>
		/// This is a windmill.
		/// </summary>
		public static POICategoryNT SD_TAPOI_WINDMILL = new POICategoryNT(38, "POI_CATEGORY_WINDMILL");
		/// <summary>
		/// This is a watermill.
		/// </summary>
		public static POICategoryNT SD_TAPOI_WATERMILL = new POICategoryNT(39, "POI_CATEGORY_WATERMILL");
		/// <summary>
		/// This is a fortress.
		/// </summary>
		public static POICategoryNT SD_TAPOI_FORTRESS = new POICategoryNT(40, "POI_CATEGORY_FORTRESS");
		/// <summary>
		/// This is a terrain.
		/// </summary>
		public static POICategoryNT SD_TAPOI_TERRAIN = new POICategoryNT(41, "POI_CATEGORY_TERRAIN");
		/// <summary>
		/// This is a walking terrain: Urban walk to visit beautiful or interesting locations. Used for pedestrian navigation.
		/// </summary>
		public static POICategoryNT SD_TAPOI_WALKING_TERRAIN = new POICategoryNT(42, "POI_CATEGORY_WALKING_TERRAIN");
		/// <summary>
		/// This is a nature reserve: Animal or plant park.
		/// </summary>
		public static POICategoryNT SD_TAPOI_NATURE_RESERVE = new POICategoryNT(43, "POI_CATEGORY_NATURE_RESERVE");
		/// <summary>
		/// This is a military cemetery.
		/// </summary>
		public static POICategoryNT SD_TAPOI_MILITARY_CEMETERY = new POICategoryNT(44, "POI_CATEGORY_MILITARY_CEMETERY");
		/// <summary>
		/// This is a camping site.
		/// </summary>
		public static POICategoryNT SD_TAPOI_CAMPING_SITE = new POICategoryNT(45, "POI_CATEGORY_CAMPING_SITE");
		/// <summary>
		/// This is a holiday area: Vacationer complex or holiday park with a variety of tourist facilities.
		/// </summary>
		public static POICategoryNT SD_TAPOI_HOLIDAY_AREA = new POICategoryNT(46, "POI_CATEGORY_HOLIDAY_AREA");
		/// <summary>
		/// This is a recreational area: Recreative location or sport and recreation complex, with a variety of services (sport, outdoor).
		/// </summary>
		public static POICategoryNT SD_TAPOI_RECREATIONAL_AREA = new POICategoryNT(47, "POI_CATEGORY_RECREATIONAL_AREA");
		/// <summary>
		/// This is a hippodrome.
		/// </summary>
		public static POICategoryNT SD_TAPOI_HIPPODROME = new POICategoryNT(48, "POI_CATEGORY_HIPPODROME");
		/// <summary>
		/// This is a car racetrack.
		/// </summary>
		public static POICategoryNT SD_TAPOI_CAR_RACETRACK = new POICategoryNT(49, "POI_CATEGORY_CAR_RACETRACK");
		/// <summary>
		/// This is a golf course.
		/// </summary>
		public static POICategoryNT SD_TAPOI_GOLF_COURSE = new POICategoryNT(50, "POI_CATEGORY_GOLF_COURSE");
		/// <summary>
		/// This is a rocky terrain/cliff.
		/// </summary>
		public static POICategoryNT SD_TAPOI_ROCKS = new POICategoryNT(51, "POI_CATEGORY_ROCKS");
		/// <summary>
		/// This is an amusement park: Family-type park for entertainment, games, tournaments, competitions, shows etc.
		/// </summary>
		public static POICategoryNT SD_TAPOI_AMUSEMENT_PARK = new POICategoryNT(52, "POI_CATEGORY_AMUSEMENT_PARK");
		/// <summary>
		/// This is a ZOO.
		/// </summary>
		public static POICategoryNT SD_TAPOI_ZOO = new POICategoryNT(53, "POI_CATEGORY_ZOO");
		/// <summary>
		/// This is a stadium.
		/// </summary>
		public static POICategoryNT SD_TAPOI_STADIUM = new POICategoryNT(54, "POI_CATEGORY_STADIUM");
		/// <summary>
		/// This is a recreational terrain.
		/// </summary>
		public static POICategoryNT SD_TAPOI_RECREATIONAL_TERRAIN = new POICategoryNT(55, "POI_CATEGORY_RECREATIONAL_TERRAIN");
		/// <summary>
		/// This is a public location.
		/// </summary>
		public static POICategoryNT SD_TAPOI_PUBLIC_PLACE = new POICategoryNT(56, "POI_CATEGORY_PUBLIC_PLACE");
		/// <summary>
		/// This is a city hall.
		/// </summary>
		public static POICategoryNT SD_TAPOI_CITY_HALL = new POICategoryNT(57, "POI_CATEGORY_CITY_HALL");
		/// <summary>
		/// This is a police station.
		/// </summary>
		public static POICategoryNT SD_TAPOI_POLICE_STATION = new POICategoryNT(58, "POI_CATEGORY_POLICE_STATION");
		/// <summary>
		/// This is a state police station.
		/// </summary>
		public static POICategoryNT SD_TAPOI_STATE_POLICE_STATION = new POICategoryNT(59, "POI_CATEGORY_STATE_POLICE_STATION");
		/// <summary>
		/// This is a fire station.
		/// </summary>
		public static POICategoryNT SD_TAPOI_FIRE_STATION = new POICategoryNT(60, "POI_CATEGORY_FIRE_STATION");
		/// <summary>
		/// This is a courthouse.
		/// </summary>
		public static POICategoryNT SD_TAPOI_COURTHOUSE = new POICategoryNT(61, "POI_CATEGORY_COURTHOUSE");
		/// <summary>
		/// This is a cultural centre/place.
		/// </summary>
		public static POICategoryNT SD_TAPOI_CULTURAL_PLACE = new POICategoryNT(62, "POI_CATEGORY_CULTURAL_PLACE");
		/// <summary>
		/// This is a museum.
		/// </summary>
		public static POICategoryNT SD_TAPOI_MUSEUM = new POICategoryNT(63, "POI_CATEGORY_MUSEUM");
		/// <summary>
		/// This is a arts centre.
		/// </summary>
		public static POICategoryNT SD_TAPOI_ARTS_CENTRE = new POICategoryNT(64, "POI_CATEGORY_ARTS_CENTRE");
		/// <summary>
		/// This is a light house.
		/// </summary>
		public static POICategoryNT SD_TAPOI_LIGHT_HOUSE = new POICategoryNT(65, "POI_CATEGORY_LIGHT_HOUSE");
		/// <summary>
		/// This is a monastery.
		/// </summary>
		public static POICategoryNT SD_TAPOI_MONASTERY = new POICategoryNT(66, "POI_CATEGORY_MONASTERY");
		/// <summary>
		/// This is a sport hall.
		/// </summary>
		public static POICategoryNT SD_TAPOI_SPORT_HALL = new POICategoryNT(67, "POI_CATEGORY_SPORT_HALL");
		/// <summary>
		/// This is a government building.
		/// </summary>
		public static POICategoryNT SD_TAPOI_GOVERNMENT_BUILDING = new POICategoryNT(68, "POI_CATEGORY_GOVERNMENT_BUILDING");
		/// <summary>
		/// This is a prison or reformatory.
		/// </summary>
		public static POICategoryNT SD_TAPOI_PRISON = new POICategoryNT(69, "POI_CATEGORY_PRISON");
		/// <summary>
		/// This is a library.
		/// </summary>
		public static POICategoryNT SD_TAPOI_LIBRARY = new POICategoryNT(70, "POI_CATEGORY_LIBRARY");
		/// <summary>
		/// This is a university.
		/// </summary>
		public static POICategoryNT SD_TAPOI_UNIVERSITY = new POICategoryNT(71, "POI_CATEGORY_UNIVERSITY");
		/// <summary>
		/// This is a theatre.
		/// </summary>
		public static POICategoryNT SD_TAPOI_THEATRE = new POICategoryNT(72, "POI_CATEGORY_THEATRE");
		/// <summary>
		/// This is a factory ground.
		/// </summary>
		public static POICategoryNT SD_TAPOI_FACTORY_GROUND = new POICategoryNT(73, "POI_CATEGORY_FACTORY_GROUND");
		/// <summary>
		/// This is a special land use (private ground).
		/// </summary>
		public static POICategoryNT SD_TAPOI_LAND_USE = new POICategoryNT(74, "POI_CATEGORY_LAND_USE");
		/// <summary>
		/// This is a mountain pass.
		/// </summary>
		public static POICategoryNT SD_TAPOI_MOUNTAINT_PASS = new POICategoryNT(75, "POI_CATEGORY_MOUNTAINT_PASS");
		/// <summary>
		/// This is an industrial activity.
		/// </summary>
		public static POICategoryNT SD_TAPOI_INDUSTRIAL_ACTIVITY = new POICategoryNT(76, "POI_CATEGORY_INDUSTRIAL_ACTIVITY");
		/// <summary>
		/// This is an unspecified place (Other category).
		/// </summary>
		public static POICategoryNT SD_TAPOI_UNSPECIFIED = new POICategoryNT(77, "POI_CATEGORY_UNSPECIFIED");
		/// <summary>
		/// This is a place of worship.
		/// </summary>
		public static POICategoryNT SD_TAPOI_PLACE_OF_WORSHIP = new POICategoryNT(78, "POI_CATEGORY_PLACE_OF_WORSHIP");
		/// <summary>
		/// This is a sportcomplex (multiple sportservice facitilites).
		/// </summary>
		public static POICategoryNT SD_TAPOI_SPORTS_CENTRE = new POICategoryNT(79, "POI_CATEGORY_SPORTS_CENTRE");
		/// <summary>
		/// This is a skating (inline) range.
		/// </summary>
		public static POICategoryNT SD_TAPOI_SKATING_RANG = new POICategoryNT(80, "POI_CATEGORY_SKATING_RANG");
		/// <summary>
		/// This is a water sports (Harbour, marina).
		/// </summary>
		public static POICategoryNT SD_TAPOI_WATER_SPORTS = new POICategoryNT(81, "POI_CATEGORY_WATER_SPORTS");
		/// <summary>
		/// This is a tourist attraction.
		/// </summary>
		public static POICategoryNT SD_TAPOI_TOURIST_ATTRACTION = new POICategoryNT(82, "POI_CATEGORY_TOURIST_ATTRACTION");
		/// <summary>
		/// This is a tourist information.
		/// </summary>
		public static POICategoryNT SD_TAPOI_TOURIST_INFORMATION = new POICategoryNT(83, "POI_CATEGORY_TOURIST_INFORMATION");
		/// <summary>
		/// This is a exhibition centre.
		/// </summary>
		public static POICategoryNT SD_TAPOI_EXHIBITION_CENTRE = new POICategoryNT(84, "POI_CATEGORY_EXHIBITION_CENTRE");
		/// <summary>
		/// This is a embassy.
		/// </summary>
		public static POICategoryNT SD_TAPOI_EMBASSY = new POICategoryNT(85, "POI_CATEGORY_EMBASSY");
		/// <summary>
		/// This is a free port (Common location framework specific).
		/// </summary>
		public static POICategoryNT SD_TAPOI_FREE_PORT = new POICategoryNT(86, "POI_CATEGORY_FREE_PORT");
		/// <summary>
		/// This is a casino (Common location framework specific).
		/// </summary>
		public static POICategoryNT SD_TAPOI_CASINO = new POICategoryNT(87, "POI_CATEGORY_CASINO");
		/// <summary>
		/// This is a cinema.
		/// </summary>
		public static POICategoryNT SD_TAPOI_CINEMA = new POICategoryNT(88, "POI_CATEGORY_CINEMA");
		/// <summary>
		/// This is a opera.
		/// </summary>
		public static POICategoryNT SD_TAPOI_OPERA = new POICategoryNT(89, "POI_CATEGORY_OPERA");
		/// <summary>
		/// This is a concert hall.
		/// </summary>
		public static POICategoryNT SD_TAPOI_CONCERT_HALL = new POICategoryNT(90, "POI_CATEGORY_CONCERT_HALL");
		/// <summary>
		/// This is a music centre.
		/// </summary>
		public static POICategoryNT SD_TAPOI_MUSIC_CENTRE = new POICategoryNT(91, "POI_CATEGORY_MUSIC_CENTRE");
		/// <summary>
		/// This is a entertainment.
		/// </summary>
		public static POICategoryNT SD_TAPOI_ENTERTEINMENT = new POICategoryNT(92, "POI_CATEGORY_ENTERTEINMENT");
		/// <summary>
		/// This is a caffe pub.
		/// </summary>
		public static POICategoryNT SD_TAPOI_CAFFE_PUB = new POICategoryNT(93, "POI_CATEGORY_CAFFE_PUB");
		/// <summary>
		/// This is a cash dispenser.
		/// </summary>
		public static POICategoryNT SD_TAPOI_CASH_DISPENSER = new POICategoryNT(94, "POI_CATEGORY_CASH_DISPENSER");
		/// <summary>
		/// This is a doctors.
		/// </summary>
		public static POICategoryNT SD_TAPOI_DOCTORS = new POICategoryNT(95, "POI_CATEGORY_DOCTORS");
		/// <summary>
		/// This is a dentists.
		/// </summary>
		public static POICategoryNT SD_TAPOI_DENTISTS = new POICategoryNT(96, "POI_CATEGORY_DENTISTS");
		/// <summary>
		/// This is a veterinarians.
		/// </summary>
		public static POICategoryNT SD_TAPOI_VETERINARIANS = new POICategoryNT(97, "POI_CATEGORY_VETERINARIANS");
		/// <summary>
		/// This is a truck stop.
		/// </summary>
		public static POICategoryNT SD_TAPOI_TRUCK_STOP = new POICategoryNT(98, "POI_CATEGORY_TRUCK_STOP");
		/// <summary>
		/// This is a wc.
		/// </summary>
		public static POICategoryNT SD_TAPOI_WC = new POICategoryNT(99, "POI_CATEGORY_WC");
		/// <summary>
		/// This is a kiosk.
		/// </summary>
		public static POICategoryNT SD_TAPOI_KIOSK = new POICategoryNT(100, "POI_CATEGORY_KIOSK");
		/// <summary>
		/// This is a convention centre.
		/// </summary>
		public static POICategoryNT SD_TAPOI_CONVENTION_CENTRE = new POICategoryNT(101, "POI_CATEGORY_CONVENTION_CENTRE");
		/// <summary>
		/// This is a nightlife.
		/// </summary>
		public static POICategoryNT SD_TAPOI_NIGHTLIFE = new POICategoryNT(102, "POI_CATEGORY_NIGHTLIFE");
		/// <summary>
		/// This is a pharmacy.
		/// </summary>
		public static POICategoryNT SD_TAPOI_PHARMACY = new POICategoryNT(103, "POI_CATEGORY_PHARMACY");
		/// <summary>
		/// This is a panoramic view, a place with a nice view of the surroundings (a display case).
		/// </summary>
		public static POICategoryNT SD_TAPOI_PANORAMICVIEW = new POICategoryNT(104, "POI_CATEGORY_PANORAMICVIEW");
		/// <summary>
		/// This is a swimming pool.
		/// </summary>
		public static POICategoryNT SD_TAPOI_SWIMMING_POOL = new POICategoryNT(105, "POI_CATEGORY_SWIMMING_POOL");
		/// <summary>
		/// This is a yacht basin.
		/// </summary>
		public static POICategoryNT SD_TAPOI_YACHT_BASIN = new POICategoryNT(106, "POI_CATEGORY_YACHT_BASIN");
		/// <summary>
		/// This is a leisure centre.
		/// </summary>
		public static POICategoryNT SD_TAPOI_LEISURE_CENTRE = new POICategoryNT(107, "POI_CATEGORY_LEISURE_CENTRE");
		/// <summary>
		/// This is a mini roundabout.
		/// </summary>
		public static POICategoryNT SD_TAPOI_MINI_ROUNDABOUT = new POICategoryNT(108, "POI_CATEGORY_MINI_ROUNDABOUT");
		/// <summary>
		/// This is a mountain peak.
		/// </summary>
		public static POICategoryNT SD_TAPOI_MOUNTAIN_PEAK = new POICategoryNT(109, "POI_CATEGORY_MOUNTAIN_PEAK");
		/// <summary>
		/// This is a bovag garage.
		/// </summary>
		public static POICategoryNT SD_TAPOI_BOVAG_GARAGE = new POICategoryNT(110, "POI_CATEGORY_BOVAG_GARAGE");
		/// <summary>
		/// This is a brunnel.
		/// </summary>
		public static POICategoryNT SD_TAPOI_BRUNNEL = new POICategoryNT(111, "POI_CATEGORY_BRUNNEL");
		/// <summary>
		/// This is a shop.
		/// </summary>
		public static POICategoryNT SD_TAPOI_SHOP = new POICategoryNT(112, "POI_CATEGORY_SHOP");
		/// <summary>
		/// This is a elective district.
		/// </summary>
		public static POICategoryNT SD_TAPOI_ELECTIVE_DISTRICT = new POICategoryNT(113, "POI_CATEGORY_ELECTIVE_DISTRICT");
		/// <summary>
		/// This is a tennis courts.
		/// </summary>
		public static POICategoryNT SD_TAPOI_TENNIS_COURT = new POICategoryNT(114, "POI_CATEGORY_TENNIS_COURT");
		/// <summary>
		/// This is a winery.
		/// </summary>
		public static POICategoryNT SD_TAPOI_WINERY = new POICategoryNT(115, "POI_CATEGORY_WINERY");
		/// <summary>
		/// This is a ice skating rink.
		/// </summary>
		public static POICategoryNT SD_TAPOI_ICE_SKATING_RINK = new POICategoryNT(116, "POI_CATEGORY_ICE_SKATING_RINK");
		/// <summary>
		/// This is a ramp.
		/// </summary>
		public static POICategoryNT SD_TAPOI_RAMP = new POICategoryNT(117, "POI_CATEGORY_RAMP");
		/// <summary>
		/// This is a school.
		/// </summary>
		public static POICategoryNT SD_TAPOI_SCHOOL = new POICategoryNT(118, "POI_CATEGORY_SCHOOL");
		/// <summary>
		/// This is a vehicle equip provider.
		/// </summary>
		public static POICategoryNT SD_TAPOI_VEHICLE_EQUIP_PROVIDER = new POICategoryNT(119, "POI_CATEGORY_VEHICLE_EQUIP_PROVIDER");
		/// <summary>
		/// This is a bank.
		/// </summary>
		public static POICategoryNT SD_TAPOI_BANK = new POICategoryNT(120, "POI_CATEGORY_BANK");
		/// <summary>
		/// This is a first aid.
		/// </summary>
		public static POICategoryNT SD_TAPOI_FIRST_AID = new POICategoryNT(121, "POI_CATEGORY_FIRST_AID");
		/// <summary>
		/// This is a car repair garage.
		/// </summary>
		public static POICategoryNT SD_TAPOI_CAR_REPAIR = new POICategoryNT(122, "POI_CATEGORY_CAR_REPAIR");
		/// <summary>
		/// This is a RV (camper) park and campground.
		/// </summary>
		public static POICategoryNT SD_TAPOI_RV_PARK_CAMPGROUND = new POICategoryNT(124, "POI_CATEGORY_RV_PARK_CAMPGROUND");
		/// <summary>
		/// This is a RV (camper) service.
		/// </summary>
		public static POICategoryNT SD_TAPOI_RV_SERVICE = new POICategoryNT(125, "POI_CATEGORY_RV_SERVICE");
		/// <summary>
		/// This is a RV (camper) parking.
		/// </summary>
		public static POICategoryNT SD_TAPOI_RV_PARKING = new POICategoryNT(126, "POI_CATEGORY_RV_PARKING");
		/// <summary>
		/// This is a authorised car repair garage.
		/// </summary>
		public static POICategoryNT SD_TAPOI_AUTORIZED_CAR_REPAIR = new POICategoryNT(127, "POI_CATEGORY_AUTORIZED_CAR_REPAIR");
		/// <summary>
		/// This is a friendly farm rooms.
		/// </summary>
		public static POICategoryNT SD_TAPOI_AGRITURIZM = new POICategoryNT(128, "POI_CATEGORY_AGRITURIZM");

		/// <summary>
		/// Contains all the constant categories.
		/// </summary>
		public static POICategoryNT[] m_ConstantCategories = new POICategoryNT[]
		{
			SD_TAPOI_AIRLINE_ACCESS,
			SD_TAPOI_AIRPORT,
			SD_TAPOI_CAR_DEALER,
			SD_TAPOI_CITY_CENTRE,
			SD_TAPOI_ENTRY_POINT,
			SD_TAPOI_FERRY_TERMINAL,
			SD_TAPOI_FRONTIER_CROSSING,
			SD_TAPOI_GOVERNMENT_OFFICE,
			SD_TAPOI_HOSPITAL_POLYCLINIC,
			SD_TAPOI_HOTEL_MOTEL,
			SD_TAPOI_OPEN_PARKING_AREA,
			SD_TAPOI_PARKING_GARAGE,
			SD_TAPOI_PETROL_STATION,
			SD_TAPOI_POST_OFFICE,
			SD_TAPOI_METRO_STATION,
			SD_TAPOI_RENT_A_CAR_FACILITY,
			SD_TAPOI_RENT_A_CAR_PARKING,
			SD_TAPOI_REST_AREA,
			SD_TAPOI_RESTAURANT,
			SD_TAPOI_SHOPPING_CENTRE,
			SD_TAPOI_BEACH,
			SD_TAPOI_HIGHWAY_EXIT,
			SD_TAPOI_MINOR_RAILWAY_STATION,
			SD_TAPOI_MAIN_RAILWAY_STATION,
			SD_TAPOI_PARK_RIDE_FACILITY,
			SD_TAPOI_METRO_STATION_CLF,
			SD_TAPOI_MINOR_RAILWAY_STATION_CLF,
			SD_TAPOI_MAIN_RAILWAY_STATION_CLF,
			SD_TAPOI_PASSENGER_FREIGHT_AIRPORT,
			SD_TAPOI_MILITARY_AIRPORT,
			SD_TAPOI_VIEW,
			SD_TAPOI_CONSTRUCTION,
			SD_TAPOI_BUILDING,
			SD_TAPOI_MONUMENT,
			SD_TAPOI_ABBEY,
			SD_TAPOI_CHURCH,
			SD_TAPOI_CASTLE,
			SD_TAPOI_WINDMILL,
			SD_TAPOI_WATERMILL,
			SD_TAPOI_FORTRESS,
			SD_TAPOI_TERRAIN,
			SD_TAPOI_WALKING_TERRAIN,
			SD_TAPOI_NATURE_RESERVE,
			SD_TAPOI_MILITARY_CEMETERY,
			SD_TAPOI_CAMPING_SITE,
			SD_TAPOI_HOLIDAY_AREA,
			SD_TAPOI_RECREATIONAL_AREA,
			SD_TAPOI_HIPPODROME,
			SD_TAPOI_CAR_RACETRACK,
			SD_TAPOI_GOLF_COURSE,
			SD_TAPOI_ROCKS,
			SD_TAPOI_AMUSEMENT_PARK,
			SD_TAPOI_ZOO,
			SD_TAPOI_STADIUM,
			SD_TAPOI_RECREATIONAL_TERRAIN,
			SD_TAPOI_PUBLIC_PLACE,
			SD_TAPOI_CITY_HALL,
			SD_TAPOI_POLICE_STATION,
			SD_TAPOI_STATE_POLICE_STATION,
			SD_TAPOI_FIRE_STATION,
			SD_TAPOI_COURTHOUSE,
			SD_TAPOI_CULTURAL_PLACE,
			SD_TAPOI_MUSEUM,
			SD_TAPOI_ARTS_CENTRE,
			SD_TAPOI_LIGHT_HOUSE,
			SD_TAPOI_MONASTERY,
			SD_TAPOI_SPORT_HALL,
			SD_TAPOI_GOVERNMENT_BUILDING,
			SD_TAPOI_PRISON,
			SD_TAPOI_LIBRARY,
			SD_TAPOI_UNIVERSITY,
			SD_TAPOI_THEATRE,
			SD_TAPOI_FACTORY_GROUND,
			SD_TAPOI_LAND_USE,
			SD_TAPOI_MOUNTAINT_PASS,
			SD_TAPOI_INDUSTRIAL_ACTIVITY,
			SD_TAPOI_UNSPECIFIED,
			SD_TAPOI_PLACE_OF_WORSHIP,
			SD_TAPOI_SPORTS_CENTRE,
			SD_TAPOI_SKATING_RANG,
			SD_TAPOI_WATER_SPORTS,
			SD_TAPOI_TOURIST_ATTRACTION,
			SD_TAPOI_TOURIST_INFORMATION,
			SD_TAPOI_EXHIBITION_CENTRE,
			SD_TAPOI_EMBASSY,
			SD_TAPOI_FREE_PORT,
			SD_TAPOI_CASINO,
			SD_TAPOI_CINEMA,
			SD_TAPOI_OPERA,
			SD_TAPOI_CONCERT_HALL,
			SD_TAPOI_MUSIC_CENTRE,
			SD_TAPOI_ENTERTEINMENT,
			SD_TAPOI_CAFFE_PUB,
			SD_TAPOI_CASH_DISPENSER,
			SD_TAPOI_DOCTORS,
			SD_TAPOI_DENTISTS,
			SD_TAPOI_VETERINARIANS,
			SD_TAPOI_TRUCK_STOP,
			SD_TAPOI_WC,
			SD_TAPOI_KIOSK,
			SD_TAPOI_CONVENTION_CENTRE,
			SD_TAPOI_NIGHTLIFE,
			SD_TAPOI_PHARMACY,
			SD_TAPOI_PANORAMICVIEW,
			SD_TAPOI_SWIMMING_POOL,
			SD_TAPOI_YACHT_BASIN,
			SD_TAPOI_LEISURE_CENTRE,
			SD_TAPOI_MINI_ROUNDABOUT,
			SD_TAPOI_MOUNTAIN_PEAK,
			SD_TAPOI_BOVAG_GARAGE,
			SD_TAPOI_BRUNNEL,
			SD_TAPOI_SHOP,
			SD_TAPOI_ELECTIVE_DISTRICT,
			SD_TAPOI_TENNIS_COURT,
			SD_TAPOI_WINERY,
			SD_TAPOI_ICE_SKATING_RINK,
			SD_TAPOI_RAMP,
			SD_TAPOI_SCHOOL,
			SD_TAPOI_VEHICLE_EQUIP_PROVIDER,
			SD_TAPOI_BANK,
			SD_TAPOI_FIRST_AID,
			SD_TAPOI_CAR_REPAIR,
			SD_TAPOI_RV_PARK_CAMPGROUND,
			SD_TAPOI_RV_SERVICE,
			SD_TAPOI_RV_PARKING,
			SD_TAPOI_AUTORIZED_CAR_REPAIR,
			SD_TAPOI_AGRITURIZM
		};
	}
}
