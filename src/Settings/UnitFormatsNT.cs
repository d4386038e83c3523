/*
 * Stores the chosen display units for coordinates, speed, distance, depth and altitude, converts
 * raw values into those units, and builds the strings shown for them. Instance state is five
 * private format fields, read through properties and changed only by AssignUnits,
 * RestoreDefaultsValue and LoadFromXml; of these, only AssignUnits raises OnChangedEvent. The
 * static helpers take the format as an argument and never touch instance state. Distance and
 * altitude come in as meters, speed as km/h, depth as centimeters, and coordinates as an integer
 * passed to NTWrapper.cmMerc2Degree. SaveIntoXml writes each field as a fixed element name and
 * value string through NTWrapper, and LoadFromXml matches tags against the same strings, so both
 * sides must keep those constants in step.
 */
using System;
using System.Text;

using ZenriTix.OBTATIX.FenteNor.BaseTypes;
using ZenriTix.OBTATIX.FenteNor.Localization;
using ZenriTix.OBTATIX.FenteNor.MapLibrary;

namespace ZenriTix.OBTATIX.FenteNor.Settings
{
    public class UnitFormatsNT
    {

        #region Constants

        /// <summary>
        /// Defaults applied by RestoreDefaultsValue. They equal the initializers of the private
        /// fields below, so a new instance and a restored one hold the same formats.
        /// </summary>
        public const COORDINATE_FORMAT COORDINATE_FORMAT_DEFAULT = COORDINATE_FORMAT.DDD_MM_FFF;
        public const SPEED_FORMAT SPEED_FORMAT_DEFAULT = SPEED_FORMAT.KILOMETERS_PER_HOUR;
        public const DISTANCE_FORMAT DISTANCE_FORMAT_DEFAULT = DISTANCE_FORMAT.KILOMETERS;
        public const DEPTH_FORMAT DEPTH_FORMAT_DEFAULT = DEPTH_FORMAT.METERS;
        public const ALTITUDE_FORMAT ALTITUDE_FORMAT_DEFAULT = ALTITUDE_FORMAT.KILOMETERS;

        /// <summary>
        /// Hemisphere letters appended by MakeCoordinatePresentation. A value of exactly zero gets
        /// N or E because the test there is d &gt;= 0.
        /// </summary>
        public const char NORTH_DIRECTION = 'N';
        public const char SOUTH_DIRECTION = 'S';
        public const char EAST_DIRECTION = 'E';
        public const char WEST_DIRECTION = 'W';

        /// <summary>
        /// MINUTES_IN_DEGREE also serves as the carry limit for seconds in the DDD_MM_SS branch.
        /// The FRACTIONS counts set how many parts of a minute or degree are kept. The distance and
        /// altitude formatters reuse FRACTIONS_1000_IN_MINUTE, FRACTIONS_100_IN_MINUTE and
        /// FRACTIONS_100000_IN_DEGREE only for their numeric values 1000, 100 and 100000.
        /// </summary>
        private const int MINUTES_IN_DEGREE = 60;
        private const int SECONDS_IN_MINUTE = 60;
        private const int FRACTIONS_1000_IN_MINUTE = 1000;
        private const int FRACTIONS_100_IN_MINUTE = 100;
        private const int FRACTIONS_100000_IN_DEGREE = 100000;

        public const char DEGREE_CHARACTER = '°';
        public const char MINUTE_CHARACTER = '\'';
        public const char SECOND_CHARACTER = '"';

        /// <summary>
        /// Zero-padding widths. Latitude degrees pad to two digits and longitude degrees to three,
        /// so 7 becomes "07" or "007". Each fraction width matches its FRACTIONS count so leading
        /// zeros survive: 5 thousandths of a minute prints as "005".
        /// </summary>
        private const int LATITUDE_DEGREES_LENGTH = 2;
        private const int LONGTITUDE_DEGREES_LENGTH = 3;
        private const int MINUTES_LENGTH = 2;
        private const int SECONDS_LENGTH = 2;
        private const int FRACTIONS_1000_LENGTH = 3;
        private const int FRACTIONS_100_LENGTH = 2;
        private const int FRACTIONS_100000_LENGTH = 5;

        /// <summary>
        /// Factors from kilometers. 0.53995... is 1/1.852, nautical miles per km and also knots per
        /// km/h; 0.27777... is 1/3.6, m/s per km/h; 0.62137... is 1/1.609344, statute miles per km.
        /// The mph conversion reuses the statute-mile distance factor because both speeds are per
        /// hour.
        /// </summary>
        private const double KILEMETER_PER_HOUR_INTO_KNOTS = 0.5399568034557235;
        private const double KILEMETER_PER_HOUR_INTO_METERS_PER_SECOND = 0.2777777777777778;
        private const double KILEMETERS_INTO_NAITICAL_MILES = 0.5399568034557235;
        private const double KILEMETERS_INTO_STATUE_MILES = 0.621371192237334;

        /// <summary>
        /// Depth factors from centimeters: 0.01 gives meters, and 0.0328... is 1/30.48, which gives
        /// feet. FOOTS_INTO_METERS is the length of one foot in meters.
        /// </summary>
        private const double CENTIMETERS_INTO_METERS = 0.01;
        private const double CENTIMETERS_INTO_FOOTS = 0.03280839895013123;
        public const double FOOTS_INTO_METERS = 0.3048;

        /// <summary>
        /// Small units per big unit. 6076.115... is 1852 / 0.3048, feet per nautical mile, and 5280
        /// is feet per statute mile. The small/big conversions below pair kilometers with meters
        /// but pair both mile units with feet.
        /// </summary>
        private const double AMOUNT_METERS_IN_KILOMETER = 1000;
        private const double AMOUNT_FOOTS_IN_NAUTICAL_MILE = 6076.115485564305;
        private const double AMOUNT_FOOTS_IN_STATUE_MILE = 5280.000000000001;

        /// <summary>
        /// "F2" always prints exactly two decimals, so it must stay in step with the rounding
        /// precision used beside it.
        /// </summary>
        private const int PRESISION_FOR_ROUNDING = 2;
        private const string ROUNDING_STRING_FORMAT = "F2";

        private const char SPACE_CHAR = ' ';
        /// <summary>
        /// Distance, altitude and coordinate strings use this fixed dot as their decimal point. The
        /// "F2", "f1" and "f0" formats used elsewhere follow the current culture instead.
        /// </summary>
        private const char DOT_CHAR = '.';
        private const char ZERO_CHAR = '0';
        #endregion

        #region Enums
        /// <summary>
        /// The four layouts built by MakeCoordinatePresentation: degrees-minutes-seconds, minutes
        /// with three decimals, minutes with two decimals, and decimal degrees with five places.
        /// </summary>
        public enum COORDINATE_FORMAT
        { 
            DDD_MM_SS,
            DDD_MM_FFF,
            DDD_MM_FF,
            DDD_FFFFF
        }
        /// <summary>
        /// Only KILOMETERS_PER_HOUR and MILES_PER_HOUR have a branch in MakeSpeedPresentation.
        /// KNOTS and METERS_PER_SECOND are handled only by the conversion and name methods.
        /// </summary>
        public enum SPEED_FORMAT
        { 
            KILOMETERS_PER_HOUR,
            KNOTS,
            METERS_PER_SECOND,
            MILES_PER_HOUR
        }
        /// <summary>
        /// FOOTS and YARDS have no branch in the conversion, presentation or name methods. They
        /// yield 0 (shown as "0.00" by ConvertDistanceMeters) or an empty string, and SaveIntoXml
        /// writes an empty value for them.
        /// </summary>
        public enum DISTANCE_FORMAT
        { 
            NAUTICAL_MILES,
            STATUE_MILES,
            KILOMETERS,
            FOOTS,
            YARDS
        }
        /// <summary>
        /// Depth is converted from centimeters. DepthFormat is saved, loaded and restored, but
        /// AssignUnits takes no depth argument.
        /// </summary>
        public enum DEPTH_FORMAT
        { 
            CENTIMETERS,
            METERS,
            FEET
        }
        /// <summary>
        /// Inside MakeAltitudePresentattion, each value selects the distance conversion of the same
        /// unit.
        /// </summary>
        public enum ALTITUDE_FORMAT
        {
            KILOMETERS,
            NAUTICAL_MILES,
            STATUE_MILES,
        }

        #endregion
        #region Events

        /// <summary>
        /// Raised only by AssignUnits, and only when at least one of its four formats differs, with
        /// this instance as the argument. RestoreDefaultsValue and LoadFromXml change fields
        /// without raising it.
        /// </summary>
        public event OnHandlerNT OnChangedEvent;

        #endregion
        #region Propeties

        /// <summary>
        /// Unit labels are looked up through LocalizerNT.Localize by key on every read.
        /// CENTIMETERS_UNIT_NAME is the one label returned as a fixed string.
        /// </summary>
        public static string KILOMETERS_PER_HOUR_UNIT_NAME
        {
            get { return LocalizerNT.Localize("UNITS_SPEED_KILOMETERS_PER_HOUR"); }
        }
        public static string KNOTS_UNIT_NAME
        {
            get { return LocalizerNT.Localize("UNITS_SPEED_KNOTS"); }
        }
        public static string METERS_PER_SECOND_UNIT_NAME
        {
            get { return LocalizerNT.Localize("UNITS_SPEED_METERS_PER_SECOND"); }
        }
        public static string MILES_PER_HOUR_UNIT_NAME
        {
            get { return LocalizerNT.Localize("UNITS_SPEED_MILES_PER_HOUR"); }
        }
        public static string METERS_UNIT_NAME
        {
            get { return LocalizerNT.Localize("UNITS_SMALL_DISTANCE_METERS"); }
        }
        public static string CENTIMETERS_UNIT_NAME
        {
            get { return "cm"; }
        }
        public static string FEET_UNIT_NAME
        {
            get { return LocalizerNT.Localize("UNITS_SMALL_DISTANCE_FEET"); }
        }
        public static string KILOMETERS_UNIT_NAME
        {
            get { return LocalizerNT.Localize("UNITS_BIG_DISTANCE_KILOMETERS"); }
        }
        public static string NAUTICAL_MILES_UNIT_NAME
        {
            get { return LocalizerNT.Localize("UNITS_BIG_DISTANCE_NAUTICAL_MILES"); }
        }
        public static string STATUE_MILES_UNIT_NAME
        {
            get { return LocalizerNT.Localize("UNITS_BIG_DISTANCE_STATUE_MILES"); }
        }
        #endregion

        #region Private fields

        /// <summary>
        /// Current formats. They start equal to the DEFAULT constants and are exposed read-only by
        /// the properties below.
        /// </summary>
        private UnitFormatsNT.COORDINATE_FORMAT m_CoordinateFormat = UnitFormatsNT.COORDINATE_FORMAT.DDD_MM_FFF;
        private UnitFormatsNT.SPEED_FORMAT m_SpeedFormat = UnitFormatsNT.SPEED_FORMAT.KILOMETERS_PER_HOUR;
        private UnitFormatsNT.DISTANCE_FORMAT m_DistanceFormat = UnitFormatsNT.DISTANCE_FORMAT.KILOMETERS;
        private UnitFormatsNT.DEPTH_FORMAT m_DepthFormat = UnitFormatsNT.DEPTH_FORMAT.METERS;
        private UnitFormatsNT.ALTITUDE_FORMAT m_AltitudeFormat = UnitFormatsNT.ALTITUDE_FORMAT.KILOMETERS;

        #endregion
       #region Constructor and destructor
 
        /// <summary>
        /// Leaves every format at its initializer. Saved settings apply only after a later
        /// LoadFromXml call.
        /// </summary>
        public UnitFormatsNT()
        {
        }

        #endregion

        #region Public properties

        /// <summary>
        /// Read-only views of the fields. Callers change them through AssignUnits,
        /// RestoreDefaultsValue or LoadFromXml.
        /// </summary>
        public UnitFormatsNT.COORDINATE_FORMAT CoordinateFormat
        {
            get { return m_CoordinateFormat; }
        }
        public UnitFormatsNT.SPEED_FORMAT SpeedFormat
        {
            get { return m_SpeedFormat; }
        }
        public UnitFormatsNT.DISTANCE_FORMAT DistanceFormat
        {
            get { return m_DistanceFormat; }
        }
        public UnitFormatsNT.DEPTH_FORMAT DepthFormat
        {
            get { return m_DepthFormat; }
        }
        public UnitFormatsNT.ALTITUDE_FORMAT AltitudeFormat
        {
            get { return m_AltitudeFormat; }
        }

        #endregion
        #region Public methods

        /// <summary>
        /// Replaces the coordinate, speed, distance and altitude formats in one call and notifies
        /// listeners once. Depth is not part of this call and keeps its value.
        /// </summary>
        public void AssignUnits(
            UnitFormatsNT.COORDINATE_FORMAT CoordinateFormat,
            UnitFormatsNT.SPEED_FORMAT SpeedFormat,
            UnitFormatsNT.DISTANCE_FORMAT DistanceFormat,
            UnitFormatsNT.ALTITUDE_FORMAT AltitudeFormat)
        {
            // Set when any of the four incoming formats differs from the stored one. For example,
            // passing the current values with only SpeedFormat switched to KNOTS sets it once.
            bool CahngedFlag = false;

            if (m_CoordinateFormat != CoordinateFormat)
                CahngedFlag = true;            
            if (m_SpeedFormat != SpeedFormat)
                CahngedFlag = true;           
            if (m_DistanceFormat != DistanceFormat)
                CahngedFlag = true;           
            if (m_AltitudeFormat != AltitudeFormat)
                CahngedFlag = true;

            // When nothing differs, the method returns before the assignments, so OnChangedEvent
            // is not raised for a no-op call.
            if (!CahngedFlag)
                return;

            // All four are written even if only one changed. Unchanged ones simply receive their
            // own value again.
            m_CoordinateFormat = CoordinateFormat;
            m_SpeedFormat = SpeedFormat;
            m_DistanceFormat = DistanceFormat;
            m_AltitudeFormat = AltitudeFormat;


            // Handlers receive the instance itself and read the new values through the properties.
            // They run after all four fields are assigned.
            if (OnChangedEvent != null)
                OnChangedEvent(this); 
        }



        /// <summary>
        /// Resets all five formats, including depth, to the DEFAULT constants. Unlike AssignUnits,
        /// it raises no OnChangedEvent, so listeners are not told of the change.
        /// </summary>
        public void RestoreDefaultsValue()
        {
            m_CoordinateFormat = COORDINATE_FORMAT_DEFAULT;
            m_SpeedFormat = SPEED_FORMAT_DEFAULT;
            m_DistanceFormat = DISTANCE_FORMAT_DEFAULT;
            m_DepthFormat = DEPTH_FORMAT_DEFAULT;
            m_AltitudeFormat = ALTITUDE_FORMAT_DEFAULT;

        }


        /// <summary>
        /// Turns one coordinate into a hemisphere-marked string in the requested layout. The
        /// integer first goes through NTWrapper.cmMerc2Degree, then each branch splits the absolute
        /// degrees into whole units and a rounded fraction, carries any rounding overflow upward,
        /// zero-pads each part and appends N/S or E/W.
        /// </summary>
        public static string MakeCoordinatePresentation(int Coordinate,
                                                        bool IsLatitude,
                                                        UnitFormatsNT.COORDINATE_FORMAT CoordinateFormat)
        {
            double Lat = Double.MinValue;
            double Long = Double.MinValue;

            // Every branch below reads only Lat. For a longitude, the coordinate goes in the
            // second position and the ref arguments are passed in swapped order, unlike the
            // latitude call.
            if (IsLatitude) 
                NTWrapper.cmMerc2Degree(Coordinate, 0, ref Lat, ref Long);
            else 
                NTWrapper.cmMerc2Degree(0, Coordinate, ref Long, ref Lat);



            // Stays empty if CoordinateFormat matches none of the four branches, for example a
            // value cast from an out-of-range integer.
            string Result = string.Empty;

            // Degrees, whole minutes, rounded whole seconds. Example: 55.7558 gives 55 degrees;
            // 0.7558 * 60 = 45.348 gives 45 minutes; 0.348 * 60 = 20.88 rounds to 21 seconds; the
            // result is 55°45'21"N.
            if (CoordinateFormat == UnitFormatsNT.COORDINATE_FORMAT.DDD_MM_SS)
            {
                double d = Lat;

                // The sign is read before Math.Abs discards it. A negative latitude gives S and a
                // negative longitude gives W.
                char direction =
                    (IsLatitude) ? ((d >= 0) ? NORTH_DIRECTION: SOUTH_DIRECTION):
                    ((d >= 0) ? EAST_DIRECTION : WEST_DIRECTION);
               
                // Working on the absolute value makes Math.Floor act as truncation. Floor(-33.5)
                // would give -34 and make the minutes wrong.
                d = Math.Abs(d);

                int Degrees = (int)Math.Floor(d);
                d = (d - Math.Floor(d)) * MINUTES_IN_DEGREE;

                int Minutes = (int)Math.Floor(d);

                d = (d - Math.Floor(d)) * SECONDS_IN_MINUTE;
                // Rounding can reach 60. For example, a seconds remainder of 59.7 rounds to 60, so
                // the next block carries one minute and leaves 0 seconds.
                int Seconds = (int)Math.Round(d);
                if (Seconds >= MINUTES_IN_DEGREE)
                {
                    Minutes ++;
                    Seconds -= MINUTES_IN_DEGREE;
                }
                // The minute carry can cascade. 10°59' with seconds rounding to 60 becomes 60
                // minutes and then 11°00'00". This check must follow the seconds carry.
                if (Minutes >= MINUTES_IN_DEGREE)
                {
                    Degrees ++;
                    Minutes -= MINUTES_IN_DEGREE;
                }
                

                // Padding only adds leading zeros. A longitude of 5 degrees prints "005"; 123
                // prints unchanged.
                string DegreesString = Degrees.ToString().PadLeft(IsLatitude ? LATITUDE_DEGREES_LENGTH : LONGTITUDE_DEGREES_LENGTH, ZERO_CHAR);
                string MinutesString = Minutes.ToString().PadLeft(MINUTES_LENGTH, ZERO_CHAR);
                string SecondsString = Seconds.ToString().PadLeft(SECONDS_LENGTH, ZERO_CHAR);

                // Degrees, minute sign and second sign follow each other with no spaces, and the
                // hemisphere letter comes last.
                Result = DegreesString + DEGREE_CHARACTER + MinutesString + MINUTE_CHARACTER + SecondsString + SECOND_CHARACTER + direction;
            }

            else if (CoordinateFormat == UnitFormatsNT.COORDINATE_FORMAT.DDD_MM_FFF)
            {
                // Degrees and decimal minutes with three places. Example: 55.7558 gives 55
                // degrees; 45.348 minutes splits into 45 and 0.348 * 1000 = 348, producing
                // 55°45.348'N.
                double d = Lat;

                char direction =
                    (IsLatitude) ? ((d >= 0) ? NORTH_DIRECTION : SOUTH_DIRECTION) :
                    ((d >= 0) ? EAST_DIRECTION : WEST_DIRECTION);

                d = Math.Abs(d);

                int Degrees = (int)Math.Floor(d);
                d = (d - Math.Floor(d)) * MINUTES_IN_DEGREE;

                int Minutes = (int)Math.Floor(d);

                d = (d - Math.Floor(d)) * FRACTIONS_1000_IN_MINUTE;
                // A remainder such as 0.9996 of a minute rounds to 1000. The block below turns
                // that into one extra minute and 000 thousandths.
                int Fractions1000 = (int)Math.Round(d);
                if (Fractions1000 >= FRACTIONS_1000_IN_MINUTE)
                {
                    Minutes ++;
                    Fractions1000 -= FRACTIONS_1000_IN_MINUTE;
                }
                if (Minutes >= MINUTES_IN_DEGREE)
                {
                    Degrees ++;
                    Minutes -= MINUTES_IN_DEGREE;
                }

                string DegreesString = Degrees.ToString().PadLeft(IsLatitude ? LATITUDE_DEGREES_LENGTH : LONGTITUDE_DEGREES_LENGTH, ZERO_CHAR);
                string MinutesString = Minutes.ToString().PadLeft(MINUTES_LENGTH, ZERO_CHAR);
                string Fractions1000String = Fractions1000.ToString().PadLeft(FRACTIONS_1000_LENGTH, ZERO_CHAR);

                // The minute sign follows the fraction, so the whole minutes and their decimals
                // read as one number.
                Result = DegreesString + DEGREE_CHARACTER + MinutesString + DOT_CHAR + Fractions1000String + MINUTE_CHARACTER + direction;
            }

            else if (CoordinateFormat == UnitFormatsNT.COORDINATE_FORMAT.DDD_MM_FF)
            {
                // Same as the three-place layout but with hundredths of a minute. 55.7558 gives
                // 45.348 minutes; 0.348 * 100 = 34.8 rounds to 35, producing 55°45.35'N.
                double d = Lat;

                char direction =
                    (IsLatitude) ? ((d >= 0) ? NORTH_DIRECTION: SOUTH_DIRECTION):
                    ((d >= 0) ? EAST_DIRECTION : WEST_DIRECTION);
               
                d = Math.Abs(d);

                int Degrees = (int)Math.Floor(d);
                d = (d - Math.Floor(d)) * MINUTES_IN_DEGREE;

                int Minutes = (int)Math.Floor(d);

                d = (d - Math.Floor(d)) * FRACTIONS_100_IN_MINUTE;
                int Fractions100 = (int)Math.Round(d);
                // Carries 100 hundredths into a minute. The minute check that follows can then
                // carry again into degrees.
                if (Fractions100 >= FRACTIONS_100_IN_MINUTE)
                {
                    Minutes ++;
                    Fractions100 -= FRACTIONS_100_IN_MINUTE;
                }
                if (Minutes >= MINUTES_IN_DEGREE)
                {
                    Degrees ++;
                    Minutes -= MINUTES_IN_DEGREE;
                }

                string DegreesString = Degrees.ToString().PadLeft(IsLatitude ? LATITUDE_DEGREES_LENGTH : LONGTITUDE_DEGREES_LENGTH, ZERO_CHAR);
                string MinutesString = Minutes.ToString().PadLeft(MINUTES_LENGTH, ZERO_CHAR);
                string Fractions100String = Fractions100.ToString().PadLeft(FRACTIONS_100_LENGTH, ZERO_CHAR);

                Result = DegreesString + DEGREE_CHARACTER + MinutesString + DOT_CHAR + Fractions100String + MINUTE_CHARACTER + direction;
            }

            else if (CoordinateFormat == UnitFormatsNT.COORDINATE_FORMAT.DDD_FFFFF)
            {
                // Decimal degrees with five places. 55.7558 gives 55 and 0.7558 * 100000 = 75580,
                // producing 55.75580°N; 0.00123 pads to 00123.
                double d = Lat;

                char direction =
                    (IsLatitude) ? ((d >= 0) ? NORTH_DIRECTION : SOUTH_DIRECTION):
                    ((d >= 0) ? EAST_DIRECTION : WEST_DIRECTION);
               
                d = Math.Abs(d);

                int Degrees = (int)Math.Floor(d);
                d =(d - Math.Floor(d)) * FRACTIONS_100000_IN_DEGREE;
                int FractionsDegree = (int)Math.Round(d);
                // A fraction rounding to 100000 becomes one more whole degree. There are no
                // minutes here, so this is the only carry.
                if (FractionsDegree >= FRACTIONS_100000_IN_DEGREE)
                {
                    Degrees ++;
                    FractionsDegree -= FRACTIONS_100000_IN_DEGREE;
                }
    

                string DegreesString = Degrees.ToString().PadLeft(IsLatitude ? LATITUDE_DEGREES_LENGTH : LONGTITUDE_DEGREES_LENGTH, ZERO_CHAR);
                string FractionsDegreeString = FractionsDegree.ToString().PadLeft(FRACTIONS_100000_LENGTH, ZERO_CHAR);

                // The degree sign follows the fraction, then the hemisphere letter.
                Result = DegreesString + DOT_CHAR + FractionsDegreeString + DEGREE_CHARACTER + direction;
            }

            return Result;
        }

        /// <summary>
        /// Converts km/h to the chosen speed unit by a single factor. Example: 100 km/h gives 54.00
        /// knots, 27.78 m/s or 62.14 mph. Any unlisted format returns 0.
        /// </summary>
        public static double ConvertSpeed(double speedInKmH, UnitFormatsNT.SPEED_FORMAT speedFormat)
        {
            if (speedFormat == UnitFormatsNT.SPEED_FORMAT.KILOMETERS_PER_HOUR)
                return speedInKmH;
            if (speedFormat == UnitFormatsNT.SPEED_FORMAT.KNOTS)
                return speedInKmH * KILEMETER_PER_HOUR_INTO_KNOTS;
            if (speedFormat == UnitFormatsNT.SPEED_FORMAT.METERS_PER_SECOND)
                return speedInKmH * KILEMETER_PER_HOUR_INTO_METERS_PER_SECOND;
            if (speedFormat == UnitFormatsNT.SPEED_FORMAT.MILES_PER_HOUR)
                return speedInKmH * KILEMETERS_INTO_STATUE_MILES;

            return 0;
        }
        /// <summary>
        /// Inverse of ConvertSpeed: it divides by the same factors, so 54 knots gives about 100
        /// km/h. Unlisted formats return 0.
        /// </summary>
        public static double ConvertSpeedInKmH(double speedValue, UnitFormatsNT.SPEED_FORMAT speedFormat)
        {
            if (speedFormat == UnitFormatsNT.SPEED_FORMAT.KILOMETERS_PER_HOUR)
                return speedValue;
            if (speedFormat == UnitFormatsNT.SPEED_FORMAT.KNOTS)
                return speedValue / KILEMETER_PER_HOUR_INTO_KNOTS;
            if (speedFormat == UnitFormatsNT.SPEED_FORMAT.METERS_PER_SECOND)
                return speedValue / KILEMETER_PER_HOUR_INTO_METERS_PER_SECOND;
            if (speedFormat == UnitFormatsNT.SPEED_FORMAT.MILES_PER_HOUR)
                return speedValue / KILEMETERS_INTO_STATUE_MILES;

            return 0;
        }

        /// <summary>
        /// Converts kilometers to the chosen distance unit. Kilometers pass through; 1.852 km gives
        /// 1.0 nautical mile; 1.609344 km gives 1.0 statute mile. FOOTS and YARDS return 0.
        /// </summary>
        public static double ConvertDistance(double distanceInKilometers, UnitFormatsNT.DISTANCE_FORMAT distanceFormat)
        {
            if (distanceFormat == UnitFormatsNT.DISTANCE_FORMAT.KILOMETERS)
                return distanceInKilometers;
            if (distanceFormat == UnitFormatsNT.DISTANCE_FORMAT.NAUTICAL_MILES)
                return distanceInKilometers * KILEMETERS_INTO_NAITICAL_MILES;
            if (distanceFormat == UnitFormatsNT.DISTANCE_FORMAT.STATUE_MILES)
                return distanceInKilometers * KILEMETERS_INTO_STATUE_MILES;

            return 0;
        }
        /// <summary>
        /// KILOMETERS returns whole meters, not kilometers. For example, 1234.6 gives "1235". The
        /// other formats convert meters to kilometers and then to the unit, rounded to two places:
        /// 1852 m in nautical miles gives "1.00".
        /// </summary>
        public static string ConvertDistanceMeters(double distanceInMeters, UnitFormatsNT.DISTANCE_FORMAT distanceFormat)
        {
            if (distanceFormat == UnitFormatsNT.DISTANCE_FORMAT.KILOMETERS)
               return ((int)Math.Round(distanceInMeters)).ToString();

            else return Math.Round(ConvertDistance(distanceInMeters / AMOUNT_METERS_IN_KILOMETER, distanceFormat), PRESISION_FOR_ROUNDING).ToString(ROUNDING_STRING_FORMAT);
        }

        /// <summary>
        /// Inverse of ConvertDistance, with the result in whole meters. 2.5 km gives 2500, 1
        /// nautical mile gives 1852, 1 statute mile gives 1609.344 and rounds to 1609. Unlisted
        /// formats return 0.
        /// </summary>
        public static int ConvertDistanceIntoMeters(double distance, UnitFormatsNT.DISTANCE_FORMAT distanceFormat)
        {
            if (distanceFormat == UnitFormatsNT.DISTANCE_FORMAT.KILOMETERS)
                return (int)Math.Round(distance * AMOUNT_METERS_IN_KILOMETER);

            if (distanceFormat == UnitFormatsNT.DISTANCE_FORMAT.NAUTICAL_MILES)
                return (int)Math.Round(distance * AMOUNT_METERS_IN_KILOMETER / KILEMETERS_INTO_NAITICAL_MILES);

            if (distanceFormat == UnitFormatsNT.DISTANCE_FORMAT.STATUE_MILES)
                return (int)Math.Round(distance * AMOUNT_METERS_IN_KILOMETER / KILEMETERS_INTO_STATUE_MILES);

            return 0;
        }
        /// <summary>
        /// Divides a small-unit value into big units: meters to kilometers, or feet to either mile.
        /// 2500 gives 2.5 km, and 2640 feet gives 0.5 statute miles. Unlisted formats return 0.
        /// </summary>
        public static double ConvertSmallUnitsIntoBigUnits(double distance, UnitFormatsNT.DISTANCE_FORMAT distanceFormat)
        {
            if (distanceFormat == UnitFormatsNT.DISTANCE_FORMAT.KILOMETERS)
                return distance / AMOUNT_METERS_IN_KILOMETER;

            if (distanceFormat == UnitFormatsNT.DISTANCE_FORMAT.NAUTICAL_MILES)
                return distance / AMOUNT_FOOTS_IN_NAUTICAL_MILE;

            if (distanceFormat == UnitFormatsNT.DISTANCE_FORMAT.STATUE_MILES)
                return distance / AMOUNT_FOOTS_IN_STATUE_MILE;

            return 0;
        }
        /// <summary>
        /// Multiplies by the same counts as ConvertSmallUnitsIntoBigUnits, so the two are inverses.
        /// 0.5 statute miles gives 2640 feet. Unlisted formats return 0.
        /// </summary>
        public static double ConvertDistanceIntoSmallUnits(double distance, UnitFormatsNT.DISTANCE_FORMAT distanceFormat)
        {
            if (distanceFormat == UnitFormatsNT.DISTANCE_FORMAT.KILOMETERS)
                return AMOUNT_METERS_IN_KILOMETER * distance;

            if (distanceFormat == UnitFormatsNT.DISTANCE_FORMAT.NAUTICAL_MILES)
                return AMOUNT_FOOTS_IN_NAUTICAL_MILE * distance;

            if (distanceFormat == UnitFormatsNT.DISTANCE_FORMAT.STATUE_MILES)
                return AMOUNT_FOOTS_IN_STATUE_MILE * distance;

            return 0;
        }

        /// <summary>
        /// Builds a distance label from meters. The number of digits kept depends on size, the
        /// decimal point is always a dot, and the unit name is localized. Short miles distances
        /// switch to feet. Formats without a branch return an empty string.
        /// </summary>
        public static string MakeDistancePresentattion(double distanceInMeters, UnitFormatsNT.DISTANCE_FORMAT distanceFormat)
        {
            if (distanceFormat == UnitFormatsNT.DISTANCE_FORMAT.KILOMETERS)
            {
                string result = string.Empty;

                int intD = 0;

                // Coarser steps for larger distances: below 1000 m whole meters, below 10000 the
                // nearest 10, below 100000 the nearest 100, otherwise the nearest 1000. Math.Round
                // rounds halves to even, so 2345 gives 234.5, which rounds to 234, giving 2340.
                if (distanceInMeters < AMOUNT_METERS_IN_KILOMETER)
                    intD = (int)Math.Round(distanceInMeters);
                else if (distanceInMeters < 10000)
                    intD = (int)Math.Round(distanceInMeters / 10) * 10;
                else if (distanceInMeters < 100000)
                    intD = (int)Math.Round(distanceInMeters / 100) * 100;
                else
                    intD = (int)Math.Round(distanceInMeters / AMOUNT_METERS_IN_KILOMETER) * 1000;

                // The branch is chosen on the rounded value, so 999.6 m rounds to 1000 and prints
                // "1.00" km. Below 10 km, the hundreds and tens show as two digits: 2347 rounds to
                // 2350, giving "2.35". Below 100 km, one digit is shown: 23456 rounds to 23500,
                // giving "23.5". Beyond that, 123456 gives "123".
                if (intD < FRACTIONS_1000_IN_MINUTE)
                    result = intD.ToString() + SPACE_CHAR + METERS_UNIT_NAME;
                else if (intD < 10000)
                    result = (intD / FRACTIONS_1000_IN_MINUTE).ToString()
                    + DOT_CHAR + ((intD - (intD / FRACTIONS_1000_IN_MINUTE) * FRACTIONS_1000_IN_MINUTE) / 10).ToString().PadLeft(FRACTIONS_100_LENGTH, ZERO_CHAR)
                    + SPACE_CHAR + KILOMETERS_UNIT_NAME;
                else if (intD < FRACTIONS_100000_IN_DEGREE)
                    result = (intD / FRACTIONS_1000_IN_MINUTE).ToString()
                    + DOT_CHAR + ((intD - (intD / FRACTIONS_1000_IN_MINUTE) * FRACTIONS_1000_IN_MINUTE) / FRACTIONS_100_IN_MINUTE).ToString()
                    + SPACE_CHAR + KILOMETERS_UNIT_NAME;
                else result = (intD / FRACTIONS_1000_IN_MINUTE).ToString()
                    + SPACE_CHAR + KILOMETERS_UNIT_NAME;

                return result;
            }
           

            if (distanceFormat == UnitFormatsNT.DISTANCE_FORMAT.NAUTICAL_MILES)
            {
                // The meters are converted to nautical miles, then rounded to two places below 10,
                // to one place below 100, and to whole numbers from 100 up.
                double intD = ConvertDistance(distanceInMeters / AMOUNT_METERS_IN_KILOMETER, (UnitFormatsNT.DISTANCE_FORMAT) distanceFormat);
                if (intD < 10)
                    intD = Math.Round(intD, PRESISION_FOR_ROUNDING);
                else if (intD < 100)
                    intD = Math.Round(intD, PRESISION_FOR_ROUNDING - 1);
                else
                    intD = Math.Round(intD);

                int newIntD = 0;
                string result = string.Empty;
                // Under half a mile the label switches to feet. The feet come from the
                // already-rounded miles, so they move in steps of about 61 ft: 500 m gives 0.27
                // nmi, and 0.27 * 6076.1 gives 1641 ft.
                if (intD < 0.5)
                {
                    newIntD = (int)Math.Round(intD * AMOUNT_FOOTS_IN_NAUTICAL_MILE);
                    return result = newIntD.ToString() + SPACE_CHAR + FEET_UNIT_NAME;
                }

                // Two decimals via integer hundredths. 5000 m gives 2.6998, which rounds to 2.70;
                // 270 then splits into "2" and "70". The tests use the rounded value, so 0.499
                // becomes 0.5 and prints "0.50" instead of feet.
                if (intD < 10)
                {
                    newIntD = (int)Math.Round(intD * FRACTIONS_100_IN_MINUTE);
                    result = (newIntD / FRACTIONS_100_IN_MINUTE).ToString()
                        + DOT_CHAR + (newIntD - (newIntD / FRACTIONS_100_IN_MINUTE) * FRACTIONS_100_IN_MINUTE).ToString().PadLeft(FRACTIONS_100_LENGTH, ZERO_CHAR)
                        + SPACE_CHAR + NAUTICAL_MILES_UNIT_NAME;
                    return result;
                }
                else

                    if (intD < 100)
                    {
                        // One decimal via integer tenths. 50000 m gives 26.998, which rounds to
                        // 27.0; 270 then splits into "27" and "0".
                        newIntD = (int)Math.Round(intD * 10);
                        result = (newIntD / 10).ToString()
                            + DOT_CHAR + (newIntD - (newIntD / 10) * 10).ToString()
                            + SPACE_CHAR + NAUTICAL_MILES_UNIT_NAME;
                        return result;
                    }
                    else


                        newIntD = (int)Math.Round(intD);
                // Whole miles. Because the tests use the rounded value, 99.96 rounds to 100.0 and
                // lands here as "100".
                result = newIntD.ToString()
                    + SPACE_CHAR + NAUTICAL_MILES_UNIT_NAME;

                return result;
            }

            if (distanceFormat == UnitFormatsNT.DISTANCE_FORMAT.STATUE_MILES)
            {
                // Same steps as the nautical-mile branch, using statute miles and 5280 feet per
                // mile.
                double intD = ConvertDistance(distanceInMeters / AMOUNT_METERS_IN_KILOMETER, (UnitFormatsNT.DISTANCE_FORMAT) distanceFormat);
                if (intD < 10)
                    intD = Math.Round(intD, PRESISION_FOR_ROUNDING);
                else if (intD < 100)
                    intD = Math.Round(intD, PRESISION_FOR_ROUNDING - 1);
                else
                    intD = Math.Round(intD);

                int newIntD = 0;
                string result = string.Empty;

                // 500 m gives 0.3107 statute miles, which rounds to 0.31; 0.31 * 5280 = 1636.8
                // rounds to 1637 ft.
                if (intD < 0.5)
                {
                    newIntD = (int)Math.Round(intD * AMOUNT_FOOTS_IN_STATUE_MILE);
                    return result = newIntD.ToString() + SPACE_CHAR + FEET_UNIT_NAME;
                }
                if (intD < 10)
                {
                    newIntD = (int)Math.Round(intD * FRACTIONS_100_IN_MINUTE);
                    result = (newIntD / FRACTIONS_100_IN_MINUTE).ToString()
                        + DOT_CHAR + (newIntD - (newIntD / FRACTIONS_100_IN_MINUTE) * FRACTIONS_100_IN_MINUTE).ToString().PadLeft(FRACTIONS_100_LENGTH, ZERO_CHAR)
                        + SPACE_CHAR + STATUE_MILES_UNIT_NAME;
                    return result;
                }
                else

                    if (intD < 100)
                    {
                        newIntD = (int)Math.Round(intD * 10);
                        result = (newIntD / 10).ToString()
                            + DOT_CHAR + (newIntD - (newIntD / 10) * 10).ToString()
                            + SPACE_CHAR + STATUE_MILES_UNIT_NAME;
                        return result;
                    }
                    else


                        newIntD = (int)Math.Round(intD);
                result = newIntD.ToString()
                    + SPACE_CHAR + STATUE_MILES_UNIT_NAME;

                return result;
            }
            // Returned for KILOMETERS-free paths such as FOOTS and YARDS, which have no branch.
            return string.Empty;
           
        }
        /// <summary>
        /// Builds a speed label from km/h for the two formats it handles. Other formats return an
        /// empty string. Each result passes through AlgorithmsNT.SetCurrentNumberSeparator before
        /// it is returned.
        /// </summary>
        public static string MakeSpeedPresentation(double SpeedInKilometers, UnitFormatsNT.SPEED_FORMAT SpeedFormat)
        {
            string result = string.Empty;
            if (SpeedFormat == UnitFormatsNT.SPEED_FORMAT.KILOMETERS_PER_HOUR)
            {
                double SpeedInCurrentFormat = 0;
                // One decimal below 100 and whole numbers above. The threshold is tested before
                // rounding, so 45.67 gives "45.7", 99.97 gives "100.0" and 123.4 gives "123".
                if (SpeedInKilometers < 100)
                {
                    SpeedInCurrentFormat = Math.Round(SpeedInKilometers, 1);
                    result = SpeedInCurrentFormat.ToString("f1") + SPACE_CHAR + KILOMETERS_PER_HOUR_UNIT_NAME;
                }
                else
                {
                    SpeedInCurrentFormat = Math.Round(SpeedInKilometers);
                    result = SpeedInCurrentFormat.ToString("f0") + SPACE_CHAR + KILOMETERS_PER_HOUR_UNIT_NAME;
                }
                return AlgorithmsNT.SetCurrentNumberSeparator(result);
            }

            if (SpeedFormat == UnitFormatsNT.SPEED_FORMAT.MILES_PER_HOUR)
            {
                // The 100 threshold applies to the converted mph value. 100 km/h gives 62.14,
                // shown as "62.1"; 200 km/h gives 124.27, shown as "124".
                double SpeedInCurrentFormat = ConvertSpeed(SpeedInKilometers, SpeedFormat);
                if (SpeedInCurrentFormat < 100)
                {
                    SpeedInCurrentFormat = Math.Round(SpeedInCurrentFormat, 1);
                    result = SpeedInCurrentFormat.ToString("f1") + SPACE_CHAR + MILES_PER_HOUR_UNIT_NAME;
                }
                else
                {
                    SpeedInCurrentFormat = Math.Round(SpeedInCurrentFormat);
                    result = SpeedInCurrentFormat.ToString("f0") + SPACE_CHAR + MILES_PER_HOUR_UNIT_NAME;
                }
                return AlgorithmsNT.SetCurrentNumberSeparator(result);
            }
            return string.Empty;
            
        }


        /// <summary>
        /// Builds an altitude label from meters using the same thresholds, rounding steps and
        /// layouts as MakeDistancePresentattion. The differences are that the format comes from
        /// ALTITUDE_FORMAT, and each branch passes the matching DISTANCE_FORMAT to ConvertDistance
        /// itself.
        /// </summary>
        public static string MakeAltitudePresentattion(double altitudeInMeters, UnitFormatsNT.ALTITUDE_FORMAT altitudeFormat)
        {
            if (altitudeFormat == UnitFormatsNT.ALTITUDE_FORMAT.KILOMETERS)
            {
                string result = string.Empty;

                int intD = 0;

                // Same buckets as for distance: 8765 m rounds to 8770 and prints "8.77" km, while
                // 12345 m rounds to 12300 and prints "12.3".
                if (altitudeInMeters < AMOUNT_METERS_IN_KILOMETER)
                    intD = (int)Math.Round(altitudeInMeters);
                else if (altitudeInMeters < 10000)
                    intD = (int)Math.Round(altitudeInMeters / 10) * 10;
                else if (altitudeInMeters < 100000)
                    intD = (int)Math.Round(altitudeInMeters / 100) * 100;
                else
                    intD = (int)Math.Round(altitudeInMeters / AMOUNT_METERS_IN_KILOMETER) * 1000;

                if (intD < FRACTIONS_1000_IN_MINUTE)
                    result = intD.ToString() + SPACE_CHAR + METERS_UNIT_NAME;
                else if (intD < 10000)
                    result = (intD / FRACTIONS_1000_IN_MINUTE).ToString()
                    + DOT_CHAR + ((intD - (intD / FRACTIONS_1000_IN_MINUTE) * FRACTIONS_1000_IN_MINUTE) / 10).ToString().PadLeft(FRACTIONS_100_LENGTH, ZERO_CHAR)
                    + SPACE_CHAR + KILOMETERS_UNIT_NAME;
                else if (intD < FRACTIONS_100000_IN_DEGREE)
                    result = (intD / FRACTIONS_1000_IN_MINUTE).ToString()
                    + DOT_CHAR + ((intD - (intD / FRACTIONS_1000_IN_MINUTE) * FRACTIONS_1000_IN_MINUTE) / FRACTIONS_100_IN_MINUTE).ToString()
                    + SPACE_CHAR + KILOMETERS_UNIT_NAME;
                else result = (intD / FRACTIONS_1000_IN_MINUTE).ToString()
                    + SPACE_CHAR + KILOMETERS_UNIT_NAME;

                return result;
            }

            if (altitudeFormat == UnitFormatsNT.ALTITUDE_FORMAT.NAUTICAL_MILES)
            {
                // The fixed NAUTICAL_MILES argument selects the conversion, because an
                // ALTITUDE_FORMAT value cannot be passed to ConvertDistance.
                double intD = ConvertDistance(altitudeInMeters / AMOUNT_METERS_IN_KILOMETER, UnitFormatsNT.DISTANCE_FORMAT.NAUTICAL_MILES);
                if (intD < 10)
                    intD = Math.Round(intD, PRESISION_FOR_ROUNDING);
                else if (intD < 100)
                    intD = Math.Round(intD, PRESISION_FOR_ROUNDING - 1);
                else
                    intD = Math.Round(intD);

                int newIntD = 0;
                string result = string.Empty;
                if (intD < 0.5)
                {
                    newIntD = (int)Math.Round(intD * AMOUNT_FOOTS_IN_NAUTICAL_MILE);
                    return result = newIntD.ToString() + SPACE_CHAR + FEET_UNIT_NAME;
                }

                if (intD < 10)
                {
                    newIntD = (int)Math.Round(intD * FRACTIONS_100_IN_MINUTE);
                    result = (newIntD / FRACTIONS_100_IN_MINUTE).ToString()
                        + DOT_CHAR + (newIntD - (newIntD / FRACTIONS_100_IN_MINUTE) * FRACTIONS_100_IN_MINUTE).ToString().PadLeft(FRACTIONS_100_LENGTH, ZERO_CHAR)
                        + SPACE_CHAR + NAUTICAL_MILES_UNIT_NAME;
                    return result;
                }
                else

                    if (intD < 100)
                    {
                        newIntD = (int)Math.Round(intD * 10);
                        result = (newIntD / 10).ToString()
                            + DOT_CHAR + (newIntD - (newIntD / 10) * 10).ToString()
                            + SPACE_CHAR + NAUTICAL_MILES_UNIT_NAME;
                        return result;
                    }
                    else


                        newIntD = (int)Math.Round(intD);
                result = newIntD.ToString()
                    + SPACE_CHAR + NAUTICAL_MILES_UNIT_NAME;

                return result;
            }

            if (altitudeFormat == UnitFormatsNT.ALTITUDE_FORMAT.STATUE_MILES)
            {
                // Statute-mile altitude: below half a mile it shows feet at 5280 per mile,
                // otherwise two, one or no decimals as in the distance branch.
                double intD = ConvertDistance(altitudeInMeters / AMOUNT_METERS_IN_KILOMETER, UnitFormatsNT.DISTANCE_FORMAT.STATUE_MILES);
                if (intD < 10)
                    intD = Math.Round(intD, PRESISION_FOR_ROUNDING);
                else if (intD < 100)
                    intD = Math.Round(intD, PRESISION_FOR_ROUNDING - 1);
                else
                    intD = Math.Round(intD);

                int newIntD = 0;
                string result = string.Empty;

                if (intD < 0.5)
                {
                    newIntD = (int)Math.Round(intD * AMOUNT_FOOTS_IN_STATUE_MILE);
                    return result = newIntD.ToString() + SPACE_CHAR + FEET_UNIT_NAME;
                }
                if (intD < 10)
                {
                    newIntD = (int)Math.Round(intD * FRACTIONS_100_IN_MINUTE);
                    result = (newIntD / FRACTIONS_100_IN_MINUTE).ToString()
                        + DOT_CHAR + (newIntD - (newIntD / FRACTIONS_100_IN_MINUTE) * FRACTIONS_100_IN_MINUTE).ToString().PadLeft(FRACTIONS_100_LENGTH, ZERO_CHAR)
                        + SPACE_CHAR + STATUE_MILES_UNIT_NAME;
                    return result;
                }
                else

                    if (intD < 100)
                    {
                        newIntD = (int)Math.Round(intD * 10);
                        result = (newIntD / 10).ToString()
                            + DOT_CHAR + (newIntD - (newIntD / 10) * 10).ToString()
                            + SPACE_CHAR + STATUE_MILES_UNIT_NAME;
                        return result;
                    }
                    else


                        newIntD = (int)Math.Round(intD);
                result = newIntD.ToString()
                    + SPACE_CHAR + STATUE_MILES_UNIT_NAME;

                return result;
            }
            // Reached only by altitude formats outside the three listed ones.
            return string.Empty;
        }


        /// <summary>
        /// Converts centimeters to the depth unit. 250 cm gives 2.5 m, and 100 cm gives 3.28 ft.
        /// Unlisted formats return 0.
        /// </summary>
        public static double ConvertDepth(double depthInCentimeters, UnitFormatsNT.DEPTH_FORMAT depthFormat)
        {
            if (depthFormat == UnitFormatsNT.DEPTH_FORMAT.CENTIMETERS)
                return depthInCentimeters;
            if (depthFormat == UnitFormatsNT.DEPTH_FORMAT.METERS)
                return depthInCentimeters * CENTIMETERS_INTO_METERS;
            if (depthFormat == UnitFormatsNT.DEPTH_FORMAT.FEET)
                return depthInCentimeters * CENTIMETERS_INTO_FOOTS;

            return 0;
        }

        /// <summary>
        /// Centimeters print as a whole number. Other units print with two decimals using the
        /// current culture: 250 cm in meters gives "2.50", and 100 cm in feet gives "3.28".
        /// </summary>
        public static string ConvertDepthSantimeters(double depthInCentimeters, UnitFormatsNT.DEPTH_FORMAT depthFormat)
        {
            if (depthFormat == UnitFormatsNT.DEPTH_FORMAT.CENTIMETERS)
                return ((int)Math.Round(depthInCentimeters)).ToString();

            else return Math.Round(ConvertDepth(depthInCentimeters, depthFormat), PRESISION_FOR_ROUNDING).ToString(ROUNDING_STRING_FORMAT);
        }
        /// <summary>
        /// Inverse of ConvertDepth, with the result in whole centimeters. 2.5 m gives 250, and 1 ft
        /// gives 30.48, which rounds to 30. Unlisted formats return 0.
        /// </summary>
        public static int ConvertDepthIntoSantimeters(double depth, UnitFormatsNT.DEPTH_FORMAT depthFormat)
        {
            if (depthFormat == UnitFormatsNT.DEPTH_FORMAT.CENTIMETERS)
                return (int)Math.Round(depth);

            if (depthFormat == UnitFormatsNT.DEPTH_FORMAT.METERS)
                return (int)Math.Round(depth / CENTIMETERS_INTO_METERS);

            if (depthFormat == UnitFormatsNT.DEPTH_FORMAT.FEET)
                return (int)Math.Round(depth / CENTIMETERS_INTO_FOOTS);

            return 0;
        }

        /// <summary>
        /// Maps each speed format to its localized label, or an empty string for an unlisted value.
        /// </summary>
        public static string SpeedUnitName(UnitFormatsNT.SPEED_FORMAT speedFormat)
        {
            if (speedFormat == UnitFormatsNT.SPEED_FORMAT.KILOMETERS_PER_HOUR)
                return KILOMETERS_PER_HOUR_UNIT_NAME;
            if (speedFormat == UnitFormatsNT.SPEED_FORMAT.KNOTS)
                return KNOTS_UNIT_NAME;
            if (speedFormat == UnitFormatsNT.SPEED_FORMAT.METERS_PER_SECOND)
                return METERS_PER_SECOND_UNIT_NAME;
            if (speedFormat == UnitFormatsNT.SPEED_FORMAT.MILES_PER_HOUR)
                return MILES_PER_HOUR_UNIT_NAME;

            return string.Empty;
        }
        /// <summary>
        /// Only the three distance formats with conversions have a label. FOOTS and YARDS get an
        /// empty string.
        /// </summary>
        public static string DistanceUnitName(UnitFormatsNT.DISTANCE_FORMAT distanceFormat)
        {
            if (distanceFormat == UnitFormatsNT.DISTANCE_FORMAT.KILOMETERS)
                return KILOMETERS_UNIT_NAME;
            if (distanceFormat == UnitFormatsNT.DISTANCE_FORMAT.NAUTICAL_MILES)
                return NAUTICAL_MILES_UNIT_NAME;
            if (distanceFormat == UnitFormatsNT.DISTANCE_FORMAT.STATUE_MILES)
                return STATUE_MILES_UNIT_NAME;

            return string.Empty;
        }

        /// <summary>
        /// Centimeters use the fixed "cm" label, while meters and feet reuse the localized
        /// small-distance labels.
        /// </summary>
        public static string DepthUnitName(UnitFormatsNT.DEPTH_FORMAT depthFormat)
        {
            if (depthFormat == UnitFormatsNT.DEPTH_FORMAT.CENTIMETERS)
                return CENTIMETERS_UNIT_NAME;
            if (depthFormat == UnitFormatsNT.DEPTH_FORMAT.METERS)
                return METERS_UNIT_NAME;
            if (depthFormat == UnitFormatsNT.DEPTH_FORMAT.FEET)
                return FEET_UNIT_NAME;

            return string.Empty;
        }

        #endregion

        #region XML work

        /// <summary>
        /// Node name written by SaveIntoXml around the five items.
        /// </summary>
        public const string UNIT_FORMATS_NODE_NAME = "UnitFormats";

        private const string VALUE_XML_ATTRIBUTE = "Value";


        /// <summary>
        /// Each element name below pairs with its value strings. LoadFromXml compares both exactly
        /// and case-sensitively, so renaming one breaks loading of settings already saved.
        /// </summary>
        private const string COORDINATES_XML_ELEMENT = "Coordinates";

        private const string COORDINATES_DDD_MM_SS_VALUE = "DDD_MM_SS";
        private const string COORDINATES_DDD_MM_FFF_VALUE = "DDD_MM_FFF";
        private const string COORDINATES_DDD_MM_FF_VALUE = "DDD_MM_FF";
        private const string COORDINATES_DDD_FFFFF_VALUE = "DDD_FFFFF";

        private const string SPEED_XML_ELEMENT = "Speed";

        private const string SPEED_KILOMETERS_PER_HOUR_VALUE = "KilometersPerHour";
        private const string SPEED_KNOTS_VALUE = "Knots";
        private const string SPEED_METERS_PER_SECOND_VALUE = "MetersPerSecond";
        private const string SPEED_MILES_PER_HOUR_VALUE = "MilesPerHour";

        private const string DISTANCE_XML_ELEMENT = "Distance";

        private const string DISTANCE_KILOMETERS_VALUE = "Kilometers";
        private const string DISTANCE_NAUTICAL_MILES_VALUE = "NauticalMiles";
        private const string DISTANCE_STATUE_MILES_VALUE = "StatueMiles";
        
        private const string DEPTH_XML_ELEMENT = "Depth";

        private const string DEPTH_CENTIMETERS_VALUE = "Centimeters";
        private const string DEPTH_METERS_VALUE = "Meters";
        private const string DEPTH_FEET_VALUE = "Feet";
        /// <summary>
        /// The altitude values repeat the distance strings. They stay distinct because they are
        /// read only under the Altitude element.
        /// </summary>
        private const string ALTITUDE_XML_ELEMENT = "Altitude";
        private const string ALTITUDE_KILOMETERS_VALUE = "Kilometers";
        private const string ALTITUDE_NAUTICAL_MILES_VALUE = "NauticalMiles";
        private const string ALTITUDE_STATUE_MILES_VALUE = "StatueMiles";

        /// <summary>
        /// Reads tags one at a time through NTWrapper and applies each recognised name/value pair
        /// to its field. Unknown names or values are skipped, and a later tag of the same name
        /// overrides an earlier one. Fields not found keep their previous values, and no
        /// OnChangedEvent is raised.
        /// </summary>
        public void LoadFromXml()
        {
            int result = 1;
            int tagId = 1;
            // Buffers for the tag name and value. Their capacity of 260 is passed to the wrapper
            // as the size it may fill.
            StringBuilder strParamName = new StringBuilder(260);
            StringBuilder strParamValue = new StringBuilder(260);
            // Loops while the read result is positive. tagId is passed by reference, so its value
            // carries from one call to the next.
            while (result > 0)
            {
                
                try
                {
                    result = NTWrapper.NT_XMLReadTag(strParamName, strParamName.Capacity, strParamValue, strParamValue.Capacity,
                                                 ref tagId);
                    // A zero result ends loading before the buffers are inspected. A negative
                    // result is still matched once, then ends the loop.
                    if (result == 0)
                        return;
                    // The name checks are independent ifs, but a tag has one name, so at most one
                    // block applies per read.
                    if (strParamName.ToString() == COORDINATES_XML_ELEMENT)
                    {
                        if (strParamValue.ToString() == COORDINATES_DDD_MM_SS_VALUE)
                            m_CoordinateFormat = UnitFormatsNT.COORDINATE_FORMAT.DDD_MM_SS;
                        else if (strParamValue.ToString() == COORDINATES_DDD_MM_FFF_VALUE)
                            m_CoordinateFormat = UnitFormatsNT.COORDINATE_FORMAT.DDD_MM_FFF;
                        else if (strParamValue.ToString() == COORDINATES_DDD_MM_FF_VALUE)
                            m_CoordinateFormat = UnitFormatsNT.COORDINATE_FORMAT.DDD_MM_FF;
                        else if (strParamValue.ToString() == COORDINATES_DDD_FFFFF_VALUE)
                            m_CoordinateFormat = UnitFormatsNT.COORDINATE_FORMAT.DDD_FFFFF;
                    }

                    if (strParamName.ToString() == SPEED_XML_ELEMENT)
                    {
                        if (strParamValue.ToString() == SPEED_KILOMETERS_PER_HOUR_VALUE)
                            m_SpeedFormat = UnitFormatsNT.SPEED_FORMAT.KILOMETERS_PER_HOUR;
                        else if (strParamValue.ToString() == SPEED_KNOTS_VALUE)
                            m_SpeedFormat = UnitFormatsNT.SPEED_FORMAT.KNOTS;
                        else if (strParamValue.ToString() == SPEED_METERS_PER_SECOND_VALUE)
                            m_SpeedFormat = UnitFormatsNT.SPEED_FORMAT.METERS_PER_SECOND;
                        else if (strParamValue.ToString() == SPEED_MILES_PER_HOUR_VALUE)
                            m_SpeedFormat = UnitFormatsNT.SPEED_FORMAT.MILES_PER_HOUR;
                    }

                    if (strParamName.ToString() == DISTANCE_XML_ELEMENT)
                    {
                        if (strParamValue.ToString() == DISTANCE_KILOMETERS_VALUE)
                            m_DistanceFormat = UnitFormatsNT.DISTANCE_FORMAT.KILOMETERS;
                        else if (strParamValue.ToString() == DISTANCE_NAUTICAL_MILES_VALUE)
                            m_DistanceFormat = UnitFormatsNT.DISTANCE_FORMAT.NAUTICAL_MILES;
                        else if (strParamValue.ToString() == DISTANCE_STATUE_MILES_VALUE)
                            m_DistanceFormat = UnitFormatsNT.DISTANCE_FORMAT.STATUE_MILES;
                    }

                    if (strParamName.ToString() == DEPTH_XML_ELEMENT)
                    {
                        if (strParamValue.ToString() == DEPTH_CENTIMETERS_VALUE)
                            m_DepthFormat = UnitFormatsNT.DEPTH_FORMAT.CENTIMETERS;
                        else if (strParamValue.ToString() == DEPTH_METERS_VALUE)
                            m_DepthFormat = UnitFormatsNT.DEPTH_FORMAT.METERS;
                        else if (strParamValue.ToString() == DEPTH_FEET_VALUE)
                            m_DepthFormat = UnitFormatsNT.DEPTH_FORMAT.FEET;
                    }

                    if (strParamName.ToString() == ALTITUDE_XML_ELEMENT)
                    {
                        if (strParamValue.ToString() == ALTITUDE_KILOMETERS_VALUE)
                            m_AltitudeFormat = UnitFormatsNT.ALTITUDE_FORMAT.KILOMETERS;
                        else if (strParamValue.ToString() == ALTITUDE_NAUTICAL_MILES_VALUE)
                            m_AltitudeFormat = UnitFormatsNT.ALTITUDE_FORMAT.NAUTICAL_MILES;
                        else if (strParamValue.ToString() == ALTITUDE_STATUE_MILES_VALUE)
                            m_AltitudeFormat = UnitFormatsNT.ALTITUDE_FORMAT.STATUE_MILES;
                    }
                }
                catch
                {
                    // Any exception from the read or the matching ends the loop quietly. Formats
                    // applied before the failure are kept.
                    result = 0;
                }
            }
        }

        /// <summary>
        /// Writes one name/value item through NTWrapper. Items must be written between the opening
        /// node tag and NT_XMLStopWriteTag.
        /// </summary>
        private void SaveItemIntoXml(string ParameterXmlName, string ParameterValue)
        {
            NTWrapper.NT_XMLWriteTagWithValue(ParameterXmlName, ParameterValue, 1);
        }

        /// <summary>
        /// Writes the UnitFormats node with the five current formats, using the strings LoadFromXml
        /// accepts, so a saved instance loads back to the same values. The exception is a FOOTS or
        /// YARDS distance, which is written as an empty value that loading ignores.
        /// </summary>
        public void SaveIntoXml()
        {
            // Opens the node before any item. The matching NT_XMLStopWriteTag at the end closes
            // it, so the two calls must stay paired.
            NTWrapper.NT_XMLWriteTag(UNIT_FORMATS_NODE_NAME, 0);
            
            // Each value starts empty and stays empty for an unlisted enum value. The item is
            // still written in that case.
            string CoordinatesParameterValue = string.Empty;
            if (CoordinateFormat == UnitFormatsNT.COORDINATE_FORMAT.DDD_MM_SS)
                CoordinatesParameterValue = COORDINATES_DDD_MM_SS_VALUE;
            if (CoordinateFormat == UnitFormatsNT.COORDINATE_FORMAT.DDD_MM_FFF)
                CoordinatesParameterValue = COORDINATES_DDD_MM_FFF_VALUE;
            if (CoordinateFormat == UnitFormatsNT.COORDINATE_FORMAT.DDD_MM_FF)
                CoordinatesParameterValue = COORDINATES_DDD_MM_FF_VALUE;
            if (CoordinateFormat == UnitFormatsNT.COORDINATE_FORMAT.DDD_FFFFF)
                CoordinatesParameterValue = COORDINATES_DDD_FFFFF_VALUE;

            this.SaveItemIntoXml(COORDINATES_XML_ELEMENT, CoordinatesParameterValue);

            string SpeedParametrValue = string.Empty;
            if (SpeedFormat == UnitFormatsNT.SPEED_FORMAT.KILOMETERS_PER_HOUR)
                SpeedParametrValue = SPEED_KILOMETERS_PER_HOUR_VALUE;
            if (SpeedFormat == UnitFormatsNT.SPEED_FORMAT.KNOTS)
                SpeedParametrValue = SPEED_KNOTS_VALUE;
            if (SpeedFormat == UnitFormatsNT.SPEED_FORMAT.METERS_PER_SECOND)
                SpeedParametrValue = SPEED_METERS_PER_SECOND_VALUE;
            if (SpeedFormat == UnitFormatsNT.SPEED_FORMAT.MILES_PER_HOUR)
                SpeedParametrValue = SPEED_MILES_PER_HOUR_VALUE;

            this.SaveItemIntoXml(SPEED_XML_ELEMENT, SpeedParametrValue);


            string DistanceValue = string.Empty;
            if (DistanceFormat == UnitFormatsNT.DISTANCE_FORMAT.KILOMETERS)
                DistanceValue = DISTANCE_KILOMETERS_VALUE;
            if (DistanceFormat == UnitFormatsNT.DISTANCE_FORMAT.NAUTICAL_MILES)
                DistanceValue = DISTANCE_NAUTICAL_MILES_VALUE;
            if (DistanceFormat == UnitFormatsNT.DISTANCE_FORMAT.STATUE_MILES)
                DistanceValue = DISTANCE_STATUE_MILES_VALUE;

            this.SaveItemIntoXml(DISTANCE_XML_ELEMENT, DistanceValue);

            string DepthValue = string.Empty;
            if (DepthFormat == UnitFormatsNT.DEPTH_FORMAT.CENTIMETERS)
                DepthValue = DEPTH_CENTIMETERS_VALUE;
            if (DepthFormat == UnitFormatsNT.DEPTH_FORMAT.METERS)
                DepthValue = DEPTH_METERS_VALUE;
            if (DepthFormat == UnitFormatsNT.DEPTH_FORMAT.FEET)
                DepthValue = DEPTH_FEET_VALUE;

            this.SaveItemIntoXml(DEPTH_XML_ELEMENT, DepthValue);

            string AltitudeValue = string.Empty;
            if (AltitudeFormat == UnitFormatsNT.ALTITUDE_FORMAT.KILOMETERS)
                AltitudeValue = ALTITUDE_KILOMETERS_VALUE;
            if (AltitudeFormat == UnitFormatsNT.ALTITUDE_FORMAT.NAUTICAL_MILES)
                AltitudeValue = ALTITUDE_NAUTICAL_MILES_VALUE;
            if (AltitudeFormat == UnitFormatsNT.ALTITUDE_FORMAT.STATUE_MILES)
                AltitudeValue = ALTITUDE_STATUE_MILES_VALUE;

            this.SaveItemIntoXml(ALTITUDE_XML_ELEMENT, AltitudeValue);

            // Closes the node opened at the start, after all five items are written.
            NTWrapper.NT_XMLStopWriteTag();

        }



        #endregion

    }
}
