// Stand-in for Tao.Platform.Windows.Gdi (GDI font calls of the Tao Framework). No GDI here: a font
// is a handle, and SelectObject keeps the object selected into each
// device context and hands back the one it replaces.
using System;
using System.Collections.Generic;

namespace Tao.Platform.Windows
{
	public static class Gdi
	{
		public const int ANSI_CHARSET = 0;
		public const int OUT_TT_PRECIS = 4;
		public const int CLIP_DEFAULT_PRECIS = 0;
		public const int ANTIALIASED_QUALITY = 4;
		public const int DEFAULT_PITCH = 0;
		public const int FF_DONTCARE = 0;
		public const int FW_BOLD = 700;

		private static readonly object sync = new object();
		private static readonly HashSet<IntPtr> fonts = new HashSet<IntPtr>();
		private static readonly Dictionary<IntPtr, IntPtr> selected = new Dictionary<IntPtr, IntPtr>();
		private static long nextHandle = 0x10000;

		public static IntPtr CreateFont(int height, int width, int escapement, int orientation, int weight,
			bool italic, bool underline, bool strikeOut, int charSet, int outputPrecision, int clipPrecision,
			int quality, int pitchAndFamily, string typeFace)
		{
			lock (sync)
			{
				IntPtr h = new IntPtr(nextHandle++);
				fonts.Add(h);
				return h;
			}
		}

		public static IntPtr SelectObject(IntPtr deviceContext, IntPtr obj)
		{
			lock (sync)
			{
				IntPtr old;
				selected.TryGetValue(deviceContext, out old);
				selected[deviceContext] = obj;
				return old;
			}
		}

		public static bool DeleteObject(IntPtr obj)
		{
			lock (sync)
				return fonts.Remove(obj);
		}
	}
}
