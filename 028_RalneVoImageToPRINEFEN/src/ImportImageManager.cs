/*
 * Converts a bitmap into a text program of traced outlines. Colour and scale settings come from an
 * ini file in the config folder. DoJob reloads them, reduces the image to exactly two colours and
 * repaints interior foreground pixels as background so that mostly edges remain. It then has
 * ProfileManager trace the remaining foreground pixels into point lists and writes them with
 * DoTCNFile. BackgroundColor, ForegroundColor and Scale are the shared state: the constructor sets
 * defaults, LoadSettingsFromXML replaces them, CleanImg and DoTCNFile read them, and
 * SetSettingsToXML writes new values back to the same file.
 */
using RalneVo.CadLibrary.v2;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text;
using System.Drawing;
using System.IO;

namespace RalneVo.ImageToPRINEFEN
{
    internal class ImportImageManager
    {
        readonly string _szPathConfig;
        /// <summary>
        /// Every read and write of the settings goes through this one object, opened as UTF-8 on
        /// szPathConfig joined directly to the library's ini file name, with no separator added.
        /// </summary>
        private CadIniFile _helpIniFile;

        /// <summary>
        /// Colours are held as ARGB integers and matched against pixels by exact equality, alpha
        /// included, so a pixel that differs only in alpha counts as neither colour.
        /// </summary>
        internal int BackgroundColor { get; private set; }
        internal int ForegroundColor { get; private set; }
        internal double Scale { get; private set; }

        internal ImportImageManager(string szPathConfig)
        {
            _helpIniFile = new CadIniFile(szPathConfig + CadConfigManager.Constants.SZ_FILE_INI, System.Text.Encoding.UTF8);
            _szPathConfig = szPathConfig;

            this.BackgroundColor = Color.White.ToArgb();
            this.ForegroundColor = Color.Black.ToArgb();
            this.Scale = 1;
        }

        internal void LoadSettingsFromXML()
        {
            // The stored value is read as a long, with the default colour's ARGB as fallback, and
            // cast back to int, which keeps the low 32 bits of a value saved from ToArgb.
            BackgroundColor = (int)_helpIniFile.IniReadValueLong("Colors", "BackgroundColor", Color.White.ToArgb());
            ForegroundColor = (int)_helpIniFile.IniReadValueLong("Colors", "ForegroundColor", Color.Black.ToArgb());
            // Equal colours would make every pixel match both, so the background is forced to the
            // opposite: both white gives a black background, and any other shared colour gives a
            // white one.
            if (BackgroundColor == ForegroundColor)
            {
                if (ForegroundColor == Color.White.ToArgb())
                    BackgroundColor = Color.Black.ToArgb();
                else
                    BackgroundColor = Color.White.ToArgb();
            }
            Scale = _helpIniFile.IniReadValueDouble("Colors", "Scale", 1);
            // Scale multiplies the header size and every output coordinate, and is kept within 1
            // to 50: a stored 0.5 becomes 1 and 80 becomes 50.
            if (Scale < 1)
                Scale = 1;
            else if (Scale > 50)
                Scale = 50;
        }
        /// <summary>
        /// Failures come back through ex instead of being thrown, so callers must check it for
        /// null. Values are written unchecked; LoadSettingsFromXML corrects equal colours and
        /// out-of-range scales on the next read.
        /// </summary>
        internal void SetSettingsToXML(int bgColor, int frColor, double scale, out Exception ex)
        {
            ex = null;
            try
            {
                _helpIniFile.IniWriteValueLong("Colors", "BackgroundColor", bgColor);
                _helpIniFile.IniWriteValueLong("Colors", "ForegroundColor", frColor);
                _helpIniFile.IniWriteValueDouble("Colors", "Scale", scale);
                _helpIniFile.IniXmlUpdate();
            }
            catch (Exception exc)
            {
                ex = exc;
            }
        }

        internal bool DoJob(Bitmap bitmap, string szPathFileCst, string szPathFileOut)
        {
            try
            {
                // Size is captured before cleaning and passed to DoTCNFile for the size line.
                int width = bitmap.Width;
                int height = bitmap.Height;

                // Settings are reloaded on every job, so a caller need not call
                // LoadSettingsFromXML first, and values saved since construction take effect.
                LoadSettingsFromXML();

                // Cleaning must come before tracing, which keys on exact foreground pixels. It
                // modifies the caller's bitmap in place.
                CleanImg(bitmap);

                ProfileManager profileManager = new ProfileManager();
                List<ProfileManager.Profile> liste = profileManager.GetProfiles(bitmap, BackgroundColor, ForegroundColor);

                // A failed write of the program file yields false.
                return DoTCNFile(width, height, szPathFileOut, liste) == 0;
            }
            catch
            {
                // Any exception, whether from settings, pixel access or tracing, is discarded and
                // reported only as false.
                return false;
            }
        }

        /// <summary>
        /// Runs two passes. The first repaints as background every pixel that is exactly neither
        /// colour. The second collects interior foreground pixels and repaints them as background,
        /// leaving outlines for the tracer.
        /// </summary>
        private void CleanImg(Bitmap bitmap)
        {
            List<Point> pixelsIntoEdges = new List<Point>();
            for (int h = 0; h < bitmap.Width; h++)
            {
                for (int v = 0; v < bitmap.Height; v++)
                {
                    CleanDirtyPixel(ref bitmap, h, v, this.BackgroundColor, this.ForegroundColor);
                }
            }

            // The one-pixel border is skipped because IsPixelInsideEdge reads all eight
            // neighbours, so foreground pixels on the border are never repainted.
            for (int h = 1; h < bitmap.Width - 1; h++)
            {
                for (int v = 1; v < bitmap.Height - 1; v++)
                {
                    // Points are only collected here and repainted afterwards. Repainting during
                    // the scan would let pixels already cleared change the neighbour tests of the
                    // pixels after them.
                    if (IsPixelInsideEdge(new Point(h, v), bitmap, Color.FromArgb(ForegroundColor), Color.FromArgb(BackgroundColor)))
                        pixelsIntoEdges.Add(new Point(h, v));
                }
            }

            if (pixelsIntoEdges.Count > 0)
                ChangeInternalPixels(ref bitmap, pixelsIntoEdges, BackgroundColor);
        }

        /// <summary>
        /// Writes the program as ASCII text, overwriting any existing file: fixed header lines, a
        /// size line, one run of point lines per profile and a closing line. Returns 0 on success
        /// and -1 on any exception.
        /// </summary>
        private long DoTCNFile(int width, int height, string szPathFileOut, List<ProfileManager.Profile> liste)
        {
            StreamWriter sw = null;
            try
            {
                string prova = String.Empty;
                sw = new StreamWriter(szPathFileOut, false, System.Text.Encoding.ASCII);
                sw.WriteLine("(COM$gibi import image file ini xml 1.0)");
                sw.WriteLine("0$0$0$0");
                // Sizes are scaled and formatted with the current culture; for example, width 200
                // with Scale 2.5 gives 500. The third value is the same fixed 20 that InfoToAlb
                // reports.
                prova = "(pom" + '$' + (width*Scale).ToString() + "$" + (height * Scale).ToString() + "$" + 20 + "$MIL)";
                sw.WriteLine(prova);
                sw.WriteLine("(NET$VAL$F0.04$V5000$A$S5000)");
                sw.WriteLine("(NET$MAC$C0$A0$B0$A0)");
                foreach (ProfileManager.Profile profile in liste)
                {
                    List<ScaledFactoredPoint> points = ScaledFactoredPoint.ConvertTo(profile.Coordinates, Scale);
                    if (points.Count > 1)
                    {
                        // The first point opens the run in the "<R$" form, and the remaining
                        // points follow as "R$" lines. A profile with no points writes nothing.
                        sw.WriteLine("<R$" + points[0].X + "I" + points[0].Y + "I" + (-8) + "L>");
                        for (int i = 1; i < points.Count; i++)
                        {
                            sw.WriteLine("R$" + points[i].X + "I" + points[i].Y + "D>");
                        }
                    }
                    else if (points.Count > 0)
                    {
                        sw.WriteLine("<R$" + points[0].X + "I" + points[0].Y + "I" + (-8) + "L>");
                        sw.WriteLine("R$" + points[0].X + "I" + points[0].Y + "D>");
                    }
                }

                sw.WriteLine("(EXI$)");
                // This empties the caller's list, so the profiles are no longer available once the
                // file is written.
                liste.Clear();
                sw.Close();
                return 0;
            }
            catch
            {
                // On failure the writer is closed and any error from closing is ignored. A file
                // that was already created stays on disk with whatever was written.
                if (sw != null)
                {
                    try { sw.Close(); } catch { }
                }
                return -1;
            }
        }

        private void ChangeInternalPixels(ref Bitmap bitmap, List<Point> pixelsIntoEdges, int color)
        {
            foreach (var point in pixelsIntoEdges)
            {
                bitmap.SetPixel(point.X, point.Y, Color.FromArgb(color));
            }
        }
        /// <summary>
        /// A pixel exactly equal to neither colour, such as a grey pixel between black and white,
        /// becomes background.
        /// </summary>
        private void CleanDirtyPixel(ref Bitmap bitmap, int h, int v, int bgColor, int frColor)
        {
            if (bitmap.GetPixel(h, v).ToArgb() != bgColor && bitmap.GetPixel(h, v).ToArgb() != frColor)
            {
                bitmap.SetPixel(h, v, Color.FromArgb(bgColor));
            }
        }
        /// <summary>
        /// Reads all eight neighbours, so p must be at least one pixel from every edge or GetPixel
        /// throws.
        /// </summary>
        private bool IsPixelInsideEdge(Point p, Bitmap bitmap, Color foreColor, Color backgroundColor)
        {
            int current = bitmap.GetPixel(p.X, p.Y).ToArgb();
            int bottom = bitmap.GetPixel(p.X, p.Y + 1).ToArgb();
            int top = bitmap.GetPixel(p.X, p.Y - 1).ToArgb();
            int bottomRight = bitmap.GetPixel(p.X + 1, p.Y + 1).ToArgb();
            int topRight = bitmap.GetPixel(p.X + 1, p.Y - 1).ToArgb();
            int bottomLeft = bitmap.GetPixel(p.X - 1, p.Y + 1).ToArgb();
            int topLeft = bitmap.GetPixel(p.X - 1, p.Y - 1).ToArgb();
            int left = bitmap.GetPixel(p.X - 1, p.Y).ToArgb();
            int right = bitmap.GetPixel(p.X + 1, p.Y).ToArgb();

            // Returns true only when the pixel and its four side neighbours are foreground and
            // either all diagonals are foreground, exactly one is not, or exactly the two on the
            // left are not. For example, the middle row of a three-pixel-thick stroke is hollowed,
            // while its top row stays because its top neighbour is background.
            if (current == foreColor.ToArgb() &&
                   bottomLeft == foreColor.ToArgb() &&
                   right == foreColor.ToArgb() &&
                   bottomRight == foreColor.ToArgb() &&
                   bottom == foreColor.ToArgb() &&
                   left == foreColor.ToArgb() &&
                   top == foreColor.ToArgb() &&
                   topRight == foreColor.ToArgb() &&
                   topLeft == foreColor.ToArgb())
            {
                return true;
            }
            else if (current == foreColor.ToArgb() &&
                     top == foreColor.ToArgb() &&
                     topRight == foreColor.ToArgb() &&
                     right == foreColor.ToArgb() &&
                     bottomRight == foreColor.ToArgb() &&
                     bottom == foreColor.ToArgb() &&
                     bottomLeft != foreColor.ToArgb() &&
                     left == foreColor.ToArgb() &&
                     topLeft != foreColor.ToArgb())
            {
                return true;
            }
            else if (current == foreColor.ToArgb() &&
                     top == foreColor.ToArgb() &&
                     topRight == foreColor.ToArgb() &&
                     right == foreColor.ToArgb() &&
                     bottomRight == foreColor.ToArgb() &&
                     bottom == foreColor.ToArgb() &&
                     bottomLeft == foreColor.ToArgb() &&
                     left == foreColor.ToArgb() &&
                     topLeft != foreColor.ToArgb())
            {
                return true;
            }
            else if (current == foreColor.ToArgb() &&
                     top == foreColor.ToArgb() &&
                     topRight == foreColor.ToArgb() &&
                     right == foreColor.ToArgb() &&
                     bottomRight == foreColor.ToArgb() &&
                     bottom == foreColor.ToArgb() &&
                     bottomLeft != foreColor.ToArgb() &&
                     left == foreColor.ToArgb() &&
                     topLeft == foreColor.ToArgb())
            {
                return true;
            }                                                
            else if (current == foreColor.ToArgb() &&
                     top == foreColor.ToArgb() &&
                     topRight != foreColor.ToArgb() &&
                     right == foreColor.ToArgb() &&
                     bottomRight == foreColor.ToArgb() &&
                     bottom == foreColor.ToArgb() &&
                     bottomLeft == foreColor.ToArgb() &&
                     left == foreColor.ToArgb() &&
                     topLeft == foreColor.ToArgb())
            {
                return true;
            }            
            else if (current == foreColor.ToArgb() &&
                     top == foreColor.ToArgb() &&
                     topRight == foreColor.ToArgb() &&
                     right == foreColor.ToArgb() &&
                     bottomRight != foreColor.ToArgb() &&
                     bottom == foreColor.ToArgb() &&
                     bottomLeft == foreColor.ToArgb() &&
                     left == foreColor.ToArgb() &&
                     topLeft == foreColor.ToArgb())
            {
                return true;
            }
            else if (current == foreColor.ToArgb() &&
                     top == foreColor.ToArgb() &&
                     topRight == foreColor.ToArgb() &&
                     right == foreColor.ToArgb() &&
                     bottomRight != foreColor.ToArgb() &&
                     bottom == foreColor.ToArgb() &&
                     bottomLeft == foreColor.ToArgb() &&
                     left == foreColor.ToArgb() &&
                     topLeft == foreColor.ToArgb())
            {
                return true;
            }            
            else
            {
                return false;
            }

        }
    }
}
