// Stand-in for the Windows shell's system image lists (SysImageList, SysImageListSize,
// SysImageListHelper), which on Windows come from shell32 through P/Invoke. Here one process-wide
// ImageList per size plays the system list: folders get a drawn folder icon, files the icon
// Icon.ExtractAssociatedIcon gives (one per extension), and an index is the same in every size,
// as in the shell's lists.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace RalneVo.Base.RCPControls
{
    public enum SysImageListSize
    {
        LargeIcons = 0,
        SmallIcons = 1,
        ExtraLargeIcons = 2
    }

    public class SysImageList
    {
        private const string FolderKey = "<folder>";

        private static readonly List<string> keys = new List<string>();
        private static readonly List<Image> images = new List<Image>();
        private static readonly Dictionary<SysImageListSize, ImageList> lists = new Dictionary<SysImageListSize, ImageList>();

        private readonly SysImageListSize size;

        public SysImageList(SysImageListSize size)
        {
            this.size = size;
            lock (keys)
            {
                if (!lists.ContainsKey(size))
                {
                    int side = size == SysImageListSize.SmallIcons ? 16 : (size == SysImageListSize.LargeIcons ? 32 : 48);
                    ImageList imageList = new ImageList();
                    imageList.ColorDepth = ColorDepth.Depth32Bit;
                    imageList.ImageSize = new Size(side, side);
                    foreach (Image image in images)
                        imageList.Images.Add(image);
                    lists.Add(size, imageList);
                }
            }
        }

        public SysImageListSize ImageListSize
        {
            get { return size; }
        }

        /// <summary>
        /// The list the icons of this size are held in.
        /// </summary>
        public ImageList ImageList
        {
            get { return lists[size]; }
        }

        /// <summary>
        /// The index of the icon of a file or folder. forceLoadFromDisk reads the icon of that very
        /// file instead of the one of its extension (as the shell does for programs and icons).
        /// </summary>
        public int IconIndex(string fileName, bool forceLoadFromDisk)
        {
            bool isFolder = Directory.Exists(fileName);
            string key = isFolder ? FolderKey : (forceLoadFromDisk ? fileName : Path.GetExtension(fileName).ToLowerInvariant());
            lock (keys)
            {
                int index = keys.IndexOf(key);
                if (index >= 0)
                    return index;

                Image image = isFolder ? DrawFolderImage() : GetFileImage(fileName);
                keys.Add(key);
                images.Add(image);
                foreach (ImageList imageList in lists.Values)
                    imageList.Images.Add(image);
                return keys.Count - 1;
            }
        }

        private static Image GetFileImage(string fileName)
        {
            try
            {
                Icon icon = Icon.ExtractAssociatedIcon(fileName);
                if (icon != null)
                    return icon.ToBitmap();
            }
            catch (Exception)
            {
            }
            return SystemIcons.WinLogo.ToBitmap();
        }

        private static Image DrawFolderImage()
        {
            Bitmap bitmap = new Bitmap(32, 32);
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.Clear(Color.Transparent);
                g.FillRectangle(Brushes.Goldenrod, 2, 6, 12, 5);
                g.FillRectangle(Brushes.Gold, 2, 9, 28, 19);
                g.DrawRectangle(Pens.DarkGoldenrod, 2, 9, 27, 18);
            }
            return bitmap;
        }
    }

    public static class SysImageListHelper
    {
        /// <summary>
        /// Gives the list view the image list: the small one for the small-icon, list and details
        /// views, the others for the large-icon and tile views; forStateImages sets the state list.
        /// </summary>
        public static void SetListViewImageList(ListView listView, SysImageList sysImageList, bool forStateImages)
        {
            if (forStateImages)
                listView.StateImageList = sysImageList.ImageList;
            else if (sysImageList.ImageListSize == SysImageListSize.SmallIcons)
                listView.SmallImageList = sysImageList.ImageList;
            else
                listView.LargeImageList = sysImageList.ImageList;
        }
    }
}
