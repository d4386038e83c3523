using System;
using System.Text;
using ZenriTix.OBTATIX.FenteNor.BaseTypes;
using ZenriTix.OBTATIX.FenteNor.Navigation;
using ZenriTix.OBTATIX.FenteNor.MapLibrary;


namespace ZenriTix.OBTATIX.FenteNor.Collections
{
	/// <summary>
	/// Blocked road location. RoadPtr is a native handle to the road, and FindBlockedRoad compares
	/// items by this handle.
	/// </summary>
	public class BlockedRoadNT : CollectionPointNT
	{
		/// <summary>
		/// Zero coordinates and a null road handle.
		/// </summary>
		public BlockedRoadNT():this( 0, 0, IntPtr.Zero)
		{
		}
		public BlockedRoadNT( int Latitude, int Longitude, IntPtr RoadPtr) : base( Latitude, Longitude)
		{
			m_RoadPtr = RoadPtr;
		}
		#region Private Fields

		private IntPtr		m_RoadPtr = IntPtr.Zero;

		#endregion Private Fields

		#region Properties

		#region RoadPtr
		public IntPtr RoadPtr
		{
			get
			{
				return m_RoadPtr;
			}
			set
			{
				m_RoadPtr = value;
			}
		}
		#endregion RoadPtr

		#endregion Properties

		#region Public Methods
		
		#region CopyTo
		/// <summary>
		/// Copies the content of current instance into parameter's object instance
		/// </summary>
		/// <param name="Location">Destination location</param>
		public override void CopyTo(LocationNT Location)
		{
			// is parameter has appropriate type?
			if (Location.GetType() != typeof(BlockedRoadNT))
			{
				// Only exact BlockedRoadNT instances are accepted; subclasses are rejected too
				// because GetType is compared, not assignability.
				throw new ArgumentException("Value type must be of type " + typeof(BlockedRoadNT), "Value type");
			}

			// Downcasts Location to BlockedRoadNT to copy it
			BlockedRoadNT BlockedRoad = (BlockedRoadNT)Location;
			BlockedRoad.RoadPtr = this.RoadPtr;
			
			base.CopyTo (Location);
		}

		#endregion CopyTo

		#region CopyFrom
		public override void CopyFrom( LocationNT Location)
		{
			// is parameter has appropriate type?
			if (Location.GetType() != typeof(BlockedRoadNT))
			{
				throw new ArgumentException("Value type must be of type " + typeof(BlockedRoadNT), "Value type");
			}

			// Downcasts Location to BlockedRoadNT to copy it
			BlockedRoadNT BlockedRoad = (BlockedRoadNT)Location;
			this.RoadPtr = BlockedRoad.RoadPtr;
			
			base.CopyFrom (Location);
		}
		#endregion CopyFrom
		
		#endregion Public Methods
	}
	/// <summary>
	/// Collection of blockedRoads
	/// </summary>
    public class BlockedRoadListNT : LocationCollectionNT
    {
        public const string BLOCKED_ROAD_LIST_NODE_NAME = "BlockedRoadList";
		#region Constructors

		public BlockedRoadListNT() : base(typeof(BlockedRoadNT))
		{
		}

		#endregion Constructors

		#region Properties

		#region Index []
		
		/// <summary>
		/// The blockedRoads.
		/// </summary>
		public new BlockedRoadNT this[int index]	// indexer declaration
		{
            get
            {
                return (BlockedRoadNT)base[index];
            }
        }

		#endregion Index []

		#endregion Properties

		#region Public Methods

		#region Add

		/// <summary>
		/// Adds a BlockedRoadNT to the end of the list
		/// </summary>
		/// <param name="value">The BlockedRoadNT to be added to the end of the list</param>
		/// <returns>Position</returns>
		public new int	Add(BlockedRoadNT value)		// Add
		{
			return base.Add (value);
		}


		#endregion Add

		#region IndexOf

		/// <summary>
		/// Returns the index of the BlockedRoadNT item in the list
		/// or -1 if the value is not found in the list
		/// </summary>
		/// <param name="value">The BlockedRoadNT item to locate in the list</param>
		/// <returns>Position of item or -1 otherwise</returns>
		public new int  IndexOf(BlockedRoadNT value)			// IndexOf
		{
			return base.IndexOf (value);
		}

		#endregion IndexOf

		#region Insert

		/// <summary>
		/// Inserts a BlockedRoadNT item into the list at the specified position
		/// </summary>
		/// <param name="index">The index at which the BlockedRoadNT item is to be inserted</param>
		/// <param name="value">The item to be inserted</param>
		public new void Insert(int index, BlockedRoadNT value)	// Insert
		{
			base.Insert (index, value);
		}

		#endregion Insert

		#region Remove

		/// <summary>
		/// Removes specified item from the list.
		/// </summary>
		/// <param name="value">The item to be removed</param>
		public new void Remove(BlockedRoadNT value)	// Remove
		{
			base.Remove (value);
		}

		#endregion Remove

		#region Contains

		/// <summary>
		/// Determines whether the list contains an instance of value
		/// </summary>
		/// <param name="value">value to examine in the list</param>
		/// <returns>true if value is found in the list; otherwise, false</returns>
		public new bool Contains(BlockedRoadNT value)	// Contains
		{
			return base.Contains (value);
		}

		#endregion Contains

		#region FindBlockedRoad

		/// <summary>
		/// Searches the index of structure that represents road identified by pointer from the list
		/// </summary>
		/// <param name="RoadPtr">The pointer of the road to locate</param>
		/// <returns>index of item to find or -1 if item is not found</returns>
		public int FindBlockedRoad( IntPtr RoadPtr)
		{
			// Linear search by handle equality; the first match wins, and IntPtr.Zero matches any
			// item created without a handle.
			for (int i = 0; i < Count; i++)
			{
				if (this[i].RoadPtr == RoadPtr)
				{
					// return item's index
					return i;
				}
			}

			// To indicate that the value is not found, -1 is returned
			return -1;
		}

		#endregion FindBlockedRoad

		#region XML

		public void LoadFromXml(NavigationNT Navigation)
		{
			// The list is cleared first, but loaded locations are handed to
			// Navigation.AddBlockedRoad rather than added here. Whether they return to this list
			// depends on that method.
			Clear();

			#region Variable defintion
			int xmlResultCode = 1;
			int xmlBytesToSkip = 1;
			StringBuilder xmlReadName = new StringBuilder(AlgorithmsNT.MAX_PATH);
			StringBuilder xmlReadValue = new StringBuilder(AlgorithmsNT.MAX_PATH);

			#endregion Variable defintion

			// Reads tags until the native reader returns 0 or less. An exception ends the read
			// and the locations added before it are kept.
			while ( xmlResultCode > 0)
			{
                try
                {
                    // Read the item
                    xmlResultCode = NTWrapper.NT_XMLReadTag(xmlReadName, xmlReadName.Capacity,
                        xmlReadValue, xmlReadValue.Capacity,
                        ref xmlBytesToSkip);
                    if (0 == xmlResultCode)
                    {
                        // something is wrong, but what do we do with it?
                        // nothing, just exit
                        break;
                    }

                    #region Location

                    if (xmlReadName.ToString() == "Location")
                    {
                        // Location tag is complex, skip the block
                        if (xmlBytesToSkip > 0)
                        {
                            // A Location tag with bytes still to skip is passed over without being
                            // loaded.
                            continue;
                        }

                        // variables
                        LocationNT Location = LocationNT.Empty;

                        // XML
                        xmlResultCode = NTWrapper.NT_XMLEnterCurrentComlexTag();
                        // Enter, load and exit have to stay in this order so the native reader
                        // leaves the complex Location tag before the next read. The result codes
                        // from enter and load are overwritten by the exit call.
                        Location.LoadFromXml();
                        xmlResultCode = NTWrapper.NT_XMLExitCurrentComlexTag();

                        Navigation.AddBlockedRoad(Location);
                    }
                    #endregion Location
                }
                catch
                {
                    break;
                }
			}
		}

		public void SaveIntoXml()
		{
			// Opens the list node; each item writes its own node inside it, and the node is closed
			// after the loop.
			NTWrapper.NT_XMLWriteTag(BLOCKED_ROAD_LIST_NODE_NAME, 0);
            
			int Count = this.Count;
			for (int i = 0; i < Count; i++)
			{
				this[i].SaveIntoXml();
			}

			NTWrapper.NT_XMLStopWriteTag();

		}

		#endregion XML

		#endregion Public Methods

	}
}
