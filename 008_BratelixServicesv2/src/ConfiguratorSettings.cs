/*
 * Implements a fixed-size settings dialog that edits the "3D Configurator" section of an INI file:
 * it loads ten integer keys into check boxes and radio-button pairs, and writes them back as
 * "0"/"1" strings. The constructor stores the language file in the shared Main.LanguageFile, plus
 * the INI path and a password level. The Load handler then uses these to hide the drill-head and
 * H10 panels for levels below 2, build a new Main.MsgServer, translate the form and read the keys.
 * Ok writes every key, flushes the file and closes the form, while Cancel closes it without
 * writing. Because the Main members are shared, opening this dialog replaces whatever language
 * server Main held before.
 */
namespace Bratelix.Services.v2
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using Microsoft.VisualBasic;
    using Microsoft.VisualBasic.CompilerServices;
    using System.Windows.Forms;
    using RalneVo.ClassLibraries;

    /// <summary>
    /// Modal-style configuration form whose controls are created in InitializeComponent and reached
    /// through wrapper properties, so that assigning the Ok and Cancel buttons also wires their
    /// Click handlers.
    /// </summary>
    [DesignerGenerated]
    public class ConfiguratorSettings : Form
    {
        /// <summary>
        /// Component container released by Dispose when it is not null; the designer code shown
        /// never fills it.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// Path of the INI file used by every profile read in the Load handler and every write and
        /// flush in Ok_Click; it is passed by reference because the Main profile helpers take all
        /// their arguments that way.
        /// </summary>
        private string iniFileName;
        /// <summary>
        /// Access level given by the caller and fixed for the form's lifetime; values below 2 hide
        /// PanelDH and PanelH10 when the form loads.
        /// </summary>
        private readonly int PasswordLevel;
        /// <summary>
        /// Backing fields for the designer controls; the properties below wrap them and are what
        /// InitializeComponent assigns.
        /// </summary>
        private Panel _Panel1;
        private Label _Label1;
        private CheckBox _HeadHood;
        private CheckBox _MainHood;
        private Panel _PanelDH;
        private RadioButton _DrillHeadModel2;
        private RadioButton _DrillHeadModel1;
        private Label _Label2;
        private Panel _PanelH10;
        private RadioButton _MagH10LeftModel2;
        private RadioButton _MagH10LeftModel1;
        private Label _Label4;
        private RadioButton _MagH10RightModel2;
        private RadioButton _MagH10RightModel1;
        private Panel _Panel5;
        private Panel _Panel6;
        private Button _Cancel;
        private Button _Ok;
        private Panel _Panel2;
        private Label _Label3;
        private RadioButton _ChipModel2;
        private RadioButton _ChipModel1;
        private CheckBox _ChLightSimulation;
        private CheckBox _ChipConveyer;
        private CheckBox _FullHood;
        private Panel _Panel3;
        private Label _Label5;
        private Panel _Panel4;
        private Label _Label6;
        private CheckBox _Presser;
        /// <summary>
        /// Each wrapper property has a Synchronized setter, which locks on the form instance while
        /// the field is replaced; getters take no lock.
        /// </summary>
        internal virtual Panel Panel1
        {
            [DebuggerNonUserCode]
            get
            {
                return this._Panel1;
            }
            [MethodImpl(MethodImplOptions.Synchronized), DebuggerNonUserCode]
            set
            {
                this._Panel1 = value;
            }
        }

        internal virtual Label Label1
        {
            [DebuggerNonUserCode]
            get
            {
                return this._Label1;
            }
            [MethodImpl(MethodImplOptions.Synchronized), DebuggerNonUserCode]
            set
            {
                this._Label1 = value;
            }
        }

        internal virtual CheckBox HeadHood
        {
            [DebuggerNonUserCode]
            get
            {
                return this._HeadHood;
            }
            [MethodImpl(MethodImplOptions.Synchronized), DebuggerNonUserCode]
            set
            {
                this._HeadHood = value;
            }
        }

        internal virtual CheckBox MainHood
        {
            [DebuggerNonUserCode]
            get
            {
                return this._MainHood;
            }
            [MethodImpl(MethodImplOptions.Synchronized), DebuggerNonUserCode]
            set
            {
                this._MainHood = value;
            }
        }

        internal virtual Panel PanelDH
        {
            [DebuggerNonUserCode]
            get
            {
                return this._PanelDH;
            }
            [MethodImpl(MethodImplOptions.Synchronized), DebuggerNonUserCode]
            set
            {
                this._PanelDH = value;
            }
        }

        internal virtual RadioButton DrillHeadModel2
        {
            [DebuggerNonUserCode]
            get
            {
                return this._DrillHeadModel2;
            }
            [MethodImpl(MethodImplOptions.Synchronized), DebuggerNonUserCode]
            set
            {
                this._DrillHeadModel2 = value;
            }
        }

        internal virtual RadioButton DrillHeadModel1
        {
            [DebuggerNonUserCode]
            get
            {
                return this._DrillHeadModel1;
            }
            [MethodImpl(MethodImplOptions.Synchronized), DebuggerNonUserCode]
            set
            {
                this._DrillHeadModel1 = value;
            }
        }

        internal virtual Label Label2
        {
            [DebuggerNonUserCode]
            get
            {
                return this._Label2;
            }
            [MethodImpl(MethodImplOptions.Synchronized), DebuggerNonUserCode]
            set
            {
                this._Label2 = value;
            }
        }

        internal virtual Panel PanelH10
        {
            [DebuggerNonUserCode]
            get
            {
                return this._PanelH10;
            }
            [MethodImpl(MethodImplOptions.Synchronized), DebuggerNonUserCode]
            set
            {
                this._PanelH10 = value;
            }
        }

        internal virtual RadioButton MagH10LeftModel2
        {
            [DebuggerNonUserCode]
            get
            {
                return this._MagH10LeftModel2;
            }
            [MethodImpl(MethodImplOptions.Synchronized), DebuggerNonUserCode]
            set
            {
                this._MagH10LeftModel2 = value;
            }
        }

        internal virtual RadioButton MagH10LeftModel1
        {
            [DebuggerNonUserCode]
            get
            {
                return this._MagH10LeftModel1;
            }
            [MethodImpl(MethodImplOptions.Synchronized), DebuggerNonUserCode]
            set
            {
                this._MagH10LeftModel1 = value;
            }
        }

        internal virtual Label Label4
        {
            [DebuggerNonUserCode]
            get
            {
                return this._Label4;
            }
            [MethodImpl(MethodImplOptions.Synchronized), DebuggerNonUserCode]
            set
            {
                this._Label4 = value;
            }
        }

        internal virtual RadioButton MagH10RightModel2
        {
            [DebuggerNonUserCode]
            get
            {
                return this._MagH10RightModel2;
            }
            [MethodImpl(MethodImplOptions.Synchronized), DebuggerNonUserCode]
            set
            {
                this._MagH10RightModel2 = value;
            }
        }

        internal virtual RadioButton MagH10RightModel1
        {
            [DebuggerNonUserCode]
            get
            {
                return this._MagH10RightModel1;
            }
            [MethodImpl(MethodImplOptions.Synchronized), DebuggerNonUserCode]
            set
            {
                this._MagH10RightModel1 = value;
            }
        }

        internal virtual Panel Panel5
        {
            [DebuggerNonUserCode]
            get
            {
                return this._Panel5;
            }
            [MethodImpl(MethodImplOptions.Synchronized), DebuggerNonUserCode]
            set
            {
                this._Panel5 = value;
            }
        }

        internal virtual Panel Panel6
        {
            [DebuggerNonUserCode]
            get
            {
                return this._Panel6;
            }
            [MethodImpl(MethodImplOptions.Synchronized), DebuggerNonUserCode]
            set
            {
                this._Panel6 = value;
            }
        }

        internal virtual Button Cancel
        {
            [DebuggerNonUserCode]
            get
            {
                return this._Cancel;
            }
            [MethodImpl(MethodImplOptions.Synchronized), DebuggerNonUserCode]
            set
            {
                // A fresh delegate still removes the earlier subscription because delegates
                // compare equal by target and method, so swapping buttons moves Cancel_Click to
                // the new one instead of leaving the old button subscribed too.
                EventHandler handler = new EventHandler(this.Cancel_Click);
                if (this._Cancel != null)
                {
                    this._Cancel.Click -= handler;
                }
                this._Cancel = value;
                if (this._Cancel != null)
                {
                    this._Cancel.Click += handler;
                }
            }
        }

        internal virtual Button Ok
        {
            [DebuggerNonUserCode]
            get
            {
                return this._Ok;
            }
            [MethodImpl(MethodImplOptions.Synchronized), DebuggerNonUserCode]
            set
            {
                // Same re-wiring as Cancel: unsubscribing from the previous button before storing
                // the new one keeps Ok_Click attached to exactly the button currently held in _Ok.
                EventHandler handler = new EventHandler(this.Ok_Click);
                if (this._Ok != null)
                {
                    this._Ok.Click -= handler;
                }
                this._Ok = value;
                if (this._Ok != null)
                {
                    this._Ok.Click += handler;
                }
            }
        }

        internal virtual Panel Panel2
        {
            [DebuggerNonUserCode]
            get
            {
                return this._Panel2;
            }
            [MethodImpl(MethodImplOptions.Synchronized), DebuggerNonUserCode]
            set
            {
                this._Panel2 = value;
            }
        }

        internal virtual Label Label3
        {
            [DebuggerNonUserCode]
            get
            {
                return this._Label3;
            }
            [MethodImpl(MethodImplOptions.Synchronized), DebuggerNonUserCode]
            set
            {
                this._Label3 = value;
            }
        }

        internal virtual RadioButton ChipModel2
        {
            [DebuggerNonUserCode]
            get
            {
                return this._ChipModel2;
            }
            [MethodImpl(MethodImplOptions.Synchronized), DebuggerNonUserCode]
            set
            {
                this._ChipModel2 = value;
            }
        }

        internal virtual RadioButton ChipModel1
        {
            [DebuggerNonUserCode]
            get
            {
                return this._ChipModel1;
            }
            [MethodImpl(MethodImplOptions.Synchronized), DebuggerNonUserCode]
            set
            {
                this._ChipModel1 = value;
            }
        }

        internal virtual CheckBox ChLightSimulation
        {
            [DebuggerNonUserCode]
            get
            {
                return this._ChLightSimulation;
            }
            [MethodImpl(MethodImplOptions.Synchronized), DebuggerNonUserCode]
            set
            {
                this._ChLightSimulation = value;
            }
        }

        internal virtual CheckBox ChipConveyer
        {
            [DebuggerNonUserCode]
            get
            {
                return this._ChipConveyer;
            }
            [MethodImpl(MethodImplOptions.Synchronized), DebuggerNonUserCode]
            set
            {
                this._ChipConveyer = value;
            }
        }

        internal virtual CheckBox FullHood
        {
            [DebuggerNonUserCode]
            get
            {
                return this._FullHood;
            }
            [MethodImpl(MethodImplOptions.Synchronized), DebuggerNonUserCode]
            set
            {
                this._FullHood = value;
            }
        }

        internal virtual Panel Panel3
        {
            [DebuggerNonUserCode]
            get
            {
                return this._Panel3;
            }
            [MethodImpl(MethodImplOptions.Synchronized), DebuggerNonUserCode]
            set
            {
                this._Panel3 = value;
            }
        }

        internal virtual Label Label5
        {
            [DebuggerNonUserCode]
            get
            {
                return this._Label5;
            }
            [MethodImpl(MethodImplOptions.Synchronized), DebuggerNonUserCode]
            set
            {
                this._Label5 = value;
            }
        }

        internal virtual Panel Panel4
        {
            [DebuggerNonUserCode]
            get
            {
                return this._Panel4;
            }
            [MethodImpl(MethodImplOptions.Synchronized), DebuggerNonUserCode]
            set
            {
                this._Panel4 = value;
            }
        }

        internal virtual Label Label6
        {
            [DebuggerNonUserCode]
            get
            {
                return this._Label6;
            }
            [MethodImpl(MethodImplOptions.Synchronized), DebuggerNonUserCode]
            set
            {
                this._Label6 = value;
            }
        }

        internal virtual CheckBox Presser
        {
            [DebuggerNonUserCode]
            get
            {
                return this._Presser;
            }
            [MethodImpl(MethodImplOptions.Synchronized), DebuggerNonUserCode]
            set
            {
                this._Presser = value;
            }
        }

        /// <summary>
        /// The Load handler is attached first and the language file, INI path and level are stored
        /// afterwards; this is safe because Load fires only when the form is first shown, by which
        /// time ConfiguratorSettings_Load can read all three.
        /// </summary>
        public ConfiguratorSettings(string sLanguageFile, string sIniFile, int iPasswordLevel)
        {
            this.Load += new EventHandler(this.ConfiguratorSettings_Load);
            this.InitializeComponent();
            Main.LanguageFile = sLanguageFile;
            this.iniFileName = sIniFile;
            this.PasswordLevel = iPasswordLevel;
        }

        /// <summary>
        /// The try/finally makes sure the base Form teardown runs even if disposing the component
        /// container throws.
        /// </summary>
        [DebuggerNonUserCode]
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && this.components != null)
                {
                    this.components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// Closes without touching the INI file, so any changes made in the dialog are discarded.
        /// </summary>
        private void Cancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Runs once when the form is first shown. It applies the access level, loads the language
        /// resources, then reads ten keys from the "3D Configurator" section and maps each one onto
        /// a control. A key that is absent is read with the default 0, so a new INI shows every box
        /// unchecked and every Model1 option selected.
        /// </summary>
        private void ConfiguratorSettings_Load(object sender, EventArgs e)
        {
            // Hiding the panels only stops the user from seeing and changing these options; the
            // keys are still read below and still written by Ok_Click, so a restricted user saves
            // back whatever values were loaded for them.
            if (this.PasswordLevel < 2)
            {
                this.PanelDH.Visible = false;
                this.PanelH10.Visible = false;
            }
            // A new TpaLanguage replaces the shared Main.MsgServer before Main.LoadLanguage runs
            // with this form, so the language file stored by the constructor must be readable at
            // this point.
            Main.MsgServer = new TpaLanguage();
            Main.MsgServer.OpenRead(Main.LanguageFile);
            Main.LoadLanguage(this);
            // The caption is passed separately through Main.FWMessage after the rest of the form
            // has been loaded.
            this.Text = Main.FWMessage(this.Text);
            // Section and key are reset before every call because they are passed by reference and
            // the helper could change them; each read passes 0 as the default.
            string sSection = "3D Configurator";
            string sKey = "MainHood";
            int mainHood = Main.GetPrivateProfileInt(ref sSection, ref sKey, 0, ref this.iniFileName);
            sSection = "3D Configurator";
            sKey = "ChipConveyer";
            int chipConveyer = Main.GetPrivateProfileInt(ref sSection, ref sKey, 0, ref this.iniFileName);
            sSection = "3D Configurator";
            sKey = "FullHood";
            int fullHood = Main.GetPrivateProfileInt(ref sSection, ref sKey, 0, ref this.iniFileName);
            sSection = "3D Configurator";
            sKey = "HeadHood";
            int headHood = Main.GetPrivateProfileInt(ref sSection, ref sKey, 0, ref this.iniFileName);
            sSection = "3D Configurator";
            sKey = "DrillingHeadModel";
            int drillingHeadModel = Main.GetPrivateProfileInt(ref sSection, ref sKey, 0, ref this.iniFileName);
            sSection = "3D Configurator";
            sKey = "MagH10LeftModel";
            int magH10LeftModel = Main.GetPrivateProfileInt(ref sSection, ref sKey, 0, ref this.iniFileName);
            sSection = "3D Configurator";
            sKey = "MagH10RightModel";
            int magH10RightModel = Main.GetPrivateProfileInt(ref sSection, ref sKey, 0, ref this.iniFileName);
            sSection = "3D Configurator";
            sKey = "ChipGuardModel";
            int chipGuardModel = Main.GetPrivateProfileInt(ref sSection, ref sKey, 0, ref this.iniFileName);
            sSection = "3D Configurator";
            sKey = "LightSimulation";
            int lightSimulation = Main.GetPrivateProfileInt(ref sSection, ref sKey, 0, ref this.iniFileName);
            sSection = "3D Configurator";
            sKey = "Pressers";
            int pressers = Main.GetPrivateProfileInt(ref sSection, ref sKey, 0, ref this.iniFileName);
            // Check boxes are ticked only when the stored value is exactly 1; for example a stored
            // 2 shows unchecked, and Ok then writes it back as "0".
            this.MainHood.Checked = mainHood == 1;
            this.ChipConveyer.Checked = chipConveyer == 1;
            this.FullHood.Checked = fullHood == 1;
            this.HeadHood.Checked = headHood == 1;
            // For each radio pair, 0 selects Model1 and 1 selects Model2. Any other value, such as
            // 2, sets both to false, which also clears the designer's default tick on Model1.
            // Ok_Click would then write "1", because Model1 is not checked.
            this.DrillHeadModel1.Checked = drillingHeadModel == 0;
            this.DrillHeadModel2.Checked = drillingHeadModel == 1;
            this.MagH10LeftModel1.Checked = magH10LeftModel == 0;
            this.MagH10LeftModel2.Checked = magH10LeftModel == 1;
            this.MagH10RightModel1.Checked = magH10RightModel == 0;
            this.MagH10RightModel2.Checked = magH10RightModel == 1;
            this.ChipModel1.Checked = chipGuardModel == 0;
            this.ChipModel2.Checked = chipGuardModel == 1;
            this.ChLightSimulation.Checked = lightSimulation == 1;
            this.Presser.Checked = pressers == 1;
        }

        /// <summary>
        /// Builds the layout: every control is created and layout is suspended on each panel and
        /// the form before properties are set, then resumed in the same panel order at the end.
        /// Panel3 (general), Panel1 (hoods), PanelDH, PanelH10, Panel2 (chip guard) and Panel4 are
        /// stacked vertically at the same width. The left and right H10 radio pairs sit in their
        /// own inner panels, Panel5 and Panel6, because radio buttons are mutually exclusive per
        /// container; without that split the four would form one group. Each Model1 radio starts
        /// checked, and FullHood starts hidden even though its value is still loaded and saved.
        /// Control texts carry numeric prefixes and are handed to the language loader on Load. The
        /// form is topmost, uses a fixed tool-window border, is centred on screen and does not
        /// appear in the taskbar.
        /// </summary>
        [DebuggerStepThrough]
        private void InitializeComponent()
        {
            this.Panel1 = new Panel();
            this.Presser = new CheckBox();
            this.FullHood = new CheckBox();
            this.HeadHood = new CheckBox();
            this.MainHood = new CheckBox();
            this.Label1 = new Label();
            this.PanelDH = new Panel();
            this.DrillHeadModel2 = new RadioButton();
            this.DrillHeadModel1 = new RadioButton();
            this.Label2 = new Label();
            this.PanelH10 = new Panel();
            this.Panel6 = new Panel();
            this.MagH10RightModel2 = new RadioButton();
            this.MagH10RightModel1 = new RadioButton();
            this.Label4 = new Label();
            this.Panel5 = new Panel();
            this.MagH10LeftModel1 = new RadioButton();
            this.MagH10LeftModel2 = new RadioButton();
            this.Cancel = new Button();
            this.Ok = new Button();
            this.Panel2 = new Panel();
            this.ChipModel2 = new RadioButton();
            this.ChipModel1 = new RadioButton();
            this.Label3 = new Label();
            this.ChipConveyer = new CheckBox();
            this.ChLightSimulation = new CheckBox();
            this.Panel3 = new Panel();
            this.Label5 = new Label();
            this.Panel4 = new Panel();
            this.Label6 = new Label();
            this.Panel1.SuspendLayout();
            this.PanelDH.SuspendLayout();
            this.PanelH10.SuspendLayout();
            this.Panel6.SuspendLayout();
            this.Panel5.SuspendLayout();
            this.Panel2.SuspendLayout();
            this.Panel3.SuspendLayout();
            this.Panel4.SuspendLayout();
            base.SuspendLayout();
            this.Panel1.BorderStyle = BorderStyle.FixedSingle;
            this.Panel1.Controls.Add(this.Presser);
            this.Panel1.Controls.Add(this.FullHood);
            this.Panel1.Controls.Add(this.HeadHood);
            this.Panel1.Controls.Add(this.MainHood);
            this.Panel1.Controls.Add(this.Label1);
            this.Panel1.Location = new Point(1, 0x34);
            this.Panel1.Name = "Panel1";
            this.Panel1.Size = new Size(0x298, 0x45);
            this.Panel1.TabIndex = 0;
            this.Presser.AutoSize = true;
            this.Presser.Location = new Point(0xd1, 0x10);
            this.Presser.Name = "Presser";
            this.Presser.Size = new Size(0x80, 0x11);
            this.Presser.TabIndex = 4;
            this.Presser.Text = "497-Pressers enabled";
            this.Presser.UseVisualStyleBackColor = true;
            this.FullHood.AutoSize = true;
            this.FullHood.Location = new Point(0xd1, 0x27);
            this.FullHood.Name = "FullHood";
            this.FullHood.Size = new Size(0x7b, 0x11);
            this.FullHood.TabIndex = 3;
            this.FullHood.Text = "448-Enable full hood";
            this.FullHood.UseVisualStyleBackColor = true;
            this.FullHood.Visible = false;
            this.HeadHood.AutoSize = true;
            this.HeadHood.Location = new Point(0x1a0, 0x10);
            this.HeadHood.Name = "HeadHood";
            this.HeadHood.Size = new Size(0xa6, 0x11);
            this.HeadHood.TabIndex = 2;
            this.HeadHood.Text = "413-Enable drilling head hood";
            this.HeadHood.UseVisualStyleBackColor = true;
            this.MainHood.AutoSize = true;
            this.MainHood.Location = new Point(6, 0x10);
            this.MainHood.Name = "MainHood";
            this.MainHood.Size = new Size(0x9f, 0x11);
            this.MainHood.TabIndex = 1;
            this.MainHood.Text = "412-Enable main head hood";
            this.MainHood.UseVisualStyleBackColor = true;
            this.Label1.AutoSize = true;
            this.Label1.Location = new Point(3, 0);
            this.Label1.Name = "Label1";
            this.Label1.Size = new Size(0x3b, 13);
            this.Label1.TabIndex = 0;
            this.Label1.Text = "411-Hoods";
            this.PanelDH.BorderStyle = BorderStyle.FixedSingle;
            this.PanelDH.Controls.Add(this.DrillHeadModel2);
            this.PanelDH.Controls.Add(this.DrillHeadModel1);
            this.PanelDH.Controls.Add(this.Label2);
            this.PanelDH.Location = new Point(1, 0x83);
            this.PanelDH.Name = "PanelDH";
            this.PanelDH.Size = new Size(0x298, 0x2d);
            this.PanelDH.TabIndex = 1;
            this.DrillHeadModel2.AutoSize = true;
            this.DrillHeadModel2.Location = new Point(0x135, 0x10);
            this.DrillHeadModel2.Name = "DrillHeadModel2";
            this.DrillHeadModel2.Size = new Size(0x3e, 0x11);
            this.DrillHeadModel2.TabIndex = 2;
            this.DrillHeadModel2.Text = "416-MC";
            this.DrillHeadModel2.UseVisualStyleBackColor = true;
            this.DrillHeadModel1.AutoSize = true;
            this.DrillHeadModel1.Checked = true;
            this.DrillHeadModel1.Location = new Point(6, 0x10);
            this.DrillHeadModel1.Name = "DrillHeadModel1";
            this.DrillHeadModel1.Size = new Size(0x44, 0x11);
            this.DrillHeadModel1.TabIndex = 1;
            this.DrillHeadModel1.TabStop = true;
            this.DrillHeadModel1.Text = "415-FAM";
            this.DrillHeadModel1.UseVisualStyleBackColor = true;
            this.Label2.AutoSize = true;
            this.Label2.Location = new Point(3, 0);
            this.Label2.Name = "Label2";
            this.Label2.Size = new Size(0x5b, 13);
            this.Label2.TabIndex = 0;
            this.Label2.Text = "414-Drilling heads";
            this.PanelH10.BorderStyle = BorderStyle.FixedSingle;
            this.PanelH10.Controls.Add(this.Panel6);
            this.PanelH10.Controls.Add(this.Label4);
            this.PanelH10.Controls.Add(this.Panel5);
            this.PanelH10.Location = new Point(1, 0xba);
            this.PanelH10.Name = "PanelH10";
            this.PanelH10.Size = new Size(0x298, 0x4c);
            this.PanelH10.TabIndex = 3;
            this.Panel6.Controls.Add(this.MagH10RightModel2);
            this.Panel6.Controls.Add(this.MagH10RightModel1);
            this.Panel6.Location = new Point(3, 0x2a);
            this.Panel6.Name = "Panel6";
            this.Panel6.Size = new Size(0x290, 0x16);
            this.Panel6.TabIndex = 5;
            this.MagH10RightModel2.AutoSize = true;
            this.MagH10RightModel2.Location = new Point(0x132, 3);
            this.MagH10RightModel2.Name = "MagH10RightModel2";
            this.MagH10RightModel2.Size = new Size(0x9c, 0x11);
            this.MagH10RightModel2.TabIndex = 4;
            this.MagH10RightModel2.Text = "423-Magazine right 7Y + 1X";
            this.MagH10RightModel2.UseVisualStyleBackColor = true;
            this.MagH10RightModel1.AutoSize = true;
            this.MagH10RightModel1.Checked = true;
            this.MagH10RightModel1.Location = new Point(3, 3);
            this.MagH10RightModel1.Name = "MagH10RightModel1";
            this.MagH10RightModel1.Size = new Size(0x83, 0x11);
            this.MagH10RightModel1.TabIndex = 3;
            this.MagH10RightModel1.TabStop = true;
            this.MagH10RightModel1.Text = "422-Magazine right 8Y";
            this.MagH10RightModel1.UseVisualStyleBackColor = true;
            this.Label4.AutoSize = true;
            this.Label4.Location = new Point(3, 0);
            this.Label4.Name = "Label4";
            this.Label4.Size = new Size(0x81, 13);
            this.Label4.TabIndex = 0;
            this.Label4.Text = "419-H10 Back magazines";
            this.Panel5.Controls.Add(this.MagH10LeftModel1);
            this.Panel5.Controls.Add(this.MagH10LeftModel2);
            this.Panel5.Location = new Point(3, 0x10);
            this.Panel5.Name = "Panel5";
            this.Panel5.Size = new Size(0x290, 0x16);
            this.Panel5.TabIndex = 4;
            this.MagH10LeftModel1.AutoSize = true;
            this.MagH10LeftModel1.Checked = true;
            this.MagH10LeftModel1.Location = new Point(3, 3);
            this.MagH10LeftModel1.Name = "MagH10LeftModel1";
            this.MagH10LeftModel1.Size = new Size(0x7d, 0x11);
            this.MagH10LeftModel1.TabIndex = 1;
            this.MagH10LeftModel1.TabStop = true;
            this.MagH10LeftModel1.Text = "420-Magazine left 8Y";
            this.MagH10LeftModel1.UseVisualStyleBackColor = true;
            this.MagH10LeftModel2.AutoSize = true;
            this.MagH10LeftModel2.Location = new Point(0x132, 3);
            this.MagH10LeftModel2.Name = "MagH10LeftModel2";
            this.MagH10LeftModel2.Size = new Size(150, 0x11);
            this.MagH10LeftModel2.TabIndex = 2;
            this.MagH10LeftModel2.Text = "421-Magazine left 7Y + 1X";
            this.MagH10LeftModel2.UseVisualStyleBackColor = true;
            this.Cancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.Cancel.Location = new Point(0x1fd, 0x189);
            this.Cancel.Name = "Cancel";
            this.Cancel.Size = new Size(0x4b, 0x17);
            this.Cancel.TabIndex = 4;
            this.Cancel.Text = "21-Cancel";
            this.Cancel.UseVisualStyleBackColor = true;
            this.Ok.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.Ok.Location = new Point(590, 0x189);
            this.Ok.Name = "Ok";
            this.Ok.Size = new Size(0x4b, 0x17);
            this.Ok.TabIndex = 5;
            this.Ok.Text = "20-Ok";
            this.Ok.UseVisualStyleBackColor = true;
            this.Panel2.BorderStyle = BorderStyle.FixedSingle;
            this.Panel2.Controls.Add(this.ChipModel2);
            this.Panel2.Controls.Add(this.ChipModel1);
            this.Panel2.Controls.Add(this.Label3);
            this.Panel2.Location = new Point(1, 0x110);
            this.Panel2.Name = "Panel2";
            this.Panel2.Size = new Size(0x298, 0x28);
            this.Panel2.TabIndex = 6;
            this.ChipModel2.AutoSize = true;
            this.ChipModel2.Location = new Point(0x135, 0x10);
            this.ChipModel2.Name = "ChipModel2";
            this.ChipModel2.Size = new Size(0x54, 0x11);
            this.ChipModel2.TabIndex = 4;
            this.ChipModel2.Text = "439-Model 2";
            this.ChipModel2.UseVisualStyleBackColor = true;
            this.ChipModel1.AutoSize = true;
            this.ChipModel1.Checked = true;
            this.ChipModel1.Location = new Point(6, 0x10);
            this.ChipModel1.Name = "ChipModel1";
            this.ChipModel1.Size = new Size(0x54, 0x11);
            this.ChipModel1.TabIndex = 3;
            this.ChipModel1.TabStop = true;
            this.ChipModel1.Text = "438-Model 1";
            this.ChipModel1.UseVisualStyleBackColor = true;
            this.Label3.AutoSize = true;
            this.Label3.Location = new Point(3, 0);
            this.Label3.Name = "Label3";
            this.Label3.Size = new Size(0x76, 13);
            this.Label3.TabIndex = 0;
            this.Label3.Text = "437-Chip Guard Device";
            this.ChipConveyer.AutoSize = true;
            this.ChipConveyer.Location = new Point(6, 0x12);
            this.ChipConveyer.Name = "ChipConveyer";
            this.ChipConveyer.Size = new Size(0x96, 0x11);
            this.ChipConveyer.TabIndex = 5;
            this.ChipConveyer.Text = "447-Enable chip conveyer";
            this.ChipConveyer.UseVisualStyleBackColor = true;
            this.ChLightSimulation.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.ChLightSimulation.AutoSize = true;
            this.ChLightSimulation.Location = new Point(6, 0x12);
            this.ChLightSimulation.Name = "ChLightSimulation";
            this.ChLightSimulation.Size = new Size(0x97, 0x11);
            this.ChLightSimulation.TabIndex = 7;
            this.ChLightSimulation.Text = "443-Enable light simulation";
            this.ChLightSimulation.UseVisualStyleBackColor = true;
            this.Panel3.BorderStyle = BorderStyle.FixedSingle;
            this.Panel3.Controls.Add(this.Label5);
            this.Panel3.Controls.Add(this.ChLightSimulation);
            this.Panel3.Location = new Point(1, 2);
            this.Panel3.Name = "Panel3";
            this.Panel3.Size = new Size(0x298, 40);
            this.Panel3.TabIndex = 8;
            this.Label5.AutoSize = true;
            this.Label5.Location = new Point(3, 0);
            this.Label5.Name = "Label5";
            this.Label5.Size = new Size(0x68, 13);
            this.Label5.TabIndex = 0;
            this.Label5.Text = "449-General settings";
            this.Panel4.BorderStyle = BorderStyle.FixedSingle;
            this.Panel4.Controls.Add(this.Label6);
            this.Panel4.Controls.Add(this.ChipConveyer);
            this.Panel4.Location = new Point(1, 0x142);
            this.Panel4.Name = "Panel4";
            this.Panel4.Size = new Size(0x298, 40);
            this.Panel4.TabIndex = 9;
            this.Label6.AutoSize = true;
            this.Label6.Location = new Point(3, 0);
            this.Label6.Name = "Label6";
            this.Label6.Size = new Size(0x4b, 13);
            this.Label6.TabIndex = 0;
            this.Label6.Text = "450-Basament";
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x2a0, 0x1a6);
            base.Controls.Add(this.Panel4);
            base.Controls.Add(this.Panel3);
            base.Controls.Add(this.Panel2);
            base.Controls.Add(this.Ok);
            base.Controls.Add(this.Cancel);
            base.Controls.Add(this.PanelH10);
            base.Controls.Add(this.PanelDH);
            base.Controls.Add(this.Panel1);
            base.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            base.Name = "ConfiguratorSettings";
            base.ShowIcon = false;
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "410-Simulator3D configuration settings";
            base.TopMost = true;
            this.Panel1.ResumeLayout(false);
            this.Panel1.PerformLayout();
            this.PanelDH.ResumeLayout(false);
            this.PanelDH.PerformLayout();
            this.PanelH10.ResumeLayout(false);
            this.PanelH10.PerformLayout();
            this.Panel6.ResumeLayout(false);
            this.Panel6.PerformLayout();
            this.Panel5.ResumeLayout(false);
            this.Panel5.PerformLayout();
            this.Panel2.ResumeLayout(false);
            this.Panel2.PerformLayout();
            this.Panel3.ResumeLayout(false);
            this.Panel3.PerformLayout();
            this.Panel4.ResumeLayout(false);
            this.Panel4.PerformLayout();
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Writes all ten keys of the "3D Configurator" section in the same order Load reads them.
        /// It then asks Main to flush the INI file and closes the form. Check boxes are saved as
        /// "1" when ticked and "0" otherwise. Radio pairs are saved from the Model1 button alone,
        /// so "0" means Model1 is selected and "1" covers every other state.
        /// </summary>
        private void Ok_Click(object sender, EventArgs e)
        {
            string sSection = "3D Configurator";
            string sKey = "MainHood";
            // Interaction.IIf evaluates both branches and returns an object, so the result goes
            // through GetObjectValue and Conversions.ToString to give the string that the write
            // helper expects by reference.
            object checkedText = RuntimeHelpers.GetObjectValue(Interaction.IIf(this.MainHood.Checked, "1", "0"));
            string lpString = Conversions.ToString(checkedText);
            Main.WritePrivateProfileString(ref sSection, ref sKey, ref lpString, ref this.iniFileName);
            sSection = "3D Configurator";
            sKey = "ChipConveyer";
            checkedText = RuntimeHelpers.GetObjectValue(Interaction.IIf(this.ChipConveyer.Checked, "1", "0"));
            lpString = Conversions.ToString(checkedText);
            Main.WritePrivateProfileString(ref sSection, ref sKey, ref lpString, ref this.iniFileName);
            sSection = "3D Configurator";
            sKey = "FullHood";
            checkedText = RuntimeHelpers.GetObjectValue(Interaction.IIf(this.FullHood.Checked, "1", "0"));
            lpString = Conversions.ToString(checkedText);
            Main.WritePrivateProfileString(ref sSection, ref sKey, ref lpString, ref this.iniFileName);
            sSection = "3D Configurator";
            sKey = "HeadHood";
            checkedText = RuntimeHelpers.GetObjectValue(Interaction.IIf(this.HeadHood.Checked, "1", "0"));
            lpString = Conversions.ToString(checkedText);
            Main.WritePrivateProfileString(ref sSection, ref sKey, ref lpString, ref this.iniFileName);
            sSection = "3D Configurator";
            sKey = "DrillingHeadModel";
            // The condition is inverted compared with the check boxes: a checked DrillHeadModel1
            // writes "0", matching the Load mapping where 0 selects Model1.
            checkedText = RuntimeHelpers.GetObjectValue(Interaction.IIf(this.DrillHeadModel1.Checked, "0", "1"));
            lpString = Conversions.ToString(checkedText);
            Main.WritePrivateProfileString(ref sSection, ref sKey, ref lpString, ref this.iniFileName);
            sSection = "3D Configurator";
            sKey = "MagH10LeftModel";
            // The left H10 magazine pair uses the same inverted mapping; its buttons live in
            // Panel5, separate from the right pair's group in Panel6.
            checkedText = RuntimeHelpers.GetObjectValue(Interaction.IIf(this.MagH10LeftModel1.Checked, "0", "1"));
            lpString = Conversions.ToString(checkedText);
            Main.WritePrivateProfileString(ref sSection, ref sKey, ref lpString, ref this.iniFileName);
            sSection = "3D Configurator";
            sKey = "MagH10RightModel";
            checkedText = RuntimeHelpers.GetObjectValue(Interaction.IIf(this.MagH10RightModel1.Checked, "0", "1"));
            lpString = Conversions.ToString(checkedText);
            Main.WritePrivateProfileString(ref sSection, ref sKey, ref lpString, ref this.iniFileName);
            sSection = "3D Configurator";
            sKey = "ChipGuardModel";
            // The chip guard pair follows the same rule: ChipModel1 checked gives "0", otherwise
            // "1".
            checkedText = RuntimeHelpers.GetObjectValue(Interaction.IIf(this.ChipModel1.Checked, "0", "1"));
            lpString = Conversions.ToString(checkedText);
            Main.WritePrivateProfileString(ref sSection, ref sKey, ref lpString, ref this.iniFileName);
            sSection = "3D Configurator";
            sKey = "LightSimulation";
            checkedText = RuntimeHelpers.GetObjectValue(Interaction.IIf(this.ChLightSimulation.Checked, "1", "0"));
            lpString = Conversions.ToString(checkedText);
            Main.WritePrivateProfileString(ref sSection, ref sKey, ref lpString, ref this.iniFileName);
            sSection = "3D Configurator";
            sKey = "Pressers";
            checkedText = RuntimeHelpers.GetObjectValue(Interaction.IIf(this.Presser.Checked, "1", "0"));
            lpString = Conversions.ToString(checkedText);
            Main.WritePrivateProfileString(ref sSection, ref sKey, ref lpString, ref this.iniFileName);
            // The flush comes after all ten writes and before Close, with 0 passed for its first
            // three arguments and the INI path as the last one.
            Main.FlushPrivateProfileString(0, 0, 0, ref this.iniFileName);
            this.Close();
        }
    }
}
