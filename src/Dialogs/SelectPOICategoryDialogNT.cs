/*
 * Runs a three-level POI picker in one dialog: category groups, then the categories of the chosen
 * group, then search results. Which level is active is stored only in the Visible flags of the
 * three tables. Item handlers fill the next table and show it, and Back or OnClosing step back a
 * level. StartUsing must run before each use to rebuild the group list and empty the other two
 * tables. A search can also be queued through StartRemoteSearch, which runs on the next Draw while
 * the dialog is visible.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using ZenriTix.OBTATIX.FenteNor.BaseTypes;
using ZenriTix.OBTATIX.FenteNor.Localization;
using ZenriTix.OBTATIX.FenteNor.MapLibrary;
using ZenriTix.OBTATIX.FenteNor.Settings;
using ZenriTix.OBTATIX.FenteNor.WindowsCE;


namespace ZenriTix.OBTATIX.FenteNor.Dialogs
{
	public class SelectPOICategoryDialogNT : ContentDialogNT
	{
		#region Constnts
		// this are MINIMAL AND MAXIMAL values in m for search distance;
		public const int SEARCH_DISTANCE_MINIMAL_VALUE = 5;
		public const int SEARCH_DISTANCE_MAXIMAL_VALUE = 500;
		public const int SEARCH_DISTANCE_DEFAULT_VALUE = 5;
		public const int SEARCH_DISTANCE_VALUE_CHANGE = 5;
		public const int MAXIMAL_LENGTH_OF_NAME = 32;

		private const string TEXT_FONT_NAME = "Arial";
		private const int LIST_FONT_SIZE = 10;
		private const FontStyle TEXT_FONT_STYLE = FontStyle.Bold;
		
		private const int OFFSET_X = 4;
		private const int OFFSET_Y = 0;
		#endregion
		
		#region Privte Fields
		/// <summary>
		/// Cached once; the dynamic group's categories and selection cap are read from it when
		/// StartUsing builds the group list.
		/// </summary>
		private ApplicationSettingsNT m_ApplicationSettings = ApplicationSettingsNT.Instance;

        /// <summary>
        /// Name filter passed to the search; StartUsing and the Back button clear it.
        /// </summary>
        private string m_ObjectName = "";
		private LocationNT m_SearchLocation = null;
		/// <summary>
		/// Chooses the title prefix; any mode other than NearDestination or NearLocation uses
		/// "near" plus m_CityName.
		/// </summary>
		private SearchPOIModeNT m_SearchPOIMode = SearchPOIModeNT.NearLocation;
        /// <summary>
        /// One-shot flag: Draw clears it and then runs the search once.
        /// </summary>
        private bool m_IsNeedPOISearshStart = false;
	
		/// <summary>
		/// Kept between StartUsing calls; only the overload taking a city replaces it.
		/// </summary>
		private string m_CityName = string.Empty;

        // child elements of dialog;
        // buttons;
        private ButtonNT m_CloseButton = null;
        private ButtonNT m_BackButton = null;
        private TextButtonNT m_ByNameButton = null;
        private FontNT m_ListFont = null;
        // labels;
        private TitleLabelNT m_TitleLabel = null;
        // selects;
        private TableViewNT m_CategoryGroupView = null;
        private TableViewNT m_CategoryView = null;
        private TableViewNT m_PointOfInterestTable = null;
        #endregion;

        #region Events
        // we should fire this event when clicked by name button;
        public ClickedEventNT OnByNameClickedEvent = new ClickedEventNT();
        /// <summary>
        /// Fired when a result row is picked; handlers must read SelectedPointOfInterest during the
        /// call, because the selection is cleared right after firing.
        /// </summary>
        public ClickedEventNT OnItemClickedEvent = new ClickedEventNT();
        #endregion;

		#region Constructors
		/// <summary>
		/// Only builds the children and wires their handlers; positions and localized texts are set
		/// later in CalculateChildLayout.
		/// </summary>
		public SelectPOICategoryDialogNT(Rectangle Rectangle, IRealApplicationNT IRealApplication) : base(false, Rectangle, IRealApplication)
		{
			// create close button;
			m_CloseButton = new ButtonNT(this, ImageResourceNT.IDR_PNG_CLOSE_1, ImageResourceNT.IDR_PNG_CLOSE_3);
			m_CloseButton.OnClickedEvent += new OnClickedHandlerNT(CloseButton_OnClicked);
			m_CloseButton.Visible = true;

			// create back button;
			m_BackButton = new ButtonNT(this, ImageResourceNT.IDR_PNG_BACK_B_1, ImageResourceNT.IDR_PNG_BACK_B_3);
			m_BackButton.OnClickedEvent += new OnClickedHandlerNT(BackButton_OnClicked);
			m_BackButton.Visible = true;

			// create by name button;
			m_ByNameButton = new TextButtonNT(this, 
				ImageResourceNT.IDR_PNG_V_BUTT_1, ImageResourceNT.IDR_PNG_V_BUTT_3, ImageResourceNT.IDR_PNG_V_BUTT_4,
				string.Empty,
				FontNT.ButtonFont, ColorNT.ButtonEnabledTextColor);
			m_ByNameButton.OnClickedEvent += new OnClickedHandlerNT(ByNameButton_OnClicked);
			m_ByNameButton.TextPosition = TextPositionNT.StandardCenter;
			m_ByNameButton.Visible = true;
			m_ByNameButton.Enable = true;

			m_ListFont = 
				new FontNT(TEXT_FONT_NAME, LIST_FONT_SIZE, TEXT_FONT_STYLE);

            // title;
            m_TitleLabel = new TitleLabelNT(TitleTypeNT.CloseTitle, "");

			// category group table;
			m_CategoryGroupView = new TableViewNT(
				ListViewNT.StandardRectangle, FontNT.ButtonFont);
			m_CategoryGroupView.OnInvalidateEvent +=
				new OnClickedHandlerNT(CategoryGroupView_OnInvalidate);
			m_CategoryGroupView.OnItemSelectedEvent +=
						new OnClickedHandlerNT(CategoryGroupView_OnItemSelected);

			// category table;
            m_CategoryView = new TableViewNT(
				ListViewNT.StandardRectangle, FontNT.ButtonFont);
			m_CategoryView.OnInvalidateEvent +=
				new OnClickedHandlerNT(CategoryView_OnInvalidate);
			m_CategoryView.OnItemSelectedEvent +=
                        new OnClickedHandlerNT(CategoryView_OnItemSelected);
			
			// poi table;
            m_PointOfInterestTable = new TableViewNT(
				ListViewNT.StandardRectangle, FontNT.ButtonFont);
            m_PointOfInterestTable.OnInvalidateEvent +=
				new OnClickedHandlerNT(POIView_OnInvalidate);
            m_PointOfInterestTable.OnItemSelectedEvent +=
                new OnClickedHandlerNT(POIView_OnItemSelected);

            // All seven children are registered with the base dialog at once; the handlers below
            // switch levels by toggling Visible instead of adding or removing children.
            ChildElements = new IGUIElement[]
                { m_TitleLabel,
				  m_CloseButton,
				  m_BackButton,
				  m_ByNameButton,
				  m_CategoryGroupView,
				  m_CategoryView,
				  m_PointOfInterestTable
                };
		}
		#endregion

        #region Dispose;
        /// <summary>
        /// Each block detaches the handlers attached in the constructor, then disposes and nulls
        /// the child, so a repeated Dispose skips it. Removing a newly created delegate works
        /// because delegates compare equal by target and method.
        /// </summary>
        public override void Dispose()
        {
            // release font;
            if (m_ListFont != null)
            {
                m_ListFont.Dispose();
                m_ListFont = null;
            }

            // delete title label;
            if (m_TitleLabel != null)
            {
                m_TitleLabel.Dispose();
                m_TitleLabel = null;
            }

            // unsubscribe from and delete category group table;
            if (m_CategoryGroupView != null)
            {
                m_CategoryGroupView.OnInvalidateEvent -= 
                    new OnClickedHandlerNT(CategoryGroupView_OnInvalidate);
                m_CategoryGroupView.OnItemSelectedEvent -=
                    new OnClickedHandlerNT(CategoryGroupView_OnItemSelected);

                m_CategoryGroupView.Dispose();
                m_CategoryGroupView = null;
            }

            // unsubscribe from and delete category table;
            if (m_CategoryView != null)
            {
                m_CategoryView.OnInvalidateEvent -=
                    new OnClickedHandlerNT(CategoryView_OnInvalidate);
                m_CategoryView.OnItemSelectedEvent -=
                    new OnClickedHandlerNT(CategoryView_OnItemSelected);

                m_CategoryView.Dispose();
                m_CategoryView = null;
            }
			
			// unsubscribe from and delete poi table;
            if (m_PointOfInterestTable != null)
            {
                m_PointOfInterestTable.OnInvalidateEvent -=
                    new OnClickedHandlerNT(POIView_OnInvalidate);
                m_PointOfInterestTable.OnItemSelectedEvent -=
                    new OnClickedHandlerNT(POIView_OnItemSelected);

                m_PointOfInterestTable.Dispose();
                m_PointOfInterestTable = null;
            }

            // unsubscribe from and delete close button;
            if (m_CloseButton != null)
            {
                m_CloseButton.OnClickedEvent -=
                    new OnClickedHandlerNT(CloseButton_OnClicked);
                m_CloseButton.Dispose();
                m_CloseButton = null;
            }

			// unsubscribe from and delete back button;
            if (m_BackButton != null)
            {
                m_BackButton.OnClickedEvent -=
                    new OnClickedHandlerNT(BackButton_OnClicked);
                m_BackButton.Dispose();
                m_BackButton = null;
            }

			// unsubscribe from and delete by name button;
            if (m_ByNameButton != null)
            {
                m_ByNameButton.OnClickedEvent -=
                    new OnClickedHandlerNT(ByNameButton_OnClicked);
                m_ByNameButton.Dispose();
                m_ByNameButton = null;
            }

			base.Dispose();
		}
        #endregion;

		#region Selected Properties
		/// <summary>
		/// Returns null while the group table has no selection (-1 or -2); otherwise it returns the
		/// group behind the selected row.
		/// </summary>
		public POICategoryGroupNT SelectedPOICategoryGroup
		{
			get
			{
				int SelectedIndex = m_CategoryGroupView.SelectedIndex;
				if ((SelectedIndex == -1) || 
					(SelectedIndex == -2))
				{
					return null;
				}

				CategoryValueNT CategoryGroupValue = 
                     (CategoryValueNT)m_CategoryGroupView.Values[SelectedIndex];
				return CategoryGroupValue.CategoryGroup;
			}
		}

		/// <summary>
		/// The "all categories" row at FIRST_INDEX also returns null, so a search started from it
		/// covers the whole group.
		/// </summary>
		public POICategoryNT SelectedPOICategory
		{
			get
			{
				int SelectedIndex = m_CategoryView.SelectedIndex;
				if ((SelectedIndex == -1) || 
					(SelectedIndex == TableItemValueNT.FIRST_INDEX) ||
					(SelectedIndex == -2))
				{
					return null;
				}

				CategoryValueNT CategoryValue = (CategoryValueNT)m_CategoryView.Values[SelectedIndex];
				return CategoryValue.Category;
			}
		}

		/// <summary>
		/// Like the other getters, -1 and -2 mean no selection; a selected row is cast back to the
		/// POI it was built from.
		/// </summary>
		public PointOfInterestNT SelectedPointOfInterest
		{
			get
			{
				int SelectedIndex = m_PointOfInterestTable.SelectedIndex;
				if ((SelectedIndex == -1) ||
					(SelectedIndex == -2))
				{
					return null;
				}

				MapObjectValueNT PointOfInterestValue = 
                    (MapObjectValueNT)m_PointOfInterestTable.Values[SelectedIndex];
				return (PointOfInterestNT)PointOfInterestValue.MapObject;
			}
		}
        #endregion;

        #region Public Properties;
        public string ObjectName
        {
            get 
            { 
                return m_ObjectName; 
            }
            set 
            {
                m_ObjectName = value; 
            }
        }

        /// <summary>
        /// Write-only; setting it true queues one search for the next visible Draw.
        /// </summary>
        public bool StartRemoteSearch
        {
            set 
            {
                m_IsNeedPOISearshStart = value;
            }
        }

		/// <summary>
		/// Passed unchanged to the result search; this class never sets it itself.
		/// </summary>
		public LocationNT SearchLocation
		{
			get
			{
				return m_SearchLocation;
			}
            set
            {
                 m_SearchLocation = value;
            }
		}
		#endregion
		
		#region StartUsing
		/// <summary>
		/// The overloads chain: the city is stored, then the mode, then the tables are reset.
		/// Callers can change only the mode and keep the previous city.
		/// </summary>
		public void StartUsing(SearchPOIModeNT SearchPOIMode, string CityName)
		{
			m_CityName = CityName;
			StartUsing(SearchPOIMode);
		}

		public void StartUsing(SearchPOIModeNT SearchPOIMode)
		{
			m_SearchPOIMode = SearchPOIMode;
			StartUsing();
		}

		/// <summary>
		/// Resets the dialog to the group level. m_SearchLocation and a queued remote search are
		/// left as they are.
		/// </summary>
		public void StartUsing()
		{
			ObjectName = "";

			// create category value array;
			
            // check if dynamic group ok
			// count number of groups to be added;
			int GroupsCount = POICategoryGroupNT.ConstantGroups.Length;
            // The dynamic group is listed only if it has at least one category; a null or empty
            // array adds no row.
            if (m_ApplicationSettings.DynamicPOICategoryGroup.Categories != null &&
                m_ApplicationSettings.DynamicPOICategoryGroup.Categories.Length > 0)
            {
			    GroupsCount ++;
			}			

			// create values;
			CategoryValueNT[] PointOfInterestCategoryGroupValues = new CategoryValueNT[GroupsCount];

			// add all constant categories;
			for (int Index = 0; Index < POICategoryGroupNT.ConstantGroups.Length; Index ++)
			{
				POICategoryGroupNT POICategoryGroup = POICategoryGroupNT.ConstantGroups[Index];
				PointOfInterestCategoryGroupValues[Index] = new CategoryValueNT(POICategoryGroup);
			}

			// add dynamic group;
			if (GroupsCount > POICategoryGroupNT.ConstantGroups.Length)
			{
				PointOfInterestCategoryGroupValues[POICategoryGroupNT.ConstantGroups.Length] =
							new CategoryValueNT(m_ApplicationSettings.DynamicPOICategoryGroup);
            }

			// set groups in table;
			m_CategoryGroupView.Values = PointOfInterestCategoryGroupValues;
			m_CategoryGroupView.CurrentPage = TableItemValueNT.FIRST_PAGE;
			// -1 reads as no selection in the Selected getters, so the new tables start without a
			// stale choice.
			m_CategoryGroupView.SelectedIndex = -1;

			// empty categories table;
			m_CategoryView.Values = new TableItemValueNT[] {};
			m_CategoryView.CurrentPage = TableItemValueNT.FIRST_PAGE;
			m_CategoryView.SelectedIndex = -1;
			
            // empty poi table;
			m_PointOfInterestTable.Values = new TableItemValueNT[] {};
			m_PointOfInterestTable.CurrentPage = TableItemValueNT.FIRST_PAGE;
			m_PointOfInterestTable.SelectedIndex = -1;

			m_CategoryGroupView.Visible = true;
			// Only the group table is shown, which makes Back at this level fire OnBackEvent.
			m_CategoryView.Visible = false;
			m_PointOfInterestTable.Visible = false;
			m_ByNameButton.Visible = true;
		}
		#endregion
		
		#region OnClosing
		/// <summary>
		/// Returns false and steps back to the groups only from the category level. From the group
		/// or results level it returns true.
		/// </summary>
		public bool OnClosing()
		{
			if (m_CategoryView.Visible)
			{
				m_CategoryGroupView.Visible = true;
				m_CategoryView.Visible = false;

				// The dialog repaints only on request, so every visibility change is followed by
				// OnInvalidate.
				m_IRealApplication.OnInvalidate();

				return false;
			}

			return true;
		}
		#endregion

		#region CalculateChildLayout
		/// <summary>
		/// The title and button texts are localized here rather than in the constructor, so
		/// OnSettingsChanged picks up a new language by rerunning this layout.
		/// </summary>
		public override void CalculateChildLayout()
		{
			// set client rectangle;
            // it is the same as parent;
			Rectangle = ParentRectangle;

			// create title label;
            m_TitleLabel.Text = LocalizerNT.Localize("POI_DIALOG_POINT_OF_INTEREST");
			m_TitleLabel.CalculateChildLayout();
            m_ByNameButton.Text = LocalizerNT.Localize("SELECT_SEARCH_BY_NAME_VALUES_TITLE");

            int MinimalHeight = Math.Max(m_TitleLabel.MinimalHeight, m_CloseButton.Height);
            m_CloseButton.RelativeLocation = 
                LayoutNT.GetPosition(LayoutPositionsNT.STANDARD_CLOSE_BUTTON_POSITION);

			// All three tables share ListViewNT.StandardRectangle and overlap; only the visible
			// one is seen.
			m_BackButton.RelativeLocation = ListViewNT.AdditionalButtonLocation1;
			m_ByNameButton.RelativeLocation = ListViewNT.AdditionalButtonLocation5;

			// form caption in category group view;
			m_CategoryGroupView.Rectangle = ListViewNT.StandardRectangle;
			m_CategoryGroupView.CalculateChildLayout();
			m_CategoryView.Rectangle = ListViewNT.StandardRectangle;
			m_CategoryView.CalculateChildLayout();
			
            // form caption in category poi view;
			m_PointOfInterestTable.Rectangle = ListViewNT.StandardRectangle;
			m_PointOfInterestTable.CalculateChildLayout();
			
			// update appearance according to controls state;
			UpdateVisualAppearance();

			// call child;
			base.CalculateChildLayout();
		}
		#endregion

		#region OnSettingsChanged
		public override void OnSettingsChanged()
		{
			CalculateChildLayout();
		}
		#endregion

		#region UpdateVisualAppearance
		/// <summary>
		/// Builds a caption such as "&lt;near my position&gt;: &lt;group name&gt;" and stores it
		/// only on the visible table. The order of checks matches the level order, results first,
		/// so the deepest visible level wins.
		/// </summary>
		private void UpdateVisualAppearance()
		{
			// update title label;
			string TitleText = "";
	
			if (m_SearchPOIMode == SearchPOIModeNT.NearDestination)
			{
				TitleText = LocalizerNT.Localize("POI_DIALOG_POI_NEAR_DESTINATION");
			}
			else if (m_SearchPOIMode == SearchPOIModeNT.NearLocation)
			{
				TitleText = LocalizerNT.Localize("POI_DIALOG_POI_NEAR_MY_POSITION");
			}
			else
			{
				TitleText = LocalizerNT.Localize("POI_DIALOG_POI_NEAR") + " " + m_CityName;
			}

			TitleText += ": ";

			if (m_PointOfInterestTable.Visible)
			{
				TitleText += LocalizerNT.Localize("POI_DIALOG_RESULTS");

				m_PointOfInterestTable.Caption = TitleText;
			}
			else if (m_CategoryView.Visible)
			{
				// form title text;
				if (SelectedPOICategoryGroup != null)
				{
					TitleText += SelectedPOICategoryGroup.Name;
				}
				
				m_CategoryView.Caption = TitleText;
			}
			else
			{
				// form title text;
				TitleText += LocalizerNT.Localize("POI_DIALOG_CATEGORIES");

				m_CategoryGroupView.Caption = TitleText;
			}
		}
		#endregion
		
		#region Draw
		public override void Draw(BitmapNT SurfaceBitmap, Rectangle ScreenRectangle)
		{
			if (!Visible)
			{
				return;
			}

			// The caption is rebuilt on every draw, so it follows level changes made by the
			// handlers without a layout pass.
			UpdateVisualAppearance();

			base.Draw(SurfaceBitmap, ScreenRectangle);

            // The flag is cleared before the search, so the search's own OnInvalidate cannot start
            // it a second time. The search uses whatever group, category and ObjectName are
            // current; with no group selected it passes null categories.
            if (m_IsNeedPOISearshStart)
            {
                m_IsNeedPOISearshStart = false;
                CategoryView_OnItemSelected(this, Point.Empty, false);
            }
		}
		#endregion

		#region Events;
		private void CloseButton_OnClicked(object Sender, Point Location, bool LongClick)
		{
			OnCloseEvent.Fire(this, Location, LongClick);
		}

		/// <summary>
		/// Moves back one level: results go to categories, or to groups when no group is selected,
		/// and categories go to groups. Only at the group level is OnBackEvent fired.
		/// </summary>
		private void BackButton_OnClicked(object Sender, Point Location, bool LongClick)
		{
            ObjectName = "";
			// go to poi
			if (m_PointOfInterestTable.Visible)
			{
                // if was selected on all poi (from backGROUND)
                if (SelectedPOICategoryGroup == null)
                {
                    m_CategoryGroupView.Visible = true;
				    m_CategoryView.Visible = false;
                    m_PointOfInterestTable.Visible = false;
                    m_ByNameButton.Visible = true;
				    m_ByNameButton.Enable = true;

                    // -2 clears the selection, as the getters treat it as none; leaving a row
                    // selected would let the next search reuse it.
                    m_CategoryView.SelectedIndex = -2;
                    m_CategoryView.SelectedIndex = -2;

                    m_IRealApplication.OnInvalidate();
                }
                // if was selected posible non empty group ?!;
                else
                {
                    m_CategoryGroupView.Visible = false;
                    m_CategoryView.Visible = true;
                    m_PointOfInterestTable.Visible = false;
                    m_ByNameButton.Visible = true;
				    m_ByNameButton.Enable = true;

                    // The group selection is kept so the category caption still shows the group
                    // name.
                    m_CategoryView.SelectedIndex = -2;

                    m_IRealApplication.OnInvalidate();
                }
			}

			// go to categories
			else if (m_CategoryView.Visible)
			{
				m_CategoryGroupView.Visible = true;
				m_CategoryView.Visible = false;
                m_PointOfInterestTable.Visible = false;
				m_ByNameButton.Visible = true;
				m_ByNameButton.Enable = true;

				m_CategoryGroupView.SelectedIndex = -2;

				m_IRealApplication.OnInvalidate();
			}
			
			// close dialog
			else
			{
				OnBackEvent.Fire(this, Location, LongClick);
			}
		}
        
		/// <summary>
		/// Fires only at the group or category level; at the results level the button is hidden
		/// anyway.
		/// </summary>
		private void ByNameButton_OnClicked(object Sender, Point Location, bool LongClick)
		{
			if (m_CategoryView.Visible || m_CategoryGroupView.Visible)
			{
				OnByNameClickedEvent.Fire(this, Location, LongClick);
			}
		}

		private void CategoryGroupView_OnInvalidate(object Sender, Point Location, bool LongClick)
		{
			m_IRealApplication.OnInvalidate();
		}

		/// <summary>
		/// The array has one slot more than the group so the marked "all" row can sit at
		/// FIRST_INDEX ahead of the categories. A group with 4 categories gives 5 rows.
		/// </summary>
		private void CategoryGroupView_OnItemSelected(object Sender, Point Location, bool LongClick)
		{
			// create category value array;
            CategoryValueNT[] POICategoryValues = new CategoryValueNT[SelectedPOICategoryGroup.Length + 1];
			string AllTitle = LocalizerNT.Localize("SELECT_POI_CATEGORY_PRIMARY_ALL_CATEGORIES");

			// add "all!" item;
			CategoryValueNT AllValue = new CategoryValueNT(AllTitle, SelectedPOICategoryGroup);
			AllValue.Marked = true;
			POICategoryValues[TableItemValueNT.FIRST_INDEX] = AllValue;
			
			// add all poi categories;
			for (int Index = 0; Index < SelectedPOICategoryGroup.Length; Index ++)
			{
				POICategoryNT POICategory = SelectedPOICategoryGroup[Index];
				POICategoryValues[Index + 1] = new CategoryValueNT(POICategory);
			}

			// set values in table;
			m_CategoryView.Values = POICategoryValues;
			m_CategoryView.CurrentPage = TableItemValueNT.FIRST_PAGE;
			// A fresh list starts on its first page with nothing selected.
			m_CategoryView.SelectedIndex = -1;

			// set states of controls;
			m_CategoryGroupView.Visible = false;
			m_CategoryView.Visible = true;
            m_PointOfInterestTable.Visible = false;
			m_ByNameButton.Visible = true;
			m_ByNameButton.Enable = true;

			m_IRealApplication.OnInvalidate();
		}

		private void CategoryView_OnInvalidate(object Sender, Point Location, bool LongClick)
		{
			m_IRealApplication.OnInvalidate();
		}

        /// <summary>
        /// The categories are picked as follows: a category row gives just that category, the "all"
        /// row or no category gives every category of the group, and no group gives null.
        /// </summary>
        private void CategoryView_OnItemSelected(object Sender, Point Location, bool LongClick)
        {
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
            // create new values;
            POICategoryNT[] POICategories = null;
            if ((SelectedPOICategoryGroup != null) &&
                (SelectedPOICategory != null))
            {
                POICategories = new POICategoryNT[] { SelectedPOICategory };
            }
            else if ((SelectedPOICategoryGroup != null) && 
                (SelectedPOICategory == null))
            {
                POICategories = SelectedPOICategoryGroup.Categories;
            }
            else
            {
                POICategories = null;
            }

			// Results are first gathered into an ArrayList, then turned into table values of the
			// same count.
			ArrayList PointsOfInterest = new ArrayList();
			
			// search for requested searching method;		
			PointOfInterestListNT PointOfInterestList =
				new PointOfInterestListNT(SearchLocation, POICategories, ObjectName, 100);
			for (int Index = 0; Index < PointOfInterestList.Length; Index ++)
			{
				PointOfInterestNT PointOfInterest = PointOfInterestList[Index];
				PointsOfInterest.Add(PointOfInterest);
			}

			// create table values;
			int AllCount = PointsOfInterest.Count;
			MapObjectValueNT[] PointOfInterestTableValues = new MapObjectValueNT[AllCount];

			for (int Index = 0; Index < PointOfInterestTableValues.Length; Index ++)
			{
                PointOfInterestNT PointOfInterest = (PointOfInterestNT)PointsOfInterest[Index];
                PointOfInterestTableValues[Index] = 
                    new MapObjectValueNT(PointOfInterest);
			}

			// set tables;
			m_PointOfInterestTable.Values = PointOfInterestTableValues;
    		// The wait cursor set at the start is restored once the result table is filled.
    		System.Windows.Forms.Cursor.Current = Cursors.Default;
			m_PointOfInterestTable.CurrentPage = TableItemValueNT.FIRST_PAGE;
			m_PointOfInterestTable.SelectedIndex = -1;

			// set states of controls;
			m_CategoryGroupView.Visible = false;
			m_CategoryView.Visible = false;
			// The by-name button is hidden on the results level, matching the guard in
			// ByNameButton_OnClicked.
			m_ByNameButton.Visible = false;
			m_PointOfInterestTable.Visible = true;;

			m_IRealApplication.OnInvalidate();
		}

		private void POIView_OnInvalidate(object Sender, Point Location, bool LongClick)
		{
			m_IRealApplication.OnInvalidate();
		}

		private void POIView_OnItemSelected(object Sender, Point Location, bool LongClick)
		{
			// A null selection, for instance a tap on an empty row, fires nothing, but the reset
			// below still runs.
			if (SelectedPointOfInterest != null)
			{
                OnItemClickedEvent.Fire(this, Location, LongClick);
            }
			
			// Clearing the selection lets the same row be picked again and fire once more.
			m_PointOfInterestTable.SelectedIndex = -2;
		}
        #endregion;
	} // class SelectPOICategoryDialogNT;
} // namespace;
