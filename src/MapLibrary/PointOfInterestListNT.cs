using System;

using ZenriTix.OBTATIX.FenteNor.BaseTypes;
using ZenriTix.OBTATIX.FenteNor.WindowsCE;
using ZenriTix.OBTATIX.FenteNor.Settings;

namespace ZenriTix.OBTATIX.FenteNor.MapLibrary
{
	/// <summary>
	/// Summary description for POIList.
	/// </summary>
	public class PointOfInterestListNT
	{
		public enum POISearchMode
		{
			POI_SEARCH_ALL,			// Return all POIs. sMatch & sArray are ignored
			POI_SEARCH_BY_NAME,		// Returns only those POI with name starts from sMatch
			POI_SEARCH_BY_PHONE,	// Returns only those POI with phone number starts from sMatch 
		}

		private PointOfInterestNT [] m_POIs = null;

		/// <summary>
		/// Creates an instance of the POIList
		/// </summary>
		/// <param name="Location">Location from which the list of the POIs to be obtained</param>
		public PointOfInterestListNT(LocationNT Location, POICategoryNT [] Category, string PartialObjectName, int MaximalAllowedPOIs)
		{
			POISearchMode SearchType = POISearchMode.POI_SEARCH_ALL;
			int POIsCount = 0;
			int SearchRadius = 0;

			// A null Category searches every category with a fixed radius of 100; a non-null array
			// uses 50 for one category and 100 for more.
			if (Category != null)
			{
				// POI Categories
				int [] POICategories = new int [Category.Length];
				for (int Index = 0; Index < Category.Length; Index++)
				{
					// GetValue plus cast reads the IDs; a null element throws
					// NullReferenceException here.
					POICategories[Index] = ((POICategoryNT)Category.GetValue(Index)).ID;
				}

				// Radius
				if (Category.Length > 1)
				{
					SearchRadius = 100;
				}
				else
				{
					SearchRadius = 50;
				}

				// Search Type
				if (PartialObjectName.Length > 0)
				{
					SearchType = POISearchMode.POI_SEARCH_BY_NAME;
				}
				else
				{
					SearchType = POISearchMode.POI_SEARCH_ALL;
				}

				// Call POI search algorithm
				unsafe
				{
					// Pinned so the native search can read the ID array without the garbage
					// collector moving it.
					fixed (int *p = POICategories)
					{
						// MaximalAllowedPOIs is not passed on, so the native side alone decides
						// how many results come back.
						NTWrapper.NT_FindNearestPOI(Location.Latitude, Location.Longitude, p, Category.Length,
							PartialObjectName, (int)SearchType, SearchRadius, ref POIsCount);
					}
				}
			}
			else
			{
				if (PartialObjectName.Length > 0)
				{
					SearchType = POISearchMode.POI_SEARCH_BY_NAME;
				}
				else
				{
					SearchType = POISearchMode.POI_SEARCH_ALL;
				}

				unsafe
				{
					NTWrapper.NT_FindNearestPOI(Location.Latitude, Location.Longitude, null, 0,
						PartialObjectName, (int)SearchType, 100, ref POIsCount);
				}
			}

			// Ajusts capacity
			m_POIs = new PointOfInterestNT[POIsCount];
			for (int TempIndex = 0; TempIndex < m_POIs.Length; TempIndex++)
			{
				// Each POI is read by its position in the last native search result.
				m_POIs[TempIndex] = new PointOfInterestNT(TempIndex);
			}
		}

		/// <summary>
		/// Size of the list
		/// </summary>
		public int Length
		{
			get
			{
				return m_POIs.Length;
			}
		}

		/// <summary>
		/// Retrieves POI from teh list 
		/// </summary>
		public PointOfInterestNT this[int Index]
		{
			get
			{
				if (Index < 0 || Index >= m_POIs.Length)
				{
					throw new IndexOutOfRangeException();
				}
				return m_POIs[Index];
			}
		}
	}
}
