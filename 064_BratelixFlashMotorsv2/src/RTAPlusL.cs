/*
 * Drives a set of servo axes over a serial line. The rails and trolleys come first, at addresses
 * below SARails + TRRails, and NUMSEMIAREE further axes follow; each axis is addressed by a
 * two-digit prefix. Commands are built by RtaPlusLGlobals or assembled here and sent through
 * WriteFunctionRow on SerialPortRTA. Replies are parsed into positions kept in
 * MainModule.MxQuoteAx and shown on the axis buttons of MainModule.MainForm. Most motion methods
 * first leave incremental mode and refresh stale positions, then load a motion row on each axis
 * and start it with ExecuteRow. They then poll ReadAbsolutePosition while pumping the UI until
 * every pending axis reports, honouring MainModule.EndAll and SystemInHold.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using Bratelix.Algoritmic.v2;

namespace Bratelix.FlashMotors.v2
{
    /// <summary>
    /// Keeps its state in three private flags and one serial port; everything else (axis counts,
    /// positions, masks, form, parameters) is read from and written to the shared MainModule, so
    /// calls here and elsewhere in the program see each other's changes.
    /// </summary>
    public class RTAPlusL
    {
        /// <summary>
        /// Backing field for SerialPortRTA; every serial exchange in this class passes this port to
        /// RtaPlusLGlobals.WriteFunctionRow.
        /// </summary>
        [AccessedThroughProperty("SerialPortRTA")]
        private SerialPort _SerialPortRTA;

        /// <summary>
        /// Threshold for PosizionaTraverseVentoseMotorizzate: when the comparison value from
        /// OttieneQuoteTraverseVentose is within ±0.1, the planes are treated as already in place
        /// and no motion is sent.
        /// </summary>
        private const double EPSILON = 0.1;
        private const double TOLL = 0.2;

        /// <summary>
        /// Set just before a multi-axis motion is started and cleared once every axis has reported;
        /// if a method returns in between, the next motion call sees it still true and rereads
        /// every axis with RefreshAllQuote before trusting MxQuoteAx.
        /// </summary>
        private bool RefreshQuoteNeeded;
        /// <summary>
        /// Gates motion: most motion methods return at once while it is false. It is cleared by a
        /// missing or zero position reply or by a servo error reply, and set again by
        /// SetPointMotoriPosizionamento, or forced true when simulating in
        /// PosizionaTraverseVentoseMotorizzate.
        /// </summary>
        private bool SetPointOk;
        /// <summary>
        /// True while the axes have been sent the incremental command by the auto-detect routines.
        /// Motion entry points check it and call SetAbsoluteSystem, which resends the absolute
        /// command to every axis and clears the flag.
        /// </summary>
        private bool IncrementalMode;

        /// <summary>
        /// Starts with SetPointOk true, so motion is allowed until a position read or an error
        /// check clears it; the port is created but not opened or configured here.
        /// </summary>
        public RTAPlusL()
        {
            SerialPortRTA = new SerialPort();
            RefreshQuoteNeeded = false;
            SetPointOk = true;
            IncrementalMode = false;
        }

        public virtual SerialPort SerialPortRTA
        {
            [DebuggerNonUserCode]
            get
            {
                return _SerialPortRTA;
            }
            // The setter is synchronized on this instance, so two threads cannot replace the port
            // reference at the same moment; reads are not locked.
            [MethodImpl(MethodImplOptions.Synchronized)]
            [DebuggerNonUserCode]
            set
            {
                _SerialPortRTA = value;
            }
        }

        /// <summary>
        /// Prepares the UI and every axis. It hides all axis buttons, sizes the position arrays,
        /// puts each axis into absolute mode, and shows the button of each axis that is found. It
        /// then checks each shown axis for a servo fault and reads its position, and finally
        /// selects the first axis. Any exception closes the serial port through
        /// MainModule.ChiudiSeriale and reports a critical communication error on the status strip
        /// instead of propagating.
        /// </summary>
        public void InitRTAParameter()
        {
            if (MainModule.MainForm == null)
            {
                MainModule.MainForm = new fMainForm();
                MainModule.LoadLanguage(MainModule.MainForm);
            }

            // Hide every axis button whose name begins with "Ax"
            foreach (Button ctl in MainModule.MainForm.GroupAxes.Controls)
            {
                // Only controls whose first two letters are "Ax" are hidden; the loop below makes
                // visible again just those whose number matches a configured axis, so surplus
                // buttons stay hidden.
                if (Strings.Left(ctl.Name, 2) == "Ax")
                {
                    ctl.Visible = false;
                }
            }

            try
            {
                int rails = (int)MainModule.SARails;
                int tr = (int)MainModule.TRRails;
                int semi = (int)MainModule.NUMSEMIAREE;

                // The "- 1 + 1" leaves the length equal to the total axis count: with 4 rails, 2
                // trolleys and 2 semi-areas the arrays hold 8 entries, indexed 0 to 7 by
                // zero-based slave address.
                MainModule.MxQuoteAx = new double[(int)(rails + tr + semi - 1 + 1)]; // Array upper bound = (SARails + TRRails + NUMSEMIAREE - 1)
                MainModule.MxQuoteTargetAx = new double[(int)(rails + tr + semi - 1 + 1)];

                MainModule.MainForm.StatusStrip.Items["Serial"].Text = MainModule.FWMessage("302-Serial Setting: ") + MainModule.GetSerialSettings();
                MainModule.MainForm.StatusStrip.Items["Operation"].Text = MainModule.FWMessage("300-Inizializzazione Posizionatori");
                if (!MainModule.MainParameters.SerialSimulation)
                {
                    WaitServoON();
                }

                // Init rails/trolleys
                for (int a = 1; a <= (rails + tr + semi); a++)
                {
                    // The loop variable is one-based while slave addresses are zero-based, so axis
                    // a is configured at address a - 1; the call is made late-bound on
                    // MainModule.mRTAObj rather than on this instance.
                    NewLateBinding.LateCall(MainModule.mRTAObj, null, "SetAbsoluteParameter", new object[] { a - 1 }, null, null, null, true);

                    foreach (Button ctl in MainModule.MainForm.GroupAxes.Controls)
                    {
                        // Val reads the leading number of what is left after "Ax" is removed, so
                        // button "Ax3" matches a = 3; a name with no leading digits gives 0 and
                        // never matches, because a starts at 1.
                        if (Conversion.Val(Strings.Replace(ctl.Name, "Ax", "")) == a)
                        {
                            ctl.Visible = true;
                            // check for servo status errors
                            {
                                string ResponseString = RtaPlusLGlobals.WriteFunctionRow(SerialPortRTA, RtaPlusLGlobals.GetServoStatusFaultCommand(a - 1));
                                // A non-empty reply whose last non-blank character is "0" marks
                                // the servo at address a - 1 as in alarm; an empty reply leaves
                                // the alarm state unchanged here.
                                if (!string.IsNullOrEmpty(ResponseString) && Strings.Right(ResponseString.Trim(), 1) == "0")
                                {
                                    MainModule.set_ServoInAllarm(a - 1, true);
                                }
                            }

                            // ReadAbsolutePosition returns an empty string when there is no usable
                            // reply. That case paints the button red with the "NRep" suffix;
                            // otherwise the value goes through RinfrescaQuotaAsse, which also
                            // updates MxQuoteAx.
                            string ResponseStr = ReadAbsolutePosition(a - 1);
                            if (string.IsNullOrEmpty(ResponseStr))
                            {
                                MainModule.set_ServoInAllarm(a - 1, true);
                                ((ButtonBase)MainModule.GetButtonAxe(a)).BackColor = Color.Red;
                                // The message key is 220 plus the zero-based address followed by
                                // "-", so axis a = 3 uses key "222-", the same naming used for
                                // axis labels throughout this class.
                                MainModule.MainForm.SetButtonText(MainModule.GetButtonAxe(a), MainModule.FWMessage((220 + (a - 1)).ToString().Trim() + "-") + " NRep");
                                MainModule.MainForm.Refresh();
                                // Stops scanning buttons once the matching one is handled, so each
                                // axis is queried at most once even if two buttons carry the same
                                // number.
                                break;
                            }
                            else
                            {
                                RinfrescaQuotaAsse(a - 1, ResponseStr);
                                break;
                            }
                        }
                    }
                }

                IncrementalMode = false;
                // Selects address 0; cmdSelAxRTA takes a one-based index, hence the + 1 in the
                // late-bound call below.
                MainModule.AddressSlave = 0;
                // final select axis
                NewLateBinding.LateCall(MainModule.mRTAObj, null, "cmdSelAxRTA", new object[] { MainModule.AddressSlave + 1 }, null, null, null, true);
                MainModule.MainForm.StatusStrip.Items["Operation"].Text = "";
            }
            catch (Exception)
            {
                // Any failure above, including one from the late-bound calls, leaves the port
                // closed; later serial calls depend on the port being reopened elsewhere.
                MainModule.ChiudiSeriale();
                MainModule.MainForm.StatusStrip.Items["Operation"].Text = MainModule.FWMessage("999-Errore critico durante la comunicazione");
            }
        }

        public void SetAxeLimits(int Address, double NegativeLimit, double PositiveLimit)
        {
        }

        /// <summary>
        /// Acts only when MainModule.RestartFromHold has been raised. It consumes that request,
        /// restarts row 228 on address 99 if a movement was in progress when the hold began, and
        /// clears SystemInHold, so the wait loops that call it can resume polling.
        /// </summary>
        private void RestartFromSystemInHold()
        {
            if (MainModule.RestartFromHold)
            {
                MainModule.RestartFromHold = false;
                if (MainModule.MovementRunningForHold)
                {
                    // Uses the same address and row that the multi-axis moves execute to start
                    // their motion, so the interrupted move is relaunched rather than a new one.
                    ExecuteRow(99, 228);
                }
                MainModule.SystemInHold = false;
            }
        }

        private void WaitServoON()
        {
        }

        /// <summary>
        /// Selects an axis by one-based Index. Axes shown green lose that colour to yellow and have
        /// their error number reset to 0. The selected axis is then read and passed to
        /// RinfrescaQuotaAsse, which turns it green. Nothing is done when the form does not exist.
        /// </summary>
        public void cmdSelAxRTA(int Index)
        {
            if (IncrementalMode)
            {
                SetAbsoluteSystem();
            }

            if (MainModule.MainForm != null)
            {
                // Set all other axes (not selected) to yellow if they are green
                for (int a = 0; a <= (MainModule.SARails + MainModule.TRRails + MainModule.NUMSEMIAREE - 1); a++)
                {
                    // Green marks the currently selected axis, so this clears the previous
                    // selection before the new one is painted.
                    if (MainModule.GetButtonAxe(a + 1).BackColor == Color.Green)
                    {
                        MainModule.set_ErrorNumber(a, 0);
                        MainModule.GetButtonAxe(a + 1).BackColor = Color.Yellow;
                    }
                }

                string ResponseStr;
                if (!MainModule.MainParameters.SerialSimulation)
                {
                    ResponseStr = ReadAbsolutePosition(Index - 1);
                }
                else
                {
                    // In simulation no serial read is made; the fixed reply "0" gives a position
                    // of 0, and RinfrescaQuotaAsse then clears SetPointOk.
                    ResponseStr = "0";
                }

                RinfrescaQuotaAsse(Index - 1, ResponseStr);
            }
        }

        /// <summary>
        /// Shows the reply of axis Index on its button and stores it as the current position. A
        /// non-empty reply relabels the previously highlighted buttons as yellow with an "OK" or
        /// "NoSP" suffix, then paints this axis green. An empty reply paints the axis red with
        /// "NRep" and clears SetPointOk. The labels reflect SetPointOk as it was before this reply
        /// is checked for zero.
        /// </summary>
        private void RinfrescaQuotaAsse(int Index, string Response)
        {
            if (!string.IsNullOrEmpty(Response))
            {
                // Conversion.Val only accepts "." as the decimal separator and stops at a comma,
                // so "12,5" would read as 12; the replace turns it into 12.5.
                Response = Response.Replace(",", ".");

                for (int a = 0; a <= (MainModule.SARails + MainModule.TRRails + MainModule.NUMSEMIAREE - 1); a++)
                {
                    // The second test looks at the target axis, not at axis a: when the target is
                    // currently red, every axis is relabeled and set to yellow, which clears all
                    // earlier red markers before the target turns green.
                    if (MainModule.GetButtonAxe(a + 1).BackColor == Color.Green || MainModule.GetButtonAxe(Index + 1).BackColor == Color.Red)
                    {
                        if (SetPointOk)
                        {
                            MainModule.MainForm.SetButtonText(MainModule.GetButtonAxe(a + 1), MainModule.FWMessage((220 + a).ToString().Trim() + "-") + " OK");
                        }
                        else
                        {
                            MainModule.MainForm.SetButtonText(MainModule.GetButtonAxe(a + 1), MainModule.FWMessage((220 + a).ToString().Trim() + "-") + " NoSP");
                        }
                        MainModule.GetButtonAxe(a + 1).BackColor = Color.Yellow;
                    }
                }

                if (SetPointOk)
                {
                    MainModule.MainForm.SetButtonText(MainModule.GetButtonAxe(Index + 1), MainModule.FWMessage((220 + Index).ToString().Trim() + "-") + " OK");
                }
                else
                {
                    MainModule.MainForm.SetButtonText(MainModule.GetButtonAxe(Index + 1), MainModule.FWMessage((220 + Index).ToString().Trim() + "-") + " NoSP");
                }
                // Painted green after the loop, so the target ends green even though the loop may
                // have just set it yellow.
                MainModule.GetButtonAxe(Index + 1).BackColor = Color.Green;

                // Update Quote
                UpdateCoordinate(Index, Conversion.Val(Response));
                // A position of exactly 0 is treated as a lost set point, which blocks jog, step
                // and positioning moves until SetPointMotoriPosizionamento succeeds.
                if (Conversion.Val(Response) == 0.0)
                {
                    SetPointOk = false;
                }
            }
            else
            {
                // error condition
                MainModule.GetButtonAxe(Index + 1).BackColor = Color.Red;
                MainModule.MainForm.SetButtonText(MainModule.GetButtonAxe(Index + 1), MainModule.FWMessage((220 + Index).ToString().Trim() + "-") + " NRep");
                SetPointOk = false;
            }
        }

        /// <summary>
        /// Shows Position on the form and stores it in MxQuoteAx[SlaveRef]; a SlaveRef of -1 is
        /// ignored.
        /// </summary>
        private void UpdateCoordinate(int SlaveRef, double Position)
        {
            if (SlaveRef != -1)
            {
                // Formatting to three decimals and converting back stores the rounded value, so
                // 12.34567 is kept as 12.346, matching what ReadAbsolutePosition stores.
                string Display = Strings.Format(Position, "0.000");
                if (MainModule.MainForm != null)
                {
                    MainModule.MainForm.SetRTAPosition(Display);
                }

                MainModule.MxQuoteAx[SlaveRef] = Conversions.ToDouble(Display);
            }
        }

        /// <summary>
        /// Moves the selected axis (MainModule.AddressSlave) in the positive direction according to
        /// the mode chosen on the form. Jog runs toward the positive limit until the left button is
        /// released, Abs goes to the position in txtQuota2, and Step adds cmbStepRTA to the current
        /// position. Each command is checked for over-travel, which triggers an emergency stop. If
        /// the controller acknowledges, the row is started and polled, and the axis is always
        /// reread and redisplayed at the end.
        /// </summary>
        public void cmdPiuRTA()
        {
            bool OverTravel = false;

            if (MainModule.SystemInHold)
            {
                return;
            }

            bool htwoMode = false;
            double LimitMove = RtaPlusLGlobals.AxePositiveLimit(MainModule.AddressSlave);

            // With SetPointOk false, users below password level 2 are refused. Level 2 or above
            // may still move, but in the htwoMode flagged to GetMotionCommand, with speed capped
            // at 2 and a jog target of 10000 in place of the configured positive limit.
            if (MainModule.PasswordLevel < 2 || SetPointOk)
            {
                if (!SetPointOk)
                {
                    return;
                }
            }
            else
            {
                htwoMode = true;
                if (Conversion.Val(MainModule.MainForm.txtVelox.Text) > 2.0)
                {
                    MainModule.MainForm.txtVelox.Text = "2";
                }
                // With SetPointOk true, the limit stays at RtaPlusLGlobals.AxePositiveLimit for
                // the selected address.
                LimitMove = 10000;
            }

            // Positions are refreshed before any step target is computed, because step mode adds
            // the increment to MxQuoteAx, which could be stale after an interrupted move.
            if (RefreshQuoteNeeded)
            {
                RefreshAllQuote();
            }

            if (IncrementalMode)
            {
                SetAbsoluteSystem();
            }

            string ResponseStr = "";
            // Cleared so that only a stop requested during this move aborts it.
            MainModule.EndAll = false;

            if (MainModule.MainForm.optJogRTA.Checked)
            {
                // Jog sends its command directly; an over-travel raised while building it is
                // reported only after the send has already happened.
                ResponseStr = RtaPlusLGlobals.WriteFunctionRow(SerialPortRTA, RtaPlusLGlobals.GetMotionCommand(
                    MainModule.AddressSlave,
                    Conversion.Val(MainModule.MainForm.txtVelox.Text),
                    LimitMove,
                    228,
                    false,
                    htwoMode,
                    ref OverTravel,
                    false));

                if (OverTravel)
                {
                    Interaction.MsgBox(MainModule.FWMessage("339-Over travel during one bench movement") + " Servo #" + MainModule.AddressSlave.ToString().Trim() + " Pos:" + LimitMove.ToString().Trim(), MsgBoxStyle.Critical, "FlashMotor");
                    EmergencyStop();
                    return;
                }
            }

            // Abs mode is skipped when the target box is empty. An empty command from
            // GetMotionCommand is reported as an out-of-limit request and nothing is sent.
            if (MainModule.MainForm.optAbsRTA.Checked && !string.IsNullOrEmpty(MainModule.MainForm.txtQuota2.Text))
            {
                string cmd = RtaPlusLGlobals.GetMotionCommand(
                    MainModule.AddressSlave,
                    Conversion.Val(MainModule.MainForm.txtVelox.Text),
                    Conversion.Val(MainModule.MainForm.txtQuota2.Text),
                    228,
                    false,
                    htwoMode,
                    ref OverTravel,
                    false);

                if (OverTravel)
                {
                    Interaction.MsgBox(MainModule.FWMessage("339-Over travel during one bench movement") + " Servo #" + MainModule.AddressSlave.ToString().Trim() + " Pos:" + MainModule.MainForm.txtQuota2.Text, MsgBoxStyle.Critical, "FlashMotor");
                    EmergencyStop();
                    return;
                }
                if (!string.IsNullOrEmpty(cmd))
                {
                    ResponseStr = RtaPlusLGlobals.WriteFunctionRow(SerialPortRTA, cmd);
                }
                else
                {
                    Interaction.MsgBox(MainModule.FWMessage("298-Asse nr.") + (MainModule.AddressSlave + 1).ToString().Trim() + " " + MainModule.FWMessage("299-Richiesta posizione fuori limite"), MsgBoxStyle.Critical);
                    return;
                }
            }

            if (MainModule.MainForm.optStepRTA.Checked && Conversion.Val(MainModule.MainForm.cmbStepRTA.Text) != 0.0)
            {
                // The step target is relative to the last stored position: current 120.5 with step
                // 10 gives 130.5; in the minus method the same inputs give 110.5.
                double q = MainModule.MxQuoteAx[MainModule.AddressSlave] + Conversion.Val(MainModule.MainForm.cmbStepRTA.Text);
                string cmd = RtaPlusLGlobals.GetMotionCommand(
                    MainModule.AddressSlave,
                    Conversion.Val(MainModule.MainForm.txtVelox.Text),
                    q,
                    228,
                    false,
                    htwoMode,
                    ref OverTravel,
                    false);

                if (OverTravel)
                {
                    Interaction.MsgBox(MainModule.FWMessage("339-Over travel during one bench movement") + " Servo #" + MainModule.AddressSlave.ToString().Trim() + " Pos:" + q.ToString().Trim(), MsgBoxStyle.Critical, "FlashMotor");
                    EmergencyStop();
                    return;
                }

                if (!string.IsNullOrEmpty(cmd))
                {
                    ResponseStr = RtaPlusLGlobals.WriteFunctionRow(SerialPortRTA, cmd);
                }
                else
                {
                    return;
                }
            }

            // No reply means no motion was started (no mode selected, zero step, or no answer), so
            // nothing needs waiting for or redisplaying.
            if (string.IsNullOrEmpty(ResponseStr))
            {
                return;
            }

            // Lets the form process pending events, such as a stop button that sets EndAll, before
            // the row is started.
            Application.DoEvents();

            if (MainModule.EndAll)
            {
                EmergencyStop();
                return;
            }

            // Checks the second-to-last character of the reply: for "03Y\r" (length 4), Mid at
            // position 3 is "Y". Only such an acknowledgement starts the row and enters the wait
            // loop.
            if (Strings.Mid(ResponseStr, Strings.Len(ResponseStr) - 1, 1) == "Y")
            {
                RefreshQuoteNeeded = true;

                ExecuteRow(MainModule.AddressSlave, 228);

                // Wait for movement to end
                while (true)
                {
                    if (MainModule.EndAll)
                    {
                        break;
                    }
                    // In jog mode releasing the left mouse button ends the wait; cmdStopAxe below
                    // then halts the axis, so jog moves only while the button is held.
                    if (MainModule.MainForm.optJogRTA.Checked && !MainModule.get_KeyStatus(Keys.LButton))
                    {
                        break;
                    }
                    Application.DoEvents();
                    string ResponseString = ReadAbsolutePosition(MainModule.AddressSlave);
                    if (!string.IsNullOrEmpty(ResponseString))
                    {
                        break;
                    }
                }

                // Cleared only on this path; if EndAll aborts earlier the flag stays true and the
                // next motion call refreshes all axes first.
                RefreshQuoteNeeded = false;
                cmdStopAxe(MainModule.AddressSlave);
            }

            // Keeps reading until a non-empty reply or EndAll, so the displayed position reflects
            // where the axis actually stopped; on EndAll the empty reply makes RinfrescaQuotaAsse
            // mark the axis red and clear SetPointOk.
            ResponseStr = ReadAbsolutePosition(MainModule.AddressSlave);
            while (string.IsNullOrEmpty(ResponseStr))
            {
                if (MainModule.EndAll)
                {
                    break;
                }
                Application.DoEvents();
                ResponseStr = ReadAbsolutePosition(MainModule.AddressSlave);
            }

            RinfrescaQuotaAsse(MainModule.AddressSlave, ResponseStr);
        }

        /// <summary>
        /// Mirror of cmdPiuRTA for the negative direction. It uses the negative limit or -10000 for
        /// jog, txtQuota1 for Abs, and subtracts the step. Here incremental mode is left before
        /// stale positions are refreshed, the reverse of the order in cmdPiuRTA.
        /// </summary>
        public void cmdMenoRTA()
        {
            bool OverTravel = false;

            if (MainModule.SystemInHold)
            {
                return;
            }

            double LimitMove = RtaPlusLGlobals.AxeNegativeLimit(MainModule.AddressSlave);

            bool htwoMode = false;
            if (MainModule.PasswordLevel < 2 || SetPointOk)
            {
                if (!SetPointOk)
                {
                    return;
                }
            }
            else
            {
                htwoMode = true;
                if (Conversion.Val(MainModule.MainForm.txtVelox.Text) > 2.0)
                {
                    MainModule.MainForm.txtVelox.Text = "2";
                }
                // Same level-2 rule as the positive move: with no valid set point, jogging is
                // capped at speed 2 and aimed at -10000.
                LimitMove = -10000;
            }

            if (IncrementalMode)
            {
                SetAbsoluteSystem();
            }

            if (RefreshQuoteNeeded)
            {
                RefreshAllQuote();
            }

            string ResponseStr = "";
            MainModule.EndAll = false;

            if (MainModule.MainForm.optJogRTA.Checked)
            {
                ResponseStr = RtaPlusLGlobals.WriteFunctionRow(SerialPortRTA, RtaPlusLGlobals.GetMotionCommand(
                    MainModule.AddressSlave,
                    Conversion.Val(MainModule.MainForm.txtVelox.Text),
                    LimitMove,
                    228,
                    false,
                    htwoMode,
                    ref OverTravel,
                    false));

                if (OverTravel)
                {
                    Interaction.MsgBox(MainModule.FWMessage("339-Over travel during one bench movement") + " Servo #" + MainModule.AddressSlave.ToString().Trim() + " Pos:" + LimitMove.ToString().Trim(), MsgBoxStyle.Critical, "FlashMotor");
                    EmergencyStop();
                    return;
                }
            }

            if (MainModule.MainForm.optAbsRTA.Checked && !string.IsNullOrEmpty(MainModule.MainForm.txtQuota1.Text))
            {
                string cmd = RtaPlusLGlobals.GetMotionCommand(
                    MainModule.AddressSlave,
                    Conversion.Val(MainModule.MainForm.txtVelox.Text),
                    Conversion.Val(MainModule.MainForm.txtQuota1.Text),
                    228,
                    false,
                    htwoMode,
                    ref OverTravel,
                    false);

                if (OverTravel)
                {
                    Interaction.MsgBox(MainModule.FWMessage("339-Over travel during one bench movement") + " Servo #" + MainModule.AddressSlave.ToString().Trim() + " Pos:" + MainModule.MainForm.txtQuota1.Text, MsgBoxStyle.Critical, "FlashMotor");
                    EmergencyStop();
                    return;
                }
                if (!string.IsNullOrEmpty(cmd))
                {
                    ResponseStr = RtaPlusLGlobals.WriteFunctionRow(SerialPortRTA, cmd);
                }
                else
                {
                    Interaction.MsgBox(MainModule.FWMessage("298-Asse nr.") + (MainModule.AddressSlave + 1).ToString().Trim() + " " + MainModule.FWMessage("299-Richiesta posizione fuori limite"), MsgBoxStyle.Critical);
                    return;
                }
            }

            if (MainModule.MainForm.optStepRTA.Checked && Conversion.Val(MainModule.MainForm.cmbStepRTA.Text) != 0.0)
            {
                // The step is subtracted: current 120.5 with step 10 gives 110.5.
                double q = MainModule.MxQuoteAx[MainModule.AddressSlave] - Conversion.Val(MainModule.MainForm.cmbStepRTA.Text);
                string cmd = RtaPlusLGlobals.GetMotionCommand(
                    MainModule.AddressSlave,
                    Conversion.Val(MainModule.MainForm.txtVelox.Text),
                    q,
                    228,
                    false,
                    htwoMode,
                    ref OverTravel,
                    false);

                if (OverTravel)
                {
                    Interaction.MsgBox(MainModule.FWMessage("339-Over travel during one bench movement") + " Servo #" + MainModule.AddressSlave.ToString().Trim() + " Pos:" + q.ToString().Trim(), MsgBoxStyle.Critical, "FlashMotor");
                    EmergencyStop();
                    return;
                }

                if (!string.IsNullOrEmpty(cmd))
                {
                    ResponseStr = RtaPlusLGlobals.WriteFunctionRow(SerialPortRTA, cmd);
                }
                else
                {
                    return;
                }
            }

            if (string.IsNullOrEmpty(ResponseStr))
            {
                return;
            }

            Application.DoEvents();

            if (MainModule.EndAll)
            {
                EmergencyStop();
                return;
            }

            if (Strings.Mid(ResponseStr, Strings.Len(ResponseStr) - 1, 1) == "Y")
            {
                RefreshQuoteNeeded = true;

                ExecuteRow(MainModule.AddressSlave, 228);

                while (true)
                {
                    if (MainModule.EndAll)
                    {
                        break;
                    }
                    if (MainModule.MainForm.optJogRTA.Checked && !MainModule.get_KeyStatus(Keys.LButton))
                    {
                        break;
                    }
                    Application.DoEvents();
                    string ResponseString = ReadAbsolutePosition(MainModule.AddressSlave);
                    if (!string.IsNullOrEmpty(ResponseString))
                    {
                        break;
                    }
                }

                RefreshQuoteNeeded = false;
                cmdStopAxe(MainModule.AddressSlave);
            }

            ResponseStr = ReadAbsolutePosition(MainModule.AddressSlave);
            while (string.IsNullOrEmpty(ResponseStr))
            {
                if (MainModule.EndAll)
                {
                    break;
                }
                Application.DoEvents();
                ResponseStr = ReadAbsolutePosition(MainModule.AddressSlave);
            }

            RinfrescaQuotaAsse(MainModule.AddressSlave, ResponseStr);
        }

        /// <summary>
        /// Reads the position of zero-based address AddSlave and converts it from controller counts
        /// to a display value with three decimals, for example "125.000". It also shows the value
        /// on the form and stores it in MxQuoteAx. It returns "" when there is no reply, no second
        /// comma-separated field, or an empty field; callers use "" as "not ready" or "no answer".
        /// </summary>
        public string ReadAbsolutePosition(int AddSlave)
        {
            // Reset backcolor if green
            if (MainModule.GetButtonAxe(AddSlave + 1).BackColor == Color.Green)
            {
                // A green button is reset to yellow before every read, so after a read only
                // RinfrescaQuotaAsse decides which axis is green.
                MainModule.GetButtonAxe(AddSlave + 1).BackColor = Color.Yellow;
            }

            string ResponseStr;
            if (!MainModule.MainParameters.SerialSimulation)
            {
                ResponseStr = RtaPlusLGlobals.WriteFunctionRow(SerialPortRTA, RtaPlusLGlobals.GetAbsolutePositionCommand(AddSlave));
            }
            else
            {
                // Build serial function string
                string s = AddSlave.ToString().Trim();
                while (Strings.Len(s) < 2)
                {
                    s = "0" + s;
                }
                // The simulated reply copies the expected shape, a two-digit address then "QA,"
                // and a signed count: address 3 gives "03QA,+0\r", which parses to 0.000. The
                // command that would have been sent is logged to the debug list instead.
                ResponseStr = s + "QA,+0\r";
                MainModule.MainForm.AddDebudList(Conversions.ToString(DateAndTime.Now) + " " + MainModule.FWMessage("301-Stringa inviata:") + Strings.Replace(RtaPlusLGlobals.GetAbsolutePositionCommand(AddSlave), "\r", ""));
            }

            string result = "";
            if (!string.IsNullOrEmpty(ResponseStr))
            {
                Application.DoEvents();

                // Only the text after the first comma is used; for "03QA,+12500\r" that is
                // "+12500" once the carriage return is removed. Further fields are ignored.
                string[] a = Strings.Split(ResponseStr, ",");
                if (a != null && a.Length > 1)
                {
                    a[1] = Strings.Replace(a[1], "\r", "");

                    if (!string.IsNullOrEmpty(a[1]))
                    {
                        double Position = Conversion.Val(a[1]);
                        if (AddSlave < MainModule.SARails + MainModule.TRRails)
                        {
                            // Rails and trolleys use their own CupsResolution entry, while later
                            // addresses share ResolutionRails: 12500 counts at resolution 100
                            // become 125.000.
                            result = Strings.Format(Math.Round(Position / MainModule.MainParameters.CupsResolution[AddSlave], 3), "0.000");
                        }
                        else
                        {
                            result = Strings.Format(Math.Round(Position / MainModule.MainParameters.ResolutionRails, 3), "0.000");
                        }

                        if (MainModule.MainForm != null)
                        {
                            MainModule.MainForm.SetRTAPosition(result);
                        }
                        // Every successful read updates the shared position array, so polling
                        // loops that wait on this method also keep MxQuoteAx current.
                        MainModule.MxQuoteAx[AddSlave] = Conversions.ToDouble(result);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Queries the servo error state of one axis. A reply of exactly three comma-separated
        /// fields whose third field is "1" clears SetPointOk, shows the axis red with "SE", and
        /// pulses the alarm reset. Any other three-field reply turns the button yellow; replies of
        /// another shape change nothing.
        /// </summary>
        public void ReadServoErrorStatus(int AddSlave)
        {
            string ResponseStr;

            if (!MainModule.MainParameters.SerialSimulation)
            {
                ResponseStr = RtaPlusLGlobals.WriteFunctionRow(SerialPortRTA, RtaPlusLGlobals.GetServoErrorStatusCommand(AddSlave));
            }
            else
            {
                string s = AddSlave.ToString().Trim();
                while (Strings.Len(s) < 2)
                {
                    s = "0" + s;
                }
                ResponseStr = s + "QO,OS,0\r";
                MainModule.MainForm.AddDebudList(Conversions.ToString(DateAndTime.Now) + " " + MainModule.FWMessage("301-Stringa inviata:") + Strings.Replace(RtaPlusLGlobals.GetServoErrorStatusCommand(AddSlave), "\r", ""));
            }

            if (!string.IsNullOrEmpty(ResponseStr))
            {
                Application.DoEvents();
                string[] a = Strings.Split(ResponseStr, ",");
                // The simulated reply "NNQO,OS,0\r" splits into three fields, and Trim removes the
                // carriage return from the third, so simulation always takes the no-error branch.
                if (a != null && a.Length == 3)
                {
                    if (a[2].Trim() == "1")
                    {
                        SetPointOk = false;
                        MainModule.GetButtonAxe(AddSlave + 1).BackColor = Color.Red;
                        MainModule.MainForm.SetButtonText(MainModule.GetButtonAxe(AddSlave + 1), MainModule.FWMessage((220 + AddSlave).ToString().Trim() + "-") + " SE");

                        // The reset command is sent with 1 and then 0, separated by 5 ms, the same
                        // pulse AlarmClear uses; the 200 ms pause comes before the first command.
                        MainModule.Sleep(200);
                        ResponseStr = RtaPlusLGlobals.WriteFunctionRow(SerialPortRTA, RtaPlusLGlobals.GetResetAllarmCommand(AddSlave, 1));

                        MainModule.Sleep(5);
                        ResponseStr = RtaPlusLGlobals.WriteFunctionRow(SerialPortRTA, RtaPlusLGlobals.GetResetAllarmCommand(AddSlave, 0));
                    }
                    else
                    {
                        // Yellow shows the axis is free of servo errors but not selected.
                        MainModule.GetButtonAxe(AddSlave + 1).BackColor = Color.Yellow;
                    }
                }
            }
        }

        /// <summary>
        /// Sends seven configuration commands to one axis, each prefixed with the two-digit
        /// address. The IN and RS values differ for rails and trolleys and for the other axes, and
        /// the SF value comes from MainParameters.PlusLWindow. Replies are not checked, and the
        /// method ends with a 500 ms pause.
        /// </summary>
        public void SetRingErrorManagment(int Address)
        {
            string ResponseStr;
            string s = Address.ToString().Trim();
            while (Strings.Len(s) < 2)
            {
                s = "0" + s;
            }
            // Address 3 becomes "03", so this line sends "03WS,SL,1\r"; the same zero padding is
            // repeated before each command below.
            ResponseStr = RtaPlusLGlobals.WriteFunctionRow(SerialPortRTA, s + "WS,SL,1\r");

            s = Address.ToString().Trim();
            while (Strings.Len(s) < 2)
            {
                s = "0" + s;
            }
            ResponseStr = RtaPlusLGlobals.WriteFunctionRow(SerialPortRTA, s + "SF," + MainModule.MainParameters.PlusLWindow.ToString().Trim() + "\r");

            s = Address.ToString().Trim();
            while (Strings.Len(s) < 2)
            {
                s = "0" + s;
            }
            ResponseStr = RtaPlusLGlobals.WriteFunctionRow(SerialPortRTA, s + "WS,RE,M\r");

            s = Address.ToString().Trim();
            while (Strings.Len(s) < 2)
            {
                s = "0" + s;
            }
            // Addresses below SARails + TRRails get one value and the remaining axes another; the
            // same split decides the RS value further down.
            if (Address < MainModule.SARails + MainModule.TRRails)
            {
                ResponseStr = RtaPlusLGlobals.WriteFunctionRow(SerialPortRTA, s + "WS,IN,0\r");
            }
            else
            {
                ResponseStr = RtaPlusLGlobals.WriteFunctionRow(SerialPortRTA, s + "WS,IN,3\r");
            }

            s = Address.ToString().Trim();
            while (Strings.Len(s) < 2)
            {
                s = "0" + s;
            }
            ResponseStr = RtaPlusLGlobals.WriteFunctionRow(SerialPortRTA, s + "WS,CS,1\r");

            s = Address.ToString().Trim();
            while (Strings.Len(s) < 2)
            {
                s = "0" + s;
            }
            ResponseStr = RtaPlusLGlobals.WriteFunctionRow(SerialPortRTA, s + "WS,RD,10\r");

            s = Address.ToString().Trim();
            while (Strings.Len(s) < 2)
            {
                s = "0" + s;
            }
            if (Address < MainModule.SARails + MainModule.TRRails)
            {
                ResponseStr = RtaPlusLGlobals.WriteFunctionRow(SerialPortRTA, s + "WS,RS,B3\r");
            }
            else
            {
                ResponseStr = RtaPlusLGlobals.WriteFunctionRow(SerialPortRTA, s + "WS,RS,B1\r");
            }

            // The pause holds the caller for 500 ms after the last command;
            // WriteAutoDetectProgramPosition reaches this method once per axis through a
            // late-bound call.
            MainModule.Sleep(500);
        }

        /// <summary>
        /// Sends the CM,1 command to one axis without checking the reply and without touching
        /// IncrementalMode, so the flag stays as it was.
        /// </summary>
        public void SetAbsoluteParameter(int Address)
        {
            string ResponseStr;
            string s = Address.ToString().Trim();
            while (Strings.Len(s) < 2)
            {
                s = "0" + s;
            }
            ResponseStr = RtaPlusLGlobals.WriteFunctionRow(SerialPortRTA, s + "WS,CM,1\r");
        }

        /// <summary>
        /// Sends the same CM,1 command as SetAbsoluteParameter to every axis, including the
        /// semi-areas, and only then clears IncrementalMode, so motion entry points do this at most
        /// once after the auto-detect routines.
        /// </summary>
        public void SetAbsoluteSystem()
        {
            string ResponseStr;
            for (int Address = 0; Address <= (MainModule.SARails + MainModule.TRRails + MainModule.NUMSEMIAREE - 1); Address++)
            {
                string s = Address.ToString().Trim();
                while (Strings.Len(s) < 2)
                {
                    s = "0" + s;
                }
                ResponseStr = RtaPlusLGlobals.WriteFunctionRow(SerialPortRTA, s + "WS,CM,1\r");
            }
            IncrementalMode = false;
        }

        /// <summary>
        /// Counterpart of SetAbsoluteParameter sending CM,0; the auto-detect routines call it and
        /// set IncrementalMode themselves.
        /// </summary>
        public void SetIncrementalParameter(int Address)
        {
            string ResponseStr;
            string s = Address.ToString().Trim();
            while (Strings.Len(s) < 2)
            {
                s = "0" + s;
            }
            ResponseStr = RtaPlusLGlobals.WriteFunctionRow(SerialPortRTA, s + "WS,CM,0\r");
        }

        /// <summary>
        /// Starts row Row on Address. The address is padded to two digits and the row to three:
        /// Address 99, Row 228 gives "99PS,228\r", and Address 3, Row 5 gives "03PS,005\r". The
        /// reply is not checked.
        /// </summary>
        public void ExecuteRow(int Address, int Row)
        {
            string ResponseStr;
            string s = Address.ToString().Trim();
            while (Strings.Len(s) < 2)
            {
                s = "0" + s;
            }
            string rowStr = Row.ToString().Trim();
            while (Strings.Len(rowStr) < 3)
            {
                rowStr = "0" + rowStr;
            }
            ResponseStr = RtaPlusLGlobals.WriteFunctionRow(SerialPortRTA, s + "PS," + rowStr + "\r");
        }

        public void ReadStatus()
        {
            ReadAbsolutePosition(MainModule.AddressSlave);
        }

        public void cmdStopRTA()
        {
            EmergencyStop();
        }

        /// <summary>
        /// Sends EE to address 99, the same address the multi-axis moves use with ExecuteRow;
        /// cmdStopAxe sends the same command to a single address.
        /// </summary>
        public void EmergencyStop()
        {
            string ResponseStr;
            string s = "99";
            while (Strings.Len(s) < 2)
            {
                s = "0" + s;
            }
            ResponseStr = RtaPlusLGlobals.WriteFunctionRow(SerialPortRTA, s + "EE\r");
        }

        /// <summary>
        /// Stops one axis with the two-digit address plus "EE"; the jog wait loops call it when the
        /// mouse button is released or the move ends.
        /// </summary>
        public void cmdStopAxe(int Address)
        {
            string ResponseStr;
            string s = Address.ToString().Trim();
            while (Strings.Len(s) < 2)
            {
                s = "0" + s;
            }
            ResponseStr = RtaPlusLGlobals.WriteFunctionRow(SerialPortRTA, s + "EE\r");
        }

        /// <summary>
        /// Entry point for positioning the motorised trolleys and pods described by MxPlains. It
        /// copies limits from the old plane to the new one and asks OttieneQuoteTraverseVentose
        /// whether anything differs. It moves through InviaInfoRTABus only when the difference
        /// exceeds EPSILON. Success is set true before that check, so a plane already in place
        /// reports success.
        /// </summary>
        public void PosizionaTraverseVentoseMotorizzate(ref MatriciPiano MxPlains, ref bool Success, ref int TCerror, string Semiarea = "")
        {
            // Simulation forces the set point valid so positioning can be exercised without a
            // homing run.
            if (MainModule.MainParameters.SerialSimulation)
            {
                SetPointOk = true;
            }

            if (!SetPointOk)
            {
                return;
            }

            if (IncrementalMode)
            {
                SetAbsoluteSystem();
            }

            if (RefreshQuoteNeeded)
            {
                RefreshAllQuote();
            }

            // Copy limits
            for (int a = 0; a <= (MainModule.SARails + MainModule.TRRails - 1); a++)
            {
                // The X limits of every rail and trolley are copied from OldPlain, so the new
                // plane keeps the old limits.
                MxPlains.NewPlain[a].limitXNeg = MxPlains.OldPlain[a].limitXNeg;
                MxPlains.NewPlain[a].limitXPos = MxPlains.OldPlain[a].limitXPos;

                for (int c = 0; c <= (int)(MainModule.MaskPodsCount - 1); c++)
                {
                    // Only pods below the plane's PodsNumber are handled. Both old and new Y
                    // positions are made non-negative before the comparison, so -35 and 35 count
                    // as the same pod position.
                    if (MxPlains.OldPlain[a].PodsNumber > c)
                    {
                        MxPlains.OldPlain[a][c] = Math.Abs(MxPlains.OldPlain[a][c]);
                        MxPlains.NewPlain[a].YPodPosition[c] = Math.Abs(MxPlains.NewPlain[a].YPodPosition[c]);
                        MxPlains.NewPlain[a].limitYNeg[c] = MxPlains.OldPlain[a].limitYNeg[c];
                        MxPlains.NewPlain[a].limitYPos[c] = MxPlains.OldPlain[a].limitYPos[c];
                    }
                }
            }

            Success = true;
            MainModule.EndAll = false;
            double ConfrontoF = 0.0;
            // ConfrontoF is filled by reference; for example 0.05 ends here with no motion, while
            // 0.3 leads to a full refresh and the bus transfer.
            MainModule.OttieneQuoteTraverseVentose(ref MxPlains, ref ConfrontoF, Semiarea);

            if (Math.Abs(ConfrontoF) <= EPSILON)
            {
                return;
            }
            else
            {
                RefreshAllQuote();
                InviaInfoRTABus(ref MxPlains, ref Success, ref TCerror);
            }
        }

        /// <summary>
        /// Stops every axis and reports failure with TCerror 0, overwriting any command index a
        /// caller may have stored earlier.
        /// </summary>
        private void AbortMovement(ref bool Success, ref int TCerror)
        {
            EmergencyStop();
            Success = false;
            TCerror = 0;
        }

        /// <summary>
        /// Loads this axis's fault flag and error number from MainModule, lets VerifyResponseOk
        /// update them from the reply, and writes both back, so a successful acknowledgement also
        /// clears the stored fault flag.
        /// </summary>
        private bool VerifyAxeResponse(int Address, string ResponseStr)
        {
            bool Fault = MainModule.get_ServoInAllarm(Address);
            int ErrorNumber = MainModule.get_ErrorNumber(Address);
            bool Ok = VerifyResponseOk(Address, ResponseStr, ref Fault, ref ErrorNumber);
            MainModule.set_ErrorNumber(Address, ErrorNumber);
            MainModule.set_ServoInAllarm(Address, Fault);
            return Ok;
        }

        /// <summary>
        /// Runs the rapid pass of a positioning. Every enabled command in MxRTABusCommandRapid is
        /// loaded at rapid speed (pod or rail speed by IsPod) and the motion is started on address
        /// 99. The method then polls until MaskSlaveRapid reaches 0. On success it saves the motor
        /// log and sets Success; EndAll, over-travel or a rejected command stop early with Success
        /// false.
        /// </summary>
        private void InviaInfoRTABusRapid(ref bool Success, ref int TCerror)
        {
            bool OverTravel = false;
            if (!SetPointOk)
            {
                return;
            }

            if (IncrementalMode)
            {
                SetAbsoluteSystem();
            }

            if (RefreshQuoteNeeded)
            {
                RefreshAllQuote();
            }

            MainModule.MainForm.AddTickToDebug("Init Rapid Movement");
            // Waits out a hold before sending anything, returning to the caller's loop only after
            // RestartFromSystemInHold clears it or EndAll aborts.
            while (MainModule.SystemInHold)
            {
                RestartFromSystemInHold();
                if (MainModule.EndAll)
                {
                    AbortMovement(ref Success, ref TCerror);
                    return;
                }
                Application.DoEvents();
            }

            // Commands are sent from the highest index down to 0; a failed one leaves its index in
            // TCerror.
            for (int i = MainModule.MxRTABusCommandRapid.Count - 1; i >= 0; i--)
            {
                if (MainModule.EndAll)
                {
                    AbortMovement(ref Success, ref TCerror);
                    return;
                }

                if (MainModule.MxRTABusCommandRapid[i].AbilSend)
                {
                    int a = MainModule.MxRTABusCommandRapid[i].SlaveAddr;
                    // Only the speed differs between pods and rails; both targets are absolute
                    // positions taken from MovAbs and recorded in MxQuoteTargetAx for the
                    // follow-up move below.
                    if (MainModule.MxRTABusCommandRapid[i].IsPod)
                    {
                        MainModule.MxQuoteTargetAx[a] = MainModule.MxRTABusCommandRapid[i].MovAbs;
                        string ResponseString = RtaPlusLGlobals.GetMotionCommand(
                            a,
                            MainModule.MainParameters.VelMovRapCups,
                            MainModule.MxQuoteTargetAx[a],
                            228,
                            false,
                            false,
                            ref OverTravel,
                            false);

                        if (OverTravel)
                        {
                            Interaction.MsgBox(MainModule.FWMessage("339-Over travel during one bench movement") + " Servo #" + a.ToString().Trim() + " Pos:" + MainModule.MxQuoteTargetAx[a].ToString().Trim(), MsgBoxStyle.Critical, "FlashMotor");
                            AbortMovement(ref Success, ref TCerror);
                            return;
                        }

                        // In simulation no command is written and no reply is checked, but the
                        // entry is still marked sent so the wait loop below can complete it.
                        if (!MainModule.MainParameters.SerialSimulation)
                        {
                            string result = RtaPlusLGlobals.WriteFunctionRow(SerialPortRTA, ResponseString);
                            if (!VerifyAxeResponse(a, result))
                            {
                                MainModule.SerialError = true;
                                Success = false;
                                TCerror = i;
                                return;
                            }
                        }

                        // AbilSend false with Done false is the "sent, not yet arrived" state that
                        // the wait loop looks for.
                        MainModule.MxRTABusCommandRapid[i].AbilSend = false;
                        MainModule.MxRTABusCommandRapid[i].Done = false;
                    }
                    else
                    {
                        MainModule.MxQuoteTargetAx[a] = MainModule.MxRTABusCommandRapid[i].MovAbs;
                        string cmd = RtaPlusLGlobals.GetMotionCommand(
                            a,
                            MainModule.MainParameters.VelMovRapRail,
                            MainModule.MxQuoteTargetAx[a],
                            228,
                            false,
                            false,
                            ref OverTravel,
                            false);
                        if (OverTravel)
                        {
                            Interaction.MsgBox(MainModule.FWMessage("339-Over travel during one bench movement") + " Servo #" + a.ToString().Trim() + " Pos:" + MainModule.MxQuoteTargetAx[a].ToString().Trim(), MsgBoxStyle.Critical, "FlashMotor");
                            AbortMovement(ref Success, ref TCerror);
                            return;
                        }

                        if (!MainModule.MainParameters.SerialSimulation)
                        {
                            string result = RtaPlusLGlobals.WriteFunctionRow(SerialPortRTA, cmd);
                            if (!VerifyAxeResponse(a, result))
                            {
                                MainModule.SerialError = true;
                                Success = false;
                                TCerror = i;
                                return;
                            }
                        }

                        MainModule.MxRTABusCommandRapid[i].AbilSend = false;
                        MainModule.MxRTABusCommandRapid[i].Done = false;
                    }
                }
            }

            // Marks positions stale for the duration of the move, so an abort leaves the flag set
            // for the next motion call.
            RefreshQuoteNeeded = true;
            ExecuteRow(99, 228);
            // Tells RestartFromSystemInHold that a move is in progress, so that leaving a hold
            // restarts the row instead of only clearing the hold flag.
            MainModule.MovementRunningForHold = true;
            MainModule.MainForm.AddTickToDebug("Init Wait Rapid Movement in position");

            while (true)
            {
                if (MainModule.EndAll)
                {
                    AbortMovement(ref Success, ref TCerror);
                    return;
                }
                if (!MainModule.SystemInHold)
                {
                    for (int i = MainModule.MxRTABusCommandRapid.Count - 1; i >= 0; i--)
                    {
                        if (MainModule.EndAll)
                        {
                            AbortMovement(ref Success, ref TCerror);
                            return;
                        }
                        if (MainModule.SystemInHold)
                        {
                            break;
                        }

                        // Only entries in the "sent, not yet arrived" state are polled; entries
                        // never enabled keep whatever Done value they already had.
                        if (!MainModule.MxRTABusCommandRapid[i].AbilSend && !MainModule.MxRTABusCommandRapid[i].Done)
                        {
                            int a = MainModule.MxRTABusCommandRapid[i].SlaveAddr;
                            if (MainModule.EndAll)
                            {
                                AbortMovement(ref Success, ref TCerror);
                                return;
                            }

                            if (!MainModule.MainParameters.SerialSimulation)
                            {
                                // A non-empty read or the shared InPos flag completes the entry.
                                // InPos is cleared at once, so one raised flag completes only the
                                // first entry polled.
                                bool done = !string.IsNullOrEmpty(ReadAbsolutePosition(a)) || MainModule.InPos;
                                if (done)
                                {
                                    MainModule.InPos = false;
                                    MainModule.MxRTABusCommandRapid[i].Done = true;
                                    // The bit cleared is the command index i, not the slave
                                    // address; the loop ends only when every bit of MaskSlaveRapid
                                    // is clear.
                                    int maskRapid = (int)MainModule.MaskSlaveRapid;
                                    MainModule.GetBitMask(i, false, ref maskRapid);
                                    MainModule.MaskSlaveRapid = maskRapid;

                                    // A rail with a non-zero MovInc gets a second move after
                                    // arriving: a target of 200 with MovInc 15 goes on to 215 at
                                    // rapid rail speed, on its own address.
                                    if (!MainModule.MxRTABusCommandRapid[i].IsPod && MainModule.MxRTABusCommandRapid[i].MovInc != 0.0)
                                    {
                                        string cmd = RtaPlusLGlobals.GetMotionCommand(
                                            a,
                                            MainModule.MainParameters.VelMovRapRail,
                                            MainModule.MxQuoteTargetAx[a] + MainModule.MxRTABusCommandRapid[i].MovInc,
                                            228,
                                            false,
                                            false,
                                            ref OverTravel,
                                            false);
                                        if (OverTravel)
                                        {
                                            Interaction.MsgBox(MainModule.FWMessage("339-Over travel during one bench movement") + " Servo #" + a.ToString().Trim() + " Pos:" + (MainModule.MxQuoteTargetAx[a] + MainModule.MxRTABusCommandRapid[i].MovInc).ToString().Trim(), MsgBoxStyle.Critical, "FlashMotor");
                                            AbortMovement(ref Success, ref TCerror);
                                            return;
                                        }

                                        string result = RtaPlusLGlobals.WriteFunctionRow(SerialPortRTA, cmd);
                                        if (!VerifyAxeResponse(a, result))
                                        {
                                            MainModule.SerialError = true;
                                            Success = false;
                                            TCerror = i;
                                            return;
                                        }

                                        // This follow-up move is awaited inline, blocking the
                                        // polling of other entries until this axis answers or
                                        // EndAll is set.
                                        ExecuteRow(a, 228);
                                        do
                                        {
                                            Application.DoEvents();
                                        } while (string.IsNullOrEmpty(ReadAbsolutePosition(a)) & !MainModule.EndAll);
                                    }

                                    if (MainModule.EndAll)
                                    {
                                        AbortMovement(ref Success, ref TCerror);
                                        return;
                                    }
                                }
                            }
                            else
                            {
                                // Simulated entries complete at the first poll without any serial
                                // traffic.
                                MainModule.MxRTABusCommandRapid[i].Done = true;
                                int maskRapid = (int)MainModule.MaskSlaveRapid;
                                MainModule.GetBitMask(i, false, ref maskRapid);
                                MainModule.MaskSlaveRapid = maskRapid;
                            }
                        }
                    }
                }
                else
                {
                    RestartFromSystemInHold();
                }

                Application.DoEvents();
                // The loop also exits if MaskSlaveRapid was already 0 before the first poll.
                if (MainModule.MaskSlaveRapid == 0)
                {
                    break;
                }
            }

            // Positions are final at this point, so the stale flag is cleared and
            // RestartFromSystemInHold will no longer relaunch the row.
            MainModule.MovementRunningForHold = false;
            MainModule.SaveAxesLog(MainModule.MotorsLog);
            Success = true;
            RefreshQuoteNeeded = false;
            MainModule.MainForm.AddTickToDebug("End Rapid Movement");
        }

        /// <summary>
        /// Decides whether a reply acknowledges a command on AddSlave. It returns true only for an
        /// exact "&lt;address&gt;Y\r" (address 3 expects "03Y\r"). Otherwise it asks the servo for
        /// its fault status: a last character "0" sets Fault, and any other answer leads to an
        /// error-status query whose second comma field becomes ErrorNumber. It returns false in
        /// every case except the exact acknowledgement.
        /// </summary>
        private bool VerifyResponseOk(int AddSlave, string ResponseString, ref bool Fault, ref int ErrorNumber)
        {
            // Fault starts false on every call, so a stale alarm flag loaded by VerifyAxeResponse
            // is cleared unless this reply raises it again.
            Fault = false;
            if (string.IsNullOrEmpty(ResponseString))
            {
                return false;
            }

            // Check for expected "<address>Y\r" acknowledge
            string s1 = AddSlave.ToString().Trim();
            while (Strings.Len(s1) < 2)
            {
                s1 = "0" + s1;
            }
            // The comparison is ordinal and exact, so extra spaces, a different address or a
            // missing carriage return all count as a rejection.
            s1 = s1 + "Y\r";
            if (string.CompareOrdinal(ResponseString, s1) == 0)
            {
                return true;
            }

            string ResponseStr = RtaPlusLGlobals.WriteFunctionRow(SerialPortRTA, RtaPlusLGlobals.GetServoStatusFaultCommand(AddSlave));
            if (!string.IsNullOrEmpty(ResponseStr))
            {
                // Only the last non-blank character of the trimmed reply is checked.
                if (string.CompareOrdinal(Strings.Right(ResponseStr.Trim(), 1), "0") == 0)
                {
                    Fault = true;
                }
                else
                {
                    ResponseStr = RtaPlusLGlobals.WriteFunctionRow(SerialPortRTA, RtaPlusLGlobals.GetServoStatusErrorCommand(AddSlave));
                    if (!string.IsNullOrEmpty(ResponseStr))
                    {
                        string[] split = Strings.Split(ResponseStr, ",");
                        // Val of the second field is rounded to the nearest integer, so "03QE,7\r"
                        // would give error number 7; the error query is made only when the fault
                        // check did not report "0".
                        ErrorNumber = (int)Math.Round(Conversion.Val(split[1]));
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Performs the full positioning of trolleys and pods. It builds the command tables, runs a
        /// rapid pass, and locks the trolleys. It then loads and runs the normal-speed commands and
        /// unlocks. It rebuilds the tables and repeats a rapid pass, a lock and a normal pass until
        /// the rebuilt MaskSlave is 0. Any failure stops the axes, except a rejected command, which
        /// returns with SerialError set, Success false and TCerror holding the command index.
        /// </summary>
        private void InviaInfoRTABus(ref MatriciPiano MxPlains, ref bool Success, ref int TCerror)
        {
            bool OverTravel = false;

            if (RefreshQuoteNeeded)
            {
                RefreshAllQuote();
            }

            double[] oldQuotes = new double[(int)(MainModule.MxQuoteAx.Length)];
            int idx = 0;
            foreach (double d in MainModule.MxQuoteAx)
            {
                oldQuotes[idx] = d;
                idx++;
            }

            // Both masks are zeroed before CreaMatriciComandiMotori runs, so only bits set while
            // building the tables are waited on.
            MainModule.MaskSlave = 0;
            MainModule.MaskSlaveRapid = 0;

            // A false result from building the tables aborts before any motion is sent.
            if (!MainModule.CreaMatriciComandiMotori(ref MxPlains))
            {
                AbortMovement(ref Success, ref TCerror);
                return;
            }

            // 1) Rapid first
            InviaInfoRTABusRapid(ref Success, ref TCerror);
            // InviaInfoRTABusRapid reports failure only through Success, so the abort here
            // overwrites any TCerror it stored with 0.
            if (!Success)
            {
                AbortMovement(ref Success, ref TCerror);
                return;
            }

            // The trolleys are locked, with a 100 ms pause, before the normal-speed pass; Sblocco
            // below releases them once that pass is complete.
            MainModule.BloccoTraverseVentose();
            MainModule.Sleep(100);
            MainModule.MainForm.AddTickToDebug("Init Positioning Device");

            while (true)
            {
                // Same reverse-index send order as the rapid pass; TCerror receives the index i of
                // the first rejected command.
                for (int i = MainModule.MxRTABusCommand.Count - 1; i >= 0; i--)
                {
                    if (MainModule.EndAll)
                    {
                        AbortMovement(ref Success, ref TCerror);
                        return;
                    }

                    if (MainModule.MxRTABusCommand[i].AbilSend)
                    {
                        int a = MainModule.MxRTABusCommand[i].SlaveAddr;
                        MainModule.MxQuoteTargetAx[a] = MainModule.MxRTABusCommand[i].MovAbs;

                        string ResponseString;
                        if (MainModule.MxRTABusCommand[i].IsPod)
                        {
                            // Pods use VelMovCups and rails VelMovRail, the non-rapid speeds;
                            // targets come from MovAbs.
                            ResponseString = RtaPlusLGlobals.GetMotionCommand(a, MainModule.MainParameters.VelMovCups, MainModule.MxQuoteTargetAx[a], 228, false, false, ref OverTravel, false);
                            if (OverTravel)
                            {
                                Interaction.MsgBox(MainModule.FWMessage("339-Over travel during one bench movement") + " Servo #" + a.ToString().Trim() + " Pos:" + MainModule.MxQuoteTargetAx[a].ToString().Trim(), MsgBoxStyle.Critical, "FlashMotor");
                                AbortMovement(ref Success, ref TCerror);
                                return;
                            }
                        }
                        else
                        {
                            ResponseString = RtaPlusLGlobals.GetMotionCommand(a, MainModule.MainParameters.VelMovRail, MainModule.MxQuoteTargetAx[a], 228, false, false, ref OverTravel, false);
                            if (OverTravel)
                            {
                                Interaction.MsgBox(MainModule.FWMessage("339-Over travel during one bench movement") + " Servo #" + a.ToString().Trim() + " Pos:" + MainModule.MxQuoteTargetAx[a].ToString().Trim(), MsgBoxStyle.Critical, "FlashMotor");
                                AbortMovement(ref Success, ref TCerror);
                                return;
                            }
                        }

                        string response = RtaPlusLGlobals.WriteFunctionRow(SerialPortRTA, ResponseString);
                        if (!VerifyAxeResponse(a, response))
                        {
                            MainModule.SerialError = true;
                            Success = false;
                            TCerror = i;
                            return;
                        }

                        MainModule.MxRTABusCommand[i].AbilSend = false;
                        MainModule.MxRTABusCommand[i].Done = false;
                    }
                }

                // Unlike the rapid pass, the stale flag stays set when this loop ends normally and
                // is cleared only by the next RefreshAllQuote.
                RefreshQuoteNeeded = true;
                ExecuteRow(99, 228);
                MainModule.MovementRunningForHold = true;
                MainModule.MainForm.AddTickToDebug("Init Wait Poistioning Movement in position");

                while (true)
                {
                    if (MainModule.EndAll)
                    {
                        AbortMovement(ref Success, ref TCerror);
                        return;
                    }

                    if (!MainModule.SystemInHold)
                    {
                        for (int i = MainModule.MxRTABusCommand.Count - 1; i >= 0; i--)
                        {
                            if (MainModule.EndAll)
                            {
                                AbortMovement(ref Success, ref TCerror);
                                return;
                            }

                            if (MainModule.SystemInHold)
                            {
                                break;
                            }

                            if (!MainModule.MxRTABusCommand[i].AbilSend && !MainModule.MxRTABusCommand[i].Done)
                            {
                                int a = MainModule.MxRTABusCommand[i].SlaveAddr;
                                if (MainModule.EndAll)
                                {
                                    AbortMovement(ref Success, ref TCerror);
                                    return;
                                }

                                // Same completion rule as the rapid pass: a non-empty read or
                                // InPos, with InPos consumed by the first entry it completes.
                                bool done = !string.IsNullOrEmpty(ReadAbsolutePosition(a)) || MainModule.InPos;
                                if (done)
                                {
                                    MainModule.InPos = false;
                                    MainModule.MxRTABusCommand[i].Done = true;
                                    // Clears bit i of MaskSlave; the wait ends when no sent
                                    // command is still pending.
                                    int mask = (int)MainModule.MaskSlave;
                                    MainModule.GetBitMask(i, false, ref mask);
                                    MainModule.MaskSlave = mask;
                                }
                            }
                        }
                    }
                    else
                    {
                        RestartFromSystemInHold();
                    }

                    Application.DoEvents();
                    if (MainModule.MaskSlave == 0)
                    {
                        break;
                    }
                }

                MainModule.MovementRunningForHold = false;
                MainModule.MainForm.AddTickToDebug("End Positioning Device");
                // Unlocks the trolleys after the normal pass and before the tables are rebuilt
                // from the updated plane.
                MainModule.Sblocco(ref MxPlains);

                if (!MainModule.CreaMatriciComandiMotori(ref MxPlains))
                {
                    AbortMovement(ref Success, ref TCerror);
                    return;
                }

                // A rebuilt table with no pending bits means the plane is reached, which ends the
                // outer loop; otherwise another rapid pass, lock and normal pass follow.
                if (MainModule.MaskSlave == 0)
                {
                    break;
                }

                InviaInfoRTABusRapid(ref Success, ref TCerror);
                if (!Success)
                {
                    AbortMovement(ref Success, ref TCerror);
                    return;
                }

                MainModule.BloccoTraverseVentose();
                MainModule.Sleep(100);
            }

            // The motor log is saved once at the end here, in addition to each rapid pass saving
            // it.
            MainModule.SaveAxesLog(MainModule.MotorsLog);
            Success = true;
        }

        /// <summary>
        /// Runs ReadServoErrorStatus on every axis in address order; any axis reporting an error
        /// leaves SetPointOk false, which SetPointMotoriPosizionamento checks afterwards.
        /// </summary>
        public void ReadAllServoErrors()
        {
            for (int a = 0; a <= (MainModule.SARails + MainModule.TRRails + MainModule.NUMSEMIAREE - 1); a++)
            {
                ReadServoErrorStatus(a);
            }
        }

        /// <summary>
        /// Clears servo alarms on every axis and reselects the first axis. Incremental mode is left
        /// first. Nothing else is done while MainModule.InStart or InRef is set.
        /// </summary>
        public void ClearAllarms()
        {
            if (IncrementalMode)
            {
                SetAbsoluteSystem();
            }
            if (!MainModule.InStart && !MainModule.InRef)
            {
                for (int a = 0; a <= (MainModule.SARails + MainModule.TRRails + MainModule.NUMSEMIAREE - 1); a++)
                {
                    AlarmClear(a);
                }
                // Resetting AddressSlave to 0 and passing 1 keeps the zero-based address and the
                // one-based index of cmdSelAxRTA in step.
                MainModule.AddressSlave = 0;
                cmdSelAxRTA(MainModule.AddressSlave + 1);
            }
        }

        /// <summary>
        /// Reads every axis in address order and passes each reply to RinfrescaQuotaAsse, so an
        /// axis that does not answer ends red and clears SetPointOk.
        /// </summary>
        public void RefreshAllQuote()
        {
            for (int a = 0; a <= (MainModule.SARails + MainModule.TRRails + MainModule.NUMSEMIAREE - 1); a++)
            {
                string s = ReadAbsolutePosition(a);
                RinfrescaQuotaAsse(a, s);
            }
            // The flag is cleared even if some reads failed.
            RefreshQuoteNeeded = false;
        }

        /// <summary>
        /// Pulses the alarm reset of one axis with 1 and then, after 5 ms, with 0. Only if the
        /// second reset gets a reply is the axis reread and redisplayed.
        /// </summary>
        public void AlarmClear(int NumSlave)
        {
            string ResponseStr = RtaPlusLGlobals.WriteFunctionRow(SerialPortRTA, RtaPlusLGlobals.GetResetAllarmCommand(NumSlave, 1));
            MainModule.Sleep(5);
            ResponseStr = RtaPlusLGlobals.WriteFunctionRow(SerialPortRTA, RtaPlusLGlobals.GetResetAllarmCommand(NumSlave, 0));
            if (!string.IsNullOrEmpty(ResponseStr))
            {
                ResponseStr = ReadAbsolutePosition(NumSlave);
                RinfrescaQuotaAsse(NumSlave, ResponseStr);
            }
        }

        /// <summary>
        /// Sends every axis to an end position and waits for all of them. Rails and trolleys go to
        /// their positive limit at VelMovRapCups, and the other axes to their negative limit at
        /// VelMovRapRail. Distance travelled is added to MotorsLog.RunnedMeters, and the log is
        /// saved. A hold or EndAll is checked while waiting; a rejected command sets SerialError
        /// and returns without stopping the axes already loaded.
        /// </summary>
        public void GoToSetpoint()
        {
            bool OverTravel = false;

            if (MainModule.SystemInHold)
            {
                return;
            }

            if (IncrementalMode)
            {
                SetAbsoluteSystem();
            }

            if (RefreshQuoteNeeded)
            {
                RefreshAllQuote();
            }

            int a;
            int c;
            // Snapshot of positions before the move, used to add each axis's travel to
            // RunnedMeters once it arrives.
            double[] oldQ = new double[(int)(MainModule.MxQuoteAx.Length)];
            string ResponseStr;
            int idx = 0;
            foreach (double d in MainModule.MxQuoteAx)
            {
                oldQ[idx] = d;
                idx++;
            }

            a = 0;
            for (c = 0; c <= (MainModule.SARails + MainModule.TRRails + MainModule.NUMSEMIAREE - 1); c++)
            {
                // Rails and trolleys go positive and the semi-area axes negative; over-travel is
                // checked only after the command has been sent.
                if (c < MainModule.SARails + MainModule.TRRails)
                {
                    ResponseStr = RtaPlusLGlobals.WriteFunctionRow(SerialPortRTA, RtaPlusLGlobals.GetMotionCommand(c, MainModule.MainParameters.VelMovRapCups, RtaPlusLGlobals.AxePositiveLimit(c), 228, true, false, ref OverTravel, false));
                    if (OverTravel)
                    {
                        Interaction.MsgBox(MainModule.FWMessage("339-Over travel during one bench movement") + " Servo #" + c.ToString().Trim() + " Pos:" + RtaPlusLGlobals.AxePositiveLimit(c).ToString().Trim(), MsgBoxStyle.Critical, "FlashMotor");
                        EmergencyStop();
                        return;
                    }
                }
                else
                {
                    ResponseStr = RtaPlusLGlobals.WriteFunctionRow(SerialPortRTA, RtaPlusLGlobals.GetMotionCommand(c, MainModule.MainParameters.VelMovRapRail, RtaPlusLGlobals.AxeNegativeLimit(c), 228, true, false, ref OverTravel, false));
                    if (OverTravel)
                    {
                        Interaction.MsgBox(MainModule.FWMessage("339-Over travel during one bench movement") + " Servo #" + c.ToString().Trim() + " Pos:" + RtaPlusLGlobals.AxeNegativeLimit(c).ToString().Trim(), MsgBoxStyle.Critical, "FlashMotor");
                        EmergencyStop();
                        return;
                    }
                }

                if (!VerifyAxeResponse(c, ResponseStr))
                {
                    MainModule.SerialError = true;
                    return;
                }
                // Adds axis c to the local pending mask a; the wait loop below removes it when the
                // axis answers.
                MainModule.GetBitMask(c, true, ref a);
            }

            RefreshQuoteNeeded = true;
            ExecuteRow(99, 228);
            MainModule.MovementRunningForHold = true;
            // Loops until every axis has reported. Hold is handled by RestartFromSystemInHold, and
            // EndAll stops all axes and returns, leaving RefreshQuoteNeeded set.
            while (a != 0)
            {
                Application.DoEvents();
                if (MainModule.EndAll)
                {
                    EmergencyStop();
                    return;
                }

                if (!MainModule.SystemInHold)
                {
                    for (c = 0; c <= (MainModule.SARails + MainModule.TRRails + MainModule.NUMSEMIAREE - 1); c++)
                    {
                        if (MainModule.SystemInHold)
                        {
                            break;
                        }

                        if (MainModule.EndAll)
                        {
                            EmergencyStop();
                            return;
                        }

                        // Only axes still pending are read, so each axis adds its travel once.
                        if (MainModule.GetBitInsideMask(c, a))
                        {
                            ResponseStr = ReadAbsolutePosition(c);
                            if (!string.IsNullOrEmpty(ResponseStr))
                            {
                                MainModule.GetBitMask(c, false, ref a);
                                RinfrescaQuotaAsse(c, ResponseStr);
                                // Travel is the absolute difference from the snapshot: from
                                // 120.000 to 450.000 adds 330 to that axis's counter.
                                MainModule.MotorsLog.RunnedMeters[c] = MainModule.MotorsLog.RunnedMeters[c] + Math.Abs((oldQ[c] - MainModule.MxQuoteAx[c]));
                            }
                        }
                    }
                }
                else
                {
                    RestartFromSystemInHold();
                }
            }

            RefreshQuoteNeeded = false;
            MainModule.MovementRunningForHold = false;
            MainModule.SaveAxesLog(MainModule.MotorsLog);
        }

        /// <summary>
        /// Runs a detection move in incremental mode and compares each cup position with its stored
        /// final reference. It then corrects CupsResolution for small drifts, warns for large ones,
        /// and appends a line per rail and trolley to LogBeltPrecision.txt. Afterwards it saves
        /// parameters and the motor log, signals readiness with MotionCommand(14), and puts the
        /// axes back into absolute mode.
        /// </summary>
        public void AutoDetectFixedPosition()
        {
            if (!SetPointOk)
            {
                return;
            }

            if (RefreshQuoteNeeded)
            {
                RefreshAllQuote();
            }

            MainModule.EndAll = false;

            int b;
            int c;
            int e;
            double[] oldQuotes = new double[(int)(MainModule.MxQuoteAx.Length)];
            string ResponseStr;
            int idxOld = 0;
            foreach (double val in MainModule.MxQuoteAx)
            {
                oldQuotes[idxOld] = val;
                idxOld++;
            }

            // The log is opened in append mode in the System\Plain folder one level above
            // MainFolder; returning from inside the block still closes it.
            using (StreamWriter w = new StreamWriter(MainModule.MainFolder + "\\..\\System\\Plain\\LogBeltPrecision.txt", true))
            {
                w.Write(DateAndTime.Now.ToString() + "\r\n");
                if (MainModule.EndAll)
                {
                    EmergencyStop();
                    for (e = 0; e <= (MainModule.SARails + MainModule.TRRails - 1); e++)
                    {
                        SetAbsoluteParameter(e);
                    }
                }
                else
                {
                    b = 0;
                    // IncrementalMode is left true at the end of this method, because
                    // SetAbsoluteParameter does not clear it, so the next motion entry point
                    // resends the absolute command through SetAbsoluteSystem.
                    IncrementalMode = true;
                    for (c = 0; c <= (MainModule.SARails + MainModule.TRRails + MainModule.NUMSEMIAREE - 1); c++)
                    {
                        SetIncrementalParameter(c);
                        // Every axis, semi-areas included, is switched to incremental and added to
                        // the pending mask b before row 140 is started on address 99.
                        MainModule.GetBitMask(c, true, ref b);
                    }

                    MainModule.EndAll = false;
                    RefreshQuoteNeeded = true;
                    // Row 140 is the first row of the belt-check sequence that
                    // WriteAutoDetectProgramPosition loads on rails and trolleys; other axes hold
                    // a null command there.
                    ExecuteRow(99, 140);

                    while (b != 0)
                    {
                        Application.DoEvents();
                        for (c = 0; c <= (MainModule.SARails + MainModule.TRRails + MainModule.NUMSEMIAREE - 1); c++)
                        {
                            RestartFromSystemInHold();
                            if (MainModule.EndAll || MainModule.SystemInHold)
                            {
                                EmergencyStop();
                                for (e = 0; e <= (MainModule.SARails + MainModule.TRRails - 1); e++)
                                {
                                    SetAbsoluteParameter(e);
                                }
                                return;
                            }

                            if (MainModule.GetBitInsideMask(c, b))
                            {
                                ResponseStr = ReadAbsolutePosition(c);
                                if (!string.IsNullOrEmpty(ResponseStr))
                                {
                                    MainModule.GetBitMask(c, false, ref b);
                                    RinfrescaQuotaAsse(c, ResponseStr);
                                    MainModule.MotorsLog.RunnedMeters[c] = MainModule.MotorsLog.RunnedMeters[c] + Math.Abs((oldQuotes[c] - MainModule.MxQuoteAx[c]));
                                }
                            }
                        }
                    }

                    // Track cup position corrections
                    for (c = 0; c <= (MainModule.SARails + MainModule.TRRails - 1); c++)
                    {
                        // A reference of 0 means none has been recorded yet, so the first run
                        // stores the current position as the reference and applies no correction.
                        if (MainModule.MainParameters.CupsPositionFinalReference[c] == 0.0)
                        {
                            MainModule.MainParameters.CupsPositionFinalReference[c] = MainModule.MxQuoteAx[c];
                        }
                        else
                        {
                            // Both distances are measured from homing: with homing 500, reference
                            // 100 and current 102, a1 = 400 and b1 = 398, a deviation of 2.
                            double a1 = MainModule.MainParameters.CupsHoming[c] - MainModule.MainParameters.CupsPositionFinalReference[c];
                            double b1 = MainModule.MainParameters.CupsHoming[c] - MainModule.MxQuoteAx[c];
                            if (Math.Abs(a1 - b1) > MainModule.MainParameters.ResolutionCupsTollOk)
                            {
                                if (Math.Abs(a1 - b1) <= MainModule.MainParameters.ResolutionCupsWarning)
                                {
                                    // Within tolerance band (ResolutionCupsTollOk,
                                    // ResolutionCupsWarning] the resolution is scaled by b1/a1:
                                    // with the numbers above and a resolution of 1, it becomes
                                    // round(398 × 1 / 400, 4) = 0.995.
                                    MainModule.MainParameters.CupsResolution[c] = Math.Round(b1 * MainModule.MainParameters.CupsResolution[c] / a1, 4);
                                }
                                else
                                {
                                    // Deviations above ResolutionCupsWarning leave the resolution
                                    // unchanged and only show a critical message that carries the
                                    // axis label key.
                                    string msgKey = (220 + c).ToString().Trim() + "-";
                                    Interaction.MsgBox(MainModule.FWMessage(msgKey) + " " + MainModule.FWMessage("297-Warning: è stato rilevata una precisione del posizionamento dei carrelli in Y superiore al consentito: eseguire un nuovo set point e, se il problema persiste, contattare l'assistenza"), MsgBoxStyle.Critical);
                                }
                            }
                        }

                        // RunnedMeters is divided by 1000 and rounded to three decimals for the
                        // log line; the "Tollerance" field holds the current position.
                        w.Write("Axe nr: " + c.ToString().Trim() + " date: " + DateAndTime.Now.ToString() + "  Totale Meters: " + Conversions.ToString(Math.Round(MainModule.MotorsLog.RunnedMeters[c] / 1000.0, 3)) + " Tollerance: " + MainModule.MxQuoteAx[c].ToString().Trim() + " Resolution: " + MainModule.MainParameters.CupsResolution[c].ToString().Trim() + "\r\n");
                    }

                    RefreshQuoteNeeded = false;
                    // SaveParameters persists the references and resolutions changed above, so the
                    // next run compares against them.
                    MainModule.SaveParameters();
                    w.Close();
                    MainModule.SaveAxesLog(MainModule.MotorsLog);

                    // Mark readiness
                    var newDisp = new IpcDispMasks();
                    MainModule.DispFLGREADY = true;
                    // DispFLGREADY is set just before MotionCommand is called with code 14 and a
                    // fresh IpcDispMasks.
                    MainModule.MotionCommand(14, newDisp);

                    // Restore absolute parameters
                    for (c = 0; c <= (MainModule.SARails + MainModule.TRRails + MainModule.NUMSEMIAREE - 1); c++)
                    {
                        // Absolute mode is restored on every axis, semi-areas included, whereas
                        // the abort paths above restore only rails and trolleys.
                        SetAbsoluteParameter(c);
                    }
                }
            }
        }

        /// <summary>
        /// Detects pod positions after sending all axes to their end positions with GoToSetpoint.
        /// Working from the highest pod index down to 1, it runs a search row on every rail and
        /// trolley, row 100 for higher pods and row 120 for pod 1. It records each reached position
        /// in gBenchPositionsReturn, less the set-point offset of that pod. The method ends by
        /// restoring absolute mode, saving the motor log and calling MotionCommand(13).
        /// </summary>
        public void AutoDetectPodPositions()
        {
            int a;
            int b;
            string ResponseStr;
            int c;

            if (!SetPointOk)
            {
                return;
            }

            MainModule.EndAll = false;
            // GoToSetpoint can return early on a hold, EndAll or a rejected command, and the pod
            // search still continues afterwards from whatever positions were reached.
            GoToSetpoint();
            IncrementalMode = true;

            for (c = 0; c <= (MainModule.SARails + MainModule.TRRails - 1); c++)
            {
                SetIncrementalParameter(c);
            }

            double[] oldQuotes = null;

            // Pods are processed from index MaskPodsCount down to 1, and the position snapshot is
            // retaken before each, so RunnedMeters grows by one search at a time.
            for (a = (int)MainModule.MaskPodsCount; a >= 1; a--)
            {
                oldQuotes = new double[(int)(MainModule.MxQuoteAx.Length)];
                int idxOld = 0;
                foreach (double val in MainModule.MxQuoteAx)
                {
                    oldQuotes[idxOld] = val;
                    idxOld++;
                }

                MainModule.MaskSlave = 0;

                if (MainModule.EndAll)
                {
                    ExitAutoDetectPods();
                    return;
                }

                // Pods beyond the PodsNumber of the first bench entry are skipped entirely, with
                // no motion for that index.
                if (a <= MainModule.gBenchPositionsReturn[0].PodsNumber)
                {
                    // Mask bits corresponding to rails
                    int mask;
                    for (b = 0; b <= (MainModule.SARails + MainModule.TRRails - 1); b++)
                    {
                        mask = (int)MainModule.MaskSlave;
                        MainModule.GetBitMask(b, true, ref mask);
                        MainModule.MaskSlave = mask;
                    }

                    RefreshQuoteNeeded = true;
                    // Pods above 1 use row 100 and pod 1 uses row 120, matching the two search
                    // sequences WriteAutoDetectProgramPosition loads.
                    if (a > 1)
                    {
                        ExecuteRow(99, 100);
                    }
                    else
                    {
                        ExecuteRow(99, 120);
                    }

                    while (MainModule.MaskSlave != 0)
                    {
                        Application.DoEvents();
                        for (b = 0; b <= (MainModule.SARails + MainModule.TRRails + MainModule.NUMSEMIAREE - 1); b++)
                        {
                            RestartFromSystemInHold();
                            if (MainModule.EndAll || MainModule.SystemInHold)
                            {
                                ExitAutoDetectPods();
                                return;
                            }

                            if (MainModule.GetBitInsideMask(b, (int)MainModule.MaskSlave))
                            {
                                ResponseStr = ReadAbsolutePosition(b);
                                if (!string.IsNullOrEmpty(ResponseStr))
                                {
                                    mask = (int)MainModule.MaskSlave;
                                    MainModule.GetBitMask(b, false, ref mask);
                                    MainModule.MaskSlave = mask;
                                    RinfrescaQuotaAsse(b, ResponseStr);
                                    MainModule.MotorsLog.RunnedMeters[b] = MainModule.MotorsLog.RunnedMeters[b] + Math.Abs((oldQuotes[b] - MainModule.MxQuoteAx[b]));

                                    if (a != 1)
                                    {
                                        // For pods other than the first, 100 is added after
                                        // subtracting the offset: a reached position of 350 with
                                        // offset 20 for pod 3 stores 430 in PosYPod[2], while pod
                                        // 1 with the same numbers stores 330.
                                        MainModule.gBenchPositionsReturn[b].PosYPod[a - 1] = MainModule.MxQuoteAx[b] - MainModule.MainParameters.SetPointOffsets[b][a - 1] + 100;
                                    }
                                    else
                                    {
                                        MainModule.gBenchPositionsReturn[b].PosYPod[a - 1] = MainModule.MxQuoteAx[b] - MainModule.MainParameters.SetPointOffsets[b][a - 1];
                                    }
                                }
                            }
                        }
                    }

                    RefreshQuoteNeeded = false;
                }
            }

            // Only rails and trolleys are switched back to absolute, as only they were set
            // incremental above.
            for (b = 0; b <= (MainModule.SARails + MainModule.TRRails - 1); b++)
            {
                SetAbsoluteParameter(b);
            }

            IncrementalMode = false;
            MainModule.SaveAxesLog(MainModule.MotorsLog);

            var newDisp2 = new IpcDispMasks();
            MainModule.DispFLGREADY = true;
            // MotionCommand is called with code 13 here, against 14 at the end of
            // AutoDetectFixedPosition.
            MainModule.MotionCommand(13, newDisp2);
        }

        /// <summary>
        /// Abort path of AutoDetectPodPositions: stops all axes, returns rails and trolleys to
        /// absolute mode and clears IncrementalMode, leaving RefreshQuoteNeeded set if a search was
        /// running.
        /// </summary>
        private void ExitAutoDetectPods()
        {
            EmergencyStop();
            for (int b = 0; b <= (MainModule.SARails + MainModule.TRRails - 1); b++)
            {
                SetAbsoluteParameter(b);
            }
            IncrementalMode = false;
        }

        /// <summary>
        /// Programs the rows used by the auto-detect routines into every axis, checking each reply
        /// with VerifyAxeResponse. The first rejected reply sets SerialError and stops the whole
        /// method. After an axis is programmed, its ring error management is configured through a
        /// late-bound call.
        /// </summary>
        public void WriteAutoDetectProgramPosition()
        {
            int Address;
            bool OverTravel = false;
            bool Ok;

            for (Address = 0; Address <= (MainModule.SARails + MainModule.TRRails + MainModule.NUMSEMIAREE - 1); Address++)
            {
                // Rails and trolleys receive three sequences: rows 100 to 109 and 120 to 128 (the
                // pod searches started by AutoDetectPodPositions) and rows 140 to 148 (the belt
                // check started by AutoDetectFixedPosition). The && chain stops at the first
                // rejected reply, so later rows for that axis are not sent.
                if (Address < MainModule.SARails + MainModule.TRRails)
                {
                    // Pod search sequences, then belt check sequence
                    Ok = VerifyAxeResponse(Address, RtaPlusLGlobals.WriteFunctionRow(SerialPortRTA, RtaPlusLGlobals.GetOutputStateCommand(Address, "O0", true, 100, true)))
                        && VerifyAxeResponse(Address, RtaPlusLGlobals.WriteFunctionRow(SerialPortRTA, RtaPlusLGlobals.GetPauseCommand(Address, MainModule.MainParameters.PauseTime, 101, false)))
                        && VerifyAxeResponse(Address, RtaPlusLGlobals.WriteFunctionRow(SerialPortRTA, RtaPlusLGlobals.GetJogMotionCommand(Address, MainModule.MainParameters.PodResearchFeed, "-", 102, true)))
                        && VerifyAxeResponse(Address, RtaPlusLGlobals.WriteFunctionRow(SerialPortRTA, RtaPlusLGlobals.GetPauseCommand(Address, MainModule.MainParameters.PauseTime, 103, false)))
                        && VerifyAxeResponse(Address, RtaPlusLGlobals.WriteFunctionRow(SerialPortRTA, RtaPlusLGlobals.GetMotionCommand(Address, MainModule.MainParameters.GoBackFeed, MainModule.MainParameters.ComingBack, 104, true, true, ref OverTravel, true)))
                        && VerifyAxeResponse(Address, RtaPlusLGlobals.WriteFunctionRow(SerialPortRTA, RtaPlusLGlobals.GetPauseCommand(Address, MainModule.MainParameters.PauseTime, 105, false)))
                        && VerifyAxeResponse(Address, RtaPlusLGlobals.WriteFunctionRow(SerialPortRTA, RtaPlusLGlobals.GetJogMotionCommand(Address, MainModule.MainParameters.SensorResearchFeed, "-", 106, true)))
                        && VerifyAxeResponse(Address, RtaPlusLGlobals.WriteFunctionRow(SerialPortRTA, RtaPlusLGlobals.GetPauseCommand(Address, MainModule.MainParameters.PauseTime, 107, false)))
                        && VerifyAxeResponse(Address, RtaPlusLGlobals.WriteFunctionRow(SerialPortRTA, RtaPlusLGlobals.GetMotionCommand(Address, MainModule.MainParameters.PodResearchFeed, -100, 108, true, true, ref OverTravel, true)))
                        && VerifyAxeResponse(Address, RtaPlusLGlobals.WriteFunctionRow(SerialPortRTA, RtaPlusLGlobals.GetPauseCommand(Address, MainModule.MainParameters.PauseTime, 109, true)))
                        && VerifyAxeResponse(Address, RtaPlusLGlobals.WriteFunctionRow(SerialPortRTA, RtaPlusLGlobals.GetOutputStateCommand(Address, "O0", true, 120, true)))
                        && VerifyAxeResponse(Address, RtaPlusLGlobals.WriteFunctionRow(SerialPortRTA, RtaPlusLGlobals.GetPauseCommand(Address, MainModule.MainParameters.PauseTime, 121, false)))
                        && VerifyAxeResponse(Address, RtaPlusLGlobals.WriteFunctionRow(SerialPortRTA, RtaPlusLGlobals.GetJogMotionCommand(Address, MainModule.MainParameters.PodResearchFeed, "-", 122, true)))
                        && VerifyAxeResponse(Address, RtaPlusLGlobals.WriteFunctionRow(SerialPortRTA, RtaPlusLGlobals.GetPauseCommand(Address, MainModule.MainParameters.PauseTime, 123, false)))
                        && VerifyAxeResponse(Address, RtaPlusLGlobals.WriteFunctionRow(SerialPortRTA, RtaPlusLGlobals.GetMotionCommand(Address, MainModule.MainParameters.GoBackFeed, MainModule.MainParameters.ComingBack, 124, true, true, ref OverTravel, true)))
                        && VerifyAxeResponse(Address, RtaPlusLGlobals.WriteFunctionRow(SerialPortRTA, RtaPlusLGlobals.GetPauseCommand(Address, MainModule.MainParameters.PauseTime, 125, false)))
                        && VerifyAxeResponse(Address, RtaPlusLGlobals.WriteFunctionRow(SerialPortRTA, RtaPlusLGlobals.GetJogMotionCommand(Address, MainModule.MainParameters.SensorResearchFeed, "-", 126, true)))
                        && VerifyAxeResponse(Address, RtaPlusLGlobals.WriteFunctionRow(SerialPortRTA, RtaPlusLGlobals.GetPauseCommand(Address, MainModule.MainParameters.PauseTime, 127, false)))
                        && VerifyAxeResponse(Address, RtaPlusLGlobals.WriteFunctionRow(SerialPortRTA, RtaPlusLGlobals.GetOutputStateCommand(Address, "O0", false, 128, false)))
                        && VerifyAxeResponse(Address, RtaPlusLGlobals.WriteFunctionRow(SerialPortRTA, RtaPlusLGlobals.GetOutputStateCommand(Address, "O0", false, 140, true)))
                        && VerifyAxeResponse(Address, RtaPlusLGlobals.WriteFunctionRow(SerialPortRTA, RtaPlusLGlobals.GetJogMotionCommand(Address, MainModule.MainParameters.BeltCheckFeed, "-", 141, true)))
                        && VerifyAxeResponse(Address, RtaPlusLGlobals.WriteFunctionRow(SerialPortRTA, RtaPlusLGlobals.GetPauseCommand(Address, MainModule.MainParameters.PauseTime, 142, false)))
                        && VerifyAxeResponse(Address, RtaPlusLGlobals.WriteFunctionRow(SerialPortRTA, RtaPlusLGlobals.GetMotionCommand(Address, MainModule.MainParameters.GoBackFeed, MainModule.MainParameters.ComingBack, 143, true, true, ref OverTravel, true)))
                        && VerifyAxeResponse(Address, RtaPlusLGlobals.WriteFunctionRow(SerialPortRTA, RtaPlusLGlobals.GetPauseCommand(Address, MainModule.MainParameters.PauseTime, 144, false)))
                        && VerifyAxeResponse(Address, RtaPlusLGlobals.WriteFunctionRow(SerialPortRTA, RtaPlusLGlobals.GetJogMotionCommand(Address, MainModule.MainParameters.SensorResearchFeed, "-", 145, true)))
                        && VerifyAxeResponse(Address, RtaPlusLGlobals.WriteFunctionRow(SerialPortRTA, RtaPlusLGlobals.GetPauseCommand(Address, MainModule.MainParameters.PauseTime, 146, false)))
                        && VerifyAxeResponse(Address, RtaPlusLGlobals.WriteFunctionRow(SerialPortRTA, RtaPlusLGlobals.GetMotionCommand(Address, MainModule.MainParameters.GoBackFeed, 20, 147, false, true, ref OverTravel, true)))
                        && VerifyAxeResponse(Address, RtaPlusLGlobals.WriteFunctionRow(SerialPortRTA, RtaPlusLGlobals.GetPauseCommand(Address, MainModule.MainParameters.PauseTime, 148, true)));
                }
                else
                {
                    // Semi-area axes get a null command at the three starting rows 100, 120 and
                    // 140, so the rows started on address 99 by the auto-detect routines exist on
                    // every axis.
                    Ok = VerifyAxeResponse(Address, RtaPlusLGlobals.WriteFunctionRow(SerialPortRTA, RtaPlusLGlobals.GetNullCommand(Address, 100)))
                        && VerifyAxeResponse(Address, RtaPlusLGlobals.WriteFunctionRow(SerialPortRTA, RtaPlusLGlobals.GetNullCommand(Address, 120)))
                        && VerifyAxeResponse(Address, RtaPlusLGlobals.WriteFunctionRow(SerialPortRTA, RtaPlusLGlobals.GetNullCommand(Address, 140)));
                }

                // A failure leaves any earlier axes programmed and any later axes untouched; the
                // ring error setup is skipped for the failing axis.
                if (!Ok)
                {
                    MainModule.SerialError = true;
                    return;
                }

                // Set ring error management for this axis
                NewLateBinding.LateCall(MainModule.mRTAObj, null, "SetRingErrorManagment", new object[] { Address }, null, null, null, true);
            }
        }

        /// <summary>
        /// Runs the set-point (homing) sequence. It reinitialises all axes, sends each a set-point
        /// motion at cups or rails speed, and waits for each to answer. It then writes the step
        /// number of its homing position to each axis with an SA command. Finally it checks servo
        /// errors. Success becomes true only when every step passes and no axis reports a servo
        /// error; TCerror holds the one-based axis of a rejected command.
        /// </summary>
        public void SetPointMotoriPosizionamento(ref bool Success, ref int TCerror)
        {
            Success = false;
            if (MainModule.SystemInHold)
            {
                return;
            }

            // InitRTAParameter is run first so that the arrays, button states and absolute mode
            // are in place before the positions are snapshotted.
            InitRTAParameter();

            int a;
            int c;
            double[] oldQuotes = new double[(int)(MainModule.MxQuoteAx.Length)];
            string ResponseStr;
            int idxOld = 0;
            foreach (double val in MainModule.MxQuoteAx)
            {
                oldQuotes[idxOld] = val;
                idxOld++;
            }

            a = 0;
            for (c = 0; c <= (MainModule.SARails + MainModule.TRRails + MainModule.NUMSEMIAREE - 1); c++)
            {
                if (c < MainModule.SARails + MainModule.TRRails)
                {
                    // Rails and trolleys use VelSetPointCups and the semi-area axes
                    // VelSetPointRails; the last argument is 1 for both.
                    ResponseStr = RtaPlusLGlobals.WriteFunctionRow(SerialPortRTA, RtaPlusLGlobals.GetSetPointMotionCommand(c, MainModule.MainParameters.VelSetPointCups, 1));
                }
                else
                {
                    ResponseStr = RtaPlusLGlobals.WriteFunctionRow(SerialPortRTA, RtaPlusLGlobals.GetSetPointMotionCommand(c, MainModule.MainParameters.VelSetPointRails, 1));
                }

                if (!VerifyAxeResponse(c, ResponseStr))
                {
                    MainModule.SerialError = true;
                    Success = false;
                    // The failing axis is reported one-based here, whereas InviaInfoRTABus reports
                    // a command index.
                    TCerror = (c + 1);
                    return;
                }

                // Adds axis c to the local pending mask a, which the loop below empties as the
                // axes report.
                MainModule.GetBitMask(c, true, ref a);
            }

            MainModule.EndAll = false;
            ExecuteRow(99, 228);
            while (a != 0)
            {
                Application.DoEvents();
                for (c = 0; c <= (MainModule.SARails + MainModule.TRRails + MainModule.NUMSEMIAREE - 1); c++)
                {
                    if (MainModule.EndAll || MainModule.SystemInHold)
                    {
                        AbortMovement(ref Success, ref TCerror);
                        return;
                    }

                    // An axis is handled on its first non-empty read; it is then removed from the
                    // pending mask and read again in a retry loop until a second non-empty reply
                    // arrives.
                    if (MainModule.GetBitInsideMask(c, a) && !string.IsNullOrEmpty(ReadAbsolutePosition(c)))
                    {
                        MainModule.GetBitMask(c, false, ref a);
                        ResponseStr = ReadAbsolutePosition(c);
                        // If this reread never succeeds, only EndAll or a hold ends the loop,
                        // through AbortMovement.
                        while (string.IsNullOrEmpty(ResponseStr))
                        {
                            if (MainModule.EndAll || MainModule.SystemInHold)
                            {
                                AbortMovement(ref Success, ref TCerror);
                                return;
                            }
                            Application.DoEvents();
                            ResponseStr = ReadAbsolutePosition(c);
                        }

                        RinfrescaQuotaAsse(c, ResponseStr);
                        MainModule.MotorsLog.RunnedMeters[c] = MainModule.MotorsLog.RunnedMeters[c] + Math.Abs((oldQuotes[c] - MainModule.MxQuoteAx[c]));

                        string Step;
                        string address = c.ToString().Trim();
                        while (Strings.Len(address) < 2)
                        {
                            address = "0" + address;
                        }

                        // Rails and trolleys use their own CupsHoming entry. The first address
                        // after them uses HomingLhSetPoint, and every later address uses
                        // HomingRhSetpoint.
                        if (c < MainModule.SARails + MainModule.TRRails)
                        {
                            Step = RtaPlusLGlobals.GetStepNumberOnPosition(c, MainModule.MainParameters.CupsHoming[c], false);
                        }
                        else if (c == MainModule.SARails + MainModule.TRRails)
                        {
                            Step = RtaPlusLGlobals.GetStepNumberOnPosition(c, MainModule.MainParameters.HomingLhSetPoint, false);
                        }
                        else
                        {
                            Step = RtaPlusLGlobals.GetStepNumberOnPosition(c, MainModule.MainParameters.HomingRhSetpoint, false);
                        }

                        // The command is the padded address plus "SA," and the step, for example
                        // "05SA,<step>\r" for address 5; a rejected reply returns with TCerror =
                        // 6.
                        address = address + "SA," + Step.ToString().Trim() + "\r";
                        ResponseStr = RtaPlusLGlobals.WriteFunctionRow(SerialPortRTA, address);
                        if (!VerifyAxeResponse(c, ResponseStr))
                        {
                            MainModule.SerialError = true;
                            Success = false;
                            TCerror = (c + 1);
                            return;
                        }
                    }
                }
            }

            // SetPointOk is set true first so that ReadAllServoErrors alone decides the result:
            // any axis replying with an error clears it again and the method reports failure.
            SetPointOk = true;
            ReadAllServoErrors();
            if (SetPointOk)
            {
                for (c = 0; c <= (MainModule.SARails + MainModule.TRRails + MainModule.NUMSEMIAREE - 1); c++)
                {
                    ResponseStr = ReadAbsolutePosition(c);
                    RinfrescaQuotaAsse(c, ResponseStr);
                }

                // Selecting axis 1 after the final refresh leaves only that axis green, and the
                // motor log is saved only on success.
                cmdSelAxRTA(1);
                MainModule.SaveAxesLog(MainModule.MotorsLog);
                Success = true;
            }
            else
            {
                Success = false;
            }
        }
    }
}
