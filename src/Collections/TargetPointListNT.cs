/*
 * Presents the native target point list in NTWrapperMAX.dll as a collection. It stores no points
 * itself: every read builds a new TargetPointNT from the native entry at an index. Index 0 is
 * treated as the start point and the last index as the stop point. Add, Insert and the remove
 * methods leave those two ends in place and add or delete only intermediate points between them,
 * up to 16 entries. Changes made to a point returned by the indexer reach the native list through
 * that point's own AssignLocation and ClearDestination.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using ZenriTix.OBTATIX.FenteNor;
using ZenriTix.OBTATIX.FenteNor.BaseTypes;
using ZenriTix.OBTATIX.FenteNor.Collections;
using ZenriTix.OBTATIX.FenteNor.MapLibrary;
using System.Drawing;

namespace ZenriTix.OBTATIX.FenteNor.Collections
{
	public class TargetPointListNT
	{
		[DllImport("NTWrapperMAX.dll", CharSet = CharSet.Unicode)]
		public static extern int NT_AddTargetPoint( int Latitude, int Longitude, int IsAssigned );
		[DllImport("NTWrapperMAX.dll", CharSet = CharSet.Unicode)]
		public static extern void NT_InsertTargetPoint( int index, int Latitude, int Longitude, int IsAssigned );
		[DllImport("NTWrapperMAX.dll", CharSet = CharSet.Unicode)]
		public static extern void NT_RemoveTargetPoint( int Latitude, int Longitude );
		[DllImport("NTWrapperMAX.dll", CharSet = CharSet.Unicode)]
		public static extern void NT_RemoveTargetPointAt( int index );
		[DllImport("NTWrapperMAX.dll", CharSet = CharSet.Unicode)]
		public static extern void NT_ClearTargetPointList();
		[DllImport("NTWrapperMAX.dll", CharSet = CharSet.Unicode)]
		public static extern int NT_TargetPointListLength();
		[DllImport("NTWrapperMAX.dll", CharSet = CharSet.Unicode)]
		public static extern void NT_GetTargetPointListItem( int index, ref int Latitude, ref int Longitude, ref int IsAssigned, StringBuilder Description, int DescriptionLength );
		[DllImport("NTWrapperMAX.dll", CharSet = CharSet.Unicode)]
		public static extern int NT_FindNearestTargetPoint( int Latitude, int Longitude, int Threshold, int lWidth, int lHeight );
	
		private const int TARGET_POINT_LIST_MAX_SIZE = 16;
		public const string TARGET_POINT_LIST_NODE_NAME = "TargetPointList";
		
		/// <summary>
		/// Appends a start point and a stop point to the native list through InternalAdd, which
		/// also attaches them. The native list is not cleared first.
		/// </summary>
		public TargetPointListNT()
		{
			// initialize the list's mandatory members,
			// i.e., the start and stop points 
			TargetPointNT StartPoint = new TargetPointNT(TargetPointTypeNT.StartPoint);
			TargetPointNT StopPoint = new TargetPointNT(TargetPointTypeNT.StopPoint);
			InternalAdd(StartPoint);
			InternalAdd(StopPoint);
		}

		/// <summary>
		/// Each read creates a new point from the native entry, so two reads of the same index give
		/// separate snapshots. Edits made through either one are written back by index.
		/// </summary>
		public TargetPointNT  this[int index]
		{ 
			get
			{
				return new TargetPointNT( index, this );
			}
		}

		/// <summary>
		/// Queried from the native list on every read, so it reflects inserts and removals at once.
		/// </summary>
		public int Count
		{
			get
			{
				return NT_TargetPointListLength();
			}
		}

		/// <summary>
		/// Only a native result above 0 yields a point. A result of 0, which is the start point,
		/// and any negative result both return null.
		/// </summary>
		public TargetPointNT FindNearestPoint(LocationNT  CheckPoint, int Threshold,
			                                  Rectangle ScreenRectangle )
		{
			int Index = NT_FindNearestTargetPoint( CheckPoint.Latitude,
				                                   CheckPoint.Longitude,
												   Threshold,
				                                   ScreenRectangle.Width,
												   ScreenRectangle.Height );
			if ( Index > 0 )
			{
				return this[Index];
			}
			else
			{
				return null;
			}
		}
        
		public TargetPointNT  StartPoint
		{
			get
			{
				return this[0];
			}

			set
			{ 
				// value must not be null, since its Mode is read. The start entry takes value's
				// coordinates and mode.
				this[0].AssignLocation(value, value.Mode);
			}
		}

		public TargetPointNT  StopPoint
		{
			get
			{
				// The stop point is whichever entry is last, so its index moves when points are
				// inserted before it.
				return this[Count-1];
			}

			set
			{ 
				this[Count-1].AssignLocation(value, value.Mode);
			}
		}

		/// <summary>
		/// Start and stop points overwrite the existing ends. Intermediate points go just before
		/// the stop point, and that index (Count-1 before the insert) is returned; -1 when the list
		/// is full.
		/// </summary>
		public int  Add(TargetPointNT  value)
		{
			int InsertIndex = 0;

			switch ( value.TargetType )
			{
				case TargetPointTypeNT.StartPoint:
					InsertIndex = 0;
					this[InsertIndex].AssignLocation( value, value.Mode );
					break;
				case TargetPointTypeNT.StopPoint:
					// get to know the last point in the list
					InsertIndex = Count-1; 
					// because of the last point is always existing we just update it
					this[InsertIndex].AssignLocation( value, value.Mode );
					break;
				default:
					// Checked before the index is computed, so a full list of 16 returns -1
					// without touching the native side. With Count 2, InsertIndex becomes 1: the
					// new point lands between start and stop, and the stop point moves to index 2.
					if ( Count >= TARGET_POINT_LIST_MAX_SIZE ) return -1;
					InsertIndex = Count-1;
					InternalInsert( InsertIndex, value );
					break;
			}

			return InsertIndex;
		}

		/// <summary>
		/// Only intermediate points are inserted; start and stop types return without any change.
		/// The index is not range-checked here, though InternalInsert still enforces the 16-entry
		/// limit.
		/// </summary>
		public void Insert(int index, TargetPointNT  value)
		{
			switch ( value.TargetType )
			{
				// new items cannot be inserted before the start point
				// and after the stop pount
				case TargetPointTypeNT.StartPoint:
				case TargetPointTypeNT.StopPoint:
					return;
				default:
					// get to know the last point in the list
					if ( this[Count-1].TargetType == TargetPointTypeNT.StopPoint )
					{
						InternalInsert( index, value );
					}
					return;
			}
		}

		/// <summary>
		/// Intermediate points are deleted by their stored TargetListIndex, so the object must
		/// carry a current index. Start and stop points are never deleted, only cleared.
		/// </summary>
		public void Remove(TargetPointNT  value)
		{
			// remove the intermidiate points only
			if ( value.TargetType == TargetPointTypeNT.IntermediatePoint )
			{
				InternalRemove(value);
				return;
			}

			// for the start and stop points, just clear the assigned destination
			if ( ( value.TargetType == TargetPointTypeNT.StartPoint ) ||
				 ( value.TargetType == TargetPointTypeNT.StopPoint ) )
			{
				value.ClearDestination();
			}
		}

		/// <summary>
		/// Indexes strictly between the ends are deleted, 0 and Count-1 are cleared, and anything
		/// else is ignored. With Count 4, index 2 is deleted and index 3 is cleared.
		/// </summary>
		public void  RemoveAt(int  Index)
		{
			// remove the intermidiate points only
			if ( ( Index > 0 ) && ( Index < (Count-1) ) )
			{
				InternalRemoveAt( Index );
				return;
			}

			// for the start and stop points, just clear the assigned destination
			if ( ( Index == 0 ) || ( Index == Count-1 ) )
			{
				this[Index].ClearDestination();
			}
		}

		public void Clear()
		{
			// leave the start and stop points only
			while ( Count > 2 ) RemoveAt(1);
			StartPoint.ClearDestination();
			StopPoint.ClearDestination();
		}

		/// <summary>
		/// The native call returns the new index. A negative result leaves the point detached and
		/// is passed back to the caller.
		/// </summary>
		private int InternalAdd(TargetPointNT  value)
		{
			if ( Count >= TARGET_POINT_LIST_MAX_SIZE ) return -1;

			int IsAssigned = 1;
			if ( value.Mode == TargetPointModeNT.NotAssigned ) IsAssigned = 0;
			int Index = NT_AddTargetPoint( value.Latitude,
				                           value.Longitude,
										   IsAssigned );
			if ( Index >= 0 )
			{
				value.TargetPointList = this;
				value.TargetListIndex = Index;
			}
			return Index;
		}

		/// <summary>
		/// Attaches the point at Index without checking any native result, unlike InternalAdd.
		/// </summary>
		private void InternalInsert(int Index, TargetPointNT value)
		{
			if ( Count >= TARGET_POINT_LIST_MAX_SIZE ) return;

			int IsAssigned = 1;
			if ( value.Mode == TargetPointModeNT.NotAssigned ) IsAssigned = 0;
			NT_InsertTargetPoint( Index, value.Latitude,
				                         value.Longitude,
										 IsAssigned );
			value.TargetPointList = this;
			value.TargetListIndex = Index;
		}

		/// <summary>
		/// Skips a detached point (index -1). After removal the point is detached, so later
		/// ClearDestination calls leave the native list alone.
		/// </summary>
		private void InternalRemove(TargetPointNT value)
		{
			if ( value.TargetListIndex < 0 ) return;
			NT_RemoveTargetPointAt( value.TargetListIndex );
			value.TargetPointList = null;
			value.TargetListIndex = -1;
		}

		/// <summary>
		/// Deletes by index only. Point objects read earlier keep their old TargetListIndex, which
		/// may now name a different entry.
		/// </summary>
		private void InternalRemoveAt(int Index)
		{
			NT_RemoveTargetPointAt( Index );
		}

		private void InternalClear()
		{
			NT_ClearTargetPointList();
		}

		/// <summary>
		/// Swaps coordinates and mode between two positions, while each position keeps its type.
		/// The temporary point has no list, so its AssignLocation never touches the native list; it
		/// holds Index1's data while Index1 is overwritten.
		/// </summary>
		public void Exchange(int Index1, int Index2)
		{
			if ( Index1 < 0 || Index1 >= Count ||
				 Index2 < 0 || Index2 >= Count ) return;

			TargetPointNT TmpDest = new TargetPointNT(this[Index1].TargetType);
			TmpDest.AssignLocation( this[Index1], this[Index1].Mode );
			this[Index1].AssignLocation( this[Index2], this[Index2].Mode );
			this[Index2].AssignLocation( TmpDest, TmpDest.Mode );
			TmpDest.Dispose();
		}

		/// <summary>
		/// Clear leaves only the two ends. Each TargetPoint tag is then loaded into a new point and
		/// passed to Add: start and stop tags overwrite the ends, and intermediate tags go before
		/// the stop point in file order. Unlike TargetPointNT.LoadFromXml, an exception here ends
		/// the loop.
		/// </summary>
		public void  LoadFromXml()
		{
			// clean up the current target point list
			Clear();

			int	NTErr = 1;
			int	Error = 1;
			StringBuilder TagKey = new StringBuilder(260);
			StringBuilder TagValue =  new StringBuilder(260);
			TargetPointNT TargetPoint = null;

			while ( NTErr > 0 )
			{
				try
				{
					NTErr = NTWrapper.NT_XMLReadTag( TagKey, TagKey.Capacity,
						                             TagValue, TagValue.Capacity,
													 ref Error );
					if ( NTErr == 0 ) break;

					if ( TagKey.ToString() == TargetPointNT.TARGET_POINT_NODE_NAME )
					{
						// A positive Error is skipped, which matches TargetPointNT, where a
						// complex tag is entered only when Error is zero or below.
						if ( Error > 0 ) continue;
						TargetPoint = new TargetPointNT();
						NTErr = NTWrapper.NT_XMLEnterCurrentComlexTag();
						TargetPoint.LoadFromXml();
						NTErr = NTWrapper.NT_XMLExitCurrentComlexTag();
						Add(TargetPoint);
					}
				}
				catch(Exception)
				{
				    NTErr = 0;
				}
			} // while ( NTErr > 0 )
		}

		public void SaveIntoXml()
		{
			// write the top level node
			NTWrapper.NT_XMLWriteTag( TARGET_POINT_LIST_NODE_NAME, 0 );
			
			// write the parent node
			for ( int i=0; i<Count; i++ )
			{
				// Points are written in index order, so reloading them through Add restores the
				// same order between the ends.
				this[i].SaveIntoXml();
			}

			NTWrapper.NT_XMLStopWriteTag();
		}
	}
}
