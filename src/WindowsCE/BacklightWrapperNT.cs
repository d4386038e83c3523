/*
 * Runs native backlight routines on a fixed timer, gated by the application's backlight-support
 * setting. The static constructor creates one shared timer. Initialize starts the native side and
 * the timer, TimerExpired is called repeatedly and forwards a native timer event only after the
 * timer has expired, SettingsChanged starts or stops both when the setting changes, and
 * Uninitialize shuts both down.
 */
using System.Runtime.InteropServices;
using ZenriTix.OBTATIX.FenteNor.BaseTypes;
namespace ZenriTix.OBTATIX.FenteNor.WindowsCE {
	/// <summary>
	/// Summary description for BacklightWrapperNT.
	/// </summary>
	public class BacklightWrapperNT
	{
		[DllImport("NTWrapperMAX.dll")]
		private static extern void Backlight_Initialize();
		[DllImport("NTWrapperMAX.dll")]
		private static extern void Backlight_OnTimerEvent();

		[DllImport("NTWrapperMAX.dll")]
		private static extern void Backlight_Uninitialize();

		static public void Initialize()
		{
            if (!FenteNor.Settings.ApplicationSettingsNT.Instance.BackLightSupportEnabled)
                return;

			Backlight_Initialize();
			Backlight_OnTimerEvent();
			m_BackLightTimer.Start();
			// Marking the timer expired straight after starting it makes the next TimerExpired
			// call fire at once instead of waiting a full interval.
			m_BackLightTimer.IsExpired = true;
		}

		private const int TIMER_INTERVAL = 3000;
		public const bool SUPPORT_ENABLED_DEFAULT = true;

		private static FenteNor.BaseTypes.TimerNT m_BackLightTimer = null;


		static public void TimerExpired()
		{
			// Calls made before the interval has elapsed do nothing; Restart begins the next
			// interval after each native event.
			if (!m_BackLightTimer.IsExpired) 
				return;
			Backlight_OnTimerEvent();
			m_BackLightTimer.Restart();
		}

		static BacklightWrapperNT()
		{
			m_BackLightTimer = new FenteNor.BaseTypes.TimerNT(TIMER_INTERVAL);
		}

		static public void SettingsChanged()
		{
			if(!m_BackLightTimer.IsStarted && FenteNor.Settings.ApplicationSettingsNT.Instance.BackLightSupportEnabled)
			{
				Backlight_Initialize();
				m_BackLightTimer.Start();
			}
			else if(m_BackLightTimer.IsStarted && !FenteNor.Settings.ApplicationSettingsNT.Instance.BackLightSupportEnabled)
			{
				Backlight_Uninitialize();
				m_BackLightTimer.Stop();
			}	
		}
        static public void Uninitialize()
        {
            if (!FenteNor.Settings.ApplicationSettingsNT.Instance.BackLightSupportEnabled)
                return;

            Backlight_Uninitialize();
            m_BackLightTimer.Stop();
        }
	}
}
