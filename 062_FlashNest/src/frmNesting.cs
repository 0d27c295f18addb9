using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Bratelix.NesterInterface.v2;
using Bratelix.Services.v2;

namespace FlashNest
{
    /// <summary>
    /// The nesting window: the parts list (one row a part program: program, quantity, length, height,
    /// thickness), the sheet and its distances, the nesting run through the engine (006's Nester) with its
    /// progress from 008's CallBack, and the nesting project file.
    ///
    /// Project file (this program's layout): &lt;FlashNest L="" H="" S="" EdgeDist="" PathDist=""
    /// Shape="Rect|FreeForm|DeepFreeForm|Professional" Speed="0|1|2" Sheet=""&gt;&lt;Part Program="" Qty="" L="" H="" S="" /&gt;…&lt;/FlashNest&gt;
    /// </summary>
    internal partial class frmNesting
    {
        private System.ComponentModel.IContainer components;
        private string myNestingFileName = "";
        private CallBack _CallBackManagment;
        private frmWorking myWorking;
        private RalneVo.ProgList.v2.ProgList ListToCreate;
        private static readonly string[] PartColumns = { "Program", "Qty", "L", "H", "S" };

        public frmNesting()
        {
            InitializeComponent();
            for (int c = 1; c <= PartColumns.Length; c++)
                ListGrid.Cell(0, c).Text = PartColumns[c - 1];
            ListGrid.Rows = 1;
            BratelixBrowser.Folder = Environment.CurrentDirectory;
            _CallBackManagment = new CallBack();
            ok.Click += ok_Click;
            AddLine.Click += AddLine_Click;
            AddLineD.Click += AddLineD_Click;
            EraseLine.Click += EraseLine_Click;
            mNew.Click += New_Click;
            bNew.Click += New_Click;
            mOpenNesting.Click += OpenNesting_Click;
            bOpenNesting.Click += OpenNesting_Click;
            mImportNesting.Click += ImportNesting_Click;
            bImportNesting.Click += ImportNesting_Click;
            mSaveNesting.Click += SaveNesting_Click;
            bSaveNesting.Click += SaveNesting_Click;
            mSaveAs.Click += SaveAs_Click;
            bSaveAs.Click += SaveAs_Click;
            bMagazine.Click += Magazine_Click;
            selMagBar.Click += Magazine_Click;
            mPrintoutLabels.Click += PrintoutLabels_Click;
            PrintDocument1.PrintPage += PrintDocument1_PrintPage;
            mAbout.Click += About_Click;
            bAbout.Click += About_Click;
            FormClosed += frmNesting_FormClosed;
        }

        /// <summary>Shuts the nesting engine down with the window.</summary>
        private void frmNesting_FormClosed(object sender, FormClosedEventArgs e)
        {
            new Nester().CloseNester();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        #region parts list
        /// <summary>Adds a part at the end of the list: the program chosen in the browser, one piece.</summary>
        private void AddLine_Click(object sender, EventArgs e)
        {
            InsertPart(ListGrid.Rows);
        }

        /// <summary>Adds a part below the current row.</summary>
        private void AddLineD_Click(object sender, EventArgs e)
        {
            int row = ListGrid.CurrentCell != null ? ListGrid.CurrentCell.RowIndex : ListGrid.Rows - 1;
            InsertPart(Math.Max(1, row + 1));
        }

        private void InsertPart(int row)
        {
            ListViewItem chosen = BratelixBrowser.SelectedItem;
            ListGrid.Rows = ListGrid.Rows + 1;
            for (int r = ListGrid.Rows - 1; r > row; r--)
                for (int c = 1; c <= PartColumns.Length; c++)
                    ListGrid.Cell(r, c).Text = ListGrid.Cell(r - 1, c).Text;
            ListGrid.Cell(row, 1).Text = chosen != null ? (string)chosen.Tag : "";
            ListGrid.Cell(row, 2).Text = "1";
            SetPartSizes(row, ListGrid.Cell(row, 1).Text);
        }

        /// <summary>The part's length, height and thickness from its program's header (0 where it gives none).</summary>
        private void SetPartSizes(int row, string program)
        {
            var sizes = new RalneVo.ProgList.v2.RowData(0);
            sizes.LoadDataFromProgram(program, out _);
            ListGrid.Cell(row, 3).Text = sizes.length.ToString(CultureInfo.InvariantCulture);
            ListGrid.Cell(row, 4).Text = sizes.height.ToString(CultureInfo.InvariantCulture);
            ListGrid.Cell(row, 5).Text = sizes.thickness.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>Deletes the current part row.</summary>
        private void EraseLine_Click(object sender, EventArgs e)
        {
            if (ListGrid.CurrentCell != null && ListGrid.CurrentCell.RowIndex >= 1)
                ((DataGridView)ListGrid).Rows.RemoveAt(ListGrid.CurrentCell.RowIndex);
        }
        #endregion

        #region nesting
        private static double Number(string text)
        {
            double value;
            return double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : 0;
        }

        /// <summary>
        /// Runs the nesting of the parts on the sheet: the sheet and at least one part are needed; the
        /// engine gets the sheet, each part's rectangle (L x H) and quantity, the edge and path distances
        /// and the speed (search steps); its progress shows in the working window (its stop button
        /// interrupts the run); the status tells the pieces placed, the sheets used and the parts left out;
        /// after a run that ends well the programs are made on request (the parts' program list beside the project).
        /// </summary>
        private void ok_Click(object sender, EventArgs e)
        {
            if (Number(LS.Text) <= 0 || Number(HS.Text) <= 0 || Number(SS.Text) <= 0)
            {
                MessageError.Text = "Sheet dimensions missing";
                return;
            }
            if (ListGrid.Rows < 2)
            {
                MessageError.Text = "No parts to nest";
                return;
            }
            int parts = ListGrid.Rows - 1;
            var length = new double[parts];
            var height = new double[parts];
            var quantity = new int[parts];
            for (int r = 1; r <= parts; r++)
            {
                quantity[r - 1] = (int)Number(ListGrid.Cell(r, 2).Text);
                length[r - 1] = Number(ListGrid.Cell(r, 3).Text);
                height[r - 1] = Number(ListGrid.Cell(r, 4).Text);
            }
            var nester = new Nester();
            nester.SetSheet(Number(LS.Text), Number(HS.Text));
            nester.SetParts(length, height, quantity);
            nester.SetOptions(Number(EdgeDist.Text), Number(PathDist.Text), RaVeloce.Checked ? 2 : RaLento.Checked ? 8 : 4, Math.Max(1, quantity.Sum()));
            myWorking = new frmWorking();
            myWorking.Show(this);
            CallBack.OnPreparationProgressCallback += Preparation;
            CallBack.OnNestingProgressCallback += Progress;
            CallBack.OnInterruptCallback += Interrupt;
            int result;
            try
            {
                result = nester.PlaintTest();
            }
            finally
            {
                CallBack.OnPreparationProgressCallback -= Preparation;
                CallBack.OnNestingProgressCallback -= Progress;
                CallBack.OnInterruptCallback -= Interrupt;
                myWorking.Close();
            }
            if (result != 1)
            {
                MessageError.Text = "Nesting interrupted";
                return;
            }
            int sheets = 0;
            for (int i = 0; i < nester.PlacedCount(); i++)
            {
                nester.GetPlaced(i, out int part, out int nest, out _, out _);
                quantity[part]--;
                sheets = Math.Max(sheets, nest + 1);
            }
            MessageError.Text = "Nesting done: " + nester.PlacedCount() + " pieces on " + sheets + " sheets";
            for (int r = 1; r <= parts; r++)
                if (quantity[r - 1] > 0)
                    MessageError.Text += "; row " + r + " not placed: " + quantity[r - 1] + " " + Path.GetFileName(ListGrid.Cell(r, 1).Text);
            using (var request = new frmMakeProgramsRequest())
                if (request.ShowDialog(this) == DialogResult.Yes)
                    MakePrograms();
        }

        private void Preparation(double fractionDone, bool finished)
        {
            myWorking.Message.Text = "Preparation";
            myWorking.Progress.Value = (int)(fractionDone * 100);
            Application.DoEvents();
        }

        private void Progress(int nestIndex, double fractionDone, int numCandidates, bool bestCandidateDefined)
        {
            myWorking.Message.Text = "Sheet " + (nestIndex + 1);
            myWorking.Progress.Value = (int)(fractionDone * 100);
            Application.DoEvents();
        }

        private void Interrupt(ref bool terminate)
        {
            terminate = myWorking.StopAsked;
        }

        /// <summary>The parts' program list (one row a part, its cells as in the grid) beside the project.</summary>
        private void MakePrograms()
        {
            ListToCreate = new RalneVo.ProgList.v2.ProgList();
            ListToCreate.Columns.AddRange(PartColumns);
            for (int r = 1; r < ListGrid.Rows; r++)
            {
                var values = new object[PartColumns.Length];
                for (int c = 1; c <= PartColumns.Length; c++)
                    values[c - 1] = ListGrid.Cell(r, c).Text;
                ListToCreate.AddRow(ListGrid.Cell(r, 1).Text, values);
            }
            string name = myNestingFileName != "" ? Path.ChangeExtension(myNestingFileName, ".xmlst") : Path.Combine(Environment.CurrentDirectory, "Nesting.xmlst");
            if (ListToCreate.WriteListXml(name, null, false))
                MessageError.Text = "Programs list " + name;
        }
        #endregion

        #region project file
        private void New_Click(object sender, EventArgs e)
        {
            ListGrid.Rows = 1;
            LS.Text = HS.Text = SS.Text = EdgeDist.Text = PathDist.Text = "0";
            myNestingFileName = "";
            Text = "FlashNest";
        }

        private void OpenNesting_Click(object sender, EventArgs e)
        {
            if (OpenFileDialog.ShowDialog(this) == DialogResult.OK)
                OpenNesting(OpenFileDialog.FileName);
        }

        /// <summary>Adds the programs of a program list (one part a row, one piece each) to the parts list.</summary>
        private void ImportNesting_Click(object sender, EventArgs e)
        {
            if (OpenFileDialog.ShowDialog(this) == DialogResult.OK)
                ImportList(OpenFileDialog.FileName);
        }

        internal void ImportList(string fileName)
        {
            var list = new RalneVo.ProgList.v2.ProgList();
            if (!list.ReadListXml(fileName))
            {
                MessageError.Text = "Not a program list: " + fileName;
                return;
            }
            foreach (RalneVo.ProgList.v2.RowData row in list.Rows)
                if (!row.islist)
                {
                    int r = ListGrid.Rows;
                    ListGrid.Rows = r + 1;
                    ListGrid.Cell(r, 1).Text = row.fullFileName;
                    ListGrid.Cell(r, 2).Text = "1";
                    SetPartSizes(r, row.fullFileName);
                }
        }

        private void SaveNesting_Click(object sender, EventArgs e)
        {
            if (myNestingFileName == "")
                SaveAs_Click(sender, e);
            else
                SaveNesting(myNestingFileName);
        }

        private void SaveAs_Click(object sender, EventArgs e)
        {
            if (SaveFileDialog.ShowDialog(this) == DialogResult.OK)
                SaveNesting(SaveFileDialog.FileName);
        }

        internal void OpenNesting(string fileName)
        {
            var doc = new XmlDocument();
            doc.Load(fileName);
            XmlElement root = doc.DocumentElement;
            LS.Text = root.GetAttribute("L");
            HS.Text = root.GetAttribute("H");
            SS.Text = root.GetAttribute("S");
            EdgeDist.Text = root.GetAttribute("EdgeDist");
            PathDist.Text = root.GetAttribute("PathDist");
            tMagBarName.Text = root.GetAttribute("Sheet");
            string shape = root.GetAttribute("Shape");
            FFShape.Checked = shape == "FreeForm";
            DFFShape.Checked = shape == "DeepFreeForm";
            ProfessionalShape.Checked = shape == "Professional";
            RectShape.Checked = !(FFShape.Checked || DFFShape.Checked || ProfessionalShape.Checked);
            string speed = root.GetAttribute("Speed");
            RaVeloce.Checked = speed == "0";
            RaLento.Checked = speed == "2";
            RaNormale.Checked = !(RaVeloce.Checked || RaLento.Checked);
            ListGrid.Rows = 1;
            foreach (XmlElement part in root.SelectNodes("Part"))
            {
                int r = ListGrid.Rows;
                ListGrid.Rows = r + 1;
                ListGrid.Cell(r, 1).Text = part.GetAttribute("Program");
                ListGrid.Cell(r, 2).Text = part.GetAttribute("Qty");
                ListGrid.Cell(r, 3).Text = part.GetAttribute("L");
                ListGrid.Cell(r, 4).Text = part.GetAttribute("H");
                ListGrid.Cell(r, 5).Text = part.GetAttribute("S");
            }
            myNestingFileName = fileName;
            Text = "FlashNest - " + Path.GetFileName(fileName);
        }

        internal void SaveNesting(string fileName)
        {
            var doc = new XmlDocument();
            XmlElement root = doc.CreateElement("FlashNest");
            doc.AppendChild(root);
            root.SetAttribute("L", LS.Text);
            root.SetAttribute("H", HS.Text);
            root.SetAttribute("S", SS.Text);
            root.SetAttribute("EdgeDist", EdgeDist.Text);
            root.SetAttribute("PathDist", PathDist.Text);
            root.SetAttribute("Sheet", tMagBarName.Text);
            root.SetAttribute("Shape", FFShape.Checked ? "FreeForm" : DFFShape.Checked ? "DeepFreeForm" : ProfessionalShape.Checked ? "Professional" : "Rect");
            root.SetAttribute("Speed", RaVeloce.Checked ? "0" : RaLento.Checked ? "2" : "1");
            for (int r = 1; r < ListGrid.Rows; r++)
            {
                XmlElement part = doc.CreateElement("Part");
                for (int c = 1; c <= PartColumns.Length; c++)
                    part.SetAttribute(c == 1 ? "Program" : PartColumns[c - 1], ListGrid.Cell(r, c).Text);
                root.AppendChild(part);
            }
            doc.Save(fileName);
            myNestingFileName = fileName;
            Text = "FlashNest - " + Path.GetFileName(fileName);
        }
        #endregion

        /// <summary>Chooses the magazine sheet to nest on (sheets of the Magazine folder beside the program).</summary>
        private void Magazine_Click(object sender, EventArgs e)
        {
            using (var selection = new frmMagazineSelection(Path.Combine(Application.StartupPath, "Magazine")))
                if (selection.ShowDialog(this) == DialogResult.OK && selection.SelectedSheet != "")
                {
                    tMagBarName.Text = selection.SelectedSheet;
                    MagPanName.Text = selection.SelectedSheet;
                }
        }

        #region labels
        /// <summary>
        /// The label of a piece: its program's name and its sizes, one zone each ([NAME], [L], [H], [S] are
        /// the part's values).
        /// </summary>
        private readonly PrintedZone[] LabelZones =
        {
            new PrintedZone { X = 10, Y = 10, Width = 300, Height = 20, Text = "[NAME]", PrintFontDimension = 12, BorderWidth = 1 },
            new PrintedZone { X = 10, Y = 35, Width = 300, Height = 20, Text = "[L] x [H] x [S]" },
        };
        private System.Collections.Generic.List<string[]> labelsToPrint;
        private int nextLabel;

        /// <summary>Prints one label a piece of every part of the list.</summary>
        private void PrintoutLabels_Click(object sender, EventArgs e)
        {
            labelsToPrint = new System.Collections.Generic.List<string[]>();
            for (int r = 1; r < ListGrid.Rows; r++)
                for (int n = 0; n < (int)Number(ListGrid.Cell(r, 2).Text); n++)
                    labelsToPrint.Add(new[] { Path.GetFileNameWithoutExtension(ListGrid.Cell(r, 1).Text), ListGrid.Cell(r, 3).Text, ListGrid.Cell(r, 4).Text, ListGrid.Cell(r, 5).Text });
            if (labelsToPrint.Count == 0)
                return;
            nextLabel = 0;
            try
            {
                PrintDocument1.Print();
                MessageError.Text = labelsToPrint.Count + " labels printed";
            }
            catch (System.Drawing.Printing.InvalidPrinterException ex)
            {
                MessageError.Text = ex.Message;
            }
        }

        private void PrintDocument1_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            string[] part = labelsToPrint[nextLabel++];
            foreach (PrintedZone zone in LabelZones)
            {
                string text = zone.Text.Replace("[NAME]", part[0]).Replace("[L]", part[1]).Replace("[H]", part[2]).Replace("[S]", part[3]);
                using (var font = new System.Drawing.Font(zone.PrintFontName, (float)zone.PrintFontDimension))
                    e.Graphics.DrawString(text, font, System.Drawing.Brushes.Black, zone.X, zone.Y);
                if (zone.BorderWidth > 0)
                    using (var pen = new System.Drawing.Pen(System.Drawing.Color.Black, zone.BorderWidth))
                        e.Graphics.DrawRectangle(pen, zone.X, zone.Y, zone.Width, zone.Height);
            }
            e.HasMorePages = nextLabel < labelsToPrint.Count;
        }
        #endregion

        private void About_Click(object sender, EventArgs e)
        {
            MessageBox.Show(this, Application.ProductName + " " + Application.ProductVersion, "FlashNest");
        }
    }
}
