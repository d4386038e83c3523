using ZenriTix.OBTATIX.FenteNor.BaseTypes;
using ZenriTix.OBTATIX.FenteNor.WindowsCE;
using ZenriTix.OBTATIX.FenteNor.Localization;
using LocalOpenNETCF.Drawing;
using System.Collections.Generic;
using System.Drawing;
using ZenriTix.OBTATIX.FenteNor.Collections;
using ZenriTix.OBTATIX.FenteNor.MapLibrary;
using ZenriTix.OBTATIX.FenteNor.Settings;
using ZenriTix.OBTATIX.FenteNor.Navigation;
using System;
using System.Text;

namespace ZenriTix.OBTATIX.FenteNor.Dialogs
{
	/// <summary>
	/// Class which controls the line of the list
	/// </summary>
	public class TurnLineListLineNT : ListLineNT
	{
		/// <summary>
		/// The icon of the action from the list
		/// </summary>
		private amBitmap m_ActionIcon = null;

		/// <summary>
		/// helper object for specific operations
		/// </summary>
		private TurnListHelper m_TurnListHelper = null;

		/// <summary>
		/// Constructor of  the class TurnLineListLineNT
		/// </summary>
		/// <param name="Rectangle"> the rectangle of the text box</param>
		/// <param name="Font"> the used font </param>
		public TurnLineListLineNT(Rectangle Rectangle, FontNT Font) : this(true,Rectangle,Font)
		{
		}

		/// <summary>
		/// Constructor of the class TurnLineListLineNT
		/// </summary>
		/// <param name="Visible">Flag if the control is visible</param>
		/// <param name="Rectangle"> the rectangle of the text box</param>
		/// <param name="Font"> used font for the text display </param>
		public TurnLineListLineNT(bool Visible, Rectangle Rectangle, FontNT Font) : base(Visible,Rectangle,Font)
		{
			// initialize the helper object
			m_TurnListHelper = new TurnListHelper();
		}

		/// <summary>
		/// Calculates the text rectangle for the TurnLineListLine
		/// </summary>
		public override Rectangle TextRectangle
		{
			get
			{
				// An empty row has no text area; Draw never reaches the text for it.
				if(Value == null)
				{
					return Rectangle.Empty;
				}

				// calculate the offsets from the different edges of the list item rectangle
				int localizationOffset = LayoutNT.GetSize(LayoutSizesNT.LIST_VIEW_ITEM_TEXT_X_OFFSET_SIZE);
				// The horizontal offset pads both sides of the text and the vertical offset pads
				// top and bottom, hence the factor 2 below.
				int offset = LayoutNT.GetSize(LayoutSizesNT.LIST_VIEW_ITEM_TEXT_Y_OFFSET_SIZE);

				// get the width and height of the rectangle
				int width = Width;
				// The text area starts after the icon box and the distance box. For example, with
				// X 0, icon box 40, distance box 50, offset 4 and width 300, the text runs from 94
				// and is 202 wide.
				int height = Height;

				// calculate the text rectangle
				Rectangle textRectangle = new Rectangle(X + ListViewNT.IconBoxWidth + ListViewNT.DistanceBoxWidth + localizationOffset,
					Y + offset,
					width - ListViewNT.IconBoxWidth - ListViewNT.DistanceBoxWidth - 2 * localizationOffset, 
					height - 2 * offset);

				// return the result
				return textRectangle;
			}
		}

		/// <summary>
		/// Calculates the image rectangle for the item.
		/// </summary>
		public Rectangle ImageRectangle
		{
			get
			{
				// Rows without a value are drawn as disabled, so they have no image area.
				if(Value == null)
				{
					return Rectangle.Empty;
				}

				// make the rectangle for the image and return it
				Rectangle imageRectangle = new Rectangle(X,Y,ListViewNT.IconBoxWidth,Height);
				return imageRectangle;
			}
		}

		/// <summary>
		/// Calculates the distance rectangle for the items 
		/// </summary>
		public Rectangle DistanceRectangle
		{
			get
			{
				// Rows without a value get no distance area; Draw paints only the disabled
				// background for them.
				if(Value == null)
				{
					return Rectangle.Empty;
				}

				// calculate the offsets from the different edges of the list item rectangle
				int offset = LayoutNT.GetSize(LayoutSizesNT.LIST_VIEW_ITEM_TEXT_Y_OFFSET_SIZE);

				// take the Y location
				int yOffset = Y + offset;

				// make the distance rectangle
				Rectangle distRectangle = new Rectangle(X + ListViewNT.IconBoxWidth,
					yOffset,
					ListViewNT.DistanceBoxWidth,
					Height - 2 * offset);

				// return the distance rectangle
				return distRectangle;
			}
		}

		/// <summary>
		///Draws the item
		/// </summary>
		/// <param name="SurfaceBitmap">The underlying surface</param>
		/// <param name="ScreenRectangle">The visible rectangle on the dialog</param>
		public override void Draw(BitmapNT SurfaceBitmap, Rectangle ScreenRectangle)
		{
			// Hidden rows draw nothing and take no graphics interface.
			if(!Visible)
			{
				return;
			}

			// get the graphics interface of the surface bitmap
			GraphicsEx graphicsInterface = SurfaceBitmap.CreateGraphics();

			// the list item should not be null
			if(Value != null)
			{
				// Selection follows the turn's active flag on every draw, so the highlight always
				// matches the current turn from the route data.
				TurnLineListItemValueNT listItemValue = (TurnLineListItemValueNT)Value;

				// check wether it is the selected list item or not
				if(listItemValue.ActiveMode)
				{
					Selected = true;
				}
				else
				{
					Selected = false;
				}

			}

			// making the background for the list item rectangle 
			if(Value == null)
			{
				// draw the disabled bitmap for the list item
				AlgorithmsNT.DrawImage(graphicsInterface, ListItemNT.m_DisabledWideBitmap.Bitmap, Rectangle.Location, System.Drawing.Color.Empty);
				// The graphics interface is released on this early exit as well; every path out of
				// Draw after CreateGraphics releases it.
				SurfaceBitmap.ReleaseGraphics(graphicsInterface);
				return;

			}
			else
			{
				// make a selected list item image
				if(Selected)
				{
					AlgorithmsNT.DrawImage(graphicsInterface, ListItemNT.m_SelectedWideBitmap.Bitmap, Rectangle.Location, System.Drawing.Color.Empty);
				}
				else
				{
					// make a released list item image
					AlgorithmsNT.DrawImage(graphicsInterface, ListItemNT.m_ReleasedWideBitmap.Bitmap, Rectangle.Location, System.Drawing.Color.Empty);
				}
			}
			// the string for the distance presentation
			string distanceString = null;
			
			// take the marked text color for the foreground color
			ColorNT backColor = ColorNT.Empty;
			// Marked rows use the background color behind the text and the marked text color;
			// other rows draw with no background color.
			ColorNT foreColor = ForegroundColor;
			if(Value.Marked)	
			{
				backColor = BackgroundColor;
				foreColor = ColorNT.MarkedTextColor;
			}

			// draw the text
			AlgorithmsNT.DrawTextIntoRectangle(graphicsInterface, Font, Value.Text,TextRectangle, foreColor, backColor,TextPositionNT.StandardLeft);

			// cast the Value to TurnLineListItemValueNT type
			TurnLineListItemValueNT turnListItemValue = (TurnLineListItemValueNT)Value;

			// receive the distance from the Value
			double distance = turnListItemValue.Distance;

			// convert the distance in meters
			distance = UnitFormatsNT.ConvertDistanceIntoMeters(distance, UnitFormatsNT.DISTANCE_FORMAT.NAUTICAL_MILES);

			// get the distance presentation from Settings
			distanceString = UnitFormatsNT.MakeDistancePresentattion(distance, ApplicationSettingsNT.Instance.UnitFormats.DistanceFormat);

			// split the strings into numbers and unit
			string numbers = distanceString.Substring(0,distanceString.IndexOf(" "));
			// The distance text is split at its first space into number and unit, for example "1.2
			// km" gives "1.2" and "km". Without a space, IndexOf returns -1, Substring(0, -1)
			// throws, and the whole text would otherwise end up as the unit.
			string metric = distanceString.Substring(distanceString.IndexOf(" ") + 1);

			// make a rectangle for the numbers (upper half of the distance rectngle)
			Rectangle distNumberRectangle = new Rectangle(DistanceRectangle.X, DistanceRectangle.Y,
				DistanceRectangle.Width, DistanceRectangle.Height/2);

			// draw the numbers
			AlgorithmsNT.DrawTextIntoRectangle(graphicsInterface, FontNT.ListItemAddFont, numbers,distNumberRectangle, foreColor, backColor,TextPositionNT.StandardCenter);

			// make a rectangle for the unit (lower half of the distance rectangle)
			distNumberRectangle = new Rectangle(DistanceRectangle.X, DistanceRectangle.Y + DistanceRectangle.Height/2,
				DistanceRectangle.Width, DistanceRectangle.Height/2);

			// draw the unit in the distance rectangle of the TurnLineListLine class
			AlgorithmsNT.DrawTextIntoRectangle(graphicsInterface, FontNT.ListItemAddFont, metric, distNumberRectangle, foreColor, backColor, TextPositionNT.StandardCenter);

            // get the Action icons
            m_ActionIcon = m_TurnListHelper.GetActionIcon(turnListItemValue.ActionType);

			// Not every action type has an icon; rows without one show only the background in the
			// icon box.
			if(m_ActionIcon != null)
			{
				// draw the icon
				Point IconLocation = new Point(ImageRectangle.X + (ImageRectangle.Width - m_ActionIcon.Width)/2, ImageRectangle.Y + (ImageRectangle.Height - m_ActionIcon.Height)/2);
				// The icon is centred in the icon box, and its top left pixel serves as the
				// transparent color.
				AlgorithmsNT.DrawImage(graphicsInterface, m_ActionIcon.Bitmap, IconLocation, m_ActionIcon.GetPixel(new Point(0,0)));
				// A new icon is fetched on every draw, so it is disposed here and the field is
				// cleared to avoid holding a bitmap between draws.
				m_ActionIcon.Dispose();
                m_ActionIcon = null;
			}

			// release the graphics interface
			SurfaceBitmap.ReleaseGraphics(graphicsInterface);
		}
	}

	/// <summary>
	/// List in the dialog for the turn list
	/// </summary>
	public class TurnLineListViewNT : ListViewNT
	{
		/// <summary>
		/// Constructor of the class TurnLineListViewNT
		/// </summary>
		/// <param name="Rectangle"> the whole rectangle of the text box</param>
		/// <param name="Font"> used Font</param>
		public TurnLineListViewNT(Rectangle Rectangle, FontNT Font) : base(Rectangle, Font)
		{
		}

		/// <summary>
		/// Constructor of the class TurnLineListViewNT
		/// </summary>
		/// <param name="Visible">Flag if the control is visible</param>
		/// <param name="Rectangle"> the rectanlge of the text box </param>
		/// <param name="Font"> turn list font</param>
		public TurnLineListViewNT(bool Visible, Rectangle Rectangle, FontNT Font) : base(Visible, Rectangle, Font)
		{
		}

		/// <summary>
		/// Creates the items for the list view.
		/// </summary>
		/// <param name="NumberOfItem">Number of list items</param>
		/// <param name="Rectangle">The overall rectangle of the list view</param>
		/// <param name="Font">The used Font</param>
		/// <returns>An array containing the lines</returns>
		protected override ListItemNT[] CreateLinesNT(int NumberOfItem, Rectangle Rectangle, FontNT Font)
		{
			// Every line gets the whole list rectangle; the base list view places the lines.
			TurnLineListLineNT[] lines = new TurnLineListLineNT[NumberOfItem];
			for(int i=0;i<lines.Length;i++)
			{
				lines[i] = new TurnLineListLineNT(Rectangle,Font);
			}
			return lines;
		}
	}

	/// <summary>
	/// Class for holding a Instruction for one route stretch.
	/// </summary>
	public class TurnDetailsNT : LocationNT
	{
		/// <summary>
		/// The Instruction  
		/// </summary>
		string m_Instruction = string.Empty;

		/// <summary>
		/// The Street name ,information which is interesting for the Turns from route
		/// </summary>
		string m_RoadName = string.Empty;

		/// <summary>
		///  The additional information of the road
		/// </summary>
		string m_RoadAdditionalInfo = string.Empty;

		/// <summary>
		/// The next action from the action bar
		/// </summary>
		RoutingActionTypeNT m_ActionSymbol = RoutingActionTypeNT.None;

		/// <summary>
		/// The distanec to the current turn, the route data  element
		/// </summary>
		double m_TurnDistance = 0;

		/// <summary>
		/// Flag which shows that the current Action is in active mode
		/// </summary>
		bool m_Active = false;
		
		/// <summary>
		/// Index of the current VIA
		/// </summary>
		int m_VIAIndex = 0;

		/// <summary>
		/// Constructor the class TurnDetailsNT 
		/// </summary>
		/// <param name="Lat"> Latitude</param>
		/// <param name="Lon">Longitude</param>
		/// <param name="Instruction"> the Instruction of the next item in path list</param>
		/// <param name="ActionSymbol"> reference to the next action bar</param>
		/// <param name="RoadName">Name of the road</param>
		/// <param name="RoadAdditionalInfo">Information of the road klasse,eg a7,a9 ..etc.</param>
		/// <param name="TurnDistance">the distance of the way point to the next  turn.</param>
		/// <param name="Active">Select if you want to show  turn with   active or inactive mode.</param>
		/// <param name="VIAIndex">The via index in the route.</param>
		public TurnDetailsNT(int Lat, int Lon, string Instruction, RoutingActionTypeNT ActionSymbol, string RoadName,string RoadAdditionalInfo, double TurnDistance, bool Active, int VIAIndex) : base(Lat, Lon)
		{
			// This object only holds data; all values are fixed at construction and read-only
			// afterwards.
			m_Instruction = Instruction;
			m_RoadName = RoadName;
			m_RoadAdditionalInfo = RoadAdditionalInfo;
			m_ActionSymbol = ActionSymbol;
			m_TurnDistance = TurnDistance;
			m_Active = Active;
			m_VIAIndex = VIAIndex;
		}

		/// <summary>
		/// Read access on the instruction of the  entry which defines the way to the target point
		/// </summary>
		public string Instruction 
		{
			get
			{
				return m_Instruction; 
			}
		}

		/// <summary>
		/// Read access to the road name of entry which defines the way to the target point
		/// </summary>
		public string RoadName
		{
			get
			{
				return m_RoadName; 
			}
		}
		
		/// <summary>
		/// Read access to the information of road klasse	 
		///which defines the way to the target point	 
		/// </summary>
		public string RoadAdditionalInfo
		{
			get
			{
				return m_RoadAdditionalInfo; 
			}
		}

		/// <summary>
		/// Read access to the distance of the entry which defines the way to the target point
		/// </summary>
		public double TurnDistance
		{
			get
			{
				return m_TurnDistance; 
			}
		}

		/// <summary>
		/// Reference to the Routing action represents all actions in the routing ,this  actions get reference to the action bar and point out the next action  
		/// </summary>
		public RoutingActionTypeNT Action
		{
			get
			{
				return m_ActionSymbol; 
			}
		}

		/// <summary>
		/// Gets the  flag for the Active  action in the route if it is the current action or not this means if we have selected one enty from the turn list  and this entry effects on the nextRoutingActionbar ,  the flag must be set.   
		/// </summary>
		public bool ActiveMode
		{
			get
			{
				return m_Active;
			}
		}

		/// <summary>
		/// Gets the number of via.
		/// </summary>
		public int NumberOfVIA
		{
			get
			{
				return m_VIAIndex;
			}
		}
	}

	/// <summary>
	/// The value of a Turn
	/// </summary>
	public class TurnListValueNT : TurnLineListItemValueNT
	{
		/// <summary>
		/// holds the Turn detail object which is used in the line to represent the content of the line
		/// </summary>
		TurnDetailsNT m_TurnDetails = null;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="TurnDetails">The Details of Turn to be used as the associated Details</param>
		/// <param name="FirstString"> Road name</param>
		/// <param name="SecondString"> Additional road information</param>
		public TurnListValueNT(TurnDetailsNT TurnDetails, string FirstString, string SecondString) : base(FirstString, SecondString)
		{
			// set the Details
			m_TurnDetails = TurnDetails;

			// set the values according to the turn details
			base.ActionType = TurnDetails.Action;
			// The item value copies action, active flag, distance and via number from the details,
			// so the list line can draw without going through TurnDetails.
			base.ActiveMode = TurnDetails.ActiveMode;
			base.Distance = TurnDetails.TurnDistance;
			base.VIANumber = TurnDetails.NumberOfVIA;

		}

		/// <summary>
		/// Read access to the Details of the turn
		/// </summary>
		public TurnDetailsNT TurnDetails
		{
			get
			{
				return m_TurnDetails;
			}
			// Setting new details does not refresh the copied values in the base class.
			set
			{
				m_TurnDetails = value;
			}
		}
	}

	/// <summary>
	/// Class which implements the turn details dialog
	/// </summary>
	public class TurnDetailsDialogNT : ContentDialogNT
	{
		// maximal number of coutries
		const int MAXIMAL_NUMBER_OF_COUNTRIES = 50;
		/// <summary>
		/// Times are in milliseconds of GetTickCount. The list refreshes every 5 seconds, or only
		/// after 30 seconds once the user has clicked in it.
		/// </summary>
		const int MINIMAL_TIME_BETWEEN_START_USING = 5000;
		const int MINIMAL_TIME_AFTER_CLICK = 30000;

		/// <summary>
		/// The start using time
		/// </summary>
		private int m_StartUsingTime = 0;
		/// <summary>
		/// Switched to MINIMAL_TIME_AFTER_CLICK by a list click and reset by StartUsing.
		/// </summary>
		private int m_MinimalTimeDiff = MINIMAL_TIME_BETWEEN_START_USING;

		/// <summary>
		/// reference to the navigation object
		/// </summary>
		private ZenriTix.OBTATIX.FenteNor.Navigation.NavigationNT m_Navigation = null;

		/// <summary>
		/// The close button
		/// </summary>
		private ButtonNT m_CloseButton = null;

		/// <summary>
		/// The title label
		/// </summary>
		private TitleLabelNT m_TitleLabel = null;

		/// <summary>
		/// list of the turn entries
		/// </summary>
		private TurnLineListViewNT m_TurnDetailsList = null;

		/// <summary>
		/// helper object for specific operations
		/// </summary>
		private TurnListHelper m_TurnListHelper = null;

		/// <summary>
		/// Event when a item is clicked
		/// </summary>
		public ClickedEventNT OnItemClickedEvent = new ClickedEventNT();

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="Rectangle">The overall rectangle of the dialog</param>
		/// <param name="IRealApplication">The real application which manages the gui</param>
		public TurnDetailsDialogNT(Rectangle Rectangle,IRealApplicationNT IRealApplication) : base(false, Rectangle,IRealApplication)
		{
			// create the close button
			m_CloseButton = new ButtonNT(this,
				ImageResourceNT.IDR_PNG_CLOSE_1,
				ImageResourceNT.IDR_PNG_CLOSE_3);

			// add an event
			m_CloseButton.OnClickedEvent += new OnClickedHandlerNT(CloseButton_OnClicked);
			m_CloseButton.Visible = true;

			// create the title label
			m_TitleLabel = new TitleLabelNT(TitleTypeNT.CloseTitle, string.Empty);

			// create the list view
			m_TurnDetailsList = new TurnLineListViewNT(ListViewNT.WideRectangle,
				FontNT.ListItemFont);
			// List invalidation is passed on to the parent so the dialog redraws.
			m_TurnDetailsList.OnInvalidateEvent += new OnClickedHandlerNT(TurnDetailsList_OnInvalidate);
			m_TurnDetailsList.OnItemSelectedEvent += new OnClickedHandlerNT(TurnDetailsList_OnItemSelected);

			// initialize the helper object
			m_TurnListHelper = new TurnListHelper();

			// set the list of child elements
			ChildElements = new IGUIElement[3]{m_TitleLabel,m_CloseButton,m_TurnDetailsList};
		}
		
		/// <summary>
		/// Initializes the dialog for route usage
		/// </summary>
		/// <param name="NavigationData">Reference to the route</param>
		public void Initialize(ZenriTix.OBTATIX.FenteNor.Navigation.NavigationNT NavigationData)
		{
			// Must be called before StartUsing or OnTimer, which both use the navigation object.
			m_Navigation = NavigationData;
		}

		/// <summary>
		/// Dispose
		/// </summary>
		public override void Dispose()
		{
			if(m_CloseButton != null)
			{
				// A new delegate for the same method removes the handler that was added in the
				// constructor.
				m_CloseButton.OnClickedEvent -= new OnClickedHandlerNT(CloseButton_OnClicked);
				m_CloseButton.Dispose();
				m_CloseButton = null;
			}
	
			if(m_TitleLabel != null)
			{
				m_TitleLabel.Dispose();
				m_TitleLabel = null;
			}
			
			if(m_TurnDetailsList != null)
			{
				m_TurnDetailsList.OnInvalidateEvent -= new OnClickedHandlerNT(TurnDetailsList_OnInvalidate);
				m_TurnDetailsList.OnItemSelectedEvent -= new OnClickedHandlerNT(TurnDetailsList_OnItemSelected);
				m_TurnDetailsList.Dispose();
				m_TurnDetailsList = null;
			}
			
			// The navigation object given in Initialize is shared with the application, which
			// disposes it; the dialog only lets go of it.
			m_Navigation = null;

			// dispose the base class
			base.Dispose();
		}

		/// <summary>
		/// Starts using the object
		/// </summary>
		public void StartUsing()
		{
			// get the number 
			int numberOfTurnEntries = NTWrapper.NT_GetTurnListSize();
			// One value per entry reported by the native turn list; zero entries give an empty
			// list.
			TurnListValueNT[] turnListItemValues = new TurnListValueNT[numberOfTurnEntries];
			// Stays -1 when no entry is active, which leaves the list with no selection.
			int activeIndex = -1;

			string instruction = null;
			string roadName ;
			string edgeinformation;
			double distToTarget;
			
			int turnAction = 0;
			int turnActionString = 0;
			int turnActionAdditionalString = 0;
			int roadKlasse,viaNumber;
			int actionActivationState = 0;
			
			int lat = 0; 
			int lon = 0;
			
			bool active = false;

			// get the values of all turn list entries
			for (int i=0; i < numberOfTurnEntries; i++)
			{
				// initialize the members
				instruction = string.Empty;
				roadName = string.Empty;
				edgeinformation =string.Empty ;
				distToTarget = 0;
				roadKlasse = 0;
				viaNumber = 0;
				turnAction = 0;
				turnActionString = 0;
				turnActionAdditionalString = 0;
				actionActivationState = 0;
				lat = 0; 
				lon = 0;
				active = false; 

			// The native call fills these buffers up to their capacity of 100 characters.
			StringBuilder roadNameFromRoute= new StringBuilder(100);
			StringBuilder edgeInfoFromRoute= new StringBuilder(100);

			// retrieve the values
			NTWrapper.NT_GetTurnListData(i,ref turnAction, ref turnActionString, ref turnActionAdditionalString, roadNameFromRoute, roadNameFromRoute.Capacity, ref roadKlasse, edgeInfoFromRoute, edgeInfoFromRoute.Capacity,ref distToTarget, ref lat, ref lon, ref actionActivationState);

			// retrieve the state
			if (actionActivationState > 0)
			{
				active = true; 
				// If more than one entry reports as active, the last one becomes the selection.
				activeIndex = i;
			}
			
			// retrieve the via number
			if (turnAction == (int) RoutingActionTypeNT.Intermediate)
			{
				// Via markers find their via index through the nearest intermediate target point,
				// by squared distance in integer lat/lon units. The first and last target points
				// are start and destination and are skipped. The number stored is pointIndex + 1,
				// and ties go to the later point because of the <= test.
				long	diffld = long.MaxValue;
				
				TargetPointNT viapoint;
				long tmpdiffld;
			

				// search for the via index if the actual turn is a via point
				for(int pointIndex=1;pointIndex < m_Navigation.Routing.TargetPointList.Count - 1;pointIndex++)
				{
					viapoint = m_Navigation.Routing.TargetPointList[pointIndex];
					tmpdiffld = ((long)lat-viapoint.Latitude)*((long)lat-viapoint.Latitude) + ((long)lon-viapoint.Longitude) * ((long)lon-viapoint.Longitude);
					if (tmpdiffld <= diffld)
					{
						diffld = tmpdiffld;
						viaNumber = pointIndex + 1;
					}
					
				}
			}
		
				// resolve the road name
            if (edgeInfoFromRoute.ToString() != string.Empty)
				{
					// If edge information exists, it is shown as the road name and the plain road
					// name moves to the additional line.
					roadName = edgeInfoFromRoute.ToString();
					edgeinformation = roadNameFromRoute.ToString();
				}
                else if (roadNameFromRoute.ToString() != string.Empty)
				{
					roadName = roadNameFromRoute.ToString();
					edgeinformation = edgeInfoFromRoute.ToString();
				}
				else
				{
					// Without any name, the road class value is used as a string index for a
					// generic text, and for arrival at the destination the additional line shows
					// the destination text.
					roadName = m_TurnListHelper.GetTurnListString((RoutingActionStringNT)roadKlasse);

					// check if the action is a destination arrived 
					if((RoutingActionTypeNT)roadKlasse == RoutingActionTypeNT.DestinationLeft || 
						(RoutingActionTypeNT)roadKlasse == RoutingActionTypeNT.DestinationRight)
					{
						edgeinformation = m_TurnListHelper.GetTurnListString(RoutingActionStringNT.ROUTE_INSTRUCTION_INDEX_DESTINATION);
					}
				}

				// get the instructions
				instruction = m_TurnListHelper.GetTurnListActionString((RoutingActionStringNT)turnActionString, (RoutingActionStringNT)turnActionAdditionalString);

				// create a Turndetails object 
				TurnDetailsNT turnDetails = new TurnDetailsNT(lat, lon, instruction, (RoutingActionTypeNT)turnAction, roadName, edgeinformation,  distToTarget, active, viaNumber);

				// return the list
				turnListItemValues[i] = new TurnListValueNT(turnDetails, roadName, edgeinformation);
			}
			// The whole list is rebuilt from the native data on every call, which drops any user
			// selection.
			m_TurnDetailsList.Values = turnListItemValues;

			// set the selected item active
			m_TurnDetailsList.SelectedIndex = activeIndex;
			// Restarts the refresh interval and returns it to the short default.
			m_StartUsingTime = OSWrapperNT.GetTickCount();
			
			// set the values back to the default values
			m_MinimalTimeDiff = MINIMAL_TIME_BETWEEN_START_USING;
		}

		/// <summary>
		///  read  access to the selected turn item object ,used for to set the object to the NextActionBar class,which show information of the selected item 
		/// </summary>
		public TurnDetailsNT SelectedTurnItem
		{
			get
			{
				int indexToRetrieve = m_TurnDetailsList.SelectedIndex;
				// Returns null while no entry is selected.
				if(indexToRetrieve == -1)
				{
					return null;
				}
		
				// cast the value to a turn list value
				TurnListValueNT listValue = (TurnListValueNT)m_TurnDetailsList.Values[indexToRetrieve];

				// return the turn details
				return listValue.TurnDetails;
			}
		}

		/// <summary>
		/// Calculates the layout of the child elements
		/// </summary>
		public override void CalculateChildLayout()
		{
			// take the whole parent rectangle
			Rectangle = ParentRectangle;
			
			// set the title label properties
			m_TitleLabel.Text = LocalizerNT.Localize("TURN_LIST_DIALOG_TITLE");
			m_TitleLabel.CalculateChildLayout();

			// position the close button on the right side
			m_CloseButton.RelativeLocation = LayoutNT.GetPosition(LayoutPositionsNT.STANDARD_CLOSE_BUTTON_POSITION);

			// calculate the list layout
			m_TurnDetailsList.Rectangle = ListViewNT.WideRectangle;
			m_TurnDetailsList.CalculateChildLayout();

			base.CalculateChildLayout();
		}

		/// <summary>
		/// The settings changed 
		/// </summary>
		public override void OnSettingsChanged()
		{
			// recalculate the whole layout
			CalculateChildLayout();
		}

		/// <summary>
		/// Called periodically. It rebuilds the list when the refresh interval has passed or the
		/// route signals a changed turn list. The tick difference stays correct when GetTickCount
		/// wraps, because the int subtraction wraps too.
		/// </summary>
		public void OnTimer()
		{
			// do nothing if not visible
			if(!Visible)
			{
				return;
			}
			
			// calculate the start using time diff
			int currentTimeDiff = OSWrapperNT.GetTickCount() - m_StartUsingTime;

			// check whether to update or not
			// if the user has clicked the turn list
			if(currentTimeDiff >= m_MinimalTimeDiff 
				// or the turn list must be updated
				|| m_Navigation.Routing.IsNeedUpdateTurnList == true)
			{
				// clear the update flag
				if(m_Navigation.Routing.IsNeedUpdateTurnList == true)
				{
					// The update flag is cleared before the rebuild, so one route change triggers
					// one refresh.
					m_Navigation.Routing.IsNeedUpdateTurnList = false;
				}
				
				// start using again
				StartUsing();
				m_IRealApplication.OnInvalidate();
			}

		}

		/// <summary>
		/// Click some place in the dialog
		/// </summary>
		/// <param name="Location">The click location</param>
		/// <param name="LongClick">Is it a long click or a normal short click</param>
		/// <returns>true if clicked onto an element, otherwise false</returns>
		public override bool MouseClick(Point Location, bool LongClick)
		{
			if(!Visible)
			{
				return false;
			}

			// check the list view
			if(m_TurnDetailsList.MouseClick(Location,LongClick))
			{
				// prohibit for the furthur time
				m_StartUsingTime = OSWrapperNT.GetTickCount();
                // After a list click, automatic refresh waits 30 seconds so the user's selection
                // and scroll position are not replaced at once.
                m_MinimalTimeDiff = MINIMAL_TIME_AFTER_CLICK;

                return true;
			}

			return base.MouseClick(Location, LongClick);
		}
		
		/// <summary>
		/// Close button has been clicked
		/// </summary>
		/// <param name="Sender">The source which sent the event</param>
		/// <param name="Location">The location on the screen</param>
		/// <param name="LongClick">Is it a normal or a long click</param>
		private void CloseButton_OnClicked(Object Sender, Point Location, bool LongClick)
		{
			OnBackEvent.Fire(this,Location,LongClick);
		}

		/// <summary>
		/// A list element was set invalid
		/// </summary>
		/// <param name="Sender">The source which sent the event</param>
		/// <param name="Location">The location on the screen</param>
		/// <param name="LongClick">Is it a normal or a long click</param>
		private void TurnDetailsList_OnInvalidate(Object Sender, Point Location, bool LongClick)
		{
			// invalidate
			m_IRealApplication.OnInvalidate();
		}

		/// <summary>
		/// The "more instructions" entry is recognised by comparing its instruction text with the
		/// localized text, not by a flag. Selecting it reloads the list and keeps the current page;
		/// any other entry is passed on as an item click.
		/// </summary>
		private void TurnDetailsList_OnItemSelected(Object Sender, Point Location, bool LongClick)
		{
			// check whether the entry for more instructions was selected because there is no real turn detail
			if(m_TurnListHelper.GetTurnListActionString(
				RoutingActionStringNT.ROUTE_INSTRUCTION_INDEX_MORE_INSTRUCTIONS,
				RoutingActionStringNT.ROUTE_INSTRUCTION_INDEX_EMPTY).CompareTo(((TurnListValueNT)m_TurnDetailsList.Values[m_TurnDetailsList.SelectedIndex]).TurnDetails.Instruction) == 0)
			{
				// save the current list page and start using again
				int currentListPage = m_TurnDetailsList.CurrentPage;
				// StartUsing resets the list, so the page is saved before and set back after.
				StartUsing();
				
				// restore the current list page
				m_TurnDetailsList.CurrentPage = currentListPage;
				m_IRealApplication.OnInvalidate();
				
				return;
			}
				
			// fire the onItemClicked event
			OnItemClickedEvent.Fire(this,Location,LongClick);
		}
	}
}
