// Managed replacement for shell32's SHFileOperation: copy and delete of files and folders (the
// operations the parts ask for; others answer ERROR_CALL_NOT_IMPLEMENTED).
// pFrom and pTo are lists of paths ended by '\0'. Without FOF_NOCONFIRMATION it asks before it
// overwrites or deletes, in a message box; there is no progress window, so FOF_SILENT changes
// nothing, and nothing goes to a recycle bin.
using System;
using System.IO;
using System.Windows.Forms;

namespace WinApi
{
    public static class Shell32
    {
        private const int FO_COPY = 0x2, FO_DELETE = 0x3;
        private const int FOF_MULTIDESTFILES = 0x1, FOF_NOCONFIRMATION = 0x10;
        private const int ERROR_CANCELLED = 1223;
        private const int ERROR_CALL_NOT_IMPLEMENTED = 120;
        private const int ERROR_FILE_NOT_FOUND = 2;

        /// <summary>0 when every file is done, else an error code (1223 when the user says no).</summary>
        public static int SHFileOperation(int wFunc, string pFrom, string pTo, short fFlags)
        {
            string[] sources = Paths(pFrom);
            string[] targets = Paths(pTo);
            bool confirm = (fFlags & FOF_NOCONFIRMATION) == 0;
            if (wFunc != FO_COPY && wFunc != FO_DELETE)
                return ERROR_CALL_NOT_IMPLEMENTED;
            try
            {
                for (int i = 0; i < sources.Length; i++)
                {
                    string source = sources[i];
                    if (!File.Exists(source) && !Directory.Exists(source))
                        return ERROR_FILE_NOT_FOUND;
                    if (wFunc == FO_DELETE)
                    {
                        if (confirm && !Ask("Delete " + source + "?"))
                            return ERROR_CANCELLED;
                        if (Directory.Exists(source))
                            Directory.Delete(source, true);
                        else
                            File.Delete(source);
                        continue;
                    }
                    // With FOF_MULTIDESTFILES each source has its own target; else the one target is
                    // the folder that receives them all.
                    string target = (fFlags & FOF_MULTIDESTFILES) != 0 && i < targets.Length
                        ? targets[i]
                        : Path.Combine(targets[0], Path.GetFileName(source));
                    if (confirm && (File.Exists(target) || Directory.Exists(target)) && !Ask("Replace " + target + "?"))
                        return ERROR_CANCELLED;
                    Copy(source, target);
                }
            }
            catch (IOException e)
            {
                return e.HResult & 0xFFFF;
            }
            catch (UnauthorizedAccessException)
            {
                return 5;
            }
            return 0;
        }

        private static string[] Paths(string list)
        {
            return (list ?? "").Split(new char[] { '\0' }, StringSplitOptions.RemoveEmptyEntries);
        }

        private static bool Ask(string question)
        {
            return MessageBox.Show(question, "", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }

        private static void Copy(string source, string target)
        {
            if (!Directory.Exists(source))
            {
                string folder = Path.GetDirectoryName(Path.GetFullPath(target));
                Directory.CreateDirectory(folder);
                File.Copy(source, target, true);
                return;
            }
            Directory.CreateDirectory(target);
            foreach (string entry in Directory.GetFileSystemEntries(source))
                Copy(entry, Path.Combine(target, Path.GetFileName(entry)));
        }
    }
}
