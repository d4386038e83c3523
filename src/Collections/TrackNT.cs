using System;
using System.IO;
using System.IO.IsolatedStorage;
using ZenriTix.OBTATIX.FenteNor.BaseTypes;
using ZenriTix.OBTATIX.FenteNor.MapLibrary;
using ZenriTix.OBTATIX.FenteNor.Navigation;
using ZenriTix.OBTATIX.FenteNor.Panels;
using ZenriTix.OBTATIX.FenteNor.Settings;
using ZenriTix.OBTATIX.FenteNor.WindowsCE;
using LocalOpenNETCF;
using LocalOpenNETCF.Drawing;
using Colors = ZenriTix.OBTATIX.FenteNor.BaseTypes.InterfaceColorNT;

namespace ZenriTix.OBTATIX.FenteNor.Collections
{
  public class TrackNT : LocationCollectionNT
  {
    /// <summary>
    /// Upper bound on points kept in the list; Add_Internal drops the oldest points once Count goes
    /// past it.
    /// </summary>
    public const Int32 MAXIMAL_AMOUNT_OF_STORED_TRACK_POINTS = 1000;

    public const Boolean ENABLED_STORING_DEFAULT = false;
    public const Boolean SHOW_DEFAULT = false;
    public const TrackPointStoringModeNT STORING_MODE_DEFAULT = TrackPointStoringModeNT.Automatic;
    public const Int32 TIME_THRESHOLD_IN_SECONDS_DEFAULT = 2;
    public const Int32 DISTANCE_THRESHOLD_IN_METERS_DEFAULT = 5;


    public static ColorNT TRACK_0_COLOR = new ColorNT(Colors.Track0Color);
    public static ColorNT TRACK_1_COLOR = new ColorNT(Colors.Track1Color);
    public static ColorNT TRACK_2_COLOR = new ColorNT(Colors.Track2Color);
    public static ColorNT TRACK_3_COLOR = new ColorNT(Colors.Track3Color);
    public static ColorNT TRACK_4_COLOR = new ColorNT(Colors.Track4Color);
    public static ColorNT TRACK_5_COLOR = new ColorNT(Colors.Track5Color);
    public static ColorNT COLOR_DEFAULT = TRACK_4_COLOR;

    /// <summary>
    /// Sentinel coordinate that marks a gap in the track. A point whose longitude or latitude
    /// equals it is never drawn and always ends the current poly-line.
    /// </summary>
    public const Int32 TRACK_BREAK = Int32.MinValue + 1;

    const Int32 TRACK_WIDTH = 1;

    const Byte TRACK_VERSION_SIGNATURE = 0;


    GPSInformationNT m_GPSInformation = null;

    Int64 m_LastStoredPointTime = 0;
    /// <summary>
    /// One slot more than the point cap, so a full segment plus the current GPS position appended
    /// in Draw still fits.
    /// </summary>
    OSWrapperNT.POINT[] m_TrackPoints = new OSWrapperNT.POINT[MAXIMAL_AMOUNT_OF_STORED_TRACK_POINTS + 1];

    public TrackNT(GPSInformationNT GPSInformation)
      : base(typeof(TrackPointNT))
    {
      // Remember the GPS information
      m_GPSInformation = GPSInformation;
    }

    public new TrackPointNT this[Int32 index]
    {
      get { return (TrackPointNT)base[index]; }
    }

    /// <summary>
    /// With storing switched off, the point is dropped and the track is broken instead, so a later
    /// resume does not join the old and new positions with a line. Returns -1 when nothing was
    /// stored.
    /// </summary>
    public new Int32 Add(TrackPointNT value)
    {
      if (ApplicationSettingsNT.Instance.TrackPointStoringEnabled)
      {
        return Add_Internal(value, false);
      }
      else
      {
        Break();

        return -1;
      }
    }

    /// <summary>
    /// Appends a single break point. It does nothing on an empty track or when the last point is
    /// already a break, so breaks never repeat back to back.
    /// </summary>
    public void Break()
    {
      if (Count == 0)
        return;

      if ((this[Count - 1].Longitude != TRACK_BREAK) && (this[Count - 1].Latitude != TRACK_BREAK))
        Add_Internal(new TrackPointNT(TRACK_BREAK, TRACK_BREAK), true);
    }

    /// <summary>
    /// Decides whether a new point is kept. The first point, a point right after a break, and any
    /// point with UnconditionalAdding set are always added. Otherwise the stored storing mode
    /// decides. Returns the index of the added point, or -1.
    /// </summary>
    public Int32 Add_Internal(TrackPointNT value, Boolean UnconditionalAdding)
    {
      Int32 TrackPointIndex = -1;

	  ApplicationSettingsNT settings = ApplicationSettingsNT.Instance;
      Int64 CurrentTimeFromStartup = DateTime.UtcNow.Ticks;

      // Should we store the current track point or skip this?
      Boolean storeCurrentTrackPoint = false;
      Boolean removeLastTrackPointBeforeInsertingTheCurrentOne = false;
      if (UnconditionalAdding || (Count == 0) || (this[Count - 1].Longitude == TRACK_BREAK) || (this[Count - 1].Latitude == TRACK_BREAK))
      {
        // Store unconditionally => just do nothing
        storeCurrentTrackPoint = true;
      }
      else
      {
        // Do the calculations required for distance and time choosing
        TrackPointNT LastTrackPoint = this[Count - 1];

        // Ticks are 100 ns units, measured from the time of the last stored point, not the last
        // point offered.
        Int64 AmountOfTicksFromLastStoredPoint = CurrentTimeFromStartup - m_LastStoredPointTime;
        Double Distance = 0;
        NTWrapper.NT_CalculateDistance(LastTrackPoint.Latitude, LastTrackPoint.Longitude, value.Latitude, value.Longitude, ref Distance);
        Double DistanceInKilometers = UnitFormatsNT.ConvertDistance(Distance, settings.UnitFormats.DistanceFormat);
        Double DistanceInMeters = UnitFormatsNT.ConvertDistanceIntoSmallUnits(DistanceInKilometers, settings.UnitFormats.DistanceFormat);
        // The time threshold is converted from seconds into ticks before the comparison.
        Boolean ThrTime = AmountOfTicksFromLastStoredPoint > (TimeSpan.TicksPerSecond * settings.TrackPointStoringTimeThreshold);
        Boolean ThrDist = DistanceInMeters > settings.TrackPointStoringDistanceThreshold;

        if (settings.TrackPointStoringMode == TrackPointStoringModeNT.TimeOnly)
        {
          // It's enough to check the time, store the track point if the time threshold has passed
          storeCurrentTrackPoint = ThrTime;
        }
        else if (settings.TrackPointStoringMode == TrackPointStoringModeNT.DistanceOnly)
        {
          // It's enough to check the distance, store the track point if the distance threshold has passed
          storeCurrentTrackPoint = ThrDist;
        }
        else if (settings.TrackPointStoringMode == TrackPointStoringModeNT.DistanceOrTime)
        {
          // It's enough to check the distance or time, store the track point if the distance/time threshold has passed
          storeCurrentTrackPoint = ThrTime || ThrDist;
        }
        else if (settings.TrackPointStoringMode == TrackPointStoringModeNT.DistanceAndTime)
        {
          // It's not enough to check only the distance or only the time - check both
          storeCurrentTrackPoint = ThrTime && ThrDist;
        }
        else if (settings.TrackPointStoringMode == TrackPointStoringModeNT.Automatic)
        {
          // Decide by the change of direction and the distance from the reference point
          storeCurrentTrackPoint = AmountOfTicksFromLastStoredPoint >= 100;
		  // In Automatic mode, a point offered less than 100 ticks after the last stored one is
		  // dropped here, before the direction check runs.
		  if (!storeCurrentTrackPoint) return TrackPointIndex;

          // The direction check needs two real points before the new one. After a break, or with
          // fewer than two points, the reference is reset to the new point instead.
          if ((Count > 1) && (LastTrackPoint.Longitude != TRACK_BREAK) && (LastTrackPoint.Latitude != TRACK_BREAK) &&
              (this[Count - 2].Longitude != TRACK_BREAK) && (this[Count - 2].Latitude != TRACK_BREAK))
          {
            if (NTWrapper.NT_AngDistAlgoCheckCoord(value.Longitude, value.Latitude,
                reflon, reflat, ref Bearing, ref extrBearing1, ref extrBearing2, ref TrackAutoDist, ref TrackAutoAngle, ref resetcheck) > 0)
            {
              // The heading changed or the distance limit was passed, so the new point becomes the
              // reference and the previous point stays.
              resetcheck = 1;
              reflon = value.Longitude;
              reflat = value.Latitude;
            }
            else
               removeLastTrackPointBeforeInsertingTheCurrentOne = true; /*Remove Any Unwanted Points*/
          }
          else
          {
             reflon = value.Longitude;
             reflat = value.Latitude;
             resetcheck = 1;
          }

        }
        else
        {
          storeCurrentTrackPoint = false;
        }
      }

      // A point counts as intermediate when it is still on the same heading. It is replaced by the
      // new one, so straight runs shrink to their two end points.
      if (storeCurrentTrackPoint)
      {
        // Here we should only remove the last track point if
        // - it wasn't a break point
        // - it wasn't manually added
        if (removeLastTrackPointBeforeInsertingTheCurrentOne && !UnconditionalAdding)
          RemoveAt(Count - 1);
      }

      if (storeCurrentTrackPoint || UnconditionalAdding)
      {
        TrackPointIndex = base.Add(value);
        m_LastStoredPointTime = CurrentTimeFromStartup;

        // Remove all track points that are after the maximal
        // amount of points
        while (Count > MAXIMAL_AMOUNT_OF_STORED_TRACK_POINTS)
          RemoveAt(0);
      }

      return TrackPointIndex;
    }
    /// <summary>
    /// State for the Automatic direction check. It is kept between calls and updated by
    /// NT_AngDistAlgoCheckCoord.
    /// </summary>
    Double Bearing=0;
    Double extrBearing1 = 0;
    Double extrBearing2 = 0;
    Double TrackAutoDist = 14; /*Distance To Established Heading Maintained*/
    Double TrackAutoAngle = 4; /*Angle Allowed to be left or right of course On Auto Directional*/
    int reflon=0;
    int reflat=0;
    int resetcheck=0;

    public Int32 IndexOf(TrackPointNT value)
    {
      return base.IndexOf(value);
    }

    public void Insert(Int32 index, TrackPointNT value)
    {
      base.Insert(index, value);
    }

    public void Remove(TrackPointNT value)
    {
      base.Remove(value);
    }

    public Boolean Contains(TrackPointNT value)
    {
      return base.Contains(value);
    }

    public override void Draw(BitmapNT SurfaceBitmap, System.Drawing.Rectangle ScreenRectangle)
    {
      // Is the list of track points empty?
      if (Count == 0)
        return;

      // Is the track drawing turned on?
      if (!ApplicationSettingsNT.Instance.TrackShow)
        return;

      // The track is not drawn while the perspective view is active.
      if (NTWrapper.NT_IsPerspectiveWork() > 0) 
        return;

      // Draw the poly-line between the track points that are between the track break points
      GraphicsEx g = SurfaceBitmap.CreateGraphics();

      Int32 FirstIndex = 0;
      Int32 LastIndex = 0;

      while (FirstIndex < Count)
      {
        LastIndex = FirstIndex;
        // Gathers one segment of consecutive non-break points into the buffer, starting at index
        // 0.
        while ((LastIndex < Count) && ((this[LastIndex].Longitude != TRACK_BREAK) && (this[LastIndex].Latitude != TRACK_BREAK)))
        {
          m_TrackPoints[LastIndex - FirstIndex].X = this[LastIndex].Longitude;
          m_TrackPoints[LastIndex - FirstIndex].Y = this[LastIndex].Latitude;
          LastIndex++;
        }
        Int32 AmountOfPoints = LastIndex - FirstIndex;

        // Skips past the break point so the next segment starts after it.
        if (LastIndex < Count)
          FirstIndex = LastIndex + 1;
        else
          FirstIndex = Count;

        // Should we draw the current position
        // at the end of the list of points
        if (m_GPSInformation.Fix && (LastIndex == Count) &&
          (this[LastIndex - 1].Longitude != TRACK_BREAK) &&
          (this[LastIndex - 1].Latitude != TRACK_BREAK))
        {
          m_TrackPoints[AmountOfPoints].X = m_GPSInformation.Longitude;
          m_TrackPoints[AmountOfPoints].Y = m_GPSInformation.Latitude;
          AmountOfPoints++;
        }

        // Calculate the position of the track points on the screen
        System.Drawing.Rectangle MapPanelRectangle = MapPanelNT.Instance.Rectangle;
        // Converts the buffer to coordinates inside the map panel. The loop below then shifts them
        // by the panel origin to get surface coordinates.
        NTWrapper.NT_MercatorToScreen(m_TrackPoints, AmountOfPoints,
          MapPanelRectangle.Width, MapPanelRectangle.Height,
          MapPanelRectangle.Width, MapPanelRectangle.Height);
        for (LastIndex = 0; LastIndex < AmountOfPoints; LastIndex++)
        {
          ref OSWrapperNT.POINT refTP = ref m_TrackPoints[LastIndex];
          refTP.X += MapPanelRectangle.X;
          refTP.Y += MapPanelRectangle.Y;
        }
        
        // Draw the poly-line
        OSWrapperNT.DrawPolyline(g, m_TrackPoints, AmountOfPoints, TRACK_WIDTH, ApplicationSettingsNT.Instance.TrackColor.Color);
      }
      SurfaceBitmap.ReleaseGraphics(g);
    }

    /// <summary>
    /// Shared scratch buffer for the count field. It is static, so concurrent saves on different
    /// tracks would overwrite each other's bytes.
    /// </summary>
    private static Byte[] INT_BYTE_ARRAY = new Byte[4];

    public void LoadFromStream(Stream BinaryStream)
    {
      Clear();

      // Unknown newer format versions leave the track empty. A ReadByte of -1 at end of stream
      // casts to 255 and is rejected the same way.
      if ((Byte)BinaryStream.ReadByte() > TRACK_VERSION_SIGNATURE)
        return;

      Byte IntByteA = (Byte)BinaryStream.ReadByte();
      Byte IntByteB = (Byte)BinaryStream.ReadByte();
      Byte IntByteC = (Byte)BinaryStream.ReadByte();
      Byte IntByteD = (Byte)BinaryStream.ReadByte();

      Int32 CollectionLength = AlgorithmsNT.ConvertBytesIntoInt(IntByteA, IntByteB,
        IntByteC, IntByteD);

      for (Int32 I = 0; I < CollectionLength; I++)
      {
        TrackPointNT TrackPoint = new TrackPointNT();
        TrackPoint.LoadFromStream(BinaryStream);
        // Loaded points bypass the storing filters, and Add_Internal still trims the list to the
        // cap.
        Add_Internal(TrackPoint, true);
      }

      // Ends the loaded track with a break, so the first live point is not connected to the saved
      // one.
      Break();
    }

    public void SaveIntoStream(Stream BinaryStream)
    {
      // Layout: one version byte, a 4-byte point count, then each point's own serialized form.
      // LoadFromStream reads in this same order.
      BinaryStream.WriteByte(TRACK_VERSION_SIGNATURE);

      AlgorithmsNT.ConvertIntIntoBytes(Count, ref INT_BYTE_ARRAY);
      BinaryStream.Write(INT_BYTE_ARRAY, 0, INT_BYTE_ARRAY.Length);

      for (Int32 I = 0; I < Count; I++)
      {
        this[I].SaveIntoStream(BinaryStream);
      }
    }
  }
}
