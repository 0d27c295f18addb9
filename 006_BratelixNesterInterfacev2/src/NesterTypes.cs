using System.Runtime.InteropServices;

namespace Bratelix.NesterInterface.v2
{
    // Mirrors of the nesting engine's header types (nester_engine.dll; its stand-in is stubs/nester_engine).

    internal enum RNS_RetEnum
    {
        OK = 0,
        CONTINUE = 1,
        INTERRUPTED = 2,
        ERROR = 3
    }

    internal enum RNS_ErrorEnum
    {
        NO_ERROR = 0,
        NO_SHEETS = 1,
        NO_PARTS = 2
    }

    [StructLayout(LayoutKind.Sequential)]
    internal struct RNS_NestResult
    {
        public int nestIndex;
        public int numPlaced;
        public double utilization;
    }

    [StructLayout(LayoutKind.Sequential)]
    internal struct RNS_Element
    {
        public double x;
        public double y;
    }

    /// <summary>
    /// The engine's options: the callback data and the callbacks it raises during a run.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal unsafe struct RNS_OptionsInterface
    {
        public void* callbackData;
        public System.IntPtr interruptCallback;
        public System.IntPtr errorCallback;
        public System.IntPtr preparationProgressCallback;
        public System.IntPtr beginSearchCallback;
        public System.IntPtr endSearchCallback;
        public System.IntPtr nestingProgressCallback;
        public int numNests;
        public int searchSteps;
    }

    [StructLayout(LayoutKind.Sequential)]
    internal struct RNS_SheetContainerInterface
    {
        public int count;
    }

    [StructLayout(LayoutKind.Sequential)]
    internal struct RNS_NestContainerInterface
    {
        public int count;
    }

    [StructLayout(LayoutKind.Sequential)]
    internal struct RNS_PartContainerInterface
    {
        public int count;
    }
}
