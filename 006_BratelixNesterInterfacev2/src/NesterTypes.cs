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
        public double edgeDistance;
        public double partDistance;
    }

    /// <summary>
    /// The sheets to nest on (length x height); a nest is made on each in turn, the last one repeating.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal unsafe struct RNS_SheetContainerInterface
    {
        public const int MaxSheets = 16;
        public int count;
        public fixed double length[MaxSheets];
        public fixed double height[MaxSheets];
    }

    /// <summary>
    /// The result of a run: the nests that hold pieces and each piece placed (its part, its nest, its
    /// lower left corner on the sheet).
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal unsafe struct RNS_NestContainerInterface
    {
        public const int MaxPieces = 10000;
        public int count;
        public int numPlaced;
        public fixed int part[MaxPieces];
        public fixed int nest[MaxPieces];
        public fixed double x[MaxPieces];
        public fixed double y[MaxPieces];
    }

    /// <summary>
    /// The parts to nest: each its quantity and its rectangle (length x height).
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal unsafe struct RNS_PartContainerInterface
    {
        public const int MaxParts = 1000;
        public int count;
        public fixed int quantity[MaxParts];
        public fixed double length[MaxParts];
        public fixed double height[MaxParts];
    }
}
