/*
 * Reports whether an input file path is given and exists, returning -1 if not and 0 otherwise,
 * after clearing the error text.
 */
using System.Runtime;
using System.Xml.Serialization;
using System.IO;

namespace CnToIso
{
    public class Converte
    {
        public long ExportFromAlb(string szPathFileMx, ref string szPathFileWrite, string szArgs, string szPathConfig, ref string szError)
        {
            // Cleared before any check, so it is empty even when -1 is returned.
            szError = string.Empty;

            if (string.IsNullOrEmpty(szPathFileMx) || (!File.Exists(szPathFileMx)))
            {
                return -1;
            }

            return 0;
        }
    }
}
