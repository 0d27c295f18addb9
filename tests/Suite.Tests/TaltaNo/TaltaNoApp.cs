using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Suite.Tests.TaltaNo
{
    /// <summary>
    /// The CAD program 035 (LanleRio) started by its own Program.Main on an STA thread, from a
    /// temporary installation holding the shipped system folder (tpaspa.ini, beside the library that
    /// reads it, points there; removed again at the end). Dialogs it opens are answered: message boxes with their first button
    /// (their texts kept in Messages), other modal forms by Answer (default: Cancel).
    /// </summary>
    public sealed class TaltaNoApp : IDisposable
    {
        public static readonly Assembly Asm = typeof(RalneVo.TaltaNo.FormMain).Assembly;
        public static readonly Type CommonSet = Asm.GetType("RalneVo.TaltaNo.CommonSet");
        public readonly string Root = Path.Combine(Path.GetTempPath(), "c7_" + Guid.NewGuid().ToString("N"));
        readonly string ini = Path.Combine(Path.GetDirectoryName(typeof(RalneVo.CadLibrary.v2.CadIni).Assembly.Location), "tpaspa.ini");
        public readonly List<string> Messages = new List<string>();
        /// <summary>Answers a modal form (not a message box); true when handled. Set by a test, reset after it.</summary>
        public Func<Form, bool> Answer;
        public Form Main { get; private set; }
        readonly Thread ui, watcher;
        volatile bool stop;

        public TaltaNoApp()
        {
            File.WriteAllText(ini, "[RALNEVO]\r\nMachine=RALNEVO\r\nDirInstall=" + Root + "\r\n");
            string shipped = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "system");
            foreach (string file in Directory.GetFiles(shipped, "*", SearchOption.AllDirectories))
            {
                string to = Path.Combine(Root, "system", file.Substring(shipped.Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(to));
                File.Copy(file, to);
            }
            string cst = Path.Combine(Root, "system", "config", "cst");
            // the user's settings as the program's first start makes them (it asks, then writes this empty file)
            File.WriteAllText(Path.Combine(cst, "Conf_new.xml"), "<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n<conf_new />");
            watcher = new Thread(Watch) { IsBackground = true };
            watcher.Start();
            ui = new Thread(() => Asm.EntryPoint.Invoke(null, null)) { IsBackground = true };
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            for (int i = 0; i < 600 && Main == null; i++)
            {
                Thread.Sleep(100);
                Main = Forms().FirstOrDefault(f => f is RalneVo.TaltaNo.FormMain && f.Visible && !Forms().Any(m => m.Modal));
            }
            Assert.NotNull(Main);
            // the start is over when no dialog of its Load has been open for a while
            for (int quiet = 0, i = 0; quiet < 10 && i < 600; i++)
            {
                Thread.Sleep(150);
                quiet = Forms().Any(f => f.Modal && f.Visible) ? 0 : quiet + 1;
            }
            Do(() => { });
        }

        static Form[] Forms()
        {
            try { return Application.OpenForms.Cast<Form>().ToArray(); }
            catch (InvalidOperationException) { return new Form[0]; }
        }

        void Watch()
        {
            while (!stop)
            {
                Thread.Sleep(150);
                foreach (Form f in Forms().Where(f => f.Modal && f.Visible))
                {
                    try
                    {
                        f.Invoke((Action)(() =>
                        {
                            if (!f.Visible)
                                return;
                            if (f.GetType().Name == "MessageBoxForm")
                            {
                                lock (Messages)
                                    Messages.Add(f.Text + ": " + f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(f));
                                f.Controls.OfType<Button>().Last().PerformClick();
                            }
                            else if (Answer == null || !Answer(f))
                                f.DialogResult = DialogResult.Cancel;
                        }));
                    }
                    catch (Exception) { }
                }
            }
        }

        /// <summary>Runs on the program's thread.</summary>
        public T Do<T>(Func<T> action) { return (T)Main.Invoke(action); }
        public void Do(Action action) { Main.Invoke(action); }

        /// <summary>Answers the "new program" task dialog with its first command button (a plain program).</summary>
        public static bool FirstCommand(Form f)
        {
            Button b = f.Controls.OfType<FlowLayoutPanel>().SelectMany(p => p.Controls.OfType<Button>()).FirstOrDefault();
            if (b == null) return false;
            b.PerformClick();
            return true;
        }

        /// <summary>A new plain program (idFileNew, its first choice); with face1, its face 1 chosen from its tab as a click does.</summary>
        public void NewProgram(bool face1)
        {
            Answer = FirstCommand;
            try { Command("idFileNew"); }
            finally { Answer = null; }
            Assert.True(Do(() => (bool)Get(Get(CommonSet, "mCadPiece"), "IsPiece")));
            if (!face1)
                return;
            Do(() =>
            {
                var faces = (DevComponents.DotNetBar.TabStrip)Get(Main, "tabFaces");
                faces.SelectedTab = faces.Tabs["F0"];
                faces.SelectedTab = faces.Tabs["F1"];
            });
            Assert.Equal((short)1, (short)Get(CommonSet, "mActualFace"));
        }

        /// <summary>Runs a draw command and types each point when the command asks for one; false when it stops asking.</summary>
        public bool Draw(string key, params string[] points)
        {
            System.Threading.Tasks.Task draw = System.Threading.Tasks.Task.Run(() => Command(key));
            bool askedAll = true;
            foreach (string pt in points)
            {
                bool asked = false;
                for (int i = 0; i < 100 && !draw.IsCompleted && !(asked = (bool)Get(CommonSet, "mbApprendiQuotaXY")); i++)
                    Thread.Sleep(100);
                if (!asked) { askedAll = false; break; }
                Do(() => Call(Get(Main, "cntDraw"), "OnCloseXY", pt, pt.Length > 0));
            }
            Assert.True(draw.Wait(20000));
            return askedAll;
        }

        /// <summary>The texts of a control and of all it holds.</summary>
        public static IEnumerable<string> Texts(Control c)
        {
            return new[] { c.Text }.Concat(c.Controls.Cast<Control>().SelectMany(Texts));
        }

        /// <summary>A ribbon or menu command, sent as its button sends it (FormMain.MenuItemClick with the item's key).</summary>
        public void Command(string key)
        {
            Do(() => { Call(Main, "MenuItemClick", Enum.Parse(Asm.GetType("RalneVo.TaltaNo.ITEM_FROM"), "ITEM_MENU"), null, key); });
        }

        public static object Call(object target, string method, params object[] args)
        {
            Type t = target as Type ?? target.GetType();
            MethodInfo m = t.GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)
                .First(x => x.Name == method && x.GetParameters().Length == args.Length);
            return m.Invoke(target is Type ? null : target, args);
        }

        /// <summary>A field or property of an object, or static of a type (CommonSet).</summary>
        public static object Get(object target, string name)
        {
            Type t = target as Type ?? target.GetType();
            object o = target is Type ? null : target;
            const BindingFlags all = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy;
            FieldInfo f = t.GetField(name, all);
            return f != null ? f.GetValue(o) : t.GetProperty(name, all).GetValue(o, null);
        }

        public static void Set(object target, string name, object value)
        {
            Type t = target as Type ?? target.GetType();
            object o = target is Type ? null : target;
            const BindingFlags all = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy;
            FieldInfo f = t.GetField(name, all);
            if (f != null) f.SetValue(o, value); else t.GetProperty(name, all).SetValue(o, value, null);
        }

        public void Dispose()
        {
            try
            {
                Set(CommonSet, "ToRestart", false);
                Do(() => Main.Close());
                ui.Join(20000);
            }
            catch (Exception) { }
            stop = true;
            File.Delete(ini);
        }
    }

    [CollectionDefinition("TaltaNo")]
    public class TaltaNoCollection : ICollectionFixture<TaltaNoApp> { }

    [Collection("TaltaNo")]
    public class StartTests
    {
        readonly TaltaNoApp app;
        public StartTests(TaltaNoApp app) { this.app = app; }

        [Fact]
        public void MainStartsTheMainWindowInDemoMode()
        {
            Assert.True(app.Do(() => app.Main.Visible));
            // no dongle, no licence file: the code's demo mode
            Assert.True((bool)TaltaNoApp.Get(TaltaNoApp.CommonSet, "mDemoTest"));
            // the start initialised (the installation's configuration read, the piece engine made)
            Assert.NotNull(TaltaNoApp.Get(TaltaNoApp.CommonSet, "mCadPiece"));
        }
    }
}
