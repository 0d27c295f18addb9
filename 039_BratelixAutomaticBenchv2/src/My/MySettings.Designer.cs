using System.Runtime.CompilerServices;
using System.ComponentModel;
using System.CodeDom.Compiler;
using System.Diagnostics;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace Bratelix.AutomaticBench.v2.My
{
    [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "9.0.0.0")]
    internal sealed partial class MySettings : global::System.Configuration.ApplicationSettingsBase
    {
        private static MySettings defaultInstance = ((MySettings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new MySettings())));
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public MySettings() : base()
        {
        }

        public static MySettings Default
        {
            get
            {
                return defaultInstance;
            }
        }
    }

    [global::Microsoft.VisualBasic.HideModuleName()]
    [global::System.Diagnostics.DebuggerNonUserCode()]
    static class MySettingsProperty
    {

        [global::System.ComponentModel.Design.HelpKeyword("My.Settings")]
        internal static global::Bratelix.AutomaticBench.v2.My.MySettings Settings
        {
            get
            {
                return global::Bratelix.AutomaticBench.v2.My.MySettings.Default;
            }
        }
    }
}
