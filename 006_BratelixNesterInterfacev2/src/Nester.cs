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
        /// The sheet to nest on: the engine makes its nests on it, one sheet a nest
        /// </summary>
        public unsafe void SetSheet(double length, double height)
        {
            sheetCon = rns_SheetContainer();
            sheetCon->count = 1;
            sheetCon->length[0] = length;
            sheetCon->height[0] = height;
        }

        /// <summary>
        /// The parts to nest: each its rectangle (length x height) and its quantity
        /// </summary>
        public unsafe void SetParts(double[] length, double[] height, int[] quantity)
        {
            partCon = rns_PartContainer();
            partCon->count = Math.Min(length.Length, RNS_PartContainerInterface.MaxParts);
            for (workingPart = 0; workingPart < partCon->count; workingPart++)
            {
                partCon->length[workingPart] = length[workingPart];
                partCon->height[workingPart] = height[workingPart];
                partCon->quantity[workingPart] = quantity[workingPart];
            }
        }

        /// <summary>
        /// The run's options: distance from the sheet's edges, distance between the parts, search steps
        /// of a nest, most nests (sheets) to make
        /// </summary>
        public unsafe void SetOptions(double edgeDistance, double partDistance, int searchSteps, int numNests)
        {
            RNS_OptionsInterface* options = rns_Options();
            options->edgeDistance = edgeDistance;
            options->partDistance = partDistance;
            options->searchSteps = searchSteps;
            options->numNests = numNests;
        }

        /// <summary>
        /// Pieces placed by the last run (0 before the first run that ended well)
        /// </summary>
        public unsafe int PlacedCount()
        {
            return nestCon == null ? 0 : nestCon->numPlaced;
        }

        /// <summary>
        /// A piece placed by the last run: its part (as handed in SetParts), its nest (sheet, from 0) and
        /// its lower left corner on the sheet
        /// </summary>
        public unsafe void GetPlaced(int index, out int part, out int nest, out double x, out double y)
        {
            part = nestCon->part[index];
            nest = nestCon->nest[index];
            x = nestCon->x[index];
            y = nestCon->y[index];
        }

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
                nestCon = rns_NestContainer();
            }

            //ok?
            return retVal;
        }
    }
}
