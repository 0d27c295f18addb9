/*
 * Checks and repairs the parameter grid dataPars for the current work. It writes one message line
 * into dataCommand for each change and returns true when any row was changed, added or removed.
 * For normal works it first looks for the row with ID 8098. When that row holds a file name and
 * the call comes from a command with ModoVarR zero, it asks the CAD piece to open that file and
 * then asks the user whether to import the piece's variables. Rows with invalid or duplicate IDs
 * or names are then dropped or renamed. A missing 8098 row is inserted at the top, and after a Yes
 * answer rows are appended for writable piece variables.
 */
using System;
using System.Windows.Forms;
using RalneVo.CadGeos.v2;
using RalneVo.CadModel.v2;
using RalneVo.CadPiece.v2;

namespace RalneVo.RenraDexDev {
	public partial class FormMain : DevComponents.DotNetBar.Office2007Form {
		/// <summary>
		/// Returns false without touching the grid unless the user answered Yes, bCommand is set,
		/// or CommonSet.m_EditParams is set.
		/// </summary>
		private bool UpdatePars(bool bCommand = false) {
			bool uPars = false;
			int pathNum = 0;
			int index = 0;
			int idPAR = 0;
			string newName = string.Empty;
			string varIDs = string.Empty;
			string allParIDs = string.Empty;
			string allNames = string.Empty;
			short actVarR = CommonSet.mActualWork.ModoVarR;
			bool hasWS = false;
			string localPath = string.Empty;
			string matchPath = "\"";
			// The closing quote follows the login, so the later FileOpen argument reads
			// /fd followed by the quoted login. With mWorksMatch false, it ends with an empty
			// quoted value.
			if(CommonSet.mWorksMatch) {
				matchPath = CommonSet.mWorksLogin + "\"";
			}
			DialogResult answer = DialogResult.No;
			if(CommonSet.mActualWork.Tipo == enTipoLav.lav_Normale) {
				for(index = 0; index < dataPars.RowCount; index++) {
					idPAR = CommonSet.SplitParamID(CadType.CastStFromObj(dataPars["dataPars_ID", index].Value));
					if(idPAR == 8098) {
						hasWS = true;
						// The list value is read only for a command call with ModoVarR zero.
						// Otherwise newName is empty, the loop breaks and answer stays No.
						newName = (bCommand && actVarR == 0) ? CadType.CastStFromObj(dataPars["dataPars_LIS", index].Value) : string.Empty;
						if(string.IsNullOrEmpty(newName)) {
							break;
						}
						// Each CAD call returns 0 on success and the next step runs only after a
						// success. The start value of -1 makes a null mCadPiece count as a
						// failure, which shows message 120.
						pathNum = -1;
						if(CommonSet.mCadPiece != null) {
							pathNum = CommonSet.mCadPiece.FileNew("TmpWSPath.W32");
							if(pathNum == 0) {
								pathNum = CommonSet.mCadPiece.ResolStrPath(newName, ref localPath);
							}
							if(pathNum == 0) {
								pathNum = CommonSet.mCadPiece.FileOpen(localPath, "/fd \"" + matchPath);
							}
						}
						if(pathNum == 0) {
							// Only a successful FileNew, ResolStrPath and FileOpen lead to this
							// Yes/No question. A Yes answer enables the variable checks and the
							// import further down.
							answer = CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(119, false), "RenraDexDev", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
						}
						else {
							CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(120, false), "RenraDexDev", MessageBoxButtons.OK, MessageBoxIcon.Information);
						}
						break;
					}
				}
			}
			if(answer == DialogResult.No && !bCommand && !CommonSet.m_EditParams) {
				return uPars;
			}
			CadPiece.v2.PieceOneVar temp = default(CadPiece.v2.PieceOneVar);
			// These are underscore-delimited lists, so a search for "_x_" matches only whole
			// entries. For example, after IDs 12 and 8098 allParIDs is "_12_8098_", and a search
			// for "_809_" finds nothing.
			varIDs = "_";
			allParIDs = "_";
			allNames = "_";
			dataPars.SuspendLayout();
			// The grid is disabled and its layout suspended while rows are edited. Both are
			// restored just before the return.
			bool enablD = dataPars.Enabled;
			dataPars.Enabled = false;
			for(index = 0; index < dataPars.RowCount; index++) {
				idPAR = CommonSet.SplitParamID(CadType.CastStFromObj(dataPars["dataPars_ID", index].Value));
				if(idPAR <= 0) {
					dataCommand.Text += CommonSet.ReplaceMultMessaggio(1040, CommonSet.mActualWork.Codice.ToString(), idPAR.ToString()) + "\r";
					// The post-decrement steps index back, so the row that shifts into the removed
					// slot is checked on the next pass.
					dataPars.Rows.RemoveAt(index--);
					uPars = true;
					continue;
				}
				if(allParIDs.IndexOf("_" + idPAR.ToString() + "_") >= 0) {
					dataCommand.Text += CommonSet.ReplaceMultMessaggio(1041, CommonSet.mActualWork.Codice.ToString(), idPAR.ToString()) + "\r";
					dataPars.Rows.RemoveAt(index--);
					uPars = true;
					continue;
				}
				// IDs 8500 to 8799 stand for piece variables 0 to 299. A negated idPAR marks the
				// row for removal just below.
				if(CommonSet.IsInRange(idPAR, 8500, 8799, true, true)) {
					// These rows are rejected for work types other than normal and 2D-coordinate,
					// for normal works with ModoVarR above zero, and for 2D-coordinate works whose
					// code is outside 2701 to 2800.
					if(CommonSet.mActualWork.Tipo != enTipoLav.lav_Normale && CommonSet.mActualWork.Tipo != enTipoLav.mod_Coordinate2D || CommonSet.mActualWork.Tipo == enTipoLav.lav_Normale && actVarR > 0 || CommonSet.mActualWork.Tipo == enTipoLav.mod_Coordinate2D && !CommonSet.IsInRange(CommonSet.mActualWork.Codice, 2701, 2800, true, true)) {
						idPAR = -idPAR;
					}
					else if(CommonSet.mActualWork.Tipo == enTipoLav.lav_Normale && answer == DialogResult.Yes) {
						// For example, ID 8512 reads variable 12. The row is dropped if the read
						// fails or the variable is not writable.
						temp.nID = (short)(idPAR - 8500);
						if(CommonSet.mCadPiece.GetVars(CAD_PIECESECT.VARSATTR, ref temp) != 0 || temp.nWrite == 0) {
							idPAR = -idPAR;
						}
						else {
							// When the TIPO item index differs from the variable's nTipo, the cell
							// is reset to match. varIDs records the variable so the import loop
							// does not add it a second time.
							if((short)((DataGridViewComboBoxColumn)dataPars.Columns["dataPars_TIPO"]).Items.IndexOf(CadType.CastStFromObj(dataPars["dataPars_TIPO", index].Value)) != temp.nTipo) {
								dataPars["dataPars_TIPO", index].Value = ((DataGridViewComboBoxColumn)dataPars.Columns["dataPars_TIPO"]).Items[temp.nTipo];
								dataCommand.Text += CommonSet.ReplaceMultMessaggio(1043, CommonSet.mActualWork.Codice.ToString(), idPAR.ToString()) + "\r";
								uPars = true;
							}
							varIDs += temp.nID.ToString() + "_";
						}
					}
					if(idPAR < 0) {
						dataCommand.Text += CommonSet.ReplaceMultMessaggio(1040, CommonSet.mActualWork.Codice.ToString(), idPAR.ToString()) + "\r";
						dataPars.Rows.RemoveAt(index--);
						uPars = true;
						continue;
					}
				}
				newName = CadType.CastStFromObj(dataPars["dataPars_NAM", index].Value).ToUpperInvariant();
				// Outside the variable range, a name of the form "$" plus a number is replaced by
				// VARS_ followed by the ID. That "$n" form is the one the import below gives to
				// variable rows.
				if(CommonSet.mActualWork.Tipo == enTipoLav.lav_Normale && !CommonSet.IsInRange(idPAR, 8500, 8799, true, true) && newName.Length > 1 && newName.StartsWith("$") && CadType.CastToInt(newName.Substring(1), -1) >= 0) {
					newName = "VARS_" + idPAR.ToString();
					dataPars["dataPars_NAM", index].Value = newName;
					dataCommand.Text += CommonSet.ReplaceMultMessaggio(1045, CommonSet.mActualWork.Codice.ToString(), idPAR.ToString()) + "\r";
					uPars = true;
				}
				// An empty or already used name becomes VARS_ plus the ID. If that name is also
				// taken, the row is removed as a duplicate.
				if(string.IsNullOrEmpty(newName) || allNames.IndexOf("_" + newName + "_") >= 0) {
					if(allNames.IndexOf("_VARS_" + idPAR.ToString() + "_") < 0) {
						dataPars["dataPars_NAM", index].Value = "VARS_" + idPAR.ToString();
						dataCommand.Text += CommonSet.ReplaceMultMessaggio(1045, CommonSet.mActualWork.Codice.ToString(), idPAR.ToString()) + "\r";
						uPars = true;
					}
					else {
						dataCommand.Text += CommonSet.ReplaceMultMessaggio(1041, CommonSet.mActualWork.Codice.ToString(), idPAR.ToString()) + "\r";
						dataPars.Rows.RemoveAt(index--);
						uPars = true;
						continue;
					}
				}
				// The 8098 row is forced to TIPO item 2.
				if(CommonSet.mActualWork.Tipo == enTipoLav.lav_Normale && idPAR == 8098 && (short)((DataGridViewComboBoxColumn)dataPars.Columns["dataPars_TIPO"]).Items.IndexOf(CadType.CastStFromObj(dataPars["dataPars_TIPO", index].Value)) != 2) {
					dataPars["dataPars_TIPO", index].Value = ((DataGridViewComboBoxColumn)dataPars.Columns["dataPars_TIPO"]).Items[2];
					dataCommand.Text += CommonSet.ReplaceMultMessaggio(1043, CommonSet.mActualWork.Codice.ToString(), idPAR.ToString()) + "\r";
					uPars = true;
				}
				allParIDs += idPAR.ToString() + "_";
				// The name is read back from the cell so that any rename made above is what gets
				// recorded.
				allNames += CadType.CastStFromObj(dataPars["dataPars_NAM", index].Value).ToUpperInvariant() + "_";
			}
			// hasWS is set only by the first scan, which runs only for normal works. The inserted
			// row gets default values, with "1" as both its name and its VW value.
			if(CommonSet.mActualWork.Tipo == enTipoLav.lav_Normale && !hasWS) {
				idPAR = 8098;
				dataPars.Rows.Insert(index = 0, 1);
				dataPars["dataPars_ID", index].Value = idPAR.ToString();
				dataPars["dataPars_ID", index].Tag = idPAR.ToString();
				newName = CommonSet.NameOfKindParam(idPAR);
				if(!string.IsNullOrEmpty(newName)) {
					dataPars["dataPars_ID", index].Value = newName + " (" + idPAR.ToString() + ")";
				}
				dataPars["dataPars_NAM", index].Value = "1";
				dataPars["dataPars_DIM", index].Value = ((DataGridViewComboBoxColumn)dataPars.Columns["dataPars_DIM"]).Items[0];
				dataPars["dataPars_TIPO", index].Value = ((DataGridViewComboBoxColumn)dataPars.Columns["dataPars_TIPO"]).Items[2];
				dataPars["dataPars_MODO", index].Value = ((DataGridViewComboBoxColumn)dataPars.Columns["dataPars_MODO"]).Items[0];
				dataPars["dataPars_MIN", index].Value = 0.0;
				dataPars["dataPars_MAX", index].Value = 0.0;
				dataPars["dataPars_LIS", index].Value = string.Empty;
				dataPars["dataPars_COND", index].Value = string.Empty;
				dataPars["dataPars_VAL", index].Value = 0;
				dataPars["dataPars_STR", index].Value = string.Empty;
				dataPars["dataPars_VW", index].Value = "1";
				dataPars["dataPars_TESTO", index].Value = string.Empty;
				dataCommand.Text += CommonSet.ReplaceMultMessaggio(218, CommonSet.mActualWork.Codice.ToString(), idPAR.ToString()) + "\r";
				uPars = true;
			}
			if(CommonSet.mActualWork.Tipo == enTipoLav.lav_Normale && answer == DialogResult.Yes) {
				// Scans all 300 variables and appends a row for each one that is readable,
				// writable and not yet in varIDs. Here allNames is reused as scratch text and no
				// longer holds the name list.
				for(idPAR = 8500; idPAR <= 8799; idPAR++) {
					temp.nID = (short)(idPAR - 8500);
					if(CommonSet.mCadPiece.GetVars(CAD_PIECESECT.VARSATTR, ref temp) == 0 && temp.nWrite != 0 && varIDs.IndexOf("_" + temp.nID.ToString() + "_") < 0) {
						index = dataPars.Rows.Add();
						dataPars["dataPars_ID", index].Value = idPAR.ToString();
						dataPars["dataPars_ID", index].Tag = idPAR.ToString();
						allNames = CommonSet.NameOfKindParam(idPAR);
						if(!string.IsNullOrEmpty(allNames)) {
							dataPars["dataPars_ID", index].Value = allNames + " (" + idPAR.ToString() + ")";
						}
						// The VW cell gets stName cut to 10 characters, or "$n" when stName is
						// empty. The NAM cell always gets "$n".
						allNames = temp.stName;
						if(string.IsNullOrEmpty(allNames)) {
							allNames = "$" + temp.nID.ToString();
						}
						else if(allNames.Length > 10) {
							allNames = allNames.Substring(0, 10);
						}
						dataPars["dataPars_NAM", index].Value = "$" + temp.nID.ToString();
						dataPars["dataPars_DIM", index].Value = ((DataGridViewComboBoxColumn)dataPars.Columns["dataPars_DIM"]).Items[0];
						dataPars["dataPars_TIPO", index].Value = ((DataGridViewComboBoxColumn)dataPars.Columns["dataPars_TIPO"]).Items[temp.nTipo];
						dataPars["dataPars_MODO", index].Value = ((DataGridViewComboBoxColumn)dataPars.Columns["dataPars_MODO"]).Items[0];
						dataPars["dataPars_MIN", index].Value = 0.0;
						dataPars["dataPars_MAX", index].Value = 0.0;
						dataPars["dataPars_LIS", index].Value = string.Empty;
						dataPars["dataPars_COND", index].Value = string.Empty;
						dataPars["dataPars_VAL", index].Value = 0;
						dataPars["dataPars_STR", index].Value = string.Empty;
						dataPars["dataPars_VW", index].Value = allNames;
						dataPars["dataPars_TESTO", index].Value = string.Empty;
						dataCommand.Text += CommonSet.ReplaceMultMessaggio(218, CommonSet.mActualWork.Codice.ToString(), idPAR.ToString()) + "\r";
						uPars = true;
					}
				}
			}
			// Restores the layout and the enabled state saved before the edits.
			dataPars.ResumeLayout();
			dataPars.Enabled = enablD;
			return uPars;
		}
	}
}
