/*
 * Shows a mark list in a dialog with three modes: a list of folders to open, a list of folders to
 * pick from with one folder left out, and the marks in the opened folder. UpdateTable rebuilds the
 * table view for the current mode from the MarkListNT passed to Initialize. It then calls
 * UpdateVisualAppearance, which decides which views and buttons are visible. Clicks reach the
 * buttons and views in a fixed order, and each handler either changes mode and rebuilds or fires a
 * public event; the host then reads SelectedMarkFolder, SelectedMarkPoint or SelectedMapAddress.
 * Opening a folder stores its row in m_CurrentFolder. A long press on a mark swaps the folder
 * buttons for mark buttons, and Delete only takes effect after Accept on the next redraw.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using ZenriTix.OBTATIX.FenteNor.BaseTypes;
using ZenriTix.OBTATIX.FenteNor.WindowsCE;
using ZenriTix.OBTATIX.FenteNor.Collections;
using ZenriTix.OBTATIX.FenteNor.Localization;
using ZenriTix.OBTATIX.FenteNor.Navigation;
using ZenriTix.OBTATIX.FenteNor.MapLibrary;


namespace ZenriTix.OBTATIX.FenteNor.Dialogs
{
  /// <summary>
  /// Dialog with the list of mark folders and the marks inside them.
  /// </summary>
  public class MarkListDialogNT : ContentDialogNT
  {
    #region Constants
    /// <summary>
    /// Range, default and step for a search distance: from 5 up to 1,000,000 in steps of 5,
    /// starting at 5.
    /// </summary>
    public const int SEARCH_DISTANCE_MINIMAL_VALUE = 5;
    public const int SEARCH_DISTANCE_MAXIMAL_VALUE = 1000000;
    public const int SEARCH_DISTANCE_DEFAULT_VALUE = 5;
    public const int SEARCH_DISTANCE_VALUE_CHANGE = 5;

    private const int LEFT_TEXT_OFFSET_X = 4;
    private const int RIGHT_TEXT_OFFSET_X = 4;

    private const int TEXT_OFFSET_Y = 0;
    private const int ICON_OFFSET = 10;

    private const int DELIMITER_HEIGHT = 2;
    #endregion

    #region Public events
    /// <summary>
    /// Fired by the Close button in every mode, and by the Back button when the dialog is not
    /// showing marks.
    /// </summary>
    public ClickedEventNT OnCloseClickedEvent = new ClickedEventNT();

    public ClickedEventNT OnInformationClickedEvent = new ClickedEventNT();
    public ClickedEventNT OnRecenterMapClickedEvent = new ClickedEventNT();
    public ClickedEventNT OnActivateRouteClickedEvent = new ClickedEventNT();

    /// <summary>
    /// Fired when a folder is picked in FoldersForSelect mode; the host reads SelectedMarkFolder to
    /// learn which one.
    /// </summary>
    public ClickedEventNT OnItemClickedEvent = new ClickedEventNT();

    public ClickedEventNT OnFolderEditEvent = new ClickedEventNT();
    public ClickedEventNT OnFolderAddEvent = new ClickedEventNT();

    /// <summary>
    /// Fired by a short tap on a mark, or by the Edit button while a mark is selected; the host
    /// reads SelectedMarkPoint.
    /// </summary>
    public ClickedEventNT OnMarkEditEvent = new ClickedEventNT();
    public ClickedEventNT OnMarkAddEvent = new ClickedEventNT();

    /// <summary>
    /// Fired in place of OnFolderEditEvent when the folder being edited is the default folder.
    /// </summary>
    public ClickedEventNT OnFolderChangeIconEvent = new ClickedEventNT();
    #endregion

    #region Private fields

	  #region TableView
    private TableViewNT m_MarksView = null;
    private TableViewNT m_FoldersView = null;
    /// <summary>
    /// Row index in m_FoldersView.Values of the folder opened from FoldersForOpen mode, or -1 if
    /// none is open. SelectedMarkFolder reads it in every mode except FoldersForSelect.
    /// </summary>
    private int m_CurrentFolder = -1;
  	#endregion

  	#region SelectFolders
	  /// <summary>
	  /// Used only in FoldersForSelect mode. It holds every folder except the forbidden one, so its
	  /// row indices can differ from those of m_FoldersView.
	  /// </summary>
	  private TableViewNT m_SelectFoldersView = null;
	  #endregion
  
  	private GPSInformationNT m_GPSInformation = null;
    private RoutingNT m_Routing = null;

	  private MarkListNT m_MarkList = null;
	  /// <summary>
	  /// Name of the folder that UpdateTable leaves out of the FoldersForSelect list, matched
	  /// against FolderName.
	  /// </summary>
	  private String m_FolderForbiddenForSelect = null;
  	
	  /// <summary>
	  /// Selects which table is built and shown and how most handlers act. Changing it takes effect
	  /// only after UpdateTable runs.
	  /// </summary>
	  private MarkListDialogModeNT m_DialogMode = MarkListDialogModeNT.FoldersForOpen;

    #region Buttons
    private ButtonNT m_CloseButton = null;
	  private ButtonNT m_BackButton = null;

    private TextButtonNT m_AddFolderButton = null;
    private TextButtonNT m_EditFolderButton = null;
    private TextButtonNT m_DeleteFolderButton = null;
    private TextButtonNT m_AddContactButton = null;     

    // The buttons that act on the mark selected by a long press, and their Delete confirmation.
    private ButtonNT m_InformationButton = null;
    private ButtonNT m_RecenterMapButton = null;
    private ButtonNT m_ActivateRouteButton = null;
    private ButtonNT m_EditButton = null;
    private TextButtonNT m_DeleteButton = null;
    private ButtonNT m_AcceptButton = null;
    private ButtonNT m_DiscardButton = null;
    private ButtonNT m_IncreaseButton = null;
    /// <summary>
    /// Set by the Delete button and cleared by the next UpdateVisualAppearance call, so it lasts
    /// for a single redraw.
    /// </summary>
    private bool m_DeleteRequested = false;
    #endregion

    #region Labels
    private TitleLabelNT m_TitleLabel = null;
    #endregion

    #endregion Private fields

    #region Constructor
    /// <summary>
    /// Default constructor.
    /// </summary>
    /// <param name="Rectangle"></param>
    /// <param name="IRealApplication"></param>
    public MarkListDialogNT(Rectangle Rectangle, IRealApplicationNT IRealApplication) : base(false, Rectangle, IRealApplication)
    {
      #region Создаём кнопки
      // Each button receives the dialog as its first argument and raises OnClickedEvent, which is
      // routed to a private handler. Only Close, Back and Add Folder are made visible here;
      // UpdateVisualAppearance sets visibility for the rest.
      m_CloseButton          = new ButtonNT              (this, ImageResourceNT.IDR_PNG_CLOSE_1, ImageResourceNT.IDR_PNG_CLOSE_3);
      m_CloseButton.OnClickedEvent		  += new OnClickedHandlerNT(CloseButton_OnClicked);
      m_CloseButton.Visible = true;

      m_BackButton           = new ButtonNT              (this, ImageResourceNT.IDR_PNG_BACK_B_1, ImageResourceNT.IDR_PNG_BACK_B_3);
      m_BackButton.OnClickedEvent          += new OnClickedHandlerNT(BackButton_OnClicked);
      m_BackButton.Visible = true;

	  #region Buttons for FoldersView
	  m_AddFolderButton      = new TextButtonNT          (this, ImageResourceNT.IDR_PNG_V_BUTT_1, ImageResourceNT.IDR_PNG_V_BUTT_3, string.Empty, FontNT.ButtonFont, ColorNT.ButtonEnabledTextColor);
      m_AddFolderButton.OnClickedEvent    += new OnClickedHandlerNT(AddFolderButton_OnClicked);
      m_AddFolderButton.Visible = true;

      // The folder-level buttons take a third image, unlike the Add Folder button, and are the
      // ones whose Enable flag is set in UpdateVisualAppearance.
      m_EditFolderButton     = new TextButtonNT          (this, ImageResourceNT.IDR_PNG_V_BUTT_1, ImageResourceNT.IDR_PNG_V_BUTT_3, ImageResourceNT.IDR_PNG_V_BUTT_4, string.Empty, FontNT.ButtonFont, ColorNT.ButtonEnabledTextColor);
      m_EditFolderButton.OnClickedEvent   += new OnClickedHandlerNT(EditFolderButton_OnClicked);

      m_DeleteFolderButton   = new TextButtonNT          (this, ImageResourceNT.IDR_PNG_V_BUTT_1, ImageResourceNT.IDR_PNG_V_BUTT_3, ImageResourceNT.IDR_PNG_V_BUTT_4, string.Empty, FontNT.ButtonFont, ColorNT.ButtonEnabledTextColor);
      m_DeleteFolderButton.OnClickedEvent += new OnClickedHandlerNT(DeleteFolderButton_OnClicked);

      m_AddContactButton     = new TextButtonNT          (this, ImageResourceNT.IDR_PNG_V_BUTT_1, ImageResourceNT.IDR_PNG_V_BUTT_3, ImageResourceNT.IDR_PNG_V_BUTT_4, string.Empty, FontNT.ButtonFont, ColorNT.ButtonEnabledTextColor);
      m_AddContactButton.OnClickedEvent   += new OnClickedHandlerNT(AddContactButton_OnClicked);
    #endregion

      m_InformationButton    = new ButtonNT              (this, ImageResourceNT.IDR_PNG_INFO_1, ImageResourceNT.IDR_PNG_INFO_3);
      m_InformationButton.OnClickedEvent  += new OnClickedHandlerNT(InformationEnabledButton_OnClicked);
      m_RecenterMapButton    = new ButtonNT              (this, ImageResourceNT.IDR_PNG_SHOW_M_1, ImageResourceNT.IDR_PNG_SHOW_M_3);
      m_RecenterMapButton.OnClickedEvent  += new OnClickedHandlerNT(RecenterMapEnabledButton_OnClicked);
      m_ActivateRouteButton  = new ButtonNT              (this, ImageResourceNT.IDR_PNG_GO_1, ImageResourceNT.IDR_PNG_GO_3);
      m_ActivateRouteButton.OnClickedEvent += new OnClickedHandlerNT(ActivateRouteEnabledButton_OnClicked);
      m_EditButton           = new ButtonNT              (this, ImageResourceNT.IDR_PNG_EDMARK_1, ImageResourceNT.IDR_PNG_EDMARK_3);
      m_EditButton.OnClickedEvent         += new OnClickedHandlerNT(EditButton_OnClicked);
      m_DeleteButton         = new TextButtonNT          (this, ImageResourceNT.IDR_PNG_V_BUTT_1, ImageResourceNT.IDR_PNG_V_BUTT_3, string.Empty, FontNT.ButtonFont, ColorNT.ButtonEnabledTextColor);
      m_DeleteButton.OnClickedEvent       += new OnClickedHandlerNT(DeleteButton_OnClicked);
      m_AcceptButton         = new ButtonNT              (this, ImageResourceNT.IDR_PNG_YES_B_1, ImageResourceNT.IDR_PNG_YES_B_3);
      m_AcceptButton.OnClickedEvent       += new OnClickedHandlerNT(AcceptButton_OnClicked);
      m_DiscardButton        = new ButtonNT              (this, ImageResourceNT.IDR_PNG_NO_B_1, ImageResourceNT.IDR_PNG_NO_B_3);
      m_DiscardButton.OnClickedEvent      += new OnClickedHandlerNT(DiscardButton_OnClicked);
      // Shares its position with the Delete button. UpdateVisualAppearance shows it only in
      // MarksInFolder mode while no mark is selected, so the two never show together.
      m_IncreaseButton       = new ButtonNT              (this, ImageResourceNT.IDR_PNG_MARK_1, ImageResourceNT.IDR_PNG_MARK_3, ImageResourceNT.IDR_PNG_MARK_1);
      m_IncreaseButton.OnClickedEvent     += new OnClickedHandlerNT(IncreaseButton_OnClicked);

      // The base panel draws these and passes taps to them; UpdateVisualAppearance shows them.
      ChildElements = new IGUIElement[] { m_InformationButton, m_RecenterMapButton, m_ActivateRouteButton, m_EditButton, m_DeleteButton, m_AcceptButton, m_DiscardButton, m_IncreaseButton };
      #endregion

    #region Labels
    m_TitleLabel   = new TitleLabelNT(TitleTypeNT.CloseTitle, string.Empty);
    #endregion

    #region TableView for MarksView
    // Initial rectangles are replaced in CalculateChildLayout, and Values stay empty until
    // UpdateTable fills them.
    m_MarksView = new TableViewNT(ListViewNT.StandardRectangle, FontNT.ListItemFont);
    m_MarksView.OnItemSelectedEvent += new OnClickedHandlerNT(MarksView_OnItemSelected);
    m_MarksView.OnInvalidateEvent += new OnClickedHandlerNT(MarksView_OnInvalidate);
    #endregion

    #region TableView for FoldersView
    m_FoldersView = new TableViewNT(ListViewNT.StandardRectangle, FontNT.ListItemFont);
    m_FoldersView.OnItemSelectedEvent    += new OnClickedHandlerNT(FoldersView_OnItemSelected);
    m_FoldersView.OnInvalidateEvent    += new OnClickedHandlerNT(FoldersView_OnInvalidate);
    m_FoldersView.Caption = string.Empty;
    #endregion

	  #region TableView for SelectFoldersView
	  m_SelectFoldersView = new TableViewNT(ListViewNT.StandardRectangle, FontNT.ListItemFont);
    // Both folder views share the same handlers. FoldersView_OnItemSelected tells them apart by
    // the dialog mode, not by the sender.
    m_SelectFoldersView.OnItemSelectedEvent    += new OnClickedHandlerNT(FoldersView_OnItemSelected);
    m_SelectFoldersView.OnInvalidateEvent    += new OnClickedHandlerNT(FoldersView_OnInvalidate);
    m_SelectFoldersView.Caption = string.Empty;
    #endregion
    }
    #endregion

    #region Initialize
    /// <summary>
    /// Must be called before StartUsing, UpdateTable, OnTimer or SelectedMapAddress, because those
    /// use the mark list, routing and GPS information without a null check.
    /// </summary>
    public void Initialize(MarkListNT MarkList, NavigationNT nNavigation)
    {      
		m_Routing = nNavigation.Routing;
		m_MarkList = MarkList;
		m_GPSInformation = nNavigation.CurrentGPSInformation;
    }
    #endregion

	#region Dispose
    public override void Dispose()
    {
      // Each handler is detached before its button is disposed, and the field is then set to null
      // so that a second Dispose call skips it.
      if (m_CloseButton != null)
      {
        m_CloseButton.OnClickedEvent -= new OnClickedHandlerNT(CloseButton_OnClicked);
        m_CloseButton.Dispose();
        m_CloseButton = null;
      }

      if (m_BackButton != null)
      {
        m_BackButton.OnClickedEvent -= new OnClickedHandlerNT(BackButton_OnClicked);
        m_BackButton.Dispose();
        m_BackButton = null;
       }

      if (m_AddFolderButton != null)
      {
        m_AddFolderButton.OnClickedEvent -= new OnClickedHandlerNT(AddFolderButton_OnClicked);
        m_AddFolderButton.Dispose();
        m_AddFolderButton = null;
      }

      if (m_EditFolderButton != null)
      {
        m_EditFolderButton.OnClickedEvent -= new OnClickedHandlerNT(EditFolderButton_OnClicked);
        m_EditFolderButton.Dispose();
        m_EditFolderButton = null;
      }

      if (m_DeleteFolderButton != null)
      {
        m_DeleteFolderButton.OnClickedEvent -= new OnClickedHandlerNT(DeleteFolderButton_OnClicked);
        m_DeleteFolderButton.Dispose();
        m_DeleteFolderButton = null;
      }

      if (m_AddContactButton != null)
      {
        m_AddContactButton.OnClickedEvent -= new OnClickedHandlerNT(AddContactButton_OnClicked);
        m_AddContactButton.Dispose();
        m_AddContactButton = null;
      }

      if (m_TitleLabel != null)
      {
        m_TitleLabel.Dispose();
        m_TitleLabel = null;
      }

      if (m_MarksView != null)
      {
        m_MarksView.OnItemSelectedEvent -= new OnClickedHandlerNT(MarksView_OnItemSelected);
        m_MarksView.OnInvalidateEvent -= new OnClickedHandlerNT(MarksView_OnInvalidate);
        m_MarksView.Dispose();
        m_MarksView = null;
      }

      // The child elements are disposed through a cast to IDisposable, so every element listed in
      // ChildElements must implement that interface.
      if (ChildElements != null)
        foreach (IGUIElement Element in ChildElements)
          ((IDisposable)Element).Dispose();

      base.Dispose();
    }
    #endregion

    #region Внешние методы управления
    /// <summary>
    /// Начинает работу диалога в переданном режиме.
    /// </summary>
    /// <param name="MarkListDialogMode"></param>
    public void StartUsing(MarkListDialogModeNT MarkListDialogMode)
    {
      // The mode is set before the rebuild because UpdateTable chooses its branch from it. In
      // MarksInFolder mode, the rebuild relies on m_CurrentFolder from an earlier folder pick.
      m_DialogMode = MarkListDialogMode;

      UpdateTable();
    }
    #endregion

	#region Public properties
    public MarkListDialogModeNT DialogMode
    {
      get { return m_DialogMode; }
      // Setting the mode here does not rebuild anything; call UpdateTable or StartUsing afterwards
      // to make the views match it.
      set { m_DialogMode = value; }
    }

    /// <summary>
    /// Read by UpdateTable when it builds the FoldersForSelect list, so it must be set before
    /// StartUsing(FoldersForSelect).
    /// </summary>
    public String FolderForbiddenForSelect
    {
      get { return m_FolderForbiddenForSelect; }
      set { m_FolderForbiddenForSelect = value; }
    }

    /// <summary>
    /// Returns null while the marks view has no selection. UpdateTable resets the selection to -1,
    /// so every rebuild clears the selected mark.
    /// </summary>
    public MarkPointNT SelectedMarkPoint
    {
      get
      {
        int Index = m_MarksView.SelectedIndex;
        if (Index == -1)
          return null;

        // The cast holds because MarksInFolder mode fills this view only with MarkPointValueNT
        // items.
        MarkPointValueNT MarkPointValue = (MarkPointValueNT)m_MarksView.Values[Index];
        return MarkPointValue.MarkPoint;
      }
    }

    /// <summary>
    /// Returns the road nearest to the selected mark, as found by the routing object set in
    /// Initialize, or null when no mark is selected.
    /// </summary>
    public MapAddressNT SelectedMapAddress
    {
      get
      {
        MarkPointNT MarkPoint = SelectedMarkPoint;
        if (MarkPoint == null)
          return null;
        return m_Routing.FindNearestRoad(MarkPoint);
      }
    }

    /// <summary>
    /// The folder comes from a different source depending on the mode, because the two folder views
    /// index their rows differently.
    /// </summary>
    public MarkFolderNT SelectedMarkFolder
    {
      get
      {
        // In FoldersForSelect mode, the selection is the live one in the pick list and is -1 right
        // after a rebuild.
        if (DialogMode == MarkListDialogModeNT.FoldersForSelect)
        {
          int Index = m_SelectFoldersView.SelectedIndex;

          if (Index == -1)
            return null;

          MarkFolderValueNT MarkFolderValue = (MarkFolderValueNT)m_SelectFoldersView.Values[Index];

          return MarkFolderValue.MarkFolder;
        }
        else
        {
          // In the other modes, the stored m_CurrentFolder is used, so the opened folder is still
          // known while its marks are shown and m_FoldersView has no selection.
          int Index = m_CurrentFolder;

          if (Index == -1)
            return null;

          MarkFolderValueNT MarkFolderValue = (MarkFolderValueNT)m_FoldersView.Values[Index];

          return MarkFolderValue.MarkFolder;
        }
      }
    }
    #endregion

    #region UpdateTable
    /// <summary>
    /// Builds the value array for the current mode only, sets it on the matching view, returns to
    /// page 1 and clears the selection. It then refreshes which buttons are visible.
    /// </summary>
    public void UpdateTable()
    {
      if (DialogMode == MarkListDialogModeNT.FoldersForOpen)
      {
        // One row per folder, in FolderList order, so a row index equals a FolderList index at the
        // time of building.
        MarkFolderValueNT[] FoldersValues = new MarkFolderValueNT[m_MarkList.FolderList.Count];

        for (int i = 0; i < FoldersValues.Length; i++)
        {
          MarkFolderNT MarkFolder = m_MarkList.FolderList[i];
          FoldersValues[i] = new MarkFolderValueNT(MarkFolder.IconBitmap, new Rectangle(0, 0, MarkFolder.IconBitmap.Width, MarkFolder.IconBitmap.Height), MarkFolder);
        }

        m_FoldersView.Values = FoldersValues;
        // The view returns to page 1 and loses its selection, so m_CurrentFolder is the only
        // record of which folder was opened.
        m_FoldersView.CurrentPage = 1;
        m_FoldersView.SelectedIndex = -1;
      }
		else if (DialogMode == MarkListDialogModeNT.FoldersForSelect)
    {
		  MarkFolderValueNT[] FoldersValues;

      // The array is one shorter when the forbidden name is set and listed. For example, with 4
      // folders and one forbidden, it has 3 rows and j runs from 0 to 2.
      if(m_FolderForbiddenForSelect != string.Empty && m_MarkList.FolderList.Contains(m_FolderForbiddenForSelect))
        FoldersValues = new MarkFolderValueNT[m_MarkList.FolderList.Count - 1];
	  else
        FoldersValues = new MarkFolderValueNT[m_MarkList.FolderList.Count];
	  
      // j counts filled rows separately from i, so that skipping the forbidden folder leaves no
      // gap in the array.
      int j = 0;
	    for (int i = 0; i < m_MarkList.FolderList.Count; i++)
        {
          // Skips the forbidden folder by comparing names exactly.
          if (m_FolderForbiddenForSelect != string.Empty && m_MarkList.FolderList[i].FolderName == m_FolderForbiddenForSelect)
            continue;

          MarkFolderNT MarkFolder = m_MarkList.FolderList[i];
          FoldersValues[j++] = new MarkFolderValueNT(MarkFolder.IconBitmap, new Rectangle(0, 0, MarkFolder.IconBitmap.Width, MarkFolder.IconBitmap.Height), MarkFolder);
        }

        m_SelectFoldersView.Values = FoldersValues;
        m_SelectFoldersView.CurrentPage = 1;
        m_SelectFoldersView.SelectedIndex = -1;
      }
      else if (DialogMode == MarkListDialogModeNT.MarksInFolder)
      {
        // Without an opened folder, the method returns here, before UpdateVisualAppearance. This
        // avoids that method reading the FolderName of a null folder.
        MarkFolderNT MarkFolder = SelectedMarkFolder;
        if (MarkFolder == null)
          return;

        // Shows the opened folder's name as the caption above its marks.
        m_MarksView.Caption = LocalizerNT.Localize("MARK_EDITOR_FOLDER_NAME") + ": " + MarkFolder.FolderName;

        MarkPointNT[] MarkPoints = m_MarkList.FindPointsFromFolder(MarkFolder);

        MarkPointValueNT[] MarkPointValues = new MarkPointValueNT[MarkPoints.Length];
        for (int i = 0; i < MarkPointValues.Length; i++)
        {
          MarkPointNT MarkPoint = MarkPoints[i];
          MarkPointValues[i] = new MarkPointValueNT(MarkPoint);
        }

        m_MarksView.Values = MarkPointValues;
        m_MarksView.CurrentPage = 1;
        m_MarksView.SelectedIndex = -1;
      }

	  // Runs after every branch that did not return early, so visibility always matches the newly
	  // built table.
	  UpdateVisualAppearance();
    }
    #endregion
 
    #region On Tick
    /// <summary>
    /// Called periodically. It redraws only when the GPS fix has changed relative to the Add
    /// Contact button's enabled state, and only while marks are shown and the dialog is visible.
    /// </summary>
    public void OnTimer()
    {
		// The Add Contact button's Enable flag holds the last fix that was applied, so equal
		// values mean there is nothing to update.
		if (m_GPSInformation.Fix == m_AddContactButton.Enable || DialogMode != MarkListDialogModeNT.MarksInFolder)
			return;

      if (this.Visible == false)
        return;

		// This redraw also clears any pending Delete request, so a change in the GPS fix hides
		// Accept and Discard again.
		UpdateVisualAppearance();
		m_IRealApplication.OnInvalidate();
    }
    #endregion

    #region Update Visual Appearance
    /// <summary>
    /// Sets visibility and enablement of the views and buttons from the mode, the GPS fix, the
    /// opened folder and the current mark selection. Of the three table views, it shows exactly the
    /// one that belongs to the current mode.
    /// </summary>
    private void UpdateVisualAppearance()
    {
      // A Delete request holds for one pass: Accept or Discard answer it, any other redraw drops it.
      bool DeleteRequested = m_DeleteRequested;
      m_DeleteRequested = false;

      if (DialogMode == MarkListDialogModeNT.FoldersForOpen)
      {
        m_FoldersView.Visible = true;
        m_MarksView.Visible = false;
        m_SelectFoldersView.Visible = false;

        m_AddFolderButton.Visible = true;
        m_EditFolderButton.Visible = false;
        m_DeleteFolderButton.Visible = false;
        m_AddContactButton.Visible = false;
	  }
      else
		if (DialogMode == MarkListDialogModeNT.FoldersForSelect)
		{
		  m_SelectFoldersView.Visible = true;
		  m_FoldersView.Visible = false;
		  m_MarksView.Visible = false;

		  m_AddFolderButton.Visible = true;
		  m_EditFolderButton.Visible = false;
		  m_DeleteFolderButton.Visible = false;
		  m_AddContactButton.Visible = false;
		}
		else
        if (DialogMode == MarkListDialogModeNT.MarksInFolder)
        {
          m_MarksView.Visible = true;
          m_FoldersView.Visible = false;
          m_SelectFoldersView.Visible = false;

          m_AddFolderButton.Visible = false;
          m_EditFolderButton.Visible = true;
          m_DeleteFolderButton.Visible = true;
          m_AddContactButton.Visible = true;
          // Adding a mark, whether through Add Contact or the Increase button, is possible only
          // while the GPS information reports a fix.
          m_AddContactButton.Enable = m_IncreaseButton.Enable = m_GPSInformation.Fix;

          // The default folder can be edited but not deleted. Edit for it fires
          // OnFolderChangeIconEvent instead of a full edit.
          if (SelectedMarkFolder.FolderName == MarkPointNT.MARK_POINT_DEFAULT_FOLDER)
          {
            m_EditFolderButton.Enable = true;
            m_DeleteFolderButton.Enable = false;
          }
          else
          {
            m_EditFolderButton.Enable = true;
            m_DeleteFolderButton.Enable = true;
          }
        }

      // A mark selected by a long press swaps the folder buttons for the ones that act on it.
      bool MarkSelected = DialogMode == MarkListDialogModeNT.MarksInFolder && SelectedMarkPoint != null;
      if (MarkSelected)
        m_EditFolderButton.Visible = m_DeleteFolderButton.Visible = m_AddContactButton.Visible = false;
      // Back and Edit/Discard share a position, so Back is hidden whenever the mark buttons are
      // shown.
      m_BackButton.Visible = !MarkSelected;
      // Shown only in MarksInFolder mode while no mark is selected, because it shares its slot
      // with the Delete button.
      m_IncreaseButton.Visible = DialogMode == MarkListDialogModeNT.MarksInFolder && !MarkSelected;
      m_EditButton.Visible = m_InformationButton.Visible = m_RecenterMapButton.Visible = m_ActivateRouteButton.Visible = m_DeleteButton.Visible = MarkSelected && !DeleteRequested;
      m_AcceptButton.Visible = m_DiscardButton.Visible = MarkSelected && DeleteRequested;
    }
    #endregion

    #region CalculateChildLayout
    /// <summary>
    /// Reapplies localized texts, rectangles and button positions. The base class is called last,
    /// after this dialog's own layout is set.
    /// </summary>
    public override void CalculateChildLayout()
    {
      // The dialog fills its parent's rectangle, so layout follows any change in the parent size.
      Rectangle = ParentRectangle;

      m_TitleLabel.Text = LocalizerNT.Localize("MARK_LIST_DIALOG_TITLE");
      m_TitleLabel.CalculateChildLayout();

      m_FoldersView.Caption = LocalizerNT.Localize("MARK_LIST_DIALOG_CHOOSE_FOLDER") + ":";
      m_SelectFoldersView.Caption = LocalizerNT.Localize("MARK_LIST_DIALOG_CHOOSE_FOLDER") + " :";

      m_AddFolderButton.Text = LocalizerNT.Localize("MARK_LIST_DIALOG_ADD_FOLDER");
      m_EditFolderButton.Text = LocalizerNT.Localize("MARK_LIST_DIALOG_EDIT_FOLDER");
      m_DeleteFolderButton.Text = LocalizerNT.Localize("MARK_LIST_DIALOG_DELETE_FOLDER");
      m_AddContactButton.Text = LocalizerNT.Localize("MARK_LIST_DIALOG_ADD_CONTACT");

      m_MarksView.Rectangle = ListViewNT.StandardRectangle;
      m_MarksView.CalculateChildLayout();

      m_FoldersView.Rectangle = ListViewNT.StandardRectangle;
      m_FoldersView.CalculateChildLayout();

      m_SelectFoldersView.Rectangle = ListViewNT.StandardRectangle;
      m_SelectFoldersView.CalculateChildLayout();

      m_CloseButton.RelativeLocation = LayoutNT.GetPosition(LayoutPositionsNT.STANDARD_CLOSE_BUTTON_POSITION);
      // Several buttons share a location: Back, Edit and Discard in slot 1; Add Folder, Edit
      // Folder, Information and Accept in slot 2; Delete Folder and Recenter Map in slot 3; Add
      // Contact and Activate Route in slot 4; Delete and Increase in slot 5.
      // UpdateVisualAppearance keeps buttons that share a slot from being visible together.
      m_BackButton.RelativeLocation = ListViewNT.AdditionalButtonLocation1;

      m_AddFolderButton.RelativeLocation = ListViewNT.AdditionalButtonLocation2;
      m_EditFolderButton.RelativeLocation = ListViewNT.AdditionalButtonLocation2;
      m_DeleteFolderButton.RelativeLocation = ListViewNT.AdditionalButtonLocation3;

      m_AddContactButton.RelativeLocation = ListViewNT.AdditionalButtonLocation4;

      m_EditButton.RelativeLocation = m_DiscardButton.RelativeLocation = ListViewNT.AdditionalButtonLocation1;
      m_InformationButton.RelativeLocation = m_AcceptButton.RelativeLocation = ListViewNT.AdditionalButtonLocation2;
      m_RecenterMapButton.RelativeLocation = ListViewNT.AdditionalButtonLocation3;
      m_ActivateRouteButton.RelativeLocation = ListViewNT.AdditionalButtonLocation4;
      m_DeleteButton.RelativeLocation = m_IncreaseButton.RelativeLocation = ListViewNT.AdditionalButtonLocation5;
      m_DeleteButton.Text = LocalizerNT.Localize("MARK_LIST_DIALOG_DELETE_CONTACT");

      base.CalculateChildLayout();
    }
    #endregion

    #region OnSettingsChanged
    public override void OnSettingsChanged()
    {
      CalculateChildLayout();
    }
    #endregion

    #region Рисование диалога (Draw, DrawPressed)
    /// <summary>
    /// The base class draws first, including the child elements, and this dialog's own buttons,
    /// title and views are drawn after it.
    /// </summary>
    public override void Draw(BitmapNT SurfaceBitmap, Rectangle ScreenRectangle)
    {
      if (Visible == false)
        return;

      base.Draw(SurfaceBitmap, ScreenRectangle);

      m_CloseButton.Draw(SurfaceBitmap, ScreenRectangle);
      m_BackButton.Draw(SurfaceBitmap, ScreenRectangle);

      m_AddFolderButton.Draw(SurfaceBitmap, ScreenRectangle);
      m_EditFolderButton.Draw(SurfaceBitmap, ScreenRectangle);
      m_DeleteFolderButton.Draw(SurfaceBitmap, ScreenRectangle);
      m_AddContactButton.Draw(SurfaceBitmap, ScreenRectangle);

      m_TitleLabel.Draw(SurfaceBitmap, ScreenRectangle);

      m_MarksView.Draw(SurfaceBitmap, ScreenRectangle);
      m_FoldersView.Draw(SurfaceBitmap, ScreenRectangle);
      m_SelectFoldersView.Draw(SurfaceBitmap, ScreenRectangle);
    }
    /// <summary>
    /// Passes the pressed location to the same elements, in the same order as Draw.
    /// </summary>
    public override void DrawPressed(BitmapNT SurfaceBitmap, Rectangle ScreenRectangle, Point Location)
    {
      if (Visible == false)
        return;

      base.DrawPressed(SurfaceBitmap, ScreenRectangle, Location);

      m_CloseButton.DrawPressed(SurfaceBitmap, ScreenRectangle, Location);
      m_BackButton.DrawPressed(SurfaceBitmap, ScreenRectangle, Location);

      m_AddFolderButton.DrawPressed(SurfaceBitmap, ScreenRectangle, Location);
      m_EditFolderButton.DrawPressed(SurfaceBitmap, ScreenRectangle, Location);
      m_DeleteFolderButton.DrawPressed(SurfaceBitmap, ScreenRectangle, Location);
      m_AddContactButton.DrawPressed(SurfaceBitmap, ScreenRectangle, Location);

      m_TitleLabel.DrawPressed(SurfaceBitmap, ScreenRectangle, Location);

      m_MarksView.DrawPressed(SurfaceBitmap, ScreenRectangle, Location);
      m_FoldersView.DrawPressed(SurfaceBitmap, ScreenRectangle, Location);
      m_SelectFoldersView.DrawPressed(SurfaceBitmap, ScreenRectangle, Location);
    }
    #endregion

    #region MouseClick
    /// <summary>
    /// Tries each element in turn, and the first one that handles the click ends the search. The
    /// base class handles the child elements last.
    /// </summary>
    public override bool MouseClick(Point Location, bool LongClick)
    {
      if (Visible == false)
        return false;

      if (m_CloseButton.MouseClick(Location, LongClick) == true)
        return true;

      if (m_BackButton.MouseClick(Location, LongClick) == true)
        return true;

      if (m_AddFolderButton.MouseClick(Location, LongClick) == true)
        return true;

      if (m_EditFolderButton.MouseClick(Location, LongClick) == true)
        return true;

      if (m_DeleteFolderButton.MouseClick(Location, LongClick) == true)
        return true;

      if (m_AddContactButton.MouseClick(Location, LongClick) == true)
        return true;

      // The three views are tried in a fixed order. Only the visible one is expected to respond,
      // since the mode shows just one of them.
      if (m_MarksView.MouseClick(Location, LongClick) == true)
        return true;

      if (m_FoldersView.MouseClick(Location, LongClick) == true)
        return true;

      if (m_SelectFoldersView.MouseClick(Location, LongClick) == true)
        return true;

      // Reached when no own button or view took the click; the mark buttons listed in
      // ChildElements are handled from here.
      return base.MouseClick(Location, LongClick);
    }
    #endregion

    #region MouseStaying
    public override MouseStayingActionResultNT MouseStaying(Point Location)
    {
      if (Visible == false)
        return MouseStayingActionResultNT.None;


      // A press held over a list is passed on to it as a long click. The first list that handles
      // it ends the press; otherwise the base handler decides.
      if (m_FoldersView.IntersectsWith(Location) == true || m_SelectFoldersView.IntersectsWith(Location) == true || m_MarksView.IntersectsWith(Location) == true)
      {
        // The marks view is tried first. A long click that it handles selects a mark and brings up
        // the mark buttons.
        if (m_MarksView.MouseClick(Location, true) == true)
          return MouseStayingActionResultNT.Terminate;

        if (m_FoldersView.MouseClick(Location, true) == true)
          return MouseStayingActionResultNT.Terminate;

        if (m_SelectFoldersView.MouseClick(Location, true) == true)
          return MouseStayingActionResultNT.Terminate;
      }

      return base.MouseStaying(Location);
    }
    #endregion

    #region Методы-обработчики событий



    /// <summary>
    /// In MarksInFolder mode, it returns to the folder list and stays open. In the other modes, it
    /// closes the dialog through OnCloseClickedEvent.
    /// </summary>
    private void BackButton_OnClicked(object Sender, Point Location, bool LongClick)
    {
	  //Переводим диалог в начальное состояние для корректной обработки следующего обращения, т.к. мог остаться в MarksInFolder
	  if(m_DialogMode == MarkListDialogModeNT.MarksInFolder)
	  {
	    // m_CurrentFolder is left unchanged. Only the mode and the rebuilt folder table change.
	    m_DialogMode =  MarkListDialogModeNT.FoldersForOpen;
        UpdateTable();
    
		m_IRealApplication.OnInvalidate();
      }
	  else
		  OnCloseClickedEvent.Fire(this, Location, LongClick);
    }

    /// <summary>
    /// Always fires OnCloseClickedEvent. If marks are shown, it first resets to the folder list, so
    /// the next use starts there.
    /// </summary>
    private void CloseButton_OnClicked(object Sender, Point Location, bool LongClick)
    {
      if (DialogMode == MarkListDialogModeNT.MarksInFolder)
      {
        m_DialogMode = MarkListDialogModeNT.FoldersForOpen;
        UpdateTable();
      }

      OnCloseClickedEvent.Fire(this, Location, LongClick);
    }

    /// <summary>
    /// Only raises the event; the host adds the folder and calls UpdateTable to show it.
    /// </summary>
    private void AddFolderButton_OnClicked(object Sender, Point Location, bool LongClick)
    {
      OnFolderAddEvent.Fire(this, Location, LongClick);
    }

    private void EditFolderButton_OnClicked(object Sender, Point Location, bool LongClick)
    {  
      MarkFolderNT MarkFolder = SelectedMarkFolder;
      if (MarkFolder == null)
        return;

      // The default folder gets the icon change event instead of the edit event, matching the rule
      // in UpdateVisualAppearance.
      if (MarkFolder.FolderName == MarkPointNT.MARK_POINT_DEFAULT_FOLDER)
      {
        OnFolderChangeIconEvent.Fire(this, Location, LongClick);
      }
      else
      {
        OnFolderEditEvent.Fire(this, Location, LongClick);
      }
    }

    /// <summary>
    /// Removes the opened folder from FolderList at once, with no confirmation step, then rebuilds
    /// the folder list.
    /// </summary>
    private void DeleteFolderButton_OnClicked(object Sender, Point Location, bool LongClick)
    {
      MarkFolderNT MarkFolder = SelectedMarkFolder;
      if (MarkFolder == null)
        return;

      m_MarkList.FolderList.Remove(MarkFolder);

      // The dialog goes back to the folder list, since the folder whose marks were shown no longer
      // exists.
      m_DialogMode = MarkListDialogModeNT.FoldersForOpen;
      UpdateTable();

      m_IRealApplication.OnInvalidate();
    }

    /// <summary>
    /// Runs when the marks view reports a selection. The early return covers a selection event that
    /// leaves no mark selected.
    /// </summary>
    private void MarksView_OnItemSelected(object Sender, Point Location, bool LongClick)
    {
      if (SelectedMarkPoint == null)
        return;

      // A long press only selects the mark for the buttons that act on it; a tap edits it.
      if (LongClick)
      {
        // Redraws so that UpdateVisualAppearance sees the selected mark and swaps in the
        // Information, Recenter, Route, Edit and Delete buttons.
        MarksView_OnInvalidate(Sender, Location, LongClick);
        return;
      }

      OnMarkEditEvent.Fire(this, Location, LongClick);
    }    

    private void AddContactButton_OnClicked(object Sender, Point Location, bool LongClick)
    {
      OnMarkAddEvent.Fire(this, Location, LongClick);
    }



    /// <summary>
    /// Chooses the event by mode. The button is visible only in MarksInFolder mode, so taps on it
    /// fire OnMarkAddEvent.
    /// </summary>
    private void IncreaseButton_OnClicked (object Sender, Point Location, bool LongClick)
    {
      if (DialogMode == MarkListDialogModeNT.FoldersForOpen || DialogMode == MarkListDialogModeNT.FoldersForSelect)
      {
        OnFolderAddEvent.Fire(this, Location, LongClick);
      }
      else
        if (DialogMode == MarkListDialogModeNT.MarksInFolder)
        {
          OnMarkAddEvent.Fire(this, Location, LongClick);
        }
    }

    /// <summary>
    /// In the folder modes, it edits the selected folder unless that is the default folder. In
    /// MarksInFolder mode, it fires OnMarkEditEvent for the selected mark.
    /// </summary>
    private void EditButton_OnClicked (object Sender, Point Location, bool LongClick)
    {
      if (DialogMode == MarkListDialogModeNT.FoldersForOpen || DialogMode == MarkListDialogModeNT.FoldersForSelect)
      {
        MarkFolderNT MarkFolder = SelectedMarkFolder;
        if (MarkFolder == null)
          return;

        if (MarkFolder.FolderName == MarkPointNT.MARK_POINT_DEFAULT_FOLDER)
          return;

        OnFolderEditEvent.Fire(this, Location, LongClick);
      }
      else
        if (DialogMode == MarkListDialogModeNT.MarksInFolder)
        {
          if (SelectedMarkPoint == null)
            return;

          OnMarkEditEvent.Fire(this, Location, LongClick);
        }
    }

    /// <summary>
    /// Nothing is removed here. In MarksInFolder mode, it sets m_DeleteRequested so the following
    /// UpdateVisualAppearance replaces the mark buttons with Accept and Discard.
    /// </summary>
    private void DeleteButton_OnClicked (object Sender, Point Location, bool LongClick)
    {
      if (DialogMode == MarkListDialogModeNT.FoldersForOpen || DialogMode == MarkListDialogModeNT.FoldersForSelect)
      {
        MarkFolderNT MarkFolder = SelectedMarkFolder;
        if (MarkFolder == null)
          return;

        if (MarkFolder.FolderName == MarkPointNT.MARK_POINT_DEFAULT_FOLDER)
          return;

        UpdateVisualAppearance();
        m_IRealApplication.OnInvalidate();
      }
      else
        if (DialogMode == MarkListDialogModeNT.MarksInFolder)
        {
          if (SelectedMarkPoint == null)
            return;

          // The flag is set before the redraw because UpdateVisualAppearance reads it and clears
          // it in that same call.
          m_DeleteRequested = true;
          UpdateVisualAppearance();
		  m_IRealApplication.OnInvalidate();
        }
    }

    /// <summary>
    /// Only raises the event; the host reads SelectedMarkPoint or SelectedMapAddress for the
    /// details.
    /// </summary>
    private void InformationEnabledButton_OnClicked(object Sender, Point Location, bool LongClick)
    {
      OnInformationClickedEvent.Fire(this, Location, LongClick);
    }

    private void RecenterMapEnabledButton_OnClicked(object Sender, Point Location, bool LongClick)
    {
      OnRecenterMapClickedEvent.Fire(this, Location, LongClick);
    }

    private void ActivateRouteEnabledButton_OnClicked(object Sender, Point Location, bool LongClick)
    {
      OnActivateRouteClickedEvent.Fire(this, Location, LongClick);
    }

    #region TableView Events
    /// <summary>
    /// The marks view raises this after its state changes, such as a selection or a page change.
    /// The buttons are then refreshed against the new selection.
    /// </summary>
    private void MarksView_OnInvalidate(object Sender, Point Location, bool LongClick)
    {
      UpdateVisualAppearance();
	  m_IRealApplication.OnInvalidate();
    }

    /// <summary>
    /// Handles both folder views. In FoldersForOpen mode, it opens the picked folder; in
    /// FoldersForSelect mode, it reports the pick to the host.
    /// </summary>
    private void FoldersView_OnItemSelected(object Sender, Point Location, bool LongClick)
    {
      if(m_DialogMode == MarkListDialogModeNT.FoldersForOpen)
      {
        // The index is saved before the mode changes, because UpdateTable for MarksInFolder reads
        // the folder through SelectedMarkFolder.
        m_CurrentFolder = m_FoldersView.SelectedIndex;

        //If no folder is selected - just quit
        if (SelectedMarkFolder == null)
          return;

        // Switching to MarksInFolder and rebuilding replaces the folder list with that folder's
        // marks.
        m_DialogMode = MarkListDialogModeNT.MarksInFolder;
        UpdateTable();

        m_IRealApplication.OnInvalidate();
      }
      else
      {
        // The host receives OnItemClickedEvent only when a folder is actually selected in the pick
        // list.
        if (SelectedMarkFolder == null)
          return;

        OnItemClickedEvent.Fire(this, Location, LongClick);        
      }
    }

    /// <summary>
    /// Refreshes visibility after either folder view changes its state, then redraws the screen.
    /// </summary>
    private void FoldersView_OnInvalidate(object Sender, Point Location, bool LongClick)
    {
      UpdateVisualAppearance();
	  m_IRealApplication.OnInvalidate();
    }
    #endregion

    /// <summary>
    /// Carries out a confirmed delete. Accept is visible only on the redraw right after Delete, so
    /// any other redraw in between cancels the request.
    /// </summary>
    private void AcceptButton_OnClicked(object Sender, Point Location, bool LongClick)
    {
      if (DialogMode == MarkListDialogModeNT.FoldersForOpen || DialogMode == MarkListDialogModeNT.FoldersForSelect)
      {
        MarkFolderNT MarkFolder = SelectedMarkFolder;
        if (MarkFolder == null)
          return;

        if (MarkFolder.FolderName == MarkPointNT.MARK_POINT_DEFAULT_FOLDER)
          return;

        // In the folder modes, the default folder is never removed, because of the check above.
        m_MarkList.FolderList.Remove(MarkFolder);
        UpdateTable();

        m_IRealApplication.OnInvalidate();
      }
      else
        if (DialogMode == MarkListDialogModeNT.MarksInFolder)
        {
          if (SelectedMarkPoint == null)
            return;

          // Removing the mark and rebuilding clears the selection, so the mark buttons disappear
          // and the folder buttons return.
          m_MarkList.Remove(SelectedMarkPoint);
          UpdateTable();

		  m_IRealApplication.OnInvalidate();
        }
    }

    /// <summary>
    /// Cancels a pending delete. m_DeleteRequested was already cleared by the previous redraw, so
    /// this pass shows the mark buttons again for the still-selected mark.
    /// </summary>
    private void DiscardButton_OnClicked(object Sender, Point Location, bool LongClick)
    {
      UpdateVisualAppearance();

	  m_IRealApplication.OnInvalidate();
    }
    #endregion
 }
}
