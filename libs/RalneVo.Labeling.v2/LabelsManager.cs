// RalneVo.Labeling.v2: the labels page of the list manager. It lists the nested panels of the
// active list, shows the selected one's label and prints one, the selected one or all labels
// (System.Drawing.Printing; the printer is the system's default unless PrinterName is set).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using RalneVo.WorkBench.v2;

namespace RalneVo.Labeling.v2
{
    public class LabelsManager : UserControl
    {
        public delegate void ShowLabelInfoEventHandler(object sender, string labelInfo);
        public event ShowLabelInfoEventHandler ShowLabelInfoEv;
        public event StateChangeEventHandler ResetLabelInfoEv;

        private readonly ListView panels = new ListView();
        private readonly Panel pieceView = new Panel();
        private readonly List<string> printed = new List<string>();
        private ListView.ListViewItemCollection panelList;

        public bool LockGraphic { get; set; }
        public bool ShowIndexes { get; set; }
        public List<ProfileToShow> ProfilesResultsList { get; set; } = new List<ProfileToShow>();
        public Hashtable SheetsDimension { get; set; } = new Hashtable();
        public string PrinterName { get; set; } = "";
        /// <summary>Where the labels go; a test or the print preview may set its own.</summary>
        public PrintDocument Document { get; set; } = new PrintDocument();
        public IList<string> PrintedLabels { get { return printed; } }

        public LabelsManager()
        {
            panels.Dock = DockStyle.Left;
            panels.View = View.List;
            panels.Width = 200;
            panels.SelectedIndexChanged += (s, e) => ShowSelected();
            pieceView.Dock = DockStyle.Fill;
            pieceView.Paint += PieceView_Paint;
            Controls.Add(pieceView);
            Controls.Add(panels);
        }

        public ListView.ListViewItemCollection PanelList
        {
            get { return panelList ?? panels.Items; }
            set
            {
                panelList = value;
                panels.Items.Clear();
                if (value != null)
                    for (int i = 0; i < value.Count; i++)
                        panels.Items.Add(new ListViewItem(value[i].Text, value[i].ImageIndex) { ToolTipText = value[i].ToolTipText });
            }
        }

        public void ShowPanelsInList()
        {
            panels.Visible = true;
        }

        public void ForceSelection()
        {
            if (panels.Items.Count > 0)
            {
                panels.Items[0].Selected = true;
                ShowSelected();
            }
        }

        public void ClearPieceView()
        {
            pieceView.Invalidate();
            ResetLabelInfoEv?.Invoke(this, new StateChangeEventArgs(ConnectionState.Open, ConnectionState.Closed));
        }

        public void ResetPrintedState()
        {
            printed.Clear();
        }

        private string SelectedLabel()
        {
            return panels.SelectedItems.Count > 0 ? panels.SelectedItems[0].Text : null;
        }

        private void ShowSelected()
        {
            string label = SelectedLabel();
            if (label != null)
                ShowLabelInfoEv?.Invoke(this, label);
            pieceView.Invalidate();
        }

        private List<ProfileToShow> ProfilesOf(string label)
        {
            return ProfilesResultsList.FindAll(p => p.sheetName.EndsWith(label, StringComparison.OrdinalIgnoreCase) || p.name == label);
        }

        public void PrintActualLabel()
        {
            string label = SelectedLabel();
            if (label != null)
                PrintLabel(label);
        }

        public void PrintAllLabels()
        {
            foreach (ListViewItem item in panels.Items)
                PrintLabel(item.Text);
        }

        public void PrintLabel(string label)
        {
            if (!String.IsNullOrEmpty(PrinterName))
                Document.PrinterSettings.PrinterName = PrinterName;
            PrintPageEventHandler page = (s, e) => DrawLabel(e.Graphics, e.MarginBounds, label);
            Document.PrintPage += page;
            try
            {
                Document.Print();
                printed.Add(label);
            }
            finally
            {
                Document.PrintPage -= page;
            }
        }

        private void DrawLabel(Graphics g, Rectangle bounds, string label)
        {
            using (Font font = new Font(FontFamily.GenericSansSerif, 10f))
            {
                float y = bounds.Top;
                g.DrawString(label, font, Brushes.Black, bounds.Left, y);
                foreach (ProfileToShow p in ProfilesOf(label))
                {
                    y += font.Height;
                    g.DrawString(String.Format("{0}  {1} x {2}", p.name, p.length, p.height), font, Brushes.Black, bounds.Left, y);
                }
            }
        }

        private void PieceView_Paint(object sender, PaintEventArgs e)
        {
            string label = SelectedLabel();
            if (label != null && !LockGraphic)
                DrawLabel(e.Graphics, pieceView.ClientRectangle, label);
        }
    }
}
