/*
 * Shows the details of one selected map object or mark point in a full-screen dialog, and offers
 * close, back, route-activation and show-on-map buttons. The constructor builds and wires the
 * child widgets with empty text. StartUsing then fills the icon and the four text labels from
 * whichever source is given. CalculateChildLayout places everything and sets the localized
 * captions, and OnSettingsChanged reruns it. Each button press is forwarded as a dialog-level
 * event with the dialog as sender, so listeners never see the individual buttons.
 */
namespace ZenriTix.OBTATIX.FenteNor.Dialogs
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    using ZenriTix.OBTATIX.FenteNor.BaseTypes;
    using ZenriTix.OBTATIX.FenteNor.Collections;
    using ZenriTix.OBTATIX.FenteNor.MapLibrary;
	using ZenriTix.OBTATIX.FenteNor.Settings;
    using ZenriTix.OBTATIX.FenteNor.WindowsCE;

    /// <summary>
    /// Full-information dialog that listeners drive through its own events and the inherited close
    /// and back events.
    /// </summary>
    public class ObjectInfoDialogNT : ContentDialogNT
    {
		private TitleLabelNT m_TitleLabel = null;

        private ButtonNT m_CloseButton = null;

		private ButtonNT m_BackButton = null;
		
		private ButtonNT m_RouteActivationButton = null;

        private TextButtonNT m_ShowOnMapButton = null;

		private IconKeeperNT m_IconKeeper = null;

		private LabelNT m_Name = null;

		private LabelNT m_Category = null;

		private LabelNT m_Address = null;

		private LabelNT m_Phone = null;

		private PanelBaseNT m_TextRectangle = null;

		/// <summary>
		/// Holds a fresh empty MapObjectNT until StartUsing replaces it with the caller's object,
		/// which may be null.
		/// </summary>
		private MapObjectNT m_ObjectInfo = null;

        private MarkPointNT m_MarkPoint = null;

		/// <summary>
		/// Raised when the enter-style button is pressed; subscribers receive this dialog, so they
		/// can read ObjectInfo or MarkPoint from it.
		/// </summary>
		public ClickedEventNT OnRouteActivationClickedEvent = new ClickedEventNT();

		public ClickedEventNT OnShowOnMapClickedEvent = new ClickedEventNT();

        public ObjectInfoDialogNT(System.Drawing.Rectangle Rectangle, IRealApplicationNT IRealApplication):
        base(false, Rectangle, PanelBackgroundBitmapsNT.PNG_GEN_BG, IRealApplication)
        {
			// Opaque panel drawn behind the text labels, in the colour set by the static
			// INFO_BACKGROUND_COLOR.
			m_TextRectangle = new PanelBaseNT(true, Rectangle, ColorNT.Empty, INFO_BACKGROUND_COLOR, PanelBaseBackgroundModeNT.CompletelyOpaque);

			m_TitleLabel = new TitleLabelNT(TitleTypeNT.CloseTitle, String.Empty);

            // Each button is created with a normal and a pressed image and hooked to a private
            // handler, which Dispose later unhooks.
            m_CloseButton = new ButtonNT(
                this,
                ImageResourceNT.IDR_PNG_CLOSE_1,
                ImageResourceNT.IDR_PNG_CLOSE_3);
            m_CloseButton.OnClickedEvent += new OnClickedHandlerNT(this.CloseButton_OnClicked);
            m_CloseButton.Visible = true;

			m_BackButton = new ButtonNT(
				this,
				ImageResourceNT.IDR_PNG_BACK_B_1,
				ImageResourceNT.IDR_PNG_BACK_B_3);
			m_BackButton.OnClickedEvent += new OnClickedHandlerNT(this.BackButton_OnClicked);
			m_BackButton.Visible = true;

			m_RouteActivationButton = new ButtonNT(
				this,
				ImageResourceNT.IDR_PNG_ENTER_1,
				ImageResourceNT.IDR_PNG_ENTER_3);
			m_RouteActivationButton.OnClickedEvent += new OnClickedHandlerNT(this.RouteActivationButton_OnClicked);
			m_RouteActivationButton.Visible = true;

            // The caption starts empty and is filled with localized text only in
            // CalculateChildLayout.
            m_ShowOnMapButton = new TextButtonNT(
				this, 
				ImageResourceNT.IDR_PNG_V_BUTT_1,
				ImageResourceNT.IDR_PNG_V_BUTT_3,
                string.Empty,
				FontNT.ButtonFont,
				ColorNT.ButtonEnabledTextColor);
            m_ShowOnMapButton.OnClickedEvent += new OnClickedHandlerNT(this.ShowOnMapButton_OnClicked);
            m_ShowOnMapButton.Visible = true;

			m_IconKeeper = new IconKeeperNT(Rectangle);

			// The four labels start with the dialog's rectangle and empty text; their real
			// rectangles are set in CalculateChildLayout.
			m_Name = new LabelNT(this.Rectangle, FontNT.TextFont, "");

			m_Name.TextPosition = TextPositionNT.StandardLeft;

			m_Name.BackgroundMode = PanelBaseBackgroundModeNT.CompletelyTransparent;
			
			m_Name.ForegroundColor = new ColorNT(InterfaceColorNT.ObjectInfoNameTextColor);

			m_Name.Visible = true;

			m_Category = new LabelNT(this.Rectangle, FontNT.TextFont, "");
			
			m_Category.TextPosition = TextPositionNT.StandardLeft;

			m_Category.BackgroundMode = PanelBaseBackgroundModeNT.CompletelyTransparent;
			
			m_Category.ForegroundColor = new ColorNT(InterfaceColorNT.ObjectInfoTextColor);

			m_Category.Visible = true;

			m_Address = new LabelNT(this.Rectangle, FontNT.TextFont, "");
			
			m_Address.TextPosition = TextPositionNT.StandardLeft;

			m_Address.BackgroundMode = PanelBaseBackgroundModeNT.CompletelyTransparent;
			
			m_Address.ForegroundColor = new ColorNT(InterfaceColorNT.ObjectInfoTextColor);
			
			m_Address.Visible = true;

			m_Phone = new LabelNT(this.Rectangle, FontNT.TextFont, "");
			
			m_Phone.TextPosition = TextPositionNT.StandardLeft;

			m_Phone.BackgroundMode = PanelBaseBackgroundModeNT.CompletelyTransparent; 

			m_Phone.ForegroundColor = new ColorNT(InterfaceColorNT.ObjectInfoTextColor);
			
			m_Phone.Visible = true;

			m_ObjectInfo = new MapObjectNT();

            // The order of this array is the order the children are held in, with the background
            // panel listed first.
            this.ChildElements = new IGUIElement[]
            {	
				m_TextRectangle,
				m_TitleLabel,
				m_TitleLabel,
                m_CloseButton,
				m_BackButton,
                m_ShowOnMapButton,
				m_RouteActivationButton,
				m_IconKeeper,
				m_Name,
				m_Category,
				m_Address,
				m_Phone
            };
        }

        /// <summary>
        /// Disposes only the widgets this dialog created, not the object or mark point passed to
        /// StartUsing. Each field is nulled after disposal so that a repeated call skips it, and
        /// the base class is disposed last.
        /// </summary>
        public override void Dispose()
        {
			if (m_TextRectangle != null)
			{
				m_TextRectangle.Dispose();

				m_TextRectangle = null;
			}

			if (m_TitleLabel != null)
			{
				m_TitleLabel.Dispose();

				m_TitleLabel = null;
			}

			if (m_CloseButton != null)
			{
                // Unhooks the handler before disposal so the disposed button keeps no reference
                // back to this dialog.
                m_CloseButton.OnClickedEvent -= new OnClickedHandlerNT(this.CloseButton_OnClicked);

				m_CloseButton.Dispose();

				m_CloseButton = null;
			}

			if (m_BackButton != null)
			{
				m_BackButton.OnClickedEvent -= new OnClickedHandlerNT(this.BackButton_OnClicked);

				m_BackButton.Dispose();

				m_BackButton = null;
			}

			if (m_RouteActivationButton != null)
			{
				m_RouteActivationButton.OnClickedEvent -= new OnClickedHandlerNT(this.RouteActivationButton_OnClicked);

				m_RouteActivationButton.Dispose();

				m_RouteActivationButton = null;
			}

			if (m_ShowOnMapButton != null)
			{
				m_ShowOnMapButton.OnClickedEvent -= new OnClickedHandlerNT(this.ShowOnMapButton_OnClicked);

				m_ShowOnMapButton.Dispose();

				m_ShowOnMapButton = null;
			}

			if (m_IconKeeper != null)
			{
				m_IconKeeper.Dispose();

				m_IconKeeper = null;
			}

			if (m_Name != null)
			{
				m_Name.Dispose();

				m_Name= null;
			}

			if (m_Category != null)
			{
				m_Category.Dispose();

				m_Category = null;
			}

			if (m_Address != null)
			{
				m_Address.Dispose();

				m_Address = null;
			}

			if (m_Phone != null)
			{
				m_Phone.Dispose();

				m_Phone = null;
			}

			base.Dispose();
        }

        /// <summary>
        /// A map object takes priority: the mark point is used only when ObjectInfo is null. If
        /// both are null, no label or icon changes and the previous contents stay on screen. Both
        /// references are stored in every case.
        /// </summary>
        public void StartUsing(MapObjectNT ObjectInfo, MarkPointNT MarkPoint)
        { 
			m_ObjectInfo = ObjectInfo;

            m_MarkPoint = MarkPoint;

            if (m_ObjectInfo != null)
            {
                m_IconKeeper.Bitmap = m_ObjectInfo.Image;

                m_Name.Text = ObjectInfo.Name;

                // Avoids repeating the name as the category. For example, Name "Cafe", Information
                // "Cafe" and Information1 "Restaurant" gives the category "Restaurant". If both
                // fields equal the name, the category label keeps the text it already had.
                if (ObjectInfo.Name.CompareTo(ObjectInfo.Information) != 0)
                {
                    m_Category.Text = ObjectInfo.Information;
                }
                else if (ObjectInfo.Name.CompareTo(ObjectInfo.Information1) != 0)
                {
                    m_Category.Text = ObjectInfo.Information1;
                }

                // For a map object, Information2 fills the address slot and Information3 fills the
                // phone slot.
                m_Address.Text = ObjectInfo.Information2;

                m_Phone.Text = ObjectInfo.Information3;
            }
            else if (m_MarkPoint != null)
            {
                // A mark point has no phone, so that label is cleared, and the folder is shown in
                // the address slot.
                m_IconKeeper.Bitmap = m_MarkPoint.IconImage;

                m_Name.Text = m_MarkPoint.Name;

                m_Category.Text = m_MarkPoint.Description;

                m_Address.Text = m_MarkPoint.Folder;

                m_Phone.Text = string.Empty;
            }
        }

		public MapObjectNT ObjectInfo
		{
			get{return(m_ObjectInfo);}
		}

        public MarkPointNT MarkPoint
        {
            get { return (m_MarkPoint); }
        }

        /// <summary>
        /// Sizes the dialog to its parent and then positions every child from the shared layout
        /// tables and ListViewNT button locations. It also reloads the title and show-on-map
        /// captions from the localizer, so a language change appears after this runs.
        /// </summary>
        public override void CalculateChildLayout()
        {
            this.Rectangle = ParentRectangle;

            m_TitleLabel.Text = Localization.LocalizerNT.Localize("FULL_INFO_TITLE");

            m_TitleLabel.CalculateChildLayout();

            m_ShowOnMapButton.Text = Localization.LocalizerNT.Localize("OBJECT_INFO_SHOW_ON_MAP");

			m_BackButton.RelativeLocation = ListViewNT.AdditionalButtonLocation1;

			m_ShowOnMapButton.RelativeLocation = ListViewNT.AdditionalButtonLocation4;

			m_RouteActivationButton.RelativeLocation = ListViewNT.AdditionalButtonLocation5;

			m_CloseButton.RelativeLocation = LayoutNT.GetPosition(LayoutPositionsNT.STANDARD_CLOSE_BUTTON_POSITION);

            m_IconKeeper.Rectangle = LayoutNT.GetRectangle(LayoutRectanglesNT.OBJECT_INFO_ICON_RECTANGLE);
 
			m_TextRectangle.Rectangle = LayoutNT.GetRectangle(LayoutRectanglesNT.OBJECT_INFO_TEXT_RECTANGLE);

			m_Name.Rectangle = LayoutNT.GetRectangle(LayoutRectanglesNT.OBJECT_INFO_NAME_RECTANGLE);

			m_Category.Rectangle = LayoutNT.GetRectangle(LayoutRectanglesNT.OBJECT_INFO_CATEGORY_RECTANGLE);

			m_Address.Rectangle = LayoutNT.GetRectangle(LayoutRectanglesNT.OBJECT_INFO_ADDRESS_RECTANGLE);

			m_Phone.Rectangle = LayoutNT.GetRectangle(LayoutRectanglesNT.OBJECT_INFO_PHONE_RECTANGLE);
       }

        /// <summary>
        /// Rerunning the layout picks up new layout positions and localized captions after a
        /// settings change.
        /// </summary>
        public override void OnSettingsChanged()
        {
            CalculateChildLayout();
        }

        /// <summary>
        /// Forwards the press as the dialog's close event, passing on the click location and the
        /// long-click flag unchanged.
        /// </summary>
        private void CloseButton_OnClicked(object Sender, Point Location, bool LongClick)
        {
            this.OnCloseEvent.Fire(this, Location, LongClick);
        }

		private void BackButton_OnClicked(object Sender, Point Location, bool LongClick)
		{
			this.OnBackEvent.Fire(this, Location, LongClick);
		}

		private void RouteActivationButton_OnClicked(object Sender, Point Location, bool LongClick)
		{
			this.OnRouteActivationClickedEvent.Fire(this, Location, LongClick);
		}

        private void ShowOnMapButton_OnClicked(object Sender, Point Location, bool LongClick)
        {
            this.OnShowOnMapClickedEvent.Fire(this, Location, LongClick);
        }

        /// <summary>
        /// Built once from the interface colour table and shared by every instance; it is ready
        /// before any constructor uses it.
        /// </summary>
        private static readonly ColorNT INFO_BACKGROUND_COLOR = new ColorNT(InterfaceColorNT.ObjectInfoBackgroundColor);
    }
}
