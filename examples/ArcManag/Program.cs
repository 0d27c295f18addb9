// Plays the host of 045 ArcManag, whose own window and start are not in the tree: it hands
// ZipThreading one job and runs it on a worker thread, as the host did.
//   ArcManagExample zip <folder> <archive> <password> [comment]    packs every file under the folder
//   ArcManagExample unzip <archive> <folder> <password>            takes every entry out into the folder
using System;
using System.Collections;
using System.IO;
using System.Threading;
using ArcManag;
using Ionic.Zip;

namespace ArcManagExample
{
    static class Program
    {
        static int Main(string[] args)
        {
            if (args.Length < 4 || (args[0] != "zip" && args[0] != "unzip"))
            {
                Console.Error.WriteLine("ArcManagExample zip <folder> <archive> <password> [comment] | unzip <archive> <folder> <password>");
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
    }
}
