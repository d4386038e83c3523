// Stand-in for LocalOpenNETCF.Threading.MutexEx (OpenNETCF's named mutex) over System.Threading.Mutex.
using System;
using System.Threading;

namespace LocalOpenNETCF.Threading
{
    /// <summary>
    /// A named mutex. CreatedNew comes back true when this call created it, i.e. for the first instance.
    /// </summary>
    public class MutexEx
    {
        private Mutex m_Mutex;

        public MutexEx(bool InitiallyOwned, string Name, ref bool CreatedNew)
        {
            m_Mutex = new Mutex(InitiallyOwned, Name, out CreatedNew);
        }

        public void ReleaseMutex()
        {
            m_Mutex.ReleaseMutex();
        }
    }
}
