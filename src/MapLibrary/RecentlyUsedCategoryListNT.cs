/*
 * Keeps a most-recent-first list of up to 20 POI categories that leaves out emergency-group
 * categories, and saves or restores it as Category elements through NTWrapper XML calls.
 */
using ZenriTix.OBTATIX.FenteNor.WindowsCE;
using System;
using System.Collections;
using System.Text;

namespace ZenriTix.OBTATIX.FenteNor.MapLibrary
{
	//Recently used POI categories
	public class RecentlyUsedCategoryListNT
	{
		#region Private fields
		
		private const int	MAXIMAL_NUMBER_OF_ITEMS		= 20;
		
		public const string	RECENTLY_USED_CATEGORY_LIST_NODE_NAME = "RecentlyUsedCategoryList";
		private const string CATEGORY_NODE_NAME = "Category";

		private ArrayList m_Categories = new ArrayList();
		#endregion

		#region Constructor and destructor

		public RecentlyUsedCategoryListNT()
		{
		}
		#endregion

		#region Public methods

		public void Add(POICategoryNT UsedCategory)
		{
			// A category whose ID matches any entry of POI_GROUP_EMERGENCY is never added.
			for (int i = 0; i < POICategoryGroupNT.POI_GROUP_EMERGENCY.Length; i++)
			{
				if (POICategoryGroupNT.POI_GROUP_EMERGENCY[i].ID == UsedCategory.ID)
				{
					return; // We do not save emergency POI categories to the list of recently used POI
				}
			}

			// Inserts at the front, then removes later entries with the same ID, so a reused
			// category moves to the top: adding B to [A, B, C] gives [B, A, C]. j is not advanced
			// after RemoveAt because the next item shifts into slot j.
			m_Categories.Insert(0, UsedCategory);
			int j = 1;
			while(j < m_Categories.Count)
			{
				POICategoryNT ExistedCategory = (POICategoryNT)m_Categories[j];
				if (UsedCategory.ID != ExistedCategory.ID)
				{
					j++;
					continue;
				}
				m_Categories.RemoveAt(j);
			}
			
			// Drops the oldest entries from the end until at most 20 remain.
			while (m_Categories.Count > MAXIMAL_NUMBER_OF_ITEMS)
			{
				m_Categories.RemoveAt(m_Categories.Count - 1);
			}
		}
		
		//List of categories
		public int Length
		{
			get { return m_Categories.Count; }
		}
		public POICategoryNT this[int Index]
		{
			get 
			{ 
				if ((Index < 0) || (Index >= m_Categories.Count))
				{
					throw new IndexOutOfRangeException();
				}
				return (POICategoryNT)m_Categories[Index]; 
			}
		}
		#endregion
		
		#region XMLs

		//Load settings from XML file
		public void LoadFromXml()
		{
			m_Categories.Clear();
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
					if (TagName.ToString() == CATEGORY_NODE_NAME)
					{
						// A non-numeric value throws and the catch ends the load; IDs that
						// FindCategory does not know are skipped, and reading stops once 20
						// categories are held.
						int PoiCategoryID = int.Parse(TagValue.ToString());
						POICategoryNT Category = POICategoryNT.FindCategory(PoiCategoryID);
						if (Category != null)
						{
							m_Categories.Add(Category);
						}
						if (m_Categories.Count >= MAXIMAL_NUMBER_OF_ITEMS)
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
		//Save settings to XML file
		public void SaveIntoXml()
		{
			// Writes the IDs in list order, so LoadFromXml restores the same most-recent-first
			// order.
			NTWrapper.NT_XMLWriteTag(RECENTLY_USED_CATEGORY_LIST_NODE_NAME, 0);
			for (int i = 0; i < m_Categories.Count; i++)
			{
				POICategoryNT Category = (POICategoryNT)m_Categories[i];
				AlgorithmsNT.SaveItemIntoXml(CATEGORY_NODE_NAME, Category.ID.ToString());
			}
			NTWrapper.NT_XMLStopWriteTag();
		}

		#endregion
	}
}
