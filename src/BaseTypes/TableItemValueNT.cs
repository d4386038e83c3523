/*
 * List value that can carry a picture beside its text. The picture is held by reference and may be
 * assigned later through AssignBitmap.
 */
using System.Drawing;
using ZenriTix.OBTATIX.FenteNor.WindowsCE;
using ZenriTix.OBTATIX.FenteNor;
using LocalOpenNETCF.Drawing;

namespace ZenriTix.OBTATIX.FenteNor.BaseTypes
{
	public class TableItemValueNT : ListItemValueNT
	{
		/// <summary>
		/// Index of the first list entry and number of the first page (pages count from 1).
		/// </summary>
		public const int FIRST_INDEX = 0;
		public const int FIRST_PAGE = 1;

		private amBitmap m_Bitmap = null;
		
		public TableItemValueNT(string FirstText): base(FirstText)
		{
			m_Bitmap = null;
		}
		
		public TableItemValueNT(Size BitmapSize, string FirstText) : base(FirstText)
		{
			m_Bitmap = null;
		}
		
		public TableItemValueNT(amBitmap SourceBitmap, Rectangle BoundingRectangle, string FirstText) : base(FirstText)
		{
			m_Bitmap = SourceBitmap;
		}

		public amBitmap Bitmap
		{
			get
			{
				return m_Bitmap;
			}
		}
		
		/// <summary>
		/// Reads from the held picture, so one must have been given through the third constructor
		/// or AssignBitmap before this is read.
		/// </summary>
		public Color TransparencyColor
		{
			get
			{
				return m_Bitmap.TransparentColor;
			}
		}
		
		public void AssignBitmap(amBitmap SourceBitmap)
		{
			m_Bitmap = SourceBitmap;
		}

	}
}
