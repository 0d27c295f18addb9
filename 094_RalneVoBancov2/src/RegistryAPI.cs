/*
 * Static helpers read registry values as strings or booleans with a fallback default, and store
 * booleans as 1 or 0 so the reader recognizes them.
 */
namespace RalneVo.Banco.v2
{ 
using Microsoft.Win32;
using System.Security.Principal;

internal class RegistryAPI
{
  
    public static string ReadReg(RegistryKey key, string //lint !e830

name, string def)
    {
        // A null key or absent value returns the default.
        if (key != null && key.GetValue(name) != null)
        {
            return key.GetValue(name).ToString();
        }
        else
        {
            return def;
        }
    }
    public static bool ReadRegBool(RegistryKey key, string //lint !e830

        name, bool def)
    {
	    string _def;
	    if(def)
		    _def="1";
	    else
		    _def="0";
        // Only the text "1" counts as true, so a stored 0 or "yes" gives false.
        if (ReadReg(key, name,_def) == "1")
        {
            return true;
        }
        else
        {
            return false;
        }
    }
    public static void WriteRegBool(RegistryKey key, string //lint !e830

        name, bool val)
    {
        // Stores integers, which ReadRegBool reads back through ToString as "1" or "0".
        if (val)
            key.SetValue(name, 1);
        else
            key.SetValue(name, 0);
    }
}//lint !e1768

}
