using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;

namespace ResourceStrings
{
    [DebuggerNonUserCode]
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    internal class StringResources
    {
        private static ResourceManager resourceManager;
        private static CultureInfo resourceCulture;

        internal StringResources()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager Manager
        {
            get
            {
                if (resourceManager == null)
                    resourceManager = new ResourceManager("", typeof(StringResources).Assembly);
                return resourceManager;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static string GetResourceString1()
        {
            return Manager.GetString("", resourceCulture);
        }

        internal static string GetResourceString2()
        {
            return Manager.GetString("", resourceCulture);
        }

        internal static string GetResourceString3()
        {
            return Manager.GetString("", resourceCulture);
        }

        internal static string GetResourceString4()
        {
            return Manager.GetString("", resourceCulture);
        }

        internal static string GetResourceString5()
        {
            return Manager.GetString("", resourceCulture);
        }
    }
}
