/*
 * Builds a fixed-size dialog for choosing serial port parameters and four timing values, loads
 * them from storage and writes them back on OK. The constructor hooks the Load handler and creates
 * the controls. On Load, an Rs232 object probes ports 1 to 5, disables the buttons for ports it
 * cannot find, reads the settings stored under serialSettingsKey, and checks the matching radio
 * buttons and fills the text boxes. Clicking OK builds a new Rs232 from the controls, checks that
 * the port exists and that the timing fields are numbers, and saves it under the same key.
 * serialSettingsKey is read on both paths, so the caller sets it before the form is shown.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
namespace RalneVo.Serial.v2
{
    /// <summary>
    /// Each control is held in a private field and reached through an internal property. The btOK
    /// property is the one that does more than store the value: its setter attaches btOK_Click, so
    /// that is how the OK handler gets wired.
    /// </summary>
    [DesignerGenerated]
    public class SerialSettings : Form
    {
        // Methods
        [DebuggerNonUserCode]
        public SerialSettings()
        {
            // The handler fires when the form is first shown, which is after InitializeComponent
            // below has created every control it touches.
            this.Load += new EventHandler(this.SerialSettings_Load);
            // Controls are assigned through their properties, so assigning btOK here is what
            // attaches btOK_Click.
            this.InitializeComponent();
        }

        /// <summary>
        /// Frees the designer component container only during an explicit dispose. The null check
        /// skips the case where no container was ever created.
        /// </summary>
        [DebuggerNonUserCode]
        protected override void Dispose(bool disposing)
        {
            // When disposing is false the call comes from finalization, so other managed objects
            // are not touched.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout in pixels while layout is suspended, so there are not many layout
        /// passes. Each group box holds its own radio buttons, which makes the buttons in one group
        /// mutually exclusive. The timing boxes start at "0" and the retry box at "5", but Load
        /// overwrites these values. AcceptButton maps Enter to OK and CancelButton maps Esc to
        /// Cancel. Because btOK.DialogResult is OK, the form closes after btOK_Click unless the
        /// handler resets DialogResult.
        /// </summary>
        [DebuggerStepThrough]
        private void InitializeComponent()
        {
            this.txtRetryCount = new TextBox();
            this.Label8 = new Label();
            this.rbDB7 = new RadioButton();
            this.Label5 = new Label();
            this.rbDB8 = new RadioButton();
            this.rbSB2 = new RadioButton();
            this.rbSB1 = new RadioButton();
            this.rbParityEven = new RadioButton();
            this.rbParityOdd = new RadioButton();
            this.txtPauseTime = new TextBox();
            this.btCancel = new Button();
            this.btOK = new Button();
            this.grpDataBits = new GroupBox();
            this.grpTiming = new GroupBox();
            this.Label6 = new Label();
            this.Label3 = new Label();
            this.txtResponseTime = new TextBox();
            this.Label4 = new Label();
            this.Label2 = new Label();
            this.txtPollingTime = new TextBox();
            this.Label1 = new Label();
            this.rbBR115200 = new RadioButton();
            this.rbBR57600 = new RadioButton();
            this.rbBR38400 = new RadioButton();
            this.rbCom5 = new RadioButton();
            this.rbCom4 = new RadioButton();
            this.rbCom3 = new RadioButton();
            this.rbCom2 = new RadioButton();
            this.rbCom1 = new RadioButton();
            this.rbBR19200 = new RadioButton();
            this.grpStopBits = new GroupBox();
            this.grpParity = new GroupBox();
            this.rbParityNone = new RadioButton();
            this.grpComPort = new GroupBox();
            this.rbBR9600 = new RadioButton();
            this.rbBR4800 = new RadioButton();
            this.rbBR2400 = new RadioButton();
            this.rbBR1200 = new RadioButton();
            this.rbBR300 = new RadioButton();
            this.grpBaudRate = new GroupBox();
            this.grpDataBits.SuspendLayout();
            this.grpTiming.SuspendLayout();
            this.grpStopBits.SuspendLayout();
            this.grpParity.SuspendLayout();
            this.grpComPort.SuspendLayout();
            this.grpBaudRate.SuspendLayout();
            base.SuspendLayout();
            TextBox txtRetryCount = this.txtRetryCount;
            Point point = new Point(0x68, 0x40);
            txtRetryCount.Location = point;
            this.txtRetryCount.Name = "txtRetryCount";
            TextBox box2 = this.txtRetryCount;
            Size size = new Size(40, 20);
            box2.Size = size;
            this.txtRetryCount.TabIndex = 10;
            this.txtRetryCount.Text = "5";
            Label label = this.Label8;
            point = new Point(8, 0x40);
            label.Location = point;
            this.Label8.Name = "Label8";
            Label label2 = this.Label8;
            size = new Size(80, 0x10);
            label2.Size = size;
            this.Label8.TabIndex = 9;
            this.Label8.Text = "Retry &Count:";
            RadioButton rbDB = this.rbDB7;
            point = new Point(8, 0x10);
            rbDB.Location = point;
            this.rbDB7.Name = "rbDB7";
            RadioButton button2 = this.rbDB7;
            size = new Size(0x20, 0x10);
            button2.Size = size;
            this.rbDB7.TabIndex = 0;
            this.rbDB7.Text = "7";
            this.Label5.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            Label label3 = this.Label5;
            point = new Point(0x90, 0x30);
            label3.Location = point;
            this.Label5.Name = "Label5";
            Label label4 = this.Label5;
            size = new Size(0x23, 0x10);
            label4.Size = size;
            this.Label5.TabIndex = 8;
            this.Label5.Text = "mSec";
            RadioButton button3 = this.rbDB8;
            point = new Point(0x30, 0x10);
            button3.Location = point;
            this.rbDB8.Name = "rbDB8";
            RadioButton button4 = this.rbDB8;
            size = new Size(0x20, 0x10);
            button4.Size = size;
            this.rbDB8.TabIndex = 1;
            this.rbDB8.Text = "8";
            RadioButton button5 = this.rbSB2;
            point = new Point(0x30, 0x10);
            button5.Location = point;
            this.rbSB2.Name = "rbSB2";
            RadioButton button6 = this.rbSB2;
            size = new Size(0x20, 0x10);
            button6.Size = size;
            this.rbSB2.TabIndex = 1;
            this.rbSB2.Text = "2";
            RadioButton button7 = this.rbSB1;
            point = new Point(8, 0x10);
            button7.Location = point;
            this.rbSB1.Name = "rbSB1";
            RadioButton button8 = this.rbSB1;
            size = new Size(40, 0x10);
            button8.Size = size;
            this.rbSB1.TabIndex = 0;
            this.rbSB1.Text = "1";
            RadioButton button9 = this.rbParityEven;
            point = new Point(8, 0x30);
            button9.Location = point;
            this.rbParityEven.Name = "rbParityEven";
            RadioButton button10 = this.rbParityEven;
            size = new Size(70, 0x10);
            button10.Size = size;
            this.rbParityEven.TabIndex = 2;
            this.rbParityEven.Text = "Even";
            RadioButton button11 = this.rbParityOdd;
            point = new Point(8, 0x20);
            button11.Location = point;
            this.rbParityOdd.Name = "rbParityOdd";
            RadioButton button12 = this.rbParityOdd;
            size = new Size(70, 0x10);
            button12.Size = size;
            this.rbParityOdd.TabIndex = 1;
            this.rbParityOdd.Text = "Odd";
            TextBox box3 = this.txtPauseTime;
            point = new Point(0x68, 0x30);
            box3.Location = point;
            this.txtPauseTime.Name = "txtPauseTime";
            TextBox box4 = this.txtPauseTime;
            size = new Size(40, 20);
            box4.Size = size;
            this.txtPauseTime.TabIndex = 7;
            this.txtPauseTime.Text = "0";
            this.btCancel.DialogResult = DialogResult.Cancel;
            this.btCancel.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            Button button = this.btCancel;
            point = new Point(3, 0x93);
            button.Location = point;
            this.btCancel.Name = "btCancel";
            Button button43 = this.btCancel;
            size = new Size(80, 0x18);
            button43.Size = size;
            this.btCancel.TabIndex = 15;
            this.btCancel.Text = "&Cancel";
            this.btOK.DialogResult = DialogResult.OK;
            this.btOK.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            Button button44 = this.btOK;
            point = new Point(3, 0x73);
            button44.Location = point;
            this.btOK.Name = "btOK";
            Button button45 = this.btOK;
            size = new Size(80, 0x18);
            button45.Size = size;
            this.btOK.TabIndex = 14;
            this.btOK.Text = "&OK";
            GroupBox grpDataBits = this.grpDataBits;
            Control[] controls = new Control[] { this.rbDB8, this.rbDB7 };
            grpDataBits.Controls.AddRange(controls);
            this.grpDataBits.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            GroupBox box7 = this.grpDataBits;
            point = new Point(0x12b, 0x2b);
            box7.Location = point;
            this.grpDataBits.Name = "grpDataBits";
            GroupBox box8 = this.grpDataBits;
            size = new Size(0x58, 0x22);
            box8.Size = size;
            this.grpDataBits.TabIndex = 12;
            this.grpDataBits.TabStop = false;
            this.grpDataBits.Text = "&Data Bits";
            GroupBox grpTiming = this.grpTiming;
            controls = new Control[] { this.txtRetryCount, this.Label8, this.Label5, this.txtPauseTime, this.Label6, this.Label3, this.txtResponseTime, this.Label4, this.Label2, this.txtPollingTime, this.Label1 };
            grpTiming.Controls.AddRange(controls);
            this.grpTiming.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            GroupBox box9 = this.grpTiming;
            point = new Point(0xcb, 0x53);
            box9.Location = point;
            this.grpTiming.Name = "grpTiming";
            GroupBox box10 = this.grpTiming;
            size = new Size(0xb8, 0x58);
            box10.Size = size;
            this.grpTiming.TabIndex = 13;
            this.grpTiming.TabStop = false;
            this.grpTiming.Text = "&Timing";
            Label label5 = this.Label6;
            point = new Point(8, 0x30);
            label5.Location = point;
            this.Label6.Name = "Label6";
            Label label6 = this.Label6;
            size = new Size(0x58, 0x10);
            label6.Size = size;
            this.Label6.TabIndex = 6;
            this.Label6.Text = "P&ause Time:";
            this.Label3.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            Label label7 = this.Label3;
            point = new Point(0x90, 0x20);
            label7.Location = point;
            this.Label3.Name = "Label3";
            Label label8 = this.Label3;
            size = new Size(0x23, 0x10);
            label8.Size = size;
            this.Label3.TabIndex = 5;
            this.Label3.Text = "mSec";
            TextBox box11 = this.txtResponseTime;
            point = new Point(0x68, 0x20);
            box11.Location = point;
            this.txtResponseTime.Name = "txtResponseTime";
            TextBox box12 = this.txtResponseTime;
            size = new Size(40, 20);
            box12.Size = size;
            this.txtResponseTime.TabIndex = 4;
            this.txtResponseTime.Text = "0";
            Label label9 = this.Label4;
            point = new Point(8, 0x20);
            label9.Location = point;
            this.Label4.Name = "Label4";
            Label label10 = this.Label4;
            size = new Size(0x60, 0x10);
            label10.Size = size;
            this.Label4.TabIndex = 3;
            this.Label4.Text = "&Response Time:";
            this.Label2.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            Label label11 = this.Label2;
            point = new Point(0x90, 0x10);
            label11.Location = point;
            this.Label2.Name = "Label2";
            Label label12 = this.Label2;
            size = new Size(0x23, 0x10);
            label12.Size = size;
            this.Label2.TabIndex = 2;
            this.Label2.Text = "mSec";
            TextBox box13 = this.txtPollingTime;
            point = new Point(0x68, 0x10);
            box13.Location = point;
            this.txtPollingTime.Name = "txtPollingTime";
            TextBox box14 = this.txtPollingTime;
            size = new Size(40, 20);
            box14.Size = size;
            this.txtPollingTime.TabIndex = 1;
            this.txtPollingTime.Text = "0";
            Label label13 = this.Label1;
            point = new Point(8, 0x10);
            label13.Location = point;
            this.Label1.Name = "Label1";
            Label label14 = this.Label1;
            size = new Size(0x58, 0x10);
            label14.Size = size;
            this.Label1.TabIndex = 0;
            this.Label1.Text = "&Polling Time:";
            RadioButton button13 = this.rbBR115200;
            point = new Point(8, 0x90);
            button13.Location = point;
            this.rbBR115200.Name = "rbBR115200";
            RadioButton button14 = this.rbBR115200;
            size = new Size(80, 0x10);
            button14.Size = size;
            this.rbBR115200.TabIndex = 8;
            this.rbBR115200.Text = "115200";
            RadioButton button15 = this.rbBR57600;
            point = new Point(8, 0x80);
            button15.Location = point;
            this.rbBR57600.Name = "rbBR57600";
            RadioButton button16 = this.rbBR57600;
            size = new Size(80, 0x10);
            button16.Size = size;
            this.rbBR57600.TabIndex = 7;
            this.rbBR57600.Text = "57600";
            RadioButton button17 = this.rbBR38400;
            point = new Point(8, 0x70);
            button17.Location = point;
            this.rbBR38400.Name = "rbBR38400";
            RadioButton button18 = this.rbBR38400;
            size = new Size(0x58, 0x10);
            button18.Size = size;
            this.rbBR38400.TabIndex = 6;
            this.rbBR38400.Text = "38400";
            RadioButton button19 = this.rbCom5;
            point = new Point(8, 80);
            button19.Location = point;
            this.rbCom5.Name = "rbCom5";
            RadioButton button20 = this.rbCom5;
            size = new Size(0x38, 0x10);
            button20.Size = size;
            this.rbCom5.TabIndex = 4;
            this.rbCom5.Text = "Com5";
            RadioButton button21 = this.rbCom4;
            point = new Point(8, 0x40);
            button21.Location = point;
            this.rbCom4.Name = "rbCom4";
            RadioButton button22 = this.rbCom4;
            size = new Size(0x38, 0x10);
            button22.Size = size;
            this.rbCom4.TabIndex = 3;
            this.rbCom4.Text = "Com4";
            RadioButton button23 = this.rbCom3;
            point = new Point(8, 0x30);
            button23.Location = point;
            this.rbCom3.Name = "rbCom3";
            RadioButton button24 = this.rbCom3;
            size = new Size(0x38, 0x10);
            button24.Size = size;
            this.rbCom3.TabIndex = 2;
            this.rbCom3.Text = "Com3";
            RadioButton button25 = this.rbCom2;
            point = new Point(8, 0x20);
            button25.Location = point;
            this.rbCom2.Name = "rbCom2";
            RadioButton button26 = this.rbCom2;
            size = new Size(0x38, 0x10);
            button26.Size = size;
            this.rbCom2.TabIndex = 1;
            this.rbCom2.Text = "Com2";
            RadioButton button27 = this.rbCom1;
            point = new Point(8, 0x10);
            button27.Location = point;
            this.rbCom1.Name = "rbCom1";
            RadioButton button28 = this.rbCom1;
            size = new Size(0x38, 0x10);
            button28.Size = size;
            this.rbCom1.TabIndex = 0;
            this.rbCom1.Text = "Com1";
            RadioButton button29 = this.rbBR19200;
            point = new Point(8, 0x60);
            button29.Location = point;
            this.rbBR19200.Name = "rbBR19200";
            RadioButton button30 = this.rbBR19200;
            size = new Size(0x58, 0x10);
            button30.Size = size;
            this.rbBR19200.TabIndex = 5;
            this.rbBR19200.Text = "19200";
            GroupBox grpStopBits = this.grpStopBits;
            controls = new Control[] { this.rbSB2, this.rbSB1 };
            grpStopBits.Controls.AddRange(controls);
            this.grpStopBits.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            GroupBox box15 = this.grpStopBits;
            point = new Point(0x12b, 3);
            box15.Location = point;
            this.grpStopBits.Name = "grpStopBits";
            GroupBox box16 = this.grpStopBits;
            size = new Size(0x58, 0x22);
            box16.Size = size;
            this.grpStopBits.TabIndex = 11;
            this.grpStopBits.TabStop = false;
            this.grpStopBits.Text = "&Stop Bits";
            GroupBox grpParity = this.grpParity;
            controls = new Control[] { this.rbParityEven, this.rbParityOdd, this.rbParityNone };
            grpParity.Controls.AddRange(controls);
            this.grpParity.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            GroupBox box17 = this.grpParity;
            point = new Point(0xcb, 3);
            box17.Location = point;
            this.grpParity.Name = "grpParity";
            GroupBox box18 = this.grpParity;
            size = new Size(0x58, 0x4a);
            box18.Size = size;
            this.grpParity.TabIndex = 10;
            this.grpParity.TabStop = false;
            this.grpParity.Text = "&Parity";
            RadioButton button31 = this.rbParityNone;
            point = new Point(8, 0x10);
            button31.Location = point;
            this.rbParityNone.Name = "rbParityNone";
            RadioButton button32 = this.rbParityNone;
            size = new Size(70, 0x10);
            button32.Size = size;
            this.rbParityNone.TabIndex = 0;
            this.rbParityNone.Text = "None";
            GroupBox grpComPort = this.grpComPort;
            controls = new Control[] { this.rbCom5, this.rbCom4, this.rbCom3, this.rbCom2, this.rbCom1 };
            grpComPort.Controls.AddRange(controls);
            this.grpComPort.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            GroupBox box19 = this.grpComPort;
            point = new Point(3, 3);
            box19.Location = point;
            this.grpComPort.Name = "grpComPort";
            GroupBox box20 = this.grpComPort;
            size = new Size(80, 0x68);
            box20.Size = size;
            this.grpComPort.TabIndex = 8;
            this.grpComPort.TabStop = false;
            this.grpComPort.Text = "&Com Port";
            RadioButton button33 = this.rbBR9600;
            point = new Point(8, 0x50);
            button33.Location = point;
            this.rbBR9600.Name = "rbBR9600";
            RadioButton button34 = this.rbBR9600;
            size = new Size(0x58, 0x10);
            button34.Size = size;
            this.rbBR9600.TabIndex = 4;
            this.rbBR9600.Text = "9600";
            RadioButton button35 = this.rbBR4800;
            point = new Point(8, 0x40);
            button35.Location = point;
            this.rbBR4800.Name = "rbBR4800";
            RadioButton button36 = this.rbBR4800;
            size = new Size(80, 0x10);
            button36.Size = size;
            this.rbBR4800.TabIndex = 3;
            this.rbBR4800.Text = "4800";
            RadioButton button37 = this.rbBR2400;
            point = new Point(8, 0x30);
            button37.Location = point;
            this.rbBR2400.Name = "rbBR2400";
            RadioButton button38 = this.rbBR2400;
            size = new Size(0x58, 0x10);
            button38.Size = size;
            this.rbBR2400.TabIndex = 2;
            this.rbBR2400.Text = "2400";
            RadioButton button39 = this.rbBR1200;
            point = new Point(8, 0x20);
            button39.Location = point;
            this.rbBR1200.Name = "rbBR1200";
            RadioButton button40 = this.rbBR1200;
            size = new Size(0x40, 0x10);
            button40.Size = size;
            this.rbBR1200.TabIndex = 1;
            this.rbBR1200.Text = "1200";
            RadioButton button41 = this.rbBR300;
            point = new Point(8, 0x10);
            button41.Location = point;
            this.rbBR300.Name = "rbBR300";
            RadioButton button42 = this.rbBR300;
            size = new Size(80, 0x10);
            button42.Size = size;
            this.rbBR300.TabIndex = 0;
            this.rbBR300.Text = "300";
            GroupBox grpBaudRate = this.grpBaudRate;
            controls = new Control[] { this.rbBR115200, this.rbBR57600, this.rbBR38400, this.rbBR19200, this.rbBR9600, this.rbBR4800, this.rbBR2400, this.rbBR1200, this.rbBR300 };
            grpBaudRate.Controls.AddRange(controls);
            this.grpBaudRate.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            GroupBox box21 = this.grpBaudRate;
            point = new Point(0x5b, 3);
            box21.Location = point;
            this.grpBaudRate.Name = "grpBaudRate";
            GroupBox box22 = this.grpBaudRate;
            size = new Size(0x68, 0xa8);
            box22.Size = size;
            this.grpBaudRate.TabIndex = 9;
            this.grpBaudRate.TabStop = false;
            this.grpBaudRate.Text = "&Baud Rate";
            this.AcceptButton = this.btOK;
            SizeF ef = new SizeF(6f, 13f);
            this.AutoScaleDimensions = ef;
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btCancel;
            size = new Size(0x183, 0xac);
            base.ClientSize = size;
            this.ControlBox = false;
            base.Controls.Add(this.btCancel);
            base.Controls.Add(this.btOK);
            base.Controls.Add(this.grpDataBits);
            base.Controls.Add(this.grpTiming);
            base.Controls.Add(this.grpStopBits);
            base.Controls.Add(this.grpParity);
            base.Controls.Add(this.grpComPort);
            base.Controls.Add(this.grpBaudRate);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = "SerialSettings";
            this.Text = "Serial & Timer Settings";
            this.grpDataBits.ResumeLayout(false);
            this.grpTiming.ResumeLayout(false);
            this.grpTiming.PerformLayout();
            this.grpStopBits.ResumeLayout(false);
            this.grpParity.ResumeLayout(false);
            this.grpComPort.ResumeLayout(false);
            this.grpBaudRate.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Wraps the Cancel button. Its DialogResult of Cancel closes the dialog without running
        /// any save code.
        /// </summary>
        internal virtual Button btCancel
        {
            [DebuggerNonUserCode]
            get
            {
                return this._btCancel;
            }
            // Synchronized makes the setter lock on this form instance while it runs.
            [MethodImpl(MethodImplOptions.Synchronized), DebuggerNonUserCode]
            set
            {
                this._btCancel = value;
            }
        }

        /// <summary>
        /// Wraps the OK button. Replacing the button moves the Click subscription from the old
        /// instance to the new one.
        /// </summary>
        internal virtual Button btOK
        {
            [DebuggerNonUserCode]
            get
            {
                return this._btOK;
            }
            [MethodImpl(MethodImplOptions.Synchronized), DebuggerNonUserCode]
            set
            {
                // A new delegate to the same instance method compares equal to the one added
                // earlier, so the -= below removes that earlier subscription.
                EventHandler handler = new EventHandler(this.btOK_Click);
                // Detaches the previous button first, so a replaced button no longer calls
                // btOK_Click.
                if (this._btOK != null)
                {
                    this._btOK.Click -= handler;
                }
                this._btOK = value;
                // Assigning null only detaches; no handler is attached to a missing button.
                if (this._btOK != null)
                {
                    this._btOK.Click += handler;
                }
            }
        }

        /// <summary>
        /// Caption "&amp;Polling Time:" for txtPollingTime, which is next in the timing group's tab
        /// order (0 then 1).
        /// </summary>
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

        /// <summary>
        /// The "mSec" unit text shown to the right of txtPollingTime.
        /// </summary>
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

        /// <summary>
        /// The "mSec" unit text shown to the right of txtResponseTime.
        /// </summary>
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

        /// <summary>
        /// Caption "&amp;Response Time:". Its tab index 3 places txtResponseTime (4) right after
        /// it, so the mnemonic moves focus there.
        /// </summary>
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

        /// <summary>
        /// The "mSec" unit text shown to the right of txtPauseTime.
        /// </summary>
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

        /// <summary>
        /// Caption "P&amp;ause Time:", tab index 6, followed by txtPauseTime at 7.
        /// </summary>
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

        /// <summary>
        /// Caption "Retry &amp;Count:" for txtRetryCount. This box has no unit label.
        /// </summary>
        internal virtual Label Label8
        {
            [DebuggerNonUserCode]
            get
            {
                return this._Label8;
            }
            [MethodImpl(MethodImplOptions.Synchronized), DebuggerNonUserCode]
            set
            {
                this._Label8 = value;
            }
        }

        /// <summary>
        /// Uses a throwaway Rs232 only to probe ports and read stored values; nothing here keeps it
        /// after Load. Each probe that fails disables one button, so the user cannot pick that
        /// port. For example, if only ports 1 and 3 answer, buttons 2, 4 and 5 are greyed out.
        /// </summary>
        private void SerialSettings_Load(object sender, EventArgs e)
        {
            Rs232 rs = new Rs232();
            if (!rs.IsPortAvailable(1))
            {
                this.rbCom1.Enabled = false;
            }
            if (!rs.IsPortAvailable(2))
            {
                this.rbCom2.Enabled = false;
            }
            if (!rs.IsPortAvailable(3))
            {
                this.rbCom3.Enabled = false;
            }
            if (!rs.IsPortAvailable(4))
            {
                this.rbCom4.Enabled = false;
            }
            if (!rs.IsPortAvailable(5))
            {
                this.rbCom5.Enabled = false;
            }
            // Reading happens after the probes, so a stored port that is now missing is still
            // checked below even though its button is disabled. OK then rejects it until the user
            // picks an enabled port.
            rs.ReadComSettings(this.serialSettingsKey);
            // A stored port outside 1 to 5 matches no case and leaves every Com button unchecked.
            switch (rs.Port)
            {
                case 1:
                    this.rbCom1.Checked = true;
                    break;

                case 2:
                    this.rbCom2.Checked = true;
                    break;

                case 3:
                    this.rbCom3.Checked = true;
                    break;

                case 4:
                    this.rbCom4.Checked = true;
                    break;

                case 5:
                    this.rbCom5.Checked = true;
                    break;
            }
            // The hex case labels equal the decimal rates on the buttons, for example 0x2580 =
            // 9600 and 0x1c200 = 115200. A stored rate not in this list, such as 14400, leaves the
            // baud group with nothing checked.
            switch (rs.BaudRate)
            {
                case 300:
                    this.rbBR300.Checked = true;
                    break;

                case 0x4b0:
                    this.rbBR1200.Checked = true;
                    break;

                case 0x960:
                    this.rbBR2400.Checked = true;
                    break;

                case 0x12c0:
                    this.rbBR4800.Checked = true;
                    break;

                case 0x2580:
                    this.rbBR9600.Checked = true;
                    break;

                case 0x4b00:
                    this.rbBR19200.Checked = true;
                    break;

                case 0x9600:
                    this.rbBR38400.Checked = true;
                    break;

                case 0xe100:
                    this.rbBR57600.Checked = true;
                    break;

                case 0x1c200:
                    this.rbBR115200.Checked = true;
                    break;
            }
            // Only the None, Odd and Even parity values have buttons; any other stored value
            // leaves the parity group unchecked.
            switch (rs.Parity)
            {
                case Rs232.DataParity.Parity_None:
                    this.rbParityNone.Checked = true;
                    break;

                case Rs232.DataParity.Parity_Odd:
                    this.rbParityOdd.Checked = true;
                    break;

                case Rs232.DataParity.Parity_Even:
                    this.rbParityEven.Checked = true;
                    break;
            }
            // Only one and two stop bits have buttons; any other stored value leaves both
            // unchecked.
            switch (rs.StopBit)
            {
                case Rs232.DataStopBit.StopBit_1:
                    this.rbSB1.Checked = true;
                    break;

                case Rs232.DataStopBit.StopBit_2:
                    this.rbSB2.Checked = true;
                    break;
            }
            // Only 7 or 8 data bits are shown; any other stored count leaves both buttons
            // unchecked.
            switch (rs.DataBit)
            {
                case 7:
                    this.rbDB7.Checked = true;
                    break;

                case 8:
                    this.rbDB8.Checked = true;
                    break;
            }
            // The numbers are written as plain decimal text, which is the same text that
            // btOK_Click parses back with Conversions.ToInteger.
            this.txtPollingTime.Text = rs.PollingTime.ToString();
            this.txtResponseTime.Text = rs.ResponseTime.ToString();
            this.txtPauseTime.Text = rs.PauseTime.ToString();
            this.txtRetryCount.Text = rs.RetryCount.ToString();
        }

        /// <summary>
        /// Runs before the dialog closes, because btOK carries DialogResult.OK. Setting
        /// DialogResult to None in the error paths keeps the dialog open. With a null or empty key,
        /// nothing is validated or saved, and the dialog still closes with OK. A new Rs232 is used
        /// here rather than the one read at Load, so any group with no checked button keeps
        /// whatever value the new object starts with.
        /// </summary>
        private void btOK_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(this.serialSettingsKey))
            {
                Rs232 rs = new Rs232();
                // These are independent ifs, but the group box allows at most one checked button,
                // so at most one assignment runs. If none is checked, rs.Port keeps its initial
                // value, and that value is what gets probed below.
                if (this.rbCom1.Checked)
                {
                    rs.Port = 1;
                }
                if (this.rbCom2.Checked)
                {
                    rs.Port = 2;
                }
                if (this.rbCom3.Checked)
                {
                    rs.Port = 3;
                }
                if (this.rbCom4.Checked)
                {
                    rs.Port = 4;
                }
                if (this.rbCom5.Checked)
                {
                    rs.Port = 5;
                }
                // The port is probed again at save time, because availability can change between
                // Load and OK.
                if (!rs.IsPortAvailable(rs.Port))
                {
                    // With port 3 selected and missing, for example, the text reads "The serial
                    // port 3 is not available".
                    MessageBox.Show("The serial port " + rs.Port.ToString() + " is not available", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    // Resetting to None cancels the automatic close, so the user can choose
                    // another port. The return skips both the timing parse and the write.
                    this.DialogResult = DialogResult.None;
                    return;
                }
                // Baud rates are mapped back from the buttons in the same set as the Load switch,
                // so a value round-trips unchanged.
                if (this.rbBR300.Checked)
                {
                    rs.BaudRate = 300;
                }
                if (this.rbBR1200.Checked)
                {
                    rs.BaudRate = 1200;
                }
                if (this.rbBR2400.Checked)
                {
                    rs.BaudRate = 2400;
                }
                if (this.rbBR4800.Checked)
                {
                    rs.BaudRate = 4800;
                }
                if (this.rbBR9600.Checked)
                {
                    rs.BaudRate = 9600;
                }
                if (this.rbBR19200.Checked)
                {
                    rs.BaudRate = 19200;
                }
                if (this.rbBR38400.Checked)
                {
                    rs.BaudRate = 38400;
                }
                if (this.rbBR57600.Checked)
                {
                    rs.BaudRate = 57600;
                }
                if (this.rbBR115200.Checked)
                {
                    rs.BaudRate = 115200;
                }
                // Parity buttons map back to the same three enum values that Load recognised.
                if (this.rbParityNone.Checked)
                {
                    rs.Parity = Rs232.DataParity.Parity_None;
                }
                if (this.rbParityOdd.Checked)
                {
                    rs.Parity = Rs232.DataParity.Parity_Odd;
                }
                if (this.rbParityEven.Checked)
                {
                    rs.Parity = Rs232.DataParity.Parity_Even;
                }
                // Stop-bit buttons map back to the two enum values handled at Load.
                if (this.rbSB1.Checked)
                {
                    rs.StopBit = Rs232.DataStopBit.StopBit_1;
                }
                if (this.rbSB2.Checked)
                {
                    rs.StopBit = Rs232.DataStopBit.StopBit_2;
                }
                // Data bits are stored as the plain numbers 7 or 8.
                if (this.rbDB7.Checked)
                {
                    rs.DataBit = 7;
                }
                if (this.rbDB8.Checked)
                {
                    rs.DataBit = 8;
                }
                // Conversions.ToInteger parses the text with Visual Basic rules and throws
                // InvalidCastException for text that is not a number, such as "abc" or an empty
                // box.
                try
                {
                    // The fields are parsed in order. If, say, the pause time fails, the polling
                    // and response times are already set on rs, but rs is dropped unsaved because
                    // the catch returns before the write.
                    rs.PollingTime = Conversions.ToInteger(this.txtPollingTime.Text);
                    rs.ResponseTime = Conversions.ToInteger(this.txtResponseTime.Text);
                    rs.PauseTime = Conversions.ToInteger(this.txtPauseTime.Text);
                    rs.RetryCount = Conversions.ToInteger(this.txtRetryCount.Text);
                }
                catch (InvalidCastException)
                {
                    // One message covers all four fields, so it does not say which box failed.
                    MessageBox.Show("The timing values must be numbers", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    // Keeps the dialog open so the user can correct the value; the return skips
                    // the write.
                    this.DialogResult = DialogResult.None;
                    return;
                }
                // Reached only when the chosen port was found and all four timing texts parsed, so
                // the stored settings are written in one call under the caller's key.
                rs.WriteComSettings(this.serialSettingsKey);
            }
        }

        /// <summary>
        /// Maps to 1200 baud, matching case 0x4b0 in Load and the assignment of 1200 in btOK_Click.
        /// </summary>
        internal virtual RadioButton rbBR1200
        {
            [DebuggerNonUserCode]
            get
            {
                return this._rbBR1200;
            }
            [MethodImpl(MethodImplOptions.Synchronized), DebuggerNonUserCode]
            set
            {
                this._rbBR1200 = value;
            }
        }

        /// <summary>
        /// Maps to 115200 baud, the highest rate offered and the last button in the group.
        /// </summary>
        internal virtual RadioButton rbBR115200
        {
            [DebuggerNonUserCode]
            get
            {
                return this._rbBR115200;
            }
            [MethodImpl(MethodImplOptions.Synchronized), DebuggerNonUserCode]
            set
            {
                this._rbBR115200 = value;
            }
        }

        internal virtual RadioButton rbBR19200
        {
            [DebuggerNonUserCode]
            get
            {
                return this._rbBR19200;
            }
            [MethodImpl(MethodImplOptions.Synchronized), DebuggerNonUserCode]
            set
            {
                this._rbBR19200 = value;
            }
        }

        internal virtual RadioButton rbBR2400
        {
            [DebuggerNonUserCode]
            get
            {
                return this._rbBR2400;
            }
            [MethodImpl(MethodImplOptions.Synchronized), DebuggerNonUserCode]
            set
            {
                this._rbBR2400 = value;
            }
        }

        internal virtual RadioButton rbBR300
        {
            [DebuggerNonUserCode]
            get
            {
                return this._rbBR300;
            }
            [MethodImpl(MethodImplOptions.Synchronized), DebuggerNonUserCode]
            set
            {
                this._rbBR300 = value;
            }
        }

        internal virtual RadioButton rbBR38400
        {
            [DebuggerNonUserCode]
            get
            {
                return this._rbBR38400;
            }
            [MethodImpl(MethodImplOptions.Synchronized), DebuggerNonUserCode]
            set
            {
                this._rbBR38400 = value;
            }
        }

        internal virtual RadioButton rbBR4800
        {
            [DebuggerNonUserCode]
            get
            {
                return this._rbBR4800;
            }
            [MethodImpl(MethodImplOptions.Synchronized), DebuggerNonUserCode]
            set
            {
                this._rbBR4800 = value;
            }
        }

        internal virtual RadioButton rbBR57600
        {
            [DebuggerNonUserCode]
            get
            {
                return this._rbBR57600;
            }
            [MethodImpl(MethodImplOptions.Synchronized), DebuggerNonUserCode]
            set
            {
                this._rbBR57600 = value;
            }
        }

        internal virtual RadioButton rbBR9600
        {
            [DebuggerNonUserCode]
            get
            {
                return this._rbBR9600;
            }
            [MethodImpl(MethodImplOptions.Synchronized), DebuggerNonUserCode]
            set
            {
                this._rbBR9600 = value;
            }
        }

        /// <summary>
        /// Disabled at Load when port 1 does not answer, yet it can still be checked from stored
        /// settings.
        /// </summary>
        internal virtual RadioButton rbCom1
        {
            [DebuggerNonUserCode]
            get
            {
                return this._rbCom1;
            }
            [MethodImpl(MethodImplOptions.Synchronized), DebuggerNonUserCode]
            set
            {
                this._rbCom1 = value;
            }
        }

        internal virtual RadioButton rbCom2
        {
            [DebuggerNonUserCode]
            get
            {
                return this._rbCom2;
            }
            [MethodImpl(MethodImplOptions.Synchronized), DebuggerNonUserCode]
            set
            {
                this._rbCom2 = value;
            }
        }

        internal virtual RadioButton rbCom3
        {
            [DebuggerNonUserCode]
            get
            {
                return this._rbCom3;
            }
            [MethodImpl(MethodImplOptions.Synchronized), DebuggerNonUserCode]
            set
            {
                this._rbCom3 = value;
            }
        }

        internal virtual RadioButton rbCom4
        {
            [DebuggerNonUserCode]
            get
            {
                return this._rbCom4;
            }
            [MethodImpl(MethodImplOptions.Synchronized), DebuggerNonUserCode]
            set
            {
                this._rbCom4 = value;
            }
        }

        /// <summary>
        /// Com5 is the highest port probed. Ports above 5 have no button and are never selected by
        /// this dialog.
        /// </summary>
        internal virtual RadioButton rbCom5
        {
            [DebuggerNonUserCode]
            get
            {
                return this._rbCom5;
            }
            [MethodImpl(MethodImplOptions.Synchronized), DebuggerNonUserCode]
            set
            {
                this._rbCom5 = value;
            }
        }

        /// <summary>
        /// Seven data bits. It shares grpDataBits with rbDB8, so checking one clears the other.
        /// </summary>
        internal virtual RadioButton rbDB7
        {
            [DebuggerNonUserCode]
            get
            {
                return this._rbDB7;
            }
            [MethodImpl(MethodImplOptions.Synchronized), DebuggerNonUserCode]
            set
            {
                this._rbDB7 = value;
            }
        }

        internal virtual RadioButton rbDB8
        {
            [DebuggerNonUserCode]
            get
            {
                return this._rbDB8;
            }
            [MethodImpl(MethodImplOptions.Synchronized), DebuggerNonUserCode]
            set
            {
                this._rbDB8 = value;
            }
        }

        /// <summary>
        /// Even parity maps to Rs232.DataParity.Parity_Even in both directions.
        /// </summary>
        internal virtual RadioButton rbParityEven
        {
            [DebuggerNonUserCode]
            get
            {
                return this._rbParityEven;
            }
            [MethodImpl(MethodImplOptions.Synchronized), DebuggerNonUserCode]
            set
            {
                this._rbParityEven = value;
            }
        }

        /// <summary>
        /// No parity maps to Rs232.DataParity.Parity_None.
        /// </summary>
        internal virtual RadioButton rbParityNone
        {
            [DebuggerNonUserCode]
            get
            {
                return this._rbParityNone;
            }
            [MethodImpl(MethodImplOptions.Synchronized), DebuggerNonUserCode]
            set
            {
                this._rbParityNone = value;
            }
        }

        internal virtual RadioButton rbParityOdd
        {
            [DebuggerNonUserCode]
            get
            {
                return this._rbParityOdd;
            }
            [MethodImpl(MethodImplOptions.Synchronized), DebuggerNonUserCode]
            set
            {
                this._rbParityOdd = value;
            }
        }

        /// <summary>
        /// One stop bit maps to Rs232.DataStopBit.StopBit_1. It sits in grpStopBits with rbSB2.
        /// </summary>
        internal virtual RadioButton rbSB1
        {
            [DebuggerNonUserCode]
            get
            {
                return this._rbSB1;
            }
            [MethodImpl(MethodImplOptions.Synchronized), DebuggerNonUserCode]
            set
            {
                this._rbSB1 = value;
            }
        }

        internal virtual RadioButton rbSB2
        {
            [DebuggerNonUserCode]
            get
            {
                return this._rbSB2;
            }
            [MethodImpl(MethodImplOptions.Synchronized), DebuggerNonUserCode]
            set
            {
                this._rbSB2 = value;
            }
        }

        /// <summary>
        /// Contains the nine baud buttons, which makes them one exclusive group.
        /// </summary>
        internal virtual GroupBox grpBaudRate
        {
            [DebuggerNonUserCode]
            get
            {
                return this._grpBaudRate;
            }
            [MethodImpl(MethodImplOptions.Synchronized), DebuggerNonUserCode]
            set
            {
                this._grpBaudRate = value;
            }
        }

        /// <summary>
        /// Contains the five Com buttons that Load enables or disables after probing each port.
        /// </summary>
        internal virtual GroupBox grpComPort
        {
            [DebuggerNonUserCode]
            get
            {
                return this._grpComPort;
            }
            [MethodImpl(MethodImplOptions.Synchronized), DebuggerNonUserCode]
            set
            {
                this._grpComPort = value;
            }
        }

        internal virtual GroupBox grpDataBits
        {
            [DebuggerNonUserCode]
            get
            {
                return this._grpDataBits;
            }
            [MethodImpl(MethodImplOptions.Synchronized), DebuggerNonUserCode]
            set
            {
                this._grpDataBits = value;
            }
        }

        internal virtual GroupBox grpParity
        {
            [DebuggerNonUserCode]
            get
            {
                return this._grpParity;
            }
            [MethodImpl(MethodImplOptions.Synchronized), DebuggerNonUserCode]
            set
            {
                this._grpParity = value;
            }
        }

        internal virtual GroupBox grpStopBits
        {
            [DebuggerNonUserCode]
            get
            {
                return this._grpStopBits;
            }
            [MethodImpl(MethodImplOptions.Synchronized), DebuggerNonUserCode]
            set
            {
                this._grpStopBits = value;
            }
        }

        /// <summary>
        /// Holds the four timing text boxes and their captions. Its PerformLayout call at the end
        /// of InitializeComponent lays them out once.
        /// </summary>
        internal virtual GroupBox grpTiming
        {
            [DebuggerNonUserCode]
            get
            {
                return this._grpTiming;
            }
            [MethodImpl(MethodImplOptions.Synchronized), DebuggerNonUserCode]
            set
            {
                this._grpTiming = value;
            }
        }

        /// <summary>
        /// Parsed to an integer pause time on OK. Any text that does not parse keeps the dialog
        /// open.
        /// </summary>
        internal virtual TextBox txtPauseTime
        {
            [DebuggerNonUserCode]
            get
            {
                return this._txtPauseTime;
            }
            [MethodImpl(MethodImplOptions.Synchronized), DebuggerNonUserCode]
            set
            {
                this._txtPauseTime = value;
            }
        }

        internal virtual TextBox txtPollingTime
        {
            [DebuggerNonUserCode]
            get
            {
                return this._txtPollingTime;
            }
            [MethodImpl(MethodImplOptions.Synchronized), DebuggerNonUserCode]
            set
            {
                this._txtPollingTime = value;
            }
        }

        internal virtual TextBox txtResponseTime
        {
            [DebuggerNonUserCode]
            get
            {
                return this._txtResponseTime;
            }
            [MethodImpl(MethodImplOptions.Synchronized), DebuggerNonUserCode]
            set
            {
                this._txtResponseTime = value;
            }
        }

        /// <summary>
        /// Shows the stored retry count after Load, replacing the designer's "5", and is parsed on
        /// OK like the other timing fields.
        /// </summary>
        internal virtual TextBox txtRetryCount
        {
            [DebuggerNonUserCode]
            get
            {
                return this._txtRetryCount;
            }
            [MethodImpl(MethodImplOptions.Synchronized), DebuggerNonUserCode]
            set
            {
                this._txtRetryCount = value;
            }
        }

        // Fields
        [AccessedThroughProperty("txtRetryCount")]
        private TextBox _txtRetryCount;
        [AccessedThroughProperty("Label8")]
        private Label _Label8;
        [AccessedThroughProperty("rbDB7")]
        private RadioButton _rbDB7;
        [AccessedThroughProperty("Label5")]
        private Label _Label5;
        [AccessedThroughProperty("rbDB8")]
        private RadioButton _rbDB8;
        [AccessedThroughProperty("rbSB2")]
        private RadioButton _rbSB2;
        [AccessedThroughProperty("rbSB1")]
        private RadioButton _rbSB1;
        [AccessedThroughProperty("rbParityEven")]
        private RadioButton _rbParityEven;
        [AccessedThroughProperty("rbParityOdd")]
        private RadioButton _rbParityOdd;
        [AccessedThroughProperty("txtPauseTime")]
        private TextBox _txtPauseTime;
        [AccessedThroughProperty("btCancel")]
        private Button _btCancel;
        /// <summary>
        /// Assign through the btOK property, not this field, or btOK_Click will not be attached or
        /// detached.
        /// </summary>
        [AccessedThroughProperty("btOK")]
        private Button _btOK;
        [AccessedThroughProperty("grpDataBits")]
        private GroupBox _grpDataBits;
        [AccessedThroughProperty("grpTiming")]
        private GroupBox _grpTiming;
        [AccessedThroughProperty("Label6")]
        private Label _Label6;
        [AccessedThroughProperty("Label3")]
        private Label _Label3;
        [AccessedThroughProperty("txtResponseTime")]
        private TextBox _txtResponseTime;
        [AccessedThroughProperty("Label4")]
        private Label _Label4;
        [AccessedThroughProperty("Label2")]
        private Label _Label2;
        [AccessedThroughProperty("txtPollingTime")]
        private TextBox _txtPollingTime;
        [AccessedThroughProperty("Label1")]
        private Label _Label1;
        [AccessedThroughProperty("rbBR115200")]
        private RadioButton _rbBR115200;
        [AccessedThroughProperty("rbBR57600")]
        private RadioButton _rbBR57600;
        [AccessedThroughProperty("rbBR38400")]
        private RadioButton _rbBR38400;
        [AccessedThroughProperty("rbCom5")]
        private RadioButton _rbCom5;
        [AccessedThroughProperty("rbCom4")]
        private RadioButton _rbCom4;
        [AccessedThroughProperty("rbCom3")]
        private RadioButton _rbCom3;
        [AccessedThroughProperty("rbCom2")]
        private RadioButton _rbCom2;
        [AccessedThroughProperty("rbCom1")]
        private RadioButton _rbCom1;
        [AccessedThroughProperty("rbBR19200")]
        private RadioButton _rbBR19200;
        [AccessedThroughProperty("grpStopBits")]
        private GroupBox _grpStopBits;
        [AccessedThroughProperty("grpParity")]
        private GroupBox _grpParity;
        [AccessedThroughProperty("rbParityNone")]
        private RadioButton _rbParityNone;
        [AccessedThroughProperty("grpComPort")]
        private GroupBox _grpComPort;
        [AccessedThroughProperty("rbBR9600")]
        private RadioButton _rbBR9600;
        [AccessedThroughProperty("rbBR4800")]
        private RadioButton _rbBR4800;
        [AccessedThroughProperty("rbBR2400")]
        private RadioButton _rbBR2400;
        [AccessedThroughProperty("rbBR1200")]
        private RadioButton _rbBR1200;
        [AccessedThroughProperty("rbBR300")]
        private RadioButton _rbBR300;
        [AccessedThroughProperty("grpBaudRate")]
        private GroupBox _grpBaudRate;
        /// <summary>
        /// Disposed in Dispose only when it is not null.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// Storage key passed to ReadComSettings at Load and to WriteComSettings on OK. It is a
        /// public field, so the caller sets it directly after construction and before showing the
        /// form.
        /// </summary>
        public string serialSettingsKey;
    }
}
