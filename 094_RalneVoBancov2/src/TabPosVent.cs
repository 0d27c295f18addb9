/*
 * Shows Traversa and Ventosa data as a grid in a form that hides instead of closing, so one
 * instance is filled again on each init. The first init builds a text table with one row per
 * Traversa: four fixed columns, then seven columns per pod slot up to maxNumVent. Pod values
 * depend on the Traversa direction, the Y reference mode and the inversion setting, and the fixed
 * columns get their own scroll region. XBenchDim and BenchData must be set before that init for
 * the mirrored X to apply. The second init lists the pods of a Piano, one row per pod.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using System.Data;

// Ralnevo libraries
using RalneVo.WorkBed.v2;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using RalneVo.ClassLibraries;

namespace RalneVo.Banco.v2
{
	/// <summary>
	/// Summary description for TabPosVent.
	/// </summary>
	public class TabPosVent : System.Windows.Forms.Form
    {
        private Infragistics.Win.UltraWinGrid.UltraGrid ultraGrid1;
        private IContainer components = null;
        /// <summary>
        /// While this stays null, the mirrored X value is never used.
        /// </summary>
        private RalneVo.WorkBed.v2.BenchData _benchData = null;
        /// <summary>
        /// Bench length used to mirror a Traversa X position; 0 until XBenchDim is set.
        /// </summary>
        private double _xBenchDim = 0;

        protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
					components.Dispose();
			}
			base.Dispose( disposing );
		}

        public double XBenchDim { set { _xBenchDim = value; } }
        public RalneVo.WorkBed.v2.BenchData BenchData { set { _benchData = value; } }

		#region Codice generato da Progettazione Windows Form
		private void InitializeComponent()
		{
            this.ultraGrid1 = new Infragistics.Win.UltraWinGrid.UltraGrid();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGrid1)).BeginInit();
            this.SuspendLayout();
            // 
            // ultraGrid1
            // 
            this.ultraGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraGrid1.Location = new System.Drawing.Point(0, 0);
            this.ultraGrid1.Name = "ultraGrid1";
            this.ultraGrid1.Size = new System.Drawing.Size(840, 421);
            this.ultraGrid1.TabIndex = 1;
            // 
            // TabPosVent
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(840, 421);
            this.Controls.Add(this.ultraGrid1);
            this.Name = "TabPosVent";
            this.Text = "TabPosVent";
            ((System.ComponentModel.ISupportInitialize)(this.ultraGrid1)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion
        
		public TabPosVent()
		{
			InitializeComponent();		
		}

        /// <summary>
        /// maxNumVent must be at least the largest pod count of any Traversa, because pod cells are
        /// addressed by suffixed column names that exist only up to that number.
        /// </summary>
        public void init(ArrayList traverse, int maxNumVent, ClassLibraries.PrinefenLanguage lang)
        {
            this.Text = Application.ProductName;
            // Clearing the layout and the data source first lets a repeated call rebuild all
            // columns from scratch.
            ultraGrid1.ResetDisplayLayout();
            ultraGrid1.DataSource = null;
            DataTable tbAttr = new DataTable();

            // Columns added by name only are string columns, so numeric values are stored as text;
            // the Y inversion below relies on this when it casts a cell to string.
            tbAttr.Columns.Add("trav");
            tbAttr.Columns["trav"].Caption = lang.GetMessage(210);
            tbAttr.Columns.Add("xTrav");
            tbAttr.Columns["xTrav"].Caption = lang.GetMessage(201);
            tbAttr.Columns.Add("numVent");
            tbAttr.Columns["numVent"].Caption = lang.GetMessage(202);
            tbAttr.Columns.Add("ingXTrav");
            tbAttr.Columns["ingXTrav"].Caption = lang.GetMessage(203);

            int i;
            int j;

            // Each slot j adds seven columns with suffix j. For example, maxNumVent 3 gives
            // ventosa1 to ventosa3, qy1 to qy3 and so on, 4 + 21 = 25 columns in all; the pod
            // caption has %1 replaced by j.
            for(i = 0; i < maxNumVent; i++)
            {
                j = i + 1;
                tbAttr.Columns.Add("ventosa" + j.ToString());
                tbAttr.Columns["ventosa" + j.ToString()].Caption = lang.GetMessage(204).Replace("%1", j.ToString());
                
                tbAttr.Columns.Add("qy" + j.ToString());
                tbAttr.Columns["qy" + j.ToString()].Caption = lang.GetMessage(205);
                
                tbAttr.Columns.Add("qyb" + j.ToString());
                tbAttr.Columns["qyb" + j.ToString()].Caption = lang.GetMessage(206);
                
                tbAttr.Columns.Add("l" + j.ToString());
                tbAttr.Columns["l" + j.ToString()].Caption = lang.GetMessage(207);
                
                tbAttr.Columns.Add("h" + j.ToString());
                tbAttr.Columns["h" + j.ToString()].Caption = lang.GetMessage(208);

				tbAttr.Columns.Add("rb" + j.ToString());
                tbAttr.Columns["rb" + j.ToString()].Caption = lang.GetMessage(209);

				tbAttr.Columns.Add("rv" + j.ToString());
                tbAttr.Columns["rv" + j.ToString()].Caption = lang.GetMessage(211);            
            }

			foreach(Traversa trav in traverse)
			{
				DataRow rowAttr = tbAttr.NewRow();
				rowAttr["trav"] = trav.index;

                // Valore mostrato
                if ((trav.parametri.ParkingArea == ParkingAreaMode.Dx || trav.parametri.ParkingArea == ParkingAreaMode.Dx_Cross)
                    && _benchData != null && _benchData.GlobalBenchParameters.EnableMirrorRefRailsTR)
                {
                    // Measured from the far end of the bench: XBenchDim 3000, Posizione 500 and
                    // Length 200 show 2300 plus OffsetXDisplay, with at most one decimal.
                    double mirrPos = _xBenchDim - trav.Posizione - trav.parametri.Length;
                    rowAttr["xTrav"] = (mirrPos + trav.parametri.OffsetXDisplay).ToString("0.#");
                }
                else
                    rowAttr["xTrav"] = (trav.Posizione + trav.parametri.OffsetXDisplay).ToString("0.#");

				rowAttr["numVent"] = trav.ventose.Count;
				rowAttr["ingXTrav"] = trav.ingombroX();

				for(i = 1; i <= trav.ventose.Count; i++)
				{
					Ventosa pod = (Ventosa)trav.ventose[i - 1];
                    
                    // Il numero della ventosa viene mostrato in ordine inverso per traverse Dx e DxAlto
                    // Effettuo in questo modo la numerazione inversa
                    int yKeyName = i;

                    // With 4 pods and direzione -1, pod i=1 fills slot 4 and pod i=4 fills slot 1.
                    if (trav.direzione == -1)
                        yKeyName = trav.ventose.Count - (i - 1);

					rowAttr["ventosa" + yKeyName.ToString()] = pod.nome;

                    if (trav.direzione == -1)
                    {
                        // Without NewYPodReference the shown Y is -Posizione + Height. With it,
                        // the pod's mid-height is used, and ShowedYOffset is added when Angolo is
                        // 0 and subtracted otherwise. Example: Posizione -300, Height 120, offset
                        // 10, Angolo 0 gives 300 + 60 + 10 = 370.
                        if (!pod.traversa.parametriMacchina.NewYPodReference)
                            rowAttr["qy" + yKeyName.ToString()] = (-pod.Posizione + pod.parametri.Height).ToString("0.#");
                        else
                            rowAttr["qy" + yKeyName.ToString()] = (-pod.Posizione + pod.parametri.Height / 2 - (pod.Angolo == 0 ? -pod.parametri.ShowedYOffset : pod.parametri.ShowedYOffset)).ToString("0.#");
                        rowAttr["qyb" + yKeyName.ToString()] = (-pod.Posizione + pod.hBase - pod.OffsetSopraRel).ToString("0.#");

                        // Inversion parses the already rounded text with the current culture and
                        // subtracts it from the Traversa height, so a height of 1000 turns "370"
                        // into "630". The result is not reformatted to one decimal.
                        if (trav.parametri.InvertYDisplay)
                        {
                            rowAttr["qy" + yKeyName.ToString()] = (trav.parametri.Height - double.Parse((string)rowAttr["qy" + yKeyName.ToString()])).ToString();
                            rowAttr["qyb" + yKeyName.ToString()] = (trav.parametri.Height - double.Parse((string)rowAttr["qyb" + yKeyName.ToString()])).ToString();
                        }
                    }
                    else
                    {
                        // In the forward direction the offset sign is reversed: it is subtracted
                        // when Angolo is 0.
                        if (!pod.traversa.parametriMacchina.NewYPodReference)
                            rowAttr["qy" + yKeyName.ToString()] = (pod.Posizione).ToString("0.#");
                        else
                            rowAttr["qy" + yKeyName.ToString()] = (pod.Posizione + pod.parametri.Height / 2 + (pod.Angolo == 0 ? -pod.parametri.ShowedYOffset : pod.parametri.ShowedYOffset)).ToString("0.#");
                        
                        rowAttr["qyb" + yKeyName.ToString()] = (pod.Posizione + pod.OffsetSopraRel).ToString("0.#");
                    }

                    rowAttr["l" + yKeyName.ToString()] = (pod.parametri.Length);
                    rowAttr["h" + yKeyName.ToString()] = (pod.parametri.Height);
                    rowAttr["rb" + yKeyName.ToString()] = pod.Angolo;
					rowAttr["rv" + yKeyName.ToString()] = pod.AngoloVentosa;
				}
				
				tbAttr.Rows.Add(rowAttr);
			}

            ultraGrid1.DataSource = tbAttr;
            ultraGrid1.DisplayLayout.Override.RowSelectors = DefaultableBoolean.False;
            // The column area is split at half the form width, 420 for the designed 840. The first
            // region is fixed in size, and the four fixed columns are assigned exclusively to it.
            ultraGrid1.DisplayLayout.ColScrollRegions[0].Split(this.Width / 2);
            ultraGrid1.DisplayLayout.ColScrollRegions[0].SizingMode = SizingMode.Fixed;
            ultraGrid1.DisplayLayout.Bands[0].Columns["trav"].Header.ExclusiveColScrollRegion = ultraGrid1.DisplayLayout.ColScrollRegions[0];
            ultraGrid1.DisplayLayout.Bands[0].Columns["trav"].AutoSizeMode = ColumnAutoSizeMode.AllRowsInBand;
            ultraGrid1.DisplayLayout.Bands[0].Columns["xTrav"].Header.ExclusiveColScrollRegion = ultraGrid1.DisplayLayout.ColScrollRegions[0];
            ultraGrid1.DisplayLayout.Bands[0].Columns["xTrav"].AutoSizeMode = ColumnAutoSizeMode.AllRowsInBand;
            ultraGrid1.DisplayLayout.Bands[0].Columns["numVent"].Header.ExclusiveColScrollRegion = ultraGrid1.DisplayLayout.ColScrollRegions[0];
            ultraGrid1.DisplayLayout.Bands[0].Columns["numVent"].AutoSizeMode = ColumnAutoSizeMode.AllRowsInBand;
            ultraGrid1.DisplayLayout.Bands[0].Columns["ingXTrav"].Header.ExclusiveColScrollRegion = ultraGrid1.DisplayLayout.ColScrollRegions[0];
            ultraGrid1.DisplayLayout.Bands[0].Columns["ingXTrav"].AutoSizeMode = ColumnAutoSizeMode.AllRowsInBand;
            // Imposto le intestazioni sulla griglia
            foreach (UltraGridColumn col in ultraGrid1.DisplayLayout.Bands[0].Columns)
            {
                // Grid columns are keyed by DataTable column names, so the captions built above
                // are copied to the headers by key after ResetDisplayLayout cleared them.
                col.Header.Caption = tbAttr.Columns[col.Key].Caption;
            }
            ultraGrid1.Refresh();
        }

        /// <summary>
        /// Does nothing when the pod list is empty, so the grid keeps what it showed before. X
        /// comes from XPod, and Y is shown negated.
        /// </summary>
        internal void init(Piano routerTable, PrinefenLanguage lang)
        {
            if (routerTable._podsList.Count > 0)
            {
                this.Text = Application.ProductName;
                ultraGrid1.ResetDisplayLayout();
                ultraGrid1.DataSource = null;
                DataTable tbAttr = new DataTable();

                tbAttr.Columns.Add("Name");
                tbAttr.Columns["Name"].Caption = lang.GetMessage("!10Pod description");
                tbAttr.Columns.Add("X");
                tbAttr.Columns["X"].Caption = lang.GetMessage("!31X position");
                tbAttr.Columns.Add("Y");
                tbAttr.Columns["Y"].Caption = lang.GetMessage("!205Quote Y");
           
                tbAttr.Columns.Add("Length");
                tbAttr.Columns["Length"].Caption = lang.GetMessage(207);
               
                tbAttr.Columns.Add("Height");
                tbAttr.Columns["Height"].Caption = lang.GetMessage(208);                

                tbAttr.Columns.Add("PodAngle");
                tbAttr.Columns["PodAngle"].Caption = lang.GetMessage(211);                

                tbAttr.Columns.Add("BaseAngle");
                tbAttr.Columns["BaseAngle"].Caption = lang.GetMessage(209);

                foreach (Ventosa ventosa in routerTable._podsList)
                {
                    DataRow row = tbAttr.NewRow();
                    row["Name"] = ventosa.nome;
                    row["X"] = ventosa.XPod;
                    row["Y"] = -ventosa.Posizione;
                    row["Length"] = ventosa.parametri.Length;
                    row["Height"] = ventosa.parametri.Height;
                    row["PodAngle"] = ventosa.AngoloVentosa;
                    row["BaseAngle"] = ventosa.Angolo;
                                        
                    tbAttr.Rows.Add(row);
                }

                ultraGrid1.DataSource = tbAttr;
                ultraGrid1.Refresh();
            }           
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            // Cancelling and hiding keeps the form and its grid alive, so init can refill it and
            // the form can be shown again.
            e.Cancel = true;
            this.Hide();

            base.OnClosing(e);
        }
    }
}
