/*
 * Builds LicenseGuid by turning each byte of I_P into a char, anew on each read; MultiData
 * compares it case-sensitively with the assigned licence key.
 */
#pragma warning disable 1591

namespace RalneVo.GalriVia
{
   internal static class ClassCN
   {
      private static readonly byte[] I_P = {49, 49, 49, 49, 49, 49, 49, 49, 45, 49, 49, 49, 49, 45, 49, 49, 49, 49, 45, 49, 49, 49, 49, 45, 49, 49, 49, 49, 49, 49, 49, 49, 49, 49, 49, 49};

      internal static string LicenseGuid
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
