using System;
using System.Reflection;
using System.Windows.Forms;
using RalneVo.CadGeos.v2;
using Xunit;

namespace Suite.Tests.TaltaNo
{
    /// <summary>035's typed ellipse and helix points, and the debug panel's find.</summary>
    [Collection("TaltaNo")]
    public class TypedPointsAndDebugFindTests
    {
        static readonly Type CS = TaltaNoApp.CommonSet;
        readonly TaltaNoApp app;
        public TypedPointsAndDebugFindTests(TaltaNoApp app) { this.app = app; }

        /// <summary>One step of a FormMain insert command with typed coordinates (entry build on), as the XY panel sends it.</summary>
        short Step(string method, short step, bool flag, string typed, out string pars)
        {
            object[] args = { (short)1, step, flag, typed, null };
            short next = app.Do(() =>
            {
                bool entry = (bool)TaltaNoApp.Get(CS, "mbEntryBuild");
                TaltaNoApp.Set(CS, "mbEntryBuild", true);
                try { return (short)TaltaNoApp.Call(app.Main, method, args); }
                finally { TaltaNoApp.Set(CS, "mbEntryBuild", entry); }
            });
            pars = (string)args[4];
            return next;
        }

        void NewInput()
        {
            app.Do(() => TaltaNoApp.Set(CS, "arrStr", new string[20]));
        }

        static double After(string pars, string code, string end)
        {
            int i = pars.IndexOf(code) + code.Length;
            int j = pars.IndexOf(end, i);
            return double.Parse((j < 0 ? pars.Substring(i) : pars.Substring(i, j - i)).Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture);
        }

        // An ellipse whose minor axis is typed as a length (both second-point fields blank) is accepted.
        [Fact]
        public void EllipseMinorAxisTypedAsLengthIsAccepted()
        {
            NewInput();
            string pars;
            Assert.Equal((short)1, Step("TestStepInsertEllipse", 1, false, "X0 Y0", out pars));
            Assert.Equal((short)2, Step("TestStepInsertEllipse", 2, false, "X10 Y0", out pars));
            Assert.Equal((short)3, Step("TestStepInsertEllipse", 3, false, "Z8", out pars));
            Assert.Equal(8.0, ((CAD_ARC3D)TaltaNoApp.Get(CS, "st_arco")).rad, 6);
        }

        // A full ellipse keeps its major axis along the first point, whatever the second point.
        [Fact]
        public void EllipseAxisAngleFollowsTheFirstPoint()
        {
            NewInput();
            string pars;
            Step("TestStepInsertEllipse", 1, false, "X0 Y0", out pars);
            Step("TestStepInsertEllipse", 2, false, "X10 Y0", out pars);
            Assert.Equal((short)3, Step("TestStepInsertEllipse", 3, false, "X3 Y4", out pars));
            Assert.Equal((short)4, Step("TestStepInsertEllipse", 4, false, "X0", out pars));
            Assert.Equal((short)-1, Step("TestStepInsertEllipse", 5, false, "X90", out pars));
            Assert.Equal(0.0, After(pars, "8046_Z_1_", "_Z_2_C"), 3);
        }

        // A helix's height typed with its second point is the height it is written with.
        [Fact]
        public void HelixTypedHeightIsWritten()
        {
            NewInput();
            app.Do(() =>
            {
                var line = (CAD_LINE3D)TaltaNoApp.Get(CS, "st_line");
                line.p1.z = 0;
                TaltaNoApp.Set(CS, "st_line", line);
            });
            string pars;
            Assert.Equal((short)1, Step("TestStepInsertElica", 1, false, "X0 Y0", out pars));
            Assert.Equal((short)2, Step("TestStepInsertElica", 2, false, "X0 Y0 Z50", out pars));
            Assert.Equal((short)-1, Step("TestStepInsertElica", 3, false, "X10 Y0", out pars));
            Assert.Equal(50.0, After(pars, ",3,", ","), 3);
        }

        // A circle with its start point typed writes its parameters from the first field on.
        [Fact]
        public void CircleWithTypedStartStartsWithItsFirstField()
        {
            NewInput();
            string pars;
            Assert.Equal((short)1, Step("TestStepInsertArc", 1, true, "X0 Y0", out pars));
            Assert.Equal((short)-1, Step("TestStepInsertArc", 2, true, "X10 Y0", out pars));
            Assert.StartsWith("2,8121,10", pars);
        }

        // The debug panel's find wraps round to a match at the very start of the text.
        [Fact]
        public void DebugFindWrapsToAMatchAtTheStart()
        {
            int caret = app.Do(() =>
            {
                object debug = TaltaNoApp.Get(app.Main, "cntDebug");
                var text = (RichTextBox)TaltaNoApp.Get(debug, "dataCommand");
                var find = TaltaNoApp.Get(debug, "txtFind");
                text.Text = "abc def";
                TaltaNoApp.Set(find, "Text", "abc");
                text.SelectionStart = text.Text.Length;
                TaltaNoApp.Call(debug, "BtnFind_Click", null, EventArgs.Empty);
                int at = text.SelectionStart;
                text.Text = string.Empty;
                TaltaNoApp.Set(find, "Text", string.Empty);
                return at;
            });
            Assert.Equal(0, caret);
        }
    }
}
