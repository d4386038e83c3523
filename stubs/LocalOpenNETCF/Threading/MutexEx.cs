// Stand-in for LocalOpenNETCF.Threading.MutexEx (OpenNETCF's named mutex) over System.Threading.Mutex.
using System;
using System.IO;
using System.Threading;

namespace LocalOpenNETCF.Threading
{
    /// <summary>
    /// A named mutex. CreatedNew comes back true when this call created it, i.e. for the first instance.
    /// </summary>
    public class MutexEx
    {
        private Mutex m_Mutex;

        /// <summary>
        /// A named Mutex under Mono is private to its process, so the name is also held as a lock on a
        /// file named after it in the temporary folder, which every process sees, for the life of the process.
        /// </summary>
        private FileStream m_LockFile;

        public MutexEx(bool InitiallyOwned, string Name, ref bool CreatedNew)
        {
            m_Mutex = new Mutex(InitiallyOwned, Name, out CreatedNew);
            m_LockFile = new FileStream(Path.Combine(Path.GetTempPath(), Name + ".lock"), FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite);
            try
            {
                m_LockFile.Lock(0, 1);
            }
            catch (IOException)
            {
                CreatedNew = false;
            }
        }

        public void ReleaseMutex()
        {
            m_Mutex.ReleaseMutex();
        }
    }
}
