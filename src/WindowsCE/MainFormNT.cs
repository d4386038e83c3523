/*
 * Hosts the navigator in one borderless window. Main allows a single instance through a named
 * mutex and posts WM_CLOSE to a window with a given title. It probes for a DLL to pick the device
 * type, then builds and runs the form. The constructor reads the config file, classifies the
 * screen shape and shows a splash. Load finds the window handle, creates the shared window
 * graphics and a BaseApplicationNT, starts it, and then enables the timers and hardware keys.
 * After that, paint, mouse, key, timer and close events are forwarded to m_IApplication, each with
 * the same graphics object and VirtualClientRectangle. The application calls back through
 * IRealApplicationNT.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using LocalOpenNETCF.Drawing;
using LocalOpenNETCF.Threading;
using LocalOpenNETCF.Win32;
using ZenriTix.OBTATIX.FenteNor.BaseTypes;

namespace ZenriTix.OBTATIX.FenteNor.WindowsCE
{
	public class MainFormNT : Form, IRealApplicationNT
	{
		/**********************************************************************************************************************

			VARIABLES

		**********************************************************************************************************************/
		#region VARIABLES

		private const int WM_CLOSE = 16;

		/// <summary>
		/// Handle found in MainForm_Load; used to create the window graphics, to send WM_CLOSE and
		/// to compare against the focused and foreground windows.
		/// </summary>
		private nint m_hWnd = IntPtr.Zero; 

		[DllImport("COREDLL.dll")]
		private static extern nint LoadLibrary (string DLLName);
	
		[DllImport("COREDLL.dll")]
		private static extern bool FreeLibrary(nint hDLL);

		/// <summary>
		/// When not empty, it replaces ClientRectangle in VirtualClientRectangle for every size
		/// check and application call.
		/// </summary>
		public static System.Drawing.Rectangle m_VirtualClientRectangle = Rectangle.Empty;

		/// <summary>
		/// m_DeviceType is set in Main before the form exists, m_ScreenType in the constructor and
		/// on resize, and m_BaseScreenResolution only on resize.
		/// </summary>
		private static HardwareDeviceTypeNT m_DeviceType = HardwareDeviceTypeNT.STANDART_POCKET_PC_2003_DEVICE;
		private static HardwareScreenTypeNT m_ScreenType = HardwareScreenTypeNT.HORIZONTAL_RECTANGLE_SCREEN;
		private static BaseScreenResolutionNT m_BaseScreenResolution = BaseScreenResolutionNT.BSR_320x240;
		/// <summary>
		/// Stays false until the first Paint; the mouse handlers ignore input until then.
		/// </summary>
		private static bool IsWindowsExist = false;

		/// <summary>
		/// Static so the mutex stays held for the whole of Application.Run and is released after it
		/// returns.
		/// </summary>
		private static MutexEx SingletonMutex = null;

		#endregion

		private System.Windows.Forms.Timer BackLightTimer;
		private System.Windows.Forms.Timer Main1SECTimer;
		/// <summary>
		/// Its interval is never set here, so it keeps the Forms timer default of 100 ms.
		/// </summary>
		private System.Windows.Forms.Timer Main100MSTimer;

		private SplashFormNT m_SplashScreen = null;
		private GraphicsEx m_WindowGraphics = null;

		private IBaseApplicationNT m_IApplication = null;
		/// <summary>
		/// Set by OnCloseApplication so that MainForm_Closing lets the close through instead of
		/// asking for confirmation.
		/// </summary>
		private bool m_IsApplicationClosing = false;
		/// <summary>
		/// Whether the application was last told it is active; the slow timer flips it when the
		/// foreground window changes.
		/// </summary>
		private bool m_IsActivated = false;

		/// <summary>
		/// Empty until Load finishes, so resize events raised while sizing the form in the
		/// constructor and Main are ignored.
		/// </summary>
		private Rectangle m_OldScreenRectangle = Rectangle.Empty;


		/**********************************************************************************************************************

			METHODS

		**********************************************************************************************************************/
		#region METHODS

		public MainFormNT()
		{
			// The chart and root paths are read from the config file into ConstantsNT before
			// anything else uses them.
			SystemConfigFileNT SysFile = new SystemConfigFileNT();
			SysFile.Parse();
			ConstantsNT.CHARTS_PATH = SysFile.GetPathString("chartpath");
			ConstantsNT.CARD_ROOT_DIRECTORY = SysFile.GetPathString("rootpath");
			// "debugpanel=1" turns the debug overlay on over the map.
			ZenriTix.OBTATIX.FenteNor.Panels.DebugPanelNT.SetDebugVisibility(SysFile.GetPathString("debugpanel") == "1");
			// A Windows CE form covers the screen from its creation; elsewhere it is given the screen's size here.
			this.ClientSize = Screen.PrimaryScreen.Bounds.Size;

			// A width and height within 40 pixels of each other count as square, otherwise the
			// longer side decides: 320x240 differs by 80 and is horizontal, 240x320 is vertical,
			// 480x460 is square. This runs before InitializeComponent, so it sees the screen-sized
			// client area.
			if (Math.Abs(VirtualClientRectangle.Width - VirtualClientRectangle.Height) < 40)
			{
				m_ScreenType = HardwareScreenTypeNT.SQUARE_SCREEN;
			}
			else
			{
				if ((VirtualClientRectangle.Height - VirtualClientRectangle.Width) > 0)
				{
					m_ScreenType = HardwareScreenTypeNT.VERTICAL_RECTANGLE_SCREEN;
				}
				else
				{
					m_ScreenType = HardwareScreenTypeNT.HORIZONTAL_RECTANGLE_SCREEN;
				}
			}

			// The splash is shown before InitializeComponent, so it is visible while the rest of
			// startup runs.
			ShowSplashScreen();
			InitializeComponent();
		}


		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
		}


		/// <summary>
		/// Builds the timers and wires the handlers but enables no timer; Load enables them once
		/// m_IApplication exists, since every handler relies on it.
		/// </summary>
		private void InitializeComponent()
		{ 
			this.Main1SECTimer = new System.Windows.Forms.Timer();
			this.Main100MSTimer = new System.Windows.Forms.Timer();
			this.BackLightTimer = new System.Windows.Forms.Timer();

			this.Main1SECTimer.Interval = 1200;
			this.Main1SECTimer.Tick += new System.EventHandler(this.Main1SECTimer_Tick);

			this.Main100MSTimer.Tick += new System.EventHandler(this.Main100MSTimer_Tick);

			this.BackLightTimer.Interval = 1000;
			this.BackLightTimer.Tick += new System.EventHandler(this.BackLightTimer_Tick);

			this.FormBorderStyle = FormBorderStyle.None;

			this.ClientSize = new System.Drawing.Size(240, 320);
			this.Font = new Font("Tahoma", 9F, FontStyle.Regular);
			this.Text = "PelriVo Spirit";
			this.StartPosition = FormStartPosition.Manual;
			this.WindowState = FormWindowState.Maximized;
			this.KeyDown += new KeyEventHandler(this.MainForm_KeyDown);
			this.Resize += new EventHandler(this.MainFormNT_Resize);
			this.MouseDown += new MouseEventHandler(this.MainForm_MouseDown);
			this.Closing += new CancelEventHandler(this.MainForm_Closing);
			this.Load += new System.EventHandler(this.MainForm_Load);
			this.MouseUp += new MouseEventHandler(this.MainForm_MouseUp);
			this.KeyUp += new KeyEventHandler(this.MainFormNT_KeyUp);
			this.Closed += new EventHandler(this.MainForm_Closed);
			this.Paint += new PaintEventHandler(this.MainForm_Paint);
			this.MouseMove += new MouseEventHandler(this.MainForm_MouseMove);
		}


		[MTAThread]
		static void Main() 
		{
			bool OurSingletonMutexAlreadyExist = false;

			// When the flag comes back false, a message is shown and Main returns without creating
			// the form.
			SingletonMutex = new MutexEx(true, "SingletonMutexName", ref OurSingletonMutexAlreadyExist);
			if (!OurSingletonMutexAlreadyExist)
			{
				MessageBox.Show("Please restart device", "Some problem is founded");
				return;
			}
			// Finds a window by title alone and posts WM_CLOSE (16) to it without waiting.
			nint WindowHandle = FindWindow(IntPtr.Zero, "Liteon_Main");
			if (WindowHandle != IntPtr.Zero)
			{
				Win32Window.PostMessage(WindowHandle, WM_CLOSE, IntPtr.Zero, IntPtr.Zero);
			}

			nint DLL_HANDLE = IntPtr.Zero;				
			try
			{
				// The library is loaded only to test that it exists: a handle means a standard
				// device, and null or an exception means MALATA. The finally block frees any
				// handle.
				DLL_HANDLE = LoadLibrary("hddevtst.dll");
				if (DLL_HANDLE != IntPtr.Zero)
				{
					m_DeviceType = HardwareDeviceTypeNT.STANDART_POCKET_PC_2003_DEVICE;
				}
				else
				{
					m_DeviceType = HardwareDeviceTypeNT.MALATA_DEVICE;
				}
			}
			catch
			{
				m_DeviceType = HardwareDeviceTypeNT.MALATA_DEVICE;
			}
			finally
			{
				if (DLL_HANDLE != IntPtr.Zero)
				{
					FreeLibrary(DLL_HANDLE);
				}
			}
			
			// The form's constructor reads m_DeviceType nowhere, but the block below does, so the
			// probe has to finish first.
			MainFormNT m_MainFormNT = new MainFormNT();

			// This stuff take place like settings for Malata device
			if (m_DeviceType == HardwareDeviceTypeNT.MALATA_DEVICE)
			{
				m_MainFormNT.FormBorderStyle = FormBorderStyle.None;
				m_MainFormNT.ControlBox = false;
				m_MainFormNT.MinimizeBox = false;
				m_MainFormNT.WindowState = FormWindowState.Maximized;

				Size AppSize = Size.Empty;
				// Swaps width and height, e.g. 240x320 becomes 320x240, before the client size is
				// set to the screen bounds on the next step.
				AppSize.Height = m_MainFormNT.Size.Width;
				AppSize.Width = m_MainFormNT.Size.Height;
				m_MainFormNT.Size = AppSize;
			}
			// Maximized does nothing without a window manager, so the form takes the screen's size after the settings above.
			m_MainFormNT.ClientSize = Screen.PrimaryScreen.Bounds.Size;

			// Collect to release all garbage (may be remains from splash or configuration screens
			GC.Collect();
			// Waits for finalizers so that objects freed by the collection are finalized before
			// the main loop starts.
			GC.WaitForPendingFinalizers ();

			// This is the call of main application
			Application.Run(m_MainFormNT);

			// This code starting after closing of main application window
			HardwareKeyWrapperNT.Instance.Uninitialise();

			// Runs after the form has closed: hardware keys were released above, and the mutex is
			// freed last so a new instance can start.
			GC.Collect();
			SingletonMutex.ReleaseMutex();
		}


		/**********************************************************************************************************************

			EVENT HANDLERS

		**********************************************************************************************************************/
		#region EVENT HANDLERS

		#region IRealApplicationNT members

		void IRealApplicationNT.OnInvalidate()
		{
			Invalidate();
		}

		void IRealApplicationNT.OnChangeWindowText(string WindowText)
		{
			// The title is only assigned when it changes.
			if (this.Text != WindowText)
			{
				this.Text = WindowText;
			}
		}

		void IRealApplicationNT.OnChangeWindowState(RealApplicationWindowStateNT WindowState)
		{
			switch (WindowState)
			{
				case RealApplicationWindowStateNT.Maximized: this.WindowState = FormWindowState.Maximized; break;
				case RealApplicationWindowStateNT.Minimized: this.WindowState = FormWindowState.Minimized; break;
				// Any state other than Maximized or Minimized maps to Normal.
				default: this.WindowState = FormWindowState.Normal; break;
			}
		}

		void IRealApplicationNT.OnCloseApplication()
		{
			// The flag must be set first, because SendMessage runs MainForm_Closing synchronously
			// and that handler would otherwise cancel the close.
			m_IsApplicationClosing = true;
			Win32Window.SendMessage (m_hWnd, WM_CLOSE, 0, 0);
		}

		bool IRealApplicationNT.IsMapVisible()
		{
			// Calls made before MainForm_Load creates the application find m_IApplication null.
			return m_IApplication.IsMapVisible();
		}

		HardwareDeviceTypeNT IRealApplicationNT.DeviceType
		{
			get
			{
				return m_DeviceType;
			}
		}

		HardwareScreenTypeNT IRealApplicationNT.ScreenType
		{
			get
			{
				return m_ScreenType;
			}
		}

		BaseScreenResolutionNT IRealApplicationNT.BaseScreenResolution
		{
			get
			{
				return m_BaseScreenResolution;
			}
		}

		#endregion // #region IRealApplicationNT members

		#endregion // #region EVENT HANDLERS

		/// <summary>
		/// Every size check and forwarded call goes through this, so setting
		/// m_VirtualClientRectangle redirects them all at once.
		/// </summary>
		private Rectangle VirtualClientRectangle
		{
			get
			{
				if (m_VirtualClientRectangle != Rectangle.Empty)
				{
					return m_VirtualClientRectangle;
				}
				else
				{
					return this.ClientRectangle;
				}
			}
		}

		#region DllImport

		[DllImport("coredll")]
		static extern IntPtr FindWindow (IntPtr ClassName, string WindowsName);

		#endregion

		#region SplashScreen related logic
		public  void ShowSplashScreen()
		{
			m_SplashScreen = new SplashFormNT();
			m_SplashScreen.Show();
			// Update paints the splash at once, before the constructor continues with its blocking
			// work.
			m_SplashScreen.Update();
		}

		/// <summary>
		/// Can be called more than once; after the first call the null check returns early, but
		/// GC.Collect still runs each time.
		/// </summary>
		public  void RemoveSplashScreen()
		{
			GC.Collect();
			if (m_SplashScreen == null)
			{
				return;
			}
			m_SplashScreen.Close();
			m_SplashScreen.Dispose();
			m_SplashScreen = null;
		}
		#endregion SplashScreen related logic

		#region FORM EVENT HANDLERS

		private void MainForm_Load(object sender, System.EventArgs e) 
		{
			// Here we use old hack for extraction HWND from window. Why we don't use '.Handle' property of System.Window.Form directly.
			// Because if Form can be changed by another form by pressing 'BACK', '..' buttons  - and in this case .Handle property is not useful.
			// We need to get valid handle of our MainForm window even if it changed by navigating thrue main Form and sub-forms , (by '..' or 'Back' buttons)
			// Hack 1
			// Start get pointer to working MainForm HWND
			this.Text = "Melretro Main Window";
			// Taking mouse capture makes GetCapture return this window's handle; the earlier
			// capture is then restored. m_hWnd must be set before the graphics and application
			// below are created.
			nint OldCapture = OSWrapperNT.GetCapture();
			Capture = true;
			m_hWnd = OSWrapperNT.GetCapture();
			Capture = false;
			OSWrapperNT.SetCapture(OldCapture);
			// End get pointer to working MainForm HWND

			BackLightTimer.Enabled = true;

			// Overrides the 1200 ms set in InitializeComponent.
			Main1SECTimer.Interval = 1000;

			System.Threading.Thread.CurrentThread.Priority = System.Threading.ThreadPriority.Highest;

			// One graphics object for the window is shared by all forwarded calls until
			// MainForm_Closed disposes it.
			m_WindowGraphics = GraphicsEx.FromHwnd(m_hWnd);

			m_IApplication = new BaseApplicationNT(this);

			// The application is started and sized with the same rectangle before the splash is
			// removed.
			m_IApplication.OnStart(m_WindowGraphics, VirtualClientRectangle);
			m_IApplication.OnResize(VirtualClientRectangle);

			RemoveSplashScreen();

			// Perform all heavy initialization...
			m_IApplication.OnInitialize();
			// The timers start only after OnInitialize returns, so no tick reaches an
			// uninitialised application.
			Main1SECTimer.Enabled = true;
			Main100MSTimer.Enabled = true;

			// Initialise the screen information used when resizing
			m_OldScreenRectangle = VirtualClientRectangle;

			// Start listening for hardware key presses
			HardwareKeyWrapperNT.Instance.Initialise();
			// Hardware key presses go through the same handler as form key events.
			HardwareKeyWrapperNT.Instance.HardwareKeyPress += new KeyEventHandler(this.MainForm_KeyDown);
		}


		private void MainForm_Closed(object sender, System.EventArgs e)
		{
			// The timers stop first so no tick reaches m_IApplication after it is set to null.
			// OnStop runs while the window graphics is still alive.
			BackLightTimer.Enabled = false;
			Main1SECTimer.Enabled = false;
			Main100MSTimer.Enabled = false;
			if (m_IApplication != null)
			{
				m_IApplication.OnStop(m_WindowGraphics, VirtualClientRectangle);
				m_IApplication = null;
			}
			if (m_WindowGraphics != null)
			{
				m_WindowGraphics.Dispose();
				m_WindowGraphics = null;
			}
		}


		private void MainForm_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			if (!IsWindowsExist)
			{
				IsWindowsExist = true;
			}
			// Draws through the shared window graphics, not the event's Graphics.
			m_IApplication.OnPaint(m_WindowGraphics, VirtualClientRectangle);
		}


		/// <summary>
		/// Left empty so the window is not cleared before MainForm_Paint draws it.
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs pevent)
		{
		}


		private void MainForm_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (!IsWindowsExist)
			{
				return;
			}
			m_IApplication.OnMouseDown(m_WindowGraphics, VirtualClientRectangle, new Point(e.X, e.Y), false);
		}


		private void MainForm_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (!IsWindowsExist)
			{
				return;
			}
			m_IApplication.OnMouseMove(m_WindowGraphics, VirtualClientRectangle, new Point(e.X, e.Y));
		}


		private void MainForm_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (!IsWindowsExist)
			{
				return;
			}
			m_IApplication.OnMouseUp(m_WindowGraphics, VirtualClientRectangle, new Point(e.X, e.Y));
		}


		private void MainFormNT_Resize(object sender, EventArgs e)
		{
			// Ignores resizes before Load has finished and those where the client area is
			// unchanged.
			if (m_OldScreenRectangle == Rectangle.Empty)
			{
				return;
			}
			if (m_OldScreenRectangle == ClientRectangle)
			{
				return;
			}

			if (Math.Abs(VirtualClientRectangle.Width - VirtualClientRectangle.Height) < 40)
			{
				m_ScreenType = HardwareScreenTypeNT.SQUARE_SCREEN;
			}
			else
			{
				if ((VirtualClientRectangle.Height - VirtualClientRectangle.Width) > 0)
				{
					m_ScreenType = HardwareScreenTypeNT.VERTICAL_RECTANGLE_SCREEN;
				}
				else
				{
					m_ScreenType = HardwareScreenTypeNT.HORIZONTAL_RECTANGLE_SCREEN;
				}
			}


			// Some software versions have a fixed base resolution; for others the best match for
			// the current client area is chosen.
			if (ConstantsNT.SWVersion == NavigatorSoftwareVersionNT.MOTIVO)
			{
				m_BaseScreenResolution = BaseScreenResolutionNT.BSR_480x272;
			}
			else if (ConstantsNT.SWVersion == NavigatorSoftwareVersionNT.SPIRITXP)
			{
				m_BaseScreenResolution = BaseScreenResolutionNT.BSR_800x480;
			}
			else
			{

				m_BaseScreenResolution = ScreenResizingNT.GetBestBaseResolution(VirtualClientRectangle);
			}

			// The application is resized first, and only then is the new rectangle recorded for
			// the next comparison.
			m_IApplication.OnResize (VirtualClientRectangle);
			m_OldScreenRectangle = VirtualClientRectangle;
		}


		private  void BackLightTimer_Tick(object sender, EventArgs e)
		{
			m_IApplication.OnBackLightTimer();
		}


		private  void Main1SECTimer_Tick(object sender, System.EventArgs e)
		{
			IntPtr hFocus = OSWrapperNT.GetForegroundWindow();
			// Compares the foreground window with m_hWnd. Since m_IsActivated starts false, the
			// first tick with this window in front calls OnActivate.
			if (m_IsActivated &&  m_hWnd != hFocus)
			{
				m_IApplication.OnDeactivate();
				m_IsActivated = false;
			}
			else if (!m_IsActivated && m_hWnd == hFocus)
			{
				m_IApplication.OnActivate();
				m_IsActivated = true;
			}

			m_IApplication.OnSlowTimer();

			// Invoke Timer for current existing asynchronous operation
			if (AsynchronousOperationNT.CurrentOperation != null)
			{
				// The current asynchronous operation, if any, gets a slow tick after the
				// application.
				AsynchronousOperationNT.CurrentOperation.OnTimer();
			}
		}


		private  void Main100MSTimer_Tick(object sender, System.EventArgs e)
		{
			m_IApplication.OnFastTimer();

			if (AsynchronousOperationNT.IsAnyThreadActive && AsynchronousOperationNT.CurrentOperation != null)
			{
				// The cast holds because Load always creates a BaseApplicationNT; the operation
				// gets the latest mouse state along with the graphics.
				AsynchronousOperationNT.CurrentOperation.OnFastTimer(m_WindowGraphics, VirtualClientRectangle, ((BaseApplicationNT)m_IApplication).IsMousePressed, ((BaseApplicationNT)m_IApplication).LastMousePoint);
			}
		}


		private  void MainForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// The close goes ahead when the application asked for it or when this window does not
			// have focus. Otherwise it is cancelled and the application switches to exit
			// confirmation mode.
			if (m_IsApplicationClosing || (nint) Win32Window.GetFocus() != m_hWnd)
			{
				e.Cancel = false;
				return;
			}
			e.Cancel = true;
			m_IApplication.OnSwitchApplicationIntoExitConfirmationMode();
		}


		private  void MainForm_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// A key reaches the application only when the wrapper accepts it and resolves it to an
			// action other than NoKeyPress.
			if (HardwareKeyWrapperNT.Instance.KeyDown(e))
			{
				HardwareKeyWrapperNT.KeyAction ActionToDispatch = HardwareKeyWrapperNT.Instance.CheckPressedKey();
				if (ActionToDispatch != HardwareKeyWrapperNT.KeyAction.NoKeyPress)
				{
					m_IApplication.OnMapHardwareKeyEvent(ActionToDispatch);
				}
			}
		}


		private  void MainFormNT_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Releases are passed on so the wrapper can track which keys are held.
			HardwareKeyWrapperNT.Instance.KeyUp(e);
		}

		#endregion // #region FORM EVENT HANDLERS
		#endregion // #region METHODS
	}
}
