using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;
using System.Runtime.CompilerServices;

namespace Resources2
{
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [DebuggerNonUserCode]
    internal class ResourceStrings
    {
        private static ResourceManager resourceMan;

        private static CultureInfo resourceCulture;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal ResourceStrings()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager Manager
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    ResourceManager resourceManager = new ResourceManager("", typeof(ResourceStrings).Assembly);
                    resourceMan = resourceManager;
                }
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return resourceCulture;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                resourceCulture = value;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetText1()
        {
            return Manager.GetString("InvalidMessageCode", resourceCulture);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetText2()
        {
            return Manager.GetString("FileDoesNotExist", resourceCulture);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetText3()
        {
            return Manager.GetString("FileReadError", resourceCulture);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetText4()
        {
            return Manager.GetString("MemoryInsufficient", resourceCulture);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetText5()
        {
            return Manager.GetString("FileNotFound", resourceCulture);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetText6()
        {
            return Manager.GetString("MainFileNotFound", resourceCulture);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetText7()
        {
            return Manager.GetString("BackupCreationError", resourceCulture);
        }
    }
}
