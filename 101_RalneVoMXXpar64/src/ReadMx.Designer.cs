using System;
using System.Runtime.InteropServices;

namespace RalneVo.MXXpar64
{
	public partial class ReadMx : IDisposable
	{
        private unsafe CUseFunctionReadMx* m_pCRead;

		private unsafe void ReleaseReader()
		{
			CUseFunctionReadMx* cUseFunctionReadMx = m_pCRead;
			if (cUseFunctionReadMx != null)
			{
				Module1.bkl(cUseFunctionReadMx, 1u);
			}
			m_pCRead = null;
		}

		private unsafe void FinalizeReader()
		{
			CUseFunctionReadMx* cUseFunctionReadMx = m_pCRead;
			if (cUseFunctionReadMx != null)
			{
				Module1.bkl(cUseFunctionReadMx, 1u);
			}
			m_pCRead = null;
		}

        public unsafe void Unload()
        {
            Module1.bwz(m_pCRead);
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                ReleaseReader();
            }
            else
            {
                FinalizeReader();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
