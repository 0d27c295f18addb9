/*
 * Initialize, the instance constructor and the static constructor all have empty bodies, so
 * calling Initialize or creating an instance sets no state, including the static flag.
 */
using System.Runtime.CompilerServices;

namespace Startup
{
    internal class StartupHelper
    {
        private static bool initialized;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void Initialize()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public StartupHelper()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static StartupHelper()
        {
        }
    }
}
