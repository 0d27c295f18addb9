using System;
using System.Runtime.InteropServices;

namespace RalneVo.Base.MXXpar
{
    // The reading members of ReadMx, whose native reader is not in the tree: the instance that
    // m_pCRead points at holds a handle to a managed MxTables reader.
    public partial class ReadMx
    {
        public unsafe ReadMx()
        {
            this.m_pCRead = CUseFunctionReadMx.Create();
        }

        public unsafe uint GetProg(string path)
        {
            return MxTables.GetProg(path);
        }

        public unsafe bool LoadTechData(string path)
        {
            return CUseFunctionReadMx.Tables(this.m_pCRead).LoadTechData(path);
        }

        public unsafe bool LoadToolData(string path)
        {
            return CUseFunctionReadMx.Tables(this.m_pCRead).LoadToolData(path);
        }

        public unsafe bool ExistMatrix(string name)
        {
            return CUseFunctionReadMx.Tables(this.m_pCRead).ExistMatrix(name);
        }

        public unsafe int[,] GetTypes(string name)
        {
            return CUseFunctionReadMx.Tables(this.m_pCRead).GetTypes(name);
        }

        public unsafe object GetValues(string name)
        {
            return CUseFunctionReadMx.Tables(this.m_pCRead).GetValues(name);
        }
    }

    /// <summary>The reader instance: unmanaged memory holding a handle to its MxTables.</summary>
    public struct CUseFunctionReadMx
    {
        private IntPtr tables;

        public static unsafe CUseFunctionReadMx* Create()
        {
            var p = (CUseFunctionReadMx*)Marshal.AllocHGlobal(sizeof(CUseFunctionReadMx));
            p->tables = GCHandle.ToIntPtr(GCHandle.Alloc(new MxTables()));
            return p;
        }

        /// <summary>The reader behind the instance; a released instance throws ObjectDisposedException.</summary>
        public static unsafe MxTables Tables(CUseFunctionReadMx* p)
        {
            if (p == null) throw new ObjectDisposedException("ReadMx");
            return (MxTables)GCHandle.FromIntPtr(p->tables).Target;
        }

        /// <summary>Releases the instance (flags bit 1: free its memory).</summary>
        public static unsafe void* Delete(CUseFunctionReadMx* p, uint flags)
        {
            if (p == null) return null;
            GCHandle.FromIntPtr(p->tables).Free();
            if ((flags & 1U) != 0) Marshal.FreeHGlobal((IntPtr)p);
            return p;
        }
    }

    /// <summary>The native entry points the ReadMx code calls: agq releases the instance, ate unloads its data.</summary>
    internal static class Module1
    {
        internal static unsafe void* agq(CUseFunctionReadMx* p, uint flags)
        {
            return CUseFunctionReadMx.Delete(p, flags);
        }

        internal static unsafe void ate(CUseFunctionReadMx* p)
        {
            if (p != null) CUseFunctionReadMx.Tables(p).Unload();
        }
    }
}
