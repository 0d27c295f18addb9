/*
 * Shows a modal picker of image files and reports the full path of the chosen file. The
 * constructor takes the main folder, and RootCustom may add a second one. Both must be set before
 * the form loads, because the Load handler reads each folder once, keeps .PNG, .BMP and .JPG
 * files, and lists them as 32x32 icons keyed by full path. The first item on load, clicks and the
 * stepping buttons change the selection, and the selection handler copies the selected key to
 * _fachosee, which FileChoose returns. The button captioned Load closes with DialogResult.OK only
 * when an item is selected, and any other close reports the Cancel set in the constructor.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using ISOCNC.Param.Properties;
using RalneVo.Base.RCPControls;
using RalneVo.Base.RCPControls.Buttons;

namespace ISOCNC.Param
{
    public class ImgChooser : RCPForm
    {
        /// <summary>
        /// Main folder from the constructor, scanned first.
        /// </summary>
        private string RootDir;
        /// <summary>
        /// Optional second folder from RootCustom; while null, only RootDir is scanned.
        /// </summary>
        private string RootDir2;
        /// <summary>
        /// Full path of the selected image, null until Load finds at least one file.
        /// </summary>
        private string _fachosee;

        /// <summary>
        /// Nothing clears this on cancel or deselection, so after a cancelled dialog it can still
        /// hold the last selected path; check DialogResult before using it.
        /// </summary>
        public string FileChoose
        {
            get { return _fachosee; }
        }
        /// <summary>
        /// Write-only, and read only during Load, so it must be set before the form is shown.
        /// </summary>
        public string RootCustom
        {
            set { RootDir2 = value; }
        }


        private IContainer components = null;
        private ListView lvRelevantFiles;
        private RoundedCornersPanel roundedCornersPanel6;
        private RCPImageButton btnUp;
        private RCPImageButton btnDown;
        private RoundedCornersPanel roundedCornersPanel2;
        private RCPImageButton btnEnd;
        private RCPImageButton btnHome;
        private RCPImageButton btnOk;
        private RCPImageButton btnCancel;
        private Panel panel1;


        public ImgChooser(string rootDir)
        {
            InitializeComponent();

            // Preset so that every close except the one in btnOk_Click reports Cancel.
            base.DialogResult = DialogResult.Cancel;

            RootDir = rootDir;

            // The ImageList scales every thumbnail to 32x32 and draws Fuchsia pixels as
            // transparent.
            this.lvRelevantFiles.LargeImageList = new ImageList();
            this.lvRelevantFiles.LargeImageList.ImageSize = new Size(32, 32);
            this.lvRelevantFiles.LargeImageList.TransparentColor = Color.Fuchsia;

        }

        private void frmInternalColor_Load(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;

            this.lvRelevantFiles.LargeImageList.Images.Clear();

            if (Directory.Exists(RootDir))
            {
                foreach (string filePath in Directory.GetFiles(RootDir))
                {
                    FileInfo theFile = new FileInfo(filePath);
                    // Upper-casing makes the match case-insensitive, e.g. photo.Jpg passes, while
                    // .jpeg does not.
                    string theExt = theFile.Extension.ToUpper();
                    if (theExt == ".PNG" || theExt == ".BMP" || theExt == ".JPG")
                    {

                        // The image is copied so that the file is not kept open, and a file
                        // that is not a valid image throws here, which ends the loading.
                        Image imgFile;
                        using (Image src = Image.FromFile(theFile.FullName))
                            imgFile = new Bitmap(src);
                        // The full path is the image key, so files with the same name in both
                        // folders stay distinct, while the item text shows only the file name.
                        this.lvRelevantFiles.LargeImageList.Images.Add(theFile.FullName, imgFile);
                        this.lvRelevantFiles.Items.Add(theFile.Name, theFile.FullName);
                    }
                }
            }

            //Buscar tb en la capeta CUSTOM
            if (RootDir2 != null && RootDir2.ToUpper() != RootDir && Directory.Exists(RootDir2))
            {
                // Reached only when RootDir2 is set, exists and its upper-cased text differs from
                // RootDir, and these files are appended after those of RootDir.
                foreach (string filePath in Directory.GetFiles(RootDir2))
                {
                    FileInfo theFile = new FileInfo(filePath);
                    string theExt = theFile.Extension.ToUpper();
                    if (theExt == ".PNG" || theExt == ".BMP" || theExt == ".JPG")
                    {

                        // Same copy-and-release step as for the main folder.
                        Image imgFile;
                        using (Image src = Image.FromFile(theFile.FullName))
                            imgFile = new Bitmap(src);
                        this.lvRelevantFiles.LargeImageList.Images.Add(theFile.FullName, imgFile);
                        this.lvRelevantFiles.Items.Add(theFile.Name, theFile.FullName);
                    }
                }
            }


            // With no files, nothing is selected and _fachosee stays null, so pressing OK only
            // shows the warning.
            if (this.lvRelevantFiles.Items.Count > 0)
            {
                this.lvRelevantFiles.Items[0].Selected = true;
                // The path is the item's image key, the full path of its file.
                _fachosee = this.lvRelevantFiles.Items[0].ImageKey;
            }

            panel1.BackColor = Color.LightGray;

            this.Cursor = Cursors.Default;
        }

        private void lvRelevantFiles_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Deselecting also raises this event with nothing selected, and the check then keeps
            // the previous path.
            if (this.lvRelevantFiles.SelectedItems.Count > 0)
            {
                _fachosee = this.lvRelevantFiles.SelectedItems[0].ImageKey;
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // With an empty selection the dialog stays open after the warning.
            if (this.lvRelevantFiles.SelectedItems.Count == 0)
            {
                RCPMessageBox dlg = new RCPMessageBox(Resources.DIALOG_TOOL_TITLE_WARN,
                                        Resources.DIALOG_TOOL_MSG_IMAGEEMPTY, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                dlg.ShowDialog();
                return;
            }

            base.DialogResult = DialogResult.OK;
            base.Close();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // DialogResult stays at the Cancel preset in the constructor.
            base.Close();
        }

        /// <summary>
        /// Wired to btnHome, this moves the selection one item forward: the loop flags the selected
        /// item and selects the next one it meets. With nothing selected or the last item selected,
        /// nothing changes.
        /// </summary>
        private void btnPrevious_MouseDown(object sender, MouseEventArgs e)
        {
            bool bFoundPrevious = false;

            if (this.lvRelevantFiles.Items.Count == 0)
                return;

            ListViewItem lviSelected = null;
            if (this.lvRelevantFiles.SelectedItems.Count > 0)
                lviSelected = this.lvRelevantFiles.SelectedItems[0];

            foreach (ListViewItem lvi in this.lvRelevantFiles.Items)
            {
                if (bFoundPrevious)
                {
                    // The old item is cleared before the new one is set, and the new selection
                    // raises lvRelevantFiles_SelectedIndexChanged, which updates _fachosee.
                    if (lviSelected != null)
                        lviSelected.Selected = false;

                    lvi.Selected = true;
                    lvi.EnsureVisible();

                    return;
                }

                if (lvi == lviSelected)
                    bFoundPrevious = true;
            }
        }

        /// <summary>
        /// Wired to btnEnd, this moves one item back by remembering the item seen just before the
        /// selected one. On the first item, or with nothing selected, it does nothing.
        /// </summary>
        private void btnNext_MouseDown(object sender, MouseEventArgs e)
        {
            ListViewItem lviPrevious = null;

            if (this.lvRelevantFiles.Items.Count == 0)
                return;

            ListViewItem lviSelected = null;
            if (this.lvRelevantFiles.SelectedItems.Count > 0)
                lviSelected = this.lvRelevantFiles.SelectedItems[0];

            foreach (ListViewItem lvi in this.lvRelevantFiles.Items)
            {
                if (lvi == lviSelected)
                {
                    if (lviPrevious != null)
                    {
                        if (lviSelected != null)
                            lviSelected.Selected = false;

                        lviPrevious.Selected = true;
                        lviPrevious.EnsureVisible();
                    }

                    return;
                }

                lviPrevious = lvi;
            }
        }

        /// <summary>
        /// Moves the selection seven items forward: each step after the selected item lowers N, so
        /// from index 3 N reaches 1 at index 9 and index 10 is selected. With fewer than seven
        /// items after it, or with no selection, nothing changes.
        /// </summary>
        private void btnDown_MouseDown(object sender, MouseEventArgs e)
        {
            bool bFoundPrevious = false;

            int N = 7;
            if (this.lvRelevantFiles.Items.Count == 0)
                return;



            ListViewItem lviSelected = null;
            if (this.lvRelevantFiles.SelectedItems.Count > 0)
                lviSelected = this.lvRelevantFiles.SelectedItems[0];

            foreach (ListViewItem lvi in this.lvRelevantFiles.Items)
            {
                if (bFoundPrevious && N == 1)
                {
                    if (lviSelected != null)
                        lviSelected.Selected = false;

                    lvi.Selected = true;
                    lvi.EnsureVisible();

                    return;
                }

                if (bFoundPrevious)
                    N--;

                if (lvi == lviSelected)
                    bFoundPrevious = true;
            }
        }

        /// <summary>
        /// Mirrors btnDown_MouseDown but walks from the last index down, so it selects the item
        /// seven places earlier, e.g. index 10 goes to index 3.
        /// </summary>
        private void btnUp_MouseDown(object sender, MouseEventArgs e)
        {

            bool bFoundPrevious = false;

            int N = 7;
            if (this.lvRelevantFiles.Items.Count == 0)
                return;

            ListViewItem lviSelected = null;
            ListViewItem lviPreSelected = null;
            if (this.lvRelevantFiles.SelectedItems.Count > 0)
                lviPreSelected = this.lvRelevantFiles.SelectedItems[0];

            for (int i = this.lvRelevantFiles.Items.Count - 1; i >= 0; i--)
            {
                lviSelected = this.lvRelevantFiles.Items[i];

                if (bFoundPrevious && N == 1)
                {
                    if (lviPreSelected != null)
                        lviPreSelected.Selected = false;

                    lviSelected.Selected = true;
                    lviSelected.EnsureVisible();

                    return;
                }

                if (bFoundPrevious)
                    N--;

                if (lviSelected == lviPreSelected)
                    bFoundPrevious = true;
            }
        }

        #region Cdigo generado por el Diseador de componentes

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and wires the events. Navigation runs on MouseDown, not Click, and
        /// btnHome and btnEnd are hooked to btnPrevious_MouseDown and btnNext_MouseDown, which move
        /// forward and back respectively. The list is docked to fill panel1, so panel1's size sets
        /// the visible list area.
        /// </summary>
        private void InitializeComponent()
        {
            this.roundedCornersPanel6 = new RoundedCornersPanel();

            this.btnUp = new RCPImageButton();

            this.btnDown = new RCPImageButton();
            this.lvRelevantFiles = new System.Windows.Forms.ListView();
            this.roundedCornersPanel2 = new RoundedCornersPanel();

            this.btnHome = new RCPImageButton();

            this.btnEnd = new RCPImageButton();

            this.btnCancel = new RCPImageButton();

            this.btnOk = new RCPImageButton();

            this.panel1 = new Panel();

            this.containerPanel.SuspendLayout();

            this.roundedCornersPanel6.SuspendLayout();

            this.roundedCornersPanel2.SuspendLayout();

            this.panel1.SuspendLayout();
            base.SuspendLayout();

            this.containerPanel.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            this.containerPanel.Controls.Add(this.panel1);
            this.containerPanel.Controls.Add(this.btnCancel);
            this.containerPanel.Controls.Add(this.btnOk);
            this.containerPanel.Controls.Add(this.roundedCornersPanel2);
            this.containerPanel.Controls.Add(this.roundedCornersPanel6);
            this.containerPanel.Location = new Point(0, 0);
            this.containerPanel.Margin = new Padding(7, 6, 7, 6);
            this.containerPanel.Size = new Size(845, 551);

            // this.roundedCornersPanel6
            // 

            this.roundedCornersPanel6.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.roundedCornersPanel6.Background.Color1 = Color.Gray;
            this.roundedCornersPanel6.Border.Color = Color.Transparent;
            this.roundedCornersPanel6.Controls.Add(this.btnUp);
            this.roundedCornersPanel6.Controls.Add(this.btnDown);
            this.roundedCornersPanel6.Location = new Point(747, 191);
            this.roundedCornersPanel6.Margin = new Padding(4, 4, 4, 4);
            this.roundedCornersPanel6.Name = "roundedCornersPanel6";
            this.roundedCornersPanel6.Size = new Size(88, 122);
            this.roundedCornersPanel6.TabIndex = 22;
            // 
            // btnUp
            // 

            this.btnUp.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnUp.AutoScroll = true;
            this.btnUp.Background.Color1 = Color.FromArgb((byte)7, (byte)91, (byte)160);
            this.btnUp.Background.Color2 = Color.FromArgb((byte)6, (byte)78, (byte)136);
            this.btnUp.Image = Resources.btn_up;
            this.btnUp.Location = new Point(7, 6);
            this.btnUp.Margin = new Padding(4, 4, 4, 4);
            this.btnUp.Name = "btnUp";
            this.btnUp.Padding = new Padding(3, 2, 3, 2);
            this.btnUp.PressedButtonImageReductionFactor = 0.9D;
            this.btnUp.ReleasedButtonImageReductionFactor = 0.8D;
            this.btnUp.Size = new Size(75, 52);
            this.btnUp.TabIndex = 12;
            this.btnUp.Text = "&U";

            this.btnUp.MouseDown += new MouseEventHandler(this.btnUp_MouseDown);
            // 
            // btnDown
            // 

            this.btnDown.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnDown.Background.Color1 = Color.FromArgb((byte)7, (byte)91, (byte)160);
            this.btnDown.Background.Color2 = Color.FromArgb((byte)6, (byte)78, (byte)136);
            this.btnDown.Image = Resources.btn_down;
            this.btnDown.Location = new Point(7, 64);
            this.btnDown.Margin = new Padding(4, 4, 4, 4);
            this.btnDown.Name = "btnDown";
            this.btnDown.Padding = new Padding(3, 2, 3, 2);
            this.btnDown.PressedButtonImageReductionFactor = 8D;
            this.btnDown.ReleasedButtonImageReductionFactor = 9D;
            this.btnDown.Size = new Size(75, 52);
            this.btnDown.TabIndex = 14;
            this.btnDown.Text = "&D";

            this.btnDown.MouseDown += new MouseEventHandler(this.btnDown_MouseDown);
            // 
            // lvRelevantFiles
            // 

            this.lvRelevantFiles.AutoArrange = false;
            this.lvRelevantFiles.BackColor = SystemColors.Window;
            this.lvRelevantFiles.Dock = DockStyle.Fill;
            this.lvRelevantFiles.HideSelection = false;
            this.lvRelevantFiles.Location = new Point(0, 0);
            this.lvRelevantFiles.Margin = new Padding(4, 4, 4, 4);
            this.lvRelevantFiles.MultiSelect = false;
            this.lvRelevantFiles.Name = "lvRelevantFiles";
            this.lvRelevantFiles.Size = new Size(732, 464);
            this.lvRelevantFiles.TabIndex = 23;
            this.lvRelevantFiles.UseCompatibleStateImageBehavior = false;

            this.lvRelevantFiles.SelectedIndexChanged += new EventHandler(this.lvRelevantFiles_SelectedIndexChanged);
            // 
            // roundedCornersPanel2
            // 

            this.roundedCornersPanel2.Anchor = AnchorStyles.Bottom;
            this.roundedCornersPanel2.Background.Color1 = Color.Gray;
            this.roundedCornersPanel2.Border.Color = SystemColors.WindowFrame;
            this.roundedCornersPanel2.Controls.Add(this.btnHome);
            this.roundedCornersPanel2.Controls.Add(this.btnEnd);
            this.roundedCornersPanel2.Location = new Point(271, 475);
            this.roundedCornersPanel2.Margin = new Padding(4, 4, 4, 4);
            this.roundedCornersPanel2.Name = "roundedCornersPanel2";
            this.roundedCornersPanel2.Size = new Size(173, 64);
            this.roundedCornersPanel2.TabIndex = 24;
            // 
            // btnHome
            // 

            this.btnHome.Anchor = AnchorStyles.None;
            this.btnHome.Background.Color1 = Color.FromArgb((byte)7, (byte)91, (byte)160);
            this.btnHome.Background.Color2 = Color.FromArgb((byte)6, (byte)78, (byte)136);
            this.btnHome.Image = Resources.btn_left;
            this.btnHome.Location = new Point(91, 6);
            this.btnHome.Margin = new Padding(4, 4, 4, 4);
            this.btnHome.Name = "btnHome";
            this.btnHome.Padding = new Padding(3, 2, 3, 2);
            this.btnHome.PressedButtonImageReductionFactor = 8D;
            this.btnHome.ReleasedButtonImageReductionFactor = 9D;
            this.btnHome.Size = new Size(75, 52);
            this.btnHome.TabIndex = 5;
            this.btnHome.Text = "Home";

            this.btnHome.MouseDown += new MouseEventHandler(this.btnPrevious_MouseDown);
            // 
            // btnEnd
            // 

            this.btnEnd.Anchor = AnchorStyles.None;
            this.btnEnd.Background.Color1 = Color.FromArgb((byte)7, (byte)91, (byte)160);
            this.btnEnd.Background.Color2 = Color.FromArgb((byte)6, (byte)78, (byte)136);
            this.btnEnd.Image = Resources.btn_right;
            this.btnEnd.Location = new Point(8, 6);
            this.btnEnd.Margin = new Padding(4, 4, 4, 4);
            this.btnEnd.Name = "btnEnd";
            this.btnEnd.Padding = new Padding(3, 2, 3, 2);
            this.btnEnd.PressedButtonImageReductionFactor = 8D;
            this.btnEnd.ReleasedButtonImageReductionFactor = 9D;
            this.btnEnd.Size = new Size(75, 52);
            this.btnEnd.TabIndex = 4;
            this.btnEnd.Text = "End";

            this.btnEnd.MouseDown += new MouseEventHandler(this.btnNext_MouseDown);
            // 
            // btnCancel
            // 

            this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnCancel.Background.Color1 = Color.FromArgb((byte)7, (byte)91, (byte)160);
            this.btnCancel.Background.Color2 = Color.FromArgb((byte)6, (byte)78, (byte)136);
            this.btnCancel.Image = Resources.btn_cancel;
            this.btnCancel.Location = new Point(680, 475);
            this.btnCancel.Margin = new Padding(4, 4, 4, 4);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Padding = new Padding(3, 2, 3, 2);
            this.btnCancel.PressedButtonImageReductionFactor = 8D;
            this.btnCancel.ReleasedButtonImageReductionFactor = 9D;
            this.btnCancel.Size = new Size(75, 69);
            this.btnCancel.TabIndex = 26;
            this.btnCancel.Text = "&2";

            this.btnCancel.Click += new EventHandler(this.btnClose_Click);
            // 
            // btnOk
            // 

            this.btnOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnOk.Background.Color1 = Color.FromArgb((byte)7, (byte)91, (byte)160);
            this.btnOk.Background.Color2 = Color.FromArgb((byte)6, (byte)78, (byte)136);
            this.btnOk.Image = Resources.btn_ok;
            this.btnOk.Location = new Point(763, 475);
            this.btnOk.Margin = new Padding(4, 4, 4, 4);
            this.btnOk.Name = "btnOk";
            this.btnOk.Padding = new Padding(3, 2, 3, 2);
            this.btnOk.PressedButtonImageReductionFactor = 8D;
            this.btnOk.ReleasedButtonImageReductionFactor = 9D;
            this.btnOk.Size = new Size(75, 69);
            this.btnOk.TabIndex = 25;
            this.btnOk.Text = "Load";

            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            // 
            // panel1
            // 

            this.panel1.BackColor = SystemColors.Control;
            this.panel1.Controls.Add(this.lvRelevantFiles);
            this.panel1.Location = new Point(7, 4);
            this.panel1.Margin = new Padding(4, 4, 4, 4);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(732, 464);
            this.panel1.TabIndex = 27;

            // 
            // ImgChooser
            // 

            this.AutoScaleDimensions = new SizeF(8F, 16F);
            base.ClientSize = new Size(864, 612);
            this.FormCaption = "Image Browser";
            base.Margin = new Padding(5, 5, 5, 5);
            this.MinimumSize = new Size(864, 612);
            base.Name = "ImgChooser";
            base.StartPosition = FormStartPosition.CenterScreen;

            this.Text = "Image Browser";


            this.Load += new EventHandler(this.frmInternalColor_Load);

            this.containerPanel.ResumeLayout(false);

            this.roundedCornersPanel6.ResumeLayout(false);

            this.roundedCornersPanel2.ResumeLayout(false);

            this.panel1.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        #endregion

    }
}
