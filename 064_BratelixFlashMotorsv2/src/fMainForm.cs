/*
 * Manual control panel for a set of motor axes. The panel selects an axis, picks jog, step or
 * absolute mode, and sends move, stop, alarm-reset and read commands through late-bound calls on
 * MainModule.mRTAObj. Typed heights, speed and step are checked against limits held in
 * MainModule.MainParameters, and the limit set depends on whether the selected axis index falls
 * below SARails + TRRails. Other threads can safely add debug lines, set button text and show the
 * position, because AddDebudList, SetButtonText and SetRTAPosition marshal onto the UI thread with
 * Invoke. The form is never really closed: closing only hides it, and ShowMe sets a flag that
 * TimerShow_Tick acts on to bring it back.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace Bratelix.FlashMotors.v2
{
    public partial class fMainForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Form-level events are wired before InitializeComponent. InitializeComponent enables
        /// TimerShow, and FormToShow is false, so the first ticks do nothing until ShowMe is
        /// called.
        /// </summary>
        public fMainForm()
        {
            Activated += new EventHandler(fMainForm_Activated);
            FormClosing += new FormClosingEventHandler(fMainForm_FormClosing);
            Load += new EventHandler(fMainForm_Load);
            VisibleChanged += new EventHandler(fMainForm_VisibleChanged);

            FormToShow = false;
            InitializeComponent();
        }

        /// <summary>
        /// ANSI ShellExecuteA with VB-style by-ref string marshalling, so every string argument
        /// must be a variable passed by ref. ManualeToolStripMenuItem_Click uses it to open the
        /// manual.
        /// </summary>
        [DllImport("SHELL32.DLL", EntryPoint = "ShellExecuteA", SetLastError = true, CharSet = CharSet.Ansi, ExactSpelling = true)]
        public static extern IntPtr ShellEx(
                    IntPtr hwnd,
            [MarshalAs(UnmanagedType.VBByRefStr)]
        ref string lpszOp,
            [MarshalAs(UnmanagedType.VBByRefStr)]
        ref string lpszFile,
            [MarshalAs(UnmanagedType.VBByRefStr)]
        ref string lpszParams, [MarshalAs(UnmanagedType.VBByRefStr)]
        ref string LpszDir, int FsShowCmd);

        /// <summary>
        /// Each delegate matches the signature of the method that re-invokes itself on the UI
        /// thread.
        /// </summary>
        public delegate void AddDebugRecall(string stext);
        public delegate void SetButtonTextRecall(Button myButton, string stext);
        public delegate void SetPositionRecall(string stext);

        /// <summary>
        /// Set by ShowMe, which may run on any thread, and consumed and cleared by TimerShow_Tick
        /// on the UI thread.
        /// </summary>
        private bool FormToShow;
        /// <summary>
        /// Step increment parsed from cmbStepRTA.Text. It is refreshed on selecting step mode, on
        /// any text change and on any selection change, and Conversion.Val yields 0 for text that
        /// does not start with a number.
        /// </summary>
        public double MovInc;

        private void Ax_Click(object sender, EventArgs e)
        {
            int btnIndex;
            Button comButton = (Button)sender;
            // The axis number comes from the button name, not its text: Mid from position 3 of
            // "Ax12" gives "12", so btnIndex is 12 and AddressSlave becomes the zero-based 11.
            // Renaming an Ax button breaks this mapping.
            btnIndex = (int)Math.Round(Conversion.Val(Strings.Mid(comButton.Name, 3)));
            MainModule.AddressSlave = btnIndex - 1;
            object argIndex2 = MainModule.mRTAObj;
            string argIndex1 = "cmdSelAxRTA";
            object[] Args = new object[] { btnIndex };
            object[] argArgs2 = Args;
            bool[] argCopyBack = new bool[] { true };
            // cmdSelAxRTA receives the one-based index by reference, and the copy-back array lets
            // the callee write a new value back into btnIndex.
            NewLateBinding.LateCall(argIndex2, (Type)null, argIndex1, argArgs2, (string[])null, (Type[])null, argCopyBack, true);
            if (argCopyBack[0])
            {
                btnIndex = (int)Conversions.ChangeType(RuntimeHelpers.GetObjectValue(Args[0]), typeof(int));
            }
            double Limite;
            // Zero-based addresses below SARails + TRRails use the cups speed limit and the rest
            // use the rail limit. For example, with SARails + TRRails = 4, Ax4 (address 3) is a
            // cups axis and Ax5 (address 4) is a rail axis.
            if (MainModule.AddressSlave < (MainModule.SARails + MainModule.TRRails))
            {
                Limite = MainModule.MainParameters.VelMovRapCups;
            }
            else
            {
                Limite = MainModule.MainParameters.VelMovRapRail;
            }

            // The speed is clamped on every axis change, so a value valid for one axis type does
            // not carry over above the other type's limit.
            if (Conversion.Val(txtVelox.Text) > Limite)
            {
                txtVelox.Text = Limite.ToString().Trim();
            }
        }

        private void InitializeFrom()
        {
            // The culture is cloned because CurrentCulture may be read-only. Afterwards, numbers
            // format on this thread as "0.5" with no grouping, whatever the system locale.
            CultureInfo culture = (CultureInfo)Thread.CurrentThread.CurrentCulture.Clone();
            culture.NumberFormat.NumberDecimalSeparator = ".";
            culture.NumberFormat.NumberGroupSeparator = "";
            Thread.CurrentThread.CurrentCulture = culture;
        }

        private void ImpostazioniSerialeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ApriSeriali();
        }

        private void ToolStripButton2_Click(object sender, EventArgs e)
        {
            ApriSeriali();
        }

        private void ApriSeriali()
        {
            // The serial port is closed before the settings dialog opens and reopened only after
            // the modal dialog returns, so the port is not held while its settings are edited.
            MainModule.ChiudiSeriale();
            fSerialSettings frm = new fSerialSettings();
            frm.ShowDialog();
            frm = null;
            MainModule.ApriSeriale();
        }

        private void ApriSettings()
        {
            fSettings frm = new fSettings();
            frm.ShowDialog();
            frm = null;
        }

        public void AddDebudList(string TextToShow)
        {
            // While the form is hidden, messages are dropped rather than queued.
            if (this.Visible)
            {
                if (DebugList.InvokeRequired)
                {
                    AddDebugRecall d = new AddDebugRecall(AddDebudList);
                    // Invoke is synchronous, so a worker thread calling this waits until the UI
                    // thread has inserted the line.
                    this.Invoke(d, new object[] { TextToShow });
                    d = null;
                }
                else
                {
                    // Insertion at index 0 keeps the newest message at the top of the list.
                    DebugList.Items.Insert(0, TextToShow);
                }
            }
        }

        public void ShowMe()
        {
            FormToShow = true;
        }

        /// <summary>
        /// Holds the TickCount of the previous AddTickToDebug call, with 0 meaning no call yet, so
        /// the first call reports 0 elapsed. For example, calls at 1000 and 1250 ms log "... : 0"
        /// and then "... : 250".
        /// </summary>
        private int LastTick;
        public void AddTickToDebug(string TickDescryption)
        {
            if (LastTick == 0)
                LastTick = Environment.TickCount;
            this.AddDebudList(TickDescryption + " : " + (Environment.TickCount - LastTick).ToString());
            LastTick = Environment.TickCount;
        }

        /// <summary>
        /// Unlike the other two helpers, this one runs even when the form is hidden.
        /// </summary>
        public void SetButtonText(Button myButton, string TextToShow)
        {
            if (myButton.InvokeRequired)
            {
                SetButtonTextRecall d = new SetButtonTextRecall(SetButtonText);
                this.Invoke(d, new object[] { myButton, TextToShow });
                d = null;
            }
            else
            {
                myButton.Text = TextToShow;
                // Refresh repaints at once instead of waiting for the message loop, so the new
                // text shows even while the UI thread is busy in a long call.
                myButton.Refresh();
            }
        }

        public void SetRTAPosition(string TextToShow)
        {
            if (this.Visible)
            {
                if (PositionRTA.InvokeRequired)
                {
                    SetPositionRecall d = new SetPositionRecall(SetRTAPosition);
                    this.Invoke(d, new object[] { TextToShow });
                    d = null;
                }
                else
                {
                    // Every comma becomes a dot (start 1, count -1 means all), so "12,345" is
                    // shown as "12.345" whatever number format produced the text.
                    PositionRTA.Text = Strings.Replace(TextToShow, ",", ".", 1, -1, CompareMethod.Binary);
                }
            }
        }

        private void fMainForm_Activated(object sender, EventArgs e)
        { 
        }

        /// <summary>
        /// Every close request is cancelled and the form is hidden instead, whatever the
        /// CloseReason. The instance stays alive for ShowMe and the cross-thread helpers.
        /// </summary>
        private void fMainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.Hide();
            e.Cancel = true;
        }

        private void fMainForm_Load(object sender, EventArgs e)
        {
            // The debug group is shown only from PasswordLevel 2 upward. fMainForm_VisibleChanged
            // repeats this check because the form is later re-shown rather than reloaded.
            if (MainModule.PasswordLevel < 2)
            {
                GroupDebug.Visible = false;
            }
            else
            {
                GroupDebug.Visible = true;
            }
            cmdSetPoint.Focus();
            // Setting Checked from code does not raise Click, so JogClicked is called directly to
            // put the inputs into jog state.
            optJogRTA.Checked = true;
            JogClicked();
            // The form starts on the first axis: address 0 here, passed to cmdSelAxRTA as the
            // one-based 1.
            MainModule.AddressSlave = 0;
            object argIndex2 = MainModule.mRTAObj;
            string argIndex1 = "cmdSelAxRTA";
            object[] argArgs3 = new object[] { MainModule.AddressSlave + 1 };
            NewLateBinding.LateCall(argIndex2, (Type)null, argIndex1, argArgs3, (string[])null, (Type[])null, (bool[])null, true);

            // If Debugger is attached show file benchmark customer

            if (System.Diagnostics.Debugger.IsAttached)
                bDebugCustomFile.Visible = true;

        }

        private void ConfigurazioneToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ApriSettings();
        }

        private void cmdConfigurazione_Click(object sender, EventArgs e)
        {
            ApriSettings();
        }

        private void ManualeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            IntPtr rc;
            // The path is built from MainModule.MainFolder plus the Manuals subfolder. ShellEx is
            // called with the "OPEN" verb and show command 1, so the file opens in its associated
            // viewer.
            string FileToOpen = MainModule.MainFolder + @"\Manuals\PBR-single-ampmannual.pdf ";
            string lpszFileTO = "";
            string lpszDIR = "";
            string srt = "OPEN";
            rc = ShellEx(IntPtr.Zero, ref srt, ref FileToOpen, ref lpszFileTO, ref lpszDIR, 1);
        }

        private void optJogRTA_Click(object sender, EventArgs e)
        {
            JogClicked();
        }

        /// <summary>
        /// In jog mode none of the target inputs apply, so the height boxes and the step combo are
        /// all disabled.
        /// </summary>
        private void JogClicked()
        {
            txtQuota1.Enabled = false;
            txtQuota2.Enabled = false;
            cmbStepRTA.Enabled = false;
        }

        private void optStepRTA_Click(object sender, EventArgs e)
        {
            txtQuota1.Enabled = false;
            txtQuota2.Enabled = false;
            cmbStepRTA.Enabled = true;
            // MovInc is re-read here because switching mode raises no TextChanged on the combo.
            MovInc = Conversion.Val(cmbStepRTA.Text);
        }

        private void optAbsRTA_Click(object sender, EventArgs e)
        {
            txtQuota1.Enabled = true;
            txtQuota2.Enabled = true;
            cmbStepRTA.Enabled = false;
        }

        private void cmdMenoRTA_MouseDown(object sender, MouseEventArgs e)
        {
            // Motion starts on MouseDown, not Click, and the late call runs on the UI thread. The
            // other move commands stay disabled until the call returns, then AbilitaComandi
            // re-enables them.
            DisabilitaComandi(sender);
            NewLateBinding.LateCall(MainModule.mRTAObj, (System.Type)null, "cmdMenoRTA", new object[] { }, (string[])null, (System.Type[])null, (bool[])null, true);
            AbilitaComandi(sender);
        }

        private void cmdPiuRTA_MouseDown(object sender, MouseEventArgs e)
        {
            DisabilitaComandi(sender);
            NewLateBinding.LateCall(MainModule.mRTAObj, (System.Type)null, "cmdPiuRTA", new object[] { }, (string[])null, (System.Type[])null, (bool[])null, true);
            AbilitaComandi(sender);
        }

        private void cmdStopRTA_Click(object sender, EventArgs e)
        {
            // While MainModule.InStart is true, no stop is sent, but the command buttons are still
            // re-enabled below.
            if (!MainModule.InStart)
            {
                MainModule.EndAll = true;
                NewLateBinding.LateCall(MainModule.mRTAObj, (System.Type)null, "cmdStopRTA", new object[] { }, (string[])null, (System.Type[])null, (bool[])null, true);
            }
            // The stop button is the sender here, so AbilitaComandi sets its FlatStyle to
            // Standard.
            AbilitaComandi(sender);
        }

        private void txtQuota1_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Key code 13 is Enter. It moves focus between the two height boxes, and Enter in the
            // speed box jumps to the first height box.
            if (Strings.Asc(e.KeyChar) == 13)
            {
                txtQuota2.Focus();
            }
        }

        private void txtQuota2_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (Strings.Asc(e.KeyChar) == 13)
            {
                txtQuota1.Focus();
            }
        }

        private void txtVelox_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (Strings.Asc(e.KeyChar) == 13)
            {
                txtQuota1.Focus();
            }
        }

        private void InPos_Click(object sender, EventArgs e)
        {
            // Only sets MainModule.InPos, so whatever polls that flag sees the axis as in
            // position.
            MainModule.InPos = true;
        }

        private void cmdClearList_Click(object sender, EventArgs e)
        {
            DebugList.Items.Clear();
        }

        private void cmdReadPos_Click(object sender, EventArgs e)
        {
            // With MotorsType 0, ReadAbsolutePosition takes no arguments. Otherwise AddressSlave
            // is passed by reference, and any value the callee writes back replaces the selected
            // axis address.
            if (MainModule.MainParameters.MotorsType == 0)
            {
                NewLateBinding.LateCall(MainModule.mRTAObj, (System.Type)null, "ReadAbsolutePosition", new object[] { }, (string[])null, (System.Type[])null, (bool[])null, true);
            }
            else
            {
                object argIndex2 = MainModule.mRTAObj;
                string argIndex1 = "ReadAbsolutePosition";
                object[] Args = new object[] { MainModule.AddressSlave };
                object[] argArgs2 = Args;
                bool[] argCopyBack2 = new bool[] { true };
                NewLateBinding.LateCall(argIndex2, (Type)null, argIndex1, argArgs2, (string[])null, (Type[])null, argCopyBack2, true);
                if (argCopyBack2[0])
                {
                    MainModule.AddressSlave = (int)Conversions.ChangeType(RuntimeHelpers.GetObjectValue(Args[0]), typeof(int));
                }
            }
        }

        private void cmdRdStatus_Click(object sender, EventArgs e)
        {
            NewLateBinding.LateCall(MainModule.mRTAObj, (System.Type)null, "ReadStatus", new object[] { }, (string[])null, (System.Type[])null, (bool[])null, true);
        }

        private void CmdResetAlarm_Click(object sender, EventArgs e)
        {
            DisabilitaComandi(sender);
            NewLateBinding.LateCall(MainModule.mRTAObj, (System.Type)null, "ClearAllarms", new object[] { }, (string[])null, (System.Type[])null, (bool[])null, true);
            AbilitaComandi(sender);
        }

        private void cmdSetPoint_Click(object sender, EventArgs e)
        {
            DisabilitaComandi(sender);
            MainModule.FullSetPoint();
            AbilitaComandi(sender);
        }

        /// <summary>
        /// The sender must be a Button, or the cast throws. The pressed button is drawn flat, and
        /// the four move and reset commands are disabled until AbilitaComandi reverses both
        /// changes.
        /// </summary>
        private void DisabilitaComandi(object sender)
        {
            Button temp = (Button)sender;
            temp.FlatStyle = FlatStyle.Flat;
            cmdSetPoint.Enabled = false;
            CmdResetAlarm.Enabled = false;
            cmdMenoRTA.Enabled = false;
            cmdPiuRTA.Enabled = false;
        }

        private void AbilitaComandi(object sender)
        {
            Button temp = (Button)sender;
            temp.FlatStyle = FlatStyle.Standard;
            cmdSetPoint.Enabled = true;
            CmdResetAlarm.Enabled = true;
            cmdMenoRTA.Enabled = true;
            cmdPiuRTA.Enabled = true;
        }

        private void txtQuota1_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            bool InputOK = false;
            // Only cups axes (address at most SARails + TRRails - 1) are checked, so rail axes
            // accept any text here. InputOK set to true marks a rejected value.
            if (MainModule.AddressSlave <= (MainModule.SARails + MainModule.TRRails) - 1)
            {
                // cups
                if (!Versioned.IsNumeric(txtQuota1.Text))
                {
                    InputOK = true;
                }
                else if ((Conversion.Val(txtQuota1.Text) < MainModule.MainParameters.CupsNegativeLimit) | (Conversion.Val(txtQuota1.Text) > MainModule.MainParameters.CupsPositiveLimit))
                {
                    InputOK = true;
                }
                if (InputOK)
                {
                    // e.Cancel is never set, so focus still leaves the box. The bad text is
                    // replaced by CupsNegativeLimit through Conversion.Str, which adds a leading
                    // space for non-negative values, so 5 becomes " 5".
                    Interaction.MsgBox(MainModule.FWMessage("308-Inserire un valore entro") + " [" + Conversion.Str(MainModule.MainParameters.CupsNegativeLimit) + " - " + Conversion.Str(MainModule.MainParameters.CupsPositiveLimit) + "]", MsgBoxStyle.Exclamation, (object)null);
                    txtQuota1.Text = Conversion.Str(MainModule.MainParameters.CupsNegativeLimit);
                }
            }
        }

        private void txtQuota2_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            bool InputOK = false;
            // Same rule as txtQuota1_Validating: only cups axes are checked, against the range
            // from CupsNegativeLimit to CupsPositiveLimit.
            if (MainModule.AddressSlave <= (MainModule.SARails + MainModule.TRRails) - 1)
            {
                // cups
                if (!Versioned.IsNumeric(txtQuota2.Text))
                {
                    InputOK = true;
                }
                else if ((Conversion.Val(txtQuota2.Text) < MainModule.MainParameters.CupsNegativeLimit) | (Conversion.Val(txtQuota2.Text) > MainModule.MainParameters.CupsPositiveLimit))
                {
                    InputOK = true;
                }
                if (InputOK)
                {
                    Interaction.MsgBox(MainModule.FWMessage("308-Inserire un valore entro") + " [" + Conversion.Str(MainModule.MainParameters.CupsNegativeLimit) + " - " + Conversion.Str(MainModule.MainParameters.CupsPositiveLimit) + "]", MsgBoxStyle.Exclamation, (object)null);
                    txtQuota2.Text = Conversion.Str(MainModule.MainParameters.CupsNegativeLimit);
                }
            }
        }

        private void txtVelox_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            bool InputOK = false;
            // Limite stays 0 when the text is not numeric or is negative. In that case the message
            // reads "[0 - 0]" and the box is reset to "0", not to the axis limit.
            double Limite = 0;
            if (!Versioned.IsNumeric(txtVelox.Text))
            {
                InputOK = true;
            }
            else if (Conversion.Val(txtVelox.Text) < 0d)
            {
                InputOK = true;
            }
            else
            {
                // cups
                if (MainModule.AddressSlave < (MainModule.SARails + MainModule.TRRails))
                {
                    Limite = MainModule.MainParameters.VelMovRapCups;
                }
                else
                {
                    Limite = MainModule.MainParameters.VelMovRapRail;
                }
                // For a number within range the text is left as typed. Above the axis limit, the
                // box is reset to the limit itself.
                if (Conversion.Val(txtVelox.Text) > Limite)
                {
                    InputOK = true;
                }
            }
            if (InputOK)
            {
                Interaction.MsgBox(MainModule.FWMessage("308-Inserire un valore entro") + " [0 - " + Limite.ToString().Trim() + "]", MsgBoxStyle.Exclamation, (object)null);
                txtVelox.Text = Limite.ToString().Trim();
            }
        }

        private void cmbStepRTA_TextChanged(object sender, EventArgs e)
        {
            MovInc = Conversion.Val(cmbStepRTA.Text);
        }

        private void cmbStepRTA_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            bool InputOK = false;
            // The step must lie in the range 0.01 to 1200. Rejected text becomes "0.01", and that
            // assignment raises TextChanged, which sets MovInc to 0.01.
            if (!Versioned.IsNumeric(cmbStepRTA.Text))
            {
                InputOK = true;
            }
            else if ((Conversion.Val(cmbStepRTA.Text) < 0.01) | (Conversion.Val(cmbStepRTA.Text) > 1200d))
            {
                InputOK = true;
            }
            if (InputOK)
            {
                Interaction.MsgBox(MainModule.FWMessage("308-Inserire un valore entro") + " [0.01 - 1200]", MsgBoxStyle.Exclamation, (object)null);
                cmbStepRTA.Text = "0.01";
            }
        }

        private void fMainForm_VisibleChanged(object sender, EventArgs e)
        {
            // Re-applies the password-level rule each time the form becomes visible, since Load
            // runs only once.
            if (this.Visible)
            {
                if (MainModule.PasswordLevel < 2)
                {
                    GroupDebug.Visible = false;
                }
                else
                {
                    GroupDebug.Visible = true;
                }
            }
        }

        private void cmbStepRTA_SelectedIndexChanged(object sender, EventArgs e)
        {
            MovInc = Conversion.Val(cmbStepRTA.Text);
        }

        private void PositionRTA_Click(object sender, EventArgs e)
        {

        }

        private void cmdPiuRTA_Click(object sender, EventArgs e)
        {

        }

        private void cmdMenoRTA_Click(object sender, EventArgs e)
        {

        }

        private void txtVelox_TextChanged(object sender, EventArgs e)
        {

        }

        private void GroupBox2_Enter(object sender, EventArgs e)
        {

        }

        private void DebugList_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void TimerShow_Tick(object sender, EventArgs e)
        {
            // Runs on the UI thread at the Timer's default interval, because Interval is never
            // set. This lets ShowMe be called from any thread without Invoke.
            if (FormToShow)
            {
                if (this.Visible)
                {
                    // Hiding first makes the following Show raise VisibleChanged again, so the
                    // debug group is re-evaluated even when the form was already visible.
                    this.Hide();
                }
                this.Show();
                FormToShow = false; 
            }
        }

        private void bDebugCustomFile_Click(object sender, EventArgs e)
        {
            // This button is visible only when a debugger is attached, as set in fMainForm_Load.
            // The handler turns on MainModule.DebugFileBenchMode before any processing.
            MainModule.DebugFileBenchMode = true;
            if (MainModule.DebugFileBenchMode)
            {
                // SERVE SOLO IN DEBUG, qui va fornito un file prelevato da un cliente dandogli le istruzioni su come generarlo.
                MatriciPiano MyMatrix;
                // A matrix is loaded from the bench file with the pod count fixed at 4 and passed
                // by reference to CreaMatriciComandiMotori, which builds the motor command
                // matrices from it.
                MyMatrix = MainModule.LoadDebugBenchFile();
                MainModule.MaskPodsCount = 4L;
                MainModule.CreaMatriciComandiMotori(ref MyMatrix);
                // FINE SEZIONE SERVE SOLO IN DEBUG
            }

        }
    }
}
