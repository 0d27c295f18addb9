using System;
using System.Collections.Generic;
using System.Windows.Forms;
using RalneVo.ClassLibraries;

namespace RalneVo.WSC.v2
{
	// The main window's calls from the controller links (IpcComm), the lists and the machines
	// toolbar. Members marked "W4 WIP" are not written yet (work in progress of issue 32).
	public partial class CncBoard
	{
		/// <summary>A bench reference (stop) of the line: position, the largest piece it takes, its field.</summary>
		internal class Reference
		{
			public double X;
			public double Y;
			public double MaxL;
			public double MaxH;
			public int Field;
			public bool Mirror;
		}

		private static Exception Wip(string member)
		{
			return new NotImplementedException("W4 WIP: CncBoard." + member);
		}

		#region machines toolbar
		internal void StartMachine(int module, string machines) { throw Wip("StartMachine"); }
		internal void HoldMachine(int module, string machines) { throw Wip("HoldMachine"); }
		internal void EndMachine(int module, string machines) { throw Wip("EndMachine"); }
		internal void SetPMachine(int module, string machines) { throw Wip("SetPMachine"); }
		#endregion

		#region controller answers
		internal void StartOk(ListUserCtrl list) { comLf = list; }
		internal void HoldOk() { throw Wip("HoldOk"); }
		internal void SetpointOk() { throw Wip("SetpointOk"); }
		internal void HoldSetpointOk() { throw Wip("HoldSetpointOk"); }
		internal void EndBegin() { throw Wip("EndBegin"); }
		internal void ListEnd() { throw Wip("ListEnd"); }
		internal void Stop() { throw Wip("Stop"); }
		internal void SimOnOk() { throw Wip("SimOnOk"); }
		internal void SimOffOk() { throw Wip("SimOffOk"); }
		internal void NotifyEndMachineToList(int machine, bool ok) { throw Wip("NotifyEndMachineToList"); }
		internal void MaxCnC() { WindowState = FormWindowState.Maximized; }
		internal void MaxAlbatros() { WindowState = FormWindowState.Minimized; }
		internal void SetEmulFreq(int frequency) { throw Wip("SetEmulFreq"); }
		internal void SelectWscTab(string tab) { throw Wip("SelectWscTab"); }
		internal void ShowMess(string messageID, int module, string machine, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defButton, string message)
		{
			MessageBox.Show(this, message, machine, buttons, icon, defButton);
		}
		internal string GetToolInfo(string tool, string key, int forceTable) { throw Wip("GetToolInfo"); }
		internal string GetToolAttrInfo(short tool, int key, int phase, string attr, int forceTable) { throw Wip("GetToolAttrInfo"); }
		internal string GetHeadInfo(int machine, int key, string head) { throw Wip("GetHeadInfo"); }
		internal string GetGrippersInfo(int machine, string grippers) { throw Wip("GetGrippersInfo"); }
		internal string GetCorrInfo(int machine, int phase, int profile) { throw Wip("GetCorrInfo"); }
		internal string GetAirQuoteInfo(int machine, string key) { throw Wip("GetAirQuoteInfo"); }
		internal string GetAggrInfo(int machine, int phase, int profile) { throw Wip("GetAggrInfo"); }
		internal bool GetActualMxTrav(int module, string machine) { throw Wip("GetActualMxTrav"); }
		internal void MakeGplBlocMx(out ListUserCtrl.GplBlocchiTrav mx) { throw Wip("MakeGplBlocMx"); }
		internal bool IsTechnologyChanged() { throw Wip("IsTechnologyChanged"); }
		internal bool IsNecessaryConvertY(int row) { throw Wip("IsNecessaryConvertY"); }
		internal bool LoadFieldsData(string fieldOffsets, out string[] fieldParameterStrings, out RalneVo.CadGeos.v2.CAD_PNT2D[] updatedFieldParameters) { throw Wip("LoadFieldsData"); }
		internal void UpdateFieldsOffset(string[] fieldParameterStrings, RalneVo.CadGeos.v2.CAD_PNT2D[] updatedFieldParameters) { throw Wip("UpdateFieldsOffset"); }
		internal void LoadSpoilboardDataFromRegistry(out bool bLeft, out bool bRight, out bool bPods, out double thickLeft, out double thickRight, out double thickPods) { throw Wip("LoadSpoilboardDataFromRegistry"); }
		internal void GetVisibilityTabInfo(out bool ventTabVisible, out bool programsTabVisible, out bool sequenceTabVisible) { throw Wip("GetVisibilityTabInfo"); }
		internal void GetWorks3DInfo(out bool allAxis, out bool transportADown, out bool messageFormWithButton) { throw Wip("GetWorks3DInfo"); }
		internal void ResetExecutedValuesOnActiveList() { throw Wip("ResetExecutedValuesOnActiveList"); }
		#endregion

		#region bench
		internal void ResetBenchToUpdate() { throw Wip("ResetBenchToUpdate"); }
		internal void CheckIfRedrawIsNecessary() { throw Wip("CheckIfRedrawIsNecessary"); }
		internal void drawLine(ListUserCtrl list, RalneVo.ProgList.v2.RowData row, bool throughWorks) { throw Wip("drawLine"); }
		internal void DrawPositioning(int row, int positioning) { throw Wip("DrawPositioning"); }
		internal bool DrawNewPositioning(string[] positioning) { throw Wip("DrawNewPositioning"); }
		internal bool sovrappRif(ListUserCtrl list, out int errorReferenceKey) { throw Wip("sovrappRif"); }
		internal void SetAbilitationsRef(bool real, string references) { throw Wip("SetAbilitationsRef"); }
		internal void SetAreaWiew(int index, int r, int g, int b, int alpha, double z) { BenchCtrl?.SetAreaWiew(index, r, g, b, alpha, z); }
		internal void ResetAreaWiew() { BenchCtrl?.ResetAreaWiew(); }
		internal void ResetAreaWiew(int index) { BenchCtrl?.ResetAreaWiew(index); }
		internal void DisableBenchMenus(bool disable) { throw Wip("DisableBenchMenus"); }
		#endregion

		#region toolbar and menus
		internal void EnableEditButtons(bool enable) { throw Wip("EnableEditButtons"); }
		internal void DisableListButtons() { throw Wip("DisableListButtons"); }
		internal void AbilLaser(bool enable) { throw Wip("AbilLaser"); }
		internal void AbilDisplay(bool enable) { throw Wip("AbilDisplay"); }
		internal void AddRecentFile(string fileName) { throw Wip("AddRecentFile"); }
		internal void UpdateTools() { throw Wip("UpdateTools"); }
		#endregion

		#region laser
		internal void SendLaserOff() { throw Wip("SendLaserOff"); }
		internal void SendProgramToLaser(ListUserCtrl list, int row) { SendProgramToLaser(list, row, 0); }
		internal void SendProgramToLaser(ListUserCtrl list, int row, int piece) { throw Wip("SendProgramToLaser"); }
		#endregion
	}
}
