namespace ISOCNC.Controls.Properties
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Globalization;
    using System.Resources;
    using System.Runtime.CompilerServices;

    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0"), DebuggerNonUserCode]
    internal partial class Resources
    {
        private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal Resources()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    ResourceManager manager = new ResourceManager("ISOCNC.Controls.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = manager;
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
        internal static Bitmap ImageResource01()
        {
            return (Bitmap) ResourceManager.GetObject("_0", resourceCulture);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Bitmap ImageResource02()
        {
            return (Bitmap) ResourceManager.GetObject("_1", resourceCulture);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Bitmap ImageResource03()
        {
            return (Bitmap) ResourceManager.GetObject("_10", resourceCulture);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Bitmap ImageResource04()
        {
            return (Bitmap) ResourceManager.GetObject("_11", resourceCulture);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Bitmap ImageResource05()
        {
            return (Bitmap) ResourceManager.GetObject("_12", resourceCulture);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Bitmap ImageResource06()
        {
            return (Bitmap) ResourceManager.GetObject("_13", resourceCulture);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Bitmap ImageResource07()
        {
            return (Bitmap) ResourceManager.GetObject("_14", resourceCulture);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Bitmap ImageResource08()
        {
            return (Bitmap) ResourceManager.GetObject("_15", resourceCulture);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Bitmap ImageResource09()
        {
            return (Bitmap) ResourceManager.GetObject("_16", resourceCulture);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Bitmap ImageResource10()
        {
            return (Bitmap) ResourceManager.GetObject("_17", resourceCulture);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Bitmap ImageResource11()
        {
            return (Bitmap) ResourceManager.GetObject("_18", resourceCulture);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Bitmap ImageResource12()
        {
            return (Bitmap) ResourceManager.GetObject("_19", resourceCulture);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Bitmap ImageResource13()
        {
            return (Bitmap) ResourceManager.GetObject("_2", resourceCulture);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Bitmap ImageResource14()
        {
            return (Bitmap) ResourceManager.GetObject("_20", resourceCulture);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Bitmap ImageResource15()
        {
            return (Bitmap) ResourceManager.GetObject("_21", resourceCulture);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Bitmap ImageResource16()
        {
            return (Bitmap) ResourceManager.GetObject("_22", resourceCulture);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Bitmap ImageResource17()
        {
            return (Bitmap) ResourceManager.GetObject("_23", resourceCulture);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Bitmap ImageResource18()
        {
            return (Bitmap) ResourceManager.GetObject("_24", resourceCulture);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Bitmap ImageResource19()
        {
            return (Bitmap) ResourceManager.GetObject("_25", resourceCulture);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Bitmap ImageResource20()
        {
            return (Bitmap) ResourceManager.GetObject("_26", resourceCulture);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Bitmap ImageResource21()
        {
            return (Bitmap) ResourceManager.GetObject("_3", resourceCulture);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Bitmap ImageResource22()
        {
            return (Bitmap) ResourceManager.GetObject("_4", resourceCulture);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Bitmap ImageResource23()
        {
            return (Bitmap) ResourceManager.GetObject("_5", resourceCulture);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Bitmap ImageResource24()
        {
            return (Bitmap) ResourceManager.GetObject("_6", resourceCulture);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Bitmap ImageResource25()
        {
            return (Bitmap) ResourceManager.GetObject("_7", resourceCulture);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Bitmap ImageResource26()
        {
            return (Bitmap) ResourceManager.GetObject("_8", resourceCulture);
        }
    }
}
