/*
 * Draws a list row that shows either one or two text lines plus a map-address icon, and builds the
 * two lines for an address. MapAddressValueNT picks its lines once, at construction; Draw reads
 * them back. An empty second line falls back to the single-line TableLineNT drawing, otherwise the
 * row paints its own background and both lines. A MapAddressValueNT then adds an icon centered in
 * the image column.
 */
using System;
using System.Drawing;
using ZenriTix.OBTATIX.FenteNor.WindowsCE;
using ZenriTix.OBTATIX.FenteNor.MapLibrary;
using LocalOpenNETCF.Drawing;

namespace ZenriTix.OBTATIX.FenteNor.BaseTypes
{ 
  /// <summary>
  /// Row whose Value must be a DoubleLineListItemValueNT or null; any other value type makes Draw
  /// throw at the cast.
  /// </summary>
  public class DoubleLineListLineNT : TableLineNT
  {
    public DoubleLineListLineNT(Rectangle Rectangle, FontNT Font) : this(true, Rectangle, Font) { }
    public DoubleLineListLineNT(bool Visible, Rectangle Rectangle, FontNT Font) : base(Visible, Rectangle, Font) { }
 
    public override void Draw(BitmapNT SurfaceBitmap, Rectangle ScreenRectangle)
    {
      if (!Visible )
      {
        return;
      }

      if (Value == null)
      {
        base.Draw(SurfaceBitmap, ScreenRectangle);
        return;
      }

      DoubleLineListItemValueNT doubleLineValue = (DoubleLineListItemValueNT)Value;
      // An empty second line means a single-line row: the base draws background, text, icon keeper
      // and extra label, and only the map icon below is added on top.
      if (doubleLineValue.Text2 == string.Empty)
      {
        base.Draw(SurfaceBitmap, ScreenRectangle);
      }

      GraphicsEx g = SurfaceBitmap.CreateGraphics();

      // Two-line rows skip base.Draw, so this branch paints the background itself and the icon
      // keeper and count label of TableLineNT are not drawn.
      if (doubleLineValue.Text2 != string.Empty)
      {
        if (Selected)
        {
          AlgorithmsNT.DrawImage(g, ListItemNT.m_SelectedBitmap.Bitmap, Rectangle.Location, Color.Empty);
        }
        else
        {
          AlgorithmsNT.DrawImage(g, ListItemNT.m_ReleasedBitmap.Bitmap, Rectangle.Location, Color.Empty);
        }

        ColorNT bgColor = ColorNT.Empty;
        ColorNT textColor = ForegroundColor;
        // Marked rows get a filled background and the marked text color; unmarked ones draw text
        // with no fill over the bitmap.
        if (Value.Marked)
        {
          bgColor = BackgroundColor;
          textColor = ColorNT.MarkedTextColor;
        }

        AlgorithmsNT.DrawTextIntoRectangle(g, Font, new string[] { doubleLineValue.Text, doubleLineValue.Text2 }, TextRectangle, textColor, bgColor, TextPositionNT.StandardLeft);
      }

      MapAddressValueNT mapAddressValue = Value as MapAddressValueNT;
      if (mapAddressValue != null && mapAddressValue.MapAddress != null)
      {
        amBitmap cityBitmap = null;
        if (mapAddressValue.MapAddress.Type == MapAddressTypeNT.City)
        {
          switch (mapAddressValue.MapAddress.CitySize)
          {
            case CitySizeNT.Big:
              cityBitmap = new amBitmap(ImageResourceNT.IDR_PNG_CITY_BG);
              break;
            case CitySizeNT.Medium:
              cityBitmap = new amBitmap(ImageResourceNT.IDR_PNG_CITY_MD);
              break;
            case CitySizeNT.Small:
              cityBitmap = new amBitmap(ImageResourceNT.IDR_PNG_CITY_SM);
              break;
            case CitySizeNT.Unknoun:
            default:
              cityBitmap = new amBitmap(ImageResourceNT.IDR_PNG_B_INFO);
              break;
          }
        }
        else
        {
          // Street and building share one icon; other non-city types, such as country or zip, get
          // no map icon.
          if (mapAddressValue.MapAddress.Type == MapAddressTypeNT.Street 
            || mapAddressValue.MapAddress.Type == MapAddressTypeNT.Building)
          {
            cityBitmap = new amBitmap(ImageResourceNT.IDR_PNG_STR_ICO);
          }
        }
        if (cityBitmap != null)
        {
          Rectangle srcRect = new Rectangle(0, 0, cityBitmap.Width, cityBitmap.Height);
          // Centers the bitmap in the image column: a 24-wide icon in a 40-wide column at X 0
          // lands at 0 + (40 - 24) / 2 = 8, and likewise vertically.
          Point destPoint = new Point(ImageRectangle.X + (ImageRectangle.Width - srcRect.Width) / 2,
            ImageRectangle.Y + (ImageRectangle.Height - srcRect.Height) / 2);
          AlgorithmsNT.DrawImage(g, cityBitmap.Bitmap, destPoint, srcRect, Color.Empty);
          // A new bitmap is loaded on each draw, so it is disposed right after use.
          cityBitmap.Dispose();
          cityBitmap = null;
        }
      }

      // Pairs with CreateGraphics above; no path after the null-value check returns before this.
      SurfaceBitmap.ReleaseGraphics(g);
    }
  }

  public class MapAddressValueNT : DoubleLineListItemValueNT
  {
    private MapAddressNT m_MapAddress;

    /// <summary>
    /// The first line names the address at the level of AddressType, the second the place it lies in.
    /// AddressType None (the recent-address list) takes the address's own level.
    /// </summary>
    public MapAddressValueNT(MapAddressTypeNT AddressType, MapAddressNT MapAddress)
      : base(FirstLine(AddressType, MapAddress), SecondLine(AddressType, MapAddress))
    {
      m_MapAddress = MapAddress;
    }

    private static string FirstLine(MapAddressTypeNT AddressType, MapAddressNT MapAddress)
    {
      // None resolves to the address's own type; e.g. AddressType Zip gives ZipCode over CityName,
      // and a Country level gives CountryName with an empty second line, so the row draws
      // single-line.
      switch (AddressType == MapAddressTypeNT.None ? MapAddress.Type : AddressType)
      {
        case MapAddressTypeNT.Country: return MapAddress.CountryName;
        case MapAddressTypeNT.City: return MapAddress.CityName;
        case MapAddressTypeNT.Zip: return MapAddress.ZipCode;
        case MapAddressTypeNT.Street: return MapAddress.StreetName;
        case MapAddressTypeNT.Building: return MapAddress.DescriptionStreetAndBuilding;
        default: return MapAddress.CommonName;
      }
    }

    private static string SecondLine(MapAddressTypeNT AddressType, MapAddressNT MapAddress)
    {
      switch (AddressType == MapAddressTypeNT.None ? MapAddress.Type : AddressType)
      {
        case MapAddressTypeNT.City: return MapAddress.RegionName;
        case MapAddressTypeNT.Zip: return MapAddress.CityName;
        case MapAddressTypeNT.Street:
        case MapAddressTypeNT.Building: return MapAddress.DescriptionCityShort;
        default: return string.Empty;
      }
    }
    public MapAddressNT MapAddress
    {
      get { return m_MapAddress; }
      // The text lines were computed from the address passed to the constructor and are not
      // recomputed here; Draw uses this property only to choose the icon.
      set { m_MapAddress = value; }
    }
  }
}
