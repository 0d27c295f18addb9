namespace Bratelix.Services.v2
{
    public partial class PythaSettings : System.Windows.Forms.Form
    {
        [global::System.Diagnostics.DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            try
            {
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

        private System.ComponentModel.IContainer components;

        // NOTA: la procedura Š richiesta da Progettazione Windows Form
        // Per la modifica pu essere utilizzato Progettazione Windows Form.  
        // Non modificarla nellã editor del codice.
        [global::System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            this._GroupBox1 = new System.Windows.Forms.GroupBox();
            this._tToolBlades = new System.Windows.Forms.TextBox();
            this._Label23 = new System.Windows.Forms.Label();
            this._GroupBox2 = new System.Windows.Forms.GroupBox();
            this._tPocketTools = new System.Windows.Forms.TextBox();
            this._Label1 = new System.Windows.Forms.Label();
            this._GroupBox3 = new System.Windows.Forms.GroupBox();
            this._OpenGeoTangentExit = new System.Windows.Forms.CheckBox();
            this._OpenGeoTangentApproach = new System.Windows.Forms.CheckBox();
            this._tOverLap = new System.Windows.Forms.TextBox();
            this._Label4 = new System.Windows.Forms.Label();
            this._Panel2 = new System.Windows.Forms.Panel();
            this._Exit0 = new System.Windows.Forms.RadioButton();
            this._Exit3 = new System.Windows.Forms.RadioButton();
            this._Exit2 = new System.Windows.Forms.RadioButton();
            this._Exit1 = new System.Windows.Forms.RadioButton();
            this._Panel1 = new System.Windows.Forms.Panel();
            this._Approach0 = new System.Windows.Forms.RadioButton();
            this._Approach3 = new System.Windows.Forms.RadioButton();
            this._Approach2 = new System.Windows.Forms.RadioButton();
            this._Approach1 = new System.Windows.Forms.RadioButton();
            this._tExitMeasure = new System.Windows.Forms.TextBox();
            this._Label3 = new System.Windows.Forms.Label();
            this._tApproachMeasure = new System.Windows.Forms.TextBox();
            this._Label2 = new System.Windows.Forms.Label();
            this.StartRicerca = new System.Windows.Forms.Button();
            this._GroupBox1.SuspendLayout();
            this._GroupBox2.SuspendLayout();
            _GroupBox3.SuspendLayout();
            _Panel2.SuspendLayout();
            _Panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // GroupBox1
            // 
            this._GroupBox1.Controls.Add(this._tToolBlades);
            this._GroupBox1.Controls.Add(this._Label23);
            this._GroupBox1.Location = new System.Drawing.Point(2, 2);
            this._GroupBox1.Name = "GroupBox1";
            this._GroupBox1.Size = new System.Drawing.Size(293, 187);
            this._GroupBox1.TabIndex = 0;
            this._GroupBox1.TabStop = false;
            this._GroupBox1.Text = "117-Saw Parameters";
            // 
            // tToolBlades
            // 
            this._tToolBlades.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
            this._tToolBlades.Location = new System.Drawing.Point(203, 19);
            this._tToolBlades.Name = "tToolBlades";
            this._tToolBlades.Size = new System.Drawing.Size(75, 21);
            this._tToolBlades.TabIndex = 40;
            this._tToolBlades.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // Label23
            // 
            this._Label23.AutoSize = true;
            this._Label23.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
            this._Label23.Location = new System.Drawing.Point(5, 22);
            this._Label23.Name = "Label23";
            this._Label23.Size = new System.Drawing.Size(187, 13);
            this._Label23.TabIndex = 39;
            this._Label23.Text = "121-Utensile lavorazioni lamate";
            // 
            // GroupBox2
            // 
            this._GroupBox2.Controls.Add(this._tPocketTools);
            this._GroupBox2.Controls.Add(this._Label1);
            this._GroupBox2.Location = new System.Drawing.Point(2, 195);
            this._GroupBox2.Name = "GroupBox2";
            this._GroupBox2.Size = new System.Drawing.Size(293, 165);
            this._GroupBox2.TabIndex = 1;
            this._GroupBox2.TabStop = false;
            this._GroupBox2.Text = "118-Pocket Parameters";
            // 
            // tPocketTools
            // 
            this._tPocketTools.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
            this._tPocketTools.Location = new System.Drawing.Point(203, 19);
            this._tPocketTools.Name = "tPocketTools";
            this._tPocketTools.Size = new System.Drawing.Size(75, 21);
            this._tPocketTools.TabIndex = 42;
            this._tPocketTools.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // Label1
            // 
            this._Label1.AutoSize = true;
            this._Label1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
            this._Label1.Location = new System.Drawing.Point(5, 22);
            this._Label1.Name = "Label1";
            this._Label1.Size = new System.Drawing.Size(145, 13);
            this._Label1.TabIndex = 41;
            this._Label1.Text = "122-Utensile svuotature";
            // 
            // GroupBox3
            // 
            this._GroupBox3.Controls.Add(this._OpenGeoTangentExit);
            this._GroupBox3.Controls.Add(this._OpenGeoTangentApproach);
            this._GroupBox3.Controls.Add(this._tOverLap);
            this._GroupBox3.Controls.Add(this._Label4);
            this._GroupBox3.Controls.Add(this._Panel2);
            this._GroupBox3.Controls.Add(this._Panel1);
            this._GroupBox3.Controls.Add(this._tExitMeasure);
            this._GroupBox3.Controls.Add(this._Label3);
            this._GroupBox3.Controls.Add(this._tApproachMeasure);
            this._GroupBox3.Controls.Add(this._Label2);
            this._GroupBox3.Location = new System.Drawing.Point(301, 2);
            this._GroupBox3.Name = "GroupBox3";
            this._GroupBox3.Size = new System.Drawing.Size(334, 358);
            this._GroupBox3.TabIndex = 2;
            this._GroupBox3.TabStop = false;
            this._GroupBox3.Text = "119-Milling Parameters";
            // 
            // OpenGeoTangentExit
            // 
            this._OpenGeoTangentExit.AutoSize = true;
            this._OpenGeoTangentExit.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
            this._OpenGeoTangentExit.Location = new System.Drawing.Point(7, 332);
            this._OpenGeoTangentExit.Name = "OpenGeoTangentExit";
            this._OpenGeoTangentExit.Size = new System.Drawing.Size(278, 17);
            this._OpenGeoTangentExit.TabIndex = 52;
            this._OpenGeoTangentExit.Text = "133-Forza uscita tangente geometrie aperte";
            this._OpenGeoTangentExit.UseVisualStyleBackColor = true;
            // 
            // OpenGeoTangentApproach
            // 
            this._OpenGeoTangentApproach.AutoSize = true;
            this._OpenGeoTangentApproach.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
            this._OpenGeoTangentApproach.Location = new System.Drawing.Point(6, 309);
            this._OpenGeoTangentApproach.Name = "OpenGeoTangentApproach";
            this._OpenGeoTangentApproach.Size = new System.Drawing.Size(287, 17);
            this._OpenGeoTangentApproach.TabIndex = 51;
            this._OpenGeoTangentApproach.Text = "132-Forza entrata tangente geometrie aperte";
            this._OpenGeoTangentApproach.UseVisualStyleBackColor = true;
            // 
            // tOverLap
            // 
            this._tOverLap.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
            this._tOverLap.Location = new System.Drawing.Point(253, 279);
            this._tOverLap.Name = "tOverLap";
            this._tOverLap.Size = new System.Drawing.Size(75, 21);
            this._tOverLap.TabIndex = 50;
            this._tOverLap.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // Label4
            // 
            this._Label4.AutoSize = true;
            this._Label4.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
            this._Label4.Location = new System.Drawing.Point(4, 282);
            this._Label4.Name = "Label4";
            this._Label4.Size = new System.Drawing.Size(178, 13);
            this._Label4.TabIndex = 49;
            this._Label4.Text = "131-Overlap geometrie chiuse";
            // 
            // Panel2
            // 
            this._Panel2.Controls.Add(this._Exit0);
            this._Panel2.Controls.Add(this._Exit3);
            this._Panel2.Controls.Add(this._Exit2);
            this._Panel2.Controls.Add(this._Exit1);
            this._Panel2.Location = new System.Drawing.Point(7, 178);
            this._Panel2.Name = "Panel2";
            this._Panel2.Size = new System.Drawing.Size(321, 95);
            this._Panel2.TabIndex = 48;
            // 
            // Exit0
            // 
            this._Exit0.AutoSize = true;
            this._Exit0.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
            this._Exit0.Location = new System.Drawing.Point(3, 3);
            this._Exit0.Name = "Exit0";
            this._Exit0.Size = new System.Drawing.Size(167, 17);
            this._Exit0.TabIndex = 17;
            this._Exit0.TabStop = true;
            this._Exit0.Text = "135-Nessuna retroazione";
            this._Exit0.UseVisualStyleBackColor = true;
            // 
            // Exit3
            // 
            this._Exit3.AutoSize = true;
            this._Exit3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
            this._Exit3.Location = new System.Drawing.Point(3, 72);
            this._Exit3.Name = "Exit3";
            this._Exit3.Size = new System.Drawing.Size(228, 17);
            this._Exit3.TabIndex = 15;
            this._Exit3.TabStop = true;
            this._Exit3.Text = "130-Retroazione a quarto di cerchio";
            this._Exit3.UseVisualStyleBackColor = true;
            // 
            // Exit2
            // 
            this._Exit2.AutoSize = true;
            this._Exit2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
            this._Exit2.Location = new System.Drawing.Point(3, 49);
            this._Exit2.Name = "Exit2";
            this._Exit2.Size = new System.Drawing.Size(208, 17);
            this._Exit2.TabIndex = 14;
            this._Exit2.TabStop = true;
            this._Exit2.Text = "129-Retroazione perpendicolare";
            this._Exit2.UseVisualStyleBackColor = true;
            // 
            // Exit1
            // 
            this._Exit1.AutoSize = true;
            this._Exit1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
            this._Exit1.Location = new System.Drawing.Point(3, 26);
            this._Exit1.Name = "Exit1";
            this._Exit1.Size = new System.Drawing.Size(175, 17);
            this._Exit1.TabIndex = 13;
            this._Exit1.TabStop = true;
            this._Exit1.Text = "128-Retroazione tangente";
            this._Exit1.UseVisualStyleBackColor = true;
            // 
            // Panel1
            // 
            this._Panel1.Controls.Add(this._Approach0);
            this._Panel1.Controls.Add(this._Approach3);
            this._Panel1.Controls.Add(this._Approach2);
            this._Panel1.Controls.Add(this._Approach1);
            this._Panel1.Location = new System.Drawing.Point(7, 73);
            this._Panel1.Name = "Panel1";
            this._Panel1.Size = new System.Drawing.Size(321, 99);
            this._Panel1.TabIndex = 47;
            // 
            // Approach0
            // 
            this._Approach0.AutoSize = true;
            this._Approach0.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
            this._Approach0.Location = new System.Drawing.Point(3, 5);
            this._Approach0.Name = "Approach0";
            this._Approach0.Size = new System.Drawing.Size(150, 17);
            this._Approach0.TabIndex = 16;
            this._Approach0.TabStop = true;
            this._Approach0.Text = "134-Nessun Approccio";
            this._Approach0.UseVisualStyleBackColor = true;
            // 
            // Approach3
            // 
            this._Approach3.AutoSize = true;
            this._Approach3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
            this._Approach3.Location = new System.Drawing.Point(3, 74);
            this._Approach3.Name = "Approach3";
            this._Approach3.Size = new System.Drawing.Size(215, 17);
            this._Approach3.TabIndex = 15;
            this._Approach3.TabStop = true;
            this._Approach3.Text = "127-Approccio a quarto di cerchio";
            this._Approach3.UseVisualStyleBackColor = true;
            // 
            // Approach2
            // 
            this._Approach2.AutoSize = true;
            this._Approach2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
            this._Approach2.Location = new System.Drawing.Point(3, 51);
            this._Approach2.Name = "Approach2";
            this._Approach2.Size = new System.Drawing.Size(195, 17);
            this._Approach2.TabIndex = 14;
            this._Approach2.TabStop = true;
            this._Approach2.Text = "126-Approccio perpendicolare";
            this._Approach2.UseVisualStyleBackColor = true;
            // 
            // Approach1
            // 
            this._Approach1.AutoSize = true;
            this._Approach1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
            this._Approach1.Location = new System.Drawing.Point(3, 28);
            this._Approach1.Name = "Approach1";
            this._Approach1.Size = new System.Drawing.Size(162, 17);
            this._Approach1.TabIndex = 13;
            this._Approach1.TabStop = true;
            this._Approach1.Text = "125-Approccio tangente";
            this._Approach1.UseVisualStyleBackColor = true;
            // 
            // tExitMeasure
            // 
            this._tExitMeasure.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
            this._tExitMeasure.Location = new System.Drawing.Point(253, 46);
            this._tExitMeasure.Name = "tExitMeasure";
            this._tExitMeasure.Size = new System.Drawing.Size(75, 21);
            this._tExitMeasure.TabIndex = 46;
            this._tExitMeasure.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // Label3
            // 
            this._Label3.AutoSize = true;
            this._Label3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
            this._Label3.Location = new System.Drawing.Point(4, 49);
            this._Label3.Name = "Label3";
            this._Label3.Size = new System.Drawing.Size(164, 13);
            this._Label3.TabIndex = 45;
            this._Label3.Text = "124-Distanza di retroazione";
            // 
            // tApproachMeasure
            // 
            this._tApproachMeasure.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
            this._tApproachMeasure.Location = new System.Drawing.Point(253, 19);
            this._tApproachMeasure.Name = "tApproachMeasure";
            this._tApproachMeasure.Size = new System.Drawing.Size(75, 21);
            this._tApproachMeasure.TabIndex = 44;
            this._tApproachMeasure.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // Label2
            // 
            this._Label2.AutoSize = true;
            this._Label2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
            this._Label2.Location = new System.Drawing.Point(4, 22);
            this._Label2.Name = "Label2";
            this._Label2.Size = new System.Drawing.Size(153, 13);
            this._Label2.TabIndex = 43;
            this._Label2.Text = "123-Distanza di approccio";
            // 
            // StartRicerca
            // 
            this._StartRicerca.Location = new System.Drawing.Point(502, 366);
            this._StartRicerca.Name = "StartRicerca";
            this._StartRicerca.Size = new System.Drawing.Size(133, 24);
            this._StartRicerca.TabIndex = 3;
            this._StartRicerca.Text = "120-Browse folder";
            this._StartRicerca.UseVisualStyleBackColor = true;
            // 
            // PythaSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(643, 397);
            this.Controls.Add(this._StartRicerca);
            this.Controls.Add(this._GroupBox3);
            this.Controls.Add(this._GroupBox2);
            this.Controls.Add(this._GroupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "PythaSettings";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "PythaSettings";
            this.TopMost = true;
            this._GroupBox1.ResumeLayout(false);
            this._GroupBox1.PerformLayout();
            this._GroupBox2.ResumeLayout(false);
            this._GroupBox2.PerformLayout();
            _GroupBox3.ResumeLayout(false);
            _GroupBox3.PerformLayout();
            _Panel2.ResumeLayout(false);
            _Panel2.PerformLayout();
            _Panel1.ResumeLayout(false);
            _Panel1.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox _GroupBox1;

        internal virtual System.Windows.Forms.GroupBox GroupBox1
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get { return this._GroupBox1; }
            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set { this._GroupBox1 = value; }
        }

        private System.Windows.Forms.GroupBox _GroupBox2;

        internal virtual System.Windows.Forms.GroupBox GroupBox2
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get { return this._GroupBox2; }
            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set { this._GroupBox2 = value; }
        }

        private System.Windows.Forms.GroupBox _GroupBox3;

        internal virtual System.Windows.Forms.GroupBox GroupBox3
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get { return this._GroupBox3; }
            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set { this._GroupBox3 = value; }
        }

        private System.Windows.Forms.Button _StartRicerca;

        internal virtual System.Windows.Forms.Button StartRicerca
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get { return this._StartRicerca; }
            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                System.EventHandler obj = this.StartRicerca_Click;
                if (this._StartRicerca != null)
                {
                    this._StartRicerca.Click -= obj;
                }

                this._StartRicerca = value;
                if (this._StartRicerca != null)
                {
                    this._StartRicerca.Click += obj;
                }
            }
        }

        private System.Windows.Forms.TextBox _tToolBlades;

        internal virtual System.Windows.Forms.TextBox tToolBlades
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get { return this._tToolBlades; }
            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set { this._tToolBlades = value; }
        }

        private System.Windows.Forms.Label _Label23;

        internal virtual System.Windows.Forms.Label Label23
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get { return this._Label23; }
            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set { this._Label23 = value; }
        }

        private System.Windows.Forms.TextBox _tPocketTools;

        internal virtual System.Windows.Forms.TextBox tPocketTools
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get { return this._tPocketTools; }
            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set { this._tPocketTools = value; }
        }

        private System.Windows.Forms.Label _Label1;

        internal virtual System.Windows.Forms.Label Label1
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get { return this._Label1; }
            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set { this._Label1 = value; }
        }

        private System.Windows.Forms.TextBox _tApproachMeasure;

        internal virtual System.Windows.Forms.TextBox tApproachMeasure
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get { return this._tApproachMeasure; }
            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set { this._tApproachMeasure = value; }
        }

        private System.Windows.Forms.Label _Label2;

        internal virtual System.Windows.Forms.Label Label2
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get { return this._Label2; }
            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set { this._Label2 = value; }
        }

        private System.Windows.Forms.Panel _Panel1;

        internal virtual System.Windows.Forms.Panel Panel1
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get { return this._Panel1; }
            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set { this._Panel1 = value; }
        }

        private System.Windows.Forms.TextBox _tExitMeasure;

        internal virtual System.Windows.Forms.TextBox tExitMeasure
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get { return this._tExitMeasure; }
            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set { this._tExitMeasure = value; }
        }

        private System.Windows.Forms.Label _Label3;

        internal virtual System.Windows.Forms.Label Label3
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get { return this._Label3; }
            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set { this._Label3 = value; }
        }

        private System.Windows.Forms.TextBox _tOverLap;

        internal virtual System.Windows.Forms.TextBox tOverLap
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get { return this._tOverLap; }
            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set { this._tOverLap = value; }
        }

        private System.Windows.Forms.Label _Label4;

        internal virtual System.Windows.Forms.Label Label4
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get { return this._Label4; }
            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set { this._Label4 = value; }
        }

        private System.Windows.Forms.Panel _Panel2;

        internal virtual System.Windows.Forms.Panel Panel2
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get { return this._Panel2; }
            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set { this._Panel2 = value; }
        }

        private System.Windows.Forms.RadioButton _Exit3;

        internal virtual System.Windows.Forms.RadioButton Exit3
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get { return this._Exit3; }
            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set { this._Exit3 = value; }
        }

        private System.Windows.Forms.RadioButton _Exit2;

        internal virtual System.Windows.Forms.RadioButton Exit2
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get { return this._Exit2; }
            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set { this._Exit2 = value; }
        }

        private System.Windows.Forms.RadioButton _Exit1;

        internal virtual System.Windows.Forms.RadioButton Exit1
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get { return this._Exit1; }
            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set { this._Exit1 = value; }
        }

        private System.Windows.Forms.RadioButton _Approach3;

        internal virtual System.Windows.Forms.RadioButton Approach3
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get { return this._Approach3; }
            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set { this._Approach3 = value; }
        }

        private System.Windows.Forms.RadioButton _Approach2;

        internal virtual System.Windows.Forms.RadioButton Approach2
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get { return this._Approach2; }
            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set { this._Approach2 = value; }
        }

        private System.Windows.Forms.RadioButton _Approach1;

        internal virtual System.Windows.Forms.RadioButton Approach1
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get { return this._Approach1; }
            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set { this._Approach1 = value; }
        }

        private System.Windows.Forms.CheckBox _OpenGeoTangentExit;

        internal virtual System.Windows.Forms.CheckBox OpenGeoTangentExit
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get { return this._OpenGeoTangentExit; }
            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set { this._OpenGeoTangentExit = value; }
        }

        private System.Windows.Forms.CheckBox _OpenGeoTangentApproach;

        internal virtual System.Windows.Forms.CheckBox OpenGeoTangentApproach
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get { return this._OpenGeoTangentApproach; }
            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set { this._OpenGeoTangentApproach = value; }
        }

        private System.Windows.Forms.RadioButton _Exit0;

        internal virtual System.Windows.Forms.RadioButton Exit0
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get { return this._Exit0; }
            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set { this._Exit0 = value; }
        }

        private System.Windows.Forms.RadioButton _Approach0;

        internal virtual System.Windows.Forms.RadioButton Approach0
        {
            [global::System.Diagnostics.DebuggerNonUserCode()]
            get { return this._Approach0; }
            [global::System.Diagnostics.DebuggerNonUserCode(), global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set { this._Approach0 = value; }
        }
    }
}
