using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;

namespace ISOCNC.ConfigXML.Messages_DEU
{
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [DebuggerNonUserCode]
    internal class Messages
    {
        private static ResourceManager resourceMan;

        private static CultureInfo resourceCulture;

        internal Messages()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("ISOCNC.ConfigXML.Messages_DEU.Messages", typeof(Messages).Assembly);
                }
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        internal static String axisNotDefined
        {
            get
            {
                return ResourceManager.GetString("axisNotDefined", resourceCulture);
            }
        }

        internal static String explicitKineError
        {
            get
            {
                return ResourceManager.GetString("explicitKineError", resourceCulture);
            }
        }

        internal static String IPLEC01
        {
            get
            {
                return ResourceManager.GetString("IPLEC01", resourceCulture);
            }
        }

        internal static String IPLEC02
        {
            get
            {
                return ResourceManager.GetString("IPLEC02", resourceCulture);
            }
        }

        internal static String IVPEC001
        {
            get
            {
                return ResourceManager.GetString("IVPEC001", resourceCulture);
            }
        }

        internal static String IVPEC002
        {
            get
            {
                return ResourceManager.GetString("IVPEC002", resourceCulture);
            }
        }

        internal static String moduleNotDefined
        {
            get
            {
                return ResourceManager.GetString("moduleNotDefined", resourceCulture);
            }
        }

        internal static String selectorIndex
        {
            get
            {
                return ResourceManager.GetString("selectorIndex", resourceCulture);
            }
        }

        internal static String selectors2LoadError
        {
            get
            {
                return ResourceManager.GetString("selectors2LoadError", resourceCulture);
            }
        }

        internal static String selectorsLoadError
        {
            get
            {
                return ResourceManager.GetString("selectorsLoadError", resourceCulture);
            }
        }

        internal static String syntaxError
        {
            get
            {
                return ResourceManager.GetString("syntaxError", resourceCulture);
            }
        }
    }
}
