using ZenriTix.OBTATIX.FenteNor.BaseTypes;
using ZenriTix.OBTATIX.FenteNor.Localization;
using System.Drawing;
using ZenriTix.OBTATIX.FenteNor.Navigation;
using System;
using System.Text;
using ZenriTix.OBTATIX.FenteNor.Sound;
using ZenriTix.OBTATIX.FenteNor.WindowsCE;

namespace ZenriTix.OBTATIX.FenteNor.Dialogs

{
	/// <summary>
	/// Represents the warning page that shows the warning and the navigation ap functions which can be
	/// used by the operator.
	/// </summary>
	public class WarningPageDialogNT : ContentDialogNT
	{

		#region -------- Fields -------

		/// <summary>Represents the Navigation {@link Navigation#routing instance}
		/// which has been set by {@link WarningPageDialog#initialize() initialize()}
		/// method.</summary>
		private NavigationNT m_Navigation = null;

		/// <summary>Represents the Sound Handler {@link SoundWrapper instance}
		/// which has been set by {@link WarningPageDialog#initialize() initialize()}
		/// method.</summary>
		private SoundWrapperNT m_SoundWrapper = null;

		/// <summary>The title label of the warning page.
		/// <p> Can not be <i>null</i>. </p>
		/// </summary>
		private TitleLabelNT m_TitleLabel = null;

		/// <summary>The upper scroll button of the scrollable text box.
		/// <p> Can not be <i>null</i>. </p>
		/// </summary>
		private ButtonNT m_UpButton = null;

		/// <summary>The downer scroll button of the scrollable text box.
		/// <p> Can not be <i>null</i>. </p>
		/// </summary>
		private ButtonNT m_DownButton = null;

		/// <summary>The accept button.
		/// <p> Can not be <i>null</i>. </p>
		/// </summary>
		private TextButtonNT m_AcceptButton = null;

		/// <summary>The language button to navigate to language setting.
		/// <p> Can not be <i>null</i>. </p>
		/// </summary>
		private TextButtonNT m_LanguageButton = null;

		/// <summary>The scrollable text box that shows the warning text.
		/// <p> Can not be <i>null</i>. </p>
		/// </summary>
		private ScrollMultiLineNT m_TextBox = null;

		/// <summary>The text button for page count.
		/// <p> Can not be <i>null</i>. </p>
		/// </summary>
		private TextButtonNT m_PageNum = null;

		/// <summary>
		/// Used to notify mainPageDialog that Language button is clicked and language dialog should load and navigate from
		/// this dialog. 
		/// </summary>
		public ClickedEventNT OnLanguageClickedEvent = new ClickedEventNT();

		#endregion // -------- Fields -------

		#region -------- Constructor -------

		/// <summary>
		/// Constructor of the warning page dialog.
		/// </summary>
		/// <param name="Rectangle">The rectangle of the warning page dialog.</param>
		/// <param name="IRealApplication">The interface of the real application.</param>
		public WarningPageDialogNT(Rectangle Rectangle, IRealApplicationNT IRealApplication) :
			base(false, Rectangle, PanelBackgroundBitmapsNT.PNG_WN_BG, IRealApplication)
		{
			m_TitleLabel = new TitleLabelNT(TitleTypeNT.EmptyTitle, string.Empty);

			m_UpButton = new ButtonNT(this, ImageResourceNT.IDR_PNG_ARR_UP_1,
							  ImageResourceNT.IDR_PNG_ARR_UP_3,
							  ImageResourceNT.IDR_PNG_ARR_UP_4);
			m_UpButton.Visible = true;
			m_UpButton.OnClickedEvent += new OnClickedHandlerNT(UpButton_OnClicked);

			m_DownButton = new ButtonNT(this, ImageResourceNT.IDR_PNG_ARR_DW_1,
							  ImageResourceNT.IDR_PNG_ARR_DW_3,
							  ImageResourceNT.IDR_PNG_ARR_DW_4);
			m_DownButton.Visible = true;
			m_DownButton.OnClickedEvent += new OnClickedHandlerNT(DownButton_OnClicked);

			m_AcceptButton = new TextButtonNT(this, ImageResourceNT.IDR_PNG_BUTT_G_1, ImageResourceNT.IDR_PNG_BUTT_3, string.Empty,
											FontNT.ButtonFont, ColorNT.ButtonEnabledTextColor);


			m_AcceptButton.Visible = true;
			m_AcceptButton.OnClickedEvent += new OnClickedHandlerNT(AcceptButton_OnClicked);

			m_LanguageButton = new TextButtonNT(this, ImageResourceNT.IDR_PNG_SX_1, ImageResourceNT.IDR_PNG_SX_3, string.Empty,
			                                    FontNT.ButtonFont, ColorNT.ButtonEnabledTextColor);

		    m_LanguageButton.OnClickedEvent += new OnClickedHandlerNT(LanguageButton_OnClicked);

			m_LanguageButton.Visible = true;

			m_TextBox = new ScrollMultiLineNT(true, Rectangle.Empty, FontNT.TextFont);
			// Fully transparent so the warning background bitmap of the dialog shows behind the
			// text.
			m_TextBox.BackgroundMode = PanelBaseBackgroundModeNT.CompletelyTransparent;
			m_TextBox.ForegroundColor = new ColorNT(InterfaceColorNT.SettingsEnabledTextColor);

			m_PageNum = new TextButtonNT(this, ImageResourceNT.IDR_PNG_PG_BG, ImageResourceNT.IDR_PNG_PG_BG, ImageResourceNT.IDR_PNG_PG_BG,
			                             string.Empty, FontNT.ListItemFont, ColorNT.ListCounterColor);
			m_PageNum.SetColorForKeyStates(ColorNT.ListCounterColor, ColorNT.ListCounterColor, ColorNT.ListCounterColor);
			m_PageNum.Visible = true;
			// The counter is drawn with a button but disabled so it does not react to touches. All
			// three key states use the same color so it looks the same in any state.
			m_PageNum.Enable = false;

			// Every child must be in this array so the base dialog draws it and routes input to
			// it.
			ChildElements = new IGUIElement[] { m_TitleLabel, m_UpButton, m_DownButton,
												m_AcceptButton, m_LanguageButton,
												m_TextBox, m_PageNum };
		}
		#endregion //-------- Constructor -------

		#region -------- Implementation of IDisposable interface -------

		///<summary>
		///Override from {@link ContentDialog#dispose() ContentDialog}
		///<p> Releases the resource of the warning page. </p>
		///</summary>
		public override void Dispose()
		{
			if (m_TitleLabel != null)
			{
				m_TitleLabel.Dispose();
				m_TitleLabel = null;
			}


			if (m_UpButton != null)
			{
				// Handlers are removed before each button is disposed, so a late click cannot call
				// back into this dialog after teardown.
				m_UpButton.OnClickedEvent -= new OnClickedHandlerNT(UpButton_OnClicked);
				m_UpButton.Dispose();
				m_UpButton = null;
			}


			if (m_DownButton != null)
			{
				m_DownButton.OnClickedEvent -= new OnClickedHandlerNT(DownButton_OnClicked);
				m_DownButton.Dispose();
				m_DownButton = null;
			}

			if (m_PageNum != null)
			{
				m_PageNum.Dispose();
				m_PageNum = null;
			}

			if (m_AcceptButton != null)
			{
				m_AcceptButton.OnClickedEvent -= new OnClickedHandlerNT(AcceptButton_OnClicked);
				m_AcceptButton.Dispose();
				m_AcceptButton = null;
			}


			if (m_LanguageButton != null)
			{
				m_LanguageButton.OnClickedEvent -= new OnClickedHandlerNT(LanguageButton_OnClicked);
				m_LanguageButton.Dispose();
				m_LanguageButton = null;
			}


			if (m_TextBox != null)
			{
				m_TextBox.Dispose();
				m_TextBox = null;
			}

			// The null check makes this second release of the counter do nothing, because the
			// first block already set it to null.
			if (m_PageNum != null)
			{
				m_PageNum.Dispose();
				m_PageNum = null;
			}

			// The base dialog is disposed last, after all children have been released.
			base.Dispose();

		}
		#endregion // -------- Implementation of IDisposable interface -------

		#region -------- Initialization -------

		/// <summary>
		/// Initializes the warning page dialog.
		/// </summary>
		/// <param name="Navigation">The instance of {@link Navigation navigation}</param>
		/// <param name="SoundWrapper">The instance of {@link SoundWrapper sound hanlder}</param>
		public void Initialize(NavigationNT Navigation, SoundWrapperNT SoundWrapper)
		{
			// Only stores the references; nothing is started until the operator accepts the
			// warning.
			this.m_Navigation = Navigation;
			this.m_SoundWrapper = SoundWrapper;
		}
		#endregion // -------- Initialization -------

		#region -------- Implementation of IGUIElement interface -------
		/// <summary>
		/// Overrides from {@link ContentDialog#calculateChildLayout() ContentDialog}
		/// <p>All text is re-loaded (enables switching language)</p>
		/// </summary>

		public override void CalculateChildLayout()
		{
			// The dialog always takes the full parent area before the children are laid out
			// against it.
			Rectangle = ParentRectangle;

			// Text is localized here rather than in the constructor, so a language change followed
			// by OnSettingsChanged reloads every label.
			m_TitleLabel.Text = LocalizerNT.Localize("WARNING_PAGE_DIALOG_WARNING").ToUpper();
			m_TitleLabel.CalculateChildLayout();

			m_AcceptButton.Text = LocalizerNT.Localize("WARNING_PAGE_DIALOG_ACCEPT");
			m_LanguageButton.Text = LocalizerNT.Localize("WARNING_PAGE_DIALOG_LANGUAGE_SETTING").ToUpper();

			StringBuilder tSummaryString = new StringBuilder();

			// The edition decides which set of articles is shown; the other branch uses the "_GS"
			// keys. Articles are joined with a single space.
			if (ConstantsNT.SWVersion == NavigatorSoftwareVersionNT.SPIRIT)
			{
				tSummaryString.Append(LocalizerNT.Localize("WARNING_PAGE_FIRST_ARTICLE"));
				tSummaryString.Append(" ");
				tSummaryString.Append(LocalizerNT.Localize("WARNING_PAGE_SECOND_ARTICLE"));
				tSummaryString.Append(" ");
				tSummaryString.Append(LocalizerNT.Localize("WARNING_PAGE_THIRD_ARTICLE"));
			}
			else
			{
				tSummaryString.Append(LocalizerNT.Localize("WARNING_PAGE_FIRST_ARTICLE_GS"));
				tSummaryString.Append(" ");
				tSummaryString.Append(LocalizerNT.Localize("WARNING_PAGE_SECOND_ARTICLE_GS"));
				tSummaryString.Append(" ");
				tSummaryString.Append(LocalizerNT.Localize("WARNING_PAGE_THIRD_ARTICLE_GS"));
			}
			
			
			m_UpButton.RelativeLocation = LayoutNT.GetPosition(LayoutPositionsNT.WARNING_PAGE_UP_POSITION);
			
			m_PageNum.RelativeLocation = LayoutNT.GetPosition(LayoutPositionsNT.WARNING_PAGE_PAGE_NUM_POSITION);

			m_DownButton.RelativeLocation = LayoutNT.GetPosition(LayoutPositionsNT.WARNING_PAGE_DOWN_POSITION);


            m_AcceptButton.RelativeLocation = LayoutNT.GetPosition(LayoutPositionsNT.WARNING_PAGE_ACCEPT_POSITION);

            m_LanguageButton.RelativeLocation = LayoutNT.GetPosition(LayoutPositionsNT.WARNING_PAGE_LANGUAGE_POSITION);

			m_TextBox.Rectangle = LayoutNT.GetRectangle(LayoutRectanglesNT.WARNING_PAGE_TEXT_RECTANGLE);
			// The whole warning is passed as one string so the text box does its own wrapping and
			// paging across the three articles.
			m_TextBox.Texts = new string[] { tSummaryString.ToString() };
			// Pages must be recalculated after both the rectangle and the text are set, since the
			// page count depends on the box size, the font and the localized text length.
			m_TextBox.PrecalculatePage();

			// Only disables here; re-enabling is left to UpdateVisualAppearance at the next draw,
			// which recomputes both arrows from CurrentPage and AvailablePage.
			if (m_TextBox.CurrentPage == 0)
			{
				m_UpButton.Enable = false;
			}

			// With a single page (AvailablePage 1, CurrentPage 0) both arrows end up disabled.
			if (m_TextBox.AvailablePage == m_TextBox.CurrentPage + 1)
			{
				m_DownButton.Enable = false;
			}

		}

		private void UpdateVisualAppearance()
		{
			if (m_TextBox.CurrentPage == 0)
			{
				m_UpButton.Enable = false;
			}
			else
			{
				m_UpButton.Enable = true;
			}

			if (m_TextBox.CurrentPage == m_TextBox.AvailablePage - 1)
			{
				m_DownButton.Enable = false;
			}
			else
			{
				m_DownButton.Enable = true;
			}
            // Page counter is 1-based for display: CurrentPage 2 of AvailablePage 5 shows "3/5".
            // It is rebuilt on every draw, so it follows paging and language changes without extra
            // calls.
            m_PageNum.Text = (m_TextBox.CurrentPage + 1).ToString() + "/" +  m_TextBox.AvailablePage.ToString();

		}

		/// <summary>Triggers of the repositioning and resizing of all children visual components.
		/// <p><code>IGUIElement.onSettingsChanged()</code> method is called in order
		/// to notify components and their children that settings or display size has been
		/// changed.</p>
		/// </summary>
		public override void OnSettingsChanged()
		{
			// A full relayout reloads all localized text and repaginates, since a new language or
			// screen size can change the page count.
			CalculateChildLayout();
		}

		/// <summary>Draw component.
		/// </summary>
		public override void Draw(BitmapNT SurfaceBitmap, Rectangle ScreenRectangle)
		{
			if (!Visible)
			{
				return;
			}

			// Button enable states and the page counter are refreshed from the text box on every
			// draw, so the click handlers only change CurrentPage and request a repaint.
			UpdateVisualAppearance();
			base.Draw(SurfaceBitmap, ScreenRectangle);
		}

		/// <summary>Draws a component while it is pressed.
		/// <p> Handles that what should be drawn while the element is pressed. </p>
		/// </summary>
		public override void DrawPressed(BitmapNT SurfaceBitmap, Rectangle ScreenRectangle, Point Location)
		{

			if (!Visible)
			{
				return;
			}

			// Same refresh as in Draw, so the arrows and counter stay correct while a button is
			// held down.
			UpdateVisualAppearance();
			base.DrawPressed(SurfaceBitmap, ScreenRectangle, Location);
		}
		#endregion // -------- Implementation of IGUIElement interface -------

		#region -------- Methods -------

		/// <summary>
		/// Represents the {@link WarningPageDialog#acceptButton accept} button that navigates to the MainPage.
		/// <br /><br />
		/// Operates {@link ZenriTix.OBTATIX.FenteNor.BaseTypes.OnClickedHandlerNT#onClicked(Object, Point, boolean)
		/// OnClickedHandler.onClicked()}.
		/// </summary>
		private void AcceptButton_OnClicked(object Sender, Point Location, bool LongClick)
		{
			// Initialize must have been called before Accept is pressed, since route guidance and
			// sound use the instances it stores. Both start before the close event fires.
			m_Navigation.Routing.StartUsing(m_Navigation);
			m_SoundWrapper.StartUsing();

			// Closes all dialogs, not only this one, so accepting returns straight to the
			// underlying page.
			OnCloseAllEvent.Fire(this, Location, LongClick);
		}

		/// <summary>
		/// Represents the {@link WarningPageDialog#_languageButton language} button that navigates to the language
		/// settings menu.
		/// <br /><br />
		/// Operates {@link ZenriTix.OBTATIX.FenteNor.BaseTypes.OnClickedHandlerNT#onClicked(Object, Point, boolean)
		/// OnClickedHandler.onClicked()}.
		/// </summary>
		private void LanguageButton_OnClicked(object Sender, Point Location, bool LongClick)
		{
			// Paging goes back to the first page before leaving, because the text may repaginate
			// in the new language and the old page index might not exist there.
			m_TextBox.CurrentPage = 0;
			OnLanguageClickedEvent.Fire(this, Location, LongClick);
		}

		/// <summary>
		///  Represents the {@link WarningPageDialog#_upButton upButton} that straight the text to the previous page.
		/// <br /><br />
		/// Operates {@link ZenriTix.OBTATIX.FenteNor.BaseTypes.OnClickedHandlerNT#onClicked(Object, Point, boolean)
		/// OnClickedHandler.onClicked()}.
		/// </summary>
		private void UpButton_OnClicked(object Sender, Point Location, bool LongClick)
		{
			// The guard keeps CurrentPage from going below 0 even if the up arrow is pressed on
			// the first page.
			if (m_TextBox.CurrentPage > 0)
			{
				m_TextBox.CurrentPage--;
			}
			// A repaint is requested even when the page did not change; the redraw is also what
			// updates the arrows and counter.
			m_IRealApplication.OnInvalidate();
		}

		/// <summary>
		///  Represents the {@link WarningPageDialog#_downButton downButton} that straight the text to the next page.
		/// <br /><br />
		/// Operates {@link ZenriTix.OBTATIX.FenteNor.BaseTypes.OnClickedHandlerNT#onClicked(Object, Point, boolean)
		/// OnClickedHandler.onClicked()}.
		/// </summary>
		private void DownButton_OnClicked(object Sender, Point Location, bool LongClick)
		{
			// The guard allows CurrentPage to reach AvailablePage, one past the last 0-based page;
			// the down arrow being disabled on the last page in UpdateVisualAppearance is what
			// normally stops that.
			if (m_TextBox.CurrentPage < m_TextBox.AvailablePage)
			{
				m_TextBox.CurrentPage++;
			}

			m_IRealApplication.OnInvalidate();
		}
		#endregion // -------- Methods -------
	}
}
