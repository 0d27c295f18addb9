// The dialog that picks a message of a language file (.xmlng) for a user tool's text, or adds a
// new one (id one above the highest). With langEdit.ModifyAll off, existing messages are only
// picked, never changed.
using System;
using System.Globalization;
using System.Windows.Forms;
using System.Xml;
using RalneVo.ClassLibraries;

namespace RalneVo.CncBoard.v2
{
    public class ChooseMsg : Form
    {
        public class LangEdit : ListBox
        {
            public bool ModifyAll { get; set; } = true;
        }

        public LangEdit langEdit = new LangEdit();
        private readonly TextBox newText = new TextBox();
        private string _fileName;
        private TpaLanguage _lang;

        public string Message { get; private set; } = "";
        public int MessageID { get; private set; } = -1;

        public ChooseMsg()
        {
            langEdit.Dock = DockStyle.Fill;
            newText.Dock = DockStyle.Bottom;
            Button ok = new Button { Text = "OK", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
            ok.Click += Ok_Click;
            Controls.Add(langEdit);
            Controls.Add(newText);
            Controls.Add(ok);
            AcceptButton = ok;
        }

        public void Init(string fileName, TpaLanguage lang)
        {
            _fileName = fileName;
            _lang = lang;
            langEdit.Items.Clear();
            XmlDocument doc = new XmlDocument();
            doc.Load(fileName);
            foreach (XmlElement m in doc.SelectNodes("//message[@MsgID]"))
                langEdit.Items.Add(new Entry(int.Parse(m.GetAttribute("MsgID"), CultureInfo.InvariantCulture), m.InnerText));
        }

        /// <summary>
        /// Takes the typed text as a new message when there is one, else the selected message.
        /// </summary>
        public void Choose(string typed, int selectedIndex)
        {
            if (!String.IsNullOrEmpty(typed))
            {
                int id = 0;
                foreach (Entry e in langEdit.Items)
                    id = Math.Max(id, e.Id);
                id++;
                _lang.OpenWrite(_fileName);
                _lang.SetMessage(id, typed);
                _lang.Close();
                langEdit.Items.Add(new Entry(id, typed));
                MessageID = id;
                Message = typed;
            }
            else if (selectedIndex >= 0)
            {
                Entry e = (Entry)langEdit.Items[selectedIndex];
                MessageID = e.Id;
                Message = e.Text;
            }
        }

        private void Ok_Click(object sender, EventArgs e)
        {
            Choose(newText.Text, langEdit.SelectedIndex);
        }

        private class Entry
        {
            public readonly int Id;
            public readonly string Text;
            public Entry(int id, string text) { Id = id; Text = text; }
            public override string ToString() { return Id + ": " + Text; }
        }
    }
}
