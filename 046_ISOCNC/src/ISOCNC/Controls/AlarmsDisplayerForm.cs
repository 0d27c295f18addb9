/*
 * Dialog that hosts an AlarmsDisplayer. The constructor builds the controls, then Initialize sets
 * the caption from AlarmMessagesManager and hands the alarm list and mask to the displayer.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ISOCNC.Controls
{
    public class AlarmsDisplayerForm : RalneVo.Base.RCPControls.RCPForm
    {
        private AlarmMessagesManager alarmMessageManager;
        private System.ComponentModel.IContainer components;
        private AlarmsDisplayer alarmsDisplayer;

        /// <summary>
        /// Public so it can be called again to rebuild the caption and content; each call creates a
        /// new message manager.
        /// </summary>
        public void Initialize(AlarmsList alarms, AlarmsList.AlarmsMask mask)
        {
            this.alarmMessageManager = new AlarmMessagesManager();

            // Replaces the fixed caption written by InitializeComponent; FormCaption and the
            // window Text both get the same message.
            string formCaption = this.alarmMessageManager.GetMainMessageOf(AlarmMessageCode.DISPLAYER);
            this.FormCaption   = formCaption;
            this.Text          = formCaption;

            this.alarmsDisplayer.Initialize(alarms, mask);
        }

        /// <summary>
        /// Costruttore standard.
        /// </summary>
        public AlarmsDisplayerForm(AlarmsList alarms, AlarmsList.AlarmsMask mask)
        {
            // Must come before Initialize, which uses the alarmsDisplayer created here.
            this.InitializeComponent();
            this.Initialize(alarms, mask);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Inizializzazione degli oggetti base (designer generated code)

        /// <summary>
        /// Metodo di inizializzazione degli oggetti base.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AlarmsDisplayerForm));
            this.alarmsDisplayer = new AlarmsDisplayer();
            
            this.containerPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // AlarmsForm esterno
            // 
            this.containerPanel.Controls.Add(this.alarmsDisplayer);
            this.containerPanel.Size = new System.Drawing.Size(1644, 1240);
            // 
            // alarmsDisplayer
            // 
            this.alarmsDisplayer.BackColor = System.Drawing.Color.Transparent;
            this.alarmsDisplayer.Location = new System.Drawing.Point(3, -1);
            this.alarmsDisplayer.Name = "alarmsDisplayer";
            this.alarmsDisplayer.Size = new System.Drawing.Size(910, 607);
            this.alarmsDisplayer.TabIndex = 0;
            // 
            // AlarmsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(934, 662);
            this.FormCaption = "Messaggi di allarmi";
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "AlarmsForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Messaggi di allarmi";
            this.WindowState = System.Windows.Forms.FormWindowState.Normal;
            this.containerPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion Inizializzazione degli oggetti base (designer generated code)
    }
}
