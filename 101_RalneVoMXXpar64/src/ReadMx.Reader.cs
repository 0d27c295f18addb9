global using CUseFunctionReadMx = RalneVo.Base.MXXpar.CUseFunctionReadMx;
using RalneVo.Base.MXXpar;

namespace RalneVo.MXXpar64
{
    // The reading members of the 64-bit ReadMx, whose native reader is not in the tree: the same
    // managed reader as RalneVo.Base.MXXpar.ReadMx (MxTables) serves both.
    public partial class ReadMx
    {
        public unsafe ReadMx()
        {
            m_pCRead = CUseFunctionReadMx.Create();
        }

        public unsafe uint GetProg(string path)
        {
            return MxTables.GetProg(path);
        }

        public unsafe bool LoadTechData(string path)
        {
            return CUseFunctionReadMx.Tables(m_pCRead).LoadTechData(path);
        }

        public unsafe bool LoadToolData(string path)
        {
            return CUseFunctionReadMx.Tables(m_pCRead).LoadToolData(path);
        }

        public unsafe bool ExistMatrix(string name)
        {
            return CUseFunctionReadMx.Tables(m_pCRead).ExistMatrix(name);
        }

        public unsafe int[,] GetTypes(string name)
        {
            return CUseFunctionReadMx.Tables(m_pCRead).GetTypes(name);
        }

        public unsafe object GetValues(string name)
        {
            return CUseFunctionReadMx.Tables(m_pCRead).GetValues(name);
        }
    }

    /// <summary>The native entry points the ReadMx code calls: bkl releases the instance, bwz unloads its data.</summary>
    internal static class Module1
    {
        internal static unsafe void* bkl(CUseFunctionReadMx* p, uint flags)
        {
            return CUseFunctionReadMx.Delete(p, flags);
        }

        internal static unsafe void bwz(CUseFunctionReadMx* p)
        {
            if (p != null) CUseFunctionReadMx.Tables(p).Unload();
        }
    }
}
