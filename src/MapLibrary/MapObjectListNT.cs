using System;

using ZenriTix.OBTATIX.FenteNor.BaseTypes;

namespace ZenriTix.OBTATIX.FenteNor.MapLibrary
{
	/// <summary>
	/// Summary description for MapObjectList.
	/// </summary>
	public class MapObjectListNT
	{
		private MapObjectNT [] m_Objects = null;

		/// <summary>
		/// Creates the list of the map objects under the specified location
		/// </summary>
		/// <param name="Location"></param>
		public MapObjectListNT(LocationNT Location)
		{
			// Screen coords
			int ScreenX = 0, ScreenY = 0;

			// Convert map location to screen coords
			NTWrapper.cmErr Result = NTWrapper.cmMerc2Screen(Location.Longitude, Location.Latitude, ref ScreenX, ref ScreenY);

			// Number of the objects under cursor
			int ObjectIndex = 0;

			// Outside the map window the count stays 0 and the list is empty.
			if (Result == NTWrapper.cmErr.cm_NO_ERROR) // Only if screen celected inside of the map window
			{
				NTWrapper.NT_FindObjectsUnderCursor(ScreenX, ScreenY, ref ObjectIndex);
			}

			// Gets object information
			m_Objects = new MapObjectNT[ObjectIndex];
			// The native search leaves its results indexed 0..count-1, so each entry is read back
			// by position; a later search overwrites those results.
			for (int i = 0; i < m_Objects.Length; i++)
			{
				m_Objects[i] = new MapObjectNT(i);
			}
		}

		/// <summary>
		/// Number of the objects in the list
		/// </summary>
		public int Length
		{
			get
			{
				return m_Objects.Length;
			}
		}

		/// <summary>
		/// Array of MapObject instances
		/// </summary>
		public MapObjectNT this[int Index]
		{
			get
			{
				// Checked explicitly so an out-of-range index throws before the array is touched.
				if (Index < 0 || Index >= m_Objects.Length)
				{
					throw new IndexOutOfRangeException();
				}
				return m_Objects[Index];
			}
		}
	}
}
