/*
 * Writes an XML report of the current nesting result, with Report, File, Sheets, Rows and Pallets
 * sections. It first checks that a nesting exists. Unless saving automatically, it asks the user
 * to confirm stale or unchecked data and to choose a file. It then walks the sheets, rows and
 * pallets of CommonSet.m_CadNesting.Square in that order. Shared state lives in CommonSet: the
 * method stores the chosen path in m_NestPathReportCRM and sets mCrmWrNesting from whether the
 * file exists after the write. Progress and cancellation go to cntCommand.
 */
using System;

using System.Windows.Forms; 
using System.Drawing; 
using System.IO;
using System.Xml;
using Microsoft.Win32;
using System.Runtime.InteropServices;


using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Schedule;

using System.Net.NetworkInformation;

using RalneVo.ClsSquare;

using RalneVo.CadLibrary.v2;
using RalneVo.CadGeos.v2;

namespace RalneVo.TaltaNo 
{
	public partial class FormMain : DevComponents.DotNetBar.Office2007RibbonForm 
	{
		#region dichiarazioni		
		/// <summary>
		/// bIsCommand picks the caption and closes the preview; bSaveAuto skips the file dialog
		/// and, when bIsCommand is false, the confirmations. Returns true only if the report file
		/// exists at the end.
		/// </summary>
		private bool SaveReportCRM(bool bIsCommand, bool bSaveAuto)
		{
			// No nesting view, no pieces or no nested result returns false before any message or
			// flag change.
			if (!CommonSet.mViewNesting || !CommonSet.m_CadNesting.Square.IsPiece ||
				!CommonSet.m_CadNesting.IsNested)
                return false;

			string stGroup = bIsCommand ? CommonSet.m_stCommandCaption : this.idNestCRM.Text;
			this.cntCommand.ReportCommand("[" + stGroup + "] salvataggio report CRM di nesting in corso.", true, false, false);
			if (bIsCommand)
				this.cntNesting.ClosePreview();
			// Cleared before every later return, so a cancelled or failed save leaves the flag
			// false.
			CommonSet.mCrmWrNesting = false;
			// verifica se eseguire richiamo automatico
			if (bIsCommand || !bSaveAuto)
			{
				// verifica modifiche
				if (CommonSet.mNest_Update > CommonSet.m_CadNesting.Square.UpdateNested || CommonSet.m_CadNesting.Square.CountUpdate > CommonSet.m_CadNesting.Square.UpdateNested ||
					this.cntNesting.IsNestChanged || this.cntNesting.IsSheetChanged)
				{
					// Asked when nesting or square update counters exceed the last nested count,
					// or the nesting or sheet controls report changes; answering No cancels.
					if (CommonSet.MessageShow(this, CommonSet.m_stCommandCaption + " - " + CommonSet.LeggiMessaggio(1445) + " :\r" + CommonSet.LeggiMessaggio(229), "LANLERIO", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
					{
						// Cancellation is reported with message 143 and false is returned; the
						// technology check below behaves the same unless in demo mode or
						// technology was already written.
						this.cntCommand.ReportCommand("[ANNULLA]  " + CommonSet.LeggiMessaggio(143), false, true, false);
						return false;
					}
				}
				// verifica tecnologico
				if (!CommonSet.mDemoTest && !CommonSet.mTcnWrNesting && CommonSet.MessageShow(this, CommonSet.m_stCommandCaption + " - " + CommonSet.LeggiMessaggio(1846) + " :\r" + CommonSet.LeggiMessaggio(229), "LANLERIO", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
				{
					this.cntCommand.ReportCommand("[ANNULLA]  " + CommonSet.LeggiMessaggio(143), false, true, false);
					return false;
				}
			}
			// The default file sits in the technology folder, e.g. "C:\T" gives
			// "C:\T\Report_CRM_nesting.crm". The folder is created so both the dialog and
			// automatic saves can use it.
			string stPath = CommonSet.BuildPathForTcn(true);
			string stDefName = "Report_CRM_nesting.crm";
			CadUtily.CreateDirectory(stPath);
			string stFile = stPath + "\\" + stDefName;
			bool nIsEsc = false;
			if (!bSaveAuto)
			{
				MySaveFile fileRep = new MySaveFile();
				fileRep.Title = stGroup;
				fileRep.FileDlgFilter = "File Report CRM (*.crm) | *.crm";
				fileRep.FileDlgDefaultExt = "";
				fileRep.FileDlgFilterIndex = 1;
				fileRep.CodePiece = false;
				fileRep.FileDlgInitialDirectory = stPath;
				// The dialog is pre-filled with the name without extension, "Report_CRM_nesting".
				fileRep.FileDlgFileName = Path.GetFileNameWithoutExtension(stFile);
				try
				{
					if (fileRep.ShowDialog() == DialogResult.OK)
					{
						// An empty name after OK counts as cancel, like Cancel or an exception.
						if (string.IsNullOrEmpty(fileRep.FileDlgFileName)) { stFile = ""; nIsEsc = true; }
						else
							stFile = fileRep.FileDlgFileName;
					}
					else { stFile = ""; nIsEsc = true; }
				}
				catch (Exception e)
				{
					CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(1446) + " :\r" + e.Message, "LANLERIO", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					stFile = ""; nIsEsc = true;
				}
				// Disposal is wrapped separately so a failure there cannot stop the save.
				if (fileRep != null)
				{
					try
					{
						fileRep.Dispose();
						fileRep = null;
					}
					catch { }
				}
				if (nIsEsc == true)
				{
					this.cntCommand.ReportCommand("[ANNULLA]  " + CommonSet.LeggiMessaggio(143), false, true, false);
					return false;
				}
			}
			// salva file
			CommonSet.m_NestPathReportCRM = stFile;
			// Any older file is deleted first, so the File.Exists test at the end reflects only
			// this run.
			CadUtily.EliminaFile(CommonSet.m_NestPathReportCRM);
			string stDirSheet = CommonSet.BuildPathForTcn(true) + "\\";
			string stDirLabel = CommonSet.BuildPathForLabel(true) + "\\";
			// When the full product folder is missing, stDirProduct stays empty, which disables
			// the ShowCNC lookup below.
			string stDirProduct = CommonSet.BuildPathForTcnFull(true);
			if (!Directory.Exists(stDirProduct))
				stDirProduct = "";
			else stDirProduct += "\\";
			string stFileName = string.Empty, stPath1 = string.Empty;
			// variabili
			int nCntSheet = 0, nCntRow = 0, nCntPal = 0, nCntItem = 0, nIndexPal = 0,
				col = 0, typeRow = 1, nNumRow = CommonSet.m_CadNesting.Square.NumRow;
			bool bRot = false, bMirror = false;
			double dArea = 0.0;
			bool bSheet = false, bPanel = false;
			ClassSquare.NEST_SHEET rSheet = new ClassSquare.NEST_SHEET();
			ClassSquare.NEST_ROW rRow = new ClassSquare.NEST_ROW();
			ClassSquare.NEST_BOX rPal = new ClassSquare.NEST_BOX();
			bool bLabelSave = CommonSet.mLabelWrNesting && CommonSet.IsActiveLabelNesting();
			string stLabelName = string.Empty, stNumPanels = string.Empty, stBuff2 = string.Empty;
			XmlWriter xWriter = null;
			short unit = CommonSet.m_CadNesting.Square.UnitPiece;
			// The precision passed to FormattaQuota depends on the unit: -2 for mm (unit 0), -3
			// otherwise.
			short dec = (short)(unit == 0 ? -2 : -3);
			try
			{
				XmlWriterSettings xSettings = new XmlWriterSettings();
				xSettings.Indent = true;
				xWriter = XmlWriter.Create(CommonSet.m_NestPathReportCRM, xSettings);

				xWriter.WriteStartDocument();
				// Report
				stPath1 = CommonSet.m_NestPathReportCRM;
				xWriter.WriteStartElement("Report");
				xWriter.WriteAttributeString("Version", Application.ProductVersion.Replace("2.0.", "").Replace(',', '.'));
				xWriter.WriteStartElement("File");
				xWriter.WriteAttributeString("Path", stPath1);
				// In this format "/" and ":" are replaced by the current culture's date and time
				// separators.
				xWriter.WriteElementString("Date", System.DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss", System.Globalization.CultureInfo.CurrentCulture));
				xWriter.WriteElementString("OrdRef", CommonSet.m_CadNesting.Square.OrderRef);
				xWriter.WriteElementString("ProdRef", CommonSet.m_CadNesting.Square.ProductRef);
				xWriter.WriteElementString("Unit", unit == 0 ? "mm" : "inch");
				xWriter.WriteEndElement();
				// Sheets
				nCntSheet = 0;
				xWriter.WriteStartElement("Sheets");
				// GetIdxSheet uses a zero-based index and returns false past the last sheet;
				// GetSheetItems takes the one-based number nCntSheet + 1.
				while (CommonSet.m_CadNesting.Square.GetIdxSheet(nCntSheet, ref rSheet))
				{
					nCntItem = rSheet.bON ? CommonSet.m_CadNesting.Square.GetSheetItems(nCntSheet + 1, true) : 0;
					// Switched-off or empty sheets are skipped, but the index still advances.
					if (nCntItem == 0) { nCntSheet++; continue; }
					xWriter.WriteStartElement("Element");
					xWriter.WriteAttributeString("Id", rSheet.nID.ToString());
					xWriter.WriteElementString("Path", rSheet.label.Replace('~', ' '));
					xWriter.WriteElementString("Num", CommonSet.m_CadNesting.Square.GetSheetItems(nCntSheet + 1, true).ToString());
					xWriter.WriteElementString("L", CadType.FormattaQuota(rSheet.L, dec, '.'));
					xWriter.WriteElementString("H", CadType.FormattaQuota(rSheet.H, dec, '.'));
					xWriter.WriteElementString("S", CadType.FormattaQuota(rSheet.S, dec, '.'));
					dArea = rSheet.L * rSheet.H;
					// A mm area becomes square metres, e.g. 2440 × 1220 = 2,976,800 gives 2.9768;
					// inch areas are not converted.
					if (unit == 0) dArea /= 1000000;
					xWriter.WriteElementString("M2", CadType.FormattaQuota(dArea, dec, '.'));
					// Grain 1 writes "0" and any other positive value writes "90"; zero or
					// negative writes nothing.
					if (rSheet.grain > 0)
						xWriter.WriteElementString("Grain", rSheet.grain == 1 ? "0" : "90");
					// The panel name comes from column 0 of mNestPanels, indexed by fiber, when
					// fiber does not exceed the panel count.
					if (CommonSet.mNestNumPanels > 0 && CommonSet.mNestNumPanels >= rSheet.fiber)
						xWriter.WriteElementString("Panels", CommonSet.mNestPanels[rSheet.fiber, 0]);
					if (rSheet.colore >= 0)
						xWriter.WriteElementString("Color", rSheet.colore.ToString());
					xWriter.WriteEndElement();
					nCntSheet++;
				}
				xWriter.WriteEndElement();
				// Rows
				nCntRow = 0;
				xWriter.WriteStartElement("Rows");
				while (CommonSet.m_CadNesting.Square.GetIdxRow(nCntRow, ref rRow))
				{
					// Same skip rule as sheets: a row that is off or has no items is left out.
					nCntItem = rRow.bON ? CommonSet.m_CadNesting.Square.GetRowItems(nCntRow + 1, true) : 0;
					if (nCntItem == 0) { nCntRow++; continue; }
					xWriter.WriteStartElement("Element");
					xWriter.WriteAttributeString("Id", rRow.nID.ToString());
					// Rows other than BOX get their label resolved against the product directory
					// and also write Cust; BOX rows write the raw label.
					if (rRow.rowTipo != ClassSquare.TYPE_ROW_NEST.BOX)
					{
						stFileName = CadUtily.ResolvePath(rRow.label.Replace('~', ' '), CommonSet.mCadSystem.GetDirProduct());
						xWriter.WriteElementString("Path", stFileName);
						xWriter.WriteElementString("Cust", rRow.stCustA);
					}
					else { xWriter.WriteElementString("Path", rRow.label.Replace('~', ' ')); }
					xWriter.WriteElementString("Num", nCntItem.ToString());
					xWriter.WriteElementString("L", CadType.FormattaQuota(rRow.L, dec, '.'));
					xWriter.WriteElementString("H", CadType.FormattaQuota(rRow.H, dec, '.'));
					xWriter.WriteElementString("S", CadType.FormattaQuota(rRow.S, dec, '.'));
					if (rRow.grain > 0)
						xWriter.WriteElementString("Grain", rRow.grain == 1 ? "0" : "90");
					if (!string.IsNullOrEmpty(rRow.edgeLeft))
						xWriter.WriteElementString("EdgeLeft", rRow.edgeLeft);
					if (!string.IsNullOrEmpty(rRow.edgeRight))
						xWriter.WriteElementString("EdgeRight", rRow.edgeRight);
					if (!string.IsNullOrEmpty(rRow.edgeTop))
						xWriter.WriteElementString("EdgeTop", rRow.edgeTop);
					if (!string.IsNullOrEmpty(rRow.edgeBottom))
						xWriter.WriteElementString("EdgeBottom", rRow.edgeBottom);
					xWriter.WriteElementString("Mirror", rRow.mirror == false ? "0" : "1");

					// panels
					if (CommonSet.mNestNumPanels > 0 && CommonSet.mNestNumPanels >= rRow.fiber)
						xWriter.WriteElementString("Panels", CommonSet.mNestPanels[rRow.fiber, 0]);
					if (rRow.colore >= 0)
						xWriter.WriteElementString("Color", rRow.colore.ToString());
					if (!string.IsNullOrEmpty(rRow.refRow))
						xWriter.WriteElementString("OrdRef", rRow.refRow);

					// reference
					if (CommonSet.bNest_ItemsCst > 0 && !string.IsNullOrEmpty(rRow.refRowAdd))
					{
						for (int k = 1; k <= CommonSet.bNest_ItemsCst; k++)
						{
							// Pulls the field tagged «k» (ended by "¬") from refRowAdd into
							// stNumPanels, used here as a scratch buffer; empty fields are
							// skipped.
							CadStr.SbufToOneField(rRow.refRowAdd, "«" + k.ToString() + "»", "¬", ref stNumPanels);
							if (string.IsNullOrEmpty(stNumPanels)) continue;
							xWriter.WriteElementString("RefField" + k.ToString(), stNumPanels);
						}
					}
					bSheet = true;
					// ExeCNC is 0 for a CNC row when Square.Works is false, when valCustA > 0, or
					// when the exclusion setting is active and valCustB > 0.
					if (rRow.rowTipo == ClassSquare.TYPE_ROW_NEST.CNC && !CommonSet.m_CadNesting.Square.Works) { bSheet = false; }
					else if (rRow.valCustA > 0) { bSheet = false; }
					else if (CommonSet.nNest_Exclusion.IsSetting(true, true, true) && rRow.valCustB > 0) { bSheet = false; }
					xWriter.WriteElementString("ExeCNC", bSheet ? "1" : "0");
					// estrae disegno CNC se non eseguibile
					if (!bSheet && rRow.rowTipo != ClassSquare.TYPE_ROW_NEST.BOX &&
						rRow.rowTipo != ClassSquare.TYPE_ROW_NEST.TEXT && !string.IsNullOrEmpty(stDirProduct))
					{
						// Builds product folder + name + "_" + id + extension, e.g. label
						// "door.cnc" with id 7 gives "door_7.cnc"; ShowCNC is written only if that
						// file exists.
						stBuff2 = stDirProduct + Path.GetFileNameWithoutExtension(rRow.label.Replace('~', ' '));
						stBuff2 += "_" + rRow.nID.ToString() + Path.GetExtension(rRow.label.Replace('~', ' '));
						if (File.Exists(stBuff2)) xWriter.WriteElementString("ShowCNC", stBuff2);
					}
					xWriter.WriteEndElement();
					nCntRow++;
				}
				xWriter.WriteEndElement();
				// Pallets
				nCntPal = 0;
				xWriter.WriteStartElement("Pallets");
				// GetPallet fills the sheet id, row index, dArea, item count, rotation, typeRow,
				// col and mirror for pallet nCntPal; several locals are reused for these outputs.
				while (CommonSet.m_CadNesting.Square.GetPallet(nCntPal, ref nCntSheet, ref nCntRow, ref dArea,
					ref nCntItem, ref bRot, ref typeRow, ref col, ref bMirror))
				{
					CommonSet.m_CadNesting.Square.GetPalletState(nCntPal, ref bSheet, ref bPanel);
					// Only pallets whose state reports both flags true are written; the pallet
					// index still advances.
					if (!(bSheet && bPanel)) { nCntPal++; continue; }

					xWriter.WriteStartElement("Element");
					xWriter.WriteAttributeString("Sequenze", (nCntPal + 1).ToString());
					xWriter.WriteAttributeString("Id", nCntSheet.ToString());
					xWriter.WriteElementString("Path", stDirSheet + cntSheet.SafeFileNames(nCntPal));
					xWriter.WriteElementString("Num", typeRow.ToString());
					// The dArea value from GetPallet is written with fixed precision -2, whatever
					// the unit.
					xWriter.WriteElementString("S", CadType.FormattaQuota(dArea, (short)-2, '.'));

					xWriter.WriteStartElement("Rows");
					xWriter.WriteAttributeString("Num", nCntItem.ToString());
					nIndexPal = 0;
					for (; nIndexPal < nNumRow; nIndexPal++)
					{
						CommonSet.m_CadNesting.Square.GetIdxRow(nIndexPal, ref rRow);
						// For each row, typeRow is reused to hold that row's item count on this
						// pallet; rows with zero are skipped.
						typeRow = CommonSet.m_CadNesting.Square.GetRowItems(rRow.nID, nCntSheet, nCntRow, false);
						if (typeRow == 0) { continue; }
						xWriter.WriteStartElement("Element");
						xWriter.WriteAttributeString("Id", rRow.nID.ToString());
						xWriter.WriteAttributeString("Num", typeRow.ToString());
						xWriter.WriteEndElement();
					}
					xWriter.WriteEndElement();

					xWriter.WriteStartElement("Items");
					nIndexPal = 0;
					for (; nIndexPal < nCntItem; nIndexPal++)
					{
						CommonSet.m_CadNesting.Square.GetPallet(nCntPal, nIndexPal, ref rPal);
						CommonSet.m_CadNesting.Square.GetRow(rPal.nID, ref rRow);
						xWriter.WriteStartElement("Element");
						xWriter.WriteAttributeString("Item", (nIndexPal + 1).ToString());
						xWriter.WriteAttributeString("Id", rRow.nID.ToString());
						// Item centres are bound midpoints, e.g. qXl 100 and qXu 500 give X 300.
						xWriter.WriteAttributeString("X", CadType.FormattaQuota(((rPal.qXu + rPal.qXl) * 0.5), dec, '.'));
						xWriter.WriteAttributeString("Y", CadType.FormattaQuota(((rPal.qYu + rPal.qYl) * 0.5), dec, '.'));
						// Angle nesting writes the free angle for rows that are neither BOX nor
						// CNC; all other items write 90 or 0 from the rotation flag.
						if (CommonSet.m_CadNesting.Square.ShapeNesting == ClassSquare.TYPE_NEST.ANGLE &&
							rRow.rowTipo != ClassSquare.TYPE_ROW_NEST.BOX && 
							rRow.rowTipo != ClassSquare.TYPE_ROW_NEST.CNC)
							xWriter.WriteAttributeString("Rotate", CadType.FormattaQuota(rPal.qAngle, (short)2, '.'));
						else
							xWriter.WriteAttributeString("Rotate", CadType.FormattaQuota(rPal.rotation ? 90.0 : 0.0, (short)2, '.'));

						if (bLabelSave)
						{
							// Label paths use the label folder, the generated label name and the
							// prototype image extension.
							stLabelName = stDirLabel + CommonSet.BuildNameForlabel(nCntSheet, nCntRow, nIndexPal, rPal, rRow);
							stLabelName += CommonSet.mNest_ProtoLabel.ExtensionImage;
							xWriter.WriteAttributeString("Label", stLabelName);
						}
						xWriter.WriteEndElement();
					}
					xWriter.WriteEndElement();
					// Closes the pallet's Element after its Items block.
					xWriter.WriteEndElement();
					nCntPal++;
				}
				// Closes Pallets, then Report, before ending and closing the document.
				xWriter.WriteEndElement();
				xWriter.WriteEndElement();
				xWriter.WriteEndDocument();
				xWriter.Flush();
				xWriter.Close();
			}
			catch (Exception e)
			{
				// On any exception the writer is closed, the partial file is deleted and
				// cancellation is reported, so the existence check below yields false.
				CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(1446) + " :\r" + e.Message, "LANLERIO", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				if (xWriter != null) { xWriter.Close(); }
				CadUtily.EliminaFile(CommonSet.m_NestPathReportCRM);
				this.cntCommand.ReportCommand("[ANNULLA]  " + CommonSet.LeggiMessaggio(143), false, true, false);
			}
			// A successful save reports the written path through cntCommand.
			CommonSet.mCrmWrNesting = File.Exists(CommonSet.m_NestPathReportCRM);
			if (CommonSet.mCrmWrNesting) this.cntCommand.ReportCommand("[ANNULLA]  " + CommonSet.m_NestPathReportCRM, false, true, false); 
			return CommonSet.mCrmWrNesting;
		}

		#endregion
	}
}
