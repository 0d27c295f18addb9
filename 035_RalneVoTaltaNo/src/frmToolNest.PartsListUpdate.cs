/*
 * Rebuilds the nesting settings in CommonSet._tmpNest from the rows of the dataRect grid and
 * checks the links between pieces before nesting. A first pass resets each entry's geometry. It
 * then copies the selection, rotation, island, pair, grid, count and order settings and counts the
 * master rows. A second pass attaches each linked row to its owner and pushes the owner's settings
 * onto that row and its grid cells. Links or options that cannot hold are corrected in the grid
 * and reported in a message. When setComplite is true outside true-shape nesting and rotation is
 * on, each rotating master's geometry and that of its linked pieces are read from their files to
 * compute a bounding rectangle and angle.
 */
#pragma warning disable 108

namespace RalneVo.TaltaNo
{
	using System;
	using System.Windows.Forms;

	using DevComponents.DotNetBar.Controls;
	using DevComponents.DotNetBar;
	using DevComponents.DotNetBar.Rendering;
	using DevComponents.DotNetBar.Metro;

	using RalneVo.CadGeos.v2;
	using RalneVo.CadSquare;

	public partial class frmToolNest : Form
	{
		/// <summary>
		/// Returns bValid, which this method only ever sets to false (on a limit message or a nest
		/// error), so a true result depends on its value before the call.
		/// </summary>
		private bool UpdateFromLista(bool setComplite = false)
		{
			// numMaster and numRowItems are fields that are recomputed from zero on every call.
			numMaster = 0;
			numRowItems = 0;
			string stemp = string.Empty;
			int nRow = 0;
			int nP = 0;
			int npOwn = 0;
			int nn = 0;
			int error = 0;
			CadMulti.TYPE_ERROR_NEST errNest = CadMulti.TYPE_ERROR_NEST.ERR_NONE;
			// bChange marks values copied silently from an owner, bUpdRow marks corrections the
			// user is told about, and nrUpd keeps the first corrected row so focus can move there.
			bool bChange = false;
			bool bUpdRow = false;
			int nrUpd = -1;
			bool bEnable = false;

			// prepara masters
			for (nRow = 0; nRow < dataRect.RowCount; nRow++)
			{
				// Each row's Tag holds the index into CommonSet._tmpNest, so grid order and nest
				// order can differ.
				nP = RalneVo.CadGeos.v2.CadType.CastToInt(dataRect.Rows[nRow].Tag, 0);
				// The reset comes before the enable check, so disabled rows also lose stale links
				// and rotation results from an earlier call.
				CommonSet._tmpNest[nP]._idxMaster = 0;
				CommonSet._tmpNest[nP]._rectGr.RectSet(CommonSet._tmpNest[nP]._rect.LC, CommonSet._tmpNest[nP]._rect.UC);
				CommonSet._tmpNest[nP]._rectMin.RectSet(CommonSet._tmpNest[nP]._rect.LC, CommonSet._tmpNest[nP]._rect.UC);
				CommonSet._tmpNest[nP]._pntC.PntSet(CommonSet._tmpNest[nP]._rect.MC.x, CommonSet._tmpNest[nP]._rect.MC.y);
				CommonSet._tmpNest[nP]._qAng = 0.0;
				CommonSet._tmpNest[nP]._enable = CadType.CastToBool(dataRect["seleFIG", nRow].Value, false);
				if (!CommonSet._tmpNest[nP]._enable)
					continue;
				// ignoro pezzi inner
				if (string.IsNullOrEmpty(CommonSet._tmpNest[nP]._tmpInner) || !CommonSet._tmpNest[nP]._tmpInner.StartsWith("INNER"))
				{
					// Options are cleared first, so only what this row's columns allow stays set.
					CommonSet._tmpNest[nP]._rotate = 0;
					CommonSet._tmpNest[nP]._isle = false;
					CommonSet._tmpNest[nP]._pairs = false;
					CommonSet._tmpNest[nP]._grid = false;
					// Without true shape only the libRTT checkbox counts, and isle, pairs and grid
					// stay false.
					if (!bCanTrueShape)
					{	// assetto x controllo rotazione e libera
						if (CommonSet._tmpNest[nP]._rotable)
							CommonSet._tmpNest[nP]._rotate = (short)(CadType.CastToBool(dataRect["libRTT", nRow].Value, false) ? 1 : 0);
					}
					else
					{
						// The rotation mode is the position of the cell text among the libRTTP
						// combo items, with 0 for the first item and -1 when the text is not
						// found; non-rotable pieces get 0.
						CommonSet._tmpNest[nP]._rotate = (short)(CommonSet._tmpNest[nP]._rotable ? (((DataGridViewComboBoxColumn)dataRect.Columns["libRTTP"]).Items.IndexOf(CadType.CastStFromObj(dataRect["libRTTP", nRow].Value))) : 0);
						// controlla isle
						CommonSet._tmpNest[nP]._isle = CadType.CastToBool(dataRect["isInn", nRow].Value, false);
						CommonSet._tmpNest[nP]._pairs = CadType.CastToBool(dataRect["accPair", nRow].Value, false);
						CommonSet._tmpNest[nP]._grid = CadType.CastToBool(dataRect["accGrid", nRow].Value, false);
					}
					// controlla count
					CommonSet._tmpNest[nP]._count = CadType.CastToInt(dataRect["numRip", nRow].Value, 0, 0);
					// countMax is read only for a positive count, so a zero count forces countMax
					// to 0.
					CommonSet._tmpNest[nP]._countMax = 0;
					if (CommonSet._tmpNest[nP]._count > 0)
					{
						CommonSet._tmpNest[nP]._countMax = CadType.CastToInt(dataRect["numRipMax", nRow].Value, 0, 0);
					}
					// controlla seleziona
					npOwn = CadType.CastToInt(dataRect["idxOwner", nRow].Value, 0, 0);
					// idxOwner is a 1-based row number and 0 means master. For example, on row
					// index 2 the value 3 points at the row itself and is cleared, as is any value
					// above RowCount.
					if ((npOwn < 0) || (npOwn > dataRect.RowCount) || (npOwn == (nRow + 1)))
					{	// sbagliato..
						dataRect["idxOwner", nRow].Value = 0;
						npOwn = 0;
						if (nrUpd < 0)
							nrUpd = nRow;
						bUpdRow = true;
					}
					// controlla masters
					if (npOwn == 0)
					{
						// nn keeps the first master's count and becomes -1 when there are several
						// masters and any has count 0. Masters with counts 5 and 3 give nn 5 and
						// numRowItems 8, while 5 and 0 give nn -1. A single master with count 0
						// still passes.
						numMaster += 1;
						if (numMaster == 1)
						{
							nn = CommonSet._tmpNest[nP]._count;
							numRowItems += CommonSet._tmpNest[nP]._count;
						}
						else
						{
							if ((nn == 0) || (CommonSet._tmpNest[nP]._count == 0))
								nn = -1;
							else
								numRowItems += CommonSet._tmpNest[nP]._count;
						}
					}
					// ordine da 0 a ..
					CommonSet._tmpNest[nP]._order = (short)CadType.CastToInt(dataRect["numOrd", nRow].Value, 0, 0, 100);
				}
			}
			// ci sono masters ?
			npOwn = 0;
			stemp = string.Empty;
			// Message 189 covers no master or the zero-count case; 300 masters and 10000 total
			// items are the limits and are passed as text into the message.
			if ((numMaster == 0) || (nn < 0))
				npOwn = 189;	// numero necessario
			else if (numMaster > 300)
			{
				npOwn = 1968;
				stemp = 300.ToString();
			}
			else if (numRowItems > 10000)
			{
				npOwn = 1990;
				stemp = 10000.ToString();
			}
			if (npOwn > 0)
			{
				CommonSet.MessageShow(this, CommonSet.ReplaceMultMessaggio(npOwn, stemp, ""), "NEST", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, false);
				this.bValid = false;
				return this.bValid;
			}
			// setta i legami
			nn = 0;
			// This pass runs only after every row's _enable and _idxMaster are reset, so the owner
			// checks below see this call's values.
			for (nRow = 0; nRow < dataRect.RowCount; nRow++)
			{
				nP = RalneVo.CadGeos.v2.CadType.CastToInt(dataRect.Rows[nRow].Tag, 0);
				bEnable = CommonSet._tmpNest[nP]._enable;
				if (!bEnable)
					continue;
				// ignoro pezzi inner
				if (!string.IsNullOrEmpty(CommonSet._tmpNest[nP]._tmpInner) && CommonSet._tmpNest[nP]._tmpInner.StartsWith("INNER"))
					continue;
				npOwn = CadType.CastToInt(dataRect["idxOwner", nRow].Value, 0, 0);
				if (npOwn > 0)
				{	// controlla la riga selezionata (se attiva)
					// error is reused here as the owner's nest index, taken from the Tag of grid
					// row npOwn-1.
					error = RalneVo.CadGeos.v2.CadType.CastToInt(dataRect.Rows[npOwn - 1].Tag, 0);
					// A link is dropped if the owner is disabled, is an inner piece, or is itself
					// linked (by _idxMaster or its own idxOwner cell), so links are only one level
					// deep.
					if ((!CommonSet._tmpNest[error]._enable) ||
							(!string.IsNullOrEmpty(CommonSet._tmpNest[error]._tmpInner) && CommonSet._tmpNest[error]._tmpInner.StartsWith("INNER")) ||
							(CommonSet._tmpNest[error]._idxMaster > 0) ||
							(CadType.CastToInt(dataRect["idxOwner", npOwn - 1].Value, 0, 0) > 0))
					{	// disabilitata, ignorata
						dataRect["idxOwner", nRow].Value = 0;
						bUpdRow = true;
						if (nrUpd < 0)
							nrUpd = nRow;
					}
					else
					{	// aggancio
						// _idxMaster stores the owner's nest index plus one, not its row number,
						// so 0 still means no master.
						CommonSet._tmpNest[nP]._idxMaster = error + 1;
						// pari numero
						if (CommonSet._tmpNest[nP]._count != CommonSet._tmpNest[error]._count)
						{
							// The linked row takes the owner's count and countMax, both in the
							// nest entry and in the grid cell.
							CommonSet._tmpNest[nP]._count = CommonSet._tmpNest[error]._count;
							dataRect["numRip", nRow].Value = dataRect["numRip", npOwn - 1].Value;
							bChange = true;
						}
						if (CommonSet._tmpNest[nP]._countMax != CommonSet._tmpNest[error]._countMax)
						{
							CommonSet._tmpNest[nP]._countMax = CommonSet._tmpNest[error]._countMax;
							dataRect["numRipMax", nRow].Value = dataRect["numRipMax", npOwn - 1].Value;
							bChange = true;
						}
						// rotazione
						if ((CommonSet._tmpNest[nP]._rotable == false) ||
								(CommonSet._tmpNest[error]._rotable == false))
						{
							// If either piece cannot rotate, rotation is switched off on both rows
							// (checkbox and, for true shape, the first combo item) and the user is
							// told.
							if ((CommonSet._tmpNest[nP]._rotate > 0) ||
									(CommonSet._tmpNest[error]._rotate > 0))
							{
								CommonSet._tmpNest[nP]._rotate = (short)(CommonSet._tmpNest[error]._rotate = 0);
								dataRect["libRTT", nRow].Value = false;
								dataRect["libRTT", npOwn - 1].Value = false;
								if (bCanTrueShape)
								{
									dataRect["libRTTP", nRow].Value = ((DataGridViewComboBoxColumn)dataRect.Columns["libRTTP"]).Items[0];
									dataRect["libRTTP", npOwn - 1].Value = ((DataGridViewComboBoxColumn)dataRect.Columns["libRTTP"]).Items[0];
								}
								bUpdRow = true;
								if (nrUpd < 0)
									nrUpd = nRow;
							}
						}
						else
						{
							// When both pieces can rotate, the linked row silently follows the
							// owner's rotation.
							if (CommonSet._tmpNest[nP]._rotate != CommonSet._tmpNest[error]._rotate)
							{
								CommonSet._tmpNest[nP]._rotate = CommonSet._tmpNest[error]._rotate;
								dataRect["libRTT", nRow].Value = dataRect["libRTT", npOwn - 1].Value;
								dataRect["libRTTP", nRow].Value = dataRect["libRTTP", npOwn - 1].Value;
								bChange = true;
							}
						}
						// cond bordo di lavoro
						if (tipNesting == ClsSquare.ClassSquare.TYPE_NEST.NEST_RSHAPE)
						{
							// For NEST_RSHAPE the owner's rectangle grows to enclose each linked
							// piece, and its centre moves to the middle of that union; the first
							// pass had reset it to the owner's own rect.
							CommonSet._tmpNest[error]._rectGr.RectAdd(CommonSet._tmpNest[nP]._rect);
							CommonSet._tmpNest[error]._rectMin = CommonSet._tmpNest[error]._rectGr;
							CommonSet._tmpNest[error]._pntC.PntSet(CommonSet._tmpNest[error]._rectGr.MC.x, CommonSet._tmpNest[error]._rectGr.MC.y);
						}

						// controlla isle
						if (CommonSet._tmpNest[nP]._isle != CommonSet._tmpNest[error]._isle)
						{
							CommonSet._tmpNest[nP]._isle = CommonSet._tmpNest[error]._isle;
							dataRect["isInn", nRow].Value = dataRect["isInn", npOwn - 1].Value;
							bChange = true;
						}
						if (CommonSet._tmpNest[nP]._pairs != CommonSet._tmpNest[error]._pairs)
						{
							CommonSet._tmpNest[nP]._pairs = CommonSet._tmpNest[error]._pairs;
							dataRect["accPair", nRow].Value = dataRect["accPair", npOwn - 1].Value;
							bChange = true;
						}
						if (CommonSet._tmpNest[nP]._grid != CommonSet._tmpNest[error]._grid)
						{
							CommonSet._tmpNest[nP]._grid = CommonSet._tmpNest[error]._grid;
							dataRect["accGrid", nRow].Value = dataRect["accGrid", npOwn - 1].Value;
							bChange = true;
						}
					}
				}
				// controlla inner
				if (tipNesting == ClsSquare.ClassSquare.TYPE_NEST.NEST_TSHAPE)
				{
					// An island row is unchecked when some other entry whose _tmpInner is exactly
					// "INNER" plus this row's nest index is not closed. For example, nest index 4
					// is matched against INNER4.
					if (CommonSet._tmpNest[nP]._isle && !string.IsNullOrEmpty(CommonSet._tmpNest[nP]._tmpInner))
					{
						for (error = 0; error < CommonSet._tmpNest.GetLength(0); error++)
						{
							if ((error == nP) || string.IsNullOrEmpty(CommonSet._tmpNest[error]._tmpInner) ||
									(!CommonSet._tmpNest[error]._tmpInner.StartsWith("INNER")) || (string.Compare(CommonSet._tmpNest[error]._tmpInner, "INNER" + nP.ToString()) != 0) || CommonSet._tmpNest[error]._closed)
								continue;
							dataRect["isInn", nRow].Value = false;
							bUpdRow = true;
							if (nrUpd < 0)
								nrUpd = nRow;
						}
					}
				}
			}
			// Without setComplite, or for true-shape nesting, the method ends here. After a
			// correction, focus goes to the first corrected row; after silent changes only, focus
			// stays on the current cell, or on row 0 if there is none.
			if (!setComplite || tipNesting == ClsSquare.ClassSquare.TYPE_NEST.NEST_TSHAPE)
			{
				if (bUpdRow)
				{
					CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(191, false), "NEST", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, false);
					dataRect.Refresh();
					if ((dataRect.CurrentCell == null) || ((nrUpd >= 0) && (dataRect.CurrentCell.RowIndex != nrUpd)))
						dataRect.CurrentCell = dataRect["seleFIG", nrUpd];
					else
						dataRect.CurrentCell = dataRect["seleFIG", dataRect.CurrentCell.RowIndex];
				}
				else if (bChange)
				{
					dataRect.Refresh();
					if ((dataRect.CurrentCell == null) || ((nrUpd >= 0) && (dataRect.CurrentCell.RowIndex != nrUpd)))
						dataRect.CurrentCell = dataRect["seleFIG", Math.Max(nrUpd, 0)];
					else
						dataRect.CurrentCell = dataRect["seleFIG", dataRect.CurrentCell.RowIndex];
				}
				// bValid is returned as it stands, since this path does not set it.
				return this.bValid;
			}
			// This runs only with setComplite outside true shape. Each enabled, non-inner, rotable
			// master with rotation set gets a bounding box from its own geometry and that of its
			// linked pieces.
			if (this.bRotate)
			{
				CadGeos.v2.CAD_RECT3D rsub;
				stemp = string.Empty;
				string sline = string.Empty;
				double qang = 0;
				CadGeos.v2.CAD_PNT2D pc;
				int typ = 0;
				rsub = new CadGeos.v2.CAD_RECT3D();
				pc = new CadGeos.v2.CAD_PNT2D();
				// Here nRow is a nest index up to _nPrNest, not a grid row.
				for (nRow = 0; nRow < this._nPrNest; nRow++)
				{
					if ((!CommonSet._tmpNest[nRow]._enable) || (CommonSet._tmpNest[nRow]._idxMaster > 0) || (!string.IsNullOrEmpty(CommonSet._tmpNest[nRow]._tmpInner) && CommonSet._tmpNest[nRow]._tmpInner.StartsWith("INNER")) ||
							!CommonSet._tmpNest[nRow]._rotable || (CommonSet._tmpNest[nRow]._rotate == 0))
						continue;
					npOwn = 0;
					nn = 0;
					stemp = CommonSet.delimetro;
					// This counts the linked pieces, sums their geometry lines and builds stemp as
					// a list of their indices with a delimiter before and after each one.
					for (error = 0; error < this._nPrNest; error++)
					{
						if (CommonSet._tmpNest[error]._idxMaster == nRow + 1)
						{
							npOwn += 1;
							nn += CommonSet._tmpNest[error]._lines;
							stemp += error.ToString() + CommonSet.delimetro;
						}
					}
					CommonSet.iniUtili = new CadLibrary.v2.CadIniFile(CommonSet._tmpNest[nRow]._tmpfile, true);
					// There is one row per geometry line of the master and all linked pieces, with
					// five values each.
					double[,] geos = new double[CommonSet._tmpNest[nRow]._lines + nn, 5];
					if (geos == null)
					{
						errNest = CadSquare.CadMulti.TYPE_ERROR_NEST.ERR_MEMORY;
						this.bValid = false;
						break;
					}
					// nn now counts the linked pieces still to read, npOwn is the next free row in
					// geos, and nP is the piece whose file is open.
					nn = npOwn;
					nP = nRow;
					npOwn = 0;
					while (true)
					{
						for (error = 0; error < CommonSet._tmpNest[nP]._lines; error++)
						{
							// Each geometry is read from the ININAMEGEO section under keys GEO0,
							// GEO1 and so on, as a ';'-separated line of up to six fields.
							sline = CommonSet.iniUtili.IniReadValueString(CadLibrary.v2.CadIni.ININAMEGEO, "GEO" + error.ToString(), "");
							for (int nc = 0; nc < 5; nc++) // controllo che sia inizializzato a 0
								geos[npOwn, nc] = 0d;
							// The default type 10 stays in the row when nothing is parsed.
							geos[npOwn, 0] = 10;
							string[] sp = sline.Split(new char[] { ';' }, 6);
							if ((sp == null) || (sp.GetLength(0) == 0))
								npOwn += 1;
							else
							{
								typ = RalneVo.CadGeos.v2.CadType.CastToInt(sp[0], (int)CadGeos.v2.CAD_GEO.GEO2D_PTO);
								geos[npOwn, 0] = typ;
								geos[npOwn, 1] = CadGeos.v2.CadType.CastToDbl(sp[1], 0d);
								geos[npOwn, 2] = CadGeos.v2.CadType.CastToDbl(sp[2], 0d);
								// The first line of each piece keeps only its type and point;
								// later arc, limit or negative-point lines also take fields 3 and
								// 4.
								if (error == 0)
								{
									npOwn += 1;
									continue;
								}
								if ((typ == (int)CadGeos.v2.CAD_GEO.GEO2D_ARCO) || (typ == (int)CadGeos.v2.CAD_GEO.GEO2D_LIMITE) || (typ == -(int)CadGeos.v2.CAD_GEO.GEO2D_PTO))
								{
									geos[npOwn, 3] = RalneVo.CadGeos.v2.CadType.CastToDbl(sp[3], 0d);
									geos[npOwn, 4] = RalneVo.CadGeos.v2.CadType.CastToDbl(sp[4], 0d);
								}
								npOwn += 1;
							}
						}
						// After the master's lines, the lines of each linked piece are appended in
						// turn.
						if (nn == 0)
							break;
						nn -= 1;
						nP = -1;
						for (error = 0; error < this._nPrNest; error++)
						{
							// The lowest index left in stemp is taken and removed. With delimiter
							// d and linked pieces 3 and 7, d3d7d becomes d7d and piece 3 is read
							// next.
							if (stemp.IndexOf(CommonSet.delimetro + error.ToString() + CommonSet.delimetro) >= 0)
							{
								stemp = stemp.Replace(CommonSet.delimetro + error.ToString() + CommonSet.delimetro, CommonSet.delimetro);
								nP = error;
								break;
							}
						}
						if (nP < 0)
							break;
						// iniUtili is replaced by the next piece's file, so the shared field ends
						// up pointing to the last file read.
						CommonSet.iniUtili = new CadLibrary.v2.CadIniFile(CommonSet._tmpNest[nP]._tmpfile, true);
					}
					// GeometryToRect fills rsub, qang and pc from all the collected lines
					// together.
					RalneVo.CadGeos.v2.CadGeo.GeometryToRect(geos, ref rsub, ref qang, ref pc);
					geos = null;
					// Results are kept only for an angle of at least 0.01 in magnitude; otherwise
					// the master keeps the rect, centre and zero angle set earlier.
					if (Math.Abs(qang) >= 0.01)
					{
						CommonSet._tmpNest[nRow]._rectMin.RectSet(CadGeos.v2.CAD_PLANE.PLN_XY, rsub);
						CommonSet._tmpNest[nRow]._pntC.PntSet(pc.x, pc.y);
						CommonSet._tmpNest[nRow]._qAng = qang;
					}
				}
				// Clears the shared ini reference once every master is done.
				CommonSet.iniUtili = null;
			}
			// A nest error from the loop is shown through MessageIdFromError and makes the result
			// false.
			if (errNest != CadSquare.CadMulti.TYPE_ERROR_NEST.ERR_NONE)
			{
				this.MessageIdFromError(errNest, true);
				this.bValid = false;
			}
			else
			{
				if (bUpdRow)
				{
					// Here the grid is refreshed before the message, and focus stays on the
					// current row or goes to row 0.
					dataRect.Refresh();
					if (dataRect.CurrentCell == null)
						dataRect.CurrentCell = dataRect["seleFIG", 0];
					else
						dataRect.CurrentCell = dataRect["seleFIG", dataRect.CurrentCell.RowIndex];
					CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(191, false), "NEST", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, false);
				}
				else if (bChange)
				{
					dataRect.Refresh();
					if (dataRect.CurrentCell == null)
						dataRect.CurrentCell = dataRect["seleFIG", 0];
					else
						dataRect.CurrentCell = dataRect["seleFIG", dataRect.CurrentCell.RowIndex];
				}
			}
			return this.bValid;
		}
	}
}
