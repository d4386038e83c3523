/*
 * Holds a map position as two integers and provides equality checks, copying, proximity tests and
 * persistence. The screen-based IsNear overloads and IsOnBottomSide project the stored longitude
 * and latitude to pixels with MapLibrary.NTWrapper.cmMerc2Screen, flip Y inside a screen rectangle
 * and then compare offsets. The distance-based IsNear leaves the measurement to
 * NT_CalculateDistance. XML and binary persistence both handle latitude before longitude, so the
 * load methods expect the order the save methods produce.
 */
using System;
using System.Text;

using ZenriTix.OBTATIX.FenteNor.WindowsCE;

namespace ZenriTix.OBTATIX.FenteNor.BaseTypes
{
    public class LocationNT : IDisposable
    {
        private const string LATITUDE_XML_NODE = "Latitude";
        private const string LONGITUDE_XML_NODE = "Longitude";
        public const string LOCATION_NODE_NAME = "Location";

        private int m_Latitude = 0;
        private int m_Longitude = 0;
		/// <summary>
		/// Scratch buffer shared by every instance; SaveIntoStream refills it before each Write, so
		/// its contents only matter right after ConvertIntIntoBytes.
		/// </summary>
		private static byte[] INT_BYTE_ARRAY = new byte[4];

        public static LocationNT Empty
        {
            // A new instance is built on every read, so a caller that changes the result does not
            // affect other users of Empty.
            get { return new LocationNT(0, 0); }
        }

        public LocationNT(int Latitude, int Longitude)
        {
            m_Latitude = Latitude;
            m_Longitude = Longitude;
        }

        public virtual void Dispose()
        {
        }

        public virtual int Latitude
        {
            get { return m_Latitude; }
            set { m_Latitude = value; }
        }

        public virtual int Longitude
        {
            get { return m_Longitude; }
            set { m_Longitude = value; }
        }

        /// <summary>
        /// Field-by-field comparison through the virtual getters; the argument must not be null.
        /// </summary>
        public virtual bool IsEqual(LocationNT Location)
        {
            if (Latitude != Location.Latitude)
                return false;
            if (Longitude != Location.Longitude)
                return false;
            return true;
        }

        public virtual void CopyTo(LocationNT Location)
        {
            // Writes the target's backing fields directly, so virtual setters overridden on the
            // target are not run.
            Location.m_Latitude = this.Latitude;
            Location.m_Longitude = this.Longitude;
        }

        public virtual void CopyFrom(LocationNT Location)
        {
            this.m_Latitude = Location.Latitude;
            this.m_Longitude = Location.Longitude;
        }

        public virtual bool IsNear(System.Drawing.Point Location, int PixelThreshold, System.Drawing.Rectangle ScreenRectangle,
                out double CalculatedDistance)
        {
            CalculatedDistance = 0;

            Int32 X = 0, Y = 0;
            // Longitude goes in as the X input and latitude as the Y input; on any non-success
            // code the point counts as not near and CalculatedDistance stays 0.
            MapLibrary.NTWrapper.cmErr result = MapLibrary.NTWrapper.cmMerc2Screen(this.Longitude, this.Latitude, ref X, ref Y);

            if (result != MapLibrary.NTWrapper.cmErr.cm_NO_ERROR)
                return false;

            X = ScreenRectangle.X + X;
            // The library's Y is flipped against the rectangle height and then offset, e.g. Height
            // 240, Y 40 and rectangle Y 20 give 20 + 200 = 220; the short cast truncates to 16
            // bits.
            Y = ScreenRectangle.Y + unchecked((short) (ScreenRectangle.Height - Y));

            int DiffX = Math.Abs(Location.X - X);
            int DiffY = Math.Abs(Location.Y - Y);
            // Cheap per-axis rejection before the square root; the circular test below still
            // rejects corners, e.g. threshold 10 with offsets 8 and 8 passes here but the distance
            // of about 11.3 fails.
            if (DiffX > PixelThreshold || DiffY > PixelThreshold)
                return false;

            double DiffDistance = Math.Sqrt(DiffX*DiffX + DiffY*DiffY);
            if (DiffDistance > PixelThreshold)
                return false;

            CalculatedDistance = DiffDistance;

            return true;
        }

        public virtual bool IsNear(LocationNT Location, int PixelThreshold, System.Drawing.Rectangle ScreenRectangle,
                out double CalculatedDistance)
        {
            CalculatedDistance = 0;

            Int32 X = 0, Y = 0;
            // Both locations use the same projection and flip, so only their pixel separation
            // decides the result.
            MapLibrary.NTWrapper.cmErr result = MapLibrary.NTWrapper.cmMerc2Screen(this.Longitude, this.Latitude, ref X, ref Y);

            if (result != MapLibrary.NTWrapper.cmErr.cm_NO_ERROR)
                return false;
 
            X = ScreenRectangle.X + X;
            Y = ScreenRectangle.Y + unchecked((short) (ScreenRectangle.Height - Y));

            Int32 X1 = 0, Y1 = 0;
            result = MapLibrary.NTWrapper.cmMerc2Screen(Location.Longitude, Location.Latitude, ref X1, ref Y1);

            if (result != MapLibrary.NTWrapper.cmErr.cm_NO_ERROR)
                return false;
 
            X1 = ScreenRectangle.X + X1;
            Y1 = ScreenRectangle.Y + unchecked((short) (ScreenRectangle.Height - Y1));
            
            int DiffX = Math.Abs(X1 - X);
            int DiffY = Math.Abs(Y1 - Y);
            if (DiffX > PixelThreshold || DiffY > PixelThreshold)
                return false;

            double DiffDistance = Math.Sqrt(DiffX*DiffX + DiffY*DiffY);
            if (DiffDistance > PixelThreshold)
                return false;

            CalculatedDistance = DiffDistance;

            return true;
        }

        public virtual bool IsNear(LocationNT Location, double DistanceThreshold,
                out double CalculatedDistance)
        {
            CalculatedDistance = 0;

            MapLibrary.NTWrapper.NT_CalculateDistance(Latitude, Longitude, Location.Latitude, Location.Longitude,
                ref CalculatedDistance);
                
            // Inclusive test: a distance equal to the threshold counts as near.
            return (CalculatedDistance <= DistanceThreshold);
        }

        public bool IsOnBottomSide() // when on bottom half of screen
        {
            Int32 X = 0, Y = 0;
            MapLibrary.NTWrapper.cmErr result = MapLibrary.NTWrapper.cmMerc2Screen(this.Longitude, this.Latitude, ref X, ref Y);
            if (result != MapLibrary.NTWrapper.cmErr.cm_NO_ERROR)
                return false;

            // Takes the map panel singleton's rectangle instead of a parameter, so the answer
            // follows the panel's current layout.
            System.Drawing.Rectangle ScreenRectangle = ZenriTix.OBTATIX.FenteNor.Panels.MapPanelNT.Instance.Rectangle;
            X = ScreenRectangle.X + X;
            Y = ScreenRectangle.Y + unchecked((short)(ScreenRectangle.Height - Y));

            // Strictly below the midpoint; a point exactly on the middle row, or one that failed
            // to project, reports false.
            return (Y > ScreenRectangle.Y + ScreenRectangle.Height / 2);
        }

        public virtual void Draw(BitmapNT SurfaceBitmap, System.Drawing.Rectangle ScreenRectangle)
        {
        }

        public virtual void LoadFromXml()
        {
            int flag = 1;
            int attrFlag = 1;
            StringBuilder tagName = new StringBuilder(260);
            StringBuilder tagValue = new StringBuilder(260);
            // Reads tags one at a time until NT_XMLReadTag returns 0; tags other than Latitude and
            // Longitude are skipped.
            while (flag > 0)
            {
                try
                {
                    flag = MapLibrary.NTWrapper.NT_XMLReadTag(tagName, tagName.Capacity, tagValue, tagValue.Capacity, ref attrFlag);
                    if (flag == 0) break;
                    if (tagName.ToString() == LATITUDE_XML_NODE) { int v = int.Parse(tagValue.ToString()); this.Latitude = v; }
                    else if (tagName.ToString() == LONGITUDE_XML_NODE) { int v = int.Parse(tagValue.ToString()); this.Longitude = v; }
                }
                catch
                {
                    // A parse failure ends the loop quietly and keeps any value already read.
                    flag = 0;
                }
            }
        }

        public virtual void SaveIntoXml()
        {
            // Opens the Location element; the two child items must be written before
            // NT_XMLStopWriteTag closes it.
            MapLibrary.NTWrapper.NT_XMLWriteTag(LOCATION_NODE_NAME, 0);

            string s1 = Latitude.ToString();
            AlgorithmsNT.SaveItemIntoXml(LATITUDE_XML_NODE, s1);

            string s2 = Longitude.ToString();
            AlgorithmsNT.SaveItemIntoXml(LONGITUDE_XML_NODE, s2);

            MapLibrary.NTWrapper.NT_XMLStopWriteTag();
        }

        public virtual void LoadFromStream(System.IO.Stream BinaryStream)
        {
            byte byte1 = 0, byte2 = 0, byte3 = 0, byte4 = 0;
            // ReadByte returns -1 at end of stream and the byte cast makes that 255, so a short
            // stream yields a value rather than an exception.
            byte1 = (byte)BinaryStream.ReadByte();
            byte2 = (byte)BinaryStream.ReadByte();
            byte3 = (byte)BinaryStream.ReadByte();
            byte4 = (byte)BinaryStream.ReadByte();
            // The byte order is set by ConvertBytesIntoInt and must match ConvertIntIntoBytes in
            // SaveIntoStream.
            Latitude = AlgorithmsNT.ConvertBytesIntoInt(byte1, byte2, byte3, byte4);

            byte4 = byte3 = byte2 = byte1 = 0;
            byte1 = (byte)BinaryStream.ReadByte();
            byte2 = (byte)BinaryStream.ReadByte();
            byte3 = (byte)BinaryStream.ReadByte();
            byte4 = (byte)BinaryStream.ReadByte();
            Longitude = AlgorithmsNT.ConvertBytesIntoInt(byte1, byte2, byte3, byte4);
        }

        public virtual void SaveIntoStream(System.IO.Stream BinaryStream)
        {
            // The record is eight bytes, latitude first and then longitude, which is the layout
            // LoadFromStream reads back.
            AlgorithmsNT.ConvertIntIntoBytes(Latitude, ref INT_BYTE_ARRAY);
            BinaryStream.Write(INT_BYTE_ARRAY, 0, INT_BYTE_ARRAY.Length);

            AlgorithmsNT.ConvertIntIntoBytes(Longitude, ref INT_BYTE_ARRAY);
            BinaryStream.Write(INT_BYTE_ARRAY, 0, INT_BYTE_ARRAY.Length);

        }
    }
}
