using System;
using System.Reflection;
using System.Resources;

namespace ISOCNC.ConfigXML.Messages_DEU
{
    public static class Languages
    {
        /// <summary>
        /// Messages. 
        /// </summary>
        /// <param name="res">Key code</param>
        /// <returns>Read NC internal message in language</returns>

        public static String ReadMessage(String res)
        {
            String texto;

            // Builds a new ResourceManager on every call; GetString returns null for an unknown
            // key and uses the current UI culture.
            ResourceManager rm = new ResourceManager("ISOCNC.ConfigXML.Messages_DEU.Messages", Assembly.GetExecutingAssembly());
            texto = rm.GetString(res);

            return texto;
        }
    }
}
