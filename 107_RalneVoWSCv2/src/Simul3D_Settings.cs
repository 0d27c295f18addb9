using System.Drawing;

namespace RalneVo.WSC.v2
{
	/// <summary>
	/// The simulator's settings as SimulatorCtrl reads them from the simulator and writes them back.
	/// </summary>
	internal class Simul3D_Settings
	{
		public bool TimerManagementEnabled;
		public bool ToolsLoadingManagementEnabled;
		public bool SpeedManagementEnabled;
		public int TimerPeriod;
		public int FrameRate;
		public int AALevel;
		public int BufferType;
		public double ToolOrthoTolerance;
		public double Precision;
		public bool CollisionsManagementEnabled;
		public bool CollisionsHighlightManagementEnabled;
		public Color CollisionsColor;
	}
}
