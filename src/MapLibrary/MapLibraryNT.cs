/*
 * Declares enumerations for building search outcomes, city size, address level and map object
 * kind, each with explicit values.
 */
using System.Drawing;

namespace ZenriTix.OBTATIX.FenteNor.MapLibrary
{
    /// <summary>
    /// NotFound is 0 and is therefore the default, not UnknownResult (-2) or NotRequested (2).
    /// </summary>
    public enum BuildingSearchResultNT
    {
        UnknownResult = -2, 
        NotAvailable = -1,
        NotFound = 0,
        Found = 1,
        NotRequested = 2
    }

    public enum CitySizeNT
    {
        Unknoun = -1, 
        Small = 0, 
        Medium = 1, 
        Big = 2
    }


    public enum MapAddressTypeNT
    {
        None = 0,
        Country = 1,
        City = 2,
        Street = 3,
        Building = 4,
        Zip = 5
    }

    public enum MapObjectTypeNT
    {
        None = 0,
        Road = 1,
        Poi = 2,
        Region = 3,
        Water = 4,
        DPoi = 5
    }
}
