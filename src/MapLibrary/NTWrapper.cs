using System;
using System.Runtime.InteropServices;
using LocalOpenNETCF.Threading;
using LocalOpenNETCF.Win32;
using System.Text;
using ZenriTix.OBTATIX.FenteNor.WindowsCE;
using ZenriTix.OBTATIX.FenteNor.Panels;
using ZenriTix.OBTATIX.FenteNor.Sound;

namespace ZenriTix.OBTATIX.FenteNor.MapLibrary
{

  /// <summary>	
  /// Provides static functions that works with map navigation and presentation.
  /// </summary>
  public class NTWrapper  
  {
    /// <summary>
    /// Registry brightness units per user level on the MOTIVO build. Ten levels times 3000 gives
    /// the 30000 ceiling that the setter clamps to.
    /// </summary>
    private static int MotivoBacklightStep = 3000;

    #region Functions    

    //-------------------- Initial functions ----------------------//
    /// <summary>
    /// Initialize all global variables of Time engine and Wrapper
    /// </summary>
    [DllImport("NTWrapperMAX.dll", CharSet = CharSet.Unicode)]
    public static extern void NT_InitializeWithPath(MapPresentationModeNT Mode,
                                       NavigatorSoftwareVersionNT SoftVersion,
                                       string ChartsDirectoryPath,
                                       string RootDirectoryPath,
                                       string ApplicationDirectoryPath,
                                       string DebugLogDirectoryPath);

    /// <summary>
    /// Uninitialize all global variables of Time engine and Wrapper
    /// </summary>
    [DllImport("NTWrapperMAX.dll", CharSet = CharSet.Unicode)]
    public static extern void NT_Uninitialize();

    /// <summary>
    /// Get palette number of Time 
    /// </summary>
    [DllImport("NTWrapperMAX.dll", CharSet = CharSet.Unicode)]
    public extern static int NT_GetPalette();

    /// <summary>
    /// Set palette number to Time
    /// </summary>
    /// <param name="NewPalette">Parameter of entering palette file number</param>
    [DllImport("NTWrapperMAX.dll", CharSet = CharSet.Unicode)]
    public extern static void NT_SetPalette(int NewPalette);

    /// <summary>
    /// Calculate distance between two defenition latitudes and longitudes
    /// </summary>
    /// <param name="FirstLatitude">Latitude of first point in mercator</param>
    /// <param name="FirstLongitude">Longitude of first point in mercator</param>
    /// <param name="SecondLatitude">Latitude of second point in mercator</param>
    /// <param name="SecondLongitude">Longitude second first point in mercator</param>
    /// <param name="Distance">Output value of distance in meters</param>
    [DllImport("NTWrapperMAX.dll", CharSet = CharSet.Unicode)]
    public static extern void NT_CalculateDistance(int FirstLatitude,int FirstLongitude,  int SecondLatitude,int SecondLongitude,ref double Distance);

    /// <summary>
    /// Convert Latitude and Longitude from degree geographic measurement to Mercator measurement.
    /// </summary>
    /// <param name="DegreeLatitude">Latitude of point in degree units</param>
    /// <param name="DegreeLongitude">Longitude of point in degree units</param>
    /// <param name="MercatorLatitude">Output value of Latitude of point in Mercator units</param>
    /// <param name="MercatorLongitude">Output value of Longitude of point in Mercator units</param>
    [DllImport("NTWrapperMAX.dll", CharSet = CharSet.Unicode)]
    public static extern void NT_DegreeToMercator(ref double DegreeLatitude, ref double DegreeLongitude, ref int MercatorLatitude, ref int MercatorLongitude);

    /// <summary>
    /// It gets the current library information.
    /// </summary>
    /// <param name="Version">Version number of wrapper library</param>
    /// <param name="SubVersion">Subversion number of wrapper library</param>
    /// <param name="BuildNumber">Build number of wrapper library</param>
    /// <param name="ReleaseStatus">Private/ Public wrapper library</param>
    /// <param name="ReleaseDay">Day of release of wrapper library</param>
    /// <param name="ReleaseMonth">Month of release of wrapper library</param>
    /// <param name="ReleaseYear">Year of release of wrapper library</param>
    /// <param name="DateTimeString">Release date and time string</param>
    /// <param name="DateTimeStringLen">Length of release date and time string</param>
    [DllImport("NTWrapperMAX.dll", CharSet = CharSet.Unicode)]
    public static extern void NT_GetWraperReleaseInfo(ref int Version,
                                             ref int SubVersion,
                                             ref int BuildNumber, 
                                             ref int ReleaseStatus,
                                             ref int ReleaseDay,
                                             ref int ReleaseMonth,
                                             ref int ReleaseYear,
                                             StringBuilder DateTimeString, 
                                             int DateTimeStringLen);

    /// <summary>
    /// It returns the info of all royalties in the royalty file.
    /// </summary>
    /// <param name="CartridgeNumber">1 based number of cartridge in ALL.dat file or number of chosen particular chart cartridge file (*.cdg)</param>
    /// <param name="RoyaltyNumber">0 based number of royalty</param>
    /// <param name="RoyaltyNameLength"> Length of royality name string</param>
    /// <param name="RoyaltyName">A pointer to an array of characters. The buffer and buffer size is the name of royalty string</param> 
    /// <param name="Result">Result return code:  NT_RESULT_OK	NT_RESULT_FAIL</param>
    [DllImport("NTWrapperMAX.dll", CharSet = CharSet.Unicode)]
    public static extern void NT_GetRoyalty(int CartridgeNumber,
                                             int RoyaltyNumber,
                                             StringBuilder RoyaltyName,
                                             int RoyaltyNameLength,
                                             ref short Result);

    /// <summary>
    /// It returns the library identificator.
    /// </summary>
    /// <param name="Version">Version number of wrapper library</param>
    /// <param name="SubVersion">Subversion number of wrapper library</param>
    /// <param name="BuildNumber">Build number of wrapper library</param>
    /// <param name="BranchBuildNumber">Branch build number of wrapper library</param>
    /// <param name="ReleaseStatus">Private/ Public wrapper library</param>
    /// <param name="ReleaseDay">Day of release of wrapper library</param>
    /// <param name="ReleaseMonth">Month of release of wrapper library</param>
    /// <param name="ReleaseYear">Year of release of wrapper library</param>
    /// <param name="Project">Project name binded with wrapper library</param>
    /// <param name="ProjectLength">Length of project string</param>
    [DllImport("NTWrapperMAX.dll", CharSet = CharSet.Unicode)]
    public static extern void NT_GetLibraryReleaseInfo(ref int Version,
                                          ref int SubVersion,
                                          ref int BuildNumber,
                                          ref int BranchBuildNumber,
                                          ref int ReleaseStatus,
                                          ref int ReleaseDay,
                                          ref int ReleaseMonth,
                                          ref int ReleaseYear,
                                          StringBuilder Project,
                                          int ProjectLength);

    /// <summary>
    /// It returns the information about the cartridge.
    /// </summary>
    /// <param name="CartridgeNo">Number of cartridge in ALL.DAT or number of chosen particular chart cartridge file (*.cdg)</param>
    /// <param name="CheckSumm">Checksum of cartridge</param>
    /// <param name="CartridgeLength">Length of cartridge file in bytes</param>
    /// <param name="CartridgeType">0 - Ufiller, 1 - GEM, 2 - ZENRITIX 3 - Rastr BMP/TIF</param>
    /// <param name="Release">Release of Showplan using by the compilator</param>
    /// <param name="ReleaseDate">Release date in DOS format</param>
    /// <param name="CartridgeName">The cartridge name</param>
    /// <param name="CartridgeNameLength">The length of the cartridge name</param>
    /// <param name="MinLatitude">Minimum latitude of cartridge data in meters </param>
    /// <param name="MinLongitude">Minimum longitude of cartridge data in meters</param>
    /// <param name="MaxLatitude">Maximum latitude of cartridge data in meters</param>
    /// <param name="MaxLongitude">Maximum longitude of cartridge data in meters</param>
    /// <param name="NumberOfLevels">Number of levesl in cartridge</param>
    /// <param name="CartridgeCode">Cartridge code string</param>
    /// <param name="CartridgeCodeLength">Cartridge code length</param>
    /// <param name="SerialNumber">Cartridge serial number</param>
    /// <param name="PLUSFormat">Equel 60 (3ch) for PC Navigator format cartridge</param>
    /// <param name="LevelMap">LevelMap</param>
    /// <param name="SpecialInfo">0 - Cartridge unsigned</param>
    /// <param name="ImprovedFormat">ImprovedFormat</param>
    /// <param name="PriceClass">PriceClass</param>
    /// <param name="TextType">TextType</param>
    /// <param name="TextTypeLength">TextType Length</param>
    [DllImport("NTWrapperMAX.dll", CharSet = CharSet.Unicode)]
    public static extern void NT_GetCdgInfo(short CartridgeNo, 
                                ref int CheckSumma,
	                            ref int CartridgeLength,
	                            ref byte CartridgeType,
	                            ref short Release,
	                            ref short ReleaseDate,
	                            StringBuilder CartidgeName,
	                            int CartidgeNameLength,
	                            ref int MinLatitude,
	                            ref int MinLongitude,
	                            ref int MaxLatitude,
	                            ref int MaxLongitude,
	                            ref byte NumberOfLevels,
	                            StringBuilder CartridgeCode,
	                            int CartridgeCodeLength,
	                            ref int SerialNumber,
	                            ref byte PLUSFormat,
	                            ref int LevelMap,
	                            ref int SpecialInfo,
	                            ref byte ImprovedFormat,
	                            ref byte PriceClass,
	                            StringBuilder TextType,
	                            int TextTypeLength);


    //--------------- Function for work with map symbols -----------------------------//

    /// <summary>
    /// This function transforms mercator coordinates to screen coordinates.
    /// </summary>
    /// <param name="Points">Input and Output array of points</param>
    /// <param name="Count">Input count of value in the Points array</param>
    [DllImport("NTWrapperMAX.dll", CharSet = CharSet.Unicode)]
    private unsafe static extern void NT_MercatorToScreen(OSWrapperNT.POINT* Points, int Count, int MapWidth, int MapHeight,int ScreenWidth,int ScreenHeight);

    /// <summary>
    /// Checks the compliance of coordinates by the algorithm of comparison of angular and a linear removal.
    /// </summary>
    /// <param name="lon">Longitude of the checked point</param>
    /// <param name="lat">Latitude of the checked point</param>
    /// <param name="referlon">Longitude of the last point entered in the common array</param>
    /// <param name="referlat">Latitude of the last point entered in the common array.</param>
    /// <param name="referbrg">Angle between direction on the checked coordinate that was considered from last</param>
    /// <param name="extrbrg1">Angle between reference direction (from the first point of the tract on the second) and first point</param>
    /// <param name="extrbrg2">Angle  between reference direction (from the first point of the tract on the second) and last point</param>
    /// <param name="distpar">The maximum removal of coordinate from the middle of tract</param>
    /// <param name="anglepar">The maximum angular difference</param>
    /// <param name="resetcheck">Initialize the common array and the reference points</param>
    /// <returns>1 -if coordinates pass the test, 0 - if not, 2 -"lost satellite"</returns> 
    [DllImport("NTWrapperMAX.dll", CharSet = CharSet.Unicode)]
    public static extern int NT_AngDistAlgoCheckCoord(int lon, int lat, int referlon, int referlat,
	                                ref double referbrg, ref double extrbrg1, ref double extrbrg2,
	                                ref double distpar, ref double anglepar, ref int resetcheck);


    //--------------- Function for work with Perspective mode -----------------------------//
    
    /// <summary>
    /// Suspend Perspective view and switch map to Overview view
    /// </summary>
    /// <param name="LeaveDirectionUp">Lock map orientation
    ///     TRUE - map won't rotate in Overview mode ( direction up )
    ///     FALSE - map won't rotate in Overview mode (North up)</param>
    /// <returns> 
    ///     TW_ERROR if Perspective mode is not enabled (check it by calling NT_IsPerspectiveEnabled)
    ///     TW_OK</returns>
    [DllImport("NTWrapperMAX.dll", CharSet = CharSet.Unicode)]
    public static extern int NT_PerspectiveModeSuspend(int LeaveDirectionUp);
    
    /// <summary>
    /// Return  from Overview mode to Perspective view
    /// </summary>
    /// <returns> 
    ///     TW_ERROR if Perspective mode is not enabled (check it by calling NT_IsPerspectiveEnabled) or last automatic switch to Overview mode wasn't performed 
    ///                              (check it by calling NT_PerspectiveModeResume)	
    ///     TW_OK</returns>
    [DllImport("NTWrapperMAX.dll", CharSet = CharSet.Unicode)]
    public static extern int NT_PerspectiveModeResume();
    
    /// <summary>
    /// Is Perspective mode is enabled
    /// </summary>
    /// <returns> 
    ///         TW_ERROR if Perspective mode is not enabled
    ///         TW_OK</returns>
    [DllImport("NTWrapperMAX.dll", CharSet = CharSet.Unicode)]
    public static extern int NT_IsPerspectiveEnabled();

    
    //--------------- Function for work with objects among current map -----------------------------//
    
    /// <summary>
    /// Looks for objects which are under the cursor and gives out their quantity.
    /// <para>NT_GetObjectCommonInfoByIndex(),NT_GetObjectShortAttributeInfoByIndex(),NT_DrawObjectIconByIndex() functions retrieve information about found objects </para>
    /// </summary>
    /// <param name="ScreenX">Screen X coordinate</param>
    /// <param name="ScreenY">Screen Y coordinate</param>
    /// <param name="NumberOfFoundObjects">The number of the objects</param>
    [DllImport("NTWrapperMAX.dll", CharSet = CharSet.Unicode)]
    public static extern void NT_FindObjectsUnderCursor(int ScreenX,int ScreenY,ref int NumberOfFoundObjects);

    /// <summary>
    /// Returns  common info about object
    /// </summary>
    /// <param name="ObjectIndex">The number of the object</param>
    /// <param name="ObjectLevel">Level of object</param>
    /// <param name="ObjectName">Object name string</param>
    /// <param name="NameLength">Length of object name string</param>
    /// <param name="ObjectType">Type of object( Port/POI etc )</param>
    [DllImport("NTWrapperMAX.dll", CharSet = CharSet.Unicode)]
    public static extern void NT_GetObjectCommonInfoByIndex(int ObjectIndex,
                                                             ref int ObjectLevel,
                                                             StringBuilder ObjectName,
	                                                         int NameLength,
                                                             ref int ObjectType);
    
    /// <summary>
    /// It returns the short attributes of the certain object.
    /// </summary>
    /// <param name="ObjectIndex">The number of the object</param>
    /// <param name="ShortAttributeInfo">Short attribute string or extended attribute string</param>
    /// <param name="ShortInfoLength">Attribute string length</param>
    /// <param name="ShortAttributeInfo1">Short attribute1 string</param>
    /// <param name="ShortInfoLength1">Attribute1 string length</param>
    /// <param name="ShortAttributeInfo2">Short attribute2 string</param>
    /// <param name="ShortInfoLength2">Attribute2 string length</param>
    /// <param name="ShortAttributeInfo3">Short attribute3 string</param>
    /// <param name="ShortInfoLength3">Attribute3 string length</param>
    [DllImport("NTWrapperMAX.dll", CharSet = CharSet.Unicode)]
    public static extern void NT_GetObjectShortAttributeInfoByIndex(int ObjectIndex,
                                                             StringBuilder ShortAttributeInfo,
	                                                         int ShortInfoLength,
                                                             StringBuilder ShortAttributeInfo1,
	                                                         int ShortInfoLength1,
                                                             StringBuilder ShortAttributeInfo2,
	                                                         int ShortInfoLength2,
                                                             StringBuilder ShortAttributeInfo3,
	                                                         int ShortInfoLength3);
    
    /// <summary>
    /// Draws icon of object on map.
    /// </summary>
    /// <param name="ObjectIndex">The number of the object</param>
    /// <param name="hTargetBitmap">Destination bitmap</param>
    /// <param name="TransparentColor">Transparent color
    /// <para>NOTE: Any color for BLACK_PALETTE_MODE and SUN_PALETTE_MODE palettes and BLACK (0x000000) for NIGHT_PALETTE_MODE palette 
    /// by default.</para></param>
    /// <param name="iIconStretchX">Integer icon horizontal stretching coefficient. Size ratio in 1/100: 100% = 100. By default 100</param>
    /// <param name="iIconStretchY">Integer icon vertical stretching coefficient. Size ratio in 1/100: 100% = 100. By default 100</param>   
    [DllImport("NTWrapperMAX.dll", CharSet = CharSet.Unicode)]
    public static extern void NT_DrawObjectIconByIndex(int ObjectIndex,IntPtr hTargetBitmap,int TransparentColor,int iIconStretchX, int iIconStretchY);

    //--------------- Function for work with attribeutes in object info BAR -----------------------------//

    /// <summary>
    /// It searches the attributes of the certain objects
    /// </summary>
    /// <param name="ObjectIndex">The number of the object</param>
    /// <param name="NumberOfFoundAttributes">Summary amount of the objects</param>
    [DllImport("NTWrapperMAX.dll", CharSet = CharSet.Unicode)]
    public static extern void NT_FindObjectAttributesByIndex(int ObjectIndex,ref int NumberOfFoundAttributes);
    

    /// <summary>
    /// It receives the certain attributes of the object.
    /// </summary>
    /// <param name="AttributeIndex">The number of the attribute</param>
    /// <param name="AttributeName">Attribute name string</param>
    /// <param name="NameLength">Length of attribute name</param>
    /// <param name="AttributeValue">Attribute value string</param>
    /// <param name="ValueLength">Length of attribute value string</param>
    [DllImport("NTWrapperMAX.dll", CharSet = CharSet.Unicode)]
    public static extern void NT_GetAttributeInfoByIndex(int AttributeIndex,StringBuilder AttributeName,int NameLength,StringBuilder AttributeValue,int ValueLength);

    /// <summary>
    /// Gets  latitude and longitude by object index
    /// </summary>
    /// <param name="ObjectIndex">The number of the object</param>
    /// <param name="Latitude">Latitude in mercator format</param>
    /// <param name="Longitude">Longitude in mercator format</param>
    [DllImport("NTWrapperMAX.dll", CharSet = CharSet.Unicode)]
    public static extern void NT_GetLatLonByIndex(int ObjectIndex,ref int Latitude, ref int Longitude);


    //--------------- Find POI and receive info about POIs -----------------------------//
    /// <summary>
    /// Find nearest POI. After NT_FindNearestPOI you should call NT_GetPOIInformationByIndex and  NT_DrawPOIIconByIndex function as 
    /// many times as FoundedNumber will be (FoundedNumber is the variable by reference). This gives you opportunity to receive
    /// information about every POI including its name, position, category information etc. Move from index 0 to FoundedNumber
    /// and you can receive relevant information about all POI that have been found.
    /// </summary>
    /// <param name="Lat">Latitude of the point</param>
    /// <param name="Lon">Longitude of the point</param>
    /// <param name="pPOICategory">Array int array which should contain information about Categories that should affect searching.
    /// There are 100 possible category types in total. If any item of this array is TRUE (not "0", it doesn't have to be "1") 
    ///  corresponding POI category will be taken in account and this type of POIs will be found (and drawn).
    /// There are 3 playing groups by default, one of them is placed over another and all of them are initially turned off
    /// First group contains such categories as ECONOMY HOTEL - LIMITED SERVICE (#113), HOTEL - EXECUTIVE (#114), 
    /// HOTEL -LUXURY (#115), SHOPPING MALL/COMPLEX (#201), DEPARTMENT STORE (#203),DISCOUNT STORE (#204), GROCERY STORE (#221).
    /// Second group: TAXI (#103), COLLEGE/UNIVERSITY (#120), FAST FOOD/QUICK SERVICE RESTAURANT (#125), RESTAURANT (#127), 
    /// BUSINESS FACILITY (#227), RESIDENTIAL AREA/BUILDING (#228);
    /// Third group: CAR RENTAL AGENCY (#104), EMERGENCY ROOM/HOSPITAL (#111), HOSPITAL (#112), HOTEL/MOTEL (#116), PARKING (#128),
    /// AIRPORT (#201), BRIDGE (#203), MONUMENT/HISTORICAL (#206), MUSEUM (#207), MOUNTAIN PEAK (#208), RUINS (#210),
    /// TUNNEL (#213), TOURIST ATTRACTION (#214), VIEWPOINT (#215), WATERFALL (#216), ATM/CASH DISPENSER (#219), BAKERY (#222),
    /// BOOK/MAGAZINE. SHOP (#223), CLOTHING STORE (#224), DEPARTAMENT STORE (#225), LIQUOR STORE (#226),
    /// BUSINESS FACILITY (#227), RESIDENTIAL AREA/BUILDING (#228), TOURIST INFORMATION AREA/BUREAU (#235), OTHER TRAVEL FACILITY (#236),
    /// If you want to turn off all these groups call this function with pPOICategory being all 0 array 
    /// 
    /// ATTENTION!!!!
    /// YOU HAVE TO CALL SET ALL POI GROUP STATUS TO SWITCH ON CHOOSE GROUPS AFTET POI MANAGER INITIALISATION 
    /// 
    /// PART of categories:
    /// 
    /// PoiCategoryStateName							102
    /// PoiCategoryImmigrationPort						104
    /// PoiCategoryCustoms							105
    /// PoiCategoryFord							106
    /// PoiCategoryFerryStation						107
    /// PoiCategoryExitOffHighway						108
    /// PoiCategoryRentalCar						111
    /// PoiCategoryRoadAssistance						112
    /// PoiCategoryLodge							117
    /// PoiCategoryCampground						118
    /// PoiCategoryRvPark							119
    /// PoiCategoryUniversity						121
    /// PoiCategoryPHARMACY						126
    /// PoiCategoryRestArea							129
    /// PoiCategoryParkingLot						130
    /// PoiCategoryGPSWaypoint						204
    /// PoiCategoryNavigationalBeacon					209
    /// PoiCategoryIsland							211
    /// PoiCategoryBuilding							212
    /// PoiCategorySummit							214
    /// PoiCategorySchool							222
    /// PoiCategoryPropaneDepot						226
    /// PoiCategoryOutdoorEquipmentStore				227
    /// PoiCategoryHunting							228
    /// PoiCategoryFishing							229
    /// PoiCategoryNauticalDistance					239
    /// 
    /// And other categories that shows in PoiInfo.dat
    /// 
    /// </param>
    ///<param name="POICategoryLen"> Length of POICategory array</param>
    /// <param name="PartialName">Part of name</param>
    /// <param name="SearchMode">Search mode (0-area,1-axis)</param>
    /// <param name="MaxAllowedNum">Maximal allowable numbers of searched POI</param>
    /// <param name="FoundedNum">Founded numbers of POI</param>
    [DllImport("NTWrapperMAX.dll", CharSet = CharSet.Unicode)]
     public static extern unsafe void NT_FindNearestPOI(int Lat, int Lon, int* pPOICategory,int POICategoryLen, string PartialName, int SearchMode,int MaxAllowedNum,ref int FoundedNum);

    /// <summary>
    /// Receive information about each POI. Call this function as many times as right after NT_FindNearestPOI function. Index (first parameter) goes from 
    /// 0 to FoundedNumber.
    /// </summary>
    /// <param name="POIIndex">Index of POI</param>
    /// <param name="Category">Category of POI</param>
    /// <param name="Latitude">Latitude of POI</param>
    /// <param name="Longitude">Longitude of POI</param>
    /// <param name="POIName">Name of POI</param>
    /// <param name="NameLength"> Length of name</param>
    /// <param name="POIInformation1">POI Information1</param>
    /// <param name="InformationLength1"> Information Length1</param>
    /// <param name="POIInformation2">POI Information2</param>
    /// <param name="InformationLength2"> Information Length2</param>
    /// <param name="POIInformation3">POI Information3</param>
    /// <param name="InformationLength3"> Information Length3</param>
    [DllImport("NTWrapperMAX.dll", CharSet = CharSet.Unicode)]
    public static extern void NT_GetPOIInformationByIndex(int POIIndex,
                                                         ref int Category,
	                                                     ref int Latitude,
                                                         ref int Longitude,
	                                                     StringBuilder POIName,
                                                         int NameLength,
	                                                     StringBuilder POIInformation1,
                                                         int InformationLength1,
	                                                     StringBuilder POIInformation2,
                                                         int InformationLength2,
	                                                     StringBuilder POIInformation3,
                                                         int InformationLength3);

    /// <summary>
    /// Draws POI icon (right after NT_FindNearestPOI and NT_GetPOIInformationByIndex functions). Index (first parameter) goes from 
    /// 0 to FoundedNumber.
    /// </summary>
    /// <param name="POIIndex">Index of POI</param>
    /// <param name="hTargetBitmap">Destination bitmap</param>
    /// <param name="TransparentColor">Transparent color
    /// <para>NOTE: Any color for BLACK_PALETTE_MODE and SUN_PALETTE_MODE palettes and BLACK (0x000000) for NIGHT_PALETTE_MODE palette 
    /// by default.</para></param>
    /// <param name="iIconStretchX">Integer icon horizontal stretching coefficient. Size ratio in 1/100: 100% = 100. By default 100</param>
    /// <param name="iIconStretchY">Integer icon vertical stretching coefficient. Size ratio in 1/100: 100% = 100. By default 100</param>   
    [DllImport("NTWrapperMAX.dll", CharSet = CharSet.Unicode)]
    public static extern void NT_DrawPOIIconByIndex(int POIIndex,IntPtr hTargetBitmap,int TransparentColor,int iIconStretchX, int iIconStretchY);

    /// <summary>
    /// Turn on (off) POI playing group. Relevant group will be displayed on the map.
    /// NT_GetPOIGroupStatus allows you to check game's status
    /// </summary>
    /// <param name="GroupID">Group number #0 - #3, #3 - custom group </param>
    /// <param name="Status">1 - On, 0 - Off</param>
    [DllImport("NTWrapperMAX.dll", CharSet = CharSet.Unicode)]
    public static extern void NT_SetPOIGroupStatus(POIGroup GroupID,int Status);

    /// <summary>
    /// Get playing group status
    /// </summary>
    /// <param name="GroupID">Group number #0 - #3, #3 - custom group </param>
    /// <returns>1 - On, 0 - Off</returns>
    [DllImport("NTWrapperMAX.dll", CharSet = CharSet.Unicode)]
    public static extern int NT_GetPOIGroupStatus(POIGroup GroupID);

    /// <summary>
    /// Reload POI icons (music) of playing groups
    /// </summary>
    [DllImport("NTWrapperMAX.dll", CharSet = CharSet.Unicode)]
    public extern static void NT_ReloadPOIGroup();


    //------------------- Function of working with dinamic POI ----------------------------//

    /// <summary>
    /// Get amount of downloaded POI files and maximum amount of playing categories (now it's always 16)
    /// NT_DPOIGetFileInfoByIndex() and NT_DPOISelectFileByIndex() functions provide cycle print and selection of downloaded files
    /// </summary>
    /// <param name="pNumOfFiles">Amount of downloaded POI files</param>
    /// <param name="pNumOfMAxSelectCategory">Maximum amount of playing categories</param>
    [DllImport("NTWrapperMAX.dll", CharSet = CharSet.Unicode)]
    public static extern void NT_DPOIGetPresentFiles(ref int pNumOfFiles,ref int pNumOfMAxSelectCategory);

    /// <summary>
    /// Get POI file info : inner ID and name
    /// </summary>
    /// <param name="ObjectIndex">Internal index received by processing NT_DPOIGetPresentFiles function</param>
    /// <param name="ObjectID">Obtained object ID</param>
    /// <param name="pName">Obtained object name</param>
    /// <param name="NameLength">Name length</param>
    [DllImport("NTWrapperMAX.dll", CharSet = CharSet.Unicode)]
    public static extern void NT_DPOIGetFileInfoByIndex(int ObjectIndex,ref int ObjectID,StringBuilder pName,int NameLength);

    
    /// <summary>
    /// Select playing category for display. NT_DPOIGetFileInfoByIndex() function provides restoration category ID (the first parameter). But it makes no sense
    /// to run NT_DPOIGetFileInfoByIndex() function if you have not selected category ID yet
    /// </summary>
    /// <param name="ObjectIndex">Index of category</param>
    /// <param name="Status">Status of object (NOT USED)</param>
    /// <param name="Result">RESULT
    /// <para>NT_RESULT_OK:switching is completed, NT_RESULT_FAIL:switching is failed</para></param>
    [DllImport("NTWrapperMAX.dll", CharSet = CharSet.Unicode)]
    public static extern void NT_DPOISelectFileByIndex(int ObjectIndex,int Status,ref int Result);

    /// <summary>
    /// Display Picofile selected for display according to their category (use NT_DPOIGetPresentFiles(),NT_DPOIGetFileInfoByIndex(),NT_DPOISelectFileByIndex() to change 
    /// displayed picofiles)
    /// </summary>
    /// <param name="ObjectIndex">Object index</param>
    /// <param name="hTargetBitmap">Destination bitmap</param>
    /// <param name="TransparentColor">Transparent color
    /// <para>NOTE: Any color for BLACK_PALETTE_MODE and SUN_PALETTE_MODE palettes and BLACK (0x000000) for NIGHT_PALETTE_MODE palette 
    /// by default.</para></param>
    /// <param name="lIconStretchX">Integer icon horizontal stretching coefficient. Size ratio in 1/100: 100% = 100. By default 100</param>
    /// <param name="lIconStretchY">Integer icon vertical stretching coefficient. Size ratio in 1/100: 100% = 100. By default 100</param>   
    [DllImport("NTWrapperMAX.dll", CharSet = CharSet.Unicode)]
    public static extern void NT_DrawDPOIIconByIndex(int ObjectIndex,IntPtr hTargetBitmap,int TransparentColor, int lIconStretchX,int lIconStretchY);

    /// <summary>
    /// Cancel alarm for PDOI.
    /// </summary>
    [DllImport("NTWrapperMAX.dll", CharSet = CharSet.Unicode)]
    public static extern void NT_DPOICancel();

    /// <summary>
    /// Pop-up window near PDOI 
    /// </summary>
    /// <returns>Status: 0 - window is unblocked; 1- window is blocked</returns>
    [DllImport("NTWrapperMAX.dll", CharSet = CharSet.Unicode)]
    public static extern int NT_IsDPOIAlarm();

    /// <summary>
    /// Get info about closest point for DPOI
    /// </summary>
    /// <param name="DPOIName">Name of DPOI</param>
    /// <param name="NameLength">Length of the name</param>
    /// <param name="pDistInKm">Distance to DPOI in kilometers</param>
    /// <param name="Type">Type of DPOI
    /// <para>DPOI_BEFORE_TURN  - before turn</para>
    /// <para>DPOI_AFTER_TURN  - after turn</para>
    /// <para>DPOI_BETWEEN_TURNS  - between turns</para></param>
    [DllImport("NTWrapperMAX.dll", CharSet = CharSet.Unicode)]
    public static extern int NT_DPOIGetInfo(StringBuilder DPOIName,int NameLength,ref double pDistInKm,ref int Type);

    /// <summary>
    /// Switch off - on different alarms
    /// </summary>
    /// <param name="lType">Type of event</param>
    /// <param name="lIsEnabled">Flag switching off-on</param>
    [DllImport("NTWrapperMAX.dll", CharSet = CharSet.Unicode)]
    public static extern void NT_SetDPOIAlarmMode(int lType,int lIsEnabled);

    /// <summary>
    /// Get status of alarm
    /// </summary>
    /// <param name="lType">Type</param>
    /// <returns>Status</returns>
    [DllImport("NTWrapperMAX.dll", CharSet = CharSet.Unicode)]
    public static extern int NT_GetDPOIAlarmMode(int lType);

    //-------------------- Routing funtions ---------------------//
    /// <summary>
    /// Fill global struct with localized text
    /// </summary>
    [DllImport("NTWrapperMAX.dll", CharSet = CharSet.Unicode)]
    public static extern void NT_AssignRoutingLocalizationTexts(string UnnamedRoadText,
                                                         string FerryText,
                                                         string MultiCarriagewayText,
                                                         string SingleCarriagewayText,
                                                         string RoundaboutText,
                                                         string ParkingAreaText,
                                                         string SlipRoadText,
                                                         string WalkwayText,
                                                         string BridgeTunnelText,
                                                         string LocalRoadText);

    /// <summary>
    /// Find nearest road to current GPS position. 
    /// </summary>
    /// <param name="SourceLatitude">Latitude of current vehicle position (mercator format)</param>
    /// <param name="SourceLongitude">Longitude of current vehicle position (mercator format)</param>
    /// <param name="Speed">Current vehicle speed</param>
    /// <param name="Course">Current vehicle course</param>
    /// <param name="MaximalDistanceInMeters">The maximal distance on witch we processing road</param>
    /// <param name="AvoidWalkways">If True, don`t search road with walk way atribute</param>
    /// <param name="ProjectingResult">Result of projection</param>
    /// <param name="Latitude">Projected  latitude of current position onto road (mercator format)</param> 
    /// <param name="Longitude">Projected longitude of current position onto road (mercator format)</param>
    /// <param name="StateName">Name of State</param>
    /// <param name="StateLength">The length of State name</param>
    /// <param name="RegionName">Name of Region</param>
    /// <param name="RegionLength">The length of Region name</param>
    /// <param name="ProvinceName">Name of Province</param>
    /// <param name="ProvinceLength">The length of Province name</param>
    /// <param name="CommonName">Name of Common area</param>
    /// <param name="CommonLength">The length of Common area name</param>
    /// <param name="StreetName">Name of street</param>
    /// <param name="StreetLength">The length of street name</param>
    /// <param name="Additional1Text">Additional text 1</param>
    /// <param name="Additional1Length">The length of additional text 1</param>
    /// <param name="Additional2Text">Additional text 1</param>
    /// <param name="Additional2Length">The length of additional text 1</param>
    /// <param name="IsWalkway">Flag witch shows if street has walk way atribute</param>
    /// <param name="BuildingNumber">This value is used for route direction</param>
    /// <param name="IsNeedProjection">If True (or any not 0 value), projection on road is needed else only simple projection</param>
    [DllImport("NTWrapperMAX.dll", CharSet = CharSet.Unicode)]
    public static extern void NT_FindNearestRoad(int SourceLatitude,
                                                 int SourceLongitude,
                                                 int Speed,
                                                 int Course,
                                                 int MaximalDistanceInMeters,
                                                 int AvoidWalkways,
                                                 ref int ProjectingResult,
                                                 ref int Latitude,
                                                 ref int Longitude,
                                                 StringBuilder StateName,
                                                 int StateLength,
                                                 StringBuilder RegionName,
                                                 int RegionLength,
                                                 StringBuilder ProvinceName,
                                                 int ProvinceLength,
                                                 StringBuilder CommonName,
                                                 int CommonLength,
                                                 StringBuilder StreetName,
                                                 int StreetLength,
                                                 StringBuilder Additional1Text,
                                                 int Additional1Length,
                                                 StringBuilder Additional2Text,
                                                 int Additional2Length,
                                                 ref int IsWalkway,
                                                 ref int BuildingNumber,
                                                 int IsNeedProjection);

    /// <summary>
    /// Find any blocked road in current position
    /// </summary>
    /// <returns>1 if blocked road were found else 0</returns>
    [DllImport("NTWrapperMAX.dll", CharSet = CharSet.Unicode)]
    public static extern int NT_IsAnyBlockedRoads();
    
    /// <summary>
    /// Add new blocked road
    /// </summary>
    /// <param name="SourceLatitude">Mercator latitude of point</param>
    /// <param name="SourceLongitude">Mercator longitude of point</param>
    /// <param name="ProjectionResult">Result of projection 
    /// Possible return values are: LATITUDE_BOUND, LONGITUDE_BOUND, TOP_LEFT_POINT, TOP_RIGTH_POINT, BOTTOM_LEFT_POINT, BOTTOM_RIGTH_POINT. Else operation was successful</param>
    /// <param name="RoadPtr">Ptr of new blocked road</param>
    [DllImport("NTWrapperMAX.dll", CharSet = CharSet.Unicode)]
    public static extern void NT_AddBlockedRoad(int SourceLatitude, 
                                                int SourceLongitude,
                                             ref int ProjectionResult,
                                             ref IntPtr RoadPtr);

    /// <summary>
    /// Delete blocked road at current position
    /// </summary>
    /// <param name="SourceLatitude">Mercator latitude of point</param>
    /// <param name="SourceLongitude">Mercator longitude of point</param>
    /// <param name="ProjectionResult">Result of projection
    /// Possible return values are: LATITUDE_BOUND, LONGITUDE_BOUND, TOP_LEFT_POINT, TOP_RIGTH_POINT, BOTTOM_LEFT_POINT, BOTTOM_RIGTH_POINT. Else operation was successful</param>
    /// <param name="RoadPtr">Ptr of road we need to delete</param>
    [DllImport("NTWrapperMAX.dll", CharSet = CharSet.Unicode)]
    public static extern void NT_DeleteBlockedRoad(int SourceLatitude,
                                                int SourceLongitude,
                                                 ref int ProjectionResult,
                                                 ref IntPtr RoadPtr);
    
    /// <summary>
    /// Removes every blocked road at once. NT_DeleteBlockedRoad removes only the one found at a
    /// given point.
    /// </summary>
    [DllImport("NTWrapperMAX.dll", CharSet = CharSet.Unicode)]
    public static extern void NT_ClearBlockedRoad();

    /// <summary>
    /// Looks up a blocked road at a Mercator point without changing anything. SearchResult and
    /// RoadPtr are outputs, like the results of the add and delete calls above.
    /// </summary>
    [DllImport("NTWrapperMAX.dll", CharSet = CharSet.Unicode)]
    public static extern void NT_SearchForBlockedRoad(int SourceLatitude, 
                                                int SourceLongitude,
                                                 ref int SearchResult,
                                                 ref IntPtr RoadPtr);

    
    //---------------------- Detour functions -----------------------//
    [DllImport("NTWrapperMAX.dll", CharSet = CharSet.Unicode)]
    public static extern int NT_PrepareRoadsForDetour();

    /// <summary>
    /// Call this only after NT_PrepareRoadsForDetour. iIndex picks one road from the list that call
    /// prepared, and iRoadNameLength is the capacity of sbRoadName, so the builder must be created
    /// with at least that capacity.
    /// </summary>
    [DllImport("NTWrapperMAX.dll", CharSet = CharSet.Unicode)]
    public static extern void NT_GetRoadForDetour(int iIndex, StringBuilder sbRoadName, int iRoadNameLength);

    /// <summary>
    /// Marks the road at iIndex in the prepared detour list as one to avoid. The indexes come from
    /// the same list as NT_GetRoadForDetour.
    /// </summary>
    [DllImport("NTWrapperMAX.dll", CharSet = CharSet.Unicode)]
    public static extern void NT_AddRoadToDetour(int iIndex);

    /// <summary>
    /// Builds the detour from the roads added so far. Call the prepare and add steps first.
    /// </summary>
    [DllImport("NTWrapperMAX.dll", CharSet = CharSet.Unicode)]
    public static extern void NT_Detour();

    /// <summary>
    /// Removes the arcs excluded by earlier detours, so routing can use those roads again.
    /// </summary>
    [DllImport("NTWrapperMAX.dll", CharSet = CharSet.Unicode)]
    public static extern void NT_RemoveDetouredArcs();
    
    
    //------------------- Function for Directions panel  ------------------------//
    [DllImport("NTWrapperMAX.dll", CharSet = CharSet.Unicode)]
    public static extern int NT_GetTurnListSize();

    /// <summary>
    /// Index runs from 0 to NT_GetTurnListSize() minus 1. Each name buffer must have at least the
    /// capacity passed in its matching length argument.
    /// </summary>
    [DllImport("NTWrapperMAX.dll", CharSet = CharSet.Unicode)]
    public static extern void NT_GetTurnListData (int Index,
                              ref int ActionSymbol,
                              ref int pActionMain,
                              ref int pActionAdd,
                              StringBuilder pRoadName1,
                              int RoadName1Lenght,
                              ref int pRoadID,
                              StringBuilder pRoadName2,
                              int RoadName2Lenght,
                              ref double Dist,
                              ref int Lat,
                              ref int Lon,
                              ref int IsActive);

    //------------------ Functions for Guiders and Speak instructions-----------------//

    [DllImport("NTWrapperMAX.dll", CharSet = CharSet.Unicode)]
    public static extern void NT_CalculateSpeakInstructions(int Speed, int Course, int FixStatus, VoiceSettingsNT VoiceMode);

    //---------------------------- Function for Simulation ---------------- ------------------------------//
    [DllImport("NTWrapperMAX.dll", CharSet = CharSet.Unicode)]
    public static extern void NT_SimulationCalculateNextPoint(int RouteSpeed,
                                                        int SlowDownOnTurn,
                                                        int PreviousLatitude,
                                                        int PreviousLongitude,
                                                        int PreviousSpeed,
                                                        int PreviousArcID,
                                                        int PreviousArcSegment,
                                                        ref int NewLatitude,
                                                        ref int NewLongitude,
                                                        ref int NewSpeed,
                                                        ref int NewCourse,
                                                        ref int NewArcID,
                                                        ref int NewArcSegment);

    //--------------------------------------- Roadmanager functions ----------------------------//

    /// <summary>
    /// Search roadmap
    /// </summary>
    [DllImport("NTWrapperMAX.dll", CharSet = CharSet.Unicode)]
    public static extern  void NT_RM_Init();

    /// <summary>
    /// Find country
    /// </summary>
    /// <param name="pSearchString">Search string</param>
    /// <param name="NumberOfCountriesObjects">Summary amount</param>
    [DllImport("NTWrapperMAX.dll", CharSet = CharSet.Unicode)]
    public static extern void NT_FindCountries(string pSearchString, 
                                                ref int NumberOfCountriesObjects);

    /// <summary>
    /// Get country name by index
    /// </summary>
    /// <param name="CountryIndex">Number of country in found collection</param>
    /// <param name="CountryName">pointer to the buffer that receives a string</param>
    /// <param name="CountryNameLength">Length of country name string</param>
    [DllImport("NTWrapperMAX.dll", CharSet = CharSet.Unicode)]
    public static extern void NT_GetCountryNameByIndex(int CountryIndex,
                                               StringBuilder CountryName,
                                               int CountryNameLength);

    /// <summary>
    /// Auto complete country
    /// </summary>
    /// <param name="pSearchString">Search string</param>
    /// <param name="pAllowedSymbols">Pointer to the buffer ,that receives the allowed symbols</param>
    /// <param name="pCountryFound">number of complited country</param>
    /// <param name="pCountryName">Buffer that receives complited city name</param>
    /// <param name="CountryLength">Length of country name string</param>
    /// <param name="pAvailableSymbols">Symbols that avaliable if you explore just one(if exist) country</param>
    /// <param name="AvailableLength">The length of country name string</param>
    [DllImport("NTWrapperMAX.dll", CharSet = CharSet.Unicode)]
    public static extern void NT_AutoCompleteCountry(string pSearchString,
                                              string pAllowedSymbols, 
                                              ref int pCountryFound, 
                                              StringBuilder pCountryName,
                                              int CountryLength, 
                                              StringBuilder pAvailableSymbols,
                                              int AvailableLength);

    /// <summary>
    /// Country Auto Complete Accept
    /// </summary>
    /// <param name="SearchString">string that you chose next in your search</param>
    /// <param name="RemainingSymbols">buffer that receives the number of searched strings</param>
    [DllImport("NTWrapperMAX.dll", CharSet = CharSet.Unicode)]
    public static extern void NT_AutoCompleteCountryAccept(string SearchString,
                                            ref int RemainingSymbols);

    /// <summary>
    /// Find center of country by name
    /// </summary>
    /// <param name="CountryName">Country name which may be obtained by autocomplete</param>
    /// <param name="CenterLatitude">Latitude of country</param>
    /// <param name="CenterLongitude">Longitude of country</param>
    [DllImport("NTWrapperMAX.dll", CharSet = CharSet.Unicode)]
    public static extern void NT_GetCountryCenterByName(string CountryName,
                                         ref int CenterLatitude,
                                         ref int CenterLongitude);

    /// <summary>
    /// Find city
    /// </summary>
    /// <param name="CountryName">CountryName (obtained by NT_AutoCompleteCountry())</param>
    /// <param name="SearchString">Search String</param>
    /// <param name="MaximalNumberOfCities">Maximal Number of Cities</param>
    /// <param name="NumberOfFoundCities">Number of Found cities</param>
    [DllImport("NTWrapperMAX.dll", CharSet = CharSet.Unicode)]
    public static extern void NT_FindCities(string CountryName, 
                                  string SearchString, 
                                  int MaximalNumberOfCities, 
                                  ref int NumberOfFoundCities);

    /// <summary>
    /// Use this function after function NT_FindCities()
    /// Get info about city by index
    /// </summary>
    /// <param name="CityIndex">City index in collection (received by NT_FindCities())</param>
    /// <param name="Latitude">Latitude of City</param>
    /// <param name="Longitude">longitude of city</param>
    /// <param name="StateName">State name</param>
    /// <param name="StateLength">Length of state name</param>
    /// <param name="RegionName">Region Name</param>
    /// <param name="RegionLength">Length of region name</param>
    /// <param name="ProvinceName">Province name</param>
    /// <param name="ProvinceLength">Length of province name</param>
    /// <param name="CommonName">Common name</param>
    /// <param name="CommonLength">Length of common name</param>
    /// <param name="CityName">City name</param>
    /// <param name="CityLength">length of city name</param>
    /// <param name="CitySize">Size of city( 1 - Big, 0 - Small)</param>
    [DllImport("NTWrapperMAX.dll", CharSet = CharSet.Unicode)]
    public static extern void NT_GetCityInformationByIndex(int CityIndex, 
                                               ref int Latitude, 
                                               ref int Longitude,
                                               StringBuilder StateName,
                                               int StateLength,
                                               StringBuilder RegionName,
                                               int RegionLength,
                                               StringBuilder ProvinceName,
                                               int ProvinceLength,
                                               StringBuilder CommonName,
                                               int CommonLength,
                                               StringBuilder CityName,
                                               int CityLength, 
                                               ref int CitySize);

    /// <summary>
    /// Auto Complete city
    /// </summary>
    /// <param name="CountryName">Country Name  (obtained by NT_AutoCompleteCountry())</param>
    /// <param name="SearchString">Search string</param>
    /// <param name="AllowedSymbols">Allowed symbols for following tries in current autocompletion session</param>
    /// <param name="CityFound">City found or not</param>
    /// <param name="CityName">Completed City name</param>
    /// <param name="CityLength">The length of city name string</param>
    /// <param name="AvailableSymbols">All available symbols for following tries in current autocompletion session</param>
    /// <param name="AvailableLength">Length of available symbols buffer</param>
    [DllImport("NTWrapperMAX.dll", CharSet = CharSet.Unicode)]
    public static extern void NT_AutoCompleteCity(string CountryName, 
                                    string SearchString,
                                    string AllowedSymbols, 
                                    ref int CityFound, 
                                    StringBuilder CityName,
                                    int CityLength,
                                    StringBuilder AvailableSymbols, 
                                    int AvailableLength);
    
    /// <summary>
    /// Auto Complete City Accept
    /// </summary>
    /// <param name="SearchString">Parameter indirectly defines length of symbols to be accepted</param>
    /// <param name="RemainingSymbols">Remaining symbols to complete for after current accept</param>
    [DllImport("NTWrapperMAX.dll", CharSet = CharSet.Unicode)]
    public static extern void NT_AutoCompleteCityAccept(string SearchString, 
                                          ref int RemainingSymbols);
    
    /// <summary>
    /// Advanced Search City
    /// </summary>
    /// <param name="SearchString">Search string</param>
    /// <param name="MaximalNumberOfCities">Maximal Number of Cities</param>
    /// <param name="NumberOfFoundCities">Number of Found Cities</param>
    [DllImport("NTWrapperMAX.dll", CharSet = CharSet.Unicode)]
    public static extern void NT_AdvancedSearchCity(string SearchString,
                                        int MaximalNumberOfCities,
                                        ref int NumberOfFoundCities);

    /// <summary>
    /// Terminate Advanced Search City
    /// </summary>
    [DllImport("NTWrapperMAX.dll", CharSet = CharSet.Unicode)]
    public static extern void NT_TerminateAdvancedSearchCity();
    
    /// <summary>
    /// Get Advanced Search City Progress
    /// </summary>
    /// <param name="Progress">Advanced city search progress</param>
    [DllImport("NTWrapperMAX.dll", CharSet = CharSet.Unicode)]
    public static extern void NT_GetAdvancedSearchCityProgress(ref int Progress);

    //------------ Find Zip -------------------------------------------------------//
    /// <summary>
    /// Fins zip 
    /// </summary>
    /// <param name="pCountryName">country name</param>
    /// <param name="pSearchString">Search string</param>
    /// <param name="MaximalNumberOfZip">Maximal number of zip</param>
    /// <param name="pNumberOfFoundZip">number of found zip</param>
    [DllImport("NTWrapperMAX.dll", CharSet = CharSet.Unicode)]
    public static extern void NT_FindZip(string pCountryName,
                               string pSearchString,
                               int MaximalNumberOfZip,
                               ref int pNumberOfFoundZip);

    /// <summary>
    /// Get zip information by index
    /// </summary>
    /// <param name="ZipIndex">Index of zip</param>
    /// <param name="pZipName">Zip string</param>
    /// <param name="ZipLength">Length of zip name string</param>
    [DllImport("NTWrapperMAX.dll", CharSet = CharSet.Unicode)]
    public static extern void NT_GetZipInformationByIndex(int ZipIndex,
                                                StringBuilder pZipName,
                                                int ZipLength);

    /// <summary>
    /// Auto Complete zip code
    /// </summary>   
    /// <param name="pCountryName">Country name  (obtained by NT_AutoCompleteCountry())</param>
    /// <param name="pSearchString">Search string (empty at the first step)</param>    
    /// <param name="pAllowedSymbols">Allowed symbols for following tries in current autocompletion session. 
    /// For first step - all symbols from a to z</param>    
    /// <param name="pZipCodeFound">Zip code found or not</param>    
    /// <param name="pZipCode">Completed zip code</param>    
    /// <param name="ZipCodeLength">Lenght of ZipCode</param>   
    /// <param name="pAvailableSymbols">All available symbols for following tries in current autocompletion session</param>   
    /// <param name="AvailableLength">Length of pAvailableSymbols buffer</param>   
    [DllImport("NTWrapperMAX.dll", CharSet = CharSet.Unicode)]
    public static extern void NT_AutoCompleteZipCode( string pCountryName,
						              string pSearchString,
						              string pAllowedSymbols,
						              ref int pZipCodeFound,
						              StringBuilder pZipCode,
						              int ZipCodeLength,
						              StringBuilder pAvailableSymbols,
                                      int AvailableLength);

    
    //------------------ Address search -------------------------------//
    /// <summary>
    /// Find Address By City function.
    /// This function must be called once before cycle using NT_FindNearestPOI and NT_GetAddressInformationByIndex.
    /// </summary>
    /// <param name="CountryName">Country Name  (obtained by NT_AutoCompleteCountry())</param>
    /// <param name="RegionName">Region Name  (obtained by NT_AutoCompleteCity())</param>
    /// <param name="ProvinceName">Province Name  (obtained by NT_AutoCompleteCity())</param>
    /// <param name="CommonName">Common Name  (obtained by NT_AutoCompleteCity())</param>
    /// <param name="CityName">City Name   (obtained by NT_AutoCompleteCity())</param>
    /// <param name="StreetSearchString">Search street Name</param>
    /// <param name="StreetPrefix">Street Prefix(empty if no preffix)</param>
    /// <param name="StreetSuffix">Street Suffix (empty if no suffix)</param>
    /// <param name="ZipCode">Zip code (empty is no code)</param>
    /// <param name="HouseNumber">House number (0 if no number)</param>
    /// <param name="MaximalNumberOfStreet">Maximal number of Street</param>
    /// <param name="NumberOfFoundAddresses">Number or Founded Addresses</param>
    /// <param name="pSearchBuildingStatus"> 0 - No  Building search, 1 - Exact Building search, 2 - Closest Building search, 3 - All Building search
    /// 
    /// ATTENTION !!!!! 
    /// 
    /// When you call NT_FindAddressByCity() function , street name should be accurate and has no wrong symbols.
    /// Otherwise NumberOfFoundAddresses will always be 0.
    /// Be careful ! Some functions cant work without calling of NT_FindAddressByCity() function.
    /// For example,if you use City search method, you have to call NT_FindAddressByCity() once firstly.
    /// Afterwards use cycle with NT_FindNearestPOI() and NT_GetAddressInformationByIndex() functions.
    /// </param>
    [DllImport("NTWrapperMAX.dll", CharSet = CharSet.Unicode)]
    public static extern void NT_FindAddressByCity(string CountryName,
                                       string RegionName,
                                       string ProvinceName,
                                       string CommonName,
                                       string CityName,
                                       string StreetSearchString,
                                       string StreetPrefix,
                                       string StreetSuffix,
                                       string ZipCode,
                                       int HouseNumber,
                                       int MaximalNumberOfStreet,
                                       ref int NumberOfFoundAddresses,
                                       ref int pSearchBuildingStatus);

    /// <summary>
    /// Find address by zip
    /// </summary>
    /// <param name="CountryName">Country Name  (obtained by NT_AutoCompleteCountry())</param>
    /// <param name="RegionName">Region Name  (obtained by NT_AutoCompleteCity())</param>
    /// <param name="ProvinceName">Province Name  (obtained by NT_AutoCompleteCity())</param>
    /// <param name="CommonName">Common Name  (obtained by NT_AutoCompleteCity())</param>
    /// <param name="CityName">City Name   (obtained by NT_AutoCompleteCity())</param>
    /// <param name="StreetSearchString">Search street Name</param>
    /// <param name="StreetPrefix">Street Prefix(empty if no preffix)</param>
    /// <param name="StreetSuffix">Street Suffix (empty if no suffix)</param>
    /// <param name="ZipCode">Zip code (empty is no code)</param>
    /// <param name="HouseNumber">House number (0 if no number)</param>
    /// <param name="MaximalNumberOfStreet">Maximal number of Street</param>
    /// <param name="NumberOfFoundAddresses">Number or Founded Addresses</param>
    /// <param name="pSearchBuildingStatus"> 0 - No  Building search, 1 - Exact Building search, 2 - Closest Building search, 3 - All Building search
    /// 
    /// ATTENTION !!!!! 
    /// 
    /// When you call NT_FindAddressByCity() function , street name should be accurate and has no wrong symbols.
    /// Otherwise NumberOfFoundAddresses will always be 0.
    /// Be careful ! Some functions cant work without calling of NT_FindAddressByCity() function.
    /// For example,if you use City search method, you have to call NT_FindAddressByCity() once firstly.
    /// Afterwards use cycle with NT_FindNearestPOI() and NT_GetAddressInformationByIndex() functions.
    /// </param>
    [DllImport("NTWrapperMAX.dll", CharSet = CharSet.Unicode)]
    public static extern void NT_FindAddressByZip(string CountryName,
                                         string RegionName,
                                         string ProvinceName,
                                         string CommonName,
                                         string CityName,
                                         string StreetSearchString,
                                         string StreetPrefix,
                                         string StreetSuffix,
                                         string ZipCode,
                                         int HouseNumber,
                                         int MaximalNumberOfStreet,
                                         ref int NumberOfFoundAddresses,
                                         ref int pSearchBuildingStatus);

    /// <summary>
    /// Get address info by index
    /// </summary>
    /// <param name="i">Index of city(obtained by NT_FindNearestPOI())</param>
    /// <param name="Latitude">Latitude of city</param>
    /// <param name="Longitude">Longitude of city</param>
    /// <param name="CountryName">Country name</param>
    /// <param name="CountryNameLength">Country name string length</param>
    /// <param name="RegionName">Region name</param>
    /// <param name="RegionNameLength">Region name string length</param>
    /// <param name="ProvinceName">Province name</param>
    /// <param name="ProvinceNameLength">Province name string length</param>
    /// <param name="CommonName">Common name</param>
    /// <param name="CommonNameLength">Common name string length</param>
    /// <param name="CityName">City name</param>
    /// <param name="CityNameLength">City name string length</param>
    /// <param name="StreetName">Street name</param>
    /// <param name="StreetNameLength">Street name string length</param>
    /// <param name="StreetPrefix">Street prefix</param>
    /// <param name="StreetPrefixLength">Street prefix string length</param>
    /// <param name="StreetSuffix">Street suffix </param>
    /// <param name="StreetSuffixLength">Street suffix string length</param>
    /// <param name="StreetSide">Street side</param>
    /// <param name="StreetSideLength">Street side string length</param>
    /// <param name="ZipCode">Zip code</param>
    /// <param name="ZipCodeLength">Zip code string length</param>
    /// <param name="BuildNumber">Number of building located at current address</param>
    [DllImport("NTWrapperMAX.dll", CharSet = CharSet.Unicode)]
    public static extern void NT_GetAddressInformationByIndex(int i,
                                               ref int Latitude,
                                               ref int Longitude,
                                               StringBuilder CountryName,
                                               int CountryNameLength,
                                               StringBuilder RegionName,
                                               int RegionNameLength,
                                               StringBuilder ProvinceName,
                                               int ProvinceNameLength,
                                               StringBuilder CommonName,
                                               int CommonNameLength,
                                               StringBuilder CityName,
                                               int CityNameLength,
                                               StringBuilder StreetName,
                                               int StreetNameLength,
                                               StringBuilder StreetPrefix,
                                               int StreetPrefixLength,
                                               StringBuilder StreetSuffix,
                                               int StreetSuffixLength,
                                               StringBuilder StreetSide,
                                               int StreetSideLength,
                                               StringBuilder ZipCode,
                                               int ZipCodeLength,
                                               ref int BuildNumber); 

    /// <summary>
    /// Stop search by calling this function during the address search cycle using NT_FindNearestPOI(), NT_GetAddressInformationByIndex()
    /// </summary>
    [DllImport("NTWrapperMAX.dll", CharSet = CharSet.Unicode)]
    public static extern void NT_StopSearch();

    /// <summary>
    /// Accept street information every time after activating destination enter window. Function checks information (full state) and defines appropriate model points
    /// </summary>
    /// <param name="StateName">State name (empty if no state)</param>
    /// <param name="RegionName">Region name (empty if no region)</param>
    /// <param name="ProvinceName">Province name (empty if no province)</param>
    /// <param name="CommonName">Common name (empty if no common name)</param>
    /// <param name="CityName">City name (comes from AutoCompleteCity)</param>
    /// <param name="StreetName">Name of street (comes from autocomplete street)</param>
    /// <param name="Additional1Text">Additional text 1 (comes from autocomplete street)</param>
    /// <param name="Additional2Text">Additional text 2 (comes from autocomplete street)</param>
    /// <param name="IsAccepted">Exact street is accepted</param>
    /// <param name="Latitude">Longitude of the street</param>
    /// <param name="Longitude">Latitude of the street</param>
    /// <param name="IsWalkway">Whether the street has  walkway atribute</param>
    [DllImport("NTWrapperMAX.dll", CharSet = CharSet.Unicode)]
    public static extern void NT_AcceptStreetInformation(string StateName,
                                      string RegionName,
                                      string ProvinceName,
                                      string CommonName,
                                      string CityName,
                                      string StreetName,
                                      string Additional1Text,
                                      string Additional2Text,
                                      ref int IsAccepted,
                                      ref int Latitude,
                                      ref int Longitude,
                                      ref int IsWalkway);


    /// <summary>
    /// Autocomplete street name by current city.
    /// </summary>
    /// <param name="StateName">State name (empty if no state)</param>
    /// <param name="RegionName">Region name (empty if no region)</param>
    /// <param name="ProvinceName">Province name (empty if no province)</param>
    /// <param name="CommonName">Common name (empty if no common name)</param>
    /// <param name="SearchString">Search String</param>
    /// <param name="FindAvailableSymbols">0 - don't find available symbols, not 0 - find available symbols</param>
    /// <param name="AllowedSymbols">Allowed symbols (a..z)</param>
    /// <param name="StreetFound">0 - didn't find any street, 1 - founded exactly one street, 2 - many streets founded</param>
    /// <param name="StreetName">Founded name(if street was found)</param>
    /// <param name="StreetLength">Street name string length</param>
    /// <param name="AvailableSymbols">Found available symbols</param>
    /// <param name="AvailableLength">Size of available symbols buffer</param>
    [DllImport("NTWrapperMAX.dll", CharSet = CharSet.Unicode)]
    public static extern void NT_AutoCompleteStreetByCity(string StateName, 
                                            string RegionName,
                                            string ProvinceName,
                                            string CommonName,
                                            string SearchString,
                                            int FindAvailableSymbols,
                                            string AllowedSymbols,
                                            ref int StreetFound,
                                            StringBuilder StreetName, 
                                            int StreetLength,
                                            StringBuilder AvailableSymbols,
                                            int AvailableLength);
    
    /// <summary>
    /// Autocomplete street name by current zip code 
    /// </summary>
    /// <param name="StateName">State name (empty if no state)</param>
    /// <param name="RegionName">Region name (empty if no region)</param>
    /// <param name="ProvinceName">Province name (empty if no province)</param>
    /// <param name="ZipCode">Zip code</param>
    /// <param name="SearchString">Search String</param>
    /// <param name="FindAvailableSymbols">0 - don't find available symbols, not 0 - find available symbols</param>
    /// <param name="AllowedSymbols">Allowed symbols (a..z)</param>
    /// <param name="StreetFound">0 - didn't find any street, 1 - founded exactly one street, 2 - many streets founded</param>
    /// <param name="StreetName">Founded name(if street was found)</param>
    /// <param name="StreetLength">Street name string length</param>
    /// <param name="AvailableSymbols">Found available symbols</param>
    /// <param name="AvailableLength">Size of available symbols buffer</param>
    [DllImport("NTWrapperMAX.dll", CharSet = CharSet.Unicode)]
    public static extern void NT_AutoCompleteStreetByZip( string StateName,
                                            string RegionName,
                                            string ProvinceName,
                                            string ZipCode,
                                            string SearchString,
                                            int FindAvailableSymbols,
                                            string AllowedSymbols,
                                            ref int StreetFound,
                                            StringBuilder StreetName, 
                                            int StreetLength,
                                            StringBuilder AvailableSymbols,
                                            int AvailableLength);

    /// <summary>
    /// Autocomplete street accept
    /// </summary>
    /// <param name="StateName">State name (empty if no state)</param>
    /// <param name="RegionName">Region name (empty if no region)</param>
    /// <param name="ProvinceName">Province name (empty if no province)</param>
    /// <param name="CommonName">Common name (empty if no common name)</param>
    /// <param name="SearchString">Search String</param>
    /// <param name="RemainingSymbols">Remaining symbols</param>
    [DllImport("NTWrapperMAX.dll", CharSet = CharSet.Unicode)]
    public static extern void NT_AutoCompleteStreetAccept(string StateName, 
                                            string RegionName,
                                            string ProvinceName,
                                            string CommonName,
                                            string SearchString,
                                            ref int RemainingSymbols); 

    /// <summary>
    /// Advanced search street
    /// </summary>
    /// <param name="StateName">State name obtained by NT_AutoCompleteCity()</param>
    /// <param name="RegionName">Region name obtained by NT_AutoCompleteCity()</param>
    /// <param name="ProvinceName">Province name obtained by NT_AutoCompleteCity()</param>
    /// <param name="CommonName">Common Name obtained by NT_AutoCompleteCity()</param>
    /// <param name="SearchString">Search String</param>
    /// <param name="MaximalNumberOfStreets">Maximal number of streets in the city</param>
    /// <param name="NumberOfFoundStreets">Number of the found streets in the city</param>
    [DllImport("NTWrapperMAX.dll", CharSet = CharSet.Unicode)]
    public static extern void NT_AdvancedSearchStreet( string StateName,
                                         string RegionName,
                                         string ProvinceName,
                                         string CommonName,
                                         string SearchString,
                                         int MaximalNumberOfStreets,
                                         ref int NumberOfFoundStreets);

    /// <summary>
    /// Terminate advanced search street
    /// </summary>
    [DllImport("NTWrapperMAX.dll", CharSet = CharSet.Unicode)]   
    public static extern void NT_TerminateAdvancedSearchStreet();

    /// <summary>
    /// Get advanced street search progress
    /// </summary>
    /// <param name="Progress">advanced city search progress</param>
    [DllImport("NTWrapperMAX.dll", CharSet = CharSet.Unicode)]
    public static extern void NT_GetAdvancedSearchStreetProgress(ref int Progress);

    /// <summary>
    /// Highlight the street on Map 
    /// </summary>
    /// <param name="StateName">State name </param>
    /// <param name="RegionName">Region name </param>
    /// <param name="ProvinceName">Province name </param>
    /// <param name="CommonName">Common Name</param>
    /// <param name="StreetName">Search String</param>
    /// <param name="Additional1Text">Additional 1 text</param> 
    /// <param name="Additional2Text">Additional 2 text</param>
    /// <param name="Result">The result of operation ( 1-OK, othen-Fail)</param>
    [DllImport("NTWrapperMAX.dll", CharSet = CharSet.Unicode)]
    public static extern void NT_HighlightStreetOnMap(string StateName, 
                                        string RegionName,
                                        string ProvinceName,
                                        string CommonName,
                                        string StreetName,
                                        string Additional1Text,
                                        string Additional2Text,
                                        ref int Result);

    /// <summary>
    /// Receive building number
    /// </summary>
    /// <param name="StateName">State name </param>
    /// <param name="RegionName">Region name </param>
    /// <param name="ProvinceName">Province name </param>
    /// <param name="CommonName">Common Name</param>
    /// <param name="CityName">City name</param>
    /// <param name="StreetName">Search String</param>
    /// <param name="StreetPrefix">Street prefix</param> 
    /// <param name="StreetSuffix">Street suffix</param>
    /// <param name="ZipCode">The Zip code</param>
    /// <param name="BuildingNumber">output building number</param>
    /// <param name="Result">Result</param>
    /// <param name="Latitude">The Latitude of calculated point</param>
    /// <param name="Longitude">The Longitude of calculated point</param>
    [DllImport("NTWrapperMAX.dll", CharSet = CharSet.Unicode)]
    public static extern void NT_CalculateBuildingNumberByCity(string StateName, 
                                        string RegionName,
                                        string ProvinceName,
                                        string CommonName,
                                        string CityName,
                                        string StreetName,
                                        string StreetPrefix,
                                        string StreetSuffix,
                                        string ZipCode,
                                        ref int BuildingNumber,
                                        ref BuildingSearchResultNT Result,
                                        ref int Latitude,
                                        ref int Longitude);

    /// <summary>
    /// Calculate building number using zip
    /// </summary>
    /// <param name="StateName">State name </param>
    /// <param name="RegionName">Region name </param>
    /// <param name="ProvinceName">Province name </param>
    /// <param name="CommonName">Common Name</param>
    /// <param name="CityName">City name</param>
    /// <param name="StreetName">Search String</param>
    /// <param name="StreetPrefix">Street prefix</param> 
    /// <param name="StreetSuffix">Street suffix</param>
    /// <param name="ZipCode">The Zip code</param>
    /// <param name="BuildingNumber">output building number</param>
    /// <param name="Result">Result</param>
    /// <param name="Latitude">The Latitude of calculated point</param>
    /// <param name="Longitude">The Longitude of calculated point</param>
    [DllImport("NTWrapperMAX.dll", CharSet = CharSet.Unicode)]
    public static extern void NT_CalculateBuildingNumberByZip(string StateName,
                                        string RegionName,
                                        string ProvinceName,
                                        string CommonName,
                                        string CityName,
                                        string StreetName,
                                        string StreetPrefix,
                                        string StreetSuffix,
                                        string ZipCode,
                                        ref int BuildingNumber,
                                        ref BuildingSearchResultNT Result,
                                        ref int Latitude,
                                        ref int Longitude);

    

    //------------------ Functions for work with GPS service --------------------------------//
    
    /// <summary>
    /// Load GPS settings
    /// </summary>
    [DllImport("NTWrapperMAX.dll", CharSet = CharSet.Unicode)]
    public static extern void GPS_Initialise();

    /// <summary>
    /// Unload GPS settings
    /// </summary>
    [DllImport("NTWrapperMAX.dll", CharSet = CharSet.Unicode)]
    public static extern void GPS_UnInitialise();

    /// <summary>
    /// Start GPS service
    /// </summary>
    /// <param name="PortNum">Port number</param>
    /// <param name="Speed">Speed</param>
    /// <param name="Autodetect">0 - Autodetect disable, 1 - Autodetect enable</param>
    [DllImport("NTWrapperMAX.dll", CharSet = CharSet.Unicode)]
    public static extern void GPSStart(int PortNum, int Speed, int Autodetect);

    /// <summary>
    /// Stop GPS service
    /// </summary>
    [DllImport("NTWrapperMAX.dll", CharSet = CharSet.Unicode)]
    public static extern void GPSStop();

    /// <summary>
    /// Get GPF settings
    /// </summary>
    [DllImport("NTWrapperMAX.dll", CharSet = CharSet.Unicode)]
    public static extern void GPSGetSettings(ref int iGPSPortNumber, ref int iGPSBaudRate, ref int iGPSAutodetect);

    /// <summary>
    /// Get current GPS information  from driver
    /// </summary>
    [DllImport("NTWrapperMAX.dll")]
    public static unsafe extern void GetCurrentGPSInfo(void* pGPSStruct);
    
    /// <summary>
    /// Fills the structure at pGPSStruct with data for the satellite selected by Index. The caller
    /// owns the memory and must keep it fixed for the duration of the call.
    /// </summary>
    [DllImport("NTWrapperMAX.dll")]
    public static unsafe extern void GetCurrentSatInfo(void* pGPSStruct, int Index);

    /// <summary>
    /// Get available serial ports (number of port and name used in Window Mobile) of the system and bind it to the pointer
    /// </summary>
    [DllImport("NTWrapperMAX.dll", CharSet = CharSet.Unicode)]
    public static extern int GPS_GetAvailableCOMPorts(int Index, ref int PortNum, StringBuilder pPortName, int PortName);
    
    /// <summary>
    /// Returns the port number and baud rate of the port that is currently open. These may differ
    /// from the stored settings when autodetect picked the port.
    /// </summary>
    [DllImport("NTWrapperMAX.dll", CharSet = CharSet.Unicode)]
    public static extern void GPS_GetOpenedPortNumberBaudRate(out int PortNum, out int Speed);

    /// <summary>
    /// pSerialPortsArray points to SerialPortsArrayLength entries in unmanaged memory or pinned
    /// memory. The native side reads it during the call.
    /// </summary>
    [DllImport("NTWrapperMAX.dll", CharSet = CharSet.Unicode)]
    public static extern void GPS_SetExcludedComPorts(IntPtr pSerialPortsArray, int SerialPortsArrayLength);

    //--------------- Other functions ------------------------//
    /// <summary>
    /// Convert pAlpha value to the DIB images. rep movsd and rep stosd are the most fast commands.
    /// </summary>
    /// <param name="Dst">Destination bitmap</param>
    /// <param name="Src">Source bitmap</param>
    /// <param name="Alpha">Transparent bitmap</param>
    /// <param name="Width">Width of the image</param>
    /// <param name="Height">Height of the image</param>
    /// <param name="Stride">Stride of the image (bytes per line)</param>
    [DllImport("NTWrapperMAX.dll", CharSet = CharSet.Unicode)]
    public static extern unsafe int Images_CopyData(byte *Dst, byte *Src, byte *Alpha, int Width, int Height, int Stride);

    /// <summary>
    /// Work with destination bitmap pixels values
    /// </summary>
    /// <param name="ulSrcBitmap">Source bitmap</param>
    /// <param name="ulDstBitmap">Destination bitmap</param>
    /// <param name="pAlpha">Transparent values</param>
    /// <param name="lWidth">Width of the image</param>
    /// <param name="lHeight">Height of the image</param>
    [DllImport("NTWrapperMAX.dll", CharSet = CharSet.Unicode)]
    public static extern unsafe void Images_CopyBitmapData(IntPtr ulSrcBitmap,
                                         IntPtr ulDstBitmap, 
                                         byte* pAlpha, 
                                         int lWidth, 
                                         int lHeight);

    /// <summary>
    /// Get firmware string of Time
    /// </summary>
    /// <param name="Index">Si of string</param>
    /// <param name="pString">String itself</param>
    /// <param name="StringLen">Length of string</param>
    [DllImport("NTWrapperMAX.dll", CharSet = CharSet.Unicode)]
    public static extern void NT_GetDebugString(int Index, StringBuilder pString, int StringLen);

    /// <summary>
    /// Set debug level
    /// </summary>
    /// <param name="Level">Level</param>
    /// <param name="Value">Value</param>
    [DllImport("NTWrapperMAX.dll", CharSet = CharSet.Unicode)]
    public static extern void NT_SetDebugLevel(DEBUG_LEVEL Level, int Value);

    /// <summary>
    /// Get debug level
    /// </summary>
    /// <param name="Level">Level</param>
    [DllImport("NTWrapperMAX.dll", CharSet = CharSet.Unicode)]
    public static extern int NT_GetDebugLevel(DEBUG_LEVEL Level);

    /// <summary>
    /// Write to debug string
    /// </summary>
    /// <param name="pString">string</param>
    [DllImport("NTWrapperMAX.dll", CharSet = CharSet.Unicode)]
    public static extern void NT_WrireDebugString(string pString);
    
    /// <summary>
    /// Sets one level for every debug channel at once. NT_SetDebugLevel sets a single DEBUG_LEVEL.
    /// </summary>
    [DllImport("NTWrapperMAX.dll", CharSet = CharSet.Unicode)]
    public static extern void NT_SetAllDebugLevels(Int32 Level);

    /// <summary>
    /// Is it time to synchronize?
    /// </summary>
    /// <param name="pBACKUP_ARRAY">Pointer of array that should contain information about spline "time - location" for Time engine</param>
    /// <param name="RealStructLength">The length of nessesary array of structures</param> 
    /// <returns>Number of 0-centiseconds. Returns -1 if the time of location is expired.</returns>
    [DllImport("NTWrapperMAX.dll", CharSet = CharSet.Unicode)]
    public static extern int NT_BackUpSynchronize(IntPtr pBACKUP_ARRAY, ref int RealStructLength);

    #region Functions from cmWinCE.dll library                     
		
	/// <summary>
	/// Convert screen coordinates to merc-coordinates
	/// </summary>
	/// <param name="ScreenX">Screen X coordinate</param>
	/// <param name="ScreenY">Screen Y coordinate</param>
	/// <param name="MercatorX">Input value of x_mercator coordinate</param>
	/// <param name="MercatorY">Input value of y_mercator coordinate</param>
    /// <returns>cm_BAD_OBJECT_ATTRIBUTES, cm_GENERAL_GRAPHIC_ERROR, NO ERROR</returns>
	[DllImport("cmWinCE.dll")]
	public static extern cmErr cmScreen2Merc(short ScreenX,short ScreenY,ref int MercatorX,ref int MercatorY);	

	/// <summary>
	/// Convert merc-coordinates to screen coordinates
	/// </summary>
	/// <param name="MercatorX">Input value of ucMercX coordinate</param>
	/// <param name="MercatorY">Input value of ucMercY coordinate</param>
	/// <param name="ScreenX">Input value of Screen X coordinate</param>
	/// <param name="ScreenY">Input value of Screen Y coordinate</param>
    /// <returns>cm_BAD_OBJECT_ATTRIBUTES, cm_GENERAL_GRAPHIC_ERROR, NO ERROR</returns> 
	[DllImport("cmWinCE.dll")]
	public static extern cmErr cmMerc2Screen(int MercatorX,int MercatorY,ref int ScreenX,ref int ScreenY);

	/// <summary>
	/// Convert mercator coordinates to geographic coordinates
	/// </summary>
	/// <param name="MercatorY">Input value of latitude</param>
	/// <param name="MercatorX">Input value of longitude</param>
	/// <param name="LatitudeDegree">Output value of latitude (in degrees)</param>
	/// <param name="LongitudeDegree">Output value of longitude (in degrees)</param>
	[DllImport("cmWinCE.dll")]
	public static extern void cmMerc2Degree(int MercatorY,int MercatorX, ref double LatitudeDegree, ref double LongitudeDegree);
	
	/// <summary>
	/// Get initial position in mercator coordinates
	/// </summary>
	/// <param name="MapLatitude">The latitude of home in mercator units</param>
	/// <param name="MapLongitude">The longitude of home in mercator units</param>
    /// <returns>cm_LEVEL_ERROR, cm_NO_CARTRIDGES, cm_BAD_CARTRIDGES, cm_BAD_HOME_POSIOTION, NO ERROR</returns> 
	[DllImport("cmWinCE.dll")]
	public static extern cmErr cmGetHome(ref int MapLatitude,ref int MapLongitude);

	/// <summary>
	/// cmSetSoundgDepthUnit - set a unit of measurement for depth reporting.
	/// </summary>
	/// <param name="Unit">Unit Type
	/// <para>cm_Units_CM_FT: centimeters and feet</para>
	/// <para>cm_Units_CM_FM: centimeters and fathoms</para>
	/// <para>cm_Units_CM_MT: centimeters and meters</para>
	/// <para>cm_Units_CM_DFM: centimeters, decimeters and fathoms</para></param>
	/// <param name="Mode">Measurement mode
	/// <para>CONSERV_MODE - Charting mode</para>
	/// <para>ANGLOSAXON_MODE - Anglosaxon mode</para>
	/// <para>SI_MODE - SI mode</para></param>
	[DllImport("cmWinCE.dll")]
	public static extern void cmSetSoundgDepthUnit(DepthUnit Unit, byte Mode);

	/// <summary>
	/// cmSetSoundgDecimalMode - set the mode of using decimal fractions for depth reporting
	/// </summary>
	/// <param name="Mode">false (0) - Don't use decimal fractions
	/// <para>true (not 0) - Use decimal fractions.</para></param>
	[DllImport("cmWinCE.dll")]
	public static extern void cmSetSoundgDecimalMode(bool Mode);

    /// <summary>
    /// Converting a value of initial measure unit in fundamental measuring units at the certain size.
    /// </summary>
    /// <param name="GreatCode">Code of variable value</param>
    /// <param name="MeasCode">Code of initial measurement unit</param>
    /// <returns>coefficient, 1 by default</returns>
	[DllImport("cmWinCE.dll")]
	public static extern byte cmSetMeasuringUnitConversion(GreatnessUnit GreatCode, MeasurementUnit MeasCode);

	/// <summary>
	/// It calculates an amount of connected cartridges
	/// </summary>
    /// <returns>integer amount of connected cartridges</returns>
	[DllImport("cmWinCE.dll")]
	public static extern short cmGetNumOfCartridges();

	/// <summary>
	/// It calculates the number of royalties in the certain cartridge.
	/// </summary>
	/// <param name="CartridgeNumber">1- based number of cartridge in ALL.dat file or the particular chart cartridge file (*.cdg)</param>
    /// <returns>0 on mistake or amount of royalties</returns> 
	[DllImport("cmWinCE.dll")]
	public static extern short cmGetNumOfRoyalties(short CartridgeNumber);

    /// <summary>
    /// Change palettes. Palettes must be loaded into memory.
    /// </summary>
    /// <param name="PaletteMode"> palette moded (palette must be loaded into memory)
    /// <para>DEFAULT_PALETTE_MODE - palettes (): 0,1.</para>
    /// <para>NIGHT_PALETTE_MODE - palettes (): 2,3.</para>
    /// <para>SUN_PALETTE_MODE- palettes (): 4,5.</para>
    /// <para>CLASSIC_PALETTE_MODE- palettes (): 6,7.</para>
    /// <para>CLASSIC_AERO_PALETTE_MODE- palettes (): 8,9.</para></param>
	[DllImport("cmWinCE.dll")]
	public static extern void cmgiSetUserPalette(PaletteMode PaletteMode);

    /// <summary>
    /// Search round point by user- specified in available charts.
    /// </summary>
    /// <param name="Longitude">Longitude</param>
    /// <param name="Latitude">Latitude</param>
    /// <param name="Level">The level</param>
    /// <returns>0 - no interception; 1 -interception presence.</returns>
	[DllImport("cmWinCE.dll")]
	public static extern byte cmPointInCharts(int Longitude, int Latitude, LevelIndex Level);

    /// <summary>
    /// cmErr error codes
    /// </summary>
	public enum cmErr
	{
        /// <summary>
        /// No error
        /// </summary>
		cm_NO_ERROR,
		/// <summary>
		/// No connected cartridges
		/// </summary>
        cm_NO_CARTRIDGES,
        /// <summary>
        /// Invalid connected cartridge
        /// </summary>
        cm_BAD_CARTRIDGES,
        /// <summary>
        /// Need to switch decks
        /// </summary>
        cm_CARTRIDGE_CHANGE,
        /// <summary>
        /// No more levels
        /// </summary>
        cm_NO_MORE_LEVELS,
        /// <summary>
        /// Invalid position
        /// </summary>
        cm_BAD_HOME_POSITION,
        /// <summary>
        /// Errors of graphic subsystem hardware
        /// </summary>
        cm_BAD_OBJECT_ATTRIBUTES,
        /// <summary>
        /// Graphic subsystem hardware error
        /// </summary>
        cm_GENERAL_GRAPHICS_ERROR,
        /// <summary>
        /// Cartridge file or file of charts error
        /// </summary>
        cm_GENERAL_CARTRIDGE_ERROR,
        /// <summary>
        /// Internal engine error
        /// </summary>
        cm_INTERNAL_MALFUNCTION,
        /// <summary>
        /// Invalid level
        /// </summary>
        cm_LEVEL_ERROR,
        /// <summary>
        /// General error
        /// </summary>
        cm_GENERAL_ERROR,
        /// <summary>
        /// Unexpected drawing interruption
        /// </summary>
        cm_INTERRUPTED_DRAW,
        /// <summary>
        /// Drawing is not made
        /// </summary>
        cm_NOTHING_PAINT,
        /// <summary>
        /// Custom value. You shouldn't handle such mistake as an error
        /// </summary>
        cm_UPDATE_NOT_FINISHED,
        /// <summary>
        /// The specified position is not ready
        /// </summary>
        cm_HOME_OUT_OF_RANGE,
        /// <summary>
        /// Key is absent
        /// </summary>
        cm_HARDWARE_KEY_NOT_PRESENT,
	};

	/// <summary>
	/// The 16-bit base type and the member order are part of the native contract. The values are
	/// positional (UNIT_Number = 0, UNIT_Height = 1, ...), so inserting or reordering members
	/// changes what cmSetMeasuringUnitConversion receives.
	/// </summary>
	public enum GreatnessUnit:short
	{
        /// <summary>
        /// Unitless
        /// </summary>
		UNIT_Number,		// безразмерный
        /// <summary>
        /// Height
        /// </summary>
        UNIT_Height,		// высота
        /// <summary>
        /// Depths
        /// </summary>
        UNIT_Depths,		// глубина
        /// <summary>
        /// Frequency
        /// </summary>
        UNIT_Frequency,		// частота
        /// <summary>
        /// Force
        /// </summary>
        UNIT_Force,			// сила
        /// <summary>
        /// Rotation angle
        /// </summary>
        UNIT_Angle,			// угол поворота 
        /// <summary>
        /// Time
        /// </summary>
        UNIT_Time,			// время
        /// <summary>
        /// Sea distance
        /// </summary>
        UNIT_NautDistance,	// морское расстояние (морские мили, кабельтовые и т.д.)
        /// <summary>
        /// Small length
        /// </summary>
        UNIT_SmallLength,	// малые длины (толщина, длина волны и т.п.)
        /// <summary>
        /// Dimensionless
        /// </summary>
        UNIT_DimLess,		// безразмерные
        /// <summary>
        /// Speed
        /// </summary>
        UNIT_Speed,			// скорость
        /// <summary>
        /// Temperature
        /// </summary>
        UNIT_Temperature,	// температура
        /// <summary>
        /// Weight
        /// </summary>
        UNIT_Mass,			// масса
        /// <summary>
        /// Distance
        /// </summary>
        UNIT_Distance,      // расстояние
        /// <summary>
        /// Elevation
        /// </summary>
        UNIT_Elevation      // высота
	};

	/// <summary>
	/// Basic units are numbered from 0 to 12 by position. Other units start at 0x0100, so
	/// UNIT_KILOMETER is 0x0101 and UNIT_KNOT is 0x010a. New basic units must not reach 0x0100.
	/// </summary>
	public enum MeasurementUnit: short
	{
        /// <summary>
        /// Unitless
        /// </summary>
		UNIT_NUMBER,		//основные единицы измерения
        /// <summary>
        /// Meters
        /// </summary>
        UNIT_METERS,
        /// <summary>
        /// Hertz
        /// </summary>
        UNIT_HERTZ,
        /// <summary>
        /// Kilonewton
        /// </summary>
        UNIT_KILONEWTON,
        /// <summary>
        /// Tons
        /// </summary>
        UNIT_TONS,
        /// <summary>
        /// Degrees
        /// </summary>
        UNIT_DEGREES,
        /// <summary>
        /// Seconds
        /// </summary>
        UNIT_SECONDS,
        /// <summary>
        /// Miles
        /// </summary>
        UNIT_MILES,
        /// <summary>
        /// Millimeter
        /// </summary>
        UNIT_MILLIMETER,
        /// <summary>
        /// NoUnit
        /// </summary>
        UNIT_NOUNIT,
        /// <summary>
        /// Celsius
        /// </summary>
        UNIT_CELSIUS,
        /// <summary>
        /// Kilometres per hour
        /// </summary>
        UNIT_KMH,
        /// <summary>
        /// Kilogram
        /// </summary>
        UNIT_KILOGRAM,

        /// <summary>
        /// Statue miles
        /// </summary>
        UNIT_STATUE_MILES = 0x0100,	
        /// <summary>
        /// Kilometer
        /// </summary>
        UNIT_KILOMETER    = 0x0101,
        /// <summary>
        /// Feet
        /// </summary>
        UNIT_FEET         = 0x0102,
        /// <summary>
        /// Fathoms
        /// </summary>
        UNIT_FATHOMS      = 0x0103,
        /// <summary>
        /// Flight Level
        /// </summary>
        UNIT_FLIGHT_LEVEL = 0x0104,
        /// <summary>
        /// Kilo hertz
        /// </summary>
        UNIT_KILO_HERTZ   = 0x0105,
        /// <summary>
        /// Mega hertz
        /// </summary>
        UNIT_MEGA_HERTZ   = 0x0106,
        /// <summary>
        /// Pound
        /// </summary>
        UNIT_POUND        = 0x0107,
        /// <summary>
        /// Fahrenheit
        /// </summary>
        UNIT_FARENHEIT    = 0x0108,
        /// <summary>
        /// Miles per hour
        /// </summary>
        UNIT_MPH          = 0x0109,
        /// <summary>
        /// Knots
        /// </summary>
        UNIT_KNOT         = 0x010a,		 
        /// <summary>
        /// Radiant
        /// </summary>
        UNIT_RADIANTS     = 0x010b,		 
        /// <summary>
        /// Mercator meter
        /// </summary>
        UNIT_MERC_METER   = 0x010c,      
        /// <summary>
        /// passi
        /// </summary>
        UNIT_PASSI_BRACCIO = 0x010d       
	};

	/// <summary>
	/// Passed to cmSetSoundgDepthUnit as a 16-bit value. The order matches the unit list in that
	/// function's documentation, with CM_FT = 0 through CM_DFM = 3.
	/// </summary>
	public enum DepthUnit:short
	{		
        /// <summary>
        /// Centimeters and feet
        /// </summary>
		CM_FT, 
        /// <summary>
        /// Centimeters and fathoms
        /// </summary>
        CM_FM,
        /// <summary>
        /// Centimeters and meters
        /// </summary>
        CM_MT,
        /// <summary>
        /// Centimeters, decimeters and fathoms
        /// </summary>
        CM_DFM
	}   
	
    /// <summary>
    /// Positional values from 0 to 4, passed to cmgiSetUserPalette. Each mode selects a pair of
    /// loaded palettes, for example NIGHT_PALETTE_MODE (1) selects palettes 2 and 3.
    /// </summary>
    public enum PaletteMode:short
    {
        DEFAULT_PALETTE_MODE,
        NIGHT_PALETTE_MODE,
        SUN_PALETTE_MODE,
        CLASSIC_PALETTE_MODE,
        CLASSIC_AERO_PALETTE_MODE,
        Day = DEFAULT_PALETTE_MODE,
        Night = NIGHT_PALETTE_MODE,
        DAY_PALETTE_MODE = DEFAULT_PALETTE_MODE
    }

    /// <summary>
    /// Passed to cmPointInCharts as a 16-bit value. LEVEL_W is 0 and LEVEL_J is 13, so the order of
    /// the members is the level number.
    /// </summary>
    public enum LevelIndex : short
    {
        LEVEL_W,
        LEVEL_X,
        LEVEL_Y,
        LEVEL_Z,
        LEVEL_A,
        LEVEL_B,
        LEVEL_C,
        LEVEL_D,
        LEVEL_E,
        LEVEL_F,
        LEVEL_G,
        LEVEL_H,
        LEVEL_I,
        LEVEL_J
    }


    #endregion

    #region Functions from wrapperritem_base.dll
    #region Functions for work with map backlight
    /// <summary>
    /// All three values are outputs. BackLightMode and BackLightValue can be passed back unchanged
    /// to NT_SetBackLightValue.
    /// </summary>
    [DllImport("NTWrapperMAX.dll", CharSet = CharSet.Unicode)]
    public static extern void NT_GetBackLightValue(ref int BackLightMode, ref int BackLightValue, ref int Status);

    [DllImport("NTWrapperMAX.dll", CharSet = CharSet.Unicode)]
    public static extern void NT_SetBackLightValue(int BackLightMode, int BackLightValue);

    /// <summary>
    /// Reports whether the device runs on external power (PowerSourceNT) and the remaining battery
    /// percentage.
    /// </summary>
    [DllImport("NTWrapperMAX.dll", CharSet = CharSet.Unicode)]
    public static extern void NT_GetSystemPowerStatus(ref PowerSourceNT BateryStatus, ref int BatteryLifePercent);

    /// <summary>
    /// Converts a user level into the registry brightness value. The user scale is inverted: 0 is
    /// the brightest level and 10 the dimmest, stored as 10 and 0. Out-of-range input is clamped
    /// rather than rejected: above 10 stores 0 and below 0 stores 10.
    /// </summary>
    public static void NT_USetBacklightValues(int iValue)
    {
        int iBrightness;
        // Under HKEY_CURRENT_USER. The key is opened for writing because the value is replaced
        // below.
        string key = @"ControlPanel\Backlight";
        //apply parameters
        string m_str_ValueOnOff = "";
        // The MOTIVO build keeps brightness under a different value name and on a larger scale.
        // The getter must choose the same name, or a level written here cannot be read back.
        if (ConstantsNT.SWVersion == NavigatorSoftwareVersionNT.MOTIVO)
            m_str_ValueOnOff = "BltBrightness";
        else
            m_str_ValueOnOff = "Brightness";
        // There is no null check before the key is used.
        RegistryKey _RKey = Registry.CurrentUser.OpenSubKey(key, true);

        if (ConstantsNT.SWVersion == NavigatorSoftwareVersionNT.MOTIVO)
        {
            // Clamping comes before scaling, so the result stays between 0 and 10 times the step.
            if (iValue > 10)
                iBrightness = 0;
            else if (iValue < 0)
                iBrightness = 10;
            else
                iBrightness = 10 - iValue;
            
            // Example: a user level of 3 inverts to 7, and 7 times 3000 gives 21000.
            iBrightness *= MotivoBacklightStep;
            // With a step of 3000 this ceiling is exactly 10 steps. It only takes effect if the
            // step is raised.
            if (iBrightness > 30000)
                iBrightness = 30000;
        }
        else
        {
            // Other builds store the inverted level directly, from 0 to 10.
            if (iValue > 10)
                iBrightness = 0;
            else if (iValue < 0)
                iBrightness = 10;
            else
                iBrightness = 10 - iValue;
        }

        // The registry changes here, but the display does not. NT_UChangeBacklight must be called
        // afterwards to make the new value take effect.
        _RKey.SetValue(m_str_ValueOnOff, iBrightness);
        _RKey.Close();
    }

    /// <summary>
    /// The reverse of NT_USetBacklightValues. It returns a user level from 0 to 10, where 0 is the
    /// brightest.
    /// </summary>
    public static int NT_UGetBacklightValues()
    {
        int iValue;
         string key = @"ControlPanel\Backlight";
        //apply parameters
        string m_str_ValueOnOff = "";
        // This must pick the same value name as the setter for the same build.
        if (ConstantsNT.SWVersion == NavigatorSoftwareVersionNT.MOTIVO)
            m_str_ValueOnOff = "BltBrightness";
        else
            m_str_ValueOnOff = "Brightness";

        RegistryKey _RKey = Registry.CurrentUser.OpenSubKey(key, true);
        // A missing value reads as 0, which inverts to level 10. The cast expects the value to be
        // stored as an integer.
        iValue = (int)_RKey.GetValue(m_str_ValueOnOff, 0);

        if (ConstantsNT.SWVersion == NavigatorSoftwareVersionNT.MOTIVO)
        {
            // Integer division truncates. For example, 21000 becomes 7 and then level 3. A value
            // of 22500 also becomes 7, so a value that is not a multiple of the step rounds toward
            // a brighter level.
            iValue /= MotivoBacklightStep;
            // The same clamping as the setter, so a registry value above 10 steps reads as level
            // 0.
            if (iValue > 10)
                iValue = 0;
            else if (iValue < 0)
                iValue = 10;
            else
                iValue = 10 - iValue;
        }
        else
        {
            if (iValue > 10)
                iValue = 0;
            else if (iValue < 0)
                iValue = 10;
            else
                iValue = 10 - iValue;
        }

        // Always between 0 and 10.
        return iValue;
    }

    /// <summary>
    /// Tells whoever waits on the named event to reload the brightness from the registry. The name
    /// "BackLightChangeEvent" must match the one the waiting side opens.
    /// </summary>
    public static  void NT_UChangeBacklight()
    {
        // Creating an event with an existing name opens the shared event. The arguments give an
        // auto-reset event with no initial signal.
        IntPtr Event = LocalOpenNETCF.Threading.NativeMethods.CreateEvent(IntPtr.Zero, 
                                             false, 
                                             false, 
                                             "BackLightChangeEvent");
        // If creation fails nothing is signalled, and the registry change waits for the next time
        // it is read.
        if (Event != IntPtr.Zero)
        {
            // Setting and then immediately resetting the event wakes a thread that is already
            // waiting. No signal is left pending for a later waiter, so a reader that starts
            // afterwards does not see a stale change.
            LocalOpenNETCF.Threading.NativeMethods.EventModify(Event, LocalOpenNETCF.Threading.NativeMethods.EVENT.SET);
            LocalOpenNETCF.Threading.NativeMethods.EventModify(Event, LocalOpenNETCF.Threading.NativeMethods.EVENT.RESET);
            // This closes only this process's handle. The named event stays alive while other
            // handles to it are open.
            LocalOpenNETCF.Threading.NativeMethods.CloseHandle(Event);
        }
    }
    #endregion
    #endregion

    #region Functions from XML_Service.dll library
    //--------------------- Create XML Files --------------------//
    /// <summary>
    /// Clear XML structure
    /// </summary>
    [DllImport("NTWrapperMAX.dll", CharSet = CharSet.Unicode)]  
    public static extern void NT_NewXML();

    /// <summary>
    ///Save XML structure to file
    /// </summary>
    /// <param name="tFileName">Full path to XML file</param>
    [DllImport("NTWrapperMAX.dll", CharSet = CharSet.Unicode)]  
    public static extern int NT_SaveXML(string tFileName);

    /// <summary>
    /// Load from create XML
    /// </summary>
    /// <param name="tFileName">Full path to XML file</param>
    /// <returns>Free memory of Load xml</returns>
    [DllImport("NTWrapperMAX.dll", CharSet = CharSet.Unicode)]  
    public static extern int NT_LoadXML(string tFileName);

    /// <summary>
    /// Clear XML data
    /// </summary>
    [DllImport("NTWrapperMAX.dll", CharSet = CharSet.Unicode)]  
    public static extern void NT_ClearXML();

    /// <summary>
    /// Starting writing data to XML
    /// </summary>
    /// <returns> 
    /// NT_RESULT_FAIL
    /// NT_RESULT_OK </returns>
    [DllImport("NTWrapperMAX.dll", CharSet = CharSet.Unicode)]  
    public static extern int	NT_XMLStartWrite();

    /// <summary>
    /// Write tags to XML
    /// </summary>
    /// <param name="TagName">Tag name</param>
    /// <param name="IsSimple"> true (1) - если тег простой,</param>
    /// <returns> 
    /// NT_RESULT_FAIL 
    /// NT_RESULT_OK</returns>
    [DllImport("NTWrapperMAX.dll", CharSet = CharSet.Unicode)]  
    public static extern int	NT_XMLWriteTag(string TagName,int IsSimple);

    /// <summary>
    /// Write tags with value to XML
    /// </summary>
    /// <param name="TagName">Tag name</param>
    /// <param name="Value">Value</param>
    /// <param name="IsSimple">true (1) - if tag is simple</param>
    /// <returns>
    /// NT_RESULT_FAIL 
    /// NT_RESULT_OK</returns>
    [DllImport("NTWrapperMAX.dll", CharSet = CharSet.Unicode)]  
    public static extern int	NT_XMLWriteTagWithValue(string TagName, string Value,int IsSimple);

    /// <summary>
    /// Close tag
    /// </summary>
    /// <returns> 
    /// NT_RESULT_FAIL 
    /// NT_RESULT_OK</returns>
    [DllImport("NTWrapperMAX.dll", CharSet = CharSet.Unicode)]  
    public static extern int	NT_XMLStopWriteTag();

    //----------------- Read XML Files -----------------------//
    /// <summary>
    /// Start read XML
    /// </summary>
    /// <returns> 
    /// NT_RESULT_FAIL 
    /// NT_RESULT_OK</returns>
    [DllImport("NTWrapperMAX.dll", CharSet = CharSet.Unicode)]  
    public static extern int	NT_XMLStartRead();

    /// <summary>
    /// Reads next tag from the current position.
    /// </summary>
    /// <param name="TagName">Tag name</param>
    /// <param name="NameLength">Tag Name Length</param>
    /// <param name="Value">Value</param>
    /// <param name="ValueLength">Value Length</param>
    /// <param name="IsSimple">true (1) - if tag is simple</param>
    /// <returns>
    /// NT_RESULT_FAIL 
    /// NT_RESULT_OK</returns>

    [DllImport("NTWrapperMAX.dll", CharSet = CharSet.Unicode)]  
    public static extern int NT_XMLReadTag(StringBuilder TagName,int NameLength, StringBuilder Value,int ValueLength, ref int IsSimple);

    /// <summary>
    /// Enter current complex tag.
    /// </summary>
    /// <returns> NT_RESULT_FAIL if current tag id't complex of NT_RESULT_OK.</returns>
    [DllImport("NTWrapperMAX.dll", CharSet = CharSet.Unicode)]  
    public static extern int NT_XMLEnterCurrentComlexTag();

    /// <summary>
    /// Exit current complex tag.
    /// </summary>
    /// <returns> NT_RESULT_FAIL если текущий тег не комплексный или докуда дошли и нужно перейти на уровень выше или NT_RESULT_OK.</returns>
    [DllImport("NTWrapperMAX.dll", CharSet = CharSet.Unicode)]  
    public static extern int NT_XMLExitCurrentComlexTag();
    #endregion


    //------------------ Functions for work with POC -----------------//
    /// <summary>
    /// Switch off  POC
    /// </summary>
    [DllImport("NTWrapperMAX.dll", CharSet = CharSet.Unicode)]
    public static extern void NT_POCCancel();

    /// <summary>
    /// Pop-up window near POC
    /// This function defines, does it appropriate time to show current POC window or if a block flag is set
    /// </summary>
    /// <returns>Function works enable this is yhw Window</returns>
    [DllImport("NTWrapperMAX.dll", CharSet = CharSet.Unicode)]
    public static extern int NT_IsPOCAlarm();

    /// <summary>
    /// Get info about POC
    /// </summary>
    /// <param name="pSpeedInKmh">Speed In Km на Час</param>
    /// <param name="pDistInKm">Distance in Km</param>
    /// <param name="pTimeInSec">Time In Sec</param>
    /// <param name="Type">Type</param>
    /// <param name="RoadName">The road name</param>
    [DllImport("NTWrapperMAX.dll", CharSet = CharSet.Unicode)]
    public static extern int NT_POCGetInfo(ref double pSpeedInKmh,
					 ref double pDistInKm, 
					 ref double pTimeInSec,
					 ref int Type, 
					 StringBuilder RoadName);


    /// <summary>
    /// Set  POC parameters
    /// </summary>
    /// <param name="POCRadiusInKm">POC radius in Km</param>
    /// <param name="POCIconOn">POC icon  on  POC radius: 0 - off, 1 - on</param>
    [DllImport("NTWrapperMAX.dll", CharSet = CharSet.Unicode)]
    public static extern void NT_SetPOCParams(ref  double POCRadiusInKm, int POCIconOn);

    #region Functions for work with map
    //--------------- Initial and map support functions -----------------------------//

    /// <summary>
    /// Initializer of map subengine inside Time engine
    /// </summary>
    /// <param name="iLevel">Level</param>
    /// <param name="iLatitude">Latitude</param>
    /// <param name="iLongitude">longitude</param>
    /// <param name="dAngle">Map orientation</param>
    /// <param name="iWidth">map window width. The value must be greater then zero.</param>
    /// <param name="iHeight">map window height. The value must be greater then zero.</param>
    [DllImport("NTWrapperMAX.dll", CharSet = CharSet.Unicode)]
    public static extern void NT_MapInitialize(int iLevel, int iLatitude, int iLongitude, ref double dAngle,int iWidth,int iHeight);

    /// <summary>
    /// Load map parameters
    /// </summary>
    /// <param name="iLevel">Level</param>
    /// <param name="iLatitude">Latitude</param>
    /// <param name="iLongitude">longitude</param>
    /// <param name="dAngle">Orientaion</param>
    [DllImport("NTWrapperMAX.dll", CharSet = CharSet.Unicode)]
    public static extern void NT_GetMapParams(ref int iLevel, ref int iLatitude, ref int iLongitude, ref double dAngle);

    /// <summary>
    /// Redraw map
    /// </summary>
    /// <param name="hBitmap">Map object</param>
    [DllImport("NTWrapperMAX.dll", CharSet = CharSet.Unicode)]
    public static extern void NT_DrawMapNew(IntPtr hBitmap);

    /// <summary>
    /// Change map window size
    /// you have to call NT_Repaint after resizing
    /// </summary>
    /// <param name="iWidth">Map new width</param>
    /// <param name="iHeight">Map new height</param>
    [DllImport("NTWrapperMAX.dll", CharSet = CharSet.Unicode)]
    public static extern void NT_ResizeMap(int iWidth, int iHeight);

    /// <summary>
    /// Allows to use some global setting for the map
    /// </summary>
    /// <param name="iAutoCenterEnabled">Auto center 0 (Off)-1(On)</param>
    /// <param name="iAutoZoomEnabled">Auto zoom 0 (Off)-1(On)</param>
    /// <param name="iNorthUpEnabled">North up 0 (Off)-1(On)</param>
    /// <param name="iPerspectiveEnabled">Perspective 0 (Off)-1(On)</param>
    /// <param name="iVehicleIconEnabled">Vihecle icon 0 (Off)-1(On)</param>
    /// <param name="iNightPaletteEnabled">NightPalette 0 (Off)-1(On)</param>
    [DllImport("NTWrapperMAX.dll", CharSet = CharSet.Unicode)]
    public static extern void NT_MapSettings(int iAutoCenterEnabled,
                                           int iAutoZoomEnabled,
                                           int iNorthUpEnabled,
                                           int iPerspectiveEnabled,
                                           int iVehicleIconEnabled,
                                           int iNightPaletteEnabled);

    /// <summary>
    /// Move GPS icon to new position
    /// </summary>
    /// <param name="iLatitude">Latitude of new icon position</param>
    /// <param name="iLongitude">Longitude of new icon position</param>
    /// <param name="dSpeed">Speed of vehicle</param>
    /// <param name="dCourse">Vehicle course</param>
    [DllImport("NTWrapperMAX.dll", CharSet = CharSet.Unicode)]
    public static extern void NT_NavigationInfo(int iLatitude, int iLongitude, ref double dSpeed,ref  double dCourse);

    /// <summary>
    /// Update map location
    /// </summary>
    /// <param name="iLatitude">Latitude</param>
    /// <param name="iLongitude">Longitude</param>
    /// <param name="iLevel">Level</param>
    [DllImport("NTWrapperMAX.dll", CharSet = CharSet.Unicode)]
    public static extern void NT_UpdateMapLocation(int iLatitude, int iLongitude, int iLevel);

    /// <summary>
    /// Move Map  to new position
    /// </summary>
    /// <param name="iX ">Coordinate X in mercator format</param>
    /// <param name="iY">Coordinate Y in mercator format</param>
    /// <param name="iLevel">Level</param>
    [DllImport("NTWrapperMAX.dll", CharSet = CharSet.Unicode)]
    public static extern void NT_ClickMapLocation(int iX,int iY,int iLevel);

    /// <summary>
    /// Drag the map to the new position 
    /// </summary>
    /// <param name="iXStart">Start X position</param>
    /// <param name="iYStart">Start Y position</param>
    /// <param name="iXStop">Stop X position</param>
    /// <param name="iYStop">Stop Y position</param>
    [DllImport("NTWrapperMAX.dll", CharSet = CharSet.Unicode)]
    public static extern void NT_DragMap(int iXStart, int iYStart,int iXStop,int iYStop);
    
    //--------------- Function for work with route -----------------------------//
    [DllImport("NTWrapperMAX.dll", CharSet = CharSet.Unicode)]
    public static extern void NT_ShowRoute(int iLatitudeStart,int iLongitudeStart,int iLatitudeStop,int iLongitudeStop);


    //--------------- Function for zoom and up down arrow ------------------------//
    /// <summary>
    /// Zoom in. 
    /// Note. After zoom-in you should call NT_Repaint to receive new image.
    /// </summary>
    [DllImport("NTWrapperMAX.dll", CharSet = CharSet.Unicode)]
    public static extern void NT_ZoomINNew();
    
    /// <summary>
    /// Zoom out
    /// Note. After zoom-out you should call NT_Repaint to receive new image.
    /// </summary>
    [DllImport("NTWrapperMAX.dll", CharSet = CharSet.Unicode)]
    public static extern void NT_ZoomOUTNew();
    
    /// <summary>
    /// Switchs settings of map to automatic mode;
    /// </summary>
    [DllImport("NTWrapperMAX.dll", CharSet = CharSet.Unicode)]
    public static extern void NT_BackToAuto();
    
    /// <summary>
    /// Determines the auto center mode.
    /// </summary>
    [DllImport("NTWrapperMAX.dll", CharSet = CharSet.Unicode)]
    public static extern int NT_IsAutocenterWork();

    /// <summary>
    /// Determines the Perspective mode.
    /// </summary>
    [DllImport("NTWrapperMAX.dll", CharSet = CharSet.Unicode)]
    public static extern int NT_IsPerspectiveWork();

    /// <summary>
    /// Determines the north up mode.
    /// </summary>
    [DllImport("NTWrapperMAX.dll", CharSet = CharSet.Unicode)]
    public static extern int NT_IsNorthUpWork();

    /// <summary>
    /// Refresh map. It ONLY renews settings of current map window.</summary>
    [DllImport("NTWrapperMAX.dll", CharSet = CharSet.Unicode)]
    public static extern void NT_MapRefresh();
    
    /// <summary>
    /// Is the redraw map necassary?
    /// </summary>
    [DllImport("NTWrapperMAX.dll", CharSet = CharSet.Unicode)]
    public static extern int NT_IsRedrawNeeded();
    #endregion
    #endregion


    #region C++ wrappers for C# application

	/// <summary>
	/// Convert merc-coordinates to screen coordinates
	/// </summary>
	/// <param name="Points">Input and Output array of points</param>
	/// <param name="Count">Input count of value in the Points array</param>
    public static unsafe void NT_MercatorToScreen(OSWrapperNT.POINT[]Points, int Count, int MapWidth, int MapHeight, int ScreenWidth, int ScreenHeight)
    {
        // The array is pinned so the collector cannot move it while native code writes the
        // converted points back in place. An empty array throws on Points[0], and Count must not
        // exceed Points.Length.
        fixed (OSWrapperNT.POINT* ptPoints = &Points[0])
            NT_MercatorToScreen(ptPoints, Count, MapWidth, MapHeight, ScreenWidth, ScreenHeight);
    }
    #endregion

    #region Enums
        /// <summary>
        /// Passed to NT_SetDebugLevel and NT_GetDebugLevel by position, from COMMON = 0 to SHARP =
        /// 5. The order must match the native channel numbers.
        /// </summary>
        public enum DEBUG_LEVEL
        {
            COMMON,			// Общие отладочные сообщения
            GPS,			// Отладочные сообщения связанные с GPS
            WINDOWS,		// Отладочные сообщения связанные с OS
            ROUTING,		// Отладочные сообщения связанные с прокладкой маршрута
            COM_PORT,
            SHARP
        };
        /// <summary>
        /// Positional values returned through NT_GetSystemPowerStatus.
        /// </summary>
        public enum PowerSourceNT
        {
            /// <summary>
            /// 0 means external power is connected. Any other reported value means the device is on
            /// battery.
            /// </summary>
            AC_LINE_ON = 0,
            AC_LINE_OFF
        }
        /// <summary>
        /// Passed by value to NT_SetPOIGroupStatus and NT_GetPOIGroupStatus. Because ePOI_NOT_GROUP
        /// is -1, the real groups start at ePOI_USA_AMUSEMENT = 0.
        /// </summary>
        public enum POIGroup
        {
            ePOI_NOT_GROUP = -1,
            /// <summary>
            /// The USA groups take the values 0 to 8 (nine groups).
            /// </summary>
            ePOI_USA_AMUSEMENT,
            ePOI_USA_AUTOSERVICE,
            ePOI_USA_INSTITUTIONS,
            ePOI_USA_LODGING,
            ePOI_USA_MEDICAL,
            ePOI_USA_RESTARAUNT,
            ePOI_USA_RV,
            ePOI_USA_SHOPPING,
            ePOI_USA_TRAVEL,
            /// <summary>
            /// The European groups follow on, from 9 to 23 (fifteen groups).
            /// </summary>
            ePOI_EURO_CAR_SERVICES,
            ePOI_EURO_TRANSPORT,
            ePOI_EURO_EMERGENCY,
            ePOI_EURO_ATTRACTIONS,
            ePOI_EURO_ENTERTAINMENT,
            ePOI_EURO_FOOD_AND_DRINK,
            ePOI_EURO_GOVERNMENT,
            ePOI_EURO_LODGING,
            ePOI_EURO_MEDICAL_SERVICES,
            ePOI_EURO_NATURAL_ATTRACTIONS,
            ePOI_EURO_SERVICES,
            ePOI_EURO_SHOPPING,
            ePOI_EURO_SPORT_FACILITIES,
            ePOI_EURO_OTHERS,
            ePOI_EURO_RECREATIONAL_VEHICLES,
            /// <summary>
            /// The count of real groups, 24, which makes it the upper bound when looping over
            /// groups. New groups must go before it.
            /// </summary>
            ePOI_GROUP_NUM
        };
    #endregion
  }
}
