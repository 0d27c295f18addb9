/*
 * Builds the ProductGuid string by converting each byte of I_P to a char, rebuilding it on every
 * read; MultiData passes the result to CadTitkositott.PTYYY.
 */
#pragma warning disable 1591

namespace RalneVo.GalriVia
{
   internal static class ClassCC
   {
      private static readonly byte[] I_P = {48, 48, 48, 48, 48, 48, 48, 48, 45, 48, 48, 48, 48, 45, 48, 48, 48, 48, 45, 48, 48, 48, 48, 45, 48, 48, 48, 48, 48, 48, 48, 48, 48, 48, 48, 48};

      internal static string ProductGuid
      {
          get
          {
             string r = string.Empty;
             foreach (byte n in I_P)
                r += ((char)n).ToString();

             return r;
         }
      }
   }
}

#pragma warning restore 1591
