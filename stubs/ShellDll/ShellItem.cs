// Stand-in for ShellDll.ShellItem of the ShellDll shell-browsing library: one folder, drive or file,
// read through System.IO instead of the Windows shell namespace.
using System.IO;

namespace ShellDll
{
    public class ShellItem
    {
        private readonly string path;
        private readonly string text;
        private readonly int imageIndex;

        public ShellItem(string path)
        {
            this.path = System.IO.Path.GetFullPath(path);
            string name = System.IO.Path.GetFileName(this.path.TrimEnd(System.IO.Path.DirectorySeparatorChar, System.IO.Path.AltDirectorySeparatorChar));
            text = string.IsNullOrEmpty(name) ? this.path : name;
            if (System.IO.Path.GetPathRoot(this.path) == this.path)
                imageIndex = ShellImageList.DriveIndex;
            else if (Directory.Exists(this.path))
                imageIndex = ShellImageList.FolderIndex;
            else
                imageIndex = ShellImageList.FileIndex;
        }

        /// <summary>The display name: the last part of the path, or the path of a root.</summary>
        public string Text { get { return text; } }

        /// <summary>The full file-system path.</summary>
        public string Path { get { return path; } }

        /// <summary>The item's icon in ShellImageList.</summary>
        public int ImageIndex { get { return imageIndex; } }
    }
}
