using System;
using RalneVo.ClassLibraries;
using RalneVo.Tecno.v2;

namespace RalneVo.WSC.v2
{
	// The controller's technology requests (IpcComm MS_GETTECDATA) beside the tools by name
	// (GetToolInfo), answered from the installation's technology: the tools (Tools.xml) and the
	// machine parameters (TecParameter.xml). The answer is the value as text (invariant numbers);
	// "" where the technology holds nothing for the request, as the link answers a kind it
	// doesn't know.
	public partial class CncBoard
	{
		/// <summary>
		/// The field attr of the tool numbered tool (its toolID field), as GetToolInfo gives it.
		/// key and phase are not told apart: the tools hold one value list a field.
		/// </summary>
		internal string GetToolAttrInfo(short tool, int key, int phase, string attr, int forceTable)
		{
			LoadTools();
			string number = tool.ToString(System.Globalization.CultureInfo.InvariantCulture);
			Tool t = dbTools.Tools.Find(x => Convert.ToString(x["toolID"].Value, System.Globalization.CultureInfo.InvariantCulture) == number);
			return t == null ? "" : GetToolInfo(t.Key, attr, forceTable);
		}

		/// <summary>
		/// An offset (OFFSX, OFFSY, OFFSZ) of the machine's head (machine zero-based, head one-based).
		/// </summary>
		internal string GetHeadInfo(int machine, int head, string name)
		{
			ParMachineStruct par;
			if (!GetParMachine(machine, out par) || par.ParHead == null || head < 1 || head > par.ParHead.Length)
				return "";
			ParHeadStruct h = par.ParHead[head - 1];
			switch (name)
			{
				case IpcComm.OFFSX: return Conversion.DoubleToString(h.Offs0X);
				case IpcComm.OFFSY: return Conversion.DoubleToString(h.Offs0Y);
				case IpcComm.OFFSZ: return Conversion.DoubleToString(h.Offs0Z);
				default: return "";
			}
		}

		/// <summary>
		/// The machine's default air quote for a kind of work: router (ROUT), blade (BLADE),
		/// horizontal (HDRILL), lateral (LDRILL) or vertical (VDRILL) drill, insert (INSERT).
		/// </summary>
		internal string GetAirQuoteInfo(int machine, string key)
		{
			ParMachineStruct par;
			if (!GetParMachine(machine, out par))
				return "";
			DefaultAirStruct air = par.DefaultAir;
			switch (key)
			{
				case IpcComm.ROUT: return Conversion.DoubleToString(air.DefaultAirRouter);
				case IpcComm.BLADE: return Conversion.DoubleToString(air.DefaultAirBlade);
				case IpcComm.HDRILL: return Conversion.DoubleToString(air.DefaultAirHor);
				case IpcComm.LDRILL: return Conversion.DoubleToString(air.DefaultAirLateral);
				case IpcComm.VDRILL: return Conversion.DoubleToString(air.DefaultAirVer);
				case IpcComm.INSERT: return Conversion.DoubleToString(air.DefaultAirInsert);
				default: return "";
			}
		}

		/// <summary>The technology holds no grippers: nothing to answer.</summary>
		internal string GetGrippersInfo(int machine, string grippers)
		{
			return "";
		}

		/// <summary>The technology holds no corrector by phase and profile: nothing to answer.</summary>
		internal string GetCorrInfo(int machine, int phase, int profile)
		{
			return "";
		}

		/// <summary>The technology holds no aggregates: nothing to answer.</summary>
		internal string GetAggrInfo(int machine, int phase, int profile)
		{
			return "";
		}

		/// <summary>The machine's parameters (zero-based), read at the first request when the bench didn't.</summary>
		private bool GetParMachine(int machine, out ParMachineStruct par)
		{
			if (parTech.ParMachine.Length == 0)
				parTech.Load();
			bool known = machine >= 0 && machine < parTech.ParMachine.Length;
			par = known ? parTech.ParMachine[machine] : new ParMachineStruct();
			return known;
		}
	}
}
