// Stand-in for LocalOpenNETCF.Threading.NativeMethods: the Windows CE event functions (CreateEvent, EventModify,
// CloseHandle), kept in managed code with named events shared inside the process.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Threading;

namespace LocalOpenNETCF.Threading
{
    /// <summary>
    /// Event handles are GCHandles of EventWaitHandle objects; a name gives the same event to every caller.
    /// </summary>
    public static class NativeMethods
    {
        /// <summary>
        /// The EventModify functions of Windows CE.
        /// </summary>
        public enum EVENT
        {
            PULSE = 1,
            RESET = 2,
            SET = 3
        }

        private static readonly Dictionary<string, EventWaitHandle> m_NamedEvents = new Dictionary<string, EventWaitHandle>();

        public static IntPtr CreateEvent(IntPtr EventAttributes, bool ManualReset, bool InitialState, string Name)
        {
            EventWaitHandle Event;
            lock (m_NamedEvents)
            {
                if (Name == null || !m_NamedEvents.TryGetValue(Name, out Event))
                {
                    Event = new EventWaitHandle(InitialState, ManualReset ? EventResetMode.ManualReset : EventResetMode.AutoReset);
                    if (Name != null)
                    {
                        m_NamedEvents.Add(Name, Event);
                    }
                }
            }
            return GCHandle.ToIntPtr(GCHandle.Alloc(Event));
        }

        public static bool EventModify(IntPtr hEvent, EVENT Function)
        {
            EventWaitHandle Event = (EventWaitHandle)GCHandle.FromIntPtr(hEvent).Target;
            switch (Function)
            {
                case EVENT.SET:
                    return Event.Set();
                case EVENT.RESET:
                    return Event.Reset();
                default:
                    Event.Set();
                    return Event.Reset();
            }
        }

        /// <summary>
        /// Frees this handle; a named event stays known for later CreateEvent calls with that name.
        /// </summary>
        public static bool CloseHandle(IntPtr Handle)
        {
            GCHandle.FromIntPtr(Handle).Free();
            return true;
        }
    }
}
