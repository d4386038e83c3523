/*
 * Wraps POI categories as table values. DCategoryValueNT caps how many may be selected at once
 * with one static counter shared by all its instances. DCategoryAlarmValueNT mirrors the
 * category's alarm flag.
 */
using System.Drawing;
using ZenriTix.OBTATIX.FenteNor.BaseTypes;
using ZenriTix.OBTATIX.FenteNor.MapLibrary;
using ZenriTix.OBTATIX.FenteNor.Localization;
using ZenriTix.OBTATIX.FenteNor.Settings;
namespace ZenriTix.OBTATIX.FenteNor.Dialogs
{
	public class DCategoryValueNT : CategoryValueNT
	{
		/// <summary>
		/// Call ResetCounter before building a new set of values, or earlier selections still count
		/// against the limit.
		/// </summary>
		private static int m_SelectedCounter = 0;

		public DCategoryValueNT(DPOICategoryNT Category) : base(Category, Category.Icon)
		{
			// This uses the overriding setter, so pre-selected categories use up the cap in
			// construction order. With a MaxSelectionNum of 3, a fourth pre-selected category
			// starts unselected.
			Selected = Category.Selected;
		}

		public static void ResetCounter()
		{
			m_SelectedCounter = 0;
		}
		
		public override bool Selected
		{
			get
			{
				return base.Selected;
			}
			set
			{
				// if not selected and can increase selection
				if ((!base.Selected) && (value) && 
					(m_SelectedCounter < ApplicationSettingsNT.Instance.DynamicPOICategoryGroup.MaxSelectionNum))
				{
					m_SelectedCounter++;
					base.Selected = true;
				}
				// if was selected and want to unselect - unselect
				else if((base.Selected) && (!value))
				{
					if (m_SelectedCounter > 0) m_SelectedCounter--;
					base.Selected = false;
				}
			}
		}

	} // class DCategoryValueNT;

	public class DCategoryAlarmValueNT : CategoryValueNT
	{
		public DCategoryAlarmValueNT(DPOICategoryNT Category) : 
			base(Category, Category.Icon)
		{
			Selected = Category.Alarm;
		}
	} // class DCategoryAlarmValueNT;
}
