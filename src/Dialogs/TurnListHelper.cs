/*
 * Turns routing instructions into localized text and direction icons for a turn list, and defines
 * the value object that holds each row's data. GetTurnListString maps one instruction ID to a
 * TURN_LIST_ localization key. GetTurnListActionString joins a main instruction and an optional
 * added instruction into one line. GetActionIcon picks a bitmap for an action type from one of two
 * resource sets, chosen by screen resolution. TurnLineListItemValueNT extends the base list value
 * with a second text, action type, active flag, distance and via number for a list row.
 */
using System;

using ZenriTix.OBTATIX.FenteNor.Localization;
using ZenriTix.OBTATIX.FenteNor.BaseTypes;
using ZenriTix.OBTATIX.FenteNor.Navigation;
using ZenriTix.OBTATIX.FenteNor.WindowsCE;

namespace ZenriTix.OBTATIX.FenteNor.Dialogs
{
	/// <summary>
	/// Has no fields, so every instance returns the same results for the same inputs and one
	/// instance can be shared.
	/// </summary>
	public class TurnListHelper
	{
		/// <summary>
		/// Tests the ID against a fixed chain of comparisons in order, and the first match decides
		/// the result. Any ID not named in the chain gives String.Empty, never an exception.
		/// Callers can therefore pass unknown or newer enum values without guarding.
		/// </summary>
		public String GetTurnListString( RoutingActionStringNT StringID )
		{
			String Result;

			// TAKE_THE_FERRY and FERRY both look up TURN_LIST_FERRY, so the two IDs show the same
			// text. Adding an ID means adding a branch here and a matching key in the localization
			// data.
			if( StringID == RoutingActionStringNT.ROUTE_INSTRUCTION_INDEX_DEPART_FROM )
				Result = LocalizerNT.Localize( "TURN_LIST_DEPART_FROM" );
			else if( StringID == RoutingActionStringNT.ROUTE_INSTRUCTION_INDEX_ARRIVE_AT )
				Result = LocalizerNT.Localize( "TURN_LIST_ARRIVE_AT" );
			else if( StringID == RoutingActionStringNT.ROUTE_INSTRUCTION_INDEX_MORE_INSTRUCTIONS )
				Result = LocalizerNT.Localize( "TURN_LIST_MORE_INSTRUCTIONS" );
			else if( StringID == RoutingActionStringNT.ROUTE_INSTRUCTION_INDEX_GO_RIGHT_ON_THE_ROUNDABOUT )
				Result = LocalizerNT.Localize( "TURN_LIST_GO_RIGHT_ON_THE_ROUNDABOUT" );
			else if( StringID == RoutingActionStringNT.ROUTE_INSTRUCTION_INDEX_GO_LEFT_ON_THE_ROUNDABOUT )
				Result = LocalizerNT.Localize( "TURN_LIST_GO_LEFT_ON_THE_ROUNDABOUT" );
			else if( StringID == RoutingActionStringNT.ROUTE_INSTRUCTION_INDEX_GO_AROUND_THE_ROUNDABOUT )
				Result = LocalizerNT.Localize( "TURN_LIST_GO_AROUND_THE_ROUNDABOUT" );
			else if( StringID == RoutingActionStringNT.ROUTE_INSTRUCTION_INDEX_CROSS_THE_ROUNDABOUT )
				Result = LocalizerNT.Localize( "TURN_LIST_CROSS_THE_ROUNDABOUT" );
			else if( StringID == RoutingActionStringNT.ROUTE_INSTRUCTION_INDEX_1_EXIT )
				Result = LocalizerNT.Localize( "TURN_LIST_1_EXIT" );
			else if( StringID == RoutingActionStringNT.ROUTE_INSTRUCTION_INDEX_2_EXIT )
				Result = LocalizerNT.Localize( "TURN_LIST_2_EXIT" );
			else if( StringID == RoutingActionStringNT.ROUTE_INSTRUCTION_INDEX_3_EXIT )
				Result = LocalizerNT.Localize( "TURN_LIST_3_EXIT" );
			else if( StringID == RoutingActionStringNT.ROUTE_INSTRUCTION_INDEX_4_EXIT )
				Result = LocalizerNT.Localize( "TURN_LIST_4_EXIT" );
			else if( StringID == RoutingActionStringNT.ROUTE_INSTRUCTION_INDEX_5_EXIT )
				Result = LocalizerNT.Localize( "TURN_LIST_5_EXIT" );
			else if( StringID == RoutingActionStringNT.ROUTE_INSTRUCTION_INDEX_6_EXIT )
				Result = LocalizerNT.Localize( "TURN_LIST_6_EXIT" );
			else if( StringID == RoutingActionStringNT.ROUTE_INSTRUCTION_INDEX_TAKE_2_LEFT )
				Result = LocalizerNT.Localize( "TURN_LIST_TAKE_2_LEFT" );
			else if( StringID == RoutingActionStringNT.ROUTE_INSTRUCTION_INDEX_TAKE_3_LEFT )
				Result = LocalizerNT.Localize( "TURN_LIST_TAKE_3_LEFT" );
			else if( StringID == RoutingActionStringNT.ROUTE_INSTRUCTION_INDEX_TAKE_2_RIGHT )
				Result = LocalizerNT.Localize( "TURN_LIST_TAKE_2_RIGHT" );
			else if( StringID == RoutingActionStringNT.ROUTE_INSTRUCTION_INDEX_TAKE_3_RIGHT )
				Result = LocalizerNT.Localize( "TURN_LIST_TAKE_3_RIGHT" );
			else if( StringID == RoutingActionStringNT.ROUTE_INSTRUCTION_INDEX_GO_STRAIGHT )
				Result = LocalizerNT.Localize( "TURN_LIST_GO_STRAIGHT" );
			else if( StringID == RoutingActionStringNT.ROUTE_INSTRUCTION_INDEX_KEEP_LEFT )
				Result = LocalizerNT.Localize( "TURN_LIST_KEEP_LEFT" );
			else if( StringID == RoutingActionStringNT.ROUTE_INSTRUCTION_INDEX_KEEP_RIGHT )
				Result = LocalizerNT.Localize( "TURN_LIST_KEEP_RIGHT" );
			else if( StringID == RoutingActionStringNT.ROUTE_INSTRUCTION_INDEX_BEAR_LEFT )
				Result = LocalizerNT.Localize( "TURN_LIST_BEAR_LEFT" );
			else if( StringID == RoutingActionStringNT.ROUTE_INSTRUCTION_INDEX_BEAR_RIGHT )
				Result = LocalizerNT.Localize( "TURN_LIST_BEAR_RIGHT" );
			else if( StringID == RoutingActionStringNT.ROUTE_INSTRUCTION_INDEX_TURN_LEFT )
				Result = LocalizerNT.Localize( "TURN_LIST_TURN_LEFT" );
			else if( StringID == RoutingActionStringNT.ROUTE_INSTRUCTION_INDEX_TURN_RIGHT )
				Result = LocalizerNT.Localize( "TURN_LIST_TURN_RIGHT" );
			else if( StringID == RoutingActionStringNT.ROUTE_INSTRUCTION_INDEX_SHARP_LEFT )
				Result = LocalizerNT.Localize( "TURN_LIST_SHARP_LEFT" );
			else if( StringID == RoutingActionStringNT.ROUTE_INSTRUCTION_INDEX_SHARP_RIGHT )
				Result = LocalizerNT.Localize( "TURN_LIST_SHARP_RIGHT" );
			else if( StringID == RoutingActionStringNT.ROUTE_INSTRUCTION_INDEX_U_TURN )
				Result = LocalizerNT.Localize( "TURN_LIST_U_TURN" );
			else if( StringID == RoutingActionStringNT.ROUTE_INSTRUCTION_INDEX_TAKE_THE_FERRY )
				Result = LocalizerNT.Localize( "TURN_LIST_FERRY" );
			else if( StringID == RoutingActionStringNT.ROUTE_INSTRUCTION_INDEX_ENTER_HIGHWAY )
				Result = LocalizerNT.Localize( "TURN_LIST_ENTER_HIGHWAY" );
			else if( StringID == RoutingActionStringNT.ROUTE_INSTRUCTION_INDEX_EXIT_HIGHWAY )
				Result = LocalizerNT.Localize( "TURN_LIST_EXIT_HIGHWAY" );
			else if( StringID == RoutingActionStringNT.ROUTE_INSTRUCTION_INDEX_DESTINATION )
				Result = LocalizerNT.Localize( "TURN_LIST_DESTINATION" );
			else if( StringID == RoutingActionStringNT.ROUTE_INSTRUCTION_INDEX_FERRY )
				Result = LocalizerNT.Localize( "TURN_LIST_FERRY" );
			else if( StringID == RoutingActionStringNT.ROUTE_INSTRUCTION_INDEX_MULTI_CARRIAGEWAY )
				Result = LocalizerNT.Localize( "TURN_LIST_MULTI_CARRIAGEWAY" );
			else if( StringID == RoutingActionStringNT.ROUTE_INSTRUCTION_INDEX_SINGLE_CARRIAGEWAY )
				Result = LocalizerNT.Localize( "TURN_LIST_SINGLE_CARRIAGEWAY" );
			else if( StringID == RoutingActionStringNT.ROUTE_INSTRUCTION_INDEX_ROUNDABOUT )
				Result = LocalizerNT.Localize( "TURN_LIST_ROUNDABOUT" );
			else if( StringID == RoutingActionStringNT.ROUTE_INSTRUCTION_INDEX_PARKING_AREA )
				Result = LocalizerNT.Localize( "TURN_LIST_PARKING_AREA" );
			else if( StringID == RoutingActionStringNT.ROUTE_INSTRUCTION_INDEX_RAMP )
				Result = LocalizerNT.Localize( "TURN_LIST_RAMP" );
			else if( StringID == RoutingActionStringNT.ROUTE_INSTRUCTION_INDEX_WALKWAY )
				Result = LocalizerNT.Localize( "TURN_LIST_WALKWAY" );
			else if( StringID == RoutingActionStringNT.ROUTE_INSTRUCTION_INDEX_BRIDGE_TUNNEL )
				Result = LocalizerNT.Localize( "TURN_LIST_BRIDGE_TUNNEL" );
			else if( StringID == RoutingActionStringNT.ROUTE_INSTRUCTION_INDEX_LOCAL_ROAD )
				Result = LocalizerNT.Localize( "TURN_LIST_LOCAL_ROAD" );
			else
				Result = String.Empty;

			return Result;
		}

		/// <summary>
		/// Builds the text for one list row from two instruction IDs, each turned into text by
		/// GetTurnListString.
		/// </summary>
		public String GetTurnListActionString( RoutingActionStringNT ActionMainID, RoutingActionStringNT ActionAddID )
		{
			String ActionString = String.Empty;

			// The literal 0 converts to any enum type, so a zero ActionAddID means there is no
			// added instruction. For example, a roundabout main ID with the 2_EXIT added ID gives
			// the roundabout text, then ", ", then the exit text. If the added ID is non-zero but
			// not in the chain, its part is empty and the result ends with ", ".
			if( ActionAddID != 0 )
				ActionString = GetTurnListString( ActionMainID ) + ", " + GetTurnListString( ActionAddID );
			else
				ActionString = GetTurnListString( ActionMainID );
			
			return ActionString;
		}

		/// <summary>
		/// Uses BSR_320x240, so this overload always takes the non-800x480 branch below.
		/// </summary>
		public amBitmap GetActionIcon( RoutingActionTypeNT Action )
		{
			return GetActionIcon( Action, BaseScreenResolutionNT.BSR_320x240 );
		}

		/// <summary>
		/// Returns a newly constructed bitmap for the action, or null when the action type has no
		/// icon.
		/// </summary>
		public amBitmap GetActionIcon( RoutingActionTypeNT Action, BaseScreenResolutionNT ScreenResolution )
		{
			amBitmap ActionIcon = null;

			// Only an exact match on BSR_800x480 selects the S_ resource set. Every other
			// resolution value uses the second set in the else branch.
			if( ScreenResolution == BaseScreenResolutionNT.BSR_800x480 )
			{
				switch( Action )
				{
					// BearLeft and KeepLeft share the LF_1 image, and BearRight and KeepRight
					// share RG_1, so the icon alone does not tell them apart.
					case RoutingActionTypeNT.BearLeft:
					{
						ActionIcon = new amBitmap( ImageResourceNT.IDR_PNG_S_M_LF_1 );
						break;
					}

					case RoutingActionTypeNT.BearRight:
					{
						ActionIcon = new amBitmap( ImageResourceNT.IDR_PNG_S_M_RG_1 );
						break;
					}

					case RoutingActionTypeNT.Finish:
					{
						ActionIcon = new amBitmap( ImageResourceNT.IDR_PNG_S_DEST_FL );
						break;
					}

					case RoutingActionTypeNT.Forward:
					{
						ActionIcon = new amBitmap( ImageResourceNT.IDR_PNG_S_M_ON );
						break;
					}

					case RoutingActionTypeNT.KeepLeft:
					{
						ActionIcon = new amBitmap( ImageResourceNT.IDR_PNG_S_M_LF_1 );
						break;
					}

					case RoutingActionTypeNT.KeepRight:
					{
						ActionIcon = new amBitmap( ImageResourceNT.IDR_PNG_S_M_RG_1 );
						break;
					}

					// MotorwayExit reuses the ON image that Forward uses.
					case RoutingActionTypeNT.MotorwayExit:
					{
						ActionIcon = new amBitmap( ImageResourceNT.IDR_PNG_S_M_ON );
						break;
					}

					case RoutingActionTypeNT.RoundAbout:
					{
						ActionIcon = new amBitmap( ImageResourceNT.IDR_PNG_S_M_ROUND );
						break;
					}

					// SharpLeft and UTurnLeft both use LF_3, and SharpRight and UTurnRight both
					// use RG_3.
					case RoutingActionTypeNT.SharpLeft:
					{
						ActionIcon = new amBitmap( ImageResourceNT.IDR_PNG_S_M_LF_3 );
						break;
					}

					case RoutingActionTypeNT.SharpRight:
					{
						ActionIcon = new amBitmap( ImageResourceNT.IDR_PNG_S_M_RG_3 );
						break;
					}

					case RoutingActionTypeNT.Start:
					{
						ActionIcon = new amBitmap( ImageResourceNT.IDR_PNG_S_DEP_FL );
						break;
					}

					case RoutingActionTypeNT.TurnLeft:
					{
						ActionIcon = new amBitmap( ImageResourceNT.IDR_PNG_S_M_LF_2 );
						break;
					}

					case RoutingActionTypeNT.TurnRight:
					{
						ActionIcon = new amBitmap( ImageResourceNT.IDR_PNG_S_M_RG_2 );
						break;
					}

					case RoutingActionTypeNT.UTurnLeft:
					{
						ActionIcon = new amBitmap( ImageResourceNT.IDR_PNG_S_M_LF_3 );
						break;
					}

					case RoutingActionTypeNT.UTurnRight:
					{
						ActionIcon = new amBitmap( ImageResourceNT.IDR_PNG_S_M_RG_3 );
						break;
					}

					case RoutingActionTypeNT.Intermediate:
					{
						ActionIcon = new amBitmap( ImageResourceNT.IDR_PNG_S_M_VP_FL );
						break;
					}
				
					// Any other action, such as None, returns null right away without creating a
					// bitmap. Callers must check for null before drawing.
					default:
					{
						ActionIcon = null;
						return null;
					}
				}
			}
			else
			{
				// Lists the same action cases as the 800x480 branch, one for one, with the same
				// resource names minus the S_ part. A new action needs a case in both switches, or
				// it gets an icon at one resolution and null at the other.
				switch( Action )
				{
					case RoutingActionTypeNT.BearLeft:
					{
						ActionIcon = new amBitmap( ImageResourceNT.IDR_PNG_M_LF_1 );
						break;
					}

					case RoutingActionTypeNT.BearRight:
					{
						ActionIcon = new amBitmap( ImageResourceNT.IDR_PNG_M_RG_1 );
						break;
					}

					case RoutingActionTypeNT.Finish:
					{
						ActionIcon = new amBitmap( ImageResourceNT.IDR_PNG_DEST_FL );
						break;
					}

					case RoutingActionTypeNT.Forward:
					{
						ActionIcon = new amBitmap( ImageResourceNT.IDR_PNG_M_ON );
						break;
					}

					case RoutingActionTypeNT.KeepLeft:
					{
						ActionIcon = new amBitmap( ImageResourceNT.IDR_PNG_M_LF_1 );
						break;
					}

					case RoutingActionTypeNT.KeepRight:
					{
						ActionIcon = new amBitmap( ImageResourceNT.IDR_PNG_M_RG_1 );
						break;
					}

					case RoutingActionTypeNT.MotorwayExit:
					{
						ActionIcon = new amBitmap( ImageResourceNT.IDR_PNG_M_ON );
						break;
					}

					case RoutingActionTypeNT.RoundAbout:
					{
						ActionIcon = new amBitmap( ImageResourceNT.IDR_PNG_M_ROUND );
						break;
					}

					case RoutingActionTypeNT.SharpLeft:
					{
						ActionIcon = new amBitmap( ImageResourceNT.IDR_PNG_M_LF_3 );
						break;
					}

					case RoutingActionTypeNT.SharpRight:
					{
						ActionIcon = new amBitmap( ImageResourceNT.IDR_PNG_M_RG_3 );
						break;
					}

					case RoutingActionTypeNT.Start:
					{
						ActionIcon = new amBitmap( ImageResourceNT.IDR_PNG_DEP_FL );
						break;
					}

					case RoutingActionTypeNT.TurnLeft:
					{
						ActionIcon = new amBitmap( ImageResourceNT.IDR_PNG_M_LF_2 );
						break;
					}

					case RoutingActionTypeNT.TurnRight:
					{
						ActionIcon = new amBitmap( ImageResourceNT.IDR_PNG_M_RG_2 );
						break;
					}

					case RoutingActionTypeNT.UTurnLeft:
					{
						ActionIcon = new amBitmap( ImageResourceNT.IDR_PNG_M_LF_3 );
						break;
					}

					case RoutingActionTypeNT.UTurnRight:
					{
						ActionIcon = new amBitmap( ImageResourceNT.IDR_PNG_M_RG_3 );
						break;
					}

					case RoutingActionTypeNT.Intermediate:
					{
						ActionIcon = new amBitmap( ImageResourceNT.IDR_PNG_M_VP_FL );
						break;
					}
				
					default:
					{
						ActionIcon = null;
						return null;
					}
				}
			}	
			
			// Each call creates a new amBitmap and nothing is cached, so repeated calls for the
			// same action give separate objects.
			return ActionIcon;
		}
	} // TurnListHelper

	/// <summary>
	/// Holds one turn-list row. The first text goes to the base class, and the other values live
	/// here with defaults of empty text, RoutingActionTypeNT.None, false and 0.
	/// </summary>
	public class TurnLineListItemValueNT: ListItemValueNT
	{
		public String Text2
		{
			set{ m_Text2 = value; }
			get{ return m_Text2; }
		}

		public RoutingActionTypeNT ActionType
		{
			set{ m_ActionType = value; }
			get{ return m_ActionType; }
		}

		/// <summary>
		/// Exposes the m_IsActive field under the name ActiveMode.
		/// </summary>
		public bool ActiveMode
		{
			set{ m_IsActive = value; }
			get{ return m_IsActive; }
		}

		public double Distance
		{
			set{ m_Distance = value; }
			get{ return m_Distance; }
		}

		public int VIANumber
		{
			set{ m_VIANumber = value; }
			get{ return m_VIANumber; }
		}

		private String m_Text2 = String.Empty;

		private RoutingActionTypeNT m_ActionType = RoutingActionTypeNT.None;

		private bool m_IsActive = false;

		private double m_Distance = 0;

		private int m_VIANumber = 0;

		/// <summary>
		/// Sets only the first text and resets every other field to the same defaults as the field
		/// initializers.
		/// </summary>
		public TurnLineListItemValueNT( String FirstText ): base( FirstText )
		{
			m_Text2 = String.Empty;

			m_ActionType = RoutingActionTypeNT.None;

			m_IsActive = false;

			m_Distance = 0;

			m_VIANumber = 0;
		}

		/// <summary>
		/// Stores SecondText exactly as given, so a null argument stays null rather than becoming
		/// String.Empty.
		/// </summary>
		public TurnLineListItemValueNT( String FirstText, String SecondText ): base( FirstText )
		{
			m_Text2 = SecondText;

			m_ActionType = RoutingActionTypeNT.None;

			m_IsActive = false;

			m_Distance = 0;

			m_VIANumber = 0;
		}

		/// <summary>
		/// Sets every value in one call.
		/// </summary>
		public TurnLineListItemValueNT( String FirstText, String SecondText, RoutingActionTypeNT Action, bool Active, double Distance, int VIANumber ): base( FirstText )
		{
			m_Text2 = SecondText;

			m_ActionType = Action;

			m_IsActive = Active;

			m_Distance = Distance;

			m_VIANumber = VIANumber;
		}
	}
}
