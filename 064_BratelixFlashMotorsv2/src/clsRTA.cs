/*
 * Drives servo axes over a serial line and uses this for manual jog, step and absolute moves,
 * homing, position detection and multi-pass positioning. Each command frame is built by
 * CreaPacchetto or CreaPacchettoSync into the shared MainModule.m_strToSend, then sent with
 * InviaSuSerialeRTA and judged with ReadResponseFromSend, so building and sending always stay
 * paired. Slave addresses below SARails+TRRails take the Cups parameters and the rest take the
 * Rail ones, while buttons and alarm routines count slaves from 1. Multi-axis moves launch every
 * axis, then poll until a bit mask empties, calling DoEvents and aborting through EmergencyStop
 * when MainModule.EndAll is set.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Diagnostics;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.IO;
using System.IO.Ports;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Drawing;
using RalneVo.WorkBed.v2;
using Bratelix.Algoritmic.v2;



namespace Bratelix.FlashMotors.v2
{
	public partial class clsRTA
	{
	
		/// <summary>
		/// Backing field of SerialPortRTA; the constructor fills it with a new SerialPort that has
		/// default settings.
		/// </summary>
		private SerialPort _SerialPortRTA;
		/// <summary>
		/// Threshold on the total displacement returned by OttieneQuoteTraverseVentose: a value of
		/// 0.08 makes the Posiziona* methods return without moving anything, while 0.15 goes on to
		/// the motor commands.
		/// </summary>
		private const double EPSILON = 0.1d;
		private const int T1 = 50;
		/// <summary>
		/// Half-width of the in-position window used together with status bit 3. With a target of
		/// 250.0, readings from 249.5 to 250.5 count as arrived.
		/// </summary>
		private const double TOLL = 0.5d;


		/// <summary>
		/// Only creates the port object; opening and configuring it happen outside this class.
		/// </summary>
		public clsRTA()
		{
			SerialPortRTA = new SerialPort();
		}


		/// <summary>
		/// Prepares the axis panel and the drives. It makes sure the form exists, hides every axis
		/// button, sizes the position arrays, waits for the drives on real hardware, then shows and
		/// clears each slave in turn before selecting axis 1. Any exception inside the try closes
		/// the serial port and shows message 999 instead of propagating.
		/// </summary>
		public void InitRTAParameter()
		{

			// The status strip and GroupAxes below are reached through MainForm, so the form and
			// its language texts must exist before anything else runs.
			if (MainModule.MainForm == null) {
				MainModule.MainForm = new fMainForm();
				MainModule.LoadLanguage(MainModule.MainForm);
			}

			// The foreach casts every child of GroupAxes to Button, so a control of any other type
			// throws InvalidCastException, and this loop sits outside the try. The "Ax" prefix
			// test is case-sensitive because ignoreCase is false.
			foreach (Button B in MainModule.MainForm.GroupAxes.Controls) {
				if (string.Compare(Strings.Left(B.Name, 2), "Ax", false) == 0) {
					B.Visible = false;
				}
			}

            try {

                // Total slave count: the Cups axes (SARails+TRRails) followed by the NUMSEMIAREE
                // rail axes.
                int NumberOfSlave = MainModule.SARails + MainModule.TRRails + MainModule.NUMSEMIAREE;

				
				// Both arrays get exactly NumberOfSlave entries (N-1+1) and are indexed by 0-based
				// slave address. Reallocating them here discards any positions and targets held
				// before.
				MainModule.MxQuoteAx = new double[NumberOfSlave - 1 + 1];
				MainModule.MxQuoteTargetAx = new double[NumberOfSlave - 1 + 1];

				// GetSerialSettings text is shown before any traffic, so it stays visible even if
				// the first exchange fails.
				MainModule.MainForm.StatusStrip.Items["Serial"].Text = MainModule.FWMessage("302-Serial Setting: ") + MainModule.GetSerialSettings();
				MainModule.MainForm.StatusStrip.Items["Operation"].Text = MainModule.FWMessage("300-Inizializzazione Posizionatori");

				// In serial simulation no frames go out, so waiting for the drives would only
				// stall initialisation.
				if (!MainModule.MainParameters.SerialSimulation) {
					
					//Attesa Ritardo di accensione teleruttori 
                    WaitTeleruttoriON(3);
                }


				// Slaves are counted from 1 here because button names and AlarmClear use 1-based
				// numbers.
				for (int SlaveRef = 1; SlaveRef <= NumberOfSlave; SlaveRef++) {

					foreach (Button B in MainModule.MainForm.GroupAxes.Controls) {
						// Removes every "Ax" from the name and takes its numeric value, so "Ax3"
						// gives 3 and matches SlaveRef 3. The break stops at the first matching
						// button.
						if (Conversion.Val(Strings.Replace(B.Name, "Ax", "", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary)) == SlaveRef) {
							B.Visible = true;
							break;
						}
					}

					// AlarmClear also sets AddressSlave to this slave whenever the drive reports
					// no alarm bit, so after the loop AddressSlave points at the last clean slave.
					AlarmClear(SlaveRef);
				}


				// Resets the selection that the AlarmClear loop moved, then selects axis 1 by
				// invoking cmdSelAxRTA on MainModule.mRTAObj through reflection rather than on
				// this instance.
				MainModule.AddressSlave = 0;
				MainModule.mRTAObj.GetType().InvokeMember("cmdSelAxRTA", BindingFlags.InvokeMethod, null, MainModule.mRTAObj, new object[] { MainModule.AddressSlave + 1 });

				MainModule.MainForm.StatusStrip.Items["Operation"].Text = "";
			}
			catch(Exception Ex){
				// Closing the port on any failure means later commands find no open port until the
				// serial connection is set up again.
				MainModule.ChiudiSeriale();

				MainModule.MainForm.StatusStrip.Items["Operation"].Text = MainModule.FWMessage("999-Errore critico durante la comunicazione");
			}


		}

		/// <summary>
		/// The setter is marked Synchronized, so concurrent assignments lock on this instance. The
		/// getter takes no lock.
		/// </summary>
		public virtual SerialPort SerialPortRTA {
			[DebuggerNonUserCode()]
			get { return this._SerialPortRTA; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			[DebuggerNonUserCode()]
			set { this._SerialPortRTA = value; }
		}


		/// <summary>
		/// Selects the 1-based axis Index on the panel. It turns the previously selected button
		/// from green to yellow, clears the alarms of the new axis, reads its absolute position
		/// and, on success, turns its button green. It does nothing when no form exists.
		/// </summary>
		public void cmdSelAxRTA(int Index)
		{
			if (MainModule.MainForm != null) {

			    MainModule.comReturn ComRet = default(MainModule.comReturn);
                byte[] m_StrReceive = null;

				// The old selection is AddressSlave+1 because AddressSlave is 0-based. Only a
				// green button is demoted, so red alarm buttons keep their colour.
				if (MainModule.GetButtonAxe(MainModule.AddressSlave + 1).BackColor == Color.Green) {
					MainModule.GetButtonAxe(MainModule.AddressSlave + 1).BackColor = Color.Yellow;
				}


				// Besides clearing alarms, a clean reply makes AlarmClear move AddressSlave to
				// Index-1, which is how the selection changes. The 10 ms sleep separates that
				// exchange from the position read.
				AlarmClear(Index);
				MainModule.Sleep(10);

				// The protocol address is Index-1. In simulation the read is skipped and treated
				// as ComOk.
				if (!MainModule.MainParameters.SerialSimulation) {

						MainModule.m_strToSend = CreaPacchetto(Index - 1, MainModule.RtaCommand.cmdRDABSPOS);
					    InviaSuSerialeRTA(ref m_StrReceive);
					    ComRet = ReadResponseFromSend(ref m_StrReceive, (Index - 1), MainModule.RtaCommand.cmdRDABSPOS, MainModule.MainParameters.PauseTime, MainModule.MainParameters.RetryCount);
				}
				else {
					ComRet = MainModule.comReturn.ComOk;
				}

				// The non-short-circuit & evaluates both sides. A button already red from an alarm
				// stays red even when the read succeeded.
				if ((ComRet == MainModule.comReturn.ComOk) & !(MainModule.GetButtonAxe(Index).BackColor == Color.Red)) {
					MainModule.GetButtonAxe(Index).BackColor = Color.Green;
				}

			}


		}

		/// <summary>
		/// Reads the alarm code of the 1-based axis Index and returns true when the reply maps to
		/// one of the listed alarm results. The button is turned red and ServoInAllarm set before
		/// the query, so they stay so even when the method returns false, for example on ComOk or
		/// comLRCError.
		/// </summary>
		public bool ChkAlarm(int Index)
		{
			bool ChkAlarm = false;

			MainModule.comReturn ComRet = default(MainModule.comReturn);
            byte[] m_StrReceive = null;
			Button BtnObj = MainModule.GetButtonAxe(Index);

			string StrText = "";

			ChkAlarm = false;
			BtnObj.BackColor = Color.Red;
            MainModule.set_ServoInAllarm(Index - 1, true);

			// The frame goes to address Index-1, the 0-based slave.
			MainModule.m_strToSend = CreaPacchetto(Index - 1, MainModule.RtaCommand.cmdRDALARMCODE);
			InviaSuSerialeRTA(ref m_StrReceive);
			ComRet = ReadResponseFromSend(ref m_StrReceive, (Index - 1), MainModule.RtaCommand.cmdRDALARMCODE, MainModule.MainParameters.PauseTime, MainModule.MainParameters.RetryCount);

			// Maps the comReturn from ReadResponseFromSend to a short label. Only these cases set
			// the result to true; any other value leaves StrText empty and the button text
			// unchanged.
			switch (ComRet) {
				case MainModule.comReturn.DE:
					StrText = "DE";
					ChkAlarm = true;
					break;

				case MainModule.comReturn.OV:
					StrText = "OV";
					ChkAlarm = true;
					break;

				case MainModule.comReturn.MPE:
					StrText = "MPE";
					ChkAlarm = true;
					break;

				case MainModule.comReturn.RSTE:
					StrText = "RSTE";
					ChkAlarm = true;
					break;

				case MainModule.comReturn.OVF:
					StrText = "OVF";
					ChkAlarm = true;
					break;

				case MainModule.comReturn.OL:
					StrText = "OL";
					ChkAlarm = true;
					break;

				case MainModule.comReturn.OS:
					StrText = "OS";
					ChkAlarm = true;
					break;

				case MainModule.comReturn.RGOL:
					StrText = "RGOL";
					ChkAlarm = true;
					break;

				case MainModule.comReturn.ORG:
					StrText = "ORG";
					ChkAlarm = true;
					break;

				case MainModule.comReturn.CNTOVF:
					StrText = "CNTOVF";
					ChkAlarm = true;
					break;

				case MainModule.comReturn.Wra:
					StrText = "WRA";
					ChkAlarm = true;
					break;

				case MainModule.comReturn.HrdS:
					StrText = "HrdS";
					ChkAlarm = true;
					break;

				case MainModule.comReturn.comNoresponse:
					StrText = "NRep";
					ChkAlarm = true;
					break;
			}

			// The message number is Index+219, so axis 3 gives "222-". The text is written only
			// when an alarm matched and a form exists.
			if (ChkAlarm & !(MainModule.MainForm == null)) {
				MainModule.MainForm.SetButtonText(BtnObj, MainModule.FWMessage((Index + 219) + "-") + " Alarm " + StrText);
            }

            return ChkAlarm;
		}

		/// <summary>
		/// Moves the selected axis in the negative direction according to the panel mode: jog with
		/// direction 1, absolute move to txtQuota1, or a step of -MovInc. It then polls the
		/// absolute position every 100 ms until status bit 3 or 4 is set, stopping everything if
		/// EndAll is raised and ending the jog once the left mouse button is released.
		/// </summary>
		public void cmdMenoRTA()
		{
			int tmPause = 0;
            MainModule.comReturn ComRet = default(MainModule.comReturn);
            byte[] m_StrReceive = null;
            MainModule.EndAll = false;

			// tmPause holds the command code as an int and is cast back to RtaCommand for the
			// frame and the reply check.
			if (MainModule.MainForm.optJogRTA.Checked) {
				tmPause = (int)(MainModule.RtaCommand.cmdJOGN);
				// Slaves below SARails+TRRails use the Cups acceleration, the others the Rail one.
				// Both use txtVelox converted by VelToRPM for that slave.
				if (MainModule.AddressSlave < MainModule.SARails + MainModule.TRRails) {
					MainModule.m_strToSend = CreaPacchetto(MainModule.AddressSlave, (MainModule.RtaCommand)tmPause, 1, VelToRPM(Conversion.Val(MainModule.MainForm.txtVelox.Text), MainModule.AddressSlave), Convert.ToSingle(MainModule.MainParameters.AccCups), Convert.ToSingle(MainModule.MainParameters.AccCups));
				}
				else {
					MainModule.m_strToSend = CreaPacchetto(MainModule.AddressSlave, (MainModule.RtaCommand)tmPause, 1, VelToRPM(Conversion.Val(MainModule.MainForm.txtVelox.Text), MainModule.AddressSlave), Convert.ToSingle(MainModule.MainParameters.AccRail), Convert.ToSingle(MainModule.MainParameters.AccRail));
				}

			}

			// The absolute move needs a non-empty txtQuota1. Conversion.Val of a non-numeric entry
			// gives 0, so that case targets position 0.
			if (MainModule.MainForm.optAbsRTA.Checked & string.Compare(MainModule.MainForm.txtQuota1.Text, "") != 0) {
				tmPause = (int)MainModule.RtaCommand.cmdMOVABS;
				if (MainModule.AddressSlave < MainModule.SARails + MainModule.TRRails) {
					MainModule.m_strToSend = CreaPacchetto(MainModule.AddressSlave, (MainModule.RtaCommand)tmPause, 1, VelToRPM(Conversion.Val(MainModule.MainForm.txtVelox.Text), MainModule.AddressSlave), Convert.ToSingle(MainModule.MainParameters.AccCups), Convert.ToSingle(MainModule.MainParameters.AccCups), Conversion.Val(MainModule.MainForm.txtQuota1.Text));
				}
				else {
					MainModule.m_strToSend = CreaPacchetto(MainModule.AddressSlave, (MainModule.RtaCommand)tmPause, 1, VelToRPM(Conversion.Val(MainModule.MainForm.txtVelox.Text), MainModule.AddressSlave), Convert.ToSingle(MainModule.MainParameters.AccRail), Convert.ToSingle(MainModule.MainParameters.AccRail), Conversion.Val(MainModule.MainForm.txtQuota1.Text));
				}
			}


			// The step is the panel increment negated, so MovInc 5 sends a relative move of -5.
			if (MainModule.MainForm.optStepRTA.Checked) {
				double TmInc = -MainModule.MainForm.MovInc;
				tmPause = (int)MainModule.RtaCommand.cmdMOVINC;
				if (MainModule.AddressSlave < MainModule.SARails + MainModule.TRRails) {
					MainModule.m_strToSend = CreaPacchetto(MainModule.AddressSlave, (MainModule.RtaCommand)tmPause, 1, VelToRPM(Conversion.Val(MainModule.MainForm.txtVelox.Text), MainModule.AddressSlave), Convert.ToSingle(MainModule.MainParameters.AccCups), Convert.ToSingle(MainModule.MainParameters.AccCups), TmInc);
				}
				else {
					MainModule.m_strToSend = CreaPacchetto(MainModule.AddressSlave, (MainModule.RtaCommand)tmPause, 1, VelToRPM(Conversion.Val(MainModule.MainForm.txtVelox.Text), MainModule.AddressSlave), Convert.ToSingle(MainModule.MainParameters.AccRail), Convert.ToSingle(MainModule.MainParameters.AccRail), TmInc);
				}
			}

			// Sends whichever frame the checked option left in m_strToSend.
			InviaSuSerialeRTA(ref m_StrReceive);

			// This call uses the overload without pause and retry counts.
			ReadResponseFromSend(ref m_StrReceive, MainModule.AddressSlave, (MainModule.RtaCommand)tmPause);

			// The exit test runs on the reply to the RDABSPOS read inside the loop: the loop ends
			// once bit 3 or bit 4 of that reply is set, or on one of the two breaks.
			do {

				// EndAll is reset at the start of the method, so only a stop requested during the
				// move reaches this branch.
				if (MainModule.EndAll) {
					EmergencyStop();
					break;

				}


				MainModule.m_strToSend = CreaPacchetto(MainModule.AddressSlave, MainModule.RtaCommand.cmdRDABSPOS);
				InviaSuSerialeRTA(ref m_StrReceive);
				ComRet = ReadResponseFromSend(ref m_StrReceive, MainModule.AddressSlave, MainModule.RtaCommand.cmdRDABSPOS);

				// Waits 100 ms between position reads while letting the UI process events, which
				// keeps the EndAll flag and the mouse state up to date.
				MainModule.DoWaitEvents(100);

				// In jog mode the axis runs only while the left mouse button is held; releasing it
				// sends the jog stop and leaves the loop.
				if (MainModule.MainForm.optJogRTA.Checked & !MainModule.get_KeyStatus(Keys.LButton)) {
					cmdStopJog();
					break;
				}


			} while (!(ComunicationStatus(ref m_StrReceive, 3) | ComunicationStatus(ref m_StrReceive, 4)));

			// One last position read after the move, whatever way the loop ended.
			MainModule.m_strToSend = CreaPacchetto(MainModule.AddressSlave, MainModule.RtaCommand.cmdRDABSPOS);
			InviaSuSerialeRTA(ref m_StrReceive);
			ReadResponseFromSend(ref m_StrReceive, (MainModule.AddressSlave), MainModule.RtaCommand.cmdRDABSPOS);
		}



		/// <summary>
		/// Positive-direction counterpart of cmdMenoRTA. Jog uses the SCAN command with direction
		/// 0, the absolute move targets txtQuota2, and the step uses +MovInc. The polling loop is
		/// the same, but the jog stop is sent after the loop rather than from inside it.
		/// </summary>
		public void cmdPiuRTA()
		{
			MainModule.RtaCommand tmPause = default(MainModule.RtaCommand);
			MainModule.comReturn ComRet = default(MainModule.comReturn);
			byte[] m_StrReceive = null;
			MainModule.EndAll = false;

			// tmPause keeps the RtaCommand so the reply check below matches the command just sent.
			if (MainModule.MainForm.optJogRTA.Checked) {
				tmPause = MainModule.RtaCommand.cmdSCAN;
				if (MainModule.AddressSlave < MainModule.SARails + MainModule.TRRails) {
					MainModule.m_strToSend = CreaPacchetto(MainModule.AddressSlave, tmPause, 0, VelToRPM(Conversion.Val(MainModule.MainForm.txtVelox.Text), MainModule.AddressSlave), Convert.ToSingle(MainModule.MainParameters.AccCups), Convert.ToSingle(MainModule.MainParameters.AccCups));
				}
				else {
					MainModule.m_strToSend = CreaPacchetto(MainModule.AddressSlave, tmPause, 0, VelToRPM(Conversion.Val(MainModule.MainForm.txtVelox.Text), MainModule.AddressSlave), Convert.ToSingle(MainModule.MainParameters.AccRail), Convert.ToSingle(MainModule.MainParameters.AccRail));
				}
			}

			// Same rule as the negative move: an empty txtQuota2 leaves the absolute option
			// without a frame.
			if (MainModule.MainForm.optAbsRTA.Checked & string.Compare(MainModule.MainForm.txtQuota2.Text, "") != 0) {

				tmPause = MainModule.RtaCommand.cmdMOVABS;
				if (MainModule.AddressSlave < MainModule.SARails + MainModule.TRRails) {
					MainModule.m_strToSend = CreaPacchetto(MainModule.AddressSlave, tmPause, 1, VelToRPM(Conversion.Val(MainModule.MainForm.txtVelox.Text), MainModule.AddressSlave), Convert.ToSingle(MainModule.MainParameters.AccCups), Convert.ToSingle(MainModule.MainParameters.AccCups), Conversion.Val(MainModule.MainForm.txtQuota2.Text));
				}
				else {
					MainModule.m_strToSend = CreaPacchetto(MainModule.AddressSlave, tmPause, 1, VelToRPM(Conversion.Val(MainModule.MainForm.txtVelox.Text), MainModule.AddressSlave), Convert.ToSingle(MainModule.MainParameters.AccRail), Convert.ToSingle(MainModule.MainParameters.AccRail), Conversion.Val(MainModule.MainForm.txtQuota2.Text));
				}
			}


			// The step adds MovInc as it is, so MovInc 5 moves +5.
			if (MainModule.MainForm.optStepRTA.Checked) {
				double TmInc = MainModule.MainForm.MovInc;
				tmPause = MainModule.RtaCommand.cmdMOVINC;
				if (MainModule.AddressSlave < MainModule.SARails + MainModule.TRRails) {
					MainModule.m_strToSend = CreaPacchetto(MainModule.AddressSlave, tmPause, 0, VelToRPM(Conversion.Val(MainModule.MainForm.txtVelox.Text), MainModule.AddressSlave), Convert.ToSingle(MainModule.MainParameters.AccCups), Convert.ToSingle(MainModule.MainParameters.AccCups), TmInc);
				}
				else {
					MainModule.m_strToSend = CreaPacchetto(MainModule.AddressSlave, tmPause, 0, VelToRPM(Conversion.Val(MainModule.MainForm.txtVelox.Text), MainModule.AddressSlave), Convert.ToSingle(MainModule.MainParameters.AccRail), Convert.ToSingle(MainModule.MainParameters.AccRail), TmInc);
				}
			}

			InviaSuSerialeRTA(ref m_StrReceive);

			ComRet = ReadResponseFromSend(ref m_StrReceive, MainModule.AddressSlave, tmPause);

			do {

				if (MainModule.EndAll) {
					EmergencyStop();
					break;
				}

				MainModule.m_strToSend = CreaPacchetto(MainModule.AddressSlave, MainModule.RtaCommand.cmdRDABSPOS);
				InviaSuSerialeRTA(ref m_StrReceive);
				ComRet = ReadResponseFromSend(ref m_StrReceive, MainModule.AddressSlave, MainModule.RtaCommand.cmdRDABSPOS);
				MainModule.DoWaitEvents(100);

				// Releasing the left mouse button only leaves the loop; the jog stop follows after
				// it.
				if (MainModule.MainForm.optJogRTA.Checked & !MainModule.get_KeyStatus(Keys.LButton)) {
					break;
				}


			} while (!(ComunicationStatus(ref m_StrReceive, 3) | ComunicationStatus(ref m_StrReceive, 4)));

			// Always called, but it acts only when the jog option is checked. It also resets
			// EndAll, so a stop that ended the loop through EmergencyStop is cleared here.
			cmdStopJog();

			// Final position read after the stop.
			MainModule.m_strToSend = CreaPacchetto(MainModule.AddressSlave, MainModule.RtaCommand.cmdRDABSPOS);
			InviaSuSerialeRTA(ref m_StrReceive);
			ReadResponseFromSend(ref m_StrReceive, (MainModule.AddressSlave), MainModule.RtaCommand.cmdRDABSPOS);
		}



		/// <summary>
		/// In jog mode, sends the jog stop to the selected axis and polls its position every 100 ms
		/// until status bit 3 or 4 is set. EndAll is cleared on entry, so only a stop raised during
		/// the wait ends it early, and then without the final read.
		/// </summary>
		public void cmdStopJog()
		{
			int tmPause = 0;
			byte[] m_StrReceive = null;
			MainModule.EndAll = false;

			if (MainModule.MainForm.optJogRTA.Checked) {
				tmPause = (int)MainModule.RtaCommand.cmdJOGSTOP;
				MainModule.m_strToSend = CreaPacchetto(MainModule.AddressSlave, (MainModule.RtaCommand)tmPause);
				InviaSuSerialeRTA(ref m_StrReceive);

				ReadResponseFromSend(ref m_StrReceive, MainModule.AddressSlave, (MainModule.RtaCommand)tmPause);
				do {

					if (MainModule.EndAll) {
						return;
					}
					// Lets the UI run between reads so a stop request can set EndAll.
					System.Windows.Forms.Application.DoEvents();


					MainModule.m_strToSend = CreaPacchetto(MainModule.AddressSlave, MainModule.RtaCommand.cmdRDABSPOS);
					InviaSuSerialeRTA(ref m_StrReceive);

					ReadResponseFromSend(ref m_StrReceive, (MainModule.AddressSlave), MainModule.RtaCommand.cmdRDABSPOS);
					MainModule.DoWaitEvents(100);
				} while (!(ComunicationStatus(ref m_StrReceive, 3) | ComunicationStatus(ref m_StrReceive, 4)));

				MainModule.m_strToSend = CreaPacchetto(MainModule.AddressSlave, MainModule.RtaCommand.cmdRDABSPOS);
				InviaSuSerialeRTA(ref m_StrReceive);
				ReadResponseFromSend(ref m_StrReceive, MainModule.AddressSlave, MainModule.RtaCommand.cmdRDABSPOS);
			}
		}

		/// <summary>
		/// Stops the selected axis outside jog mode, then always sends ClearStop. In jog mode the
		/// first branch is empty and only ClearStop goes out.
		/// </summary>
		public void cmdStopRTA()
		{
			byte[] m_StrReceive = null;

			if (MainModule.MainForm.optJogRTA.Checked) {
			}
			else {

				if ((MainModule.MainForm.optStepRTA.Checked | MainModule.MainForm.optAbsRTA.Checked)) {
					MainModule.m_strToSend = CreaPacchetto(MainModule.AddressSlave, MainModule.RtaCommand.cmdStop);
				}
				InviaSuSerialeRTA(ref m_StrReceive);
				ReadResponseFromSend(ref m_StrReceive, MainModule.AddressSlave, MainModule.RtaCommand.cmdStop);
			}

			// ClearStop follows every stop so the drive accepts new motion commands afterwards.
			MainModule.m_strToSend = CreaPacchetto(MainModule.AddressSlave, MainModule.RtaCommand.cmdClearStop);
			InviaSuSerialeRTA(ref m_StrReceive);
			ReadResponseFromSend(ref m_StrReceive, MainModule.AddressSlave, MainModule.RtaCommand.cmdClearStop);

		}

		/// <summary>
		/// Prepares old and new plane matrices and moves rails and pods through InviaInfoRTABus.
		/// Success starts true and is changed only by that call; a negligible displacement returns
		/// at once with Success still true.
		/// </summary>
		public void PosizionaTraverseVentoseMotorizzate(ref MatriciPiano MxPlains, ref bool Success, ref int TCerror, string Semiarea = "")
		{

			double SpostamentoTraverse;

			// For each Cups axis, copies the X limits from the old plane to the new one.
			for (int i = 0; i <= MainModule.SARails + MainModule.TRRails - 1; i++) {
				MxPlains.NewPlain[i].limitXNeg = MxPlains.OldPlain[i].limitXNeg;
				MxPlains.NewPlain[i].limitXPos = MxPlains.OldPlain[i].limitXPos;
				for (int j = 0; j <= MainModule.MaskPodsCount - 1; j++) {
					// Only pods that exist on the rail (index below PodsNumber) are touched. Their
					// old and new Y positions are made non-negative and their Y limits copied, so
					// -120 becomes 120.
					if (MxPlains.OldPlain[i].PodsNumber > j) {
						MxPlains.OldPlain[i][j] = System.Math.Abs(MxPlains.OldPlain[i][j]);
						MxPlains.NewPlain[i].YPodPosition[j] = System.Math.Abs(MxPlains.NewPlain[i].YPodPosition[j]);
						MxPlains.NewPlain[i].limitYNeg[j] = MxPlains.OldPlain[i].limitYNeg[j];
						MxPlains.NewPlain[i].limitYPos[j] = MxPlains.OldPlain[i].limitYPos[j];
					}
				}
			}

			Success = true;
			// Clears any earlier stop request so the motion loops below do not abort at once.
			MainModule.EndAll = false;
			SpostamentoTraverse = 0d;

            MainModule.OttieneQuoteTraverseVentose(ref MxPlains, ref SpostamentoTraverse, Semiarea);
			// OttieneQuoteTraverseVentose has filled SpostamentoTraverse. A total of 0.1 or less
			// (EPSILON) means nothing needs to move.
			if (System.Math.Abs(SpostamentoTraverse) <= EPSILON)
				return;

			//Centralizzo le ventose
			InviaInfoRTABus(ref MxPlains, ref Success, ref TCerror);

		}

		/// <summary>
		/// Variant used for the pods. It makes every position among the MaskPodsCount entries
		/// non-negative without checking PodsNumber or copying limits, then runs
		/// InviaInfoRTABusSyncC unless the displacement is within EPSILON.
		/// </summary>
		public void PosizionaVentoseMotorizzateSync(ref MatriciPiano MxPlains, ref bool Success, ref int TCerror, string Semiarea = "")
		{


			for (int i = 0; i <= MainModule.SARails + MainModule.TRRails - 1; i++) {
				for (int j = 0; j <= MainModule.MaskPodsCount - 1; j++) {
					MxPlains.OldPlain[i][j] = System.Math.Abs(MxPlains.OldPlain[i][j]);
					MxPlains.NewPlain[i].YPodPosition[j] = System.Math.Abs(MxPlains.NewPlain[i].YPodPosition[j]);
				}
			}

			Success = true;
			MainModule.EndAll = false;
			double SpostamentoTraverse = 0d;

			MainModule.OttieneQuoteTraverseVentose(ref MxPlains, ref SpostamentoTraverse, Semiarea);

			// Same EPSILON rule as the other Posiziona methods: 0.1 or less returns with Success
			// true.
			if (System.Math.Abs(SpostamentoTraverse) <= EPSILON) {
				return;
			}

			//Centralizzo le ventose
			InviaInfoRTABusSyncC(ref MxPlains, ref Success, ref TCerror);

		}


		/// <summary>
		/// Variant used for the rails. The preparation and the EPSILON test are the same as the pod
		/// variant, but the motion goes through InviaInfoRTABusSyncR.
		/// </summary>
		public void PosizionaTraverseMotorizzateSync(ref MatriciPiano MxPlains, ref bool Success, ref int TCerror, string Semiarea = "")
		{


			for (int i = 0; i <= MainModule.SARails + MainModule.TRRails - 1; i++) {
				for (int j = 0; j <= MainModule.MaskPodsCount - 1; j++) {
					MxPlains.OldPlain[i][j] = System.Math.Abs(MxPlains.OldPlain[i][j]);
					MxPlains.NewPlain[i].YPodPosition[j] = System.Math.Abs(MxPlains.NewPlain[i].YPodPosition[j]);
				}
			}

			Success = true;
			MainModule.EndAll = false;
			double SpostamentoTraverse = 0d;

			MainModule.OttieneQuoteTraverseVentose(ref MxPlains, ref SpostamentoTraverse, Semiarea);

			if (System.Math.Abs(SpostamentoTraverse) <= EPSILON) {
				return;
			}

			//Centralizzo le ventose
			InviaInfoRTABusSyncR(ref MxPlains, ref Success, ref TCerror);

		}

		/// <summary>
		/// Polls slave 0 with status reads until a reply comes back ComOk or 2000 ms pass. A
		/// timeout ends the wait quietly, with no error flag. It also leaves AddressSlave at 0.
		/// </summary>
		private void WaitTeleruttoriON(int Mask)
		{
			MainModule.comReturn ComRet = default(MainModule.comReturn);
			byte[] m_StrReceive = null;

			MainModule.AddressSlave = 0;

			// The unchecked subtraction keeps the elapsed time correct when Environment.TickCount
			// wraps from int.MaxValue to negative values.
			int StartTime = System.Environment.TickCount;

			do {
				MainModule.m_strToSend = CreaPacchetto(MainModule.AddressSlave, MainModule.RtaCommand.cmdRDSTATUS);
				InviaSuSerialeRTA(ref m_StrReceive);

				ComRet = ReadResponseFromSend(ref m_StrReceive, MainModule.AddressSlave, MainModule.RtaCommand.cmdRDSTATUS);
				System.Windows.Forms.Application.DoEvents();
			} while ((ComRet != MainModule.comReturn.ComOk) & (unchecked(System.Environment.TickCount - StartTime) < 2000));
		}

		/// <summary>
		/// Builds a mask with one entry set for every MxRTABusCommand row still marked AbilSend,
		/// keyed by its IdVent, and passes it to MotionCommand 3.
		/// </summary>
		private void BloccoVentoseSync()
		{
			IpcDispMasks DMasks = new IpcDispMasks();

			for (int i = 0; i <= MainModule.MxRTABusCommand.Count - 1; i++) {
				if (MainModule.MxRTABusCommand[i].AbilSend) {
					DMasks[MainModule.MxRTABusCommand[i].IdVent] = true;
				}
			}

			MainModule.MotionCommand(3, DMasks);

		}

		/// <summary>
		/// Sets both EVBLTC and EVSBLT for every rail whose MxMotion entry has a non-zero MovInc,
		/// then issues MotionCommand 6 and, 100 ms later, MotionCommand 5.
		/// </summary>
		private void BloccoTraverseSync()
		{
			IpcDispMasks DMasks = new IpcDispMasks();

			for (int i = 0; i <= MainModule.SARails + MainModule.TRRails - 1; i++) {
				if (MainModule.MxMotion[i].MovInc != 0) {
					DMasks.set_EVBLTC(MainModule.MxMotion[i].nTrav, true);
					DMasks.set_EVSBLT(MainModule.MxMotion[i].nTrav, true);
				}
			}

			// The order 6, pause, 5 is fixed here. The same mask goes with both commands.
			MainModule.MotionCommand(6, DMasks);
			MainModule.Sleep(100);

			MainModule.MotionCommand(5, DMasks);


		}


		/// <summary>
		/// Sends MotionCommand 8 with a mask in which every pod entry is explicitly false.
		/// </summary>
		private void SBloccoVentoseSync()
		{

			//==============Reset Ventose===============
			IpcDispMasks DMasks = new IpcDispMasks();

			// Entries run from 1 to rails × pods per rail, so 4 rails with 6 pods give entries 1
			// to 24.
			for (int IpcVent = 1; IpcVent <= (MainModule.SARails + MainModule.TRRails) * MainModule.MaskPodsCount; IpcVent++) {
				DMasks[IpcVent] = false;
			}

			MainModule.MotionCommand(8, DMasks);

		}

		/// <summary>
		/// Clears the two lock flags of every rail, issues MotionCommand 10 and then 11 after 100
		/// ms, and records the new X rail positions as the old ones.
		/// </summary>
		private void SBloccoTraverseSync(ref MatriciPiano MxPlains)
		{
			//=============Reset Traverse=================
			IpcDispMasks DMasks = new IpcDispMasks();

			for (int i = 1; i <= MainModule.SARails + MainModule.TRRails; i++) {

				DMasks.set_EVSBLT(i, false);
				DMasks.set_EVBLTC(i, false);

				// After this copy OldPlain reflects where the rails now are. Rail i is stored at
				// index i-1 because the mask is 1-based.
				MxPlains.OldPlain[i - 1].XRailPosition = MxPlains.NewPlain[i - 1].XRailPosition;
			}

			MainModule.MotionCommand(10, DMasks);
			MainModule.Sleep(100);

			MainModule.MotionCommand(11, DMasks);

		}

		/// <summary>
		/// Runs the rapid phase over MxRTABusCommandRapid. It first launches an absolute move for
		/// every entry marked AbilSend, then polls each launched entry until it is in position,
		/// clearing its bit in MaskSlaveRapid. A rail entry with a MovInc gets an extra relative
		/// move. A serial failure sets SerialError, Success false and TCerror to the entry index;
		/// EndAll stops all axes with TCerror 0.
		/// </summary>
		private void InviaInfoRTABusRapid(ref bool Success, ref int TCerror)
		{
			int SlaveCur;
			MainModule.comReturn ComRet = default(MainModule.comReturn);
			byte[] m_StrReceive = null;
			int Mask;

            MainModule.MainForm.AddTickToDebug("Init Rapid Movement");
			// Entries are handled from the last to the first, in launch and in polling alike.
			for (int i = MainModule.MxRTABusCommandRapid.Count - 1; i >= 0; i += -1) {

				if (MainModule.EndAll) {
					EmergencyStop();
					Success = false;
					TCerror = 0;
					return;
				}

				if (MainModule.MxRTABusCommandRapid[i].AbilSend) {
					SlaveCur = MainModule.MxRTABusCommandRapid[i].SlaveAddr;
					if (MainModule.MxRTABusCommandRapid[i].IsPod) {
						// The target is kept in MxQuoteTargetAx so the in-position test can
						// compare the position read later with it. Rapid speeds apply, with Cups
						// or Rail acceleration by entry type.
						MainModule.MxQuoteTargetAx[SlaveCur] = MainModule.MxRTABusCommandRapid[i].MovAbs;
						MainModule.m_strToSend = CreaPacchetto(SlaveCur, MainModule.RtaCommand.cmdMOVABS, 0, VelToRPM(MainModule.MainParameters.VelMovRapCups, SlaveCur), AccToUnit((float)MainModule.MainParameters.AccCups), AccToUnit((float)MainModule.MainParameters.AccCups), MainModule.MxQuoteTargetAx[SlaveCur]);
					}
					else {
						MainModule.MxQuoteTargetAx[SlaveCur] = MainModule.MxRTABusCommandRapid[i].MovAbs;
						MainModule.m_strToSend = CreaPacchetto(SlaveCur, MainModule.RtaCommand.cmdMOVABS, 0, VelToRPM(MainModule.MainParameters.VelMovRapRail, SlaveCur), AccToUnit((float)MainModule.MainParameters.AccRail), AccToUnit((float)MainModule.MainParameters.AccRail), MainModule.MxQuoteTargetAx[SlaveCur]);
					}

					// In simulation no frame goes out, but the entry is still marked launched
					// below.
					if (!MainModule.MainParameters.SerialSimulation) {
						InviaSuSerialeRTA(ref m_StrReceive);
						ComRet = ReadResponseFromSend(ref m_StrReceive, SlaveCur, MainModule.RtaCommand.cmdMOVABS, MainModule.MainParameters.PauseTime, MainModule.MainParameters.RetryCount);
						if ((ComRet != MainModule.comReturn.ComOk)) {
							MainModule.SerialError = true;
							Success = false;
							TCerror = i;
							return;
						}
					}
					// AbilSend false with Done false marks an entry as launched but not yet
					// arrived, which is exactly what the wait loop selects.
					MainModule.MxRTABusCommandRapid[i].AbilSend = false;
					MainModule.MxRTABusCommandRapid[i].Done = false;
				}
			}

			MainModule.MainForm.AddTickToDebug("Init Wait Rapid Movement in position");
			// Wait in position
			do {

				for (int i = MainModule.MxRTABusCommandRapid.Count - 1; i >= 0; i += -1) {

					if (MainModule.EndAll) {
						EmergencyStop();
						Success = false;
						TCerror = 0;
						return;
					}

					// Only launched, unfinished entries are polled. Finished ones and ones never
					// launched are skipped.
					if (!(MainModule.MxRTABusCommandRapid[i].AbilSend | MainModule.MxRTABusCommandRapid[i].Done)) {
						SlaveCur = MainModule.MxRTABusCommandRapid[i].SlaveAddr;

						if (MainModule.EndAll) {
							EmergencyStop();
							Success = false;
							TCerror = 0;
							return;
						}

						if (!MainModule.MainParameters.SerialSimulation) {

							MainModule.m_strToSend = CreaPacchetto(SlaveCur, MainModule.RtaCommand.cmdRDABSPOS);
							InviaSuSerialeRTA(ref m_StrReceive);
							ComRet = ReadResponseFromSend(ref m_StrReceive, SlaveCur, MainModule.RtaCommand.cmdRDABSPOS, MainModule.MainParameters.PauseTime, MainModule.MainParameters.RetryCount);
							if ((ComRet != MainModule.comReturn.ComOk)) {
								MainModule.SerialError = true;
								Success = false;
								TCerror = i;
								return;
							}


							// Arrival needs status bit 3 plus MxQuoteAx within TOLL of the target,
							// or the MainModule.InPos flag, which is consumed here. With target
							// 120.0 a reading of 120.4 passes and 120.6 does not.
							if ((ComunicationStatus(ref m_StrReceive, 3) & (MainModule.MxQuoteAx[SlaveCur] <= (MainModule.MxQuoteTargetAx[SlaveCur] + TOLL)) & (MainModule.MxQuoteAx[SlaveCur] >= (MainModule.MxQuoteTargetAx[SlaveCur] - TOLL))) | MainModule.InPos) {
								MainModule.InPos = false;
								MainModule.MxRTABusCommandRapid[i].Done = true;
								Mask = (int)MainModule.MaskSlaveRapid;
								// Clears bit i, the entry index rather than the slave address, in
								// MaskSlaveRapid. The wait loop ends only when every such bit is
								// clear.
								MainModule.GetBitMask(i, false, ref Mask);
								MainModule.MaskSlaveRapid = Mask;
								// A rail entry that also carries a MovInc gets a relative move
								// after reaching its absolute target. Status is then polled until
								// bit 3 or EndAll, without a timeout.
								if ((!MainModule.MxRTABusCommandRapid[i].IsPod & MainModule.MxRTABusCommandRapid[i].MovInc != 0)) {
									MainModule.m_strToSend = CreaPacchetto(SlaveCur, MainModule.RtaCommand.cmdMOVINC, 0, VelToRPM(MainModule.MainParameters.VelMovRapRail, SlaveCur), Convert.ToSingle(MainModule.MainParameters.AccRail), Convert.ToSingle(MainModule.MainParameters.AccRail), MainModule.MxRTABusCommandRapid[i].MovInc);
									InviaSuSerialeRTA(ref m_StrReceive);
									ReadResponseFromSend(ref m_StrReceive, SlaveCur, MainModule.RtaCommand.cmdMOVINC);
									do {
										MainModule.m_strToSend = CreaPacchetto(SlaveCur, MainModule.RtaCommand.cmdRDABSPOS);
										InviaSuSerialeRTA(ref m_StrReceive);
										ComRet = ReadResponseFromSend(ref m_StrReceive, SlaveCur, MainModule.RtaCommand.cmdRDABSPOS, MainModule.MainParameters.PauseTime, MainModule.MainParameters.RetryCount);
										if ((ComRet != MainModule.comReturn.ComOk)) {
											MainModule.SerialError = true;
											Success = false;
											TCerror = i;
											return;
										}

									} while (!(ComunicationStatus(ref m_StrReceive, 3) | MainModule.EndAll));

								}


								if (MainModule.EndAll) {
									EmergencyStop();
									Success = false;
									TCerror = 0;
									return;
								}

							}
						}
						else {
							// In simulation each launched entry counts as arrived on its first
							// visit.
							MainModule.MxRTABusCommandRapid[i].Done = true;
							Mask = (int)MainModule.MaskSlaveRapid;
							MainModule.GetBitMask(i, false, ref Mask);
							MainModule.MaskSlaveRapid = Mask;
						}
					}
				}

				// Lets the UI run once per sweep so a stop request can set EndAll. The loop has no
				// timeout: only arrival, a serial failure or EndAll end it.
				System.Windows.Forms.Application.DoEvents();
			} while (!(MainModule.MaskSlaveRapid == 0));

			// Stores the travel counters that the MOVABS and MOVINC frames added to while being
			// built.
			MainModule.SaveAxesLog(MainModule.MotorsLog);
			Success = true;
            MainModule.MainForm.AddTickToDebug("End Rapid Movement");

		}



		/// <summary>
		/// Writes the negative and positive travel limits of slave Address, converted to impulses,
		/// then saves the drive parameters. The returned results are not checked, so a failed
		/// exchange goes on to the next frame.
		/// </summary>
		public void SetAxeLimits(int Address, double NegativeLimit, double PositiveLimit)
		{

            byte[] m_StrReceive = null;

			// SETNEGLIMIT, SETPOSLIMIT and PRESET share the 8-byte frame that carries Mov as a
			// 4-byte impulse count; the speed and acceleration arguments are ignored.
			MainModule.m_strToSend = CreaPacchetto(Address, MainModule.RtaCommand.cmdSETNEGLIMIT, 0, 0, 0, 0, NegativeLimit);

			InviaSuSerialeRTA(ref m_StrReceive);
			ReadResponseFromSend(ref m_StrReceive, Address, MainModule.RtaCommand.cmdSETNEGLIMIT, MainModule.MainParameters.PauseTime, MainModule.MainParameters.RetryCount);

			MainModule.m_strToSend = CreaPacchetto(Address, MainModule.RtaCommand.cmdSETPOSLIMIT, 0, 0, 0, 0, PositiveLimit);
			InviaSuSerialeRTA(ref m_StrReceive);
			ReadResponseFromSend(ref m_StrReceive, Address, MainModule.RtaCommand.cmdSETPOSLIMIT, MainModule.MainParameters.PauseTime, MainModule.MainParameters.RetryCount);

			// SAVEPARAM is sent after both limits, so the limits are in place when the parameters
			// are saved.
			MainModule.m_strToSend = CreaPacchetto(Address, MainModule.RtaCommand.cmdSAVEPARAM);
			InviaSuSerialeRTA(ref m_StrReceive);
            ReadResponseFromSend(ref m_StrReceive, Address, MainModule.RtaCommand.cmdSETPOSLIMIT, MainModule.MainParameters.PauseTime, MainModule.MainParameters.RetryCount);

		}

		/// <summary>
		/// Rapid phase used by the synchronised paths. Pods go to their absolute MovAbs. Rails go
		/// to their current position plus MovInc, and once arrived the rail position is preset to
		/// MovAbs. Aborts use EmergencyStopSync. There is no simulation branch, so frames always go
		/// out.
		/// </summary>
		private void InviaInfoRTABusRapidSync(ref bool Success, ref int TCerror)
		{

			int SlaveCur;
			MainModule.comReturn ComRet = default(MainModule.comReturn);
			byte[] m_StrReceive = null;
			int Mask;


            //==========================LANCIO COMANDI RAPIDI============================
			for (int i = MainModule.MxRTABusCommand.Count - 1; i >= 0; i += -1) {

				// Each abort stops all SARails+TRRails+NUMSEMIAREE slaves and reports TCerror 0.
				if (MainModule.EndAll) {
					EmergencyStopSync(MainModule.SARails + MainModule.TRRails + MainModule.NUMSEMIAREE);
					Success = false;
					TCerror = 0;
					return;
				}

				if (MainModule.MxRTABusCommandRapid[i].AbilSend) {
					SlaveCur = MainModule.MxRTABusCommandRapid[i].SlaveAddr;


					if (MainModule.MxRTABusCommandRapid[i].IsPod) {
						MainModule.MxQuoteTargetAx[SlaveCur] = MainModule.MxRTABusCommandRapid[i].MovAbs;
						MainModule.m_strToSend = CreaPacchetto(SlaveCur, MainModule.RtaCommand.cmdMOVABS, 0, VelToRPM(MainModule.MainParameters.VelMovRapCups, SlaveCur), AccToUnit((float)MainModule.MainParameters.AccCups), AccToUnit((float)MainModule.MainParameters.AccCups), MainModule.MxQuoteTargetAx[SlaveCur]);
					}
					else {
						// A rail target is relative to the last known position: MxQuoteAx 1200
						// with MovInc -50 gives an absolute move to 1150.
						MainModule.MxQuoteTargetAx[SlaveCur] = MainModule.MxQuoteAx[SlaveCur] + MainModule.MxRTABusCommandRapid[i].MovInc;
						MainModule.m_strToSend = CreaPacchetto(SlaveCur, MainModule.RtaCommand.cmdMOVABS, 0, VelToRPM(MainModule.MainParameters.VelMovRapRail, SlaveCur), AccToUnit((float)MainModule.MainParameters.AccRail), AccToUnit((float)MainModule.MainParameters.AccRail), MainModule.MxQuoteTargetAx[SlaveCur]);
					}

					InviaSuSerialeRTA(ref m_StrReceive);
					ComRet = ReadResponseFromSend(ref m_StrReceive, SlaveCur, MainModule.RtaCommand.cmdMOVABS, MainModule.MainParameters.PauseTime, MainModule.MainParameters.RetryCount);
					if ((ComRet != MainModule.comReturn.ComOk)) {
						MainModule.SerialError = true;
						Success = false;
						TCerror = i;
						return;
					}
					// Marks the entry launched and not done, the state the wait loop polls.
					MainModule.MxRTABusCommandRapid[i].AbilSend = false;
					MainModule.MxRTABusCommandRapid[i].Done = false;
				}
			}

			// Wait in position
			do {

				for (int i = MainModule.MxRTABusCommand.Count - 1; i >= 0; i += -1) {

					if (MainModule.EndAll) {
						EmergencyStopSync(MainModule.SARails + MainModule.TRRails + MainModule.NUMSEMIAREE);
						Success = false;
						TCerror = 0;
						return;
					}

					if (!(MainModule.MxRTABusCommandRapid[i].AbilSend | MainModule.MxRTABusCommandRapid[i].Done)) {
						SlaveCur = MainModule.MxRTABusCommandRapid[i].SlaveAddr;

						if (MainModule.EndAll) {
							EmergencyStopSync(MainModule.SARails + MainModule.TRRails + MainModule.NUMSEMIAREE);
							Success = false;
							TCerror = 0;
							return;
						}
						MainModule.m_strToSend = CreaPacchetto(SlaveCur, MainModule.RtaCommand.cmdRDABSPOS);
						InviaSuSerialeRTA(ref m_StrReceive);
						ComRet = ReadResponseFromSend(ref m_StrReceive, SlaveCur, MainModule.RtaCommand.cmdRDABSPOS, MainModule.MainParameters.PauseTime, MainModule.MainParameters.RetryCount);
						if ((ComRet != MainModule.comReturn.ComOk)) {
							MainModule.SerialError = true;
							Success = false;
							TCerror = i;
							return;
						}

						// Same arrival test as the plain rapid phase: bit 3 with the reading
						// within TOLL of the target, or the consumed InPos flag. The bit cleared
						// is the entry index.
						if ((ComunicationStatus(ref m_StrReceive, 3) & (MainModule.MxQuoteAx[SlaveCur] <= (MainModule.MxQuoteTargetAx[SlaveCur] + TOLL)) & (MainModule.MxQuoteAx[SlaveCur] >= (MainModule.MxQuoteTargetAx[SlaveCur] - TOLL))) | MainModule.InPos) {
							MainModule.InPos = false;
							MainModule.MxRTABusCommandRapid[i].Done = true;
							Mask = (int)MainModule.MaskSlaveRapid;
							MainModule.GetBitMask(i, false, ref Mask);
							MainModule.MaskSlaveRapid = Mask;
							if (MainModule.MxRTABusCommandRapid[i].IsPod) {

							}
							else {
								// For a rail the drive position is then preset to MovAbs,
								// converted to impulses, so later absolute moves count from that
								// value. The reply is read but not tested.
								MainModule.m_strToSend = CreaPacchetto(SlaveCur, MainModule.RtaCommand.cmdPRESET, 0, 0, 0, 0, MainModule.MxRTABusCommandRapid[i].MovAbs);
								InviaSuSerialeRTA(ref m_StrReceive);
								ReadResponseFromSend(ref m_StrReceive, SlaveCur, MainModule.RtaCommand.cmdPRESET, MainModule.MainParameters.PauseTime, MainModule.MainParameters.RetryCount);
							}
							if (MainModule.EndAll) {
								EmergencyStopSync(MainModule.SARails + MainModule.TRRails + MainModule.NUMSEMIAREE);
								Success = false;
								TCerror = 0;
								return;
							}

						}
					}
				}
				// The wait has no timeout: arrival of every entry, a serial failure or EndAll end
				// it.
				System.Windows.Forms.Application.DoEvents();

			} while (!(MainModule.MaskSlaveRapid == 0));


			Success = true;

		}

		/// <summary>
		/// Full multi-pass positioning. It builds the command tables, runs the rapid phase, locks,
		/// then moves each AbilSend axis absolutely at normal speed and waits for all of them. It
		/// then releases through Sblocco and rebuilds the tables; a rebuild that leaves MaskSlave
		/// zero ends the loop, otherwise another rapid phase and lock start the next pass.
		/// </summary>
		private void InviaInfoRTABus(ref MatriciPiano MxPlains, ref bool Success, ref int TCerror)
		{
			int SlaveCur;
			MainModule.comReturn ComRet = default(MainModule.comReturn);
			byte[] m_StrReceive = null;
			int Mask;

			// Both masks start empty, so only bits set while building the tables or launching
			// moves can keep the wait loops running.
			MainModule.MaskSlave = 0;
			MainModule.MaskSlaveRapid = 0;


			// A false result from building the tables stops all axes and reports TCerror 0.
			if (!MainModule.CreaMatriciComandiMotori(ref MxPlains)) {
				EmergencyStop();
				Success = false;
				TCerror = 0;
				return;
			}

			// Any failure in the rapid phase is turned into an emergency stop with TCerror 0,
			// replacing the index that phase reported.
			InviaInfoRTABusRapid(ref Success, ref TCerror);
			if (!Success) {
				EmergencyStop();
				Success = false;
				TCerror = 0;
				return;
			}

			// The lock and a 100 ms settle come after the rapid moves and before the normal-speed
			// ones.
			MainModule.BloccoTraverseVentose();
			MainModule.Sleep(100);

			MainModule.MainForm.AddTickToDebug("Init Positioning Device");

			// Each pass of this loop is one launch, wait, release and rebuild cycle. The only
			// exits are the break on an empty mask and the failure returns.
			while (true) {
				for (int i = MainModule.MxRTABusCommand.Count - 1; i >= 0; i += -1) {

					if (MainModule.EndAll) {
						EmergencyStop();
						Success = false;
						TCerror = 0;
						return;
					}

					// Launches the normal-speed absolute move for each pending row, with Cups or
					// Rail speed and acceleration by row type. Rows not marked AbilSend are left
					// alone.
					if (MainModule.MxRTABusCommand[i].AbilSend) {
						SlaveCur = MainModule.MxRTABusCommand[i].SlaveAddr;
						MainModule.MxQuoteTargetAx[SlaveCur] = MainModule.MxRTABusCommand[i].MovAbs;
						if (MainModule.MxRTABusCommand[i].IsPod) {
							MainModule.m_strToSend = CreaPacchetto(SlaveCur, MainModule.RtaCommand.cmdMOVABS, 0, VelToRPM(MainModule.MainParameters.VelMovCups, SlaveCur), AccToUnit((float)MainModule.MainParameters.AccCups), AccToUnit((float)MainModule.MainParameters.AccCups), MainModule.MxQuoteTargetAx[SlaveCur]);
						}
						else {
							MainModule.m_strToSend = CreaPacchetto(SlaveCur, MainModule.RtaCommand.cmdMOVABS, 0, VelToRPM(MainModule.MainParameters.VelMovRail, SlaveCur), AccToUnit((float)MainModule.MainParameters.AccRail), AccToUnit((float)MainModule.MainParameters.AccRail), MainModule.MxQuoteTargetAx[SlaveCur]);
						}
						InviaSuSerialeRTA(ref m_StrReceive);
						ComRet = ReadResponseFromSend(ref m_StrReceive, SlaveCur, MainModule.RtaCommand.cmdMOVABS, MainModule.MainParameters.PauseTime, MainModule.MainParameters.RetryCount);
						if ((ComRet != MainModule.comReturn.ComOk)) {
							MainModule.SerialError = true;
							Success = false;
							TCerror = i;
							return;
						}

						MainModule.MxRTABusCommand[i].AbilSend = false;
						MainModule.MxRTABusCommand[i].Done = false;
					}
				}

				MainModule.MainForm.AddTickToDebug("Init Wait Poistioning Movement in position");

				// Wait in position
				do {

					for (int i = MainModule.MxRTABusCommand.Count - 1; i >= 0; i += -1) {

						if (MainModule.EndAll) {
							EmergencyStop();
							Success = false;
							TCerror = 0;
							return;
						}

						if (!(MainModule.MxRTABusCommand[i].AbilSend | MainModule.MxRTABusCommand[i].Done)) {
							SlaveCur = MainModule.MxRTABusCommand[i].SlaveAddr;

							if (MainModule.EndAll) {
								EmergencyStop();
								Success = false;
								TCerror = 0;
								return;
							}
							MainModule.m_strToSend = CreaPacchetto(SlaveCur, MainModule.RtaCommand.cmdRDABSPOS);
							InviaSuSerialeRTA(ref m_StrReceive);
							ComRet = ReadResponseFromSend(ref m_StrReceive, SlaveCur, MainModule.RtaCommand.cmdRDABSPOS, MainModule.MainParameters.PauseTime, MainModule.MainParameters.RetryCount);
							if ((ComRet != MainModule.comReturn.ComOk)) {
								MainModule.SerialError = true;
								Success = false;
								TCerror = i;
								return;
							}

							// Bit 4 in the position reply triggers ChkAlarm on the 1-based axis;
							// only a recognised alarm code stops everything and reports this row.
							if ((ComunicationStatus(ref m_StrReceive, 4) && ChkAlarm(SlaveCur + 1))) {
								EmergencyStop();
								Success = false;
								TCerror = i;
								return;
							}

							// In simulation every launched row counts as arrived. Otherwise it is
							// the same bit 3 within ±TOLL test, or the consumed InPos flag.
							if (MainModule.MainParameters.SerialSimulation | (ComunicationStatus(ref m_StrReceive, 3) & (MainModule.MxQuoteAx[SlaveCur] <= (MainModule.MxQuoteTargetAx[SlaveCur] + TOLL)) & (MainModule.MxQuoteAx[SlaveCur] >= (MainModule.MxQuoteTargetAx[SlaveCur] - TOLL))) | MainModule.InPos) {
								MainModule.InPos = false;
								MainModule.MxRTABusCommand[i].Done = true;
								Mask = (int)MainModule.MaskSlave;
								MainModule.GetBitMask(i, false, ref Mask);
								MainModule.MaskSlave = Mask;
							}
						}
					}

					System.Windows.Forms.Application.DoEvents();
				} while (MainModule.MaskSlave != 0);

				MainModule.MainForm.AddTickToDebug("End Positioning Device");

				// Sblocco receives the plane matrices before the tables are rebuilt for the next
				// pass.
				MainModule.Sblocco(ref MxPlains);


				if (!MainModule.CreaMatriciComandiMotori(ref MxPlains)) {
					EmergencyStop();
					Success = false;
					TCerror = 0;
					return;
				}


				// MaskSlave is read right after the rebuild, so an empty mask here means the
				// rebuild found nothing more to move.
				if ((MainModule.MaskSlave == 0)) {
					break;
				}

				// Another pass needs a fresh rapid phase and lock before the normal moves are
				// relaunched.
				InviaInfoRTABusRapid(ref Success, ref TCerror);
				if (!Success) {
					EmergencyStop();
					Success = false;
					TCerror = 0;
					return;
				}

				MainModule.BloccoTraverseVentose();
				MainModule.Sleep(100);
			}

			// Travel counters are saved only on success, not after any of the failure returns.
			MainModule.SaveAxesLog(MainModule.MotorsLog);
			Success = true;

		}


		/// <summary>
		/// Sends every slave to its homing position at rapid speed and waits until each one reports
		/// status bit 3, then saves the travel log. Cups axes go to CupsHoming, rails to the Lh or
		/// Rh homing set point. A failed status read sets SerialError and returns; there is no
		/// EndAll check while waiting.
		/// </summary>
		public void GoToSetpoint()
		{
			int SlaveCur;
			MainModule.comReturn ComRet = default(MainModule.comReturn);
			byte[] m_StrReceive = null;
			int Mask;

			// I can reach the target position
			for (SlaveCur = 0; SlaveCur <= MainModule.SARails + MainModule.TRRails + MainModule.NUMSEMIAREE - 1; SlaveCur++) {
				// Slave addresses are 0-based here, and the same indices are used as bits in
				// MaskSlave.
				if (SlaveCur < MainModule.SARails + MainModule.TRRails) {
					MainModule.MxQuoteTargetAx[SlaveCur] = MainModule.MainParameters.CupsHoming[SlaveCur];
					MainModule.m_strToSend = CreaPacchetto(SlaveCur, MainModule.RtaCommand.cmdMOVABS, 0, VelToRPM(MainModule.MainParameters.VelMovRapCups, SlaveCur), AccToUnit((float)MainModule.MainParameters.AccCups), AccToUnit((float)MainModule.MainParameters.AccCups), MainModule.MxQuoteTargetAx[SlaveCur]);
				}
				else {
					// The first rail slave takes HomingLhSetPoint and every later one
					// HomingRhSetpoint: with SARails+TRRails = 8, slave 8 goes to Lh and slave 9
					// to Rh.
					if (SlaveCur == MainModule.SARails + MainModule.TRRails) {
						MainModule.MxQuoteTargetAx[SlaveCur] = MainModule.MainParameters.HomingLhSetPoint;
					}
					else {
						MainModule.MxQuoteTargetAx[SlaveCur] = MainModule.MainParameters.HomingRhSetpoint;
					}

					MainModule.m_strToSend = CreaPacchetto(SlaveCur, MainModule.RtaCommand.cmdMOVABS, 0, VelToRPM(MainModule.MainParameters.VelMovRapRail, SlaveCur), AccToUnit((float)MainModule.MainParameters.AccRail), AccToUnit((float)MainModule.MainParameters.AccRail), MainModule.MxQuoteTargetAx[SlaveCur]);
				}

				InviaSuSerialeRTA(ref m_StrReceive);
				// The reply to the move is read but not tested; the mask bit is set whatever the
				// result.
				ReadResponseFromSend(ref m_StrReceive, SlaveCur, MainModule.RtaCommand.cmdMOVABS, MainModule.MainParameters.PauseTime, MainModule.MainParameters.RetryCount);
				Mask = (int)MainModule.MaskSlave;
				MainModule.GetBitMask(SlaveCur, true, ref Mask);
				MainModule.MaskSlave = Mask;
			}

			// Keeps sweeping until every bit is cleared. Bits already clear are not polled again.
			while (MainModule.MaskSlave != 0) {

				for (SlaveCur = 0; SlaveCur <= MainModule.SARails + MainModule.TRRails + MainModule.NUMSEMIAREE - 1; SlaveCur++) {

					if (MainModule.GetBitInsideMask((int)SlaveCur, (int)MainModule.MaskSlave)) {
						if (!MainModule.MainParameters.SerialSimulation) {
							MainModule.m_strToSend = CreaPacchetto(SlaveCur, MainModule.RtaCommand.cmdRDSTATUS);
							InviaSuSerialeRTA(ref m_StrReceive);
							ComRet = ReadResponseFromSend(ref m_StrReceive, SlaveCur, MainModule.RtaCommand.cmdRDSTATUS, MainModule.MainParameters.PauseTime, MainModule.MainParameters.RetryCount);
							if ((ComRet != MainModule.comReturn.ComOk)) {
								MainModule.SerialError = true;
								return;
							}


							// ChkAlarm takes the 1-based axis, hence SlaveCur+1.
							if (ComunicationStatus(ref m_StrReceive, 4) && ChkAlarm(SlaveCur + 1)) {
								EmergencyStop();
								return;
							}

							if (ComunicationStatus(ref m_StrReceive, 3)) {

								Mask = (int)MainModule.MaskSlave;
								MainModule.GetBitMask(SlaveCur, false, ref Mask);
								MainModule.MaskSlave = Mask;

								// On arrival the target is copied into MxQuoteAx instead of
								// reading the position, so the cache holds the commanded value.
								MainModule.MxQuoteAx[SlaveCur] = MainModule.MxQuoteTargetAx[SlaveCur];
							}
						}
						else {
							Mask = (int)MainModule.MaskSlave;
							MainModule.GetBitMask(SlaveCur, false, ref Mask);
							MainModule.MaskSlave = Mask;
							MainModule.MxQuoteAx[SlaveCur] = MainModule.MxQuoteTargetAx[SlaveCur];
						}
					}
				}

			}

			MainModule.SaveAxesLog(MainModule.MotorsLog);

		}

		/// <summary>
		/// Homes all axes, then for each pod slot from the highest down to 1 starts a target search
		/// on every rail that has that many pods. It waits for each rail to report bit 3, reads its
		/// position and stores the pod position corrected by the set-point offset. Finally it saves
		/// the log, sets DispFLGREADY and sends MotionCommand 13; an early return skips all three.
		/// </summary>
		public void AutoDetectPodPositions()
		{

			IpcDispMasks DMasks;
			int SlaveCur;
			int Baia;
			MainModule.comReturn ComRet = default(MainModule.comReturn);
			byte[] m_StrReceive = null;
			byte RefType;
			byte MaskBit;
			int Mask;

			// Homing comes first so every search starts from the known homing position. EndAll is
			// cleared after homing, so a stop raised during homing does not end this method.
			GoToSetpoint();
			MainModule.EndAll = false;

			for (Baia = (int)MainModule.MaskPodsCount; Baia >= 1; Baia += -1) {
				// The mask is rebuilt for every slot, so the wait below covers only the rails
				// searched in this slot.
				MainModule.MaskSlave = 0;
				for (SlaveCur = 0; SlaveCur <= MainModule.SARails + MainModule.TRRails - 1; SlaveCur++) {

					if (MainModule.EndAll) {
						EmergencyStop();
						return;
					}

					// Rails with fewer pods than Baia are skipped for this slot: with Baia 4, a
					// rail with 3 pods takes no part.
					if (Baia <= MainModule.gBenchPositionsReturn[SlaveCur].PodsNumber) {

						// Slot 1 uses search type 0 and every other slot type 1; the when clause
						// and the default give the same value.
						switch (Baia) {
							case 1:
								RefType = 0;
								break;
							case var Pod when Pod < MainModule.gBenchPositionsReturn[SlaveCur].PodsNumber:
								RefType = 1;
								break;
							default:
								RefType = 1;
								break;
						}

						// Only the search type travels in this frame, as byte 5 after a fixed 1 in
						// byte 4.
						MainModule.m_strToSend = CreaPacchetto(SlaveCur, MainModule.RtaCommand.cmdREMOTESTARTTARGET, 0, 0, 0, 0, 0, RefType);
						InviaSuSerialeRTA(ref m_StrReceive);
						ComRet = ReadResponseFromSend(ref m_StrReceive, SlaveCur, MainModule.RtaCommand.cmdREMOTESTARTTARGET, MainModule.MainParameters.PauseTime, MainModule.MainParameters.RetryCount);
						if ((ComRet != MainModule.comReturn.ComOk)) {
							MainModule.SerialError = true;
							return;
						}

						if (ComunicationStatus(ref m_StrReceive, 4) && ChkAlarm(SlaveCur + 1)) {
							EmergencyStop();
							return;
						}

						// The START frame follows the target setup; both replies must be ComOk and
						// carry no recognised alarm.
						MainModule.m_strToSend = CreaPacchetto(SlaveCur, MainModule.RtaCommand.cmdSTART);
						InviaSuSerialeRTA(ref m_StrReceive);
						ComRet = ReadResponseFromSend(ref m_StrReceive, SlaveCur, MainModule.RtaCommand.cmdSTART, MainModule.MainParameters.PauseTime, MainModule.MainParameters.RetryCount);
						if ((ComRet != MainModule.comReturn.ComOk)) {
							MainModule.SerialError = true;
							return;
						}
						if (ComunicationStatus(ref m_StrReceive, 4) && ChkAlarm(SlaveCur + 1)) {
							EmergencyStop();
							return;
						}

						Mask = (int)MainModule.MaskSlave;
						MainModule.GetBitMask(SlaveCur, true, ref Mask);
						MainModule.MaskSlave = Mask;
					}

				}
				// A 100 ms pause separates the last START from the first status read.
				MainModule.Sleep(100);
				while (MainModule.MaskSlave != 0) {

					for (SlaveCur = 0; SlaveCur <= MainModule.SARails + MainModule.TRRails - 1; SlaveCur++) {

						if (MainModule.EndAll) {
							EmergencyStop();
							return;
						}

						if (MainModule.GetBitInsideMask((int)SlaveCur, (int)MainModule.MaskSlave)) {
							MainModule.m_strToSend = CreaPacchetto(SlaveCur, MainModule.RtaCommand.cmdRDSTATUS);
							InviaSuSerialeRTA(ref m_StrReceive);
							ComRet = ReadResponseFromSend(ref m_StrReceive, SlaveCur, MainModule.RtaCommand.cmdRDSTATUS, MainModule.MainParameters.PauseTime, MainModule.MainParameters.RetryCount);
							if ((ComRet != MainModule.comReturn.ComOk)) {
								MainModule.SerialError = true;
								return;
							}


							if (ComunicationStatus(ref m_StrReceive, 4) && ChkAlarm(SlaveCur + 1)) {
								EmergencyStop();
								return;
							}

							// the status byte's in-position bit (3), read as the simulation answers it too
							if (ComunicationStatus(ref m_StrReceive, 3)) {
								Mask = (int)MainModule.MaskSlave;
								MainModule.GetBitMask(SlaveCur, false, ref Mask);
								MainModule.MaskSlave = Mask;
								MainModule.m_strToSend = CreaPacchetto(SlaveCur, MainModule.RtaCommand.cmdRDABSPOS);
								InviaSuSerialeRTA(ref m_StrReceive);
								ComRet = ReadResponseFromSend(ref m_StrReceive, SlaveCur, MainModule.RtaCommand.cmdRDABSPOS, MainModule.MainParameters.PauseTime, MainModule.MainParameters.RetryCount);
								if ((ComRet != MainModule.comReturn.ComOk)) {
									MainModule.SerialError = true;
									return;
								}

								if (ComunicationStatus(ref m_StrReceive, 4) && ChkAlarm(SlaveCur + 1)) {
									EmergencyStop();
									return;
								}

								// Slots other than 1 subtract the slot offset and add 100: a
								// reading of 850 with offset 40 stores 910. Slot 1 has no +100, so
								// 300 with offset 20 stores 280. The index is Baia-1.
								if (Baia != 1) {
									MainModule.gBenchPositionsReturn[SlaveCur].PosYPod[Baia - 1] = MainModule.MxQuoteAx[SlaveCur] - MainModule.MainParameters.SetPointOffsets[SlaveCur][Baia - 1] + 100;
								}
								else {
									MainModule.gBenchPositionsReturn[SlaveCur].PosYPod[Baia - 1] = MainModule.MxQuoteAx[SlaveCur] - MainModule.MainParameters.SetPointOffsets[SlaveCur][Baia - 1];
								}


							}

						}

					}

				}

			}


			// A serial failure, an alarm or EndAll returns earlier, and then none of these three
			// steps runs.
			MainModule.SaveAxesLog(MainModule.MotorsLog);
			DMasks = new IpcDispMasks();

			MainModule.DispFLGREADY = true;
			MainModule.MotionCommand(13, DMasks);
		}

		/// <summary>
		/// Runs a type 3 target search on every Cups axis, waits for each to finish, reads its
		/// position and compares it with the stored reference. Within ResolutionCupsTollOk nothing
		/// changes, within ResolutionCupsWarning CupsResolution is rescaled, and beyond that a
		/// warning box appears. Each axis is logged, the parameters saved, and MotionCommand 14
		/// sent.
		/// </summary>
		public void AutoDetectFixedPosition()
		{
			IpcDispMasks DMasks;
			int SlaveCur;
			int Mask;

			MainModule.comReturn ComRet = default(MainModule.comReturn);
			byte[] m_StrReceive = null;
			MainModule.EndAll = false;

			MainModule.MaskSlave = 0;
			// The log is appended, never overwritten; the finally below closes the writer on every
			// path.
			StreamWriter sw = new StreamWriter(MainModule.MainFolder + "\\..\\System\\Plain\\LogBeltPrecision.txt", true);
			// Every early return inside the try still passes through the finally, but skips
			// SaveParameters and MotionCommand 14.
			try {

			// Each run starts with a timestamp line.
			sw.Write(DateAndTime.Now.ToString() + "\r\n");

			byte RefType;
			byte MaskBit;

			for (SlaveCur = 0; SlaveCur <= MainModule.SARails + MainModule.TRRails - 1; SlaveCur++) {

				if (MainModule.EndAll) {
					EmergencyStop();
					return;
				}

				// Search type 3 is used for every axis in this procedure.
				RefType = 3;
				MainModule.m_strToSend = CreaPacchetto(SlaveCur, MainModule.RtaCommand.cmdREMOTESTARTTARGET, 0, 0, 0, 0, 0, RefType);
				InviaSuSerialeRTA(ref m_StrReceive);
				ComRet = ReadResponseFromSend(ref m_StrReceive, SlaveCur, MainModule.RtaCommand.cmdREMOTESTARTTARGET, MainModule.MainParameters.PauseTime, MainModule.MainParameters.RetryCount);
				if ((ComRet != MainModule.comReturn.ComOk)) {
					MainModule.SerialError = true;
					return;
				}

				if (ComunicationStatus(ref m_StrReceive, 4) && ChkAlarm(SlaveCur + 1)) {
					EmergencyStop();
					return;
				}

				MainModule.m_strToSend = CreaPacchetto(SlaveCur, MainModule.RtaCommand.cmdSTART);
				InviaSuSerialeRTA(ref m_StrReceive);
				ComRet = ReadResponseFromSend(ref m_StrReceive, SlaveCur, MainModule.RtaCommand.cmdSTART, MainModule.MainParameters.PauseTime, MainModule.MainParameters.RetryCount);
				if ((ComRet != MainModule.comReturn.ComOk)) {
					MainModule.SerialError = true;
					return;
				}
				if (ComunicationStatus(ref m_StrReceive, 4) && ChkAlarm(SlaveCur + 1)) {
					EmergencyStop();
					return;
				}

				Mask = (int)MainModule.MaskSlave;
				MainModule.GetBitMask(SlaveCur, true, ref Mask);
				MainModule.MaskSlave = Mask;
			}
			MainModule.Sleep(100);

			while (MainModule.MaskSlave != 0) {

				for (SlaveCur = 0; SlaveCur <= MainModule.SARails + MainModule.TRRails - 1; SlaveCur++) {

					if (MainModule.EndAll) {
						EmergencyStop();
						return;
					}

					if (MainModule.GetBitInsideMask((int)SlaveCur, (int)MainModule.MaskSlave)) {
						MainModule.m_strToSend = CreaPacchetto(SlaveCur, MainModule.RtaCommand.cmdRDSTATUS);
						InviaSuSerialeRTA(ref m_StrReceive);
						ComRet = ReadResponseFromSend(ref m_StrReceive, SlaveCur, MainModule.RtaCommand.cmdRDSTATUS, MainModule.MainParameters.PauseTime, MainModule.MainParameters.RetryCount);
						if ((ComRet != MainModule.comReturn.ComOk)) {
							MainModule.SerialError = true;
							return;
						}


						if (ComunicationStatus(ref m_StrReceive, 4) && ChkAlarm(SlaveCur + 1)) {
							EmergencyStop();
							return;
						}

						// Tests byte 7 of the status reply directly against value 8, which is bit
						// 3 (1 << 3).
						MaskBit = 8;
						if ((MaskBit & m_StrReceive[7]) != 0) {
							Mask = (int)MainModule.MaskSlave;
							MainModule.GetBitMask(SlaveCur, false, ref Mask);
							MainModule.MaskSlave = Mask;
							MainModule.m_strToSend = CreaPacchetto(SlaveCur, MainModule.RtaCommand.cmdRDABSPOS);
							InviaSuSerialeRTA(ref m_StrReceive);
							ComRet = ReadResponseFromSend(ref m_StrReceive, SlaveCur, MainModule.RtaCommand.cmdRDABSPOS, MainModule.MainParameters.PauseTime, MainModule.MainParameters.RetryCount);
							if ((ComRet != MainModule.comReturn.ComOk)) {
								MainModule.SerialError = true;
								return;
							}


							if (ComunicationStatus(ref m_StrReceive, 4) && ChkAlarm(SlaveCur + 1)) {
								EmergencyStop();
								return;
							}
						}

					}
				}
			}

			MainModule.SaveAxesLog(MainModule.MotorsLog);



			// This loop needs MxQuoteAx updated by the RDABSPOS reads above for every axis.
			for (SlaveCur = 0; SlaveCur <= MainModule.SARails + MainModule.TRRails - 1; SlaveCur++) {

				// A zero reference means no run has stored one yet, so the current position
				// becomes the reference and no check is made.
				if (MainModule.MainParameters.CupsPositionFinalReference[SlaveCur] == 0) {
					MainModule.MainParameters.CupsPositionFinalReference[SlaveCur] = MainModule.MxQuoteAx[SlaveCur];
				}
				else {

					// Both distances are measured from the homing position. With homing 1000,
					// reference 200 and reading 201, Expected is 800 and Real 799.
					double ExpectedPosition = MainModule.MainParameters.CupsHoming[SlaveCur] - MainModule.MainParameters.CupsPositionFinalReference[SlaveCur];
					double RealPosition = MainModule.MainParameters.CupsHoming[SlaveCur] - MainModule.MxQuoteAx[SlaveCur];

					// With resolution 100, a difference of 1 inside the warning band gives
					// round(799 × 100 / 800, 4) = 99.875. An Expected of 0 makes the double
					// division give infinity or NaN rather than throw.
					if (System.Math.Abs(ExpectedPosition - RealPosition) <= MainModule.MainParameters.ResolutionCupsTollOk) {
						//Tutto ok Non faccio nulla se il cambio è minore della toll ok
					}
					else if (System.Math.Abs(ExpectedPosition - RealPosition) <= MainModule.MainParameters.ResolutionCupsWarning) {
						//Scalo la risoluzione se errore minore della zona di compensazione
						MainModule.MainParameters.CupsResolution[SlaveCur] = System.Math.Round((RealPosition * MainModule.MainParameters.CupsResolution[SlaveCur]) / ExpectedPosition, 4);
					}
					else {
						// The axis message number is 220+SlaveCur, so axis 0 uses "220-". Nothing
						// changes for that axis besides the warning.
						Interaction.MsgBox(MainModule.FWMessage((220 + SlaveCur).ToString().Trim() + "-") + " " + MainModule.FWMessage("297-Warning: è stato rilevata una precisione del posizionamento dei carrelli in Y superiore al consentito: eseguire un nuovo set point e, se il problema persiste, contattare l'assistenza"), MsgBoxStyle.Critical);
					}
				}

				// Travelled distance is the accumulated RunnedMeters divided by 1000 and rounded
				// to 3 decimals. The Tollerance field prints the measured position MxQuoteAx.
				sw.Write("Axe nr: " + (SlaveCur).ToString().Trim() + " date: " + DateAndTime.Now + "  Totale Meters: " + Conversions.ToString(Math.Round(MainModule.MotorsLog.RunnedMeters[SlaveCur] / 1000, 3)) + " Tollerance: " + (MainModule.MxQuoteAx[SlaveCur]).ToString().Trim() + " Resolution: " + MainModule.MainParameters.CupsResolution[SlaveCur].ToString().Trim() + "\r\n");

			}

			// Saves a new reference or rescaled resolution as well as parameters that did not
			// change.
			MainModule.SaveParameters();
			}
			finally {
				// Closes the log writer on every path out of the try.
				sw.Close();
			}

			// Reached only when no early return happened.
			DMasks = new IpcDispMasks();

			MainModule.DispFLGREADY = true;
			MainModule.MotionCommand(14, DMasks);
		}

		/// <summary>
		/// Checks a raw reply against slave SlaveRef. In simulation every reply is ComOk, and a
		/// null or empty array is comNoresponse. Otherwise the reply is copied 1-based into
		/// m_abInHexByte, its decimal bytes are written into strDebug, and the size byte, checksum
		/// and address are checked.
		/// </summary>
		private MainModule.comReturn VerifyResponseFromSendOk(ref byte[] m_StrReceive, int SlaveRef)
		{

			if ((MainModule.MainParameters.SerialSimulation)) {
				return MainModule.comReturn.ComOk;
			}


			if ((m_StrReceive == null)) {
				return MainModule.comReturn.comNoresponse;
			}

			int Tmp = 0;
			int i;

			var functionReturnValue = MainModule.comReturn.ComOk;

			// strDebug is cleared on every call, so it only holds the bytes of the last reply.
			MainModule.strDebug = "";
			if (m_StrReceive.Length == 0) {
				functionReturnValue = MainModule.comReturn.comNoresponse;
			}
			else {

				//	start byte | size byte | Exchange module address byte | ABSEN / INCEN Command | Data string | dummy data byte | LRC / CHECKSUM byte

				MainModule.m_abInHexByte = new byte[m_StrReceive.Length + 1];

				// Received byte k lands at index k+1, the same 1-based layout CreaPacchetto uses
				// for outgoing frames.
				for (i = 0; i <= m_StrReceive.Length - 1; i++) {
					MainModule.m_abInHexByte[i + 1] = m_StrReceive[i];
					MainModule.strDebug = MainModule.strDebug + "  " + MainModule.m_abInHexByte[i + 1].ToString().Trim();
				}

				// Sums every received byte except the last, including the size byte.
				for (i = 1; i <= m_StrReceive.Length - 1; i++) {
					Tmp = Tmp + MainModule.m_abInHexByte[i];
				}
				// Both tests use the non-short-circuit |. The first received byte must equal the
				// reply length and the last must equal the low byte of the sum: a 5-byte reply {5,
				// 3, 16, 1, c} needs c = 25.
				if (!(LoByte(Tmp) == MainModule.m_abInHexByte[m_StrReceive.Length]) | !(((int)MainModule.m_abInHexByte[1] == m_StrReceive.Length))) {
					functionReturnValue = MainModule.comReturn.comLRCError;
				}

				//Check address
				if ((int)MainModule.m_abInHexByte[2] != SlaveRef) {
					// Checked after the checksum, so a wrong address turns even a comLRCError into
					// comNoresponse.
					functionReturnValue = MainModule.comReturn.comNoresponse;
				}

			}

			return functionReturnValue;

		}

		/// <summary>
		/// Keeps the lowest 8 bits: 0x1234 gives 0x34 and 300 gives 44.
		/// </summary>
		public byte LoByte(long W)
		{
			byte functionReturnValue = (byte)((W & 255));

			return functionReturnValue;

		}

		/// <summary>
		/// Splits an int into four bytes, lowest first, through BitArray: 0x01020304 gives {04, 03,
		/// 02, 01} and -100 gives {9C, FF, FF, FF}.
		/// </summary>
		private System.Array InvertiBytes(int Value)
		{

			byte[] iArrayTemp;
			BitArray BitMap;

			BitMap = new BitArray(new int[] { Value });

			iArrayTemp = new byte[4];
			BitMap.CopyTo(iArrayTemp, 0);

			return iArrayTemp;

		}

		/// <summary>
		/// Builds a command frame for slave Addres into the shared MainModule.m_abOutHexByte and
		/// returns that same array. Index 0 stays 0. Byte 1 is the frame length NumData, byte 2 the
		/// address, byte 3 the command, then the payload, and byte NumData is the low byte of the
		/// sum of bytes 1 to NumData-1. A command with no case here leaves the array as it was, and
		/// that is what is returned.
		/// </summary>
		private object CreaPacchetto(int Addres, MainModule.RtaCommand cmd, int Dir = 0, float Vel = 0F, float Acc = 0F, float Dec = 0F, double Mov = 0, byte ProgNumBitNum = 0)
		{


			int CheckSum = 0;
			int i;
			int NumData;
			byte[] arrayOfBytes;
			double setpoint;


			// Address, command and one-byte payload fields go through Convert.ToByte, so a value
			// outside 0–255 throws OverflowException.
			switch (cmd) {
				case MainModule.RtaCommand.cmdSETPOSLIMIT:
				case MainModule.RtaCommand.cmdSETNEGLIMIT:
				case MainModule.RtaCommand.cmdPRESET:
					// Length 8: the payload is the 4-byte impulse count of Mov.
					NumData = 8;
					MainModule.m_abOutHexByte = new byte[NumData + 1];
					MainModule.m_abOutHexByte[1] = Convert.ToByte(NumData);
					MainModule.m_abOutHexByte[2] = Convert.ToByte(Addres);
					MainModule.m_abOutHexByte[3] = Convert.ToByte(cmd);
					// Mov in millimetres becomes impulses with the slave's resolution before the
					// byte split: 12.5 mm at 100 impulses/mm becomes 1250.
					arrayOfBytes = (byte[])InvertiBytes(Convert.ToInt32(System.Math.Round(mmToImpulse(Mov, Addres))));
					MainModule.m_abOutHexByte[4] = arrayOfBytes[0];
					MainModule.m_abOutHexByte[5] = arrayOfBytes[1];
					MainModule.m_abOutHexByte[6] = arrayOfBytes[2];
					MainModule.m_abOutHexByte[7] = arrayOfBytes[3];
					for (i = 1; i <= NumData - 1; i++) {
						CheckSum = Convert.ToInt32(CheckSum + MainModule.m_abOutHexByte[i]);
					}
					MainModule.m_abOutHexByte[NumData] = LoByte(CheckSum);
					break;

				// Length 6: only the low 16 bits of the rounded speed are sent.
				case MainModule.RtaCommand.cmdSETVEL:
					NumData = 6;
					MainModule.m_abOutHexByte = new byte[NumData + 1];
					MainModule.m_abOutHexByte[1] = Convert.ToByte(NumData);
					MainModule.m_abOutHexByte[2] = Convert.ToByte(Addres);
					MainModule.m_abOutHexByte[3] = Convert.ToByte(cmd);
					arrayOfBytes = (byte[])InvertiBytes(Convert.ToInt32(System.Math.Round((double)Vel)));
					MainModule.m_abOutHexByte[4] = arrayOfBytes[0];
					MainModule.m_abOutHexByte[5] = arrayOfBytes[1];
					for (i = 1; i <= NumData - 1; i++) {
						CheckSum = Convert.ToInt32(CheckSum + MainModule.m_abOutHexByte[i]);
					}
					MainModule.m_abOutHexByte[NumData] = LoByte(CheckSum);
					break;

				// Acceleration and deceleration each occupy one byte, so rounded values above 255
				// throw.
				case MainModule.RtaCommand.cmdSETACC:
					NumData = 6;
					MainModule.m_abOutHexByte = new byte[NumData + 1];
					MainModule.m_abOutHexByte[1] = Convert.ToByte(NumData);
					MainModule.m_abOutHexByte[2] = Convert.ToByte(Addres);
					MainModule.m_abOutHexByte[3] = Convert.ToByte(cmd);
					MainModule.m_abOutHexByte[4] = Convert.ToByte(System.Math.Round((double)Acc));
					MainModule.m_abOutHexByte[5] = Convert.ToByte(System.Math.Round((double)Dec));
					for (i = 1; i <= NumData - 1; i++) {
						CheckSum = Convert.ToInt32(CheckSum + MainModule.m_abOutHexByte[i]);
					}
					MainModule.m_abOutHexByte[NumData] = LoByte(CheckSum);
					break;

				// Length 10: direction byte, 16-bit speed, one byte each for acceleration and
				// deceleration, then a zero byte.
				case MainModule.RtaCommand.cmdSCAN:
					NumData = 10;
					MainModule.m_abOutHexByte = new byte[NumData + 1];
					MainModule.m_abOutHexByte[1] = Convert.ToByte(NumData);
					MainModule.m_abOutHexByte[2] = Convert.ToByte(Addres);
					MainModule.m_abOutHexByte[3] = Convert.ToByte(cmd);
					MainModule.m_abOutHexByte[4] = Convert.ToByte(Dir);
					arrayOfBytes = (byte[])InvertiBytes(Convert.ToInt32(System.Math.Round((double)Vel)));
					MainModule.m_abOutHexByte[5] = arrayOfBytes[0];
					MainModule.m_abOutHexByte[6] = arrayOfBytes[1];
					MainModule.m_abOutHexByte[7] = Convert.ToByte(System.Math.Round((double)Acc));
					MainModule.m_abOutHexByte[8] = Convert.ToByte(System.Math.Round((double)Dec));
					MainModule.m_abOutHexByte[9] = 0;
					for (i = 1; i <= NumData - 1; i++) {
						CheckSum = Convert.ToInt32(CheckSum + MainModule.m_abOutHexByte[i]);
					}
					MainModule.m_abOutHexByte[NumData] = LoByte(CheckSum);
					break;

				// Length 15: 16-bit speed, acceleration, deceleration, 4-byte impulse distance and
				// three zero bytes.
				case MainModule.RtaCommand.cmdMOVINC:
					NumData = 15;
					MainModule.m_abOutHexByte = new byte[NumData + 1];
					MainModule.m_abOutHexByte[1] = Convert.ToByte(NumData);
					MainModule.m_abOutHexByte[2] = Convert.ToByte(Addres);
					MainModule.m_abOutHexByte[3] = Convert.ToByte(cmd);
					arrayOfBytes = (byte[])InvertiBytes(Convert.ToInt32(System.Math.Round((double)Vel)));
					MainModule.m_abOutHexByte[4] = arrayOfBytes[0];
					MainModule.m_abOutHexByte[5] = arrayOfBytes[1];
					MainModule.m_abOutHexByte[6] = Convert.ToByte(System.Math.Round((double)Acc));
					MainModule.m_abOutHexByte[7] = Convert.ToByte(System.Math.Round((double)Dec));
					// The travel counter grows by |Mov| when the frame is built, whether or not it
					// is later sent.
					MainModule.MotorsLog.RunnedMeters[Addres] = MainModule.MotorsLog.RunnedMeters[Addres] + System.Math.Abs(Mov);
					arrayOfBytes = (byte[])InvertiBytes(Convert.ToInt32(System.Math.Round(mmToImpulse(Mov, Addres))));
					MainModule.m_abOutHexByte[8] = arrayOfBytes[0];
					MainModule.m_abOutHexByte[9] = arrayOfBytes[1];
					MainModule.m_abOutHexByte[10] = arrayOfBytes[2];
					MainModule.m_abOutHexByte[11] = arrayOfBytes[3];
					MainModule.m_abOutHexByte[12] = 0;
					MainModule.m_abOutHexByte[13] = 0;
					MainModule.m_abOutHexByte[14] = 0;
					for (i = 1; i <= NumData - 1; i++) {
						CheckSum = Convert.ToInt32(CheckSum + MainModule.m_abOutHexByte[i]);
					}
					MainModule.m_abOutHexByte[NumData] = LoByte(CheckSum);
					break;

				// Same layout as MOVINC, but Mov is an absolute position.
				case MainModule.RtaCommand.cmdMOVABS:
					NumData = 15;
					MainModule.m_abOutHexByte = new byte[NumData + 1];
					MainModule.m_abOutHexByte[1] = Convert.ToByte(NumData);
					MainModule.m_abOutHexByte[2] = Convert.ToByte(Addres);
					MainModule.m_abOutHexByte[3] = Convert.ToByte(cmd);
					arrayOfBytes = (byte[])InvertiBytes(Convert.ToInt32(System.Math.Round((double)Vel)));
					MainModule.m_abOutHexByte[4] = arrayOfBytes[0];
					MainModule.m_abOutHexByte[5] = arrayOfBytes[1];
					MainModule.m_abOutHexByte[6] = Convert.ToByte(System.Math.Round((double)Acc));
					MainModule.m_abOutHexByte[7] = Convert.ToByte(System.Math.Round((double)Dec));
					// Travel for an absolute move is the distance from the cached position:
					// MxQuoteAx 300 and Mov 250 add 50.
					MainModule.MotorsLog.RunnedMeters[Addres] = MainModule.MotorsLog.RunnedMeters[Addres] + System.Math.Abs(MainModule.MxQuoteAx[Addres] - Mov);
					arrayOfBytes = (byte[])InvertiBytes(Convert.ToInt32(System.Math.Round(mmToImpulse(Mov, Addres))));
					MainModule.m_abOutHexByte[8] = arrayOfBytes[0];
					MainModule.m_abOutHexByte[9] = arrayOfBytes[1];
					MainModule.m_abOutHexByte[10] = arrayOfBytes[2];
					MainModule.m_abOutHexByte[11] = arrayOfBytes[3];
					MainModule.m_abOutHexByte[12] = 0;
					MainModule.m_abOutHexByte[13] = 0;
					MainModule.m_abOutHexByte[14] = 0;
					for (i = 1; i <= NumData - 1; i++) {
						CheckSum = Convert.ToInt32(CheckSum + MainModule.m_abOutHexByte[i]);
					}
					MainModule.m_abOutHexByte[NumData] = LoByte(CheckSum);
					break;

				// Length 14: homing frame carrying a mode byte, two speed bytes, a 16-bit offset
				// and a 4-byte homing position.
				case MainModule.RtaCommand.cmdORGMOV:
					NumData = 14;
					MainModule.m_abOutHexByte = new byte[NumData + 1];
					MainModule.m_abOutHexByte[1] = Convert.ToByte(NumData);
					MainModule.m_abOutHexByte[2] = Convert.ToByte(Addres);
					MainModule.m_abOutHexByte[3] = Convert.ToByte(cmd);
					// Dir 1 writes 17 and any other value writes 1.
					if (Dir == 1) {
						MainModule.m_abOutHexByte[4] = 17;
					}
					else {
						MainModule.m_abOutHexByte[4] = 1;
					}
					// The speed goes in as a single byte, so a VelToRPM result above 255 throws
					// here.
					MainModule.m_abOutHexByte[5] = Convert.ToByte(System.Math.Round((double)Vel));
					// Second speed byte: VelToRPM(1) gives 20 for a Cups slave (1000/50) and 91
					// for a rail slave (1000/11 = 90.9).
					MainModule.m_abOutHexByte[6] = Convert.ToByte(VelToRPM(1, Addres));
					// Cups slaves share OffsetCupsSetPoint. For rails, the slave right after the
					// Cups ones takes the Lh offset and the next one the Rh offset; only the low
					// 16 bits of the impulses are sent.
					if (Addres < MainModule.SARails + MainModule.TRRails) {
						arrayOfBytes = (byte[])InvertiBytes(Convert.ToInt32(System.Math.Round(mmToImpulse(MainModule.MainParameters.OffsetCupsSetPoint, Addres))));
					}
					else {
						setpoint = MainModule.MainParameters.OffsetLhSetPoint;
						if ((Addres == MainModule.SARails + MainModule.TRRails + 1)) {
							setpoint = MainModule.MainParameters.OffsetRhSetpoint;
						}
						arrayOfBytes = (byte[])InvertiBytes(Convert.ToInt32(System.Math.Round(mmToImpulse(setpoint, Addres))));
					}
					MainModule.m_abOutHexByte[7] = arrayOfBytes[0];
					MainModule.m_abOutHexByte[8] = arrayOfBytes[1];
					MainModule.m_abOutHexByte[9] = 0;
					// The homing position uses the same Lh and Rh choice, and the travel counter
					// adds the distance from the cached position to it.
					if (Addres < MainModule.SARails + MainModule.TRRails) {
						arrayOfBytes = (byte[])InvertiBytes(Convert.ToInt32(System.Math.Round(mmToImpulse(MainModule.MainParameters.CupsHoming[Addres], Addres))));
						MainModule.MotorsLog.RunnedMeters[Addres] = MainModule.MotorsLog.RunnedMeters[Addres] + System.Math.Abs(MainModule.MxQuoteAx[Addres] - MainModule.MainParameters.CupsHoming[Addres]);
					}
					else {
						setpoint = MainModule.MainParameters.HomingLhSetPoint;
						if (Addres == MainModule.SARails + MainModule.TRRails + 1) {
							setpoint = MainModule.MainParameters.HomingRhSetpoint;
						}
						arrayOfBytes = (byte[])InvertiBytes(Convert.ToInt32(System.Math.Round(mmToImpulse(setpoint, Addres))));
						MainModule.MotorsLog.RunnedMeters[Addres] = MainModule.MotorsLog.RunnedMeters[Addres] + System.Math.Abs(MainModule.MxQuoteAx[Addres] - setpoint);
					}
					MainModule.m_abOutHexByte[10] = arrayOfBytes[0];
					MainModule.m_abOutHexByte[11] = arrayOfBytes[1];
					MainModule.m_abOutHexByte[12] = arrayOfBytes[2];
					MainModule.m_abOutHexByte[13] = arrayOfBytes[3];
					for (i = 1; i <= NumData - 1; i++) {
						CheckSum = Convert.ToInt32(CheckSum + MainModule.m_abOutHexByte[i]);
					}
					MainModule.m_abOutHexByte[NumData] = LoByte(CheckSum);
					break;

				// Length 6: a fixed 1 then ProgNumBitNum, which callers fill with the search type.
				case MainModule.RtaCommand.cmdREMOTESTARTTARGET:
					NumData = 6;
					MainModule.m_abOutHexByte = new byte[NumData + 1];
					MainModule.m_abOutHexByte[1] = Convert.ToByte(NumData);
					MainModule.m_abOutHexByte[2] = Convert.ToByte(Addres);
					MainModule.m_abOutHexByte[3] = Convert.ToByte(cmd);
					MainModule.m_abOutHexByte[4] = 0x1;
					MainModule.m_abOutHexByte[5] = ProgNumBitNum;
					for (i = 1; i <= NumData - 1; i++) {
						CheckSum = Convert.ToInt32(CheckSum + MainModule.m_abOutHexByte[i]);
					}
					MainModule.m_abOutHexByte[NumData] = LoByte(CheckSum);
					break;

				// Length 5: ProgNumBitNum is the only payload byte.
				case MainModule.RtaCommand.cmdBITOUT:
					NumData = 5;
					MainModule.m_abOutHexByte = new byte[NumData + 1];
					MainModule.m_abOutHexByte[1] = Convert.ToByte(NumData);
					MainModule.m_abOutHexByte[2] = Convert.ToByte(Addres);
					MainModule.m_abOutHexByte[3] = Convert.ToByte(cmd);
					MainModule.m_abOutHexByte[4] = ProgNumBitNum;
					for (i = 1; i <= NumData - 1; i++) {
						CheckSum = Convert.ToInt32(CheckSum + MainModule.m_abOutHexByte[i]);
					}
					MainModule.m_abOutHexByte[NumData] = LoByte(CheckSum);
					break;

				// Commands without payload share the 4-byte frame: length, address, command,
				// checksum.
				case MainModule.RtaCommand.cmdSAVEPARAM:
				case MainModule.RtaCommand.cmdSTOPSCAN:
				case MainModule.RtaCommand.cmdALMCLR:
				case MainModule.RtaCommand.cmdStop:
				case MainModule.RtaCommand.cmdClearStop:
				case MainModule.RtaCommand.cmdSTART:
				case MainModule.RtaCommand.cmdRDSTATUS:
				case MainModule.RtaCommand.cmdRDABSPOS:
				case MainModule.RtaCommand.cmdRDALARMCODE:
					NumData = 4;
					MainModule.m_abOutHexByte = new byte[NumData + 1];
					MainModule.m_abOutHexByte[1] = Convert.ToByte(NumData);
					MainModule.m_abOutHexByte[2] = Convert.ToByte(Addres);
					MainModule.m_abOutHexByte[3] = Convert.ToByte(cmd);
					for (i = 1; i <= NumData - 1; i++) {
						CheckSum = Convert.ToInt32(CheckSum + MainModule.m_abOutHexByte[i]);
					}
					MainModule.m_abOutHexByte[NumData] = LoByte(CheckSum);
					break;

			}
			// The caller stores this array in m_strToSend. The next call rebuilds the shared
			// array, so each frame must be sent before another is built.
			return MainModule.m_abOutHexByte;

		}



		/// <summary>
		/// Frame builder for the synchronised commands. cmd1 picks the frame type; for the
		/// store-sync type cmd names the stored move, and the speed and accelerations take one byte
		/// each. The start, stop, clear-stop and read commands give the same 4-byte frame as
		/// CreaPacchetto. Any other combination leaves the shared array unchanged.
		/// </summary>
		private object CreaPacchettoSync(int Addres, MainModule.RtaCommand cmd1, double Point, MainModule.RtaCommand cmd = 0, int Dir = 0, float Vel = 0F, float Acc = 0F, float Dec = 0F, double Mov = 0)
		{


			int CheckSum = 0;
			int i;
			int NumData;
			string sI_Buff;
			int sI_L;

			switch (cmd1) {
				case MainModule.RtaCommand.cmd1STORESYNC:

					switch (cmd) {
						case MainModule.RtaCommand.cmdMOVINC:
						case MainModule.RtaCommand.cmdMOVABS:
							NumData = 16;
							MainModule.m_abOutHexByte = new byte[NumData + 1];
							MainModule.m_abOutHexByte[1] = Convert.ToByte(NumData);
							MainModule.m_abOutHexByte[2] = Convert.ToByte(Addres);
							MainModule.m_abOutHexByte[3] = Convert.ToByte(cmd1);
							MainModule.m_abOutHexByte[4] = 0;
							MainModule.m_abOutHexByte[5] = Convert.ToByte(cmd);
							MainModule.m_abOutHexByte[6] = Convert.ToByte(System.Math.Round((double)Vel));
							MainModule.m_abOutHexByte[7] = Convert.ToByte(System.Math.Round((double)Acc));
							MainModule.m_abOutHexByte[8] = Convert.ToByte(System.Math.Round((double)Dec));
							// Mov goes in as a raw number, not impulses. Conversion.Hex rounds it
							// and the string is left-padded to 8 digits, so 4660 becomes
							// "00001234".
							sI_Buff = Conversion.Hex(Mov);
							sI_L = Strings.Len(sI_Buff);
							for (i = 1; i <= 8 - sI_L; i++) {
								sI_Buff = "0" + sI_Buff;
							}
							i = 0;

							// Takes the last two hex digits each turn and drops them, filling
							// bytes 9–12 lowest first: "00001234" gives 34, 12, 00, 00. A negative
							// value gives 16 hex digits, and only the lowest four bytes are used.
							do {
								sI_L = Strings.Len(sI_Buff);
								MainModule.m_abOutHexByte[9 + i] = Conversions.ToByte("&H" + Strings.Left(Strings.Right(sI_Buff, 2), 1) + Strings.Right(sI_Buff, 1));
								sI_Buff = Strings.Left(sI_Buff, sI_L - 2);
								i = i + 1;
							} while ((i <= 3));

							MainModule.m_abOutHexByte[13] = 0;
							MainModule.m_abOutHexByte[14] = 0;
							MainModule.m_abOutHexByte[15] = 0;
							for (i = 1; i <= NumData - 1; i++) {
								CheckSum = Convert.ToInt32(CheckSum + MainModule.m_abOutHexByte[i]);
							}
							MainModule.m_abOutHexByte[NumData] = LoByte(CheckSum);
							break;


						default:
							break;

					}
					break;

				// For 4-byte frames NumData is 4, so writing the checksum at index 4 matches the
				// common layout.
				case MainModule.RtaCommand.cmdSTART:
					NumData = 4;
					MainModule.m_abOutHexByte = new byte[NumData + 1];
					MainModule.m_abOutHexByte[1] = Convert.ToByte(NumData);
					MainModule.m_abOutHexByte[2] = Convert.ToByte(Addres);
					MainModule.m_abOutHexByte[3] = Convert.ToByte(cmd1);
					for (i = 1; i <= NumData - 1; i++) {
						CheckSum = Convert.ToInt32(CheckSum + MainModule.m_abOutHexByte[i]);
					}
					MainModule.m_abOutHexByte[4] = LoByte(CheckSum);

					break;

				case MainModule.RtaCommand.cmdStop:
					NumData = 4;
					MainModule.m_abOutHexByte = new byte[NumData + 1];
					MainModule.m_abOutHexByte[1] = Convert.ToByte(NumData);
					MainModule.m_abOutHexByte[2] = Convert.ToByte(Addres);
					MainModule.m_abOutHexByte[3] = Convert.ToByte(cmd1);
					for (i = 1; i <= NumData - 1; i++) {
						CheckSum = Convert.ToInt32(CheckSum + MainModule.m_abOutHexByte[i]);
					}
					MainModule.m_abOutHexByte[4] = LoByte(CheckSum);

					break;

				case MainModule.RtaCommand.cmdClearStop:
					NumData = 4;
					MainModule.m_abOutHexByte = new byte[NumData + 1];
					MainModule.m_abOutHexByte[1] = Convert.ToByte(NumData);
					MainModule.m_abOutHexByte[2] = Convert.ToByte(Addres);
					MainModule.m_abOutHexByte[3] = Convert.ToByte(cmd1);
					for (i = 1; i <= NumData - 1; i++) {
						CheckSum = Convert.ToInt32(CheckSum + MainModule.m_abOutHexByte[i]);
					}
					MainModule.m_abOutHexByte[4] = LoByte(CheckSum);

					break;

				case MainModule.RtaCommand.cmdRDSTATUS:
					NumData = 4;
					MainModule.m_abOutHexByte = new byte[NumData + 1];
					MainModule.m_abOutHexByte[1] = Convert.ToByte(NumData);
					MainModule.m_abOutHexByte[2] = Convert.ToByte(Addres);
					MainModule.m_abOutHexByte[3] = Convert.ToByte(cmd1);
					for (i = 1; i <= NumData - 1; i++) {
						CheckSum = Convert.ToInt32(CheckSum + MainModule.m_abOutHexByte[i]);
					}
					MainModule.m_abOutHexByte[4] = LoByte(CheckSum);

					break;

				case MainModule.RtaCommand.cmdRDABSPOS:
					NumData = 4;
					MainModule.m_abOutHexByte = new byte[NumData + 1];
					MainModule.m_abOutHexByte[1] = Convert.ToByte(NumData);
					MainModule.m_abOutHexByte[2] = Convert.ToByte(Addres);
					MainModule.m_abOutHexByte[3] = Convert.ToByte(cmd1);
					for (i = 1; i <= NumData - 1; i++) {
						CheckSum = Convert.ToInt32(CheckSum + MainModule.m_abOutHexByte[i]);
					}
					MainModule.m_abOutHexByte[4] = LoByte(CheckSum);

					break;

				case MainModule.RtaCommand.cmdRDALARMCODE:
					NumData = 4;
					MainModule.m_abOutHexByte = new byte[NumData + 1];
					MainModule.m_abOutHexByte[1] = Convert.ToByte(NumData);
					MainModule.m_abOutHexByte[2] = Convert.ToByte(Addres);
					MainModule.m_abOutHexByte[3] = Convert.ToByte(cmd1);
					for (i = 1; i <= NumData - 1; i++) {
						CheckSum = Convert.ToInt32(CheckSum + MainModule.m_abOutHexByte[i]);
					}
					MainModule.m_abOutHexByte[4] = LoByte(CheckSum);

					break;
			}

			return MainModule.m_abOutHexByte;


		}

		/// <summary>
		/// Converts millimetres to impulses and rounds half to even. Cups slaves use their own
		/// CupsResolution entry, rail slaves the shared ResolutionRails. At 100 impulses/mm, 12.345
		/// mm gives 1234.5 and then 1234.
		/// </summary>
		private double mmToImpulse(double mm, int addslave)
		{
			double functionReturnValue;
			if (addslave <= MainModule.SARails + MainModule.TRRails - 1) {
				functionReturnValue = System.Math.Round(mm * MainModule.MainParameters.CupsResolution[addslave]);
			}
			else {
				functionReturnValue = System.Math.Round(mm * MainModule.MainParameters.ResolutionRails);
			}
			return functionReturnValue;


		}

		/// <summary>
		/// Scales speed by 1000/50 for Cups slaves and 1000/11 for rails: a speed of 2.5 gives 50
		/// for a Cups slave and 227 for a rail.
		/// </summary>
		private int VelToRPM(double Vel, int addslave)
		{
			int functionReturnValue;
			if (addslave <= MainModule.SARails + MainModule.TRRails - 1) {
				functionReturnValue = Convert.ToInt32(System.Math.Round(System.Math.Round(Vel * 1000 / 50)));
			}
			else {
				functionReturnValue = Convert.ToInt32(System.Math.Round(System.Math.Round(Vel * 1000 / 11)));
			}

			return functionReturnValue;

		}

		/// <summary>
		/// Rounds half to even: 7.5 gives 8 and 6.5 gives 6.
		/// </summary>
		private int AccToUnit(float Acc)
		{
			int sI_Acc2 = Convert.ToInt32(System.Math.Round(System.Math.Round((double)Acc)));

			return sI_Acc2;

		}

		/// <summary>
		/// Sends Stop and then ClearStop to address 255 instead of a single slave, so the drives
		/// are halted and again able to take commands. The replies are read but not tested.
		/// </summary>
		public void EmergencyStop()
		{
			byte[] m_StrReceive = null;

			MainModule.m_strToSend = CreaPacchetto(255, MainModule.RtaCommand.cmdStop);
			InviaSuSerialeRTA(ref m_StrReceive);
			ReadResponseFromSend(ref m_StrReceive, 255, MainModule.RtaCommand.cmdStop, MainModule.MainParameters.PauseTime, MainModule.MainParameters.RetryCount);
			MainModule.m_strToSend = CreaPacchetto(255, MainModule.RtaCommand.cmdClearStop);
			InviaSuSerialeRTA(ref m_StrReceive);
			ReadResponseFromSend(ref m_StrReceive, 255, MainModule.RtaCommand.cmdClearStop, MainModule.MainParameters.PauseTime, MainModule.MainParameters.RetryCount);
		}

		/// <summary>
		/// Same Stop then ClearStop sequence, but framed by CreaPacchettoSync. The resulting frames
		/// match those of EmergencyStop.
		/// </summary>
		private void EmergencyStopSync(int NumSlave)
		{
			int SlaveCur;
			byte[] m_StrReceive = null;

			SlaveCur = 255;
			MainModule.m_strToSend = CreaPacchettoSync(SlaveCur, MainModule.RtaCommand.cmdStop, 0);
			InviaSuSerialeRTA(ref m_StrReceive);
			ReadResponseFromSend(ref m_StrReceive, SlaveCur, MainModule.RtaCommand.cmdStop, MainModule.MainParameters.PauseTime, MainModule.MainParameters.RetryCount);
			MainModule.m_strToSend = CreaPacchettoSync(SlaveCur, MainModule.RtaCommand.cmdClearStop, 0);
			InviaSuSerialeRTA(ref m_StrReceive);
			ReadResponseFromSend(ref m_StrReceive, SlaveCur, MainModule.RtaCommand.cmdClearStop, MainModule.MainParameters.PauseTime, MainModule.MainParameters.RetryCount);
		}

		/// <summary>
		/// Outside start and reference runs, clears the alarms of every slave through mRTAObj and
		/// then selects axis 1 again. The result is false if any slave failed, but every slave is
		/// still tried. During a start or reference run nothing is sent and the result is true.
		/// </summary>
		public bool ClearAllarms()
		{

			bool functionReturnValue = true;

			if (!MainModule.InStart & !MainModule.InRef) {

				for (int i = 1; i <= MainModule.SARails + MainModule.TRRails + MainModule.NUMSEMIAREE; i++) {

					// AlarmClear is reached by name on mRTAObj with 1-based slave numbers.
					if (!Conversions.ToBoolean(Interaction.CallByName(MainModule.mRTAObj, "AlarmClear", CallType.Get, i))) {
						functionReturnValue = false;
					}
				}
				// The AlarmClear calls move AddressSlave, so the selection is reset to axis 1
				// afterwards.
				MainModule.AddressSlave = 0;
				MainModule.mRTAObj.GetType().InvokeMember("cmdSelAxRTA", BindingFlags.InvokeMethod, null, MainModule.mRTAObj, new object[] { MainModule.AddressSlave + 1 });
			}

			return functionReturnValue;

		}

		/// <summary>
		/// Clears the alarm of the 1-based slave NumSlave and updates its button. A ComOk reply
		/// with bit 4 clear resets ServoInAllarm, selects the slave and returns true. With bit 4
		/// set ChkAlarm runs and false is returned. Any other reply marks the button red and the
		/// servo in alarm.
		/// </summary>
		public bool AlarmClear(int NumSlave)
		{

			bool functionReturnValue = true;
			MainModule.comReturn ComRet = default(MainModule.comReturn);
			byte[] m_StrReceive = null;

			MainModule.m_strToSend = CreaPacchetto(NumSlave - 1, MainModule.RtaCommand.cmdALMCLR);
			InviaSuSerialeRTA(ref m_StrReceive);

			ComRet = ReadResponseFromSend(ref m_StrReceive, (NumSlave - 1), MainModule.RtaCommand.cmdALMCLR, MainModule.MainParameters.PauseTime, MainModule.MainParameters.RetryCount);
			if(ComRet == MainModule.comReturn.ComOk){

                // The button shows yellow and OK first. When bit 4 is set, ChkAlarm then
                // overwrites both with red and the alarm label.
                MainModule.GetButtonAxe(NumSlave).BackColor = System.Drawing.Color.Yellow;
				// The message number is 219+NumSlave, so slave 2 uses "221-".
				MainModule.MainForm.SetButtonText(MainModule.GetButtonAxe(NumSlave), MainModule.FWMessage((219 + NumSlave).ToString().Trim() + "-") + " " + "OK");


				// Bit 4 of the ALMCLR reply decides whether the alarm is gone.
				if (!ComunicationStatus(ref m_StrReceive, 4)) {
					MainModule.set_ServoInAllarm(NumSlave - 1, false);

					MainModule.AddressSlave = NumSlave - 1;
				}
				else {
					ChkAlarm(NumSlave);
					functionReturnValue = false;
				}
			}
			else
			 {
				// A failed exchange is shown as an alarm too, so the motion loops treat this servo
				// as in alarm.
				MainModule.GetButtonAxe(NumSlave).BackColor = System.Drawing.Color.Red;
                MainModule.set_ServoInAllarm(NumSlave - 1, true);
                MainModule.MainForm.SetButtonText(MainModule.GetButtonAxe(NumSlave), MainModule.FWMessage((219 + NumSlave).ToString().Trim() + "-") + " " + "Comunication Not OK");

				functionReturnValue = false;
			}

			return functionReturnValue;

		}

		/// <summary>
		/// Left-pads a one-character value with "0": "F" becomes "0F" and "1A" is returned as it
		/// is.
		/// </summary>
		public string HexToByte(object num)
		{

			if (Strings.Len(num) < 2) {
				return "0" + Conversions.ToString(num);
			}
			else {
				return Conversions.ToString(num);
			}

		}




		/// <summary>
		/// Appends strDebug and a line break to DebugTX.txt in MainFolder, opening and closing the
		/// file on every call.
		/// </summary>
		private void DebugFileRX(string strDebug)
		{
			string sI_DebugFilePath;
			StreamWriter objFSO;



			sI_DebugFilePath = MainModule.MainFolder + @"\DebugTX.txt";

			objFSO = new StreamWriter(sI_DebugFilePath, true);


			objFSO.Write(strDebug + "\r\n");

			objFSO.Close();

		}



		/// <summary>
		/// Homes every slave with an ORGMOV frame at set-point speed, then polls them round-robin
		/// until each reports amplifier status 64 or InPos, setting MxQuoteAx to its homing value.
		/// A serial failure sets SerialError and reports the 1-based slave in TCerror; EndAll stops
		/// everything with TCerror 0. Slaves are 1-based here and addressed as SlaveCur-1.
		/// </summary>
		public void SetPointMotoriPosizionamento(ref bool Success, ref int TCerror)
		{

			int SlaveCur;
			MainModule.comReturn ComRet = default(MainModule.comReturn);
			byte[] m_StrReceive = null;
			int Mask;

			MainModule.MaskSlave = 0;
			MainModule.EndAll = false;

			for (SlaveCur = 1; SlaveCur <= MainModule.SARails + MainModule.TRRails + MainModule.NUMSEMIAREE; SlaveCur++) {
				System.Windows.Forms.Application.DoEvents();

				if (MainModule.EndAll) {
					EmergencyStop();
					Success = false;
					TCerror = 0;
					return;
				}


				if (SlaveCur <= MainModule.SARails + MainModule.TRRails) {

					// A positive set point gives direction 0 and a negative one 1; CreaPacchetto
					// turns direction 1 into mode byte 17.
					int Direct = MainModule.MainParameters.PositiveSetPointCups == true ? 0 : 1;
					// The set-point speed must convert to at most 255 because the frame stores it
					// in one byte: a Cups speed of 5 gives 100, while a rail speed of 3 gives 273
					// and throws.
					MainModule.m_strToSend = CreaPacchetto(SlaveCur - 1, MainModule.RtaCommand.cmdORGMOV, Direct, VelToRPM(MainModule.MainParameters.VelSetPointCups, SlaveCur - 1), 0F, 0F, 0);

				}
				else {

					int Direct;
					// The first rail slave, SARails+TRRails+1, uses the Lh direction and every
					// later one the Rh direction.
					if (SlaveCur == MainModule.SARails + MainModule.TRRails + 1) {
						Direct = MainModule.MainParameters.PositiveSetPointRailLh == true ? 0 : 1;
					}
					else {
						Direct = MainModule.MainParameters.PositiveSetPointRailRh == true ? 0 : 1;
					}

					MainModule.m_strToSend = CreaPacchetto(SlaveCur - 1, MainModule.RtaCommand.cmdORGMOV, Direct, VelToRPM(MainModule.MainParameters.VelSetPointRails, SlaveCur - 1), 0F, 0F, 0);
				}
					InviaSuSerialeRTA(ref m_StrReceive);

					ComRet = ReadResponseFromSend(ref m_StrReceive, SlaveCur - 1, MainModule.RtaCommand.cmdORGMOV, MainModule.MainParameters.PauseTime, MainModule.MainParameters.RetryCount);
				if ((ComRet != MainModule.comReturn.ComOk)) {
					MainModule.SerialError = true;
					Success = false;
					TCerror = SlaveCur;
					return;
				}
				Mask = (int)MainModule.MaskSlave;
				// The mask bit is the 1-based SlaveCur, unlike GoToSetpoint, which uses 0-based
				// bits.
				MainModule.GetBitMask(SlaveCur, true, ref Mask);
				MainModule.MaskSlave = Mask;
			}

			// Polls slaves 1, 2, … N and wraps back to 1, including slaves already done, until the
			// mask is empty. There is no timeout besides EndAll and the failure returns.
			SlaveCur = 1;
			do {
				System.Windows.Forms.Application.DoEvents();

				if (MainModule.EndAll) {
					EmergencyStop();
					Success = false;
					TCerror = 0;
					return;
				}

				MainModule.m_strToSend = CreaPacchetto(SlaveCur - 1, MainModule.RtaCommand.cmdRDSTATUS);
				InviaSuSerialeRTA(ref m_StrReceive);

				ComRet = ReadResponseFromSend(ref m_StrReceive, SlaveCur - 1, MainModule.RtaCommand.cmdRDSTATUS, MainModule.MainParameters.PauseTime, MainModule.MainParameters.RetryCount);
				if (ComRet != MainModule.comReturn.ComOk) {
					MainModule.SerialError = true;
					Success = false;
					TCerror = SlaveCur;
					return;
				}
				// ChkAlarm already takes the 1-based number here, so SlaveCur is passed as it is.
				if (ComunicationStatus(ref m_StrReceive, 4) && ChkAlarm(SlaveCur)) {
					EmergencyStop();
					Success = false;
					TCerror = SlaveCur;
					return;
				}

				// Arrival is judged by AmplifierStatus with 64, or by InPos, which unlike the
				// other wait loops is not cleared here.
				if ((AmplifierStatus(ref m_StrReceive, 64) | MainModule.InPos)) {
					Mask = (int)MainModule.MaskSlave;
					MainModule.GetBitMask(SlaveCur, false, ref Mask);
					MainModule.MaskSlave = Mask;

					MainModule.m_strToSend = CreaPacchetto(MainModule.AddressSlave, MainModule.RtaCommand.cmdRDABSPOS);
					InviaSuSerialeRTA(ref m_StrReceive);

					ReadResponseFromSend(ref m_StrReceive, MainModule.AddressSlave, MainModule.RtaCommand.cmdRDABSPOS, MainModule.MainParameters.PauseTime, MainModule.MainParameters.RetryCount);


					// Sets the cache to the homing value for this slave: Cups axes use CupsHoming,
					// the first rail HomingLhSetPoint and later rails HomingRhSetpoint.
					if (SlaveCur <= MainModule.SARails + MainModule.TRRails) {
						// Set point posizionatori
						MainModule.MxQuoteAx[SlaveCur - 1] = MainModule.MainParameters.CupsHoming[SlaveCur - 1];
					}
					else if (SlaveCur == MainModule.SARails + MainModule.TRRails + 1) {
						// Opposto Set point posizionatori
						MainModule.MxQuoteAx[SlaveCur - 1] = MainModule.MainParameters.HomingLhSetPoint;
					}
					else {
						MainModule.MxQuoteAx[SlaveCur - 1] = MainModule.MainParameters.HomingRhSetpoint;
					}

				}

				// After the last slave the sweep restarts from slave 1.
				if (SlaveCur == MainModule.SARails + MainModule.TRRails + MainModule.NUMSEMIAREE) {
					SlaveCur = 1;
				}
				else {
					SlaveCur = SlaveCur + 1;
				}

			} while (MainModule.MaskSlave != 0);


			MainModule.SaveAxesLog(MainModule.MotorsLog);
			Success = true;

		}

		/// <summary>
		/// Sends one status read to the selected axis AddressSlave. The result is discarded here.
		/// </summary>
		public void ReadStatus()
		{
			byte[] m_StrReceive = null;

			MainModule.m_strToSend = CreaPacchetto(MainModule.AddressSlave, MainModule.RtaCommand.cmdRDSTATUS);
			InviaSuSerialeRTA(ref m_StrReceive);

			ReadResponseFromSend(ref m_StrReceive, MainModule.AddressSlave, MainModule.RtaCommand.cmdRDSTATUS, MainModule.MainParameters.PauseTime, MainModule.MainParameters.RetryCount);

		}

		/// <summary>
		/// Sends one absolute-position read to AddressSlave. The result is discarded here.
		/// </summary>
		public void ReadAbsolutePosition()
		{
			byte[] m_StrReceive = null;

			MainModule.m_strToSend = CreaPacchetto(MainModule.AddressSlave, MainModule.RtaCommand.cmdRDABSPOS);
			InviaSuSerialeRTA(ref m_StrReceive);

			ReadResponseFromSend(ref m_StrReceive, MainModule.AddressSlave, MainModule.RtaCommand.cmdRDABSPOS, MainModule.MainParameters.PauseTime, MainModule.MainParameters.RetryCount);
		}

		/// <summary>
		/// Calls ReadServoErrorStatus once for each 0-based slave address, from 0 to
		/// SARails+TRRails+NUMSEMIAREE-1.
		/// </summary>
		public void ReadAllServoErrors()
		{
			int AddSlave;

			for (AddSlave = 0; AddSlave <= MainModule.SARails + MainModule.TRRails + MainModule.NUMSEMIAREE - 1; AddSlave++) {
				ReadServoErrorStatus(AddSlave);
			}
		}

		public void ReadServoErrorStatus(int AddSlave)
		{
		}
	}
}
