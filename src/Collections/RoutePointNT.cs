#region Using directives

using System;
using ZenriTix.OBTATIX.FenteNor.BaseTypes;

#endregion

namespace ZenriTix.OBTATIX.FenteNor.Collections
{
	#region RoutePointNT

	/// <summary>
	/// One point of a route; RouteNT accepts only this exact type, so it carries no data beyond
	/// the collection point's coordinates.
	/// </summary>
	public class RoutePointNT : CollectionPointNT
	{
		public RoutePointNT(int Latitude, int Longitude)
			: base(Latitude, Longitude)
		{
		}
	}

	#endregion
}
