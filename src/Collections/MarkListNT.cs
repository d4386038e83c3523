/*
 * Keeps the user's marks as a typed list over LocationCollectionNT, alongside a folder list and a
 * single home mark. Add and Remove keep each folder's mark count in step by looking the folder up
 * by the mark's folder name, and home changes go through HomeMark so the previous home loses
 * IsHome. The two FindNearestPoints overloads gather marks that pass a nearness test and return
 * them sorted by rising distance, while FindPointsFromFolder relies on the folder's stored count.
 * SaveIntoXml writes the counters and then each folder with its marks nested inside, and
 * LoadFromXml reads that layout back through NTWrapper's tag reader.
 */
#region Using directives

using System;
using System.Drawing;
using System.Text;
using System.Collections;

using ZenriTix.OBTATIX.FenteNor.MapLibrary;
using ZenriTix.OBTATIX.FenteNor.BaseTypes;

#endregion

namespace ZenriTix.OBTATIX.FenteNor.Collections
{
	#region MarkListNT

	public class MarkListNT : LocationCollectionNT
	{
		#region Public Constants

		public const bool MARKS_SHOWN_DEFAULT = true;

		public const bool MARKS_TRACKED_DEFAULT = false;

		public const int MARKS_DISTANCE_DEFAULT = 1000;

		public const int MARKS_DISTANCE_MINIMUM = 0;

		public const int MARKS_DISTANCE_MAXIMUM = 4000;

		public const string MARK_LIST_NODE_NAME = "MarkList";

		#endregion

		#region Private Constants

		private const string LAST_USED_INDEX_XML_NODE = "LastUsedIndex";

		#endregion

		#region Private Variables

		/// <summary>
		/// Counter behind RetrieveNextUniqueName; it is saved and restored under LastUsedIndex so
		/// numbering continues across sessions.
		/// </summary>
		private int m_LastUsedIndex = 0;

		private MarkFolderListNT m_FolderList = null;

		private MarkPointNT m_HomeMark = null;

		#endregion

		#region Constructors

		public MarkListNT()
			: base(typeof(MarkPointNT))
		{
			m_FolderList = new MarkFolderListNT(typeof(MarkFolderNT), this);
		}

		#endregion

		#region Properties

		public MarkFolderListNT FolderList
		{
			get { return m_FolderList; }
		}

		public MarkPointNT HomeMark
		{
			get { return m_HomeMark; }
			// Clears IsHome on the previous home before storing the new one; assigning null leaves
			// no home set.
			set 
			{
				if (m_HomeMark != null)
				{
					m_HomeMark.IsHome = false;
				}

				m_HomeMark = value;

				if (m_HomeMark != null)
				{
					m_HomeMark.IsHome = true;
				}
			}
		}
		
		#endregion

		#region Indexer

		public MarkPointNT this[Int32 index]
		{
			get 
			{ 
				return (MarkPointNT) (object) base[index]; 
			}
		}

		#endregion

		#region Methods

		#region Add Method

		public Int32 Add(MarkPointNT value)
		{
			// Finds the folder through a new MarkFolderNT that carries only the mark's folder
			// name; when the folder list returns -1 no count changes, but the mark is still added.
			Int32 FolderIndex = m_FolderList.IndexOf(new MarkFolderNT(value.Folder));

			if (FolderIndex != -1)
			{
				m_FolderList[FolderIndex].MarksInFolderNum += 1;
			}

			Int32 Index = base.Add(value);

			// A mark that arrives already flagged as home becomes HomeMark, which clears the flag
			// on any earlier home.
			if (value.IsHome)
			{
				HomeMark = this[Index];
			}

			return Index;
		}

		#endregion
	
		#region IndexOf Method

		public Int32 IndexOf(MarkPointNT value)
		{
			return base.IndexOf(value);
		}

		#endregion

		#region Insert Method

		public void Insert(Int32 index, MarkPointNT value)
		{
			base.Insert(index, value);
		}

		#endregion

		#region Remove Method

		public void Remove(MarkPointNT value)
		{
			Int32 FolderIndex = m_FolderList.IndexOf(new MarkFolderNT(value.Folder));

			if (FolderIndex != -1)
			{
				m_FolderList[FolderIndex].MarksInFolderNum -= 1;
			}

			// Only the field is cleared here; the removed mark keeps its own IsHome value.
			if (m_HomeMark == value)
			{
				m_HomeMark = null;
			}

			base.Remove(value);
		}

		#endregion

		#region Contains Method

		public Boolean Contains(MarkPointNT value)
		{
			return base.Contains(value);
		}

		#endregion
		
		/// <summary>
		/// Pre-increment: starting from 0 the first call returns 1 and the next returns 2, and
		/// after LoadFromXml the count continues from the stored value.
		/// </summary>
		public Int32 RetrieveNextUniqueName()
		{
			return ++m_LastUsedIndex;
		}

		public void MarkAsHome(MarkPointNT value)
		{
			if(Contains(value))
			{
				// Goes through the HomeMark setter so IsHome moves to the new mark; a mark not
				// in the list is ignored.
				HomeMark = value;
			}
		}

		#region FindNearestPoints Methods

		/// <summary>
		/// Keeps matches in distance order by insertion: each new distance goes before the first
		/// strictly larger one, or at the end if there is none. Example: distances 5, 2, 5 give
		/// [5], then [2,5], then [2,5,5] with the earlier 5 first, so ties keep list order.
		/// </summary>
		public MarkPointNT[] FindNearestPoints(
			LocationNT Location, 
			Int32 PixelThreshold,
			Rectangle ScreenRectangle)
		{
			ArrayList PointList = new ArrayList();
			ArrayList DistanceList = new ArrayList();

			for (Int32 PointIndex = 0; PointIndex < base.Count; PointIndex++)
			{
				Double	Distance = 0.0f;

				if (this[PointIndex].IsNear(
                    Location, PixelThreshold, ScreenRectangle, out Distance))
				{
					Int32 InsertIndex = -1;

					for (Int32 DistanceIndex = 0; 
						DistanceIndex < DistanceList.Count; 
						DistanceIndex++)
					{
						Double CurValue = (Double) DistanceList[DistanceIndex];
						if (Distance < CurValue)
						{
							InsertIndex = DistanceIndex;
							break;
						}
					}

					if (InsertIndex == -1)
					{
						PointList.Add(this[PointIndex]);
						DistanceList.Add(Distance);
					}
					else
					{
						PointList.Insert(InsertIndex, this[PointIndex]);
						DistanceList.Insert(InsertIndex, Distance);
					}
				}
			}

			MarkPointNT[] Result = new MarkPointNT[PointList.Count];

			for (Int32 PointIndex = 0; PointIndex < Result.Length; PointIndex++)
			{
				Result[PointIndex] = (MarkPointNT) PointList[PointIndex];
			}

			return Result;
		}

		public MarkPointNT[] FindPointsFromFolder(MarkFolderNT MarkFolder)
		{
			// Sized from the folder's stored count, not by counting; the scan stops once that many
			// matches are found, and if fewer marks match, the trailing slots stay null.
			MarkPointNT[] Result = new MarkPointNT[MarkFolder.MarksInFolderNum];

			for (Int32 PointIndex = 0, MyPointIndex = 0;
				 PointIndex < base.Count && MyPointIndex < MarkFolder.MarksInFolderNum;
				 PointIndex++)
			{
				if (this[PointIndex].Folder == MarkFolder.FolderName)
				{
					Result[MyPointIndex++] = this[PointIndex];
				}
			}
			
			return Result;
		}

		public MarkPointNT[] FindNearestPoints(
			LocationNT Location, 
			String PartialName,
			Double DistanceThreshold)
		{
			ArrayList PointList = new ArrayList();
			ArrayList DistanceList = new ArrayList();

			for (Int32 PointIndex = 0; PointIndex < base.Count; PointIndex++)
			{
				Double	Distance = 0.0f;

				if (this[PointIndex].IsNear(Location, DistanceThreshold, out Distance))
				{
					// An empty PartialName turns off the name filter; otherwise the mark's name
					// must contain it as a case-sensitive substring.
					if (PartialName.Length > 0 && this[PointIndex].Name.IndexOf(PartialName) < 0)
					{
						continue;
					}

					Int32 InsertIndex = -1;

					for (Int32 DistanceIndex = 0; 
						DistanceIndex < DistanceList.Count; 
						DistanceIndex++)
					{
						Double CurValue = (Double) DistanceList[DistanceIndex];
						if (Distance < CurValue)
						{
							InsertIndex = DistanceIndex;
							break;
						}
					}

					if (InsertIndex == -1)
					{
						PointList.Add(this[PointIndex]);
						DistanceList.Add(Distance);
					}
					else
					{
						PointList.Insert(InsertIndex, this[PointIndex]);
						DistanceList.Insert(InsertIndex, Distance);
					}
				}
			}

			MarkPointNT[] Result = new MarkPointNT[PointList.Count];

			for (Int32 PointIndex = 0; PointIndex < Result.Length; PointIndex++)
			{
				Result[PointIndex] = (MarkPointNT) PointList[PointIndex];
			}

			return Result;
		}
		
		#endregion

		#region Serialization Methods
		
		/// <summary>
		/// Marks are cleared first; the loop reads tags until NT_XMLReadTag returns 0, and each
		/// read updates Level.
		/// </summary>
		public void LoadFromXml()
		{
			base.Clear();

			Int32	Flag = 1;
			Int32	Level = 1;

			StringBuilder TagName = new StringBuilder(260);
			StringBuilder TagValue = new StringBuilder(260);

			while (Flag > 0)
			{
				// An exception in one step, such as a counter value that Int32.Parse rejects, is
				// swallowed, and the loop carries on while Flag is still positive.
				try
				{
					Flag = NTWrapper.NT_XMLReadTag(
						TagName, TagName.Capacity, TagValue, TagValue.Capacity, 
						ref Level);
					
					if (Flag == 0)
					{
						break;
					}

					if (TagName.ToString() == LAST_USED_INDEX_XML_NODE)
					{
						Int32 LastUsedIndex = Int32.Parse(TagValue.ToString());
						m_LastUsedIndex = LastUsedIndex;				
					}
					else if (TagName.ToString() == "LastUsedFolderIndex")
					{
						Int32 LastUsedIndex = Int32.Parse(TagValue.ToString());
						m_FolderList.LastUsedIndex = LastUsedIndex;
					}
					else if (TagName.ToString() == "Folder")
					{
						// Folder tags seen with Level above 0 are skipped; for the rest the reader
						// steps into the tag so LoadFolderFromXml can read its nested content,
						// then steps back out.
						if (Level > 0)
						{
							continue;
						}

						Flag = NTWrapper.NT_XMLEnterCurrentComlexTag();

						m_FolderList.LoadFolderFromXml(TagValue.ToString());

						Flag = NTWrapper.NT_XMLExitCurrentComlexTag();
					}
				}
				catch
				{
				}
			}
		}

		public void SaveIntoXml()
		{
			// Opens the MarkList element that the final NT_XMLStopWriteTag closes; every write in
			// between is nested inside it.
			NTWrapper.NT_XMLWriteTag(MARK_LIST_NODE_NAME, 0);

			String CurrentTagValue = m_LastUsedIndex.ToString();

			AlgorithmsNT.SaveItemIntoXml(LAST_USED_INDEX_XML_NODE, CurrentTagValue);

			CurrentTagValue = m_FolderList.LastUsedIndex.ToString();

			AlgorithmsNT.SaveItemIntoXml("LastUsedFolderIndex", CurrentTagValue);

			for (Int32 FolderIndex = 0; FolderIndex < m_FolderList.Count; FolderIndex++)
			{
				NTWrapper.NT_XMLWriteTagWithValue("Folder", m_FolderList[FolderIndex].FolderName, 0);

				CurrentTagValue = ((Int32) m_FolderList[FolderIndex].IconBitmapIndex).ToString();

				AlgorithmsNT.SaveItemIntoXml("IconIndex", CurrentTagValue);

				// Each folder element holds its IconIndex and then the marks whose Folder equals
				// its name, so a mark naming a folder that is not in the folder list is not
				// written.
				for (Int32 MarkIndex = 0; MarkIndex < base.Count; MarkIndex++)
				{
					if (this[MarkIndex].Folder == m_FolderList[FolderIndex].FolderName)
					{
						this[MarkIndex].SaveIntoXml();
					}
				}

				// Closes this folder's element before the next folder starts.
				NTWrapper.NT_XMLStopWriteTag();
			}

			NTWrapper.NT_XMLStopWriteTag();
		}
		
		#endregion

		#endregion
	}

	#endregion
}
