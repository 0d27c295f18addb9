/*
 * Writes one sub-nesting record to the stream for each labelled box of a pallet, as
 * space-separated numeric codes, each followed by its value. For each box index it reads the box
 * and its nesting row from the shared nesting square. Each record is a header line first: entity
 * kinds, layer tag, colour, an optional shape file, the side and an optional label. A geometry
 * line follows that starts with ';' and ends with '^', with optional variable pairs before the
 * '^'. The class fields nItemBox and nItemRow are refilled by reference for every box.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using DevComponents.DotNetBar;

using RalneVo.ClsSquare;
using RalneVo.CadGeos.v2;
using RalneVo.CadLibrary.v2;
using RalneVo.CadPiece.v2;

namespace RalneVo.TaltaNo
{
	public partial class ctrlSheet : UserControl
	{
		#region Insert sub_nesting

		/// <summary>
		/// Returns true once all numBox indexes are processed, and false on any exception, leaving
		/// the lines already written in the stream. nSide is compared with 1 and 2; bPrgWorks lets
		/// RCT_RCT rows carry a shape file and variables.
		/// </summary>
		private bool InsertSubNest(ref StreamWriter swriter, int numBox,
			int nPallet, int nID_Sheet, int nItem_Sheet, short nSide, bool bPrgWorks)
		{
			string sFileName = "";
			try
			{
				for (int i = 0; i < numBox; i++)
				{
					// The box's nID selects its nesting row; rows with an empty label are skipped,
					// and so are rectangular rows (RCT_RCT, RCT_PRG) on side 2.
					CommonSet.m_CadNesting.Square.GetPallet(nPallet, i, ref nItemBox);
					CommonSet.m_CadNesting.Square.GetRow(nItemBox.nID, ref nItemRow);
					if (!string.IsNullOrEmpty(nItemRow.label))
					{
						if (nSide == 2 && (nItemRow.rowTipo == ClassSquare.TYPE_ROW_NEST.RCT_RCT ||
							nItemRow.rowTipo == ClassSquare.TYPE_ROW_NEST.RCT_PRG))
							continue;
						string strLbl = "";
						if (CommonSet.IsActiveLabelNesting())
						{
							strLbl = CommonSet.BuildNameForlabel(nID_Sheet, nItem_Sheet, i,
								nItemBox, nItemRow);
							strLbl += CommonSet.mNest_ProtoLabel.ExtensionImage;
							// With flipping on, a label goes on only one side: side 2 when side-2
							// labels are enabled, otherwise side 1.
							if (nSide == 1 &&
								CommonSet.bNest_Flip &&
								CommonSet.bNest_Side2Lbl)
								strLbl = string.Empty;
							else if (nSide == 2 &&
								!CommonSet.bNest_Side2Lbl)
								strLbl = string.Empty;
						}
						string strBuf = "AcDbEntity AcDbBlockReference " +
							"AcDbVaNestingRow ";
						strBuf += CommonSet.mCopSUBNEST.ToString() + " 8 ";
						// Layer tag "_id/pallet/box" with pallet and box made 1-based, e.g. nID 7,
						// nPallet 0, i 2 gives "_7/1/3".
						strBuf += "_" + nItemBox.nID.ToString();
						strBuf += "/" + (nPallet + 1).ToString();
						strBuf += "/" + (i + 1).ToString();
						// Colour is picked by the row's zero-based index and written as an OLE
						// colour integer.
						strBuf += " 62 " + ColorTranslator.ToOle(CommonSet.GetNestingColor(nItemRow.nID - 1)).ToString();
						// Program rows always reference their shape file, while RCT_RCT rows do so
						// only when bPrgWorks is set and the temporary file exists; the file table
						// is indexed by the box's nID minus one.
						if ((bPrgWorks && nItemRow.rowTipo == ClassSquare.TYPE_ROW_NEST.RCT_RCT &&
							File.Exists(CommonSet._tmpShapeFile[nItemBox.nID - 1])) ||
							nItemRow.rowTipo == ClassSquare.TYPE_ROW_NEST.SHAPE_PRG ||
							nItemRow.rowTipo == ClassSquare.TYPE_ROW_NEST.RCT_PRG)
						{
							sFileName = CadUtily.ResolvePath(
								CommonSet._tmpShapeFile[nItemBox.nID - 1],
								CommonSet.mCadSystem.GetDirProduct());
							// The path is made relative to the product's Sagome folder, and spaces
							// become CadPezzo.CharBis so the name stays one token in the
							// space-separated record.
							sFileName = CadUtily.ReducePath(sFileName,
								CommonSet.mCadSystem.GetDirProduct() + "Sagome\\");
							strBuf += " 8098 " + sFileName.Replace(' ', CadPezzo.CharBis) + " 6 " + nSide.ToString();
						}
						else
							strBuf += " 6 " + nSide.ToString();
						if (CommonSet.IsActiveLabelNesting() &&
							!string.IsNullOrEmpty(strLbl))
							strBuf += " 8196 " + strLbl;
						swriter.WriteLine(strBuf);
						// Second line: row length, height and sheet thickness S, formatted with
						// nDec decimals and '.'.
						strBuf = ";8192 " + CadType.FormattaQuota(nItemRow.L, nDec, '.');
						strBuf += " 8193 " + CadType.FormattaQuota(nItemRow.H,
							nDec, '.');
						strBuf += " 8194 " + CadType.FormattaQuota(nItemSheet.S,
							nDec, '.');
						if (nItemRow.rowTipo == ClassSquare.TYPE_ROW_NEST.SHAPE_PRG ||
							nItemRow.rowTipo == ClassSquare.TYPE_ROW_NEST.RCT_PRG)
						{
							if (CommonSet.m_CadNesting.Square.ShapeNesting ==
								ClassSquare.TYPE_NEST.NEST_RCT)
							{
								strBuf += " 8020 " + CadType.FormattaQuota(nItemBox.qX, nDec, '.');
								strBuf += " 8021 " + CadType.FormattaQuota(nItemBox.qY, nDec, '.');

								strBuf += " 8121 " + CadType.FormattaQuota(nItemRow.rctMaster.LX, nDec, '.');
								strBuf += " 8122 " + CadType.FormattaQuota(nItemRow.rctMaster.LY, nDec, '.');

								// The angle always uses 3 decimals, whatever nDec is.
								strBuf += " 8044 " + CadType.FormattaQuota(nItemBox.qAngle, (short)3, '.');
								if (nItemRow.mirror)
								{
									strBuf += " 8023 " + CadType.FormattaQuota(nItemRow.rctMaster.MC.x, nDec, '.');
									strBuf += " 8024 " + CadType.FormattaQuota(nItemRow.rctMaster.MC.y, nDec, '.');
									strBuf += " 8103 1";
								}
							}
							else
							{
								// Unless polygon overrun is enabled, half of the row's fiTecno
								// margin is taken off the master's LX and LY.
								double fOverMargin = (CommonSet.m_CadNesting.OverrunPolygon)
									? 0 : nItemRow.fiTecno;
								strBuf += " 8121 " + CadType.FormattaQuota(nItemRow.rctMaster.LX - fOverMargin * 0.5, nDec, '.');
								strBuf += " 8122 " + CadType.FormattaQuota(nItemRow.rctMaster.LY - fOverMargin * 0.5, nDec, '.');
								if (!nItemBox.rotation &&
									!nItemRow.mirror)
								{
									strBuf += " 8020 " + CadType.FormattaQuota(nItemBox.qX, nDec, '.');
									strBuf += " 8021 " + CadType.FormattaQuota(nItemBox.qY, nDec, '.');
								}
								else if (!nItemBox.rotation &&
									nItemRow.mirror)
								{
									// A mirrored shape is inserted at its far X edge, e.g. qX 100,
									// DIMX 50, margin 4 gives 154, with mirror flag 8103.
									strBuf += " 8020 " + CadType.FormattaQuota(nItemBox.qX + nItemRow.rctMaster.DIMX + fOverMargin,
										nDec, '.');
									strBuf += " 8021 " + CadType.FormattaQuota(nItemBox.qY, nDec, '.');
									strBuf += " 8103 1";
								}
								else if (nItemBox.rotation &&
									!nItemRow.mirror)
								{
									// Rotated 270 degrees, the shape spans DIMY along X, so the
									// insertion point moves by DIMY plus the margin.
									strBuf += " 8020 " + CadType.FormattaQuota(nItemBox.qX + nItemRow.rctMaster.DIMY + fOverMargin,
										nDec, '.');
									strBuf += " 8021 " + CadType.FormattaQuota(nItemBox.qY, nDec, '.');
									strBuf += " 8044 270";
								}
								else
								{
									strBuf += " 8020 " + CadType.FormattaQuota(nItemBox.qX, nDec, '.');
									strBuf += " 8021 " + CadType.FormattaQuota(nItemBox.qY, nDec, '.');
									strBuf += " 8044 270";
									strBuf += " 8103 1";
								}
							}
						}
						else
						{
							if (!nItemBox.rotation &&
								!nItemRow.mirror)
							{
								strBuf += " 8020 " + CadType.FormattaQuota(nItemBox.qX, nDec, '.');
								strBuf += " 8021 " + CadType.FormattaQuota(nItemBox.qY, nDec, '.');
							}
							else if (!nItemBox.rotation &&
								nItemRow.mirror)
							{
								// Plain rectangles use the same placement rules with the row's own
								// sizes: L when mirrored, H when rotated, e.g. qX 100, H 30 gives
								// 130.
								strBuf += " 8020 " + CadType.FormattaQuota(nItemBox.qX + nItemRow.L,
									nDec, '.');
								strBuf += " 8021 " + CadType.FormattaQuota(nItemBox.qY, nDec, '.');
								strBuf += " 8103 1";
							}
							else if (nItemBox.rotation &&
								!nItemRow.mirror)
							{
								strBuf += " 8020 " + CadType.FormattaQuota(nItemBox.qX + nItemRow.H,
									nDec, '.');
								strBuf += " 8021 " + CadType.FormattaQuota(nItemBox.qY, nDec, '.');
								strBuf += " 8044 270";
							}
							else
							{
								strBuf += " 8020 " + CadType.FormattaQuota(nItemBox.qX, nDec, '.');
								strBuf += " 8021 " + CadType.FormattaQuota(nItemBox.qY, nDec, '.');
								strBuf += " 8044 270";
								strBuf += " 8103 1";
							}
						}
						if (bPrgWorks && nItemRow.rowTipo == ClassSquare.TYPE_ROW_NEST.RCT_RCT &&
							!string.IsNullOrEmpty(nItemRow.arrVars))
						{
							// The geometry line is written now, so variable pairs start a new line
							// that later takes the '^'.
							swriter.WriteLine(strBuf);
							strBuf = string.Empty;
							string[] arrVars;
							arrVars = nItemRow.arrVars.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
							foreach (string sVar in arrVars)
							{
								// Only tokens of the form ";N=value" are used, where N has at
								// least one character before '='.
								if (!string.IsNullOrEmpty(sVar) &&
									sVar.StartsWith(";") &&
									sVar.IndexOf('=') >= 2)
								{
									int nIdx = sVar.IndexOf('=');
									string strValue = sVar.Substring(nIdx + 1).Trim();
									// N must parse to an integer in [0, MaxVarsR) and have a
									// non-empty value, e.g. ";12=250" adds " 8512 250".
									int nNumeIdx = CadType.CastToInt(sVar.Substring(1, (nIdx - 1)), -1);
									if (nNumeIdx >= 0 &&
										nNumeIdx < CadPezzo.MaxVarsR &&
										!string.IsNullOrEmpty(strValue))
									{
										if (strValue.StartsWith("q(") ||
											strValue.StartsWith("t("))
											strValue = strValue.Substring(2);
										else if (strValue.StartsWith("qq("))
											strValue = strValue.Substring(3);
										strBuf += " " + (8500 + nNumeIdx).ToString() + " " + strValue;
									}
								}
							}
						}
						// '^' ends the record, on the geometry line or on the variables line.
						strBuf += "^";
						swriter.WriteLine(strBuf);
					}
				}
			}
			catch { return false; }
			// Reached only when the loop finished without an exception.
			return true;
		}

		#endregion
	}
}
