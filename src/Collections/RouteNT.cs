/*
 * Holds an ordered route as a LocationCollectionNT created with typeof(RoutePointNT); each typed
 * member hands straight to the base method of the same name with no added bookkeeping.
 */
#region Using directives

using System;
using ZenriTix.OBTATIX.FenteNor.BaseTypes;

#endregion

namespace ZenriTix.OBTATIX.FenteNor.Collections
{
	#region RouteNT

	public class RouteNT : LocationCollectionNT
	{
		public RouteNT()
			: base(typeof(RoutePointNT))
		{
		}

		#region Indexer
		
		public RoutePointNT this[Int32 index]
		{
			get 
			{ 
				// The cast through object converts the base item to RoutePointNT; an item of any
				// other type would throw InvalidCastException.
				return (RoutePointNT) (object) base[index]; 
			}
		}

		#endregion

		#region Methods

		#region Add Method

		public Int32 Add(RoutePointNT value)
		{
			return base.Add(value);
		}

		#endregion
	
		#region IndexOf Method

		public Int32 IndexOf(RoutePointNT value)
		{
			return base.IndexOf(value);
		}

		#endregion

		#region Insert Method

		public void Insert(Int32 index, RoutePointNT value)
		{
			base.Insert(index, value);
		}

		#endregion

		#region Remove Method

		public void Remove(RoutePointNT value)
		{
			base.Remove(value);
		}

		#endregion

		#region Contains Method

		public Boolean Contains(RoutePointNT value)
		{
			return base.Contains(value);
		}

		#endregion
		
		#endregion
	}

	#endregion
}
