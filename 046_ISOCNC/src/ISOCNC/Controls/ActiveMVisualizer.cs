using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ISOCNC.ConfigXML;

namespace ISOCNC.Controls
{
    /// <summary>
    /// Visualizzatore per funzioni di tipo M (miscellanee) attive.
    /// </summary>
    public class ActiveMVisualizer : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Every M indicator uses this fixed size, and the grid layout divides by it.
        /// </summary>
        private static Size defaultDisplayerSize = new Size(47, 16);

        public const char FUNCTION_ACTIVATE   = 'A';
        public const char FUNCTION_DEACTIVATE = 'R';
        public const char FUNCTION_DISABLE    = 'D';
        private List<MValueDisplayer> mDisplayers;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Getter della lista dei visualizzatori (singoli M). 
        /// </summary>
        public List<MValueDisplayer> MDisplayers
        {
            get { return this.mDisplayers; }
        }

        /// <summary>
        /// Costruttore standard.
        /// </summary>
        public ActiveMVisualizer()
        {
            // The list first: under Mono the layout of InitializeComponent already raises SizeChanged.
            this.mDisplayers = new List<MValueDisplayer>();
            this.InitializeComponent();
        }

        /// <summary>
        /// Inizializzazione.
        /// </summary>
        public void InizializeMGroup(ConfigXML.ISOCNCConfigFile.MGroupsDataList mGroups)
        {
            foreach (ConfigXML.ISOCNCConfigFile.MGroupData mGroup in mGroups)
            {
                // Each configured group becomes one displayer holding that group's codes, in
                // configuration order.
                uint[] enumerations = new uint[mGroup.Enumerations.Count];
                int i = 0;
                foreach (ConfigXML.ISOCNCConfigFile.MGroupData.Enumeration enumeration in mGroup.Enumerations)
                {
                    enumerations[i] = enumeration.code;
                    ++i;
                }

                this.AddMValue(enumerations);
            }
        }

        /// <summary>
        /// Aggiunta dell'indicatore delle funzioni M.
        /// </summary>
        public void AddMValue(uint[] mCodes)
        {
            MValueDisplayer mDisplayer = new MValueDisplayer(mCodes);
            this.mDisplayers.Add(mDisplayer);

            mDisplayer.Size = defaultDisplayerSize;
            // New displayers appear at their default location until RelocateMVisualizer runs,
            // which happens on SizeChanged.
            this.Controls.Add(mDisplayer);
        }

        /// <summary>
        /// Aggiornamento del valore in base alle informazioni fornite.
        /// </summary>
        public void UpdateMValue(uint value, bool changeVisibility)
        {
            foreach (MValueDisplayer mDisplayer in this.mDisplayers)
            {
                // Every displayer whose group defines the code is updated, not only the first one
                // found.
                if (mDisplayer.IsValueDefined(value))
                {
                    if (changeVisibility)
                    {
                        mDisplayer.Value = value;
                    }
                    else
                    {
                        mDisplayer.ResetValue(value);
                    }
                }
            }
        }

        /// <summary>
        /// Accesso all'indice i-esimo del visualizzatore.
        /// </summary>
        public uint this[ushort index]
        {
            get
            {
                if ((index >= 0) && (this.mDisplayers.Count > index))
                {
                    return this.mDisplayers[index].Value;
                }
                return 0;
            }
            set
            {
                if ((index >= 0) && (this.mDisplayers.Count > index))
                {
                    this.mDisplayers[index].Value = value;
                }
            }
        }

        /// <summary>
        /// Evento di size changed.
        /// </summary>
        private void ActiveMVisualizer_SizeChanged(object sender, EventArgs e)
        {
            this.RelocateMVisualizer();
        }

        /// <summary>
        /// Riposizionamento dei visualizzatori.
        /// </summary>
        public void RelocateMVisualizer()
        {
            // Lista ordinata dei visualizzatori (fulll-size width consentita per il contenitore del MVisualizer).
            for (ushort mVisualizerIndex = 0; mVisualizerIndex < this.mDisplayers.Count; mVisualizerIndex++)
            {
                this.mDisplayers[mVisualizerIndex].Location = this.p_GetLocationOf(mVisualizerIndex);
            }
        }

        /// <summary>
        /// Metodo che calcola la location relativa all'indice del visualizzatore atteso.
        /// </summary>
        private Point p_GetLocationOf(ushort mDisplayerIndex)
        {
            // Dimensioni minime del visualizzatore.
            int mWidth = this.Size.Width / defaultDisplayerSize.Width;

            // Numero di visualizzatori su ogni colonna (x) e riga (y).
            int columnsNumber = 0;
            // A control narrower than one displayer gives 0, and the checks avoid dividing by zero
            // by stacking everything at (0,0).
            if (mWidth != 0)
            {
                Math.DivRem(mDisplayerIndex, mWidth, out columnsNumber);
            }

            int rowsNumber = 0;
            if (mWidth != 0)
            {
                rowsNumber = mDisplayerIndex / mWidth;
            }

            // Row-major grid. With 2 per row, index 3 is column 1, row 1, which gives (47, 16).
            return new Point(defaultDisplayerSize.Width * columnsNumber, defaultDisplayerSize.Height * rowsNumber);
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
            this.SuspendLayout();
            // 
            // ActiveMVisualizer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ActiveMVisualizer";
            this.Size = new System.Drawing.Size(112, 124);
            this.SizeChanged += new System.EventHandler(this.ActiveMVisualizer_SizeChanged);
            this.ResumeLayout(false);
        }

        #endregion Inizializzazione degli oggetti base (designer generated code)
    }
}
