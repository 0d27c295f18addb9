using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using RalneVo.ProfilePreview;
using Xunit;

namespace Suite.Tests.WSC
{
    using RalneVo.WSC.v2;

    /// <summary>057's synoptic window (with 107's folder) and 103's profile view.</summary>
    [Collection("WinForms and registry")]
    public class SynopticAndProfileViewTests
    {
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        static T Get<T>(object o, string name) => (T)o.GetType().GetField(name, Any).GetValue(o);

        private static void SynopticPagesJob()
        {
            string a = Path.Combine(WscDomain.Dir, "Line.Syn"), b = Path.Combine(WscDomain.Dir, "Other.Syn");
            File.WriteAllText(a, "synoptic");
            File.WriteAllText(b, "synoptic");
            using (CncBoard board = new CncBoard(true))
            {
                board.Show();
                SynopticsForm form = board.OpenSynoptic(a);
                AxInterop.ElbeDex.AxPrinefenViewSyn viewer = Get<AxInterop.ElbeDex.AxPrinefenViewSyn>(form, "synViewer");
                // the user turns to page P2 of Line.Syn
                viewer.OpenSynAndPage(a, "", "P2");
                form.CloseSynopticPage();
                form.OpenLastPage();
                WscDomain.Set("reopened", viewer.GetSynPage());
                form.CloseSynopticPage();
                board.OpenSynoptic(b);
                WscDomain.Set("other", viewer.GetSynPathName() + "|" + viewer.GetSynPage());
            }
        }

        [Fact]
        public void AnotherSynopticOpensOnItsFirstPage_TheClosedOneReopensOnItsPage()
        {
            WscDomain.Run(SynopticPagesJob, d =>
            {
                Assert.Equal("P2", (string)d.GetData("reopened"));
                string other = (string)d.GetData("other");
                Assert.EndsWith("Other.Syn|", other);
            });
        }

        private static void FullFieldJob()
        {
            var fromController = new RalneVo.GplIpc.v2.GplIpc(false);
            fromController.SetName("1:GplMessage");
            short[] frame = new short[512];
            while (fromController.TestData(ref frame[0], frame.Length)) { }
            using (CncBoard board = new CncBoard(true))
            {
                board.Show();
                // "held" for machine 1, with a second field that fills its 256 bytes
                byte[] bytes = new byte[1024];
                System.Text.Encoding.ASCII.GetBytes("0;1;1").CopyTo(bytes, 0);
                System.Text.Encoding.ASCII.GetBytes(new string('x', 256)).CopyTo(bytes, 256);
                frame = new short[512];
                Buffer.BlockCopy(bytes, 0, frame, 0, bytes.Length);
                fromController.SendData(0, ref frame[0], frame.Length);
                WscDomain.Set("held", WscDomain.PumpUntil(() => board.ipcs[1].IsMachineInHold("1"), 5000));
            }
        }

        [Fact]
        public void AControllerFieldThatFillsItsBytesIsRead()
        {
            WscDomain.Run(FullFieldJob, d => Assert.True((bool)d.GetData("held")));
        }

        static List<GeomElement> Rectangle(double w, double h) => new List<GeomElement>
        {
            new GeomElement(0, 0), new GeomElement(w, 0), new GeomElement(w, h), new GeomElement(0, h),
        };

        /// <summary>The control in a shown window of the given client size, drawn once.</summary>
        static void InShownView(Size size, Action<Form, ProfilePreview> job)
        {
            using (var form = new Form { ClientSize = size })
            {
                var pp = new ProfilePreview { Dock = DockStyle.Fill };
                form.Controls.Add(pp);
                form.Show();
                Application.DoEvents();
                job(form, pp);
            }
        }

        static void Redraw(ProfilePreview pp)
        {
            pp.Refresh();
            Application.DoEvents();
        }

        [Fact]
        public void APieceSetWithoutStretchingIsDrawnAtFullSize()
        {
            InShownView(new Size(330, 230), (form, pp) =>
            {
                pp.SetNewProfile(pp.ID_PEZZO, Rectangle(100, 50));
                Redraw(pp);
                Assert.Equal(1.0, Get<double>(pp, "_scale"));
            });
        }

        [Fact]
        public void ClockwiseArcsOfAPieceAreTracedClockwise()
        {
            // (10,0) to (0,10) around 0,0: the short arc counter-clockwise, the three-quarter arc clockwise
            foreach (bool cw in new[] { false, true })
                InShownView(new Size(330, 230), (form, pp) =>
                {
                    pp.SetNewStretchedProfile(pp.ID_PEZZO, new List<GeomElement>
                    {
                        new GeomElement(10, 0), new GeomElement(0, 10, 0, 0, cw), new GeomElement(0, 0),
                    });
                    double size = cw ? 20 : 10;
                    Assert.Equal(size, Get<double>(pp, "_lPan"), 3);
                    Assert.Equal(size, Get<double>(pp, "_hPan"), 3);
                });
        }

        [Fact]
        public void AClosedArcOfAPieceGivesNoNaNPoints()
        {
            InShownView(new Size(330, 230), (form, pp) =>
            {
                pp.SetNewStretchedProfile(pp.ID_PEZZO, new List<GeomElement>
                {
                    new GeomElement(10, 0), new GeomElement(10, 0, 0, 0, false), new GeomElement(0, 0),
                });
                object piece = Get<object>(pp, "_pz");
                double[] points = (double[])piece.GetType().GetProperty("VerticiOrig", Any).GetValue(piece);
                Assert.DoesNotContain(points, double.IsNaN);
            });
        }

        static IList ToolPath(ProfilePreview pp, params GeomElement[] elements)
        {
            pp.SetNewProfile(pp.ID_CENTRO_FERSA, elements.ToList());
            return Get<IList>(pp, "_percorsoCentroFresa");
        }

        [Fact]
        public void PathArcsOfOneSegmentAndClockwiseFullCirclesGetTheirPoints()
        {
            InShownView(new Size(330, 230), (form, pp) =>
            {
                double a = 2 * Math.PI / 180; // 2° of radius 10: one chord
                IList path = ToolPath(pp, new GeomElement(10, 0), new GeomElement(10 * Math.Cos(a), 10 * Math.Sin(a), 0, 0, false),
                    new GeomElement(10, 0), new GeomElement(10, 0, 0, 0, true));
                Assert.Equal(4, Get<double[]>(path[1], "_verticiOrig")?.Length ?? 0);
                double[] circle = Get<double[]>(path[3], "_verticiOrig");
                Assert.NotNull(circle);
                Assert.True(circle.Length > 100, "a full circle of chords");
                // the same one-chord arc as a standard profile
                pp.SetNewProfile(new List<GeomElement> { new GeomElement(10, 0), new GeomElement(10 * Math.Cos(a), 10 * Math.Sin(a), 0, 0, false) });
                IList profile = (IList)Get<IList>(pp, "_stdProfiles")[0];
                Assert.Equal(4, Get<double[]>(profile[1], "_verticiOrig")?.Length ?? 0);
            });
        }

        [Fact]
        public void ThePathArrowKeepsItsSizeForEachScale()
        {
            InShownView(new Size(330, 230), (form, pp) =>
            {
                pp.SetNewStretchedProfile(pp.ID_PEZZO, Rectangle(100, 50));
                pp.VisualizzaIngombroFresa = false;
                IList path = ToolPath(pp, new GeomElement(10, 10), new GeomElement(60, 10));
                Redraw(pp);
                double scale = Get<double>(pp, "_scale"), arrow = Get<double>(path[1], "L_ARW");
                Assert.Equal(8, arrow * scale, 6);
                form.ClientSize = new Size(630, 430);
                Redraw(pp);
                Assert.NotEqual(scale, Get<double>(pp, "_scale"));
                form.ClientSize = new Size(330, 230);
                Redraw(pp);
                Assert.Equal(scale, Get<double>(pp, "_scale"), 9);
                Assert.Equal(arrow, Get<double>(path[1], "L_ARW"), 9);
            });
        }

        [Fact]
        public void ATinyToolArcIsDrawnOnTheEmbeddedSystemWithoutError()
        {
            FieldInfo embedded = typeof(ProfilePreview).Assembly.GetType("RalneVo.ProfilePreview.Global").GetField("Win_7_Embd", BindingFlags.Static | BindingFlags.NonPublic);
            InShownView(new Size(330, 230), (form, pp) =>
            {
                double a = 0.5 * Math.PI / 180; // 0.5° of radius 10: no chord
                IList path = ToolPath(pp, new GeomElement(10, 0), new GeomElement(10 * Math.Cos(a), 10 * Math.Sin(a), 0, 0, false));
                pp.VisualizzaIngombroFresa = false;
                object was = embedded.GetValue(null);
                embedded.SetValue(null, true);
                try
                {
                    path[1].GetType().GetMethod("Draw", Any).Invoke(path[1], new object[] { 1.0 });
                }
                finally
                {
                    embedded.SetValue(null, was);
                }
            });
        }
    }
}
