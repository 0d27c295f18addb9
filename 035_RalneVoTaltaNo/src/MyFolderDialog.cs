/*
 * Shows a modal folder picker: a CadFolderBrowser control fills the form, with a one-line label
 * above it that shows the current path. Callers set SelectedPath and ShowNewFolderButton before
 * showing the form, and the Load handler copies them into the browser along with localized button
 * captions. Each path change reported by the browser updates the label. OK copies the browser's
 * non-empty path back into SelectedPath and returns DialogResult.OK, while Cancel or closing the
 * window keeps the Cancel result set in the constructor. The help button opens a topic from a help
 * file, using the form's Tag as the topic id.
 */
#region Using directives

using System;
using System.IO;
using System.Diagnostics;
using System.Resources;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace RalneVo.TaltaNo
{
	/// <summary>
	/// Descrizione di riepilogo per MyFolderDialog.
	/// </summary>
	public class MyFolderDialog : Form
	{
        #region Dichiarazioni

        /// <summary>
        /// Written back only on a successful OK, so after Cancel it still holds whatever the caller
        /// set.
        /// </summary>
        private string TheSelectedPath;
        private bool TheShowNewFolderButton;

		/// <summary>
		/// Variabile di progettazione necessaria.
		/// </summary>
		private System.ComponentModel.IContainer components;
        private RalneVo.CadDialogs.v2.CadFolderBrowser cadFolder;
        private DevComponents.DotNetBar.LabelX txtFolder;

        #endregion

        #region Properties

        /// <summary>
        /// Percorso selezionato nella finestra di Browse.
        /// </summary>
        public string SelectedPath
        {
            get { return TheSelectedPath; }
            set { TheSelectedPath = value; }
        }

        /// <summary>
        /// Visualizza o meno il pulsante per la creazione di una nuova directory.
        /// </summary>
        public bool ShowNewFolderButton
        {
            get { return TheShowNewFolderButton; }
            set { TheShowNewFolderButton = value; }
        }

        #endregion

        #region Costruzione - Distruzione

		public MyFolderDialog()
		{
			//
			// Funzionamento certo
			//
			TheSelectedPath = "";
            TheShowNewFolderButton = true;

			//
			// Opzioni di visualizzazione
			//
            RightToLeft = CommonSet.mRightToLeft;
            RightToLeftLayout = CommonSet.mRightToLeftLayout;

			//
			// Necessario per il supporto di Progettazione finestre
			//
			InitializeComponent();

            this.Load += new EventHandler(MyFolderDialog_Load);
            this.HelpButtonClicked += new CancelEventHandler(MyFolderDialog_HelpButtonClicked);
            cadFolder.ClickCancelButton += new EventHandler(cadFolder_ClickCancelButton);
            cadFolder.ClickOKButton += new EventHandler(cadFolder_ClickOKButton);
            cadFolder.ChangedPath += new RalneVo.CadDialogs.v2.CadFolderBrowser.ChangeFolderEventHandler(cadFolder_ChangedPath);

            // Set as the default so that every way of closing except the OK path reports Cancel.
            DialogResult = DialogResult.Cancel;
		}

        private void MyFolderDialog_Load(object sender, EventArgs e)
        {
            CommonSet.ApplyMessagesToForm(this, true, false);

            cadFolder.OkCaption        = CommonSet.LeggiMessaggio(300, true);
            cadFolder.CancelCaption    = CommonSet.LeggiMessaggio(301, true);
            cadFolder.NewFolderCaption = CommonSet.LeggiMessaggio(1284, true);

            // Both properties are read only here, so changes made after the form has loaded never
            // reach the browser.
            cadFolder.ShowNewFolderButton = ShowNewFolderButton;
            cadFolder.SelectedPath        = SelectedPath;
            // Read from the browser rather than from SelectedPath, so the label matches the path
            // the browser actually holds.
            txtFolder.Text                = cadFolder.SelectedPath;
        }

		private void MyFolderDialog_HelpButtonClicked(object sender, CancelEventArgs e)
		{
			// Help is attempted only when the help file exists and Tag holds a non-empty topic id,
			// and any exception from ShowHelp is swallowed.
			if(File.Exists(CommonSet.sz_LanleRioHelp) && this.Tag != null && !string.IsNullOrEmpty(this.Tag.ToString())){
				Trace.WriteLineIf(CommonSet.mDebugTrace, CommonSet.sz_LanleRioHelp + " - " + this.Tag.ToString(), "Help");

				try
				{
					Help.ShowHelp(this, CommonSet.sz_LanleRioHelp, HelpNavigator.TopicId, this.Tag.ToString());
				}
				catch{}
			}

			// Cancelling the event stops the default help-cursor mode, whether or not a topic was
			// shown.
			e.Cancel = true;
		}

        private void cadFolder_ChangedPath(string path)
        {
            txtFolder.Text = path;
        }

        private void cadFolder_ClickOKButton(object sender, EventArgs e)
        {
            // An empty selection makes OK do nothing, so the dialog stays open and keeps its
            // Cancel result.
            if (string.IsNullOrEmpty(cadFolder.SelectedPath))
                return;

            SelectedPath = cadFolder.SelectedPath;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void cadFolder_ClickCancelButton(object sender, EventArgs e)
        {
            Close();
        }

		/// <summary>
		/// Pulire le risorse in uso.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Codice generato da Progettazione Windows Form

		/// <summary>
		/// Metodo necessario per il supporto della finestra di progettazione. Non modificare
		/// il contenuto del metodo con l'editor di codice.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MyFolderDialog));
            this.cadFolder = new RalneVo.CadDialogs.v2.CadFolderBrowser();
            this.txtFolder = new DevComponents.DotNetBar.LabelX();
            this.SuspendLayout();
            // 
            // cadFolder
            // 
            this.cadFolder.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.cadFolder.CancelCaption = "CANCEL";
            this.cadFolder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cadFolder.Location = new System.Drawing.Point(0, 20);
            this.cadFolder.MinimumSize = new System.Drawing.Size(270, 280);
            this.cadFolder.Name = "cadFolder";
            this.cadFolder.NewFolderCaption = "New Folder";
            this.cadFolder.OkCaption = "OK";
            this.cadFolder.SelectedPath = "";
            this.cadFolder.Size = new System.Drawing.Size(353, 394);
            this.cadFolder.TabIndex = 0;
            // 
            // txtFolder
            // 
            this.txtFolder.BackgroundStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.txtFolder.BackgroundStyle.BorderBottomWidth = 1;
            this.txtFolder.BackgroundStyle.BorderColor = System.Drawing.SystemColors.ControlText;
            this.txtFolder.BackgroundStyle.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.txtFolder.BackgroundStyle.BorderLeftWidth = 1;
            this.txtFolder.BackgroundStyle.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.txtFolder.BackgroundStyle.BorderRightWidth = 1;
            this.txtFolder.BackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.txtFolder.BackgroundStyle.BorderTopWidth = 1;
            this.txtFolder.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.txtFolder.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtFolder.Image = ((System.Drawing.Image)(resources.GetObject("txtFolder.Image")));
            this.txtFolder.Location = new System.Drawing.Point(0, 0);
            this.txtFolder.Name = "txtFolder";
            this.txtFolder.Size = new System.Drawing.Size(353, 20);
            this.txtFolder.TabIndex = 1;
            // 
            // MyFolderDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(353, 414);
            this.Controls.Add(this.cadFolder);
            this.Controls.Add(this.txtFolder);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(290, 350);
            this.Name = "MyFolderDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Browse for Folder";
            this.ResumeLayout(false);

        }
		#endregion
	}
}
