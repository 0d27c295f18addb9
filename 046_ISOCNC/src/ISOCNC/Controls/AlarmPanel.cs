/*
 * Shows one alarm as a coloured rounded card with a timestamp and a dismiss button. Initialize
 * takes an Alarm, writes its time into the timestamp label and maps its concrete kind to an
 * AlarmPanelType. The AlarmType setter then looks up a shared colour pair in AlarmStyles and
 * repaints the card. Pressing the dismiss button only raises AlarmDeletionRequested with the panel
 * as sender, so removing the alarm is left to subscribers.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ISOCNC;
using ISOCNC.ISO;
using ISOCNC.ISO.Errors;
using RalneVo.Base.AlbatrosOLEInterface;
using RalneVo.Base.RCPControls;
using RalneVo.Base.RCPControls.Buttons;
using System.Runtime.CompilerServices;

namespace ISOCNC.Controls
{
    public partial class AlarmPanel : UserControl
    {
        public enum AlarmPanelType
        {
            Undefined,
            AlbyMessage,
            AlbyCycleError,
            AlbySystemError,
            ISOError
        }

        /// <summary>
        /// Stays null from the constructor until Initialize stores the alarm; it is protected so
        /// derived panels can read it.
        /// </summary>
        protected Alarm relatedAlarm;

        private AlarmPanelType alarmType;
        /// <summary>
        /// Kept in step with alarmType by the constructor and the AlarmType setter; it points at
        /// one of the shared AlarmStyles instances.
        /// </summary>
        internal AlarmStyles.ColorPair currentStyle;

        private event AlarmDeletionRequestedHandler alarmDeletionRequested;

/// <summary>
/// The alarm must not be null, since its Time is read before any type check. Any alarm that is not
/// an AlbyAlarm, not only ISOErrorAlarm, is shown as ISOError.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)] public void Initialize(Alarm alarm)
        {
            // Impostazione dell'istante dell'allarme
            relatedAlarm = alarm;
            AlarmInstant = alarm.Time;

            // Alby o ISO?
            AlbyAlarm alAlarm = alarm as AlbyAlarm;
            if (alAlarm != null)
            {
                // Alby
                switch (alAlarm.Type)
                {
                    // An Alby type outside these three cases returns without touching AlarmType,
                    // so a fresh panel stays Undefined and keeps the black default style.
                    default:
                        return;

                    case AlbyAlarmType.Generic:
                        AlarmType = AlarmPanelType.AlbyMessage;
                        return;
                    case AlbyAlarmType.SystemError:
                        AlarmType = AlarmPanelType.AlbySystemError;
                        return;
                    case AlbyAlarmType.CycleError:
                        AlarmType = AlarmPanelType.AlbyCycleError;
                        return;
                }
            }
            else
            {
                // ISO
                AlarmType = AlarmPanelType.ISOError;
            }

        }

[Description("La tipologia di allarme.")]
        [Category("Appearance")]
        [DefaultValue(typeof(AlarmPanelType), "Undefined")]
        public AlarmPanelType AlarmType
        {[MethodImpl(MethodImplOptions.NoInlining)] get { return alarmType; }[MethodImpl(MethodImplOptions.NoInlining)] set
            {
                // Setting the same value again skips the colour update below, so restyling happens
                // only on a real change.
                if (alarmType == value)
                {
                    return;
                }

                alarmType = value;
                // This must come after the field assignment, because GetColorSchemeFromType reads
                // alarmType rather than the new value. For example, AlbyCycleError gives a yellow
                // back colour and a white fore colour.
                currentStyle = GetColorSchemeFromType();
                roundedCornersPanel1.Background.Color1 = currentStyle.FirstColor();
                // Both background colours get the pair's first colour, so the card is painted in a
                // single back colour.
                roundedCornersPanel1.Background.Color2 = currentStyle.FirstColor();
                labelInstant.ForeColor = currentStyle.SecondColor();

                // At design time the control is redrawn by hand so the property grid change shows
                // at once.
                if (DesignMode)
                {
                    Invalidate();
                }

            }
        }

        public DateTime AlarmInstant
        {
// The property is write-only: the time is only formatted into the label text, and the DateTime is
// not kept.
[MethodImpl(MethodImplOptions.NoInlining)] set
            {
                labelInstant.Text = value.ToString(Util.ResUtil.Language.RES_DATE_TIME_FORMAT_C2);
            }
        }

        public new virtual Size Size
        {
            // Nascondimento del codice di disegno grafico che porterebbe in questo modo 
            // a ridisegnare il controllo (e "sbudellarlo")

[MethodImpl(MethodImplOptions.NoInlining)] get
            {
                return base.Size;
            }

[MethodImpl(MethodImplOptions.NoInlining)] set
            {
                base.Size = value;
            }
        }

[Description("Se l'allarme è cancellabile dall'utente medainte la pressione dell'apposito pulsante presente sul pannello.")]
        [Category("Appearance")]
        [DefaultValue(typeof(bool), "true")]
        public bool UserErasable
        {[MethodImpl(MethodImplOptions.NoInlining)] get { return buttonDismissError.Enabled; }[MethodImpl(MethodImplOptions.NoInlining)] set
            {
                buttonDismissError.Enabled = value;
                if (DesignMode)
                {
                    Invalidate();
                }
            }
        }

        #region Nested datatypes

        internal static class AlarmStyles
        {
            internal static ColorPair DefaultStyle;
            internal static ColorPair AlbyMessageStyle;
            internal static ColorPair AlbyCycleErrorStyle;
            internal static ColorPair AlbySystemErrorStyle;
            internal static ColorPair IsoErrorStyle;

/// <summary>
/// Each style is built once and shared by every panel. ColorPair sets its colours only in its
/// constructor, so the shared instances do not change.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)] static AlarmStyles()
            {
                DefaultStyle = new ColorPair(Color.Black, Color.White);
                AlbyMessageStyle = new ColorPair(Color.FromArgb(0, 192, 0), Color.White);
                AlbyCycleErrorStyle = new ColorPair(Color.Yellow, Color.White);
                AlbySystemErrorStyle = new ColorPair(Color.Red, Color.White);
                IsoErrorStyle = new ColorPair(Color.Blue, Color.White);
            }

            // Questo tipo ha lo scopo di racchiudere in maniera opportuna uno schema di colori, composto da
            // colore di sfondo e colore di primo piano (testo), in maniera tale da poterlo creare "al volo"
            // nelle istruzioni switch che ne fanno successivo uso ed evitarne la distruzione successiva. 
            internal class ColorPair
            {
                private Color colBack;
                private Color colFore;

[MethodImpl(MethodImplOptions.NoInlining)] public Color FirstColor() { return colBack; }
[MethodImpl(MethodImplOptions.NoInlining)] public Color SecondColor() { return colFore; }



[MethodImpl(MethodImplOptions.NoInlining)] internal ColorPair(Color cb, Color cf)
                {
                    colBack = cb;
                    colFore = cf;
                }

[MethodImpl(MethodImplOptions.NoInlining)] public override string ToString()
                {
                    return "Back: " + colBack.Name + ", Fore: " + colFore.Name;
                }
            }
        }

        #endregion

/// <summary>
/// The field is set directly to Undefined, which bypasses the AlarmType setter and its equality
/// shortcut. For that reason the default style is applied here by hand, through BackColor instead
/// of Background.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)] public AlarmPanel()
        {
            InitializeComponent();

            relatedAlarm = null;
            alarmType = AlarmPanelType.Undefined;
            currentStyle = GetColorSchemeFromType();
            roundedCornersPanel1.BackColor = currentStyle.FirstColor();
            labelInstant.ForeColor = currentStyle.SecondColor();

        }

[MethodImpl(MethodImplOptions.NoInlining)] private AlarmStyles.ColorPair GetColorSchemeFromType()
        {
            // Any value not listed here, including Undefined, falls back to DefaultStyle (black on
            // white).
            switch (alarmType)
            {
                case AlarmPanelType.ISOError:
                    return AlarmStyles.IsoErrorStyle;

                case AlarmPanelType.AlbyMessage:
                    return AlarmStyles.AlbyMessageStyle;

                case AlarmPanelType.AlbyCycleError:
                    return AlarmStyles.AlbyCycleErrorStyle;

                case AlarmPanelType.AlbySystemError:
                    return AlarmStyles.AlbySystemErrorStyle;

                default:
                    return AlarmStyles.DefaultStyle;
            }
        }

        public event AlarmDeletionRequestedHandler AlarmDeletionRequested
        {[MethodImpl(MethodImplOptions.NoInlining)] add
            {
                alarmDeletionRequested += value;
            }[MethodImpl(MethodImplOptions.NoInlining)] remove
            {
                alarmDeletionRequested -= value;
            }
        }

[MethodImpl(MethodImplOptions.NoInlining)] void buttonDismissError_Click(object sender, MouseEventArgs e)
        {
            // The check avoids a null invocation when no handler is attached. The handler is wired
            // to the button's MouseDown in InitializeComponent, so it fires on press rather than
            // on click.
            if (alarmDeletionRequested != null)
            {
                alarmDeletionRequested(this, e);
            }
        }

[MethodImpl(MethodImplOptions.NoInlining)] protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

/// <summary>
/// The layout nests a rounded card, then mainPanel, then three panels inside it. datePanel is
/// docked at the bottom and holds the timestamp label. rightPanel fills the rest and holds the
/// dismiss button, anchored top-right.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)] private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AlarmPanel));
            this.roundedCornersPanel1 = new RalneVo.Base.RCPControls.RoundedCornersPanel();
            this.mainPanel = new System.Windows.Forms.Panel();
            this.mainMessagesPanel = new System.Windows.Forms.Panel();
            this.datePanel = new System.Windows.Forms.Panel();
            this.relatedInfoPanel = new System.Windows.Forms.Panel();
            this.labelInstant = new System.Windows.Forms.Label();
            this.rightPanel = new System.Windows.Forms.Panel();
            this.buttonDismissError = new RalneVo.Base.RCPControls.Buttons.RCPImageButton();
            this.roundedCornersPanel1.SuspendLayout();
            this.mainPanel.SuspendLayout();
            this.datePanel.SuspendLayout();
            this.rightPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // roundedCornersPanel1
            // 
            this.roundedCornersPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.roundedCornersPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.roundedCornersPanel1.Border.Color = System.Drawing.SystemColors.WindowFrame;
            this.roundedCornersPanel1.Controls.Add(this.mainPanel);
            this.roundedCornersPanel1.Location = new System.Drawing.Point(0, 0);
            this.roundedCornersPanel1.Name = "roundedCornersPanel1";
            this.roundedCornersPanel1.RoundedCornerRadiusOfCurvature = ((ushort)(5));
            this.roundedCornersPanel1.Size = new System.Drawing.Size(739, 92);
            this.roundedCornersPanel1.TabIndex = 0;
            // 
            // mainPanel
            // 
            this.mainPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.mainPanel.Controls.Add(this.mainMessagesPanel);
            this.mainPanel.Controls.Add(this.datePanel);
            this.mainPanel.Controls.Add(this.rightPanel);
            this.mainPanel.Location = new System.Drawing.Point(3, 3);
            this.mainPanel.Name = "mainPanel";
            this.mainPanel.Size = new System.Drawing.Size(733, 86);
            this.mainPanel.TabIndex = 0;
            // 
            // mainMessagesPanel
            // 
            this.mainMessagesPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.mainMessagesPanel.BackColor = System.Drawing.Color.Transparent;
            this.mainMessagesPanel.Location = new System.Drawing.Point(2, 2);
            this.mainMessagesPanel.Margin = new System.Windows.Forms.Padding(2);
            this.mainMessagesPanel.Name = "mainMessagesPanel";
            this.mainMessagesPanel.Size = new System.Drawing.Size(670, 55);
            this.mainMessagesPanel.TabIndex = 1;
            // 
            // datePanel
            // 
            this.datePanel.BackColor = System.Drawing.Color.Transparent;
            this.datePanel.Controls.Add(this.relatedInfoPanel);
            this.datePanel.Controls.Add(this.labelInstant);
            this.datePanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.datePanel.Location = new System.Drawing.Point(0, 59);
            this.datePanel.Name = "datePanel";
            this.datePanel.Size = new System.Drawing.Size(733, 27);
            this.datePanel.TabIndex = 1;
            // 
            // relatedInfoPanel
            // 
            this.relatedInfoPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.relatedInfoPanel.BackColor = System.Drawing.Color.Transparent;
            this.relatedInfoPanel.Location = new System.Drawing.Point(109, 2);
            this.relatedInfoPanel.Name = "relatedInfoPanel";
            this.relatedInfoPanel.Size = new System.Drawing.Size(622, 22);
            this.relatedInfoPanel.TabIndex = 1;
            // 
            // labelInstant
            // 
            this.labelInstant.AutoSize = true;
            this.labelInstant.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.labelInstant.Location = new System.Drawing.Point(9, 6);
            this.labelInstant.Name = "labelInstant";
            this.labelInstant.Size = new System.Drawing.Size(82, 15);
            this.labelInstant.TabIndex = 0;
            this.labelInstant.Text = "29/12/2009 5.40.24";
            // 
            // rightPanel
            // 
            this.rightPanel.BackColor = System.Drawing.Color.Transparent;
            this.rightPanel.Controls.Add(this.buttonDismissError);
            this.rightPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rightPanel.Location = new System.Drawing.Point(0, 0);
            this.rightPanel.MinimumSize = new System.Drawing.Size(0, 95);
            this.rightPanel.Name = "rightPanel";
            this.rightPanel.Size = new System.Drawing.Size(733, 95);
            this.rightPanel.TabIndex = 0;
            // 
            // btnDismissError
            // 
            this.buttonDismissError.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonDismissError.Background.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(91)))), ((int)(((byte)(160)))));
            this.buttonDismissError.Background.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(6)))), ((int)(((byte)(78)))), ((int)(((byte)(136)))));
            this.buttonDismissError.Image = ((System.Drawing.Image)(resources.GetObject("buttonDismissError.Image")));
            this.buttonDismissError.Location = new System.Drawing.Point(676, 2);
            this.buttonDismissError.Margin = new System.Windows.Forms.Padding(2);
            this.buttonDismissError.Name = "btnDismissError";
            this.buttonDismissError.Padding = new System.Windows.Forms.Padding(2);
            this.buttonDismissError.PressedButtonImageReductionFactor = 0.9;
            this.buttonDismissError.Size = new System.Drawing.Size(55, 55);
            this.buttonDismissError.TabIndex = 0;
            this.buttonDismissError.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonDismissError_Click);
            // 
            // AlarmPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.roundedCornersPanel1);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "AlarmPanel";
            this.Size = new System.Drawing.Size(739, 92);
            this.roundedCornersPanel1.ResumeLayout(false);
            this.mainPanel.ResumeLayout(false);
            this.datePanel.ResumeLayout(false);
            this.datePanel.PerformLayout();
            this.rightPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #region Auto generated winform code
        private RoundedCornersPanel roundedCornersPanel1;
        private Panel mainPanel;
        /// <summary>
        /// This panel is protected so derived panels can place message content in the area above
        /// the date row.
        /// </summary>
        protected Panel mainMessagesPanel;
        private Panel datePanel;
        private Label labelInstant;
        /// <summary>
        /// This panel is protected so derived panels can add extra details next to the timestamp in
        /// the bottom row.
        /// </summary>
        protected Panel relatedInfoPanel;
        private Panel rightPanel;
        private RCPImageButton buttonDismissError;

        #endregion

        private IContainer components;
    }
}
