/*
 * Describes one named folder of marks: its name, the number of marks it counts, and which of a
 * fixed set of folder icons it shows. The icon bitmaps and their bounding rectangles are static
 * tables shared by all folders, and IconBitmap picks from the bitmap table by casting the folder's
 * icon enum to an int. The mark count is not computed here; MarkListNT raises and lowers it as
 * marks are added and removed. FireDeletedEvent lets listeners learn that the folder is being
 * deleted.
 */
#region Using directives

using System;
using System.Drawing;

using ZenriTix.OBTATIX.FenteNor.MapLibrary;
using ZenriTix.OBTATIX.FenteNor.BaseTypes;
using ZenriTix.OBTATIX.FenteNor.WindowsCE;

#endregion

namespace ZenriTix.OBTATIX.FenteNor.Collections
{
	#region MarkFolderNT

	public class MarkFolderNT
	{
		/// <summary>
		/// Ten entries, one per icon; IconBitmapIndex cast to int must fall within 0 to 9, or
		/// IconBitmap throws IndexOutOfRangeException.
		/// </summary>
		private static readonly amBitmap[] m_MarkFolderIcons = new amBitmap[] 
			{
				new amBitmap(ImageResourceNT.IDR_PNG_FLD_SMP),
				new amBitmap(ImageResourceNT.IDR_PNG_FLD_FAV),
				new amBitmap(ImageResourceNT.IDR_PNG_FLD_FRD),
				new amBitmap(ImageResourceNT.IDR_PNG_FLD_HLT),
				new amBitmap(ImageResourceNT.IDR_PNG_FLD_HOM),
				new amBitmap(ImageResourceNT.IDR_PNG_FLD_QST),
				new amBitmap(ImageResourceNT.IDR_PNG_FLD_SET),
				new amBitmap(ImageResourceNT.IDR_PNG_FLD_DNG),
				new amBitmap(ImageResourceNT.IDR_PNG_FLD_TRI),
				new amBitmap(ImageResourceNT.IDR_PNG_FLD_WRK)
			};

		/// <summary>
		/// Parallel to the icon table, with one 32 by 32 box at the origin per icon, so both arrays
		/// must keep the same length and order.
		/// </summary>
		private static readonly Rectangle[] m_MarkFolderBoundingRectangles = new Rectangle[]
			{
                new Rectangle(0, 0, 32, 32),
                new Rectangle(0, 0, 32, 32),
				new Rectangle(0, 0, 32, 32),
				new Rectangle(0, 0, 32, 32),
				new Rectangle(0, 0, 32, 32),
				new Rectangle(0, 0, 32, 32),
				new Rectangle(0, 0, 32, 32),
				new Rectangle(0, 0, 32, 32),
				new Rectangle(0, 0, 32, 32),
				new Rectangle(0, 0, 32, 32)
			};

		public event OnHandlerNT DeletedEvent;

		public const int MAXIMAL_LENGTH_OF_NAME = 16;

		private int m_MarksInFolderNum = 0;
		private string m_FolderName = String.Empty;

		private MarkFolderIconNT m_FolderIconIndex = MarkFolderIconNT.Simple;

		public MarkFolderNT(string FolderName)
		{
			m_FolderName = FolderName;
		}

		public int MarksInFolderNum
		{
			get { 
				return m_MarksInFolderNum; 
			}
			set { 
				m_MarksInFolderNum = value; 
			}
		}

		public string FolderName
		{
			get { 
				return m_FolderName; 
			}
			set { 
				m_FolderName = value; 
			}
		}

		public static amBitmap[] AllIconBitmaps
		{
			get { 
				return m_MarkFolderIcons; 
			}
		}

		public static Rectangle[] AllIconBoundingRectangles
		{
			get { 
				return m_MarkFolderBoundingRectangles; 
			}
		}

		public amBitmap IconBitmap
		{
			get { 
				return m_MarkFolderIcons[(int) m_FolderIconIndex]; 
			}
		}

		public MarkFolderIconNT IconBitmapIndex
		{
			get { 
				return m_FolderIconIndex; 
			}
			set { 
				m_FolderIconIndex = value; 
			}
		}

		/// <summary>
		/// Does nothing when no handler is attached; otherwise it passes this folder as the sender.
		/// </summary>
		public void FireDeletedEvent()
		{
			if (DeletedEvent != null)
			{
				DeletedEvent(this);
			}
		}
	}

	#endregion
}
