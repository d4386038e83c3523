/*
 * Builds and runs a two-page menu of route functions. The constructor creates arrow buttons, map
 * and main-menu buttons, eight action buttons and two labels, and wires each button's click to a
 * private handler. CalculateChildLayout localizes the texts, places the buttons for the screen
 * type and shows only the buttons that belong to the current page. Draw calls
 * UpdateVisualAppearance each time, which enables or disables the actions from the routing state
 * held by NavigationNT, so Initialize must supply that object before the first Draw. Most handlers
 * just fire a public event that the owner handles, with this dialog as sender.
 */
using System.Drawing;
using ZenriTix.OBTATIX.FenteNor.Navigation;
using ZenriTix.OBTATIX.FenteNor.BaseTypes;
using ZenriTix.OBTATIX.FenteNor.MapLibrary;
using ZenriTix.OBTATIX.FenteNor.WindowsCE;
using ZenriTix.OBTATIX.FenteNor.Localization;

namespace ZenriTix.OBTATIX.FenteNor.Dialogs
{
  public class RouteDialogNT : ContentDialogNT
  {
    /// <summary>
    /// Clamps any assignment into the range 0 to m_PageCount - 1. With m_PageCount at 2, setting 5
    /// stores 1 and setting -1 stores 0. The clamp uses m_PageCount as it is at the time of the
    /// set, and that field stays 1 until CalculateChildLayout first runs, so before that any value
    /// is stored as 0.
    /// </summary>
    public int CurrentPage
    {
         get {return m_CurrentPage;}
      set {		  
        // The upper bound is checked first, so a value that is too large never reaches the
        // lower-bound check.
        if(value > (m_PageCount - 1) ) m_CurrentPage = m_PageCount - 1;
        else if(value < 0) m_CurrentPage = 0;
        else m_CurrentPage = value;
      }
    }
    /// <summary>
    /// Stays null until Initialize runs. UpdateVisualAppearance and RecalculateButton_OnClicked
    /// dereference it without a check.
    /// </summary>
    NavigationNT m_Navigation = null;
    TitleLabelNT m_TitleLabel = null;
    SubtitleLabelNT m_SubtitleLabel = null;

    /// <summary>
    /// Starts at 1 and is set to 2 by both branches of CalculateChildLayout. It bounds the
    /// CurrentPage setter and the enable state of the arrow buttons.
    /// </summary>
    int m_PageCount = 1;
    int m_CurrentPage = 0;

    ButtonNT m_LeftButton = null;
    ButtonNT m_RightButton = null;
    TextButtonNT m_MapButton = null;
    TextButtonNT m_MainMenuButton = null;

    TextButtonNT m_TurnListButton = null;
    TextButtonNT m_InvertRouteButton = null;
    TextButtonNT m_RecalculateRouteButton = null;
    TextButtonNT m_ClearRouteButton = null;
	
	TextButtonNT m_ClearBlockedRoadButton = null; 
    TextButtonNT m_RoutingButton = null;
    TextButtonNT m_EditTripButton = null;
    TextButtonNT m_DetourButton = null;
    
    /// <summary>
    /// Public events the owner subscribes to. The matching private click handlers fire them with
    /// this dialog as sender, passing on the click location and long-click flag.
    /// </summary>
    public ClickedEventNT OnTurnListClickedEvent = new ClickedEventNT();
    public ClickedEventNT OnInvertRouteClickedEvent = new ClickedEventNT();
    public ClickedEventNT OnRecalculateClickedEvent = new ClickedEventNT();
    public ClickedEventNT OnClearRouteClickedEvent = new ClickedEventNT();
    public ClickedEventNT OnClearBlockedRoadsClickedEvent = new ClickedEventNT();
    public ClickedEventNT OnRoutingClickedEvent = new ClickedEventNT();
    public ClickedEventNT OnEditTripClickedEvent = new ClickedEventNT();
    public ClickedEventNT OnDetourClickedEvent = new ClickedEventNT();
    
    public RouteDialogNT(Rectangle Rectangle,IRealApplicationNT IRealApplication) : base(false,Rectangle, PanelBackgroundBitmapsNT.PNG_GND_BG, IRealApplication)
    {
      // The title starts empty and the subtitle starts as "1/1". CalculateChildLayout replaces
      // both with the localized title and the real page counter.
      m_TitleLabel = new TitleLabelNT(TitleTypeNT.ScrollTitle, string.Empty);
      m_SubtitleLabel = new SubtitleLabelNT(SubtitleTypeNT.ScrollSubtitle, "1/1");

      m_LeftButton = new ButtonNT(this,ImageResourceNT.IDR_PNG_ARR_BK_1,ImageResourceNT.IDR_PNG_ARR_BK_3,ImageResourceNT.IDR_PNG_ARR_BK_4);
      m_LeftButton.OnClickedEvent += new OnClickedHandlerNT(LeftButton_OnClicked);
      m_LeftButton.Visible = true;
      // Both arrows start disabled. CalculateChildLayout enables each one only when there is a
      // page in that direction.
      m_LeftButton.Enable = false;
      
      m_RightButton = new ButtonNT(this,ImageResourceNT.IDR_PNG_ARR_NX_1,ImageResourceNT.IDR_PNG_ARR_NX_3,ImageResourceNT.IDR_PNG_ARR_NX_4);
      m_RightButton.OnClickedEvent += new OnClickedHandlerNT(RightButton_OnClicked);
      m_RightButton.Visible = true;
      m_RightButton.Enable = false;

	  // The map and main-menu buttons are built with two images. The action buttons below (other
	  // than routing) also pass a third image.
	  m_MapButton = new TextButtonNT(this,ImageResourceNT.IDR_PNG_MAP_1,ImageResourceNT.IDR_PNG_MAP_3,string.Empty,FontNT.BottomButtonFont,ColorNT.ButtonEnabledTextColor);
      m_MapButton.OnClickedEvent += new OnClickedHandlerNT(MapButton_OnClicked);
      m_MapButton.Visible = true;
      m_MapButton.TextPosition = TextPositionNT.StandardMap;

      m_MainMenuButton = new TextButtonNT(this,ImageResourceNT.IDR_PNG_DX_1,ImageResourceNT.IDR_PNG_DX_3,string.Empty,FontNT.BottomButtonFont,ColorNT.ButtonEnabledTextColor);
      m_MainMenuButton.OnClickedEvent += new OnClickedHandlerNT(MainMenuButton_OnClicked);
      m_MainMenuButton.Visible = true;
      m_MainMenuButton.TextPosition = TextPositionNT.StandardSettings;

      m_TurnListButton = new TextButtonNT(this,ImageResourceNT.IDR_PNG_TURNL_1,ImageResourceNT.IDR_PNG_TURNL_3,ImageResourceNT.IDR_PNG_TURNL_4,string.Empty,FontNT.ButtonFont, ColorNT.ButtonEnabledTextColor);
      m_TurnListButton.OnClickedEvent += new OnClickedHandlerNT(TurnListButton_OnClicked);
      m_TurnListButton.Visible = true;
      m_TurnListButton.TextPosition = TextPositionNT.StandardMenu;

	  m_InvertRouteButton = new TextButtonNT(this, ImageResourceNT.IDR_PNG_MM_RTF_1, ImageResourceNT.IDR_PNG_MM_RTF_3, ImageResourceNT.IDR_PNG_MM_RTF_4, string.Empty, FontNT.ButtonFont, ColorNT.ButtonEnabledTextColor);
      m_InvertRouteButton.OnClickedEvent += new OnClickedHandlerNT(InvertRouteButton_OnClicked);
      m_InvertRouteButton.Visible = true;
      m_InvertRouteButton.TextPosition = TextPositionNT.StandardMenu;
      
	  m_RecalculateRouteButton = new TextButtonNT(this,ImageResourceNT.IDR_PNG_RECAL_1,ImageResourceNT.IDR_PNG_RECAL_3,ImageResourceNT.IDR_PNG_RECAL_4,string.Empty,FontNT.ButtonFont, ColorNT.ButtonEnabledTextColor);
      m_RecalculateRouteButton.OnClickedEvent += new OnClickedHandlerNT(RecalculateButton_OnClicked);
      m_RecalculateRouteButton.Visible = true;
      m_RecalculateRouteButton.TextPosition = TextPositionNT.StandardMenu;
      
	  m_ClearRouteButton = new TextButtonNT(this,ImageResourceNT.IDR_PNG_CLEAR_1,ImageResourceNT.IDR_PNG_CLEAR_3,ImageResourceNT.IDR_PNG_CLEAR_4,string.Empty,FontNT.ButtonFont, ColorNT.ButtonEnabledTextColor);
      m_ClearRouteButton.OnClickedEvent += new OnClickedHandlerNT(ClearRouteButton_OnClicked);
      m_ClearRouteButton.Visible = true;
      m_ClearRouteButton.TextPosition = TextPositionNT.StandardMenu;
      
	  m_ClearBlockedRoadButton = new TextButtonNT(this, ImageResourceNT.IDR_PNG_CLR_BL_1, ImageResourceNT.IDR_PNG_CLR_BL_3, ImageResourceNT.IDR_PNG_CLR_BL_4, string.Empty, FontNT.ButtonFont, ColorNT.ButtonEnabledTextColor);
      m_ClearBlockedRoadButton.OnClickedEvent += new OnClickedHandlerNT(ClearBlockedRoadsRouteButton_OnClicked);
      m_ClearBlockedRoadButton.Visible = true;
      m_ClearBlockedRoadButton.TextPosition = TextPositionNT.StandardMenu;
      
      
	  m_RoutingButton = new TextButtonNT(this,ImageResourceNT.IDR_PNG_RTG_ST_1,ImageResourceNT.IDR_PNG_RTG_ST_3,string.Empty,FontNT.ButtonFont,ColorNT.ButtonEnabledTextColor);
      m_RoutingButton.OnClickedEvent += new OnClickedHandlerNT(RoutingButton_OnClicked);
      m_RoutingButton.Visible = true;
      m_RoutingButton.TextPosition = TextPositionNT.StandardMenu;
      
      m_EditTripButton = new TextButtonNT(this,ImageResourceNT.IDR_PNG_EDIT_1,ImageResourceNT.IDR_PNG_EDIT_3,ImageResourceNT.IDR_PNG_EDIT_4,string.Empty,FontNT.ButtonFont,ColorNT.ButtonEnabledTextColor);
      m_EditTripButton.OnClickedEvent += new OnClickedHandlerNT(EditTripButton_OnClicked);
      m_EditTripButton.Visible = true;
      m_EditTripButton.TextPosition = TextPositionNT.StandardMenu;
      
      m_DetourButton = new TextButtonNT(this,ImageResourceNT.IDR_PNG_DETOUR_1,ImageResourceNT.IDR_PNG_DETOUR_3,ImageResourceNT.IDR_PNG_DETOUR_4,string.Empty,FontNT.ButtonFont,ColorNT.ButtonEnabledTextColor);
      m_DetourButton.OnClickedEvent += new OnClickedHandlerNT(DetourButton_OnClicked);
      m_DetourButton.Visible = true;
      m_DetourButton.TextPosition = TextPositionNT.StandardMenu;

      // Only the elements in this array are handed to the base dialog as children. A new button
      // must be added here, and also released in Dispose.
      ChildElements = new IGUIElement[]{m_LeftButton, m_RightButton, m_MapButton, m_MainMenuButton
                                     , m_TurnListButton, m_InvertRouteButton, m_RecalculateRouteButton, m_ClearRouteButton
                                     ,m_ClearBlockedRoadButton, m_RoutingButton, m_EditTripButton, m_DetourButton
                                     , m_TitleLabel, m_SubtitleLabel};
    }
    public void Initialize(NavigationNT Navigation)
    {
      m_Navigation = Navigation;
    }
    /// <summary>
    /// Each button first has its handler removed and is then disposed. Removing with a new delegate
    /// instance works because delegates compare equal by target and method. The null checks plus
    /// resetting to null mean a second call skips these fields, and the base is disposed last.
    /// </summary>
    public override void Dispose()
    {
      if(m_TitleLabel != null)
      {
        m_TitleLabel.Dispose();
        m_TitleLabel = null;
      }
      if(m_SubtitleLabel != null)
      {
        m_SubtitleLabel.Dispose();
        m_SubtitleLabel = null;
      }
      if(m_LeftButton != null)
      {
        m_LeftButton.OnClickedEvent -= new OnClickedHandlerNT(LeftButton_OnClicked);
        m_LeftButton.Dispose();
        m_LeftButton = null;
      }
      if(m_RightButton != null)
      {
        m_RightButton.OnClickedEvent -= new OnClickedHandlerNT(RightButton_OnClicked);
        m_RightButton.Dispose();
        m_RightButton = null;
      }
      if(m_MapButton != null)
      {
        m_MapButton.OnClickedEvent -= new OnClickedHandlerNT(MapButton_OnClicked);
        m_MapButton.Dispose();
        m_MapButton = null;
      }
      if(m_MainMenuButton != null)
      {
        m_MainMenuButton.OnClickedEvent -= new OnClickedHandlerNT(MainMenuButton_OnClicked);
        m_MainMenuButton.Dispose();
        m_MainMenuButton = null;
      }
      if(m_TurnListButton != null)
      {
        m_TurnListButton.OnClickedEvent -= new OnClickedHandlerNT(TurnListButton_OnClicked);
        m_TurnListButton.Dispose();
        m_TurnListButton = null;
      }
      if(m_InvertRouteButton != null)
      {
        m_InvertRouteButton.OnClickedEvent -= new OnClickedHandlerNT(InvertRouteButton_OnClicked);
        m_InvertRouteButton.Dispose();
        m_InvertRouteButton = null;
      }
      if(m_RecalculateRouteButton != null)
      {
        m_RecalculateRouteButton.OnClickedEvent -= new OnClickedHandlerNT(RecalculateButton_OnClicked);
        m_RecalculateRouteButton.Dispose();
        m_RecalculateRouteButton = null;
      }
      if(m_ClearRouteButton != null)
      {
        m_ClearRouteButton.OnClickedEvent -= new OnClickedHandlerNT(ClearRouteButton_OnClicked);
        m_ClearRouteButton.Dispose();
        m_ClearRouteButton = null;
      }
      if(m_ClearBlockedRoadButton != null)
      {
        m_ClearBlockedRoadButton.OnClickedEvent -= new OnClickedHandlerNT(ClearBlockedRoadsRouteButton_OnClicked);
        m_ClearBlockedRoadButton.Dispose();
        m_ClearBlockedRoadButton = null;
      }
      if(m_RoutingButton != null)
      {
        m_RoutingButton.OnClickedEvent -= new OnClickedHandlerNT(RoutingButton_OnClicked);
        m_RoutingButton.Dispose();
        m_RoutingButton = null;
      }
      if(m_EditTripButton != null)
      {
        m_EditTripButton.OnClickedEvent -= new OnClickedHandlerNT(EditTripButton_OnClicked);
        m_EditTripButton.Dispose();
        m_EditTripButton = null;
      }
      if(m_DetourButton != null)
      {
        m_DetourButton.OnClickedEvent -= new OnClickedHandlerNT(DetourButton_OnClicked);
        m_DetourButton.Dispose();
        m_DetourButton = null;        
      }
      base.Dispose();
    }
    /// <summary>
    /// Recomputes text, positions, page count, page counter and visibility on every call. The arrow
    /// handlers and OnSettingsChanged call it, so it must stay safe to call repeatedly.
    /// </summary>
    public override void CalculateChildLayout()
    {
      Rectangle = ParentRectangle;
      // Texts are localized again on every layout, so a change of language shows up after
      // OnSettingsChanged re-runs this method.
      m_TitleLabel.Text = LocalizerNT.Localize("ROUTE_DIALOG_ROUTE_FUNCTIONS").ToUpper();
      m_TitleLabel.CalculateChildLayout();
      m_SubtitleLabel.CalculateChildLayout();
      
      m_MapButton.Text = LocalizerNT.Localize("SETTINGS_GENERAL_START_PAGE_MAP").ToUpper();
      m_MainMenuButton.Text = LocalizerNT.Localize("FIND_POI_DIALOG_MAIN_MENU").ToUpper();
      m_TurnListButton.Text = LocalizerNT.Localize("ROUTE_DIALOG_TURN_LIST");

      m_InvertRouteButton.Text = LocalizerNT.Localize("ROUTE_DIALOG_INVERTE_ROUTE");
      m_RecalculateRouteButton.Text = LocalizerNT.Localize("ROUTE_DIALOG_RECALCULATE_TO_DESTINATION");
      m_ClearRouteButton.Text = LocalizerNT.Localize("ROUTE_DIALOG_CLEAR_ROUTE");
      m_ClearBlockedRoadButton.Text =  LocalizerNT.Localize("ROUTE_DIALOG_CLEAR_BLOCKED_ROADS");  
      
      m_RoutingButton.Text = LocalizerNT.Localize("SETTINGS_ROUTE_OPTIONS_TITLE");
      m_EditTripButton.Text = LocalizerNT.Localize("ROUTE_DIALOG_EDIT_TRIP");
      m_DetourButton.Text = LocalizerNT.Localize("ROUTE_DIALOG_DETOUR");

      m_LeftButton.RelativeLocation = LayoutNT.GetPosition(LayoutPositionsNT.STANDARD_LEFT_BUTTON_POSITION);
      m_RightButton.RelativeLocation = LayoutNT.GetPosition(LayoutPositionsNT.STANDARD_RIGHT_BUTTON_POSITION);
      m_MapButton.RelativeLocation = LayoutNT.GetPosition(LayoutPositionsNT.STANDARD_MAP_BUTTON_POSITION);
      m_MainMenuButton.RelativeLocation = LayoutNT.GetPosition(LayoutPositionsNT.STANDARD_SETTINGS_BUTTON_POSITION);

      // These four buttons keep menu slots 1 to 4 on either screen type and make up the first
      // page.
      m_InvertRouteButton.RelativeLocation = LayoutNT.GetPosition(LayoutPositionsNT.STANDARD_MENU_BUTTON_1_POSITION);
      m_RoutingButton.RelativeLocation = LayoutNT.GetPosition(LayoutPositionsNT.STANDARD_MENU_BUTTON_2_POSITION);
      m_ClearRouteButton.RelativeLocation = LayoutNT.GetPosition(LayoutPositionsNT.STANDARD_MENU_BUTTON_3_POSITION);
      m_TurnListButton.RelativeLocation = LayoutNT.GetPosition(LayoutPositionsNT.STANDARD_MENU_BUTTON_4_POSITION);

      // On square screens a page has four slots, so the second group of four reuses slots 1 to 4
      // on page two. Otherwise recalculate and edit-trip take slots 5 and 6 on page one, and
      // detour and clear-blocked-roads take slots 1 and 2 on page two.
      if(m_IRealApplication.ScreenType == HardwareScreenTypeNT.SQUARE_SCREEN)
      {
        m_PageCount = 2;
         
         m_RecalculateRouteButton.RelativeLocation = LayoutNT.GetPosition(LayoutPositionsNT.STANDARD_MENU_BUTTON_1_POSITION);
         m_EditTripButton.RelativeLocation = LayoutNT.GetPosition(LayoutPositionsNT.STANDARD_MENU_BUTTON_2_POSITION);
         m_DetourButton.RelativeLocation = LayoutNT.GetPosition(LayoutPositionsNT.STANDARD_MENU_BUTTON_3_POSITION);
         m_ClearBlockedRoadButton.RelativeLocation = LayoutNT.GetPosition(LayoutPositionsNT.STANDARD_MENU_BUTTON_4_POSITION);
      }
      else
      {
         m_PageCount = 2;

         m_RecalculateRouteButton.RelativeLocation = LayoutNT.GetPosition(LayoutPositionsNT.STANDARD_MENU_BUTTON_5_POSITION);
         m_EditTripButton.RelativeLocation = LayoutNT.GetPosition(LayoutPositionsNT.STANDARD_MENU_BUTTON_6_POSITION);
         m_DetourButton.RelativeLocation = LayoutNT.GetPosition(LayoutPositionsNT.STANDARD_MENU_BUTTON_1_POSITION);
         m_ClearBlockedRoadButton.RelativeLocation = LayoutNT.GetPosition(LayoutPositionsNT.STANDARD_MENU_BUTTON_2_POSITION);
      }
      // Turns the zero-based page into a one-based counter. With CurrentPage 0 and two pages the
      // subtitle reads "1/2", the left arrow is disabled and the right arrow is enabled. On page 1
      // it reads "2/2" and only the left arrow is enabled.
      int CurrentPageTemp =  CurrentPage + 1;
      int PageCountTemp = m_PageCount;
      m_SubtitleLabel.Text = CurrentPageTemp.ToString() + "/" + PageCountTemp.ToString();

      m_LeftButton.Enable = CurrentPageTemp > 1;
      m_RightButton.Enable = CurrentPageTemp < PageCountTemp;

      // Buttons on different pages share slot positions, so this visibility switch is what keeps
      // them from being drawn on top of each other. Square screens show four buttons per page.
      // Other screens show six on page one and two on page two.
      if(m_IRealApplication.ScreenType == HardwareScreenTypeNT.SQUARE_SCREEN && CurrentPage == 0)
      {
        m_InvertRouteButton.Visible = true;
        m_RoutingButton.Visible = true;
        m_ClearRouteButton.Visible = true;
        m_TurnListButton.Visible = true;
        
        m_RecalculateRouteButton.Visible = false;
        m_EditTripButton.Visible = false;
        m_DetourButton.Visible = false;
        m_ClearBlockedRoadButton.Visible = false;
      }
      else if (m_IRealApplication.ScreenType == HardwareScreenTypeNT.SQUARE_SCREEN && CurrentPage == 1)
      {
        m_InvertRouteButton.Visible = false;
        m_RoutingButton.Visible = false;
        m_ClearRouteButton.Visible = false;
        m_TurnListButton.Visible = false;

        m_RecalculateRouteButton.Visible = true;
        m_EditTripButton.Visible = true;
        m_DetourButton.Visible = true;
        m_ClearBlockedRoadButton.Visible = true;
      }
      else if (CurrentPage == 0)
      {
        m_InvertRouteButton.Visible = true;
        m_RoutingButton.Visible = true;
        m_ClearRouteButton.Visible = true;
        m_TurnListButton.Visible = true;
        m_RecalculateRouteButton.Visible = true;
        m_EditTripButton.Visible = true;
        
        m_DetourButton.Visible = false;
        m_ClearBlockedRoadButton.Visible = false;
      }
      else if (CurrentPage == 1)
      {
        m_InvertRouteButton.Visible = false;
        m_RoutingButton.Visible = false;
        m_ClearRouteButton.Visible = false;
        m_TurnListButton.Visible = false;
        m_RecalculateRouteButton.Visible = false;
        m_EditTripButton.Visible = false;

        m_DetourButton.Visible = true;
        m_ClearBlockedRoadButton.Visible = true;
      }

      // The base layout runs last, after every child's text, position and visibility has been set.
      base.CalculateChildLayout();
    }
    /// <summary>
    /// Re-running the full layout picks up new localized texts and the current screen type.
    /// </summary>
    public override void OnSettingsChanged()
    {
      CalculateChildLayout();
    }
    /// <summary>
    /// A hidden dialog returns before refreshing anything. Otherwise enable states are rebuilt from
    /// the navigation state on every draw, so they follow routing changes without an explicit
    /// refresh.
    /// </summary>
    public override void Draw(BitmapNT SurfaceBitmap, Rectangle ScreenRectangle)
    {
      if(!Visible) return;
      UpdateVisualAppearance();
      base.Draw (SurfaceBitmap, ScreenRectangle);
    }
    public void UpdateVisualAppearance()
    {
      // With a calculated route, all actions that depend on the route are enabled. The turn list
      // is the exception: it needs a non-zero turn-list size.
      if(m_Navigation.Routing.IsCalculated)
      {
        m_TurnListButton.Enable = NTWrapper.NT_GetTurnListSize() != 0;
        m_InvertRouteButton.Enable = true;
        m_ClearRouteButton.Enable = true;
        m_EditTripButton.Enable = true;
        m_DetourButton.Enable = true;
      }
      else
      {
        m_TurnListButton.Enable = false;
        m_InvertRouteButton.Enable = false;
        m_EditTripButton.Enable = false;
        m_DetourButton.Enable = false;

        // Without a calculated route, clear-route is disabled only when the start and stop points
        // are both NotAssigned and the target list holds exactly 2 entries. Any assigned point, or
        // any other count, enables it.
        if((m_Navigation.Routing.StartPoint.Mode == Collections.TargetPointModeNT.NotAssigned) && (m_Navigation.Routing.StopPoint.Mode == Collections.TargetPointModeNT.NotAssigned))
        {
          if(m_Navigation.Routing.TargetPointList.Count == 2)
            m_ClearRouteButton.Enable = false;
          else
            m_ClearRouteButton.Enable = true;
        }
        else
          m_ClearRouteButton.Enable = true;
      }
      // Recalculate needs an assigned stop point, plus either an assigned start point or a GPS
      // fix. For example, stop assigned, start NotAssigned and no fix gives disabled, while the
      // same case with a fix gives enabled.
      if(m_Navigation.Routing.StopPoint.Mode == Collections.TargetPointModeNT.NotAssigned)
        m_RecalculateRouteButton.Enable = false;
      else if((m_Navigation.Routing.StartPoint.Mode != Collections.TargetPointModeNT.NotAssigned) || (m_Navigation.CurrentGPSInformation.Fix == true))
        m_RecalculateRouteButton.Enable = true;
      else
        m_RecalculateRouteButton.Enable = false;
      
      // Clear-blocked-roads follows IsAnyRoadBlocked directly, whether or not a route is
      // calculated.
      if(m_Navigation.IsAnyRoadBlocked())
      {
        m_ClearBlockedRoadButton.Enable = true;
      }
      else
      {
        m_ClearBlockedRoadButton.Enable = false;
      }
    }
    /// <summary>
    /// The CurrentPage setter clamps, so pressing at the first page stays on page 0. Layout then
    /// recomputes visibility, the counter and the arrows, and the application is asked to repaint.
    /// </summary>
    private void LeftButton_OnClicked(object Sender, Point Location, bool LongClick)
    {
      CurrentPage -= 1;
      CalculateChildLayout();
      m_IRealApplication.OnInvalidate();
    }
    private void RightButton_OnClicked(object Sender, Point Location, bool LongClick)
    {
      CurrentPage += 1;
      CalculateChildLayout();
      m_IRealApplication.OnInvalidate();
    }
    /// <summary>
    /// Map closes all dialogs through the inherited OnCloseAllEvent. Main menu closes only this one
    /// through OnCloseEvent.
    /// </summary>
    private void MapButton_OnClicked(object Sender, Point Location, bool LongClick)
    {
      OnCloseAllEvent.Fire(this,Location,LongClick);
    }
    private void MainMenuButton_OnClicked(object Sender, Point Location, bool LongClick)
    {
      OnCloseEvent.Fire(this,Location,LongClick);
    }
    private void TurnListButton_OnClicked(object Sender,Point Location,bool LongClick)
    {
      OnTurnListClickedEvent.Fire(this,Location,LongClick);
    }
    private void InvertRouteButton_OnClicked(object Sender,Point Location,bool LongClick)
    {
      OnInvertRouteClickedEvent.Fire(this,Location,LongClick);
    }
    /// <summary>
    /// Returns without firing when the stop point is NotAssigned. This is the same condition that
    /// disables the button in UpdateVisualAppearance, so the click is ignored even if the enable
    /// state is out of date.
    /// </summary>
    private void RecalculateButton_OnClicked(object Sender,Point Location,bool LongClick)
    {
      if (m_Navigation.Routing.StopPoint.Mode == Collections.TargetPointModeNT.NotAssigned)
        return;
      
      OnRecalculateClickedEvent.Fire(this,Location,LongClick);
    }
    /// <summary>
    /// After the owner's handlers have cleared the route, enable states are refreshed at once, so
    /// the disabled buttons show up in the repaint this method requests.
    /// </summary>
    private void ClearRouteButton_OnClicked(object Sender,Point Location,bool LongClick)
    {
      OnClearRouteClickedEvent.Fire(this,Location,LongClick);
      UpdateVisualAppearance();
      m_IRealApplication.OnInvalidate();
    }
    /// <summary>
    /// These handlers only request a repaint. Enable states catch up in the next Draw through
    /// UpdateVisualAppearance.
    /// </summary>
    private void ClearBlockedRoadsRouteButton_OnClicked(object Sender,Point Location,bool LongClick)
    {
      OnClearBlockedRoadsClickedEvent.Fire(this,Location,LongClick);
      m_IRealApplication.OnInvalidate();
    }
    private void RoutingButton_OnClicked(object Sender,Point Location,bool LongClick)
    {
      OnRoutingClickedEvent.Fire(this,Location,LongClick);
      m_IRealApplication.OnInvalidate();
    }
    private void EditTripButton_OnClicked(object Sender,Point Location,bool LongClick)
    {
      OnEditTripClickedEvent.Fire(this,Location,LongClick);
      m_IRealApplication.OnInvalidate();
    }
    private void DetourButton_OnClicked(object Sender,Point Location,bool LongClick)
    {
      OnDetourClickedEvent.Fire(this,Location,LongClick);
      m_IRealApplication.OnInvalidate();
    }
  }
}
