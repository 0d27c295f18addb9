using System.Drawing;
using System.Windows.Forms;

using ISOCNC.Controls.Properties;

using RalneVo.Base.RCPControls;
using RalneVo.Base.RCPControls.Buttons;

namespace ISOCNC.Controls
{
    public partial class AlarmsDisplayer
    {
        private System.ComponentModel.IContainer components = null;

        private RoundedCornersPanel alarmsPanelHolderFrame;
        private RoundedCornersPanel alarmsPanelHolder;
        private Panel AlarmsPanelHolderShadow;
        private RoundedCornersPanel buttonsPanel;
        private RCPTextAndImageButton isoAlarmButton;
        private RCPTextAndImageButton albyMessagesButton;
        private RCPTextAndImageButton albyCycleErrorsButton;
        private RCPTextAndImageButton albySystemErrorsButton;
        private RCPTextAndImageButton eraseAllAlarmsButton;
        private RoundedCornersPanel scrollButtonsPanel;
        private RCPImageButton scrollUpButton;
        private RCPImageButton scrollDownButton;


        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AlarmsDisplayer));
            this.buttonsPanel = new RoundedCornersPanel();
            this.eraseAllAlarmsButton = new RCPTextAndImageButton();
            this.albySystemErrorsButton = new RCPTextAndImageButton();
            this.albyCycleErrorsButton = new RCPTextAndImageButton();
            this.albyMessagesButton = new RCPTextAndImageButton();
            this.isoAlarmButton = new RCPTextAndImageButton();
            this.scrollButtonsPanel = new RoundedCornersPanel();
            this.scrollDownButton = new RCPImageButton();
            this.scrollUpButton = new RCPImageButton();
            this.alarmsPanelHolderFrame = new RoundedCornersPanel();
            this.alarmsPanelHolder = new RoundedCornersPanel();
            this.AlarmsPanelHolderShadow = new Panel();
            this.buttonsPanel.SuspendLayout();
            this.scrollButtonsPanel.SuspendLayout();
            this.alarmsPanelHolderFrame.SuspendLayout();
            this.alarmsPanelHolder.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonsPanel
            // 
            this.buttonsPanel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.buttonsPanel.Background.Color2 = Color.LightGray;
            this.buttonsPanel.Controls.Add(this.eraseAllAlarmsButton);
            this.buttonsPanel.Controls.Add(this.albySystemErrorsButton);
            this.buttonsPanel.Controls.Add(this.albyCycleErrorsButton);
            this.buttonsPanel.Controls.Add(this.albyMessagesButton);
            this.buttonsPanel.Controls.Add(this.isoAlarmButton);
            this.buttonsPanel.Location = new Point(3, 502);
            this.buttonsPanel.Name = "";
            this.buttonsPanel.Size = new Size(735, 76);
            this.buttonsPanel.TabIndex = 0;
            // 
            // eraseAllAlarmsButton
            // 
            this.eraseAllAlarmsButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.eraseAllAlarmsButton.Background.Color1 = Color.FromArgb(7, 91, 160);
            this.eraseAllAlarmsButton.Background.Color2 = Color.FromArgb(6, 78, 136);
            this.eraseAllAlarmsButton.DisabledButtonImage = (Image)resources.GetObject("");
            this.eraseAllAlarmsButton.ImageStatus = RCPTextAndImageButton.ImageActivationStatus.Enabled;
            this.eraseAllAlarmsButton.IsON = false;
            this.eraseAllAlarmsButton.Location = new Point(633, 3);
            this.eraseAllAlarmsButton.Name = "";
            this.eraseAllAlarmsButton.OFFImage = (Image)resources.GetObject("");
            this.eraseAllAlarmsButton.ONImage = (Image)resources.GetObject("");
            this.eraseAllAlarmsButton.Padding = new Padding(2);
            this.eraseAllAlarmsButton.Size = new Size(96, 70);
            this.eraseAllAlarmsButton.TabIndex = 4;
            this.eraseAllAlarmsButton.TextAlign = ContentAlignment.MiddleRight;
            this.eraseAllAlarmsButton.TextContent = "";
            this.eraseAllAlarmsButton.TextFont = new Font("", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.eraseAllAlarmsButton.MouseDown += new MouseEventHandler(this.OnEraseAllAlarmsButtonClicked);
            // 
            // albySystemErrorsButton
            // 
            this.albySystemErrorsButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.albySystemErrorsButton.Background.Color1 = Color.FromArgb(7, 91, 160);
            this.albySystemErrorsButton.Background.Color2 = Color.FromArgb(6, 78, 136);
            this.albySystemErrorsButton.DisabledButtonImage = Resources.FilterButtonOffImage;
            this.albySystemErrorsButton.ImageStatus = RCPTextAndImageButton.ImageActivationStatus.Enabled;
            this.albySystemErrorsButton.IsON = false;
            this.albySystemErrorsButton.Location = new Point(312, 3);
            this.albySystemErrorsButton.Name = "";
            this.albySystemErrorsButton.OFFImage = Resources.FilterButtonOffImage;
            this.albySystemErrorsButton.ONImage = Resources.FilterButtonOnImage;
            this.albySystemErrorsButton.Padding = new Padding(2);
            this.albySystemErrorsButton.Size = new Size(96, 70);
            this.albySystemErrorsButton.TabIndex = 3;
            this.albySystemErrorsButton.TextAlign = ContentAlignment.MiddleRight;
            this.albySystemErrorsButton.TextContent = "";
            this.albySystemErrorsButton.TextFont = new Font("", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.albySystemErrorsButton.MouseDown += new MouseEventHandler(this.OnAlbySystemErrorsButtonClicked);
            // 
            // albyCycleErrorsButton
            // 
            this.albyCycleErrorsButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.albyCycleErrorsButton.Background.Color1 = Color.FromArgb(7, 91, 160);
            this.albyCycleErrorsButton.Background.Color2 = Color.FromArgb(6, 78, 136);
            this.albyCycleErrorsButton.DisabledButtonImage = Resources.FilterButtonOffImage;
            this.albyCycleErrorsButton.ImageStatus = RCPTextAndImageButton.ImageActivationStatus.Enabled;
            this.albyCycleErrorsButton.IsON = false;
            this.albyCycleErrorsButton.Location = new Point(210, 3);
            this.albyCycleErrorsButton.Name = "";
            this.albyCycleErrorsButton.OFFImage = Resources.FilterButtonOffImage;
            this.albyCycleErrorsButton.ONImage = Resources.FilterButtonOnImage;
            this.albyCycleErrorsButton.Padding = new Padding(2);
            this.albyCycleErrorsButton.Size = new Size(96, 70);
            this.albyCycleErrorsButton.TabIndex = 2;
            this.albyCycleErrorsButton.TextAlign = ContentAlignment.MiddleRight;
            this.albyCycleErrorsButton.TextContent = "";
            this.albyCycleErrorsButton.TextFont = new Font("", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.albyCycleErrorsButton.MouseDown += new MouseEventHandler(this.OnAlbyCycleErrorsButtonClicked);
            // 
            // albyMessagesButton
            // 
            this.albyMessagesButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.albyMessagesButton.Background.Color1 = Color.FromArgb(7, 91, 160);
            this.albyMessagesButton.Background.Color2 = Color.FromArgb(6, 78, 136);
            this.albyMessagesButton.DisabledButtonImage = Resources.FilterButtonOffImage;
            this.albyMessagesButton.ImageStatus = RCPTextAndImageButton.ImageActivationStatus.Enabled;
            this.albyMessagesButton.IsON = false;
            this.albyMessagesButton.Location = new Point(108, 3);
            this.albyMessagesButton.Name = "";
            this.albyMessagesButton.OFFImage = Resources.FilterButtonOffImage;
            this.albyMessagesButton.ONImage = Resources.FilterButtonOnImage;
            this.albyMessagesButton.Padding = new Padding(2);
            this.albyMessagesButton.Size = new Size(96, 70);
            this.albyMessagesButton.TabIndex = 1;
            this.albyMessagesButton.TextAlign = ContentAlignment.MiddleRight;
            this.albyMessagesButton.TextContent = "";
            this.albyMessagesButton.TextFont = new Font("", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.albyMessagesButton.MouseDown += new MouseEventHandler(this.OnAlbyMessagesButtonClicked);
            // 
            // isoAlarmButton
            // 
            this.isoAlarmButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.isoAlarmButton.Background.Color1 = Color.FromArgb(7, 91, 160);
            this.isoAlarmButton.Background.Color2 = Color.FromArgb(6, 78, 136);
            this.isoAlarmButton.DisabledButtonImage = Resources.FilterButtonOffImage;
            this.isoAlarmButton.ImageStatus = RCPTextAndImageButton.ImageActivationStatus.Enabled;
            this.isoAlarmButton.IsON = false;
            this.isoAlarmButton.Location = new Point(6, 3);
            this.isoAlarmButton.Name = "";
            this.isoAlarmButton.OFFImage = Resources.FilterButtonOffImage;
            this.isoAlarmButton.ONImage = Resources.FilterButtonOnImage;
            this.isoAlarmButton.Padding = new Padding(2);
            this.isoAlarmButton.Size = new Size(96, 70);
            this.isoAlarmButton.TabIndex = 0;
            this.isoAlarmButton.TextAlign = ContentAlignment.MiddleRight;
            this.isoAlarmButton.TextContent = "";
            this.isoAlarmButton.TextFont = new Font("", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.isoAlarmButton.MouseDown += new MouseEventHandler(this.OnISOAlarmButtonClicked);
            // 
            // scrollButtonsPanel
            // 
            this.scrollButtonsPanel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
            this.scrollButtonsPanel.BackColor = Color.Transparent;
            this.scrollButtonsPanel.Background.Color1 = Color.LightGray;
            this.scrollButtonsPanel.Background.Color2 = Color.LightGray;
            this.scrollButtonsPanel.Controls.Add(this.scrollDownButton);
            this.scrollButtonsPanel.Controls.Add(this.scrollUpButton);
            this.scrollButtonsPanel.Location = new Point(741, 3);
            this.scrollButtonsPanel.Name = "";
            this.scrollButtonsPanel.Size = new Size(59, 575);
            this.scrollButtonsPanel.TabIndex = 1;
            // 
            // scrollDownButton
            // 
            this.scrollDownButton.Background.Color1 = Color.FromArgb(7, 91, 160);
            this.scrollDownButton.Background.Color2 = Color.FromArgb(6, 78, 136);
            this.scrollDownButton.Image = (Image)resources.GetObject("");
            this.scrollDownButton.Location = new Point(3, 263);
            this.scrollDownButton.Name = "";
            this.scrollDownButton.Padding = new Padding(2);
            this.scrollDownButton.PressedButtonImageReductionFactor = 0.9;
            this.scrollDownButton.ReleasedButtonImageReductionFactor = 0.8;
            this.scrollDownButton.Size = new Size(53, 58);
            this.scrollDownButton.TabIndex = 1;
            this.scrollDownButton.MouseDown += new MouseEventHandler(this.OnScrollAlarmsListButtonDownClicked);
            // 
            // scrollUpButton
            // 
            this.scrollUpButton.Background.Color1 = Color.FromArgb(7, 91, 160);
            this.scrollUpButton.Background.Color2 = Color.FromArgb(6, 78, 136);
            this.scrollUpButton.Image = (Image)resources.GetObject("");
            this.scrollUpButton.Location = new Point(3, 199);
            this.scrollUpButton.Name = "";
            this.scrollUpButton.Padding = new Padding(2);
            this.scrollUpButton.PressedButtonImageReductionFactor = 0.9;
            this.scrollUpButton.ReleasedButtonImageReductionFactor = 0.8;
            this.scrollUpButton.Size = new Size(53, 58);
            this.scrollUpButton.TabIndex = 0;
            this.scrollUpButton.MouseDown += new MouseEventHandler(this.OnScrollAlarmsListButtonClicked);
            // 
            // alarmsPanelHolderFrame
            // 
            this.alarmsPanelHolderFrame.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.alarmsPanelHolderFrame.Background.Color1 = Color.Gray;
            this.alarmsPanelHolderFrame.Controls.Add(this.alarmsPanelHolder);
            this.alarmsPanelHolderFrame.Location = new Point(3, 3);
            this.alarmsPanelHolderFrame.Name = "";
            this.alarmsPanelHolderFrame.RoundedCornerRadiusOfCurvature = 5;
            this.alarmsPanelHolderFrame.Size = new Size(735, 496);
            this.alarmsPanelHolderFrame.TabIndex = 2;
            // 
            // alarmsPanelHolder
            // 
            this.alarmsPanelHolder.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.alarmsPanelHolder.Background.Color2 = Color.LightGray;
            this.alarmsPanelHolder.Controls.Add(this.AlarmsPanelHolderShadow);
            this.alarmsPanelHolder.Location = new Point(3, 3);
            this.alarmsPanelHolder.Name = "";
            this.alarmsPanelHolder.RoundedCornerRadiusOfCurvature = 5;
            this.alarmsPanelHolder.Size = new Size(729, 490);
            this.alarmsPanelHolder.TabIndex = 0;
            // 
            // AlarmsPanelHolderShadow
            // 
            this.AlarmsPanelHolderShadow.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.AlarmsPanelHolderShadow.BackColor = Color.Transparent;
            this.AlarmsPanelHolderShadow.Location = new Point(3, 3);
            this.AlarmsPanelHolderShadow.Name = "";
            this.AlarmsPanelHolderShadow.Size = new Size(723, 484);
            this.AlarmsPanelHolderShadow.TabIndex = 0;
            // 
            // AlarmsDisplayer
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Transparent;
            this.Controls.Add(this.alarmsPanelHolderFrame);
            this.Controls.Add(this.scrollButtonsPanel);
            this.Controls.Add(this.buttonsPanel);
            this.Name = "";
            this.Size = new Size(803, 581);
            this.buttonsPanel.ResumeLayout(false);
            this.scrollButtonsPanel.ResumeLayout(false);
            this.alarmsPanelHolderFrame.ResumeLayout(false);
            this.alarmsPanelHolder.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
