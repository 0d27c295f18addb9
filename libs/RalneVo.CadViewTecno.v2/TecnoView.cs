// RalneVo.CadViewTecno.v2.TecnoView: the technology chooser 035's CommonSet calls, which no part of
// the tree holds. It shows the machines, heads (groups) and tools of a RalneVo.CadTecno.v2 CadTecno.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace RalneVo.CadViewTecno.v2
{
    /// <summary>
    /// Chooses a machine, head and tool (SelectTecno), the same with a thickness (SelectParTecno)
    /// or a setup (SelectAttrTecno) from the technology handed in by UpdateAll. The request is the
    /// callers' switch text: /MC /GP /SG /ET /TT True|False say which levels may change (a fixed
    /// level shows only the given branch), /A the setup; the other switches (/M unit, /X /Y /Z, /P,
    /// /L /K language, /V /Q /N) are read and kept. Without technology data a selection answers
    /// false and ErrorMessage says why.
    /// </summary>
    public class TecnoView
    {
        private static readonly string[] Keys = { "MC", "GP", "SG", "ET", "TT", "M", "A", "X", "Y", "Z", "P", "L", "K", "V", "Q", "N" };
        private global::RalneVo.CadTecno.v2.CadTecno tecno;

        public TecnoView() : this("") { }

        /// <summary>args: the arguments of the technology command of the settings.</summary>
        public TecnoView(string args) { Arguments = args ?? ""; }

        internal string Arguments { get; private set; }
        internal string Command { get; private set; } = "";
        public bool IsTrace { get; set; }
        /// <summary>Why the last update or selection failed ("" when it did not).</summary>
        public string ErrorMessage { get; private set; } = "";
        /// <summary>Where the technology comes from (the settings section of the last update).</summary>
        public string SourceMessage { get; private set; } = "";
        /// <summary>The switches of the last request, by name ("MC", "A", ...).</summary>
        internal Dictionary<string, string> LastSwitches { get; private set; } = new Dictionary<string, string>();

        /// <summary>Takes the technology the choosers show.</summary>
        public bool UpdateAll(ref global::RalneVo.CadTecno.v2.CadTecno cadTecno, string args, string section)
        {
            tecno = cadTecno;
            if (!string.IsNullOrEmpty(args)) Arguments = args;
            SourceMessage = section ?? "";
            ErrorMessage = tecno == null ? "no technology" : !tecno.StatePar ? "technology not loaded" : "";
            Trace.WriteLineIf(IsTrace, "UpdateAll " + SourceMessage + " " + ErrorMessage, "TecnoView");
            return ErrorMessage.Length == 0;
        }

        /// <summary>The external technology command and its arguments, as the settings name them.</summary>
        public bool NameCommand(string command, string args)
        {
            Command = command ?? "";
            Arguments = args ?? "";
            return Command.Length > 0;
        }

        /// <summary>Splits the request text into its switches.</summary>
        internal static Dictionary<string, string> Switches(string param)
        {
            var d = new Dictionary<string, string>();
            foreach (string raw in (param ?? "").Split('/'))
            {
                string t = raw.Trim();
                string key = Keys.FirstOrDefault(k => t.StartsWith(k, StringComparison.Ordinal));
                if (key != null) d[key] = t.Substring(key.Length).Trim().Trim('"');
            }
            return d;
        }

        private bool Editable(string key) => !LastSwitches.TryGetValue(key, out string v) || !v.Equals("False", StringComparison.OrdinalIgnoreCase);

        private bool Ready()
        {
            if (tecno == null || !tecno.StatePar) { ErrorMessage = tecno == null ? "no technology" : "technology not loaded"; return false; }
            ErrorMessage = "";
            return true;
        }

        /// <summary>Chooses a machine, head and tool; nSubGroup and nTipoTool are kept.</summary>
        public bool SelectTecno(string param, ref int nMac, ref int nGroup, ref int nSubGroup, ref int nTool, ref int nTipoTool)
        {
            LastSwitches = Switches(param);
            if (!Ready()) return false;
            int spess = -1;
            return Choose(ref nMac, ref nGroup, ref nTool, ref spess);
        }

        /// <summary>Chooses a machine, head and tool and the thickness (mm) they work.</summary>
        public bool SelectParTecno(string param, ref int nMac, ref int nGroup, ref int nSubGroup, ref int nTool, ref int nSpessMM)
        {
            LastSwitches = Switches(param);
            if (!Ready()) return false;
            if (nSpessMM < 0) nSpessMM = 0;
            return Choose(ref nMac, ref nGroup, ref nTool, ref nSpessMM);
        }

        /// <summary>Chooses a setup (number and title) among those the technology names; tecnoAdd is kept.</summary>
        public bool SelectAttrTecno(string param, ref int numAttr, ref string nameAttr, ref string tecnoAdd)
        {
            LastSwitches = Switches(param);
            if (!Ready()) return false;
            var setups = new List<KeyValuePair<int, string>>();
            for (short n = 0; n < 100; n++)
            {
                string title = tecno.LeggiAttrezzaggioTitle(n);
                if (!string.IsNullOrEmpty(title) || n == numAttr) setups.Add(new KeyValuePair<int, string>(n, string.IsNullOrEmpty(title) ? n.ToString(CultureInfo.InvariantCulture) : title));
            }
            using (var f = new TecnoForm(false))
            {
                foreach (KeyValuePair<int, string> s in setups)
                {
                    TreeNode node = f.Tree.Nodes.Add(s.Key + "  " + s.Value);
                    node.Tag = s;
                    if (s.Key == numAttr) f.Tree.SelectedNode = f.Chosen = node;
                }
                if (f.ShowDialog() != DialogResult.OK || !(f.Chosen?.Tag is KeyValuePair<int, string> chosen)) return false;
                numAttr = chosen.Key;
                nameAttr = chosen.Value;
                return true;
            }
        }

        /// <summary>A node's place in the technology: machine, head, tool (0 for a level above).</summary>
        internal struct Place { public int Mac, Group, Tool; }

        /// <summary>The tree of machines, heads and tools; fixed levels show only the given branch.</summary>
        internal void Fill(TreeView tree, int nMac, int nGroup, int nTool)
        {
            bool mc = Editable("MC"), gp = Editable("GP"), et = Editable("ET");
            for (int m = 1; m <= tecno.LeggiNumMacImpianto(); m++)
            {
                if (!mc && m != nMac) continue;
                TreeNode mn = tree.Nodes.Add(Name("M", m, tecno.LeggiMacchinaName(m)));
                mn.Tag = new Place { Mac = m };
                for (int g = 1; g <= tecno.LeggiNumGruppiMac(m); g++)
                {
                    if (!gp && g != nGroup) continue;
                    TreeNode gn = mn.Nodes.Add(Name("G", g, tecno.LeggiTestaName(m, g)));
                    gn.Tag = new Place { Mac = m, Group = g };
                    for (int t = 1; t <= tecno.LeggiNumUtMacGruppo(m, g); t++)
                    {
                        if (!et && t != nTool) continue;
                        TreeNode tn = gn.Nodes.Add(Name("T", t, tecno.LeggiUtensileName(m, g, 0, t, 0)));
                        tn.Tag = new Place { Mac = m, Group = g, Tool = t };
                        if (m == nMac && g == nGroup && t == nTool) tree.SelectedNode = tn;
                    }
                    if (tree.SelectedNode == null && m == nMac && g == nGroup && nTool <= 0) tree.SelectedNode = gn;
                }
                if (tree.SelectedNode == null && m == nMac && nGroup <= 0) tree.SelectedNode = mn;
            }
            tree.ExpandAll();
        }

        private static string Name(string prefix, int n, string name) =>
            prefix + n.ToString(CultureInfo.InvariantCulture) + (string.IsNullOrEmpty(name) ? "" : "  " + name);

        private bool Choose(ref int nMac, ref int nGroup, ref int nTool, ref int nSpessMM)
        {
            using (var f = new TecnoForm(nSpessMM >= 0))
            {
                Fill(f.Tree, nMac, nGroup, nTool);
                f.Chosen = f.Tree.SelectedNode;
                if (nSpessMM >= 0) f.Thickness.Value = Math.Min(f.Thickness.Maximum, nSpessMM);
                if (f.ShowDialog() != DialogResult.OK || !(f.Chosen?.Tag is Place p)) return false;
                nMac = p.Mac;
                nGroup = p.Group;
                nTool = p.Tool;
                if (nSpessMM >= 0) nSpessMM = (int)f.Thickness.Value;
                Trace.WriteLineIf(IsTrace, "Select M" + nMac + " G" + nGroup + " T" + nTool, "TecnoView");
                return true;
            }
        }

        /// <summary>The chooser window: the tree, the thickness when asked, OK and Cancel.</summary>
        internal sealed class TecnoForm : Form
        {
            public readonly TreeView Tree = new TreeView { Dock = DockStyle.Fill, HideSelection = false };
            public readonly NumericUpDown Thickness = new NumericUpDown { Dock = DockStyle.Bottom, Maximum = 10000 };

            /// <summary>The node last selected (kept from AfterSelect, which stays right after the window closes).</summary>
            public TreeNode Chosen { get; set; }

            public TecnoForm(bool withThickness)
            {
                Tree.AfterSelect += (s, e) => Chosen = e.Node;
                Text = "Tecno";
                Size = new Size(360, 420);
                StartPosition = FormStartPosition.CenterParent;
                ShowInTaskbar = false;
                var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34, FlowDirection = FlowDirection.RightToLeft };
                var ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
                var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
                buttons.Controls.AddRange(new Control[] { cancel, ok });
                Controls.Add(Tree);
                if (withThickness) Controls.Add(Thickness);
                Controls.Add(buttons);
                AcceptButton = ok;
                CancelButton = cancel;
                Tree.NodeMouseDoubleClick += (s, e) => { DialogResult = DialogResult.OK; };
            }
        }
    }
}
