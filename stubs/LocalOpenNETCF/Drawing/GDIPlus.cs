// Stand-in for LocalOpenNETCF.Drawing.GDIPlus: only its LocalAlloc/LocalFree wrappers are used.
using System;
using System.Runtime.InteropServices;

namespace LocalOpenNETCF.Drawing
{
    /// <summary>
    /// Unmanaged memory blocks handed to native code.
    /// </summary>
    public static class GDIPlus
    {
        /// <summary>
        /// LMEM_ZEROINIT: the block is cleared.
        /// </summary>
        private const int LMEM_ZEROINIT = 0x40;

        public static IntPtr LocalAlloc(int Flags, int Size)
        {
            IntPtr Memory = Marshal.AllocHGlobal(Size);
            if ((Flags & LMEM_ZEROINIT) != 0)
            {
                Marshal.Copy(new byte[Size], 0, Memory, Size);
            }
            return Memory;
        }

        /// <summary>
        /// Returns zero, as LocalFree does on success.
        /// </summary>
        public static IntPtr LocalFree(IntPtr Mem)
        {
            Marshal.FreeHGlobal(Mem);
            return IntPtr.Zero;
        }
    }
}
