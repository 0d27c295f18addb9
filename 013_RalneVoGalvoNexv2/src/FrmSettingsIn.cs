/*
 * Dialog that loads output settings from a shared CommonIso object into checkboxes, numeric boxes
 * and ten text lines (five head, five tail), and writes them back when OK is pressed. The
 * constructor stores the object and builds the controls. Load then applies translated captions,
 * sets the numeric ranges and copies the values in. OK copies the values out, normalises them and
 * calls WriteSettings. Cancel closes without touching the object.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Diagnostics;
using System.Linq;

namespace RalneVo.GalvoNex.v2
{
    internal class FrmSettingsIn : Form
    {
        /// <summary>
        /// Shared with the caller: OK writes straight into this object, so the caller sees the new
        /// values even before WriteSettings runs.
        /// </summary>
        CommonIso               mCommonISO;
        /// <summary>
        /// Becomes true only after Load has filled every control.
        /// </summary>
        bool                    mLoaded = false;

        IContainer              components;
        Label                   lblVersion;
        Button                  cmdOk;
        Button                  cmdCancel;
        Label                   labelX1;
        CheckBox                bIso_IJK;
        CheckBox                bIso_mill;
        Label                   labelZout;
        NumericUpDown           iso_zout;
        CheckBox                bIso_drill;
        NumericUpDown           iso_zair;
        Label                   labelZair;
        TextBox                 iso_head;
        TextBox                 iso_head1;
        TextBox                 iso_head2;
        TextBox                 iso_tail2;
        TextBox                 iso_tail1;
        TextBox                 iso_tail;
        GroupBox                groupPanel1;
        GroupBox                groupPanel2;
        CheckBox                bIso_absolut;
        Label                   labelX4;
        Label                   labelX3;
        Label                   labelX2;
        Label                   labelX5;
        Label                   labelX6;
        Label                   labelX7;
        Label                   labelX8;
        Label                   labelX9;
        TextBox                 iso_head3;
        TextBox                 iso_head4;
        Label                   labelX10;
        Label                   labelX11;
        TextBox                 iso_tail3;
        TextBox                 iso_tail4;
        NumericUpDown           iIso_drill;
        Label                   label1;
        Label                   label2;
        CheckBox                bIso_absolutXY;

        internal FrmSettingsIn()
        {
        }

        /// <summary>
        /// Only the reference is kept, so edits land in the caller's object. Handlers are attached
        /// after InitializeComponent because the buttons do not exist before it runs.
        /// </summary>
        internal FrmSettingsIn(ref CommonIso commonIso)
        {
            mCommonISO = commonIso;

            InitializeComponent();
            // wire events manually
            cmdOk.Click            += new EventHandler(CmdOk_Click);
            cmdCancel.Click        += new EventHandler(CmdCancel_Click);
            this.HelpButtonClicked += new CancelEventHandler(FrmSettingsIn_HelpButtonClicked);
            this.Load              += new EventHandler(FrmSettingsIn_Load);

            RightToLeft   = RightToLeft.No;
            RightToLeftLayout = false;
        }

        /// <summary>
        /// Control captions are empty in the designer, so ApplyMessagesToForm has to run here for
        /// the dialog to show any text.
        /// </summary>
        void FrmSettingsIn_Load(object sender, EventArgs e)
        {
            // try to assign something nice to the label at the bottom
            Assembly a = Assembly.GetExecutingAssembly();
            FileVersionInfo fileVersion = FileVersionInfo.GetVersionInfo(a.Location);
            lblVersion.Text = a.GetName().Name + " v" + string.Format("{0}.{1}.{2}", fileVersion.FileMajorPart, fileVersion.FileMinorPart, fileVersion.FileBuildPart);

            // do all the translate stuff
            mCommonISO.ApplyMessagesToForm(this);
            
            // show help button if there is at least a help file
            HelpButton = !string.IsNullOrEmpty(mCommonISO.szHelpFile) || !string.IsNullOrEmpty(mCommonISO.szHelpFile_Tag);

            // set the limits
            iso_zout.Minimum = 10;
            iso_zout.Maximum = 1000;
            iso_zair.Minimum = 2;
            iso_zair.Maximum = 500;

            // assign the flags from mCommonISO
            bIso_absolut.Checked   = mCommonISO.bZzero;
            bIso_absolutXY.Checked = mCommonISO.bXYzero;
            bIso_drill.Checked     = mCommonISO.bDrillInOut;
            iIso_drill.Text        = mCommonISO.gDrill.ToString();
            bIso_mill.Checked      = mCommonISO.bMillInOut;
            bIso_IJK.Checked       = mCommonISO.gIJKmodo;

            // assign the texts
            iso_zout.Text = mCommonISO.qZetaSecure.ToString();
            iso_zair.Text = mCommonISO.qZetaAir.ToString();
            
            // head and tail
            iso_head.Text  = mCommonISO.gHead[0];
            iso_head1.Text = mCommonISO.gHead[1];
            iso_head2.Text = mCommonISO.gHead[2];
            iso_head3.Text = mCommonISO.gHead[3];
            iso_head4.Text = mCommonISO.gHead[4];

            iso_tail.Text  = mCommonISO.gTail[0];
            iso_tail1.Text = mCommonISO.gTail[1];
            iso_tail2.Text = mCommonISO.gTail[2];
            iso_tail3.Text = mCommonISO.gTail[3];
            iso_tail4.Text = mCommonISO.gTail[4];

            mLoaded = true;
        }

        /// <summary>
        /// The plain help file takes priority; the topic-based file is used only when the first
        /// file is missing. Errors from ShowHelp are swallowed, so a bad file simply opens nothing.
        /// </summary>
        void FrmSettingsIn_HelpButtonClicked(object sender, CancelEventArgs e)
        {
            // open help file
            if (File.Exists(mCommonISO.szHelpFile))
            {
                try
                {
                    Help.ShowHelp(this, mCommonISO.szHelpFile);
                }
                catch
                {
                }
            }
            else if (File.Exists(mCommonISO.szHelpFile_Tag))
            {
                // The form's Tag supplies the topic ID, so an empty Tag opens no help.
                if (Tag != null && !string.IsNullOrEmpty(Tag.ToString()))
                {
                    try
                    {
                        Help.ShowHelp(this, mCommonISO.szHelpFile_Tag, HelpNavigator.TopicId, Tag.ToString());
                    }
                    catch
                    {
                    }
                }
            }

            // avoid further processing of this event
            e.Cancel = true;
        }

        void CmdOk_Click(object sender, EventArgs e)
        {
            int    i     = 0;

            // retrieve the flags
            mCommonISO.bZzero      = bIso_absolut.Checked;
            mCommonISO.bXYzero     = bIso_absolutXY.Checked;
            mCommonISO.bDrillInOut = bIso_drill.Checked;
            i = (int)iIso_drill.Value;
            // Values outside 81 to 89 fall back to 81. For example, 95 gives 81 and 85 stays 85.
            // The box's own range already keeps it within 81 to 89.
            mCommonISO.gDrill      = (i < 081) || (i >= 90) ? 081 : i;
            mCommonISO.bMillInOut  = bIso_mill.Checked;
            mCommonISO.gIJKmodo    = bIso_IJK.Checked;

            // retrieve the texts
            mCommonISO.qZetaSecure = (double)iso_zout.Value;
            mCommonISO.qZetaAir    = (double)iso_zair.Value;

            // head and tail
            mCommonISO.gHead[0] = iso_head.Text;
            mCommonISO.gHead[1] = iso_head1.Text;
            mCommonISO.gHead[2] = iso_head2.Text;
            mCommonISO.gHead[3] = iso_head3.Text;
            mCommonISO.gHead[4] = iso_head4.Text;

            // Null entries become empty strings and the rest are trimmed, so "  G90 " is stored as
            // "G90". The tail loop below follows the same rule.
            for (i = 0; i < 5; i++)
            {
                if (string.IsNullOrEmpty(mCommonISO.gHead[i]))
                {
                    mCommonISO.gHead[i] = "";
                }
                else
                {
                    mCommonISO.gHead[i] = mCommonISO.gHead[i].Trim();
                }
            }


            mCommonISO.gTail[0] = iso_tail.Text;
            mCommonISO.gTail[1] = iso_tail1.Text;
            mCommonISO.gTail[2] = iso_tail2.Text;
            mCommonISO.gTail[3] = iso_tail3.Text;
            mCommonISO.gTail[4] = iso_tail4.Text;

            for (i = 0; i < 5; i++)
            {
                if (string.IsNullOrEmpty(mCommonISO.gTail[i]))
                {
                    mCommonISO.gTail[i] = "";
                }
                else
                {
                    mCommonISO.gTail[i] = mCommonISO.gTail[i].Trim();
                }
            }

            if (mCommonISO != null)
            {
                // This runs only on OK, so Cancel never persists anything.
                mCommonISO.WriteSettings(true);
            }

            // The button's designer DialogResult would also close a modal dialog. Setting it here
            // makes the result explicit, and Close ends a non-modal one.
            DialogResult = DialogResult.OK;
            Close();
        }

        void CmdCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout with every caption left empty for Load to fill. The head boxes sit in
        /// the first group and the tail boxes in the second, and each text line is capped at 100
        /// characters. The drill box starts at 81 within a range of 81 to 89.
        /// </summary>
        void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmSettingsIn));
            lblVersion     = new Label();
            labelX1        = new Label();
            bIso_IJK       = new CheckBox();
            bIso_mill      = new CheckBox();
            iIso_drill     = new NumericUpDown();
            labelZout      = new Label();
            cmdOk          = new Button();
            cmdCancel      = new Button();
            iso_zout       = new NumericUpDown();
            iso_zair       = new NumericUpDown();
            labelZair      = new Label();
            bIso_drill     = new CheckBox();
            iso_head       = new TextBox();
            iso_head1      = new TextBox();
            iso_head2      = new TextBox();
            iso_tail2      = new TextBox();
            iso_tail1      = new TextBox();
            iso_tail       = new TextBox();
            groupPanel1    = new GroupBox();
            labelX8        = new Label();
            labelX9        = new Label();
            iso_head3      = new TextBox();
            iso_head4      = new TextBox();
            labelX4        = new Label();
            labelX3        = new Label();
            labelX2        = new Label();
            groupPanel2    = new GroupBox();
            labelX10       = new Label();
            labelX11       = new Label();
            iso_tail3      = new TextBox();
            iso_tail4      = new TextBox();
            labelX5        = new Label();
            labelX6        = new Label();
            labelX7        = new Label();
            bIso_absolut   = new CheckBox();
            label1         = new Label();
            label2         = new Label();
            bIso_absolutXY = new CheckBox();
            ((ISupportInitialize)iIso_drill).BeginInit();
            ((ISupportInitialize)iso_zout).BeginInit();
            ((ISupportInitialize)iso_zair).BeginInit();
            groupPanel1.SuspendLayout();
            groupPanel2.SuspendLayout();
            SuspendLayout();
            // 
            // lblVersion
            // 
            lblVersion.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            lblVersion.BackColor = Color.Transparent;
            lblVersion.Location = new Point(10, 525);
            lblVersion.MaximumSize = new Size(496, 20);
            lblVersion.Name = "lblVersion";
            lblVersion.Size = new Size(297, 20);
            lblVersion.TabIndex = 12;
            // 
            // labelX1
            // 
            labelX1.AutoSize = true;
            labelX1.BackColor = Color.Transparent;
            labelX1.Location = new Point(42, 78);
            labelX1.MaximumSize = new Size(330, 0);
            labelX1.Name = "labelX1";
            labelX1.Size = new Size(122, 13);
            labelX1.TabIndex = 3;
            labelX1.Tag = "";
            labelX1.Text = "";
            // 
            // bIso_IJK
            // 
            bIso_IJK.AutoSize = true;
            bIso_IJK.BackColor = Color.Transparent;
            bIso_IJK.Location = new Point(20, 127);
            bIso_IJK.MaximumSize = new Size(350, 20);
            bIso_IJK.Name = "bIso_IJK";
            bIso_IJK.Size = new Size(255, 17);
            bIso_IJK.TabIndex = 6;
            bIso_IJK.Tag = "";
            bIso_IJK.Text = "";
            bIso_IJK.UseVisualStyleBackColor = false;
            // 
            // bIso_mill
            // 
            bIso_mill.AutoSize = true;
            bIso_mill.BackColor = Color.Transparent;
            bIso_mill.Location = new Point(20, 103);
            bIso_mill.MaximumSize = new Size(350, 20);
            bIso_mill.Name = "bIso_mill";
            bIso_mill.Size = new Size(187, 17);
            bIso_mill.TabIndex = 5;
            bIso_mill.Tag = "";
            bIso_mill.Text = "";
            bIso_mill.UseVisualStyleBackColor = false;
            // 
            // iIso_drill
            // 
            iIso_drill.Location = new Point(418, 78);
            iIso_drill.Maximum = new decimal(new int[] { 89, 0, 0, 0 });
            iIso_drill.Minimum = new decimal(new int[] { 81, 0, 0, 0 });
            iIso_drill.Name = "iIso_drill";
            iIso_drill.Size = new Size(90, 20);
            iIso_drill.TabIndex = 4;
            iIso_drill.Tag = "";
            iIso_drill.Value = new decimal(new int[] { 81, 0, 0, 0 });
            // 
            // labelZout
            // 
            labelZout.AutoSize = true;
            labelZout.BackColor = Color.Transparent;
            labelZout.Location = new Point(20, 152);
            labelZout.MaximumSize = new Size(350, 0);
            labelZout.Name = "labelZout";
            labelZout.Size = new Size(93, 13);
            labelZout.TabIndex = 7;
            labelZout.Tag = "";
            labelZout.Text = "";
            // 
            // cmdOk
            // 
            cmdOk.AccessibleRole = AccessibleRole.PushButton;
            cmdOk.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            cmdOk.DialogResult = DialogResult.OK;
            cmdOk.Image = (Image)resources.GetObject("cmdOk.Image");
            cmdOk.ImageAlign = ContentAlignment.MiddleLeft;
            cmdOk.Location = new Point(309, 520);
            cmdOk.Name = "cmdOk";
            cmdOk.Size = new Size(110, 25);
            cmdOk.TabIndex = 15;
            cmdOk.Text = "";
            // 
            // cmdCancel
            // 
            cmdCancel.AccessibleRole = AccessibleRole.PushButton;
            cmdCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            cmdCancel.DialogResult = DialogResult.Cancel;
            cmdCancel.Image = (Image)resources.GetObject("cmdCancel.Image");
            cmdCancel.ImageAlign = ContentAlignment.MiddleLeft;
            cmdCancel.Location = new Point(427, 520);
            cmdCancel.Name = "cmdCancel";
            cmdCancel.Size = new Size(110, 25);
            cmdCancel.TabIndex = 16;
            cmdCancel.Text = "";
            // 
            // iso_zout
            // 
            iso_zout.DecimalPlaces = 2;
            iso_zout.Location = new Point(418, 147);
            iso_zout.Name = "iso_zout";
            iso_zout.Size = new Size(90, 20);
            iso_zout.TabIndex = 8;
            iso_zout.Value = new decimal(new int[] { 20, 0, 0, 0 });
            // 
            // iso_zair
            // 
            iso_zair.DecimalPlaces = 2;
            iso_zair.Location = new Point(418, 173);
            iso_zair.Name = "iso_zair";
            iso_zair.Size = new Size(90, 20);
            iso_zair.TabIndex = 11;
            iso_zair.Value = new decimal(new int[] { 5, 0, 0, 0 });
            // 
            // labelZair
            // 
            labelZair.AutoSize = true;
            labelZair.BackColor = Color.Transparent;
            labelZair.Location = new Point(20, 178);
            labelZair.MaximumSize = new Size(350, 0);
            labelZair.Name = "labelZair";
            labelZair.Size = new Size(77, 13);
            labelZair.TabIndex = 10;
            labelZair.Tag = "";
            labelZair.Text = "";
            // 
            // bIso_drill
            // 
            bIso_drill.AutoSize = true;
            bIso_drill.BackColor = Color.Transparent;
            bIso_drill.Location = new Point(20, 54);
            bIso_drill.MaximumSize = new Size(350, 20);
            bIso_drill.Name = "bIso_drill";
            bIso_drill.Size = new Size(198, 17);
            bIso_drill.TabIndex = 2;
            bIso_drill.Tag = "";
            bIso_drill.Text = "";
            bIso_drill.UseVisualStyleBackColor = false;
            // 
            // iso_head
            // 
            iso_head.BackColor = SystemColors.Window;
            iso_head.Location = new Point(23, 22);
            iso_head.MaxLength = 100;
            iso_head.Name = "iso_head";
            iso_head.Size = new Size(500, 20);
            iso_head.TabIndex = 10;
            // 
            // iso_head1
            // 
            iso_head1.BackColor = SystemColors.Window;
            iso_head1.Location = new Point(23, 47);
            iso_head1.MaxLength = 100;
            iso_head1.Name = "iso_head1";
            iso_head1.Size = new Size(500, 20);
            iso_head1.TabIndex = 11;
            // 
            // iso_head2
            // 
            iso_head2.BackColor = SystemColors.Window;
            iso_head2.Location = new Point(23, 72);
            iso_head2.MaxLength = 100;
            iso_head2.Name = "iso_head2";
            iso_head2.Size = new Size(500, 20);
            iso_head2.TabIndex = 12;
            // 
            // iso_tail2
            // 
            iso_tail2.Location = new Point(23, 72);
            iso_tail2.MaxLength = 100;
            iso_tail2.Name = "iso_tail2";
            iso_tail2.Size = new Size(500, 20);
            iso_tail2.TabIndex = 16;
            // 
            // iso_tail1
            // 
            iso_tail1.Location = new Point(23, 47);
            iso_tail1.MaxLength = 100;
            iso_tail1.Name = "iso_tail1";
            iso_tail1.Size = new Size(500, 20);
            iso_tail1.TabIndex = 15;
            // 
            // iso_tail
            // 
            iso_tail.Location = new Point(23, 22);
            iso_tail.MaxLength = 100;
            iso_tail.Name = "iso_tail";
            iso_tail.Size = new Size(500, 20);
            iso_tail.TabIndex = 14;
            // 
            // groupPanel1
            // 
            groupPanel1.BackColor = SystemColors.ControlLight;
            groupPanel1.Controls.Add(labelX8);
            groupPanel1.Controls.Add(labelX9);
            groupPanel1.Controls.Add(iso_head3);
            groupPanel1.Controls.Add(iso_head4);
            groupPanel1.Controls.Add(labelX4);
            groupPanel1.Controls.Add(labelX3);
            groupPanel1.Controls.Add(labelX2);
            groupPanel1.Controls.Add(iso_head1);
            groupPanel1.Controls.Add(iso_head);
            groupPanel1.Controls.Add(iso_head2);
            groupPanel1.Location = new Point(10, 202);
            groupPanel1.Name = "groupPanel1";
            groupPanel1.Size = new Size(530, 150);
            groupPanel1.TabIndex = 13;
            groupPanel1.TabStop = false;
            groupPanel1.Text = "";
            // 
            // labelX8
            // 
            labelX8.AutoSize = true;
            labelX8.BackColor = Color.Transparent;
            labelX8.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold);
            labelX8.ForeColor = Color.Blue;
            labelX8.Location = new Point(3, 123);
            labelX8.MaximumSize = new Size(420, 0);
            labelX8.Name = "labelX8";
            labelX8.Size = new Size(18, 13);
            labelX8.TabIndex = 21;
            labelX8.Tag = "";
            labelX8.Text = "";
            // 
            // labelX9
            // 
            labelX9.AutoSize = true;
            labelX9.BackColor = Color.Transparent;
            labelX9.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold);
            labelX9.ForeColor = Color.Blue;
            labelX9.Location = new Point(3, 98);
            labelX9.MaximumSize = new Size(420, 0);
            labelX9.Name = "labelX9";
            labelX9.Size = new Size(18, 13);
            labelX9.TabIndex = 20;
            labelX9.Tag = "";
            labelX9.Text = "";
            // 
            // iso_head3
            // 
            iso_head3.BackColor = SystemColors.Window;
            iso_head3.Location = new Point(23, 97);
            iso_head3.MaxLength = 100;
            iso_head3.Name = "iso_head3";
            iso_head3.Size = new Size(500, 20);
            iso_head3.TabIndex = 18;
            // 
            // iso_head4
            // 
            iso_head4.BackColor = SystemColors.Window;
            iso_head4.Location = new Point(23, 122);
            iso_head4.MaxLength = 100;
            iso_head4.Name = "iso_head4";
            iso_head4.Size = new Size(500, 20);
            iso_head4.TabIndex = 19;
            // 
            // labelX4
            // 
            labelX4.AutoSize = true;
            labelX4.BackColor = Color.Transparent;
            labelX4.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold);
            labelX4.ForeColor = Color.Blue;
            labelX4.Location = new Point(3, 73);
            labelX4.MaximumSize = new Size(420, 0);
            labelX4.Name = "labelX4";
            labelX4.Size = new Size(18, 13);
            labelX4.TabIndex = 17;
            labelX4.Tag = "";
            labelX4.Text = "";
            // 
            // labelX3
            // 
            labelX3.AutoSize = true;
            labelX3.BackColor = Color.Transparent;
            labelX3.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold);
            labelX3.ForeColor = Color.Blue;
            labelX3.Location = new Point(3, 48);
            labelX3.MaximumSize = new Size(420, 0);
            labelX3.Name = "labelX3";
            labelX3.Size = new Size(18, 13);
            labelX3.TabIndex = 16;
            labelX3.Tag = "";
            labelX3.Text = "";
            // 
            // labelX2
            // 
            labelX2.AutoSize = true;
            labelX2.BackColor = Color.Transparent;
            labelX2.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold);
            labelX2.ForeColor = Color.Blue;
            labelX2.Location = new Point(3, 23);
            labelX2.MaximumSize = new Size(420, 0);
            labelX2.Name = "labelX2";
            labelX2.Size = new Size(18, 13);
            labelX2.TabIndex = 15;
            labelX2.Tag = "";
            labelX2.Text = "";
            // 
            // groupPanel2
            // 
            groupPanel2.BackColor = SystemColors.ControlLight;
            groupPanel2.Controls.Add(labelX10);
            groupPanel2.Controls.Add(labelX11);
            groupPanel2.Controls.Add(iso_tail3);
            groupPanel2.Controls.Add(iso_tail4);
            groupPanel2.Controls.Add(labelX5);
            groupPanel2.Controls.Add(labelX6);
            groupPanel2.Controls.Add(labelX7);
            groupPanel2.Controls.Add(iso_tail);
            groupPanel2.Controls.Add(iso_tail1);
            groupPanel2.Controls.Add(iso_tail2);
            groupPanel2.Location = new Point(10, 362);
            groupPanel2.Name = "groupPanel2";
            groupPanel2.Size = new Size(530, 150);
            groupPanel2.TabIndex = 14;
            groupPanel2.TabStop = false;
            groupPanel2.Text = "";
            // 
            // labelX10
            // 
            labelX10.AutoSize = true;
            labelX10.BackColor = Color.Transparent;
            labelX10.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold);
            labelX10.ForeColor = Color.Blue;
            labelX10.Location = new Point(3, 122);
            labelX10.MaximumSize = new Size(420, 0);
            labelX10.Name = "labelX10";
            labelX10.Size = new Size(18, 13);
            labelX10.TabIndex = 25;
            labelX10.Tag = "";
            labelX10.Text = "";
            // 
            // labelX11
            // 
            labelX11.AutoSize = true;
            labelX11.BackColor = Color.Transparent;
            labelX11.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold);
            labelX11.ForeColor = Color.Blue;
            labelX11.Location = new Point(3, 98);
            labelX11.MaximumSize = new Size(420, 0);
            labelX11.Name = "labelX11";
            labelX11.Size = new Size(18, 13);
            labelX11.TabIndex = 24;
            labelX11.Tag = "";
            labelX11.Text = "";
            // 
            // iso_tail3
            // 
            iso_tail3.Location = new Point(23, 97);
            iso_tail3.MaxLength = 100;
            iso_tail3.Name = "iso_tail3";
            iso_tail3.Size = new Size(500, 20);
            iso_tail3.TabIndex = 22;
            // 
            // iso_tail4
            // 
            iso_tail4.Location = new Point(23, 121);
            iso_tail4.MaxLength = 100;
            iso_tail4.Name = "iso_tail4";
            iso_tail4.Size = new Size(500, 20);
            iso_tail4.TabIndex = 23;
            // 
            // labelX5
            // 
            labelX5.AutoSize = true;
            labelX5.BackColor = Color.Transparent;
            labelX5.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold);
            labelX5.ForeColor = Color.Blue;
            labelX5.Location = new Point(3, 73);
            labelX5.MaximumSize = new Size(420, 0);
            labelX5.Name = "labelX5";
            labelX5.Size = new Size(18, 13);
            labelX5.TabIndex = 20;
            labelX5.Tag = "";
            labelX5.Text = "";
            // 
            // labelX6
            // 
            labelX6.AutoSize = true;
            labelX6.BackColor = Color.Transparent;
            labelX6.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold);
            labelX6.ForeColor = Color.Blue;
            labelX6.Location = new Point(3, 48);
            labelX6.MaximumSize = new Size(420, 0);
            labelX6.Name = "labelX6";
            labelX6.Size = new Size(18, 13);
            labelX6.TabIndex = 19;
            labelX6.Tag = "";
            labelX6.Text = "";
            // 
            // labelX7
            // 
            labelX7.AutoSize = true;
            labelX7.BackColor = Color.Transparent;
            labelX7.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold);
            labelX7.ForeColor = Color.Blue;
            labelX7.Location = new Point(3, 23);
            labelX7.MaximumSize = new Size(420, 0);
            labelX7.Name = "labelX7";
            labelX7.Size = new Size(18, 13);
            labelX7.TabIndex = 18;
            labelX7.Tag = "";
            labelX7.Text = "";
            // 
            // bIso_absolut
            // 
            bIso_absolut.AutoSize = true;
            bIso_absolut.BackColor = Color.Transparent;
            bIso_absolut.Location = new Point(20, 31);
            bIso_absolut.MaximumSize = new Size(350, 20);
            bIso_absolut.Name = "bIso_absolut";
            bIso_absolut.Size = new Size(223, 17);
            bIso_absolut.TabIndex = 1;
            bIso_absolut.Tag = "";
            bIso_absolut.Text = "";
            bIso_absolut.UseVisualStyleBackColor = false;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.BackColor = Color.Transparent;
            label1.Location = new Point(513, 151);
            label1.MaximumSize = new Size(350, 0);
            label1.Name = "label1";
            label1.Size = new Size(29, 13);
            label1.TabIndex = 9;
            label1.Tag = "";
            label1.Text = "";
            label1.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.BackColor = Color.Transparent;
            label2.Location = new Point(513, 177);
            label2.MaximumSize = new Size(350, 0);
            label2.Name = "label2";
            label2.Size = new Size(29, 13);
            label2.TabIndex = 12;
            label2.Tag = "";
            label2.Text = "";
            label2.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // bIso_absolutXY
            // 
            bIso_absolutXY.AutoSize = true;
            bIso_absolutXY.BackColor = Color.Transparent;
            bIso_absolutXY.Location = new Point(20, 8);
            bIso_absolutXY.MaximumSize = new Size(350, 20);
            bIso_absolutXY.Name = "bIso_absolutXY";
            bIso_absolutXY.Size = new Size(226, 17);
            bIso_absolutXY.TabIndex = 0;
            bIso_absolutXY.Tag = "";
            bIso_absolutXY.Text = "";
            bIso_absolutXY.UseVisualStyleBackColor = false;
            // 
            // FrmSettingsIn
            // 
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(548, 551);
            Controls.Add(bIso_absolutXY);
            Controls.Add(label2);
            Controls.Add(label1);
            Controls.Add(bIso_absolut);
            Controls.Add(groupPanel2);
            Controls.Add(groupPanel1);
            Controls.Add(bIso_drill);
            Controls.Add(iso_zair);
            Controls.Add(labelZair);
            Controls.Add(iso_zout);
            Controls.Add(labelZout);
            Controls.Add(iIso_drill);
            Controls.Add(bIso_mill);
            Controls.Add(bIso_IJK);
            Controls.Add(labelX1);
            Controls.Add(lblVersion);
            Controls.Add(cmdOk);
            Controls.Add(cmdCancel);
            DoubleBuffered = true;
            Font = new Font("Microsoft Sans Serif", 8.25f);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            HelpButton = true;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FrmSettingsIn";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Tag = "";
            Text = "";
            ((ISupportInitialize)iIso_drill).EndInit();
            ((ISupportInitialize)iso_zout).EndInit();
            ((ISupportInitialize)iso_zair).EndInit();
            groupPanel1.ResumeLayout(false);
            groupPanel1.PerformLayout();
            groupPanel2.ResumeLayout(false);
            groupPanel2.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
