/*
 * Runs the interactive, point-by-point graphic input of one drawing entity chosen by a command
 * key, then inserts it as a work line into the current piece. A preparation phase checks the piece
 * and face, resets the link and snap state kept in CommonSet, and works out the insertion position
 * and mode. It runs on first entry or for a test draw, and is skipped when continuing in draw
 * mode. Nested loops then prompt for each step: a switch sets the popup options and the prompt,
 * and an inner loop pumps UI events until input for that step is complete. A TestStepInsert*
 * method then parses the entered text, advances the step index and builds the parameter string.
 * When the index turns negative, InsertLav stores the entity and the views are refreshed.
 */
using System;
using System.Windows.Forms;
using RalneVo.CadModel.v2;

namespace RalneVo.TaltaNo
{
	/// <summary>
	/// Summary description for FormMain.
	/// </summary>
	public partial class FormMain : DevComponents.DotNetBar.Office2007RibbonForm
	{
		/// <summary>
		/// Returns false when the piece or face is unusable, the user cancels, the link check fails
		/// without a link, the key has no work code, or the user leaves with ZI= at the first
		/// steps. Returns true after a test draw, a LINE/ARC3P switch, an "id" command, a dialog
		/// cancel, or the end of the input loops. In draw mode cmdExit starts as nameKey, so the
		/// caller can repeat the same command. It can also be replaced by "ARC3P", "LINE" or the
		/// "id" command that ended input.
		/// </summary>
		private bool InsertDrawOne(string nameKey, bool bTestDraw, ref string cmdExit)
		{
			// Holds the status returned by CanInsertLav and InsertLav, where nonzero means
			// refusal. It is also reused as a -1 flag when the current work fails the aux-bit
			// check.
			short		step;
			DialogResult	Risp;
			string		noLav, szError;
			string		sRiga1, sMille, sX, sY, sZ, sTest;
			int		Incr;
			short		nCodeTecno, FaceTecnoRef;
			short		nInsMode;

			// Outside draw mode no follow-up command is returned. The command caption is echoed
			// with the "C=" prefix and the "¬" terminator used by the command panel.
			if (CommonSet.modo_Draw == false)
			{
				cmdExit = string.Empty;
				cntCommand.ReportCommand("C=" + CommonSet.m_stCommandCaption + "¬", false, false, false);
			}
			else
				cmdExit = nameKey;

			// Stays -1 unless the face is SIDE0. For SIDE0 it records the face view, so the
			// preparation phase can restore it after the active line changes.
			FaceTecnoRef = -1;
			if (CommonSet.IsFaceSIDE0 == true)
				FaceTecnoRef = CommonSet.mFaceF0_View;
			noLav = string.Empty;
			sRiga1 = string.Empty;
			sMille = string.Empty;
			sY = string.Empty;
			sZ = string.Empty;

			// Preparation runs on the first entry of a command or for a test draw. While chaining
			// entities in draw mode it is skipped, so link flags, the previous point and the
			// insertion mode carry over from the entity just inserted.
			if (CommonSet.modo_Draw == false || bTestDraw == true)
			{
				// Nothing can be inserted without a piece or on a face flagged as no-side.
				if (CommonSet.mCadPiece.IsPiece == false || CommonSet.IsFaceNoSIDE == true)
					return false;
				DisattivaVista3d(true, true, false);
				// FaceTecnoRef is read again after DisattivaVista3d, so the value restored later
				// is the view current at this point.
				if (CommonSet.IsFaceSIDE0 == true)
					FaceTecnoRef = CommonSet.mFaceF0_View;

				// Clears every link, tangent and preselection value. The block below sets
				// bCan_Link and the setup point again only when the current line qualifies for
				// linking, so a stale link from another face or line cannot leak in.
				CommonSet.bCan_Link		= false;
				CommonSet.bFirst_Link	= false;
				CommonSet.bForce_Link	= false;
				CommonSet.bCan_TgLav	= false;
				CommonSet.mSnapAngTg	= 0;
				CommonSet.st_PntPrev	= default(RalneVo.CadGeos.v2.CAD_PNT3D);
				CommonSet.sz_XYprev		= string.Empty;
				CommonSet.st_PntSetup	= default(RalneVo.CadGeos.v2.CAD_PNT3D);
				CommonSet.sz_XYsetup	= string.Empty;

				// Picks the insertion line Incr and the mode. An empty face (nLavActFace 0)
				// inserts at 0 in mode 0. A face with no free lines inserts at 1 in mode 1. A line
				// number past the free count is clamped to the last free line in mode 0. For
				// example, Free=5 and numProg=8 give Incr=5 and mode 0.
				nInsMode = CommonSet.mInsertMode;
				Incr = CommonSet.stcActualLine.numProg;
				if (CommonSet.nLavActFace == 0)
				{
					nInsMode = 0;
					Incr = 0;
				}
				else if (CommonSet.nLavActFace_Free == 0)
				{
					Incr = 1;
					nInsMode = 1;
				}
				else if (Incr > CommonSet.nLavActFace_Free)
				{
					Incr = CommonSet.nLavActFace_Free;
					nInsMode = 0;
				}
				else
				{
					// Only a linked list whose setup and end lines differ is checked. The && binds
					// tighter than ||, so the question is asked when Incr lies strictly inside the
					// range, equals prog_Setup with mode 0, or equals prog_End with mode 1. For
					// example, with setup 10 and end 15, Incr=12 asks, but Incr=15 with mode 0
					// does not.
					if (CommonSet.actLinkedList != 0 
						&& CommonSet.prog_Setup != CommonSet.prog_End)
					{
						if (Incr > CommonSet.prog_Setup 
							&& Incr < CommonSet.prog_End
							|| (Incr == CommonSet.prog_Setup && nInsMode == 0) || (Incr == CommonSet.prog_End && nInsMode == 1))
						{
							// Cancel aborts the command. No moves the insertion to prog_Setup when
							// the mode is 1 or to prog_End when it is 0, keeping it outside the
							// profile. Yes keeps the position and marks the insertion as inside
							// the profile.
							Risp = CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(173, false), CommonSet.m_stCommandCaption, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, false);
							if (Risp == DialogResult.Cancel)
								return false;
							if (Risp == DialogResult.No)
								Incr = (nInsMode == 1 ? CommonSet.prog_Setup : CommonSet.prog_End);
							else
								CommonSet.modo_InProfile = true;
						}
					}
					if (nInsMode == 1 && CommonSet.nLavActFace_Free > 0 && Incr > 1)
					{
						Incr--;
						nInsMode = 0;
					}
				}
				// After the chosen line is activated, the face view captured before is put back,
				// and the geometry view is reread only if it differed.
				ActiveCurLav(Incr, false, false, true);

				if (CommonSet.mFaceF0_View != FaceTecnoRef)
				{
					CommonSet.mFaceF0_View = FaceTecnoRef;
					CommonSet.ReadGeoViewInFace0();
				}
				// The final mode is published for the rest of the command and for InsertLav. The
				// menus are then refreshed to match it.
				CommonSet.mInsertMode = nInsMode;
				StateMenuItems(false);

				// A link is offered only when appending after an existing line (mode 0 with free
				// lines) whose line belongs to a linked list with a positive arc/line mode. In
				// that case the snap angle takes the end tangent, and the setup point is parsed
				// from actInfoSetup using the "|" and ";" separators.
				if (CommonSet.mInsertMode == 0 && CommonSet.nLavActFace_Free > 0)
				{
					if (CommonSet.actLinkedList != 0 && CommonSet.actArcLineMode > 0)
					{
						CommonSet.bCan_Link = true;
						CommonSet.mSnapAngTg = CommonSet.actEndTg;
						RalneVo.CadGeos.v2.CadStr.SbufToPnt3d(CommonSet.actInfoSetup, "|", ";", ref CommonSet.st_PntSetup);
					}
				}

				// A nonzero CanInsertLav result refuses the insertion. On success sRiga1 holds a
				// record whose XI=, YI= and ZI= fields give the previous point. The numbers go
				// into st_PntPrev and the raw texts go into sMille, sY and sZ.
				step = CommonSet.mCadPiece.CanInsertLav(CommonSet.mInsertMode, 0, ref noLav, ref sRiga1);
				if (step != 0)
					return false;
				RalneVo.CadGeos.v2.CadStr.SbufToOneField(sRiga1, "XI=", ";", ref sMille, ref CommonSet.st_PntPrev.x);
				RalneVo.CadGeos.v2.CadStr.SbufToOneField(sRiga1, "YI=", ";", ref sY, ref CommonSet.st_PntPrev.y);
				RalneVo.CadGeos.v2.CadStr.SbufToOneField(sRiga1, "ZI=", ";", ref sZ, ref CommonSet.st_PntPrev.z);
				// The text form of the previous point is kept only when a link is possible and an
				// X value exists. It uses the same "|" and ";" layout that SbufToPnt3d reads back
				// after each entity. When it stays empty, the "C" repeat option is never offered.
				if (string.IsNullOrEmpty(sMille) == false && CommonSet.bCan_Link == true)
					CommonSet.sz_XYprev	= "XI=" + sMille + "|YI=" + sY + ";ZI=" + sZ;
				CommonSet.mQuoteLockXY	= CommonSet.st_PntPrev;
				// For LINE, VECTl, PLINE and ARC3P the matching work is loaded, and its aux word 5
				// must have both low bits set. For example, 7&3=3 passes, while 6&3=2 sets step to
				// -1. Other keys skip the check.
				step = 0;
				if (CommonSet.CommandIs(nameKey, "LINE") || CommonSet.CommandIs(nameKey, "VECTl"))
				{
					CommonSet.IsValidWork(2201, true);
					if ((CommonSet.mCadWork.ReadAuxNWork(5) & 3L) != 3L)
						step = -1;
				}
				else if (CommonSet.CommandIs(nameKey, "PLINE"))
				{
					CommonSet.IsValidWork(2224, true);
					if ((CommonSet.mCadWork.ReadAuxNWork(5) & 3L) != 3L)
						step = -1;
				}
				else if (CommonSet.CommandIs(nameKey, "ARC3P"))
				{
					CommonSet.IsValidWork(2104, true);
					if ((CommonSet.mCadWork.ReadAuxNWork(5) & 3L) != 3L)
						step = -1;
				}
				// A failed check is fatal only when no link exists. With a link, bForce_Link makes
				// the first step take the previous point automatically instead of prompting.
				if (step != 0)
				{
					if (CommonSet.bCan_Link == false)
					{
						CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(175, false), "!", MessageBoxButtons.OK, MessageBoxIcon.Information, false);
						return false;
					}
					CommonSet.bForce_Link = true;
				}

				// This test repeats the enclosing condition, so ToolFilterMatch always runs with
				// an empty selection whenever preparation runs.
				if (CommonSet.modo_Draw == false || bTestDraw == true)
				{
					RalneVo.CadPiece.v2.CAD_SELLAV	sel_lav;

					sel_lav = default(RalneVo.CadPiece.v2.CAD_SELLAV);
					ToolFilterMatch(false, false, true, true, "", NS_GrDefine.SET_FACELAV_LINE1, ref sel_lav, false);
				}
				// A test draw stops after preparation, with the state set up but no prompting and
				// no insertion.
				if (bTestDraw == true)
					return true;
			}

            // The face passed to the step parsers is the actual face. For SIDE0 it is the view
            // face capped at 100, so a view of 105 becomes 100.
            FaceTecnoRef = CommonSet.mActualFace;
            if (CommonSet.IsFaceSIDE0 == true)
            {
                FaceTecnoRef = CommonSet.mFaceF0_View;
                if (FaceTecnoRef > 100)
                    FaceTecnoRef = 100;
            }
            nCodeTecno = 0;
            noLav = string.Empty;
            sX = string.Empty;
            sRiga1 = string.Empty;
            // Maps the key to the work code given to InsertLav. TECNO asks GetTecnoSide for the
            // code, which also fills noLav and sRiga1. Any key not listed, VECTl included, leaves
            // 0 and ends the method with false.
            switch (nameKey)
            {
                case "TECNO":   // < TECNO >
                    nCodeTecno = CommonSet.GetTecnoSide(FaceTecnoRef, default(enTipoLav), ref noLav, ref sRiga1);
                    break;
                case "LINE":    // < LINEA >
                    nCodeTecno = 2201;
                    break;
                case "PLINE":   // < POLILINEA >
                    nCodeTecno = 2224;
                    break;
                case "ARC":     // < ARCO CENTRO-PUNTI >
                    nCodeTecno = 2101;
                    break;
                case "ARC3P":   // < ARCO >
                    nCodeTecno = 2104;
                    break;
                case "ARCR":
                    nCodeTecno = 2111;
                    break;
                case "ARCQ":    // < ARCO QUOTE PARZIALI >
                    nCodeTecno = 2145;
                    break;
                case "CIRCLE":	// < CERCHIO >
                case "CIRCLE3P":
                    nCodeTecno = 2146;
                    break;
                case "OVALP":   // < OVALE PARZIALE >
                case "OVAL3P":  // < OVALE 3P >
                    nCodeTecno = 2142;
                    break;
                case "OVAL":    // < OVALE PIENO >
                    nCodeTecno = 2143;
                    break;
                case "RET2":		// < RETTANGOLO >
                case "RETINC":		// < RETTANGOLO O QUOTE >
                case "RET3P":		// < RETTANGOLO 3P >
                    nCodeTecno = 2216;
                    break;
                case "ELICA":   // < ELICA >
                    nCodeTecno = 2148;
                    break;
                case "ELICA2":
                    nCodeTecno = 2149;
                    break;
                case "BITEXT":
                    nCodeTecno = 2217;
                    break;
                case "BITINT":
                    nCodeTecno = 2225;
                    break;
            }
            if (nCodeTecno == 0)
                return false;

            // sto facendo il giro completo dei punti , utilizzando le routines di input grafico !!!!!!!!!!!!!
            int nQuota = 3;
            // These two message texts are appended to every step prompt after the step-specific
            // text.
            string sDrawKeys = CommonSet.LeggiMessaggio(1048, false);
            string sQuotaIncr = CommonSet.LeggiMessaggio(1009, false);
            string sQuota = string.Empty;
            string szMessage;
            string sInXY = string.Empty;
            szError = string.Empty;
            sTest = string.Empty;
            // Per step, nDsp sets the display mode and sColState the field label of the three
            // popup columns given to EnablePopupXY. Both are reset at the start of every step.
            short[] nDsp = new short[3];
            string[] sColState = new string[3];
            nDsp[0] = nDsp[1] = nDsp[2] = 0;
            sColState[0] = string.Empty;
            sColState[1] = string.Empty;
            sColState[2] = string.Empty;

            // bZetaCmd is set only by the ZI= exit inside the inner loop. Once set, it stops the
            // parsing of entered coordinates for the rest of the command.
            CommonSet.mbIsCommandXY = true;
            CommonSet.bZetaCmd = false;
            // Each pass of the outer loop inputs and inserts one entity. It repeats outside draw
            // mode until an empty input or an insert error clears bOkOut. In draw mode it ends
            // after one entity, leaving the repetition to the caller.
            bool bOkOut = true;
            do
            {
                // primo ciclo su quote punto
                short idx = 0;
                // idx is the step number within the entity. The step parsers change it and set it
                // negative when the entity is complete.
                CommonSet.arrStr = new string[20];
                do
                {
                    // These per-step options are turned into letter codes in sInXY, which tell the
                    // popup and the command handlers which snaps and special commands this step
                    // accepts.
                    bool bSnapPnt = true;       // aggancio snap punti
                    bool bSnapRel = true;       // aggancio relativi
                    bool bAllFree = true;
                    bool bOkModZ = true;
                    bool bGetPrevious = false;  // offre possibiltà di ripetere i dati di input, valori precedenti
                    bool bSetPrevX = true;
                    bool bSetPrevY = true;
                    bool bGetIncr = false;      // cambio di comando tra linea e arco
                    bool bOkCenter = false;
                    bool bSetPoint = false;
                    bool bSetPreXY = false;     // punto di preselezione impostato
                    bool bOkEndTg = false;      // visualizza tg in punto finale (lavorazione concatenata)

                    // Outside draw mode, tangent snap is switched off at every step. It only stays
                    // on when toggled with "T" during the current step.
                    if (CommonSet.modo_Draw == false)
                        CommonSet.mSnapTgLav = false;
                    sInXY = string.Empty;
                    // The default is three columns labelled XI=/YI=/ZI= in display mode 2. Each
                    // case below overrides the columns its step does not use.
                    nDsp[0] = 2;
                    nDsp[1] = 2;
                    nDsp[2] = 2;
                    sColState[0] = "XI=";
                    sColState[1] = "YI=";
                    sColState[2] = "ZI=";
                    CommonSet.mQuoteLockXY   = CommonSet.st_PntPrev;
                    szMessage   = string.Empty;

                    switch (nameKey)
                    {
                        case "TECNO":   // < TECNO >
                            DisableForPanelXY(true, false, true, 0, true);
                            // TECNO asks for a single point, with a different prompt in draw mode.
                            // The previous point is offered with "C" only in draw mode when its
                            // text exists.
                            sQuota = CommonSet.LeggiMessaggio((!CommonSet.modo_Draw ? 1017 : 1040), false);
                            if (CommonSet.modo_Draw == true && string.IsNullOrEmpty(CommonSet.sz_XYprev) == false)
                                bGetPrevious = true;
                            CommonSet.st_punto = CommonSet.st_PntPrev;
                            break;
                        // --- LINEE --------------------------------------------------
                        case "LINE":  // < LINEA >
                            // In draw mode, "A" (switch to arc) is offered when the 2104 work is
                            // valid and this is not the first draw, or the aux bits are set, or a
                            // first link is pending. idx jumps from 0 to 1, so the start-point
                            // step is skipped and the existing st_line.p1 is kept.
                            if (CommonSet.modo_Draw == true)
                            {
                                if (CommonSet.IsValidWork(2104, true)
                                    && (CommonSet.bFirst_Draw == false || (CommonSet.mCadWork.ReadAuxNWork(5) & 3L) == 3L
                                    || (CommonSet.bCan_Link == true && CommonSet.bFirst_Link == true)))
                                {
                                    bGetIncr = true;
                                    sInXY += "A";
                                    szMessage = "Q=" + CommonSet.LeggiMessaggio(1042, false);
                                }
                                if (idx == 0)
                                    idx = 1;
                            }
                            DisableForPanelXY(true, false, true, idx, true);
                            // Step 0 takes the start point into st_line.p1 and clears bFirst_Link.
                            // Step 1 locks and preselects at p1, offers "P" to reuse the previous
                            // point, and offers "T" when the tangent link is allowed. In that case
                            // the second and third columns are labelled YI= and YI1=.
                            if (idx == 0)
                            {
                                sQuota = CommonSet.LeggiMessaggio(1018, false);
                                CommonSet.bFirst_Link = false;
                                if (string.IsNullOrEmpty(CommonSet.sz_XYprev) == false)
                                    bGetPrevious = true;
                                CommonSet.st_line.p1 = CommonSet.st_PntPrev;
                                break;
                            }
                            if (idx != 1)
                                break;
                            sQuota = CommonSet.LeggiMessaggio(1019, false);
                            CommonSet.mQuoteLockXY = CommonSet.st_line.p1;
                            bSetPreXY = true;
                            CommonSet.mPuntoPreXY = CommonSet.mQuoteLockXY;
                            if ((CommonSet.modo_Draw == true && CommonSet.bFirst_Draw == false) || CommonSet.bFirst_Link == true)
                                bOkCenter = true;
                            if (CommonSet.modo_Draw == false)
                                CommonSet.bCan_TgLav = (CommonSet.bCan_Link == true && CommonSet.bFirst_Link == true);
                            if (CommonSet.bCan_TgLav == true)
                            {
                                bOkEndTg = true;
                                sInXY += "T";
                            }
                            if (CommonSet.bCan_TgLav == true)
                            {
                                sColState[1] = "YI=";
                                sColState[2] = "YI1=";
                            }
                            break;
                        // --- POLILINEE ----------------------------------------------
                        case "PLINE":       // < POLILINEA >
                            // PLINE keeps Z fixed and disables free snapping. Steps 0 and 1 behave
                            // like LINE outside draw mode. Every later vertex is clamped to step 2
                            // with all columns hidden, so vertices keep being requested until the
                            // parser returns a negative idx.
                            bOkModZ = false;
                            bAllFree = false;
                            if (idx == 0)
                            {
                                DisableForPanelXY(true, false, true, idx, true);
                                sQuota = CommonSet.LeggiMessaggio(1018, false);
                                CommonSet.bFirst_Link = false;
                                if (string.IsNullOrEmpty(CommonSet.sz_XYprev) == false)
                                    bGetPrevious = true;
                                CommonSet.st_line.p1 = CommonSet.st_PntPrev;
                                break;
                            }
                            if (idx == 1)
                            {
                                DisableForPanelXY(true, false, true, idx, true);
                                sQuota = CommonSet.LeggiMessaggio(1019, false);
                                CommonSet.mQuoteLockXY = CommonSet.st_line.p1;
                                bSetPreXY = true;
                                CommonSet.mPuntoPreXY = CommonSet.mQuoteLockXY;
                                if ((CommonSet.modo_Draw == true && CommonSet.bFirst_Draw == false) || CommonSet.bFirst_Link == true)
                                    bOkCenter = true;
                                if (CommonSet.modo_Draw == false)
                                    CommonSet.bCan_TgLav = (CommonSet.bCan_Link == true && CommonSet.bFirst_Link == true);
                                if (CommonSet.bCan_TgLav == false)
                                    break;
                                bOkEndTg = true;
                                sInXY += "T";
                                break;
                            }
                            if (idx <= 1)
                                break;
                            DisableForPanelXY(true, true, true, idx, true);
                            idx = 2;
                            sQuota = CommonSet.LeggiMessaggio(408, false);
                            sQuota += "\n" + CommonSet.LeggiMessaggio(1008, false);
                            nDsp[0] = nDsp[1] = nDsp[2] = 0;
                            break;
                        case "ARC3P":         // < ARCO 3 >
                            // In draw mode "L" switches back to LINE, and the start-point step is
                            // skipped as in LINE.
                            if (CommonSet.modo_Draw == true)
                            {
                                bGetIncr = true;
                                sInXY += "L";
                                szMessage = "L=" + CommonSet.LeggiMessaggio(1041, false);
                                if (idx == 0)
                                    idx = 1;
                            }
                            DisableForPanelXY(true, false, true, idx, true);
                            if (idx == 0)
                            {
                                sQuota = CommonSet.LeggiMessaggio(1018, false);
                                CommonSet.bFirst_Link = false;
                                if (string.IsNullOrEmpty(CommonSet.sz_XYprev) == false)
                                    bGetPrevious = true;
                                CommonSet.st_arco.sp = CommonSet.st_PntPrev;
                                break;
                            }
                            // With tangent snap on, any step after the start is forced back to 1,
                            // so the arc is defined by its end point with prompt 1026 locked at
                            // the start. Without tangent snap, step 1 takes the middle point
                            // (prompt 1027), and the next step locks at st_piArc.
                            if (CommonSet.mSnapTgLav == true)
                                idx = 1;
                            if (idx == 1)
                            {
                                if ((CommonSet.modo_Draw == true && CommonSet.bFirst_Draw == false) || CommonSet.bFirst_Link == true)
                                    bOkCenter = true;
                                if (CommonSet.mSnapTgLav == false)
                                    bAllFree = false;
                                sQuota = CommonSet.LeggiMessaggio((CommonSet.mSnapTgLav == true ? 1026 : 1027), false);
                                CommonSet.mQuoteLockXY = CommonSet.st_arco.sp;
                            }
                            else
                            {
                                sQuota = CommonSet.LeggiMessaggio(1026, false);
                                if ((CommonSet.modo_Draw == true && CommonSet.bFirst_Draw == false) || CommonSet.bFirst_Link == true)
                                    bOkCenter = true;
                                CommonSet.mQuoteLockXY = CommonSet.st_piArc;
                            }
                            bSetPreXY = true;
                            CommonSet.mPuntoPreXY = CommonSet.mQuoteLockXY;
                            // Outside draw mode, tangent linking is allowed only when a link
                            // exists and a first link is pending. When allowed, "T" is added to
                            // the options so the user can toggle it during the step.
                            if (CommonSet.modo_Draw == false)
                                CommonSet.bCan_TgLav = (CommonSet.bCan_Link == true && CommonSet.bFirst_Link == true);
                            if (CommonSet.bCan_TgLav == false)
                                break;
                            bOkEndTg = true;
                            sInXY += "T";
                            break;
                        case "CIRCLE":         // < CERCHIO >
                        case "CIRCLE3P":
                            // Step 0 takes the start point into st_arco.sp. Step 1 locks at that
                            // point. Step 2 has its own prompt and lock at st_piArc only for
                            // CIRCLE3P. Free snapping is disabled and the preselection point is
                            // shown from step 1 on.
                            bOkModZ = false;
                            if (idx > 0)
                                bAllFree = false;
                            DisableForPanelXY(true, false, true, idx, true);
                            if (idx == 0)
                            {
                                sQuota = CommonSet.LeggiMessaggio(1018, false);
                                CommonSet.bFirst_Link = false;
                                if (string.IsNullOrEmpty(CommonSet.sz_XYprev) == false)
                                    bGetPrevious = true;
                                CommonSet.st_arco.sp = CommonSet.st_PntPrev;
                            }
                            else if (idx == 1)
                            {
                                sQuota = CommonSet.LeggiMessaggio(1027, false);
                                CommonSet.mQuoteLockXY = CommonSet.st_arco.sp;
                            }
                            else if (nameKey == "CIRCLE3P")
                            {
                                sQuota = CommonSet.LeggiMessaggio(1027, false) + " (3P)";
                                CommonSet.mQuoteLockXY = CommonSet.st_piArc;
                            }
                            if (idx <= 0)
                                break;
                            bSetPreXY = true;
                            CommonSet.mPuntoPreXY = CommonSet.mQuoteLockXY;
                            break;
                        case "ARCR":
                            // Step 0 takes the start point and step 1 locks at it. Step 2 relabels
                            // the columns to XC=/YC=, locks at the arc centre and offers "O",
                            // which toggles st_arco.sr in the inner loop.
                            bOkModZ = false;
                            if (idx > 0)
                                bAllFree = false;
                            DisableForPanelXY(true, false, true, idx, true);
                            if (idx == 0)
                            {
                                sQuota = CommonSet.LeggiMessaggio(1018, false);
                                CommonSet.bFirst_Link = false;
                                if (string.IsNullOrEmpty(CommonSet.sz_XYprev) == false)
                                    bGetPrevious = true;
                                CommonSet.st_arco.sp = CommonSet.st_PntPrev;
                            }
                            else if (idx == 1)
                            {
                                sQuota = CommonSet.LeggiMessaggio(1026, false);
                                CommonSet.mQuoteLockXY = CommonSet.st_arco.sp;
                            }
                            else
                            {
                                sQuota = CommonSet.LeggiMessaggio(1021, false);
                                sColState[1] = "XC=";
                                sColState[2] = "YC=";
                                bSetPoint = true;
                                CommonSet.mQuoteLockXY.PntSet(CommonSet.st_arco.cp.x, CommonSet.st_arco.cp.y);
                            }
                            if (idx <= 0)
                                break;
                            bSetPreXY = true;
                            CommonSet.mPuntoPreXY = CommonSet.mQuoteLockXY;
                            break;
                        case "ARC":       // < ARCO CENTRO - PUNTI >
                        case "ARCQ":      // < ARCO QUOTE PARZIALI >
                            // Grid snap is switched off after step 0. Step 0 takes the start point
                            // in two columns, and step 1 takes the centre locked at cp with
                            // XC=/YC= labels. Steps 2 and 3 ask for one Z value each, labelled ZS=
                            // and ZC=, and only step 3 offers "O".
                            if (idx > 0)
                                CommonSet.mSnapGrid = false;
                            bAllFree = false;
                            bOkModZ = false;
                            DisableForPanelXY(bSnapRel, false, true, idx, true);
                            if (idx < 2)
                            {
                                sQuota = CommonSet.LeggiMessaggio((idx == 0 ? 1020 : 1021), false);
                                if (idx == 0)
                                {
                                    nDsp[2] = 0;
                                    sColState[0] = "XS=";
                                    sColState[1] = "YS=";
                                    break;
                                }
                                sColState[1] = "XC=";
                                sColState[2] = "YC=";
                                CommonSet.mQuoteLockXY.PntSet(CommonSet.st_arco.cp.x, CommonSet.st_arco.cp.y);
                                bSetPreXY = true;
                                CommonSet.mPuntoPreXY = CommonSet.mQuoteLockXY;
                                break;
                            }
                            sQuota = CommonSet.LeggiMessaggio((idx == 2 ? 1022 : 1023), false);
                            nDsp[0] = 1;
                            nDsp[1] = nDsp[2] = 0;
                            sColState[0] = (idx == 2 ? "ZS=" : "ZC=");
                            if (idx == 3) bSetPoint = true;
                            break;
                        case "ELICA":       // < ELICA >
                        case "ELICA2":
                            bAllFree = false;
                            bOkModZ = false;
                            // Step 0 takes the start point. Step 1 has all columns hidden and free
                            // snapping allowed again. Steps 2 and 3 take centre-type points locked
                            // and preselected at the arc centre, with prompts 1021 and 1422.
                            if (idx == 0)
                            {
                                sQuota = CommonSet.LeggiMessaggio(1020, false);
                                nDsp[2] = 0;
                                sColState[0] = "XS=";
                                sColState[1] = "YS=";
                            }
                            else if (idx == 1)
                            {
                                bAllFree = true;
                                sQuota = CommonSet.LeggiMessaggio(1421, false);
                                nDsp[0] = nDsp[1] = nDsp[2] = 0;
                            }
                            else
                            {
                                sQuota = CommonSet.LeggiMessaggio((idx == 2 ? 1021 : 1422), false);
                                sColState[1] = "XC=";
                                sColState[2] = "YC=";
                                CommonSet.mQuoteLockXY.PntSet(CommonSet.st_arco.cp.x, CommonSet.st_arco.cp.y);
                                bSetPreXY = true;
                                CommonSet.mPuntoPreXY = CommonSet.mQuoteLockXY;
                            }
                            DisableForPanelXY(bSnapRel, false, true, idx, true);
                            break;
                        case "OVALP":    // < OVALE PARZIALE >
                        case "OVAL":     // < OVALE PIENO >
                            // Grid snap is switched off from step 3. The steps are: start point, a
                            // point locked at the centre (prompt 1024), a point with XC=/YE1=
                            // labels whose prompt mentions <Del>, then the ZS= and ZC= values.
                            // Only the last of these offers "O".
                            if (idx > 2)
                                CommonSet.mSnapGrid = false;
                            bAllFree = false;
                            bOkModZ = false;
                            DisableForPanelXY(bSnapRel, false, true, idx, true);
                            if (idx == 0)
                            {
                                sQuota = CommonSet.LeggiMessaggio(1020, false);
                                nDsp[2] = 0;
                                sColState[0] = "XS=";
                                sColState[1] = "YS=";
                                break;
                            }
                            if (idx == 1)
                            {
                                sQuota = CommonSet.LeggiMessaggio(1024, false);
                                CommonSet.mQuoteLockXY.PntSet(CommonSet.st_arco.cp.x, CommonSet.st_arco.cp.y);
                                nDsp[2] = 0;
                                break;
                            }
                            if (idx == 2)
                            {
                                sQuota = CommonSet.LeggiMessaggio(1025, false) + " (<Del> " + CommonSet.LeggiMessaggio(1038, false);
                                sColState[1] = "XC=";
                                sColState[2] = "YE1=";
                                break;
                            }
                            sQuota = CommonSet.LeggiMessaggio((idx == 3 ? 1022 : 1023), false);
                            nDsp[0] = 1;
                            nDsp[1] = nDsp[2] = 0;
                            sColState[0] = (idx == 3 ? "ZS=" : "ZC=");
                            if (idx == 4) bSetPoint = true;
                            break;
                        case "OVAL3P":    // < OVALE 3P >
                            bAllFree = false;
                            bOkModZ = false;
                            DisableForPanelXY(bSnapRel, false, true, idx, true);
                            // Steps 0 and 1 use prompt 1024, and step 1 locks at the start point.
                            // Later steps use prompt 1025 with XC=/YE1= labels and a lock at the
                            // centre.
                            if (idx < 2)
                            {
                                sQuota = CommonSet.LeggiMessaggio(1024, false);
                                if (idx == 1) CommonSet.mQuoteLockXY.PntSet(CommonSet.st_arco.sp.x, CommonSet.st_arco.sp.y);
                                nDsp[2] = 0;
                                break;
                            }
                            sQuota = CommonSet.LeggiMessaggio(1025, false) + " (<Del> " + CommonSet.LeggiMessaggio(1038, false);
                            sColState[1] = "XC=";
                            sColState[2] = "YE1=";
                            CommonSet.mQuoteLockXY.PntSet(CommonSet.st_arco.cp.x, CommonSet.st_arco.cp.y);
                            break;
                        // --- RETTANGOLI ----------------------------------------------
                        case "RET2":    // < RETTANGOLO >
                            // Two corner steps with the third column hidden. The second corner
                            // shows its columns in mode 1 and locks at st_line.p1.
                            bAllFree = false;
                            bOkModZ = false;
                            DisableForPanelXY(true, false, true, idx, true);
                            nDsp[2] = 0;
                            sQuota = CommonSet.LeggiMessaggio((idx == 0 ? 1028 : 1029), false);
                            if (idx != 1)
                                break;
                            nDsp[0] = nDsp[1] = 1;
                            CommonSet.mQuoteLockXY = CommonSet.st_line.p1;
                            break;
                        case "RETINC":
                            // Step 0 takes a start point labelled XS=/YS=. Later steps take a
                            // corner locked at the arc centre with XI=/YI= labels.
                            bAllFree = false;
                            bOkModZ = false;
                            DisableForPanelXY(true, false, true, idx, true);
                            nDsp[2] = 0;
                            if (idx == 0)
                            {
                                sQuota = CommonSet.LeggiMessaggio(1020, false);
                                sColState[0] = "XS=";
                                sColState[1] = "YS=";
                                break;
                            }
                            sQuota = CommonSet.LeggiMessaggio(1028, false);
                            sColState[0] = "XI=";
                            sColState[1] = "YI=";
                            CommonSet.mQuoteLockXY.PntSet(CommonSet.st_arco.cp.x, CommonSet.st_arco.cp.y);
                            break;
                        case "RET3P":    // < RETTANGOLO 3P >
                            bAllFree = false;
                            bOkModZ = false;
                            DisableForPanelXY(true, false, true, idx, true);
                            nDsp[2] = 0;
                            // Steps 0 and 1 ask for two points, the second in mode 1 locked at
                            // st_line.p1. Later steps use prompt 1025 locked at the arc centre.
                            if (idx < 2)
                            {
                                sQuota = CommonSet.LeggiMessaggio((idx == 0 ? 1028 : 1024), false);
                                if (idx != 1)
                                    break;
                                nDsp[0] = nDsp[1] = 1;
                                CommonSet.mQuoteLockXY = CommonSet.st_line.p1;
                                break;
                            }
                            sQuota = CommonSet.LeggiMessaggio(1025, false);
                            CommonSet.mQuoteLockXY.PntSet(CommonSet.st_arco.cp.x, CommonSet.st_arco.cp.y);
                            break;
                        case "BITEXT":
                        case "BITINT":
                            bAllFree = false;
                            bOkModZ = false;
                            // Step 0 opens a modal value dialog. Cancel re-enables the panel and
                            // ends the command with true. Otherwise the chosen text is parsed as
                            // an int (0 if not numeric), stored in st_punto.x, and idx is advanced
                            // to 1 in the same pass, so the point steps start immediately.
                            if (idx == 0)
                            {
                                frmPropValue f = new frmPropValue();
                                f.Text = CommonSet.m_stCommandCaption;
                                f.StartPosition = FormStartPosition.CenterScreen;
                                f.SistemaForm(3, 99, nQuota);
                                if (f.ShowDialog(this) != DialogResult.OK)
                                {
                                    try
                                    {
                                        f.Dispose();
                                        f = null;
                                    }
                                    catch
                                    {
                                    }
                                    EnableAfterPanelXY(false, false);
                                    return true;
                                }
                                nQuota = RalneVo.CadGeos.v2.CadType.CastToInt(f.StringSel, 0);
                                try
                                {
                                    f.Dispose();
                                    f = null;
                                }
                                catch
                                {
                                }
                                CommonSet.st_punto.x = nQuota;
                                idx++;
                            }
                            // Grid snap is switched off for the Z step, which is step 3 for BITEXT
                            // and step 4 for BITINT. BITINT has one more point step (prompt 1422),
                            // locked at the start point.
                            if (idx == 4 || (idx == 3 && nameKey == "BITEXT"))
                                CommonSet.mSnapGrid = false;
                            DisableForPanelXY(bSnapRel, false, true, idx, true);

                            if (idx == 1)
                            {
                                sQuota = CommonSet.LeggiMessaggio(1020, false);
                                sColState[0] = "XS=";
                                sColState[1] = "YS=";
                                nDsp[2] = 0;
                            }
                            else if (idx == 2)
                            {
                                sQuota = CommonSet.LeggiMessaggio(1021, false);
                                sColState[1] = "XC=";
                                sColState[2] = "YC=";
                                CommonSet.mQuoteLockXY.PntSet(CommonSet.st_arco.cp.x, CommonSet.st_arco.cp.y);
                            }
                            else if (idx == 3 && nameKey == "BITINT")
                            {
                                sQuota = CommonSet.LeggiMessaggio(1422, false);
                                sColState[1] = "XC=";
                                sColState[2] = "YC=";
                                CommonSet.mQuoteLockXY.PntSet(CommonSet.st_arco.sp.x, CommonSet.st_arco.sp.y);
                            }
                            else if (idx == 4 || (idx == 3 && nameKey == "BITEXT"))
                            {
                                sQuota = CommonSet.LeggiMessaggio(1022, false);
                                nDsp[0] = 1;
                                nDsp[1] = nDsp[2] = 0;
                                sColState[0] = "ZS=";
                            }
                            break;
                    }

                    // A forced link skips prompting for this step. The previous point text becomes
                    // the input, and mbApprendiQuotaXY is cleared so the wait loop is bypassed.
                    // The flag is consumed, so only the first step is affected.
                    if (CommonSet.bForce_Link == true)
                    {
                        CommonSet.mbsPlaneQuotaXY = CommonSet.sz_XYprev;
                        CommonSet.mbApprendiQuotaXY = false;
                        bOkCenter = false;
                        CommonSet.bFirst_Link = true;
                        CommonSet.bForce_Link = false;
                    }
                    else
                    {
                        // The option codes are appended in a fixed order. "ZI=" (leave the
                        // command) is offered only after step 1, or in draw mode once the first
                        // draw is done.
                        if (CommonSet.modo_Draw == true && string.IsNullOrEmpty(szMessage) == false)
                            sQuota += "\n" + szMessage;
                        if (bSnapRel == true) sInXY += "SR";
                        if (bSnapPnt == true) sInXY += "SP";
                        if (bAllFree == true) sInXY += "SA";
                        if (bOkModZ == true) sInXY += "SO";
                        if (bGetPrevious == true) sInXY += "C";
                        if (bSetPrevX == true) sInXY += "XI=";
                        if (bSetPrevY == true) sInXY += "YI=";
                        if (bOkCenter == true) sInXY += "P";
                        if (bSetPoint == true) sInXY += "O";
                        if ((CommonSet.modo_Draw == true && CommonSet.bFirst_Draw == false) || idx > 1) sInXY += "ZI=";
                        // The popup is enabled with these options before the prompt is echoed, so
                        // the prompt shows only once the popup is ready.
                        if (bSnapPnt == false) CommonSet.mSnapPoints = false;

                        cntDraw.EnablePopupXY(sInXY, nDsp, sColState, "/", bSetPreXY);

                        sQuota += "\n" + sDrawKeys + "\n" + sQuotaIncr + "\n";
                        cntCommand.ReportCommand(sQuota, false, false, true);

                        // Each pass handles at most one command placed in mbsPlaneCmd by the UI,
                        // then clears it and pumps events. The loop ends when the UI clears
                        // mbApprendiQuotaXY, or when a special command breaks out with its own
                        // input already set.
                        do
                        {
                            // per uscire dal comando della lavorazione
                            if (sInXY.IndexOf('Z') >= 0 && string.IsNullOrEmpty(CommonSet.mbsPlaneCmd) == false 
                                && CommonSet.CommandIs(CommonSet.mbsPlaneCmd, "ZI=") == true)
                            {
                                cntCommand.ReportCommand("C=" + CommonSet.LeggiMessaggio(1036, false) + "¬", false, false, false);
                                CommonSet.bZetaCmd = true;
                                EnableAfterPanelXY(false, false);
                                if (idx > 1)
                                {
                                    idx--;
                                    break;
                                }
                                return false;
                            }
                            // LINE and ARC3P can hand over to each other. cmdExit names the other
                            // command, the panel is re-enabled and true is returned, so the caller
                            // continues with the new command.
                            if (bGetIncr == true)
                            {
                                if (nameKey == "LINE")
                                {
                                    if (string.IsNullOrEmpty(CommonSet.mbsPlaneCmd) == false && CommonSet.CommandIs(CommonSet.mbsPlaneCmd, "A") == true)
                                    {
                                        cmdExit = "ARC3P";
                                        cntCommand.ReportCommand("C=" + CommonSet.LeggiMessaggio(1042, false) + ";", false, true, false);
                                        EnableAfterPanelXY(false, false);
                                        return true;
                                    }
                                }
                                else if (string.IsNullOrEmpty(CommonSet.mbsPlaneCmd) == false && CommonSet.CommandIs(CommonSet.mbsPlaneCmd, "L") == true)
                                {
                                    cmdExit = "LINE";
                                    cntCommand.ReportCommand("C=" + CommonSet.LeggiMessaggio(1041, false) + ";", false, true, false);
                                    EnableAfterPanelXY(false, false);
                                    return true;
                                }
                            }
                            // "T" toggles tangent snap and keeps the SnapTgLav menu check in step.
                            // For ARC3P the prompt is reissued, because the expected point depends
                            // on the toggle.
                            if (bOkEndTg == true && string.IsNullOrEmpty(CommonSet.mbsPlaneCmd) == false && CommonSet.CommandIs(CommonSet.mbsPlaneCmd, "T") == true)
                            {
                                CommonSet.mSnapTgLav = !CommonSet.mSnapTgLav;
                                cntCommand.ReportCommand((CommonSet.mSnapTgLav == true ? "T=S" : "T=N"), false, true, false);
                                ((ToolStripMenuItem)cntDraw.locMenuDraw.Items["SnapTgLav"]).Checked = CommonSet.mSnapTgLav;
                                if (CommonSet.CommandIs(nameKey, "ARC3P"))
                                {
                                    sQuota = CommonSet.LeggiMessaggio((CommonSet.mSnapTgLav == true ? 1026 : 1027), false)
                                        + "\n" + sDrawKeys + "\n" + sQuotaIncr + "\n";
                                    cntCommand.ReportCommand(sQuota, false, false, true);
                                }
                            }
                            // casi speciali
                            if (bGetPrevious == true && string.IsNullOrEmpty(CommonSet.mbsPlaneCmd) == false && CommonSet.CommandIs(CommonSet.mbsPlaneCmd, "C") == true)
                            {
                                CommonSet.mbsPlaneQuotaXY = CommonSet.sz_XYprev;
                                bOkCenter = false;
                                CommonSet.mbApprendiQuotaXY = false;
                                CommonSet.bFirst_Link = true;
                                cntCommand.ReportCommand("C=OK", false, true, false);
                                break;
                            }
                            // "P" uses the formatted previous point as input. bGetPrevious is
                            // cleared while bOkCenter stays true, which tells the parser which
                            // option was taken.
                            if (bOkCenter == true && string.IsNullOrEmpty(CommonSet.mbsPlaneCmd) == false && CommonSet.CommandIs(CommonSet.mbsPlaneCmd, "P") == true)
                            {
                                CommonSet.mbsPlaneQuotaXY = CommonSet.FormattaQuota(CommonSet.st_PntPrev, "=", 0);
                                bGetPrevious = false;
                                CommonSet.mbApprendiQuotaXY = false;
                                cntCommand.ReportCommand("P=OK", false, true, false);
                                break;
                            }
                            // ------------------
                            if (bSnapPnt == true)
                                cntDraw.GetKeySnap("SP", bSnapPnt, bSnapRel);       // < SNAP PUNTI >
                            if (bSnapRel == true)
                                cntDraw.GetKeySnap("SR", bSnapPnt, bSnapRel);		// < SNAP RELATIVI >
                            if (bAllFree == true)
                                cntDraw.GetKeySnap("SA", true, false);
                            if (bOkModZ == true)
                                cntDraw.GetKeySnap("SO", true, false);
                            cntDraw.GetKeySnap("=", true, false);               // < LIBERO >
                            // ------------------
                            if (bSetPoint == true && string.IsNullOrEmpty(CommonSet.mbsPlaneCmd) == false && CommonSet.CommandIs(CommonSet.mbsPlaneCmd, "O") == true)
                            {
                                CommonSet.st_arco.sr = (short)(CommonSet.st_arco.sr != 0 ? 0 : 1);
                                cntCommand.ReportCommand((CommonSet.st_arco.sr == 0 ? "Ao" : "Ap"), false, true, false);
                            }
                            // Clearing the command before DoEvents makes every command act once.
                            // The UI can then set a new command or complete the coordinate input.
                            CommonSet.mbsPlaneCmd = string.Empty;
                            Application.DoEvents();
                            // After normal coordinate input, the one-shot options are cleared, so
                            // the parsers receive false for bGetPrevious and bOkCenter unless "C"
                            // or "P" broke out above.
                            if (CommonSet.mbApprendiQuotaXY == false)
                            {
                                bGetIncr = false;
                                bGetPrevious = false;
                                bOkCenter = false;
                            }
                        } while (CommonSet.mbApprendiQuotaXY == true);
                    }
                    // A command starting with "id" ends input and is returned in cmdExit for the
                    // caller to run.
                    if (string.IsNullOrEmpty(CommonSet.mbsPlaneCmd) == false && CommonSet.mbsPlaneCmd.StartsWith("id"))
                    {
                        cmdExit = CommonSet.mbsPlaneCmd;
                        EnableAfterPanelXY(false, false);
                        return true;
                    }

                    // After the ZI= exit no coordinates are parsed. The step loop repeats with the
                    // reduced idx unless it is already negative.
                    if (CommonSet.bZetaCmd == true)
                    {
                        if (idx < 0)
                            break;
                    }
                    else
                    {
                        // inserimento coordinate steppate
                        sTest = CommonSet.mbsPlaneQuotaXY;
                        // Empty input ends the whole command. Draw mode is left, the outer loop
                        // stops, and the panel is re-enabled honouring mResetSnap.
                        if (string.IsNullOrEmpty(sTest) == true)
                        {
                            cntCommand.ReportCommand("->" + CommonSet.LeggiMessaggio(143, false), false, true, false);
                            CommonSet.modo_Draw = false;
                            bOkOut = false;
                            EnableAfterPanelXY(CommonSet.mResetSnap, false);
                            break;
                        }

                        // rinfresco suppl.
                        bool	saveXY;

                        // The panel is re-enabled between steps to refresh it, but mbEntryBuild is
                        // preserved across that call.
                        saveXY = CommonSet.mbEntryBuild;
                        EnableAfterPanelXY(false, false);
                        CommonSet.mbEntryBuild = saveXY;

                        // reinserisce comando ogni punto.
                        cntCommand.ReportCommand("->" + sTest, false, true, false);
                        // idx is advanced before dispatch. Each parser receives the next step
                        // number with the entered text and returns the step to ask next, or a
                        // negative value when the entity is complete. sX accumulates the entity
                        // parameters across steps.
                        idx++;

                        sRiga1 = string.Empty;
                        switch (nameKey)
                        {
                            case "TECNO":    // < TECNO >
                                // punto di inserimento commessa
                                idx = TestStepInsertPoint(FaceTecnoRef, idx, bGetPrevious, sTest, ref sX);
                                // For TECNO, the work name obtained from GetTecnoSide is appended
                                // to the parameters after ";".
                                if (string.IsNullOrEmpty(noLav) == false)
                                    sX = sX + ";" + noLav;
                                break;
                            // --- LINEE --------------------------------------------------
                            case "LINE":     // < LINEA >
                                idx = TestStepInsertLine(FaceTecnoRef, idx, false, bGetPrevious, bOkCenter, sTest, ref sX);
                                break;
                            case "PLINE":    // < POLILINEA >
                                idx = TestStepInsertLine(FaceTecnoRef, idx, true, bGetPrevious, bOkCenter, sTest, ref sX);
                                break;
                            case "ARC3P":     // < ARCO >
                                idx = TestStepInsertArc3P(FaceTecnoRef, idx, bGetPrevious, bOkCenter, sTest, out sX);
                                break;
                            case "ARC":   // < ARCO CENTRO-PUNTI >
                                idx = TestStepInsertArc(FaceTecnoRef, idx, false, sTest, ref sX);
                                break;
                            case "ARCQ":    // < ARCO QUOTE PARZIALI >
                                idx = TestStepInsertArc(FaceTecnoRef, idx, true, sTest, ref sX);
                                break;
                            case "CIRCLE":     // < CERCHIO >
                                idx = TestStepInsertCircle3P(FaceTecnoRef, idx, false, bGetPrevious, sTest, ref sX);
                                break;
                            case "CIRCLE3P":
                                idx = TestStepInsertCircle3P(FaceTecnoRef, idx, true, bGetPrevious, sTest, ref sX);
                                break;
                            case "ARCR":
                                idx = TestStepInsertArcU(FaceTecnoRef, idx, bGetPrevious, sTest, ref sX);
                                break;
                            case "ELICA":     // < ELICA >
                                idx = TestStepInsertElica(FaceTecnoRef, idx, false, sTest, ref sX);
                                break;
                            case "ELICA2":
                                idx = TestStepInsertElica(FaceTecnoRef, idx, true, sTest, ref sX);
                                break;
                            case "OVALP":    // < OVALE PARZIALE >
                                idx = TestStepInsertEllipse(FaceTecnoRef, idx, true, sTest, ref sX);
                                break;
                            case "OVAL":    // < OVALE PIENO >
                                idx = TestStepInsertEllipse(FaceTecnoRef, idx, false, sTest, ref sX);
                                break;
                            case "OVAL3P":    // < OVALE 3P >
                                idx = TestStepInsertEllipse3P(FaceTecnoRef, idx, true, sTest, ref sX);
                                break;
                            case "RET2":    // < RETTANGOLO >
                                idx = TestStepInsertRect(FaceTecnoRef, idx, false, sTest, ref sX);
                                break;
                            case "RETINC":    // < RETTANGOLO INCREMENTALE >
                                idx = TestStepInsertRect(FaceTecnoRef, idx, true, sTest, ref sX);
                                break;
                            case "RET3P":    // < RETTANGOLO 3P >
                                idx = TestStepInsertRect3p(FaceTecnoRef, idx, sTest, ref sX);
                                break;
                            case "BITEXT":
                                idx = TestStepInsertPoligon(FaceTecnoRef, idx, false, sTest, ref sX);
                                break;
                            case "BITINT":
                                idx = TestStepInsertPoligon(FaceTecnoRef, idx, true, sTest, ref sX);
                                break;
                        }
                        // In draw mode TECNO leaves the step loop after one point without reaching
                        // InsertLav. The outer loop then stops because draw mode clears bOkOut.
                        if (CommonSet.modo_Draw == true && CommonSet.CommandIs(nameKey, "TECNO") == true)
                            break;

                        // cursore di inserimento
                        if (idx < 0)
                        {
                            if (CommonSet.IsFaceSIDE0 == true)
                                sRiga1 += ";DftFace=" + FaceTecnoRef.ToString();

                            SetAllStatusFree(1, false);
                            step = CommonSet.mCadPiece.InsertLav(CommonSet.mInsertMode, nCodeTecno, sX, sRiga1, string.Empty, string.Empty, (short)(CommonSet.CommandIs(nameKey, "TECNO") == true ? 1 : 0), 0, CommonSet.m_stCommandCaption.Replace(' ', '_'), ref szError);
                            SetAllStatusFree(0, false);

                            // An insert error is shown, draw mode is left, and both loops end.
                            if (step != 0)
                            {
                                CommonSet.ShowError(this, step, string.Empty, string.Empty, "", true);
                                CommonSet.modo_Draw = bOkOut = false;
                                break;
                            }
                            // The face counters are refreshed after the insertion, because the
                            // position logic and the line display depend on them.
                            CommonSet.nLavActFace = CommonSet.mCadPiece.LavsCount(CommonSet.mActualFace, ref CommonSet.nLavActFace_Free, ref CommonSet.nLavActFace_Slave);

                            ActiveCurLav(0, true, false, true);
                            // The work panel title is built as "numProg/FormatoAscii) name".
                            // qidLines shows the line number over the free count, for example
                            // "7/12".
                            if (CommonSet.IsValidWork(CommonSet.stcActualLine.nCode, false))
                                dockContainerWork.Text = CommonSet.stcActualLine.numProg.ToString() + "/" + CommonSet.mCadWork.FormatoAscii + ") " + CommonSet.LeggiMessaggio(CommonSet.WorkIdMess(CommonSet.mCadWork.NomeLavorazione, 0), CommonSet.mCadWork.NomeLavorazione, false);
                            else
                                dockContainerWork.Text = string.Empty;
                            qidLines.Text = CommonSet.stcActualLine.numProg.ToString() + "/" + CommonSet.nLavActFace_Free.ToString();

                            cntWork.ActiveCurLav(false);
                            // The end tangent of the new line becomes the snap angle for the next
                            // linked entity. The side is redrawn in profile form only when
                            // inserting inside a profile on a face other than SIDE0.
                            CommonSet.mSnapAngTg = CommonSet.actEndTg;
                            if (CommonSet.modo_InProfile == false || CommonSet.IsFaceSIDE0 == true)
                                cntDraw.DrawSide(CommonSet.mActualFace, false, !CommonSet.modo_InProfile, false);
                            else
                                cntDraw.DrawSide(CommonSet.mActualFace, true);
                        }
                    }
                } while (idx >= 0);

                // reset snap variabili prima punto preselezione xy
                RalneVo.CadGeos.v2.CadStr.SbufToPnt3d(CommonSet.sz_XYprev, "|", ";", ref CommonSet.st_PntPrev);
                // The previous point is parsed back from its stored text before the next entity.
                // Mode 1 applies only to the first entity; later entities are inserted in mode 0
                // and the menus are updated.
                if (CommonSet.mInsertMode == 1)
                {
                    CommonSet.mInsertMode = 0;
                    StateMenuItems(false);
                }
                // In draw mode a single entity per call is input, and the caller repeats the
                // command through cmdExit.
                if (CommonSet.modo_Draw == true)
                    bOkOut = false;
            } while (bOkOut == true);

			// Reached after an empty input, an insert error, the draw-mode single pass, or the
			// TECNO draw-mode break. All of these report true.
			return true;
		}
	}
}
