using ZenriTix.OBTATIX.FenteNor.WindowsCE;
using System;
using System.Collections;
using System.Text;

namespace ZenriTix.OBTATIX.FenteNor.MapLibrary
{
	//Recently used addresses
	public class RecentlyUsedAddressListNT
	{
		#region Private fields

		/// <summary>
		/// LoadFromXml uses the same cap, so a saved list can never grow it.
		/// </summary>
		private const int	MAXIMAL_NUMBER_OF_ITEMS		= 20;

		public const string	RECENTLY_USED_ADDRESS_LIST_NODE_NAME = "RecentlyUsedAddressList";

		private ArrayList m_Addresses = new ArrayList();
		#endregion

		#region Constructor and destructor

		public RecentlyUsedAddressListNT()
		{
		}
		#endregion

		#region Public methods

		/// <summary>
		/// Puts a copy of the address at the front. An equal address already in the list is
		/// dropped, so a repeated address moves to the front; the oldest entries fall off past the
		/// cap. Empty addresses are not stored.
		/// </summary>
		public void AddMapAddress(MapAddressNT MapAddress)
		{
			if (MapAddress == null || MapAddress.Type == MapAddressTypeNT.None)
			{
				return;
			}

			MapAddressNT UsedAddress = new MapAddressNT();
			UsedAddress.CopyFrom(MapAddress);

			m_Addresses.Insert(0, UsedAddress);
			int j = 1;
			while (j < m_Addresses.Count)
			{
				MapAddressNT ExistedAddress = (MapAddressNT)m_Addresses[j];
				if (!UsedAddress.IsEqual(ExistedAddress))
				{
					j++;
					continue;
				}
				m_Addresses.RemoveAt(j);
			}

			while (m_Addresses.Count > MAXIMAL_NUMBER_OF_ITEMS)
			{
				m_Addresses.RemoveAt(m_Addresses.Count - 1);
			}
		}

		/// <summary>
		/// Forgets every address.
		/// </summary>
		public void Clear()
		{
			m_Addresses.Clear();
		}

		//List of addresses
		public int Count
		{
			get { return m_Addresses.Count; }
		}
		public MapAddressNT this[int Index]
		{
			get
			{
				if ((Index < 0) || (Index >= m_Addresses.Count))
				{
					throw new IndexOutOfRangeException();
				}
				return (MapAddressNT)m_Addresses[Index];
			}
		}
		#endregion

		#region XMLs

		/// <summary>
		/// Reads the children of an entered RecentlyUsedAddressList element: one complex
		/// MapAddress element per address, in the saved order.
		/// </summary>
		public void LoadFromXml()
		{
			m_Addresses.Clear();
			int NextTagFlag = 1;
			int TagLevelFlag = 1;
			StringBuilder TagName = new System.Text.StringBuilder(260);
			StringBuilder TagValue = new System.Text.StringBuilder(260);
			while(NextTagFlag > 0)
			{
				try
				{
					NextTagFlag = NTWrapper.NT_XMLReadTag(TagName, TagName.Capacity, TagValue, TagValue.Capacity,
						ref TagLevelFlag);

					if (NextTagFlag == 0)
					{
						break;
					}
					if (TagName.ToString() == MapAddressNT.MAP_ADDRESS_NODE_NAME)
					{
						if (TagLevelFlag > 0)
						{
							continue;
						}
						MapAddressNT MapAddress = new MapAddressNT();
						NextTagFlag = NTWrapper.NT_XMLEnterCurrentComlexTag();
						MapAddress.LoadFromXml();
						NextTagFlag = NTWrapper.NT_XMLExitCurrentComlexTag();
						if (MapAddress.Type != MapAddressTypeNT.None)
						{
							m_Addresses.Add(MapAddress);
						}
						if (m_Addresses.Count >= MAXIMAL_NUMBER_OF_ITEMS)
						{
							break;
						}
					}
				}
				catch
				{
					NextTagFlag = 0;
				}
			}
		}
		//Save addresses to XML file
		public void SaveIntoXml()
		{
			NTWrapper.NT_XMLWriteTag(RECENTLY_USED_ADDRESS_LIST_NODE_NAME, 0);
			for (int i = 0; i < m_Addresses.Count; i++)
			{
				((MapAddressNT)m_Addresses[i]).SaveIntoXml();
			}
			NTWrapper.NT_XMLStopWriteTag();
		}

		#endregion
	}
}
