/*
 * Builds the live preview for the construction tool chosen by CommonSet.m_KeyTool while the cursor
 * moves. The snapped point is written into the shared table CommonSet.mquoteBuildXY at the current
 * step index, and earlier steps are read back from that table. Temporary lines, arcs, pies,
 * rectangles and markers are queued on locPanel for the current face, together with an auxiliary
 * Command list. Each call first removes the face's previous preview, so only the newest one
 * survives. Many branches also write results back into the table or into CommonSet.st_* fields,
 * which later steps read. The returned string is a status message built from StringRegEx pieces
 * and formatted values, and is empty when a branch sets none.
 */
using enViewMode = RalneVo.CadPanelDraw.v2.enViewMode;
using System;
using System.Drawing;
using System.Windows.Forms;

using RalneVo.CadGeos.v2;
using RalneVo.CadModel.v2;
using RalneVo.CadPanelDraw.v2;

namespace RalneVo.TaltaNo
{		
	public partial class ctrlDraw : UserControl
	{
		/// <summary>
		/// Returns the status text and queues the preview for one cursor position. bDraw false
		/// makes most branches stop before queuing graphics, but several still store computed
		/// points, angles and lengths in the table first; in FUNCTA33 only the bDraw false call
		/// saves a moved handle. bSnapMarker decides whether the current step records
		/// CommonSet.mSnapMarker. pntIngombro receives a small offset sized from the drawing
		/// bounds, or zero in the default branch.
		/// </summary>
		private string UpdateBuildDraw(CAD_PNT3D pntSnap, CAD_PNT3D pntFaceSnap, Boolean bDraw, Boolean bSnapMarker, ref CAD_PNT3D pntIngombro)
		{
			// Disegna i Snap o Costruzione
			string strRet = string.Empty;
			// Step index of the tool sequence: row idxAtt of the table receives the current
			// cursor, and rows below it hold points already fixed.
			short idxAtt = CommonSet.mcountBuildXY;
			
			// A negative step count is treated as step 0, so row 0 still receives the snap and no
			// negative index reaches the table.
			if(idxAtt<0)
				idxAtt = 0;
			
			// Arrays are reference types, so every write through mq changes the shared CommonSet
			// table that later calls and later steps read. Columns 0 to 2 hold x, y and z; column
			// idAdd, and in some branches idAdd+1, hold an extra value per row such as an angle, a
			// length or a mode flag.
			double[,] mq = CommonSet.mquoteBuildXY;
			int idAdd = CommonSet.m_idAdd;
			
			// The current row is overwritten with the cursor before the switch, so every branch
			// sees mq[idxAtt, ...] as the live point; several branches later replace it with a
			// projected or rotated point.
			mq[idxAtt, 0] = pntSnap.x;
			mq[idxAtt, 1] = pntSnap.y;
			mq[idxAtt, 2] = pntSnap.z;
			// One marker id is kept per step, 0 when the snap had no marker; FUNCTA30 reads
			// entries 0 and idxAtt to name both ends of a measure.
			CommonSet.msnapBuildMarker[idxAtt] = bSnapMarker ? CommonSet.mSnapMarker : 0;

			// Unit-dependent tolerance used below as the threshold for zero lengths, coincident
			// points and degenerate radii.
			Double DimQuote = CommonSet.EpsilonQuota(mUnit);
			
			// When the side-0 face is active its id is the F0 view number plus 1000; otherwise the
			// actual face number. The texture marker code strips the 1000 again before comparing
			// sides.
			short idFaceMain = (short)( CommonSet.IsFaceSIDE0 ? CommonSet.mFaceF0_View+1000 : CommonSet.mActualFace);
			// delta selects between vertical and horizontal guides in FUNCTA26/27 and FUNCTA22: it
			// comes from the active face's vertex setting, from the F0 setting on side 0, and is
			// forced to 0 when mEnKeyChg is 0.
			short delta = CommonSet.mActFaceVertX;
			
			if (CommonSet.IsFaceSIDE0)
				delta = CommonSet.mF0FaceVertX;
			if (CommonSet.mEnKeyChg==0)
				delta = 0;
			
			CAD_RECT3D cadIng;
			// Bounding extents of the drawing; LX/UX and LY/UY span the full-width guide lines and
			// crosses, DIMX/DIMY/DIMZ size the offset and marker.
			locPanel.GetIngombriDraw(out cadIng);
			
			// Clears the previous preview work items and auxiliary list of this face; without
			// these two calls the preview of every cursor position would accumulate.
			locPanel.RemoveWork2Key(idFaceMain, 1);
			locPanel.RemoveWorkListAux(idFaceMain);
			
			// mColorSignal is reset on each call; some branches set it before a draw helper and it
			// then stays set for the rest of that branch.
			mColorSignal = Color.Empty;
			Color cMarker = CommonSet.mColors[15].num_value;
			// cRect is colour 4 passed through CambiaColore with factor 0.5, used for the shapes
			// of the later tools; cQuotaMarker is derived from cMarker the same way and given to
			// AddWorkRect as its second colour.
			Color cRect = CommonSet.CambiaColore(CommonSet.mColors[ 4].num_value, 0.5);
			Color cQuotaMarker = CommonSet.CambiaColore(cMarker, 0.5);
			// Number of decimals for displayed lengths: the millimetre setting when mPrgUnit is 0,
			// the inch setting otherwise.
			short modeDec = CommonSet.mPrgUnit==0 ? CommonSet.mDecMM : CommonSet.mDecINCH;

			// Scratch values shared by all branches. Their names do not match their content: dTru,
			// ang, q and alpha hold lengths, angles, deltas or factors depending on the branch, so
			// read each branch on its own.
			CAD_PLANE cPlane = CAD_PLANE.XY;
			CAD_PNT2D A = new CAD_PNT2D();
			CAD_PNT2D B = new CAD_PNT2D();
			CAD_PNT2D C = new CAD_PNT2D();
			CAD_PNT2D D = new CAD_PNT2D();
			CAD_PNT3D Q = new CAD_PNT3D();
			CAD_LINE2D l1 = new CAD_LINE2D();
			CAD_LINE2D l2 = new CAD_LINE2D();
			CAD_LINE3D LiA = new CAD_LINE3D();
			CAD_LINE3D LoA = new CAD_LINE3D();
			CAD_ARC3D ArC = new CAD_ARC3D();
			CAD_ARCCONICA aArC = new CAD_ARCCONICA();

			int idx = 0, idW = 0, idN = 0;
			double dTru = 0.0;
			double ang = 0.0;
			double q = 0.0;
			double alpha = 0.0;
			double x1 = 0.0, y1 = 0.0, x2 = 0.0, y2 = 0.0, x3 = 0.0, y3 = 0.0, x4 = 0.0, y4 = 0.0;
			double[,] pntArray = null;
			
			int iCol = 0;
			int iRow = 0;
			Boolean bSpecialCase = false;
			
			// drawArgs is reset on every call because FUNCTA10 sets a dashed pen style on it,
			// which would otherwise remain in force for later previews.
			drawArgs.Reset();
			
			// Commands collected here are handed to DrawWorkListAux. In this method Type 1 carries
			// a shift in Qx/Qy, Type 2 a pivot in Qx/Qy with an angle in Ang and the
			// pivot-to-row-0 offset in Qx1/Qy1, Type 3 two end points, and Type 0 only zeros.
			AuxCommands list = new AuxCommands();
			Command cmd = new Command();
			short tipoEnt = 0;

			// Each axis gets 2.5% of the drawing size, positive unless the snap plus 5% of the
			// size would reach the upper bound. Example: DIMX 200, UX 200, snap x 195: 195+10 is
			// not below 200, so x becomes -5; with snap x 50 it is +5.
			pntIngombro.PntSet(pntSnap.x+cadIng.DIMX*0.05<cadIng.UX ? cadIng.DIMX*0.025 : -cadIng.DIMX*0.025,
			         pntSnap.y+cadIng.DIMY*0.05<cadIng.UY ? cadIng.DIMY*0.025 : -cadIng.DIMY*0.025,
			         pntSnap.z+cadIng.DIMZ*0.05<cadIng.UZ ? cadIng.DIMZ*0.025 : -cadIng.DIMZ*0.025);
			         
			dTru = cadIng.DIMX;
			ang = cadIng.DIMY;
			// q is the smaller of the drawing width and height, the base for the marker limit.
			q = dTru<=ang ? dTru : ang;

			// The configured marker size is converted and capped at 5% of that base. Example: a
			// 400 by 200 drawing caps the marker at 10.
			Double dimMarker = CommonSet.ConvertiQuota(CommonSet.mMarkerDim.num_value, 0);
			if(dimMarker>q*0.05)
				dimMarker = q*0.05;
			// The auxiliary marker size is only ever lowered here, never raised, so it keeps the
			// smallest value seen.
			CommonSet.dimAuxMarker = Math.Min(CommonSet.dimAuxMarker, dimMarker);
			q *= 0.05;

			// The side marker is drawn only while drawing, with a snap side set and not during a
			// mouse wheel action.
			if(bDraw && CommonSet.mSnapSideNum!=-1 && !CommonSet.mHandleMouseWhell)
			{
				// Outside the 3D view always; in the 3D view only when the snap and the face snap
				// coincide within ten times the tolerance.
				if(locPanel.ViewMode!=enViewMode.N3D || 
				   CadPnt.PntEQPnt(pntSnap, pntFaceSnap, CommonSet.EpsilonQuota(mUnit)*10.0))
				{
					// Disegna il Marker di Quota
					if(locPanel.ViewMode==enViewMode.TEXTURE)
					{
						// Both ids lose the 1000 offset so the side-0 face and the snapped side
						// compare by plain side number; nothing is drawn when they are the same
						// side.
						idN = idFaceMain>1000 ? idFaceMain-1000 : idFaceMain;
						idW = CommonSet.mSnapSideNum>1000 ? CommonSet.mSnapSideNum-1000 : CommonSet.mSnapSideNum;
						
						if(idW!=idN)
						{
							// The face snap is mapped onto the other side, converted to panel
							// coordinates, then mapped back to the main face; A.y is taken from
							// the panel height because the panel's vertical axis runs the other
							// way.
							CommonSet.mCadPiece.GetPntToSide((short)idN, 0, pntFaceSnap, ref Q);
							locPanel.MousePoint(CommonSet.mSnapSideNum, Q, ref A);
							PointToFace(idFaceMain, (int)A.x, (int)(locPanel.Height-A.y), ref Q);
							DrawMarker(idFaceMain, QuotaOnDirZ(Q), dimMarker);
						}
					}
				}
			}
			
			// One branch per tool; each reads the rows fixed at earlier steps and queues its own
			// preview.
			switch(CommonSet.m_KeyTool)
			{
				case CMD.FUNCTA1:
				case CMD.FUNCTA2:
					// The row 0 extra column is a mode flag: 0 previews a plain shift from row 0
					// to the cursor, any other value runs the pivot steps that use rows 3 to 5.
					idx = CommonSet.IntValue(mq[0, idAdd]);
					if(bDraw)
					{
						// Rows 1 and 2 are the corners of the reference rectangle that is shown in
						// every step.
						DrawRettangolo(idFaceMain, 
					               mq[1, 0], mq[1, 1], 
					               mq[2, 0], mq[2, 1], 
					               CommonSet.numAuxSnap, CommonSet.dimAuxMarker);
					}
					// In shift mode a non-draw call has nothing to store.
					if(idx==0 && !bDraw)
						break;
					if(idx==0)
					{
						cmd = new Command();
						cmd.Type = 1;
						// The shift is the cursor minus row 0. Example: row 0 at (10,10) and
						// cursor at (40,30) give Qx 30 and Qy 20, and the rectangle is queued
						// shifted by the same amounts.
						cmd.Qx = mq[idxAtt, 0] - mq[0, 0];
						cmd.Qy = mq[idxAtt, 1] - mq[0, 1];
						cmd.Ang = 0.0;
						cmd.Qx1 = 0.0;
						cmd.Qy1 = 0.0;
						list.Add(cmd);
						locPanel.DrawWorkListAux(idFaceMain, 1, list);
						strRet = StringRegEx.REG_0001;
						locPanel.AddWorkLinear(idFaceMain, idFaceMain, 
						                       new CAD_PNT3D(mq[0, 0], mq[0, 1], 0.0), 
						                       new CAD_PNT3D(mq[idxAtt, 0], mq[idxAtt, 1], QuotaOnDirZ(mq[idxAtt, 2])),
						                       0.0, 0, 1, 0, cMarker, 1.0);
						
						dTru = mq[idxAtt, 0] - mq[0, 0];
						ang = mq[idxAtt, 1] - mq[0, 1];
						
						locPanel.AddWorkRect(idFaceMain, idFaceMain, 
						               new CAD_PNT2D(mq[1, 0]+dTru, mq[1, 1]+ang), 
						               new CAD_PNT2D(mq[2, 0]+dTru, mq[2, 1]+ang),
						               QuotaOnDirZ(mq[idxAtt, 2]), 0, 1, 0, cMarker, cQuotaMarker, false, enWorkState.UNSELECTED);
						break;
					}
					// In pivot mode a non-draw call before step 5 has no result to store.
					if(!bDraw && idxAtt<5)
						break;
					
					strRet = StringRegEx.REG_0002;
					locPanel.AddWorkLinear(idFaceMain, idFaceMain, 
					                       new CAD_PNT3D(mq[0, 0], mq[0, 1], 0.0), 
					                       new CAD_PNT3D(mq[3, 0], mq[3, 1], 0.0),
					                       0.0, 0, 1, 0, cMarker, 1.0);
					
					// Row 3 is the pivot; it is marked with a circle from here on.
					DrawCircle(ctrlDraw.SIGNAL_DRAW.HIGHLITE_2, idFaceMain, 
					           new CAD_PNT3D(mq[3, 0], mq[3, 1], 0.0), 
					           dimMarker);
					// The reference length from the pivot to row 4 is stored in row 4's extra
					// column on every call, so while the step is 4 it follows the cursor and is
					// shown in the message.
					q = CadGeo.GeoLength(mq[4, 0]-mq[3, 0], mq[4, 1]-mq[3, 1]);
					mq[4, idAdd] = q;
					if(idxAtt==4)
					{
						strRet = StringRegEx.REG_0003 + CommonSet.FormattaQuota(q, modeDec, false);
						locPanel.AddWorkLinear(idFaceMain, idFaceMain, 
						                       new CAD_PNT3D(mq[3, 0], mq[3, 1], 0.0), 
						                       new CAD_PNT3D(mq[4, 0], mq[4, 1], 0.0),
						                       0.0, 0, 1, 0, cMarker, 1.0);
					}
					if(idxAtt<5)
						break;
					
					strRet = StringRegEx.REG_0004;
					// alpha is the arm from the pivot to row 0; when it is zero there is no arm to
					// rotate, so the angle falls back to the plain direction from the pivot to the
					// cursor.
					alpha = CadGeo.GeoLength(mq[0, 0]-mq[3, 0], mq[0, 1]-mq[3, 1]);
					q = CadGeo.GeoLength(mq[idxAtt, 0]-mq[3, 0], mq[idxAtt, 1]-mq[3, 1]);
					dTru = 0.0;
					if(CommonSet.IsMisuraNull(q))
						break;
					
					A.PntSet(mq[0, 0], mq[0, 1]);
					B.PntSet(mq[3, 0], mq[3, 1]);
					C.PntSet(mq[idxAtt, 0], mq[idxAtt, 1]);
					
					if(CommonSet.IsMisuraNull(alpha))
						CadGeo.GeoAngleTwoPnt(CAD_ANGLE.DEG, B, C, ref ang);
					else
						CadPnt.PntOnAxeRotate(CAD_ANGLE.DEG, A, B, C, ref D, ref ang, ref dTru);
					
					// The computed angle is shown with 3 decimals and stored in row 5's extra
					// column for the goniometer.
					strRet = StringRegEx.REG_0005 + 
							CommonSet.FormattaQuota(ang, 3, false) + StringRegEx.REG_0006;
					mq[5, idAdd] = ang;
					
					// With a zero reference length the cursor cannot be placed on the arm, so the
					// branch stops here.
					alpha = CadGeo.GeoLength(mq[4, 0]-mq[3, 0], mq[4, 1]-mq[3, 1]);
					if(CommonSet.IsMisuraNull(alpha))
						break;
					
					LiA.p1.PntSet(B.x, B.y, 0.0);
					LiA.p2.PntSet(C.x, C.y, 0.0);
					// The current row is replaced by the point PntDeltaLin gives at the reference
					// length on the line from the pivot through the cursor, so the rotated arm
					// keeps the length chosen at step 4.
					CadPnt.PntDeltaLin(LiA, alpha, ref Q);
					mq[idxAtt, 0] = Q.x;
					mq[idxAtt, 1] = Q.y;
					
					if(!bDraw)
						break;
					
					locPanel.AddWorkLinear(idFaceMain, idFaceMain, 
					                       new CAD_PNT3D(mq[3, 0], mq[3, 1], 0.0), 
					                       new CAD_PNT3D(mq[idxAtt, 0], mq[idxAtt, 1], 0.0),
					                       0.0, 0, 1, 0, cMarker, 1.0);
					mColorSignal = Color.DodgerBlue;
					DrawGoniometro(idFaceMain, 
					               new CAD_PNT3D(mq[3, 0], mq[3, 1], 0.0), 
					               alpha, mq[5, idAdd], false, 0.0);
					
					// The final preview is again a shift, from row 0 to the adjusted point, with
					// the rectangle moved by the same vector.
					dTru = mq[idxAtt, 0] - mq[0, 0];
					ang = mq[idxAtt, 1] - mq[0, 1];
					cmd = new Command();
					cmd.Type = 1;
					cmd.Qx = dTru;
					cmd.Qy = ang;
					cmd.Ang = 0.0;
					list.Add(cmd);
					locPanel.DrawWorkListAux(idFaceMain, 1, list);
					
					locPanel.AddWorkRect(idFaceMain, idFaceMain, 
					               new CAD_PNT2D(mq[1, 0]+dTru, mq[1, 1]+ang), 
					               new CAD_PNT2D(mq[2, 0]+dTru, mq[2, 1]+ang),
					               0.0, 0, 1, 0, cMarker, cQuotaMarker, false, enWorkState.UNSELECTED);
					break;

				// Rotation about row 3 with row 0 as arm; the rotated rectangle and a Type 2
				// command are queued once the angle is not negligible.
				case CMD.FUNCTA11:
					strRet = StringRegEx.REG_0002;
					if(bDraw)
					{
						DrawRettangolo(idFaceMain, 
					               mq[1, 0], mq[1, 1], 
					               mq[2, 0], mq[2, 1], 
					               CommonSet.numAuxSnap, CommonSet.dimAuxMarker);
						locPanel.AddWorkLinear(idFaceMain, idFaceMain, 
						                       new CAD_PNT3D(mq[0, 0], mq[0, 1], 0.0), 
						                       new CAD_PNT3D(mq[3, 0], mq[3, 1], 0.0),
						                       0.0, 0, 1, 0, cMarker, 1.0);
						DrawCircle(ctrlDraw.SIGNAL_DRAW.HIGHLITE_2, idFaceMain, 
					               new CAD_PNT3D(mq[3, 0], mq[3, 1], 0.0), 
					               dimMarker);
					}
					// At step 3 only the pivot exists, so nothing more is computed.
					if(idxAtt==3)
						break;
					
					strRet = StringRegEx.REG_0004;
					alpha = CadGeo.GeoLength(mq[0, 0]-mq[3, 0], mq[0, 1]-mq[3, 1]);
					q = CadGeo.GeoLength(mq[idxAtt, 0]-mq[3, 0], mq[idxAtt, 1]-mq[3, 1]);
					dTru = 0.0;
					// Row 3's extra column flags a substitute arm: it is cleared here and set to 1
					// when row 0 lies on the pivot and a point 100 units along +x from row 0 is
					// used instead.
					mq[3, idAdd] = 0.0;
								
					if(!CommonSet.IsMisuraNull(q))
					{
						A.PntSet(mq[0, 0], mq[0, 1]);
						if(CommonSet.IsMisuraNull(alpha))
						{
							A.x += 100.0;
							mq[3, idAdd] = 1.0;
						}
						B.PntSet(mq[3, 0], mq[3, 1]);
						C.PntSet(mq[idxAtt, 0], mq[idxAtt, 1]);
						// PntOnAxeRotate returns the rotated point in D, the displayed angle in
						// ang and the rotation amount in dTru; the current row is replaced by D
						// and ang is stored in its extra column.
						CadPnt.PntOnAxeRotate(CAD_ANGLE.DEG, A, B, C, ref D, ref ang, ref dTru);
						strRet = StringRegEx.REG_0005 + 
							CommonSet.FormattaQuota(ang, 3, false) + StringRegEx.REG_0006;
						mq[idxAtt, 0] = D.x;
						mq[idxAtt, 1] = D.y;
						mq[idxAtt, idAdd] = ang;
					}
					else
					{
						// With the cursor on the pivot the row falls back to row 0 and dTru stays
						// 0, so no rotation is queued.
						mq[idxAtt, 0] = mq[0, 0];
						mq[idxAtt, 1] = mq[0, 1];
					}
					if(!bDraw)
						break;
					
					if(!CommonSet.IsMisuraNull(q))
					{
						locPanel.AddWorkLinear(idFaceMain, idFaceMain, 
						                       new CAD_PNT3D(mq[3, 0], mq[3, 1], 0.0), 
						                       new CAD_PNT3D(mq[idxAtt, 0], mq[idxAtt, 1], 0.0),
						                       0.0, 0, 1, 0, cMarker, 1.0);
						mColorSignal = Color.DodgerBlue;
						// The goniometer radius is the cursor distance, capped at three marker
						// sizes.
						DrawGoniometro(idFaceMain, 
						               new CAD_PNT3D(mq[3, 0], mq[3, 1], 0.0), 
						               Math.Min(q, dimMarker*3.0),
						               mq[idxAtt, idAdd], false, 0.0);
					}
					
					// Rotations up to 1e-3 in absolute value are ignored: no command and no
					// rotated rectangle are queued.
					if(Math.Abs(dTru)>1e-3)
					{
						B.PntSet(mq[3, 0], mq[3, 1]);
						cmd = new Command();
						cmd.Type = 2;
						cmd.Qx = B.x;
						cmd.Qy = B.y;
						cmd.Ang = dTru;
						// Qx1/Qy1 carry the offset from the pivot to row 0.
						cmd.Qx1 = mq[0, 0]-B.x;
						cmd.Qy1 = mq[0, 1]-B.y;
						list.Add(cmd);
						locPanel.DrawWorkListAux(idFaceMain, 1, list);
						
						// The four corners are taken in the order (x1,y1), (x1,y2), (x2,y2),
						// (x2,y1) of rows 1 and 2, walking round the rectangle so the rotated
						// quadrilateral stays closed in order.
						A.PntSet(mq[1, 0], mq[1, 1]);
						CadPnt.PntRotate(CAD_ANGLE.DEG, A, B, 1, dTru, ref D, ref ang);
						x1 = D.x;
						y1 = D.y;
						A.PntSet(mq[1, 0], mq[2, 1]);
						CadPnt.PntRotate(CAD_ANGLE.DEG, A, B, 1, dTru, ref D, ref ang);
						x2 = D.x;
						y2 = D.y;
						A.PntSet(mq[2, 0], mq[2, 1]);
						CadPnt.PntRotate(CAD_ANGLE.DEG, A, B, 1, dTru, ref D, ref ang);
						x3 = D.x;
						y3 = D.y;
						A.PntSet(mq[2, 0], mq[1, 1]);
						CadPnt.PntRotate(CAD_ANGLE.DEG, A, B, 1, dTru, ref D, ref ang);
						x4 = D.x;
						y4 = D.y;
						
						locPanel.AddWorkRect(idFaceMain, idFaceMain, 
						               new CAD_PNT3D(x1, y1, 0.0), 
						               new CAD_PNT3D(x2, y2, 0.0),
						               new CAD_PNT3D(x3, y3, 0.0),
						               new CAD_PNT3D(x4, y4, 0.0),
						               0, 1, 0, cMarker, cQuotaMarker, false, enWorkState.UNSELECTED);
					}
					break;
					
				// Shift followed by rotation, with two phases selected by row 0's extra column.
				// Rows 40 and 50 hold copies of the target and the rotation point that the phases
				// restore.
				case CMD.FUNCTA12:
					idx = CommonSet.IntValue(mq[0, idAdd]);

					if(idx==0)
					{
						// Phase 0: row 4 follows the cursor as the shift target and row 5, with
						// its extra column, is restored from row 50.
						mq[4, 0] = mq[idxAtt, 0];
						mq[4, 1] = mq[idxAtt, 1];
						mq[4, 2] = mq[idxAtt, 2];
						mq[5, 0] = mq[50, 0];
						mq[5, 1] = mq[50, 1];
						mq[5, 2] = mq[50, 2];
						mq[5, idAdd] = mq[50, idAdd];
					}
					else
					{
						// Phase 1: only x and y of row 5 follow the cursor and row 4 is restored
						// from row 40, so the shift stays fixed. Column 2 of row 5 is not copied
						// because it holds the rotation amount, not a height.
						mq[5, 0] = mq[idxAtt, 0];
						mq[5, 1] = mq[idxAtt, 1];
						mq[4, 0] = mq[40, 0];
						mq[4, 1] = mq[40, 1];
						mq[4, 2] = mq[40, 2];
					}

					DrawRettangolo(idFaceMain, 
					               mq[1, 0], mq[1, 1], 
					               mq[2, 0], mq[2, 1], 
					               CommonSet.numAuxSnap, CommonSet.dimAuxMarker);
					
					locPanel.AddWorkLinear(idFaceMain, idFaceMain, 
					                       new CAD_PNT3D(mq[0, 0], mq[0, 1], 0.0), 
					                       new CAD_PNT3D(mq[4, 0], mq[4, 1], QuotaOnDirZ(mq[4, 2])),
					                       0.0, 0, 1, 0, cMarker, 1.0);
					
					// Marks the shift target with a small rectangle of auxiliary marker size.
					DrawRettangolo(idFaceMain, 
					               new CAD_PNT3D(mq[4, 0], mq[4, 1], QuotaOnDirZ(mq[4, 2])), 
					               CommonSet.dimAuxMarker, -1.0, false);
					
					// The arm runs from row 4 along +x by the length kept in row 3's extra column.
					A.PntSet(mq[4, 0]+mq[3, idAdd], mq[4, 1]);
					B.PntSet(mq[4, 0], mq[4, 1]);
					// Start from the stored rotation, so phase 0 keeps showing the rotation chosen
					// earlier.
					dTru = mq[5, 2];
					ang = mq[5, idAdd];
					
					if(idx>0)
					{
						C.PntSet(mq[idxAtt, 0], mq[idxAtt, 1]);
						// In phase 1 the rotation is recomputed from the cursor; the point,
						// rotation amount and displayed angle are written back into row 5.
						CadPnt.PntOnAxeRotate(CAD_ANGLE.DEG, A, B, C, ref D, ref ang, ref dTru);
						strRet = StringRegEx.REG_0005 + 
								CommonSet.FormattaQuota(ang, 3, false) + StringRegEx.REG_0006;
						mq[5, 0] = D.x;
						mq[5, 1] = D.y;
						mq[5, 2] = dTru;
						mq[5, idAdd] = ang;
					}
					mColorSignal = Color.DodgerBlue;
					DrawCircle(ctrlDraw.SIGNAL_DRAW.HIGHLITE_2, idFaceMain, 
					           new CAD_PNT3D(mq[3, 0], mq[3, 1], 0.0), 
					           CommonSet.dimAuxMarker*0.5);
					x1 = mq[5, 0];
					y1 = mq[5, 1];
					
					// In phase 0 the saved rotation point is moved by the same shift as the
					// target. Example: row 50 at (20,0), row 40 at (0,0), row 4 at (5,5) give
					// (25,5).
					if(idx==0)
					{
						x1 = mq[50, 0] - mq[40, 0] + mq[4, 0];
						y1 = mq[50, 1] - mq[40, 1] + mq[4, 1];
					}
					
					q = CadGeo.GeoLength(x1-mq[3, 0], y1-mq[3, 1]);
					                          
					// A second circle marks that point unless it lies on row 3.
					if(!CommonSet.IsMisuraNull(q))
					{
						DrawCircle(ctrlDraw.SIGNAL_DRAW.HIGHLITE_2, idFaceMain, 
						           new CAD_PNT3D(x1, y1, 0.0), 
						           CommonSet.dimAuxMarker*0.5);
					}
					
					mColorSignal = Color.Empty;
					// q and alpha now hold the shift from row 0 to row 4.
					q = mq[4, 0] - mq[0, 0];
					alpha = mq[4, 1] - mq[0, 1];

					// With a rotation above 1e-3 the corners are shifted, then rotated about row
					// 4, and both a Type 1 shift and a Type 2 rotation are queued in that order.
					if(Math.Abs(dTru)>1e-3)
					{
						B.PntSet(mq[4, 0], mq[4, 1]);
						A.PntSet(mq[1, 0]+q, mq[1, 1]+alpha);
						CadPnt.PntRotate(CAD_ANGLE.DEG, A, B, 1, dTru, ref D, ref ang);
						x1 = D.x;
						y1 = D.y;
						A.PntSet(mq[1, 0]+q, mq[2, 1]+alpha);
						CadPnt.PntRotate(CAD_ANGLE.DEG, A, B, 1, dTru, ref D, ref ang);
						x2 = D.x;
						y2 = D.y;
						A.PntSet(mq[2, 0]+q, mq[2, 1]+alpha);
						CadPnt.PntRotate(CAD_ANGLE.DEG, A, B, 1, dTru, ref D, ref ang);
						x3 = D.x;
						y3 = D.y;
						A.PntSet(mq[2, 0]+q, mq[1, 1]+alpha);
						CadPnt.PntRotate(CAD_ANGLE.DEG, A, B, 1, dTru, ref D, ref ang);
						x4 = D.x;
						y4 = D.y;
						
						cmd = new Command();
						cmd.Type = 1;
						cmd.Qx = q;
						cmd.Qy = alpha;
						cmd.Ang = 0.0;
						cmd.Qx1 = 0.0;
						cmd.Qy1 = 0.0;
						list.Add(cmd);
						
						cmd = new Command();
						cmd.Type = 2;
						cmd.Qx = B.x;
						cmd.Qy = B.y;
						cmd.Ang = dTru;
						cmd.Qx1 = mq[0, 0]+q-B.x;
						cmd.Qy1 = mq[0, 1]+alpha-B.y;
						list.Add(cmd);

						locPanel.DrawWorkListAux(idFaceMain, 1, list);
						
						locPanel.AddWorkRect(idFaceMain, idFaceMain, 
						               new CAD_PNT3D(x1, y1, 0.0), 
						               new CAD_PNT3D(x2, y2, 0.0),
						               new CAD_PNT3D(x3, y3, 0.0),
						               new CAD_PNT3D(x4, y4, 0.0),
						               0, 1, 0, cMarker, cQuotaMarker, false, enWorkState.UNSELECTED);
						break;
					}
					
					// Without rotation only the shift command and the shifted rectangle are
					// queued.
					cmd = new Command();
					cmd.Type = 1;
					cmd.Qx = q;
					cmd.Qy = alpha;
					cmd.Ang = 0.0;
					cmd.Qx1 = 0.0;
					cmd.Qy1 = 0.0;
					list.Add(cmd);
					
					locPanel.DrawWorkListAux(idFaceMain, 1, list);
					
					locPanel.AddWorkRect(idFaceMain, idFaceMain, 
					               new CAD_PNT2D(mq[1, 0]+q, mq[1, 1]+alpha), 
					               new CAD_PNT2D(mq[2, 0]+q, mq[2, 1]+alpha),
					               0.0, 0, 1, 0, cMarker, cQuotaMarker, false, enWorkState.UNSELECTED);
					break;
					
				// Mirror previews; l1 becomes the mirror axis and the mirrored rectangle is queued
				// on the last step.
				case CMD.FUNCTA26:
				case CMD.FUNCTA27:
				case CMD.FUNCTA28:
				case CMD.FUNCTA29:
					if(!bDraw)
						break;
					// l1 starts as a zero-length line at the cursor and is stretched below to give
					// it a direction.
					l1.p1.x = l1.p2.x = pntSnap.x;
					l1.p1.y = l1.p2.y = pntSnap.y;
					
					if(CommonSet.m_KeyTool==CMD.FUNCTA26 || CommonSet.m_KeyTool==CMD.FUNCTA27)
					{
						// A vertical axis for FUNCTA26 when delta is 0 and for FUNCTA27 when delta
						// is positive; every other case takes the horizontal axis.
						if((CommonSet.m_KeyTool==CMD.FUNCTA26 && delta==0) ||
						   (CommonSet.m_KeyTool==CMD.FUNCTA27 && delta>0))
						{
							strRet = StringRegEx.REG_0007 + 
							         CommonSet.FormattaQuota(pntSnap.x, modeDec, false);
							locPanel.AddWorkLinear(idFaceMain, idFaceMain,
							                       new CAD_PNT3D(pntSnap.x, cadIng.LY, 0.0), 
							                       new CAD_PNT3D(pntSnap.x, cadIng.UY, 0.0),
							                       0.0, 0, 1, 0, cMarker, 1.0);
							DrawArrow(idFaceMain, pntSnap.x, (mq[1, 1] + mq[2, 1]) * 0.5, 
							          dimMarker*3.0, dimMarker, 0.0);
							// Stretching l1 by 100 each way makes it a usable vertical line for
							// PntMirror; the Type 3 command carries the axis across the full
							// drawing height.
							l1.p1.y -= 100.0;
							l1.p2.y += 100.0;
							
							cmd = new Command();
							cmd.Type = 3;
							cmd.Qx = pntSnap.x;
							cmd.Qy = cadIng.LY;
							cmd.Qx1 = pntSnap.x;
							cmd.Qy1 = cadIng.UY;
							cmd.Ang = 0.0;
							list.Add(cmd);
						}
						else
						{
							strRet = StringRegEx.REG_0008 +
							         CommonSet.FormattaQuota(pntSnap.y, modeDec, false);
							locPanel.AddWorkLinear(idFaceMain, idFaceMain,
							                       new CAD_PNT3D(cadIng.LX, pntSnap.y, 0.0), 
							                       new CAD_PNT3D(cadIng.UX, pntSnap.y, 0.0),
							                       0.0, 0, 1, 0, cMarker, 1.0);
							DrawArrow(idFaceMain, (mq[1, 0]+mq[2, 0]) * 0.5, pntSnap.y,
							          dimMarker*3.0, dimMarker, 90.0);
							l1.p1.x -= 100.0;
							l1.p2.x += 100.0;
							
							cmd = new Command();
							cmd.Type = 3;
							cmd.Qy = pntSnap.y;
							cmd.Qx = cadIng.LX;
							cmd.Qy1 = pntSnap.y;
							cmd.Qx1 = cadIng.UX;
							cmd.Ang = 0.0;
							list.Add(cmd);
						}
					}
					else if(CommonSet.m_KeyTool==CMD.FUNCTA28)
					{
						// FUNCTA28 mirrors about the cursor point: both ends of the Type 3 command
						// are the same point and l1 stays zero-length.
						strRet = StringRegEx.REG_0001;
						DrawCroce(idFaceMain, 
						          new CAD_PNT3D(pntSnap.x, pntSnap.y, 0.0), 
						          cadIng.LX, cadIng.LY, cadIng.UX, cadIng.UY);
						
						cmd = new Command();
						cmd.Type = 3;
						cmd.Qx = pntSnap.x;
						cmd.Qy = pntSnap.y;
						cmd.Qx1 = pntSnap.x;
						cmd.Qy1 = pntSnap.y;
						cmd.Ang = 0.0;
						list.Add(cmd);
					}
					else
					{
						strRet = StringRegEx.REG_0014;
						// FUNCTA29 defines the axis by two points: steps 0 and 3 show a cross,
						// other steps draw the segment from the previous row to the cursor and use
						// it as l1.
						if(idxAtt==0 || idxAtt==3)
						{
							DrawCroce(idFaceMain, 
							          new CAD_PNT3D(pntSnap.x, pntSnap.y, 0.0), 
							          cadIng.LX, cadIng.LY, cadIng.UX, cadIng.UY);
						}
						else
						{
							strRet = StringRegEx.REG_0015;
							locPanel.AddWorkLinear(idFaceMain, idFaceMain, 
							                       new CAD_PNT3D(mq[idxAtt-1, 0], mq[idxAtt-1, 1], 0.0), 
							                       new CAD_PNT3D(mq[idxAtt, 0], mq[idxAtt, 1], 0.0),
							                       0.0, 0, 1, 0, cMarker, 1.0);
							l1.p1.PntSet(mq[idxAtt-1, 0], mq[idxAtt-1, 1]);
							l1.p2.PntSet(mq[idxAtt, 0], mq[idxAtt, 1]);
						}
						// At step 4 the axis is complete: an arrow is placed at its midpoint at 90
						// degrees to it and the axis is queued as a Type 3 command.
						if(idxAtt==4)
						{
							ang = 0.0;
							CadGeo.GeoAngleTwoPnt(CAD_ANGLE.DEG, l1.p1, l1.p2, ref ang);
							DrawArrow(idFaceMain, (l1.p1.x+l1.p2.x)*0.5, (l1.p1.y+l1.p2.y)*0.5, 
							          dimMarker*3.0, dimMarker, ang+90.0);
							cmd = new Command();
							cmd.Type = 3;
							cmd.Qx = mq[idxAtt - 1, 0];
							cmd.Qy = mq[idxAtt - 1, 1];
							cmd.Qx1 = mq[idxAtt, 0];
							cmd.Qy1 = mq[idxAtt, 1];
							cmd.Ang = 0.0;
							list.Add(cmd);
						}
					}
					
					DrawRettangolo(idFaceMain, 
					               mq[1, 0], mq[1, 1], 
					               mq[2, 0], mq[2, 1], 
					               CommonSet.numAuxSnap, CommonSet.dimAuxMarker);
					locPanel.DrawWorkListAux(idFaceMain, 1, list);
					
					// The mirrored rectangle appears only on the final step: 3 for FUNCTA26 to 28,
					// 4 for FUNCTA29.
					if((CommonSet.m_KeyTool!=CMD.FUNCTA29 && idxAtt==3) ||
					   (CommonSet.m_KeyTool==CMD.FUNCTA29 && idxAtt==4))
					{
						A.PntSet(mq[1, 0], mq[1, 1]);
						CadPnt.PntMirror(A, l1, ref D);
						x1 = D.x;
						y1 = D.y;
						A.PntSet(mq[1, 0], mq[2, 1]);
						CadPnt.PntMirror(A, l1, ref D);
						x2 = D.x;
						y2 = D.y;
						A.PntSet(mq[2, 0], mq[2, 1]);
						CadPnt.PntMirror(A, l1, ref D);
						x3 = D.x;
						y3 = D.y;
						A.PntSet(mq[2, 0], mq[1, 1]);
						CadPnt.PntMirror(A, l1, ref D);
						x4 = D.x;
						y4 = D.y;
						
						locPanel.AddWorkRect(idFaceMain, idFaceMain, 
						               new CAD_PNT3D(x1, y1, 0.0), 
						               new CAD_PNT3D(x2, y2, 0.0),
						               new CAD_PNT3D(x3, y3, 0.0),
						               new CAD_PNT3D(x4, y4, 0.0),
						               0, 1, 0, cMarker, cQuotaMarker, false, enWorkState.UNSELECTED);
					}
					break;
					
				// These tools only show a cross through the cursor.
				case CMD.FUNCTA19:
				case CMD.FUNCTA3:
					if(!bDraw)
						break;
					DrawCroce(idFaceMain, QuotaOnDirZ(pntSnap), cadIng.LX, cadIng.LY, cadIng.UX, cadIng.UY);
					break;
					
				// Scaling preview driven by mouse wheel clicks around the rectangle centre B, or
				// around row 0.
				case CMD.FUNCTA13:
				case CMD.FUNCTA14:
					if(!bDraw)
						break;
					B.PntSet(0.5*(mq[2, 0]+mq[1, 0]), 0.5*(mq[2, 1]+mq[1, 1]));
					DrawRettangolo(idFaceMain, 
					               mq[1, 0], mq[1, 1], 
					               mq[2, 0], mq[2, 1], 
					               CommonSet.numAuxSnap, CommonSet.dimAuxMarker);
					// idW picks the axis the wheel changes: 0 uses the click count in row 4 column
					// 0 and the factor in column 1, any other value uses columns 2 and 3.
					idW = CommonSet.IntValue(mq[3, idAdd+1]);
					if(idxAtt==0)
					{
						// At step 0 only the line from the centre to the cursor and a circle are
						// shown.
						locPanel.AddWorkLinear(idFaceMain, idFaceMain, 
						                       new CAD_PNT3D(B.x, B.y, 0.0), 
						                       new CAD_PNT3D(mq[idxAtt, 0], mq[idxAtt, 1], QuotaOnDirZ(mq[idxAtt, 2])),
						                       0.0, 0, 1, 0, cMarker, 1.0);
						DrawCircle(ctrlDraw.SIGNAL_DRAW.HIGHLITE_2, idFaceMain, QuotaOnDirZ(pntSnap), CommonSet.dimAuxMarker);
					}
					else
					{
						if(CommonSet.m_KeyTool==CMD.FUNCTA13)
							strRet = StringRegEx.REG_0009;
						else
							strRet = StringRegEx.REG_0016 + (idW==0 ? StringRegEx.REG_0017 : StringRegEx.REG_0018) + StringRegEx.REG_0019;
						
						// Pending wheel clicks are added to the stored count and then cleared, so
						// the same clicks are not counted again on the next call.
						if(idW==0)
							mq[4, 0] += mClickMouseWheel;
						else
							mq[4, 2] += mClickMouseWheel;
						mClickMouseWheel = 0;
						
						q = mq[4, idW==0 ? 0 : 2];
						// The count is truncated and kept within -49 to 50, and each click is
						// worth 0.02, so the factor lies between 0.02 and 2.0. Example: 10 clicks
						// give 1.2, -49 give 0.02; a count of -50 or below is pulled back to -49,
						// so the factor never reaches 0.
						idx = (int)q;
						if(idx>50)
							idx = 50;
						else if(idx<=-50)
							idx = -49;
						mq[4, idW==0 ? 0 : 2] = idx;
						alpha = 0.02;
						q = idx*alpha;
						q++;
						mq[4, idW==0 ? 1 : 3] = q;
						
						if(CommonSet.m_KeyTool==CMD.FUNCTA13)
							strRet = StringRegEx.REG_0020;
						else
							strRet = StringRegEx.REG_0016 + (idW==0 ? StringRegEx.REG_0021 : StringRegEx.REG_0022);
						strRet += CommonSet.FormattaQuota(q, 3, false);
					}
					
					// FUNCTA13 applies the x factor to both axes; FUNCTA14 takes the y factor from
					// column 3.
					q = alpha = mq[4, 1];
					if(CommonSet.m_KeyTool==CMD.FUNCTA14)
						alpha = mq[4, 3];
					// Half sizes of the rectangle, scaled per axis. Example: a 100 by 50 rectangle
					// with factor 1.2 gives half sizes 60 and 30.
					dTru = (mq[2, 0]-mq[1, 0])*0.5;
					ang = (mq[2, 1]-mq[1, 1])*0.5;
					dTru *= q;
					ang *= alpha;
					
					// A zero in row 3's extra column scales about row 0: the centre moves to row 0
					// plus the scaled offset. Example: row 0 (0,0), centre (50,25), factor 1.2
					// give a new centre (60,30).
					if(mq[3, idAdd]==0.0)
					{
						A.PntSet(mq[0, 0], mq[0, 1]);
						x3 = B.x - A.x;
						y3 = B.y - A.y;
						x3 *= q;
						y3 *= alpha;
						B.PntSet(A.x+x3, A.y+y3);
						if(idxAtt>0)
						{
							locPanel.AddWorkLinear(idFaceMain, idFaceMain, 
							                       new CAD_PNT3D(A.x, A.y, 0.0), 
							                       new CAD_PNT3D(B.x, B.y, 0.0),
							                       0.0, 0, 1, 0, cMarker, 1.0);
							DrawCircle(ctrlDraw.SIGNAL_DRAW.HIGHLITE_2, idFaceMain, A.x, A.y, CommonSet.dimAuxMarker);
						}
					}
					else if(idxAtt>0)
					{
						DrawCircle(ctrlDraw.SIGNAL_DRAW.HIGHLITE_2, idFaceMain, B.x, B.y, CommonSet.dimAuxMarker);
					}
					// The scaled rectangle is queued around the possibly moved centre.
					x1 = B.x - dTru;
					y1 = B.y - ang;
					x2 = B.x + dTru;
					y2 = B.y + ang;
					locPanel.AddWorkRect(idFaceMain, idFaceMain, 
					               new CAD_PNT2D(x1, y1), 
					               new CAD_PNT2D(x2, y2),
					               0.0, 0, 1, 0, cMarker, cQuotaMarker, false, enWorkState.UNSELECTED);
					break;
					
				// Two-point tool: a cross at step 0, then the segment from row 0 to row 1.
				case CMD.FUNCTA15:
				case CMD.FUNCTA16:
					if(!bDraw)
						break;
					if(idxAtt==0)
					{
						strRet = StringRegEx.REG_0001;
						DrawCroce(idFaceMain, QuotaOnDirZ(pntSnap), cadIng.LX, cadIng.LY, cadIng.UX, cadIng.UY);
						break;
					}
					strRet = StringRegEx.REG_0015;
					locPanel.AddWorkLinear(idFaceMain, idFaceMain, 
					                       new CAD_PNT3D(mq[0, 0], mq[0, 1], 0.0), 
					                       new CAD_PNT3D(mq[1, 0], mq[1, 1], 0.0),
					                       0.0, 0, 1, 0, cMarker, 1.0);
					break;
					
				// Point-list tools: a cross through the cursor, plus a small cross on every point
				// already fixed.
				case CMD.FUNCTA20:
				case CMD.FUNCTA4:
				case CMD.FUNCTA5:
				case CMD.FUNCTA6:
				case CMD.FUNCTA7:
				case CMD.FUNCTA8:
				case CMD.FUNCTA9:
					if(!bDraw)
						break;
					DrawCroce(idFaceMain, QuotaOnDirZ(pntSnap), cadIng.LX, cadIng.LY, cadIng.UX, cadIng.UY);
					if(idxAtt==1)
						break;
					// Rows 1 to idxAtt-1 are fixed points; row 0 is skipped and row idxAtt is the
					// cursor.
					for(idx=1; idx<idxAtt; idx++)
					{
						DrawCroce(idFaceMain, 
						          new CAD_PNT3D(mq[idx, 0], mq[idx, 1], 0.0),
						          mq[idx, 0]-dimMarker*0.5, mq[idx, 1]-dimMarker*0.5,
						          mq[idx, 0]+dimMarker*0.5, mq[idx, 1]+dimMarker*0.5);
						if(CommonSet.m_KeyTool != CMD.FUNCTA7)
						{
							// Every tool in this group except FUNCTA7 labels each point with its
							// row number, offset up and right by 0.2 marker.
							locPanel.AddWorkText(idFaceMain, idFaceMain, new CAD_PNT3D(mq[idx, 0]+dimMarker*0.2, mq[idx, 1]+dimMarker*0.2, 0.0),
							                     idx.ToString(), 0, 1, 0, cMarker, false, false);
						}
						// FUNCTA9 adds one empty Type 0 command per point and redraws the aux list
						// each time, so the list holds as many commands as fixed points.
						if(CommonSet.m_KeyTool == CMD.FUNCTA9)
						{
							cmd = new Command();
							cmd.Type = 0;
							cmd.Qx = 0.0;
							cmd.Qy = 0.0;
							cmd.Ang = 0.0;
							cmd.Qx1 = 0.0;
							cmd.Qy1 = 0.0;
							list.Add(cmd);
							locPanel.DrawWorkListAux(idFaceMain, 1, list);
						}
					}
					break;

				// Same loop as above, but row 0 column 2 chooses the symbol drawn at each fixed
				// point.
				case CMD.FUNCTA20B:
					if(!bDraw)
						break;
					DrawCroce(idFaceMain, QuotaOnDirZ(pntSnap), cadIng.LX, cadIng.LY, cadIng.UX, cadIng.UY);
					if(idxAtt==1)
						break;
					idW = CommonSet.IntValue(mq[0, 2]);
					for(idx=1; idx<idxAtt; idx++)
					{
						if(idW==0)
						{
							// Symbol for 0: an outline two markers tall that rises from below-left
							// of the point to the point and back down on the right, half a marker
							// wide.
							DrawPoliLatero(idFaceMain,
							               mq[idx, 0]-dimMarker*0.5, mq[idx, 1]-dimMarker*2.0,
							               mq[idx, 0]-dimMarker*0.25, mq[idx, 1]-dimMarker*2.0,
							               mq[idx, 0]-dimMarker*0.25, mq[idx, 1],
							               mq[idx, 0]+dimMarker*0.25, mq[idx, 1],
							               mq[idx, 0]+dimMarker*0.25, mq[idx, 1]-dimMarker*2.0,
							               true,
							               mq[idx, 0]+dimMarker*0.5,
							               mq[idx, 1]-dimMarker*2.0);
						}
						else
						{
							// Any other value draws an X of two diagonals, half a marker across.
							locPanel.AddWorkLinear(idFaceMain, idFaceMain,
							                       new CAD_PNT3D(mq[idx, 0]-dimMarker*0.25, mq[idx, 1]-dimMarker*0.25, 0.0),
							                       new CAD_PNT3D(mq[idx, 0]+dimMarker*0.25, mq[idx, 1]+dimMarker*0.25, 0.0),
							                       0.0, 0, 1, 0, cMarker, 1.0);
							locPanel.AddWorkLinear(idFaceMain, idFaceMain,
							                       new CAD_PNT3D(mq[idx, 0]-dimMarker*0.25, mq[idx, 1]+dimMarker*0.25, 0.0),
							                       new CAD_PNT3D(mq[idx, 0]+dimMarker*0.25, mq[idx, 1]-dimMarker*0.25, 0.0),
							                       0.0, 0, 1, 0, cMarker, 1.0);
						}
					}
					break;
					
				// Arc from row 1 to the cursor, tangent to a stored direction when one is set.
				case CMD.FUNCTA21:
				case CMD.ARCSP2:
					if(!bDraw)
						break;
					// Every preview entity of this branch takes the height of row 1.
					alpha = QuotaOnDirZ(mq[1, 2]);
					
					// Row 0 column 1 at 0 means no tangent is known, so a straight segment is
					// shown.
					if((int)mq[0, 1]==0)
					{
						strRet = StringRegEx.REG_0001;
						locPanel.AddWorkLinear(idFaceMain, idFaceMain, 
						                       new CAD_PNT3D(pntSnap.x, pntSnap.y, alpha), 
						                       new CAD_PNT3D(mq[1, 0], mq[1, 1], alpha),
						                       0.0, 0, 1, 0, cMarker, 1.0);
						break;
					}
					strRet = StringRegEx.REG_0001;
					// Row 0 column 0 holds the tangent angle in degrees; ARCSP2 reverses it by 180
					// to start the arc the other way.
					q = mq[0, 0];
					if(CommonSet.m_KeyTool==CMD.ARCSP2)
						q += 180.0;
					CadLine.LinPntLengthAng(CAD_ANGLE.DEG, 
					                        new CAD_PNT3D(mq[1, 0], mq[1, 1], 0.0), 
					                        100.0, q, ref LiA);
					// A nonzero result from ArcInpLinPnt means a tangent arc through the cursor
					// exists; the message shows the cursor and the arc's angle. Otherwise only the
					// cross is drawn.
					if(CadArc.ArcInpLinPnt(LiA, new CAD_PNT3D(pntSnap.x, pntSnap.y, 0.0), ref ArC)!=0)
					{
						CadGeo.GeoAngleArc(CAD_ANGLE.DEG, ArC, ref dTru);
						ArC.sp.z = ArC.ep.z = alpha;
						strRet = StringRegEx.REG_0010 +
						         CommonSet.FormattaQuota(pntSnap.x, modeDec, false) + 
						         ", " +
						         CommonSet.FormattaQuota(pntSnap.y, modeDec, false) + 
						         StringRegEx.REG_0011 +
						         CommonSet.FormattaQuota(dTru, modeDec, false) + 
						         StringRegEx.REG_0006;
						locPanel.AddWorkPie(idFaceMain, idFaceMain, 
						                    ArC.sp, ArC.ep, new CAD_PNT3D(ArC.cp.x, ArC.cp.y, alpha), ArC.sr, false, 0, 
						                    0.0, 0, 1, 0, cMarker);
						break;
					}
					DrawCroce(idFaceMain, 
					          new CAD_PNT3D(pntSnap.x, pntSnap.y, 0.0), 
					          cadIng.LX, cadIng.LY, cadIng.UX, cadIng.UY);
					break;
					
				case CMD.FUNCTA22:
					if(!bDraw)
						break;
					// Row 0 column 0 selects the mode: 0 cross only, 4 a rectangle by two corners,
					// other values a vertical or horizontal guide.
					idx = (int)mq[0, 0];
					if(idx==0)
					{
						DrawCroce(idFaceMain, 
						          new CAD_PNT3D(pntSnap.x, pntSnap.y, 0.0), 
						          cadIng.LX, cadIng.LY, cadIng.UX, cadIng.UY);
						break;
					}
					
					if(idx==4)
					{
						// The message includes the step number; step 1 still shows a cross since
						// the second corner is not yet known.
						strRet = StringRegEx.REG_0012+idxAtt.ToString()+StringRegEx.REG_0013;
						if(idxAtt==1)
						{
							DrawCroce(idFaceMain, 
							          new CAD_PNT3D(pntSnap.x, pntSnap.y, 0.0), 
							          cadIng.LX, cadIng.LY, cadIng.UX, cadIng.UY);
							break;
						}
						DrawRettangolo(idFaceMain, 
						               mq[1, 0], mq[1, 1], 
						               mq[2, 0], mq[2, 1], 
						               0.0, false);
						break;
					}
					
					// && binds tighter than ||, so this is (mode 1 and delta 0) or (mode 2 and
					// delta positive); those cases give the vertical guide, all others the
					// horizontal one.
					if(idx==1 && delta==0 || idx==2 && delta>0)
					{
						strRet = StringRegEx.REG_0007+
						         CommonSet.FormattaQuota(pntSnap.x, modeDec, false);
						locPanel.AddWorkLinear(idFaceMain, idFaceMain, 
						                       new CAD_PNT3D(pntSnap.x, cadIng.LY, 0.0), 
						                       new CAD_PNT3D(pntSnap.x, cadIng.UY, 0.0),
						                       0.0, 0, 1, 0, cMarker, 1.0);
						break;
					}
					strRet = StringRegEx.REG_0008 + 
					         CommonSet.FormattaQuota(pntSnap.y, modeDec, false);
					locPanel.AddWorkLinear(idFaceMain, idFaceMain, 
					                       new CAD_PNT3D(cadIng.LX, pntSnap.y, 0.0), 
					                       new CAD_PNT3D(cadIng.UX, pntSnap.y, 0.0),
					                       0.0, 0, 1, 0, cMarker, 1.0);
					break;
					
				// Changes the end or centre of the active entity described by the CommonSet.act*
				// fields; results go into rows idxAtt+1 and idxAtt+2.
				case CMD.FUNCTA10:
					// The next row's extra column is cleared first, so a case that stores nothing
					// leaves 0 there.
					mq[idxAtt+1, idAdd] = 0.0;
					tipoEnt = 0;
					// Entity kind: 5 for an active polygon or twist, 0 or 3 for a line (3 when a
					// spline is active), 2 for a conic, otherwise 1 or 4 for an arc (4 when a
					// plane is active).
					if(CommonSet.actPoligono>0 || CommonSet.actTwist>0)
						tipoEnt = 5;
					else if(CommonSet.stcActualLine.nTipo==enTipoLav.LINEA)
						tipoEnt = (short)(CommonSet.actSpline==0 ? 0 : 3);
					else if(CommonSet.actConica>0)
						tipoEnt = 2;
					else
						tipoEnt = (short)(CommonSet.actPlane==0 ? 1 : 4);
					
					// Kind 4 has no preview here.
					if(tipoEnt==4)
						break;
					
					// Row 0 column 0 selects what changes: 0 a free end, 1 the angle, 4 the
					// centre, other values a new middle point.
					idx = (int)mq[0, 0];
					D.PntSet(pntSnap.x, pntSnap.y);
					// Height of the new end: the cursor height only for a free end with 3D snap,
					// otherwise the current end height.
					q = idx==0 && CommonSet.mSnap3D ? pntSnap.z : CommonSet.actPend.z;
					
					if(tipoEnt==0 || tipoEnt==3)
					{
						// When the mode is not 0 the new end is the cursor's projection on the
						// line; if PntIntPntLin reports no result the current end is kept. With
						// mode 0 D stays at the cursor and rows are not written.
						if(idx>0)
						{
							l1.p1.PntSet(CommonSet.actPini.x, CommonSet.actPini.y);
							l1.p2.PntSet(CommonSet.actPend.x, CommonSet.actPend.y);
							if(CadPnt.PntIntPntLin(new CAD_PNT2D(pntSnap.x, pntSnap.y), l1, ref D)==CAD_RESOLTYPE.NONE)
							{
								D.x = CommonSet.actPend.x;
								D.y = CommonSet.actPend.y;
							}
							mq[idxAtt+1, 0] = D.x;
							mq[idxAtt+1, 1] = D.y;
						}
						// The length from the start to the new end is stored in the next row's
						// extra column and, outside mode 0, shown in the message.
						mq[idxAtt+1, idAdd] = CadGeo.GeoDistancePntToPnt(CAD_PLANE.XY, CommonSet.actPini, new CAD_PNT3D(D.x, D.y, 0.0));
						if(idx==0)
							strRet = StringRegEx.REG_0001;
						else
							strRet = StringRegEx.REG_0023 + CommonSet.FormattaQuota(mq[idxAtt+1, idAdd]);
						
						if(!bDraw)
							break;
						
						locPanel.AddWorkLinear(idFaceMain, idFaceMain, QuotaOnDirZ(CommonSet.actPini), 
						                       new CAD_PNT3D(D.x, D.y, QuotaOnDirZ(q)), 
						                       0.0, 0, 1, 0, cMarker, 1.0);
						// For a free end a dashed segment from the old end to the new one is
						// added.
						if(idx==0)
						{
							drawArgs.PenStyle = enViewPenStyles.DASH;
							locPanel.AddWorkLinear(idFaceMain, idFaceMain, QuotaOnDirZ(CommonSet.actPend), 
							                       new CAD_PNT3D(D.x, D.y, QuotaOnDirZ(q)), 
							                       0.0, 0, 1, 0, cMarker, false, drawArgs);
						}
						DrawQuadrato(idFaceMain, new CAD_PNT3D(D.x, D.y, QuotaOnDirZ(q)), dimMarker, true);
						DrawTriangle(idFaceMain, QuotaOnDirZ(CommonSet.actPini), dimMarker*0.5);
						break;
					}
					
					if(tipoEnt==1 || tipoEnt==5)
					{
						// The current arc is rebuilt from the active fields and its end and centre
						// are copied into the next two rows, so they hold valid values even when a
						// case below stops early.
						ArC.sp = CommonSet.actPini;
						ArC.ep = CommonSet.actPend;
						ArC.ep.z = q;
						ArC.cp.PntSet(CommonSet.actPctr.x, CommonSet.actPctr.y);
						ArC.rad = CommonSet.actRad;
						ArC.sr = CommonSet.actRot;
						mq[idxAtt+1, 0] = ArC.ep.x;
						mq[idxAtt+1, 1] = ArC.ep.y;
						mq[idxAtt+2, 0] = ArC.cp.x;
						mq[idxAtt+2, 1] = ArC.cp.y;
						
						if(idx==0)
						{
							// The tangent at the start is built as a line reaching the start along
							// actIniTg: LinPntLengthAng runs from the start at actIniTg+180, then
							// the ends are swapped. ArcOutLinPnt then fits an arc tangent to it
							// and ending at the cursor.
							CadLine.LinPntLengthAng(CAD_ANGLE.DEG, ArC.sp, 100.0, CommonSet.actIniTg+180.0, ref LiA);
							Q = LiA.p1;
							LiA.p1 = LiA.p2;
							LiA.p2 = Q;
							if(CadArc.ArcOutLinPnt(LiA, new CAD_PNT3D(D.x, D.y, 0.0), ref ArC)>0)
							{
								mq[idxAtt+1, 0] = ArC.ep.x;
								mq[idxAtt+1, 1] = ArC.ep.y;
								mq[idxAtt+2, 0] = ArC.cp.x;
								mq[idxAtt+2, 1] = ArC.cp.y;
								D.PntSet(ArC.ep.x, ArC.ep.y);
								ArC.sp.z = CommonSet.actPini.z;
								ArC.ep.z = q;
								if(!bDraw)
									break;
								locPanel.AddWorkArc(idFaceMain, idFaceMain, QuotaOnDirZ(ArC.sp), QuotaOnDirZ(ArC.ep), 
								                    new CAD_PNT3D(ArC.cp.x, ArC.cp.y, 0.0), ArC.sr, false, 0, 
								                    0.0, 0, 1, 0, cMarker, 1.0);
								locPanel.AddWorkLinear(idFaceMain, idFaceMain, ArC.ep, new CAD_PNT3D(ArC.cp.x, ArC.cp.y, 0.0), 
								                       0.0, 0, 1, 0, cMarker, 1.0);
								locPanel.AddWorkLinear(idFaceMain, idFaceMain, ArC.sp, new CAD_PNT3D(ArC.cp.x, ArC.cp.y, 0.0), 
								                       0.0, 0, 1, 0, cMarker, 1.0);
								DrawCircle(ctrlDraw.SIGNAL_DRAW.HIGHLITE_2, idFaceMain, ArC.cp.x, ArC.cp.y, dimMarker);
								DrawQuadrato(idFaceMain, QuotaOnDirZ(ArC.ep), dimMarker, true);
								DrawTriangle(idFaceMain, QuotaOnDirZ(ArC.sp), dimMarker*0.5);
							}
							// The message shows the new end, with a height only when 3D snap is
							// on.
							strRet = StringRegEx.REG_0010 + 
							         CommonSet.FormattaQuota(D.x) + 
							         ", " + 
							         CommonSet.FormattaQuota(D.y) + 
							         (CommonSet.mSnap3D ? ", " + CommonSet.FormattaQuota(pntSnap.z) : "") + 
							         StringRegEx.REG_0024;
							break;
						}
						
						if(idx==1)
						{
							// The angle of the unchanged arc is stored first, so it remains if the
							// projection below fails.
							CadGeo.GeoAngleArc(CAD_ANGLE.DEG, ArC, ref dTru);
							mq[idxAtt+1, idAdd] = dTru;
							// The end is set equal to the start before projecting the cursor onto
							// the arc with PntIntPntArc; on success the new end and its angle
							// replace the stored values.
							ArC.ep = ArC.sp;
							if(CadPnt.PntIntPntArc(new CAD_PNT2D(pntSnap.x, pntSnap.y), ArC, ref D)!=CAD_RESOLTYPE.NONE)
							{
								ArC.ep.PntSet(D.x, D.y);
								CadGeo.GeoAngleArc(CAD_ANGLE.DEG, ArC, ref dTru);
								mq[idxAtt+1, idAdd] = dTru;
								mq[idxAtt+1, 0] = ArC.ep.x;
								mq[idxAtt+1, 1] = ArC.ep.y;
								if(!bDraw)
									break;
								DrawCircle(ctrlDraw.SIGNAL_DRAW.HIGHLITE_2, idFaceMain, ArC.cp.x, ArC.cp.y, dimMarker);
								locPanel.AddWorkPie(idFaceMain, idFaceMain, ArC.sp, new CAD_PNT3D(D.x, D.y, 0.0), 
								                    CommonSet.actPctr, ArC.sr, false, 0, 0.0, 0, 1, 0, cMarker);
							}
							strRet = StringRegEx.REG_0005 + 
							         CommonSet.FormattaQuota(dTru, 3, false) + StringRegEx.REG_0006;
							break;
						}
						
						if(idx==4)
						{
							strRet = StringRegEx.REG_0025;
							// For an open arc that is not a polygon the new centre must stay on
							// the line from the current centre to the chord midpoint.
							if(CommonSet.actCircle==0 && tipoEnt!=5)
							{
								l1.p1 = ArC.cp;
								l1.p2.PntSet((ArC.sp.x+ArC.ep.x)*0.5, (ArC.sp.y+ArC.ep.y)*0.5);
								// When the centre lies on the chord midpoint that line has no
								// direction, so a 10000-long line through the centre at 90 degrees
								// to the chord is used instead.
								if(CadPnt.PntEQPnt(l1.p1, l1.p2, DimQuote))
								{
									CadGeo.GeoAngleTwoPnt(CAD_PLANE.XY, CAD_ANGLE.DEG, ArC.sp, ArC.ep, ref dTru);
									CadLine.LinPntLengthAng(CAD_ANGLE.DEG, new CAD_PNT3D(ArC.cp.x, ArC.cp.y, 0.0), 10000.0, dTru+90.0, ref LiA);
									l1.LineSet(CAD_PLANE.XY, LiA);
								}
								// The branch stops without a preview when the projection fails,
								// ArcAdjust rejects the arc or reports a special case.
								if(CadPnt.PntIntPntLin(new CAD_PNT2D(pntSnap.x, pntSnap.y), l1, ref ArC.cp)==CAD_RESOLTYPE.NONE ||
								   !CadArc.ArcAdjust(ref ArC, ref bSpecialCase) || bSpecialCase)
									break;
								
								strRet = StringRegEx.REG_0026 + 
								         CommonSet.FormattaQuota(ArC.cp.x, modeDec, false) + 
								         ", " + 
								         CommonSet.FormattaQuota(ArC.cp.y, modeDec, false) + 
								         StringRegEx.REG_0024;
								mq[idxAtt+1, 0] = ArC.ep.x;
								mq[idxAtt+1, 1] = ArC.ep.y;
								mq[idxAtt+2, 0] = ArC.cp.x;
								mq[idxAtt+2, 1] = ArC.cp.y;
								D.PntSet(ArC.cp.x, ArC.cp.y);
								if(!bDraw)
									break;
								locPanel.AddWorkArc(idFaceMain, idFaceMain, QuotaOnDirZ(ArC.sp), QuotaOnDirZ(ArC.ep), 
								                    new CAD_PNT3D(ArC.cp.x, ArC.cp.y, 0.0), ArC.sr, false, 0, 
								                    0.0, 0, 1, 0, cMarker, 1.0);
								locPanel.AddWorkLinear(idFaceMain, idFaceMain, QuotaOnDirZ(ArC.ep), new CAD_PNT3D(ArC.cp.x, ArC.cp.y, 0.0), 
								                       0.0, 0, 1, 0, cMarker, 1.0);
								locPanel.AddWorkLinear(idFaceMain, idFaceMain, QuotaOnDirZ(ArC.sp), new CAD_PNT3D(ArC.cp.x, ArC.cp.y, 0.0), 
								                       0.0, 0, 1, 0, cMarker, 1.0);
								DrawCircle(ctrlDraw.SIGNAL_DRAW.HIGHLITE_2, idFaceMain, ArC.cp.x, ArC.cp.y, dimMarker);
								DrawTriangle(idFaceMain, QuotaOnDirZ(ArC.sp), dimMarker*0.5);
								DrawTriangle(idFaceMain, QuotaOnDirZ(ArC.ep), dimMarker*0.5);
								break;
							}
							
							// For a full circle or a polygon the centre simply follows the cursor.
							ArC.cp.PntSet(pntSnap.x, pntSnap.y);
							strRet = StringRegEx.REG_0026 + 
							         CommonSet.FormattaQuota(ArC.cp.x, modeDec, false) + 
							         ", " + 
							         CommonSet.FormattaQuota(ArC.cp.y, modeDec, false) + 
							         StringRegEx.REG_0024;
							D.PntSet(ArC.cp.x, ArC.cp.y);
							mq[idxAtt+2, 0] = ArC.cp.x;
							mq[idxAtt+2, 1] = ArC.cp.y;
							if(!bDraw)
								break;
							
							// Nothing but the centre and start markers is drawn while the cursor
							// sits on the start point.
							if(!CadPnt.PntEQPnt(CAD_PLANE.XY, ArC.sp, pntSnap, DimQuote))
							{
								if(tipoEnt!=5 || CommonSet.actTwist>0)
								{
									// Non-polygon kinds, and twists, queue an arc whose start and
									// end are both the start point.
									locPanel.AddWorkArc(idFaceMain, idFaceMain, QuotaOnDirZ(ArC.sp), QuotaOnDirZ(ArC.sp), 
									                    new CAD_PNT3D(ArC.cp.x, ArC.cp.y, 0.0), ArC.sr, false, 0, 
									                    0.0, 0, 1, 0, cMarker, 1.0);
								}
								else if(CommonSet.stcActualLine.nCode==2217 || CommonSet.stcActualLine.nCode==2225)
								{
									CadGeo.GeoAngleTwoPnt(CAD_PLANE.XY, CAD_ANGLE.DEG, pntSnap, ArC.sp, ref dTru);
									q = CadGeo.GeoDistancePntToPnt(ArC.cp, ArC.sp);
									idN = CommonSet.stcActualLine.numExp;
									ang = 360.0/idN;
									for(idW=0; idW<idN; idW++)
									{
										dTru += ang;
										CadLine.LinPntLengthAng(CAD_ANGLE.DEG, ArC.cp, q, dTru, ref l1);
										locPanel.AddWorkLinear(idFaceMain, idFaceMain, QuotaOnDirZ(ArC.sp), 
										                       new CAD_PNT3D(l1.p2.x, l1.p2.y, 0.0), 
										                       0.0, 0, 1, 0, cMarker, 1.0);
										ArC.sp.PntSet(l1.p2);
									}
								}
								else
								{
									// Other polygons draw a closed four-segment outline: half of
									// actAxe2 across the direction to the cursor, twice the centre
									// distance along it, the full actAxe2 back across, back along,
									// and the last half to close at the start point.
									CadGeo.GeoAngleTwoPnt(CAD_PLANE.XY, CAD_ANGLE.DEG, ArC.sp, pntSnap, ref dTru);
									ang = dTru + 90.0;
									q = 2.0*CadGeo.GeoDistancePntToPnt(ArC.cp, ArC.sp);
									alpha = CommonSet.actAxe2;
									CadLine.LinPntLengthAng(CAD_ANGLE.DEG, ArC.sp, alpha*0.5, ang, ref l1);
									locPanel.AddWorkLinear(idFaceMain, idFaceMain, new CAD_PNT3D(l1.p1.x, l1.p1.y, 0.0), 
									                       new CAD_PNT3D(l1.p2.x, l1.p2.y, 0.0), 0.0, 0, 1, 0, cMarker, 1.0);
									CadLine.LinPntLengthAng(CAD_ANGLE.DEG, l1.p2, q, dTru, ref l1);
									locPanel.AddWorkLinear(idFaceMain, idFaceMain, new CAD_PNT3D(l1.p1.x, l1.p1.y, 0.0), 
									                       new CAD_PNT3D(l1.p2.x, l1.p2.y, 0.0), 0.0, 0, 1, 0, cMarker, 1.0);
									CadLine.LinPntLengthAng(CAD_ANGLE.DEG, l1.p2, alpha, ang+180.0, ref l1);
									locPanel.AddWorkLinear(idFaceMain, idFaceMain, new CAD_PNT3D(l1.p1.x, l1.p1.y, 0.0), 
									                       new CAD_PNT3D(l1.p2.x, l1.p2.y, 0.0), 0.0, 0, 1, 0, cMarker, 1.0);
									CadLine.LinPntLengthAng(CAD_ANGLE.DEG, l1.p2, q, dTru+180.0, ref l1);
									locPanel.AddWorkLinear(idFaceMain, idFaceMain, new CAD_PNT3D(l1.p1.x, l1.p1.y, 0.0), 
									                       new CAD_PNT3D(l1.p2.x, l1.p2.y, 0.0), 0.0, 0, 1, 0, cMarker, 1.0);
									CadLine.LinPntLengthAng(CAD_ANGLE.DEG, l1.p2, alpha*0.5, ang, ref l1);
									locPanel.AddWorkLinear(idFaceMain, idFaceMain, new CAD_PNT3D(l1.p1.x, l1.p1.y, 0.0), 
									                       new CAD_PNT3D(l1.p2.x, l1.p2.y, 0.0), 0.0, 0, 1, 0, cMarker, 1.0);
								}
								locPanel.AddWorkLinear(idFaceMain, idFaceMain, QuotaOnDirZ(ArC.sp), new CAD_PNT3D(ArC.cp.x, ArC.cp.y, 0.0), 
								                       0.0, 0, 1, 0, cMarker, 1.0);
							}
							DrawCircle(ctrlDraw.SIGNAL_DRAW.HIGHLITE_2, idFaceMain, ArC.cp.x, ArC.cp.y, dimMarker);
							DrawTriangle(idFaceMain, QuotaOnDirZ(ArC.sp), dimMarker*0.5);
							break;
						}
						
						// Any other mode fits an arc through start, cursor and end; a result of 0
						// or less leaves no preview.
						if(CadArc.ArcThreePti(ArC.sp, new CAD_PNT3D(D.x, D.y, 0.0), ArC.ep, ref ArC)<=0)
							break;
						strRet = StringRegEx.REG_0010 + CommonSet.FormattaQuota(D, "", 0) + StringRegEx.REG_0024;
						mq[idxAtt+1, 0] = ArC.ep.x;
						mq[idxAtt+1, 1] = ArC.ep.y;
						mq[idxAtt+2, 0] = ArC.cp.x;
						mq[idxAtt+2, 1] = ArC.cp.y;
						if(!bDraw)
							break;
						// The middle marker gets the mean of the start and end heights.
						q = (ArC.sp.z + ArC.ep.z)*0.5;
						locPanel.AddWorkArc(idFaceMain, idFaceMain, QuotaOnDirZ(ArC.sp), QuotaOnDirZ(ArC.ep), 
						                    new CAD_PNT3D(ArC.cp.x, ArC.cp.y, 0.0), ArC.sr, false, 0, 
						                    0.0, 0, 1, 0, cMarker, 1.0);
						locPanel.AddWorkLinear(idFaceMain, idFaceMain, new CAD_PNT3D(D.x, D.y, QuotaOnDirZ(q)), 
						                       new CAD_PNT3D(ArC.cp.x, ArC.cp.y, 0.0), 0.0, 0, 1, 0, cMarker, 1.0);
						DrawCircle(ctrlDraw.SIGNAL_DRAW.HIGHLITE_2, idFaceMain, ArC.cp.x, ArC.cp.y, dimMarker);
						DrawQuadrato(idFaceMain, new CAD_PNT3D(D.x, D.y, QuotaOnDirZ(q)), dimMarker, true);
						DrawTriangle(idFaceMain, QuotaOnDirZ(ArC.sp), dimMarker*0.5);
						DrawTriangle(idFaceMain, QuotaOnDirZ(ArC.ep), dimMarker*0.5);
						break;
					}
					
					// Conic: the ellipse is built from the active fields with tipo one less than
					// actConica.
					aArC.ell.angType = CAD_ANGLE.DEG;
					aArC.ell.tipo = (short)(CommonSet.actConica - 1);
					aArC.ell.ay = CommonSet.actAxe1;
					aArC.ell.ax = CommonSet.actAxe2;
					aArC.ell.angx = CommonSet.actAngX2;
					aArC.ell.cp.PntSet(CommonSet.actPctr.x, CommonSet.actPctr.y);
					aArC.ell.rad = CommonSet.actRad;
					aArC.sr = CommonSet.actRot;
					CadGeo.GeoAngleTwoPnt(CAD_ANGLE.DEG, aArC.ell.cp, new CAD_PNT2D(pntSnap.x, pntSnap.y), ref ang);
					// The conic point in the cursor's direction from the centre becomes D; a 0
					// result from ConicaPntAng falls back to the current end.
					if(CadPoli.ConicaPntAng(CAD_ANGLE.DEG, aArC.ell, ang, ref D)==0)
						D.PntSet(CommonSet.actPend.x, CommonSet.actPend.y);
					mq[idxAtt+1, 0] = D.x;
					mq[idxAtt+1, 1] = D.y;
					ArC.sp = CommonSet.actPini;
					ArC.cp.PntSet(CommonSet.actPctr.x, CommonSet.actPctr.y);
					ArC.sr = CommonSet.actRot;
					// The shown angle is measured on a circle of the start's radius: D is scaled
					// onto that radius. Example: centre (0,0), start (10,0), D (0,5) give an end
					// at (0,10).
					ArC.rad = CadGeo.GeoDistancePntToPnt(CAD_PLANE.XY, CommonSet.actPini, new CAD_PNT3D(ArC.cp.x, ArC.cp.y, 0.0));
					dTru = CadGeo.GeoDistancePntToPnt(CAD_PLANE.XY, new CAD_PNT3D(D.x, D.y, 0.0), new CAD_PNT3D(ArC.cp.x, ArC.cp.y, 0.0));
					ArC.ep.PntSet(ArC.cp.x + (D.x-ArC.cp.x)*ArC.rad/dTru, ArC.cp.y + (D.y-ArC.cp.y)*ArC.rad/dTru, 0.0);
					ArC.sp.z = 0.0;
					CadGeo.GeoAngleArc(CAD_ANGLE.DEG, ArC, ref dTru);
					mq[idxAtt+1, idAdd] = dTru;
					strRet = StringRegEx.REG_0005 + 
					         CommonSet.FormattaQuota(dTru, 3, false) + StringRegEx.REG_0006;
					if(!bDraw)
						break;
					locPanel.AddWorkLinear(idFaceMain, idFaceMain, 
					                       new CAD_PNT3D(CommonSet.actPctr.x, CommonSet.actPctr.y, 0.0), 
					                       new CAD_PNT3D(CommonSet.actPini.x, CommonSet.actPini.y, 0.0), 
					                       0.0, 0, 1, 0, cMarker, 1.0);
					locPanel.AddWorkLinear(idFaceMain, idFaceMain, 
					                       new CAD_PNT3D(CommonSet.actPctr.x, CommonSet.actPctr.y, 0.0), 
					                       new CAD_PNT3D(D.x, D.y, 0.0), 
					                       0.0, 0, 1, 0, cMarker, 1.0);
					DrawCircle(ctrlDraw.SIGNAL_DRAW.HIGHLITE_2, idFaceMain, CommonSet.actPctr.x, CommonSet.actPctr.y, dimMarker);
					DrawQuadrato(idFaceMain, new CAD_PNT3D(D.x, D.y, 0.0), dimMarker, true);
					DrawTriangle(idFaceMain, QuotaOnDirZ(CommonSet.actPini), dimMarker*0.5);
					break;
					
				// Dimension previews between row 0 and row 1, placed at the cursor from step 2 on.
				case CMD.FUNCTA24:
				case CMD.FUNCTA25:
				case CMD.FUNCTA17:
				case CMD.FUNCTA18:
					if(!bDraw)
						break;
					if(idxAtt==0)
					{
						strRet = StringRegEx.REG_0014;
						DrawCroce(idFaceMain, 
						          new CAD_PNT3D(pntSnap.x, pntSnap.y, 0.0), 
						          cadIng.LX, cadIng.LY, cadIng.UX, cadIng.UY);
						break;
					}
					// Absolute x and y differences; their hypotenuse is the aligned length, and
					// lengths below the tolerance stop the preview.
					dTru = Math.Abs(mq[1, 0] - mq[0, 0]);
					ang = Math.Abs(mq[1, 1] - mq[0, 1]);
					alpha = CadGeo.GeoLength(dTru, ang);
					if(alpha<DimQuote)
						break;
					LiA.p1.PntSet(mq[0, 0], mq[0, 1], 0.0);
					LiA.p2.PntSet(mq[1, 0], mq[1, 1], 0.0);
					strRet = string.Empty;
					// FUNCTA18 shows the aligned length; otherwise FUNCTA25 omits the x part and
					// FUNCTA24 omits the y part, and FUNCTA17 shows both.
					if(CommonSet.m_KeyTool==CMD.FUNCTA18)
					{
						strRet = StringRegEx.REG_0027 + CommonSet.FormattaQuota(alpha, modeDec, false);
					}
					else
					{
						if(CommonSet.m_KeyTool!=CMD.FUNCTA25)
							strRet = StringRegEx.REG_0028 + CommonSet.FormattaQuota(dTru, modeDec, false) + StringRegEx.REG_0029;
						if(CommonSet.m_KeyTool!=CMD.FUNCTA24)
							strRet = strRet + StringRegEx.REG_0030 + CommonSet.FormattaQuota(ang, modeDec, false);
					}
					
					// At step 1 the two measured points are joined by an L-shaped path through
					// (row 0 x, row 1 y).
					if(idxAtt==1)
					{
						locPanel.AddWorkLinear(idFaceMain, idFaceMain, LiA.p1, new CAD_PNT3D(LiA.p1.x, LiA.p2.y, 0.0), 
						                       0.0, 0, 1, 0, cMarker, 1.0);
						locPanel.AddWorkLinear(idFaceMain, idFaceMain, new CAD_PNT3D(LiA.p1.x, LiA.p2.y, 0.0), LiA.p2, 
						                       0.0, 0, 1, 0, cMarker, 1.0);
						break;
					}
					
					if(CommonSet.m_KeyTool!=CMD.FUNCTA18)
					{
						if(CommonSet.m_KeyTool!=CMD.FUNCTA25)
						{
							// The x dimension is a frame from both points to the cursor's height
							// with an arrow at its middle; FUNCTA24 stops after it and FUNCTA25
							// skips it.
							DrawQuadrilatero(idFaceMain, LiA.p1.x, LiA.p1.y, LiA.p1.x, mq[idxAtt, 1], 
							                 LiA.p2.x, mq[idxAtt, 1], LiA.p2.x, LiA.p2.y, true);
							DrawArrow(idFaceMain, (LiA.p1.x+LiA.p2.x)*0.5, mq[idxAtt, 1], dimMarker*2.0, dimMarker, 90.0);
						}
						if(CommonSet.m_KeyTool==CMD.FUNCTA24)
							break;
						DrawQuadrilatero(idFaceMain, LiA.p1.x, LiA.p1.y, mq[idxAtt, 0], LiA.p1.y, 
						                 mq[idxAtt, 0], LiA.p2.y, LiA.p2.x, LiA.p2.y, true);
						DrawArrow(idFaceMain, mq[idxAtt, 0], (LiA.p1.y+LiA.p2.y)*0.5, dimMarker*2.0, dimMarker, 0.0);
						break;
					}
					
					// The aligned dimension needs the cursor off the measured line by at least the
					// tolerance.
					Q.PntSet(mq[idxAtt, 0], mq[idxAtt, 1], 0.0);
					alpha = CadGeo.GeoDistancePntToLin(CAD_PLANE.XY, Q, LiA);
					if(alpha<DimQuote)
						break;
					// The perpendiculars through both points, each 10000 long, are intersected
					// with the parallel through the cursor, giving the far corners B and C of the
					// dimension frame.
					CadGeo.GeoAngleTwoPnt(CAD_PLANE.XY, CAD_ANGLE.DEG, LiA.p1, LiA.p2, ref dTru);
					CadLine.LinPntLengthAng(CAD_ANGLE.DEG, Q, 10000.0, dTru, ref LoA);
					l2.LineSet(CAD_PLANE.XY, LoA);
					CadLine.LinPntLengthAng(CAD_ANGLE.DEG, LiA.p1, 10000.0, dTru+90.0, ref LoA);
					l1.LineSet(CAD_PLANE.XY, LoA);
					CadPnt.PntIntLinLin(l1, l2, DimQuote, ref B);
					CadLine.LinPntLengthAng(CAD_ANGLE.DEG, LiA.p2, 10000.0, dTru+90.0, ref LoA);
					l1.LineSet(CAD_PLANE.XY, LoA);
					CadPnt.PntIntLinLin(l1, l2, DimQuote, ref C);
					DrawQuadrilatero(idFaceMain, LiA.p1.x, LiA.p1.y, B.x, B.y, C.x, C.y, LiA.p2.x, LiA.p2.y, true);
					DrawArrow(idFaceMain, (B.x+C.x)*0.5, (B.y+C.y)*0.5, dimMarker*2.0, dimMarker, dTru+90.0);
					break;
					
				// Distance between two snapped points in 3D; marker ids of both ends are shown
				// when known.
				case CMD.FUNCTA30:
					idW = CommonSet.msnapBuildMarker[0];
					idN = CommonSet.msnapBuildMarker[idxAtt];
					if(idxAtt==0)
					{
						// At step 0 the message names the first point's marker when it has one.
						strRet = (bSnapMarker ? StringRegEx.REG_0031 + idW.ToString() : StringRegEx.REG_0032) + StringRegEx.REG_0013;
						if(!bDraw)
							break;
						DrawCroce(idFaceMain, pntSnap, cadIng.LX, cadIng.LY, cadIng.UX, cadIng.UY);
						break;
					}
					dTru = Math.Abs(mq[1, 0] - mq[0, 0]);
					ang = Math.Abs(mq[1, 1] - mq[0, 1]);
					q = Math.Abs(mq[1, 2] - mq[0, 2]);
					alpha = CadGeo.GeoLength(dTru, ang, q);
					strRet = string.Empty;
					// Marker ids appear only when both ends have one.
					if(idW>0 && idN>0)
						strRet = StringRegEx.REG_0031 + idW.ToString() + StringRegEx.REG_0033 + idN.ToString() + StringRegEx.REG_0034;
					strRet = strRet + StringRegEx.REG_0035 + CommonSet.FormattaQuota(alpha, modeDec, false);
					// The 3D length is stored in row 1's extra column before the non-draw exit, so
					// it is kept even without a preview.
					mq[1, idAdd] = alpha;
					if(!bDraw)
						break;
					DrawRegolo(idFaceMain, 
					           new CAD_PNT3D(mq[0, 0], mq[0, 1], mq[0, 2]), 
					           new CAD_PNT3D(mq[1, 0], mq[1, 1], mq[1, 2]), 
					           dimMarker, alpha, 10.0);
					break;
					
				// Angle at row 0 between the legs to row 1 and row 2, drawn as a pie or a fan of
				// pies.
				case CMD.FUNCTA35:
					if(idxAtt==0)
					{
						strRet = StringRegEx.REG_0002;
						if(!bDraw)
							break;
						DrawCroce(idFaceMain, 
						          new CAD_PNT3D(pntSnap.x, pntSnap.y, QuotaOnDirZ(pntSnap.z)), 
						          cadIng.LX, cadIng.LY, cadIng.UX, cadIng.UY);
						break;
					}
					if(bDraw)
					{
						locPanel.AddWorkLinear(idFaceMain, idFaceMain, 
						                       new CAD_PNT3D(mq[0, 0], mq[0, 1], QuotaOnDirZ(mq[0, 2])), 
						                       new CAD_PNT3D(mq[1, 0], mq[1, 1], QuotaOnDirZ(mq[1, 2])),
						                       0.0, 0, 1, 0, cMarker, 1.0);
						DrawCircle(ctrlDraw.SIGNAL_DRAW.HIGHLITE_2, idFaceMain, 
						           new CAD_PNT3D(mq[0, 0], mq[0, 1], QuotaOnDirZ(mq[0, 2])), 
						           dimMarker);
					}
					
					strRet = StringRegEx.REG_0014; 
					B.PntSet(mq[0, 0], mq[0, 1]);
					C.PntSet(mq[1, 0], mq[1, 1]);
					alpha = CadGeo.GeoLength(mq[1, 0]-mq[0, 0], 
					                         mq[1, 1]-mq[0, 1], 
					                         mq[1, 2]-mq[0, 2]);
					// A zero first leg or step 1 ends the preview after the first leg.
					if(CommonSet.IsMisuraNull(alpha) || idxAtt==1)
						break;
					if(bDraw)
					{
						locPanel.AddWorkLinear(idFaceMain, idFaceMain, 
						                       new CAD_PNT3D(mq[0, 0], mq[0, 1], mq[0, 2]), 
						                       new CAD_PNT3D(mq[2, 0], mq[2, 1], mq[2, 2]),
						                       0.0, 0, 1, 0, cMarker, 1.0);
					}
					
					alpha = CadGeo.GeoLength(mq[2, 0]-mq[0, 0], 
					                         mq[2, 1]-mq[0, 1], 
					                         mq[2, 2]-mq[0, 2]);
					if(CommonSet.IsMisuraNull(alpha))
						break;
					
					CadGeo.GeoAngleThreePnt(CAD_ANGLE.DEG, 
					                        new CAD_PNT3D(mq[0, 0], mq[0, 1], mq[0, 2]), 
					                        new CAD_PNT3D(mq[1, 0], mq[1, 1], mq[1, 2]), 
					                        new CAD_PNT3D(mq[2, 0], mq[2, 1], mq[2, 2]), 
					                        ref dTru);
					// The angle is shown with 3 decimals and stored in row 2's extra column.
					strRet = StringRegEx.REG_0005 + 
					         CommonSet.FormattaQuota(dTru, 3, false) + StringRegEx.REG_0006;
					mq[2, idAdd] = dTru;
					if(!bDraw)
						break;
					
					CadGeo.GeoPlaneThreePti(new CAD_PNT3D(mq[0, 0], mq[0, 1], mq[0, 2]), 
					                        new CAD_PNT3D(mq[1, 0], mq[1, 1], mq[1, 2]), 
					                        new CAD_PNT3D(mq[2, 0], mq[2, 1], mq[2, 2]), 
					                        DimQuote, ref cPlane);
					// Arc ends are placed two marker sizes along each leg from the vertex.
					LiA.p1.PntSet(B.x, B.y, mq[0, 2]);
					LiA.p2.PntSet(C.x, C.y, mq[1, 2]);
					CadPnt.PntDeltaLin(LiA, dimMarker*2.0, ref ArC.sp);
					LiA.p2.PntSet(mq[2, 0], mq[2, 1], mq[2, 2]);
					CadPnt.PntDeltaLin(LiA, dimMarker*2.0, ref ArC.ep);
					
					// In the XY plane a single pie is enough; its direction comes from the turn of
					// the three points.
					if(cPlane==CAD_PLANE.XY)
					{
						CadGeo.GeoWiseThreePti(B, C, new CAD_PNT2D(mq[2, 0], mq[2, 1]), ref ArC.sr);
						locPanel.AddWorkPie(idFaceMain, idFaceMain, QuotaOnDirZ(ArC.sp), QuotaOnDirZ(ArC.ep), 
						                    new CAD_PNT3D(mq[0, 0], mq[0, 1], mq[0, 2]), ArC.sr, false, 0, 
						                    0.0, 0, 1, 0, cMarker);
						break;
					}
					
					// Angles within 5 degrees of 180 get no fan.
					if(CadGeo.GeoAngleEQAngle(CAD_ANGLE.DEG, dTru, 180.0, 5.0))
						break;
					
					// The chord between the arc ends is split into steps of chord*10/angle, so
					// each pie spans about 10 degrees. Example: a 90 degree angle gives about 9
					// slices; the last step is clamped to the chord end.
					alpha = CadGeo.GeoDistancePntToPnt(CAD_PLANE.XYZ, ArC.sp, ArC.ep);
					ang = alpha*10.0/dTru;
					LiA.p1 = ArC.sp;
					LiA.p2 = ArC.ep;
					LoA.p1.PntSet(B, mq[0, 2]);
					for(q=ang; q<alpha+ang; q+=ang)
					{
						CadPnt.PntDeltaLin(LiA, q<alpha ? q : alpha, ref LoA.p2);
						CadPnt.PntDeltaLin(LoA, dimMarker*2.0, ref ArC.ep);
						locPanel.AddWorkPie(idFaceMain, idFaceMain, QuotaOnDirZ(ArC.sp), QuotaOnDirZ(ArC.ep), 
						                    QuotaOnDirZ(LoA.p1), 0.0, 0, 1, 0, Color.DodgerBlue);
						ArC.sp = ArC.ep;
						if(q>=alpha)
							break;
					}
					break;
					
				// Shows the snap marker and a cross at the cursor.
				case CMD.FUNCTA23:
					if(!bDraw)
						break;
					DrawMarker(idFaceMain, new CAD_PNT3D(pntSnap.x, pntSnap.y, QuotaOnDirZ(pntSnap.z)), dimMarker);
					DrawCroce(idFaceMain, 
					          new CAD_PNT3D(pntSnap.x, pntSnap.y, QuotaOnDirZ(pntSnap.z)), 
					          cadIng.LX, cadIng.LY, cadIng.UX, cadIng.UY);
					break;

				case CMD.FUNCTA31:
					if(!bDraw)
						break;
					if(CommonSet.modo_Draw)
						strRet = StringRegEx.REG_0036;
					else
						strRet = StringRegEx.REG_0001;
					// The cursor is stored in st_punto for use outside this preview.
					CommonSet.st_punto = pntSnap;
					DrawCroce(idFaceMain, QuotaOnDirZ(pntSnap), cadIng.LX, cadIng.LY, cadIng.UX, cadIng.UY);
					break;
					
				// Line, then for FUNCTA33 a curve leaving its ends at adjustable angles, kept in
				// st_line, st_arco and st_pntArr across steps.
				case CMD.FUNCTA32:
				case CMD.FUNCTA33:
					if(idxAtt==0)
					{
						strRet = StringRegEx.REG_0036;
						CommonSet.st_line.p1 = pntSnap;
						// sr 0 selects the start handle for later steps.
						CommonSet.st_arco.sr = 0;
						DrawCroce(idFaceMain, QuotaOnDirZ(pntSnap), cadIng.LX, cadIng.LY, cadIng.UX, cadIng.UY);
						break;
					}
					if(idxAtt==1)
					{
						strRet = StringRegEx.REG_0037;
						CommonSet.st_line.p2 = pntSnap;
						// Without 3D snap the end keeps the start height.
						if(!CommonSet.mSnap3D)
							CommonSet.st_line.p2.z = CommonSet.st_line.p1.z;
						CommonSet.st_piArc = CommonSet.st_line.p2;
						// With tangent snap the end is moved to the nearest point of the tangent
						// line through the start.
						if(CommonSet.mSnapTgLav)
						{
							CadLine.LinPntLengthAng(CAD_ANGLE.DEG, CommonSet.st_line.p1, 10000.0, CommonSet.mSnapAngTg, ref LiA);
							CadGeo.GeoMinDistancePntToLin(CAD_PLANE.XY, new CAD_PNT3D(pntSnap.x, pntSnap.y, 0.0), LiA, ref q, ref D);
							CommonSet.st_line.p2.PntSet(D.x, D.y, CommonSet.st_line.p1.z);
						}
						locPanel.AddWorkLinear(idFaceMain, idFaceMain, QuotaOnDirZ(CommonSet.st_line.p1), QuotaOnDirZ(CommonSet.st_line.p2), 
						                       0.0, 0, 1, 0, cRect, 1.0);
						DrawTriangle(idFaceMain, QuotaOnDirZ(CommonSet.st_line.p1), dimMarker*0.5);
						DrawQuadrato(idFaceMain, QuotaOnDirZ(CommonSet.st_line.p2), dimMarker, true);
						if(CommonSet.m_KeyTool!=CMD.FUNCTA33)
							break;
						q = CadGeo.GeoDistancePntToPnt(CAD_PLANE.XY, CommonSet.st_line.p1, CommonSet.st_line.p2);
						// Lines shorter than ten tolerances get no handles.
						if(q<DimQuote*10.0)
							break;
						B.PntSet((CommonSet.st_line.p2.x+CommonSet.st_line.p1.x)*0.5, (CommonSet.st_line.p2.y+CommonSet.st_line.p1.y)*0.5);
						// The handles start at a quarter and three quarters of the line.
						CommonSet.st_arco.sp.PntSet((B.x+CommonSet.st_line.p1.x)*0.5, (B.y+CommonSet.st_line.p1.y)*0.5);
						CadGeo.GeoAngleLin(CAD_PLANE.XY, CAD_ANGLE.DEG, CommonSet.st_line, ref dTru);
						// st_arco.cp is used to hold two angles, not a point: x the line
						// direction, y the opposite direction. Example: 30 degrees gives (30,
						// 210).
						CommonSet.st_arco.cp.PntSet(dTru, CadGeo.GeoRiduceAngle(CAD_ANGLE.DEG, dTru+180.0));
						CommonSet.st_arco.ep.PntSet((B.x+CommonSet.st_line.p2.x)*0.5, (B.y+CommonSet.st_line.p2.y)*0.5);
						// For the first link with a known tangent differing by more than 0.1
						// degree, the start handle is placed on the tangent at a quarter of the
						// length and its angle replaces the line direction.
						if(CommonSet.bFirst_Link && CommonSet.mSnapAngTg>=0.0 && 
						   !CadGeo.GeoAngleEQAngle(CAD_ANGLE.DEG, CommonSet.mSnapAngTg, dTru, 0.1))
						{
							CadLine.LinPntLengthAng(CAD_ANGLE.DEG, CommonSet.st_line.p1, q*0.25, CommonSet.mSnapAngTg, ref LiA);
							CommonSet.st_arco.cp.x = CommonSet.mSnapAngTg;
							CommonSet.st_arco.sp = LiA.p2;
							locPanel.AddWorkLinear(idFaceMain, idFaceMain, QuotaOnDirZ(CommonSet.st_line.p1), QuotaOnDirZ(LiA.p2), 
							                       0.0, 0, 1, 0, cRect, 1.0);
						}
						DrawCircle(ctrlDraw.SIGNAL_DRAW.HIGHLITE_2, idFaceMain, CommonSet.st_arco.sp.x, CommonSet.st_arco.sp.y, dimMarker);
						DrawCircle(ctrlDraw.SIGNAL_DRAW.HIGHLITE_2, idFaceMain, CommonSet.st_arco.ep.x, CommonSet.st_arco.ep.y, dimMarker);
						// Handle points and angles are saved in st_pntArr for the next steps.
						CommonSet.st_pntArr[0] = CommonSet.st_arco.sp;
						CommonSet.st_pntArr[1] = CommonSet.st_arco.ep;
						CommonSet.st_pntArr[2].PntSet(CommonSet.st_arco.cp.x, CommonSet.st_arco.cp.y);
						break;
					}
					// FUNCTA32 has no third step.
					if(CommonSet.m_KeyTool!=CMD.FUNCTA33)
						break;
					
					CommonSet.st_line.p1.z = CommonSet.st_line.p2.z = 0.0;
					x1 = CadGeo.GeoDistancePntToPnt(CAD_PLANE.XY, CommonSet.st_line.p1, CommonSet.st_line.p2);
					// The active handle switches when the cursor comes within half a marker of the
					// other saved handle.
					if(CommonSet.st_arco.sr==0)
					{
						q = CadGeo.GeoDistancePntToPnt(CAD_PLANE.XY, pntSnap, CommonSet.st_pntArr[1]);
						if(q<=dimMarker*0.5)
							CommonSet.st_arco.sr = 1;
					}
					else
					{
						q = CadGeo.GeoDistancePntToPnt(CAD_PLANE.XY, pntSnap, CommonSet.st_pntArr[0]);
						if(q<=dimMarker*0.5)
							CommonSet.st_arco.sr = 0;
					}
					// Once the cursor is five tolerances from the active end, that handle turns
					// toward the cursor at a fixed quarter of the line length.
					q = CadGeo.GeoDistancePntToPnt(CAD_PLANE.XY, pntSnap, CommonSet.st_arco.sr==0 ? CommonSet.st_line.p1 : CommonSet.st_line.p2);
					dTru = CommonSet.st_pntArr[2].x;
					ang = CommonSet.st_pntArr[2].y;
					if(q>=DimQuote*5.0)
					{
						x1 *= 0.25;
						if(CommonSet.st_arco.sr==0)
						{
							CadGeo.GeoAngleTwoPnt(CAD_PLANE.XY, CAD_ANGLE.DEG, CommonSet.st_line.p1, pntSnap, ref dTru);
							CadLine.LinPntLengthAng(CAD_ANGLE.DEG, CommonSet.st_line.p1, x1, dTru, ref LiA);
							CommonSet.st_arco.sp = LiA.p2;
							CommonSet.st_arco.ep = CommonSet.st_pntArr[1];
							// Only a non-draw call writes the moved handle and its angle back to
							// st_pntArr; drawing calls just show it.
							if(!bDraw)
							{
								CommonSet.st_pntArr[2].x = dTru;
								CommonSet.st_pntArr[0] = CommonSet.st_arco.sp;
							}
						}
						else
						{
							CadGeo.GeoAngleTwoPnt(CAD_PLANE.XY, CAD_ANGLE.DEG, CommonSet.st_line.p2, pntSnap, ref ang);
							CadLine.LinPntLengthAng(CAD_ANGLE.DEG, CommonSet.st_line.p2, x1, ang, ref LiA);
							CommonSet.st_arco.ep = LiA.p2;
							CommonSet.st_arco.sp = CommonSet.st_pntArr[0];
							if(!bDraw)
							{
								CommonSet.st_pntArr[2].y = ang;
								CommonSet.st_pntArr[1] = CommonSet.st_arco.ep;
							}
						}
						CommonSet.st_arco.cp.PntSet(dTru, ang);
					}
					if(CommonSet.st_arco.sr==0)
						strRet = StringRegEx.REG_0038 + CommonSet.FormattaQuota(dTru, 3, false) + StringRegEx.REG_0006;
					else
						strRet = StringRegEx.REG_0039 + CommonSet.FormattaQuota(ang, 3, false) + StringRegEx.REG_0006;
					
					locPanel.AddWorkLinear(idFaceMain, idFaceMain, QuotaOnDirZ(CommonSet.st_line.p1), QuotaOnDirZ(CommonSet.st_arco.sp), 
					                       0.0, 0, 1, 0, cRect, 1.0);
					locPanel.AddWorkLinear(idFaceMain, idFaceMain, QuotaOnDirZ(CommonSet.st_line.p2), QuotaOnDirZ(CommonSet.st_arco.ep), 
					                       0.0, 0, 1, 0, cRect, 1.0);
					DrawCircle(ctrlDraw.SIGNAL_DRAW.HIGHLITE_2, idFaceMain, CommonSet.st_arco.sp.x, CommonSet.st_arco.sp.y, dimMarker);
					DrawCircle(ctrlDraw.SIGNAL_DRAW.HIGHLITE_2, idFaceMain, CommonSet.st_arco.ep.x, CommonSet.st_arco.ep.y, dimMarker);
					if(!bDraw)
						break;
					
					// The curve between the two end angles is linearized into points; the polyline
					// starts two rows past the lower bound and stops at the end point. Without
					// points a straight line is drawn.
					CadGeo.GeoLinearizeLin(CAD_ANGLE.DEG, CommonSet.st_line, dTru, ang, 0, 1000, DimQuote, ref pntArray);
					if(pntArray!=null)
					{
						LiA = CommonSet.st_line;
						idx = 2 + pntArray.GetLowerBound(0);
						iCol = pntArray.GetLowerBound(1);
						for(iRow=idx; iRow<=pntArray.GetUpperBound(0); iRow++)
						{
							LiA.p2.PntSet(pntArray[iRow, iCol], pntArray[iRow, iCol+1], pntArray[iRow, iCol+2]);
							locPanel.AddWorkLinear(idFaceMain, idFaceMain, QuotaOnDirZ(LiA.p1), QuotaOnDirZ(LiA.p2), 
							                       0.0, 0, 1, 0, cRect, 1.0);
							LiA.p1 = LiA.p2;
							if(CadPnt.PntEQPnt(CAD_PLANE.XY, LiA.p2, CommonSet.st_line.p2, DimQuote))
								break;
						}
					}
					else
					{
						locPanel.AddWorkLinear(idFaceMain, idFaceMain, QuotaOnDirZ(CommonSet.st_line.p1), QuotaOnDirZ(CommonSet.st_line.p2), 
						                       0.0, 0, 1, 0, cRect, 1.0);
					}
					DrawTriangle(idFaceMain, QuotaOnDirZ(CommonSet.st_line.p1), dimMarker*0.5);
					DrawTriangle(idFaceMain, QuotaOnDirZ(CommonSet.st_line.p2), dimMarker*0.5);
					break;
					
				// Arc by start, middle and end point, or tangent arc when tangent snap is on.
				case CMD.FUNCTA34:
					if(idxAtt==0)
					{
						strRet = StringRegEx.REG_0036;
						CommonSet.st_arco.sp = pntSnap;
						DrawCroce(idFaceMain, QuotaOnDirZ(pntSnap), cadIng.LX, cadIng.LY, cadIng.UX, cadIng.UY);
						break;
					}
					if(idxAtt==1 || CommonSet.mSnapTgLav)
					{
						DrawTriangle(idFaceMain, QuotaOnDirZ(CommonSet.st_arco.sp), dimMarker*0.5);
						if(!CommonSet.mSnapTgLav)
						{
							strRet = StringRegEx.REG_0014;
							// The second point is kept at the start height and the start-to-point
							// segment is shown when it is not degenerate.
							CommonSet.st_piArc = pntSnap;
							CommonSet.st_piArc.z = CommonSet.st_arco.sp.z;
							CommonSet.st_arco.rad = CadGeo.GeoDistancePntToPnt(CAD_PLANE.XY, CommonSet.st_arco.sp, CommonSet.st_piArc);
							if(CommonSet.st_arco.rad>=DimQuote)
							{
								CommonSet.st_arco.cp.PntSet(0.5*(CommonSet.st_arco.sp.x+pntSnap.x), 0.5*(CommonSet.st_arco.sp.y+pntSnap.y));
								locPanel.AddWorkLinear(idFaceMain, idFaceMain, QuotaOnDirZ(CommonSet.st_arco.sp), QuotaOnDirZ(CommonSet.st_piArc), 
								                       0.0, 0, 1, 0, cMarker, 1.0);
							}
							DrawQuadrato(idFaceMain, QuotaOnDirZ(CommonSet.st_piArc), dimMarker, true);
							break;
						}
						strRet = StringRegEx.REG_0037;
						// The tangent line is built backward from the start and its ends swapped,
						// as in FUNCTA10, before ArcOutLinPnt fits the arc to the cursor.
						CadLine.LinPntLengthAng(CAD_ANGLE.DEG, CommonSet.st_arco.sp, 10000.0, CommonSet.mSnapAngTg+180.0, ref LiA);
						Q = LiA.p1;
						LiA.p1 = LiA.p2;
						LiA.p2 = Q;
						CommonSet.st_arco.ep = pntSnap;
						if(!CommonSet.mSnap3D)
							CommonSet.st_arco.ep.z = CommonSet.st_arco.sp.z;
						if(CadArc.ArcOutLinPnt(LiA, CommonSet.st_arco.ep, ref ArC)>0)
						{
							CadPnt.PntMidArc(ArC, ref Q);
							locPanel.AddWorkArc(idFaceMain, idFaceMain, QuotaOnDirZ(ArC.sp), QuotaOnDirZ(ArC.ep), 
							                    new CAD_PNT3D(ArC.cp.x, ArC.cp.y, 0.0), ArC.sr, false, 0, 
							                    0.0, 0, 1, 0, cRect, 1.0);
						}
						DrawQuadrato(idFaceMain, QuotaOnDirZ(ArC.ep), dimMarker, true);
						break;
					}
					// Third step: the arc through start, middle and cursor is drawn only when the
					// cursor is off both earlier points and ArcThreePti succeeds.
					strRet = StringRegEx.REG_0037;
					CommonSet.st_arco.ep = pntSnap;
					if(!CommonSet.mSnap3D)
						CommonSet.st_arco.ep.z = CommonSet.st_arco.sp.z;
					CommonSet.st_arco.rad = CadGeo.GeoDistancePntToPnt(CAD_PLANE.XY, CommonSet.st_arco.sp, CommonSet.st_piArc);
					q = CadGeo.GeoDistancePntToPnt(CAD_PLANE.XY, CommonSet.st_arco.ep, CommonSet.st_piArc);
					alpha = CadGeo.GeoDistancePntToPnt(CAD_PLANE.XY, CommonSet.st_arco.ep, CommonSet.st_arco.sp);
					if(q>=DimQuote && alpha>=DimQuote && 
					   CadArc.ArcThreePti(CommonSet.st_arco.sp, CommonSet.st_piArc, CommonSet.st_arco.ep, ref ArC)>0)
					{
						locPanel.AddWorkArc(idFaceMain, idFaceMain, ArC.sp, ArC.ep, 
						                    new CAD_PNT3D(ArC.cp.x, ArC.cp.y, 0.0), ArC.sr, false, 0, 
						                    0.0, 0, 1, 0, cRect, 1.0);
					}
					DrawTriangle(idFaceMain, QuotaOnDirZ(CommonSet.st_arco.sp), dimMarker*0.5);
					DrawTriangle(idFaceMain, QuotaOnDirZ(CommonSet.st_piArc), dimMarker*0.5);
					DrawQuadrato(idFaceMain, QuotaOnDirZ(CommonSet.st_arco.ep), dimMarker, true);
					break;
					
				// Arc by centre, radius point, start angle and end angle.
				case CMD.FUNCTA36:
				case CMD.FUNCTA37:
					if(idxAtt==0)
					{
						strRet = StringRegEx.REG_0002;
						CommonSet.st_arco.cp.PntSet(pntSnap.x, pntSnap.y);
						CommonSet.st_piArc.PntSet(pntSnap.x, pntSnap.y, 0.0);
						CommonSet.st_arco.sr = 0;
						DrawCroce(idFaceMain, 
						          new CAD_PNT3D(pntSnap.x, pntSnap.y, 0.0), 
						          cadIng.LX, cadIng.LY, cadIng.UX, cadIng.UY);
						break;
					}
					DrawCircle(ctrlDraw.SIGNAL_DRAW.HIGHLITE_2, idFaceMain, CommonSet.st_arco.cp.x, CommonSet.st_arco.cp.y, dimMarker);
					if(idxAtt==1)
					{
						strRet = StringRegEx.REG_0040;
						CommonSet.st_arco.sp.PntSet(pntSnap.x, pntSnap.y, 0.0);
						CommonSet.st_piArc.PntSet(CommonSet.st_arco.cp.x, CommonSet.st_arco.cp.y, 0.0);
						locPanel.AddWorkLinear(idFaceMain, idFaceMain, QuotaOnDirZ(CommonSet.st_arco.sp), QuotaOnDirZ(CommonSet.st_piArc), 
						                       0.0, 0, 1, 0, cMarker, 1.0);
						// The radius is fixed at step 1; below the tolerance nothing is drawn.
						CommonSet.st_arco.rad = CadGeo.GeoDistancePntToPnt(CAD_PLANE.XY, CommonSet.st_arco.sp, CommonSet.st_piArc);
						if(CommonSet.st_arco.rad<DimQuote)
							break;
						locPanel.AddWorkArc(idFaceMain, idFaceMain, QuotaOnDirZ(CommonSet.st_arco.sp), QuotaOnDirZ(CommonSet.st_arco.sp), 
						                    new CAD_PNT3D(CommonSet.st_arco.cp.x, CommonSet.st_arco.cp.y, 0.0), ArC.sr, false, 0, 
						                    0.0, 0, 1, 0, cRect, 1.0);
						break;
					}
					if(idxAtt==2)
					{
						strRet = StringRegEx.REG_0041;
						q = CadGeo.GeoLength(pntSnap.x-CommonSet.st_arco.cp.x, pntSnap.y-CommonSet.st_arco.cp.y);
						if(q<DimQuote)
							break;
						// The start is the cursor projected onto the circle. Example: centre
						// (0,0), radius 10, cursor (3,4) at distance 5 gives (6,8).
						CommonSet.st_arco.sp.PntSet(CommonSet.st_arco.cp.x + (pntSnap.x-CommonSet.st_arco.cp.x)*CommonSet.st_arco.rad/q, 
						                            CommonSet.st_arco.cp.y + (pntSnap.y-CommonSet.st_arco.cp.y)*CommonSet.st_arco.rad/q, 0.0);
						CommonSet.st_arco.ep = CommonSet.st_arco.sp;
						A.PntSet(CommonSet.st_arco.sp.x, CommonSet.st_arco.sp.y);
						CadGeo.GeoAngleTwoPnt(CAD_ANGLE.DEG, CommonSet.st_arco.cp, A, ref ang);
						strRet = StringRegEx.REG_0038 + CommonSet.FormattaQuota(ang, 3, false) + StringRegEx.REG_0006;
						locPanel.AddWorkLinear(idFaceMain, idFaceMain, QuotaOnDirZ(CommonSet.st_arco.sp), 
						                       new CAD_PNT3D(CommonSet.st_arco.cp.x, CommonSet.st_arco.cp.y, 0.0), 
						                       0.0, 0, 1, 0, cMarker, 1.0);
						locPanel.AddWorkArc(idFaceMain, idFaceMain, QuotaOnDirZ(CommonSet.st_arco.sp), QuotaOnDirZ(CommonSet.st_arco.sp), 
						                    new CAD_PNT3D(CommonSet.st_arco.cp.x, CommonSet.st_arco.cp.y, 0.0), CommonSet.st_arco.sr, false, 0, 
						                    0.0, 0, 1, 0, cRect, 1.0);
						mColorSignal = Color.DodgerBlue;
						DrawGoniometro(idFaceMain, new CAD_PNT3D(CommonSet.st_arco.cp.x, CommonSet.st_arco.cp.y, 0.0), 
						               CommonSet.st_arco.rad, CommonSet.st_arco.rad/5.0, ang, 10.0);
						break;
					}
					strRet = StringRegEx.REG_0042;
					q = CadGeo.GeoLength(pntSnap.x-CommonSet.st_arco.cp.x, pntSnap.y-CommonSet.st_arco.cp.y);
					if(q<DimQuote)
						break;
					// The end is projected the same way and keeps the start height.
					CommonSet.st_arco.ep.PntSet(CommonSet.st_arco.cp.x + (pntSnap.x-CommonSet.st_arco.cp.x)*CommonSet.st_arco.rad/q, 
					                            CommonSet.st_arco.cp.y + (pntSnap.y-CommonSet.st_arco.cp.y)*CommonSet.st_arco.rad/q, 
					                            CommonSet.st_arco.sp.z);
					A.PntSet(CommonSet.st_arco.ep.x, CommonSet.st_arco.ep.y);
					CadGeo.GeoAngleTwoPnt(CAD_ANGLE.DEG, CommonSet.st_arco.cp, A, ref alpha);
					strRet = StringRegEx.REG_0039 + CommonSet.FormattaQuota(alpha, 3, false) + StringRegEx.REG_0006;
					q = CadGeo.GeoDistancePntToPnt(CAD_PLANE.XY, CommonSet.st_arco.sp, CommonSet.st_arco.ep);
					if(q<DimQuote)
						break;
					// A middle point for ArcThreePti is the chord midpoint projected onto the
					// circle; when that midpoint sits on the centre, the point at +x on the circle
					// is used instead.
					dTru = 0.5*(CommonSet.st_arco.sp.x + CommonSet.st_arco.ep.x);
					ang = 0.5*(CommonSet.st_arco.sp.y + CommonSet.st_arco.ep.y);
					q = CadGeo.GeoLength(dTru-CommonSet.st_arco.cp.x, ang-CommonSet.st_arco.cp.y);
					CommonSet.st_piArc.PntSet(CommonSet.st_arco.cp.x + CommonSet.st_arco.rad, CommonSet.st_arco.cp.y);
					if(q>DimQuote)
					{
						CommonSet.st_piArc.PntSet(CommonSet.st_arco.cp.x + (dTru-CommonSet.st_arco.cp.x)*CommonSet.st_arco.rad/q, 
						                          CommonSet.st_arco.cp.y + (ang-CommonSet.st_arco.cp.y)*CommonSet.st_arco.rad/q);
					}
					if(CadArc.ArcThreePti(CommonSet.st_arco.sp, CommonSet.st_piArc, CommonSet.st_arco.ep, ref ArC)<=0)
						break;
					// Direction comes from st_arco.sr, set to 0 at step 0.
					ArC.sr = CommonSet.st_arco.sr;
					mColorSignal = Color.DodgerBlue;
					locPanel.AddWorkPie(idFaceMain, idFaceMain, QuotaOnDirZ(ArC.sp), QuotaOnDirZ(ArC.ep), 
					                    new CAD_PNT3D(ArC.cp.x, ArC.cp.y, 0.0), ArC.sr, false, 0, 
					                    0.0, 0, 1, 0, cRect);
					DrawGoniometro(idFaceMain, new CAD_PNT3D(CommonSet.st_arco.cp.x, CommonSet.st_arco.cp.y, 0.0), 
					               CommonSet.st_arco.rad, CommonSet.st_arco.rad/5.0, alpha, 10.0);
					break;
					
				// Centre, height, radius, then second radius, previewed as a rising curve.
				case CMD.FUNCTA38:
				case CMD.FUNCTA39:
					if(idxAtt==0)
					{
						strRet = StringRegEx.REG_0002;
						CommonSet.st_arco.cp.PntSet(pntSnap.x, pntSnap.y);
						CommonSet.st_piArc.PntSet(pntSnap.x, pntSnap.y, 0.0);
						CommonSet.st_arco.sr = 0;
						DrawCroce(idFaceMain, 
						          new CAD_PNT3D(pntSnap.x, pntSnap.y, 0.0), 
						          cadIng.LX, cadIng.LY, cadIng.UX, cadIng.UY);
						break;
					}
					DrawCircle(ctrlDraw.SIGNAL_DRAW.HIGHLITE_2, idFaceMain, CommonSet.st_arco.cp.x, CommonSet.st_arco.cp.y, dimMarker);
					if(idxAtt==1)
					{
						CommonSet.st_line.p1.PntSet(pntSnap.x, pntSnap.y);
						// With 3D snap the height is the cursor height; otherwise it is the panel
						// distance between centre and cursor, negative when the cursor is lower on
						// the panel.
						if(CommonSet.mSnap3D)
						{
							CommonSet.st_line.p1.z = pntSnap.z;
							q = pntSnap.z;
						}
						else
						{
							Q.PntSet(CommonSet.st_arco.cp);
							locPanel.MousePoint(idFaceMain, Q, ref B);
							locPanel.MousePoint(idFaceMain, pntSnap, ref A);
							q = CadGeo.GeoLength(A.x-B.x, A.y-B.y);
							if(A.y<B.y)
								q = -q;
							CommonSet.st_line.p1.z = q;
						}
						strRet = StringRegEx.REG_0043 + CommonSet.FormattaQuota(CommonSet.st_line.p1.z);
						if(Math.Abs(q)<DimQuote)
							break;
						locPanel.AddWorkLinear(idFaceMain, idFaceMain, 
						                       new CAD_PNT3D(CommonSet.st_arco.cp.x, CommonSet.st_arco.cp.y, 0.0), 
						                       new CAD_PNT3D(CommonSet.st_arco.cp.x, CommonSet.st_arco.cp.y, CommonSet.st_line.p1.z), 
						                       0.0, 0, 1, 0, cMarker, 1.0);
						break;
					}
					if(idxAtt==2)
					{
						strRet = StringRegEx.REG_0040;
						CommonSet.st_arco.sp.PntSet(pntSnap.x, pntSnap.y, 0.0);
						CommonSet.st_piArc.PntSet(CommonSet.st_arco.cp.x, CommonSet.st_arco.cp.y, 0.0);
						locPanel.AddWorkLinear(idFaceMain, idFaceMain, QuotaOnDirZ(CommonSet.st_arco.sp), QuotaOnDirZ(CommonSet.st_piArc), 
						                       0.0, 0, 1, 0, cMarker, 1.0);
						locPanel.AddWorkLinear(idFaceMain, idFaceMain, 
						                       new CAD_PNT3D(CommonSet.st_arco.cp.x, CommonSet.st_arco.cp.y, 0.0), 
						                       new CAD_PNT3D(CommonSet.st_arco.cp.x, CommonSet.st_arco.cp.y, CommonSet.st_line.p1.z), 
						                       0.0, 0, 1, 0, cMarker, 1.0);
						CommonSet.st_arco.rad = CadGeo.GeoDistancePntToPnt(CommonSet.st_arco.cp, CommonSet.st_arco.sp);
						if(CommonSet.st_arco.rad<DimQuote)
							break;
						strRet = StringRegEx.REG_0003 + CommonSet.FormattaQuota(CommonSet.st_arco.rad);
						// The turn is split into five arcs, each rising by a fifth of the height.
						// Example: height 50 rises 10 per arc.
						ArC = CommonSet.st_arco;
						ArC.ep = ArC.sp;
						q = CommonSet.st_line.p1.z/5.0;
						for(idx=0; idx<5; idx++)
						{
							ArC.sp.z = ArC.ep.z;
							ArC.ep.z += q;
							locPanel.AddWorkArc(idFaceMain, idFaceMain, QuotaOnDirZ(ArC.sp), QuotaOnDirZ(ArC.ep), 
							                    new CAD_PNT3D(ArC.cp.x, ArC.cp.y, 0.0), ArC.sr, false, 0, 
							                    0.0, 0, 1, 0, cRect, 1.0);
						}
						break;
					}
					strRet = StringRegEx.REG_0044;
					CommonSet.st_line.p2.PntSet(pntSnap.x, pntSnap.y, 0.0);
					locPanel.AddWorkLinear(idFaceMain, idFaceMain, 
					                       new CAD_PNT3D(CommonSet.st_arco.cp.x, CommonSet.st_arco.cp.y, 0.0), 
					                       new CAD_PNT3D(CommonSet.st_arco.cp.x, CommonSet.st_arco.cp.y, CommonSet.st_line.p1.z), 
					                       0.0, 0, 1, 0, cMarker, 1.0);
					// The second radius is kept in st_line.p2.z.
					CommonSet.st_line.p2.z = CadGeo.GeoDistancePntToPnt(CommonSet.st_arco.cp, pntSnap);
					if(CommonSet.st_line.p2.z<DimQuote)
						break;
					strRet = StringRegEx.REG_0003 + CommonSet.FormattaQuota(CommonSet.st_line.p2.z);
					// Each Twist row holds a kind in the first column, x, y, z in the next three
					// and an arc centre in the two after; kind 10 is drawn as a line, 11 as an arc
					// with sr 0, other kinds with sr 1.
					CadPoli.Twist(CommonSet.st_arco.cp, CommonSet.st_arco.sp, 0, 5, CommonSet.st_line.p1.z, CommonSet.st_line.p2.z, ref pntArray);
					if(pntArray==null)
						break;
					idx = 1 + pntArray.GetLowerBound(0);
					iCol = pntArray.GetLowerBound(1);
					LiA.p1.PntSet(pntArray[idx, iCol+1], pntArray[idx, iCol+2], pntArray[idx, iCol+3]);
					for(iRow=1+idx; iRow<=pntArray.GetUpperBound(0); iRow++)
					{
						LiA.p2.PntSet(pntArray[iRow, iCol+1], pntArray[iRow, iCol+2], pntArray[iRow, iCol+3]);
						if((short)pntArray[iRow, iCol]==10)
						{
							locPanel.AddWorkLinear(idFaceMain, idFaceMain, QuotaOnDirZ(LiA.p1), QuotaOnDirZ(LiA.p2), 
							                       0.0, 0, 1, 0, cRect, 1.0);
						}
						else
						{
							locPanel.AddWorkArc(idFaceMain, idFaceMain, QuotaOnDirZ(LiA.p1), QuotaOnDirZ(LiA.p2), 
							                    new CAD_PNT3D(pntArray[iRow, iCol+4], pntArray[iRow, iCol+5], 0.0), 
							                    (short)((short)pntArray[iRow, iCol]==11 ? 0 : 1), false, 0, 
							                    0.0, 0, 1, 0, cRect, 1.0);
						}
						LiA.p1 = LiA.p2;
					}
					break;
					
				// Circle by diameter, then adjusted through a third point.
				case CMD.FUNCTA40:
				case CMD.FUNCTA41:
					if(idxAtt==0)
					{
						strRet = StringRegEx.REG_0036;
						CommonSet.st_arco.sr = 0;
						CommonSet.st_arco.sp = pntSnap;
						DrawCroce(idFaceMain, QuotaOnDirZ(pntSnap), cadIng.LX, cadIng.LY, cadIng.UX, cadIng.UY);
						break;
					}
					if(idxAtt==1)
					{
						strRet = StringRegEx.REG_0014;
						DrawTriangle(idFaceMain, QuotaOnDirZ(CommonSet.st_arco.sp), dimMarker*0.5);
						CommonSet.st_piArc = pntSnap;
						CommonSet.st_piArc.z = CommonSet.st_arco.sp.z;
						// The radius is half the distance and the centre the midpoint. Example:
						// points (0,0) and (10,0) give radius 5 centred at (5,0).
						CommonSet.st_arco.rad = CadGeo.GeoDistancePntToPnt(CAD_PLANE.XY, CommonSet.st_arco.sp, CommonSet.st_piArc)*0.5;
						CommonSet.st_arco.cp.PntSet(0.5*(CommonSet.st_arco.sp.x+pntSnap.x), 0.5*(CommonSet.st_arco.sp.y+pntSnap.y));
						if(CommonSet.st_arco.rad>=DimQuote*3.0)
						{
							locPanel.AddWorkArc(idFaceMain, idFaceMain, CommonSet.st_arco.sp, CommonSet.st_arco.sp, 
							                    new CAD_PNT3D(CommonSet.st_arco.cp.x, CommonSet.st_arco.cp.y, 0.0), CommonSet.st_arco.sr, true, 0, 
							                    0.0, 0, 1, 0, cRect, 1.0);
						}
						locPanel.AddWorkLinear(idFaceMain, idFaceMain, QuotaOnDirZ(CommonSet.st_arco.sp), QuotaOnDirZ(CommonSet.st_piArc), 
						                       0.0, 0, 1, 0, cMarker, 1.0);
						DrawQuadrato(idFaceMain, QuotaOnDirZ(CommonSet.st_piArc), dimMarker, true);
						break;
					}
					strRet = StringRegEx.REG_0015;
					CommonSet.st_arco.ep = pntSnap;
					if(!CommonSet.mSnap3D)
						CommonSet.st_arco.ep.z = CommonSet.st_arco.sp.z;
					CommonSet.st_arco.rad = CadGeo.GeoDistancePntToPnt(CAD_PLANE.XY, CommonSet.st_arco.sp, CommonSet.st_piArc)*0.5;
					CommonSet.st_arco.cp.PntSet(0.5*(CommonSet.st_arco.sp.x+CommonSet.st_piArc.x), 0.5*(CommonSet.st_arco.sp.y+CommonSet.st_piArc.y));
					q = CadGeo.GeoDistancePntToPnt(CAD_PLANE.XY, CommonSet.st_arco.ep, CommonSet.st_piArc);
					alpha = CadGeo.GeoDistancePntToPnt(CAD_PLANE.XY, CommonSet.st_arco.ep, CommonSet.st_arco.sp);
					// idW flags a usable circle: a three-point fit first, then the diameter circle
					// when its radius is at least three tolerances.
					idW = 0;
					if(q>=DimQuote && alpha>=DimQuote)
						idW = CadArc.ArcThreePti(CommonSet.st_arco.sp, CommonSet.st_piArc, CommonSet.st_arco.ep, ref ArC);
					ArC.sr = 0;
					if(idW==0 && CommonSet.st_arco.rad>=DimQuote*3.0)
					{
						ArC = CommonSet.st_arco;
						idW = 1;
					}
					if(idW>0)
					{
						locPanel.AddWorkArc(idFaceMain, idFaceMain, ArC.sp, ArC.sp, 
						                    new CAD_PNT3D(ArC.cp.x, ArC.cp.y, 0.0), ArC.sr, true, 0, 
						                    0.0, 0, 1, 0, cRect, 1.0);
					}
					DrawTriangle(idFaceMain, QuotaOnDirZ(CommonSet.st_arco.sp), dimMarker*0.5);
					DrawTriangle(idFaceMain, QuotaOnDirZ(CommonSet.st_piArc), dimMarker*0.5);
					DrawQuadrato(idFaceMain, QuotaOnDirZ(CommonSet.st_arco.ep), dimMarker, true);
					break;
					
				// Arc between two end points whose radius is the distance from the second end to
				// the cursor.
				case CMD.FUNCTA42:
					if(idxAtt==0)
					{
						strRet = StringRegEx.REG_0036;
						CommonSet.st_arco.sp = CommonSet.st_line.p1 = pntSnap;
						CommonSet.st_arco.sr = 0;
						DrawCroce(idFaceMain, QuotaOnDirZ(pntSnap), cadIng.LX, cadIng.LY, cadIng.UX, cadIng.UY);
						break;
					}
					if(idxAtt==1)
					{
						strRet = StringRegEx.REG_0037;
						CommonSet.st_arco.ep = pntSnap;
						if(!CommonSet.mSnap3D)
							CommonSet.st_arco.ep.z = CommonSet.st_arco.sp.z;
						CommonSet.st_line.p2 = CommonSet.st_piArc = CommonSet.st_arco.ep;
						locPanel.AddWorkLinear(idFaceMain, idFaceMain, QuotaOnDirZ(CommonSet.st_arco.sp), QuotaOnDirZ(CommonSet.st_arco.ep), 
						                       0.0, 0, 1, 0, cRect, 1.0);
						DrawTriangle(idFaceMain, QuotaOnDirZ(CommonSet.st_arco.sp), dimMarker*0.5);
						DrawQuadrato(idFaceMain, QuotaOnDirZ(CommonSet.st_arco.ep), dimMarker, true);
						break;
					}
					strRet = StringRegEx.REG_0040;
					CommonSet.st_piArc = pntSnap;
					if(!CommonSet.mSnap3D)
						CommonSet.st_piArc.z = CommonSet.st_arco.sp.z;
					CommonSet.st_line.p1 = CommonSet.st_arco.sp;
					CommonSet.st_line.p2 = CommonSet.st_arco.ep;
					CommonSet.st_arco.rad = CadGeo.GeoDistancePntToPnt(CAD_PLANE.XY, CommonSet.st_line.p2, CommonSet.st_piArc);
					q = CadGeo.GeoDistancePntToPnt(CAD_PLANE.XY, CommonSet.st_line.p1, CommonSet.st_line.p2)*0.5;
					idW = 0;
					// The radius must reach half the chord. Example: a 20 long chord needs at
					// least 10; with 8 a straight line is drawn instead.
					if(CommonSet.st_arco.rad>=DimQuote && CommonSet.st_arco.rad>=q)
					{
						idW = CadArc.ArcTwoPtiRadiusWise(0, CommonSet.st_line.p1, CommonSet.st_line.p2, 
						                                 CommonSet.st_arco.rad, CommonSet.st_arco.sr, ref CommonSet.st_arco);
					}
					if(idW==0)
					{
						locPanel.AddWorkLinear(idFaceMain, idFaceMain, QuotaOnDirZ(CommonSet.st_arco.sp), QuotaOnDirZ(CommonSet.st_arco.ep), 
						                       0.0, 0, 1, 0, cRect, 1.0);
					}
					else
					{
						locPanel.AddWorkArc(idFaceMain, idFaceMain, QuotaOnDirZ(CommonSet.st_arco.sp), QuotaOnDirZ(CommonSet.st_arco.ep), 
						                    new CAD_PNT3D(CommonSet.st_arco.cp.x, CommonSet.st_arco.cp.y, 0.0), CommonSet.st_arco.sr, false, 0, 
						                    0.0, 0, 1, 0, cRect, 1.0);
					}
					locPanel.AddWorkLinear(idFaceMain, idFaceMain, QuotaOnDirZ(CommonSet.st_line.p2), QuotaOnDirZ(CommonSet.st_piArc), 
					                       0.0, 0, 1, 0, cRect, 1.0);
					DrawTriangle(idFaceMain, QuotaOnDirZ(CommonSet.st_arco.sp), dimMarker*0.5);
					DrawTriangle(idFaceMain, QuotaOnDirZ(CommonSet.st_arco.ep), dimMarker*0.5);
					break;
					
				// Ellipse by centre and axes, then a pie between a start and an end angle.
				case CMD.FUNCTA43:
				case CMD.FUNCTA44:
					// These ellipse settings are rewritten on every call, so values left by other
					// tools do not apply.
					CommonSet.st_arcconica.ell.rad = 8.0;
					CommonSet.st_arcconica.ell.tipo = 0;
					CommonSet.st_arcconica.ell.angType = CAD_ANGLE.DEG;
					if(idxAtt==0)
					{
						strRet = StringRegEx.REG_0002;
						CommonSet.st_arco.cp.PntSet(pntSnap.x, pntSnap.y);
						CommonSet.st_line.p1.PntSet(pntSnap.x, pntSnap.y);
						CommonSet.st_line.p2.x = 0.0;
						CommonSet.st_arco.sr = 0;
						DrawCroce(idFaceMain, 
						          new CAD_PNT3D(pntSnap.x, pntSnap.y, 0.0), 
						          cadIng.LX, cadIng.LY, cadIng.UX, cadIng.UY);
						break;
					}
					if(idxAtt==1)
					{
						strRet = StringRegEx.REG_0014;
						CommonSet.st_arco.sp.PntSet(pntSnap.x, pntSnap.y);
						DrawQuadrato(idFaceMain, CommonSet.st_arco.sp, dimMarker, true);
					}
					else
					{
						DrawTriangle(idFaceMain, CommonSet.st_arco.sp, dimMarker*0.5);
					}
					// The point opposite the first axis point through the centre. Example: centre
					// (5,5) and point (8,5) give (2,5).
					CommonSet.st_arco.ep.PntSet(CommonSet.st_arco.cp.x + (CommonSet.st_arco.cp.x-CommonSet.st_arco.sp.x), 
					                            CommonSet.st_arco.cp.y + (CommonSet.st_arco.cp.y-CommonSet.st_arco.sp.y));
					CommonSet.st_arco.sp.z = CommonSet.st_arco.ep.z = 0.0;
					CommonSet.st_punto = CommonSet.st_arco.ep;
					DrawCircle(ctrlDraw.SIGNAL_DRAW.HIGHLITE_2, idFaceMain, CommonSet.st_arco.cp.x, CommonSet.st_arco.cp.y, dimMarker);
					locPanel.AddWorkLinear(idFaceMain, idFaceMain, CommonSet.st_arco.sp, CommonSet.st_punto, 
					                       0.0, 0, 1, 0, cMarker, 1.0);
					// ax is the full first axis, twice the centre distance, and angx its
					// direction.
					CommonSet.st_arcconica.ell.ax = CadGeo.GeoDistancePntToPnt(CAD_PLANE.XY, CommonSet.st_arco.sp, CommonSet.st_punto);
					CadGeo.GeoAngleTwoPnt(CAD_ANGLE.DEG, CommonSet.st_arco.cp, new CAD_PNT2D(CommonSet.st_punto.x, CommonSet.st_punto.y), 
					                      ref CommonSet.st_arcconica.ell.angx);
					if(idxAtt<2)
						break;
					if(idxAtt==2)
					{
						strRet = StringRegEx.REG_0015;
						CommonSet.st_arco.ep.PntSet(pntSnap.x, pntSnap.y, CommonSet.st_arco.sp.z);
						// a, b and c are the line through the axis point and the centre, so |q|
						// divided by the hypotenuse of a and b is the cursor's distance to that
						// axis; the second axis is twice that distance. Example: centre (0,0),
						// axis point (10,0), cursor (3,4) give 40/10 = 4 and axis 8.
						ang = CommonSet.st_arco.sp.y - CommonSet.st_arco.cp.y;
						dTru = CommonSet.st_arco.cp.x - CommonSet.st_arco.sp.x;
						alpha = CommonSet.st_arco.sp.x*CommonSet.st_arco.cp.y - CommonSet.st_arco.sp.y*CommonSet.st_arco.cp.x;
						q = ang*CommonSet.st_arco.ep.x + dTru*CommonSet.st_arco.ep.y + alpha;
						CommonSet.st_arco.rad = 0.0;
						if(dTru*dTru + ang*ang>=DimQuote)
							CommonSet.st_arco.rad = 2.0*Math.Abs(q)/CadGeo.GeoLength(dTru, ang);
					}
					CommonSet.st_arcconica.ell.cp = CommonSet.st_arco.cp;
					CommonSet.st_arcconica.ell.ay = CommonSet.st_arco.rad;
					// The full ellipse is drawn up to step 3; rows use kind in the first column, x
					// and y in the next two and an arc centre in the two after.
					if(CommonSet.st_arco.rad>=DimQuote && idxAtt<=3)
					{
						CadPoli.EllipseCentreAxisNum(CommonSet.st_arcconica.ell, 0, 8, ref pntArray);
						if(pntArray!=null)
						{
							idx = 1 + pntArray.GetLowerBound(0);
							iCol = pntArray.GetLowerBound(1);
							LiA.p1.PntSet(pntArray[idx, iCol+1], pntArray[idx, iCol+2], 0.0);
							LiA.p2.z = 0.0;
							for(iRow=1+idx; iRow<=pntArray.GetUpperBound(0); iRow++)
							{
								LiA.p2.PntSet(pntArray[iRow, iCol+1], pntArray[iRow, iCol+2]);
								if((short)pntArray[iRow, iCol]==10)
								{
									locPanel.AddWorkLinear(idFaceMain, idFaceMain, QuotaOnDirZ(LiA.p1), QuotaOnDirZ(LiA.p2), 
									                       0.0, 0, 1, 0, cRect, 1.0);
								}
								else
								{
									locPanel.AddWorkArc(idFaceMain, idFaceMain, QuotaOnDirZ(LiA.p1), QuotaOnDirZ(LiA.p2), 
									                    new CAD_PNT3D(pntArray[iRow, iCol+3], pntArray[iRow, iCol+4], 0.0), 
									                    (short)((short)pntArray[iRow, iCol]==11 ? 0 : 1), false, 0, 
									                    0.0, 0, 1, 0, cRect, 1.0);
								}
								LiA.p1 = LiA.p2;
							}
						}
					}
					if(idxAtt==3)
					{
						strRet = StringRegEx.REG_0041;
						CommonSet.st_line.p1.PntSet(pntSnap.x, pntSnap.y);
						q = CadGeo.GeoLength(pntSnap.x-CommonSet.st_arco.cp.x, pntSnap.y-CommonSet.st_arco.cp.y);
						// Both axes and the cursor distance must exceed the tolerance.
						if(CommonSet.st_arcconica.ell.ax<DimQuote || CommonSet.st_arcconica.ell.ay<DimQuote || q<DimQuote)
							break;
						CadGeo.GeoAngleTwoPnt(CAD_ANGLE.DEG, CommonSet.st_arco.cp, new CAD_PNT2D(pntSnap.x, pntSnap.y), ref q);
						CommonSet.st_arcconica.angI = q;
						strRet = StringRegEx.REG_0038 + CommonSet.FormattaQuota(q, 3, false) + StringRegEx.REG_0006;
						CadPoli.ConicaPntAng(CAD_ANGLE.DEG, CommonSet.st_arcconica.ell, q, ref D);
						locPanel.AddWorkLinear(idFaceMain, idFaceMain, 
						                       new CAD_PNT3D(CommonSet.st_arco.cp.x, CommonSet.st_arco.cp.y, 0.0), 
						                       new CAD_PNT3D(D.x, D.y, 0.0), 
						                       0.0, 0, 1, 0, cMarker, 1.0);
						// The goniometer marker grows to a fifth of half the smaller axis when
						// that is larger than ten tolerances.
						alpha = CommonSet.st_arcconica.ell.ax<CommonSet.st_arcconica.ell.ay ? CommonSet.st_arcconica.ell.ax : CommonSet.st_arcconica.ell.ay;
						alpha *= 0.5;
						if(alpha/5.0>DimQuote*10.0)
							dimMarker = alpha/5.0;
						mColorSignal = Color.DodgerBlue;
						DrawGoniometro(idFaceMain, new CAD_PNT3D(CommonSet.st_arco.cp.x, CommonSet.st_arco.cp.y, 0.0), 
						               dimMarker*5.0, dimMarker, q, 10.0);
						break;
					}
					if(idxAtt!=4)
						break;
					strRet = StringRegEx.REG_0042;
					CommonSet.st_line.p2.PntSet(pntSnap.x, pntSnap.y);
					q = CadGeo.GeoLength(pntSnap.x-CommonSet.st_arco.cp.x, pntSnap.y-CommonSet.st_arco.cp.y);
					if(CommonSet.st_arcconica.ell.ax<DimQuote || CommonSet.st_arcconica.ell.ay<DimQuote || q<DimQuote)
						break;
					CadGeo.GeoAngleTwoPnt(CAD_ANGLE.DEG, CommonSet.st_arco.cp, new CAD_PNT2D(pntSnap.x, pntSnap.y), ref q);
					CommonSet.st_arcconica.angO = q;
					strRet = StringRegEx.REG_0039 + CommonSet.FormattaQuota(q, 3, false) + StringRegEx.REG_0006;
					CommonSet.st_arcconica.sr = CommonSet.st_arco.sr;
					// EllipseArc returns points between the start and end angles, shown as a fan
					// of pies from the centre.
					CadPoli.EllipseArc(CommonSet.st_arcconica, 10, ref pntArray);
					if(pntArray==null)
						break;
					idx = 1 + pntArray.GetLowerBound(0);
					iCol = pntArray.GetLowerBound(1);
					idW = 0;
					LiA.p1.PntSet(pntArray[idx, iCol+1], pntArray[idx, iCol+2], 0.0);
					for(iRow=1+idx; iRow<=pntArray.GetUpperBound(0); iRow++)
					{
						if(idW>0)
							LiA.p1 = LiA.p2;
						LiA.p2.PntSet(pntArray[iRow, iCol+1], pntArray[iRow, iCol+2], 0.0);
						idW = 1;
						locPanel.AddWorkPie(idFaceMain, idFaceMain, QuotaOnDirZ(LiA.p1), QuotaOnDirZ(LiA.p2), 
						                    new CAD_PNT3D(CommonSet.st_arco.cp.x, CommonSet.st_arco.cp.y, 0.0), 
						                    0.0, 0, 1, 0, Color.DodgerBlue);
					}
					break;
					
				// Ellipse by the ends of one axis, then the half length of the other.
				case CMD.FUNCTA45:
					CommonSet.st_arcconica.ell.rad = 8.0;
					CommonSet.st_arcconica.ell.tipo = 0;
					CommonSet.st_arcconica.ell.angType = CAD_ANGLE.DEG;
					if(idxAtt==0)
					{
						strRet = StringRegEx.REG_0014;
						CommonSet.st_arco.sr = 0;
						CommonSet.st_arcconica.sr = 0;
						CommonSet.st_arco.sp.PntSet(pntSnap.x, pntSnap.y, 0.0);
						DrawQuadrato(idFaceMain, CommonSet.st_arco.sp, dimMarker, true);
						break;
					}
					DrawTriangle(idFaceMain, CommonSet.st_arco.sp, dimMarker*0.5);
					if(idxAtt==1)
					{
						strRet = StringRegEx.REG_0015;
						CommonSet.st_arco.ep.PntSet(pntSnap.x, pntSnap.y, CommonSet.st_arco.sp.z);
						CommonSet.st_punto = CommonSet.st_arco.ep;
						DrawQuadrato(idFaceMain, CommonSet.st_punto, dimMarker, true);
						locPanel.AddWorkLinear(idFaceMain, idFaceMain, CommonSet.st_arco.sp, CommonSet.st_punto, 
						                       0.0, 0, 1, 0, cMarker, 1.0);
						CommonSet.st_arco.cp.PntSet((CommonSet.st_arco.sp.x+CommonSet.st_punto.x)*0.5, (CommonSet.st_arco.sp.y+CommonSet.st_punto.y)*0.5);
						CommonSet.st_arcconica.ell.cp = CommonSet.st_arco.cp;
						// ax is the full distance between the two ends, with the centre at their
						// midpoint.
						CommonSet.st_arcconica.ell.ax = CadGeo.GeoDistancePntToPnt(CAD_PLANE.XY, CommonSet.st_arco.sp, CommonSet.st_punto);
						CadGeo.GeoAngleTwoPnt(CAD_ANGLE.DEG, CommonSet.st_arco.cp, new CAD_PNT2D(CommonSet.st_punto.x, CommonSet.st_punto.y), 
						                      ref CommonSet.st_arcconica.ell.angx);
						break;
					}
					DrawTriangle(idFaceMain, CommonSet.st_punto, dimMarker*0.5);
					CommonSet.st_arco.ep.PntSet(pntSnap.x, pntSnap.y);
					CommonSet.st_arco.rad = CadGeo.GeoDistancePntToPnt(CommonSet.st_arco.cp, CommonSet.st_arco.ep);
					// ay is twice the distance from the centre to the cursor.
					CommonSet.st_arcconica.ell.ay = 2.0*CommonSet.st_arco.rad;
					locPanel.AddWorkLinear(idFaceMain, idFaceMain, CommonSet.st_arco.sp, CommonSet.st_punto, 
					                       0.0, 0, 1, 0, cMarker, 1.0);
					locPanel.AddWorkLinear(idFaceMain, idFaceMain, new CAD_PNT3D(CommonSet.st_arco.cp.x, CommonSet.st_arco.cp.y, 0.0), 
					                       CommonSet.st_arco.ep, 0.0, 0, 1, 0, cMarker, 1.0);
					if(CommonSet.st_arco.rad<DimQuote)
						break;
					CadPoli.EllipseCentreAxisNum(CommonSet.st_arcconica.ell, 0, 8, ref pntArray);
					if(pntArray==null)
						break;
					idx = 1 + pntArray.GetLowerBound(0);
					iCol = pntArray.GetLowerBound(1);
					LiA.p1.PntSet(pntArray[idx, iCol+1], pntArray[idx, iCol+2], 0.0);
					for(iRow=1+idx; iRow<=pntArray.GetUpperBound(0); iRow++)
					{
						LiA.p2.PntSet(pntArray[iRow, iCol+1], pntArray[iRow, iCol+2], 0.0);
						if((short)pntArray[iRow, iCol]==10)
						{
							locPanel.AddWorkLinear(idFaceMain, idFaceMain, QuotaOnDirZ(LiA.p1), QuotaOnDirZ(LiA.p2), 
							                       0.0, 0, 1, 0, cRect, 1.0);
						}
						else
						{
							locPanel.AddWorkArc(idFaceMain, idFaceMain, QuotaOnDirZ(LiA.p1), QuotaOnDirZ(LiA.p2), 
							                    new CAD_PNT3D(pntArray[iRow, iCol+3], pntArray[iRow, iCol+4], 0.0), 
							                    (short)((short)pntArray[iRow, iCol]==11 ? 0 : 1), false, 0, 
							                    0.0, 0, 1, 0, cRect, 1.0);
						}
						LiA.p1 = LiA.p2;
					}
					break;
					
				// Rectangle by two opposite corners; nothing but the start marker while they
				// coincide.
				case CMD.FUNCTA46:
					if(idxAtt==0)
					{
						CommonSet.st_line.p1.PntSet(pntSnap.x, pntSnap.y, 0.0);
						CommonSet.st_line.p2 = CommonSet.st_line.p1;
						DrawCroce(idFaceMain, 
						          new CAD_PNT3D(pntSnap.x, pntSnap.y, 0.0), 
						          cadIng.LX, cadIng.LY, cadIng.UX, cadIng.UY);
						break;
					}
					CommonSet.st_line.p2.PntSet(pntSnap.x, pntSnap.y, CommonSet.st_line.p1.z);
					if(!CadPnt.PntEQPnt(CommonSet.st_line.p1, CommonSet.st_line.p2, DimQuote))
					{
						mColorSignal = cRect;
						DrawRettangolo(idFaceMain, CommonSet.st_line.p1.x, CommonSet.st_line.p1.y, 
						               CommonSet.st_line.p2.x, CommonSet.st_line.p2.y, 0.0, false);
						DrawQuadrato(idFaceMain, CommonSet.st_line.p2, dimMarker, true);
					}
					DrawTriangle(idFaceMain, CommonSet.st_line.p1, dimMarker*0.5);
					break;
					
				case CMD.FUNCTA47:
					if(idxAtt==0)
					{
						strRet = StringRegEx.REG_0002;
						CommonSet.st_arco.cp.PntSet(pntSnap.x, pntSnap.y);
						DrawCroce(idFaceMain, 
						          new CAD_PNT3D(pntSnap.x, pntSnap.y, 0.0), 
						          cadIng.LX, cadIng.LY, cadIng.UX, cadIng.UY);
						break;
					}
					DrawCircle(ctrlDraw.SIGNAL_DRAW.HIGHLITE_2, idFaceMain, CommonSet.st_arco.cp.x, CommonSet.st_arco.cp.y, dimMarker);
					CommonSet.st_line.p1.PntSet(pntSnap.x, pntSnap.y, 0.0);
					// The second corner mirrors the cursor through the centre. Example: centre
					// (5,5), cursor (8,9) gives (2,1).
					CommonSet.st_line.p2.PntSet(2.0*CommonSet.st_arco.cp.x - CommonSet.st_line.p1.x, 2.0*CommonSet.st_arco.cp.y - CommonSet.st_line.p1.y);
					if(CadPnt.PntEQPnt(CommonSet.st_line.p1, CommonSet.st_line.p2, DimQuote))
						break;
					mColorSignal = cRect;
					DrawRettangolo(idFaceMain, CommonSet.st_line.p1.x, CommonSet.st_line.p1.y, 
					               CommonSet.st_line.p2.x, CommonSet.st_line.p2.y, 0.0, false);
					DrawQuadrato(idFaceMain, CommonSet.st_line.p1, dimMarker, true);
					break;
					
				// Rectangle on an edge from p1 to p2, widened to the cursor.
				case CMD.FUNCTA48:
					if(idxAtt==0)
					{
						CommonSet.st_line.p1.PntSet(pntSnap.x, pntSnap.y, 0.0);
						CommonSet.st_line.p2 = CommonSet.st_line.p1;
						CommonSet.st_arco.cp.PntSet(CAD_PLANE.XY, CommonSet.st_line.p1);
						DrawCroce(idFaceMain, 
						          new CAD_PNT3D(pntSnap.x, pntSnap.y, 0.0), 
						          cadIng.LX, cadIng.LY, cadIng.UX, cadIng.UY);
						break;
					}
					if(idxAtt==1)
					{
						CommonSet.st_line.p2.PntSet(pntSnap.x, pntSnap.y, 0.0);
						CommonSet.st_arco.cp.PntSet((CommonSet.st_line.p1.x+CommonSet.st_line.p2.x)*0.5, (CommonSet.st_line.p1.y+CommonSet.st_line.p2.y)*0.5);
						if(!CadPnt.PntEQPnt(CommonSet.st_line.p1, CommonSet.st_line.p2, DimQuote))
						{
							locPanel.AddWorkLinear(idFaceMain, idFaceMain, CommonSet.st_line.p1, CommonSet.st_line.p2, 
							                       0.0, 0, 1, 0, cMarker, 1.0);
							DrawQuadrato(idFaceMain, CommonSet.st_line.p2, dimMarker, true);
						}
						DrawTriangle(idFaceMain, CommonSet.st_line.p1, dimMarker*0.5);
						break;
					}
					CommonSet.st_arco.sp.PntSet(pntSnap.x, pntSnap.y, 0.0);
					alpha = CadGeo.GeoDistancePntToPnt(CAD_PLANE.XY, CommonSet.st_line.p1, CommonSet.st_line.p2);
					q = CadGeo.GeoDistancePntToLin(CAD_PLANE.XY, CommonSet.st_arco.sp, CommonSet.st_line);
					if(q<=DimQuote || alpha<=DimQuote)
						break;
					// The far edge runs along the edge direction through the cursor. ang is how
					// far the cursor's foot lies from the edge midpoint, and x1/x2 split the edge
					// length around the cursor so the far edge lines up. Example: p1 (0,0), p2
					// (10,0), cursor (2,3) give ang 3, x1 2, x2 8 and a far edge from (0,3) to
					// (10,3).
					CadGeo.GeoAngleLin(CAD_PLANE.XY, CAD_ANGLE.DEG, CommonSet.st_line, ref dTru);
					CadLine.LinPntLengthAng(CAD_ANGLE.DEG, CommonSet.st_arco.sp, alpha, dTru, ref l1);
					x1 = x2 = alpha*0.5;
					ang = CadGeo.GeoDistancePntToPnt(CommonSet.st_arco.cp.x, CommonSet.st_arco.cp.y, CommonSet.st_arco.sp.x, CommonSet.st_arco.sp.y);
					ang = ang*ang - q*q;
					if(ang>0.0)
						ang = Math.Sqrt(ang);
					if(ang>0.0)
					{
						x1 = CadGeo.GeoDistancePntToPnt(CommonSet.st_line.p1.x, CommonSet.st_line.p1.y, CommonSet.st_arco.sp.x, CommonSet.st_arco.sp.y);
						x2 = CadGeo.GeoDistancePntToPnt(CommonSet.st_line.p2.x, CommonSet.st_line.p2.y, CommonSet.st_arco.sp.x, CommonSet.st_arco.sp.y);
						if(x1<x2)
						{
							x1 = alpha*0.5 - ang;
							x2 = alpha*0.5 + ang;
						}
						else
						{
							x2 = alpha*0.5 - ang;
							x1 = alpha*0.5 + ang;
						}
					}
					CadPnt.PntDeltaLin(l1, x2, ref l2.p2);
					CadPnt.PntDeltaLin(l1, -x1, ref l2.p1);
					mColorSignal = cRect;
					DrawPoliLatero(idFaceMain, CommonSet.st_line.p1.x, CommonSet.st_line.p1.y, 
					               CommonSet.st_line.p2.x, CommonSet.st_line.p2.y, 
					               l2.p2.x, l2.p2.y, l2.p1.x, l2.p1.y, 
					               CommonSet.st_line.p1.x, CommonSet.st_line.p1.y, false, 0.0, 0.0);
					DrawQuadrato(idFaceMain, CommonSet.st_arco.sp, dimMarker, true);
					break;
					
				// Regular polygon (FUNCTA20C) or star (FUNCTA49) by centre, radius, inner radius
				// for the star, and a rotation point.
				case CMD.FUNCTA20C:
				case CMD.FUNCTA49:
					if(idxAtt==0)
						break;
					idW = 0;
					if(idxAtt==1)
					{
						strRet = StringRegEx.REG_0002;
						CommonSet.st_arco.cp.PntSet(pntSnap.x, pntSnap.y);
						CommonSet.st_piArc.PntSet(pntSnap.x, pntSnap.y, 0.0);
						CommonSet.st_arco.sr = 0;
						DrawCroce(idFaceMain, 
						          new CAD_PNT3D(pntSnap.x, pntSnap.y, 0.0), 
						          cadIng.LX, cadIng.LY, cadIng.UX, cadIng.UY);
						break;
					}
					DrawCircle(ctrlDraw.SIGNAL_DRAW.HIGHLITE_2, idFaceMain, CommonSet.st_arco.cp.x, CommonSet.st_arco.cp.y, dimMarker);
					if(idxAtt==2)
					{
						strRet = StringRegEx.REG_0040;
						CommonSet.st_arco.sp.PntSet(pntSnap.x, pntSnap.y, 0.0);
						CommonSet.st_arco.rad = CadGeo.GeoDistancePntToPnt(CAD_PLANE.XY, CommonSet.st_arco.sp, CommonSet.st_piArc);
					}
					else if(idxAtt==3 && CommonSet.m_KeyTool==CMD.FUNCTA49)
					{
						idW = 1;
						strRet = StringRegEx.REG_0045;
						CommonSet.st_arco.ep.PntSet(pntSnap.x, pntSnap.y, 0.0);
						// The inner radius is stored in ep.z, so ep.z holds a length rather than a
						// height.
						CommonSet.st_arco.ep.z = CadGeo.GeoDistancePntToPnt(CAD_PLANE.XY, CommonSet.st_arco.ep, CommonSet.st_piArc);
					}
					else if(idxAtt==4 || idxAtt==3 && CommonSet.m_KeyTool==CMD.FUNCTA20C)
					{
						strRet = StringRegEx.REG_0004;
						q = CadGeo.GeoLength(pntSnap.x-CommonSet.st_arco.cp.x, pntSnap.y-CommonSet.st_arco.cp.y);
						if(q>=DimQuote)
						{
							CommonSet.st_arco.sp.PntSet(CommonSet.st_arco.cp.x + (pntSnap.x-CommonSet.st_arco.cp.x)*CommonSet.st_arco.rad/q, 
							                            CommonSet.st_arco.cp.y + (pntSnap.y-CommonSet.st_arco.cp.y)*CommonSet.st_arco.rad/q, 0.0);
						}
					}
					if(CommonSet.st_arco.rad<DimQuote)
						break;
					locPanel.AddWorkLinear(idFaceMain, idFaceMain, QuotaOnDirZ(CommonSet.st_arco.sp), QuotaOnDirZ(CommonSet.st_piArc), 
					                       0.0, 0, 1, 0, cMarker, 1.0);
					if(idxAtt==2 || idW>0)
					{
						locPanel.AddWorkArc(idFaceMain, idFaceMain, QuotaOnDirZ(CommonSet.st_arco.sp), QuotaOnDirZ(CommonSet.st_arco.sp), 
						                    new CAD_PNT3D(CommonSet.st_arco.cp.x, CommonSet.st_arco.cp.y, 0.0), ArC.sr, false, 0, 
						                    0.0, 0, 1, 0, cMarker, 1.0);
						if(idW<=0)
							break;
						// FUNCTA49 passes ep through the two-argument QuotaOnDirZ with 0.0, since
						// its z holds the inner radius.
						LiA.p1 = CommonSet.m_KeyTool==CMD.FUNCTA49 ? QuotaOnDirZ(CommonSet.st_arco.ep, 0.0) : QuotaOnDirZ(CommonSet.st_arco.ep);
						locPanel.AddWorkLinear(idFaceMain, idFaceMain, LiA.p1, QuotaOnDirZ(CommonSet.st_piArc), 
						                       0.0, 0, 1, 0, cMarker, 1.0);
						locPanel.AddWorkArc(idFaceMain, idFaceMain, LiA.p1, LiA.p1, 
						                    new CAD_PNT3D(CommonSet.st_arco.cp.x, CommonSet.st_arco.cp.y, 0.0), ArC.sr, false, 0, 
						                    0.0, 0, 1, 0, cMarker, 1.0);
						break;
					}
					// The polygon is drawn only in the rotation step with a cursor off the centre;
					// q is the distance set there.
					if(idxAtt<=2 || q<DimQuote)
						break;
					
					// The side count comes from st_punto.x, kept within 3 to 99. Example: 6 sides
					// turn 60 degrees per vertex.
					idx = (int)CommonSet.st_punto.x;
					if(idx<3)
						idx = 3;
					if(idx>99)
						idx = 99;
					q = 360.0/idx;
					LiA.p1 = CommonSet.st_arco.sp;
					CommonSet.st_piArc.PntSet(CommonSet.st_arco.cp.x, CommonSet.st_arco.cp.y, 0.0);
					CadGeo.GeoAngleTwoPnt(CAD_ANGLE.DEG, CommonSet.st_arco.cp, new CAD_PNT2D(CommonSet.st_arco.sp.x, CommonSet.st_arco.sp.y), ref dTru);
					strRet = StringRegEx.REG_0005 + CommonSet.FormattaQuota(dTru, 3, false) + StringRegEx.REG_0006;
					ang = dTru;
					for(idW=0; idW<idx; idW++)
					{
						if(CommonSet.m_KeyTool==CMD.FUNCTA49)
						{
							// For the star an inner vertex at half a step is inserted before each
							// outer vertex.
							alpha = ang + q*0.5;
							CadLine.LinPntLengthAng(CAD_ANGLE.DEG, CommonSet.st_piArc, CommonSet.st_arco.ep.z, alpha, ref LoA);
							locPanel.AddWorkLinear(idFaceMain, idFaceMain, QuotaOnDirZ(LiA.p1), QuotaOnDirZ(LoA.p2), 
							                       0.0, 0, 1, 0, cRect, 1.0);
							LiA.p1 = LoA.p2;
						}
						ang += q;
						CadLine.LinPntLengthAng(CAD_ANGLE.DEG, CommonSet.st_piArc, CommonSet.st_arco.rad, ang, ref LoA);
						locPanel.AddWorkLinear(idFaceMain, idFaceMain, QuotaOnDirZ(LiA.p1), QuotaOnDirZ(LoA.p2), 
						                       0.0, 0, 1, 0, cRect, 1.0);
						LiA.p1 = LoA.p2;
					}
					mColorSignal = Color.DodgerBlue;
					DrawGoniometro(idFaceMain, new CAD_PNT3D(CommonSet.st_arco.cp.x, CommonSet.st_arco.cp.y, 0.0), 
					               CommonSet.st_arco.rad, CommonSet.st_arco.rad/5.0, dTru, 10.0);
					break;
					
				// Lock preview around CommonSet.mQuoteLockXY; row 0's extra column holds bit
				// flags.
				case CMD.FUNCTA50:
					if(!bDraw)
						break;
					idW = CommonSet.IntValue(mq[0, idAdd]);
					// The free case covers: no X or Y lock, both low bits set, or a flag of 0 or
					// below.
					if(!CommonSet.mSnapLockX && !CommonSet.mSnapLockY || (idW & 3)==3 || idW==0 || idW<0)
					{
						if(idW<=0)
						{
							strRet = StringRegEx.REG_0004;
							q = CadGeo.GeoLength(pntSnap.x-CommonSet.mQuoteLockXY.x, pntSnap.y-CommonSet.mQuoteLockXY.y);
							if(CommonSet.IsMisuraNull(q))
								break;
							CadGeo.GeoAngleTwoPnt(CAD_PLANE.XY, CAD_ANGLE.DEG, CommonSet.mQuoteLockXY, pntSnap, ref ang);
							strRet = StringRegEx.REG_0005 + CommonSet.FormattaQuota(ang, 3, false) + StringRegEx.REG_0006;
							if(idW==0)
							{
								// A zero flag sets the angle on one end of the curve between rows
								// 1 and 2: the row with the larger extra value keeps its stored
								// angle, and the other takes the angle to the cursor.
								idW = mq[1, idAdd]>mq[2, idAdd] ? 0 : 1;
								LiA.LineSet(mq[1, 0], mq[1, 1], mq[1, 2], mq[2, 0], mq[2, 1], mq[2, 2]);
								CadGeo.GeoLinearizeLin(CAD_ANGLE.DEG, LiA, 
								                       idW==0 ? ang : mq[1, idAdd+1], 
								                       idW>0 ? ang : mq[2, idAdd+1], 
								                       0, 1000, DimQuote, ref pntArray);
								if(pntArray!=null)
								{
									idx = 2 + pntArray.GetLowerBound(0);
									iCol = pntArray.GetLowerBound(1);
									Q = LiA.p2;
									for(iRow=idx; iRow<=pntArray.GetUpperBound(0); iRow++)
									{
										LiA.p2.PntSet(pntArray[iRow, iCol], pntArray[iRow, iCol+1], pntArray[iRow, iCol+2]);
										locPanel.AddWorkLinear(idFaceMain, idFaceMain, QuotaOnDirZ(LiA.p1), QuotaOnDirZ(LiA.p2), 
										                       0.0, 0, 1, 0, cRect, 1.0);
										LiA.p1 = LiA.p2;
										if(CadPnt.PntEQPnt(CAD_PLANE.XY, LiA.p2, Q, DimQuote))
											break;
									}
									locPanel.AddWorkLinear(idFaceMain, idFaceMain, CommonSet.mQuoteLockXY, pntSnap, 
									                       0.0, 0, 1, 0, cMarker, 1.0);
									DrawCircle(ctrlDraw.SIGNAL_DRAW.HIGHLITE_2, idFaceMain, pntSnap.x, pntSnap.y, dimMarker);
									break;
								}
							}
							DrawGoniometro(idFaceMain, CommonSet.mQuoteLockXY, dimMarker*5.0, ang, true, mq[0, idAdd+1]);
							break;
						}
						// A positive flag shows a cross and a segment from the lock point to the
						// cursor.
						DrawCroce(idFaceMain, QuotaOnDirZ(pntSnap), cadIng.LX, cadIng.LY, cadIng.UX, cadIng.UY);
						locPanel.AddWorkLinear(idFaceMain, idFaceMain, QuotaOnDirZ(pntSnap), QuotaOnDirZ(CommonSet.mQuoteLockXY), 
						                       0.0, 0, 1, 0, cMarker, 1.0);
						DrawQuadrato(idFaceMain, QuotaOnDirZ(pntSnap), dimMarker, true);
						DrawTriangle(idFaceMain, QuotaOnDirZ(CommonSet.mQuoteLockXY), dimMarker*0.5);
						break;
					}
					// Bit 2 measures in y between horizontal guides at the lock and the cursor;
					// otherwise x between vertical guides.
					if((idW & 2)==2)
					{
						strRet = StringRegEx.REG_0008 + 
						         CommonSet.FormattaQuota(pntSnap.y, modeDec, false);
						locPanel.AddWorkLinear(idFaceMain, idFaceMain,
						                       new CAD_PNT3D(cadIng.LX, CommonSet.mQuoteLockXY.y, QuotaOnDirZ(pntSnap.z)), 
						                       new CAD_PNT3D(cadIng.UX, CommonSet.mQuoteLockXY.y, QuotaOnDirZ(pntSnap.z)),
						                       0.0, 0, 1, 0, cMarker, 1.0);
						locPanel.AddWorkLinear(idFaceMain, idFaceMain,
						                       new CAD_PNT3D(cadIng.LX, pntSnap.y, QuotaOnDirZ(pntSnap.z)), 
						                       new CAD_PNT3D(cadIng.UX, pntSnap.y, QuotaOnDirZ(pntSnap.z)),
						                       0.0, 0, 1, 0, cMarker, 1.0);
						DrawArrow(idFaceMain, CommonSet.mQuoteLockXY.x, (CommonSet.mQuoteLockXY.y+pntSnap.y)*0.5, 
						          Math.Abs(CommonSet.mQuoteLockXY.y-pntSnap.y), dimMarker, 90.0);
						break;
					}
					strRet = StringRegEx.REG_0007 + 
					         CommonSet.FormattaQuota(pntSnap.x, modeDec, false);
					locPanel.AddWorkLinear(idFaceMain, idFaceMain,
					                       new CAD_PNT3D(CommonSet.mQuoteLockXY.x, cadIng.LY, QuotaOnDirZ(pntSnap.z)), 
					                       new CAD_PNT3D(CommonSet.mQuoteLockXY.x, cadIng.UY, QuotaOnDirZ(pntSnap.z)),
					                       0.0, 0, 1, 0, cMarker, 1.0);
					locPanel.AddWorkLinear(idFaceMain, idFaceMain,
					                       new CAD_PNT3D(pntSnap.x, cadIng.LY, QuotaOnDirZ(pntSnap.z)), 
					                       new CAD_PNT3D(pntSnap.x, cadIng.UY, QuotaOnDirZ(pntSnap.z)),
					                       0.0, 0, 1, 0, cMarker, 1.0);
					DrawArrow(idFaceMain, (CommonSet.mQuoteLockXY.x+pntSnap.x)*0.5, CommonSet.mQuoteLockXY.y, 
					          Math.Abs(CommonSet.mQuoteLockXY.x-pntSnap.x), dimMarker, 0.0);
					break;
					
				default:
					// Unlisted tools only show a cross and get a zero offset.
					if(bDraw)
					{
						DrawCroce(idFaceMain, QuotaOnDirZ(pntSnap), cadIng.LX, cadIng.LY, cadIng.UX, cadIng.UY);
						pntIngombro.PntSet(0.0, 0.0);
					}
					break;
			}
			
			// strRet is empty unless a branch set a message.
			return strRet;
		}
	}
}
