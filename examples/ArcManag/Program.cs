// Plays the host of 045 ArcManag, whose own window and start are not in the tree: it hands
// ZipThreading one job and runs it on a worker thread, as the host did, or copies/deletes files
// through modGlobals' shell calls.
//   ArcManagExample zip <folder> <archive> <password> [comment]    packs every file under the folder
//   ArcManagExample unzip <archive> <folder> <password>            takes every entry out into the folder
//   ArcManagExample copy [--ask] <source> <target> [<source> <target> ...]   each source to its own target
//   ArcManagExample delete <file> [<file> ...]                     the shell asks first (needs a display)
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Threading;
using ArcManag;
using Ionic.Zip;

namespace ArcManagExample
{
    static class Program
    {
        static int Main(string[] args)
        {
            if ((args.Length > 1 && args[0] == "delete") || (args.Length > 2 && args[0] == "copy"))
                return Shell(args);
            if (args.Length < 4 || (args[0] != "zip" && args[0] != "unzip"))
            {
                Console.Error.WriteLine("ArcManagExample zip <folder> <archive> <password> [comment] | unzip <archive> <folder> <password>"
                    + " | copy [--ask] <source> <target> ... | delete <file> ...");
                return 2;
            }
            ZipThreading job = new ZipThreading();
            ArrayList files = new ArrayList(), folders = new ArrayList();
            Thread worker;
            if (args[0] == "zip")
            {
                string folder = Path.GetFullPath(args[1]);
                foreach (string file in Directory.GetFiles(folder, "*", SearchOption.AllDirectories))
                    files.Add(file.Substring(folder.Length).TrimStart(Path.DirectorySeparatorChar));
                job.SetDataZip(files, folder, args[2], args[3], args.Length > 4 ? args[4] : "");
                worker = new Thread(job.ZipThread);
            }
            else
            {
                using (ZipFile zip = ZipFile.Read(args[1]))
                    foreach (ZipEntry entry in zip)
                        if (!entry.IsDirectory)
                        {
                            files.Add(entry.FileName);
                            folders.Add(Path.Combine(args[2], Path.GetDirectoryName(entry.FileName)));
                        }
                job.SetDataUnZip(files, folders, args[1], args[3]);
                worker = new Thread(job.UnZipThread);
            }
            worker.Start();
            worker.Join();
            if (args[0] == "unzip")
                for (int i = 0; i < files.Count; i++)
                    if (!File.Exists(Path.Combine((string)folders[i], Path.GetFileName((string)files[i]))))
                    {
                        Console.Error.WriteLine("unzip: refused at " + files[i] + " (wrong password?)");
                        return 1;
                    }
            Console.WriteLine(args[0] + ": " + files.Count + " file(s)");
            return 0;
        }

        /// <summary>CopyFile/DeleteFile of modGlobals, which is internal: its program called it from
        /// inside its own assembly.</summary>
        static int Shell(string[] args)
        {
            bool ask = args[1] == "--ask";
            ArrayList from = new ArrayList(), to = new ArrayList();
            for (int i = ask ? 2 : 1; i < args.Length; i++)
                (args[0] == "copy" && (i - (ask ? 2 : 1)) % 2 == 1 ? to : from).Add(Path.GetFullPath(args[i]));
            if (args[0] == "copy" && to.Count != from.Count)
            {
                Console.Error.WriteLine("copy: each source needs its target");
                return 2;
            }
            // The shell reads a list of names, each ended by a null and the list by one more.
            object source = string.Join("\0", (string[])from.ToArray(typeof(string))) + "\0\0";
            object target = string.Join("\0", (string[])to.ToArray(typeof(string))) + "\0\0";
            MethodInfo call = typeof(ZipThreading).Assembly.GetType("ArcManag.modGlobals").GetMethod(args[0] == "copy" ? "CopyFile" : "DeleteFile");
            bool done = (bool)call.Invoke(null, args[0] == "copy" ? new object[] { 0, source, target, ask, false } : new object[] { 0, source, false });
            Console.WriteLine(args[0] + ": " + (done ? from.Count + " file(s)" : "not done"));
            return done ? 0 : 1;
        }
    }
}
