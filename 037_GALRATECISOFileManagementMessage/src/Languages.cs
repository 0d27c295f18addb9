/*
 * Looks up message text by key in the Messages resources embedded in the executing assembly.
 */
using System.Reflection;
using System.Resources;

namespace GALRATEC.ISOFileManagement.Messages_DEU
{
    public static class Languages
    {
        public static string ReadMessage(string res)
        {
            // Builds a new ResourceManager on each call; GetString uses the current UI culture and
            // returns null for unknown keys.
            return new ResourceManager("GALRATEC.ISOFileManagement.Messages_DEU.Messages", Assembly.GetExecutingAssembly()).GetString(res);
        }
    }
}
