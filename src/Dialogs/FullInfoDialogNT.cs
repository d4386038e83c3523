using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using ZenriTix.OBTATIX.FenteNor.WindowsCE;
using ZenriTix.OBTATIX.FenteNor.Collections;
using ZenriTix.OBTATIX.FenteNor.Localization;
using ZenriTix.OBTATIX.FenteNor.MapLibrary;
using ZenriTix.OBTATIX.FenteNor.BaseTypes;
using ZenriTix.OBTATIX.FenteNor.Navigation;

namespace ZenriTix.OBTATIX.FenteNor.Dialogs
{
	/// <summary>
	/// Function to get more information about map objects and mark points
	/// </summary>
	public class FullInfoDialogNT : ContentDialogNT
	{
		/// <summary>
		/// The maximal distance between clicked point and found object
		/// </summary>
		private const int MAXIMAL_DISTANCE_FOR_SEARCH = 10;

		/// <summary>
		/// The minimal distance [km] when calculated GEO distance is 0
		/// This occurs usually when MAXIMAL_DISTANCE_FOR_SEARCH is too short
		/// </summary>
		private const double MINIMAL_DISTANCE_FOR_SEARCH = 0.02;
		
		/// <summary>
		/// The maximal number of POI objects found around clicked point
		/// </summary>
		private const int MAXIMAL_NUMBER_OF_POI_OBJECTS = 100;
		
		/// <summary>
		/// The font name
		/// </summary>
		private const string TEXT_FONT_NAME = "Arial";

		/// <summary>
		/// The font size
		/// </summary>
		private const int TEXT_FONT_SIZE = 10;

		/// <summary>
		/// The font style
		/// </summary>
		private const FontStyle TEXT_FONT_STYLE = FontStyle.Bold;

		/// <summary>
		/// The X offset
		/// </summary>
		private const int TEXT_OFFSET_X = 4;

		/// <summary>
		/// The Y offset
		/// </summary>
		private const int TEXT_OFFSET_Y = 0;

		/// <summary>
		/// The number of lines user needs to tap inside name in the short attribute info
		/// </summary>
		private const int NUMBER_OF_LINES_INSIDE_SHORT_ATTRIBUTE_INFO_NAME = 5;

		/// <summary>
		/// A reference to the mark list
		/// </summary>
		private MarkListNT m_MarkList = null;
		
		/// <summary>
		/// A reference to the routing object
		/// </summary>
		private RoutingNT m_Routing = null;

		/// <summary>
		/// The full info location
		/// </summary>
		private LocationNT m_FullInfoLocation = LocationNT.Empty;
		
		/// <summary>
		/// The font
		/// </summary>
		private FontNT m_TextFont = null;
		
		/// <summary>
		/// The close button
		/// </summary>
		private ButtonNT m_CloseButton = null;

		/// <summary>
		/// The title label
		/// </summary>
		private TitleLabelNT m_TitleLabel = null;

		/// <summary>
		/// The object list
		/// </summary>
		private TableViewNT m_ObjectList = null;

		/// <summary>
		/// The attribute box
		/// </summary>
		private MultiBoxNT m_AttributeBox = null;

		/// <summary>
		/// Event fired when an item is clicked
		/// </summary>
		public ClickedEventNT OnItemClickedEvent = new ClickedEventNT();
		
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="Rectangle">The parent rectangle</param>
		/// <param name="IRealApplication">A reference to the main form</param>
		public FullInfoDialogNT(
			Rectangle Rectangle,
			IRealApplicationNT IRealApplication) : base(
			false,
			Rectangle,
			IRealApplication)
		{
			// This font belongs to this dialog and is released in Dispose.
			m_TextFont = new FontNT(TEXT_FONT_NAME, TEXT_FONT_SIZE, TEXT_FONT_STYLE);
			
			m_CloseButton = new ButtonNT(
				this, 
				ImageResourceNT.IDR_PNG_CLOSE_1, 
				ImageResourceNT.IDR_PNG_CLOSE_3);
			m_CloseButton.OnClickedEvent += 
				new OnClickedHandlerNT(CloseButton_OnClicked);
			m_CloseButton.Visible = true;
			
			m_TitleLabel = new TitleLabelNT(
				TitleTypeNT.CloseTitle,
				String.Empty);
			
			// The table's select and invalidate events are attached here and detached in Dispose.
			m_ObjectList = new TableViewNT(
				ListViewNT.HighRectangle,
				FontNT.ListItemFont);
			m_ObjectList.OnItemSelectedEvent += 
				new OnClickedHandlerNT(ObjectList_OnItemSelected);
			m_ObjectList.OnInvalidateEvent +=
				new OnClickedHandlerNT(ObjectList_OnInvalidate);

			// The attribute box starts hidden. It stays hidden until something outside this file
			// shows it, because no code here changes its visibility.
			m_AttributeBox = new MultiBoxNT(
				Rectangle,
				m_TextFont);
			m_AttributeBox.Visible = false;
		}

		/// <summary>
		/// Initialize this instance
		/// </summary>
		/// <param name="MarkList">A reference to the mark list</param>
		/// <param name="nNavigation">A reference to the navigation data object</param>
		public void Initialize(
			MarkListNT MarkList,
			NavigationNT nNavigation)
		{
			// This must be called before FullInfoLocation is set, because the setter uses
			// m_MarkList without a null check.
			m_MarkList = MarkList;
			m_Routing = nNavigation.Routing;
		}		

		/// <summary>
		/// Dispose the instance
		/// </summary>
		public override void Dispose()
		{
			// Every field is checked for null and then cleared, so a second Dispose call does
			// nothing.
			if (m_TextFont != null)
			{
				m_TextFont.Dispose();
				m_TextFont = null;
			}

			if (m_CloseButton != null)
			{
				m_CloseButton.OnClickedEvent -= 
					new OnClickedHandlerNT(CloseButton_OnClicked);
				m_CloseButton.Dispose();
				m_CloseButton = null;
			}

			if (m_TitleLabel != null)
			{
				m_TitleLabel.Dispose();
				m_TitleLabel = null;
			}

			if (m_ObjectList != null)
			{
				m_ObjectList.OnItemSelectedEvent -= 
					new OnClickedHandlerNT(ObjectList_OnItemSelected);
				m_ObjectList.OnInvalidateEvent -=
					new OnClickedHandlerNT(ObjectList_OnInvalidate);
				m_ObjectList.Dispose();
				m_ObjectList = null;
			}

			if (m_AttributeBox != null)
			{
				m_AttributeBox.Dispose();
				m_AttributeBox = null;
			}

			base.Dispose();
		}				

		/// <summary>
		/// The location in merc
		/// </summary>
		public LocationNT FullInfoLocation
		{
			get
			{
				return m_FullInfoLocation;
			}
			set
			{
				m_FullInfoLocation = value;

				// A null location empties the list and clears the selection and attributes,
				// without any map lookup.
				if (m_FullInfoLocation == null)
				{
					m_ObjectList.Values = new TableItemValueNT[0];
					UpdateShortAttributeInfo(-1);
					return;
				}

				// get screen's pixel at the clicked point
				int screenX = 0, screenY = 0;
				// The search radius in kilometres comes from a fixed screen offset. The clicked
				// point is projected to screen pixels, moved MAXIMAL_DISTANCE_FOR_SEARCH (10)
				// pixels to the right, projected back, and the distance between the two map points
				// is measured.
				NTWrapper.cmErr errorCodeFirst = NTWrapper.cmMerc2Screen(
					m_FullInfoLocation.Longitude, m_FullInfoLocation.Latitude, 
					ref screenX, ref screenY);

				// add new pixel to calculate the search range
				int newLongitude = 0, newLatitude = 0;
				NTWrapper.cmErr errorCodeSecond = NTWrapper.cmScreen2Merc(
					(short)(screenX + MAXIMAL_DISTANCE_FOR_SEARCH), (short)(screenY), 
					ref newLatitude, ref newLongitude);

				// get the distance [km] between clicked and new points
				double distance = 0;
				NTWrapper.NT_CalculateDistance(
					m_FullInfoLocation.Latitude, m_FullInfoLocation.Longitude, 
					newLongitude, newLatitude, ref distance);

				// If either projection fails, or the measured distance is below
				// MINIMAL_DISTANCE_FOR_SEARCH, the distance falls back to 0.02 km. This keeps it
				// from ever being zero or left unset.
				if (errorCodeFirst != NTWrapper.cmErr.cm_NO_ERROR || 
					errorCodeSecond != NTWrapper.cmErr.cm_NO_ERROR)
				{
					distance = MINIMAL_DISTANCE_FOR_SEARCH;
				}
				else if (distance < MINIMAL_DISTANCE_FOR_SEARCH)
				{
					distance = MINIMAL_DISTANCE_FOR_SEARCH;
				}
				
				// get nearest mark points near the clicked location
				MarkPointNT[] markPoints = m_MarkList.FindNearestPoints(
					m_FullInfoLocation, MAXIMAL_DISTANCE_FOR_SEARCH, ParentRectangle);

				// get nearest map objects near the clicked location
				MapObjectListNT mapObjects = new MapObjectListNT(m_FullInfoLocation);

				// Mark points fill the first entries and map objects follow. The selection getters
				// below tell the two kinds apart only by type, so their order does not matter to
				// them.
				TableItemValueNT[] objects = 
					new TableItemValueNT[markPoints.Length + mapObjects.Length];
				
				int sum = 0;
				for (int i = 0; i < markPoints.Length; i++)
				{
					objects[i + sum] = 
						new MarkPointValueNT(markPoints[i]);
				}
				sum += markPoints.Length;

				for (int i = 0; i < mapObjects.Length; i++)
				{
					objects[i + sum] = 
						new MapObjectValueNT(mapObjects[i]);
				}
				sum += mapObjects.Length;

				// A new result set always opens on page 1 with nothing selected, and the attribute
				// box is cleared.
				m_ObjectList.Values = objects;
				m_ObjectList.CurrentPage = 1;
				m_ObjectList.SelectedIndex = -1;
				UpdateShortAttributeInfo(-1);
			}
		}

		/// <summary>
		/// The selected map object for fulls info dialog and destination
		/// </summary>
		public MapObjectNT MapObject
		{
			get
			{
				MapObjectNT mapObject = null;
				// A negative index means nothing is selected, and null is returned. Null is also
				// returned when the selected row is a mark point.
				if (m_ObjectList.SelectedIndex < 0) 
					return mapObject;

				TableItemValueNT tableItem = 
					(TableItemValueNT)m_ObjectList.Values[m_ObjectList.SelectedIndex];
				MapObjectValueNT mapObjectItem = tableItem as MapObjectValueNT;
				if (mapObjectItem != null) mapObject = mapObjectItem.MapObject;
				return mapObject;
			}
		}

		/// <summary>
		/// The selected mark point for fulls info dialog and destination
		/// </summary>
		public MarkPointNT MarkPoint
		{
			get
			{
				MarkPointNT markPoint = null;				
				// A negative index means nothing is selected, and null is returned. Null is also
				// returned when the selected row is a map object.
				if (m_ObjectList.SelectedIndex < 0) 
					return markPoint;

				TableItemValueNT tableItem = 
					(TableItemValueNT)m_ObjectList.Values[m_ObjectList.SelectedIndex];
				MarkPointValueNT markPointItem = tableItem as MarkPointValueNT;
				if (markPointItem != null) markPoint = markPointItem.MarkPoint;
				return markPoint;
			}
		}

		/// <summary>
		/// Update object's attributes
		/// </summary>
		/// <param name="SelectedObjectIndex">The index of the selected object, -1 for none</param>
		private void UpdateShortAttributeInfo(int SelectedObjectIndex)
		{
			// The selection is written first and the box is emptied next, so that -1 leaves both
			// cleared. Otherwise the index must be a valid position in Values.
			m_ObjectList.SelectedIndex = SelectedObjectIndex;
			m_AttributeBox.Texts = new string[0];
			if (m_ObjectList.SelectedIndex == -1) return;

			TableItemValueNT tableItem = 
				(TableItemValueNT)m_ObjectList.Values[m_ObjectList.SelectedIndex];
			MarkPointValueNT markPointItem = tableItem as MarkPointValueNT;
			MapObjectValueNT mapObjectItem = tableItem as MapObjectValueNT;

			// A mark point shows only its description, as a single line.
			if (markPointItem != null)
			{
				m_AttributeBox.Texts = new string[1] 
					{ markPointItem.MarkPoint.Description };
				return;
			}

			if (mapObjectItem != null)
			{
				// Empty information fields are skipped, so the box shows only lines that have
				// text. It can be empty when all four are blank.
				ArrayList attributes = new ArrayList();
				if (mapObjectItem.MapObject.Information != String.Empty)
					attributes.Add(mapObjectItem.MapObject.Information);
				if (mapObjectItem.MapObject.Information1 != String.Empty)
					attributes.Add(mapObjectItem.MapObject.Information1);
				if (mapObjectItem.MapObject.Information2 != String.Empty)
					attributes.Add(mapObjectItem.MapObject.Information2);
				if (mapObjectItem.MapObject.Information3 != String.Empty)
					attributes.Add(mapObjectItem.MapObject.Information3);

				string[] multiBoxStrings = new string[attributes.Count];
				for (int i = 0; i < multiBoxStrings.Length; i++)
				{
					multiBoxStrings[i] = attributes[i].ToString();
				}
				m_AttributeBox.Texts = multiBoxStrings;
			}
		}

		/// <summary>
		/// Calculate the layout of child elements
		/// </summary>
		public override void CalculateChildLayout()
		{
			Rectangle = ParentRectangle;
			m_TitleLabel.Text = LocalizerNT.Localize("FULL_INFO_TITLE");
			m_TitleLabel.CalculateChildLayout();
			
			m_ObjectList.Caption = LocalizerNT.Localize("FULL_INFO_OBJECT_LIST_CAPTION");
			m_ObjectList.Rectangle = ListViewNT.HighRectangle;
			m_ObjectList.CalculateChildLayout();

			// The close button sits in the top-right corner, so its position depends on the
			// current width.
			m_CloseButton.RelativeLocation = new Point(
				Width - m_CloseButton.Width, 0);

			// The base layout runs after the children are placed.
			base.CalculateChildLayout();
		}

		/// <summary>
		/// Notify the child that settings has changed
		/// </summary>
		public override void OnSettingsChanged()
		{
			CalculateChildLayout();
		}

		/// <summary>
		/// Draw the element on the back buffer
		/// </summary>
		/// <param name="SurfaceBitmap">The surface</param>
		/// <param name="ScreenRectangle">The client rectangle</param>
		public override void Draw(
			BitmapNT SurfaceBitmap,
			Rectangle ScreenRectangle)
		{
			// A hidden dialog draws nothing, and its children are not drawn either.
			if (Visible == false) return;
			
			base.Draw(SurfaceBitmap, ScreenRectangle);

			m_CloseButton.Draw(SurfaceBitmap, ScreenRectangle);
			m_TitleLabel.Draw(SurfaceBitmap, ScreenRectangle);
			m_ObjectList.Draw(SurfaceBitmap, ScreenRectangle);
			// The attribute box is drawn last, so it lies on top of the list where the two
			// overlap.
			m_AttributeBox.Draw(SurfaceBitmap, ScreenRectangle);
		}

		/// <summary>
		/// Draw the pressed element on the back buffer
		/// </summary>
		/// <param name="SurfaceBitmap">The surface</param>
		/// <param name="ScreenRectangle">The client rectangle</param>
		/// <param name="Location">The pressed point in coordinates relative to the parent</param>
		public override void DrawPressed(
			BitmapNT SurfaceBitmap, 
			Rectangle ScreenRectangle,
			Point Location)
		{
			if (Visible == false) return;
			
			base.DrawPressed(SurfaceBitmap, ScreenRectangle, Location);
			
			m_CloseButton.DrawPressed(SurfaceBitmap, ScreenRectangle, Location);
			m_TitleLabel.DrawPressed(SurfaceBitmap, ScreenRectangle, Location);
			m_ObjectList.DrawPressed(SurfaceBitmap, ScreenRectangle, Location);
			m_AttributeBox.DrawPressed(SurfaceBitmap, ScreenRectangle, Location);
		}

		/// <summary>
		/// Process a click
		/// </summary>
		/// <param name="Location">The location in coordinates relative to the parent</param>
		/// <param name="LongClick">True if the user signaled a long-click</param>
		/// <returns>True if the click was processed</returns>
		public override bool MouseClick(Point Location, bool LongClick)
		{
			if (Visible == false) return false;
			
			// The close button is tested first, so a tap on it wins over any element beneath it.
			// The first child that accepts the click stops the chain.
			if (m_CloseButton.MouseClick(Location, LongClick))
				return true;
			
			if (m_ObjectList.MouseClick(Location, LongClick))
				return true;

			if (m_AttributeBox.MouseClick(Location, LongClick))
				return true;

			return base.MouseClick(Location, LongClick);
		}

		private void CloseButton_OnClicked(object Sender, Point Location, bool LongClick)
		{
			OnBackEvent.Fire(this, Location, LongClick);
		}

		private void ObjectList_OnItemSelected(object Sender, Point Location, bool LongClick)
		{
			// The event fires while the selection is still set, so listeners can read MapObject or
			// MarkPoint. Only after that is the selection cleared. The page is saved and restored
			// because clearing the selection could move the list away from the page the user was
			// viewing.
			OnItemClickedEvent.Fire(this, Location, LongClick);
			int page = m_ObjectList.CurrentPage;
			m_ObjectList.SelectedIndex = -1;
			m_ObjectList.CurrentPage = page;
		}

		private void ObjectList_OnInvalidate(object Sender, Point Location, bool LongClick)
		{
			// The whole application is asked to repaint whenever the table requests it, for
			// example after it changes page.
			m_IRealApplication.OnInvalidate();
		}
	}
}
