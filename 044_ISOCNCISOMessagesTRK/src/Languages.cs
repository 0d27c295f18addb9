/*
 * Looks up a message string by key in this assembly's embedded Messages resources, using the
 * current UI culture.
 */
using System;
using System.Text;
using System.Reflection;
using System.Resources;

namespace ISOCNC.ISO.Messages_TRK
{
    public static class Languages
    {
        public static string ReadMessage(String res)
        {      
            ResourceManager rm = new ResourceManager("ISOCNC.ISO.Messages_TRK.Messages",
                   Assembly.GetExecutingAssembly());            
            // GetString returns null when no resource has this key.
            return rm.GetString(res);
        }      
    }
}
