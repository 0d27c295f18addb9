// Stand-in for ShellDll.ShellImageList of the ShellDll shell-browsing library: the icons of shell
// items. The Windows system image list is not there, so the icons of a drive, a folder and a file
// are drawn here, small (16 px) and large (32 px), once each.
using System.Collections.Generic;
using System.Drawing;

namespace ShellDll
{
    public static class ShellImageList
    {
        internal const int DriveIndex = 0;
        internal const int FolderIndex = 1;
        internal const int FileIndex = 2;

        private static readonly Dictionary<int, Icon> icons = new Dictionary<int, Icon>();

        public static Icon GetIcon(int index, bool small)
        {
            if (index < DriveIndex || index > FileIndex) index = FileIndex;
            int size = small ? 16 : 32;
            int key = index * 2 + (small ? 1 : 0);
            lock (icons)
            {
                Icon icon;
                if (!icons.TryGetValue(key, out icon))
                {
                    icon = Draw(index, size);
                    icons[key] = icon;
                }
                return icon;
            }
        }

        private static Icon Draw(int index, int size)
        {
            using (Bitmap bmp = new Bitmap(size, size))
            {
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    float u = size / 16f;
                    g.Clear(Color.Transparent);
                    switch (index)
                    {
                        case DriveIndex:
                            g.FillRectangle(Brushes.Silver, 1 * u, 5 * u, 14 * u, 7 * u);
                            g.DrawRectangle(Pens.DimGray, 1 * u, 5 * u, 14 * u, 7 * u);
                            g.FillRectangle(Brushes.LimeGreen, 11 * u, 9 * u, 2 * u, 1.5f * u);
                            break;
                        case FolderIndex:
                            g.FillRectangle(Brushes.Goldenrod, 1 * u, 3 * u, 6 * u, 2 * u);
                            g.FillRectangle(Brushes.Gold, 1 * u, 5 * u, 14 * u, 9 * u);
                            g.DrawRectangle(Pens.DarkGoldenrod, 1 * u, 5 * u, 14 * u, 9 * u);
                            break;
                        default:
                            g.FillRectangle(Brushes.White, 3 * u, 1 * u, 10 * u, 14 * u);
                            g.DrawRectangle(Pens.Gray, 3 * u, 1 * u, 10 * u, 14 * u);
                            break;
                    }
                }
                return Icon.FromHandle(bmp.GetHicon());
            }
        }
    }
}
