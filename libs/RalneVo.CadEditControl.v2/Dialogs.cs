// RalneVo.CadEditControl.v2: the task dialog, the label editor and the shared settings, written
// from what 035 and 079 call.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace RalneVo.CadEditControl.v2
{
    /// <summary>Settings the library's callers share with it.</summary>
    public static class CommonSet
    {
        public static RightToLeft mRightToLeft = RightToLeft.No;
        public static bool mRightToLeftLayout;
        public static bool mDebugTrace;
    }

    /// <summary>Which of a task dialog's buttons bears the settings picture.</summary>
    public enum eButtonIcons { NoIcon, Settings }

    /// <summary>
    /// A message box with a main instruction, text, command buttons, a list of options to tick and
    /// a verification check box. The caller fills the shared ShowTaskStruct and calls
    /// ShowTaskDialogBox(owner); the results stay in CommandButtonResult (index of the command
    /// button pressed, -1 for none), CheckButtonResult (one bit per ticked option, first option =
    /// bit 1), RadioButtonResult (first ticked option, -1 for none) and VerificationChecked.
    /// Lists of texts are separated by "|" or new lines; DefaultIndex is the bit mask of the
    /// options ticked at the start.
    /// </summary>
    public class CadTaskDialog
    {
        public class TaskSettings
        {
            public string Title, MainInstruction, Content, VerificationText, helpFilePath;
            public string CommandButtons, RadioButtons, DialogButtons;
            public eTaskDialogButtons Buttons;
            public eSysIcons MainIcon;
            public int DefaultIndex;
            public object param;

            public void Initialize()
            {
                Title = MainInstruction = Content = VerificationText = CommandButtons = RadioButtons = DialogButtons = helpFilePath = "";
                Buttons = eTaskDialogButtons.OK;
                MainIcon = eSysIcons.None;
                DefaultIndex = 0;
                param = null;
            }
        }

        public static readonly TaskSettings ShowTaskStruct = new TaskSettings();

        static CadTaskDialog() { ShowTaskStruct.Initialize(); }

        public static int CommandButtonResult { get; private set; } = -1;
        public static int RadioButtonResult { get; private set; } = -1;
        public static int CheckButtonResult { get; private set; }
        public static bool VerificationChecked { get; private set; }
        public static Image[] CommandButtonImages { get; set; }
        public static eButtonIcons Button1ImageIndex { get; set; }
        public static eButtonIcons Button2ImageIndex { get; set; }
        public static eButtonIcons Button3ImageIndex { get; set; }
        public static bool IsTrace { get; set; }
        public static string TraceCategory { get; set; } = "";

        /// <summary>A dialog from its parts in one call (the shared ShowTaskStruct is left alone).</summary>
        public static DialogResult MessageBox(IWin32Window owner, string title, string mainInstruction, string content, string expandedInfo,
            string footer, string verificationText, eTaskDialogButtons buttons, string dialogButtons, eSysIcons mainIcon, eSysIcons footerIcon,
            string helpFilePath, string param)
        {
            var s = new TaskSettings();
            s.Initialize();
            s.Title = title; s.MainInstruction = mainInstruction;
            s.Content = string.Join(Environment.NewLine, new[] { content, expandedInfo, footer }.Where(t => !string.IsNullOrEmpty(t)));
            s.VerificationText = verificationText; s.Buttons = buttons; s.DialogButtons = dialogButtons; s.MainIcon = mainIcon;
            s.helpFilePath = helpFilePath; s.param = param;
            return Show(owner, s);
        }

        /// <summary>A message with a list of options to tick ("|"-separated; read back in CheckButtonResult).</summary>
        public static DialogResult MessageBox(IWin32Window owner, string title, string message, string footer, eTaskDialogButtons buttons,
            string options, eSysIcons icon)
        {
            var s = new TaskSettings();
            s.Initialize();
            s.Title = title; s.MainInstruction = message; s.Content = footer; s.Buttons = buttons; s.RadioButtons = options; s.MainIcon = icon;
            return Show(owner, s);
        }

        public static DialogResult ShowTaskDialogBox(IWin32Window owner) => Show(owner, ShowTaskStruct);

        private static DialogResult Show(IWin32Window owner, TaskSettings s)
        {
            Trace.WriteLineIf(IsTrace, s.Title + ": " + s.MainInstruction + " " + s.Content, TraceCategory);
            CommandButtonResult = RadioButtonResult = -1;
            CheckButtonResult = 0;
            VerificationChecked = false;
            using (var f = new Form { Text = s.Title ?? "", FormBorderStyle = FormBorderStyle.FixedDialog, MinimizeBox = false, MaximizeBox = false,
                StartPosition = FormStartPosition.CenterParent, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, ShowInTaskbar = false })
            {
                var flow = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, AutoSize = true, Padding = new Padding(10), WrapContents = false };
                f.Controls.Add(flow);
                Icon sys = IconOf(s.MainIcon);
                if (sys != null) flow.Controls.Add(new PictureBox { Image = sys.ToBitmap(), Size = new Size(32, 32) });
                if (!string.IsNullOrEmpty(s.MainInstruction)) flow.Controls.Add(new Label { Text = s.MainInstruction, AutoSize = true, MaximumSize = new Size(420, 0), Font = new Font(Control.DefaultFont.FontFamily, 11f, FontStyle.Bold) });
                if (!string.IsNullOrEmpty(s.Content)) flow.Controls.Add(new Label { Text = s.Content, AutoSize = true, MaximumSize = new Size(420, 0) });
                string[] cmds = Split(s.CommandButtons);
                for (int i = 0; i < cmds.Length; i++)
                {
                    int n = i;
                    var b = new Button { Text = cmds[i], AutoSize = true, MinimumSize = new Size(300, 0), TextAlign = ContentAlignment.MiddleLeft };
                    Image img = CommandButtonImages != null && n < CommandButtonImages.Length ? CommandButtonImages[n] : null;
                    if (img != null) { b.Image = img; b.TextImageRelation = TextImageRelation.ImageBeforeText; }
                    b.Click += (o, e) => { CommandButtonResult = n; f.DialogResult = DialogResult.OK; };
                    flow.Controls.Add(b);
                }
                var options = Split(s.RadioButtons).Select((t, i) => new CheckBox { Text = t, AutoSize = true, Checked = (s.DefaultIndex & (1 << i)) != 0 }).ToList();
                flow.Controls.AddRange(options.ToArray());
                CheckBox verify = null;
                if (!string.IsNullOrEmpty(s.VerificationText)) flow.Controls.Add(verify = new CheckBox { Text = s.VerificationText, AutoSize = true });
                var row = new FlowLayoutPanel { AutoSize = true, FlowDirection = FlowDirection.LeftToRight };
                DialogResult[] results = ResultsOf(s.Buttons, cmds.Length);
                string[] texts = Split(s.DialogButtons);
                for (int i = 0; i < results.Length; i++)
                {
                    DialogResult r = results[i];
                    var b = new Button { Text = i < texts.Length && texts[i].Length > 0 ? texts[i] : r.ToString(), DialogResult = r, AutoSize = true };
                    eButtonIcons icon = i == 0 ? Button1ImageIndex : i == 1 ? Button2ImageIndex : Button3ImageIndex;
                    if (icon == eButtonIcons.Settings) { b.Image = SystemIcons.Shield.ToBitmap(); b.TextImageRelation = TextImageRelation.ImageBeforeText; }
                    row.Controls.Add(b);
                    if (r == DialogResult.OK || r == DialogResult.Yes) f.AcceptButton = b;
                    if (r == DialogResult.Cancel) f.CancelButton = b;
                }
                flow.Controls.Add(row);
                if (!string.IsNullOrEmpty(s.helpFilePath))
                {
                    f.HelpButton = true;
                    f.HelpButtonClicked += (o, e) => { try { Help.ShowHelp(f, s.helpFilePath, HelpNavigator.Topic, s.param); } catch { } };
                }
                DialogResult res = owner == null ? f.ShowDialog() : f.ShowDialog(owner);
                for (int i = 0; i < options.Count; i++) if (options[i].Checked) CheckButtonResult |= 1 << i;
                RadioButtonResult = options.FindIndex(o => o.Checked);
                VerificationChecked = verify != null && verify.Checked;
                return res;
            }
        }

        private static string[] Split(string s) =>
            string.IsNullOrEmpty(s) ? new string[0] : s.Split('\n', '|').Select(t => t.Trim('\r')).ToArray();   // by position: an empty text is still a choice

        /// <summary>The dialog buttons a set of flags asks for (none when command buttons stand alone).</summary>
        private static DialogResult[] ResultsOf(eTaskDialogButtons b, int commands)
        {
            var list = new List<DialogResult>();
            if ((b & eTaskDialogButtons.OK) != 0) list.Add(DialogResult.OK);
            if ((b & eTaskDialogButtons.Yes) != 0) list.Add(DialogResult.Yes);
            if ((b & eTaskDialogButtons.No) != 0) list.Add(DialogResult.No);
            if ((b & (eTaskDialogButtons.Cancel | eTaskDialogButtons.Close)) != 0) list.Add(DialogResult.Cancel);
            if (list.Count == 0 && commands == 0) list.Add(DialogResult.OK);
            return list.ToArray();
        }

        private static Icon IconOf(eSysIcons i)
        {
            switch (i)
            {
                case eSysIcons.Information: return SystemIcons.Information;
                case eSysIcons.Question: return SystemIcons.Question;
                case eSysIcons.Warning: return SystemIcons.Warning;
                case eSysIcons.Error: return SystemIcons.Error;
                case eSysIcons.Security:
                case eSysIcons.Shield: return SystemIcons.Shield;
                default: return null;
            }
        }
    }

    /// <summary>Names the callers reach through EditControl.</summary>
    public class EditControl
    {
        public enum ExecPlanMode { Prinefen = 1, Custom = 2 }
    }

    /// <summary>A value of an XML settings node. 035 names it only in a using alias and reads no member.</summary>
    public class XmlChildValueItem
    {
    }
}
