using System;
using System.Windows.Forms;
using Xunit;

namespace Suite.Tests.TaltaNo
{
    /// <summary>035's dialogs: a field's value dialog and the message
    /// list's delete.</summary>
    [Collection("TaltaNo")]
    public class FieldValueAndMessagesTests
    {
        static readonly Type CS = TaltaNoApp.CommonSet;
        readonly TaltaNoApp app;
        public FieldValueAndMessagesTests(TaltaNoApp app) { this.app = app; }

        // A numeric field (77) opened with its current value 3 and confirmed keeps 3.
        [Fact]
        public void FieldValueDialogKeepsTheCurrentValue()
        {
            object saved = TaltaNoApp.Get(CS, "mFieldM");
            object field = saved;
            field.GetType().GetField("nValMax").SetValue(field, 9);
            field.GetType().GetField("nEnParam").SetValue(field, (byte)0);
            TaltaNoApp.Set(CS, "mFieldM", field);
            try
            {
                string value = app.Do(() =>
                {
                    Type type = TaltaNoApp.Asm.GetType("RalneVo.TaltaNo.frmPropValue");
                    using (Form f = (Form)Activator.CreateInstance(type))
                    {
                        type.GetMethod("SistemaForm", new[] { typeof(short), typeof(short), typeof(string) }).Invoke(f, new object[] { (short)1, (short)77, "3" });
                        TaltaNoApp.Call(f, "cmdOk_Click", f, EventArgs.Empty);
                        return (string)TaltaNoApp.Get(f, "StringSel");
                    }
                });
                Assert.Equal("3", value);
            }
            finally { TaltaNoApp.Set(CS, "mFieldM", saved); }
        }

        // A message whose new text is cleared (no value) is deleted once the user confirms it.
        [Fact]
        public void ClearedMessageTextDeletesTheMessage()
        {
            int file = Convert.ToInt32(TaltaNoApp.Get(CS, "nIdMessCstaux"));
            Assert.True(file > 0);
            object lng = TaltaNoApp.Get(CS, "mCadLng");
            app.Answer = UndoTests.Yes;
            try
            {
                string left = app.Do(() =>
                {
                    TaltaNoApp.Call(lng, "SetMessage", file, 990, "old text");
                    Type type = TaltaNoApp.Asm.GetType("RalneVo.TaltaNo.frmSetList");
                    using (Form f = (Form)Activator.CreateInstance(type))
                    {
                        type.GetMethod("SistemaLista", new[] { typeof(int), typeof(int), typeof(string) }).Invoke(f, new object[] { file, 990, "" });
                        f.Show(app.Main);
                        TaltaNoApp.Set(TaltaNoApp.Get(f, "txtNew"), "Value", null);
                        TaltaNoApp.Call(f, "cmdApply_Click", f, EventArgs.Empty);
                    }
                    return (string)TaltaNoApp.Call(lng, "GetMessage", file, 990);
                });
                Assert.Equal("", left);
            }
            finally { app.Answer = null; }
        }
    }
}
