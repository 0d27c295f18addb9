/*
 * Static helpers for clamping numbers, swapping doubles, reading XML attributes without regard to
 * case, and creating or removing files and directories. The file and directory methods swallow
 * their own exceptions. They report the outcome as a bool or an empty string, so callers must
 * check results instead of catching errors. GetTempFile falls back on GetTempDirectory when no
 * folder is given, and GetTempDirectory uses CreateDirectory to make the folder it picks.
 */
namespace RalneVo.ClassCommon
{
    using System;
    using System.IO;
    using System.Text;
    using System.Xml;

    internal static class ClassUtily
    {
        /// <summary>
        /// Clamps value into the range vMin to vMax; for example, 5.5 with 0 and 3 gives 3. The
        /// lower bound is tested first, so when vMin exceeds vMax any value at or below vMin
        /// returns vMin.
        /// </summary>
        internal static double MinMax(this double value, double vMin, double vMax)
        {
            if (value <= vMin)
                return vMin;
            else if (value >= vMax)
                return vMax;
            else
                return value;
        }
        /// <summary>
        /// Integer counterpart of the double overload, with the same order of checks; for example,
        /// -2 with 0 and 10 gives 0.
        /// </summary>
        internal static int MinMax(this int value, int vMin, int vMax)
        {
            if (value <= vMin)
                return vMin;
            else if (value >= vMax)
                return vMax;
            else
                return value;
        }
        internal static void Swap(ref double d1, ref double d2)
        {
            double r;
            r = d1;
            d1 = d2;
            d2 = r;
        }
        /// <summary>
        /// Returns the trimmed attribute value, or an empty string when the node, the name or the
        /// attribute is missing or the value is empty.
        /// </summary>
        internal static string LeggiAttributo(System.Xml.XmlNode cNode, string name)
        {
            if (cNode == null || string.IsNullOrEmpty(name))
                return string.Empty;
            XmlAttribute r = null;
            // The exact-name lookup runs first; only when it finds nothing does the loop below
            // retry ignoring case, so a name of "ID" still matches an attribute "id".
            r = cNode.Attributes[name];
            if (r != null)
                if (string.IsNullOrEmpty(r.Value))
                    return string.Empty;
                else
                    return r.Value.Trim();
            foreach (XmlAttribute x in cNode.Attributes)
            {
                if (string.Compare(x.Name, name, StringComparison.InvariantCultureIgnoreCase) == 0)
                    return !string.IsNullOrEmpty(x.Value) ? x.Value.Trim() : string.Empty;
            }
            return string.Empty;
        }
        /// <summary>
        /// Succeeds when the file is absent afterwards, including when it never existed. Fails for
        /// an empty name or when deletion left the file in place.
        /// </summary>
        internal static bool EliminaFile(string FileName, bool waitAfter = false)
        {
            if (string.IsNullOrEmpty(FileName))
                return false;
            if (!File.Exists(FileName))
                return true;
            // Clears the read-only flag first because File.Delete refuses read-only files;
            // failures here are ignored so that deletion is still attempted.
            try
            {
                FileAttributes b = File.GetAttributes(FileName);
                if ((b & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                {
                    b = b & ~FileAttributes.ReadOnly;
                    File.SetAttributes(FileName, b);
                    System.Threading.Thread.Sleep(2);
                }
            }
            catch
            {
            }
            try
            {
                File.Delete(FileName);
                if (waitAfter)
                    System.Threading.Thread.Sleep(2);
            }
            catch
            {
            }
            // The result comes from checking existence again, since any exception from the delete
            // was discarded.
            if (!File.Exists(FileName))
                return true;
            return false;
        }
        /// <summary>
        /// Passes the folder, the prefix, zero and a 260-character buffer to the native call and
        /// returns the buffer's text, or an empty string if the call throws.
        /// </summary>
        internal static string GetTempFile(string Prefix, string PathName)
        {
            string szAppo1;
            string szAppo2;
            szAppo1 = string.IsNullOrEmpty(Prefix) ? string.Empty : Prefix;
            szAppo2 = string.IsNullOrEmpty(PathName) ? GetTempDirectory("") : PathName;
            StringBuilder sb = new StringBuilder(260);
            try
            {
                int res = NativeMethods.GetTempFileName(szAppo2, szAppo1, 0, sb);
                return (sb.ToString());
            }
            catch
            {
                return string.Empty;
            }
        }
        /// <summary>
        /// Joins a random name to TempPath, or uses the name alone when TempPath is empty, which
        /// makes it relative to the current directory. It keeps drawing names until one is unused.
        /// </summary>
        internal static string GetTempDirectory(string TempPath)
        {
            string szAppo1 = string.IsNullOrEmpty(TempPath) ? "" : TempPath;
            string szPath = "";
            try
            {
                szPath = Path.Combine(szAppo1, Path.GetRandomFileName());
            }
            catch
            {
                return string.Empty;
            }
            while (true)
            {
                if (!Directory.Exists(szPath))
                    break;
                szPath = Path.Combine(szAppo1, Path.GetRandomFileName());
            }
            // The return value of CreateDirectory is ignored; the existence check below decides
            // the result.
            CreateDirectory(szPath);
            if (string.IsNullOrEmpty(szPath) || !Directory.Exists(szPath))
                return string.Empty;
            return szPath;
        }
        internal static bool CreateDirectory(string szPath)
        {
            if (string.IsNullOrEmpty(szPath))
                return false;
            if (Directory.Exists(szPath))
                return true;
            try
            {
                Directory.CreateDirectory(szPath);
            }
            catch
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Returns true if the directory is gone afterwards or never existed; a non-empty directory
        /// removed with recursive set to false stays, and the method returns false.
        /// </summary>
        internal static bool RemoveDirectory(string szPath, bool recursive)
        {
            if (string.IsNullOrEmpty(szPath))
                return false;
            if (!Directory.Exists(szPath))
                return true;
            try
            {
                Directory.Delete(szPath,recursive);
            }
            catch
            {
            }
            if (Directory.Exists(szPath))
                return false;
            return true;
        }
    }
}
