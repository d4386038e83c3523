#region Using directives

using System;
using System.Collections;
using System.Text;

using ZenriTix.OBTATIX.FenteNor.MapLibrary;

#endregion

namespace ZenriTix.OBTATIX.FenteNor.Collections
{
	#region MarkFolderListNT

	/// <summary>
	/// The folders of a mark list. Folders are compared by name, so a temporary MarkFolderNT with
	/// the same name finds the stored one. The default folder is always present.
	/// </summary>
	public class MarkFolderListNT : CollectionBase
	{
		#region Private Constants

		private const string ICON_INDEX_XML_NODE = "IconIndex";

		#endregion

		#region Private Variables

		private Type m_ItemType = null;

		/// <summary>
		/// The mark list whose marks live in these folders; moving, renaming and removing change
		/// its marks too.
		/// </summary>
		private MarkListNT m_Owner = null;

		private int m_LastUsedIndex = 0;

		#endregion

		#region Constructors

		public MarkFolderListNT(Type ItemType, MarkListNT Owner)
		{
			m_ItemType = ItemType;
			m_Owner = Owner;

			Add(new MarkFolderNT(MarkPointNT.MARK_POINT_DEFAULT_FOLDER));
		}

		#endregion

		#region Properties

		/// <summary>
		/// Last number handed out by RetrieveNextUniqueName; saved with the mark list.
		/// </summary>
		public int LastUsedIndex
		{
			get { return m_LastUsedIndex; }
			set { m_LastUsedIndex = value; }
		}

		#endregion

		#region Indexer

		public MarkFolderNT this[int Index]
		{
			get { return (MarkFolderNT) List[Index]; }
		}

		#endregion

		#region Methods

		/// <summary>
		/// A folder whose name is already in the list is not added a second time.
		/// </summary>
		public void Add(MarkFolderNT Folder)
		{
			if (IndexOf(Folder.FolderName) != -1)
			{
				return;
			}

			List.Add(Folder);
		}

		/// <summary>
		/// Finds the folder with the same name, not the same instance.
		/// </summary>
		public int IndexOf(MarkFolderNT Folder)
		{
			return IndexOf(Folder.FolderName);
		}

		public bool Contains(string FolderName)
		{
			return IndexOf(FolderName) != -1;
		}

		/// <summary>
		/// Removes the folder of that name together with its marks; the default folder stays.
		/// </summary>
		public void Remove(MarkFolderNT Folder)
		{
			int Index = IndexOf(Folder.FolderName);
			if (Index == -1 || Folder.FolderName == MarkPointNT.MARK_POINT_DEFAULT_FOLDER)
			{
				return;
			}

			MarkFolderNT StoredFolder = this[Index];

			MarkPointNT[] Marks = m_Owner.FindPointsFromFolder(StoredFolder);
			for (int i = 0; i < Marks.Length; i++)
			{
				if (Marks[i] != null)
				{
					m_Owner.Remove(Marks[i]);
				}
			}

			List.RemoveAt(Index);

			StoredFolder.FireDeletedEvent();
		}

		/// <summary>
		/// Moves a mark that is in the owner list from its current folder to NewFolderName and
		/// keeps both folders' mark counts in step.
		/// </summary>
		public void MoveMark(MarkPointNT MarkPoint, string NewFolderName)
		{
			int OldIndex = IndexOf(MarkPoint.Folder);
			if (OldIndex != -1)
			{
				this[OldIndex].MarksInFolderNum -= 1;
			}

			MarkPoint.Folder = NewFolderName;

			int NewIndex = IndexOf(NewFolderName);
			if (NewIndex != -1)
			{
				this[NewIndex].MarksInFolderNum += 1;
			}
		}

		/// <summary>
		/// Renames the folder and every mark filed under the old name. Nothing happens if the new
		/// name is already taken by another folder.
		/// </summary>
		public void RenameFolder(string OldName, string NewName)
		{
			int Index = IndexOf(OldName);
			if (Index == -1 || OldName == NewName || IndexOf(NewName) != -1)
			{
				return;
			}

			for (int i = 0; i < m_Owner.Count; i++)
			{
				if (m_Owner[i].Folder == OldName)
				{
					m_Owner[i].Folder = NewName;
				}
			}

			this[Index].FolderName = NewName;
		}

		/// <summary>
		/// Pre-increments, so the first number handed out is "1".
		/// </summary>
		public string RetrieveNextUniqueName()
		{
			m_LastUsedIndex++;
			return m_LastUsedIndex.ToString();
		}

		/// <summary>
		/// Reads the children of a Folder element the reader has entered: the folder icon and its
		/// marks, which are added to the owner list under this folder.
		/// </summary>
		public void LoadFolderFromXml(string FolderName)
		{
			MarkFolderNT Folder = new MarkFolderNT(FolderName);
			int Index = IndexOf(FolderName);
			if (Index == -1)
			{
				List.Add(Folder);
			}
			else
			{
				Folder = this[Index];
			}

			int Flag = 1;
			int IsSimple = 1;
			StringBuilder TagName = new StringBuilder(260);
			StringBuilder TagValue = new StringBuilder(260);

			while (Flag > 0)
			{
				try
				{
					Flag = NTWrapper.NT_XMLReadTag(TagName, TagName.Capacity, TagValue, TagValue.Capacity, ref IsSimple);
					if (Flag == 0)
					{
						break;
					}

					if (TagName.ToString() == ICON_INDEX_XML_NODE)
					{
						int Value = int.Parse(TagValue.ToString());
						if (Enum.IsDefined(typeof(MarkFolderIconNT), Value))
						{
							Folder.IconBitmapIndex = (MarkFolderIconNT) Value;
						}
					}
					else if (TagName.ToString() == MarkPointNT.MARK_POINT_NODE_NAME ||
						TagName.ToString() == MarkPointNT.HOME_MARK_POINT_NODE)
					{
						if (IsSimple > 0)
						{
							continue;
						}

						MarkPointNT MarkPoint = new MarkPointNT();
						Flag = NTWrapper.NT_XMLEnterCurrentComlexTag();
						MarkPoint.LoadFromXml();
						Flag = NTWrapper.NT_XMLExitCurrentComlexTag();

						MarkPoint.Folder = Folder.FolderName;
						MarkPoint.IsHome = (TagName.ToString() == MarkPointNT.HOME_MARK_POINT_NODE);
						m_Owner.Add(MarkPoint);
					}
				}
				catch
				{
					Flag = 0;
				}
			}
		}

		private int IndexOf(string FolderName)
		{
			for (int i = 0; i < List.Count; i++)
			{
				if (this[i].FolderName == FolderName)
				{
					return i;
				}
			}
			return -1;
		}

		protected override void OnValidate(Object Value)
		{
			if (Value.GetType() != m_ItemType)
				throw new ArgumentException("Value must be of type " + m_ItemType.ToString(), "Value");
		}

		#endregion
	}

	#endregion
}
