/*
 * Table list value that carries a second line of text besides the first. The one-text constructor
 * leaves the second line as an empty string.
 */
using ZenriTix.OBTATIX.FenteNor;
using ZenriTix.OBTATIX.FenteNor.WindowsCE;

namespace ZenriTix.OBTATIX.FenteNor.BaseTypes
{
	public class DoubleLineListItemValueNT : TableItemValueNT
	{
		private string m_Text2 = string.Empty;

		public string Text2
		{
			get{ return m_Text2; }
			set{ m_Text2 = value; }
		}

		public DoubleLineListItemValueNT(string FirstText) : base(FirstText)
		{
			m_Text2 = string.Empty;
		}
		public DoubleLineListItemValueNT(string FirstText, string SecondText) : base(FirstText)
		{
			m_Text2 = SecondText;
		}

	}
}
