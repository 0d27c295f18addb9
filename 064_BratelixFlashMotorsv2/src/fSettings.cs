/*
 * Lets an operator view and edit the machine parameters in MainModule.MainParameters through a
 * fixed dialog of text boxes, check boxes, radio buttons and a FlexCell grid of per-rail values.
 * On load, fSettings_Load applies the language and access level. SistemaGrid then sizes the
 * per-rail lists to SARails + TRRails and shapes the grid, and AggiornaDati copies every parameter
 * into the controls. Check box and radio button Click handlers write their value into
 * MainParameters at once. Text boxes and grid cells are parsed back only by ConfermaParametri,
 * which both Ok and the send button call. Ok then saves, pushes the values to the RTA object and
 * closes, and every close runs MainModule.LoadParameters.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Diagnostics;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace Bratelix.FlashMotors.v2
{
    /// <summary>
    /// Settings dialog. Each control lives in a private underscore field behind an internal virtual
    /// property. The properties of controls whose events are handled here move those handlers to
    /// any new control assigned to them.
    /// </summary>
    [Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
    public class fSettings : System.Windows.Forms.Form
    {
        /// <summary>
        /// Builds the whole control tree. Until InitializeComponent has run, every property getter
        /// below returns null.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public fSettings()
        {
            // InitializeComponent fills the underscore fields directly and attaches handlers with
            // += there, so the property setters take no part in the first hookup. Their
            // detach-and-attach logic only matters if a property is assigned again later.
            InitializeComponent();
        }

        //Form overrides dispose to clean up the component list.
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            // The try/finally makes base.Dispose run even if disposing the component container
            // throws, so the form and its child controls are still released.
            try
            {
                // The container is disposed only on an explicit Dispose (disposing true), not from
                // a finalizer, and only when it exists. InitializeComponent here never assigns it.
                if (disposing && components != null)
                {
                    components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.  
        //Do not modify it using the code editor.
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fSettings));
            this._LblVersion = new System.Windows.Forms.Label();
            this._GroupBox1 = new System.Windows.Forms.GroupBox();
            this._CupsQuantityPresent = new System.Windows.Forms.TextBox();
            this._Label29 = new System.Windows.Forms.Label();
            this._RTAPLUSL = new System.Windows.Forms.RadioButton();
            this._SANMOTION = new System.Windows.Forms.RadioButton();
            this._ChSimulato = new System.Windows.Forms.CheckBox();
            this._ChAreaUnica = new System.Windows.Forms.CheckBox();
            this._bCancel = new System.Windows.Forms.Button();
            this._bOk = new System.Windows.Forms.Button();
            this._GroupBox2 = new System.Windows.Forms.GroupBox();
            this._tRisTrav = new System.Windows.Forms.TextBox();
            this._tLimPosTravDx = new System.Windows.Forms.TextBox();
            this._Label8 = new System.Windows.Forms.Label();
            this._tAccTrav = new System.Windows.Forms.TextBox();
            this._Label7 = new System.Windows.Forms.Label();
            this._Label19 = new System.Windows.Forms.Label();
            this._tVelMovRapTrav = new System.Windows.Forms.TextBox();
            this._Label6 = new System.Windows.Forms.Label();
            this._tVelMovTrav = new System.Windows.Forms.TextBox();
            this._tLimNegTravDx = new System.Windows.Forms.TextBox();
            this._tLimPosTravSx = new System.Windows.Forms.TextBox();
            this._Label20 = new System.Windows.Forms.Label();
            this._Label5 = new System.Windows.Forms.Label();
            this._Label18 = new System.Windows.Forms.Label();
            this._Label17 = new System.Windows.Forms.Label();
            this._tLimNegTravSx = new System.Windows.Forms.TextBox();
            this._GroupBox3 = new System.Windows.Forms.GroupBox();
            this._tRisCupMinima = new System.Windows.Forms.TextBox();
            this._Label24 = new System.Windows.Forms.Label();
            this._tLimMaxCups = new System.Windows.Forms.TextBox();
            this._Label14 = new System.Windows.Forms.Label();
            this._tLimMinCups = new System.Windows.Forms.TextBox();
            this._Label13 = new System.Windows.Forms.Label();
            this._tRisCups = new System.Windows.Forms.TextBox();
            this._Label9 = new System.Windows.Forms.Label();
            this._tAccCups = new System.Windows.Forms.TextBox();
            this._Label10 = new System.Windows.Forms.Label();
            this._tVelMovRapCups = new System.Windows.Forms.TextBox();
            this._Label11 = new System.Windows.Forms.Label();
            this._tVelMovCups = new System.Windows.Forms.TextBox();
            this._Label12 = new System.Windows.Forms.Label();
            this._GroupBox4 = new System.Windows.Forms.GroupBox();
            this._tRecGiochi = new System.Windows.Forms.TextBox();
            this._Label23 = new System.Windows.Forms.Label();
            this._ChPosRec = new System.Windows.Forms.RadioButton();
            this._ChNegRec = new System.Windows.Forms.RadioButton();
            this._ChAbilitaRecupero = new System.Windows.Forms.CheckBox();
            this._GroupBox5 = new System.Windows.Forms.GroupBox();
            this._tOffsetSetPointVentose = new System.Windows.Forms.TextBox();
            this._Label4 = new System.Windows.Forms.Label();
            this._tOffsetAggancioCarrello = new System.Windows.Forms.TextBox();
            this._Label3 = new System.Windows.Forms.Label();
            this._GridOffsets = new FlexCell.Grid();
            this._ChSetPos = new System.Windows.Forms.RadioButton();
            this._ChSetNeg = new System.Windows.Forms.RadioButton();
            this._tVelSetPoint = new System.Windows.Forms.TextBox();
            this._Label15 = new System.Windows.Forms.Label();
            this._tOffsetRh = new System.Windows.Forms.TextBox();
            this._lblAreadestra = new System.Windows.Forms.Label();
            this._tOffsetLh = new System.Windows.Forms.TextBox();
            this._Label16 = new System.Windows.Forms.Label();
            this._ChDebug = new System.Windows.Forms.CheckBox();
            this._GroupBox6 = new System.Windows.Forms.GroupBox();
            this._tConnRails = new System.Windows.Forms.TextBox();
            this._Label21 = new System.Windows.Forms.Label();
            this._tHomingRh = new System.Windows.Forms.TextBox();
            this._tHomingLh = new System.Windows.Forms.TextBox();
            this._Label2 = new System.Windows.Forms.Label();
            this._Panel2 = new System.Windows.Forms.Panel();
            this._ChSetPNegLh = new System.Windows.Forms.RadioButton();
            this._ChSetPPosLh = new System.Windows.Forms.RadioButton();
            this._Panel1 = new System.Windows.Forms.Panel();
            this._ChSetPPosRh = new System.Windows.Forms.RadioButton();
            this._ChSetPNegRh = new System.Windows.Forms.RadioButton();
            this._tVelSetPRails = new System.Windows.Forms.TextBox();
            this._Label22 = new System.Windows.Forms.Label();
            this._bSendProg = new System.Windows.Forms.Button();
            this._TabAutoSetup = new System.Windows.Forms.GroupBox();
            this._Label30 = new System.Windows.Forms.Label();
            this._ComingBack = new System.Windows.Forms.TextBox();
            this._Label28 = new System.Windows.Forms.Label();
            this._SensorResearchFeed = new System.Windows.Forms.TextBox();
            this._Label27 = new System.Windows.Forms.Label();
            this._GoBackFeed = new System.Windows.Forms.TextBox();
            this._Label26 = new System.Windows.Forms.Label();
            this._BeltCheckFeed = new System.Windows.Forms.TextBox();
            this._Label25 = new System.Windows.Forms.Label();
            this._PodResearchFeed = new System.Windows.Forms.TextBox();
            this._ServoErrorLabel = new System.Windows.Forms.Label();
            this._WindowStop = new System.Windows.Forms.TextBox();
            this._PauseTime = new System.Windows.Forms.TextBox();
            this._Pause_Label = new System.Windows.Forms.Label();
            this._GroupBox1.SuspendLayout();
            this._GroupBox2.SuspendLayout();
            this._GroupBox3.SuspendLayout();
            this._GroupBox4.SuspendLayout();
            this._GroupBox5.SuspendLayout();
            this._GroupBox6.SuspendLayout();
            this._Panel2.SuspendLayout();
            this._Panel1.SuspendLayout();
            this._TabAutoSetup.SuspendLayout();
            this.SuspendLayout();
            // 
            // LblVersion
            // 
            this._LblVersion.AutoSize = true;
            this._LblVersion.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._LblVersion.Location = new System.Drawing.Point(136, 586);
            this._LblVersion.Name = "LblVersion";
            this._LblVersion.Size = new System.Drawing.Size(138, 13);
            this._LblVersion.TabIndex = 3;
            this._LblVersion.Text = "257-Versione software:";
            // 
            // GroupBox1
            // 
            this._GroupBox1.Controls.Add(this._CupsQuantityPresent);
            this._GroupBox1.Controls.Add(this._Label29);
            this._GroupBox1.Controls.Add(this._RTAPLUSL);
            this._GroupBox1.Controls.Add(this._SANMOTION);
            this._GroupBox1.Controls.Add(this._ChSimulato);
            this._GroupBox1.Controls.Add(this._ChAreaUnica);
            this._GroupBox1.Location = new System.Drawing.Point(3, 9);
            this._GroupBox1.Name = "GroupBox1";
            this._GroupBox1.Size = new System.Drawing.Size(417, 109);
            this._GroupBox1.TabIndex = 4;
            this._GroupBox1.TabStop = false;
            this._GroupBox1.Text = "258-Configurazione Banco";
            // 
            // CupsQuantityPresent
            // 
            this._CupsQuantityPresent.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._CupsQuantityPresent.Location = new System.Drawing.Point(336, 64);
            this._CupsQuantityPresent.Name = "CupsQuantityPresent";
            this._CupsQuantityPresent.Size = new System.Drawing.Size(75, 21);
            this._CupsQuantityPresent.TabIndex = 46;
            this._CupsQuantityPresent.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this._CupsQuantityPresent.Visible = false;
            this._CupsQuantityPresent.TextChanged += new System.EventHandler(this.CupsQuantityPresent_TextChanged);
            // 
            // Label29
            // 
            this._Label29.AutoSize = true;
            this._Label29.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._Label29.Location = new System.Drawing.Point(6, 67);
            this._Label29.Name = "Label29";
            this._Label29.Size = new System.Drawing.Size(111, 13);
            this._Label29.TabIndex = 45;
            this._Label29.Text = "344-Cups quantity";
            this._Label29.Visible = false;
            // 
            // RTAPLUSL
            // 
            this._RTAPLUSL.AutoSize = true;
            this._RTAPLUSL.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._RTAPLUSL.Location = new System.Drawing.Point(233, 38);
            this._RTAPLUSL.Name = "RTAPLUSL";
            this._RTAPLUSL.Size = new System.Drawing.Size(146, 17);
            this._RTAPLUSL.TabIndex = 14;
            this._RTAPLUSL.TabStop = true;
            this._RTAPLUSL.Text = "310-Motori RTA PlusL";
            this._RTAPLUSL.UseVisualStyleBackColor = true;
            this._RTAPLUSL.CheckedChanged += new System.EventHandler(this.RTAPLUSL_CheckedChanged);
            // 
            // SANMOTION
            // 
            this._SANMOTION.AutoSize = true;
            this._SANMOTION.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._SANMOTION.Location = new System.Drawing.Point(5, 38);
            this._SANMOTION.Name = "SANMOTION";
            this._SANMOTION.Size = new System.Drawing.Size(158, 17);
            this._SANMOTION.TabIndex = 13;
            this._SANMOTION.TabStop = true;
            this._SANMOTION.Text = "309-Motori SANMOTION";
            this._SANMOTION.UseVisualStyleBackColor = true;
            // 
            // ChSimulato
            // 
            this._ChSimulato.AutoSize = true;
            this._ChSimulato.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._ChSimulato.Location = new System.Drawing.Point(233, 17);
            this._ChSimulato.Name = "ChSimulato";
            this._ChSimulato.Size = new System.Drawing.Size(148, 17);
            this._ChSimulato.TabIndex = 11;
            this._ChSimulato.Text = "259-Simula ok seriale";
            this._ChSimulato.UseVisualStyleBackColor = true;
            this._ChSimulato.Click += new System.EventHandler(this.ChSimulato_Click);
            // 
            // ChAreaUnica
            // 
            this._ChAreaUnica.AutoSize = true;
            this._ChAreaUnica.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._ChAreaUnica.Location = new System.Drawing.Point(5, 17);
            this._ChAreaUnica.Name = "ChAreaUnica";
            this._ChAreaUnica.Size = new System.Drawing.Size(150, 17);
            this._ChAreaUnica.TabIndex = 10;
            this._ChAreaUnica.Text = "263-Abilita area unica";
            this._ChAreaUnica.UseVisualStyleBackColor = true;
            this._ChAreaUnica.CheckedChanged += new System.EventHandler(this.ChAreaUnica_CheckedChanged);
            this._ChAreaUnica.Click += new System.EventHandler(this.ChAreaUnica_Click);
            // 
            // bCancel
            // 
            this._bCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._bCancel.Location = new System.Drawing.Point(567, 745);
            this._bCancel.Name = "bCancel";
            this._bCancel.Size = new System.Drawing.Size(106, 23);
            this._bCancel.TabIndex = 9;
            this._bCancel.Text = "21-Cancel";
            this._bCancel.UseVisualStyleBackColor = true;
            this._bCancel.Click += new System.EventHandler(this.bCancel_Click);
            // 
            // bOk
            // 
            this._bOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._bOk.Location = new System.Drawing.Point(679, 745);
            this._bOk.Name = "bOk";
            this._bOk.Size = new System.Drawing.Size(106, 23);
            this._bOk.TabIndex = 8;
            this._bOk.Text = "20-Ok";
            this._bOk.UseVisualStyleBackColor = true;
            this._bOk.Click += new System.EventHandler(this.bOk_Click);
            // 
            // GroupBox2
            // 
            this._GroupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._GroupBox2.Controls.Add(this._tRisTrav);
            this._GroupBox2.Controls.Add(this._tLimPosTravDx);
            this._GroupBox2.Controls.Add(this._Label8);
            this._GroupBox2.Controls.Add(this._tAccTrav);
            this._GroupBox2.Controls.Add(this._Label7);
            this._GroupBox2.Controls.Add(this._Label19);
            this._GroupBox2.Controls.Add(this._tVelMovRapTrav);
            this._GroupBox2.Controls.Add(this._Label6);
            this._GroupBox2.Controls.Add(this._tVelMovTrav);
            this._GroupBox2.Controls.Add(this._tLimNegTravDx);
            this._GroupBox2.Controls.Add(this._tLimPosTravSx);
            this._GroupBox2.Controls.Add(this._Label20);
            this._GroupBox2.Controls.Add(this._Label5);
            this._GroupBox2.Controls.Add(this._Label18);
            this._GroupBox2.Controls.Add(this._Label17);
            this._GroupBox2.Controls.Add(this._tLimNegTravSx);
            this._GroupBox2.Location = new System.Drawing.Point(426, 435);
            this._GroupBox2.Name = "GroupBox2";
            this._GroupBox2.Size = new System.Drawing.Size(356, 300);
            this._GroupBox2.TabIndex = 10;
            this._GroupBox2.TabStop = false;
            this._GroupBox2.Text = "264-Parametri movimento traverse";
            // 
            // tRisTrav
            // 
            this._tRisTrav.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._tRisTrav.Location = new System.Drawing.Point(275, 100);
            this._tRisTrav.Name = "tRisTrav";
            this._tRisTrav.Size = new System.Drawing.Size(75, 21);
            this._tRisTrav.TabIndex = 11;
            this._tRisTrav.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tLimPosTravDx
            // 
            this._tLimPosTravDx.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._tLimPosTravDx.Location = new System.Drawing.Point(275, 208);
            this._tLimPosTravDx.Name = "tLimPosTravDx";
            this._tLimPosTravDx.Size = new System.Drawing.Size(75, 21);
            this._tLimPosTravDx.TabIndex = 27;
            this._tLimPosTravDx.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // Label8
            // 
            this._Label8.AutoSize = true;
            this._Label8.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._Label8.Location = new System.Drawing.Point(6, 103);
            this._Label8.Name = "Label8";
            this._Label8.Size = new System.Drawing.Size(93, 13);
            this._Label8.TabIndex = 10;
            this._Label8.Text = "316-Resolution";
            // 
            // tAccTrav
            // 
            this._tAccTrav.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._tAccTrav.Location = new System.Drawing.Point(275, 73);
            this._tAccTrav.Name = "tAccTrav";
            this._tAccTrav.Size = new System.Drawing.Size(75, 21);
            this._tAccTrav.TabIndex = 9;
            this._tAccTrav.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // Label7
            // 
            this._Label7.AutoSize = true;
            this._Label7.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._Label7.Location = new System.Drawing.Point(6, 76);
            this._Label7.Name = "Label7";
            this._Label7.Size = new System.Drawing.Size(115, 13);
            this._Label7.TabIndex = 8;
            this._Label7.Text = "267-Accellerazione";
            // 
            // Label19
            // 
            this._Label19.AutoSize = true;
            this._Label19.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._Label19.Location = new System.Drawing.Point(6, 211);
            this._Label19.Name = "Label19";
            this._Label19.Size = new System.Drawing.Size(185, 13);
            this._Label19.TabIndex = 26;
            this._Label19.Text = "285-Limite positivo area destra";
            // 
            // tVelMovRapTrav
            // 
            this._tVelMovRapTrav.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._tVelMovRapTrav.Location = new System.Drawing.Point(275, 46);
            this._tVelMovRapTrav.Name = "tVelMovRapTrav";
            this._tVelMovRapTrav.Size = new System.Drawing.Size(75, 21);
            this._tVelMovRapTrav.TabIndex = 7;
            this._tVelMovRapTrav.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // Label6
            // 
            this._Label6.AutoSize = true;
            this._Label6.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._Label6.Location = new System.Drawing.Point(6, 49);
            this._Label6.Name = "Label6";
            this._Label6.Size = new System.Drawing.Size(211, 13);
            this._Label6.TabIndex = 6;
            this._Label6.Text = "266-Velocità di movimento in rapido";
            // 
            // tVelMovTrav
            // 
            this._tVelMovTrav.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._tVelMovTrav.Location = new System.Drawing.Point(275, 19);
            this._tVelMovTrav.Name = "tVelMovTrav";
            this._tVelMovTrav.Size = new System.Drawing.Size(75, 21);
            this._tVelMovTrav.TabIndex = 5;
            this._tVelMovTrav.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tLimNegTravDx
            // 
            this._tLimNegTravDx.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._tLimNegTravDx.Location = new System.Drawing.Point(275, 181);
            this._tLimNegTravDx.Name = "tLimNegTravDx";
            this._tLimNegTravDx.Size = new System.Drawing.Size(75, 21);
            this._tLimNegTravDx.TabIndex = 25;
            this._tLimNegTravDx.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tLimPosTravSx
            // 
            this._tLimPosTravSx.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._tLimPosTravSx.Location = new System.Drawing.Point(275, 154);
            this._tLimPosTravSx.Name = "tLimPosTravSx";
            this._tLimPosTravSx.Size = new System.Drawing.Size(75, 21);
            this._tLimPosTravSx.TabIndex = 21;
            this._tLimPosTravSx.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // Label20
            // 
            this._Label20.AutoSize = true;
            this._Label20.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._Label20.Location = new System.Drawing.Point(6, 184);
            this._Label20.Name = "Label20";
            this._Label20.Size = new System.Drawing.Size(190, 13);
            this._Label20.TabIndex = 24;
            this._Label20.Text = "284-Limite negativo area destra";
            // 
            // Label5
            // 
            this._Label5.AutoSize = true;
            this._Label5.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._Label5.Location = new System.Drawing.Point(6, 22);
            this._Label5.Name = "Label5";
            this._Label5.Size = new System.Drawing.Size(159, 13);
            this._Label5.TabIndex = 4;
            this._Label5.Text = "265-Velocità di movimento";
            // 
            // Label18
            // 
            this._Label18.AutoSize = true;
            this._Label18.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._Label18.Location = new System.Drawing.Point(6, 157);
            this._Label18.Name = "Label18";
            this._Label18.Size = new System.Drawing.Size(190, 13);
            this._Label18.TabIndex = 20;
            this._Label18.Text = "282-Limite positivo area sinistra";
            // 
            // Label17
            // 
            this._Label17.AutoSize = true;
            this._Label17.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._Label17.Location = new System.Drawing.Point(6, 130);
            this._Label17.Name = "Label17";
            this._Label17.Size = new System.Drawing.Size(195, 13);
            this._Label17.TabIndex = 18;
            this._Label17.Text = "281-Limite negativo area sinistra";
            // 
            // tLimNegTravSx
            // 
            this._tLimNegTravSx.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._tLimNegTravSx.Location = new System.Drawing.Point(275, 127);
            this._tLimNegTravSx.Name = "tLimNegTravSx";
            this._tLimNegTravSx.Size = new System.Drawing.Size(75, 21);
            this._tLimNegTravSx.TabIndex = 19;
            this._tLimNegTravSx.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // GroupBox3
            // 
            this._GroupBox3.Controls.Add(this._tRisCupMinima);
            this._GroupBox3.Controls.Add(this._Label24);
            this._GroupBox3.Controls.Add(this._tLimMaxCups);
            this._GroupBox3.Controls.Add(this._Label14);
            this._GroupBox3.Controls.Add(this._tLimMinCups);
            this._GroupBox3.Controls.Add(this._Label13);
            this._GroupBox3.Controls.Add(this._tRisCups);
            this._GroupBox3.Controls.Add(this._Label9);
            this._GroupBox3.Controls.Add(this._tAccCups);
            this._GroupBox3.Controls.Add(this._Label10);
            this._GroupBox3.Controls.Add(this._tVelMovRapCups);
            this._GroupBox3.Controls.Add(this._Label11);
            this._GroupBox3.Controls.Add(this._tVelMovCups);
            this._GroupBox3.Controls.Add(this._Label12);
            this._GroupBox3.Location = new System.Drawing.Point(426, 9);
            this._GroupBox3.Name = "GroupBox3";
            this._GroupBox3.Size = new System.Drawing.Size(356, 205);
            this._GroupBox3.TabIndex = 11;
            this._GroupBox3.TabStop = false;
            this._GroupBox3.Text = "269-Parametri movimento ventose";
            // 
            // tRisCupMinima
            // 
            this._tRisCupMinima.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._tRisCupMinima.Location = new System.Drawing.Point(274, 121);
            this._tRisCupMinima.Name = "tRisCupMinima";
            this._tRisCupMinima.Size = new System.Drawing.Size(75, 21);
            this._tRisCupMinima.TabIndex = 17;
            this._tRisCupMinima.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // Label24
            // 
            this._Label24.AutoSize = true;
            this._Label24.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._Label24.Location = new System.Drawing.Point(5, 124);
            this._Label24.Name = "Label24";
            this._Label24.Size = new System.Drawing.Size(196, 13);
            this._Label24.TabIndex = 16;
            this._Label24.Text = "311-Tolleranza da non modificare";
            // 
            // tLimMaxCups
            // 
            this._tLimMaxCups.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._tLimMaxCups.Location = new System.Drawing.Point(274, 175);
            this._tLimMaxCups.Name = "tLimMaxCups";
            this._tLimMaxCups.Size = new System.Drawing.Size(75, 21);
            this._tLimMaxCups.TabIndex = 15;
            this._tLimMaxCups.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // Label14
            // 
            this._Label14.AutoSize = true;
            this._Label14.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._Label14.Location = new System.Drawing.Point(5, 178);
            this._Label14.Name = "Label14";
            this._Label14.Size = new System.Drawing.Size(122, 13);
            this._Label14.TabIndex = 14;
            this._Label14.Text = "271-Limite massimo";
            // 
            // tLimMinCups
            // 
            this._tLimMinCups.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._tLimMinCups.Location = new System.Drawing.Point(274, 148);
            this._tLimMinCups.Name = "tLimMinCups";
            this._tLimMinCups.Size = new System.Drawing.Size(75, 21);
            this._tLimMinCups.TabIndex = 13;
            this._tLimMinCups.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // Label13
            // 
            this._Label13.AutoSize = true;
            this._Label13.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._Label13.Location = new System.Drawing.Point(5, 151);
            this._Label13.Name = "Label13";
            this._Label13.Size = new System.Drawing.Size(113, 13);
            this._Label13.TabIndex = 12;
            this._Label13.Text = "270-Limite minimo";
            // 
            // tRisCups
            // 
            this._tRisCups.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._tRisCups.Location = new System.Drawing.Point(275, 94);
            this._tRisCups.Name = "tRisCups";
            this._tRisCups.Size = new System.Drawing.Size(75, 21);
            this._tRisCups.TabIndex = 11;
            this._tRisCups.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // Label9
            // 
            this._Label9.AutoSize = true;
            this._Label9.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._Label9.Location = new System.Drawing.Point(6, 97);
            this._Label9.Name = "Label9";
            this._Label9.Size = new System.Drawing.Size(140, 13);
            this._Label9.TabIndex = 10;
            this._Label9.Text = "268-Warning tolleranza";
            // 
            // tAccCups
            // 
            this._tAccCups.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._tAccCups.Location = new System.Drawing.Point(275, 67);
            this._tAccCups.Name = "tAccCups";
            this._tAccCups.Size = new System.Drawing.Size(75, 21);
            this._tAccCups.TabIndex = 9;
            this._tAccCups.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // Label10
            // 
            this._Label10.AutoSize = true;
            this._Label10.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._Label10.Location = new System.Drawing.Point(6, 70);
            this._Label10.Name = "Label10";
            this._Label10.Size = new System.Drawing.Size(115, 13);
            this._Label10.TabIndex = 8;
            this._Label10.Text = "267-Accellerazione";
            // 
            // tVelMovRapCups
            // 
            this._tVelMovRapCups.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._tVelMovRapCups.Location = new System.Drawing.Point(275, 40);
            this._tVelMovRapCups.Name = "tVelMovRapCups";
            this._tVelMovRapCups.Size = new System.Drawing.Size(75, 21);
            this._tVelMovRapCups.TabIndex = 7;
            this._tVelMovRapCups.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // Label11
            // 
            this._Label11.AutoSize = true;
            this._Label11.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._Label11.Location = new System.Drawing.Point(6, 43);
            this._Label11.Name = "Label11";
            this._Label11.Size = new System.Drawing.Size(211, 13);
            this._Label11.TabIndex = 6;
            this._Label11.Text = "266-Velocità di movimento in rapido";
            // 
            // tVelMovCups
            // 
            this._tVelMovCups.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._tVelMovCups.Location = new System.Drawing.Point(275, 13);
            this._tVelMovCups.Name = "tVelMovCups";
            this._tVelMovCups.Size = new System.Drawing.Size(75, 21);
            this._tVelMovCups.TabIndex = 5;
            this._tVelMovCups.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // Label12
            // 
            this._Label12.AutoSize = true;
            this._Label12.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._Label12.Location = new System.Drawing.Point(6, 16);
            this._Label12.Name = "Label12";
            this._Label12.Size = new System.Drawing.Size(159, 13);
            this._Label12.TabIndex = 4;
            this._Label12.Text = "265-Velocità di movimento";
            // 
            // GroupBox4
            // 
            this._GroupBox4.Controls.Add(this._tRecGiochi);
            this._GroupBox4.Controls.Add(this._Label23);
            this._GroupBox4.Controls.Add(this._ChPosRec);
            this._GroupBox4.Controls.Add(this._ChNegRec);
            this._GroupBox4.Controls.Add(this._ChAbilitaRecupero);
            this._GroupBox4.Location = new System.Drawing.Point(3, 124);
            this._GroupBox4.Name = "GroupBox4";
            this._GroupBox4.Size = new System.Drawing.Size(417, 90);
            this._GroupBox4.TabIndex = 12;
            this._GroupBox4.TabStop = false;
            this._GroupBox4.Text = "272-Recupero giochi";
            // 
            // tRecGiochi
            // 
            this._tRecGiochi.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._tRecGiochi.Location = new System.Drawing.Point(336, 60);
            this._tRecGiochi.Name = "tRecGiochi";
            this._tRecGiochi.Size = new System.Drawing.Size(75, 21);
            this._tRecGiochi.TabIndex = 38;
            this._tRecGiochi.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // Label23
            // 
            this._Label23.AutoSize = true;
            this._Label23.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._Label23.Location = new System.Drawing.Point(2, 63);
            this._Label23.Name = "Label23";
            this._Label23.Size = new System.Drawing.Size(161, 13);
            this._Label23.TabIndex = 37;
            this._Label23.Text = "296-Misura recupero giochi";
            // 
            // ChPosRec
            // 
            this._ChPosRec.AutoSize = true;
            this._ChPosRec.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._ChPosRec.Location = new System.Drawing.Point(233, 37);
            this._ChPosRec.Name = "ChPosRec";
            this._ChPosRec.Size = new System.Drawing.Size(153, 17);
            this._ChPosRec.TabIndex = 13;
            this._ChPosRec.TabStop = true;
            this._ChPosRec.Text = "274-Recupero positivo";
            this._ChPosRec.UseVisualStyleBackColor = true;
            this._ChPosRec.Click += new System.EventHandler(this.ChPosRec_Click);
            // 
            // ChNegRec
            // 
            this._ChNegRec.AutoSize = true;
            this._ChNegRec.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._ChNegRec.Location = new System.Drawing.Point(233, 14);
            this._ChNegRec.Name = "ChNegRec";
            this._ChNegRec.Size = new System.Drawing.Size(158, 17);
            this._ChNegRec.TabIndex = 12;
            this._ChNegRec.TabStop = true;
            this._ChNegRec.Text = "275-Recupero negativo";
            this._ChNegRec.UseVisualStyleBackColor = true;
            this._ChNegRec.Click += new System.EventHandler(this.ChNegRec_Click);
            // 
            // ChAbilitaRecupero
            // 
            this._ChAbilitaRecupero.AutoSize = true;
            this._ChAbilitaRecupero.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._ChAbilitaRecupero.Location = new System.Drawing.Point(6, 16);
            this._ChAbilitaRecupero.Name = "ChAbilitaRecupero";
            this._ChAbilitaRecupero.Size = new System.Drawing.Size(178, 17);
            this._ChAbilitaRecupero.TabIndex = 11;
            this._ChAbilitaRecupero.Text = "273-Abilita recupero giochi";
            this._ChAbilitaRecupero.UseVisualStyleBackColor = true;
            this._ChAbilitaRecupero.Click += new System.EventHandler(this.ChAbilitaRecupero_Click);
            // 
            // GroupBox5
            // 
            this._GroupBox5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._GroupBox5.Controls.Add(this._tOffsetSetPointVentose);
            this._GroupBox5.Controls.Add(this._Label4);
            this._GroupBox5.Controls.Add(this._tOffsetAggancioCarrello);
            this._GroupBox5.Controls.Add(this._Label3);
            this._GroupBox5.Controls.Add(this._GridOffsets);
            this._GroupBox5.Controls.Add(this._ChSetPos);
            this._GroupBox5.Controls.Add(this._ChSetNeg);
            this._GroupBox5.Controls.Add(this._tVelSetPoint);
            this._GroupBox5.Controls.Add(this._Label15);
            this._GroupBox5.Location = new System.Drawing.Point(3, 435);
            this._GroupBox5.Name = "GroupBox5";
            this._GroupBox5.Size = new System.Drawing.Size(417, 304);
            this._GroupBox5.TabIndex = 13;
            this._GroupBox5.TabStop = false;
            this._GroupBox5.Text = "276-Parametri di setpoint ventose";
            // 
            // tOffsetSetPointVentose
            // 
            this._tOffsetSetPointVentose.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._tOffsetSetPointVentose.Location = new System.Drawing.Point(336, 73);
            this._tOffsetSetPointVentose.Name = "tOffsetSetPointVentose";
            this._tOffsetSetPointVentose.Size = new System.Drawing.Size(75, 21);
            this._tOffsetSetPointVentose.TabIndex = 32;
            this._tOffsetSetPointVentose.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // Label4
            // 
            this._Label4.AutoSize = true;
            this._Label4.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._Label4.Location = new System.Drawing.Point(6, 76);
            this._Label4.Name = "Label4";
            this._Label4.Size = new System.Drawing.Size(166, 13);
            this._Label4.TabIndex = 31;
            this._Label4.Text = "294-Offset setpoint ventose";
            // 
            // tOffsetAggancioCarrello
            // 
            this._tOffsetAggancioCarrello.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._tOffsetAggancioCarrello.Location = new System.Drawing.Point(336, 46);
            this._tOffsetAggancioCarrello.Name = "tOffsetAggancioCarrello";
            this._tOffsetAggancioCarrello.Size = new System.Drawing.Size(75, 21);
            this._tOffsetAggancioCarrello.TabIndex = 30;
            this._tOffsetAggancioCarrello.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // Label3
            // 
            this._Label3.AutoSize = true;
            this._Label3.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._Label3.Location = new System.Drawing.Point(6, 49);
            this._Label3.Name = "Label3";
            this._Label3.Size = new System.Drawing.Size(167, 13);
            this._Label3.TabIndex = 29;
            this._Label3.Text = "293-Offset aggancio carrello";
            // 
            // GridOffsets
            // 
            this._GridOffsets.BackColor2 = System.Drawing.Color.Honeydew;
            this._GridOffsets.CheckedImage = ((System.Drawing.Bitmap)(resources.GetObject("GridOffsets.CheckedImage")));
            this._GridOffsets.Cols = 5;
            this._GridOffsets.Location = new System.Drawing.Point(9, 122);
            this._GridOffsets.Name = "GridOffsets";
            this._GridOffsets.Rows = 7;
            this._GridOffsets.Size = new System.Drawing.Size(402, 176);
            this._GridOffsets.TabIndex = 28;
            this._GridOffsets.UncheckedImage = ((System.Drawing.Bitmap)(resources.GetObject("GridOffsets.UncheckedImage")));
            this._GridOffsets.Load += new System.EventHandler(this.GridOffsets_Load);
            // 
            // ChSetPos
            // 
            this._ChSetPos.AutoSize = true;
            this._ChSetPos.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._ChSetPos.Location = new System.Drawing.Point(177, 101);
            this._ChSetPos.Name = "ChSetPos";
            this._ChSetPos.Size = new System.Drawing.Size(152, 17);
            this._ChSetPos.TabIndex = 15;
            this._ChSetPos.TabStop = true;
            this._ChSetPos.Text = "279-Direzione positiva";
            this._ChSetPos.UseVisualStyleBackColor = true;
            this._ChSetPos.Click += new System.EventHandler(this.ChSetPos_Click);
            // 
            // ChSetNeg
            // 
            this._ChSetNeg.AutoSize = true;
            this._ChSetNeg.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._ChSetNeg.Location = new System.Drawing.Point(7, 99);
            this._ChSetNeg.Name = "ChSetNeg";
            this._ChSetNeg.Size = new System.Drawing.Size(157, 17);
            this._ChSetNeg.TabIndex = 14;
            this._ChSetNeg.TabStop = true;
            this._ChSetNeg.Text = "278-Direzione negativa";
            this._ChSetNeg.UseVisualStyleBackColor = true;
            this._ChSetNeg.Click += new System.EventHandler(this.ChSetNeg_Click);
            // 
            // tVelSetPoint
            // 
            this._tVelSetPoint.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._tVelSetPoint.Location = new System.Drawing.Point(336, 19);
            this._tVelSetPoint.Name = "tVelSetPoint";
            this._tVelSetPoint.Size = new System.Drawing.Size(75, 21);
            this._tVelSetPoint.TabIndex = 5;
            this._tVelSetPoint.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // Label15
            // 
            this._Label15.AutoSize = true;
            this._Label15.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._Label15.Location = new System.Drawing.Point(6, 22);
            this._Label15.Name = "Label15";
            this._Label15.Size = new System.Drawing.Size(223, 13);
            this._Label15.TabIndex = 4;
            this._Label15.Text = "277-Velocità di movimento in SetPoint";
            // 
            // tOffsetRh
            // 
            this._tOffsetRh.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._tOffsetRh.Location = new System.Drawing.Point(201, 68);
            this._tOffsetRh.Name = "tOffsetRh";
            this._tOffsetRh.Size = new System.Drawing.Size(75, 21);
            this._tOffsetRh.TabIndex = 23;
            this._tOffsetRh.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblAreadestra
            // 
            this._lblAreadestra.AutoSize = true;
            this._lblAreadestra.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblAreadestra.Location = new System.Drawing.Point(3, 73);
            this._lblAreadestra.Name = "lblAreadestra";
            this._lblAreadestra.Size = new System.Drawing.Size(187, 13);
            this._lblAreadestra.TabIndex = 22;
            this._lblAreadestra.Text = "283-Offset Setpoint area destra";
            // 
            // tOffsetLh
            // 
            this._tOffsetLh.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._tOffsetLh.Location = new System.Drawing.Point(201, 43);
            this._tOffsetLh.Name = "tOffsetLh";
            this._tOffsetLh.Size = new System.Drawing.Size(75, 21);
            this._tOffsetLh.TabIndex = 17;
            this._tOffsetLh.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // Label16
            // 
            this._Label16.AutoSize = true;
            this._Label16.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._Label16.Location = new System.Drawing.Point(3, 46);
            this._Label16.Name = "Label16";
            this._Label16.Size = new System.Drawing.Size(192, 13);
            this._Label16.TabIndex = 16;
            this._Label16.Text = "280-Offset Setpoint area sinistra";
            // 
            // ChDebug
            // 
            this._ChDebug.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._ChDebug.AutoSize = true;
            this._ChDebug.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._ChDebug.Location = new System.Drawing.Point(3, 749);
            this._ChDebug.Name = "ChDebug";
            this._ChDebug.Size = new System.Drawing.Size(127, 17);
            this._ChDebug.TabIndex = 14;
            this._ChDebug.Text = "286-Abilita Debug";
            this._ChDebug.UseVisualStyleBackColor = true;
            this._ChDebug.Click += new System.EventHandler(this.ChDebug_Click);
            // 
            // GroupBox6
            // 
            this._GroupBox6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._GroupBox6.Controls.Add(this._tConnRails);
            this._GroupBox6.Controls.Add(this._Label21);
            this._GroupBox6.Controls.Add(this._tHomingRh);
            this._GroupBox6.Controls.Add(this._tHomingLh);
            this._GroupBox6.Controls.Add(this._Label2);
            this._GroupBox6.Controls.Add(this._Panel2);
            this._GroupBox6.Controls.Add(this._Panel1);
            this._GroupBox6.Controls.Add(this._tOffsetRh);
            this._GroupBox6.Controls.Add(this._lblAreadestra);
            this._GroupBox6.Controls.Add(this._tVelSetPRails);
            this._GroupBox6.Controls.Add(this._tOffsetLh);
            this._GroupBox6.Controls.Add(this._Label16);
            this._GroupBox6.Controls.Add(this._Label22);
            this._GroupBox6.Location = new System.Drawing.Point(3, 331);
            this._GroupBox6.Name = "GroupBox6";
            this._GroupBox6.Size = new System.Drawing.Size(782, 98);
            this._GroupBox6.TabIndex = 15;
            this._GroupBox6.TabStop = false;
            this._GroupBox6.Text = "287-Parametri di setpoint traverse";
            // 
            // tConnRails
            // 
            this._tConnRails.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._tConnRails.Location = new System.Drawing.Point(201, 13);
            this._tConnRails.Name = "tConnRails";
            this._tConnRails.Size = new System.Drawing.Size(75, 21);
            this._tConnRails.TabIndex = 36;
            this._tConnRails.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // Label21
            // 
            this._Label21.AutoSize = true;
            this._Label21.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._Label21.Location = new System.Drawing.Point(3, 16);
            this._Label21.Name = "Label21";
            this._Label21.Size = new System.Drawing.Size(177, 13);
            this._Label21.TabIndex = 35;
            this._Label21.Text = "295-Traverse contemporanee";
            // 
            // tHomingRh
            // 
            this._tHomingRh.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._tHomingRh.Location = new System.Drawing.Point(286, 68);
            this._tHomingRh.Name = "tHomingRh";
            this._tHomingRh.Size = new System.Drawing.Size(75, 21);
            this._tHomingRh.TabIndex = 34;
            this._tHomingRh.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tHomingLh
            // 
            this._tHomingLh.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._tHomingLh.Location = new System.Drawing.Point(286, 43);
            this._tHomingLh.Name = "tHomingLh";
            this._tHomingLh.Size = new System.Drawing.Size(75, 21);
            this._tHomingLh.TabIndex = 33;
            this._tHomingLh.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // Label2
            // 
            this._Label2.AutoSize = true;
            this._Label2.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._Label2.Location = new System.Drawing.Point(285, 16);
            this._Label2.Name = "Label2";
            this._Label2.Size = new System.Drawing.Size(76, 13);
            this._Label2.TabIndex = 32;
            this._Label2.Text = "292-Homing";
            // 
            // Panel2
            // 
            this._Panel2.BackColor = System.Drawing.Color.Transparent;
            this._Panel2.Controls.Add(this._ChSetPNegLh);
            this._Panel2.Controls.Add(this._ChSetPPosLh);
            this._Panel2.Location = new System.Drawing.Point(420, 40);
            this._Panel2.Name = "Panel2";
            this._Panel2.Size = new System.Drawing.Size(356, 27);
            this._Panel2.TabIndex = 31;
            // 
            // ChSetPNegLh
            // 
            this._ChSetPNegLh.AutoSize = true;
            this._ChSetPNegLh.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._ChSetPNegLh.Location = new System.Drawing.Point(9, 4);
            this._ChSetPNegLh.Name = "ChSetPNegLh";
            this._ChSetPNegLh.Size = new System.Drawing.Size(174, 17);
            this._ChSetPNegLh.TabIndex = 17;
            this._ChSetPNegLh.TabStop = true;
            this._ChSetPNegLh.Text = "288-Direzione negativa SX";
            this._ChSetPNegLh.UseVisualStyleBackColor = true;
            this._ChSetPNegLh.Click += new System.EventHandler(this.ChSetPNegLh_Click);
            // 
            // ChSetPPosLh
            // 
            this._ChSetPPosLh.AutoSize = true;
            this._ChSetPPosLh.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._ChSetPPosLh.Location = new System.Drawing.Point(189, 4);
            this._ChSetPPosLh.Name = "ChSetPPosLh";
            this._ChSetPPosLh.Size = new System.Drawing.Size(169, 17);
            this._ChSetPPosLh.TabIndex = 18;
            this._ChSetPPosLh.TabStop = true;
            this._ChSetPPosLh.Text = "289-Direzione positiva SX";
            this._ChSetPPosLh.UseVisualStyleBackColor = true;
            this._ChSetPPosLh.Click += new System.EventHandler(this.ChSetPPosLh_Click);
            // 
            // Panel1
            // 
            this._Panel1.BackColor = System.Drawing.Color.Transparent;
            this._Panel1.Controls.Add(this._ChSetPPosRh);
            this._Panel1.Controls.Add(this._ChSetPNegRh);
            this._Panel1.Location = new System.Drawing.Point(420, 67);
            this._Panel1.Name = "Panel1";
            this._Panel1.Size = new System.Drawing.Size(356, 28);
            this._Panel1.TabIndex = 30;
            // 
            // ChSetPPosRh
            // 
            this._ChSetPPosRh.AutoSize = true;
            this._ChSetPPosRh.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._ChSetPPosRh.Location = new System.Drawing.Point(189, 4);
            this._ChSetPPosRh.Name = "ChSetPPosRh";
            this._ChSetPPosRh.Size = new System.Drawing.Size(170, 17);
            this._ChSetPPosRh.TabIndex = 21;
            this._ChSetPPosRh.TabStop = true;
            this._ChSetPPosRh.Text = "291-Direzione positiva DX";
            this._ChSetPPosRh.UseVisualStyleBackColor = true;
            this._ChSetPPosRh.Click += new System.EventHandler(this.ChSetPPosRh_Click);
            // 
            // ChSetPNegRh
            // 
            this._ChSetPNegRh.AutoSize = true;
            this._ChSetPNegRh.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._ChSetPNegRh.Location = new System.Drawing.Point(10, 4);
            this._ChSetPNegRh.Name = "ChSetPNegRh";
            this._ChSetPNegRh.Size = new System.Drawing.Size(175, 17);
            this._ChSetPNegRh.TabIndex = 20;
            this._ChSetPNegRh.TabStop = true;
            this._ChSetPNegRh.Text = "290-Direzione negativa DX";
            this._ChSetPNegRh.UseVisualStyleBackColor = true;
            this._ChSetPNegRh.Click += new System.EventHandler(this.ChSetPNegRh_Click);
            // 
            // tVelSetPRails
            // 
            this._tVelSetPRails.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._tVelSetPRails.Location = new System.Drawing.Point(698, 13);
            this._tVelSetPRails.Name = "tVelSetPRails";
            this._tVelSetPRails.Size = new System.Drawing.Size(75, 21);
            this._tVelSetPRails.TabIndex = 19;
            this._tVelSetPRails.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // Label22
            // 
            this._Label22.AutoSize = true;
            this._Label22.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._Label22.Location = new System.Drawing.Point(429, 16);
            this._Label22.Name = "Label22";
            this._Label22.Size = new System.Drawing.Size(223, 13);
            this._Label22.TabIndex = 16;
            this._Label22.Text = "277-Velocità di movimento in SetPoint";
            // 
            // bSendProg
            // 
            this._bSendProg.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._bSendProg.Location = new System.Drawing.Point(291, 745);
            this._bSendProg.Name = "bSendProg";
            this._bSendProg.Size = new System.Drawing.Size(270, 23);
            this._bSendProg.TabIndex = 16;
            this._bSendProg.Text = "317-Send programs to servo";
            this._bSendProg.UseVisualStyleBackColor = true;
            this._bSendProg.Visible = false;
            this._bSendProg.Click += new System.EventHandler(this.bSendProg_Click);
            // 
            // TabAutoSetup
            // 
            this._TabAutoSetup.Controls.Add(this._Label30);
            this._TabAutoSetup.Controls.Add(this._ComingBack);
            this._TabAutoSetup.Controls.Add(this._Label28);
            this._TabAutoSetup.Controls.Add(this._SensorResearchFeed);
            this._TabAutoSetup.Controls.Add(this._Label27);
            this._TabAutoSetup.Controls.Add(this._GoBackFeed);
            this._TabAutoSetup.Controls.Add(this._Label26);
            this._TabAutoSetup.Controls.Add(this._BeltCheckFeed);
            this._TabAutoSetup.Controls.Add(this._Label25);
            this._TabAutoSetup.Controls.Add(this._PodResearchFeed);
            this._TabAutoSetup.Controls.Add(this._ServoErrorLabel);
            this._TabAutoSetup.Controls.Add(this._WindowStop);
            this._TabAutoSetup.Controls.Add(this._PauseTime);
            this._TabAutoSetup.Controls.Add(this._Pause_Label);
            this._TabAutoSetup.Location = new System.Drawing.Point(3, 222);
            this._TabAutoSetup.Name = "TabAutoSetup";
            this._TabAutoSetup.Size = new System.Drawing.Size(778, 103);
            this._TabAutoSetup.TabIndex = 17;
            this._TabAutoSetup.TabStop = false;
            this._TabAutoSetup.Text = "345-Auto setup settings";
            this._TabAutoSetup.Visible = false;
            // 
            // Label30
            // 
            this._Label30.AutoSize = true;
            this._Label30.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._Label30.Location = new System.Drawing.Point(546, 22);
            this._Label30.Name = "Label30";
            this._Label30.Size = new System.Drawing.Size(158, 13);
            this._Label30.TabIndex = 56;
            this._Label30.Text = "346-Coming back measure";
            // 
            // ComingBack
            // 
            this._ComingBack.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._ComingBack.Location = new System.Drawing.Point(697, 19);
            this._ComingBack.Name = "ComingBack";
            this._ComingBack.Size = new System.Drawing.Size(75, 21);
            this._ComingBack.TabIndex = 55;
            this._ComingBack.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // Label28
            // 
            this._Label28.AutoSize = true;
            this._Label28.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._Label28.Location = new System.Drawing.Point(296, 76);
            this._Label28.Name = "Label28";
            this._Label28.Size = new System.Drawing.Size(162, 13);
            this._Label28.TabIndex = 54;
            this._Label28.Text = "343-Sensor research speed";
            this._Label28.Click += new System.EventHandler(this.Label28_Click);
            // 
            // SensorResearchFeed
            // 
            this._SensorResearchFeed.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._SensorResearchFeed.Location = new System.Drawing.Point(447, 73);
            this._SensorResearchFeed.Name = "SensorResearchFeed";
            this._SensorResearchFeed.Size = new System.Drawing.Size(75, 21);
            this._SensorResearchFeed.TabIndex = 53;
            this._SensorResearchFeed.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // Label27
            // 
            this._Label27.AutoSize = true;
            this._Label27.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._Label27.Location = new System.Drawing.Point(296, 49);
            this._Label27.Name = "Label27";
            this._Label27.Size = new System.Drawing.Size(106, 13);
            this._Label27.TabIndex = 52;
            this._Label27.Text = "342-Go back feed";
            // 
            // GoBackFeed
            // 
            this._GoBackFeed.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._GoBackFeed.Location = new System.Drawing.Point(447, 46);
            this._GoBackFeed.Name = "GoBackFeed";
            this._GoBackFeed.Size = new System.Drawing.Size(75, 21);
            this._GoBackFeed.TabIndex = 51;
            this._GoBackFeed.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // Label26
            // 
            this._Label26.AutoSize = true;
            this._Label26.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._Label26.Location = new System.Drawing.Point(296, 22);
            this._Label26.Name = "Label26";
            this._Label26.Size = new System.Drawing.Size(128, 13);
            this._Label26.TabIndex = 50;
            this._Label26.Text = "341-Belt check speed";
            // 
            // BeltCheckFeed
            // 
            this._BeltCheckFeed.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._BeltCheckFeed.Location = new System.Drawing.Point(447, 19);
            this._BeltCheckFeed.Name = "BeltCheckFeed";
            this._BeltCheckFeed.Size = new System.Drawing.Size(75, 21);
            this._BeltCheckFeed.TabIndex = 49;
            this._BeltCheckFeed.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // Label25
            // 
            this._Label25.AutoSize = true;
            this._Label25.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._Label25.Location = new System.Drawing.Point(6, 74);
            this._Label25.Name = "Label25";
            this._Label25.Size = new System.Drawing.Size(132, 13);
            this._Label25.TabIndex = 48;
            this._Label25.Text = "340-Pod search speed";
            // 
            // PodResearchFeed
            // 
            this._PodResearchFeed.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._PodResearchFeed.Location = new System.Drawing.Point(201, 71);
            this._PodResearchFeed.Name = "PodResearchFeed";
            this._PodResearchFeed.Size = new System.Drawing.Size(75, 21);
            this._PodResearchFeed.TabIndex = 47;
            this._PodResearchFeed.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ServoErrorLabel
            // 
            this._ServoErrorLabel.AutoSize = true;
            this._ServoErrorLabel.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._ServoErrorLabel.Location = new System.Drawing.Point(6, 47);
            this._ServoErrorLabel.Name = "ServoErrorLabel";
            this._ServoErrorLabel.Size = new System.Drawing.Size(143, 13);
            this._ServoErrorLabel.TabIndex = 46;
            this._ServoErrorLabel.Text = "319-Servo error window";
            // 
            // WindowStop
            // 
            this._WindowStop.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._WindowStop.Location = new System.Drawing.Point(201, 44);
            this._WindowStop.Name = "WindowStop";
            this._WindowStop.Size = new System.Drawing.Size(75, 21);
            this._WindowStop.TabIndex = 45;
            this._WindowStop.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // PauseTime
            // 
            this._PauseTime.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._PauseTime.Location = new System.Drawing.Point(201, 19);
            this._PauseTime.Name = "PauseTime";
            this._PauseTime.Size = new System.Drawing.Size(75, 21);
            this._PauseTime.TabIndex = 44;
            this._PauseTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // Pause_Label
            // 
            this._Pause_Label.AutoSize = true;
            this._Pause_Label.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._Pause_Label.Location = new System.Drawing.Point(6, 22);
            this._Pause_Label.Name = "Pause_Label";
            this._Pause_Label.Size = new System.Drawing.Size(141, 13);
            this._Pause_Label.TabIndex = 43;
            this._Pause_Label.Text = "318-Pause time on stop";
            // 
            // fSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(787, 769);
            this.Controls.Add(this._TabAutoSetup);
            this.Controls.Add(this._bSendProg);
            this.Controls.Add(this._GroupBox6);
            this.Controls.Add(this._ChDebug);
            this.Controls.Add(this._GroupBox5);
            this.Controls.Add(this._GroupBox4);
            this.Controls.Add(this._GroupBox3);
            this.Controls.Add(this._GroupBox2);
            this.Controls.Add(this._bCancel);
            this.Controls.Add(this._bOk);
            this.Controls.Add(this._GroupBox1);
            this.Controls.Add(this._LblVersion);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "fSettings";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Settings";
            this.TopMost = true;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.fSettings_FormClosed);
            this.Load += new System.EventHandler(this.fSettings_Load);
            this._GroupBox1.ResumeLayout(false);
            this._GroupBox1.PerformLayout();
            this._GroupBox2.ResumeLayout(false);
            this._GroupBox2.PerformLayout();
            this._GroupBox3.ResumeLayout(false);
            this._GroupBox3.PerformLayout();
            this._GroupBox4.ResumeLayout(false);
            this._GroupBox4.PerformLayout();
            this._GroupBox5.ResumeLayout(false);
            this._GroupBox5.PerformLayout();
            this._GroupBox6.ResumeLayout(false);
            this._GroupBox6.PerformLayout();
            this._Panel2.ResumeLayout(false);
            this._Panel2.PerformLayout();
            this._Panel1.ResumeLayout(false);
            this._Panel1.PerformLayout();
            this._TabAutoSetup.ResumeLayout(false);
            this._TabAutoSetup.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        /// <summary>
        /// The getter just returns the backing field. The designer sets a caption, and
        /// fSettings_Load appends ProductVersion to whatever text the label holds at that point.
        /// </summary>
        internal virtual System.Windows.Forms.Label LblVersion
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _LblVersion;
            }
            // MethodImplOptions.Synchronized makes the setter lock the form instance for its whole
            // body. Concurrent assignments to synchronized setters on the same form therefore run
            // one at a time.
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _LblVersion = value;
            }
        }
        /// <summary>
        /// Holds the area, simulation and motor-type controls. Because SANMOTION and RTAPLUSL share
        /// this one container, Windows Forms lets at most one of them be checked.
        /// </summary>
        internal virtual System.Windows.Forms.GroupBox GroupBox1
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _GroupBox1;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _GroupBox1 = value;
            }
        }
        internal virtual System.Windows.Forms.Label Label1
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _Label1;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _Label1 = value;
            }
        }
        /// <summary>
        /// Single-area switch with two handlers. CheckedChanged shows or hides the right-hand
        /// setpoint controls, and Click stores the choice in MainParameters.EnableSingleArea.
        /// </summary>
        internal virtual System.Windows.Forms.CheckBox ChAreaUnica
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _ChAreaUnica;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                // Each delegate is built once, so the same method pair is removed from the old
                // control and added to the new one. Removing an equal delegate detaches the
                // earlier subscription.
                EventHandler handler1 = this.ChAreaUnica_CheckedChanged;
                EventHandler handler2 = this.ChAreaUnica_Click;
                // On the first assignment the field is null and there is nothing to detach.
                if (_ChAreaUnica != null)
                {
                    _ChAreaUnica.CheckedChanged -= handler1;
                    _ChAreaUnica.Click -= handler2;
                }
                _ChAreaUnica = value;
                // Assigning null leaves no control and no subscriptions. Any non-null control gets
                // both handlers, so the events always follow the control the property currently
                // holds.
                if (_ChAreaUnica != null)
                {
                    _ChAreaUnica.CheckedChanged += handler1;
                    _ChAreaUnica.Click += handler2;
                }
            }
        }
        /// <summary>
        /// Cancel button. Its handler only closes the form, and the FormClosed handler then calls
        /// MainModule.LoadParameters.
        /// </summary>
        internal virtual System.Windows.Forms.Button bCancel
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _bCancel;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                EventHandler handler1 = this.bCancel_Click;
                if (_bCancel != null)
                {
                    _bCancel.Click -= handler1;
                }
                _bCancel = value;
                if (_bCancel != null)
                {
                    _bCancel.Click += handler1;
                }
            }
        }
        /// <summary>
        /// Ok button. fSettings_Load disables it when MainModule.MaskPodsCount is zero or less, and
        /// bSendProg_Click disables it while the send call runs.
        /// </summary>
        internal virtual System.Windows.Forms.Button bOk
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _bOk;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                EventHandler handler1 = this.bOk_Click;
                if (_bOk != null)
                {
                    _bOk.Click -= handler1;
                }
                _bOk = value;
                if (_bOk != null)
                {
                    _bOk.Click += handler1;
                }
            }
        }
        /// <summary>
        /// Rail motion group, anchored bottom-left. When the form height changes for the auto setup
        /// group, it keeps its distance from the bottom edge and so moves up or down by the same
        /// amount.
        /// </summary>
        internal virtual System.Windows.Forms.GroupBox GroupBox2
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _GroupBox2;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _GroupBox2 = value;
            }
        }
        /// <summary>
        /// Rail resolution. AggiornaDati writes ResolutionRails here and ConfermaParametri reads it
        /// back with Conversion.Val, which takes only the leading number: "12abc" gives 12 and
        /// "abc" gives 0.
        /// </summary>
        internal virtual System.Windows.Forms.TextBox tRisTrav
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _tRisTrav;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _tRisTrav = value;
            }
        }
        internal virtual System.Windows.Forms.Label Label8
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _Label8;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _Label8 = value;
            }
        }
        /// <summary>
        /// Rail acceleration, round-tripped with MainParameters.AccRail.
        /// </summary>
        internal virtual System.Windows.Forms.TextBox tAccTrav
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _tAccTrav;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _tAccTrav = value;
            }
        }
        internal virtual System.Windows.Forms.Label Label7
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _Label7;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _Label7 = value;
            }
        }
        /// <summary>
        /// Fast rail speed, round-tripped with VelMovRapRail.
        /// </summary>
        internal virtual System.Windows.Forms.TextBox tVelMovRapTrav
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _tVelMovRapTrav;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _tVelMovRapTrav = value;
            }
        }
        internal virtual System.Windows.Forms.Label Label6
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _Label6;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _Label6 = value;
            }
        }
        /// <summary>
        /// Normal rail speed, round-tripped with VelMovRail.
        /// </summary>
        internal virtual System.Windows.Forms.TextBox tVelMovTrav
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _tVelMovTrav;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _tVelMovTrav = value;
            }
        }
        internal virtual System.Windows.Forms.Label Label5
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _Label5;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _Label5 = value;
            }
        }
        /// <summary>
        /// Cup motion group. It keeps the default top-left anchor, so it stays in place when the
        /// form height changes.
        /// </summary>
        internal virtual System.Windows.Forms.GroupBox GroupBox3
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _GroupBox3;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _GroupBox3 = value;
            }
        }
        /// <summary>
        /// Cup upper limit, round-tripped with CupsPositiveLimit.
        /// </summary>
        internal virtual System.Windows.Forms.TextBox tLimMaxCups
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _tLimMaxCups;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _tLimMaxCups = value;
            }
        }
        internal virtual System.Windows.Forms.Label Label14
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _Label14;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _Label14 = value;
            }
        }
        /// <summary>
        /// Cup lower limit, round-tripped with CupsNegativeLimit. Neither limit box is compared
        /// with the other, so a minimum above the maximum is stored as typed.
        /// </summary>
        internal virtual System.Windows.Forms.TextBox tLimMinCups
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _tLimMinCups;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _tLimMinCups = value;
            }
        }
        internal virtual System.Windows.Forms.Label Label13
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _Label13;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _Label13 = value;
            }
        }
        /// <summary>
        /// Round-tripped with ResolutionCupsWarning.
        /// </summary>
        internal virtual System.Windows.Forms.TextBox tRisCups
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _tRisCups;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _tRisCups = value;
            }
        }
        internal virtual System.Windows.Forms.Label Label9
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _Label9;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _Label9 = value;
            }
        }
        /// <summary>
        /// Cup acceleration, round-tripped with AccCups.
        /// </summary>
        internal virtual System.Windows.Forms.TextBox tAccCups
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _tAccCups;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _tAccCups = value;
            }
        }
        internal virtual System.Windows.Forms.Label Label10
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _Label10;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _Label10 = value;
            }
        }
        /// <summary>
        /// Fast cup speed, round-tripped with VelMovRapCups.
        /// </summary>
        internal virtual System.Windows.Forms.TextBox tVelMovRapCups
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _tVelMovRapCups;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _tVelMovRapCups = value;
            }
        }
        internal virtual System.Windows.Forms.Label Label11
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _Label11;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _Label11 = value;
            }
        }
        /// <summary>
        /// Normal cup speed, round-tripped with VelMovCups.
        /// </summary>
        internal virtual System.Windows.Forms.TextBox tVelMovCups
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _tVelMovCups;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _tVelMovCups = value;
            }
        }
        internal virtual System.Windows.Forms.Label Label12
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _Label12;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _Label12 = value;
            }
        }
        /// <summary>
        /// Slack recovery group. ChNegRec and ChPosRec share it, so checking one clears the other.
        /// </summary>
        internal virtual System.Windows.Forms.GroupBox GroupBox4
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _GroupBox4;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _GroupBox4 = value;
            }
        }
        /// <summary>
        /// Only its Click handler writes EnableSlacksRecovery, so setting Checked from code, as
        /// AggiornaDati does, leaves the parameter unchanged.
        /// </summary>
        internal virtual System.Windows.Forms.CheckBox ChAbilitaRecupero
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _ChAbilitaRecupero;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                EventHandler handler1 = this.ChAbilitaRecupero_Click;
                if (_ChAbilitaRecupero != null)
                {
                    _ChAbilitaRecupero.Click -= handler1;
                }
                _ChAbilitaRecupero = value;
                if (_ChAbilitaRecupero != null)
                {
                    _ChAbilitaRecupero.Click += handler1;
                }
            }
        }
        /// <summary>
        /// Positive slack radio. Its Click handler stores its own state in PositiveSlacks.
        /// </summary>
        internal virtual System.Windows.Forms.RadioButton ChPosRec
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _ChPosRec;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                EventHandler handler1 = this.ChPosRec_Click;
                if (_ChPosRec != null)
                {
                    _ChPosRec.Click -= handler1;
                }
                _ChPosRec = value;
                if (_ChPosRec != null)
                {
                    _ChPosRec.Click += handler1;
                }
            }
        }
        /// <summary>
        /// Negative slack radio. Its Click handler stores the inverse of its state, so clicking it
        /// makes PositiveSlacks false.
        /// </summary>
        internal virtual System.Windows.Forms.RadioButton ChNegRec
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _ChNegRec;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                EventHandler handler1 = this.ChNegRec_Click;
                if (_ChNegRec != null)
                {
                    _ChNegRec.Click -= handler1;
                }
                _ChNegRec = value;
                if (_ChNegRec != null)
                {
                    _ChNegRec.Click += handler1;
                }
            }
        }
        /// <summary>
        /// Cup setpoint group holding GridOffsets. It is anchored bottom-left, so it shifts with
        /// height changes as GroupBox2 does.
        /// </summary>
        internal virtual System.Windows.Forms.GroupBox GroupBox5
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _GroupBox5;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _GroupBox5 = value;
            }
        }
        /// <summary>
        /// Left-area setpoint offset, round-tripped with OffsetLhSetPoint.
        /// </summary>
        internal virtual System.Windows.Forms.TextBox tOffsetLh
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _tOffsetLh;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _tOffsetLh = value;
            }
        }
        internal virtual System.Windows.Forms.Label Label16
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _Label16;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _Label16 = value;
            }
        }
        /// <summary>
        /// Positive cup setpoint direction. Click stores its state in PositiveSetPointCups, and it
        /// shares GroupBox5 with ChSetNeg.
        /// </summary>
        internal virtual System.Windows.Forms.RadioButton ChSetPos
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _ChSetPos;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                EventHandler handler1 = this.ChSetPos_Click;
                if (_ChSetPos != null)
                {
                    _ChSetPos.Click -= handler1;
                }
                _ChSetPos = value;
                if (_ChSetPos != null)
                {
                    _ChSetPos.Click += handler1;
                }
            }
        }
        /// <summary>
        /// Negative cup setpoint direction. Click stores the inverse of its state in
        /// PositiveSetPointCups.
        /// </summary>
        internal virtual System.Windows.Forms.RadioButton ChSetNeg
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _ChSetNeg;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                EventHandler handler1 = this.ChSetNeg_Click;
                if (_ChSetNeg != null)
                {
                    _ChSetNeg.Click -= handler1;
                }
                _ChSetNeg = value;
                if (_ChSetNeg != null)
                {
                    _ChSetNeg.Click += handler1;
                }
            }
        }
        /// <summary>
        /// Cup setpoint speed, round-tripped with VelSetPointCups.
        /// </summary>
        internal virtual System.Windows.Forms.TextBox tVelSetPoint
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _tVelSetPoint;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _tVelSetPoint = value;
            }
        }
        internal virtual System.Windows.Forms.Label Label15
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _Label15;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _Label15 = value;
            }
        }
        /// <summary>
        /// Per-rail grid from the FlexCell library. Row 0 and column 0 are headers, and row i shows
        /// rail i, whose data sits at list index i - 1. Columns 1 to 3 hold CupsHoming,
        /// CupsResolution and CupsPositionFinalReference. Columns 4 to 11 hold four offset/setpoint
        /// pairs. SistemaGrid replaces the designer's 7 rows by 5 columns.
        /// </summary>
        internal virtual FlexCell.Grid GridOffsets
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _GridOffsets;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                EventHandler handler1 = this.GridOffsets_Load;
                if (_GridOffsets != null)
                {
                    _GridOffsets.Load -= handler1;
                }
                _GridOffsets = value;
                if (_GridOffsets != null)
                {
                    _GridOffsets.Load += handler1;
                }
            }
        }
        /// <summary>
        /// Right-area positive rail limit, round-tripped with RailPositiveLimitRh. It stays visible
        /// in single-area mode.
        /// </summary>
        internal virtual System.Windows.Forms.TextBox tLimPosTravDx
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _tLimPosTravDx;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _tLimPosTravDx = value;
            }
        }
        internal virtual System.Windows.Forms.Label Label19
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _Label19;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _Label19 = value;
            }
        }
        /// <summary>
        /// Right-area negative rail limit, round-tripped with RailNegativeLimitRh.
        /// </summary>
        internal virtual System.Windows.Forms.TextBox tLimNegTravDx
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _tLimNegTravDx;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _tLimNegTravDx = value;
            }
        }
        internal virtual System.Windows.Forms.Label Label20
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _Label20;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _Label20 = value;
            }
        }
        /// <summary>
        /// Right-area setpoint offset, round-tripped with OffsetRhSetpoint. It is hidden while
        /// single area is checked, but ConfermaParametri still reads it, so its value is kept.
        /// </summary>
        internal virtual System.Windows.Forms.TextBox tOffsetRh
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _tOffsetRh;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _tOffsetRh = value;
            }
        }
        /// <summary>
        /// Caption of tOffsetRh, hidden and shown together with it by ChAreaUnica_CheckedChanged.
        /// </summary>
        internal virtual System.Windows.Forms.Label lblAreadestra
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _lblAreadestra;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _lblAreadestra = value;
            }
        }
        /// <summary>
        /// Left-area positive rail limit, round-tripped with RailPositiveLimitLh.
        /// </summary>
        internal virtual System.Windows.Forms.TextBox tLimPosTravSx
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _tLimPosTravSx;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _tLimPosTravSx = value;
            }
        }
        internal virtual System.Windows.Forms.Label Label18
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _Label18;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _Label18 = value;
            }
        }
        /// <summary>
        /// Left-area negative rail limit, round-tripped with RailNegativeLimitLh.
        /// </summary>
        internal virtual System.Windows.Forms.TextBox tLimNegTravSx
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _tLimNegTravSx;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _tLimNegTravSx = value;
            }
        }
        internal virtual System.Windows.Forms.Label Label17
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _Label17;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _Label17 = value;
            }
        }
        /// <summary>
        /// Debug switch, enabled only at password level 2. Its Click handler writes
        /// MainModule.DebugEnable directly rather than a MainParameters field.
        /// </summary>
        internal virtual System.Windows.Forms.CheckBox ChDebug
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _ChDebug;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                EventHandler handler1 = this.ChDebug_Click;
                if (_ChDebug != null)
                {
                    _ChDebug.Click -= handler1;
                }
                _ChDebug = value;
                if (_ChDebug != null)
                {
                    _ChDebug.Click += handler1;
                }
            }
        }
        /// <summary>
        /// Rail setpoint group spanning the form width, anchored bottom-left. It holds Panel1 and
        /// Panel2, so each side's direction pair is exclusive on its own.
        /// </summary>
        internal virtual System.Windows.Forms.GroupBox GroupBox6
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _GroupBox6;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _GroupBox6 = value;
            }
        }
        /// <summary>
        /// Rail setpoint speed. AggiornaDati fills it with Conversions.ToString of
        /// VelSetPointRails, and ConfermaParametri reads it with Val like the other boxes.
        /// </summary>
        internal virtual System.Windows.Forms.TextBox tVelSetPRails
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _tVelSetPRails;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _tVelSetPRails = value;
            }
        }
        /// <summary>
        /// Left positive rail setpoint direction. Click stores its state in PositiveSetPointRailLh.
        /// </summary>
        internal virtual System.Windows.Forms.RadioButton ChSetPPosLh
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _ChSetPPosLh;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                EventHandler handler1 = this.ChSetPPosLh_Click;
                if (_ChSetPPosLh != null)
                {
                    _ChSetPPosLh.Click -= handler1;
                }
                _ChSetPPosLh = value;
                if (_ChSetPPosLh != null)
                {
                    _ChSetPPosLh.Click += handler1;
                }
            }
        }
        /// <summary>
        /// Left negative rail setpoint direction. Click stores the inverse of its state in
        /// PositiveSetPointRailLh.
        /// </summary>
        internal virtual System.Windows.Forms.RadioButton ChSetPNegLh
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _ChSetPNegLh;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                EventHandler handler1 = this.ChSetPNegLh_Click;
                if (_ChSetPNegLh != null)
                {
                    _ChSetPNegLh.Click -= handler1;
                }
                _ChSetPNegLh = value;
                if (_ChSetPNegLh != null)
                {
                    _ChSetPNegLh.Click += handler1;
                }
            }
        }
        internal virtual System.Windows.Forms.Label Label22
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _Label22;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _Label22 = value;
            }
        }
        /// <summary>
        /// Holds the right-side direction pair. Keeping it apart from Panel2 lets the right and
        /// left pairs each keep one checked button independently, although all four sit in
        /// GroupBox6.
        /// </summary>
        internal virtual System.Windows.Forms.Panel Panel1
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _Panel1;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _Panel1 = value;
            }
        }
        /// <summary>
        /// Right positive rail setpoint direction, hidden in single-area mode. Click stores its
        /// state in PositiveSetPointRailRh.
        /// </summary>
        internal virtual System.Windows.Forms.RadioButton ChSetPPosRh
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _ChSetPPosRh;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                EventHandler handler1 = this.ChSetPPosRh_Click;
                if (_ChSetPPosRh != null)
                {
                    _ChSetPPosRh.Click -= handler1;
                }
                _ChSetPPosRh = value;
                if (_ChSetPPosRh != null)
                {
                    _ChSetPPosRh.Click += handler1;
                }
            }
        }
        /// <summary>
        /// Right negative rail setpoint direction, hidden in single-area mode. Click stores the
        /// inverse of its state in PositiveSetPointRailRh.
        /// </summary>
        internal virtual System.Windows.Forms.RadioButton ChSetPNegRh
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _ChSetPNegRh;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                EventHandler handler1 = this.ChSetPNegRh_Click;
                if (_ChSetPNegRh != null)
                {
                    _ChSetPNegRh.Click -= handler1;
                }
                _ChSetPNegRh = value;
                if (_ChSetPNegRh != null)
                {
                    _ChSetPNegRh.Click += handler1;
                }
            }
        }
        /// <summary>
        /// Holds the left-side direction pair, which ChAreaUnica_CheckedChanged never hides.
        /// </summary>
        internal virtual System.Windows.Forms.Panel Panel2
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _Panel2;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _Panel2 = value;
            }
        }
        /// <summary>
        /// Serial simulation switch, visible only at password level 2. Its Click handler writes
        /// SerialSimulation.
        /// </summary>
        internal virtual System.Windows.Forms.CheckBox ChSimulato
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _ChSimulato;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                EventHandler handler1 = this.ChSimulato_Click;
                if (_ChSimulato != null)
                {
                    _ChSimulato.Click -= handler1;
                }
                _ChSimulato = value;
                if (_ChSimulato != null)
                {
                    _ChSimulato.Click += handler1;
                }
            }
        }
        /// <summary>
        /// Right homing setpoint, round-tripped with HomingRhSetpoint and hidden in single-area
        /// mode.
        /// </summary>
        internal virtual System.Windows.Forms.TextBox tHomingRh
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _tHomingRh;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _tHomingRh = value;
            }
        }
        /// <summary>
        /// Left homing setpoint, round-tripped with HomingLhSetPoint.
        /// </summary>
        internal virtual System.Windows.Forms.TextBox tHomingLh
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _tHomingLh;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _tHomingLh = value;
            }
        }
        internal virtual System.Windows.Forms.Label Label2
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _Label2;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _Label2 = value;
            }
        }
        /// <summary>
        /// Round-tripped with MainParameters.OffsetBaseHook.
        /// </summary>
        internal virtual System.Windows.Forms.TextBox tOffsetAggancioCarrello
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _tOffsetAggancioCarrello;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _tOffsetAggancioCarrello = value;
            }
        }
        internal virtual System.Windows.Forms.Label Label3
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _Label3;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _Label3 = value;
            }
        }
        /// <summary>
        /// Round-tripped with MainParameters.OffsetCupsSetPoint.
        /// </summary>
        internal virtual System.Windows.Forms.TextBox tOffsetSetPointVentose
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _tOffsetSetPointVentose;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _tOffsetSetPointVentose = value;
            }
        }
        internal virtual System.Windows.Forms.Label Label4
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _Label4;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _Label4 = value;
            }
        }
        /// <summary>
        /// ConnectedRails is an integer, so ConfermaParametri rounds the parsed text with
        /// Math.Round. That call rounds halves to even: "2.5" gives 2 and "3.5" gives 4.
        /// </summary>
        internal virtual System.Windows.Forms.TextBox tConnRails
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _tConnRails;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _tConnRails = value;
            }
        }
        internal virtual System.Windows.Forms.Label Label21
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _Label21;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _Label21 = value;
            }
        }
        /// <summary>
        /// Slack recovery amount, round-tripped with RecuperoGioco.
        /// </summary>
        internal virtual System.Windows.Forms.TextBox tRecGiochi
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _tRecGiochi;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _tRecGiochi = value;
            }
        }
        internal virtual System.Windows.Forms.Label Label23
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _Label23;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _Label23 = value;
            }
        }
        /// <summary>
        /// Has no handler. Its state matters only through RTAPLUSL: checking it clears RTAPLUSL and
        /// so raises RTAPLUSL's CheckedChanged, and ConfermaParametri stores MotorsType 0 whenever
        /// RTAPLUSL is unchecked.
        /// </summary>
        internal virtual System.Windows.Forms.RadioButton SANMOTION
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _SANMOTION;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _SANMOTION = value;
            }
        }
        /// <summary>
        /// Motor type 1. Its CheckedChanged fires on both check and uncheck, showing or hiding
        /// TabAutoSetup and resizing the form.
        /// </summary>
        internal virtual System.Windows.Forms.RadioButton RTAPLUSL
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _RTAPLUSL;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                EventHandler handler1 = this.RTAPLUSL_CheckedChanged;
                if (_RTAPLUSL != null)
                {
                    _RTAPLUSL.CheckedChanged -= handler1;
                }
                _RTAPLUSL = value;
                if (_RTAPLUSL != null)
                {
                    _RTAPLUSL.CheckedChanged += handler1;
                }
            }
        }
        /// <summary>
        /// Round-tripped with ResolutionCupsTollOk.
        /// </summary>
        internal virtual System.Windows.Forms.TextBox tRisCupMinima
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _tRisCupMinima;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _tRisCupMinima = value;
            }
        }
        internal virtual System.Windows.Forms.Label Label24
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _Label24;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _Label24 = value;
            }
        }
        /// <summary>
        /// AggiornaDati makes it visible only when MotorsType is 1. It is disabled together with Ok
        /// when MaskPodsCount is zero or less.
        /// </summary>
        internal virtual System.Windows.Forms.Button bSendProg
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _bSendProg;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                EventHandler handler1 = this.bSendProg_Click;
                if (_bSendProg != null)
                {
                    _bSendProg.Click -= handler1;
                }
                _bSendProg = value;
                if (_bSendProg != null)
                {
                    _bSendProg.Click += handler1;
                }
            }
        }
        /// <summary>
        /// Auto setup values, shown only for motor type 1. It sits at y 222, height 103, above the
        /// bottom-anchored groups, so changing Height by its height opens or closes exactly its
        /// space.
        /// </summary>
        internal virtual System.Windows.Forms.GroupBox TabAutoSetup
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _TabAutoSetup;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _TabAutoSetup = value;
            }
        }
        internal virtual System.Windows.Forms.Label ServoErrorLabel
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _ServoErrorLabel;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _ServoErrorLabel = value;
            }
        }
        /// <summary>
        /// Round-tripped with PlusLWindow, an integer, so the parsed text is rounded half to even.
        /// </summary>
        internal virtual System.Windows.Forms.TextBox WindowStop
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _WindowStop;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _WindowStop = value;
            }
        }
        /// <summary>
        /// Round-tripped with the integer PauseTime parameter, rounded the same way.
        /// </summary>
        internal virtual System.Windows.Forms.TextBox PauseTime
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _PauseTime;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _PauseTime = value;
            }
        }
        internal virtual System.Windows.Forms.Label Pause_Label
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _Pause_Label;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _Pause_Label = value;
            }
        }
        internal virtual System.Windows.Forms.Label Label25
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _Label25;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _Label25 = value;
            }
        }
        /// <summary>
        /// Round-tripped with PodResearchFeed.
        /// </summary>
        internal virtual System.Windows.Forms.TextBox PodResearchFeed
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _PodResearchFeed;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _PodResearchFeed = value;
            }
        }
        internal virtual System.Windows.Forms.Label Label26
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _Label26;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _Label26 = value;
            }
        }
        /// <summary>
        /// Round-tripped with BeltCheckFeed.
        /// </summary>
        internal virtual System.Windows.Forms.TextBox BeltCheckFeed
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _BeltCheckFeed;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _BeltCheckFeed = value;
            }
        }
        internal virtual System.Windows.Forms.Label Label27
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _Label27;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _Label27 = value;
            }
        }
        /// <summary>
        /// Round-tripped with GoBackFeed.
        /// </summary>
        internal virtual System.Windows.Forms.TextBox GoBackFeed
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _GoBackFeed;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _GoBackFeed = value;
            }
        }
        /// <summary>
        /// Label28_Click has an empty body, so clicking this caption does nothing.
        /// </summary>
        internal virtual System.Windows.Forms.Label Label28
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _Label28;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                EventHandler handler1 = this.Label28_Click;
                if (_Label28 != null)
                {
                    _Label28.Click -= handler1;
                }
                _Label28 = value;
                if (_Label28 != null)
                {
                    _Label28.Click += handler1;
                }
            }
        }
        /// <summary>
        /// Round-tripped with SensorResearchFeed.
        /// </summary>
        internal virtual System.Windows.Forms.TextBox SensorResearchFeed
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _SensorResearchFeed;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _SensorResearchFeed = value;
            }
        }
        /// <summary>
        /// The designer hides this box and nothing in this class shows it. Its text still
        /// round-trips: AggiornaDati writes CupsQuantityPresent into it and ConfermaParametri reads
        /// it back.
        /// </summary>
        internal virtual System.Windows.Forms.TextBox CupsQuantityPresent
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _CupsQuantityPresent;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                EventHandler handler1 = this.CupsQuantityPresent_TextChanged;
                if (_CupsQuantityPresent != null)
                {
                    _CupsQuantityPresent.TextChanged -= handler1;
                }
                _CupsQuantityPresent = value;
                if (_CupsQuantityPresent != null)
                {
                    _CupsQuantityPresent.TextChanged += handler1;
                }
            }
        }
        /// <summary>
        /// Caption of CupsQuantityPresent, hidden like the box.
        /// </summary>
        internal virtual System.Windows.Forms.Label Label29
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _Label29;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _Label29 = value;
            }
        }
        internal virtual System.Windows.Forms.Label Label30
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _Label30;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _Label30 = value;
            }
        }
        /// <summary>
        /// Round-tripped with MainParameters.ComingBack.
        /// </summary>
        internal virtual System.Windows.Forms.TextBox ComingBack
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _ComingBack;
            }
            [System.Diagnostics.DebuggerNonUserCode()]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _ComingBack = value;
            }
        }

        //Required by the Windows Form Designer
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Backing fields for the properties above. InitializeComponent creates every control it
        /// places and adds it to its parent group, panel or the form.
        /// </summary>
        private System.Windows.Forms.Label _LblVersion;
        private System.Windows.Forms.GroupBox _GroupBox1;
        private System.Windows.Forms.Label _Label1;
        private System.Windows.Forms.CheckBox _ChAreaUnica;
        private System.Windows.Forms.Button _bCancel;
        private System.Windows.Forms.Button _bOk;
        private System.Windows.Forms.GroupBox _GroupBox2;
        private System.Windows.Forms.TextBox _tRisTrav;
        private System.Windows.Forms.Label _Label8;
        private System.Windows.Forms.TextBox _tAccTrav;
        private System.Windows.Forms.Label _Label7;
        private System.Windows.Forms.TextBox _tVelMovRapTrav;
        private System.Windows.Forms.Label _Label6;
        private System.Windows.Forms.TextBox _tVelMovTrav;
        private System.Windows.Forms.Label _Label5;
        private System.Windows.Forms.GroupBox _GroupBox3;
        private System.Windows.Forms.TextBox _tLimMaxCups;
        private System.Windows.Forms.Label _Label14;
        private System.Windows.Forms.TextBox _tLimMinCups;
        private System.Windows.Forms.Label _Label13;
        private System.Windows.Forms.TextBox _tRisCups;
        private System.Windows.Forms.Label _Label9;
        private System.Windows.Forms.TextBox _tAccCups;
        private System.Windows.Forms.Label _Label10;
        private System.Windows.Forms.TextBox _tVelMovRapCups;
        private System.Windows.Forms.Label _Label11;
        private System.Windows.Forms.TextBox _tVelMovCups;
        private System.Windows.Forms.Label _Label12;
        private System.Windows.Forms.GroupBox _GroupBox4;
        private System.Windows.Forms.CheckBox _ChAbilitaRecupero;
        private System.Windows.Forms.RadioButton _ChPosRec;
        private System.Windows.Forms.RadioButton _ChNegRec;
        private System.Windows.Forms.GroupBox _GroupBox5;
        private System.Windows.Forms.TextBox _tOffsetLh;
        private System.Windows.Forms.Label _Label16;
        private System.Windows.Forms.RadioButton _ChSetPos;
        private System.Windows.Forms.RadioButton _ChSetNeg;
        private System.Windows.Forms.TextBox _tVelSetPoint;
        private System.Windows.Forms.Label _Label15;
        /// <summary>
        /// Its row and column counts are set at run time by SistemaGrid from the rail totals in
        /// MainModule.
        /// </summary>
        private FlexCell.Grid _GridOffsets;
        private System.Windows.Forms.TextBox _tLimPosTravDx;
        private System.Windows.Forms.Label _Label19;
        private System.Windows.Forms.TextBox _tLimNegTravDx;
        private System.Windows.Forms.Label _Label20;
        private System.Windows.Forms.TextBox _tOffsetRh;
        private System.Windows.Forms.Label _lblAreadestra;
        private System.Windows.Forms.TextBox _tLimPosTravSx;
        private System.Windows.Forms.Label _Label18;
        private System.Windows.Forms.TextBox _tLimNegTravSx;
        private System.Windows.Forms.Label _Label17;
        private System.Windows.Forms.CheckBox _ChDebug;
        private System.Windows.Forms.GroupBox _GroupBox6;
        private System.Windows.Forms.TextBox _tVelSetPRails;
        private System.Windows.Forms.RadioButton _ChSetPPosLh;
        private System.Windows.Forms.RadioButton _ChSetPNegLh;
        private System.Windows.Forms.Label _Label22;
        private System.Windows.Forms.Panel _Panel1;
        private System.Windows.Forms.RadioButton _ChSetPPosRh;
        private System.Windows.Forms.RadioButton _ChSetPNegRh;
        private System.Windows.Forms.Panel _Panel2;
        private System.Windows.Forms.CheckBox _ChSimulato;
        private System.Windows.Forms.TextBox _tHomingRh;
        private System.Windows.Forms.TextBox _tHomingLh;
        private System.Windows.Forms.Label _Label2;
        private System.Windows.Forms.TextBox _tOffsetAggancioCarrello;
        private System.Windows.Forms.Label _Label3;
        private System.Windows.Forms.TextBox _tOffsetSetPointVentose;
        private System.Windows.Forms.Label _Label4;
        private System.Windows.Forms.TextBox _tConnRails;
        private System.Windows.Forms.Label _Label21;
        private System.Windows.Forms.TextBox _tRecGiochi;
        private System.Windows.Forms.Label _Label23;
        private System.Windows.Forms.RadioButton _SANMOTION;
        private System.Windows.Forms.RadioButton _RTAPLUSL;
        private System.Windows.Forms.TextBox _tRisCupMinima;
        private System.Windows.Forms.Label _Label24;
        private System.Windows.Forms.Button _bSendProg;
        private System.Windows.Forms.GroupBox _TabAutoSetup;
        private System.Windows.Forms.Label _ServoErrorLabel;
        private System.Windows.Forms.TextBox _WindowStop;
        private System.Windows.Forms.TextBox _PauseTime;
        private System.Windows.Forms.Label _Pause_Label;
        private System.Windows.Forms.Label _Label25;
        private System.Windows.Forms.TextBox _PodResearchFeed;
        private System.Windows.Forms.Label _Label26;
        private System.Windows.Forms.TextBox _BeltCheckFeed;
        private System.Windows.Forms.Label _Label27;
        private System.Windows.Forms.TextBox _GoBackFeed;
        private System.Windows.Forms.Label _Label28;
        private System.Windows.Forms.TextBox _SensorResearchFeed;
        private System.Windows.Forms.TextBox _CupsQuantityPresent;
        private System.Windows.Forms.Label _Label29;
        private System.Windows.Forms.Label _Label30;
        private System.Windows.Forms.TextBox _ComingBack;

        /// <summary>
        /// Runs however the form closes: Cancel, Ok after saving, or the close box. The Click
        /// handlers have already written check box and radio edits into MainParameters, so
        /// LoadParameters always runs after those edits, whichever way the form is left.
        /// </summary>
        private void fSettings_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            MainModule.LoadParameters();
        }

        /// <summary>
        /// Prepares the form: language, access level, grid shape and control values, in an order
        /// the later steps depend on.
        /// </summary>
        private void fSettings_Load(object sender, EventArgs e)
        {
            // Gets the whole form and runs before the version is appended, so the appended version
            // follows whatever caption the label then holds.
            MainModule.LoadLanguage(this);
            // MaskPodsCount is a long. With zero or fewer pods, Ok and the send button are
            // disabled, so the grid cannot be written back and only Cancel closes the form.
            if (MainModule.MaskPodsCount <= 0L)
            {
                bOk.Enabled = false;
                bSendProg.Enabled = false;
            }
            LblVersion.Text = LblVersion.Text + " " + this.ProductVersion;
            // Only level 2 exactly unlocks debug and shows the simulation box. Every other level
            // disables debug and hides ChSimulato.
            if (MainModule.PasswordLevel != 2)
            {
                ChDebug.Enabled = false;
                ChSimulato.Visible = false;
            }
            else
            {
                ChDebug.Enabled = true;
                ChSimulato.Visible = true;
            }
            // Must come before AggiornaDati. AggiornaDati indexes CupsHoming and the other lists
            // up to Rows - 2, and SistemaGrid makes those lists exactly SARails + TRRails long
            // with Rows one more.
            SistemaGrid();
            // Moves the form height by TabAutoSetup.Height, 103 in the designer. Bottom-anchored
            // controls follow the bottom edge, so shrinking closes the group's space and growing
            // reopens it.
            if (!TabAutoSetup.Visible)
            {
                this.Height = this.Height - TabAutoSetup.Height;
            }
            else
            {
                this.Height = this.Height + TabAutoSetup.Height;
            }
            // Runs last, once the lists and the grid shape match.
            AggiornaDati();
        }

        /// <summary>
        /// Copies MainParameters into every control, then writes the grid headers and per-rail
        /// values. Numbers go out with ToString or Conversions.ToString and come back through Val
        /// in ConfermaParametri.
        /// </summary>
        private void AggiornaDati()
        {
            int k;
            int j;
            List<List<double>> OffsetTemp = null;
            List<List<double>> SetPointTemp = null;

            if (MainModule.MainParameters.CupsOffset is object)
            {
                OffsetTemp = MainModule.MainParameters.CupsOffset;
                SetPointTemp = MainModule.MainParameters.SetPointOffsets;
            }

            if (OffsetTemp is object)
            {
                MainModule.MainParameters.CupsOffset = OffsetTemp;
                MainModule.MainParameters.SetPointOffsets = SetPointTemp;
            }

            OffsetTemp = null;
            SetPointTemp = null;
            // Setting Checked from code raises CheckedChanged when the value changes, but not
            // Click. So ChAreaUnica_CheckedChanged updates the right-hand controls here, while
            // ChAreaUnica_Click, which writes back to MainParameters, does not run.
            ChAreaUnica.Checked = MainModule.MainParameters.EnableSingleArea;
            ChAbilitaRecupero.Checked = MainModule.MainParameters.EnableSlacksRecovery;
            // Both radios come from one flag, so exactly one is checked: PositiveSlacks true
            // checks ChPosRec, false checks ChNegRec.
            ChNegRec.Checked = !MainModule.MainParameters.PositiveSlacks;
            ChPosRec.Checked = MainModule.MainParameters.PositiveSlacks;
            tVelMovCups.Text = MainModule.MainParameters.VelMovCups.ToString().Trim();
            tVelMovRapCups.Text = MainModule.MainParameters.VelMovRapCups.ToString().Trim();
            tAccCups.Text = MainModule.MainParameters.AccCups.ToString().Trim();
            tRisCups.Text = MainModule.MainParameters.ResolutionCupsWarning.ToString().Trim();
            tRisCupMinima.Text = MainModule.MainParameters.ResolutionCupsTollOk.ToString().Trim();
            tLimMinCups.Text = MainModule.MainParameters.CupsNegativeLimit.ToString().Trim();
            tLimMaxCups.Text = MainModule.MainParameters.CupsPositiveLimit.ToString().Trim();
            tVelMovTrav.Text = MainModule.MainParameters.VelMovRail.ToString().Trim();
            tVelMovRapTrav.Text = MainModule.MainParameters.VelMovRapRail.ToString().Trim();
            tAccTrav.Text = MainModule.MainParameters.AccRail.ToString().Trim();
            tRisTrav.Text = MainModule.MainParameters.ResolutionRails.ToString().Trim();
            tLimNegTravSx.Text = MainModule.MainParameters.RailNegativeLimitLh.ToString().Trim();
            tLimPosTravSx.Text = MainModule.MainParameters.RailPositiveLimitLh.ToString().Trim();
            tLimNegTravDx.Text = MainModule.MainParameters.RailNegativeLimitRh.ToString().Trim();
            tLimPosTravDx.Text = MainModule.MainParameters.RailPositiveLimitRh.ToString().Trim();
            tVelSetPoint.Text = MainModule.MainParameters.VelSetPointCups.ToString().Trim();
            // Same pattern for the cup setpoint direction pair in GroupBox5.
            ChSetNeg.Checked = !MainModule.MainParameters.PositiveSetPointCups;
            ChSetPos.Checked = MainModule.MainParameters.PositiveSetPointCups;
            tOffsetLh.Text = MainModule.MainParameters.OffsetLhSetPoint.ToString().Trim();
            tOffsetRh.Text = MainModule.MainParameters.OffsetRhSetpoint.ToString().Trim();
            tHomingLh.Text = MainModule.MainParameters.HomingLhSetPoint.ToString().Trim();
            tHomingRh.Text = MainModule.MainParameters.HomingRhSetpoint.ToString().Trim();
            tOffsetAggancioCarrello.Text = MainModule.MainParameters.OffsetBaseHook.ToString().Trim();
            tOffsetSetPointVentose.Text = MainModule.MainParameters.OffsetCupsSetPoint.ToString().Trim();
            tConnRails.Text = MainModule.MainParameters.ConnectedRails.ToString().Trim();
            tRecGiochi.Text = MainModule.MainParameters.RecuperoGioco.ToString().Trim();
            PauseTime.Text = MainModule.MainParameters.PauseTime.ToString().Trim();
            WindowStop.Text = MainModule.MainParameters.PlusLWindow.ToString().Trim();
            PodResearchFeed.Text = MainModule.MainParameters.PodResearchFeed.ToString().Trim();
            BeltCheckFeed.Text = MainModule.MainParameters.BeltCheckFeed.ToString().Trim();
            GoBackFeed.Text = MainModule.MainParameters.GoBackFeed.ToString().Trim();
            SensorResearchFeed.Text = MainModule.MainParameters.SensorResearchFeed.ToString().Trim();
            CupsQuantityPresent.Text = MainModule.MainParameters.CupsQuantityPresent.ToString().Trim();
            ComingBack.Text = MainModule.MainParameters.ComingBack.ToString().Trim();
            // IIf returns object, hence the casts. MotorsType 0 checks SANMOTION and 1 checks
            // RTAPLUSL; any other value checks neither, and ConfermaParametri would then store 0.
            SANMOTION.Checked = (bool)Interaction.IIf(MainModule.MainParameters.MotorsType == 0, true, false);
            // If this changes RTAPLUSL's state, RTAPLUSL_CheckedChanged also runs and resizes the
            // form before the next lines set the same visibility.
            RTAPLUSL.Checked = (bool)Interaction.IIf(MainModule.MainParameters.MotorsType == 1, true, false);
            // The send button and the auto setup group both follow the motor type as loaded.
            bSendProg.Visible = RTAPLUSL.Checked;
            TabAutoSetup.Visible = RTAPLUSL.Checked;
            ChDebug.Checked = MainModule.DebugEnable;
            // Each side gets its own pair from its own flag: left from PositiveSetPointRailLh,
            // right from PositiveSetPointRailRh.
            ChSetPNegLh.Checked = !MainModule.MainParameters.PositiveSetPointRailLh;
            ChSetPNegRh.Checked = !MainModule.MainParameters.PositiveSetPointRailRh;
            ChSetPPosLh.Checked = MainModule.MainParameters.PositiveSetPointRailLh;
            ChSetPPosRh.Checked = MainModule.MainParameters.PositiveSetPointRailRh;
            tVelSetPRails.Text = Conversions.ToString(MainModule.MainParameters.VelSetPointRails);
            ChSimulato.Checked = MainModule.MainParameters.SerialSimulation;
            // Header pass over data columns 1 to Cols - 1, which is 11 once SistemaGrid has set 12
            // columns. Every data column is right-aligned.
            int j0 = 1;
            while (j0 <= GridOffsets.Cols - 1)
            {
                GridOffsets.Column(j0).Alignment = FlexCell.AlignmentEnum.RightCenter;
                switch (j0)
                {
                    case 1:
                        {
                            GridOffsets.Cell(0, j0).Text = "HOMING";
                            break;
                        }

                    case 2:
                        {
                            GridOffsets.Cell(0, j0).Text = "Resolution";
                            break;
                        }

                    case 3:
                        {
                            GridOffsets.Cell(0, j0).Text = "Reference Resolution Measure";
                            break;
                        }

                    default:
                        {
                            // From column 4 on, even columns hold offsets and odd columns hold
                            // setpoints for the same cup.
                            if (IsEvenNumber(j0))
                            {
                                // Even column numbering: column 4 gives "Cup 1", 6 gives "Cup 2",
                                // up to 10 giving "Cup 4". The division is exact, so Round changes
                                // nothing.
                                int g = (int)Math.Round((j0 - 2) / 2d);
                                GridOffsets.Cell(0, j0).Text = "Cup " + g.ToString().Trim();
                            }
                            else
                            {
                                // Odd column numbering: column 5 gives "Set 1", 7 gives "Set 2",
                                // up to 11 giving "Set 4". Each Set column sits right after the
                                // Cup column with the same number.
                                int g = (int)Math.Round((j0 - 3) / 2d);
                                GridOffsets.Cell(0, j0).Text = "Set " + g.ToString().Trim();
                            }

                            break;
                        }
                }

                // Fits the width after the header text is set, so the column is at least as wide
                // as its caption.
                GridOffsets.Column(j0).AutoFit();
                j0 = j0 + 1;
            }

            // Grid row i shows rail i, stored at list index i - 1. Row 0 stays the header row.
            int i = 1;
            while (i <= GridOffsets.Rows - 1)
            {
                GridOffsets.Cell(i, 0).Text = "Rail " + i.ToString().Trim();
                // These three lists must hold at least Rows - 1 entries, which SistemaGrid
                // guarantees, or the index throws.
                GridOffsets.Cell(i, 1).Text = Conversions.ToString(MainModule.MainParameters.CupsHoming[i - 1]);
                GridOffsets.Cell(i, 2).Text = Conversions.ToString(MainModule.MainParameters.CupsResolution[i - 1]);
                GridOffsets.Cell(i, 3).Text = Conversions.ToString(MainModule.MainParameters.CupsPositionFinalReference[i - 1]);
                // Always four pairs per row, whatever the inner list lengths.
                j = 1;
                do
                {
                    // Pair j starts at column 2j + 2. For j = 3 the offset goes to column 8 and
                    // the setpoint to column 9, matching the "Cup 3" and "Set 3" headers.
                    k = j * 2 + 2;
                    // A pair is shown from the lists only when both inner lists reach index j - 1.
                    // If either is shorter, both cells show "0", even when the other list has a
                    // value.
                    if (j <= MainModule.MainParameters.CupsOffset[i - 1].Count && j <= MainModule.MainParameters.SetPointOffsets[i - 1].Count)
                    {
                        GridOffsets.Cell(i, k).Text = Conversions.ToString(MainModule.MainParameters.CupsOffset[i - 1][j - 1]);
                        k = k + 1;
                        GridOffsets.Cell(i, k).Text = Conversions.ToString(MainModule.MainParameters.SetPointOffsets[i - 1][j - 1]);
                    }
                    else
                    {
                        // Zero placeholders for missing entries. ConfermaParametri later pads the
                        // lists with zeros up to the same index, so saving keeps the shape shown.
                        GridOffsets.Cell(i, k).Text = "0";
                        k = k + 1;
                        GridOffsets.Cell(i, k).Text = "0";
                    }

                    j = j + 1;
                }
                while (j <= 4);
                i = i + 1;
            }
        }

        /// <summary>
        /// Tests evenness by comparing half the value with its floor. For 6, 3 equals 3 and the
        /// result is true. For 7, 3.5 differs from 3. For -3, Int gives -2 for -1.5, so negatives
        /// also come out right.
        /// </summary>
        private bool IsEvenNumber(int myVal)
        {
            if (Conversion.Int(myVal / 2d) == myVal / 2d)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Closing raises FormClosed, so Cancel still runs MainModule.LoadParameters. Grid and text
        /// box edits never reach MainParameters on this path.
        /// </summary>
        private void bCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Copies every grid cell and text box into MainParameters without saving. bOk_Click saves
        /// afterwards; bSendProg_Click does not.
        /// </summary>
        private void ConfermaParametri()
        {
            int j;
            int i = 1;
            // Walks data rows 1 to Rows - 1 and writes each rail's values to list index i - 1.
            while (i <= GridOffsets.Rows - 1)
            {
                j = 1;
                // Visits every data column, 1 to 11 with the 12-column grid, so columns 1 to 3 go
                // to the per-rail lists and the rest to the inner pair lists.
                while (j <= GridOffsets.Cols - 1)
                {
                    switch (j)
                    {
                        case 1:
                            {
                                // Val turns an empty or non-numeric cell into 0. An edited cell
                                // such as "5 mm" keeps 5.
                                MainModule.MainParameters.CupsHoming[i - 1] = Conversion.Val(GridOffsets.Cell(i, j).Text);
                                break;
                            }

                        case 2:
                            {
                                MainModule.MainParameters.CupsResolution[i - 1] = Conversion.Val(GridOffsets.Cell(i, j).Text);
                                break;
                            }

                        case 3:
                            {
                                MainModule.MainParameters.CupsPositionFinalReference[i - 1] = Conversion.Val(GridOffsets.Cell(i, j).Text);
                                break;
                            }

                        default:
                            {
                                // Columns from 4 on come in pairs, one pair per cup. Even columns
                                // hold CupsOffset and odd columns hold SetPointOffsets. With
                                // twelve columns, j = 4..11 gives g = 1..4, so only inner indexes
                                // 0 to 3 are written. A shorter inner list is first padded with
                                // zeros. Example: j = 9 is odd, g =
                                // (9 - 3) / 2 = 3, so the cell goes to SetPointOffsets[i - 1][2].
                                if (IsEvenNumber(j))
                                {
                                    int g = (int)Math.Round((j - 2) / 2d);
                                    while (MainModule.MainParameters.CupsOffset[i - 1].Count < g) MainModule.MainParameters.CupsOffset[i - 1].Add(0d);
                                    MainModule.MainParameters.CupsOffset[i - 1][g - 1] = Conversion.Val(GridOffsets.Cell(i, j).Text);
                                }
                                else
                                {
                                    int g = (int)Math.Round((j - 3) / 2d);
                                    while (MainModule.MainParameters.SetPointOffsets[i - 1].Count < g) MainModule.MainParameters.SetPointOffsets[i - 1].Add(0d);
                                    MainModule.MainParameters.SetPointOffsets[i - 1][g - 1] = Conversion.Val(GridOffsets.Cell(i, j).Text);
                                }

                                break;
                            }
                    }

                    j = j + 1;
                }

                i = i + 1;
            }

            // Stamps the running program's product version into the parameter set before the save
            // in bOk_Click.
            MainModule.MainParameters.ProductVersion = this.ProductVersion;
            MainModule.MainParameters.VelMovCups = Conversion.Val(tVelMovCups.Text);
            MainModule.MainParameters.VelMovRapCups = Conversion.Val(tVelMovRapCups.Text);
            MainModule.MainParameters.VelMovRapCups = Conversion.Val(tVelMovRapCups.Text);
            MainModule.MainParameters.AccCups = Conversion.Val(tAccCups.Text);
            MainModule.MainParameters.ResolutionCupsWarning = Conversion.Val(tRisCups.Text);
            MainModule.MainParameters.ResolutionCupsTollOk = Conversion.Val(tRisCupMinima.Text);
            MainModule.MainParameters.CupsNegativeLimit = Conversion.Val(tLimMinCups.Text);
            MainModule.MainParameters.CupsPositiveLimit = Conversion.Val(tLimMaxCups.Text);
            MainModule.MainParameters.VelMovRail = Conversion.Val(tVelMovTrav.Text);
            MainModule.MainParameters.VelMovRapRail = Conversion.Val(tVelMovRapTrav.Text);
            MainModule.MainParameters.AccRail = Conversion.Val(tAccTrav.Text);
            MainModule.MainParameters.ResolutionRails = Conversion.Val(tRisTrav.Text);
            MainModule.MainParameters.VelSetPointRails = Conversion.Val(tVelSetPRails.Text); // Rails

            MainModule.MainParameters.RailNegativeLimitLh = Conversion.Val(tLimNegTravSx.Text);
            MainModule.MainParameters.RailPositiveLimitLh = Conversion.Val(tLimPosTravSx.Text);
            MainModule.MainParameters.RailNegativeLimitRh = Conversion.Val(tLimNegTravDx.Text);
            MainModule.MainParameters.RailPositiveLimitRh = Conversion.Val(tLimPosTravDx.Text);
            MainModule.MainParameters.VelSetPointCups = Conversion.Val(tVelSetPoint.Text);
            MainModule.MainParameters.OffsetLhSetPoint = Conversion.Val(tOffsetLh.Text);
            MainModule.MainParameters.OffsetRhSetpoint = Conversion.Val(tOffsetRh.Text);
            MainModule.MainParameters.OffsetLhSetPoint = Conversion.Val(tOffsetLh.Text);
            MainModule.MainParameters.HomingLhSetPoint = Conversion.Val(tHomingLh.Text);
            MainModule.MainParameters.HomingRhSetpoint = Conversion.Val(tHomingRh.Text);
            MainModule.MainParameters.OffsetBaseHook = Conversion.Val(tOffsetAggancioCarrello.Text);
            MainModule.MainParameters.OffsetCupsSetPoint = Conversion.Val(tOffsetSetPointVentose.Text);
            // Integer parameters are parsed as double, then rounded half to even: "1.5" and "2.5"
            // both become 2.
            MainModule.MainParameters.ConnectedRails = (int)Math.Round(Conversion.Val(tConnRails.Text));
            MainModule.MainParameters.RecuperoGioco = Conversion.Val(tRecGiochi.Text);
            MainModule.MainParameters.PauseTime = (int)Math.Round(Conversion.Val(PauseTime.Text));
            MainModule.MainParameters.PlusLWindow = (int)Math.Round(Conversion.Val(WindowStop.Text));
            MainModule.MainParameters.PodResearchFeed = Conversion.Val(PodResearchFeed.Text);
            MainModule.MainParameters.BeltCheckFeed = Conversion.Val(BeltCheckFeed.Text);
            MainModule.MainParameters.GoBackFeed = Conversion.Val(GoBackFeed.Text);
            MainModule.MainParameters.SensorResearchFeed = Conversion.Val(SensorResearchFeed.Text);
            MainModule.MainParameters.CupsQuantityPresent = Conversion.Val(CupsQuantityPresent.Text);
            MainModule.MainParameters.ComingBack = Conversion.Val(ComingBack.Text);
            // Motor type comes only from RTAPLUSL: checked stores 1, anything else stores 0.
            if (RTAPLUSL.Checked)
            {
                MainModule.MainParameters.MotorsType = 1;
            }
            else
            {
                MainModule.MainParameters.MotorsType = 0;
            }

        }

        /// <summary>
        /// Order matters here. The form is hidden, the controls are copied into MainParameters, the
        /// result is saved, and only then is the RTA object reinitialised and the derived module
        /// state recomputed.
        /// </summary>
        private void bOk_Click(object sender, EventArgs e)
        {
            // Hiding first means the dialog is no longer shown while the save and the RTA call
            // run.
            this.Hide();
            ConfermaParametri();
            // Saves after ConfermaParametri, so the stored set includes the grid and every text
            // box.
            MainModule.SaveParameters();
            // Late-bound call: InitRTAParameter is looked up by name on mRTAObj at run time with
            // no arguments. The final true tells LateCall to ignore any return value. A missing
            // member surfaces only here, as an exception at run time.
            NewLateBinding.LateCall(MainModule.mRTAObj, null, "InitRTAParameter", new object[] { }, null, null, null, true);
            // IIf returns object, converted to an integer: single area gives 1 and two areas give
            // 2. EnableSingleArea itself was set earlier by ChAreaUnica_Click.
            MainModule.NUMSEMIAREE = Conversions.ToInteger(Interaction.IIf(MainModule.MainParameters.EnableSingleArea, 1, 2));
            // Called once MainParameters already holds the confirmed values.
            MainModule.SetFinecorsaSoftware();
            // The axes log is written only when CheckAxesNumber returns false.
            if (!MainModule.MotorsLog.CheckAxesNumber())
            {
                MainModule.SaveAxesLog(MainModule.MotorsLog);
            }

            // Closing raises FormClosed, which calls MainModule.LoadParameters after the save.
            this.Close();
        }

        /// <summary>
        /// By the time Click is raised the box has already toggled, so Checked holds the new state.
        /// The value goes straight into MainParameters, before Ok.
        /// </summary>
        private void ChAreaUnica_Click(object sender, EventArgs e)
        {
            MainModule.MainParameters.EnableSingleArea = ChAreaUnica.Checked;
        }

        /// <summary>
        /// Same immediate write for the recovery switch.
        /// </summary>
        private void ChAbilitaRecupero_Click(object sender, EventArgs e)
        {
            MainModule.MainParameters.EnableSlacksRecovery = ChAbilitaRecupero.Checked;
        }

        /// <summary>
        /// A click on this radio leaves it checked, so PositiveSlacks becomes false.
        /// </summary>
        private void ChNegRec_Click(object sender, EventArgs e)
        {
            MainModule.MainParameters.PositiveSlacks = !ChNegRec.Checked;
        }

        /// <summary>
        /// A click checks this radio, so PositiveSlacks becomes true.
        /// </summary>
        private void ChPosRec_Click(object sender, EventArgs e)
        {
            MainModule.MainParameters.PositiveSlacks = ChPosRec.Checked;
        }

        /// <summary>
        /// Clicking the negative setpoint radio makes PositiveSetPointCups false.
        /// </summary>
        private void ChSetNeg_Click(object sender, EventArgs e)
        {
            MainModule.MainParameters.PositiveSetPointCups = !ChSetNeg.Checked;
        }

        /// <summary>
        /// Clicking the positive setpoint radio makes PositiveSetPointCups true.
        /// </summary>
        private void ChSetPos_Click(object sender, EventArgs e)
        {
            MainModule.MainParameters.PositiveSetPointCups = ChSetPos.Checked;
        }

        /// <summary>
        /// Makes the five per-rail lists exactly SARails + TRRails long, creating them if
        /// CupsOffset is null, and sizes the grid to match. The lists are kept the same length, and
        /// both loops test only CupsHoming.Count.
        /// </summary>
        private void SistemaGrid()
        {
            // With no CupsOffset, all five lists are created from scratch, so CupsOffset is never
            // null after this check.
            if (MainModule.MainParameters.CupsOffset is null)
            {
                CreaNuovaMatrice();
            }

            if (MainModule.MainParameters.CupsOffset is object)
            {
                // Grows the lists one rail at a time. With 4 stored rails and SARails + TRRails =
                // 6, two zero entries are appended to each list.
                while (MainModule.MainParameters.CupsHoming.Count < MainModule.SARails + MainModule.TRRails)
                {
                    MainModule.MainParameters.CupsHoming.Add(0d);
                    MainModule.MainParameters.CupsResolution.Add(0d);
                    MainModule.MainParameters.CupsPositionFinalReference.Add(0d);
                    int i;
                    var temp = new List<double>();
                    // A rail added here gets four zeros in each inner list, one for each Cup/Set
                    // pair the grid shows.
                    for (i = 1; i <= 4; i++)
                        temp.Add(0d);
                    MainModule.MainParameters.CupsOffset.Add(temp);
                    temp = new List<double>();
                    for (i = 1; i <= 4; i++)
                        temp.Add(0d);
                    MainModule.MainParameters.SetPointOffsets.Add(temp);
                }

                // Shrinks from the end, so surplus rails are removed from the highest index down
                // and lower rails keep their values.
                while (MainModule.MainParameters.CupsHoming.Count > MainModule.SARails + MainModule.TRRails)
                {
                    MainModule.MainParameters.CupsHoming.RemoveAt(MainModule.MainParameters.CupsHoming.Count - 1);
                    MainModule.MainParameters.CupsResolution.RemoveAt(MainModule.MainParameters.CupsResolution.Count - 1);
                    MainModule.MainParameters.CupsPositionFinalReference.RemoveAt(MainModule.MainParameters.CupsPositionFinalReference.Count - 1);
                    MainModule.MainParameters.CupsOffset.RemoveAt(MainModule.MainParameters.CupsOffset.Count - 1);
                    MainModule.MainParameters.SetPointOffsets.RemoveAt(MainModule.MainParameters.SetPointOffsets.Count - 1);
                }

                // One header row plus one row per rail: 6 rails give 7 rows.
                GridOffsets.Rows = MainModule.SARails + MainModule.TRRails + 1;
                // Header column plus three per-rail columns plus four pairs gives 12 columns,
                // which is what the pair arithmetic in AggiornaDati and ConfermaParametri expects.
                GridOffsets.Cols = 12;
            }
            else
            {
                GridOffsets.Rows = 1;
                GridOffsets.Cols = 1;
            }

            GridOffsets.Refresh();
        }

        /// <summary>
        /// Replaces all five lists with new ones: a zero per rail in the flat lists, and
        /// MaskPodsCount zeros per rail in each inner list.
        /// </summary>
        private void CreaNuovaMatrice()
        {
            MainModule.MainParameters.CupsResolution = new List<double>();
            MainModule.MainParameters.CupsPositionFinalReference = new List<double>();
            MainModule.MainParameters.CupsHoming = new List<double>();
            MainModule.MainParameters.CupsOffset = new List<List<double>>();
            MainModule.MainParameters.SetPointOffsets = new List<List<double>>();
            int i;
            int j;
            // Rail count is SARails + TRRails, the same total SistemaGrid keeps the lists at.
            var loopTo = MainModule.SARails + MainModule.TRRails;
            for (i = 1; i <= loopTo; i++)
            {
                MainModule.MainParameters.CupsHoming.Add(0d);
                MainModule.MainParameters.CupsResolution.Add(0d);
                MainModule.MainParameters.CupsPositionFinalReference.Add(0d);
                MainModule.MainParameters.CupsOffset.Add(new List<double>());
                MainModule.MainParameters.SetPointOffsets.Add(new List<double>());
                // MaskPodsCount is a long cast to int. At zero the inner lists stay empty, so
                // AggiornaDati shows "0" in every pair cell, and ConfermaParametri pads the lists
                // when they are written back.
                var loopTo1 = (int)MainModule.MaskPodsCount;
                for (j = 1; j <= loopTo1; j++)
                {
                    MainModule.MainParameters.CupsOffset[i - 1].Add(0d);
                    MainModule.MainParameters.SetPointOffsets[i - 1].Add(0d);
                }
            }
        }

        /// <summary>
        /// Debug state is a module-wide flag rather than a MainParameters field.
        /// </summary>
        private void ChDebug_Click(object sender, EventArgs e)
        {
            MainModule.DebugEnable = ChDebug.Checked;
        }

        /// <summary>
        /// Left negative click makes PositiveSetPointRailLh false.
        /// </summary>
        private void ChSetPNegLh_Click(object sender, EventArgs e)
        {
            MainModule.MainParameters.PositiveSetPointRailLh = !ChSetPNegLh.Checked;
        }

        /// <summary>
        /// Right negative click makes PositiveSetPointRailRh false.
        /// </summary>
        private void ChSetPNegRh_Click(object sender, EventArgs e)
        {
            MainModule.MainParameters.PositiveSetPointRailRh = !ChSetPNegRh.Checked;
        }

        /// <summary>
        /// Left positive click makes PositiveSetPointRailLh true.
        /// </summary>
        private void ChSetPPosLh_Click(object sender, EventArgs e)
        {
            MainModule.MainParameters.PositiveSetPointRailLh = ChSetPPosLh.Checked;
        }

        /// <summary>
        /// Right positive click makes PositiveSetPointRailRh true.
        /// </summary>
        private void ChSetPPosRh_Click(object sender, EventArgs e)
        {
            MainModule.MainParameters.PositiveSetPointRailRh = ChSetPPosRh.Checked;
        }

        /// <summary>
        /// Immediate write of the serial simulation flag.
        /// </summary>
        private void ChSimulato_Click(object sender, EventArgs e)
        {
            MainModule.MainParameters.SerialSimulation = ChSimulato.Checked;
        }

        /// <summary>
        /// Single area hides five right-side controls: the offset caption and box, both right
        /// direction radios and the right homing box. The right rail limits in GroupBox2 stay
        /// visible. Hidden values are still read by ConfermaParametri.
        /// </summary>
        private void ChAreaUnica_CheckedChanged(object sender, EventArgs e)
        {
            lblAreadestra.Visible = !ChAreaUnica.Checked;
            tOffsetRh.Visible = !ChAreaUnica.Checked;
            ChSetPNegRh.Visible = !ChAreaUnica.Checked;
            ChSetPPosRh.Visible = !ChAreaUnica.Checked;
            tHomingRh.Visible = !ChAreaUnica.Checked;
        }

        /// <summary>
        /// Sends programs using the values currently on screen. ConfermaParametri updates
        /// MainParameters first, but nothing is saved here.
        /// </summary>
        private void bSendProg_Click(object sender, EventArgs e)
        {
            ConfermaParametri();
            // The three buttons are disabled while the late-bound call runs on the UI thread, so
            // Ok, Cancel or a second send cannot start during it.
            bSendProg.Enabled = false;
            bCancel.Enabled = false;
            bOk.Enabled = false;
            // Looks up WriteAutoDetectProgramPosition by name on mRTAObj at run time. If the call
            // throws, the exception leaves this method before the re-enable lines run.
            NewLateBinding.LateCall(MainModule.mRTAObj, null, "WriteAutoDetectProgramPosition", new object[] { }, null, null, null, true);
            bSendProg.Enabled = true;
            bCancel.Enabled = true;
            bOk.Enabled = true;
        }

        /// <summary>
        /// Runs on every check or uncheck of RTAPLUSL, including when checking SANMOTION clears it,
        /// and when AggiornaDati sets it.
        /// </summary>
        private void RTAPLUSL_CheckedChanged(object sender, EventArgs e)
        {
            TabAutoSetup.Visible = RTAPLUSL.Checked;
            // Moves the height by TabAutoSetup.Height. With the designer's 103, showing the group
            // adds 103 pixels and hiding it removes 103, and the bottom-anchored groups and
            // buttons move by the same amount.
            if (!TabAutoSetup.Visible)
            {
                this.Height = this.Height - TabAutoSetup.Height;
            }
            else
            {
                this.Height = this.Height + TabAutoSetup.Height;
            }
        }

        /// <summary>
        /// Empty body. Edits in this box take effect only when ConfermaParametri reads it.
        /// </summary>
        private void CupsQuantityPresent_TextChanged(object sender, EventArgs e)
        {
        }

        private void Label28_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Empty body. The grid's shape and contents come from SistemaGrid and AggiornaDati during
        /// fSettings_Load.
        /// </summary>
        private void GridOffsets_Load(object sender, EventArgs e)
        {
        }
    }
}
