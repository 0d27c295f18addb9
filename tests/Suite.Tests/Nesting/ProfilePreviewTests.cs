using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using RalneVo.ProfilePreview;
using Xunit;

namespace Suite.Tests.Nesting
{
    /// <summary>103 RalneVo.ProfilePreview: a piece profile fed to the control sets the extents its view is scaled by.</summary>
    [Collection("WinForms and registry")]
    public class ProfilePreviewTests
    {
        static T Get<T>(ProfilePreview pp, string name) =>
            (T)typeof(ProfilePreview).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(pp);

        static List<GeomElement> Rectangle(double x, double y, double w, double h) => new List<GeomElement>
        {
            new GeomElement(x, y), new GeomElement(x + w, y), new GeomElement(x + w, y + h), new GeomElement(x, y + h),
        };

        [Fact]
        public void StretchedPieceSetsExtentsAndScale_PlainPieceKeepsThem()
        {
            using (var form = new Form { ClientSize = new Size(330, 230) })
            {
                var pp = new ProfilePreview { Dock = DockStyle.Fill };
                form.Controls.Add(pp);
                form.Show();
                Application.DoEvents();

                pp.SetNewStretchedProfile(pp.ID_PEZZO, Rectangle(10, 20, 600, 200));
                pp.Refresh();
                Application.DoEvents();
                Assert.Equal(600, Get<double>(pp, "_lPan"), 6);
                Assert.Equal(200, Get<double>(pp, "_hPan"), 6);
                double scale = Get<double>(pp, "_scale");
                Assert.True(600 * scale <= pp.Width - 30 && 200 * scale <= pp.Height - 30, "piece fits the view");
                Assert.True(600 * (scale + 0.002) > pp.Width - 30 || 200 * (scale + 0.002) > pp.Height - 30, "largest such scale");

                pp.SetNewProfile(pp.ID_PEZZO, Rectangle(0, 0, 50, 40));
                pp.Refresh();
                Application.DoEvents();
                Assert.Equal(600, Get<double>(pp, "_lPan"), 6);
                Assert.Equal(scale, Get<double>(pp, "_scale"), 9);
            }
        }

        [Fact]
        public void OnlyTheChosenPathSegmentIsHighlightedUntilReset()
        {
            using (var pp = new ProfilePreview())
            {
                pp.SetNewProfile(pp.ID_PEZZO, Rectangle(0, 0, 600, 200));
                pp.SetNewProfile(pp.ID_CENTRO_FERSA, Rectangle(10, 10, 100, 50));
                var path = Get<System.Collections.IList>(pp, "_percorsoCentroFresa");
                Assert.Equal(4, path.Count);
                Color Colour(object seg) => (Color)seg.GetType().GetProperty("Colore", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(seg);
                int Id(object seg) => (int)seg.GetType().GetProperty("Id", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(seg);
                Assert.Equal(4, path.Cast<object>().Select(Id).Distinct().Count());
                int chosen = Id(path[2]);

                pp.SetHighlight(pp.ID_CENTRO_FERSA, chosen, Color.Red);
                foreach (var seg in path)
                    Assert.Equal(Id(seg) == chosen ? Color.Red : pp.ColorePercorsoCentro, Colour(seg));
                pp.ResetHighlight();
                Assert.All(path.Cast<object>(), seg => Assert.Equal(pp.ColorePercorsoCentro, Colour(seg)));
            }
        }
    }
}
