/*
 * Runs an external program with no window, reads all of its standard output, waits for it to exit,
 * and hands back the text as a new in-memory UTF-8 reader, so callers can parse it after the
 * process is gone. On Unix, when a same-named .exe exists in the program's base directory, that
 * file is run under mono instead. The return value is always 0 and the exit code is not checked.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Text;

namespace RttlsBCD
{
    class CmdFeedback
    {
        public CmdFeedback() { }

        public int RunCommand(string sCommand,string CommandLine, out StreamReader feedback)
        {
            ProcessStartInfo ps = new ProcessStartInfo();
            ps.CreateNoWindow = true;
            ps.WindowStyle = ProcessWindowStyle.Hidden;
            ps.FileName = sCommand;
            ps.UseShellExecute = false;
            ps.Arguments = CommandLine;
            ps.RedirectStandardOutput = true;
            // Off Windows the command is the stand-in built beside this program (stubs/BCDEdit); Mono runs it.
            string standIn = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Path.ChangeExtension(sCommand, ".exe"));
            // ChangeExtension turns "BCDEdit" into "BCDEdit.exe" and leaves "BCDEdit.exe"
            // unchanged; the path is quoted for mono because it may contain spaces.
            if (Environment.OSVersion.Platform == PlatformID.Unix && File.Exists(standIn))
            {
                ps.FileName = "mono";
                ps.Arguments = "\"" + standIn + "\" " + CommandLine;
            }

            using (Process pr = Process.Start(ps))
            {
                // Reading to the end before WaitForExit keeps the child from blocking on a full
                // output pipe; standard error is not redirected.
                string output = pr.StandardOutput.ReadToEnd();
                pr.WaitForExit();

                feedback = new StreamReader(new MemoryStream(Encoding.UTF8.GetBytes(output)), Encoding.UTF8);
            }
            
            return 0;
        }
    }
}
