/*
 * Holds a native reader pointer and releases it through the dispose pattern: either release path
 * passes the pointer to Module1.agq with 1 and then nulls the field.
 */
using System;
using System.Data.SqlClient;
using System.Resources;
namespace RalneVo.Base.MXXpar
{
    public partial class ReadMx : IDisposable
    {
        unsafe private CUseFunctionReadMx* m_pCRead;
        unsafe void ReleaseReader()
        {
            var reader = this.m_pCRead;
            void* result;
            if (reader != null)
            {
                result = (void*)Module1.agq(reader, 1U);
            }
            else { result = null; }
            // Nulling after release makes a repeated call find null and skip Module1.agq.
            this.m_pCRead = null;
        }
        unsafe void ReleaseReaderOnFinalize()
        {
            var reader = this.m_pCRead;
            void* result;
            if (reader != null)
            {
                result = (void*)Module1.agq(reader, 1U);
            }
            else { result = null; }
            this.m_pCRead = null;
        }
        unsafe public void Unload()
        {
            Module1.ate(this.m_pCRead);
        }
      
        /// <summary>
        /// disposing is true from Dispose() and picks ReleaseReader; false picks
        /// ReleaseReaderOnFinalize.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
          {
                if (disposing)
                {
                    this.ReleaseReader();
                }
                else
                {
                    this.ReleaseReaderOnFinalize();
                }
            }
            
        }
        public void Dispose()
        {
            this.Dispose(true);
            // The pointer has been released above, so finalization is suppressed.
            GC.SuppressFinalize(this);
        }
    }
}
