// Stand-in for Tao.Platform.Windows.User (user32 calls of the Tao Framework): GetDC hands out one
// device-context handle per window.
using System;
using System.Collections.Generic;

namespace Tao.Platform.Windows
{
	public static class User
	{
		private static readonly Dictionary<IntPtr, IntPtr> dcs = new Dictionary<IntPtr, IntPtr>();
		private static long nextDc = 0x20000;

		public static IntPtr GetDC(IntPtr windowHandle)
		{
			lock (dcs)
			{
				IntPtr dc;
				if (!dcs.TryGetValue(windowHandle, out dc))
					dcs[windowHandle] = dc = new IntPtr(nextDc++);
				return dc;
			}
		}
	}
}
