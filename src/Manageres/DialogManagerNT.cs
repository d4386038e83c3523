/*
 * Drives the stack of full-screen dialogs shown over the map. A DialogManagerStateStackNT holds
 * the path of open states, and the m_Dialogs table maps each state, by its numeric value, to a
 * StateDescriptionNT that wraps one dialog with its click bindings and optional open and close
 * hooks. Every transition follows the same order: CloseCurrentState hides the dialog on top, the
 * stack is pushed, popped or reset, and OpenCurrentState shows the new top or, for the four map
 * modes at the bottom, raises OnForceUpdateMapEvent. Callers must run Initialize, then OnStart,
 * which builds the dialogs and attaches handlers, and finally OnStop, which detaches and disposes
 * them. Dialog clicks land in the private handlers below, which move between states, pass data
 * between dialogs through shared fields, and drive navigation or raise the public events.
 */
using System;
using System.Drawing;

using LocalOpenNETCF.Drawing;

using ZenriTix.OBTATIX.FenteNor;
using ZenriTix.OBTATIX.FenteNor.WindowsCE;
using ZenriTix.OBTATIX.FenteNor.BaseTypes;
using ZenriTix.OBTATIX.FenteNor.Collections;
using ZenriTix.OBTATIX.FenteNor.MapLibrary;
using ZenriTix.OBTATIX.FenteNor.Settings;
using ZenriTix.OBTATIX.FenteNor.Sound;
using ZenriTix.OBTATIX.FenteNor.Navigation;

using ZenriTix.OBTATIX.FenteNor.Localization;

using ZenriTix.OBTATIX.FenteNor.Dialogs;

namespace ZenriTix.OBTATIX.FenteNor.Manageres
{
	/// <summary>
	/// Implements IContentPanelManager, so the host reaches painting, input, timers and mode
	/// changes through the explicit interface members. OnMousePressed, the properties and the
	/// volume methods are public members the host may call directly.
	/// </summary>
	public class DialogManagerNT : IContentPanelManager
	{
		/// <summary>
		/// Pairs one dialog event with the handler this manager wants on it. This lets a whole
		/// dialog's wiring be listed as data in the m_Dialogs table and switched on or off in one
		/// loop.
		/// </summary>
		private class StateEventDescriptionNT
		{
			private ClickedEventNT						m_Event					=	null;
			private OnClickedHandlerNT					m_Handler				=	null;

			public StateEventDescriptionNT(ClickedEventNT eClickedEvent, OnClickedHandlerNT ochOnClickedHandler)
			{
				m_Event					=	eClickedEvent;
				m_Handler				=	ochOnClickedHandler;
			}

			/// <summary>
			/// Adds the stored handler to the stored event value with +=. OnStart reaches this once
			/// per entry through StateDescriptionNT.Attach, and OnStop undoes it through Detach.
			/// </summary>
			public void Attach()
			{
				m_Event					+=	m_Handler;
			}

			public void Detach()
			{
				m_Event					-=	m_Handler;
			}
		}


		/// <summary>
		/// Argument-less hooks run by StateDescriptionNT.Visible when its dialog becomes shown or
		/// hidden.
		/// </summary>
		private delegate void				OnStatePreOpenHandlerNT();
		private delegate void				OnStatePostCloseHandlerNT();

		/// <summary>
		/// One row of the state table: the dialog for a state (null for the map modes), its event
		/// bindings and optional hooks. Every member checks for a null dialog, so the same calls
		/// can be made on every row without special cases.
		/// </summary>
		private class StateDescriptionNT
		{
			/// <summary>
			/// One instance shared by all four map-mode rows. With no dialog, drawing, layout and
			/// attaching do nothing, MouseClick answers false and Visible stays false.
			/// </summary>
			private static StateDescriptionNT		m_Empty						=	null;

			static StateDescriptionNT()
			{
				m_Empty					=	new StateDescriptionNT((OnStatePreOpenHandlerNT)	null,
																	   null,
																	   (OnStatePostCloseHandlerNT) null,
																	   null);
			}

			public static StateDescriptionNT		Empty
			{
				get
				{
					return m_Empty;
				}
			}

			/// <summary>
			/// The first convenience constructor takes a ready list of bindings, which may be null
			/// for a dialog with nothing beyond back and close. The second wraps a single event and
			/// handler in a one-item list. Neither sets hooks.
			/// </summary>
			public StateDescriptionNT(ContentDialogNT cdContentDialog, StateEventDescriptionNT[] sedDescriptions)
				: this((OnStatePreOpenHandlerNT) null, cdContentDialog, (OnStatePostCloseHandlerNT) null, sedDescriptions)
			{
			}

			public StateDescriptionNT(ContentDialogNT cdContentDialog, ClickedEventNT eClickedEvent, OnClickedHandlerNT ochOnClickedHandler)
				: this((OnStatePreOpenHandlerNT) null, cdContentDialog, (OnStatePostCloseHandlerNT) null, eClickedEvent, ochOnClickedHandler)
			{
			}

			public StateDescriptionNT(OnStatePreOpenHandlerNT preHandler, ContentDialogNT cdContentDialog, OnStatePostCloseHandlerNT postHandler, ClickedEventNT eClickedEvent, OnClickedHandlerNT ochOnClickedHandler)
				: this(preHandler, cdContentDialog, postHandler, new StateEventDescriptionNT[]{new StateEventDescriptionNT(eClickedEvent, ochOnClickedHandler)})
			{
			}

			private OnStatePreOpenHandlerNT			m_PreOpen					=	null;

			private ContentDialogNT					m_ContentDialog				=	null;

			private OnStatePostCloseHandlerNT		m_PostClose					=	null;

			private StateEventDescriptionNT[]		m_StateEventDescriptions	=	null;

			public StateDescriptionNT(OnStatePreOpenHandlerNT preHandler, ContentDialogNT cdContentDialog, OnStatePostCloseHandlerNT postHandler, StateEventDescriptionNT[] sedDescriptions)
			{
				m_PreOpen				=	preHandler;

				m_ContentDialog			=	cdContentDialog;

				m_PostClose				=	postHandler;

				m_StateEventDescriptions
										=	sedDescriptions;
			}

			public ContentDialogNT			ContentDialog
			{
				get
				{
					return m_ContentDialog;
				}
			}

			/// <summary>
			/// Reads Rectangle.Empty for the empty row, and writes to it are dropped.
			/// </summary>
			public Rectangle		ParentRectangle
			{
				get
				{
					if(m_ContentDialog == null)
					{
						return Rectangle.Empty;
					}

					return m_ContentDialog.ParentRectangle;
				}
				set
				{
					if(m_ContentDialog != null)
					{
						m_ContentDialog.ParentRectangle
										=	value;
					}
				}
			}

			public void CalculateChildLayout()
			{
				if(m_ContentDialog != null)
				{
					m_ContentDialog.CalculateChildLayout();
				}
			}

			public void OnSettingsChanged()
			{
				if (m_ContentDialog != null)
				{
					m_ContentDialog.OnSettingsChanged();
				}
			}

			public void Draw(BitmapNT SurfaceBitmap, Rectangle ScreenRectangle)
			{
				if(m_ContentDialog != null)
				{
					m_ContentDialog.Draw(SurfaceBitmap, ScreenRectangle);
				}
			}

			public void DrawPressed(BitmapNT SurfaceBitmap, Rectangle ScreenRectangle, Point Location)
			{
				if(m_ContentDialog != null)
				{
					m_ContentDialog.DrawPressed(SurfaceBitmap, ScreenRectangle, Location);
				}
			}

			public bool MouseClick(Point Location, bool LongClick)
			{
				if(m_ContentDialog == null)
				{
					return false;
				}

				return m_ContentDialog.MouseClick(Location, LongClick);
			}

			/// <summary>
			/// The setter acts only on a real change. From hidden to shown it sets the dialog
			/// visible and then runs the pre-open hook. From shown to hidden it hides the dialog
			/// and then runs the post-close hook. Setting the value it already has runs no hook, so
			/// hiding an already hidden dialog never fires PostClose.
			/// </summary>
			public bool Visible
			{
				get
				{
					if(m_ContentDialog == null)
					{
						return false;
					}

					return m_ContentDialog.Visible;
				}
				set
				{
					if(m_ContentDialog == null)
					{
						return;
					}

					if(m_ContentDialog.Visible == false && value == true)
					{
						m_ContentDialog.Visible
										=	value;

						if(m_PreOpen != null)
						{
							m_PreOpen();
						}
					}

					else if(m_ContentDialog.Visible == true && value == false)
					{
						m_ContentDialog.Visible
										=	value;

						if (m_PostClose != null)
						{
							m_PostClose();
						}
					}
				}
			}

			/// <summary>
			/// The parameterless forms pass nulls, so they touch only the row's own bindings and
			/// never the shared back, close and close-all handlers.
			/// </summary>
			public void Attach()
			{
				Attach(null, null, null);
			}

			/// <summary>
			/// Adds the shared navigation handlers to the dialog's back, close and close-all events
			/// when they are given, then attaches the row's own bindings. A null binding list means
			/// the dialog only has the shared handlers. The empty row returns at once.
			/// </summary>
			public void Attach(OnClickedHandlerNT ochBack, OnClickedHandlerNT ochClose, OnClickedHandlerNT ochCloseAll)
			{
				if (m_ContentDialog == null)
				{
					return;
				}

				if(ochBack != null)
				{
					m_ContentDialog.OnBackEvent		+=	ochBack;
				}

				if (ochClose != null)
				{
					m_ContentDialog.OnCloseEvent	+=	ochClose;
				}

				if (ochCloseAll != null)
				{
					m_ContentDialog.OnCloseAllEvent	+=	ochCloseAll;
				}

				if (m_StateEventDescriptions == null)
				{
					return;
				}

				for (int i = 0; i < m_StateEventDescriptions.Length; i++)
				{
					m_StateEventDescriptions[i].Attach();
				}
			}

			public void Detach()
			{
				Detach(null, null, null);
			}

			/// <summary>
			/// Must receive the same handler methods that Attach got. Delegates made from the same
			/// method on the same object compare equal, so -= removes what += added.
			/// </summary>
			public void Detach(OnClickedHandlerNT ochBack, OnClickedHandlerNT ochClose, OnClickedHandlerNT ochCloseAll)
			{
				if (m_ContentDialog == null)
				{
					return;
				}

				if(ochBack != null)
				{
					m_ContentDialog.OnBackEvent		-=	ochBack;
				}

				if (ochClose != null)
				{
					m_ContentDialog.OnCloseEvent	-=	ochClose;
				}

				if (ochCloseAll != null)
				{
					m_ContentDialog.OnCloseAllEvent	-=	ochCloseAll;
				}

				if (m_StateEventDescriptions == null)
				{
					return;
				}

				for (int i = 0; i < m_StateEventDescriptions.Length; i++)
				{
					m_StateEventDescriptions[i].Detach();
				}
			}
		}


		/// <summary>
		/// Each public event is an explicit add/remove pair over a private event field. The
		/// handlers below raise the private field only after a null check, so raising with no
		/// subscribers does nothing. Subscribers get this manager as sender, except where a
		/// dialog's sender is passed on.
		/// </summary>
		private event OnClickedHandlerNT			m_SwitchToMeasurementStateClicked			=	null;
		public event OnClickedHandlerNT				OnSwitchToMeasurementStateClickedEvent
		{
			add
			{
				m_SwitchToMeasurementStateClicked			+=	value;
			}
			remove
			{
				m_SwitchToMeasurementStateClicked			-=	value;
			}
		}

		private event OnClickedHandlerNT			m_SwitchToFindingLocationStateClicked		=	null;
		public event OnClickedHandlerNT				OnSwitchToFindingLocationStateClickedEvent
		{
			add
			{
				m_SwitchToFindingLocationStateClicked		+=	value;
			}
			remove
			{
				m_SwitchToFindingLocationStateClicked		-=	value;
			}
		}

		private event OnHandlerNT					m_SwitchApplicationIntoWaitingMode			=	null;
		public event OnHandlerNT					OnSwitchApplicationIntoWaitingModeEvent
		{
			add
			{
				m_SwitchApplicationIntoWaitingMode			+=	value;
			}
			remove
			{
				m_SwitchApplicationIntoWaitingMode			-=	value;
			}
		}

		private event OnHandlerNT					m_SwitchApplicationBackFromWaitingMode		=	null;
		public event OnHandlerNT					OnSwitchApplicationBackFromWaitingModeEvent
		{
			add
			{
				m_SwitchApplicationBackFromWaitingMode		+=	value;
			}
			remove
			{
				m_SwitchApplicationBackFromWaitingMode		-=	value;
			}
		}

		/// <summary>
		/// Raised after Accept in the mark editor. This event fires when the edited mark was new,
		/// and OnExistingMarkPointChangedEvent fires when it already existed. Subscribers read the
		/// result from MarkEditorDialogMarkPoint.
		/// </summary>
		private event OnClickedHandlerNT			m_NewMarkPointChanged						=	null;
		public event OnClickedHandlerNT				OnNewMarkPointChangedEvent
		{
			add
			{
				m_NewMarkPointChanged						+=	value;
			}
			remove
			{
				m_NewMarkPointChanged						-=	value;
			}
		}

		private event OnClickedHandlerNT			m_ExistingMarkPointChanged					=	null;
		public event OnClickedHandlerNT				OnExistingMarkPointChangedEvent
		{
			add
			{
				m_ExistingMarkPointChanged					+=	value;
			}
			remove
			{
				m_ExistingMarkPointChanged					-=	value;
			}
		}

		private event OnClickedHandlerNT			m_ShowRouteClicked							=	null;
		public event OnClickedHandlerNT				OnShowRouteClickedEvent
		{
			add
			{
				m_ShowRouteClicked							+=	value;
			}
			remove
			{
				m_ShowRouteClicked							-=	value;
			}
		}

		/// <summary>
		/// Raised only after RecenterMapLocation has been set, so subscribers can read that
		/// property for the point to center on.
		/// </summary>
		private event OnClickedHandlerNT			m_RecenterMapClicked						=	null;
		public event OnClickedHandlerNT				OnRecenterMapClickedEvent
		{
			add
			{
				m_RecenterMapClicked						+=	value;
			}
			remove
			{
				m_RecenterMapClicked						-=	value;
			}
		}

		/// <summary>
		/// Raised from OnMousePressed when the keyboard dialog is under the press, always with
		/// LongClick false.
		/// </summary>
		private event OnClickedHandlerNT			m_Pressed									=	null;
		public event OnClickedHandlerNT				OnPressedEvent
		{
			add
			{
				m_Pressed									+=	value;
			}
			remove
			{
				m_Pressed									-=	value;
			}
		}

		/// <summary>
		/// Raised by OpenCurrentState whenever one of the four map modes comes to the top, so the
		/// map is redrawn once no dialog covers it.
		/// </summary>
		private event OnHandlerNT					m_ForceUpdateMap							=	null;
		public event OnHandlerNT					OnForceUpdateMapEvent
		{
			add
			{
				m_ForceUpdateMap							+=	value;
			}
			remove
			{
				m_ForceUpdateMap							-=	value;
			}
		}


		/// <summary>
		/// Set by Initialize and handed to the dialogs in OnStart. OnStart reads them, so
		/// Initialize must come first.
		/// </summary>
		IRealApplicationNT		m_IRealApplication		=	null;
		NavigationNT			m_Navigation			=	null;
		MarkListNT				m_MarkList				=	null;
		SoundWrapperNT			m_SoundWrapper			=	null;

		RecentlyUsedAddressListNT		m_RecentlyUsedAddressList
																=	null;

		RecentlyUsedCategoryListNT		m_RecentlyUsedCategoryList
																=	null;

		/// <summary>
		/// Path of open states, with the state whose dialog is shown on top. After any reset the
		/// bottom item is one of the map modes. The constructor seeds it with NavigationMode, so
		/// State is valid before OnStart.
		/// </summary>
		DialogManagerStateStackNT		m_StateStack			=	null;
		/// <summary>
		/// Indexed by the numeric value of DialogManagerStateNT: CloseCurrentState and
		/// OpenCurrentState read m_Dialogs[(int) Current]. The table built in OnStart must
		/// therefore follow the enum's order exactly, or the wrong dialog would be shown or hidden.
		/// </summary>
		StateDescriptionNT[]			m_Dialogs				=	null;

		/// <summary>
		/// Each dialog is created once in OnStart and lives until OnStop. States only change its
		/// visibility, so a dialog keeps its contents between visits unless a handler calls its
		/// StartUsing again.
		/// </summary>
		MainMenuDialogNT				m_MainMenuDialog		=	null;
		MarkEditorDialogNT				m_MarkEditorDialog		=	null;
		KeyboardDialogNT				m_KeyboardDialog		=	null;
		SelectIconDialogNT				m_SelectIconDialog		=	null;
		FullInfoDialogNT				m_FullInfoDialog		=	null;
		RouteDialogNT					m_RouteDialog			=	null;
		SearchAddressDialogNT			m_SearchAddressDialog	=	null;
		SelectCountryDialogNT			m_SelectCountryDialog	=	null;
		CityListDialogNT				m_CityListDialog		=	null;
		ZipListDialogNT					m_ZipListDialog			=	null;
		AddressListDialogNT				m_AddressListDialog		=	null;
		SelectRecentlyUsedAddressDialogNT
										m_SelectRecentlyUsedAddressDialog
																=	null;
		WalkwayOptionDialogNT			m_WalkwayOptionDialog	=	null;
		SelectPOICategoryDialogNT		m_SelectPOICategoryDialog
																=	null;
		TurnDetailsDialogNT				m_TurnDetailsList		=	null;
		MarkListDialogNT				m_MarkListDialog		=	null;
		SettingsMenuDialogNT			m_SettingsMenuDialog	=	null;
		UserPreferencesDialogNT			m_UserPreferencesDialog	=	null;
		CommonSettingsDialogNT			m_CommonSettingsDialog	=	null;
		FindPOIDialogNT					m_FindPOIDialog			=	null;
		GPSPageDialogNT					m_GPSPageDialog			=	null;
		LanguageDialogNT				m_LanguageDialog		=	null;
		ObjectInfoDialogNT				m_ObjectInfoDialog		=	null;
		WTGDialogNT						m_WTGDialog				=	null;
		WarningPageDialogNT				m_WarningPageDialog		=	null;
		MapIconsDialogNT				m_MapIconsDialog		=	null;
		SystemInfoDialogNT				m_SystemInfoDialog		=	null;
		DebugDialogNT					m_DebugDialog			=	null;
		ShowOnMapDialogNT				m_ShowOnMapDialog		=	null;
		KeyAssignDialogNT				m_KeyAssignDialog		=	null;
		EditTripDialogNT				m_EditTripDialog		=	null;
		DetourDialogNT					m_DetourDialog			=	null;



		/// <summary>
		/// The mark being edited, as the original object, and whether it is new. The editor works
		/// on a separate MarkPointNT built from it. Changes reach this object only through CopyFrom
		/// in Accept, so Discard leaves it untouched.
		/// </summary>
		bool							m_IsMarkEditorDialogMarkPointNew
																=	false;
		MarkPointNT						m_MarkEditorDialogMarkPoint
																=	null;


		/// <summary>
		/// The folder being named in the keyboard. When the flag is true it is a new folder object
		/// not yet in the folder list; otherwise it is an existing folder to rename.
		/// KeyboardDialog_OnAccepted reads both fields.
		/// </summary>
		bool							m_IsMarkListDialogMarkFolderNew
																=	false;
		MarkFolderNT					m_MarkListDialogMarkFolder
																=	null;

		/// <summary>
		/// Tells KeyboardDialog_OnAccepted whether the typed text goes to the mark's description
		/// (true) or its name (false). The two editor handlers set it just before they open the
		/// keyboard.
		/// </summary>
		bool							m_MarkEditorIsDescriptionPerformed
																=	false;
		/// <summary>
		/// The point the map should center on, written just before OnRecenterMapClickedEvent is
		/// raised. Map addresses and map objects are stored here directly as LocationNT.
		/// </summary>
		LocationNT						m_RecenterMapLocation	=	null;

		/// <summary>
		/// Picture button placed on the keyboard while a folder name is typed; clicking it opens
		/// the folder icon picker. Whenever it is replaced, the old button is unhooked and disposed
		/// first, so a stale button cannot raise the handler.
		/// </summary>
		ButtonNT						m_ChangeFolderIcon		=	null;

		/// <summary>
		/// The state the Close button returns to. The SelectPOICategory and ObjectInfo rows switch
		/// it to WTGDialog while they are open and back to MainMenuDialog when they close, so Close
		/// from those dialogs leaves the user in the WTG dialog.
		/// </summary>
		DialogManagerStateNT			m_BaseState				=	DialogManagerStateNT.MainMenuDialog;


		/// <summary>
		/// Before OnStart the stack exists but m_Dialogs is null, so only State and IsVisible can
		/// be used.
		/// </summary>
		public DialogManagerNT()
		{
			m_StateStack		=	new DialogManagerStateStackNT();
			m_StateStack.ResetStackToSingleValue(DialogManagerStateNT.NavigationMode);
		}

		/// <summary>
		/// Only stores the shared services. No dialog exists yet and nothing is subscribed until
		/// OnStart.
		/// </summary>
		public void Initialize(IRealApplicationNT IRealApplication, NavigationNT Navigation, MarkListNT MarkList,
			RecentlyUsedAddressListNT RecentlyUsedAddressList, RecentlyUsedCategoryListNT RecentlyUsedCategoryList,
			SoundWrapperNT SoundWrapper)
		{
			m_IRealApplication	=	IRealApplication;
			m_Navigation		=	Navigation;
			m_MarkList			=	MarkList;
			m_RecentlyUsedAddressList
								=	RecentlyUsedAddressList;
			m_RecentlyUsedCategoryList
								=	RecentlyUsedCategoryList;
			m_SoundWrapper		=	SoundWrapper;			
		}

		/// <summary>
		/// Returns None for a row without a dialog, so the map-mode rows never end the search in
		/// OnLongStaying.
		/// </summary>
		private MouseStayingActionResultNT OnLongStayingHelper(StateDescriptionNT sdDescription, Point Location)
		{
			if (sdDescription.ContentDialog == null)
			{
				return MouseStayingActionResultNT.None;
			}

			return OnLongStayingHelper(sdDescription.ContentDialog, Location);
		}

		/// <summary>
		/// Passes the hold to the panel. On Terminate the screen is invalidated before the result
		/// is returned, so the host redraws whatever the panel ended.
		/// </summary>
		private MouseStayingActionResultNT OnLongStayingHelper(PanelBaseNT Panel, Point Location)
		{
			MouseStayingActionResultNT	msar	=	Panel.MouseStaying(Location);

			if (msar == MouseStayingActionResultNT.Terminate)
			{
				m_IRealApplication.OnInvalidate();
			}

			return msar;
		}

		public bool IsMarkEditorDialogMarkPointNew
		{
			get
			{
				return m_IsMarkEditorDialogMarkPointNew;
			}
			set
			{
				m_IsMarkEditorDialogMarkPointNew	=	value;
			}
		}

		public MarkPointNT MarkEditorDialogMarkPoint
		{
			get
			{
				return m_MarkEditorDialogMarkPoint;
			}
			set
			{
				m_MarkEditorDialogMarkPoint			=	value;
			}
		}

		public bool IsMarkListDialogMarkFolderNew
		{
			get
			{
				return m_IsMarkListDialogMarkFolderNew;
			}
			set
			{
				m_IsMarkListDialogMarkFolderNew		=	value;
			}
		}

		public MarkFolderNT MarkListDialogMarkFolder
		{
			get
			{
				return m_MarkListDialogMarkFolder;
			}
			set
			{
				m_MarkListDialogMarkFolder			=	value;
			}
		}

		/// <summary>
		/// Passes straight through to the full-info dialog, so it throws before OnStart and after
		/// OnStop.
		/// </summary>
		public LocationNT FullInfoDialogLocation
		{
			get
			{
				return m_FullInfoDialog.FullInfoLocation;
			}
			set
			{
				m_FullInfoDialog.FullInfoLocation	=	value;
			}
		}

		public LocationNT RecenterMapLocation
		{
			get
			{
				return m_RecenterMapLocation;
			}
			set
			{
				m_RecenterMapLocation				=	value;
			}
		}



		#region IContentPanelManager Members

		/// <summary>
		/// Builds everything in a fixed order. All dialogs come first, because the table below
		/// reads their events. Next, the dialogs that need services get Initialize, then comes the
		/// routing subscription, then the state table. Last, every row is attached with the three
		/// shared handlers.
		/// </summary>
		void IContentPanelManager.OnStart(GraphicsEx RealGraphics, Rectangle RealRectangle)
		{
			m_MainMenuDialog						=	new MainMenuDialogNT(RealRectangle, m_IRealApplication);
			m_MarkEditorDialog						=	new MarkEditorDialogNT(RealRectangle, m_IRealApplication);
			m_KeyboardDialog						=	new KeyboardDialogNT(RealRectangle, m_IRealApplication);
			m_SelectIconDialog						=	new SelectIconDialogNT(RealRectangle, m_IRealApplication);
			m_FullInfoDialog						=	new FullInfoDialogNT(RealRectangle, m_IRealApplication);
			m_RouteDialog							=	new RouteDialogNT(RealRectangle, m_IRealApplication);
			m_SearchAddressDialog					=	new SearchAddressDialogNT(RealRectangle, m_IRealApplication);
			m_SelectCountryDialog					=	new SelectCountryDialogNT(RealRectangle, m_IRealApplication);
			m_CityListDialog						=	new CityListDialogNT(RealRectangle, m_IRealApplication);
			m_ZipListDialog							=	new ZipListDialogNT(RealRectangle, m_IRealApplication);
			m_AddressListDialog						=	new AddressListDialogNT(RealRectangle, m_IRealApplication);
			m_SelectRecentlyUsedAddressDialog		=	new SelectRecentlyUsedAddressDialogNT(RealRectangle, m_IRealApplication);
			m_WalkwayOptionDialog					=	new WalkwayOptionDialogNT(RealRectangle, m_IRealApplication);
			m_SelectPOICategoryDialog				=	new SelectPOICategoryDialogNT(RealRectangle, m_IRealApplication);
			m_TurnDetailsList						=	new TurnDetailsDialogNT(RealRectangle, m_IRealApplication);
			m_MarkListDialog						=	new MarkListDialogNT(RealRectangle, m_IRealApplication);
			m_SettingsMenuDialog					=	new SettingsMenuDialogNT(RealRectangle, m_IRealApplication);
			m_UserPreferencesDialog					=	new UserPreferencesDialogNT(RealRectangle, m_IRealApplication);
			m_CommonSettingsDialog					=	new CommonSettingsDialogNT(RealRectangle, m_IRealApplication);
			m_FindPOIDialog							=	new FindPOIDialogNT(RealRectangle, m_IRealApplication);
			m_GPSPageDialog							=	new GPSPageDialogNT(RealRectangle, m_IRealApplication);
			m_LanguageDialog						=	new LanguageDialogNT(RealRectangle, m_IRealApplication);
			m_ObjectInfoDialog						=	new ObjectInfoDialogNT(RealRectangle, m_IRealApplication);
			m_WTGDialog								=	new WTGDialogNT(RealRectangle, m_IRealApplication);
			m_WarningPageDialog						=	new WarningPageDialogNT(RealRectangle, m_IRealApplication);
			m_MapIconsDialog						=	new MapIconsDialogNT(RealRectangle, m_IRealApplication);
			m_SystemInfoDialog						=	new SystemInfoDialogNT(RealRectangle, m_IRealApplication);
			m_DebugDialog							=	new DebugDialogNT(RealRectangle, m_IRealApplication);
			m_ShowOnMapDialog						=	new ShowOnMapDialogNT(RealRectangle, m_IRealApplication);
			m_KeyAssignDialog						=	new KeyAssignDialogNT(RealRectangle, m_IRealApplication);
			m_EditTripDialog						=	new EditTripDialogNT(RealRectangle, m_IRealApplication);
			m_DetourDialog							=	new DetourDialogNT(RealRectangle, m_IRealApplication);

			m_MainMenuDialog.Initialize(m_MarkList);
			m_MarkEditorDialog.Initialize(m_Navigation);
			// The keyboard is initialized with the real graphics object rather than a service.
			m_KeyboardDialog.Initialize(RealGraphics);
			m_FullInfoDialog.Initialize(m_MarkList, m_Navigation);
			m_RouteDialog.Initialize(m_Navigation);
			m_SearchAddressDialog.Initialize(m_RecentlyUsedAddressList);
			m_SelectRecentlyUsedAddressDialog.Initialize(m_RecentlyUsedAddressList);
			m_WalkwayOptionDialog.Initialize(m_Navigation);
			m_TurnDetailsList.Initialize(m_Navigation);
			m_MarkListDialog.Initialize(m_MarkList, m_Navigation);
			m_CommonSettingsDialog.Initialize(m_Navigation);
			m_FindPOIDialog.Initialize(m_Navigation);
			m_GPSPageDialog.Initialize(m_Navigation);
			m_WTGDialog.Initialize(m_MarkList);
			m_WarningPageDialog.Initialize(m_Navigation, m_SoundWrapper);
			m_DebugDialog.Initialize(m_Navigation);
			m_EditTripDialog.Initialize(m_Navigation);
			m_DetourDialog.Initialize(m_Navigation);



			// Lets the route dialog refresh itself when routing leaves waiting mode. OnStop
			// removes the same handler.
			m_Navigation.Routing.OnSwitchApplicationBackFromWaitingMode
													+=	new OnHandlerNT(	Navigation_BackFromWaitingMode	);



			// Rows 0 to 3 are the map modes and have no dialog. Each row must sit at the numeric
			// position of the state named in its trailing comment. The SelectPOICategory and
			// ObjectInfo rows carry hooks that move m_BaseState. The country, city, zip and
			// address list rows pass their waiting-mode events on to this manager's public events.
			// Rows given a null list still receive the back, close and close-all handlers in the
			// loop below.
			m_Dialogs								=	new StateDescriptionNT[]									{
				StateDescriptionNT.Empty, //DialogManagerStateNT.NavigationMode
				StateDescriptionNT.Empty, //DialogManagerStateNT.InformationMode
				StateDescriptionNT.Empty, //DialogManagerStateNT.MeasurementMode
				StateDescriptionNT.Empty, //DialogManagerStateNT.FindingLocationMode
				new StateDescriptionNT	(	m_FullInfoDialog,				m_FullInfoDialog.OnItemClickedEvent,				FullInfoDialog_OnItemClicked							),//DialogManagerStateNT.FullInfoDialog
				new StateDescriptionNT	(	m_MarkEditorDialog,				new StateEventDescriptionNT[]	{
					new StateEventDescriptionNT	(	m_MarkEditorDialog.OnAcceptClickedEvent,					MarkEditorDialog_OnAcceptClicked						),
					new StateEventDescriptionNT	(	m_MarkEditorDialog.OnDiscardClickedEvent,					MarkEditorDialog_OnDiscardClicked						),
					new StateEventDescriptionNT	(	m_MarkEditorDialog.OnNameClickedEvent,						MarkEditorDialog_OnNameClicked							),
					new StateEventDescriptionNT	(	m_MarkEditorDialog.OnDescriptionClickedEvent,				MarkEditorDialog_OnDescriptionClicked					),
					new StateEventDescriptionNT	(	m_MarkEditorDialog.OnFolderClickedEvent,					MarkEditorDialog_OnFolderClicked						),
					new StateEventDescriptionNT	(	m_MarkEditorDialog.OnIconClickedEvent,						MarkEditorDialog_OnIconClicked							),
					new StateEventDescriptionNT	(	m_MarkEditorDialog.OnDeleteClickedEvent,					MarkEditorDialog_OnDeleteClicked						),
					new StateEventDescriptionNT	(	m_MarkEditorDialog.OnShowOnMapClickedEvent,					MarkEditorDialog_OnShowOnMapClicked						),
					new StateEventDescriptionNT	(	m_MarkEditorDialog.OnGoClickedEvent,						MarkEditorDialog_OnGoClicked							)
				}),//DialogManagerStateNT.MarkEditorDialog
				new StateDescriptionNT	(	m_KeyboardDialog,				new StateEventDescriptionNT[]	{
					new StateEventDescriptionNT	(	m_KeyboardDialog.OnCanceledEvent,							KeyboardDialog_OnCanceled								),
					new StateEventDescriptionNT	(	m_KeyboardDialog.OnAcceptedEvent,							KeyboardDialog_OnAccepted								)
				}),//DialogManagerStateNT.KeyboardDialog
				new StateDescriptionNT	(	m_SelectIconDialog,				m_SelectIconDialog.OnItemClickedEvent,				SelectIconDialog_OnItemClicked							),//DialogManagerStateNT.SelectIconDialog
				new StateDescriptionNT	(	m_MainMenuDialog,				new StateEventDescriptionNT[]	{
					new StateEventDescriptionNT	(	m_MainMenuDialog.OnDisplaySettingsClickedEvent,				MainMenuDialog_OnDisplaySettingsClicked					),
					new StateEventDescriptionNT	(	m_MainMenuDialog.OnDriveMeHomeClickedEvent,					MainMenuDialog_OnDriveMeHomeClicked						),
					new StateEventDescriptionNT	(	m_MainMenuDialog.OnRouteFunctionClickedEvent,				MainMenuDialog_OnRouteFunctionsClicked					),
					new StateEventDescriptionNT	(	m_MainMenuDialog.OnSettingsClickedEvent,					MainMenuDialog_OnSettingsClicked						),
					new StateEventDescriptionNT	(	m_MainMenuDialog.OnVolumeClickedEvent,						MainMenuDialog_OnVolumeClicked							),
					new StateEventDescriptionNT	(	m_MainMenuDialog.OnWTGClickedEvent,							MainMenuDialog_OnWTGClicked								),
					new StateEventDescriptionNT	(	m_MainMenuDialog.OnMeasurementClickedEvent,					MainMenuDialog_OnMeasurementClicked						)
				}),//DialogManagerStateNT.MainMenuDialog
				new StateDescriptionNT	(	m_RouteDialog,					new StateEventDescriptionNT[]	{
					new StateEventDescriptionNT	(	m_RouteDialog.OnClearBlockedRoadsClickedEvent,				RouteDialog_OnClearBlockedRoadsClicked					),
					new StateEventDescriptionNT	(	m_RouteDialog.OnClearRouteClickedEvent,						RouteDialog_OnClearRouteClicked							),
					new StateEventDescriptionNT	(	m_RouteDialog.OnInvertRouteClickedEvent,					RouteDialog_OnInvertRouteClicked						),
					new StateEventDescriptionNT	(	m_RouteDialog.OnRecalculateClickedEvent,					RouteDialog_OnRecalculateClicked						),
					new StateEventDescriptionNT	(	m_RouteDialog.OnTurnListClickedEvent,						RouteDialog_OnTurnListClicked							),
					new StateEventDescriptionNT	(	m_RouteDialog.OnRoutingClickedEvent,						RouteDialog_OnRoutingClicked							),
					new StateEventDescriptionNT	(	m_RouteDialog.OnEditTripClickedEvent,						RouteDialog_OnEditTripClicked							),
					new StateEventDescriptionNT	(	m_RouteDialog.OnDetourClickedEvent,							RouteDialog_OnDetourClicked								)
				}),//DialogManagerStateNT.RouteDialog
				new StateDescriptionNT	(	SelectPOICategoryDialog_PreOpen,	m_SelectPOICategoryDialog,		SelectPOICategoryDialog_PostClose,	new StateEventDescriptionNT[]	{
					new StateEventDescriptionNT	(	m_SelectPOICategoryDialog.OnByNameClickedEvent,				SelectPOICategoryDialog_OnByNameClicked					),
					new StateEventDescriptionNT	(	m_SelectPOICategoryDialog.OnItemClickedEvent,				SelectPOICategoryDialog_OnItemClicked					)
				}),//DialogManagerStateNT.SelectPOICategoryDialog
				new StateDescriptionNT	(	m_SearchAddressDialog,			new StateEventDescriptionNT[]	{
					new StateEventDescriptionNT	(	m_SearchAddressDialog.OnCountryClickedEvent,				SearchAddressDialog_OnCountryClicked					),
					new StateEventDescriptionNT	(	m_SearchAddressDialog.OnCityClickedEvent,					SearchAddressDialog_OnCityClicked						),
					new StateEventDescriptionNT	(	m_SearchAddressDialog.OnZipClickedEvent,					SearchAddressDialog_OnZipClicked						),
					new StateEventDescriptionNT	(	m_SearchAddressDialog.OnAddressClickedEvent,				SearchAddressDialog_OnAddressClicked					),
					new StateEventDescriptionNT	(	m_SearchAddressDialog.OnBuildingClickedEvent,				SearchAddressDialog_OnBuildingClicked					),
					new StateEventDescriptionNT	(	m_SearchAddressDialog.OnRecallClickedEvent,					SearchAddressDialog_OnRecallClicked						),
					new StateEventDescriptionNT	(	m_SearchAddressDialog.OnRecenterMapClickedEvent,			SearchAddressDialog_OnRecenterMapClicked				),
					new StateEventDescriptionNT	(	m_SearchAddressDialog.OnActivateRouteClickedEvent,			SearchAddressDialog_OnActivateRouteClicked				)
				}),//DialogManagerStateNT.SearchAddressDialog
				new StateDescriptionNT	(	m_SelectCountryDialog,			new StateEventDescriptionNT[]	{
					new StateEventDescriptionNT	(	m_SelectCountryDialog.OnSwitchApplicationIntoWaitingModeEvent,		OnSwitchApplicationIntoWaitingMode				),
					new StateEventDescriptionNT	(	m_SelectCountryDialog.OnSwitchApplicationBackFromWaitingModeEvent,	OnSwitchApplicationBackFromWaitingMode			),
					new StateEventDescriptionNT	(	m_SelectCountryDialog.OnBoxClickedEvent,					SelectCountryDialog_OnBoxClicked						),
					new StateEventDescriptionNT	(	m_SelectCountryDialog.OnItemClickedEvent,					SelectCountryDialog_OnItemClicked						)
				}),//DialogManagerStateNT.SelectCountryDialog
				new StateDescriptionNT	(	m_CityListDialog,				new StateEventDescriptionNT[]	{
					new StateEventDescriptionNT	(	m_CityListDialog.OnSwitchApplicationIntoWaitingModeEvent,			OnSwitchApplicationIntoWaitingMode				),
					new StateEventDescriptionNT	(	m_CityListDialog.OnSwitchApplicationBackFromWaitingModeEvent,		OnSwitchApplicationBackFromWaitingMode			),
					new StateEventDescriptionNT	(	m_CityListDialog.OnBoxClickedEvent,							CityListDialog_OnBoxClicked								),
					new StateEventDescriptionNT	(	m_CityListDialog.OnItemClickedEvent,						CityListDialog_OnItemClicked							)
				}),//DialogManagerStateNT.CityListDialog
				new StateDescriptionNT	(	m_ZipListDialog,				new StateEventDescriptionNT[]	{
					new StateEventDescriptionNT	(	m_ZipListDialog.OnSwitchApplicationIntoWaitingModeEvent,			OnSwitchApplicationIntoWaitingMode				),
					new StateEventDescriptionNT	(	m_ZipListDialog.OnSwitchApplicationBackFromWaitingModeEvent,		OnSwitchApplicationBackFromWaitingMode			),
					new StateEventDescriptionNT	(	m_ZipListDialog.OnBoxClickedEvent,							ZipListDialog_OnBoxClicked								),
					new StateEventDescriptionNT	(	m_ZipListDialog.OnItemClickedEvent,							ZipListDialog_OnItemClicked								)
				}),//DialogManagerStateNT.ZipListDialog
				new StateDescriptionNT	(	m_AddressListDialog,			new StateEventDescriptionNT[]	{
					new StateEventDescriptionNT	(	m_AddressListDialog.OnSwitchApplicationIntoWaitingModeEvent,		OnSwitchApplicationIntoWaitingMode				),
					new StateEventDescriptionNT	(	m_AddressListDialog.OnSwitchApplicationBackFromWaitingModeEvent,	OnSwitchApplicationBackFromWaitingMode			),
					new StateEventDescriptionNT	(	m_AddressListDialog.OnCloseClickedEvent,					AddressListDialog_OnCloseClicked						),
					new StateEventDescriptionNT	(	m_AddressListDialog.OnBoxClickedEvent,						AddressListDialog_OnBoxClicked							),
					new StateEventDescriptionNT	(	m_AddressListDialog.OnItemClickedEvent,						AddressListDialog_OnItemClicked							)
				}),//DialogManagerStateNT.AddressListDialog
				new StateDescriptionNT	(	m_SelectRecentlyUsedAddressDialog,	m_SelectRecentlyUsedAddressDialog.OnItemClickedEvent,	SelectRecentlyUsedAddressDialog_OnItemClicked	),//DialogManagerStateNT.SelectRecentlyUsedAddressDialog
				new StateDescriptionNT	(	m_WalkwayOptionDialog,			new StateEventDescriptionNT[]	{
					new StateEventDescriptionNT	(	m_WalkwayOptionDialog.OnDisableSettingClickedEvent,			WalkwayOptionDialog_OnDisableSettingClicked				),
					new StateEventDescriptionNT	(	m_WalkwayOptionDialog.OnNavigateToClosestClickedEvent,		WalkwayOptionDialog_OnNavigateToClosestClicked			)
				}),//DialogManagerStateNT.WalkwayOptionDialogNT
				new StateDescriptionNT	(	m_SettingsMenuDialog,			new StateEventDescriptionNT[]	{
					new StateEventDescriptionNT	(	m_SettingsMenuDialog.OnSystemInfoClickedEvent,				SettingsMenuDialog_OnSystemInfoClicked					),
					new StateEventDescriptionNT	(	m_SettingsMenuDialog.OnUserPreferencesClickedEvent,			SettingsMenuDialog_OnUserPreferencesClicked				),
					new StateEventDescriptionNT	(	m_SettingsMenuDialog.OnMapSettingsClickedEvent,				SettingsMenuDialog_OnMapSettingsClicked					),
					new StateEventDescriptionNT	(	m_SettingsMenuDialog.OnMapIconsClickedEvent,				SettingsMenuDialog_OnMapIconsClicked					)
				}),//DialogManagerStateNT.SettingsMenuDialog
				new StateDescriptionNT	(	m_UserPreferencesDialog,		new StateEventDescriptionNT[]	{
					new StateEventDescriptionNT	(	m_UserPreferencesDialog.OnGeneralSettingsClickedEvent,		UserPreferencesDialog_OnGeneralSettingsClicked			),
					new StateEventDescriptionNT	(	m_UserPreferencesDialog.OnLanguageClickedEvent,				UserPreferencesDialog_OnLanguageClicked					),
					new StateEventDescriptionNT	(	m_UserPreferencesDialog.OnRoutingClickedEvent,				UserPreferencesDialog_OnRoutingClicked					),
					new StateEventDescriptionNT	(	m_UserPreferencesDialog.OnDisplayOptionsClickedEvent,		UserPreferencesDialog_OnDisplayOptionsClicked			),
					new StateEventDescriptionNT	(	m_UserPreferencesDialog.OnVoiceOptionsClickedEvent,			UserPreferencesDialog_OnVoiceOptionsClicked				),
					new StateEventDescriptionNT	(	m_UserPreferencesDialog.OnSimulationClickedEvent,			UserPreferencesDialog_OnSimulationClicked				),
					new StateEventDescriptionNT	(	m_UserPreferencesDialog.OnAlarmsClickedEvent,				UserPreferencesDialog_OnAlarmsClicked					),
					new StateEventDescriptionNT	(	m_UserPreferencesDialog.OnResetClickedEvent,				UserPreferencesDialog_OnResetClicked					)
				}),//DialogManagerStateNT.UserPreferencesDialog
				new StateDescriptionNT	(	m_SystemInfoDialog,				m_SystemInfoDialog.OnDebugClickedEvent,				SystemInfoDialog_OnDebugClicked							),//DialogManagerStateNT.SystemInfo
				new StateDescriptionNT	(	m_CommonSettingsDialog,			(StateEventDescriptionNT[]) null																),//DialogManagerStateNT.SettingsDialog
				new StateDescriptionNT	(	m_TurnDetailsList,				m_TurnDetailsList.OnItemClickedEvent,				TurnDetailsDialog_OnItemClicked							),//DialogManagerStateNT.SelectTurnsListDialog
				new StateDescriptionNT	(	m_MarkListDialog,				new StateEventDescriptionNT[]	{
					new StateEventDescriptionNT	(	m_MarkListDialog.OnInformationClickedEvent,					MarkListDialog_OnInformationClicked						),
					new StateEventDescriptionNT	(	m_MarkListDialog.OnRecenterMapClickedEvent,					MarkListDialog_OnRecenterMapClicked						),
					new StateEventDescriptionNT	(	m_MarkListDialog.OnActivateRouteClickedEvent,				MarkListDialog_OnActivateRouteClicked					),
					new StateEventDescriptionNT	(	m_MarkListDialog.OnCloseClickedEvent,						MarkListDialog_OnCloseClicked							),
					new StateEventDescriptionNT	(	m_MarkListDialog.OnItemClickedEvent,						MarkListDialog_OnItemClicked							),
					new StateEventDescriptionNT	(	m_MarkListDialog.OnFolderEditEvent,							MarkListDialog_OnFolderEdit								),
					new StateEventDescriptionNT	(	m_MarkListDialog.OnFolderAddEvent,							MarkListDialog_OnFolderAdd								),
					new StateEventDescriptionNT	(	m_MarkListDialog.OnMarkEditEvent,							MarkListDialog_OnMarkEdit								),
					new StateEventDescriptionNT	(	m_MarkListDialog.OnMarkAddEvent,							MarkListDialog_OnMarkAdd								),
					new StateEventDescriptionNT	(	m_MarkListDialog.OnFolderChangeIconEvent,					MarkListDialog_OnFolderChangeIcon						)
				}),//DialogManagerStateNT.MarkListDialog
				new StateDescriptionNT	(	m_FindPOIDialog,				new StateEventDescriptionNT[]	{
					new StateEventDescriptionNT	(	m_FindPOIDialog.OnMyPositionClickedEvent,					FindPOIDialog_OnMyPositionClicked						),
					new StateEventDescriptionNT	(	m_FindPOIDialog.OnDestinationClickedEvent,					FindPOIDialog_OnDestinationClicked						),
					new StateEventDescriptionNT	(	m_FindPOIDialog.OnNearCityClickedEvent,						FindPOIDialog_OnNearCityClicked							)
				}),//DialogManagerStateNT.FindPOIDialog
				new StateDescriptionNT	(	m_GPSPageDialog,				(StateEventDescriptionNT[]) null																),//DialogManagerStateNT.GPSPageDialog
				new StateDescriptionNT	(	m_LanguageDialog,				(StateEventDescriptionNT[]) null																),//DialogManagerStateNT.LanguageDialog
				new StateDescriptionNT	(	ObjectInfo_PreOpen,				m_ObjectInfoDialog,					ObjectInfo_PostClose,	new StateEventDescriptionNT[]	{
					new StateEventDescriptionNT	(	m_ObjectInfoDialog.OnRouteActivationClickedEvent,			ObjectInfo_OnRouteActivationClicked						),
					new StateEventDescriptionNT	(	m_ObjectInfoDialog.OnShowOnMapClickedEvent,					ObjectInfo_OnShowOnMapClicked							)
				}),//DialogManagerStateNT.ObjectInfoDialog
				new StateDescriptionNT	(	m_WTGDialog,					new StateEventDescriptionNT[]	{
					new StateEventDescriptionNT	(	m_WTGDialog.OnAddressClickedEvent,							WTG_OnAddressClicked									),
					new StateEventDescriptionNT	(	m_WTGDialog.OnContactClickedEvent,							WTG_OnContactClicked									),
					new StateEventDescriptionNT	(	m_WTGDialog.OnHomeClickedEvent,								WTG_OnHomeClicked										),
					new StateEventDescriptionNT	(	m_WTGDialog.OnPOIClickedEvent,								WTG_OnPOIClickedClicked									)
				}),//DialogManagerStateNT.WTGDialog
				new StateDescriptionNT	(	m_WarningPageDialog,			m_WarningPageDialog.OnLanguageClickedEvent,			WarningPage_OnLanguageClicked							),//DialogManagerStateNT.WarningPageDialog
				new StateDescriptionNT	(	m_MapIconsDialog,				(StateEventDescriptionNT[]) null																),//DialogManagerStateNT.MapIconsDialog
				new StateDescriptionNT	(	m_DebugDialog,					(StateEventDescriptionNT[]) null																),//DialogManagerStateNT.DebugDialog
				new StateDescriptionNT	(	m_ShowOnMapDialog,				(StateEventDescriptionNT[]) null																),//DialogManagerStateNT.ShowOnMapDialog
				new StateDescriptionNT	(	m_KeyAssignDialog,				(StateEventDescriptionNT[]) null																),//DialogManagerStateNT.KeyAssignDialog
				new StateDescriptionNT	(	m_EditTripDialog,				(StateEventDescriptionNT[]) null																),//DialogManagerStateNT.EditTripDialog
				new StateDescriptionNT	(	m_DetourDialog,					(StateEventDescriptionNT[]) null																),//DialogManagerStateNT.DetourDialog
			};


			// The shared handlers are added only after the table is complete. OnStop removes the
			// same three.
			for (int i = 0; i < m_Dialogs.Length; i++)
			{
				m_Dialogs[i].Attach(Common_OnBackClicked, Common_OnCloseClicked, Common_OnCloseAllClicked);
			}
		}

		/// <summary>
		/// Every row gets the full real rectangle as its parent and then recomputes its layout; the
		/// empty rows ignore both.
		/// </summary>
		void IContentPanelManager.OnResize(Rectangle RealRectangle, Rectangle MapRectangle)
		{
			for (int i = 0; i < m_Dialogs.Length; i++)
			{
				m_Dialogs[i].ParentRectangle	=	RealRectangle;
				m_Dialogs[i].CalculateChildLayout();
			}
		}

		/// <summary>
		/// Also called from Common_OnBackClicked when the user leaves the language dialog, so every
		/// dialog picks up the new texts.
		/// </summary>
		void IContentPanelManager.OnSettingsChanged()
		{
			for (int i = 0; i < m_Dialogs.Length; i++)
			{
				m_Dialogs[i].OnSettingsChanged();
			}
		}

		void IContentPanelManager.OnPanelBackgroundChanged()
		{
		}

		/// <summary>
		/// Detaches before disposing, so no dialog keeps a handler into this manager. Each dialog
		/// field is then disposed and set to null, so calls that reach a dialog, such as OnTimer or
		/// IncreaseVolume, throw until OnStart runs again.
		/// </summary>
		void IContentPanelManager.OnStop(GraphicsEx RealGraphics, Rectangle RealRectangle)
		{
			for (int i = 0; i < m_Dialogs.Length; i++)
			{
				m_Dialogs[i].Detach(Common_OnBackClicked, Common_OnCloseClicked, Common_OnCloseAllClicked);
			}


			if (m_FullInfoDialog != null)
			{
				m_FullInfoDialog.Dispose();
				m_FullInfoDialog						=	null;
			}

			if (m_MarkEditorDialog != null)
			{
				m_MarkEditorDialog.Dispose();
				m_MarkEditorDialog						=	null;
			}

			if (m_KeyboardDialog != null)
			{
				m_KeyboardDialog.Dispose();
				m_KeyboardDialog						=	null;
			}

			if (m_SelectIconDialog != null)
			{
				m_SelectIconDialog.Dispose();
				m_SelectIconDialog						=	null;
			}

			if (m_MainMenuDialog != null)
			{
				m_MainMenuDialog.Dispose();
				m_MainMenuDialog						=	null;
			}

			if (m_RouteDialog != null)
			{
				m_RouteDialog.Dispose();
				m_RouteDialog							=	null;
			}

			if (m_SelectPOICategoryDialog != null)
			{
				m_SelectPOICategoryDialog.Dispose();
				m_SelectPOICategoryDialog				=	null;
			}

			if (m_SearchAddressDialog != null)
			{
				m_SearchAddressDialog.Dispose();
				m_SearchAddressDialog					=	null;
			}

			if (m_SelectCountryDialog != null)
			{
				m_SelectCountryDialog.Dispose();
				m_SelectCountryDialog					=	null;
			}
			
			if (m_CityListDialog != null)
			{
				m_CityListDialog.Dispose();
				m_CityListDialog						=	null;
			}

			if (m_ZipListDialog != null)
			{
				m_ZipListDialog.Dispose();
				m_ZipListDialog							=	null;
			}

			if (m_AddressListDialog != null)
			{
				m_AddressListDialog.Dispose();
				m_AddressListDialog						=	null;
			}

			if (m_SelectRecentlyUsedAddressDialog != null)
			{
				m_SelectRecentlyUsedAddressDialog.Dispose();
				m_SelectRecentlyUsedAddressDialog		=	null;
			}

			if (m_WalkwayOptionDialog != null)
			{
				m_WalkwayOptionDialog.Dispose();
				m_WalkwayOptionDialog					=	null;
			}

			if (m_SettingsMenuDialog != null)
			{
				m_SettingsMenuDialog.Dispose();
				m_SettingsMenuDialog					=	null;
			}

			if (m_UserPreferencesDialog != null)
			{
				m_UserPreferencesDialog.Dispose();
				m_UserPreferencesDialog					=	null;
			}

			if (m_SystemInfoDialog != null)
			{
				m_SystemInfoDialog.Dispose();
				m_SystemInfoDialog						=	null;
			}

			if (m_CommonSettingsDialog != null)
			{
				m_CommonSettingsDialog.Dispose();
				m_CommonSettingsDialog					=	null;
			}

			if (m_TurnDetailsList != null)
			{
				m_TurnDetailsList.Dispose();
				m_TurnDetailsList						=	null;
			}

			if (m_MarkListDialog != null)
			{
				m_MarkListDialog.Dispose();
				m_MarkListDialog						=	null;
			}

			if (m_FindPOIDialog != null)
			{
				m_FindPOIDialog.Dispose();
				m_FindPOIDialog							=	null;
			}

			if (m_GPSPageDialog != null)
			{
				m_GPSPageDialog.Dispose();
				m_GPSPageDialog							=	null;
			}

			if (m_LanguageDialog != null)
			{
				m_LanguageDialog.Dispose();
				m_LanguageDialog						=	null;
			}

			if (m_ObjectInfoDialog != null)
			{
				m_ObjectInfoDialog.Dispose();
				m_ObjectInfoDialog						=	null;
			}

			if (m_WTGDialog != null)
			{
				m_WTGDialog.Dispose();
				m_WTGDialog								=	null;
			}

			if (m_WarningPageDialog != null)
			{
				m_WarningPageDialog.Dispose();
				m_WarningPageDialog						=	null;
			}

			if (m_MapIconsDialog != null)
			{
				m_MapIconsDialog.Dispose();
				m_MapIconsDialog						=	null;
			}

			if (m_DebugDialog != null)
			{
				m_DebugDialog.Dispose();
				m_DebugDialog							=	null;
			}

			if (m_ShowOnMapDialog != null)
			{
				m_ShowOnMapDialog.Dispose();
				m_ShowOnMapDialog						=	null;
			}

			if (m_KeyAssignDialog != null)
			{
				m_KeyAssignDialog.Dispose();
				m_KeyAssignDialog						=	null;
			}

			if (m_EditTripDialog != null)
			{
				m_EditTripDialog.Dispose();
				m_EditTripDialog = null;
			}

			if (m_DetourDialog != null)
			{
				m_DetourDialog.Dispose();
				m_DetourDialog = null;
			}



			// Removes the same method OnStart added, so the delegates compare equal and the
			// subscription is dropped.
			if (m_Navigation != null)
			{
				m_Navigation.Routing.OnSwitchApplicationBackFromWaitingMode
														-=	Navigation_BackFromWaitingMode;
			}

			
			
			// The folder-icon button is owned here rather than by a dialog, so it is unhooked and
			// disposed separately.
			if (m_ChangeFolderIcon != null)
			{
				m_ChangeFolderIcon.OnClickedEvent		-=	MarkListDialog_OnFolderChangeIcon;
				m_ChangeFolderIcon.Dispose();
			}
		}

		void IContentPanelManager.OnPaintOverMap(BitmapNT SurfaceBitmap, Rectangle ScreenRectangle)
		{
			
		}

		/// <summary>
		/// Draws every row in table order, which is also the paint order. Empty rows draw nothing.
		/// </summary>
		void IContentPanelManager.OnPaint(BitmapNT SurfaceBitmap, Rectangle ScreenRectangle)
		{
			for (int i = 0; i < m_Dialogs.Length; i++)
			{
				m_Dialogs[i].Draw(SurfaceBitmap, ScreenRectangle);
			}
		}

		void IContentPanelManager.OnPaintPressed(BitmapNT SurfaceBitmap, Rectangle ScreenRectangle, Point Location)
		{
			for (int i = 0; i < m_Dialogs.Length; i++)
			{
				m_Dialogs[i].DrawPressed(SurfaceBitmap, ScreenRectangle, Location);
			}
		}

		/// <summary>
		/// Hit-tests the keyboard first. A press on it raises OnPressedEvent and is claimed without
		/// reaching any dialog. Otherwise the press is offered to each row as a short click, and
		/// the first row that handles it ends the search.
		/// </summary>
		public bool	OnMousePressed(Point Location)
		{
			if(m_KeyboardDialog.IntersectsWith(Location) == true)
			{
				if(m_Pressed != null)
				{
					m_Pressed(this, Location, false);
				}

				return true;
			}

			for (int i = 0; i < m_Dialogs.Length; i++)
			{
				if(m_Dialogs[i].MouseClick(Location, false) == true)
				{
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// The first row in table order whose dialog accepts the click wins. False means no dialog
		/// took it.
		/// </summary>
		bool IContentPanelManager.OnClick(Point Location, bool LongClick)
		{
			for (int i = 0; i < m_Dialogs.Length; i++)
			{
				if(m_Dialogs[i].MouseClick(Location, LongClick) == true)
				{
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Returns the first result other than None. Rows without dialogs give None through the
		/// helper, so they are passed over.
		/// </summary>
		MouseStayingActionResultNT IContentPanelManager.OnLongStaying(Point Location)
		{
			MouseStayingActionResultNT	msar	=	MouseStayingActionResultNT.None;

			for (int i = 0; i < m_Dialogs.Length; i++)
			{
				msar								=	OnLongStayingHelper(m_Dialogs[i], Location);
				if (msar != MouseStayingActionResultNT.None)
				{
					return msar;
				}
			}

			return MouseStayingActionResultNT.None;
		}

		bool IContentPanelManager.OnMapClicked(Point Location, bool LongClick)
		{
			return false;
		}

		bool IContentPanelManager.OnMapBeingStayed(Point Location, bool LongClick)
		{
			return false;
		}

		/// <summary>
		/// Only these four dialogs get timer ticks. The fields are null outside the span from
		/// OnStart to OnStop, so the host must not tick then.
		/// </summary>
		void IContentPanelManager.OnTimer()
		{
			m_MarkListDialog.OnTimer();
			m_MarkEditorDialog.OnTimer();
			m_TurnDetailsList.OnTimer();
			m_GPSPageDialog.OnTimer();
		}

		/// <summary>
		/// Answers by visibility alone. While any dialog is shown, every point counts as inside, so
		/// the dialogs take all input rather than the map.
		/// </summary>
		bool IContentPanelManager.IntersectsWith(Point Location)
		{
			for (int i = 0; i < m_Dialogs.Length; i++)
			{
				if(m_Dialogs[i].Visible == true)
				{
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// ManagerMode must be a DialogManagerStateNT, or the cast throws. Only the states tested
		/// below react; any other value does nothing. Most branches first reset the stack to the
		/// single map mode for BaseApplicationState and then push the requested state, leaving the
		/// requested dialog as the only one above the map.
		/// </summary>
		void IContentPanelManager.OnEnter(BaseApplicationStateNT BaseApplicationState, Enum ManagerMode)
		{
			DialogManagerStateNT		dmsNewState		=	(DialogManagerStateNT) ManagerMode;

			if (dmsNewState == DialogManagerStateNT.MainMenuDialog)
			{
				ResetStateToBaseApplicationState(BaseApplicationState);
				CloseCurrentState();
				m_StateStack.Push(dmsNewState);
				OpenCurrentState();
			}

			else if (dmsNewState == DialogManagerStateNT.MarkEditorDialog)
			{
				// The editor gets a new MarkPointNT built from the caller's mark, and the mark's
				// current folder goes to FolderForbiddenForSelect. The caller must have set
				// MarkEditorDialogMarkPoint and IsMarkEditorDialogMarkPointNew beforehand.
				m_MarkEditorDialog.MarkPoint		=	new MarkPointNT(MarkEditorDialogMarkPoint);
				m_MarkEditorDialog.StartUsing(IsMarkEditorDialogMarkPointNew);
				m_MarkListDialog.FolderForbiddenForSelect
													=	m_MarkEditorDialog.MarkPoint.Folder;

				ResetStateToBaseApplicationState(BaseApplicationState);
				CloseCurrentState();
				m_StateStack.Push(dmsNewState);
				OpenCurrentState();
			}

			else if (dmsNewState == DialogManagerStateNT.FullInfoDialog)
			{
				ResetStateToBaseApplicationState(BaseApplicationState);
				CloseCurrentState();
				m_StateStack.Push(dmsNewState);
				OpenCurrentState();
			}
			
			else if (dmsNewState == DialogManagerStateNT.RouteDialog)
			{
				// Leaves the current state and removes two levels. For example, with [map mode,
				// MainMenu, RouteDialog] on the stack it ends on the map mode, which raises
				// OnForceUpdateMapEvent.
				CloseCurrentState();
				m_StateStack.Pop();

				m_StateStack.Pop();
				OpenCurrentState();
			}

			else if (dmsNewState == DialogManagerStateNT.MarkListDialog)
			{
				// Pops the current state and shows the one beneath. The chosen folder's name is
				// then written into the original mark itself, not only the editor's copy, and the
				// editor is restarted with a fresh copy and pushed again.
				// MarkEditorDialogMarkPoint and MarkListDialogMarkFolder must both be set, or this
				// throws.
				CloseCurrentState();
				m_StateStack.Pop();
				OpenCurrentState();

				MarkEditorDialogMarkPoint.Folder= MarkListDialogMarkFolder.FolderName;
				m_MarkEditorDialog.MarkPoint		=	new MarkPointNT(MarkEditorDialogMarkPoint);
				m_MarkEditorDialog.StartUsing(IsMarkEditorDialogMarkPointNew);
				m_MarkListDialog.FolderForbiddenForSelect
													=	MarkEditorDialogMarkPoint.Folder;
				CloseCurrentState();
				m_StateStack.Push(DialogManagerStateNT.MarkEditorDialog);
				OpenCurrentState();
			}

			else if (dmsNewState == DialogManagerStateNT.SelectTurnsListDialog)
			{
				// The turn list is started before it is pushed, so its contents are ready when
				// OpenCurrentState shows it.
				ResetStateToBaseApplicationState(BaseApplicationState);
				m_TurnDetailsList.StartUsing();
				CloseCurrentState();
				m_StateStack.Push(dmsNewState);
				OpenCurrentState();
			}

			else if (dmsNewState == DialogManagerStateNT.GPSPageDialog)
			{
				ResetStateToBaseApplicationState(BaseApplicationState);
				CloseCurrentState();
				m_StateStack.Push(dmsNewState);
				OpenCurrentState();
			}

			else if (dmsNewState == DialogManagerStateNT.WarningPageDialog)
			{
				ResetStateToBaseApplicationState(BaseApplicationState);
				CloseCurrentState();
				m_StateStack.Push(dmsNewState);
				OpenCurrentState();
			}
		}

		void IContentPanelManager.OnLeave()
		{

		}

		#endregion

		/// <summary>
		/// False while a map mode is on top and the map is uncovered; true for any dialog state.
		/// </summary>
		public bool IsVisible
		{
			get
			{
				if (m_StateStack.Current == DialogManagerStateNT.NavigationMode)
				{
					return false;
				}

				if (m_StateStack.Current == DialogManagerStateNT.InformationMode)
				{
					return false;
				}

				if (m_StateStack.Current == DialogManagerStateNT.MeasurementMode)
				{
					return false;
				}

				if (m_StateStack.Current == DialogManagerStateNT.FindingLocationMode)
				{
					return false;
				}

				return true;
			}
		}

		public DialogManagerStateNT State
		{
			get
			{
				return m_StateStack.Current;
			}
		}

		/// <summary>
		/// Replaces the whole stack with the map mode that matches the application state. A value
		/// not listed leaves the stack as it was.
		/// </summary>
		private void ResetStateToBaseApplicationState(BaseApplicationStateNT State)
		{
			if (State == BaseApplicationStateNT.Navigation)
			{
				m_StateStack.ResetStackToSingleValue(DialogManagerStateNT.NavigationMode);
			}

			else if (State == BaseApplicationStateNT.Information)
			{
				m_StateStack.ResetStackToSingleValue(DialogManagerStateNT.InformationMode);
			}
			
			else if (State == BaseApplicationStateNT.Measurement)
			{
				m_StateStack.ResetStackToSingleValue(DialogManagerStateNT.MeasurementMode);
			}

			else if (State == BaseApplicationStateNT.FindingLocation)
			{
				m_StateStack.ResetStackToSingleValue(DialogManagerStateNT.FindingLocationMode);
			}
		}

		/// <summary>
		/// Hides the top dialog, pops down to the single bottom entry and opens it, which for a map
		/// mode raises OnForceUpdateMapEvent. With only one entry on the stack it just closes and
		/// reopens that entry.
		/// </summary>
		public void ResetToStartState()
		{
			CloseCurrentState();

			while (m_StateStack.Count > 1)
			{
				m_StateStack.Pop();
			}

			OpenCurrentState();
		}

		/// <summary>
		/// Pops until State is on top or one entry remains. For example, [Navigation, MainMenu,
		/// WTG, FindPOI, SelectPOICategory] with State WTGDialog pops twice and shows WTG. If State
		/// is not on the stack at all, it ends on the bottom map mode, like ResetToStartState.
		/// </summary>
		public void ResetToNearestState(DialogManagerStateNT State)
		{
			CloseCurrentState();

			while (State != m_StateStack.Current && m_StateStack.Count > 1)
			{
				m_StateStack.Pop();
			}

			OpenCurrentState();
		}

		/// <summary>
		/// Must run before the stack changes, because it hides the dialog of whatever is on top
		/// now. Through the Visible setter it also fires the row's post-close hook, if any.
		/// </summary>
		private void CloseCurrentState()
		{
			m_Dialogs[(int) m_StateStack.Current].Visible
										=	false;

			m_IRealApplication.OnInvalidate();
		}

		/// <summary>
		/// For map modes nothing is shown; the map is refreshed through OnForceUpdateMapEvent
		/// instead. For a dialog state, setting Visible fires the row's pre-open hook. Handlers
		/// that call a dialog's StartUsing before this line set it up while it is still hidden;
		/// handlers that call it afterwards set it up while it is visible.
		/// </summary>
		private void OpenCurrentState()
		{
			if (m_StateStack.Current == DialogManagerStateNT.NavigationMode || m_StateStack.Current == DialogManagerStateNT.InformationMode  ||
				m_StateStack.Current == DialogManagerStateNT.MeasurementMode || m_StateStack.Current == DialogManagerStateNT.FindingLocationMode)
			{
				if(m_ForceUpdateMap != null)
				{
					m_ForceUpdateMap(this);
				}
			}

			else
			{
				m_Dialogs[(int) m_StateStack.Current].Visible
										=	true;
			}

			m_IRealApplication.OnInvalidate();
		}


		
		/// <summary>
		/// Bound in the table to the list dialogs' waiting-mode events. The dialog's sender and
		/// arguments are dropped, and this manager is passed on instead.
		/// </summary>
		private void OnSwitchApplicationIntoWaitingMode(Object Sender, Point	Location, bool LongClick)
		{
			if(m_SwitchApplicationIntoWaitingMode != null)
			{
				m_SwitchApplicationIntoWaitingMode(this);
			}
		}
		
		private void OnSwitchApplicationBackFromWaitingMode(Object Sender, Point Location, bool LongClick)
		{
			if (m_SwitchApplicationBackFromWaitingMode != null)
			{
				m_SwitchApplicationBackFromWaitingMode(this);
			}
		}

		/// <summary>
		/// Volume goes through the common settings dialog even while it is hidden, so this works
		/// only between OnStart and OnStop.
		/// </summary>
		public void IncreaseVolume()
		{
			m_CommonSettingsDialog.IncreaseVolume();
		}

		public void ReduceVolume()
		{
			m_CommonSettingsDialog.ReduceVolume();
		}

		private void DontTerminateClick(Object Sender, Point Location, bool LongClick)
		{
			if(m_Pressed != null)
			{
				m_Pressed(Sender, Location, LongClick);
			}
		}



		/// <summary>
		/// Back removes exactly one level and shows the dialog beneath it, or refreshes the map if
		/// a map mode is beneath.
		/// </summary>
		private void Common_OnBackClicked(Object Sender, Point Location, bool LongClick)
		{
			// A language chosen there shows at once: every dialog takes the new texts.
			if (m_StateStack.Current == DialogManagerStateNT.LanguageDialog)
			{
				((IContentPanelManager)this).OnSettingsChanged();
			}
			CloseCurrentState();
			m_StateStack.Pop();
			OpenCurrentState();
		}

		/// <summary>
		/// Close returns to m_BaseState, which is the main menu or, while a POI list or object info
		/// is open, the WTG dialog. If that state is not on the stack, Close falls to the map mode.
		/// </summary>
		private void Common_OnCloseClicked(Object Sender, Point Location, bool LongClick)
		{
			ResetToNearestState(m_BaseState);
		}

		/// <summary>
		/// Close-all always drops every dialog and returns to the map mode.
		/// </summary>
		private void Common_OnCloseAllClicked(Object Sender, Point Location, bool LongClick)
		{
			ResetToStartState();
		}



		/// <summary>
		/// Main-menu items that only open a submenu push one state on top of the menu, so Back
		/// returns to the menu.
		/// </summary>
		private void MainMenuDialog_OnSettingsClicked(Object Sender, Point Location, bool LongClick)
		{
			CloseCurrentState();
			m_StateStack.Push(DialogManagerStateNT.SettingsMenuDialog);
			OpenCurrentState();
		}

		private void MainMenuDialog_OnWTGClicked(Object Sender, Point Location, bool LongClick)
		{
			CloseCurrentState();
			m_StateStack.Push(DialogManagerStateNT.WTGDialog);
			OpenCurrentState();
		}

		private void MainMenuDialog_OnRouteFunctionsClicked(Object Sender, Point Location, bool LongClick)
		{
			CloseCurrentState();
			m_StateStack.Push(DialogManagerStateNT.RouteDialog);
			OpenCurrentState();
		}

		/// <summary>
		/// Does nothing without a home mark. Otherwise it drops the current route, snaps the home
		/// mark to the nearest road and makes that the stop point. It closes all dialogs before it
		/// activates the route.
		/// </summary>
		private void MainMenuDialog_OnDriveMeHomeClicked(Object Sender, Point Location, bool LongClick)
		{
			if (m_MarkList.HomeMark == null)
			{
				return;
			}

			m_Navigation.DeactivateRoute();
			MapAddressNT	ma	=	m_Navigation.Routing.FindNearestRoad(m_MarkList.HomeMark);
			m_Navigation.AssignStopPoint(ma);
			ResetToStartState();
			m_Navigation.ActivateRoute();						
		}
		
		/// <summary>
		/// One settings dialog serves several pages. StartUsing picks the page before the dialog is
		/// pushed: display options here, and the instructions page in the volume handler below.
		/// </summary>
		private void MainMenuDialog_OnDisplaySettingsClicked(Object Sender, Point Location, bool LongClick)
		{
			m_CommonSettingsDialog.StartUsing(CommonSettingsTypeNT.DisplayOptions);
			CloseCurrentState();
			m_StateStack.Push(DialogManagerStateNT.SettingsDialog);
			OpenCurrentState();
		}

		private void MainMenuDialog_OnVolumeClicked(Object Sender, Point Location, bool LongClick)
		{
			m_CommonSettingsDialog.StartUsing(CommonSettingsTypeNT.Instructions);
			CloseCurrentState();
			m_StateStack.Push(DialogManagerStateNT.SettingsDialog);
			OpenCurrentState();
		}

		/// <summary>
		/// Leaves the menu for the measurement map mode. The menu is popped, the stack is reset to
		/// MeasurementMode alone and the map is refreshed. Only then is
		/// OnSwitchToMeasurementStateClickedEvent raised.
		/// </summary>
		private void MainMenuDialog_OnMeasurementClicked(Object Sender, Point Location, bool LongClick)
		{
			CloseCurrentState();
			m_StateStack.Pop();
			ResetStateToBaseApplicationState(BaseApplicationStateNT.Measurement);
			OpenCurrentState();

			if (m_SwitchToMeasurementStateClicked != null)
			{
				m_SwitchToMeasurementStateClicked(this, Location, LongClick);
			}
		}




		/// <summary>
		/// Copies the editor's result into the original mark. When the original's folder differs
		/// from the editor's choice, an existing mark is moved through the folder list, while a new
		/// mark just takes the folder name.
		/// </summary>
		private void MarkEditorDialog_OnAcceptClicked				(Object Sender, System.Drawing.Point Location, bool LongClick)
		{
			MarkEditorDialogMarkPoint.CopyFrom(m_MarkEditorDialog.MarkPoint);

			if (MarkEditorDialogMarkPoint.Folder != m_MarkEditorDialog.MarkPoint.Folder && IsMarkEditorDialogMarkPointNew == false)
			{
				m_MarkList.FolderList.MoveMark(MarkEditorDialogMarkPoint, m_MarkEditorDialog.MarkPoint.Folder);
			}
			else if (MarkEditorDialogMarkPoint.Folder != m_MarkEditorDialog.MarkPoint.Folder && IsMarkEditorDialogMarkPointNew == true)
			{
				MarkEditorDialogMarkPoint.Folder	=	m_MarkEditorDialog.MarkPoint.Folder;
			}

			m_MarkListDialog.UpdateTable();
			CloseCurrentState();
			m_StateStack.Pop();
			OpenCurrentState();

			// Raised after the editor has closed, so subscribers see the state beneath it. An
			// existing mark flagged as home first becomes m_MarkList.HomeMark.
			if (IsMarkEditorDialogMarkPointNew == true)
			{
				if (m_NewMarkPointChanged != null)
				{
					m_NewMarkPointChanged(Sender, Location, LongClick);
				}
			}
			else
			{
				if (MarkEditorDialogMarkPoint.IsHome == true)
				{
					m_MarkList.HomeMark				=	MarkEditorDialogMarkPoint;
				}

				if (m_ExistingMarkPointChanged != null)
				{
					m_ExistingMarkPointChanged(Sender, Location, LongClick);
				}
			}

			// Back in the mark list, the list is restarted with the folder's marks so the edit
			// shows.
			if (m_StateStack.Current == DialogManagerStateNT.MarkListDialog)
			{
				m_MarkListDialog.StartUsing(MarkListDialogModeNT.MarksInFolder);
			}
		}

		/// <summary>
		/// Drops the editor's copy; the original mark stays unchanged.
		/// </summary>
		private void MarkEditorDialog_OnDiscardClicked				(Object Sender, System.Drawing.Point Location, bool LongClick)
		{
			CloseCurrentState();
			m_StateStack.Pop();
			OpenCurrentState();

			if (m_StateStack.Current == DialogManagerStateNT.MarkListDialog)
			{
				m_MarkListDialog.StartUsing(MarkListDialogModeNT.MarksInFolder);
			}
		}

		/// <summary>
		/// The name is limited to 16 characters, and the description handler below to 50. The
		/// keyboard opens with the copy's current text. The flag is set first so that
		/// KeyboardDialog_OnAccepted knows which field to fill.
		/// </summary>
		private void MarkEditorDialog_OnNameClicked					(Object Sender, System.Drawing.Point Location, bool LongClick)
		{
			m_MarkEditorIsDescriptionPerformed	=	false;

			CloseCurrentState();
			m_StateStack.Push(DialogManagerStateNT.KeyboardDialog);
			OpenCurrentState();

			m_KeyboardDialog.StartUsing(KeyboardDialogModeNT.Normal, KeyboardDialogPageNT.BigCharacters, LocalizerNT.Localize("MARK_EDITOR_NAME"), 16, m_MarkEditorDialog.MarkPoint.Name);
		}

		private void MarkEditorDialog_OnDescriptionClicked			(Object Sender, System.Drawing.Point Location, bool LongClick)
		{
			m_MarkEditorIsDescriptionPerformed	=	true;

			CloseCurrentState();
			m_StateStack.Push(DialogManagerStateNT.KeyboardDialog);
			OpenCurrentState();

			m_KeyboardDialog.StartUsing(KeyboardDialogModeNT.Normal, KeyboardDialogPageNT.BigCharacters, LocalizerNT.Localize("MARK_EDITOR_DESCRIPTION"), 50, m_MarkEditorDialog.MarkPoint.Description);
		}

		/// <summary>
		/// Opens the mark list so the user can choose a folder. MarkListDialog_OnItemClicked writes
		/// the chosen name into the editor's copy.
		/// </summary>
		private void MarkEditorDialog_OnFolderClicked				(Object Sender, System.Drawing.Point Location, bool LongClick)
		{
			CloseCurrentState();
			m_StateStack.Push(DialogManagerStateNT.MarkListDialog);
			OpenCurrentState();

			m_MarkListDialog.StartUsing(MarkListDialogModeNT.FoldersForSelect);
		}

		private void MarkEditorDialog_OnIconClicked					(Object Sender, System.Drawing.Point Location, bool LongClick)
		{
			CloseCurrentState();
			m_StateStack.Push(DialogManagerStateNT.SelectIconDialog);
			OpenCurrentState();
			// The icon picker gets the full mark icon set, with the copy's current icon as the
			// selection.
			m_SelectIconDialog.StartUsing(MarkPointNT.AllIconImages, (int) m_MarkEditorDialog.MarkPoint.IconIndex, 4, 4, 3, 6);
		}

		/// <summary>
		/// Only an existing mark is removed from the mark list, since a new one was never added
		/// there. Either way the editor closes.
		/// </summary>
		private void MarkEditorDialog_OnDeleteClicked				(Object Sender, System.Drawing.Point Location, bool LongClick)
		{
			if (IsMarkEditorDialogMarkPointNew == false)
			{
				m_MarkList.Remove				(MarkEditorDialogMarkPoint);
				m_MarkListDialog.UpdateTable	();
			}

			CloseCurrentState();
			m_StateStack.Pop();
			OpenCurrentState();
		}

		/// <summary>
		/// Opens show-on-map on top of the editor, so Back returns to the editor. It centers on the
		/// copy's coordinates, which may hold unsaved edits.
		/// </summary>
		private void MarkEditorDialog_OnShowOnMapClicked			(Object Sender, System.Drawing.Point Location, bool LongClick)
		{
			CloseCurrentState();
			m_StateStack.Push(DialogManagerStateNT.ShowOnMapDialog);
			OpenCurrentState();					

			MarkPointNT					mp	=	m_MarkEditorDialog.MarkPoint;

			if(mp != null)
			{
				RecenterMapLocation			=	new LocationNT(mp.Latitude, mp.Longitude);
			}

			if (m_RecenterMapClicked != null)
			{
				m_RecenterMapClicked(this, Location, LongClick);
			}

			m_IRealApplication.OnInvalidate();
		}

		/// <summary>
		/// Routes to the mark. The mark is snapped to the nearest road; if none is found, the
		/// screen repaints and the editor stays open. A street or building flagged as a walkway,
		/// while walkways are avoided, opens the walkway choice instead. Otherwise all dialogs
		/// close and the route is activated.
		/// </summary>
		private void MarkEditorDialog_OnGoClicked					(Object Sender, System.Drawing.Point Location, bool LongClick)
		{
			MarkPointNT					mp	=	m_MarkEditorDialog.MarkPoint;

			if (mp == null)
			{
				return;
			}

			LocationNT					lc	=	new LocationNT(mp.Latitude, mp.Longitude);
			ApplicationSettingsNT		SettingsInstance
											=	ApplicationSettingsNT.Instance;

			MapAddressNT				ma	=	new MapAddressNT();
			ma								=	m_Navigation.Routing.FindNearestRoad(lc);

			if (ma == null)
			{
				m_IRealApplication.OnInvalidate();
				return;
			}


			if (ma.Type == MapAddressTypeNT.Street || ma.Type == MapAddressTypeNT.Building)
			{
				if (ma.IsWalkway == true && SettingsInstance.RoutingAvoidWalkway == true)
				{
					CloseCurrentState();
					m_StateStack.Push(DialogManagerStateNT.WalkwayOptionDialogNT);
					OpenCurrentState();
					m_WalkwayOptionDialog.StartUsing(ma);
					return;
				}
			}

			ResetToStartState();
			m_Navigation.AssignStopPoint(ma);
			m_Navigation.ActivateRoute();

			m_IRealApplication.OnInvalidate();
		}




		/// <summary>
		/// Cancel pops the keyboard. If that reveals a country, city, zip or address list, that
		/// list is popped too, so cancelling returns to the dialog that opened the list.
		/// </summary>
		private void KeyboardDialog_OnCanceled(Object Sender, System.Drawing.Point Location, bool LongClick)
		{
			CloseCurrentState();
			m_StateStack.Pop();
			OpenCurrentState();

			if (m_StateStack.Current == DialogManagerStateNT.SelectCountryDialog || m_StateStack.Current == DialogManagerStateNT.CityListDialog || m_StateStack.Current == DialogManagerStateNT.ZipListDialog || m_StateStack.Current == DialogManagerStateNT.AddressListDialog)
			{
				CloseCurrentState();
				m_StateStack.Pop();
				OpenCurrentState();
			}
		}

		/// <summary>
		/// Pops the keyboard first and then routes the text by the state now on top, so one
		/// keyboard serves every caller. Each caller must push the keyboard directly above itself.
		/// </summary>
		private void KeyboardDialog_OnAccepted(Object Sender, System.Drawing.Point Location, bool LongClick)
		{
			CloseCurrentState();
			m_StateStack.Pop();
			OpenCurrentState();

			if (m_StateStack.Current == DialogManagerStateNT.MarkEditorDialog)
			{
				if (m_MarkEditorIsDescriptionPerformed == false)
				{
					m_MarkEditorDialog.MarkPoint.Name			=	m_KeyboardDialog.Text;
				}
				else
				{
					m_MarkEditorDialog.MarkPoint.Description	=	m_KeyboardDialog.Text;
				}
			}

			else if (m_StateStack.Current == DialogManagerStateNT.SearchAddressDialog)
			{
				// The building number must parse as an integer. "12" gives 12, while empty text,
				// non-numeric text or a value beyond Int32 makes Parse throw and stores 0.
				try
				{
					m_SearchAddressDialog.MapAddress.DesiredBuildingNumber
							=	System.Int32.Parse(m_KeyboardDialog.Text);
				}
				catch
				{
					m_SearchAddressDialog.MapAddress.DesiredBuildingNumber
							=	0;
				}


				// When a street or building is already chosen, the address list opens at once for
				// that number, through StartUsing with false.
				if (m_SearchAddressDialog.MapAddress.Type == MapAddressTypeNT.Street || m_SearchAddressDialog.MapAddress.Type == MapAddressTypeNT.Building)
				{
					SearchAddressDialog_OnAddressClickedFromBuilding(Sender, Location, LongClick);
				}

				// Passes the same object back through the MapAddress setter after the number has
				// changed.
				m_SearchAddressDialog.MapAddress	=	m_SearchAddressDialog.MapAddress;
			}

			else if (m_StateStack.Current == DialogManagerStateNT.SelectCountryDialog)
			{
				// When the keyboard was completing a word, the completed text becomes the search
				// criteria; otherwise the typed text does. The city, zip and address lists below
				// follow the same rule.
				if (m_KeyboardDialog.IsAutoComplete == true)
				{
					m_SelectCountryDialog.SearchCriteria=	m_KeyboardDialog.AutoCompleteText;
				}
				else
				{
					m_SelectCountryDialog.SearchCriteria=	m_KeyboardDialog.Text;
				}
			}

			else if (m_StateStack.Current == DialogManagerStateNT.CityListDialog)
			{
				if (m_KeyboardDialog.IsAutoComplete == true)
				{
					m_CityListDialog.SearchCriteria		=	m_KeyboardDialog.AutoCompleteText;
				}
				else
				{
					m_CityListDialog.SearchCriteria		=	m_KeyboardDialog.Text;
				}
			}

			else if (m_StateStack.Current == DialogManagerStateNT.ZipListDialog)
			{
				if (m_KeyboardDialog.IsAutoComplete == true)
				{
					m_ZipListDialog.SearchCriteria		=	m_KeyboardDialog.AutoCompleteText;
				}
				else
				{
					m_ZipListDialog.SearchCriteria		=	m_KeyboardDialog.Text;
				}
			}

			else if (m_StateStack.Current == DialogManagerStateNT.AddressListDialog)
			{
				if (m_KeyboardDialog.IsAutoComplete == true)
				{
					m_AddressListDialog.SearchCriteria	=	m_KeyboardDialog.AutoCompleteText;
				}
				else
				{
					m_AddressListDialog.SearchCriteria	=	m_KeyboardDialog.Text;
				}
			}

			else if (m_StateStack.Current == DialogManagerStateNT.MarkListDialog)
			{
				// A new folder gets the typed name and is added to the folder list only now, so a
				// cancelled add leaves no trace. An existing folder is renamed from its stored
				// name to the typed one.
				if (m_IsMarkListDialogMarkFolderNew == true)
				{
					MarkListDialogMarkFolder.FolderName	=	m_KeyboardDialog.Text;

					m_MarkList.FolderList.Add(MarkListDialogMarkFolder);
				}
				else
				{

					m_MarkList.FolderList.RenameFolder	(MarkListDialogMarkFolder.FolderName, m_KeyboardDialog.Text);
				}

				m_MarkListDialog.UpdateTable				();
			}

			else if(m_StateStack.Current == DialogManagerStateNT.SelectPOICategoryDialog)
			{
				// The typed name is stored in the POI category dialog, and StartRemoteSearch is
				// set so it searches by that name.
				m_SelectPOICategoryDialog.ObjectName	=	m_KeyboardDialog.Text;
				m_SelectPOICategoryDialog.StartRemoteSearch
														=	true;
			}
		}




		/// <summary>
		/// Pops the picker and applies SelectedIndex according to the state beneath: as a mark icon
		/// on the editor's copy, or as a folder icon on the selected folder in the mark list.
		/// </summary>
		private void SelectIconDialog_OnItemClicked(Object Sender, System.Drawing.Point Location, bool LongClick)
		{
			CloseCurrentState();
			m_StateStack.Pop();
			OpenCurrentState();

			if (m_StateStack.Current == DialogManagerStateNT.MarkEditorDialog)
			{
				MarkPointIconNT						mpi	=	(MarkPointIconNT) m_SelectIconDialog.SelectedIndex;
				m_MarkEditorDialog.MarkPoint.IconIndex	=	mpi;
			}

			else if (m_StateStack.Current == DialogManagerStateNT.MarkListDialog)
			{
				MarkFolderIconNT					mfi	=	(MarkFolderIconNT) m_SelectIconDialog.SelectedIndex;
				if (m_MarkListDialog.SelectedMarkFolder != null)
				{
					m_MarkListDialog.SelectedMarkFolder.IconBitmapIndex
													=	mfi;
				}
			}

			else if (m_StateStack.Current == DialogManagerStateNT.KeyboardDialog)
			{
				// Reached when the picker was opened from the keyboard's folder button. The folder
				// gets the icon, then the button is rebuilt with the new bitmap and the keyboard
				// restarts with the folder's stored name and the new button. If no folder is being
				// edited, it stops after setting the icon.
				MarkFolderIconNT					mfi	=	(MarkFolderIconNT) m_SelectIconDialog.SelectedIndex;
				if (m_MarkListDialog.SelectedMarkFolder != null)
				{
					m_MarkListDialog.SelectedMarkFolder.IconBitmapIndex
													=	mfi;
				}

				MarkFolderNT						mf	=	MarkListDialogMarkFolder;
				if (mf == null)
				{
					return;
				}

				if (m_ChangeFolderIcon != null)
				{
					m_ChangeFolderIcon.OnClickedEvent-=	MarkListDialog_OnFolderChangeIcon;
					m_ChangeFolderIcon.Dispose();
				}

				m_ChangeFolderIcon					=	new PictureButtonNT(m_KeyboardDialog, ImageResourceNT.IDR_PNG_V_BUTT_S_1, ImageResourceNT.IDR_PNG_V_BUTT_S_3, mf.IconBitmap, Point.Empty);
				m_ChangeFolderIcon.OnClickedEvent	+=	MarkListDialog_OnFolderChangeIcon;
				m_ChangeFolderIcon.Visible			=	true;

				m_KeyboardDialog.StartUsing(KeyboardDialogModeNT.Normal, KeyboardDialogPageNT.BigCharacters, LocalizerNT.Localize("MARK_EDITOR_FOLDER_NAME"), 16, m_MarkListDialog.SelectedMarkFolder.FolderName, m_ChangeFolderIcon);
			}
		}

		/// <summary>
		/// Object info is started with the full-info dialog's object and mark before it is shown.
		/// </summary>
		private void FullInfoDialog_OnItemClicked					(Object Sender, System.Drawing.Point Location, bool LongClick)
		{
			m_ObjectInfoDialog.StartUsing(m_FullInfoDialog.MapObject, m_FullInfoDialog.MarkPoint);

			CloseCurrentState();
			m_StateStack.Push(DialogManagerStateNT.ObjectInfoDialog);
			OpenCurrentState();
		}

		/// <summary>
		/// Does nothing when the native turn list is empty, so an empty list is never opened.
		/// </summary>
		private void RouteDialog_OnTurnListClicked					(Object Sender, System.Drawing.Point Location, bool LongClick)
		{
			if (NTWrapper.NT_GetTurnListSize() == 0)
			{
				return;
			}

			m_TurnDetailsList.StartUsing();
			CloseCurrentState();
			m_StateStack.Push(DialogManagerStateNT.SelectTurnsListDialog);
			OpenCurrentState();
		}

		/// <summary>
		/// Clears the route without changing dialogs.
		/// </summary>
		private void RouteDialog_OnClearRouteClicked				(Object Sender, System.Drawing.Point Location, bool LongClick)
		{
			m_Navigation.DeactivateRoute();
			m_Navigation.FullDestroyRoute();
		}

		/// <summary>
		/// Reverses the target points in place by swapping from both ends toward the middle. With 5
		/// points it swaps 0 and 4, then 1 and 3, and leaves 2. With 4 points it swaps 0 and 3,
		/// then 1 and 2. With 0 or 1 points nothing moves. The route is then rebuilt from the
		/// reversed list.
		/// </summary>
		private void RouteDialog_OnInvertRouteClicked				(Object Sender, System.Drawing.Point Location, bool LongClick)
		{
			m_Navigation.DeactivateRoute();

			if (m_Navigation.Routing.TargetPointList.Count > 0)
			{
				for (int i = 0, t = m_Navigation.Routing.TargetPointList.Count - 1; i < t; i++, t--)
				{
					m_Navigation.Routing.TargetPointList.Exchange(i, t);
				}
			}

			m_Navigation.CreateRoute();
		}

		/// <summary>
		/// With a GPS fix, the route is activated and rebuilt. Without a fix but with an assigned
		/// stop point, it is rebuilt while deactivated. With neither, the dialogs stay open and
		/// only a repaint happens.
		/// </summary>
		private void RouteDialog_OnRecalculateClicked				(Object Sender, System.Drawing.Point Location, bool LongClick)
		{
			if (m_Navigation.CurrentGPSInformation.Fix == true)
			{
				ResetToStartState();
				m_Navigation.ActivateRoute();
				m_Navigation.CreateRoute();
			}
			else if (m_Navigation.Routing.StopPoint.Mode != TargetPointModeNT.NotAssigned)
			{
				ResetToStartState();
				m_Navigation.DeactivateRoute();
				m_Navigation.CreateRoute();
			}

			m_IRealApplication.OnInvalidate();
		}

		private void RouteDialog_OnClearBlockedRoadsClicked			(Object Sender, System.Drawing.Point Location, bool LongClick)
		{
			m_Navigation.ClearBlockedRoad();
		}

		/// <summary>
		/// Settings pages pushed from here return to the route dialog on Back.
		/// </summary>
		private void RouteDialog_OnRoutingClicked(Object Sender, Point Location, bool LongClick)
		{
			m_CommonSettingsDialog.StartUsing(CommonSettingsTypeNT.Routing);
			CloseCurrentState();
			m_StateStack.Push(DialogManagerStateNT.SettingsDialog);
			OpenCurrentState();
		}

		private void RouteDialog_OnEditTripClicked(Object Sender, Point Location, bool LongClick)
		{
			m_EditTripDialog.StartUsing();
			CloseCurrentState();
			m_StateStack.Push(DialogManagerStateNT.EditTripDialog);
			OpenCurrentState();
		}

		private void RouteDialog_OnDetourClicked(Object Sender, Point Location, bool LongClick)
		{
			m_DetourDialog.StartUsing();
			CloseCurrentState();
			m_StateStack.Push(DialogManagerStateNT.DetourDialog);
			OpenCurrentState();
		}



		/// <summary>
		/// The country, city, zip and address lists are pushed and shown, then started with the
		/// search dialog's current address and asked to open the keyboard through AutoKeyboard.
		/// Their item handlers write the choice back into the search dialog.
		/// </summary>
		private void SearchAddressDialog_OnCountryClicked			(Object Sender, System.Drawing.Point Location, bool LongClick)
		{
			CloseCurrentState();
			m_StateStack.Push(DialogManagerStateNT.SelectCountryDialog);
			OpenCurrentState();

			m_SelectCountryDialog.StartUsing(m_SearchAddressDialog.MapAddress);
			m_SelectCountryDialog.AutoKeyboard();
		}

		private void SearchAddressDialog_OnCityClicked				(Object Sender, System.Drawing.Point Location, bool LongClick)
		{
			CloseCurrentState();
			m_StateStack.Push(DialogManagerStateNT.CityListDialog);
			OpenCurrentState();

			m_CityListDialog.StartUsing(m_SearchAddressDialog.MapAddress);
			m_CityListDialog.AutoKeyboard();
		}

		private void SearchAddressDialog_OnZipClicked				(Object Sender, System.Drawing.Point Location, bool LongClick)
		{
			CloseCurrentState();
			m_StateStack.Push(DialogManagerStateNT.ZipListDialog);
			OpenCurrentState();

			m_ZipListDialog.StartUsing(m_SearchAddressDialog.MapAddress);
			m_ZipListDialog.AutoKeyboard();
		}

		private void SearchAddressDialog_OnAddressClicked			(Object Sender, System.Drawing.Point Location, bool LongClick)
		{
			CloseCurrentState();
			m_StateStack.Push(DialogManagerStateNT.AddressListDialog);
			OpenCurrentState();

			m_AddressListDialog.StartUsing(m_SearchAddressDialog.MapAddress, m_SearchAddressDialog.SearchMode, true);
			m_AddressListDialog.AutoKeyboard();
		}
		
		/// <summary>
		/// Differs from the address handler only in the last StartUsing argument, false. It is
		/// reached from KeyboardDialog_OnAccepted after a building number is entered.
		/// </summary>
		private void SearchAddressDialog_OnAddressClickedFromBuilding(Object Sender, System.Drawing.Point Location, bool LongClick)
		{
			CloseCurrentState();
			m_StateStack.Push(DialogManagerStateNT.AddressListDialog);
			OpenCurrentState();

			m_AddressListDialog.StartUsing(m_SearchAddressDialog.MapAddress, m_SearchAddressDialog.SearchMode, false);
			m_AddressListDialog.AutoKeyboard();
		}

		/// <summary>
		/// Prefills the number keyboard, at most 5 characters. A building address shows its own
		/// nonzero number, and any other type shows the desired number if it is nonzero; otherwise
		/// the box starts empty. For example, a street with DesiredBuildingNumber 14 shows "14".
		/// </summary>
		private void SearchAddressDialog_OnBuildingClicked			(Object Sender, System.Drawing.Point Location, bool LongClick)
		{
			CloseCurrentState();
			m_StateStack.Push(DialogManagerStateNT.KeyboardDialog);
			OpenCurrentState();

			String						s	=	String.Empty;

			if (m_SearchAddressDialog.MapAddress.Type == MapAddressTypeNT.Building && m_SearchAddressDialog.MapAddress.BuildingNumber != 0)
			{
				s							=	m_SearchAddressDialog.MapAddress.BuildingNumber.ToString();
			}
			else if (m_SearchAddressDialog.MapAddress.Type != MapAddressTypeNT.Building && m_SearchAddressDialog.MapAddress.DesiredBuildingNumber != 0)
			{
				s							=	m_SearchAddressDialog.MapAddress.DesiredBuildingNumber.ToString();
			}

			m_KeyboardDialog.StartUsing(KeyboardDialogModeNT.NumberOnly, KeyboardDialogPageNT.NumericAndSigns, LocalizerNT.Localize("SEARCH_ADDRESS_BUILDING"), 5, s);
		}

		/// <summary>
		/// The recently used list writes its choice back into the search dialog.
		/// </summary>
		private void SearchAddressDialog_OnRecallClicked			(Object Sender, System.Drawing.Point Location, bool LongClick)
		{
			CloseCurrentState();
			m_StateStack.Push(DialogManagerStateNT.SelectRecentlyUsedAddressDialog);
			OpenCurrentState();

			m_SelectRecentlyUsedAddressDialog.StartUsing();
		}

		/// <summary>
		/// Records the address as last used and as recently used before showing it on the map, so
		/// recentering counts as a use.
		/// </summary>
		private void SearchAddressDialog_OnRecenterMapClicked		(Object Sender, System.Drawing.Point Location, bool LongClick)
		{
			MapAddressNT				ma	=	m_SearchAddressDialog.MapAddress;
			ApplicationSettingsNT		as_	=	ApplicationSettingsNT.Instance;

			as_.SearchAddressLastUsed		=	ma;
			m_RecentlyUsedAddressList.AddMapAddress(ma);

			CloseCurrentState();
			m_StateStack.Push(DialogManagerStateNT.ShowOnMapDialog);
			OpenCurrentState();

			RecenterMapLocation				=	ma;

			if (m_RecenterMapClicked != null)
			{
				m_RecenterMapClicked(this, Location, LongClick);
			}

			m_IRealApplication.OnInvalidate	();
		}

		/// <summary>
		/// The walkway check comes first and returns before the address is recorded. The walkway
		/// handlers record it themselves when they return to the search dialog. Otherwise the
		/// address is recorded, and FindNearestState chooses between the main menu and the route
		/// dialog. For the main menu, all dialogs close and the route starts; for the route dialog,
		/// only a repaint happens here.
		/// </summary>
		private void SearchAddressDialog_OnActivateRouteClicked		(Object Sender, System.Drawing.Point Location, bool LongClick)
		{
			ApplicationSettingsNT		SettingsInstance
										=	ApplicationSettingsNT.Instance;
			MapAddressNT				ma	=	m_SearchAddressDialog.MapAddress;

			if (ma.Type == MapAddressTypeNT.Street || ma.Type == MapAddressTypeNT.Building)
			{
				if (ma.IsWalkway == true && SettingsInstance.RoutingAvoidWalkway == true)
				{
					CloseCurrentState();
					m_StateStack.Push(DialogManagerStateNT.WalkwayOptionDialogNT);
					OpenCurrentState();
					m_WalkwayOptionDialog.StartUsing(ma);
					return;
				}
			}
			
			SettingsInstance.SearchAddressLastUsed	=	ma;
			m_RecentlyUsedAddressList.AddMapAddress	(ma);

			DialogManagerStateNT DialogManagerState = m_StateStack.FindNearestState(
				new DialogManagerStateNT[] { DialogManagerStateNT.MainMenuDialog, DialogManagerStateNT.RouteDialog });

			if (DialogManagerState == DialogManagerStateNT.MainMenuDialog)
			{
				ResetToStartState();
				m_Navigation.AssignStopPoint(ma);
				m_Navigation.ActivateRoute();
			}

			m_IRealApplication.OnInvalidate();
		}



		/// <summary>
		/// The box on each list opens the keyboard with that list's own autocomplete callbacks and
		/// current criteria, up to 32 characters here. KeyboardDialog_OnAccepted writes the result
		/// back as SearchCriteria.
		/// </summary>
		private void SelectCountryDialog_OnBoxClicked					(Object Sender, System.Drawing.Point Location, bool LongClick)
		{
			CloseCurrentState();
			m_StateStack.Push(DialogManagerStateNT.KeyboardDialog);
			OpenCurrentState();

			OnCalculateAutoCompleteHandlerNT
					ohac							=	new OnCalculateAutoCompleteHandlerNT(m_SelectCountryDialog.OnCalculateAutoComplete);
			OnCalculateAutoCompleteAcceptHandlerNT
					ohaca							=	new OnCalculateAutoCompleteAcceptHandlerNT(m_SelectCountryDialog.OnCalculateAutoCompleteAccept);

			m_KeyboardDialog.StartUsing(KeyboardDialogModeNT.Normal, KeyboardDialogPageNT.BigCharacters, LocalizerNT.Localize("SEARCH_ADDRESS_COUNTRY"), 32, m_SelectCountryDialog.SearchCriteria, ohac, ohaca);
		}

		/// <summary>
		/// Where the pick goes depends on which caller FindNearestState reports. Under the search
		/// dialog, it becomes the search address and the list closes. Under the POI finder, the
		/// country list is replaced by a city list for that country, and the choice also becomes
		/// the last used address. With neither, the list just closes.
		/// </summary>
		private void SelectCountryDialog_OnItemClicked					(Object Sender, System.Drawing.Point Location, bool LongClick)
		{
			DialogManagerStateNT			dmsNearestState
										=	m_StateStack.FindNearestState(new DialogManagerStateNT[] {DialogManagerStateNT.SearchAddressDialog, DialogManagerStateNT.FindPOIDialog});
			if (dmsNearestState == DialogManagerStateNT.SearchAddressDialog)
			{
				m_SearchAddressDialog.MapAddress			=	m_SelectCountryDialog.SelectedMapAddress;
				CloseCurrentState	();
				m_StateStack.Pop	();
				OpenCurrentState	();
			}
			else if (dmsNearestState == DialogManagerStateNT.FindPOIDialog)
			{
				CloseCurrentState	();
				m_StateStack.Pop	();
				OpenCurrentState	();

				CloseCurrentState	();
				m_StateStack.Push	(DialogManagerStateNT.CityListDialog);
				OpenCurrentState	();

				m_SearchAddressDialog.MapAddress			=	m_SelectCountryDialog.SelectedMapAddress;
				ApplicationSettingsNT.Instance.SearchAddressLastUsed	=	m_SelectCountryDialog.SelectedMapAddress;
				m_CityListDialog.StartUsing					(m_SelectCountryDialog.SelectedMapAddress);
				m_CityListDialog.AutoKeyboard				();
			}
			else
			{
				CloseCurrentState	();
				m_StateStack.Pop	();
				OpenCurrentState	();
			}
		}

		private void CityListDialog_OnBoxClicked						(Object Sender, System.Drawing.Point Location, bool LongClick)
		{
			CloseCurrentState();
			m_StateStack.Push(DialogManagerStateNT.KeyboardDialog);
			OpenCurrentState();

			OnCalculateAutoCompleteHandlerNT
					ohac							=	new OnCalculateAutoCompleteHandlerNT(m_CityListDialog.OnCalculateAutoComplete);
			OnCalculateAutoCompleteAcceptHandlerNT
					ohaca							=	new OnCalculateAutoCompleteAcceptHandlerNT(m_CityListDialog.OnCalculateAutoCompleteAccept);

			m_KeyboardDialog.StartUsing(KeyboardDialogModeNT.Normal, KeyboardDialogPageNT.BigCharacters, LocalizerNT.Localize("SEARCH_ADDRESS_CITY"), 32, m_CityListDialog.SearchCriteria, ohac, ohaca);
		}

		/// <summary>
		/// Under the POI finder, after the list closes, the chosen city's coordinates become the
		/// POI search location and the category dialog opens in NearestCity mode. StartUsing runs
		/// before OpenCurrentState, so the dialog is set up before its pre-open hook runs.
		/// </summary>
		private void CityListDialog_OnItemClicked						(Object Sender, System.Drawing.Point Location, bool LongClick)
		{
			DialogManagerStateNT			dmsNearestState
										=	m_StateStack.FindNearestState(new DialogManagerStateNT[] {DialogManagerStateNT.SearchAddressDialog, DialogManagerStateNT.FindPOIDialog});
			if (dmsNearestState == DialogManagerStateNT.SearchAddressDialog)
			{
				m_SearchAddressDialog.MapAddress			=	m_CityListDialog.SelectedMapAddress;
			}

			CloseCurrentState	();
			m_StateStack.Pop	();
			OpenCurrentState	();

			if (dmsNearestState == DialogManagerStateNT.FindPOIDialog)
			{
				m_SelectPOICategoryDialog.SearchLocation
										=	new LocationNT	(m_CityListDialog.SelectedMapAddress.Latitude, m_CityListDialog.SelectedMapAddress.Longitude);
				CloseCurrentState		();
				m_StateStack.Push		(DialogManagerStateNT.SelectPOICategoryDialog);
				m_SelectPOICategoryDialog.StartUsing(SearchPOIModeNT.NearestCity, m_CityListDialog.SelectedMapAddress.CityName);
				OpenCurrentState		();
			}
		}

		private void ZipListDialog_OnBoxClicked							(Object Sender, System.Drawing.Point Location, bool LongClick)
		{
			CloseCurrentState();
			m_StateStack.Push(DialogManagerStateNT.KeyboardDialog);
			OpenCurrentState();

			OnCalculateAutoCompleteHandlerNT
					ohac							=	new OnCalculateAutoCompleteHandlerNT(m_ZipListDialog.OnCalculateAutoComplete);
			OnCalculateAutoCompleteAcceptHandlerNT
					ohaca							=	new OnCalculateAutoCompleteAcceptHandlerNT(m_ZipListDialog.OnCalculateAutoCompleteAccept);

			// Zip input is number-only and at most 6 characters.
			m_KeyboardDialog.StartUsing(KeyboardDialogModeNT.NumberOnly, KeyboardDialogPageNT.BigCharacters, LocalizerNT.Localize("SEARCH_ADDRESS_ZIP"), 6, m_ZipListDialog.SearchCriteria, ohac, ohaca);
		}

		/// <summary>
		/// Only the search dialog takes zip results; the list closes either way.
		/// </summary>
		private void ZipListDialog_OnItemClicked						(Object Sender, System.Drawing.Point Location, bool LongClick)
		{
			DialogManagerStateNT			dmsNearestState
										=	m_StateStack.FindNearestState(new DialogManagerStateNT[] {DialogManagerStateNT.SearchAddressDialog});
			if (dmsNearestState == DialogManagerStateNT.SearchAddressDialog)
			{
				m_SearchAddressDialog.MapAddress			=	m_ZipListDialog.SelectedMapAddress;
			}
			
			CloseCurrentState	();
			m_StateStack.Pop	();
			OpenCurrentState	();
		}

		/// <summary>
		/// Closing the address list still writes its selected address back, just as picking an item
		/// does.
		/// </summary>
		private void AddressListDialog_OnCloseClicked					(Object Sender, System.Drawing.Point Location, bool LongClick)
		{
			m_SearchAddressDialog.MapAddress		=	m_AddressListDialog.SelectedMapAddress;
			CloseCurrentState	();
			m_StateStack.Pop	();
			OpenCurrentState	();
		}

		private void AddressListDialog_OnBoxClicked						(Object Sender, System.Drawing.Point Location, bool LongClick)
		{
			CloseCurrentState();
			m_StateStack.Push(DialogManagerStateNT.KeyboardDialog);
			OpenCurrentState();

			OnCalculateAutoCompleteHandlerNT
					ohac							=	new OnCalculateAutoCompleteHandlerNT(m_AddressListDialog.OnCalculateAutoComplete);
			OnCalculateAutoCompleteAcceptHandlerNT
					ohaca							=	new OnCalculateAutoCompleteAcceptHandlerNT(m_AddressListDialog.OnCalculateAutoCompleteAccept);

			m_KeyboardDialog.StartUsing(KeyboardDialogModeNT.Normal, KeyboardDialogPageNT.BigCharacters, LocalizerNT.Localize("SEARCH_ADDRESS_ADDRESS"), 32, m_AddressListDialog.SearchCriteria, ohac, ohaca);
		}

		private void AddressListDialog_OnItemClicked					(Object Sender, System.Drawing.Point Location, bool LongClick)
		{
			m_SearchAddressDialog.MapAddress		=	m_AddressListDialog.SelectedMapAddress;

			CloseCurrentState	();
			m_StateStack.Pop	();
			OpenCurrentState	();
		}



		private void SelectRecentlyUsedAddressDialog_OnItemClicked		(Object Sender, System.Drawing.Point Location, bool LongClick)
		{
			m_SearchAddressDialog.MapAddress		=	m_SelectRecentlyUsedAddressDialog.SelectedMapAddress;

			CloseCurrentState	();
			m_StateStack.Pop	();
			OpenCurrentState	();
		}



		/// <summary>
		/// Reads the source address before popping. The address is recorded as used only when the
		/// walkway dialog returns to the search dialog. The routing settings are applied again with
		/// every value unchanged except the seventh argument, which is forced to false. Then all
		/// dialogs close and the route to the original address starts.
		/// </summary>
		private void WalkwayOptionDialog_OnDisableSettingClicked		(Object Sender, System.Drawing.Point Location, bool LongClick)
		{
			MapAddressNT				ma	=	m_WalkwayOptionDialog.SourceMapAddress;
			ApplicationSettingsNT		as_	=	ApplicationSettingsNT.Instance;

			CloseCurrentState				();
			m_StateStack.Pop				();
			OpenCurrentState				();

			if (m_StateStack.Current == DialogManagerStateNT.SearchAddressDialog)
			{
				as_.SearchAddressLastUsed			=	ma;
				m_RecentlyUsedAddressList.AddMapAddress	(ma);
			}

			as_.AssignRoutingParameters		(as_.RoutingOffRoad, as_.RoutingFastTime, as_.RoutingShorterDistance, as_.RoutingLeastTurns,as_.RoutingAvoidTollRoad, as_.RoutingAvoidHighway, false, as_.RoutingAvoidUTurn, as_.RoutingAvoidFerryRoad, as_.RoutingAvoidBuiltUpAreas, as_.RoutingAvoidUnpavedRoads);

			ResetToStartState				();
			m_Navigation.AssignStopPoint	(ma);
			m_Navigation.ActivateRoute		();

			m_IRealApplication.OnInvalidate	();
		}

		/// <summary>
		/// Does nothing without a closest address. Otherwise it routes to the closest address
		/// instead. When it returns to the search dialog, that address also becomes the search
		/// address and is recorded.
		/// </summary>
		private void WalkwayOptionDialog_OnNavigateToClosestClicked		(Object Sender, System.Drawing.Point Location, bool LongClick)
		{
			MapAddressNT				ma	=	m_WalkwayOptionDialog.ClosestMapAddress;
			if (ma == null)
			{
				return;
			}

			ApplicationSettingsNT		as_	=	ApplicationSettingsNT.Instance;

			CloseCurrentState				();
			m_StateStack.Pop				();
			OpenCurrentState				();

			if (m_StateStack.Current == DialogManagerStateNT.SearchAddressDialog)
			{
				m_SearchAddressDialog.MapAddress	=	ma;
				as_.SearchAddressLastUsed			=	ma;
				m_RecentlyUsedAddressList.AddMapAddress	(ma);
			}

			ResetToStartState				();
			m_Navigation.AssignStopPoint	(ma);
			m_Navigation.ActivateRoute		();

			m_IRealApplication.OnInvalidate	();
		}



		/// <summary>
		/// Hooks for the POI category row. While the row is shown, Close returns to the WTG dialog;
		/// once it is hidden, Close returns to the main menu. ObjectInfo has the same pair of
		/// hooks.
		/// </summary>
		private void SelectPOICategoryDialog_PreOpen()
		{
			m_BaseState						=	DialogManagerStateNT.WTGDialog;
		}

		private void SelectPOICategoryDialog_PostClose()
		{
			m_BaseState						=	DialogManagerStateNT.MainMenuDialog;
		}

		/// <summary>
		/// The keyboard, up to 32 characters, starts with the current object name.
		/// KeyboardDialog_OnAccepted stores the result and starts the remote search.
		/// </summary>
		private void SelectPOICategoryDialog_OnByNameClicked			(Object Sender, System.Drawing.Point Location, bool LongClick)
		{
			CloseCurrentState							();
			m_StateStack.Push							(DialogManagerStateNT.KeyboardDialog);
			OpenCurrentState							();

			m_KeyboardDialog.StartUsing					(KeyboardDialogModeNT.Normal, KeyboardDialogPageNT.BigCharacters, LocalizerNT.Localize("SELECT_SEARCH_BY_NAME_VALUES_NAME"), 32, m_SelectPOICategoryDialog.ObjectName);
		}

		/// <summary>
		/// Opens object info for the picked POI with no mark, and records the POI's category as
		/// recently used when a POI is selected.
		/// </summary>
		private void SelectPOICategoryDialog_OnItemClicked				(Object Sender, System.Drawing.Point Location, bool LongClick)
		{
			CloseCurrentState							();
			m_StateStack.Push							(DialogManagerStateNT.ObjectInfoDialog);
			OpenCurrentState							();

			PointOfInterestNT			poi				=	m_SelectPOICategoryDialog.SelectedPointOfInterest;
			m_ObjectInfoDialog.StartUsing				(poi, null);

			if (poi != null)
			{
				m_RecentlyUsedCategoryList.Add			(poi.Category);
			}
		}



		/// <summary>
		/// Show-on-map goes above the turn list, so Back returns to it.
		/// </summary>
		private void TurnDetailsDialog_OnItemClicked					(Object Sender, System.Drawing.Point Location, bool LongClick)
		{
			CloseCurrentState();
			m_StateStack.Push(DialogManagerStateNT.ShowOnMapDialog);
			OpenCurrentState();					

			LocationNT					lc	=	new LocationNT(m_TurnDetailsList.SelectedTurnItem.Latitude, m_TurnDetailsList.SelectedTurnItem.Longitude);
			RecenterMapLocation				=	lc;

			if (m_RecenterMapClicked != null)
			{
				m_RecenterMapClicked(this, Location, LongClick);
			}

			m_IRealApplication.OnInvalidate();
		}



		/// <summary>
		/// The location is set only after the full-info dialog is shown.
		/// </summary>
		private void MarkListDialog_OnInformationClicked				(Object Sender, System.Drawing.Point Location, bool LongClick)
		{
			CloseCurrentState();
			m_StateStack.Push(DialogManagerStateNT.FullInfoDialog);
			OpenCurrentState();					

			FullInfoDialogLocation		=	m_MarkListDialog.SelectedMarkPoint;
		}

		/// <summary>
		/// Closes every dialog before recentering, unlike the other show-on-map paths, which keep a
		/// state to return to.
		/// </summary>
		private void MarkListDialog_OnRecenterMapClicked				(Object Sender, System.Drawing.Point Location, bool LongClick)
		{
			ResetToStartState				();
			RecenterMapLocation				=	m_MarkListDialog.SelectedMarkPoint;

			if (m_RecenterMapClicked != null)
			{
				m_RecenterMapClicked(this, Location, LongClick);
			}

			m_IRealApplication.OnInvalidate	();
		}

		/// <summary>
		/// Same walkway check and main-menu-versus-route-dialog rule as address search. With no road
		/// near the mark, it only repaints and stays in the list, as the editor's Go does.
		/// </summary>
		private void MarkListDialog_OnActivateRouteClicked				(Object Sender, System.Drawing.Point Location, bool LongClick)
		{
			ApplicationSettingsNT		SettingsInstance
										=	ApplicationSettingsNT.Instance;
			MapAddressNT				ma	=	m_MarkListDialog.SelectedMapAddress;

			if (ma == null)
			{
				m_IRealApplication.OnInvalidate();
				return;
			}

			if (ma.Type == MapAddressTypeNT.Street || ma.Type == MapAddressTypeNT.Building)
			{
				if (ma.IsWalkway == true && SettingsInstance.RoutingAvoidWalkway == true)
				{
					CloseCurrentState();
					m_StateStack.Push(DialogManagerStateNT.WalkwayOptionDialogNT);
					OpenCurrentState();
					m_WalkwayOptionDialog.StartUsing(ma);
					return;
				}
			}
			
	
			DialogManagerStateNT DialogManagerState = m_StateStack.FindNearestState(
				new DialogManagerStateNT[] { DialogManagerStateNT.MainMenuDialog, DialogManagerStateNT.RouteDialog });

			if (DialogManagerState == DialogManagerStateNT.MainMenuDialog)
			{
				ResetToStartState				();
				m_Navigation.AssignStopPoint	(ma);
				m_Navigation.ActivateRoute		();
			}

			m_IRealApplication.OnInvalidate	();
		}

		/// <summary>
		/// When returning to the editor, a folder name that is no longer in the folder list, for
		/// example after a rename during the visit, is replaced with the original mark's folder.
		/// </summary>
		private void MarkListDialog_OnCloseClicked						(Object Sender, System.Drawing.Point Location, bool LongClick)
		{
			CloseCurrentState();
			m_StateStack.Pop();
			OpenCurrentState();

			if (m_StateStack.Current == DialogManagerStateNT.MarkEditorDialog && m_MarkList.FolderList.Contains(m_MarkEditorDialog.MarkPoint.Folder) == false)
			{
				m_MarkEditorDialog.MarkPoint.Folder	=	MarkEditorDialogMarkPoint.Folder;
			}
		}

		/// <summary>
		/// Picking a folder closes the list, and back in the editor the folder name is written to
		/// the copy. The list is then restarted in folder view for its next use.
		/// </summary>
		private void MarkListDialog_OnItemClicked						(Object Sender, System.Drawing.Point Location, bool LongClick)
		{
			CloseCurrentState();
			m_StateStack.Pop();
			OpenCurrentState();

			if (m_StateStack.Current == DialogManagerStateNT.MarkEditorDialog && m_MarkListDialog.SelectedMarkFolder != null)
			{
				m_MarkEditorDialog.MarkPoint.Folder	=	m_MarkListDialog.SelectedMarkFolder.FolderName;
			}

			m_MarkListDialog.StartUsing				(MarkListDialogModeNT.FoldersForOpen);
		}

		/// <summary>
		/// Remembers the folder as an existing one, then gives the keyboard (16 characters) a fresh
		/// icon button for it. The old button is unhooked and disposed first.
		/// </summary>
		private void MarkListDialog_OnFolderEdit						(Object Sender, System.Drawing.Point Location, bool LongClick)
		{
			CloseCurrentState();
			m_StateStack.Push(DialogManagerStateNT.KeyboardDialog);
			OpenCurrentState();

			MarkFolderNT				mf	=	m_MarkListDialog.SelectedMarkFolder;
			if (mf == null)
			{
				return;
			}

			MarkListDialogMarkFolder		=	mf;
			IsMarkListDialogMarkFolderNew	=	false;

			if (m_ChangeFolderIcon != null)
			{
				m_ChangeFolderIcon.OnClickedEvent	-=	MarkListDialog_OnFolderChangeIcon;
				m_ChangeFolderIcon.Dispose			();
			}

			m_ChangeFolderIcon						=	new PictureButtonNT(m_KeyboardDialog, ImageResourceNT.IDR_PNG_V_BUTT_S_1, ImageResourceNT.IDR_PNG_V_BUTT_S_3, mf.IconBitmap, Point.Empty);
			m_ChangeFolderIcon.OnClickedEvent		+=	MarkListDialog_OnFolderChangeIcon;
			m_ChangeFolderIcon.Visible				=	true;

			m_KeyboardDialog.StartUsing				(KeyboardDialogModeNT.Normal, KeyboardDialogPageNT.BigCharacters, LocalizerNT.Localize("MARK_EDITOR_FOLDER_NAME"), 16, m_MarkListDialog.SelectedMarkFolder.FolderName, m_ChangeFolderIcon);
		}

		/// <summary>
		/// Opens the folder icon picker above the keyboard. SelectIconDialog_OnItemClicked handles
		/// the case where the keyboard is beneath it.
		/// </summary>
		private void MarkListDialog_OnFolderChangeIcon					(Object Sender, System.Drawing.Point Location, bool LongClick)
		{
			CloseCurrentState	();
			m_StateStack.Push	(DialogManagerStateNT.SelectIconDialog);
			OpenCurrentState	();

			m_SelectIconDialog.StartUsing(MarkFolderNT.AllIconBitmaps, (int)m_MarkListDialog.SelectedMarkFolder.IconBitmapIndex, 3, 4, 2, 5);
		}

		/// <summary>
		/// Proposes the localized folder word, a space and the next unique name from the folder
		/// list. The new folder object is only kept if KeyboardDialog_OnAccepted receives it.
		/// </summary>
		private void MarkListDialog_OnFolderAdd							(Object Sender, System.Drawing.Point Location, bool LongClick)
		{
			CloseCurrentState();
			m_StateStack.Push(DialogManagerStateNT.KeyboardDialog);
			OpenCurrentState();

			String						s								=	LocalizerNT.Localize("MARK_EDITOR_FOLDER_NAME");
			s											=	s + " " + m_MarkList.FolderList.RetrieveNextUniqueName();
			MarkListDialogMarkFolder					=	new MarkFolderNT(s);
			IsMarkListDialogMarkFolderNew				=	true;

			m_KeyboardDialog.StartUsing(KeyboardDialogModeNT.Normal, KeyboardDialogPageNT.BigCharacters, LocalizerNT.Localize("MARK_EDITOR_FOLDER_NAME"), 16, s);
		}

		/// <summary>
		/// Same setup as editing through OnEnter. The original is remembered, the editor gets a new
		/// MarkPointNT built from it, and the mark's folder goes to FolderForbiddenForSelect.
		/// </summary>
		private void MarkListDialog_OnMarkEdit							(Object Sender, System.Drawing.Point Location, bool LongClick)
		{
			MarkPointNT					mp	=	m_MarkListDialog.SelectedMarkPoint;
			if (mp == null)
			{
				return;
			}

			MarkEditorDialogMarkPoint		=	mp;
			IsMarkEditorDialogMarkPointNew	=	false;

			m_MarkEditorDialog.MarkPoint	=	new MarkPointNT(MarkEditorDialogMarkPoint);
			m_MarkEditorDialog.StartUsing(IsMarkEditorDialogMarkPointNew);
			m_MarkListDialog.FolderForbiddenForSelect
											=	MarkEditorDialogMarkPoint.Folder;

			CloseCurrentState				();
			m_StateStack.Push				(DialogManagerStateNT.MarkEditorDialog);
			OpenCurrentState				();
		}

		/// <summary>
		/// Needs a GPS fix; without one nothing happens. The new mark takes the current position, a
		/// UTC timestamp, the default name plus the next unique name, the pushpin icon and the
		/// selected folder, which must not be null. It is flagged as new, so Accept raises
		/// OnNewMarkPointChangedEvent instead of storing it here.
		/// </summary>
		private void MarkListDialog_OnMarkAdd							(Object Sender, System.Drawing.Point Location, bool LongClick)
		{
			if (!m_Navigation.CurrentGPSInformation.Fix)
			{
				return;
			}

			int							lat	=	m_Navigation.CurrentGPSInformation.Latitude;
			int							lon	=	m_Navigation.CurrentGPSInformation.Longitude;

			LocationNT					lc	=	new LocationNT(lat, lon);

			String						sMarkDefaultName
											=	LocalizerNT.Localize("MARK_EDITOR_NEW_ICON_NAME");
			sMarkDefaultName					=	sMarkDefaultName + " " + m_MarkList.RetrieveNextUniqueName();

			MarkEditorDialogMarkPoint		=	new MarkPointNT(lc.Latitude, lc.Longitude, DateTime.UtcNow, sMarkDefaultName, String.Empty, MarkPointIconNT.Pushpin, m_MarkListDialog.SelectedMarkFolder.FolderName);
			IsMarkEditorDialogMarkPointNew	=	true;

			m_MarkEditorDialog.MarkPoint	=	new MarkPointNT(MarkEditorDialogMarkPoint);
			m_MarkEditorDialog.StartUsing(IsMarkEditorDialogMarkPointNew);
			m_MarkListDialog.FolderForbiddenForSelect
											=	m_MarkEditorDialog.MarkPoint.Folder;

			CloseCurrentState				();
			m_StateStack.Push				(DialogManagerStateNT.MarkEditorDialog);
			OpenCurrentState				();
		}



		/// <summary>
		/// Settings menu entries push on top of the menu. The system info dialog is started after
		/// it is shown, and the map icons dialog before.
		/// </summary>
		private void SettingsMenuDialog_OnSystemInfoClicked			(Object Sender, System.Drawing.Point Location, bool LongClick)
		{
			CloseCurrentState		();
			m_StateStack.Push		(DialogManagerStateNT.SystemInfo);
			OpenCurrentState		();
			m_SystemInfoDialog.StartUsing();
		}

		private void SettingsMenuDialog_OnUserPreferencesClicked	(Object Sender, System.Drawing.Point Location, bool LongClick)
		{
			CloseCurrentState		();
			m_StateStack.Push		(DialogManagerStateNT.UserPreferencesDialog);
			OpenCurrentState		();
		}

		private void SettingsMenuDialog_OnMapSettingsClicked		(Object Sender, System.Drawing.Point Location, bool LongClick)
		{
			m_CommonSettingsDialog.StartUsing(CommonSettingsTypeNT.MapSettings);
			CloseCurrentState();
			m_StateStack.Push(DialogManagerStateNT.SettingsDialog);
			OpenCurrentState();
		}

		private void SettingsMenuDialog_OnMapIconsClicked			(Object Sender, System.Drawing.Point Location, bool LongClick)
		{
			m_MapIconsDialog.StartUsing();
			CloseCurrentState();
			m_StateStack.Push(DialogManagerStateNT.MapIconsDialog);
			OpenCurrentState();
		}



		/// <summary>
		/// Each user preferences entry picks a page of the shared settings dialog before pushing
		/// it, so Back returns to the preferences list.
		/// </summary>
		private void UserPreferencesDialog_OnGeneralSettingsClicked	(Object Sender, System.Drawing.Point Location, bool LongClick)
		{
			m_CommonSettingsDialog.StartUsing(CommonSettingsTypeNT.GeneralSettings);
			CloseCurrentState();
			m_StateStack.Push(DialogManagerStateNT.SettingsDialog);
			OpenCurrentState();
		}

		/// <summary>
		/// The language table is refreshed before it is shown. Leaving it through Back reloads
		/// settings in every dialog.
		/// </summary>
		private void UserPreferencesDialog_OnLanguageClicked		(Object Sender, System.Drawing.Point Location, bool LongClick)
		{
			m_LanguageDialog			.UpdateTable();
		
			CloseCurrentState();
			m_StateStack.Push(DialogManagerStateNT.LanguageDialog);
			OpenCurrentState();	
		}

		private void UserPreferencesDialog_OnRoutingClicked			(Object Sender, System.Drawing.Point Location, bool LongClick)
		{
			m_CommonSettingsDialog		.StartUsing(CommonSettingsTypeNT.Routing);
		
			CloseCurrentState();
			m_StateStack.Push(DialogManagerStateNT.SettingsDialog);
			OpenCurrentState();
		}

		private void UserPreferencesDialog_OnDisplayOptionsClicked	(Object Sender, System.Drawing.Point Location, bool LongClick)
		{
			m_CommonSettingsDialog		.StartUsing(CommonSettingsTypeNT.DisplayOptions);
		
			CloseCurrentState();
			m_StateStack.Push(DialogManagerStateNT.SettingsDialog);
			OpenCurrentState();
		}

		private void UserPreferencesDialog_OnVoiceOptionsClicked	(Object Sender, System.Drawing.Point Location, bool LongClick)
		{
			m_CommonSettingsDialog		.StartUsing(CommonSettingsTypeNT.Instructions);
		
			CloseCurrentState			();
			m_StateStack.Push			(DialogManagerStateNT.SettingsDialog);
			OpenCurrentState			();
		}

		private void UserPreferencesDialog_OnSimulationClicked		(Object Sender, System.Drawing.Point Location, bool LongClick)
		{
			m_CommonSettingsDialog		.StartUsing(CommonSettingsTypeNT.Simulation);
		
			CloseCurrentState			();
			m_StateStack.Push			(DialogManagerStateNT.SettingsDialog);
			OpenCurrentState			();
		}

		private void UserPreferencesDialog_OnAlarmsClicked			(Object Sender, System.Drawing.Point Location, bool LongClick)
		{
			m_CommonSettingsDialog		.StartUsing(CommonSettingsTypeNT.Alarms);
		
			CloseCurrentState			();
			m_StateStack.Push			(DialogManagerStateNT.SettingsDialog);
			OpenCurrentState			();
		}

		private void UserPreferencesDialog_OnResetClicked			(Object Sender, System.Drawing.Point Location, bool LongClick)
		{
			m_CommonSettingsDialog		.StartUsing(CommonSettingsTypeNT.Reset);
		
			CloseCurrentState			();
			m_StateStack.Push			(DialogManagerStateNT.SettingsDialog);
			OpenCurrentState			();
		}



		/// <summary>
		/// Runs on the routing event subscribed in OnStart.
		/// </summary>
		private void Navigation_BackFromWaitingMode						(Object Sender)
		{
			m_RouteDialog.UpdateVisualAppearance();
		}



		/// <summary>
		/// The search location is the current GPS position as it stands, with or without a fix.
		/// StartUsing runs before the state is opened.
		/// </summary>
		private void FindPOIDialog_OnMyPositionClicked			(Object Sender, System.Drawing.Point Location, bool LongClick)
		{
			m_SelectPOICategoryDialog.SearchLocation	=	new LocationNT(m_Navigation.CurrentGPSInformation.Latitude, m_Navigation.CurrentGPSInformation.Longitude);
			CloseCurrentState		();
			m_StateStack.Push		(DialogManagerStateNT.SelectPOICategoryDialog);
			m_SelectPOICategoryDialog.StartUsing(SearchPOIModeNT.NearLocation);
			OpenCurrentState		();
		}

		/// <summary>
		/// Uses the routing stop point's coordinates as they stand.
		/// </summary>
		private void FindPOIDialog_OnDestinationClicked			(Object Sender, System.Drawing.Point Location, bool LongClick)
		{
			m_SelectPOICategoryDialog.SearchLocation	=	new LocationNT(m_Navigation.Routing.StopPoint.Latitude, m_Navigation.Routing.StopPoint.Longitude);
			CloseCurrentState		();
			m_StateStack.Push		(DialogManagerStateNT.SelectPOICategoryDialog);
			m_SelectPOICategoryDialog.StartUsing(SearchPOIModeNT.NearDestination);
			OpenCurrentState		();
		}

		/// <summary>
		/// Picks the source for the city list in order: the search dialog's current address, then
		/// the last used address from settings. With neither, the user first picks a country, and
		/// SelectCountryDialog_OnItemClicked then goes on to the city list.
		/// </summary>
		private void FindPOIDialog_OnNearCityClicked			(Object Sender, System.Drawing.Point Location, bool LongClick)
		{
			if (m_SearchAddressDialog.MapAddress == null || m_SearchAddressDialog.MapAddress.Type == MapAddressTypeNT.None)
			{
				if (ApplicationSettingsNT.Instance.SearchAddressLastUsed == null || ApplicationSettingsNT.Instance.SearchAddressLastUsed.Type == MapAddressTypeNT.None)
				{
					CloseCurrentState				();
					m_StateStack.Push				(DialogManagerStateNT.SelectCountryDialog);
					OpenCurrentState				();
					m_SelectCountryDialog.StartUsing();
					m_SelectCountryDialog.AutoKeyboard();
				}
				else
				{
					CloseCurrentState				();
					m_StateStack.Push				(DialogManagerStateNT.CityListDialog);
					OpenCurrentState				();

					m_CityListDialog.StartUsing		(ApplicationSettingsNT.Instance.SearchAddressLastUsed);
					m_CityListDialog.AutoKeyboard	();
				}
			}
			else
			{
				CloseCurrentState				();
				m_StateStack.Push				(DialogManagerStateNT.CityListDialog);
				OpenCurrentState				();

				m_CityListDialog.StartUsing		(m_SearchAddressDialog.MapAddress);
				m_CityListDialog.AutoKeyboard	();
			}
		}



		private void ObjectInfo_PreOpen									()
		{
			m_BaseState						=	DialogManagerStateNT.WTGDialog;
		}

		private void ObjectInfo_PostClose								()
		{
			m_BaseState						=	DialogManagerStateNT.MainMenuDialog;
		}

		/// <summary>
		/// Records a POI's category before routing. The object is snapped to the nearest road; if
		/// none is found, the screen repaints and the dialog stays open. The walkway check and the
		/// final routing match MarkEditorDialog_OnGoClicked.
		/// </summary>
		private void ObjectInfo_OnRouteActivationClicked	(Object Sender, System.Drawing.Point Location, bool LongClick)
		{
			MapObjectNT					co	=	m_ObjectInfoDialog.ObjectInfo;

			if (co == null)
			{
				return;
			}

			ApplicationSettingsNT		SettingsInstance	=	ApplicationSettingsNT.Instance;

			MapAddressNT				ma	=	new MapAddressNT();

			PointOfInterestNT			poi	=	co as PointOfInterestNT;			

			if(poi != null)
			{
				m_RecentlyUsedCategoryList.Add(poi.Category);
			}

			ma								=	m_Navigation.Routing.FindNearestRoad(co);

			if (ma == null)
			{
				m_IRealApplication.OnInvalidate();
				return;
			}

			if (ma.Type == MapAddressTypeNT.Street || ma.Type == MapAddressTypeNT.Building)
			{
				if (ma.IsWalkway == true && SettingsInstance.RoutingAvoidWalkway == true)
				{
					CloseCurrentState();
					m_StateStack.Push(DialogManagerStateNT.WalkwayOptionDialogNT);
					OpenCurrentState();
					m_WalkwayOptionDialog.StartUsing(ma);
					return;
				}
			}

			ResetToStartState();
			m_Navigation.AssignStopPoint(ma);
			m_Navigation.ActivateRoute();

			m_IRealApplication.OnInvalidate();
		}

		/// <summary>
		/// Centers on the object when there is one, recording a POI's category, and otherwise on
		/// the mark. With neither, RecenterMapLocation keeps its last value and the event still
		/// fires.
		/// </summary>
		private void ObjectInfo_OnShowOnMapClicked			(Object Sender, System.Drawing.Point Location, bool LongClick)
		{
			CloseCurrentState();
			m_StateStack.Push(DialogManagerStateNT.ShowOnMapDialog);
			OpenCurrentState();

			MapObjectNT					co	=	m_ObjectInfoDialog.ObjectInfo;
			MarkPointNT					mp	=	m_ObjectInfoDialog.MarkPoint;

			if (co != null)
			{
				PointOfInterestNT		poi	=	co as PointOfInterestNT;
				if(poi != null)
				{
					m_RecentlyUsedCategoryList.Add(poi.Category);
				}
				RecenterMapLocation			=	co;
			}
			else if (mp != null)
			{
				RecenterMapLocation			=	new LocationNT(mp.Latitude, mp.Longitude);
			}

			if (m_RecenterMapClicked != null)
			{
				m_RecenterMapClicked(this, Location, LongClick);
			}


			m_IRealApplication.OnInvalidate	();
		}



		/// <summary>
		/// The address search starts from the last used address stored in settings.
		/// </summary>
		private void WTG_OnAddressClicked						(Object Sender, System.Drawing.Point Location, bool LongClick)
		{
			CloseCurrentState				();
			m_StateStack.Push				(DialogManagerStateNT.SearchAddressDialog);
			OpenCurrentState				();

			ApplicationSettingsNT			as_	=	ApplicationSettingsNT.Instance;
			m_SearchAddressDialog.StartUsing(as_.SearchAddressLastUsed);

		}

		private void WTG_OnContactClicked						(Object Sender, System.Drawing.Point Location, bool LongClick)
		{
			CloseCurrentState				();
			m_StateStack.Push				(DialogManagerStateNT.MarkListDialog);
			OpenCurrentState				();

			m_MarkListDialog.StartUsing		(MarkListDialogModeNT.FoldersForOpen);
		}

		/// <summary>
		/// Same steps as the main menu's drive-me-home.
		/// </summary>
		private void WTG_OnHomeClicked						(Object Sender, System.Drawing.Point Location, bool LongClick)
		{
			if (m_MarkList.HomeMark == null)
			{
				return;
			}

			m_Navigation.DeactivateRoute					();
			MapAddressNT				ma	=	m_Navigation.Routing.FindNearestRoad(m_MarkList.HomeMark);
			m_Navigation.AssignStopPoint					(ma);
			ResetToStartState								();
			m_Navigation.ActivateRoute						();
		}

		/// <summary>
		/// The POI finder is started after it is shown.
		/// </summary>
		private void WTG_OnPOIClickedClicked					(Object Sender, System.Drawing.Point Location, bool LongClick)
		{
			CloseCurrentState							();
			m_StateStack.Push							(DialogManagerStateNT.FindPOIDialog);
			OpenCurrentState							();
			m_FindPOIDialog.StartUsing					();
		}



		/// <summary>
		/// Same steps as the preferences language entry.
		/// </summary>
		private void WarningPage_OnLanguageClicked					(Object Sender, System.Drawing.Point Location, bool LongClick)
		{
			m_LanguageDialog.UpdateTable();
		
			CloseCurrentState();
			m_StateStack.Push(DialogManagerStateNT.LanguageDialog);
			OpenCurrentState();	
		}



		/// <summary>
		/// The debug dialog opens on top of system info, so Back returns there.
		/// </summary>
		private void SystemInfoDialog_OnDebugClicked				(Object Sender, System.Drawing.Point Location, bool LongClick)
		{
			CloseCurrentState();
			m_StateStack.Push(DialogManagerStateNT.DebugDialog);
			OpenCurrentState();	
		}
	}
}
