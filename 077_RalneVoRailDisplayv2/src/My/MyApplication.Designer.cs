using System.ComponentModel;
using System.Diagnostics;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.ApplicationServices;
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.VisualBasic.Devices;

namespace RalneVo.RailDisplay.v2.My
{
    [System.CodeDom.Compiler.GeneratedCode("MyTemplate", "8.0.0.0"), System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    internal class MyApplication : ApplicationBase
    {
        [System.Diagnostics.DebuggerNonUserCode]
        public MyApplication()
        {
        }
    }
}
