// Stand-in for LocalOpenNETCF.Threading.ThreadEx (OpenNETCF's thread wrapper) over System.Threading.Thread.
using System;
using System.Threading;

namespace LocalOpenNETCF.Threading
{
    /// <summary>
    /// A thread with a settable priority.
    /// </summary>
    public class ThreadEx
    {
        private Thread m_Thread;

        public ThreadEx(ThreadStart Start)
        {
            m_Thread = new Thread(Start);
        }

        public ThreadPriority Priority
        {
            get
            {
                return m_Thread.Priority;
            }
            set
            {
                m_Thread.Priority = value;
            }
        }

        public bool IsAlive
        {
            get
            {
                return m_Thread.IsAlive;
            }
        }

        public void Start()
        {
            m_Thread.Start();
        }
    }
}
