/*
 * Wraps a native window handle as an IWin32Window, so that Windows Forms can use it as an owner.
 */
using System;
using System.Windows.Forms;

namespace RalneVo.CnCadOpti
{
    class WindowWrapper : System.Windows.Forms.IWin32Window
    {
        private IntPtr _hwnd;
        public WindowWrapper(IntPtr handle) { _hwnd = handle; }
        public IntPtr Handle { get { return _hwnd; } }
    }
}
