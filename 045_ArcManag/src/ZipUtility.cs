using System;
using System.Collections;
using System.IO;
using Ionic.Zip;

namespace ArcManag
{
    /// <summary>
    /// Packs files into a zip archive and takes them out again, through the DotNetZip package.
    /// An empty or null password leaves the entries unencrypted.
    /// </summary>
    public static class ZipUtility
    {
        /// <summary>
        /// Packs the files of fileList (names relative to inputFolder, or full paths) into
        /// outputPathAndFile, each entry named by its path relative to inputFolder, encrypted with
        /// psw and with the archive comment given. An existing archive is replaced.
        /// </summary>
        public static void ZipFileList(ArrayList fileList, string inputFolder, string outputPathAndFile, string psw, string comment)
        {
            string root = Path.GetFullPath(inputFolder).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            using (ZipFile zip = new ZipFile())
            {
                if (!string.IsNullOrEmpty(psw))
                    zip.Password = psw;
                zip.Comment = comment;
                foreach (string file in fileList)
                {
                    string path = Path.GetFullPath(Path.Combine(root, file));
                    string entry = path.StartsWith(root) ? path.Substring(root.Length) : Path.GetFileName(path);
                    zip.AddFile(path, Path.GetDirectoryName(entry));
                }
                if (File.Exists(outputPathAndFile))
                    File.Delete(outputPathAndFile);
                zip.Save(outputPathAndFile);
            }
        }

        /// <summary>
        /// Takes the entries named in fileList out of the archive. Entry i goes into the folder
        /// pathChangeList[i] under its own file name; without one, to its own path beside the
        /// archive. Existing files are overwritten. False when the password does not open an entry:
        /// that entry and those after it are left alone.
        /// </summary>
        public static bool UnZipFileList(string archive, ArrayList fileList, ArrayList pathChangeList, string psw)
        {
            string folder = Path.GetDirectoryName(Path.GetFullPath(archive));
            using (ZipFile zip = ZipFile.Read(archive))
            {
                for (int i = 0; i < fileList.Count; i++)
                {
                    string name = ((string)fileList[i]).Replace('\\', '/');
                    ZipEntry entry = zip[name];
                    if (entry == null)
                        throw new FileNotFoundException("No such entry in " + archive, name);
                    string target = pathChangeList != null && i < pathChangeList.Count && !string.IsNullOrEmpty((string)pathChangeList[i])
                        ? Path.Combine((string)pathChangeList[i], Path.GetFileName(name))
                        : Path.Combine(folder, name);
                    MemoryStream data = new MemoryStream();
                    try
                    {
                        entry.ExtractWithPassword(data, string.IsNullOrEmpty(psw) ? null : psw);
                    }
                    catch (BadPasswordException)
                    {
                        return false;
                    }
                    Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(target)));
                    File.WriteAllBytes(target, data.ToArray());
                }
            }
            return true;
        }
    }
}
