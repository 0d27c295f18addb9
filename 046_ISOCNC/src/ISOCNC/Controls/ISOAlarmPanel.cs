using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ISOCNC.ISO;

namespace ISOCNC.Controls
{
    /// <summary>
    /// Pannello composto da label atte a rappresentare l'errore relativo al file ISO utiilizzato nella sezione.
    /// </summary>
    public class ISOAlarmPanel : AlarmPanel
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label mainErrorLabel;
        private System.Windows.Forms.Label aditionalInformationLabel;

        /// <summary>
        /// Getter della ISOErrorAlarm rappresentata nel pannello.
        /// </summary>
        public ISOErrorAlarm RelatedISOAlarm
        {
            // The cast throws if the base was initialized with an alarm that is not an
            // ISOErrorAlarm.
            get { return (ISOErrorAlarm)base.relatedAlarm; }
        }

        /// <summary>
        /// Costruttore standard.
        /// </summary>
        public ISOAlarmPanel() : base()
        {
            this.InitializeComponent();
            // Replaces the designer colours with the palette colours, so every constructor path
            // ends with palette colours.
            this.InitializeColors();
        }

        /// <summary>
        /// Costruttore alternativo (per il quale non vengono gestiti i colori sotto chiave).
        /// </summary>
        public ISOAlarmPanel(ISOErrorAlarm relatedAlarm) : this()
        {
            // Chains to the default constructor first, so the labels exist before Initialize
            // writes to them.
            this.Initialize(relatedAlarm);
        }

        /// <summary>
        /// Metodo di inizializzazione (pubblico per consentire l'aggiornamento delle informazioni)
        /// </summary>
        public void Initialize(ISOErrorAlarm isoErrorAlarm)
        {
            base.Initialize(isoErrorAlarm);
            // Colours are applied again on every refresh, so a palette change shows up on the next
            // Initialize.
            this.InitializeColors();

            // The label texts are replaced on each call; AutoSize on both labels resizes them to
            // the new text.
            this.mainErrorLabel.Text = isoErrorAlarm.MainErrorDescription;
            this.aditionalInformationLabel.Text = isoErrorAlarm.AdditionalInformation;
        }

        /// <summary>
        /// Only a setter is overridden, and it forwards to the base, so reads and writes both
        /// behave like the base Size.
        /// </summary>
        public override Size Size
        {
            set
            {
                base.Size = value;
            }
        }

        /// <summary>
        /// Metodo di inizializzazione colori estratti da variabili statiche.
        /// (Poichè dinamici, non sono presenti come valori nel DesignerCode).
        /// </summary>
        private void InitializeColors()
        {
            this.mainErrorLabel.ForeColor = ColorPalette.GetMainMessageColor();
            this.aditionalInformationLabel.ForeColor = ColorPalette.GetMainMessageColor();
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

        #region Inizializzazione degli oggetti base

        /// <summary>
        /// Metodo di inizializzazione degli oggetti base.
        /// </summary>
        private void InitializeComponent()
        {
            this.mainErrorLabel = new System.Windows.Forms.Label();
            this.aditionalInformationLabel = new System.Windows.Forms.Label();

            // mainMessagesPanel
            this.mainMessagesPanel.SuspendLayout();
            this.SuspendLayout();
            this.mainMessagesPanel.Controls.Add(this.aditionalInformationLabel);
            this.mainMessagesPanel.Controls.Add(this.mainErrorLabel);

            // mainErrorLabel
            this.mainErrorLabel.AutoSize = true;
            this.mainErrorLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F);
            this.mainErrorLabel.ForeColor = System.Drawing.Color.White;
            this.mainErrorLabel.Location = new System.Drawing.Point(4, 4);
            this.mainErrorLabel.Name = "mainErrorLabel";
            this.mainErrorLabel.Size = new System.Drawing.Size(164, 18);
            this.mainErrorLabel.TabIndex = 0;
            this.mainErrorLabel.Text = "resources.CompositionErrorReference";

            // additionalInformationLabel
            this.aditionalInformationLabel.AutoSize = true;
            this.aditionalInformationLabel.Cursor = System.Windows.Forms.Cursors.Default;
            this.aditionalInformationLabel.ForeColor = System.Drawing.Color.DarkOrange;
            this.aditionalInformationLabel.Location = new System.Drawing.Point(4, 31);
            this.aditionalInformationLabel.Name = "additionalInformationLabel";
            this.aditionalInformationLabel.Size = new System.Drawing.Size(124, 13);
            this.aditionalInformationLabel.TabIndex = 1;
            this.aditionalInformationLabel.Text = "Informazioni aggiuntive";

            // ISOAlarmControl
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "ISOAlarmPanel";
            this.mainMessagesPanel.ResumeLayout(false);
            this.mainMessagesPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion Inizializzazione degli oggetti base
    }
}
