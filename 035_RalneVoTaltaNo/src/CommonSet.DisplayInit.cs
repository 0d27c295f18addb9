/*
 * Stores right-to-left layout and DPI in shared static fields, then runs the other initialization
 * overload.
 */
using System.Windows.Forms;

namespace RalneVo.TaltaNo
{
    internal static partial class CommonSet
    {
        internal static double mDPI;
        internal static RightToLeft mRightToLeft;
        internal static bool mRightToLeftLayout;
        /// <summary>
        /// Reset to false on each call below, whatever the arguments.
        /// </summary>
        internal static bool mRealRTL;

        internal static bool InitializeComponent(RightToLeft rightToLeft, bool rightToLeftLayout, double nDPI)
        {
            mRightToLeft = rightToLeft;
            mRightToLeftLayout = rightToLeftLayout;
            mRealRTL = false;
            mDPI = nDPI;

            return InitializeComponent(true, 0);
        }
    }
}
