/*
 * Wraps the Win32 private-profile calls to read and write string values in one INI file whose path
 * is fixed at construction.
 */
namespace RalneVo.WSC.v2
{
    using System.Runtime.InteropServices;
    using System.Text;

    /// <summary>
    /// Lettura e scrittura di valori in un file INI.
    /// </summary>
    internal class IniFile
    {
        private string path;

        [DllImport("kernel32", EntryPoint = "WritePrivateProfileString")]
        private static extern long WritePrivateProfileString(string section, string key, string val, string filePath);

        [DllImport("kernel32", EntryPoint = "GetPrivateProfileString")]
        private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);

        public IniFile(string INIPath)
        {
            this.path = INIPath;
        }

        /// <summary>
        /// Section and key are passed straight to WritePrivateProfileString, and its result is not
        /// returned to the caller.
        /// </summary>
        public void WriteValue(string Section, string Key, string Value)
        {
            WritePrivateProfileString(Section, Key, Value, this.path);
        }

        public string ReadValue(string Section, string Key)
        {
            StringBuilder temp = new StringBuilder(255);
            // The buffer holds at most 254 characters plus the terminator, and a missing key or
            // file yields the empty default string.
            GetPrivateProfileString(Section, Key, "", temp, 255, this.path);
            return temp.ToString();
        }
    }
}
