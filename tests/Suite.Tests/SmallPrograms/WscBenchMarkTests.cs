using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Suite.Tests.SmallPrograms
{
    /// <summary>106 WscBenchMark: the check window and the verdict it hands back to Main.</summary>
    [Collection("WinForms and registry")]
    public class WscBenchMarkTests
    {
        [Fact]
        public void TheSecondClickHandsTheVerdictToProgram()
        {
            FieldInfo retVal = Type.GetType("WscBenchMark.Program, WscBenchMark", true).GetField("retVal");
            retVal.SetValue(null, -1);
            using (WscBenchMark.Form1 form = new WscBenchMark.Form1(new[] { "/s", "/64bit" }))
            {
                MethodInfo click = typeof(WscBenchMark.Form1).GetMethod("AvviaButton_Click", BindingFlags.Instance | BindingFlags.NonPublic);
                Func<string, Control> field = name => (Control)typeof(WscBenchMark.Form1).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);

                click.Invoke(form, new object[] { null, EventArgs.Empty });
                Assert.Equal(-1, retVal.GetValue(null));
                Assert.Equal("2GB", field("RamNeed").Text);
                Assert.NotEqual("", field("RamRead").Text);
                // No OpenGL version can be read here (the OpenGL stand-in answers none): that check fails.
                Assert.Equal("0.0", field("OpenGLRead").Text);
                Assert.Equal(Color.Red, field("OpenGLRead").BackColor);

                click.Invoke(form, new object[] { null, EventArgs.Empty });
                Assert.Equal(1, retVal.GetValue(null));
            }
        }
    }
}
