// Plays the host of 103's ProfilePreview control: a window with the control showing a piece
// profile read from a file (GeomElement nodes, read by GeomElement.Read), fitted to the view, and
// optionally a tool-centre path from a second file. Without --show the window closes once drawn.
//   ProfilePreviewHost [profile file (default profile.xml beside it)] [tool path file] [--show]
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using RalneVo.ProfilePreview;

namespace ProfilePreviewHost
{
    public static class Program
    {
        [STAThread]
        public static int Main(string[] args)
        {
            bool show = args.Contains("--show");
            string[] files = args.Where(a => a != "--show").ToArray();
            string profileFile = files.Length > 0 ? files[0] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "profile.xml");
            List<GeomElement> profile = Read(profileFile), path = files.Length > 1 ? Read(files[1]) : null;
            if (profile == null || (files.Length > 1 && path == null))
                return 1;
            using (Form form = new Form { Text = "ProfilePreviewHost", Width = 640, Height = 360 })
            {
                ProfilePreview preview = new ProfilePreview { Dock = DockStyle.Fill };
                form.Controls.Add(preview);
                form.Show();
                preview.SetNewStretchedProfile(preview.ID_PEZZO, profile);
                Console.WriteLine("piece: " + profile.Count + " elements, " + profile.Min(e => e.X) + ".." + profile.Max(e => e.X)
                    + " x " + profile.Min(e => e.Y) + ".." + profile.Max(e => e.Y));
                if (path != null)
                {
                    preview.SetNewProfile(preview.ID_CENTRO_FERSA, path);
                    Console.WriteLine("tool path: " + path.Count + " elements");
                }
                preview.Refresh();
                Application.DoEvents();
                if (show)
                    Application.Run(form);
            }
            return 0;
        }

        /// <summary>The GeomElement nodes of a file, or null (the reason printed).</summary>
        static List<GeomElement> Read(string file)
        {
            List<GeomElement> list = new List<GeomElement>();
            try
            {
                using (XmlReader reader = XmlReader.Create(file))
                    while (reader.Read())
                        if (reader.NodeType == XmlNodeType.Element && reader.Name == GeomElement.XML_NODE_GEOM_EL)
                        {
                            GeomElement element = new GeomElement(0, 0);
                            element.Read(reader);
                            list.Add(element);
                        }
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("cannot read " + file + ": " + e.Message);
                return null;
            }
            if (list.Count == 0)
                Console.Error.WriteLine("no " + GeomElement.XML_NODE_GEOM_EL + " in " + file);
            return list.Count > 0 ? list : null;
        }
    }
}
