using ZenriTix.OBTATIX.FenteNor.WindowsCE;

namespace ZenriTix.OBTATIX.FenteNor.BaseTypes
{
	/// <summary>
	/// Expiration timer based on the system tick count.
	/// </summary>
	public class TimerNT
	{
		#region Private Fields

		/// <summary>
		/// The interval that the timer should be run
		/// </summary>
		private int m_ExpirationInterval = 0;

		/// <summary>
		/// The time when timer is started
		/// </summary>
		private int m_StartTime = 0;

		#endregion Private Fields

		#region Constructors

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="ExpirationInterval"></param>
		public TimerNT( int ExpirationInterval)
		{
			m_ExpirationInterval = ExpirationInterval;
		}

		#endregion Constructors

		#region Public Methods

		#region Start

		/// <summary>
		/// Stars the timer, start time is the current time
		/// </summary>
		public void	Start()
		{
			// Start does not reset a timer that is already running; use Restart to begin a new
			// interval.
			if (!IsStarted)
			{
				Restart();
			}
		}		

		#endregion Start

		#region Restart

		/// <summary>
		/// Restarts the timer, start time is the current time
		/// </summary>
		public void	Restart()
		{
			m_StartTime = OSWrapperNT.GetTickCount();
		}

		#endregion Restart

		#region Stop

		/// <summary>
		/// Stops the timer, IsStarted will be false. After this call 
		/// IsExpired will be false
		/// </summary>
		public void	Stop()
		{
			// A start time of 0 marks the timer as stopped. If GetTickCount returns exactly 0 when
			// Restart runs, the timer also reads as not started.
			m_StartTime = 0;
		}

		#endregion Stop

		#endregion Public Methods

		#region Properties

		#region IsStarted

		/// <summary>
		/// True if the timer is started
		/// </summary>
		public bool IsStarted
		{
            get
            {
                return (m_StartTime != 0);
            }
		}

		#endregion IsStarted

		#region IsExpired

		/// <summary>
		/// True if the timer is expired at the current moment
		/// </summary>
		public bool IsExpired
		{
			get
			{
				if (!IsStarted)
				{
					// NOTE: if timer is not started, it's always not expired
					return false;
				}
				
				int CurrentTime = OSWrapperNT.GetTickCount();
				// Expires once ExpirationInterval ticks have passed, e.g. start 5000 with interval
				// 300 expires at 5300. The elapsed ticks are taken as a wrapping difference, so
				// the comparison holds when the tick counter wraps around.
				return ( unchecked(CurrentTime - m_StartTime) >= m_ExpirationInterval);
			}
			set
			{
				if (!value)
				{
					// Setting false starts a fresh interval from now; setting true moves the start
					// back so the expiry condition already holds.
					Restart();
				}
				else
				{
					int CurrentTime = OSWrapperNT.GetTickCount();
					// Start is placed one tick before the expiry point, e.g. now 5000 with
					// interval 300 gives start 4699, so IsExpired is true right away.
					m_StartTime = CurrentTime - m_ExpirationInterval - 1;
				}
			}
		}

		#endregion IsExpired

		#endregion Properties
	}
}
