using System.Windows.Forms;
using RalneVo.Elaborator.v2;
using RalneVo.WorkBed.v2;

namespace RalneVo.WSC.v2
{
	// The main window's machines grid, the 3D simulator (behind its licence bit), the 3D bench's
	// works flags and the laser (behind the dongle's laser bit).
	public partial class CncBoard
	{
		#region machines grid
		internal Machines.MachinesControl machinesCtrl;

		/// <summary>
		/// The machines' state grid at the top of the window: the line's enabled machines, whose
		/// state and programs each controller link shows on it; its menu starts, holds, ends or
		/// setpoints the selected machines.
		/// </summary>
		private void CreateMachinesControl()
		{
			machinesCtrl = new Machines.MachinesControl();
			machinesCtrl.Dock = DockStyle.Top;
			machinesCtrl.Height = 120;
			Controls.Add(machinesCtrl);
			machinesCtrl.Init(line, this);
			foreach (int module in ipcs.Keys)
				ipcs[module].macCtrl = machinesCtrl;
		}
		#endregion

		#region simulator
		internal SimulatorCtrl simulatorCtrl;
		internal bool SimulationOn;

		/// <summary>
		/// The 3D simulator beside the lists, only when the licence has the simulator
		/// (Program.SimulatorEnabled); the toolbar gets its command.
		/// </summary>
		private void CreateSimulator()
		{
			if (!Program.SimulatorEnabled)
				return;
			simulatorCtrl = new SimulatorCtrl();
			simulatorCtrl.Dock = DockStyle.Right;
			simulatorCtrl.Width = 400;
			Controls.Add(simulatorCtrl);
			Infragistics.Win.UltraWinToolbars.ButtonTool tool = new Infragistics.Win.UltraWinToolbars.ButtonTool("Simulation");
			tool.SharedProps.Caption = "Simulation";
			toolbarsManager.Tools.Add(tool);
			toolbarsManager.Toolbars[0].Tools.Add(new Infragistics.Win.UltraWinToolbars.ButtonTool("Simulation"));
			toolbarsManager.DockWithinContainer = this;
			toolbarsManager.ToolClick += delegate(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
			{
				if (e.Tool.Key == "Simulation")
					SwitchSimulation();
			};
		}

		/// <summary>
		/// Asks every module's controller to simulate, or to stop simulating; the controllers
		/// answer SimOnOk/SimOffOk. Without the simulator nothing is asked.
		/// </summary>
		internal void SwitchSimulation()
		{
			if (simulatorCtrl == null)
				return;
			foreach (int module in ipcs.Keys)
				if (SimulationOn)
					ipcs[module].SendSimOff();
				else
					ipcs[module].SendSimOn();
		}

		/// <summary>The controller simulates: the simulator loads the machine's world and runs.</summary>
		internal void SimOnOk()
		{
			SimulationOn = true;
			if (simulatorCtrl == null)
				return;
			simulatorCtrl.CmdOpenModel();
			simulatorCtrl.CmdStart();
		}

		/// <summary>The controller no longer simulates: the simulator ends and unloads its world.</summary>
		internal void SimOffOk()
		{
			SimulationOn = false;
			if (simulatorCtrl == null)
				return;
			if (simulatorCtrl.State != 0)
				simulatorCtrl.CmdEnd();
			simulatorCtrl.CmdCloseModel();
		}
		#endregion

		/// <summary>
		/// The 3D bench's works flags (all axes, transport A down, message form with a button).
		/// Nothing in the tree keeps them (not the options, not the 3D view's registry key), so
		/// the 3D view gets its own defaults (off); the 3D bench needs the bench-3D licence bit.
		/// </summary>
		internal void GetWorks3DInfo(out bool allAxis, out bool transportADown, out bool messageFormWithButton)
		{
			allAxis = transportADown = messageFormWithButton = false;
		}

		#region laser
		// The laser runs only when the dongle's laser bit is set (laserEnable); without it these
		// controller requests do nothing.

		/// <summary>Turns the laser off: an empty drawing is sent to it.</summary>
		internal void SendLaserOff()
		{
			if (!laserEnable)
				return;
			LaserSettings laser = new LaserSettings();
			laser.ReadSettings();
			HpglDocument doc = new HpglDocument();
			if (!doc.Open(laser.LaserFile))
				return;
			if (laser.LaserType == GplIpc.Pwr_t_LaserType.LasBist)
				doc.WriteInitialize();
			else
				doc.WritePenNumber(1);
			doc.WriteEnd();
			doc.Close();
			if (laser.SendBySerial)
				HpglDocument.SendFileBySerial(laser.LaserFile);
		}

		internal void SendProgramToLaser(ListUserCtrl list, int row) { SendProgramToLaser(list, row, 0); }

		/// <summary>
		/// Projects a row's program with the laser: the program is compiled, converted to HPGL on
		/// the row's n-th bench positioning (0: the bench as it is) and sent over the serial line
		/// when the laser settings say so.
		/// </summary>
		internal void SendProgramToLaser(ListUserCtrl list, int row, int piece)
		{
			if (!laserEnable)
				return;
			RalneVo.ProgList.v2.RowData r = list.programList.GetExeRow(row);
			if (r == null)
				return;
			Optimize optimize = new Optimize();
			string error;
			if (!optimize.LoadPieceInfo(r.fullFileName, out error) || !optimize.Compile(ref error, AreaMode.Finish, VicesMode.No_Oppos))
			{
				MessageBox.Show(this, error, r.fullFileName, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			BenchPosition pos = piece > 0 && piece <= r.GetBenchPositioningCount() ? r.GetBenchPositioning(piece)
				: BenchCtrl != null ? BenchCtrl.GetBench() : new BenchPosition();
			LaserSettings laser = new LaserSettings();
			laser.ReadSettings();
			RalneVo.Tecno.v2.OutfitCollection outfits = new RalneVo.Tecno.v2.OutfitCollection();
			outfits.Load();
			LoadTools();
			HpglConverter converter = new HpglConverter(this, parTech, outfits, dbTools.ToHashtable());
			if (converter.ConvertMxPezzoToHpgl(optimize.MxPezzoOut, laser, pos) && laser.SendBySerial)
				HpglDocument.SendFileBySerial(laser.LaserFile);
		}
		#endregion
	}
}
