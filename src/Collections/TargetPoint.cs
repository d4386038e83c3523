/*
 * Models one route target point (start, intermediate or stop) whose coordinates, assigned flag and
 * description mirror an entry in a native list reached through NTWrapperMAX.dll. A point built
 * from an index reads its entry once. AssignLocation and ClearDestination push changes back by
 * index, but only after TargetPointList and TargetListIndex have been set, which TargetPointListNT
 * does when it adds or inserts the point. Icons and the label font are statics shared by all
 * instances. Draw projects the point onto the screen and paints the icon for its type. LoadFromXml
 * and SaveIntoXml read and write the type, the mode and the embedded location as XML tags.
 */
using System;
using System.Text;
using System.Drawing;
using System.Runtime.InteropServices;
using LocalOpenNETCF.Drawing;
using ZenriTix.OBTATIX.FenteNor;
using ZenriTix.OBTATIX.FenteNor.BaseTypes;
using ZenriTix.OBTATIX.FenteNor.Panels;
using ZenriTix.OBTATIX.FenteNor.WindowsCE;
using ZenriTix.OBTATIX.FenteNor.MapLibrary;
using ZenriTix.OBTATIX.FenteNor.Localization;
using ZenriTix.OBTATIX.FenteNor.Collections;

namespace ZenriTix.OBTATIX.FenteNor.Collections
{
	
	public class TargetPointNT : CollectionPointNT
	{
		/// <summary>
		/// Writes coordinates and an assigned flag (1 or 0) into the native list entry at the given
		/// index.
		/// </summary>
		[DllImport("NTWrapperMAX.dll", CharSet = CharSet.Unicode)]
		public static extern void NT_UpdateTargetPoint( int index, int Latitude, int Longitude, int IsAssigned );

		private const string TARGET_POINT_NAME_FONT_NAME = "Arial";
		private const int    TARGET_POINT_NAME_FONT_SIZE = 10;
		private const FontStyle TARGET_POINT_NAME_FONT_STYLE = FontStyle.Bold;
		public	const string TARGET_POINT_NODE_NAME = "TargetPoint";
		private const string TARGET_POINT_TYPE_XML_NODE = "TargetPointType";
		private const string TARGET_POINT_MODE_XML_NODE = "TargetPointMode";
		public static readonly ColorNT TARGET_POINT_NAME_FORECOLOR = ColorNT.Empty;
		public static readonly ColorNT TARGET_POINT_NAME_SHADOW_COLOR = ColorNT.Empty;
		private static FontNT  m_TextFont = null; 
		private static amBitmap m_TargetPointStartPointIcon = null;
		private static amBitmap m_TargetPointIntermediatePointIcon = null;
		private static amBitmap m_TargetPointStopPointIcon = null;
		private static Color m_IconTransparentColor = Color.Empty;

		/// <summary>
		/// Loads the three type icons and the label font once for every instance, and Icon hands
		/// out these same shared objects.
		/// </summary>
		static TargetPointNT()
		{
			m_TargetPointStartPointIcon = new amBitmap(ImageResourceNT.IDR_PNG_S_DEP_FL);
			m_TargetPointIntermediatePointIcon = new amBitmap(ImageResourceNT.IDR_PNG_S_M_VP_FL);
			m_TargetPointStopPointIcon = new amBitmap(ImageResourceNT.IDR_PNG_S_DEST_FL);
			m_TextFont = new FontNT( TARGET_POINT_NAME_FONT_NAME,
				                     TARGET_POINT_NAME_FONT_SIZE,
									 TARGET_POINT_NAME_FONT_STYLE );
		}

		/// <summary>
		/// A parameterless point is an unassigned intermediate point that belongs to no list.
		/// TargetPointListNT.LoadFromXml creates points this way before reading their real type.
		/// </summary>
		public TargetPointNT()  : this(TargetPointTypeNT.IntermediatePoint)
		{
		}

		private TargetPointTypeNT m_TargetType = TargetPointTypeNT.IntermediatePoint;
		private	TargetPointModeNT m_Mode = TargetPointModeNT.NotAssigned;
		private string m_Description = String.Empty;
		/// <summary>
		/// -1 means the point is not attached to the native list. ClearDestination then skips the
		/// native update, and TargetPointNumber yields 0.
		/// </summary>
		private int m_TargetListIndex = -1;
		private TargetPointListNT m_TargetPointList = null;

		/// <summary>
		/// Builds a detached point at coordinates 0,0 with the given type. Nothing reaches the
		/// native list until TargetPointListNT adds the point.
		/// </summary>
		public TargetPointNT(TargetPointTypeNT TargetPointType)
				: base(0,0)
		{
			m_TargetType = TargetPointType;
			m_Mode = TargetPointModeNT.NotAssigned;
		}

		/// <summary>
		/// Reads a snapshot of the native entry at Index, and the type comes from position alone.
		/// With a list length of 3, index 0 gives StartPoint, index 2 gives StopPoint, and index 1
		/// stays IntermediatePoint from the field default. An index of 3 or more returns early,
		/// leaving a detached, unassigned point at 0,0.
		/// </summary>
		public TargetPointNT(int Index, TargetPointListNT TargetPointList)
				: base(0,0)
		{
			int	TargetVectorSize;

			/////////////////////////////////////////////////
			// Check if the target point is the start point
			// and set the special attributes
			/////////////////////////////////////////////////
			TargetVectorSize = TargetPointListNT.NT_TargetPointListLength();
			// Index 0 is tested first, so in a one-entry list the only entry counts as the start
			// point, not the stop point.
			if ( Index == 0 )
			{
				m_TargetType = TargetPointTypeNT.StartPoint;
			}
			else if ( Index == (TargetVectorSize - 1) )
			{
				m_TargetType = TargetPointTypeNT.StopPoint;
			}
			else if ( Index >= TargetVectorSize ) return;
			/////////////////////////////////////////////////
			
			int	Latitude = 0;
			int	Longitude = 0;
			int	IsAssigned = 0;
			// The buffer capacity and the length argument passed below are both 100, so the native
			// side is told the true buffer size.
			StringBuilder Description = new StringBuilder(100);
			
			TargetPointListNT.NT_GetTargetPointListItem( Index,
				                                         ref Latitude,
														 ref Longitude,
														 ref IsAssigned,
														 Description,
														 100 );
			
            // initial assignment
			m_TargetListIndex = Index;
			m_TargetPointList = TargetPointList;
			m_Description = Description.ToString();
            this.Latitude = Latitude;
			this.Longitude = Longitude;
			// A positive native flag becomes DirectDestination, and zero or below leaves
			// NotAssigned. No other mode can come back from the native list.
			if ( IsAssigned > 0 )
			{
				m_Mode = TargetPointModeNT.DirectDestination;
			}
		}

		public override int Latitude
		{
			get { return base.Latitude; }
		}

		public override  int Longitude
		{
			get { return base.Longitude; }
		}
		
		public TargetPointTypeNT TargetType
		{
			get { return m_TargetType; }
		}

		public TargetPointModeNT  Mode
		{
			get { return m_Mode;  }
		}

		public string  Description
		{
			get { return m_Description; }
		}

		public TargetPointListNT  TargetPointList
		{
			get { return m_TargetPointList; }
			set { m_TargetPointList = value; }
		}
		
		public int TargetListIndex 
		{
			get { return m_TargetListIndex; }
			set { m_TargetListIndex = value; }
		}

		/// <summary>
		/// 1-based position for display. Index 0 gives 1, index 4 gives 5, and a detached point
		/// (-1) gives 0.
		/// </summary>
		public int TargetPointNumber
		{
			get 
			{
			    if ( m_TargetListIndex >= 0 )
				{
					return (m_TargetListIndex + 1);
				}
				else
				{
					return 0;
				}
			}
		}

		/// <summary>
		/// Chosen from TargetType. A type outside the three known values yields null.
		/// </summary>
		public amBitmap Icon
		{
			get
			{
				amBitmap Icon = null;

				if ( TargetType == TargetPointTypeNT.StartPoint )
				{
					Icon = m_TargetPointStartPointIcon;
				}

				if ( TargetType == TargetPointTypeNT.IntermediatePoint )
				{
					Icon = m_TargetPointIntermediatePointIcon;
				}

				if ( TargetType == TargetPointTypeNT.StopPoint )
				{
					Icon = m_TargetPointStopPointIcon;
				}

				return Icon;
			}
		}

		/// <summary>
		/// Position of the icon's anchor, measured on a 32-pixel reference size; Draw scales it to
		/// the real icon size. Other types give Point.Empty.
		/// </summary>
		public Point IconOffset
		{
			get
			{
				Point Offset = Point.Empty;

				if ( TargetType == TargetPointTypeNT.StartPoint )
				{
					Offset = new Point(9, 31);
				}

				if ( TargetType == TargetPointTypeNT.IntermediatePoint )
				{ 
					Offset = new Point(13, 29);
				}

				if ( TargetType == TargetPointTypeNT.StopPoint )
				{
					Offset = new Point(10, 28);
				}

				return Offset;
			}
		}

		/// <summary>
		/// Resets the mode first, then zeroes the native entry only when the point is attached. A
		/// detached point only changes its own mode.
		/// </summary>
		public void ClearDestination()
		{ 
			m_Mode = TargetPointModeNT.NotAssigned;
			if (  ( m_TargetPointList    != null ) &&
				  ( m_TargetListIndex >= 0 ) )
			{
				NT_UpdateTargetPoint( m_TargetListIndex, 0, 0, 0 );
			}
		}

		/// <summary>
		/// Always clears first, so the native entry is zeroed before it is rewritten. A null
		/// location or NotAssigned mode stops there, leaving the point cleared, and still raises
		/// OnAssignedEvent. Otherwise it copies the coordinates and mode, writes them to the native
		/// entry when a list is set, and raises the event.
		/// </summary>
		public void  AssignLocation(LocationNT  MapLocation, TargetPointModeNT Mode)
		{
			// clear the previously assigned point
			ClearDestination();
			
			if ( ( MapLocation == null ) ||
                 ( Mode == TargetPointModeNT.NotAssigned ) )
			{
				if ( OnAssignedEvent != null ) OnAssignedEvent(this);
				return;
			}

			// retrieve the coordinates from the given location and
			m_Mode = Mode;
			this.Latitude = MapLocation.Latitude;
			this.Longitude = MapLocation.Longitude;
            
			// update the target point information
			int IsAssigned = 1;
			if ( Mode == TargetPointModeNT.NotAssigned ) IsAssigned = 0;
			if ( m_TargetPointList != null )
			{
				NT_UpdateTargetPoint( m_TargetListIndex, Latitude, Longitude, IsAssigned );
			}

			if ( OnAssignedEvent != null ) OnAssignedEvent(this);
		}
		
		/// <summary>
		/// Raises the deletion event before clearing, so handlers still see the point in its
		/// assigned mode.
		/// </summary>
		private void OnCollectionPointDeleted(Object Sender)
		{
			FireCollectionPointDeletedEvent();
			ClearDestination();
		}

		/// <summary>
		/// Location must be a TargetPointNT, or the cast throws InvalidCastException. Only two
		/// modes are copied: NotAssigned clears the target through AssignLocation's early exit,
		/// DirectDestination assigns it, and any other mode leaves the target untouched.
		/// </summary>
		public override void CopyTo(LocationNT Location)
		{
			TargetPointNT TargetPoint = (TargetPointNT) Location;

			// copy with mode encluding
            if ( Mode == TargetPointModeNT.NotAssigned )
			{
				TargetPoint.AssignLocation(this, Mode);
				return;
			}

			// copy only for direct destination
			if ( Mode == TargetPointModeNT.DirectDestination )
			{
				TargetPoint.AssignLocation(this, Mode);
			}
		}

		/// <summary>
		/// Works like CopyTo with this point as the target: the same two modes are copied and all
		/// others are ignored.
		/// </summary>
		public override void CopyFrom(LocationNT Location)
		{
			TargetPointNT TargetPoint = (TargetPointNT) Location;

			// copy with mode inclusion
			if ( TargetPoint.Mode == TargetPointModeNT.NotAssigned )
			{
				AssignLocation(TargetPoint, TargetPoint.Mode);
				return;
			}

			// copy only for direct destination
			if ( TargetPoint.Mode == TargetPointModeNT.DirectDestination )
			{ 
				AssignLocation(TargetPoint, TargetPoint.Mode);
			}
		}

		/// <summary>
		/// 'new' hides the base event, so handlers attached through a CollectionPointNT reference
		/// do not receive these notifications.
		/// </summary>
		public new event OnTargetPointAssignedHandlerNT OnAssignedEvent;

		/// <summary>
		/// Skips a point that is unassigned, that fails to project from Mercator coordinates, or
		/// that lies more than one icon size outside ScreenRectangle. Otherwise it draws the icon
		/// so that its scaled anchor sits on the point.
		/// </summary>
		public override void Draw(BitmapNT SurfaceBitmap, Rectangle ScreenRectangle)
		{
			GraphicsEx Canvas = null;

			// not assigned point have not to be illustrated
			if ( Mode == TargetPointModeNT.NotAssigned ) return;

			int ScreenPointX = 0;
			int ScreenPointY = 0;

			// retrieve the logic coordinates of the collection point on the screen
			NTWrapper.cmErr Error = NTWrapper.cmMerc2Screen( Longitude, Latitude,
				                                   ref ScreenPointX, ref ScreenPointY );
			if ( Error != NTWrapper.cmErr.cm_NO_ERROR ) return;

			// compute the coordinates relatively to the map rectangle
			Rectangle MapRectangle = MapPanelNT.Instance.Rectangle;
			ScreenPointX += MapRectangle.X;
			// The map's Y axis runs upward, so Y is flipped inside the map rectangle. With a
			// rectangle Y of 20, a height of 200 and a projected Y of 50, the screen Y is 20 + 150
			// = 170.
			ScreenPointY = MapRectangle.Y + ( MapRectangle.Height - ScreenPointY );
			
			// The icon-size margin lets a point just off the edge still be drawn, so a partly
			// visible icon appears.
			if ( ScreenPointX < ( ScreenRectangle.X - Icon.Width ) )                    return;
			if ( ScreenPointX > ( ScreenRectangle.X + ScreenRectangle.Width + Icon.Width ) )    return;
			if ( ScreenPointY < ( ScreenRectangle.Y - Icon.Height) )                    return;
			if ( ScreenPointY > ( ScreenRectangle.Y + ScreenRectangle.Height + Icon.Height ) )   return;
			
			// create device context
			Canvas = SurfaceBitmap.CreateGraphics();

			// draw the POI icon
            double IconOffsetX = (double)IconOffset.X * Icon.Width / 32;
            // Offsets scale from the 32-pixel reference. An intermediate icon 64 pixels wide is
            // placed 13 * 64 / 32 = 26 pixels left of the point.
            double IconOffsetY = (double)IconOffset.Y * Icon.Height / 32;

            AlgorithmsNT.DrawImage( Canvas,
									     Icon.Bitmap,
									     new Point( ScreenPointX - (int)IconOffsetX,
									                ScreenPointY - (int)IconOffsetY ),
										 m_IconTransparentColor );
			// release device context
			SurfaceBitmap.ReleaseGraphics( Canvas );
		}

		/// <summary>
		/// Reads sibling tags until NT_XMLReadTag returns 0 and matches them by key, so tag order
		/// does not matter and unknown keys are skipped. Any exception, such as Int32.Parse failing
		/// on a non-numeric value, is swallowed, and reading goes on with the next tag.
		/// </summary>
		public override void LoadFromXml()
		{
			int	NTErr = 1;
			int	Error = 1;
			StringBuilder TagKey = new StringBuilder(260);
			StringBuilder TagValue =  new StringBuilder(260);
			
			while ( NTErr > 0 )
			{
				try
				{
					NTErr = NTWrapper.NT_XMLReadTag( TagKey, TagKey.Capacity,
						                             TagValue, TagValue.Capacity,
													 ref Error );
					if ( NTErr == 0 ) break;

					if ( TagKey.ToString() == LOCATION_NODE_NAME )
					{
						// An Error of zero or below marks a complex tag whose children hold the
						// base location. The tag must be entered before base.LoadFromXml runs and
						// exited afterwards.
						if ( Error <= 0 )
						{
							NTErr = NTWrapper.NT_XMLEnterCurrentComlexTag();
							
							// load the embedded node
							base.LoadFromXml();

							NTErr = NTWrapper.NT_XMLExitCurrentComlexTag();
						}		
					}
					else if ( TagKey.ToString() == TARGET_POINT_TYPE_XML_NODE )
					{
						int TargetPointType = Int32.Parse( TagValue.ToString() );
						// An undefined number leaves the current type unchanged.
						if ( Enum.IsDefined( typeof(TargetPointTypeNT), TargetPointType ) )
						{
							m_TargetType = (TargetPointTypeNT) TargetPointType;
						}
					}
					else if ( TagKey.ToString() == TARGET_POINT_MODE_XML_NODE )
					{
						int TargetPointMode = Int32.Parse( TagValue.ToString() );
						if ( Enum.IsDefined( typeof(TargetPointModeNT), TargetPointMode ) )
						{
							m_Mode = (TargetPointModeNT) TargetPointMode;
						}
						// Any loaded mode other than NotAssigned becomes DirectDestination, the
						// only assigned mode that CopyTo and CopyFrom carry over.
						if ( m_Mode != TargetPointModeNT.NotAssigned )
						{
							m_Mode = TargetPointModeNT.DirectDestination;
						}
					}
				}
				catch(Exception)
				{}
			} // while ( NTErr > 0 )
		}

		/// <summary>
		/// Writes an opening TargetPoint tag, the base location content, then type and mode as
		/// integers, and closes the tag. TargetPointListNT.LoadFromXml searches for this node name.
		/// </summary>
		public override  void SaveIntoXml()
		{
			// write the top level node
			NTWrapper.NT_XMLWriteTag( TARGET_POINT_NODE_NAME, 0 );
		    
			// write the parent node
			base.SaveIntoXml();
			
			// write the target point type node
			String TargetPointType = ((int)m_TargetType).ToString();
			AlgorithmsNT.SaveItemIntoXml( TARGET_POINT_TYPE_XML_NODE, TargetPointType );

			// write the target point mode node
			String TargetPointMode = ((int)m_Mode).ToString();
			AlgorithmsNT.SaveItemIntoXml( TARGET_POINT_MODE_XML_NODE, TargetPointMode );

			// close the target point node
			NTWrapper.NT_XMLStopWriteTag();
		}
	}
}
