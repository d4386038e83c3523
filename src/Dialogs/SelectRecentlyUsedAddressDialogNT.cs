/*
 * Shows the recently used addresses in a two-line list inside a content dialog and reports which
 * one the user picks. The caller passes the address list to Initialize. StartUsing then wraps each
 * entry for the list view and resets paging and selection, so Initialize must run first or
 * StartUsing reads a null list. Clicks are offered to the title label, the close button and the
 * list, in that order. A list selection fires OnItemClickedEvent, and its listeners read
 * SelectedMapAddress. The close button fires the inherited back event.
 */
using System;
using System.Drawing;
using ZenriTix.OBTATIX.FenteNor;
using ZenriTix.OBTATIX.FenteNor.BaseTypes;
using ZenriTix.OBTATIX.FenteNor.MapLibrary;
using ZenriTix.OBTATIX.FenteNor.WindowsCE;
using ZenriTix.OBTATIX.FenteNor.Localization;

namespace ZenriTix.OBTATIX.FenteNor.Dialogs
{
    public class SelectRecentlyUsedAddressDialogNT : ContentDialogNT
    {
        /// <summary>
        /// Stores the caller's list. It is read only in StartUsing, so entries added afterwards do
        /// not show until StartUsing is called again.
        /// </summary>
        private RecentlyUsedAddressListNT   m_RecentlyUsedAddressList = null;
        private ButtonNT                    m_CloseButton             = null;
        private TitleLabelNT                m_TitleLabel              = null;
        private DoubleLineListViewNT        m_AddressList             = null;

        /// <summary>
        /// Public event, fired with this dialog as sender whenever the list view reports a
        /// selection. Listeners then read SelectedMapAddress to get the chosen address.
        /// </summary>
        public ClickedEventNT OnItemClickedEvent = new ClickedEventNT();
        
        /// <summary>
        /// The children are not placed in ChildElements here, so this class forwards layout,
        /// drawing and clicks to each child itself.
        /// </summary>
        public SelectRecentlyUsedAddressDialogNT(Rectangle Rectangle, IRealApplicationNT IRealApplication) : base(false, Rectangle, IRealApplication)
        {
            m_CloseButton = new ButtonNT(this, ImageResourceNT.IDR_PNG_CLOSE_1, ImageResourceNT.IDR_PNG_CLOSE_3);
            m_CloseButton.OnClickedEvent += new OnClickedHandlerNT(CloseButton_OnClicked);
            m_CloseButton.Visible = true;

            // Starts with empty text because CalculateChildLayout sets the localized title, and
            // OnSettingsChanged calls it again to refresh the title.
            m_TitleLabel = new TitleLabelNT(TitleTypeNT.CloseTitle, String.Empty);

            m_AddressList = new DoubleLineListViewNT(ListViewNT.HighRectangle, FontNT.ListItemFont);
            // List repaint requests are passed to the application through
            // AddressList_OnInvalidate. Without this, changes inside the list would not be pushed
            // to the screen by this dialog.
            m_AddressList.OnInvalidateEvent += new OnClickedHandlerNT(AddressList_OnInvalidate);
            m_AddressList.OnItemSelectedEvent += new OnClickedHandlerNT(AddressList_OnItemSelected);
        }

        public void Initialize(RecentlyUsedAddressListNT RecentlyUsedAddressList)
        {
            m_RecentlyUsedAddressList = RecentlyUsedAddressList;
        }

        public override void Dispose()
        {
            if (m_TitleLabel != null)
            {
                m_TitleLabel.Dispose();
                m_TitleLabel = null;
            }

            if (m_AddressList != null)
            {
                // Removing a freshly created delegate works because delegates compare equal when
                // they have the same target and the same method.
                m_AddressList.OnInvalidateEvent -= new OnClickedHandlerNT(AddressList_OnInvalidate);
                m_AddressList.OnItemSelectedEvent -= new OnClickedHandlerNT(AddressList_OnItemSelected);
                m_AddressList.Dispose();
                m_AddressList = null;
            }
            
            base.Dispose();
        }
        
        
        
        /// <summary>
        /// Returns null when nothing is selected (index -1), which is the state right after
        /// StartUsing. The cast holds because StartUsing fills Values only with MapAddressValueNT
        /// items.
        /// </summary>
        public MapAddressNT SelectedMapAddress
        {
            get
            {
                int SelectedIndex = m_AddressList.SelectedIndex;
                if (SelectedIndex == -1)
                {
                    return null;
                }
                
                MapAddressValueNT MapAddressValue = (MapAddressValueNT)m_AddressList.Values[SelectedIndex];
                return MapAddressValue.MapAddress;
            }
        }

        public void StartUsing()
        {
            // The array is sized to the list's current count. For example, three addresses fill
            // Values[0] to Values[2], each wrapped with MapAddressTypeNT.None. An empty list gives
            // the view zero values.
            MapAddressValueNT[] Values = new MapAddressValueNT[m_RecentlyUsedAddressList.Count];
            for (int i = 0;i < m_RecentlyUsedAddressList.Count;i++)
            {
                Values[i] = new MapAddressValueNT(MapAddressTypeNT.None,  m_RecentlyUsedAddressList[i]);
            }
            
            m_AddressList.Values      = Values;
            // Resetting to page 1 with no selection keeps a reopened dialog from showing the
            // previous page or pick. SelectedMapAddress stays null until the user chooses a row.
            m_AddressList.CurrentPage = 1;
            m_AddressList.SelectedIndex = -1;
        }

        public override void CalculateChildLayout()
        {
            // The dialog always fills its parent's area.
            Rectangle = ParentRectangle;

            m_TitleLabel.Text = LocalizerNT.Localize("SELECT_RECENTLY_USED_ADDRESS_TITLE");
            m_TitleLabel.CalculateChildLayout();

            // Right-aligns the close button at the top. For example, a width of 480 and a 60-wide
            // button give x = 420, y = 0.
            m_CloseButton.RelativeLocation = new Point(Width - m_CloseButton.Width, 0);

            m_AddressList.Rectangle = ListViewNT.HighRectangle;
            m_AddressList.CalculateChildLayout();

            base.CalculateChildLayout();
        }

        public override void OnSettingsChanged()
        {
            CalculateChildLayout();
        }

        public override void Draw(BitmapNT SurfaceBitmap, Rectangle ScreenRectangle)
        {
            // A hidden dialog draws nothing. The base panel is painted first, so the title, button
            // and list appear on top of it.
            if (!Visible)
            {
                return;
            }

            base.Draw(SurfaceBitmap, ScreenRectangle);

            m_TitleLabel.Draw(SurfaceBitmap, ScreenRectangle);
            m_CloseButton.Draw(SurfaceBitmap, ScreenRectangle);
            m_AddressList.Draw(SurfaceBitmap, ScreenRectangle);
        }

        public override void DrawPressed(BitmapNT SurfaceBitmap, Rectangle ScreenRectangle, Point Location)
        {
            if (!Visible)
            {
                return;
            }

            base.DrawPressed(SurfaceBitmap, ScreenRectangle, Location);

            m_TitleLabel.DrawPressed(SurfaceBitmap, ScreenRectangle, Location);
            m_CloseButton.DrawPressed(SurfaceBitmap, ScreenRectangle, Location);
            m_AddressList.DrawPressed(SurfaceBitmap, ScreenRectangle, Location);
        }

        public override bool MouseClick(Point Location, bool LongClick)
        {
            // Returning false when hidden lets the click go elsewhere. Otherwise the first child
            // that claims the click ends the search, and unclaimed clicks fall through to the base
            // class.
            if (!Visible)
            {
                return false;
            }

            if (m_TitleLabel.MouseClick(Location, LongClick))
            {
                return(true);
            }

            if (m_CloseButton.MouseClick(Location, LongClick))
            {
                return true;
            }

            if (m_AddressList.MouseClick(Location, LongClick))
            {
                return true;
            }

            return base.MouseClick(Location, LongClick);
        }

        private void CloseButton_OnClicked(Object Sender, Point Location, bool LongClick)
        {
            OnBackEvent.Fire(this, Location, LongClick);
        }

        private void AddressList_OnInvalidate(Object Sender, Point Location, bool LongClick)
        {
            m_IRealApplication.OnInvalidate();
        }

        private void AddressList_OnItemSelected(Object Sender, Point Location, bool LongClick)
        {
            // Passes this dialog as the sender instead of the list view, so listeners can read
            // SelectedMapAddress from it.
            OnItemClickedEvent.Fire(this, Location, LongClick);
        }
    }
}
