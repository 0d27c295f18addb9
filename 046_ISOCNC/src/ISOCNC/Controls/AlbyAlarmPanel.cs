/*
 * Shows one alarm as a panel. The message goes in the inherited main message area, and a strip in
 * the inherited related-info area holds the module number, code and generating task name. The
 * constructors build the child controls before any label is touched, then apply palette colors.
 * Initialize passes the alarm to the base class, reapplies the colors and fills the labels, and
 * can run again to show another alarm.
 */
using ISOCNC.ISO;
using System.Windows.Forms;
namespace ISOCNC.Controls
{
    public class AlbyAlarmPanel : AlarmPanel
    {
        #region || FIELDS ||
        private System.ComponentModel.IContainer
              components;
        private Label MessageLabel;
        /// <summary>
        /// Docked left in the related-info strip; holds the "Module:" caption and the module
        /// number.
        /// </summary>
        private Panel MessagePanel;
        private Panel ModuleNumberPanel;
        /// <summary>
        /// Docked right; holds the "T:" caption and the task name, while ModuleNumberPanel fills
        /// the middle with the code caption and value.
        /// </summary>
        private Panel AlarmPanelPanel;
        private Label LabelModuleNumber;
        private Label LabelAlarmPanel;
        private Label LabelEntype;
        private Label LabelEntypeAttribute;
        private Label LabelCode;
        private Label LabelCodeAttribute;
        #endregion
        #region || PROPERTIES ||
        /// <summary>
        /// Casts the inherited relatedAlarm, so this throws InvalidCastException when that field
        /// holds another alarm type.
        /// </summary>
        public AlbyAlarm RelatedAlbyAlarm
        {
            get
            {
                return (AlbyAlarm)relatedAlarm;
            }
        }
        #endregion
        #region || CONSTRUCTOR ||
        public AlbyAlarmPanel()
        {
            InitializeComponent();
            // Replaces the white text color set in the designer with the palette's text color on
            // every label.
            DefineAlarmPanelColors();
        }
        public AlbyAlarmPanel(AlbyAlarm alarm)
            : this()
        {
            this.Initialize(alarm);
        }
        #endregion
        #region || METHODS ||
        public void Initialize(AlbyAlarm alarm)
        {
            base.Initialize(alarm);
            // Runs again on each call, so the labels take whatever color ColorPalette returns at
            // that moment.
            DefineAlarmPanelColors();
            MessageLabel.Text = alarm.Text;
            LabelModuleNumber.Text = alarm.ModuleNumber.ToString();
            LabelCodeAttribute.Text = alarm.Code;
            LabelEntypeAttribute.Text = alarm.GeneratingTaskName;
        }
        #region || PRIVATE METHODS ||
        #region || SIZING ||
        public override System.Drawing.Size Size
        {
            // Only the setter is overridden and it forwards the value unchanged; reads use the
            // inherited getter.
            set
            {
                base.Size = value;
            }
        }
        #endregion
        #region || COLORIZING AND STYLING ||
        private void DefineAlarmPanelColors()
        {
            MessageLabel.ForeColor = ColorPalette.GetTextColor();
            LabelAlarmPanel.ForeColor = ColorPalette.GetTextColor();
            LabelModuleNumber.ForeColor = ColorPalette.GetTextColor();
            LabelCode.ForeColor = ColorPalette.GetTextColor();
            LabelCodeAttribute.ForeColor = ColorPalette.GetTextColor();
            LabelEntype.ForeColor = ColorPalette.GetTextColor();
            LabelEntypeAttribute.ForeColor = ColorPalette.GetTextColor();
        }
        #endregion
        #region || DISPOSAL ||
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }
        #endregion
        #region || COMPONENT DESIGNER GENERATED CODE ||
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.MessageLabel = new System.Windows.Forms.Label();
            this.MessagePanel = new System.Windows.Forms.Panel();
            this.LabelModuleNumber = new System.Windows.Forms.Label();
            this.LabelAlarmPanel = new System.Windows.Forms.Label();
            this.AlarmPanelPanel = new System.Windows.Forms.Panel();
            this.LabelEntypeAttribute = new System.Windows.Forms.Label();
            this.LabelEntype = new System.Windows.Forms.Label();
            this.LabelCodeAttribute = new System.Windows.Forms.Label();
            this.LabelCode = new System.Windows.Forms.Label();
            this.ModuleNumberPanel = new System.Windows.Forms.Panel();
            this.mainMessagesPanel.SuspendLayout();
            this.relatedInfoPanel.SuspendLayout();
            this.MessagePanel.SuspendLayout();
            this.ModuleNumberPanel.SuspendLayout();
            this.AlarmPanelPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainMessagesPanel
            // 
            this.mainMessagesPanel.Controls.Add(this.MessageLabel);
            // 
            // relatedInfoPanel
            // 
            this.relatedInfoPanel.Controls.Add(this.ModuleNumberPanel);
            this.relatedInfoPanel.Controls.Add(this.AlarmPanelPanel);
            this.relatedInfoPanel.Controls.Add(this.MessagePanel);
            // 
            // MessageLabel
            // 
            this.MessageLabel.AutoSize = true;
            this.MessageLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F);
            this.MessageLabel.ForeColor = System.Drawing.Color.White;
            this.MessageLabel.Location = new System.Drawing.Point(4, 4);
            this.MessageLabel.Name = "MessageLabel";
            this.MessageLabel.Size = new System.Drawing.Size(164, 18);
            this.MessageLabel.TabIndex = 0;
            this.MessageLabel.Text = "Message goes here.";
            // 
            // MessagePanel
            // 
            this.MessagePanel.BackColor = System.Drawing.Color.Transparent;
            this.MessagePanel.Controls.Add(this.LabelModuleNumber);
            this.MessagePanel.Controls.Add(this.LabelAlarmPanel);
            this.MessagePanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.MessagePanel.Location = new System.Drawing.Point(0, 0);
            this.MessagePanel.Name = "MessagePanel";
            this.MessagePanel.Size = new System.Drawing.Size(183, 25);
            this.MessagePanel.TabIndex = 0;
            // 
            // LabelModuleNumber
            // 
            this.LabelModuleNumber.AutoSize = true;
            this.LabelModuleNumber.ForeColor = System.Drawing.Color.White;
            this.LabelModuleNumber.Location = new System.Drawing.Point(57, 6);
            this.LabelModuleNumber.Name = "LabelModuleNumber";
            this.LabelModuleNumber.Size = new System.Drawing.Size(10, 13);
            this.LabelModuleNumber.TabIndex = 1;
            this.LabelModuleNumber.Text = "-";
            // 
            // LabelAlarmPanel
            // 
            this.LabelAlarmPanel.AutoSize = true;
            this.LabelAlarmPanel.ForeColor = System.Drawing.Color.White;
            this.LabelAlarmPanel.Location = new System.Drawing.Point(6, 6);
            this.LabelAlarmPanel.Name = "LabelAlarmPanel";
            this.LabelAlarmPanel.Size = new System.Drawing.Size(45, 13);
            this.LabelAlarmPanel.TabIndex = 0;
            this.LabelAlarmPanel.Text = "Module:";
            // 
            // AlarmPanelPanel
            // 
            this.AlarmPanelPanel.BackColor = System.Drawing.Color.Transparent;
            this.AlarmPanelPanel.Controls.Add(this.LabelEntypeAttribute);
            this.AlarmPanelPanel.Controls.Add(this.LabelEntype);
            this.AlarmPanelPanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.AlarmPanelPanel.Location = new System.Drawing.Point(432, 0);
            this.AlarmPanelPanel.Name = "AlarmPanelPanel";
            this.AlarmPanelPanel.Size = new System.Drawing.Size(183, 25);
            this.AlarmPanelPanel.TabIndex = 1;
            // 
            // LabelEntypeAttribute
            // 
            this.LabelEntypeAttribute.AutoSize = true;
            this.LabelEntypeAttribute.ForeColor = System.Drawing.Color.White;
            this.LabelEntypeAttribute.Location = new System.Drawing.Point(43, 6);
            this.LabelEntypeAttribute.Name = "LabelEntypeAttribute";
            this.LabelEntypeAttribute.Size = new System.Drawing.Size(10, 13);
            this.LabelEntypeAttribute.TabIndex = 3;
            this.LabelEntypeAttribute.Text = "-";
            // 
            // LabelEntype
            // 
            this.LabelEntype.AutoSize = true;
            this.LabelEntype.ForeColor = System.Drawing.Color.White;
            this.LabelEntype.Location = new System.Drawing.Point(6, 6);
            this.LabelEntype.Name = "LabelEntype";
            this.LabelEntype.Size = new System.Drawing.Size(34, 13);
            this.LabelEntype.TabIndex = 2;
            this.LabelEntype.Text = "  T:";
            // 
            // LabelCodeAttribute
            // 
            this.LabelCodeAttribute.AutoSize = true;
            this.LabelCodeAttribute.ForeColor = System.Drawing.Color.White;
            this.LabelCodeAttribute.Location = new System.Drawing.Point(45, 6);
            this.LabelCodeAttribute.Name = "LabelCodeAttribute";
            this.LabelCodeAttribute.Size = new System.Drawing.Size(10, 13);
            this.LabelCodeAttribute.TabIndex = 2;
            this.LabelCodeAttribute.Text = "-";
            // 
            // LabelCode
            // 
            this.LabelCode.AutoSize = true;
            this.LabelCode.ForeColor = System.Drawing.Color.White;
            this.LabelCode.Location = new System.Drawing.Point(6, 6);
            this.LabelCode.Name = "LabelCode";
            this.LabelCode.Size = new System.Drawing.Size(35, 13);
            this.LabelCode.TabIndex = 1;
            this.LabelCode.Text = "Code:";
            // 
            // ModuleNumberPanel
            // 
            this.ModuleNumberPanel.BackColor = System.Drawing.Color.Transparent;
            this.ModuleNumberPanel.Controls.Add(this.LabelCodeAttribute);
            this.ModuleNumberPanel.Controls.Add(this.LabelCode);
            this.ModuleNumberPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ModuleNumberPanel.Location = new System.Drawing.Point(183, 0);
            this.ModuleNumberPanel.Name = "ModuleNumberPanel";
            this.ModuleNumberPanel.Size = new System.Drawing.Size(249, 25);
            this.ModuleNumberPanel.TabIndex = 2;
            // 
            // AlbyAlarmPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "AlbyAlarmPanel";
            this.mainMessagesPanel.ResumeLayout(false);
            this.mainMessagesPanel.PerformLayout();
            this.relatedInfoPanel.ResumeLayout(false);
            this.MessagePanel.ResumeLayout(false);
            this.MessagePanel.PerformLayout();
            this.ModuleNumberPanel.ResumeLayout(false);
            this.ModuleNumberPanel.PerformLayout();
            this.AlarmPanelPanel.ResumeLayout(false);
            this.AlarmPanelPanel.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
        #endregion
        #endregion
    }
}
