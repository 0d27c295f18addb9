using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

using RalneVo.Base.AccessLevelManagement;

using ISOCNC.ConfigXML;

namespace ISOCNC.Controls
{
    /// <summary>
    /// Barra costituita da pulsanti che attivano processi.
    /// </summary>
    public class CustomButtonsToolbar : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Null until the first ReDraw and again after Initialize; Relocate reads Value, so calling it before any ReDraw would
        /// throw.
        /// </summary>
        private AccessLevel? prevAccessLevel;
        private List<CustomButton> buttonsList;

        private bool initializable;
        /// <summary>
        /// Set from outside together with NewAccessLevel; the timer picks it up on the UI thread at
        /// most once a second.
        /// </summary>
        private bool updateAccessLevel;
        private AccessLevel newAccessLevel;
        private System.Windows.Forms.Timer accessLevelTimer;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Indica se è possibile interagire con il processo chiamante.
        /// </summary>
        public bool Initializable
        {
            get { return this.initializable; }
            set { this.initializable = value; }
        }

        /// <summary>
        /// Indica se si chiede di aggiornare il livello di accesso.
        /// </summary>
        public bool UpdateAccessLevel
        {
            get { return this.updateAccessLevel; }
            set { this.updateAccessLevel = value; }
        }

        /// <summary>
        /// Nuovo livello di accesso da impostare.
        /// </summary>
        public AccessLevel NewAccessLevel
        {
            set { this.newAccessLevel = value; }
        }

        /// <summary>
        /// Costruttore standard.
        /// </summary>
        public CustomButtonsToolbar()
        {
            this.InitializeComponent();
            this.buttonsList = new List<CustomButton>();
            // When false, Initialize does nothing, so no buttons are created.
            this.initializable = true;

            this.accessLevelTimer = new Timer(this.components);
            this.accessLevelTimer.Interval = 1000;
            // Polls every 1000 ms instead of redrawing from the caller, so access level changes
            // reach the UI through the timer thread only.
            this.accessLevelTimer.Enabled = true;
            this.accessLevelTimer.Tick += new EventHandler(this.accessLevelTimer_Tick);
        }

        /// <summary>
        /// Riposiziona i pulsanti visibili in accordo al livello di accesso corrente.
        /// </summary>
        private void CustomButtonsToolbar_Relocate()
        {
            try
            {
                // Removes every child control, including buttons hidden at the new level, before
                // the visible ones are added again.
                this.Controls.Clear();
            }
            catch (Exception) { }

            // Ogni pulsante rappresentato nel buttonsList vine aggiunto in lista in accordo alla visibilità secondo l'accessLevel corrente.
            // Il primo pulsante parte dal margine fisso.
            Point buttonLocation = new Point(ToolbarLayoutSettings.ButtonMargin.Left, ToolbarLayoutSettings.ButtonMargin.Top);
            foreach (CustomButton button in this.buttonsList)
            {
                // Visible buttons are laid out left to right in list order. With margin 1 and
                // spacing 5, two buttons 40 wide sit at X=1 and X=46.
                if (button.IsVisible(this.prevAccessLevel.Value))
                {
                    button.Location = buttonLocation;
                    this.Controls.Add(button);

                    buttonLocation.X += button.Width + ToolbarLayoutSettings.ButtonSpacing;
                }
            }
        }

        /// <summary>
        /// Each call appends to buttonsList without clearing it, so calling it twice adds every
        /// configured button again. Buttons appear only after the next ReDraw.
        /// </summary>
        public void Initialize(ConfigXML.ISOCNCConfigFile.CustomButtonsDataList customButtonsDataList)
        {
            if (!this.initializable)
            {
                return;
            }

            // Creazione della lista dei pulsanti.
            foreach (ConfigXML.ISOCNCConfigFile.CustomButtonData customButtonData in customButtonsDataList)
            {
                CustomButton button = new CustomButton(customButtonData);
                // The process starts on MouseDown, not Click, so it launches on any mouse button
                // before release.
                button.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Button_MouseDown);
                this.buttonsList.Add(button);
            }

            this.prevAccessLevel = null;
        }
        
        private void accessLevelTimer_Tick(object sender, EventArgs e)
        {
            if (this.updateAccessLevel)
            {
                // Cleared before redrawing, so a request made during the redraw is kept for the
                // next tick.
                this.updateAccessLevel = false;

                this.SuspendLayout();
                this.SuspendLayout();
                this.ReDraw(this.newAccessLevel);
                this.ResumeLayout(false);
                this.ResumeLayout(false);
            }
        }

        #region Configurazione del changing dei componenti

        /// <summary>
        /// Ridisegna la barra in accordo al nuovo stato fornito.
        /// </summary>
        public void ReDraw(AccessLevel accessLevel)
        {
            // Skips the rebuild when the level has not changed; the first call always rebuilds
            // because prevAccessLevel is null.
            if  ((this.prevAccessLevel == null) || (this.prevAccessLevel.Value != accessLevel))
            {
                // Ridisegno la barra
                this.prevAccessLevel = accessLevel;
                this.CustomButtonsToolbar_Relocate();
            }
        }

        #endregion Configurazione del changing dei componenti

        /// <summary>
        /// Blocco dell'evento di click del mouse su un pulsante (della toolbar).
        /// </summary>
        private void Button_MouseDown(object sender, MouseEventArgs e)
        {
            CustomButton customButton = (CustomButton)sender;

            // FileName is passed as given, and the Process object is not kept after Start.
            System.Diagnostics.Process runButton = new System.Diagnostics.Process();
            runButton.StartInfo.FileName = customButton.FilePath;

            try
            {
                runButton.Start();
            }
            catch (Win32Exception) { }
            catch (Exception ex)
            {
                throw ex;
            }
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
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        #endregion Inizializzazione degli oggetti base

        /// <summary>
        /// Margine e spaziatura fissi dei pulsanti.
        /// </summary>
        private static class ToolbarLayoutSettings
        {
            internal static readonly Padding ButtonMargin = new Padding(1);
            internal static readonly int ButtonSpacing = 5;
        }
    }
}
