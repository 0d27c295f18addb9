namespace Resources2
{
    using ISOCNC.Controls.Albatros;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Globalization;
    using System.Resources;

    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0"), DebuggerNonUserCode]
    internal class StringResources
    {
        private static ResourceManager _resourceMan;
        private static CultureInfo _resourceCulture;

        internal StringResources()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(_resourceMan, null))
                {
                    ResourceManager manager = new ResourceManager("", typeof(AlbatrosToolbar).Assembly);
                    _resourceMan = manager;
                }
                return _resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get
            {
                return _resourceCulture;
            }
            set
            {
                _resourceCulture = value;
            }
        }

        internal static string PrimaryLabel
        {
            get
            {
                return ResourceManager.GetString("buttonOff", _resourceCulture);
            }
        }

        internal static string SecondaryLabel
        {
            get
            {
                return ResourceManager.GetString("buttonOn", _resourceCulture);
            }
        }
    }
}
