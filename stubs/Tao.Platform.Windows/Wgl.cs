// Stand-in for Tao.Platform.Windows.Wgl (WGL calls of the Tao Framework). Font bitmaps are not
// rendered: wglUseFontBitmapsA only makes the display lists listBase..listBase+count-1 exist.
using System;
using GlStandIn;

namespace Tao.Platform.Windows
{
	public static class Wgl
	{
		public static bool wglUseFontBitmapsA(IntPtr deviceContext, int first, int count, int listBase)
		{
			if (count < 0 || listBase <= 0)
				return false;
			GlState.Current.Names.DefineLists((uint)listBase, count);
			return true;
		}
	}
}
