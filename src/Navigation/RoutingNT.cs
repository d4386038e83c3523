/*
 * Keeps a route between a start point and a stop point in step with GPS fixes by driving a native
 * routing library through P/Invoke. Target points and user preferences become a build request.
 * Each GPS update then goes through one position call whose result flags decide what happens next:
 * waiting mode while a background calculation runs, re-matching to a road and a partial rebuild
 * when off route, cached next-turn and road-name data, or teardown on arrival. Waiting mode hands
 * start, progress and termination callbacks to whoever handles OnWaitingPanelEvent. Route state is
 * saved to and loaded from XML through the same native wrapper.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Runtime.CompilerServices;
using System.Threading;

using ZenriTix.OBTATIX.FenteNor.MapLibrary;

using ZenriTix.OBTATIX.FenteNor.Panels;
using ZenriTix.OBTATIX.FenteNor.Collections;
using ZenriTix.OBTATIX.FenteNor.BaseTypes;
using ZenriTix.OBTATIX.FenteNor.Localization;
using ZenriTix.OBTATIX.FenteNor.Settings;
using ZenriTix.OBTATIX.FenteNor.WindowsCE;

namespace ZenriTix.OBTATIX.FenteNor.Navigation 
{
	/// <summary>
	/// Owns the mutable routing state that UpdateCurrentLocation refreshes from native result flags
	/// and the public properties expose.
	/// </summary>
	public class RoutingNT
	{
		#region Routing settings constants

		/// <summary>
		/// Default on/off values for the routing preferences whose user choices
		/// GetUserRoutingSettings reads.
		/// </summary>
		public const bool ROUTE_CALCULATION_OFF_ROAD_DEFAULT = false;
		public const bool ROUTE_CALCULATION_FAST_TIME_DEFAULT = true;
		public const bool ROUTE_CALCULATION_SHORTER_DISTANCE_DEFAULT = false;
		public const bool ROUTE_CALCULATION_LEAST_TURNS_DEFAULT = false;
		public const bool ROUTE_CALCULATION_AVOID_TOLL_ROAD_DEFAULT = false;
		public const bool ROUTE_CALCULATION_AVOID_HIGHWAY_DEFAULT = false;
		public const bool ROUTE_CALCULATION_AVOID_WALKWAY_DEFAULT = true;
		public const bool ROUTE_CALCULATION_AVOID_U_TURN_DEFAULT = true;
		public const bool ROUTE_CALCULATION_AVOID_FERRY_ROAD_DEFAULT = false;
		public const bool ROUTE_CALCULATION_AVOID_BUILT_UP_AREAS_DEFAULT = false;
		public const bool ROUTE_CALCULATION_AVOID_UNPAVED_ROADS_DEFAULT = true;
		/// <summary>
		/// Screen span measured at the map centre to size the nearest-road search radius in
		/// FindNearestRoad(Location, Speed, Course).
		/// </summary>
		private const int MAXIMAL_DISTANCE_TO_NEAREST_ROAD_IN_PIXELS = 10;
		private const double MAXIMAL_DISTANCE_TO_MATCHED_ROAD_IN_METERS = 40;
        /// <summary>
        /// Search radius of 40 m used when re-matching the vehicle to a road after the route
        /// reports it needs recalculation.
        /// </summary>
        private const double MAXIMAL_DISTANCE_TO_MATCHED_ROAD_IN_KM = 0.04;
		/// <summary>
		/// Counted in calls to UpdateCurrentLocation, not in time: a non-forced rebuild happens on
		/// the 31st consecutive call that reports recalculation is needed.
		/// </summary>
		private const int ROUTE_RECALCULATE_TIMEOUT = 30;

		#endregion

		#region Route serialization constants

		public const string ROUTING_NODE_NAME = "Routing";
		private const string IS_ACTIVATED_NODE_NAME = "IsActivated";

		#endregion

		#region Private member data

		/// <summary>
		/// Set by StartUsing; needed only on arrival during simulation.
		/// </summary>
		private NavigationNT m_Navigation = null;
		private TargetPointListNT m_TargetPointList = new TargetPointListNT();
		/// <summary>
		/// Copied from the eIsCalculated flag of the most recent position call.
		/// </summary>
		private bool m_IsCalculated = false;
		private bool m_IsActivated = false;
		private bool m_IsOnRoute = false;
		private bool m_PreviousIsOnRoute = false;
		/// <summary>
		/// Set on real arrival; it stops UpdateCurrentLocation from re-activating the finished
		/// route until BuildRoute or ActivateRoute clears it.
		/// </summary>
		private bool m_IsDestinationComplete = false;
		/// <summary>
		/// Both name buffers are filled by native calls, with their Capacity passed as the maximum
		/// length.
		/// </summary>
		private StringBuilder m_CurrentRoadName = new StringBuilder(100);
		private StringBuilder m_NextExitRoadName = new StringBuilder(100);
		private RoutingActionTypeNT m_NextExitType = RoutingActionTypeNT.None;
		/// <summary>
		/// Next-exit and remaining values are written in place by native calls when the matching
		/// ready flags come back.
		/// </summary>
		private Double m_NextExitDistance = 0;
		private Double m_NextExitTime = 0;
		private Double m_RemainingDistance = 0;
		private Double m_RemainingTime = 0;
		/// <summary>
		/// Last raw progress value from the native library, kept only to detect when it changes.
		/// </summary>
		private int m_CalculationProgress = 0;
		/// <summary>
		/// Consecutive-call counter for recalculation requests; reset whenever a rebuild fires, a
		/// background thread starts, or no recalculation is reported.
		/// </summary>
		private int m_RouteRecalculateTimerTick = 0;

		#endregion

		public RoutingNT()
		{
		}

		#region Private NT declarations

		#region Route state functionality

		[DllImport("NTWrapperMAX.dll", EntryPoint = "NT_CalculateRoutePosition", CharSet = CharSet.Unicode)]
		public static extern int NT_CalculateRoutePosition(ref int Latitude, ref int Longitude, int IsActivated, int Fix, int Speed, int Course, ref int ExecutingTime1, ref int ExecutingTime2);
		
		[DllImport("NTWrapperMAX.dll", EntryPoint = "NT_CalculateRoutePositionWithHighestPriority", CharSet = CharSet.Unicode)]
		public static extern int NT_CalculateRoutePositionWithHighestPriority(ref int Latitude, ref int Longitude, int IsActivated, int Fix, int Speed, int Course, ref int ExecutingTime1, ref int ExecutingTime2);

		[DllImport("NTWrapperMAX.dll", EntryPoint = "NT_StopRouteCalculation", CharSet = CharSet.Unicode)]
		public static extern void NT_StopRouteCalculation();

		[DllImport("NTWrapperMAX.dll", EntryPoint = "NT_IsRouteCalculationStopped", CharSet = CharSet.Unicode)]
		public static extern int NT_IsRouteCalculationStopped();

		[DllImport("NTWrapperMAX.dll", EntryPoint = "NT_GetRouteCalculationProgress", CharSet = CharSet.Unicode)]
		public static extern int NT_GetRouteCalculationProgress(ref int IsFinished, ref int IsSucesee);

		[DllImport("NTWrapperMAX.dll", EntryPoint = "NT_StartRouteCalculation", CharSet = CharSet.Unicode)]
		public static extern void NT_StartRouteCalculation();

		[DllImport("NTWrapperMAX.dll", EntryPoint = "NT_RequestRouteCalculation", CharSet = CharSet.Unicode)]
		public static extern void NT_RequestRouteCalculation(int RequestRebuildMode);

		[DllImport("NTWrapperMAX.dll", EntryPoint = "NT_RequestRouteInitialization", CharSet = CharSet.Unicode)]
		public static extern void NT_RequestRouteInitialization();

		[DllImport("NTWrapperMAX.dll", EntryPoint = "NT_DestroyRoute", CharSet = CharSet.Unicode)]
		public static extern void NT_DestroyRoute();

		#endregion

		#region Route settings functionality

		[DllImport("NTWrapperMAX.dll", EntryPoint = "NT_SetCurrentRoutingSettings", CharSet = CharSet.Unicode)]
		public static extern void NT_SetCurrentRoutingSettings(int RoutingMode);

		#endregion

		#region Route informative functionality

		[DllImport("NTWrapperMAX.dll", EntryPoint = "NT_GetNextExitParameters", CharSet = CharSet.Unicode)]
		public static extern void NT_GetNextExitParameters(StringBuilder NextExitRoadName, int NextExitRoadNameLength, ref int NextExitType, ref double NextExitTime, ref double NextExitDistance);

		[DllImport("NTWrapperMAX.dll", EntryPoint = "NT_GetRemainingTimeDistance", CharSet = CharSet.Unicode)]
		public static extern void NT_GetRemainingTimeDistance(ref double RemainingTime, ref double RemainingDistance);

		[DllImport("NTWrapperMAX.dll", EntryPoint = "NT_GetTotalTimeDistance", CharSet = CharSet.Unicode)]
		public static extern void NT_GetTotalTimeDistance(ref double TotalTime, ref double TotalDistance);

		[DllImport("NTWrapperMAX.dll", EntryPoint = "NT_GetCurrentRoadName", CharSet = CharSet.Unicode)]
		public static extern void NT_GetCurrentRoadName(StringBuilder CurrentRoadName, int CurrentRoadNameLength);

		#endregion

		#endregion

		#region Public events

		/// <summary>
		/// Raised once when a background route calculation starts.
		/// </summary>
		public event OnHandlerNT OnSwitchApplicationIntoWaitingMode;

		public event OnHandlerNT OnSwitchApplicationBackFromWaitingMode;

		public event OnHandlerNT OnForceUpdateOfMapEvent;

		/// <summary>
		/// Receives the waiting-panel texts and the three callbacks that drive the calculation;
		/// without a subscriber those callbacks are never handed out.
		/// </summary>
		public event OnWaitingPanelHandlerNT OnWaitingPanelEvent;

		#endregion

		#region Properties

		public bool IsCalculated 
		{
			get { return m_IsCalculated; }
		}

		public bool IsActivated 
		{
			get { return m_IsActivated; }
		}

		public bool IsOnRoute 
		{
			get { return m_IsOnRoute; }
		}

		public TargetPointListNT TargetPointList 
		{
			get { return m_TargetPointList; }
		}

		public TargetPointNT StartPoint 
		{
			get { return m_TargetPointList.StartPoint; }
		}

		public TargetPointNT StopPoint 
		{
			get { return m_TargetPointList.StopPoint; }
		}

		public string CurrentRoadName 
		{
			get { return m_CurrentRoadName.ToString(); }
		}

		public string NextExitRoadName 
		{
			get { return m_NextExitRoadName.ToString(); }
		}

		public RoutingActionTypeNT NextExitType
		{
			get { return m_NextExitType; }
		}
		
		public Double NextExitDistance
		{
			get { return m_NextExitDistance; }
		}

		public Double RemainingDistance
		{
			// NextExitDistance is scaled by 1/1000 before the remaining figure is added; for
			// example, 2500 and 12.0 give 14.5.
			get { return (m_NextExitDistance / 1000) + m_RemainingDistance; }
		}

		public Double RemainingTime
		{
			// Time to the next exit plus the native remaining time beyond it.
			get { return m_NextExitTime + m_RemainingTime; }
		}

		public Double NextExitTime
		{
			get { return m_NextExitTime; }
		}

		#endregion

		#region Public functionality

		/// <summary>
		/// Sends localized labels for unnamed roads and special road types to the native library,
		/// so native road names use the current language.
		/// </summary>
		public void OnSettingsChanged()
		{
			string UnnamedRoadText = LocalizerNT.Localize("ROUTING_UNNAMED_ROAD_TEXT");
			string FerryText = LocalizerNT.Localize("ROUTING_FERRY_TEXT");
			string MultiCarriageWayText = LocalizerNT.Localize("ROUTING_MULTI_CARRIAGE_WAY_TEXT");
			string SingleCarriageWayText = LocalizerNT.Localize("ROUTING_SINGLE_CARRIAGE_WAY_TEXT");
			string RoundaboutText = LocalizerNT.Localize("ROUTING_ROUNDABOUT_TEXT");
			string ParkingAreaText = LocalizerNT.Localize("ROUTING_PARKING_AREA_TEXT");
			string SlipRoadText = LocalizerNT.Localize("ROUTING_SLIP_ROAD_TEXT");
			string WalkwayText = LocalizerNT.Localize("ROUTING_WALKWAY_TEXT");
			string BridgeTunnelText = LocalizerNT.Localize("ROUTING_BRIDGE_TUNNEL_TEXT");
			string LocalRoadText = LocalizerNT.Localize("ROUTING_LOCAL_ROAD_TEXT");
			NTWrapper.NT_AssignRoutingLocalizationTexts(UnnamedRoadText, FerryText, MultiCarriageWayText, SingleCarriageWayText, RoundaboutText, ParkingAreaText, SlipRoadText, WalkwayText, BridgeTunnelText, LocalRoadText);
		}

		/// <summary>
		/// The build request only goes through if both end points are already assigned; otherwise
		/// CreateRoute does nothing.
		/// </summary>
		public void StartUsing(NavigationNT Navigation)
		{
			m_Navigation = Navigation;

			// *** Set up initial calculate route and map states. ***

			this.CreateRoute();
		}

		/// <summary>
		/// Turns the user's routing preferences into native mode flags. Dijkstra and heuristic
		/// search are always set. The least-turns option also adds eSearchTime, together with the
		/// turn cost, so it can combine with the fast-time flag.
		/// </summary>
		private RouteCalculationModeNT GetUserRoutingSettings(ApplicationSettingsNT ApplicationSettings)
		{
			// Start from no flags; every option below only ORs bits in.
			RouteCalculationModeNT RoutingMode = (RouteCalculationModeNT)0;
			
			RoutingMode |= RouteCalculationModeNT.eSearchDijkstra;
			RoutingMode |= RouteCalculationModeNT.eSearchHeuristic;

			if(ApplicationSettings.RoutingShorterDistance)
			{
				RoutingMode |= RouteCalculationModeNT.eSearchDistance;
			}

			if (ApplicationSettings.RoutingFastTime)
			{
				RoutingMode |= RouteCalculationModeNT.eSearchTime;
			}

			if (ApplicationSettings.RoutingLeastTurns)
			{
				RoutingMode |= RouteCalculationModeNT.eSearchTime;
				RoutingMode |= RouteCalculationModeNT.eApplyTurnCost;
			}

			if (ApplicationSettings.RoutingAvoidTollRoad)
			{
				RoutingMode |= RouteCalculationModeNT.eAvoidToll;
			}

			if (ApplicationSettings.RoutingAvoidUTurn)
			{
				RoutingMode |= RouteCalculationModeNT.eAvoidUTurn;
			}

			if (ApplicationSettings.RoutingAvoidFerryRoad)
			{
				RoutingMode |= RouteCalculationModeNT.eAvoidFerry;
			}

			if (ApplicationSettings.RoutingAvoidWalkway)
			{
				RoutingMode |= RouteCalculationModeNT.eAvoidWalkways;
			}
			
			if (ApplicationSettings.RoutingAvoidHighway)
			{
				RoutingMode |= RouteCalculationModeNT.eAvoidFreeways;
			}

			if (ApplicationSettings.RoutingAvoidBuiltUpAreas)
			{
				RoutingMode |= RouteCalculationModeNT.eAvoidBuildUpArea;
			}

			if (ApplicationSettings.RoutingAvoidUnpavedRoads)
			{
				RoutingMode |= RouteCalculationModeNT.eAvoidUnpavedRoads;
			}

			return RoutingMode;
		}
		
		/// <summary>
		/// Full rebuild of the route from the current start and stop points.
		/// </summary>
		public void CreateRoute()
		{
			BuildRoute(RoutingBuildModeNT.eREQUEST_TO_FULL_ROUTE_REBUILD_MODE);
		}

		/// <summary>
		/// Partial rebuild, used after the start point has been moved to a newly matched road while
		/// driving.
		/// </summary>
		private void RecreateRoute()
		{
			BuildRoute(RoutingBuildModeNT.eREQUEST_TO_PARTIAL_ROUTE_REBUILD_MODE);
		}

		/// <summary>
		/// Only StartPoint and StopPoint go into the location array, and both must be assigned. The
		/// request is only queued here; UpdateCurrentLocation reacts when a later position call
		/// reports eIsThreadStarted.
		/// </summary>
		private void BuildRoute(RoutingBuildModeNT RecalculateMode)
		{
			if (StartPoint.Mode == TargetPointModeNT.NotAssigned || StopPoint.Mode == TargetPointModeNT.NotAssigned ) return;

			LocationNT[] Locations = new LocationNT[2];

			Locations[0] = this.StartPoint;
			Locations[1] = this.StopPoint;

			// *** Set up route settings ***

			SetCurrentRoutingSettings(Locations, GetUserRoutingSettings(ApplicationSettingsNT.Instance));
			
			// *** Create route ***

			m_IsDestinationComplete = false;

			// *** Request route and map creation and switch application into waiting mode if needed ***

			NT_RequestRouteCalculation((int)RecalculateMode);
		}

		/// <summary>
		/// Deactivates first, so native route initialization is requested before the route is
		/// destroyed, and then asks the map to redraw without it.
		/// </summary>
		public void DestroyRoute()
		{
			DeactivateRoute();

			NT_DestroyRoute();

			// *** Force update of map ***
			if (OnForceUpdateOfMapEvent != null)
			{
				OnForceUpdateOfMapEvent(this);
			}
		}

		/// <summary>
		/// Clearing m_IsDestinationComplete lets UpdateCurrentLocation treat the route as live
		/// again after an earlier arrival.
		/// </summary>
		public void ActivateRoute()
		{
			NT_RequestRouteInitialization();
			m_IsActivated = true;
			m_IsDestinationComplete = false;
		}

		/// <summary>
		/// Leaves m_IsDestinationComplete alone, so a route that has finished stays blocked from
		/// automatic re-activation.
		/// </summary>
		public void DeactivateRoute()
		{
			NT_RequestRouteInitialization();
			m_IsActivated = false;
		}

		private void SetCurrentRoutingSettings(LocationNT[] Locations, RouteCalculationModeNT RoutingMode)
		{
            NT_SetCurrentRoutingSettings((int)RoutingMode);
        }

		/// <summary>
		/// A null address clears the start point and returns false; otherwise the point becomes a
		/// direct destination.
		/// </summary>
		public bool AssignStartPoint(MapAddressNT MapAddress)
		{
			if (MapAddress == null)
			{
				StartPoint.ClearDestination();
				return false;
			}

			StartPoint.AssignLocation(MapAddress, TargetPointModeNT.DirectDestination);
			return true;
		}

		public bool AssignStopPoint(MapAddressNT MapAddress)
		{
			if (MapAddress == null)
			{
				StopPoint.ClearDestination();
				return false;
			}

			StopPoint.AssignLocation(MapAddress, TargetPointModeNT.DirectDestination);
			return true;
		}

		/// <summary>
		/// Resizes the list to match the given values and then overwrites every entry in order.
		/// Fewer than two values is rejected with false.
		/// </summary>
		public bool AssignTargetPoints(TargetPointValueNT[] TargetPointValues)
		{
			if (TargetPointValues == null || TargetPointValues.Length < 2) return false;

			// *** Adjust target points ***
			
			int RemoveCount = TargetPointList.Count - TargetPointValues.Length;
			// Removes at index 1 each time, so the first entry is kept and the ones after it shift
			// down; for example, 5 points and 3 values removes two entries.
			if (RemoveCount > 0)
			{
				for (int TargetPointsIterator = 0; TargetPointsIterator < RemoveCount; TargetPointsIterator++)
				{
					TargetPointList.RemoveAt(1);
				}
			}
			else if (RemoveCount < 0)
			{
				// Grows the list with blank points, which the assignment loop then fills in.
				for (int TargetPointsIterator = 0; TargetPointsIterator < (-RemoveCount); TargetPointsIterator++)
				{
					TargetPointNT TargetPoint = new TargetPointNT();
					TargetPointList.Add(TargetPoint);
				}
			}

			// *** Assign values ***

			for (int TargetPointsIterator = 0; TargetPointsIterator < TargetPointValues.Length; TargetPointsIterator++)
			{
				TargetPointList[TargetPointsIterator].AssignLocation(TargetPointValues[TargetPointsIterator].TargetPoint,
					TargetPointModeNT.DirectDestination);
			}

			return true;
		}

		/// <summary>
		/// Set by UpdateCurrentLocation when the native result asks for a turn-list refresh; this
		/// class never clears it.
		/// </summary>
		public bool IsNeedUpdateTurnList = false;
		/// <summary>
		/// Runs one native position step and applies its flags in a fixed order: wait mode,
		/// off-route recalculation, on-route state, calculated state, arrival, next-exit data, road
		/// name, turn list. It returns true only when a background calculation has just started, in
		/// which case none of the later steps run.
		/// </summary>
		public bool UpdateCurrentLocation(GPSInformationNT TmpGPSInformation)
		{

			// *** Calculate new values of route ***

			int Latitude = TmpGPSInformation.Latitude;
			int Longitude = TmpGPSInformation.Longitude;
			int IsFixed = 0;
			if( TmpGPSInformation.Fix == true )
				IsFixed = 1;
			int IsActivatedTmp = 0;

			// Without a fix the current road name is cleared, so no outdated name is shown.
			if(TmpGPSInformation.Fix == false)
			{
				m_CurrentRoadName.Remove(0, m_CurrentRoadName.Length);
			}
			else
            {
				// *** Check if destination is achieved, but not complete ***

				if(m_IsDestinationComplete == false &&
                    m_IsActivated == false &&
					StopPoint.Mode != TargetPointModeNT.NotAssigned)
				{
                    m_IsActivated = true;
				}
			}
			
			if(m_IsActivated == true) IsActivatedTmp =1;
			else IsActivatedTmp =0;


			int ExecutingTimeBefore = OSWrapperNT.GetTickCount();

			int TmpPerfCount1 = 0;
			int TmpPerfCount3 = 0;
			// Latitude and Longitude are passed by reference, and the native call may change them;
			// the tick counts around the call only feed the debug panel.
			RoutingResultNT Result = (RoutingResultNT)NT_CalculateRoutePositionWithHighestPriority(ref Latitude, ref Longitude, IsActivatedTmp, IsFixed, (int)TmpGPSInformation.Speed, (int)TmpGPSInformation.Course, ref TmpPerfCount1, ref TmpPerfCount3);

			int ExecutingTimeAfter = OSWrapperNT.GetTickCount() - ExecutingTimeBefore;


			DebugPanelNT.Instance.SetDebugString4WORefresh = "Update Loc: " + ExecutingTimeAfter;
			DebugPanelNT.Instance.SetDebugString8WORefresh = DebugPanelNT.Instance.GetDebugFromWrapper(3);
			DebugPanelNT.Instance.SetDebugString9WORefresh = DebugPanelNT.Instance.GetDebugFromWrapper(4);
			DebugPanelNT.Instance.SetDebugString10WORefresh = DebugPanelNT.Instance.GetDebugFromWrapper(5);

			// *** Check if need to wait for route and map state processing ***

			if ((Result & RoutingResultNT.eIsThreadStarted) == RoutingResultNT.eIsThreadStarted)
			{
				m_RouteRecalculateTimerTick = 0;
				SwitchApplicationToWaitMode();
				return true;
			}
			
			// *** Check if route state recalculation is needed ***

			TmpGPSInformation.Latitude = Latitude;
			TmpGPSInformation.Longitude = Longitude;
			if ((Result & RoutingResultNT.eIsNeedRecalculateRoute) == RoutingResultNT.eIsNeedRecalculateRoute ||
				(Result & RoutingResultNT.eIsNeedForceRecalculateRoute) == RoutingResultNT.eIsNeedForceRecalculateRoute)
			{
				m_RouteRecalculateTimerTick++;
				
				// A forced request rebuilds at once; a normal one waits until the counter passes
				// the timeout.
				if (m_RouteRecalculateTimerTick > ROUTE_RECALCULATE_TIMEOUT ||
					(Result & RoutingResultNT.eIsNeedForceRecalculateRoute) == RoutingResultNT.eIsNeedForceRecalculateRoute)
				{
					m_RouteRecalculateTimerTick = 0;
                    // Re-matches within 40 m and passes the walkway preference to the native
                    // search.
                    MapAddressNT MapAddress = FindNearestRoad(new LocationNT(TmpGPSInformation.Latitude, TmpGPSInformation.Longitude), (int)TmpGPSInformation.Speed, (int)TmpGPSInformation.Course, MAXIMAL_DISTANCE_TO_MATCHED_ROAD_IN_KM, ApplicationSettingsNT.Instance.RoutingAvoidWalkway);
					// A walkway match is still rejected here when walkways are to be avoided; if
					// nothing matches, the start point stays unchanged and no rebuild happens.
					if (MapAddress != null &&
						(!MapAddress.IsWalkway || !ApplicationSettingsNT.Instance.RoutingAvoidWalkway))
					{
                        StartPoint.AssignLocation(MapAddress, TargetPointModeNT.DirectDestination);
						RecreateRoute();
					}
				}
			}
			else
			{
				m_RouteRecalculateTimerTick = 0;
			}

			// *** Check if on road while activated ***
			
			
			if ((Result & RoutingResultNT.eIsOnRoute) == RoutingResultNT.eIsOnRoute &&
				(Result & RoutingResultNT.eIsFixGood) == RoutingResultNT.eIsFixGood)
			{
				m_PreviousIsOnRoute = m_IsOnRoute;
				m_IsOnRoute = true;
			}
			else if ((Result & RoutingResultNT.eIsFixGood) == RoutingResultNT.eIsFixGood)
			{
				m_PreviousIsOnRoute = m_IsOnRoute;
				m_IsOnRoute = false;

				if(m_PreviousIsOnRoute == true)
				{
					// *** For recalculation route if was on road before and now off it ***
                    m_RouteRecalculateTimerTick = 32;
				}
			}

			// *** Check if route state calculation can be activated ***
			
			if ((Result & RoutingResultNT.eIsCalculated) == RoutingResultNT.eIsCalculated)
			{
				m_IsCalculated = true;
			}
			else
			{
				m_IsCalculated = false;
			}

			// *** Check if end point is found ***

			if ((Result & RoutingResultNT.eIsDestination) == RoutingResultNT.eIsDestination)
			{
                // Without simulation, arrival deactivates and destroys the route and marks it
                // complete. During simulation, the run is restarted and the route is kept.
                if( ApplicationSettingsNT.Instance.SimulationEnabled == false )
				{
					m_IsActivated = false;
					m_IsDestinationComplete = true;

					DestroyRoute();
				}
				else
				{
					m_Navigation.Simulation.Stop();
					m_Navigation.Simulation.Start();
				}
				
			}

			// *** Check for next turn that needed information has been recalculated ***

			if ((Result & RoutingResultNT.eNextRoadInfoReady) == RoutingResultNT.eNextRoadInfoReady)
			{
				// The native type is read into an int and then cast, because the enum cannot be
				// passed by reference to the native call.
				int exitType = -1;
				NT_GetNextExitParameters(m_NextExitRoadName, m_NextExitRoadName.Capacity, ref exitType, ref m_NextExitTime, ref m_NextExitDistance);
				m_NextExitType = (RoutingActionTypeNT)exitType;

                // Remaining totals are refreshed together with the next-exit data, so the summed
                // properties stay consistent.
                NT_GetRemainingTimeDistance(ref m_RemainingTime, ref m_RemainingDistance);
            }

			// *** Check for current road name information has been recalculated ***

			if ((Result & RoutingResultNT.eCurrentRoadInfoReady) == RoutingResultNT.eCurrentRoadInfoReady)
			{
				NT_GetCurrentRoadName(m_CurrentRoadName, m_CurrentRoadName.Capacity);
			}

			// *** Update turn list ***

			if ((Result & RoutingResultNT.eIsNeedUpdateTurnList) == RoutingResultNT.eIsNeedUpdateTurnList)
			{

                IsNeedUpdateTurnList = true;
			}


			return false;
		}

		#endregion

		#region Private functionality

		/// <summary>
		/// This function is used as callback from second thread that creates route.
		/// </summary>
		private void ResumeCreateRoute()
		{
			// Starting callback given to the waiting panel; it tells the native library to begin
			// the requested calculation.
			NT_StartRouteCalculation();
		}

		#region Waiting mode functionality

		/// <summary>
		/// Notifies listeners first and then hands the waiting panel its callbacks.
		/// </summary>
		private void SwitchApplicationToWaitMode()
		{
			// *** Invoke event processing one time after begin of entering in route ***
			if (OnSwitchApplicationIntoWaitingMode != null)
			{
				OnSwitchApplicationIntoWaitingMode(this);
			}

			// *** Tasks about waiting ***
			AdjustWaitingPanel();
		}

		/// <summary>
		/// Termination callback. On cancel it stops the native calculation, and in every case it
		/// blocks the calling thread, polling every 50 ms, until the native side reports it has
		/// stopped. The route is destroyed only on cancel and only after that wait, and then the
		/// map and listeners are notified.
		/// </summary>
		private void SwitchApplicationToNormalMode(bool IsCanceled)
		{
			bool RecalculateFinished = false;

			// *** Stop route state calculation ***
			if (IsCanceled)
			{
				NT_StopRouteCalculation();
			}

            // *** Waiting until route and map state background jobs are not completed or stopped! ***
			while (true)
			{
				RecalculateFinished = (NT_IsRouteCalculationStopped() == 0) ? false : true;
				if (RecalculateFinished) break;
				Thread.Sleep(50);
			}

			if (IsCanceled)
			{
				// *** Destroy route state and map if canceled ***
				NT_DestroyRoute();
			}

			// *** Set up stopping drawing ***
			if (OnForceUpdateOfMapEvent != null)
			{
				OnForceUpdateOfMapEvent(this);
			}

			// *** Invoke event processing one time after end of entering in route ***
			if (OnSwitchApplicationBackFromWaitingMode != null)
			{
				OnSwitchApplicationBackFromWaitingMode(this);
			}
		}

		/// <summary>
		/// Progress callback. The reported value moves 10 points each time the native progress
		/// value changes, whatever its actual size. Past 100 it wraps with modulo; for example, 100
		/// stays 100 and 110 becomes 10.
		/// </summary>
		private void GetProgressInfoAboutCreateRoute(out bool IsFinished, ref int ProgressValue, out bool IsSuccess)
		{
			int IsFinishedTemp = 0;
			int IsSuccessTemp = 0;
			
			int NewCalculationProgress = NT_GetRouteCalculationProgress(ref IsFinishedTemp, ref IsSuccessTemp);

			// *** Return value of progress if route calculation is really done ***
			if (m_CalculationProgress != NewCalculationProgress) 
			{
				ProgressValue += 10;
				if( ProgressValue > 100 ) ProgressValue = ProgressValue % 100;

				m_CalculationProgress = NewCalculationProgress;
			}

			IsFinished = (IsFinishedTemp == 0) ? false : true;
			IsSuccess = (IsSuccessTemp == 0) ? false : true;
		}
		/// <summary>
		/// Builds the localized texts for the panel and wraps the three waiting-mode methods as
		/// delegates for its subscriber.
		/// </summary>
		private void AdjustWaitingPanel()
		{
			string Caption = String.Empty;
			Caption = LocalizerNT.Localize("ROUTE_CALCULATION_WAITING_LONG_TITLE");

			string NormalPrompt = LocalizerNT.Localize("ROUTE_CALCULATION_WAITING_PROMPT_NORMAL");
			string FailedPrompt = LocalizerNT.Localize("ROUTE_CALCULATION_WAITING_PROMPT_FAILED");
			string NormalButtonText = LocalizerNT.Localize("ROUTE_CALCULATION_WAITING_BUTTON_NORMAL");
			string FailedButtonText = LocalizerNT.Localize("ROUTE_CALCULATION_WAITING_BUTTON_FAILED");

			WaitingPanelStartingDelegateNT Starting = new WaitingPanelStartingDelegateNT(ResumeCreateRoute);

			WaitingPanelProgressDelegateNT Progress = new WaitingPanelProgressDelegateNT(GetProgressInfoAboutCreateRoute);

			WaitingPanelTerminationDelegateNT Terminated = new WaitingPanelTerminationDelegateNT(SwitchApplicationToNormalMode);

			if (OnWaitingPanelEvent != null)
			{
				OnWaitingPanelEvent(Caption, NormalPrompt, FailedPrompt, NormalButtonText, FailedButtonText, Starting, Progress, Terminated);
			}
		}
		
		#endregion

		#region Route serialization functionality

		/// <summary>
		/// Handles two complex elements and ignores simple ones. The Routing element is read only
		/// if the stop point is already assigned, so the target point list, which SaveIntoXml
		/// writes first, must be loaded before it.
		/// </summary>
		public void LoadFromXml(StringBuilder ElemName, int iIsSimple)
		{
			StringBuilder StrValue = new StringBuilder(260);

			if ( ElemName.ToString() == "TargetPointList" )
			{
				if( iIsSimple > 0 ) return;

				// *** Route ***

				NTWrapper.NT_XMLEnterCurrentComlexTag();
				
				m_TargetPointList.LoadFromXml();

				NTWrapper.NT_XMLExitCurrentComlexTag();
				return;
			}
			if (ElemName.ToString() == ROUTING_NODE_NAME && StopPoint.Mode != TargetPointModeNT.NotAssigned)
			{
				// *** Route ***

				// *** Enter into current complex tag ***

				if( iIsSimple > 0 ) return;
				int TmpStructIterator = NTWrapper.NT_XMLEnterCurrentComlexTag();

				// *** Read tags ***

				while(TmpStructIterator > 0)
				{
					try
					{
						TmpStructIterator = NTWrapper.NT_XMLReadTag( ElemName, ElemName.Capacity, StrValue, StrValue.Capacity, ref iIsSimple );
						if (TmpStructIterator == 0) break;
	
						if (ElemName.ToString() == IS_ACTIVATED_NODE_NAME && StopPoint.Mode != TargetPointModeNT.NotAssigned) 
						{
							// Any positive number means activated; 0 or a negative number means
							// not activated.
							int Tmp = Int32.Parse(StrValue.ToString());
							m_IsActivated = (Tmp > 0) ? true : false;
						}
					}
					catch (Exception)
					{
						TmpStructIterator = 0;
					}
				}

				// *** Exit from current complex tag ***

				NTWrapper.NT_XMLExitCurrentComlexTag();
			}
		}

		/// <summary>
		/// Writes the target points and then a Routing element that holds only the activation flag
		/// as "1" or "0".
		/// </summary>
		public void SaveIntoXml()
		{
			TargetPointList.SaveIntoXml();
			
			NTWrapper.NT_XMLWriteTag(ROUTING_NODE_NAME, 0);

			string IsActivatedStr = (this.IsActivated) ? "1" : "0";
			AlgorithmsNT.SaveItemIntoXml(IS_ACTIVATED_NODE_NAME, IsActivatedStr);

			NTWrapper.NT_XMLStopWriteTag();
		}

		#endregion

		/// <summary>
		/// Convenience overload that searches without speed or course.
		/// </summary>
		public MapAddressNT FindNearestRoad(LocationNT Location)
		{
			return FindNearestRoad(Location, 0, 0);
		}

		/// <summary>
		/// Retrieve address of nearest road.
		/// </summary>
		/// <param name="Location">Appointed location.</param>
		/// <returns>Nearest road.</returns>
		public MapAddressNT FindNearestRoad(LocationNT Location, int Speed, int Course)
		{
			MapPanelNT MapPanel = MapPanelNT.Instance;

			// *** Calculate distance in pixels (without 'control') *** 
			int ScreenX1 = (MapPanel.Width - MAXIMAL_DISTANCE_TO_NEAREST_ROAD_IN_PIXELS) / 2;
			int ScreenY1 = MapPanel.Height / 2;
			
			int ScreenX2 = ScreenX1 + MAXIMAL_DISTANCE_TO_NEAREST_ROAD_IN_PIXELS;
			int ScreenY2 = ScreenY1;

			// *** Convert pixel values into map values ***
			int MapX1 = 0;
			int MapY1 = 0;
			int MapX2 = 0;
			int MapY2 = 0;

			// Screen coordinates are narrowed to short for the conversion call.
			NTWrapper.cmScreen2Merc((short)ScreenX1, (short)ScreenY1, ref MapX1, ref MapY1);
			NTWrapper.cmScreen2Merc((short)ScreenX2, (short)ScreenY2, ref MapX2, ref MapY2);

			// *** Calculate distance in kilometres ***
			double DistanceInKm = 0;
			NTWrapper.NT_CalculateDistance(MapY1, MapX1, MapY2, MapX2, ref DistanceInKm);
		
			// *** Calculate maximal distance in kilometres ***
            if (DistanceInKm < 0.3)
				DistanceInKm = 0.3;

			return FindNearestRoad(Location, Speed, Course, DistanceInKm, false);
		}

		/// <summary>
		/// Retrieve address of nearest road.
		/// </summary>
		/// <param name="Location">Appointed location.</param>
		/// <param name="MaximalDistanceKM">Maximal distance in kilometres.</param>
		/// <returns>Nearest road.</returns>
		public MapAddressNT FindNearestRoad(LocationNT Location, int Speed, int Course, double MaximalDistanceKM, bool AvoidWalkways)
		{
			// The native search takes a whole number of metres; for example, 0.04 km becomes 40.
			double MaximalDistanceMetres = MaximalDistanceKM * 1000;

			int NodeToMatchLatitude = 0;
			int NodeToMatchLongitude = 0;
			int NodeToMatchMapId = 0;
			StringBuilder NodeToMatchCountry = new StringBuilder(1024); 
			StringBuilder NodeToMatchRegion = new StringBuilder(1024); 
			StringBuilder NodeToMatchMunicipality = new StringBuilder(1024); 
			StringBuilder NodeToMatchCity = new StringBuilder(1024); 
			StringBuilder NodeToMatchDistrict = new StringBuilder(1024); 
			StringBuilder NodeToMatchPostalCode = new StringBuilder(1024); 
			StringBuilder NodeToMatchRoadType = new StringBuilder(1024); 
			StringBuilder NodeToMatchRoadName = new StringBuilder(1024); 
			StringBuilder NodeToMatchRoadFromNum = new StringBuilder(1024); 
			StringBuilder NodeToMatchRoadToNum = new StringBuilder(1024);
			StringBuilder NodeToMatchLinkRoadName = new StringBuilder(1024);

			int IsWalkway = 0;
			int BuildingNum = 0;
			// Passed as 1 on every call.
			int AddRegTown = 1;

			NTWrapper.NT_FindNearestRoad(Location.Latitude, 
                Location.Longitude, 
                Speed,
                Course,
                (int)Math.Round(MaximalDistanceMetres),
				AvoidWalkways == true ? 1 : 0,
                ref NodeToMatchMapId,
                ref NodeToMatchLatitude,
                ref NodeToMatchLongitude,
                NodeToMatchCountry,
                NodeToMatchCountry.Capacity,
                NodeToMatchRegion,
                NodeToMatchRegion.Capacity,
                NodeToMatchMunicipality,
                NodeToMatchMunicipality.Capacity,
                NodeToMatchCity,
                NodeToMatchCity.Capacity,
                NodeToMatchDistrict,
                NodeToMatchDistrict.Capacity,
                NodeToMatchPostalCode,
                NodeToMatchPostalCode.Capacity,
                NodeToMatchRoadType,
                NodeToMatchRoadType.Capacity,
                ref IsWalkway,
                ref BuildingNum,
                AddRegTown
                );

			// A map id of 0 means no road was found in range, and null is returned.
			if (NodeToMatchMapId == 0) return null;

			MapAddressNT MapAddress = 
				MapAddressNT.CreateStreet(
				NodeToMatchLatitude, 
				NodeToMatchLongitude, 
				NodeToMatchCountry.ToString(), 
				NodeToMatchRegion.ToString(), 
				NodeToMatchMunicipality.ToString(), 
				NodeToMatchCity.ToString(), 
				String.Empty, 
				NodeToMatchDistrict.ToString(), 
				NodeToMatchPostalCode.ToString(), 
				NodeToMatchRoadType.ToString(), 
				NodeToMatchRoadName.ToString(), 
				NodeToMatchRoadFromNum.ToString(),
				NodeToMatchRoadToNum.ToString(),
				NodeToMatchLinkRoadName.ToString()
				);

			MapAddress.IsWalkway = (IsWalkway == 0) ? false : true;
			
			// A positive building number turns the street address into a building address.
			if (BuildingNum > 0)
			{
				MapAddress = MapAddressNT.CreateBuilding(MapAddress, BuildingNum);
			}

			return MapAddress;
		}

		#endregion

	}
}
