using System;
using System.Text;

using ZenriTix.OBTATIX.FenteNor.BaseTypes;
using ZenriTix.OBTATIX.FenteNor.Dialogs;
using ZenriTix.OBTATIX.FenteNor.WindowsCE;

namespace ZenriTix.OBTATIX.FenteNor.MapLibrary
{
	/// <summary>
	/// An address found on the map: a country, city, ZIP area, street or building. The factory
	/// methods take the values in the order the native searches return them; fields that a level
	/// does not have stay empty.
	/// </summary>
	public class MapAddressNT : LocationNT
	{
		#region Constants

		public const string MAP_ADDRESS_NODE_NAME = "MapAddress";

		private const string TYPE_XML_NODE = "Type";
		private const string COUNTRY_XML_NODE = "Country";
		private const string REGION_XML_NODE = "Region";
		private const string PROVINCE_XML_NODE = "Province";
		private const string COMMON_XML_NODE = "Common";
		private const string CITY_XML_NODE = "City";
		private const string STREET_XML_NODE = "Street";
		private const string ZIP_XML_NODE = "Zip";
		private const string FULL_NAME_XML_NODE = "FullName";
		private const string STREET_PREFIX_XML_NODE = "StreetPrefix";
		private const string STREET_SUFFIX_XML_NODE = "StreetSuffix";
		private const string STREET_SIDE_XML_NODE = "StreetSide";
		private const string ADDITIONAL_XML_NODE = "Additional";
		private const string CITY_SIZE_XML_NODE = "CitySize";
		private const string BUILDING_NUMBER_XML_NODE = "BuildingNumber";
		private const string DESIRED_BUILDING_NUMBER_XML_NODE = "DesiredBuildingNumber";
		private const string IS_WALKWAY_XML_NODE = "IsWalkway";

		/// <summary>
		/// Country names as the charts spell them, with their flag icons; any other country gets
		/// the general information icon.
		/// </summary>
		private static readonly WellKnownMapCountryNT[] WELL_KNOWN_COUNTRIES = new WellKnownMapCountryNT[]
			{
				new WellKnownMapCountryNT("Brazil", ImageResourceNT.IDR_PNG_FL_BRZ),
				new WellKnownMapCountryNT("Czech Republic", ImageResourceNT.IDR_PNG_FL_CHK),
				new WellKnownMapCountryNT("Germany", ImageResourceNT.IDR_PNG_FL_DEU),
				new WellKnownMapCountryNT("Denmark", ImageResourceNT.IDR_PNG_FL_DMK),
				new WellKnownMapCountryNT("Netherlands", ImageResourceNT.IDR_PNG_FL_DUT),
				new WellKnownMapCountryNT("United Kingdom", ImageResourceNT.IDR_PNG_FL_ENG),
				new WellKnownMapCountryNT("Spain", ImageResourceNT.IDR_PNG_FL_ESP),
				new WellKnownMapCountryNT("Finland", ImageResourceNT.IDR_PNG_FL_FIN),
				new WellKnownMapCountryNT("France", ImageResourceNT.IDR_PNG_FL_FRN),
				new WellKnownMapCountryNT("Greece", ImageResourceNT.IDR_PNG_FL_GRK),
				new WellKnownMapCountryNT("Italy", ImageResourceNT.IDR_PNG_FL_ITA),
				new WellKnownMapCountryNT("Norway", ImageResourceNT.IDR_PNG_FL_NRK),
				new WellKnownMapCountryNT("Poland", ImageResourceNT.IDR_PNG_FL_POL),
				new WellKnownMapCountryNT("Portugal", ImageResourceNT.IDR_PNG_FL_PRT),
				new WellKnownMapCountryNT("Russia", ImageResourceNT.IDR_PNG_FL_RUS),
				new WellKnownMapCountryNT("Slovakia", ImageResourceNT.IDR_PNG_FL_SLK),
				new WellKnownMapCountryNT("Slovenia", ImageResourceNT.IDR_PNG_FL_SLV),
				new WellKnownMapCountryNT("Sweden", ImageResourceNT.IDR_PNG_FL_SWD),
				new WellKnownMapCountryNT("Turkey", ImageResourceNT.IDR_PNG_FL_TRK)
			};

		#endregion

		#region Private fields

		private MapAddressTypeNT m_Type = MapAddressTypeNT.None;

		private string m_CountryName = string.Empty;
		private string m_RegionName = string.Empty;
		private string m_ProvinceName = string.Empty;
		private string m_CommonName = string.Empty;
		private string m_CityName = string.Empty;
		private string m_StreetName = string.Empty;
		private string m_ZipCode = string.Empty;
		private string m_FullName = string.Empty;
		private string m_StreetPrefix = string.Empty;
		private string m_StreetSuffix = string.Empty;
		private string m_StreetSide = string.Empty;
		private string m_AdditionalText = string.Empty;

		private CitySizeNT m_CitySize = CitySizeNT.Unknoun;

		private int m_BuildingNumber = 0;
		private int m_DesiredBuildingNumber = 0;
		private BuildingSearchResultNT m_BuildingSearchResult = BuildingSearchResultNT.NotRequested;

		private bool m_IsWalkway = false;

		/// <summary>
		/// Made on first use and kept, so list rows do not load the flag again on every draw.
		/// </summary>
		private amBitmap m_CountryIcon = null;

		#endregion

		#region Constructor

		/// <summary>
		/// An empty address (type None) at (0, 0).
		/// </summary>
		public MapAddressNT()
			: base(0, 0)
		{
		}

		#endregion

		#region Factory methods

		public static MapAddressNT CreateCountry(int Latitude, int Longitude, string CountryName)
		{
			MapAddressNT MapAddress = new MapAddressNT();
			MapAddress.Latitude = Latitude;
			MapAddress.Longitude = Longitude;
			MapAddress.m_Type = MapAddressTypeNT.Country;
			MapAddress.m_CountryName = CountryName;
			return MapAddress;
		}

		/// <summary>
		/// Values in the order of NT_GetCityInformationByIndex.
		/// </summary>
		public static MapAddressNT CreateCity(int Latitude, int Longitude, string CountryName, string RegionName,
			string ProvinceName, string CommonName, string CityName, CitySizeNT Size)
		{
			MapAddressNT MapAddress = CreateCountry(Latitude, Longitude, CountryName);
			MapAddress.m_Type = MapAddressTypeNT.City;
			MapAddress.m_RegionName = RegionName;
			MapAddress.m_ProvinceName = ProvinceName;
			MapAddress.m_CommonName = CommonName;
			MapAddress.m_CityName = CityName;
			MapAddress.m_CitySize = Size;
			return MapAddress;
		}

		public static MapAddressNT CreateZip(int Latitude, int Longitude, string CountryName, string ZipCode)
		{
			MapAddressNT MapAddress = CreateCountry(Latitude, Longitude, CountryName);
			MapAddress.m_Type = MapAddressTypeNT.Zip;
			MapAddress.m_ZipCode = ZipCode;
			return MapAddress;
		}

		/// <summary>
		/// Country, region, province, common name, city, street and ZIP in the order the native
		/// street searches use; the last five carry the street's extra parts. The engine gives the
		/// street's walkway flag, however the street was chosen.
		/// </summary>
		public static MapAddressNT CreateStreet(int Latitude, int Longitude, string CountryName, string RegionName,
			string ProvinceName, string CommonName, string CityName, string StreetName, string ZipCode, string FullName,
			string StreetPrefix, string StreetSuffix, string StreetSide, string AdditionalText)
		{
			MapAddressNT MapAddress = CreateCity(Latitude, Longitude, CountryName, RegionName, ProvinceName, CommonName,
				CityName, CitySizeNT.Unknoun);
			MapAddress.m_Type = MapAddressTypeNT.Street;
			MapAddress.m_StreetName = StreetName;
			MapAddress.m_ZipCode = ZipCode;
			MapAddress.m_FullName = FullName;
			MapAddress.m_StreetPrefix = StreetPrefix;
			MapAddress.m_StreetSuffix = StreetSuffix;
			MapAddress.m_StreetSide = StreetSide;
			MapAddress.m_AdditionalText = AdditionalText;
			MapAddress.AcceptStreet(false);
			return MapAddress;
		}

		/// <summary>
		/// A building on the given street whose number is already known; the street's position is
		/// kept.
		/// </summary>
		public static MapAddressNT CreateBuilding(MapAddressNT StreetAddress, int BuildingNumber)
		{
			MapAddressNT MapAddress = new MapAddressNT();
			MapAddress.CopyFrom(StreetAddress);
			MapAddress.m_Type = MapAddressTypeNT.Building;
			MapAddress.m_BuildingNumber = BuildingNumber;
			MapAddress.m_DesiredBuildingNumber = BuildingNumber;
			MapAddress.m_BuildingSearchResult = BuildingSearchResultNT.Found;
			return MapAddress;
		}

		/// <summary>
		/// Asks the engine for the building on the street, by city or by ZIP. Only a Found result
		/// turns the copy into a building at the engine's position; otherwise the copy keeps the
		/// street and remembers the wanted number.
		/// </summary>
		public static MapAddressNT CreateBuilding(MapAddressNT StreetAddress, int BuildingNumber, SearchModeNT SearchMode,
			out BuildingSearchResultNT BuildingSearchResult)
		{
			MapAddressNT MapAddress = new MapAddressNT();
			MapAddress.CopyFrom(StreetAddress);

			int FoundNumber = BuildingNumber;
			int FoundLatitude = StreetAddress.Latitude;
			int FoundLongitude = StreetAddress.Longitude;
			BuildingSearchResult = BuildingSearchResultNT.UnknownResult;

			if (SearchMode == SearchModeNT.ByZipCode)
			{
				NTWrapper.NT_CalculateBuildingNumberByZip(StreetAddress.CountryName, StreetAddress.RegionName,
					StreetAddress.ProvinceName, StreetAddress.CommonName, StreetAddress.CityName, StreetAddress.StreetName,
					StreetAddress.m_StreetPrefix, StreetAddress.m_StreetSuffix, StreetAddress.ZipCode,
					ref FoundNumber, ref BuildingSearchResult, ref FoundLatitude, ref FoundLongitude);
			}
			else
			{
				NTWrapper.NT_CalculateBuildingNumberByCity(StreetAddress.CountryName, StreetAddress.RegionName,
					StreetAddress.ProvinceName, StreetAddress.CommonName, StreetAddress.CityName, StreetAddress.StreetName,
					StreetAddress.m_StreetPrefix, StreetAddress.m_StreetSuffix, StreetAddress.ZipCode,
					ref FoundNumber, ref BuildingSearchResult, ref FoundLatitude, ref FoundLongitude);
			}

			MapAddress.m_DesiredBuildingNumber = BuildingNumber;
			MapAddress.m_BuildingSearchResult = BuildingSearchResult;
			if (BuildingSearchResult == BuildingSearchResultNT.Found)
			{
				MapAddress.m_Type = MapAddressTypeNT.Building;
				MapAddress.m_BuildingNumber = FoundNumber;
				MapAddress.Latitude = FoundLatitude;
				MapAddress.Longitude = FoundLongitude;
			}
			return MapAddress;
		}

		#endregion

		#region Properties

		public MapAddressTypeNT Type
		{
			get { return m_Type; }
		}

		public string CountryName
		{
			get { return m_CountryName; }
		}

		public string RegionName
		{
			get { return m_RegionName; }
		}

		public string ProvinceName
		{
			get { return m_ProvinceName; }
		}

		public string CommonName
		{
			get { return m_CommonName; }
		}

		public string CityName
		{
			get { return m_CityName; }
			set { m_CityName = value; }
		}

		public string StreetName
		{
			get { return m_StreetName; }
		}

		public string ZipCode
		{
			get { return m_ZipCode; }
		}

		public CitySizeNT CitySize
		{
			get { return m_CitySize; }
		}

		public int BuildingNumber
		{
			get { return m_BuildingNumber; }
			set { m_BuildingNumber = value; }
		}

		/// <summary>
		/// The number the user typed; it can differ from BuildingNumber when the engine found a
		/// different or no building.
		/// </summary>
		public int DesiredBuildingNumber
		{
			get { return m_DesiredBuildingNumber; }
			set { m_DesiredBuildingNumber = value; }
		}

		public BuildingSearchResultNT BuildingSearchResult
		{
			get { return m_BuildingSearchResult; }
			set { m_BuildingSearchResult = value; }
		}

		public bool IsWalkway
		{
			get { return m_IsWalkway; }
			set { m_IsWalkway = value; }
		}

		public amBitmap CountryIcon
		{
			get
			{
				if (m_CountryIcon == null)
				{
					ImageResourceNT IconResource = ImageResourceNT.IDR_PNG_B_INFO;
					for (int i = 0; i < WELL_KNOWN_COUNTRIES.Length; i++)
					{
						if (string.Compare(WELL_KNOWN_COUNTRIES[i].Name, m_CountryName, true) == 0)
						{
							IconResource = WELL_KNOWN_COUNTRIES[i].IconResource;
							break;
						}
					}
					m_CountryIcon = new amBitmap(IconResource);
				}
				return m_CountryIcon;
			}
		}

		#endregion

		#region Text forms

		public string DescriptionCountry
		{
			get { return m_CountryName; }
		}

		/// <summary>
		/// The city name, or the common (municipality) name when the chart gives no city.
		/// </summary>
		public string DescriptionCityShort
		{
			get
			{
				if (m_CityName.Length > 0)
				{
					return m_CityName;
				}
				return m_CommonName;
			}
		}

		public string DescriptionZip
		{
			get { return m_ZipCode; }
		}

		/// <summary>
		/// The street name with the prefix and suffix the chart gives, separated by spaces.
		/// </summary>
		public string DescriptionStreet
		{
			get
			{
				string Text = m_StreetName;
				if (m_StreetPrefix.Length > 0)
				{
					Text = m_StreetPrefix + " " + Text;
				}
				if (m_StreetSuffix.Length > 0)
				{
					Text = Text + " " + m_StreetSuffix;
				}
				return Text;
			}
		}

		/// <summary>
		/// The found building number, or else the wanted one; empty when there is neither.
		/// </summary>
		public string DescriptionBuilding
		{
			get
			{
				if (m_Type == MapAddressTypeNT.Building && m_BuildingNumber > 0)
				{
					return m_BuildingNumber.ToString();
				}
				if (m_DesiredBuildingNumber > 0)
				{
					return m_DesiredBuildingNumber.ToString();
				}
				return string.Empty;
			}
		}

		public string DescriptionStreetAndBuilding
		{
			get
			{
				string Building = DescriptionBuilding;
				if (Building.Length == 0)
				{
					return DescriptionStreet;
				}
				return DescriptionStreet + " " + Building;
			}
		}

		#endregion

		#region Methods

		/// <summary>
		/// Confirms a street chosen from a list with the engine, which gives the street's position
		/// and walkway flag; an address the engine does not accept is left as it is.
		/// </summary>
		public void Accept()
		{
			if (m_Type != MapAddressTypeNT.Street && m_Type != MapAddressTypeNT.Building)
			{
				return;
			}

			// A building keeps its own position; only a street takes the street's one.
			AcceptStreet(m_Type == MapAddressTypeNT.Street);
		}

		/// <summary>
		/// Asks the engine for the street by its names. A street it knows gives its walkway flag
		/// and, when TakePosition is set, its position.
		/// </summary>
		private void AcceptStreet(bool TakePosition)
		{
			int IsAccepted = 0;
			int AcceptedLatitude = 0;
			int AcceptedLongitude = 0;
			int Walkway = 0;
			NTWrapper.NT_AcceptStreetInformation(m_CountryName, m_RegionName, m_ProvinceName, m_CommonName, m_CityName,
				m_StreetName, m_StreetPrefix, m_StreetSuffix, ref IsAccepted, ref AcceptedLatitude, ref AcceptedLongitude,
				ref Walkway);
			if (IsAccepted == 0)
			{
				return;
			}

			m_IsWalkway = (Walkway != 0);
			if (TakePosition)
			{
				Latitude = AcceptedLatitude;
				Longitude = AcceptedLongitude;
			}
		}

		/// <summary>
		/// Copies the position and, from another address, every address field.
		/// </summary>
		public override void CopyFrom(LocationNT Location)
		{
			base.CopyFrom(Location);

			MapAddressNT MapAddress = Location as MapAddressNT;
			if (MapAddress == null)
			{
				return;
			}

			m_Type = MapAddress.m_Type;
			m_CountryName = MapAddress.m_CountryName;
			m_RegionName = MapAddress.m_RegionName;
			m_ProvinceName = MapAddress.m_ProvinceName;
			m_CommonName = MapAddress.m_CommonName;
			m_CityName = MapAddress.m_CityName;
			m_StreetName = MapAddress.m_StreetName;
			m_ZipCode = MapAddress.m_ZipCode;
			m_FullName = MapAddress.m_FullName;
			m_StreetPrefix = MapAddress.m_StreetPrefix;
			m_StreetSuffix = MapAddress.m_StreetSuffix;
			m_StreetSide = MapAddress.m_StreetSide;
			m_AdditionalText = MapAddress.m_AdditionalText;
			m_CitySize = MapAddress.m_CitySize;
			m_BuildingNumber = MapAddress.m_BuildingNumber;
			m_DesiredBuildingNumber = MapAddress.m_DesiredBuildingNumber;
			m_BuildingSearchResult = MapAddress.m_BuildingSearchResult;
			m_IsWalkway = MapAddress.m_IsWalkway;
			m_CountryIcon = null;
		}

		/// <summary>
		/// Two addresses are equal when the position, the type, every name and the building
		/// number match; a plain location is compared by position only.
		/// </summary>
		public override bool IsEqual(LocationNT Location)
		{
			if (!base.IsEqual(Location))
			{
				return false;
			}

			MapAddressNT MapAddress = Location as MapAddressNT;
			if (MapAddress == null)
			{
				return true;
			}

			return m_Type == MapAddress.m_Type &&
				m_CountryName == MapAddress.m_CountryName &&
				m_RegionName == MapAddress.m_RegionName &&
				m_ProvinceName == MapAddress.m_ProvinceName &&
				m_CommonName == MapAddress.m_CommonName &&
				m_CityName == MapAddress.m_CityName &&
				m_StreetName == MapAddress.m_StreetName &&
				m_ZipCode == MapAddress.m_ZipCode &&
				m_StreetPrefix == MapAddress.m_StreetPrefix &&
				m_StreetSuffix == MapAddress.m_StreetSuffix &&
				m_BuildingNumber == MapAddress.m_BuildingNumber;
		}

		#endregion

		#region XML

		/// <summary>
		/// Reads the children of an entered MapAddress element, as SaveIntoXml writes them.
		/// Unknown tags are skipped; a bad number ends reading and keeps what was read.
		/// </summary>
		public override void LoadFromXml()
		{
			int Flag = 1;
			int IsSimple = 1;
			StringBuilder TagName = new StringBuilder(AlgorithmsNT.MAX_PATH);
			StringBuilder TagValue = new StringBuilder(AlgorithmsNT.MAX_PATH);

			while (Flag > 0)
			{
				try
				{
					Flag = NTWrapper.NT_XMLReadTag(TagName, TagName.Capacity, TagValue, TagValue.Capacity, ref IsSimple);
					if (Flag == 0)
					{
						break;
					}

					string Name = TagName.ToString();
					string Value = TagValue.ToString();

					if (Name == LOCATION_NODE_NAME)
					{
						if (IsSimple > 0)
						{
							continue;
						}
						Flag = NTWrapper.NT_XMLEnterCurrentComlexTag();
						base.LoadFromXml();
						Flag = NTWrapper.NT_XMLExitCurrentComlexTag();
					}
					else if (Name == TYPE_XML_NODE) m_Type = (MapAddressTypeNT)int.Parse(Value);
					else if (Name == COUNTRY_XML_NODE) m_CountryName = Value;
					else if (Name == REGION_XML_NODE) m_RegionName = Value;
					else if (Name == PROVINCE_XML_NODE) m_ProvinceName = Value;
					else if (Name == COMMON_XML_NODE) m_CommonName = Value;
					else if (Name == CITY_XML_NODE) m_CityName = Value;
					else if (Name == STREET_XML_NODE) m_StreetName = Value;
					else if (Name == ZIP_XML_NODE) m_ZipCode = Value;
					else if (Name == FULL_NAME_XML_NODE) m_FullName = Value;
					else if (Name == STREET_PREFIX_XML_NODE) m_StreetPrefix = Value;
					else if (Name == STREET_SUFFIX_XML_NODE) m_StreetSuffix = Value;
					else if (Name == STREET_SIDE_XML_NODE) m_StreetSide = Value;
					else if (Name == ADDITIONAL_XML_NODE) m_AdditionalText = Value;
					else if (Name == CITY_SIZE_XML_NODE) m_CitySize = (CitySizeNT)int.Parse(Value);
					else if (Name == BUILDING_NUMBER_XML_NODE) m_BuildingNumber = int.Parse(Value);
					else if (Name == DESIRED_BUILDING_NUMBER_XML_NODE) m_DesiredBuildingNumber = int.Parse(Value);
					else if (Name == IS_WALKWAY_XML_NODE) m_IsWalkway = (int.Parse(Value) != 0);
				}
				catch
				{
					Flag = 0;
				}
			}
			m_CountryIcon = null;
		}

		/// <summary>
		/// Writes a MapAddress element holding the Location element and one tag per field.
		/// </summary>
		public override void SaveIntoXml()
		{
			NTWrapper.NT_XMLWriteTag(MAP_ADDRESS_NODE_NAME, 0);

			base.SaveIntoXml();

			AlgorithmsNT.SaveItemIntoXml(TYPE_XML_NODE, ((int)m_Type).ToString());
			AlgorithmsNT.SaveItemIntoXml(COUNTRY_XML_NODE, m_CountryName);
			AlgorithmsNT.SaveItemIntoXml(REGION_XML_NODE, m_RegionName);
			AlgorithmsNT.SaveItemIntoXml(PROVINCE_XML_NODE, m_ProvinceName);
			AlgorithmsNT.SaveItemIntoXml(COMMON_XML_NODE, m_CommonName);
			AlgorithmsNT.SaveItemIntoXml(CITY_XML_NODE, m_CityName);
			AlgorithmsNT.SaveItemIntoXml(STREET_XML_NODE, m_StreetName);
			AlgorithmsNT.SaveItemIntoXml(ZIP_XML_NODE, m_ZipCode);
			AlgorithmsNT.SaveItemIntoXml(FULL_NAME_XML_NODE, m_FullName);
			AlgorithmsNT.SaveItemIntoXml(STREET_PREFIX_XML_NODE, m_StreetPrefix);
			AlgorithmsNT.SaveItemIntoXml(STREET_SUFFIX_XML_NODE, m_StreetSuffix);
			AlgorithmsNT.SaveItemIntoXml(STREET_SIDE_XML_NODE, m_StreetSide);
			AlgorithmsNT.SaveItemIntoXml(ADDITIONAL_XML_NODE, m_AdditionalText);
			AlgorithmsNT.SaveItemIntoXml(CITY_SIZE_XML_NODE, ((int)m_CitySize).ToString());
			AlgorithmsNT.SaveItemIntoXml(BUILDING_NUMBER_XML_NODE, m_BuildingNumber.ToString());
			AlgorithmsNT.SaveItemIntoXml(DESIRED_BUILDING_NUMBER_XML_NODE, m_DesiredBuildingNumber.ToString());
			AlgorithmsNT.SaveItemIntoXml(IS_WALKWAY_XML_NODE, m_IsWalkway ? "1" : "0");

			NTWrapper.NT_XMLStopWriteTag();
		}

		#endregion
	}
}
