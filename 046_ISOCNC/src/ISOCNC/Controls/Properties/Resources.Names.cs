// The image accessors that the controls call by name and the resource class did not hold; each reads the
// resource of that name (blank placeholders in Resources.resx).
using System.Drawing;

namespace ISOCNC.Controls.Properties
{
    internal partial class Resources
    {
        private static Bitmap Named(string name) { return (Bitmap)ResourceManager.GetObject(name, resourceCulture); }

        internal static Bitmap FilterButtonOnImage { get { return Named("FilterButtonOnImage"); } }
        internal static Bitmap FilterButtonOffImage { get { return Named("FilterButtonOffImage"); } }
        internal static Bitmap DBtn_Bground { get { return Named("DBtn_Bground"); } }
        internal static Bitmap EBtn_Bground { get { return Named("EBtn_Bground"); } }
        internal static Bitmap EBtn_CycleErrors { get { return Named("EBtn_CycleErrors"); } }
        internal static Bitmap EBtn_ISOErrors { get { return Named("EBtn_ISOErrors"); } }
        internal static Bitmap EBtn_SystemErrors { get { return Named("EBtn_SystemErrors"); } }
        internal static Bitmap GenericSelgroupIcon { get { return Named("GenericSelgroupIcon"); } }
        internal static Bitmap HollowNegativeMinus { get { return Named("HollowNegativeMinus"); } }
        internal static Bitmap HollowPositivePlus { get { return Named("HollowPositivePlus"); } }
        internal static Bitmap Pallottola { get { return Named("Pallottola"); } }

        /// <summary>MDI start button image.</summary>
        internal static Bitmap vv() { return Named("vv"); }
        /// <summary>MDI end button image.</summary>
        internal static Bitmap vu() { return Named("vu"); }
        /// <summary>MDI stop button image.</summary>
        internal static Bitmap vt() { return Named("vt"); }
        /// <summary>MDI step button image.</summary>
        internal static Bitmap vj() { return Named("vj"); }
    }
}
