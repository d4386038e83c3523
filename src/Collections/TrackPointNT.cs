/*
 * A track point that loads and saves itself through NTWrapper's XML calls, nesting the inherited
 * location data inside its own tag. Copying in either direction accepts only an exact
 * TrackPointNT, so subclasses are rejected too.
 */
using System;
using System.Text;
using ZenriTix.OBTATIX.FenteNor.MapLibrary;
using ZenriTix.OBTATIX.FenteNor.BaseTypes;

namespace ZenriTix.OBTATIX.FenteNor.Collections
{
	public class TrackPointNT : CollectionPointNT
	{
		public const string TRACK_POINT_NODE_NAME	= "TrackPoint";
		public TrackPointNT() : this(0, 0)
		{
		}


		public TrackPointNT(int Latitude, int  Longitude) : base(Latitude, Longitude)
		{
		}


		public override void CopyTo(LocationNT Location)
		{
			if(Location.GetType() != typeof(TrackPointNT)) 
			{
				throw new ArgumentException("Value type must be of type " + typeof(TrackPointNT).ToString(), "Value type");
			}
			base.CopyTo(Location);
		}

		public override void CopyFrom(LocationNT Location)
		{
			if(Location.GetType() != typeof(TrackPointNT)) 
			{
				throw new ArgumentException("Value type must be of type " + typeof(TrackPointNT).ToString(), "Value type");
			}
			base.CopyFrom (Location);
		}

		public override void LoadFromXml()
		{
			int iErrCode  = 1;
			int iEndTagMark = 1;
			StringBuilder sbTag = new StringBuilder(260);
			StringBuilder sbValue = new StringBuilder(260);

			// Reads tag after tag until NT_XMLReadTag returns zero, skipping any tag other than
			// the location node.
			while(iErrCode > 0)
			{
				iErrCode = NTWrapper.NT_XMLReadTag(sbTag, sbTag.Capacity, sbValue, sbValue.Capacity, ref iEndTagMark); 
				if(iErrCode == 0)
				{
					break;
				}

                // Only an opening location tag (end mark zero or less) is entered, parsed by the
                // base class, then exited.
                if(sbTag.ToString() == LOCATION_NODE_NAME && iEndTagMark <= 0)
                {
						iErrCode = NTWrapper.NT_XMLEnterCurrentComlexTag();
						base.LoadFromXml(); 
						iErrCode = NTWrapper.NT_XMLExitCurrentComlexTag();

				}
			}
		}

		public override void SaveIntoXml()
		{
			// The base content must be written between this opening tag and the stop call.
			NTWrapper.NT_XMLWriteTag(TRACK_POINT_NODE_NAME, 0);
			base.SaveIntoXml();
			NTWrapper.NT_XMLStopWriteTag();
		}
	}
}
