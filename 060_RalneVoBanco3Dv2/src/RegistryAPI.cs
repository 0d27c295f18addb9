/*
 * Reads registry values with fallback defaults and stores booleans as the integers 1 or 0, which
 * ReadRegBool reads back as the text "1" or "0".
 */
using Microsoft.Win32;

namespace RalneVo.Banco3D.v2
{
    class RegistryAPI
    {
        public static string ReadReg(RegistryKey key, string name, string def)
        {
            // A null key or a missing value both give def.
            if ((key!=null ) &&  key.GetValue(name) != null)
            {
                return key.GetValue(name).ToString();
            }
            else
            {
                return def;
            }
        }

        public static bool ReadRegBool(RegistryKey key, string name, bool def)
        {
            string sdef;
            if (def)
                sdef = "1";
            else
                sdef = "0";
            // Only the exact text "1" counts as true, so a stored 2 gives false even when def is
            // true.
            if (ReadReg(key, name, sdef) == "1")
            {
                return true;
            }
            return false;
        }

        public static void WriteRegBool(RegistryKey key, string name, bool val)
        {
            if (val)
            {
                key.SetValue(name, 1);
            }
            else
            {
                key.SetValue(name, 0);
            }
        }
    }
}
