// Stand-in for the named shared memory of the RTX real-time subsystem (RtCreateSharedMemory /
// RtOpenSharedMemory), which is not here: a named block of unmanaged memory that every caller in
// this process reaches by its name, zero-filled when it is created.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace RtxRealTime
{
    public static class SharedMemory
    {
        private static readonly Dictionary<string, IntPtr> blocks = new Dictionary<string, IntPtr>();

        /// <summary>The block of that name, created with the given size when there is none.</summary>
        public static IntPtr Create(string name, int size)
        {
            lock (blocks)
            {
                IntPtr block;
                if (!blocks.TryGetValue(name, out block))
                {
                    block = Marshal.AllocHGlobal(size);
                    for (int i = 0; i < size; i++)
                        Marshal.WriteByte(block, i, 0);
                    blocks.Add(name, block);
                }
                return block;
            }
        }

        /// <summary>The block of that name, IntPtr.Zero when none was created.</summary>
        public static IntPtr Open(string name)
        {
            lock (blocks)
            {
                IntPtr block;
                return blocks.TryGetValue(name, out block) ? block : IntPtr.Zero;
            }
        }
    }
}
