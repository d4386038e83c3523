namespace ZenriTix.OBTATIX.FenteNor.MapLibrary
{
	using System;
	using System.Windows.Forms;
	using System.Runtime.InteropServices;
	using ZenriTix.OBTATIX.FenteNor.BaseTypes;
	using ZenriTix.OBTATIX.FenteNor.Localization;

	/// <summary>
	/// Wraps the category of the type of points
	/// </summary>
	public class DPOICategoryNT : POICategoryNT
	{
		private int m_DID = -1;
		private string m_FileName = string.Empty;
		private string m_ConstantName = string.Empty;
		private bool m_Selected = false;
		private bool m_Alarm = false;
		private amBitmap m_Icon = null;

		/// <summary>
		/// Initializes the instance with the given parameters
		/// </summary>
		/// <param name="ID">Identifier of the dynamic point category</param>
		/// <param name="DID">Atlas number</param>
		/// <param name="FileName">FileName of the dynamic point category</param>
		public DPOICategoryNT(int ID, int DID, string FileName) : base(ID, string.Empty)
		{
			m_DID = DID;
			m_FileName = FileName;
			m_Icon = new amBitmap(m_DID, amObjectIconType.DPOIIcon);

			// Requires FileName to be non-null; a name shorter than four characters is kept whole.
			// The name counts as having an extension only if the fourth character from the end is
			// a dot, so "gas_station.poi" is treated as a file and "foo.jpeg" is kept whole.
			if (m_FileName.Length < 4 || m_FileName.Substring(m_FileName.Length-4,1).CompareTo(".") != 0)
			{
				m_ConstantName = m_FileName;
			}
			else
			{
				// Removes a three-letter extension. For example, "gas_station.poi" becomes
				// "gas_station".
				m_ConstantName = m_FileName.Substring(0,m_FileName.Length-4);

				if (m_ConstantName.Length > 1)
				{
					try
					{
                        // Capitalises the first letter and lowers the rest. Any failure in the
                        // tidy-up below is swallowed and leaves the partly built name.
                        m_ConstantName = m_ConstantName.Substring(0, 1).ToUpper() + m_ConstantName.Substring(1).ToLower();
                       
                        int Index2 = -1;
                        // Each pass replaces one underscore, so the loop ends. For example,
                        // "Gas_station" becomes "Gas Station". A trailing underscore becomes a
                        // trailing space.
                        while ((Index2 = m_ConstantName.IndexOf("_")) >= 0)
                        {
                            if (m_ConstantName.Length > Index2 + 2)
                            {
                                m_ConstantName = m_ConstantName.Substring(0, Index2) + " " + m_ConstantName.Substring(Index2 + 1, 1).ToUpper() + m_ConstantName.Substring(Index2 + 2);
                            }
                            else if (m_ConstantName.Length > Index2+1)
                            {
                                m_ConstantName = m_ConstantName.Substring(0, Index2) + " " + m_ConstantName.Substring(Index2 + 1, 1).ToUpper();
                            }
                            else
                            {
                                m_ConstantName = m_ConstantName.Substring(0, Index2) + " ";
                            }
                        }
					}
					catch
					{
					}
				}
			}
		}

		/// <summary>
		/// A method for releasing the resources used
		/// </summary>
		public override void Dispose()
		{
			// The icon is owned by this instance. It is released once and then set to null, so
			// calling Dispose again does nothing.
			if (m_Icon != null)
			{
				m_Icon.Dispose();
				m_Icon = null;
			}

			base.Dispose ();
		}

		/// <summary>
		/// Reads the identifier of the atlas
		/// </summary>
		public int DID
		{
			get
			{
				return m_DID;
			}
		}

		/// <summary>
		/// Reads only the name of the constant
		/// </summary>
		public override string Name
		{
			get
			{
				// Categories named by file always have a non-empty name here, so the fallback
				// returns the base's empty string only when FileName itself was empty.
				if (m_ConstantName == string.Empty)
				{
					return base.Name;
				}

				return m_ConstantName;
			}
		}

		/// <summary>
		/// Reads the filename of the category
		/// </summary>
		public string FileName
		{
			get
			{
				return m_FileName;
			}
		}

		/// <summary>
		/// Reads and sets a value that determines whether the point is selected
		/// </summary>
		public bool Selected
		{
			get
			{
				return m_Selected;
			}
			set
			{
				int New = 0;

				// Local state changes only if the native call reports success (New == 1). Setting
				// the current value again makes no native call.
				if (!m_Selected && value)
				{
					NTWrapper.NT_DPOISelectFileByIndex(m_DID, 1, ref New);

					if (New == 1)
					{
						m_Selected = true;
					}
				}
				else if (m_Selected && !value)
				{
					// Turns the alarm off first, because the alarm may only be on while the
					// category is selected.
					this.Alarm = false;
					NTWrapper.NT_DPOISelectFileByIndex(m_DID, 0, ref New);

					if (New == 1)
					{
						m_Selected = false;
					}
				}
			}
		}

		/// <summary>
		/// Reads and sets a value that determines whether alarm for the category is alert.
		/// </summary>
		public bool Alarm
		{
			get
			{
				return m_Alarm;
			}
			set
			{
				// Turning the alarm on is ignored unless the category is selected.
				if (!m_Alarm && value && m_Selected)
				{
					NTWrapper.NT_SetDPOIAlarmMode(m_DID, 1);
					m_Alarm = true;
				}
				else if (m_Alarm && !value)
				{
					NTWrapper.NT_SetDPOIAlarmMode(m_DID, 0);
					m_Alarm = false;
				}
			}
		}

		/// <summary>
		/// Reads only the icon.
		/// </summary>
		public amBitmap Icon
		{
			get
			{
				return m_Icon;
			}
		}
	}
}
