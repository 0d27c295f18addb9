using System;
using System.Linq;
using System.Runtime.InteropServices;

using Bratelix.Services.v2;

namespace Bratelix.NesterInterface.v2
{
    /// <summary>
    /// Class that contains all the functions to use the nesting algorithms
    /// </summary>
    public class Nester
    {

        /// <summary>
        /// Native pointer fields are static, so every Nester instance shares one engine state; they
        /// stay null here until a caller assigns them.
        /// </summary>
        static unsafe char* ACTIVATION_CODE = null;
        /// <summary>
        /// Multiplier from radians to degrees, e.g. a value of pi/2 becomes 90.
        /// </summary>
        static double RAD_TO_DEG = 180.0 / Math.PI;
        static unsafe RNS_PartContainerInterface* partCon = null;
        static unsafe RNS_Element* elementsArray = null;
        static int ElemtsCount;
        static int workingPart;
        static int workingProfile;
        static unsafe RNS_NestContainerInterface* nestCon = null;
        static unsafe RNS_SheetContainerInterface* sheetCon = null;

        /// <summary>
        /// Every import below binds to this one native library with the C calling convention, so a
        /// signature change must match the native export exactly.
        /// </summary>
        private const string NesterLibrary = "nester_engine.dll";

        [DllImport(NesterLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern RNS_RetEnum rns_RunNester();

        [DllImport(NesterLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern RNS_RetEnum rns_ShutDown();

        [DllImport(NesterLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern unsafe RNS_OptionsInterface* rns_Options();

        [DllImport(NesterLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern unsafe RNS_SheetContainerInterface* rns_SheetContainer();

        [DllImport(NesterLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern unsafe RNS_NestContainerInterface* rns_NestContainer();

        [DllImport(NesterLibrary, CallingConvention = CallingConvention.Cdecl)]
        private static extern unsafe RNS_PartContainerInterface* rns_PartContainer();


        /// <summary>
        /// End Nester
        /// </summary>
        public void CloseNester()
        {
            //run the DLL
            RNS_RetEnum retEnum = rns_ShutDown();
        }


        /// <summary>
        /// Function to test the Nester interface
        ///  starts the Nester run and returns a flag
        /// </summary>
        /// <returns>Returns 1 if the run was successfull and variables are visible - 0 otherwise</returns>
        /// <remarks></remarks>
        public unsafe int PlaintTest()
        {
            // Stays 0 for any engine result other than OK, so callers only see 1 after a run
            // started.
            int retVal = 0;

            NesterCallbacksRegistration.Register(rns_Options());

            //run the DLL
            RNS_RetEnum retEnum = rns_RunNester();

            //ok?
            if (retEnum == RNS_RetEnum.OK)
            {
                // Only an OK return sets the flag; the engine's own result code is not passed back
                // to the caller.
                retVal = 1;
	            //from now on all pointers are valid - in C we can check against NULL
            }

            //ok?
            return retVal;
        }
    }
}
