namespace ZenriTix.OBTATIX.FenteNor.BaseTypes
{
	public class ListItemValueNT
	{
		#region Members

		private string m_Text = string.Empty;
		private bool m_Marked = false;
		private bool m_Selected = false;

		#endregion
		#region Constructors
		/// <summary>
		/// Text stays an empty string rather than null.
		/// </summary>
		public ListItemValueNT() { }

		public ListItemValueNT(string Text)
			: this(Text, false) { }

		/// <summary>
		/// Selected is never set by a constructor, so every new item starts unselected. Text is
		/// stored as given, so a null is kept.
		/// </summary>
		public ListItemValueNT(string Text, bool Marked)
		{
			m_Text = Text;
			m_Marked = Marked;
		}
		#endregion
		#region Properties

		public string Text
		{
			get { return m_Text; }
			set { m_Text = value; }
		}

		public bool Marked
		{
			get { return m_Marked; }
			set { m_Marked = value; }
		}
		/// <summary>
		/// Gets/sets whether or not this Item has been selected.
		/// This can be used for front-end displays.
		/// </summary>
		public virtual bool Selected
		{
			get { return m_Selected; }
			set { m_Selected = value; }
		}
		#endregion
	}
}
