/*
 * Shows a two-page settings dialog where the user picks a text language on page 0 and a voice
 * language on page 1, each from its own table view. The constructor builds the labels, arrow and
 * OK buttons and both tables, and loads the voice files and available languages, but the tables
 * get their rows and preselection only when UpdateTable is called. CalculateChildLayout uses
 * CurrentPage to set the caption, arrow enablement and which table is visible, and each arrow
 * click changes the page, relays out and requests a redraw. Pressing OK copies changed selections
 * into the shared settings singleton, saves user data only when something changed, and fires the
 * back event.
 */
#region Using Directives

using System.Drawing;

using ZenriTix.OBTATIX.FenteNor.BaseTypes;
using ZenriTix.OBTATIX.FenteNor;
using ZenriTix.OBTATIX.FenteNor.WindowsCE;


using ZenriTix.OBTATIX.FenteNor.Settings;
using ZenriTix.OBTATIX.FenteNor.Localization;
using ZenriTix.OBTATIX.FenteNor.Sound;
using ZenriTix.OBTATIX.FenteNor.Storage;

#endregion

namespace ZenriTix.OBTATIX.FenteNor.Dialogs
{
	/// <summary>
	/// Every child lives in a field and receives Draw, DrawPressed and MouseClick explicitly from
	/// this class, in the same fixed order each time.
	/// </summary>
	public class LanguageDialogNT : ContentDialogNT
	{
		#region  Fields

		/// <summary>
		/// Shared settings singleton; Culture and VoiceLanguage are read from and written to it
		/// directly.
		/// </summary>
		ApplicationSettingsNT		m_ApplicationSettings	= ApplicationSettingsNT.Instance;

		TitleLabelNT				m_TitleLabel			= null;
		SubtitleLabelNT				m_SubtitleLabel			= null;

		ButtonNT					m_LeftButton			= null;
		ButtonNT					m_RightButton			= null;
		ButtonNT					m_OkButton				= null;

		/// <summary>
		/// Zero-based page index, where 0 shows the text language table and 1 the voice table.
		/// </summary>
		int							m_CurrentPage			= 0;

		/// <summary>
		/// Loaded once in the constructor; UpdateTable may write a CultureLocalizedName back into
		/// these entries.
		/// </summary>
		LanguageNT[]				m_AvailableLanguage		= null;
		TableViewNT					m_TextLanguagesView		= null;

		VoiceFileInfoNT[]			m_AvailableVoiceLanguages = null;
		TableViewNT					m_VoiceLanguagesView	= null;

		#endregion

		#region  Properties

		public int CurrentPage
		{
			get { return m_CurrentPage; }
			set 
			{ 
				// Clamps instead of wrapping, so setting 2 gives 1 and setting -1 gives 0; the
				// arrow handlers rely on this at the ends.
				if(value > 1)
					m_CurrentPage = 1;
				else if(value < 0)
					m_CurrentPage = 0;
				else
					m_CurrentPage = value;
			}
		}

		#endregion

		#region  LanguageDialogNT(constructor)

		/// <summary>
		/// Every handler subscribed here is unsubscribed in Dispose before its child is disposed.
		/// </summary>
		public LanguageDialogNT(Rectangle rRectangle, IRealApplicationNT IRealApplication):base(false, rRectangle, PanelBackgroundBitmapsNT.PNG_SETT_BG, IRealApplication) 
		{			
			m_TitleLabel = new TitleLabelNT(TitleTypeNT.ScrollTitle, string.Empty);
			m_SubtitleLabel = new SubtitleLabelNT(SubtitleTypeNT.ScrollSubtitle, string.Empty);

			m_LeftButton =  new ButtonNT(this ,ImageResourceNT.IDR_PNG_ARR_BK_1 , ImageResourceNT.IDR_PNG_ARR_BK_3, ImageResourceNT.IDR_PNG_ARR_BK_4);
			m_LeftButton.OnClickedEvent += new OnClickedHandlerNT(LeftButton_OnClicked);
			m_LeftButton.Visible = true;
            
			m_RightButton =  new ButtonNT(this ,ImageResourceNT.IDR_PNG_ARR_NX_1 , ImageResourceNT.IDR_PNG_ARR_NX_3, ImageResourceNT.IDR_PNG_ARR_NX_4);
			m_RightButton.OnClickedEvent += new OnClickedHandlerNT(RightButton_OnClicked);
			m_RightButton.Visible = true;
            
			m_OkButton =  new ButtonNT(this ,ImageResourceNT.IDR_PNG_OK_1 , ImageResourceNT.IDR_PNG_OK_3);
			m_OkButton.OnClickedEvent += new OnClickedHandlerNT(OkButton_OnClicked);
			m_OkButton.Visible = true;

			m_TextLanguagesView = new TableViewNT(ListViewNT.StandardRectangle, FontNT.ButtonFont);
			m_TextLanguagesView.OnItemSelectedEvent += new OnClickedHandlerNT(TextLanguages_OnItemSelected);
			m_TextLanguagesView.OnInvalidateEvent += new OnClickedHandlerNT(TextLanguages_OnInvalidate);
			m_TextLanguagesView.MetalBar = ImageResourceNT.IDR_PNG_MTLE_BR;

			// The count is read again on each loop test, so both the array length and the loop
			// bound come from GetVoiceFilesNum.
			m_AvailableVoiceLanguages = new VoiceFileInfoNT[(int)SoundWrapperNT.Instance.GetVoiceFilesNum()];
			for(int i=0;i<(int)SoundWrapperNT.Instance.GetVoiceFilesNum();i++)
				m_AvailableVoiceLanguages[i] = SoundWrapperNT.Instance.GetVoiceFile(i);
			m_AvailableLanguage  = LocalizerNT.GetAvailableLanguages();

			m_VoiceLanguagesView = new TableViewNT(ListViewNT.StandardRectangle, FontNT.ButtonFont);
			m_VoiceLanguagesView.OnItemSelectedEvent += new OnClickedHandlerNT(VoiceLanguagesView_OnItemSelected);
			m_VoiceLanguagesView.OnInvalidateEvent += new OnClickedHandlerNT(VoiceLanguagesView_OnInvalidate);
			m_VoiceLanguagesView.MetalBar = ImageResourceNT.IDR_PNG_MTLE_BR;
		}
		#endregion

		#region  Destructor

		/// <summary>
		/// Each child is handled only while non-null and is then nulled, so a repeated call skips
		/// it; base.Dispose runs last.
		/// </summary>
		public override void Dispose()
		{
			if (m_TitleLabel != null)
			{
				m_TitleLabel.Dispose();
				m_TitleLabel = null;
			}

			if (m_SubtitleLabel != null)
			{
				m_SubtitleLabel.Dispose();
				m_SubtitleLabel = null;
			}			

			if (m_LeftButton != null)
			{
				// Removing with a freshly created delegate works because delegates compare equal
				// by target and method.
				m_LeftButton.OnClickedEvent -= new OnClickedHandlerNT(LeftButton_OnClicked);

				m_LeftButton.Dispose();
				m_LeftButton = null;
			}

			if (m_RightButton != null)
			{
				m_RightButton.OnClickedEvent -= new OnClickedHandlerNT(RightButton_OnClicked);

				m_RightButton.Dispose();
				m_RightButton = null;
			}

			if (m_OkButton != null)
			{
				m_OkButton.OnClickedEvent -= new OnClickedHandlerNT(OkButton_OnClicked);

				m_OkButton.Dispose();
				m_OkButton = null;
			}
			
			if(m_TextLanguagesView != null)
			{
				m_TextLanguagesView.OnItemSelectedEvent -= new OnClickedHandlerNT(TextLanguages_OnItemSelected);
				m_TextLanguagesView.OnInvalidateEvent -= new OnClickedHandlerNT(TextLanguages_OnInvalidate);

				m_TextLanguagesView.Dispose();
				m_TextLanguagesView = null;
			}

			if (m_VoiceLanguagesView != null)
			{
				m_VoiceLanguagesView.OnItemSelectedEvent -= new OnClickedHandlerNT(VoiceLanguagesView_OnItemSelected);
				m_VoiceLanguagesView.OnInvalidateEvent -= new OnClickedHandlerNT(VoiceLanguagesView_OnInvalidate);

				m_VoiceLanguagesView.Dispose();
				m_VoiceLanguagesView = null;
			}

			base.Dispose();
		}
		#endregion

		#region  UpdateTable

		/// <summary>
		/// Rebuilds both tables' rows and preselects the entries matching the current settings; it
		/// sets each table's own CurrentPage to 1 but leaves the dialog's page unchanged.
		/// </summary>
		public void UpdateTable()
		{
			TableItemValueNT[] flagItems = new TableItemValueNT[m_AvailableLanguage.Length];
			for(int i=0;i<flagItems.Length;i++)
			{	
				// The bitmap is disposed once the table item has been created from it.
				amBitmap bitmap = new amBitmap(m_AvailableLanguage[i].CultureFlag);
				Rectangle rect = new Rectangle(0,0, bitmap.Width, bitmap.Height);
				string val = m_AvailableLanguage[i].CultureLocalizedName;
				// An empty localized name is filled by localizing the language key in that entry's
				// own culture and cached on the entry, so later calls skip the lookup.
				if (val == string.Empty)
				{
					val = LocalizerNT.Localize("SETTINGS_LANGUAGE_LANGUAGE", m_AvailableLanguage[i].CultureID);
					m_AvailableLanguage[i].CultureLocalizedName = val;
				}
				flagItems[i] = new TableItemValueNT(bitmap, rect, val);
				bitmap.Dispose();
			}

			m_TextLanguagesView.Values = flagItems;
			m_TextLanguagesView.CurrentPage = 1;
			// Starting at -1 leaves no row selected if no CultureID equals the stored culture.
			m_TextLanguagesView.SelectedIndex = -1;
			for(int i =0;i<m_AvailableLanguage.Length;i++)
			{
				if(m_ApplicationSettings.Culture == m_AvailableLanguage[i].CultureID)
				{
					m_TextLanguagesView.SelectedIndex = i;
					break;
				}
			}
			// When the stored culture matches no language, it is cleared in the settings and the
			// search is repeated against the cleared value; if that also fails the selection stays
			// -1. The cleared value is not saved here.
			if(m_TextLanguagesView.SelectedIndex == -1)
			{
				m_ApplicationSettings.Culture = string.Empty;
				for(int i =0;i<m_AvailableLanguage.Length;i++)
				{
					if(m_ApplicationSettings.Culture == m_AvailableLanguage[i].CultureID)
					{
						m_TextLanguagesView.SelectedIndex = i;
						break;
					}
				}
			}
			
			TableItemValueNT[] voiceFlagItems = new TableItemValueNT[m_AvailableVoiceLanguages.Length];
			for(int i=0;i<voiceFlagItems.Length;i++)
			{				
				amBitmap bitmap = new amBitmap(m_AvailableVoiceLanguages[i].GetCountryFlag());
				Rectangle rect = new Rectangle(0, 0, bitmap.Width, bitmap.Height);
				string val = m_AvailableVoiceLanguages[i].GetFileDescription();
				voiceFlagItems[i] = new TableItemValueNT(bitmap, rect, val);
				bitmap.Dispose();
			}

			m_VoiceLanguagesView.Values = voiceFlagItems;
			m_VoiceLanguagesView.CurrentPage = 1;
			m_VoiceLanguagesView.SelectedIndex = -1;
			// The match uses the == operator between VoiceFileInfoNT values, so it follows
			// whatever equality that type defines.
			for(int i =0;i<m_AvailableVoiceLanguages.Length;i++)
				if(m_ApplicationSettings.VoiceLanguage == m_AvailableVoiceLanguages[i])
				{
					m_VoiceLanguagesView.SelectedIndex = i;
					break;
				}
		}
		#endregion

		#region  CalculateChildLayout

		/// <summary>
		/// Must run after any page change, since Draw does not look at CurrentPage; it also
		/// re-localizes the title and caption.
		/// </summary>
		public override void CalculateChildLayout()
		{	
			Rectangle = ParentRectangle;

			m_TitleLabel.Text = LocalizerNT.Localize("SETTINGS_LANGUAGE_TAB");
			m_TitleLabel.CalculateChildLayout();
			m_SubtitleLabel.CalculateChildLayout();

			// One-based page number for the caption: page 0 gives "… - 1/2" with left disabled and
			// right enabled, page 1 gives "… - 2/2" with the opposite.
			int cur = CurrentPage+1;
			int max = 2;
			
			string caption = string.Empty;
			if(cur == 1)
				caption = LocalizerNT.Localize("SETTINGS_TEXT_LANGUAGE_TITLE");
			else
				caption = LocalizerNT.Localize("SETTINGS_LANGUAGE_VOICE");

			m_SubtitleLabel.Text = caption + " - " + cur + "/" + max;

			m_LeftButton.Enable = cur > 1;
			m_RightButton.Enable = cur < max;

			m_LeftButton.RelativeLocation = LayoutNT.GetPosition(LayoutPositionsNT.STANDARD_LEFT_BUTTON_POSITION);
			m_RightButton.RelativeLocation = LayoutNT.GetPosition(LayoutPositionsNT.STANDARD_RIGHT_BUTTON_POSITION);
			m_OkButton.RelativeLocation = LayoutNT.GetPosition(LayoutPositionsNT.STANDARD_OK_BUTTON_POSITION);

			m_TextLanguagesView.Rectangle = ListViewNT.StandardRectangle;
			m_TextLanguagesView.CalculateChildLayout();
			m_VoiceLanguagesView.Rectangle = ListViewNT.StandardRectangle;
			m_VoiceLanguagesView.CalculateChildLayout();

			// The metal bar is picked by screen type each layout, replacing the one set in the
			// constructor.
			if((m_IRealApplication.ScreenType == HardwareScreenTypeNT.VERTICAL_RECTANGLE_SCREEN)||
				(m_IRealApplication.ScreenType == HardwareScreenTypeNT.SQUARE_SCREEN))
			{	
				m_TextLanguagesView.MetalBar = ImageResourceNT.IDR_PNG_MTL_BAR;
				m_VoiceLanguagesView.MetalBar = ImageResourceNT.IDR_PNG_MTL_BAR;
			}
			else
			{
				m_TextLanguagesView.MetalBar = ImageResourceNT.IDR_PNG_MTLE_BR;
				m_VoiceLanguagesView.MetalBar = ImageResourceNT.IDR_PNG_MTLE_BR;
			}

			// Only visibility differs between pages; both tables still receive every Draw,
			// DrawPressed and MouseClick call.
			if(CurrentPage == 0)
			{
				m_TextLanguagesView.Visible = true;
				m_VoiceLanguagesView.Visible = false;
			}
			else
			{
				m_TextLanguagesView.Visible = false;
				m_VoiceLanguagesView.Visible = true;
			}

			// Továbblép
			base.CalculateChildLayout();
		}
		#endregion

		#region  OnSettingsChanged override

		/// <summary>
		/// Relaying out re-reads the localized title and caption, so they follow a changed culture.
		/// </summary>
		public override void OnSettingsChanged()
		{			
			CalculateChildLayout();
		}
		#endregion

		#region  Draw override

		/// <summary>
		/// Drawing order sets stacking: base background first, then labels, buttons and the two
		/// tables.
		/// </summary>
		public override void Draw(BitmapNT SurfaceBitmap, Rectangle ScreenRectangle)
		{
			if (!Visible) { return; }			

			base.Draw(SurfaceBitmap, ScreenRectangle);
			m_TitleLabel.Draw(SurfaceBitmap, ScreenRectangle);
			m_SubtitleLabel.Draw(SurfaceBitmap, ScreenRectangle);
			
			m_LeftButton.Draw(SurfaceBitmap, ScreenRectangle);
			m_RightButton.Draw(SurfaceBitmap, ScreenRectangle);
			m_OkButton.Draw(SurfaceBitmap, ScreenRectangle);

			m_TextLanguagesView.Draw(SurfaceBitmap, ScreenRectangle);
			m_VoiceLanguagesView.Draw(SurfaceBitmap, ScreenRectangle);

		}
		#endregion

		#region  DrawPressed

		public override void DrawPressed(BitmapNT SurfaceBitmap, Rectangle ScreenRectangle, Point Location)
		{
			if(!Visible) {return;}

			base.DrawPressed(SurfaceBitmap, ScreenRectangle, Location);
			m_TitleLabel.DrawPressed(SurfaceBitmap, ScreenRectangle, Location);
			m_SubtitleLabel.DrawPressed(SurfaceBitmap, ScreenRectangle, Location);
			
			m_LeftButton.DrawPressed(SurfaceBitmap, ScreenRectangle, Location);
			m_RightButton.DrawPressed(SurfaceBitmap, ScreenRectangle, Location);
			m_OkButton.DrawPressed(SurfaceBitmap, ScreenRectangle, Location);

			m_TextLanguagesView.DrawPressed(SurfaceBitmap, ScreenRectangle, Location);
			m_VoiceLanguagesView.DrawPressed(SurfaceBitmap, ScreenRectangle, Location);
		}
		#endregion

		#region  MouseClick override

		/// <summary>
		/// The first child that reports handling the click ends the chain; the base is asked only
		/// if none did.
		/// </summary>
		public override bool MouseClick(Point Location, bool LongClick)
		{
			if (!Visible) { return false; }

			if (m_TitleLabel.MouseClick(Location, LongClick)) { return true; }
			if (m_SubtitleLabel.MouseClick(Location, LongClick)) { return true; }
			
			if (m_LeftButton.MouseClick(Location, LongClick)) { return true; }
			if (m_RightButton.MouseClick(Location, LongClick)) { return true; }
			if (m_OkButton.MouseClick(Location, LongClick)) { return true; }

			if (m_TextLanguagesView.MouseClick(Location, LongClick)) { return true; }
			if (m_VoiceLanguagesView.MouseClick(Location, LongClick)) { return true; }

			// Továbblép
			return base.MouseClick(Location, LongClick);
		}
		#endregion



		#region LeftButton_OnClicked implementation

		/// <summary>
		/// The setter clamps at 0; relayout updates caption, arrows and visible table before the
		/// redraw is requested.
		/// </summary>
		private void LeftButton_OnClicked(object Sender, Point Location, bool LongClick)
		{
			CurrentPage--;
			CalculateChildLayout();
			m_IRealApplication.OnInvalidate();
		}
		#endregion

		#region RightButton_OnClicked implementation

		/// <summary>
		/// The setter clamps at 1, so a click on the last page leaves the page unchanged.
		/// </summary>
		private void RightButton_OnClicked(object Sender, Point Location, bool LongClick)
		{
			CurrentPage++;
			CalculateChildLayout();
			m_IRealApplication.OnInvalidate();
		}
		#endregion

		#region OkButton_OnClicked implementation

		/// <summary>
		/// Voice is checked before text; either change sets toSave, so SaveUserData is called at
		/// most once per press.
		/// </summary>
		private void OkButton_OnClicked(object Sender, Point Location, bool LongClick)
        {
			bool toSave = false;

			// A negative SelectedIndex, as UpdateTable leaves when nothing matched, skips the
			// voice update.
			if(m_VoiceLanguagesView.SelectedIndex >= 0 && m_VoiceLanguagesView.SelectedIndex <= m_AvailableVoiceLanguages.Length)
				if(m_ApplicationSettings.VoiceLanguage != m_AvailableVoiceLanguages[m_VoiceLanguagesView.SelectedIndex])
				{
					toSave = true;
					m_ApplicationSettings.VoiceLanguage = m_AvailableVoiceLanguages[m_VoiceLanguagesView.SelectedIndex];
				}

			// Only a CultureID differing from the stored culture is written, so reconfirming the
			// current language does not trigger a save.
			if((m_TextLanguagesView.SelectedIndex >= 0)&&(m_TextLanguagesView.SelectedIndex <= m_AvailableLanguage.Length))
				if((m_ApplicationSettings.Culture != m_AvailableLanguage[m_TextLanguagesView.SelectedIndex].CultureID))
				{
					toSave=true;
					m_ApplicationSettings.Culture = m_AvailableLanguage[m_TextLanguagesView.SelectedIndex].CultureID;
				}
			if(toSave == true)
			{
				toSave = false;
				StorageNT.Instance.SaveUserData();
			}

			// The back event fires whether or not anything changed or was saved.
			OnBackEvent.Fire(this, Location, LongClick);
		}
		#endregion

		#region TextLanguagesView_OnItemSelected implementation

		/// <summary>
		/// Selecting a row only requests a redraw; the choice reaches the settings only when OK is
		/// pressed.
		/// </summary>
		private void TextLanguages_OnItemSelected(object Sender, Point Location, bool LongClick)
		{
			m_IRealApplication.OnInvalidate();
		}
		#endregion

		#region TextLanguagesView_OnInvalidate implementation

		/// <summary>
		/// Forwards the table's own invalidation request to the application.
		/// </summary>
		private void TextLanguages_OnInvalidate(object Sender, Point Location, bool LongClick)
		{
			m_IRealApplication.OnInvalidate();
		}
		#endregion

		#region VoiceLanguagesView_OnItemSelected implementation

		/// <summary>
		/// Same as text selection: redraw only, no settings change until OK.
		/// </summary>
		private void VoiceLanguagesView_OnItemSelected(object Sender, Point Location, bool LongClick)
		{
			m_IRealApplication.OnInvalidate();
		}
		#endregion


		#region VoiceLanguagesView_OnInvalidate implementation

		private void VoiceLanguagesView_OnInvalidate(object Sender, Point Location, bool LongClick)
		{
			m_IRealApplication.OnInvalidate();
		}
		#endregion

	}
}
