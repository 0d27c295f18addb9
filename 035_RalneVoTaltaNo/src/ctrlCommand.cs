/*
 * A WinForms user control that keeps a read-only log of command messages, with a status-bar label
 * that echoes the current command and a side bar holding copy and clear buttons. ReportCommand
 * appends to the log, can clear it first, and colours request messages red. It also rebuilds the
 * label when either of two CommonSet flags is set. Initialize resets the log and label and
 * translates the bar items through CommonSet.LeggiMessaggio. Both buttons are enabled only while
 * the log holds text.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using RalneVo.CadLibrary.v2;

namespace RalneVo.TaltaNo
{
    public class ctrlCommand : UserControl
    {
        /// <summary>
        /// The label's back colour, captured after InitializeComponent so it can be restored
        /// whenever the label becomes empty.
        /// </summary>
        Color colorBack;
        private IContainer components;
        private Bar barGeo;
        private ButtonItem qidBtnXYZ;
        private LabelItem oneCommand;
        private Bar barCommand;
        private ButtonItem btnDelAll;
        private RichTextBox dataCommand;
        private ButtonItem btnCopy;

        public ctrlCommand()
        {
            InitializeComponent();
            
            btnCopy.Click += btnCopy_Click;
            btnDelAll.Click += btnDelAll_Click;
            
            dataCommand.ContextMenuStrip = new ContextMenuStrip();
            dataCommand.ScrollBars = RichTextBoxScrollBars.Both;
            dataCommand.Text = string.Empty;

            oneCommand.Text = string.Empty;
            colorBack = oneCommand.BackColor;
        }
        internal void Initialize()
        {
            RightToLeft = CommonSet.mRightToLeft;
            TabStop = false;

            dataCommand.Text = string.Empty;
            oneCommand.BackColor = colorBack;
            oneCommand.Text = string.Empty;
            for (int i = 0; i < barCommand.Items.Count; i++)
            {
                // Text and tooltip are replaced in place, so a second call to Initialize passes
                // already-translated text back into LeggiMessaggio.
                barCommand.Items[i].Text = CommonSet.LeggiMessaggio(barCommand.Items[i].Text, true);
                barCommand.Items[i].Tooltip = CommonSet.LeggiMessaggio(barCommand.Items[i].Tooltip, true);

            }
            btnCopy.Enabled = false;
            btnDelAll.Enabled = false;
        }
        internal void ReportCommand(string cMessage, bool cReset = false, bool cAdd = false, bool cReq = false)
        {
            if (cReset)
            {
                dataCommand.Text = string.Empty;
            }
            if (!string.IsNullOrEmpty(cMessage))
            {
                // A plain call starts a new line: appending "B" to "A" gives "A\r\nB", while cAdd
                // gives "AB" and cReset gives just "B".
                if (!cReset && !cAdd)
                {
                    // riga vuota dopo primo colpo mouse
                    dataCommand.Text += "\r\n";
                }
                if (!cReq)
                {
                    dataCommand.Text += CommonSet.mRealRTL ? cMessage.Replace(CommonSet.rleChar.ToString(), "") : cMessage;
                    dataCommand.SelectionStart = dataCommand.TextLength;
                }
                else
                {
                    // The old length marks where the new text begins, so only that text is
                    // selected and turned red. The caret is then left at the start of the request.
                    int selStart = dataCommand.TextLength;
                    dataCommand.Text += CommonSet.mRealRTL ? cMessage.Replace(CommonSet.rleChar.ToString(), "") : cMessage;
                    dataCommand.SelectionStart = selStart;
                    dataCommand.SelectionLength = cMessage.Length;
                    dataCommand.SelectionColor = Color.Red;
                }
                dataCommand.ScrollToCaret();
            }
            if (!CommonSet.mbIsCommandXY && !CommonSet.mbApprendiQuotaXY)
            {
                oneCommand.Text = string.Empty;
            }
            else
            {
                // While echoing is on, cAdd extends the label's text, and any other call replaces
                // it.
                if (cReset || !cAdd)
                {
                    oneCommand.Text = string.Empty;
                }
                if (!string.IsNullOrEmpty(cMessage))
                {
                    oneCommand.Text += (CommonSet.mRealRTL ? cMessage.Replace(CommonSet.rleChar.ToString(), "") : cMessage);
                }
            }
            oneCommand.BackColor = string.IsNullOrEmpty(oneCommand.Text) ? colorBack : Color.Yellow;
            btnCopy.Enabled = dataCommand.Text.Length > 0;
            btnDelAll.Enabled = dataCommand.Text.Length > 0;

        }
        private void btnDelAll_Click(object sender, EventArgs e)
        {
            dataCommand.Text = string.Empty;
            btnCopy.Enabled = false;
            btnDelAll.Enabled = false;
        }
        private void btnCopy_Click(object sender, EventArgs e)
        {
            // Clipboard.SetText throws on an empty string, so the copy happens only when the log
            // holds text.
            if (dataCommand.Text.Length > 0)
            {
                Clipboard.SetText(dataCommand.Text);
            }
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
        /// The bars are added after dataCommand, so they dock first: barCommand takes the left
        /// edge, barGeo the bottom, and dataCommand fills what is left.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ctrlCommand));
            barGeo = new Bar();
            qidBtnXYZ = new ButtonItem();
            oneCommand = new LabelItem();
            barCommand = new Bar();
            btnDelAll = new ButtonItem();
            dataCommand = new RichTextBox();
            btnCopy = new ButtonItem();
            ((ISupportInitialize)barGeo).BeginInit();
            ((ISupportInitialize)barCommand).BeginInit();
            SuspendLayout();
            // 
            // barGeo
            // 
            barGeo.AccessibleRole = AccessibleRole.StatusBar;
            barGeo.AntiAlias = true;
            barGeo.BarType = eBarType.StatusBar;
            barGeo.CanCustomize = false;
            barGeo.CanDockBottom = false;
            barGeo.CanDockLeft = false;
            barGeo.CanDockRight = false;
            barGeo.CanDockTab = false;
            barGeo.Dock = DockStyle.Bottom;
            barGeo.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            barGeo.Items.AddRange(new BaseItem[] { qidBtnXYZ, oneCommand });
            barGeo.Location = new Point(28, 208);
            barGeo.Name = "barGeo";
            barGeo.RoundCorners = false;
            barGeo.Size = new Size(638, 25);
            barGeo.Stretch = true;
            barGeo.Style = eDotNetBarStyle.StyleManagerControlled;
            barGeo.TabIndex = 29;
            barGeo.TabStop = false;
            // 
            // qidBtnXYZ
            // 
            qidBtnXYZ.DisabledImage = (Image)resources.GetObject("qidBtnXYZ.DisabledImage");
            qidBtnXYZ.Enabled = false;
            qidBtnXYZ.Image = (Image)resources.GetObject("qidBtnXYZ.Image");
            qidBtnXYZ.Name = "qidBtnXYZ";
            // 
            // oneCommand
            // 
            oneCommand.BackColor = SystemColors.Window;
            oneCommand.BorderType = eBorderType.SingleLine;
            oneCommand.ForeColor = SystemColors.WindowText;
            oneCommand.ImagePosition = eImagePosition.Right;
            oneCommand.Name = "oneCommand";
            oneCommand.SingleLineColor = Color.FromArgb(59, 97, 156);
            oneCommand.Stretch = true;
            // 
            // barCommand
            // 
            barCommand.AntiAlias = true;
            barCommand.CanAutoHide = false;
            barCommand.CanCustomize = false;
            barCommand.CanDockBottom = false;
            barCommand.CanDockLeft = false;
            barCommand.CanDockTab = false;
            barCommand.CanDockTop = false;
            barCommand.CanReorderTabs = false;
            barCommand.Dock = DockStyle.Left;
            barCommand.DockOrientation = eOrientation.Vertical;
            barCommand.Items.AddRange(new BaseItem[] { btnCopy, btnDelAll });
            barCommand.Location = new Point(0, 0);
            barCommand.Name = "barCommand";
            barCommand.RoundCorners = false;
            barCommand.Size = new Size(28, 233);
            barCommand.Stretch = true;
            barCommand.Style = eDotNetBarStyle.StyleManagerControlled;
            barCommand.TabIndex = 30;
            barCommand.TabStop = false;
            // 
            // btnDelAll
            // 
            btnDelAll.Image = (Image)resources.GetObject("btnDelAll.Image");
            btnDelAll.Name = "btnDelAll";
            btnDelAll.Tooltip = "Delete all";
            // 
            // dataCommand
            // 
            dataCommand.BorderStyle = BorderStyle.FixedSingle;
            dataCommand.Dock = DockStyle.Fill;
            dataCommand.HideSelection = false;
            dataCommand.Location = new Point(28, 0);
            dataCommand.Name = "dataCommand";
            dataCommand.ReadOnly = true;
            dataCommand.ShortcutsEnabled = false;
            dataCommand.Size = new Size(638, 208);
            dataCommand.TabIndex = 27;
            dataCommand.Text = string.Empty;
            dataCommand.WordWrap = false;
            // 
            // btnCopy
            // 
            btnCopy.Image = (Image)resources.GetObject("btnCopy.Image");
            btnCopy.Name = "btnCopy";
            btnCopy.Tooltip = "Copy";
            // 
            // ctrlCommand
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(dataCommand);
            Controls.Add(barGeo);
            Controls.Add(barCommand);
            Font = new Font("Segoe UI", 8.25F);
            Name = "ctrlCommand";
            Size = new Size(666, 233);
            ((ISupportInitialize)barGeo).EndInit();
            ((ISupportInitialize)barCommand).EndInit();
            ResumeLayout(false);
        }
    }
}
