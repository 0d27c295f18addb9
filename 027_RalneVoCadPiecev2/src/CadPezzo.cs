/*
 * Validates a whole-piece rotate, mirror or turn command on a piece with up to six sides, then
 * applies it by moving the processings ("lav") and rewriting their parameters to match. The checks
 * run in this order: initialisation, the piece test, which sides are valid, optional custom side
 * orientations read from the init strings, closed sides, and sides that would lose their
 * counterpart while still holding lavs. With bTest, or when no piece exists yet, the method
 * returns after these checks. Otherwise it saves the piece to a temp file, works sides 1 and 2 and
 * then the lateral sides through the CAD Tool commands, and patches the parameters of sub-macro
 * lavs by hand. Any nonzero result restores the saved piece. The same locals (sty, nSideKind,
 * nCode, nArcs, dRotate, nAxis) serve unrelated purposes in different phases, so each value is
 * meaningful only where it was last set.
 */
using System;
using System.Runtime.InteropServices;
using ALBPIECEOPLib;
using RalneVo.CadGeos.v2;
using RalneVo.CadTecno.v2;
using RalneVo.CadModel.v2;
using RalneVo.CadLibrary.v2;
using RalneVo.CadLabel;
using System.IO;



namespace RalneVo.CadPiece.v2
{
    public partial class CadPezzo : IDisposable
    {
        /// <summary>
        /// Returns 0 on success and a negative code otherwise. -10 means the object is not ready; a
        /// nonzero PieceTest result is passed back as is. -48 means an unusable side layout or
        /// orientation, -16 a command the layout checks do not cover, and -26 a side without its
        /// counterpart that still holds lavs. -5 and -7 mean the temp saves failed, and -220, -222
        /// and -223 mean a lav cannot be modified; nonzero codes from the side operations are also
        /// returned. nSideError starts at -1 and receives a side index on -26 or on an execution
        /// failure, or 0 when the conflict was found in the multi-lav list.
        /// </summary>
        public short PieceTool(CAD_PIECE_TOOL nIdCmd, bool bTest, ref short nSideError)
        {
            // nRit is the return value and, inside the check loops, a pass flag: it is set to 1
            // before a check and dropped to 0 when the check fails.
            short nRit = 0;
            // nSideKind is reused in turn as the valid-side loop counter, as the index of the
            // third cube corner in the orientation check, as the side whose lavs block the
            // command, and as the side being activated.
            short nSideKind = 0;
            // sty is shared by the orientation loop, the SidesNumbers output and the side loops of
            // the execution phase, so its value is overwritten between phases.
            short sty = 0;
            // Orientation style read from the general init string; only the value 1 enables custom
            // side orientations.
            short nSty = 0;
            short nCode = 0;
            string sSides = "";
            // Two direction vectors per side, indexed by side number minus one: [n,0] is the first
            // in-plane axis of the face and [n,1] the second.
            CAD_VECT[,] sides = new CAD_VECT[6, 2];
            // Only the ROTATE precondition reads this work record.
            CadWModel wrk = new CadWModel();

            // -1 means no particular side. It stays that way on every early failure before the lav
            // checks.
            nSideError = -1;

            // A run that will change the piece needs a real piece (IsPiece nonzero). With bTest,
            // the checks may run on init data alone, and the method then returns before looking at
            // lavs.
            if(pezzo == null || initPezzo == null
                || !m_isInit || (!bTest && initPezzo.IsPiece == 0)) {
                return -10;
                }
            // The piece-level test with argument 45 runs only when a piece exists, and any nonzero
            // code it gives is returned unchanged.
            if(initPezzo.IsPiece > 0) {
                nRit = initPezzo.PieceTest(45);
                if(nRit != 0) {
                    return nRit;
                    }
                }

            // Lati validi
            for(nSideKind = 1; nSideKind <= 6; nSideKind++) {
                // Collects the valid side numbers as digits in ascending order: with sides 1, 2, 3
                // and 5 valid, sSides becomes "1235". Every later presence test is a plain
                // character search in this string.
                if(IsValidSide(nSideKind, ref sty, ref sty)) sSides += nSideKind.ToString();
                }
            // Refuses the command when no side is valid, or when the one valid side is neither 1
            // nor 2. For example "3" gives -48, while "1" goes on.
            if(string.IsNullOrEmpty(sSides) || sSides.Length == 1 && sSides.IndexOf('1') < 0 && sSides.IndexOf('2') < 0) {
                return -48;
                }
            // At this point a lone valid side is 1 or 2, and either turn command is refused for
            // it.
            if(sSides.Length == 1) {
                if(nIdCmd == CAD_PIECE_TOOL.PIECE_TURN_X || nIdCmd == CAD_PIECE_TOOL.PIECE_TURN_Y) {
                    return -48;
                    }
                }
            if(nIdCmd == CAD_PIECE_TOOL.PIECE_ROTATE) {
                // The two searched texts come from StringTable. When either is present in sSides,
                // work 2110 must be readable and its Abilita must not be 2.
                if(sSides.IndexOf(StringTable.U43RJ2rilf(160)) >= 0 || sSides.IndexOf(StringTable.U43RJ2rilf(166)) >= 0) {
                    wrk = outerCadWorks.ReadWork((short)2110);
                    // A missing work record and a disabled one both refuse the rotation with -48.
                    if(wrk == null || wrk.Abilita == (enKindWnd)2) {
                        return -48;
                        }
                    }
                }

            // Dati
            string sTmp = stInitGeneral.Replace((char)31, '\xf');
            // Char 31 is replaced by char 15 in the general init string before its "." field is
            // parsed into nSty.
            CadStr.SbufToOneField(sTmp, ".", "", ref nSty);
            // Any value outside 0..2 is treated as 0, the default orientation.
            if(nSty < 0 || nSty > 2) nSty = 0;
            // Ricavo i dati geometrici delle facce laterali
            sides[0, 0].VectCosLin(0, 0, 0, 1, 0, 0); sides[0, 1].VectCosLin(0, 0, 0, 0, 1, 0);
            // Default orientations, each built from the origin to a unit point. Side 1 (line
            // above) and side 2 use X and Y, sides 3 and 5 use X and Z, and sides 4 and 6 use Y
            // and Z. These stay in force for every side without an accepted custom pair.
            sides[1, 0].VectCosLin(0, 0, 0, 1, 0, 0); sides[1, 1].VectCosLin(0, 0, 0, 0, 1, 0);
            sides[2, 0].VectCosLin(0, 0, 0, 1, 0, 0); sides[2, 1].VectCosLin(0, 0, 0, 0, 0, 1);
            sides[3, 0].VectCosLin(0, 0, 0, 0, 1, 0); sides[3, 1].VectCosLin(0, 0, 0, 0, 0, 1);
            sides[4, 0].VectCosLin(0, 0, 0, 1, 0, 0); sides[4, 1].VectCosLin(0, 0, 0, 0, 0, 1);
            sides[5, 0].VectCosLin(0, 0, 0, 0, 1, 0); sides[5, 1].VectCosLin(0, 0, 0, 0, 0, 1);
            // Dati delle facce laterali da modificare
            string[] facetAssi = new string[]{ ".12.", ".23.", ".34.", ".14.", ".45.", ".25." };
            // Corners of a unit cube by index. Indexes 1 to 4 are the z=1 corners in the order
            // (0,0), (1,0), (1,1), (0,1), and 5 to 8 are the same order at z=0; index 0 is the
            // origin. Custom pairs read from stInitSideCust are indexes into this array.
            CAD_PNT3D[] pntAssi = new CAD_PNT3D[9];
            pntAssi[0].PntSet(0, 0, 0);
            pntAssi[1].PntSet(0, 0, 1);
            pntAssi[2].PntSet(1, 0, 1);
            pntAssi[3].PntSet(1, 1, 1);
            pntAssi[4].PntSet(0, 1, 1);
            pntAssi[5].PntSet(0, 0, 0);
            pntAssi[6].PntSet(1, 0, 0);
            pntAssi[7].PntSet(1, 1, 0);
            pntAssi[8].PntSet(0, 1, 0);
            // dRotate first records the vertical direction shared by the lateral sides with custom
            // pairs. Later phases reuse it as a mirror distance.
            double dRotate = 0;
            // The orientation check passes unless one of the sides below sets nRit to 0.
            nRit = 1;
            // -1 in both slots of a side means it keeps its default vectors.
            short[,] sidesLav = new short[6,2];
            for(sty = 1; sty <= 6; sty++) {
                // Cleared first, so sides skipped by the continue below also read as "no custom
                // pair".
                sidesLav[sty - 1, 0] = sidesLav[sty - 1, 1] = -1;
                // Custom orientation is read only for valid sides and only when nSty is 1. sSides
                // holds bare digits, so the side digit is searched directly.
                if(sSides.IndexOf(sty.ToString()) < 0 || nSty != 1) continue;
                // The side's own custom string gets the same char 31 to char 15 conversion before
                // its fields are read.
                sTmp = stInitSideCust[sty - 1].Replace((char)31, '\xf');
                // The ".12." field gives the first corner index and the ".23." field the second;
                // both land directly in sidesLav.
                CadStr.SbufToOneField(sTmp, ".12.", "", ref sidesLav[sty - 1, 0]);
                CadStr.SbufToOneField(sTmp, ".23.", "", ref sidesLav[sty - 1, 1]);
                // The pair is rejected if either index is missing, or if its concatenation (e.g.
                // "12") starts the default marker of that side right after its leading dot;
                // IndexOf returns 1 only when the match is at that position.
                if (sidesLav[sty - 1, 0] <= 0 || sidesLav[sty - 1, 1] <= 0 || facetAssi[sty - 1].IndexOf($"{sidesLav[sty - 1, 0]}{sidesLav[sty - 1, 1]}") == 1) {
                    // A rejected pair leaves the side on its default vectors.
                    sidesLav[sty - 1, 0] = sidesLav[sty - 1, 1] = -1;
                    }
                else {
                    // The branches pick the third corner of the face so that first-to-second and
                    // first-to-third are its two edges: it is the neighbour of the first corner
                    // that is not the second. Side 1 uses the top corners 1 to 4 and side 2 the
                    // bottom corners 5 to 8. Side 3 uses the y=0 face (1,2,5,6), side 4 the x=1
                    // face (2,3,6,7), side 5 the y=1 face (3,4,7,8) and side 6 the x=0 face
                    // (1,4,5,8).
                    if(sty == 1) {
                        // Example: pair (2,3) takes corner 1. With corners (1,0,1), (1,1,1) and
                        // (0,0,1), the first vector becomes (0,1,0) and the second (-1,0,0).
                        if(sidesLav[sty - 1, 0] == 1) nSideKind = (short)(sidesLav[sty - 1, 1] == 2 ? 4 : 2);
                        else if(sidesLav[sty - 1, 0] == 2) nSideKind = (short)(sidesLav[sty - 1, 1] == 3 ? 1 : 3);
                        else if(sidesLav[sty - 1, 0] == 3) nSideKind = (short)(sidesLav[sty - 1, 1] == 4 ? 2 : 4);
                        else if(sidesLav[sty - 1, 0] == 4) nSideKind = (short)(sidesLav[sty - 1, 1] == 1 ? 3 : 1);
                        }
                    else if(sty == 2) {
                        // Same cyclic rule on the bottom square: for example pair (6,7) takes
                        // corner 5 and pair (8,5) takes corner 7.
                        if(sidesLav[sty - 1, 0] == 5) nSideKind = (short)(sidesLav[sty - 1, 1] == 6 ? 8 : 6);
                        else if(sidesLav[sty - 1, 0] == 6) nSideKind = (short)(sidesLav[sty - 1, 1] == 7 ? 5 : 7);
                        else if(sidesLav[sty - 1, 0] == 7) nSideKind = (short)(sidesLav[sty - 1, 1] == 8 ? 6 : 8);
                        else if(sidesLav[sty - 1, 0] == 8) nSideKind = (short)(sidesLav[sty - 1, 1] == 5 ? 7 : 5);
                        }
                    else if(sty == 3) {
                        // Example: pair (6,2) takes corner 5, giving vectors (0,0,1) and (-1,0,0).
                        // The second vector has no vertical part, so the vertical check further
                        // down refuses this pair.
                        if(sidesLav[sty - 1, 0] == 5) nSideKind = (short)(sidesLav[sty - 1, 1] == 6 ? 1 : 6);
                        else if(sidesLav[sty - 1, 0] == 6) nSideKind = (short)(sidesLav[sty - 1, 1] == 2 ? 5 : 2);
                        else if(sidesLav[sty - 1, 0] == 2) nSideKind = (short)(sidesLav[sty - 1, 1] == 1 ? 6 : 1);
                        else if(sidesLav[sty - 1, 0] == 1) nSideKind = (short)(sidesLav[sty - 1, 1] == 5 ? 2 : 5);
                        }
                    else if(sty == 4) {
                        // Example: pair (3,2) takes corner 7, giving first vector (0,-1,0) and
                        // second (0,0,-1), which passes the vertical check with cz -1.
                        if(sidesLav[sty - 1, 0] == 6) nSideKind = (short)(sidesLav[sty - 1, 1] == 7 ? 2 : 7);
                        else if(sidesLav[sty - 1, 0] == 7) nSideKind = (short)(sidesLav[sty - 1, 1] == 3 ? 6 : 3);
                        else if(sidesLav[sty - 1, 0] == 3) nSideKind = (short)(sidesLav[sty - 1, 1] == 2 ? 7 : 2);
                        else if(sidesLav[sty - 1, 0] == 2) nSideKind = (short)(sidesLav[sty - 1, 1] == 6 ? 3 : 6);
                        }
                    else if(sty == 5) {
                        // Example: pair (8,7) takes corner 4, giving first vector (1,0,0) and
                        // second (0,0,1), with cz 1.
                        if(sidesLav[sty - 1, 0] == 8) nSideKind = (short)(sidesLav[sty - 1, 1] == 7 ? 4 : 7);
                        else if(sidesLav[sty - 1, 0] == 7) nSideKind = (short)(sidesLav[sty - 1, 1] == 3 ? 8 : 3);
                        else if(sidesLav[sty - 1, 0] == 3) nSideKind = (short)(sidesLav[sty - 1, 1] == 4 ? 7 : 4);
                        else if(sidesLav[sty - 1, 0] == 4) nSideKind = (short)(sidesLav[sty - 1, 1] == 8 ? 3 : 8);
                        }
                    else if(sty == 6) {
                        // Example: pair (8,4) takes corner 5, giving first vector (0,0,1) and
                        // second (0,-1,0); this second edge is horizontal and is refused below.
                        if(sidesLav[sty - 1, 0] == 5) nSideKind = (short)(sidesLav[sty - 1, 1] == 8 ? 1 : 8);
                        else if(sidesLav[sty - 1, 0] == 8) nSideKind = (short)(sidesLav[sty - 1, 1] == 4 ? 5 : 4);
                        else if(sidesLav[sty - 1, 0] == 4) nSideKind = (short)(sidesLav[sty - 1, 1] == 1 ? 8 : 1);
                        else if(sidesLav[sty - 1, 0] == 1) nSideKind = (short)(sidesLav[sty - 1, 1] == 5 ? 4 : 5);
                        }
                    // Both vectors are rebuilt from the chosen corners, replacing the defaults set
                    // above.
                    sides[sty - 1, 0].VectCosLin(pntAssi[sidesLav[sty - 1, 0]], pntAssi[sidesLav[sty - 1, 1]]);
                    sides[sty - 1, 1].VectCosLin(pntAssi[sidesLav[sty - 1, 0]], pntAssi[nSideKind]);
                    //
                    if (sty == 2 && sSides.IndexOf(".234.") >= 0) {
                        // For side 2 under this condition, both its vectors must equal side 1's
                        // within 0.001 or the whole check fails. Side 2 then skips the vertical
                        // test.
                        if(!sides[sty - 1, 0].VectEQVect(sides[sty - 2, 0], 0.001)) {
                            nRit = 0;
                            break;
                            }
                        if(!sides[sty - 1, 1].VectEQVect(sides[sty - 2, 1], 0.001)) {
                            nRit = 0;
                            break;
                            }
                        continue;
                        }
                    // Angolo di rotazione orizzontale sup/inf
                    if(sty <= 2) continue;
                    // Sides 3 to 6 need a mostly vertical second vector. Corner-based vectors have
                    // cz of -1, 0 or 1, so this refuses any lateral pair whose second edge is
                    // horizontal.
                    if(Math.Abs(sides[sty - 1, 1].cz) < 0.5) {
                        nRit = 0;
                        break;
                        }
                    // The first lateral side with a custom pair stores its cz, and a later side
                    // with the opposite sign fails. Example: side 4 with pair (3,2) gets cz -1 and
                    // side 5 with pair (8,7) gets cz 1. Their product is -1, which is below -0.5,
                    // so nRit becomes 0.
                    if(Math.Abs(dRotate) < 0.1) dRotate = sides[sty - 1, 1].cz;
                    else if(dRotate * sides[sty - 1, 1].cz < -0.5) {
                        nRit = 0;
                        break;
                        }
                    }
                }
            facetAssi = null;
            pntAssi = null;
            // Errore di controllo dei dati delle facce laterali da modificare
            if(nRit == 0) return -48;
            // Solo valutazione dati
            if(initPezzo.IsPiece == 0) return 0;
            // Verifico se tutti i lati sono chiusi
            SidesNumbers(ref sty, ref nCode);
            // SidesNumbers fills sty and nCode. A positive value in either refuses the command
            // with -48.
            if(sty > 0 || nCode > 0) {
                return -48;
                }
            // Ricavo lato attivo
            bool bMultiLav = false;
            string sLav1 = "";
            string sLav2 = "";
            // ListLavsSides returns two marker lists, and a positive result switches on multi-lav
            // handling. sLav1 is then searched for ".N." markers of one side and ".NM." markers of
            // a side pair.
            if(((IPieceSide)pezzo).ListLavsSides(out sLav1, out sLav2) > 0) {
                bMultiLav = true;
                }
            // Cerco il lato sul quale memorizzare le Lav di esecuzione (X/Y/Z=123/314/143)
            short sideFictitious = 0;
            // sideFictitious is 1 for the Y mirror and the Y turn and 0 for the other commands. It
            // selects which lateral pair is exchanged: 4 and 6 for 0, 3 and 5 for 1.
            if(nIdCmd == CAD_PIECE_TOOL.PIECE_MIRROR_Y || nIdCmd == CAD_PIECE_TOOL.PIECE_TURN_Y) sideFictitious = 1;
            //
            int nPoints = 0;
            int nArcs = 0;
            nRit = 1;
            // With all six sides valid, every side has its counterpart and the whole check is
            // skipped, whatever the command.
            if(sSides.Length != 6) {
                if(nIdCmd == CAD_PIECE_TOOL.PIECE_ROTATE) {
                    // Rotation moves side 3 onto 4, 4 onto 5, 5 onto 6 and 6 onto 3, so a present
                    // side whose successor is missing must be empty. Example: with sSides "12345",
                    // the pairs 3-4 and 4-5 are complete, but 5 lacks 6. Side 5 is counted, and
                    // any lav on it sets nRit to 0 with nSideKind 5.
                    if(sSides.IndexOf('3') < 0 || sSides.IndexOf('4') < 0 || sSides.IndexOf('5') < 0 || sSides.IndexOf('6') < 0) {
                        if(sSides.IndexOf('3') >= 0 && sSides.IndexOf('4') < 0) {
                            nSideKind = 3;
                            LavsCount(nSideKind, ref nPoints, ref nArcs);
                            // LavsCount puts the side's lav count in nPoints (nArcs is filled
                            // too), and any lav blocks the command.
                            if(nPoints > 0) {
                                nRit = 0;
                                }
                            else if(bMultiLav && sLav1.IndexOf(".34.") >= 0) {
                                // Even with no lav counted, a multi-lav list holding the pair
                                // marker blocks the command. nSideKind is then 0, pointing at the
                                // list rather than at a side.
                                nSideKind = 0;
                                nRit = 0;
                                }
                            }
                        if(nRit != 0 && sSides.IndexOf('4') >= 0 && sSides.IndexOf('5') < 0) {
                            nSideKind = 4;
                            LavsCount(nSideKind, ref nPoints, ref nArcs);
                            if(nPoints > 0) {
                                nRit = 0;
                                }
                            else if(bMultiLav && sLav1.IndexOf(".45.") >= 0) {
                                nSideKind = 0;
                                nRit = 0;
                                }
                            }
                        if(nRit != 0 && sSides.IndexOf('5') >= 0 && sSides.IndexOf('6') < 0) {
                            nSideKind = 5;
                            LavsCount(nSideKind, ref nPoints, ref nArcs);
                            if(nPoints > 0) {
                                nRit = 0;
                                }
                            else if(bMultiLav && sLav1.IndexOf(".56.") >= 0) {
                                nSideKind = 0;
                                nRit = 0;
                                }
                            }
                        if(nRit != 0 && sSides.IndexOf('6') >= 0 && sSides.IndexOf('3') < 0) {
                            nSideKind = 6;
                            LavsCount(nSideKind, ref nPoints, ref nArcs);
                            if(nPoints > 0) {
                                nRit = 0;
                                }
                            else if(bMultiLav && sLav1.IndexOf(".63.") >= 0) {
                                nSideKind = 0;
                                nRit = 0;
                                }
                            }
                        }
                    }
                else if(nIdCmd == CAD_PIECE_TOOL.PIECE_MIRROR_X || nIdCmd == CAD_PIECE_TOOL.PIECE_MIRROR_Y) {
                    // When both sides of the pair to be exchanged exist, nothing needs checking.
                    if(sideFictitious == 0 && sSides.IndexOf('4') >= 0 && sSides.IndexOf('6') >= 0 ||
                        sideFictitious == 1 && sSides.IndexOf('3') >= 0 && sSides.IndexOf('5') >= 0) {
                        }
                    else {
                        // Otherwise the X mirror needs sides 4 and 6 empty, tested in that order,
                        // and the multi-lav list must not contain ".45." or ".56.".
                        if(sideFictitious == 0) {
                            nSideKind = 4;
                            LavsCount(nSideKind, ref nPoints, ref nArcs);
                            if(nPoints > 0) {
                                nRit = 0;
                                }
                            else {
                                nSideKind = 6;
                                LavsCount(nSideKind, ref nPoints, ref nArcs);
                                if(nPoints > 0) {
                                    nRit = 0;
                                    }
                                else if(bMultiLav && (sLav1.IndexOf(".45.") >= 0 || sLav1.IndexOf(".56.") >= 0)) {
                                    nSideKind = 0;
                                    nRit = 0;
                                    }
                                }
                            }
                        else {
                            // The Y mirror applies the same test to sides 3 and 5, with the
                            // markers ".34." and ".54.".
                            nSideKind = 3;
                            LavsCount(nSideKind, ref nPoints, ref nArcs);
                            if(nPoints > 0) {
                                nRit = 0;
                                }
                            else {
                                nSideKind = 5;
                                LavsCount(nSideKind, ref nPoints, ref nArcs);
                                if(nPoints > 0) {
                                    nRit = 0;
                                    }
                                else if(bMultiLav && (sLav1.IndexOf(".34.") >= 0 || sLav1.IndexOf(".54.") >= 0)) {
                                    nSideKind = 0;
                                    nRit = 0;
                                    }
                                }
                            }
                        }
                    }
                else if(nIdCmd == CAD_PIECE_TOOL.PIECE_TURN_X || nIdCmd == CAD_PIECE_TOOL.PIECE_TURN_Y) {
                    // Turning exchanges sides 1 and 2 together with a lateral pair. The block runs
                    // when side 1 or 2 is missing, or when the lateral pair for sideFictitious is
                    // incomplete.
                    if(sSides.IndexOf('1') < 0 || sSides.IndexOf('2') < 0 ||
                        (sideFictitious != 0 || sSides.IndexOf('4') < 0 || sSides.IndexOf('6') < 0) &&
                        (sideFictitious != 1 || sSides.IndexOf('3') < 0 || sSides.IndexOf('5') < 0)) {
                        // When the top or bottom is missing, sides 1 and 2 must both be empty, and
                        // ".23." and ".53." must not be in the multi-lav list.
                        if(sSides.IndexOf('1') < 0 || sSides.IndexOf('2') < 0) {
                            nSideKind = 1;
                            LavsCount(nSideKind, ref nPoints, ref nArcs);
                            if(nPoints > 0) {
                                nRit = 0;
                                }
                            else {
                                nSideKind = 2;
                                LavsCount(nSideKind, ref nPoints, ref nArcs);
                                if(nPoints > 0) {
                                    nRit = 0;
                                    }
                                else if(bMultiLav && (sLav1.IndexOf(".23.") >= 0 || sLav1.IndexOf(".53.") >= 0)) {
                                    nSideKind = 0;
                                    nRit = 0;
                                    }
                                }
                            }
                        // If nothing has failed yet, an incomplete lateral pair for sideFictitious
                        // gets the same empty test.
                        if(nRit != 0 && sideFictitious == 0) {
                            if(sSides.IndexOf('4') < 0 || sSides.IndexOf('6') < 0) {
                                nSideKind = 4;
                                LavsCount(nSideKind, ref nPoints, ref nArcs);
                                if(nPoints > 0) {
                                    nRit = 0;
                                    }
                                else {
                                    nSideKind = 6;
                                    LavsCount(nSideKind, ref nPoints, ref nArcs);
                                    if(nPoints > 0) {
                                        nRit = 0;
                                        }
                                    else if(bMultiLav && (sLav1.IndexOf(".45.") >= 0 || sLav1.IndexOf(".56.") >= 0)) {
                                        nSideKind = 0;
                                        nRit = 0;
                                        }
                                    }
                                }
                            }
                        else if(nRit != 0) {
                            if(sSides.IndexOf('3') < 0 || sSides.IndexOf('5') < 0) {
                                nSideKind = 3;
                                LavsCount(nSideKind, ref nPoints, ref nArcs);
                                if(nPoints > 0) {
                                    nRit = 0;
                                    }
                                else {
                                    nSideKind = 5;
                                    LavsCount(nSideKind, ref nPoints, ref nArcs);
                                    if(nPoints > 0) {
                                        nRit = 0;
                                        }
                                    else if(bMultiLav && (sLav1.IndexOf(".34.") >= 0 || sLav1.IndexOf(".54.") >= 0)) {
                                        nSideKind = 0;
                                        nRit = 0;
                                        }
                                    }
                                }
                            }
                        }
                    }
                else return -16;
                }
            // A blocking side is reported through nSideError before -26 is returned.
            if(nRit == 0) {
                nSideError = nSideKind;
                return -26;
                }
            // In test mode every check has passed and nothing has been changed.
            if(bTest) return 0;
            // DA QUI IN POI SOLO ESECUZIONE
            string sTempFile = CadUtily.GetTempFile("pie", outerCadIni.GetDirTmp());
            string sTempFile2 = CadUtily.GetTempFile("pie", outerCadIni.GetDirTmp());
            // If either temp name could not be created, both are deleted and -5 is returned before
            // any change.
            if(string.IsNullOrEmpty(sTempFile) || string.IsNullOrEmpty(sTempFile2)) {
                CadUtily.EliminaFile(sTempFile); CadUtily.EliminaFile(sTempFile2);
                return -5;
                }
            // Saves the piece before the first modifying call, so every failure path below can
            // restore it from this file.
            TemporaryStore(sTempFile, "");
            ResetUndo = -3;
            // Sblocco tutte le lavorazioni del lato (per eseguire le modifiche)
            string sData = string.Empty;
            string sLavSides = string.Empty;
            sTmp = string.Empty;
            string sTypesLavRot = string.Empty;
            string sText2 = string.Empty;
            string sSel = string.Empty;
            CAD_POSLAV nPosLav = 0;
            CAD_SELLAV nTpSel = CAD_SELLAV.ALBLAV_BS;
            short nPieceSide = 0;
            // From here nSideKind stays -1 until a side loop sets it, so an early failure reports
            // no side.
            nSideKind = -1;
            // Blocco lati
            sLavSides = @"LAV" + CAD_FNZTOOL.FNZ_BLKPOLAV.ToString() + @"SIDE" + ((int)nTpSel).ToString();
            // The command text is "LAV", the FNZ_BLKPOLAV value, "SIDE" and the numeric selection
            // type, and PieceFunction applies it with FNZ_REPPAR. Its result in nRit is reset to 0
            // further down, so it does not stop the run.
            nRit = PieceFunction(CAD_FNZTOOL.FNZ_REPPAR, sLavSides, 1, nPieceSide, string.Empty, ref sData);
            // If this second save produced no file, the piece is restored from the first save,
            // that file is deleted, and -7 is returned.
            TemporaryStore(sTempFile2, "");
            if(!File.Exists(sTempFile2)) {
                TemporaryRecover(sTempFile, CAD_FNZTOOL.FNZ_CREPIECE.ToString());
                CadUtily.EliminaFile(sTempFile);
                return -7;
                }
            //
            PieceOneLav oLav = new PieceOneLav();
            // oLav and oPar are reused for every lav and parameter read below. oPar.Id has to be
            // set before each GetParLav call.
            PieceOnePar oPar = new PieceOnePar();
            bool bMirrored = false;
            bool bMirrorFull = false;
            double dVal = 0, dVal2 = 0, dVal3 = 0;
            // stVal8020 and stVal8021 carry the texts of the parameter pair being rewritten;
            // several blocks reuse them for other ids.
            string stVal8020 = "", stVal8021 = "";
            bool bMirrorX = false;
            bool bMirrorY = false;
            bool bDataRot90In = false;
            bool bDataRot90Out = false;
            bool bDataMove = false;
            bool bRotate90In = false;
            bool bRotate90Out = false;
            string sText = "";
            string sLavData = "";
            string sSelData = "";
            // nRit restarts at 0. From here 0 means success, and any nonzero code ends the side
            // loops and triggers the rollback.
            nRit = 0;
            double[] dims = new double[3];
            double dCoordX = 0;
            double dCoordY = 0;
            short nTi = 0;
            // GetDims fills nTi and three sizes. dims[0] and dims[1] are the plan sizes that
            // rotation exchanges, and dims[2] is the size that turns use for DH.
            GetDims(ref nTi, ref dims[0], ref dims[1], ref dims[2]);
            //
            short dec = 5;
            short nAxis = 0;
            // sideTmp[n] is the side that side n becomes after the command; index 0 is unused and
            // the map starts as the identity. The multi-lav passes use it to look up ".N." markers
            // in sLav1.
            short[] sideTmp = new short[7];
            for(nCode = 1; nCode <= 6; nCode++) sideTmp[nCode] = nCode;
            bool bWrkChg = false;
            // nCf and nCf2 hold the two ids of each lateral parameter pair in the rotation
            // rewrite.
            int nCf = 0;
            int nCf2 = 0;
            // nCh, nCi and nCj receive IsSubMcrName's results. A lav with nCh above 0 or nCj above
            // 1 is treated as a sub-macro lav.
            short nCh = 0;
            short nCi = 0;
            short nCj = 0;
            CAD_PNT2D pnt1 = new CAD_PNT2D();
            // These points are used only by the rotation's direction test on lateral sides.
            CAD_PNT2D pnt2 = new CAD_PNT2D();
            // ROTATE
            if(nIdCmd == CAD_PIECE_TOOL.PIECE_ROTATE) {
                // Rotation map: 3 becomes 4, 4 becomes 5, 5 becomes 6 and 6 becomes 3, while sides
                // 1 and 2 stay in place.
                sideTmp[3] = 4; sideTmp[4] = 5; sideTmp[5] = 6; sideTmp[6] = 3;
                // Verifico se sono allineate le rotazioni XY
                sLavSides = @"LAV" + (CAD_FNZTOOL.FNZ_ALLSIDE).ToString() + @"SIDE1OLD2OLD3OLD4OLD5OLD6";
                // Applies the FNZ_ALLSIDE command with the side string above, reading the second
                // save file. nCode is not checked.
                nCode = PieceSides(sLavSides, sTempFile2, 0, 0, string.Empty, ref sData);
                if (bMultiLav) {
                    // In multi-lav mode, the per-side lav lists from stLavsCutModify are set back
                    // onto sides 1 to 6 with FNZ_SETPOLAV.
                    sLavSides = @"LAV" + (CAD_FNZTOOL.FNZ_SETPOLAV).ToString() + @"SIDE1FILL" + stLavsCutModify[0] + @"SIDE2FILL" + stLavsCutModify[1] +
                        @"SIDE3FILL" + stLavsCutModify[2] + @"SIDE4FILL" + stLavsCutModify[3] + @"SIDE5FILL" + stLavsCutModify[4] + @"SIDE6FILL" + stLavsCutModify[5];
                    nCode = PieceSides(sLavSides, "", 0, 0, string.Empty, ref sData);
                    }
                // Verifico le dimensioni delle lavorazioni presenti sui lati
                Compute(1, 0, @".ALL.");
                // Pass nside 0 activates sides 1 and 2 one at a time. Pass 1 activates the whole
                // piece (side 0) and adds SIDE= filters, and it runs only in multi-lav mode.
                // Compute on ".ALL." runs first so the lav counts are current.
                for(short nside = 0; nside < 2; nside++) {
                    for(sty = 1; sty <= 2; sty++) {
                        nSideKind = (nside == 0 ? sty : (short)0);
                        // Side 0 in the second pass makes the whole piece active, so every lookup
                        // below then spans all sides.
                        ActiveSideEx(nSideKind, 0);
                        //
                        sText = "";
                        LavsCount(nSideKind, ref nPoints, ref nArcs);
                        // Se il secondo giro reimposto perchè è attivo il pezzo (i=0)
                        if(nside > 0 && sLav1.IndexOf($".{sideTmp[sty]}.") < 0) {
                            // In the second pass a side keeps its count only if sLav1 lists its
                            // mapped side, for example ".1." for side 1.
                            nPoints = 0;
                            }
                        // Se ci sono lav
                        if(nPoints == 0) continue;
                        // Ripristino selezione lav
                        sLavSides = @"LAV" + CAD_FNZTOOL.FNZ_SELPOLAV.ToString() + "TYPE" + ((int)nTpSel).ToString() + "FORCE1";
                        // The selection is forced with type ALBLAV_BS. In pass 1 it is limited by
                        // SIDE= to the current side before the explode.
                        sSel = @"SEL=" + (nside == 0 ? "" : (@"SIDE=" + sty.ToString()));
                        nCode = Tool(CAD_TOOL.TOOL_EXPLODE, sLavSides, "", sSel, string.Empty, ref sData);
                        // Lav da non eseguire
                        LavsCount(nSideKind, ref nPoints, ref nArcs);
                        // Scans the side's lavs, ignoring those with fieldC above 0 or not of type
                        // PIECE_RFINISHED. In pass 1 lavs of other sides are ignored too.
                        for(nArcs = 1; nArcs <= nPoints; nArcs++) {
                            nPosLav = (nArcs == 1 ? CAD_POSLAV.ALBPOS_FIRST : CAD_POSLAV.ALBPOS_NEXT);
                            ActualLav(nPosLav, nArcs, false, ref oLav);
                            if(oLav.fieldC > 0 || oLav.nTipo != enTipoLav.PIECE_RFINISHED) continue;
                            // lato specificato
                            if(nside > 0 && oLav.numSide != sty) continue;
                            //
                            nCode = ((IPieceSide)pezzo).IsSubMcrName(out nCh, out nCi, out nCj);
                            // Sub-macro lavs are not checked with CanModifyLav. Their numProg
                            // values are gathered in sText, for example "12.15.", for selection
                            // and for the parameter rewrite after the tool runs.
                            if(nCh > 0 || nCj > 1) {
                                sText += (oLav.numProg.ToString() + @".");
                                continue;
                                }
                            // CanModifyLav returns flag letters in sText2 and overwrites sSel. An
                            // 'A' without stStarCust in sSel (case-insensitive) stops the rotation
                            // with -220.
                            CanModifyLav(ref sTypesLavRot, ref sText2, ref sSel);
                            if(sText2.IndexOf('A') >= 0 && sSel.IndexOf(CadType.stStarCust, StringComparison.InvariantCultureIgnoreCase) < 0) {
                                nRit = -220;
                                break;
                                }
                            }
                        // The error leaves the side loop, the outer check then ends both passes,
                        // and the rollback follows.
                        if(nRit != 0) break;
                        // The default selection type is used unless sub-macro lavs were found.
                        nTpSel = CAD_SELLAV.ALBLAV_BS;
                        //
                        if(!string.IsNullOrEmpty(sText)) {
                            // When sub-macro lavs exist, SelectLav is called with their list and
                            // the tool below works with selection type ALBLAV_SEL.
                            SelectLav(1);
                            sLavData = "";
                            sSelData = "";
                            SelectLav(sText, 0, 1, 1, 0, ref sLavData, ref sSelData);
                            nTpSel = CAD_SELLAV.ALBLAV_SEL;
                            }
                        // Centratura del pezzo (sposto lav = traslo i parametri delle lav)
                        sLavSides = @"LAV" + CAD_FNZTOOL.FNZ_SELPOLAV.ToString() + "TYPE" + ((int)nTpSel).ToString() + "FORCE1";
                        // DD and DW are half of the two plan sizes: dims 1000 by 600 give DD 500
                        // and DW 300.
                        sTmp = @"DD=" + CadType.FormattaQuota(dims[0] * 0.5, dec, '.') + (@"|DW=" + CadType.FormattaQuota(dims[1] * 0.5, dec, '.'));
                        // Verifico se lavorare il lato corrente o il lato fittizio
                        nAxis = 1;
                        // nAxis 1 keeps REVERSE false. With custom orientation, GeoWiseThreePti on
                        // the origin and the side's two plan vectors sets nAxis, and any result
                        // other than 1 writes REVERSE as VERO.
                        if(nSty == 1) {
                            CadGeo.GeoWiseThreePti(0, 0,
                                sides[sty - 1, 0].cx, sides[sty - 1, 0].cy, sides[sty - 1, 1].cx, sides[sty - 1, 1].cy, ref nAxis);
                            }
                        sTmp += (@"|REVERSE=" + (nAxis == 1 ? enTrueFalse.FALSO : enTrueFalse.VERO));
                        //
                        if(nside > 0) sTmp += (@"|SIDE=" + sty.ToString());
                        // Rotation of the selected lavs with the centre and REVERSE built above,
                        // and with the SIDE filter in pass 1.
                        nCode = Tool(CAD_TOOL.TOOL_RUOTA, sLavSides, "", sTmp, string.Empty, ref sData);
                        //
                        // Spostamento lav
                        dCoordX = (dims[1] - dims[0]) * 0.5;
                        dCoordY = (dims[0] - dims[1]) * 0.5;
                        sLavSides = @"LAV" + CAD_FNZTOOL.FNZ_SELPOLAV.ToString() + "TYPE" + ((int)nTpSel).ToString() + "FORCE1";
                        sTmp = @"X=" + CadType.FormattaQuota(dCoordX, dec, '.') + (@"|Y=" + CadType.FormattaQuota(dCoordY, dec, '.'));
                        if(nside > 0) {
                            sTmp += (@"|SIDE=" + sty.ToString());
                            }
                        // Eseguo il comando
                        nCode = Tool(CAD_TOOL.TOOL_TRASLA, sLavSides, "", sTmp, string.Empty, ref sData);
                        //
                        // DESELEZIONO LAV
                        SelectLav(0);
                        //
                        // Aggiornamento parametri lav nel pezzo (traslo i parametri delle lav in senso contrario)
                        if(!string.IsNullOrEmpty(sText)) {
                            // Rewrites the sub-macro lavs found earlier. Each one is loaded with
                            // DataFromLav into sLavData and its values are read with GetParLav.
                            // The changed fields are replaced in sLavData, and the record is
                            // written back with WriteWork when something changed.
                            for(nArcs = 1; nArcs <= nPoints; nArcs++) {
                                nPosLav = (nArcs == 1 ? CAD_POSLAV.ALBPOS_FIRST : CAD_POSLAV.ALBPOS_NEXT);
                                ActualLav(nPosLav, nArcs, false, ref oLav);
                                if(oLav.fieldC > 0 || oLav.nTipo != enTipoLav.PIECE_RFINISHED) continue;
                                // lato specificato
                                if(nside > 0 && oLav.numSide != sty) continue;
                                //
                                nCode = ((IPieceSide)pezzo).IsSubMcrName(out nCh, out nCi, out nCj);
                                // Only sub-macro lavs get this manual rewrite.
                                if(nCh > 0 || nCj > 1) {
                                    DataFromLav(1, ref sLavData, ref sData);
                                    // The flags are reset for each lav so values from the previous
                                    // lav cannot carry over.
                                    bDataRot90In = false;
                                    bDataRot90Out = false;
                                    bDataMove = false;
                                    bRotate90In = false;
                                    bRotate90Out = false;
                                    stVal8020 = "";
                                    stVal8021 = "";
                                    // variabili da modificare
                                    /*8015*/oPar.Id = 8015;
                                    GetParLav(ref oPar);
                                    // 8015 and 8101 above 0.5 mean "mirrored" and "fully
                                    // mirrored".
                                    bMirrored = (oPar.numValue > 0.5);
                                    /*8101*/oPar.Id = 8101;
                                    GetParLav(ref oPar);
                                    bMirrorFull = (oPar.numValue > 0.5);
                                    // Rotazioni
                                    /*8020*/oPar.Id = 8020;
                                    GetParLav(ref oPar);
                                    dVal = oPar.numValue;
                                    // A parameter counts as set only when it has text. Text
                                    // starting with "VAR" also marks it as variable-driven.
                                    if(!string.IsNullOrEmpty(oPar.stData)) {
                                        bDataRot90In = true;
                                        stVal8020 = oPar.stData;
                                        if(oPar.stData.StartsWith(@"VAR")) bRotate90In = true;
                                        }
                                    /*8021*/oPar.Id = 8021;
                                    GetParLav(ref oPar);
                                    dVal2 = oPar.numValue;
                                    if(!string.IsNullOrEmpty(oPar.stData)) {
                                        bDataRot90Out = true;
                                        stVal8021 = oPar.stData;
                                        if(oPar.stData.StartsWith(@"VAR")) bRotate90Out = true;
                                        }
                                    /*8044*/oPar.Id = 8044;
                                    GetParLav(ref oPar);
                                    dVal3 = oPar.numValue;
                                    if(!string.IsNullOrEmpty(oPar.stData)) {
                                        bDataMove = true;
                                        }
                                    /*8103*/oPar.Id = 8103;
                                    GetParLav(ref oPar);
                                    // 8103 and 8104 are the per-axis mirror flags, read as true
                                    // above 0.5.
                                    bMirrorX = (oPar.numValue > 0.5);
                                    /*8104*/oPar.Id = 8104;
                                    GetParLav(ref oPar);
                                    bMirrorY = (oPar.numValue > 0.5);
                                    //
                                    bWrkChg = false;
                                    // A full mirror counts as mirrored and clears the data flags,
                                    // so the else branch below just exchanges the raw 8020 and
                                    // 8021 texts.
                                    if(bMirrorFull) {
                                        bMirrored = true;
                                        bDataRot90In = false;
                                        bDataRot90Out = false;
                                        bRotate90In = false;
                                        bRotate90Out = false;
                                        }
                                    // Mirrored lav with literal coordinates: 8020 takes the 8021
                                    // text and 8021 gets the negated 8020 value. Example: 8020
                                    // "100" and 8021 "40" become 8020 "40" and 8021 -100. A
                                    // missing member of the pair yields an empty text.
                                    if(bMirrored && !bRotate90In && !bRotate90Out && (bDataRot90In || bDataRot90Out)) {
                                        // Lav direzionate
                                        dVal = CadType.CastToDbl(stVal8020, 0);
                                        dVal2 = CadType.CastToDbl(stVal8021, 0);
                                        stVal8020 = (bDataRot90Out ? stVal8021 : "");
                                        stVal8021 = (bDataRot90In ? CadType.FormattaQuota(-dVal, dec, '.') : "");
                                        //
                                        sLavData = CadStr.SbufReplaceField(sLavData, @"X" + 8020.ToString() + @"=", "", stVal8020);
                                        sLavData = CadStr.SbufReplaceField(sLavData, @"X" + 8021.ToString() + @"=", "", stVal8021);
                                        bWrkChg = true;
                                        }
                                    else {
                                        // Otherwise 8020 takes the old 8021 text, and 8021 becomes
                                        // dims[0] minus the 8020 value, with a leading '-' when
                                        // mirrored. Example: dims[0] 1000 and 8020 value 300 give
                                        // 700. If 8020 had no text, 8021 is written with the text
                                        // left in stVal8020.
                                        if(bDataRot90In) {
                                            stVal8020 = (bMirrored ? @"-" : "") + CadType.FormattaQuota(dims[0] - dVal, dec, '.');
                                            }
                                        sLavData = CadStr.SbufReplaceField(sLavData, @"X" + 8020.ToString() + @"=", "", stVal8021);
                                        sLavData = CadStr.SbufReplaceField(sLavData, @"X" + 8021.ToString() + @"=", "", stVal8020);
                                        bWrkChg = true;
                                        }
                                    // Cambio da simmetrico a non simmetrico
                                    if(bMirrorX != bMirrorY) {
                                        // When exactly one axis flag is set, the flags are
                                        // exchanged: 8103 true and 8104 false become 8103 false
                                        // and 8104 true.
                                        sLavData = CadStr.SbufReplaceField(sLavData, @"X" + 8103.ToString() + @"=", "", (bMirrorY ? enTrueFalse.VERO : enTrueFalse.FALSO).ToString());
                                        sLavData = CadStr.SbufReplaceField(sLavData, @"X" + 8104.ToString() + @"=", "", (bMirrorX ? enTrueFalse.VERO : enTrueFalse.FALSO).ToString());
                                        bWrkChg = true;
                                        }
                                    // Parametri 4 allineamenti
                                    bDataRot90In = false;
                                    // The 8121/8122 alignment pair follows the same exchange as
                                    // 8020/8021 in the non-mirrored branch, but only when at least
                                    // one of the two has text.
                                    bDataRot90Out = false;
                                    /*8121*/oPar.Id = 8121;
                                    GetParLav(ref oPar);
                                    dVal = oPar.numValue;
                                    if(!string.IsNullOrEmpty(oPar.stData)) {
                                        bDataRot90In = true;
                                        stVal8020 = oPar.stData;
                                        if(oPar.stData.StartsWith(@"VAR")) bRotate90In = true;
                                        }
                                    /*8122*/oPar.Id = 8122;
                                    GetParLav(ref oPar);
                                    dVal2 = oPar.numValue;
                                    if(!string.IsNullOrEmpty(oPar.stData)) {
                                        bDataRot90Out = true;
                                        stVal8021 = oPar.stData;
                                        if(oPar.stData.StartsWith(@"VAR")) bRotate90Out = true;
                                        }
                                    //
                                    if(bDataRot90In || bDataRot90Out) {
                                        if(bDataRot90In) {
                                            stVal8020 = (bMirrored ? @"-" : "") + CadType.FormattaQuota(dims[0] - dVal, dec, '.');
                                            }
                                        sLavData = CadStr.SbufReplaceField(sLavData, @"X" + 8121.ToString() + @"=", "", stVal8021);
                                        sLavData = CadStr.SbufReplaceField(sLavData, @"X" + 8122.ToString() + @"=", "", stVal8020);
                                        bWrkChg = true;
                                        }
                                    // 4 laterali
                                    nCf = 8023; nCf2 = 8024;
                                    // Two lateral pairs are processed, 8023/8024 and then
                                    // 8026/8027. The first id takes the second's text and the
                                    // second gets the negated first value: 8023 value 15 and 8024
                                    // "25" become 8023 "25" and 8024 -15.
                                    for(nCode = 0; nCode < 2; nCode++) {
                                        bDataRot90In = false;
                                        bDataRot90Out = false;
                                        /*variabili da modificare Y*/oPar.Id = nCf;
                                        GetParLav(ref oPar);
                                        dVal = oPar.numValue;
                                        if(!string.IsNullOrEmpty(oPar.stData)) {
                                            bDataRot90In = true;
                                            stVal8020 = oPar.stData;
                                            }
                                        /*variabili da modificare X*/oPar.Id = nCf2;
                                        GetParLav(ref oPar);
                                        dVal2 = oPar.numValue;
                                        if(!string.IsNullOrEmpty(oPar.stData)) {
                                            bDataRot90Out = true;
                                            stVal8021 = oPar.stData;
                                            }
                                        if(bDataRot90In || bDataRot90Out) {
                                            if(bDataRot90In) {
                                                stVal8020 = CadType.FormattaQuota(-dVal, dec, '.');
                                                }
                                            sLavData = CadStr.SbufReplaceField(sLavData, @"X" + nCf.ToString() + @"=", "", stVal8021);
                                            sLavData = CadStr.SbufReplaceField(sLavData, @"X" + nCf2.ToString() + @"=", "", stVal8020);
                                            bWrkChg = true;
                                            }
                                        // Switches to the second pair for the next round of the
                                        // loop.
                                        nCf = 8026; nCf2 = 8027;
                                        }
                                    // Aggiorno parametri
                                    if(bWrkChg) {
                                        // The edited record is written back to the current lav.
                                        nCode = ((IPieceEdit)pezzo).WriteWork(sLavData, "", "", (short)1);
                                        }
                                    }
                                }
                            }
                        }
                    // After the first pass the loop stops unless the piece is multi-lav; any error
                    // code also stops it.
                    if(nRit != 0 || !bMultiLav) break;
                    }
                // Ripristino il pezzo eseguendo anche il cambio di lavorazione
                if(nRit == 0) {
                    // Lateral phase, run only after the top/bottom phase succeeded. Each selected
                    // lateral side is mirrored across X with SPECULA_X.
                    for(short nside = 0; nside < 2; nside++) {
                        for(sty = 3; sty <= 6; sty++) {
                            // With the default orientation, only sides 4 and 6 are processed here.
                            if(nSty != 1 && sty != 4 && sty != 6) continue;
                            // With custom orientation, the first vector of the side this one moves
                            // onto (sideTmp) is rotated by -90 through PntRotate. If it still
                            // points the same way as this side's first vector (product above 0.2
                            // on the dominant axis), the side is skipped. dRotate is passed by ref
                            // there and is reassigned before use.
                            if(nSty == 1) {
                                // Verifico se è direzionata
                                pnt1.PntReset();
                                pnt2.PntSet(sides[sideTmp[sty] - 1, 0].cx, sides[sideTmp[sty] - 1, 0].cy);
                                CadPnt.PntRotate(0, pnt2, pnt1, 1, -90, ref pnt2, ref dRotate);
                                if(Math.Abs(sides[sty - 1, 0].cx) > 0.2) {
                                    if(pnt2.x * sides[sty - 1, 0].cx > 0.2) continue;
                                    }
                                else if(pnt2.y * sides[sty - 1, 0].cy > 0.2) continue;
                                }
                            //
                            nSideKind = (nside == 0 ? sty : (short)0);
                            ActiveSideEx(nSideKind, 0);
                            LavsCount(nSideKind, ref nPoints, ref nArcs);
                            // Se il secondo giro reimposto perchè è attivo il pezzo (i=0)
                            if(nside > 0 && sLav1.IndexOf($".{sideTmp[sty]}.") < 0) {
                                // Same multi-lav marker filter as in the top/bottom phase.
                                nPoints = 0;
                                }
                            if(nPoints != 0) {
                                // Impongo la selezione comunque
                                nTpSel = CAD_SELLAV.ALBLAV_BS;
                                sLavSides = @"LAV" + (CAD_FNZTOOL.FNZ_SELPOLAV).ToString() + "TYPE" + ((int)nTpSel).ToString() + "FORCE1";
                                sSel = @"SEL=" + (nside == 0 ? "" : (@"SIDE=" + sty.ToString()));
                                // Explodes the forced selection so the lavs are counted again
                                // afterwards.
                                nCode = Tool(CAD_TOOL.TOOL_EXPLODE, sLavSides, "", sSel, string.Empty, ref sData);
                                sText = "";
                                // Lav da non eseguire
                                LavsCount(nSideKind, ref nPoints, ref nArcs);
                                for(nArcs = 1; nArcs <= nPoints; nArcs++) {
                                    nPosLav = (nArcs == 1 ? CAD_POSLAV.ALBPOS_FIRST : CAD_POSLAV.ALBPOS_NEXT);
                                    ActualLav(nPosLav, nArcs, false, ref oLav);
                                    if(oLav.fieldC > 0 || oLav.nTipo != enTipoLav.PIECE_RFINISHED) continue;
                                    // lato specificato
                                    if(nside > 0 && oLav.numSide != sty) continue;
                                    //
                                    nCode = ((IPieceSide)pezzo).IsSubMcrName(out nCh, out nCi, out nCj);
                                    if(nCh > 0 || nCj > 1) {
                                        sText += (oLav.numProg.ToString() + @".");
                                        continue;
                                        }
                                    CanModifyLav(ref sTypesLavRot, ref sText2, ref sSel);
                                    // Any 'X' flag from CanModifyLav stops the command with -222.
                                    if(sText2.IndexOf('X') >= 0) {
                                        nRit = -222;
                                        break;
                                        }
                                    }
                                if(nRit != 0) break;
                                //
                                nTpSel = CAD_SELLAV.ALBLAV_BS;
                                if(!string.IsNullOrEmpty(sText)) {
                                    SelectLav(1);
                                    sLavData = "";
                                    sSelData = "";
                                    SelectLav(sText, 0, 1, 1, 0, ref sLavData, ref sSelData);
                                    nTpSel = CAD_SELLAV.ALBLAV_SEL;
                                    }
                                //
                                dRotate = (sty == 4 || sty == 6 ? dims[0] : dims[1]);
                                // The mirror distance is dims[0] for sides 4 and 6 and dims[1] for
                                // sides 3 and 5. DD is half of it, so 1000 gives DD 500.
                                sLavSides = @"LAV" + CAD_FNZTOOL.FNZ_SELPOLAV.ToString() + "TYPE" + ((int)nTpSel).ToString() + "FORCE1";
                                sTmp = @"DD=" + CadType.FormattaQuota(dRotate * 0.5, dec, '.');
                                if(nside > 0) sTmp += (@"|SIDE=" + sty.ToString());
                                // Mirrors the selected lavs across X about DD, limited to the side
                                // in pass 1.
                                nCode = Tool(CAD_TOOL.TOOL_SPECULA_X, sLavSides, "", sTmp, string.Empty, ref sData);
                                //
                                // DESELEZIONO LAV
                                SelectLav(0);
                                // Aggiornamento parametri lav nel pezzo (traslo i parametri delle lav in senso contrario)
                                if(!string.IsNullOrEmpty(sText)) {
                                    for(nArcs = 1; nArcs <= nPoints; nArcs++) {
                                        nPosLav = (nArcs == 1 ? CAD_POSLAV.ALBPOS_FIRST : CAD_POSLAV.ALBPOS_NEXT);
                                        ActualLav(nPosLav, nArcs, false, ref oLav);
                                        if(oLav.fieldC > 0 || oLav.nTipo != enTipoLav.PIECE_RFINISHED) continue;
                                        // lato specificato
                                        if(nside > 0 && oLav.numSide != sty) continue;
                                        //
                                        nCode = ((IPieceSide)pezzo).IsSubMcrName(out nCh, out nCi, out nCj);
                                        if(nCh > 0 || nCj > 1) {
                                            DataFromLav(1, ref sLavData, ref sData);
                                            bWrkChg = false;
                                            bDataRot90In = false;
                                            bRotate90In = false;
                                            stVal8020 = "";
                                            stVal8021 = "";
                                            // variabili da modificare
                                            /*8015*/oPar.Id = 8015;
                                            GetParLav(ref oPar);
                                            bMirrored = (oPar.numValue > 0.5);
                                            /*8101*/oPar.Id = 8101;
                                            GetParLav(ref oPar);
                                            bMirrorFull = (oPar.numValue > 0.5);
                                            /*8020*/oPar.Id = 8020;
                                            GetParLav(ref oPar);
                                            dVal = oPar.numValue;
                                            if(!string.IsNullOrEmpty(oPar.stData)) {
                                                bDataRot90In = true;
                                                stVal8020 = oPar.stData;
                                                if(oPar.stData.StartsWith(@"VAR")) bRotate90In = true;
                                                }
                                            if(bMirrorFull) {
                                                bMirrored = true;
                                                bDataRot90In = false;
                                                bRotate90In = false;
                                                }
                                            if(bDataRot90In) {
                                                // 8020 becomes the distance minus its value,
                                                // prefixed with '-' when mirrored: distance 1000 and
                                                // value 250 give 750. A full mirror skips this.
                                                stVal8020 = (bMirrored ? @"-" : "") + CadType.FormattaQuota(dRotate - dVal, dec, '.');
                                                sLavData = CadStr.SbufReplaceField(sLavData, @"X" + 8020.ToString() + @"=", "", stVal8020);
                                                bWrkChg = true;
                                                }
                                            // Parametri 4 allineamenti
                                            /*8121*/oPar.Id = 8121;
                                            GetParLav(ref oPar);
                                            dVal = oPar.numValue;
                                            if(!string.IsNullOrEmpty(oPar.stData)) {
                                                // 8121 gets the same change whenever it has text,
                                                // full mirror included.
                                                stVal8020 = (bMirrored ? @"-" : "") + CadType.FormattaQuota(dRotate - dVal, dec, '.');
                                                sLavData = CadStr.SbufReplaceField(sLavData, @"X" + 8121.ToString() + @"=", "", stVal8020);
                                                bWrkChg = true;
                                                }
                                            // 4 laterali e mirror fittizio
                                            oPar.Id = 8023;
                                            // Loops over 8023, 8026 and 8045, negating each one
                                            // that has text; 12 becomes -12. The id chain moves
                                            // 8023 to 8026 and any other id to 8045.
                                            for(nCode = 0; nCode < 3; nCode++) {
                                                GetParLav(ref oPar);
                                                dVal = oPar.numValue;
                                                if(!string.IsNullOrEmpty(oPar.stData)) {
                                                    stVal8020 = CadType.FormattaQuota(-oPar.numValue, dec, '.');
                                                    sLavData = CadStr.SbufReplaceField(sLavData, @"X" + oPar.Id.ToString() + @"=", "", stVal8020);
                                                    bWrkChg = true;
                                                    }
                                                oPar.Id = (oPar.Id == 8023 ? 8026 : 8045);
                                                }
                                            /*8137*/oPar.Id = 8137;
                                            GetParLav(ref oPar);
                                            nAxis = (short)oPar.numValue;
                                            // If 8137 is 1, 8196 is flipped: 1 becomes 0 and any
                                            // other value becomes 1. nAxis serves only as scratch
                                            // here.
                                            if(nAxis == 1) {
                                                /*8196*/oPar.Id = 8196;
                                                GetParLav(ref oPar);
                                                nAxis = (short)oPar.numValue;
                                                nAxis = (short)(nAxis == 1 ? 0 : 1);
                                                sLavData = CadStr.SbufReplaceField(sLavData, @"X" + 8196.ToString() + @"=", "", nAxis.ToString());
                                                bWrkChg = true;
                                                }
                                            // Aggiorno parametri
                                            if(bWrkChg) {
                                                nCode = ((IPieceEdit)pezzo).WriteWork(sLavData, "", "", (short)1);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        if(nRit != 0 || !bMultiLav) break;
                        }
                    // On success the whole piece is reactivated and SetDims stores the plan sizes
                    // exchanged, so 1000 by 600 becomes 600 by 1000.
                    if(nRit == 0) {
                        // Fine
                        ActiveSideEx(-1, 0);
                        SetDims(nTi, dims[1], dims[0], dims[2], "");
                        }
                    }
                }
            else {
                // Verifico se il pezzo è simmetrico rispetto all'asse richiesto
                if(nIdCmd == CAD_PIECE_TOOL.PIECE_MIRROR_X || nIdCmd == CAD_PIECE_TOOL.PIECE_MIRROR_Y) {
                    // The X mirror uses FNZ_SIMXSIDE and exchanges sides 4 and 6; the Y mirror
                    // uses FNZ_SIMYSIDE and exchanges 3 and 5.
                    sLavSides = sideFictitious == 0 ? @"LAV" + CAD_FNZTOOL.FNZ_SIMXSIDE.ToString() : @"LAV" + CAD_FNZTOOL.FNZ_SIMYSIDE.ToString();
                    if(sideFictitious == 0) {
                        sideTmp[4] = 6; sideTmp[6] = 4;
                        }
                    else {
                        sideTmp[3] = 5; sideTmp[5] = 3;
                        }
                    }
                else {
                    // For turns, sides 1 and 2 also trade places. The X turn uses FNZ_SIMYSIDE and
                    // the Y turn FNZ_SIMXSIDE, each with the same lateral exchange as the matching
                    // mirror.
                    sLavSides = sideFictitious == 0 ? @"LAV" + CAD_FNZTOOL.FNZ_SIMYSIDE.ToString() : @"LAV" + CAD_FNZTOOL.FNZ_SIMXSIDE.ToString();
                    sideTmp[1] = 2; sideTmp[2] = 1;
                    if(sideFictitious == 0) {
                        sideTmp[4] = 6; sideTmp[6] = 4;
                        }
                    else {
                        sideTmp[3] = 5; sideTmp[5] = 3;
                        }
                    }
                // nRit takes PieceSides' result here. A nonzero value stops the side loops at
                // their next nRit check and leads to the rollback at the end.
                nRit = PieceSides(sLavSides, sTempFile2, 0, 0, string.Empty, ref sData);
                // Multi-lav pieces also run the matching "2" command, whose result likewise
                // replaces nRit.
                if(bMultiLav) {
                    if(nIdCmd == CAD_PIECE_TOOL.PIECE_MIRROR_X || nIdCmd == CAD_PIECE_TOOL.PIECE_MIRROR_Y) {
                        sLavSides = sideFictitious == 0 ? @"LAV" + CAD_FNZTOOL.FNZ_SIMXSIDE2.ToString() : @"LAV" + CAD_FNZTOOL.FNZ_SIMYSIDE2.ToString();
                        }
                    else {
                        sLavSides = sideFictitious == 0 ? @"LAV" + CAD_FNZTOOL.FNZ_SIMYSIDE2.ToString() : @"LAV" + CAD_FNZTOOL.FNZ_SIMXSIDE2.ToString();
                        }
                    nRit = PieceSides(sLavSides, "", 0, 0, string.Empty, ref sData);
                    }
                // Verifico le dimensioni delle lavorazioni presenti sui lati
                Compute(1, 0, @".ALL.");
                for(short nside = 0; nside < 2; nside++) {
                    for(sty = 1; sty <= 2; sty++) {
                        nSideKind = (nside == 0 ? sty : (short)0);
                        ActiveSideEx(nSideKind, 0);
                        //
                        LavsCount(nSideKind, ref nPoints, ref nArcs);
                        // Se il secondo giro reimposto perchè è attivo il pezzo (i=0)
                        if(nside > 0 && sLav1.IndexOf($".{sideTmp[sty]}.") < 0) {
                            nPoints = 0;
                            }
                        // Se ci sono lav
                        if(nPoints == 0) continue;
                        //
                        nAxis = sideFictitious;
                        // nAxis 0 means mirroring across X, using DD, dims[0], the 'X' flag and
                        // ids 8020, 8121, 8023 and 8026. nAxis 1 means across Y, using DH,
                        // dims[1], the 'Y' flag and ids 8021, 8122, 8024 and 8027. It starts as
                        // sideFictitious and flips when the side's first vector has |cy| above
                        // 0.2.
                        if(Math.Abs(sides[sty - 1, 0].cy) > 0.2) {
                            nAxis = (short)(sideFictitious != 0 ? 0 : 1);
                            }
                        // Ripristino selezione lav
                        nTpSel = CAD_SELLAV.ALBLAV_BS;
                        sLavSides = @"LAV" + CAD_FNZTOOL.FNZ_SELPOLAV.ToString() + "TYPE" + ((int)nTpSel).ToString() + "FORCE1";
                        // The selection text is one of two StringTable entries picked by nAxis,
                        // followed by the SIDE filter in pass 1.
                        sSel = @"SEL=" + (nAxis == 0 ? StringTable.U43RJ2rilf(1350) : StringTable.U43RJ2rilf(1342)) + (nside == 0 ? "" : (@"SIDE=" + sty.ToString()));
                        nCode = Tool(CAD_TOOL.TOOL_EXPLODE, sLavSides, "", sSel, string.Empty, ref sData);
                        // Lav da non eseguire
                        sText = "";
                        LavsCount(nSideKind, ref nPoints, ref nArcs);
                        if(nPoints != 0) {
                            for(nArcs = 1; nArcs <= nPoints; nArcs++) {
                                nPosLav = (nArcs == 1 ? CAD_POSLAV.ALBPOS_FIRST : CAD_POSLAV.ALBPOS_NEXT);
                                ActualLav(nPosLav, nArcs, false, ref oLav);
                                if(oLav.fieldC > 0 || oLav.nTipo != enTipoLav.PIECE_RFINISHED) continue;
                                // lato specificato
                                if(nside > 0 && oLav.numSide != sty) continue;
                                //
                                nCode = ((IPieceSide)pezzo).IsSubMcrName(out nCh, out nCi, out nCj);
                                if(nCh > 0 || nCj > 1) {
                                    sText += (oLav.numProg.ToString() + @".");
                                    continue;
                                    }
                                CanModifyLav(ref sTypesLavRot, ref sText2, ref sSel);
                                // The flag letter for the active axis stops the command: 'X' gives
                                // -222 and 'Y' gives -223.
                                if(sText2.IndexOf(nAxis == 0 ? 'X' : 'Y') >= 0) {
                                    nRit = (short)(nAxis == 0 ? -222 : -223);
                                    break;
                                    }
                                }
                            if(nRit != 0) break;
                            //
                            if(!string.IsNullOrEmpty(sText)) {
                                SelectLav(1);
                                sLavData = "";
                                sSelData = "";
                                SelectLav(sText, 0, 1, 1, 0, ref sLavData, ref sSelData);
                                nTpSel = CAD_SELLAV.ALBLAV_SEL;
                                }
                            sLavSides = @"LAV" + CAD_FNZTOOL.FNZ_SELPOLAV.ToString() + "TYPE" + ((int)nTpSel).ToString() + "FORCE1";
                            // dRotate is half the size on the mirror axis, so mirrored coordinates
                            // become twice dRotate minus the value. Example: size 600 and value
                            // 150 give 450.
                            dRotate = (nAxis == 0 ? dims[0] * 0.5 : dims[1] * 0.5);
                            sTmp = (nAxis == 0 ? @"DD=" : @"DH=") + CadType.FormattaQuota(dRotate, dec, '.');
                            if(nside > 0) sTmp += (@"|SIDE=" + sty.ToString());
                            // SPECULA_X or SPECULA_Y is chosen by nAxis, with the half size as DD
                            // or DH.
                            nCode = Tool(nAxis == 0 ? CAD_TOOL.TOOL_SPECULA_X : CAD_TOOL.TOOL_SPECULA_Y,
                                sLavSides, "", sTmp, string.Empty, ref sData);
                            //
                            // DESELEZIONO LAV
                            SelectLav(0);
                            //
                            // Aggiornamento parametri lav nel pezzo (traslo i parametri delle lav in senso contrario)
                            if(!string.IsNullOrEmpty(sText)) {
                                for(nArcs = 1; nArcs <= nPoints; nArcs++) {
                                    nPosLav = (nArcs == 1 ? CAD_POSLAV.ALBPOS_FIRST : CAD_POSLAV.ALBPOS_NEXT);
                                    ActualLav(nPosLav, nArcs, false, ref oLav);
                                    if(oLav.fieldC > 0 || oLav.nTipo != enTipoLav.PIECE_RFINISHED) continue;
                                    // lato specificato
                                    if(nside > 0 && oLav.numSide != sty) continue;
                                    //
                                    nCode = ((IPieceSide)pezzo).IsSubMcrName(out nCh, out nCi, out nCj);
                                    if(nCh > 0 || nCj > 1) {
                                        DataFromLav(1, ref sLavData, ref sData);
                                        bWrkChg = false;
                                        bDataRot90In = false;
                                        bRotate90In = false;
                                        stVal8020 = "";
                                        stVal8021 = "";
                                        // variabili da modificare
                                        /*8015*/oPar.Id = 8015;
                                        GetParLav(ref oPar);
                                        bMirrored = (oPar.numValue > 0.5);
                                        /*8101*/oPar.Id = 8101;
                                        GetParLav(ref oPar);
                                        bMirrorFull = (oPar.numValue > 0.5);
                                        // Angolo
                                        bDataMove = false;
                                        /*8044*/oPar.Id = 8044;
                                        GetParLav(ref oPar);
                                        dVal3 = oPar.numValue;
                                        if(!string.IsNullOrEmpty(oPar.stData)) {
                                            bDataMove = true;
                                            }
                                        /*8020*/oPar.Id = (nAxis == 0 ? 8020 : 8021);
                                        // The coordinate on the mirror axis is rewritten: 8020 for
                                        // X, 8021 for Y.
                                        GetParLav(ref oPar);
                                        dVal = oPar.numValue;
                                        if(!string.IsNullOrEmpty(oPar.stData)) {
                                            bDataRot90In = true;
                                            stVal8020 = oPar.stData;
                                            if(oPar.stData.StartsWith(@"VAR")) bRotate90In = true;
                                            }
                                        // A full mirror counts as mirrored and leaves this
                                        // coordinate unchanged.
                                        if(bMirrorFull) {
                                            bMirrored = true;
                                            bDataRot90In = false;
                                            bRotate90In = false;
                                            }
                                        if(bDataRot90In) {
                                            stVal8020 = (bMirrored ? @"-" : "") + CadType.FormattaQuota(dRotate * 2 - dVal, dec, '.');
                                            sLavData = CadStr.SbufReplaceField(sLavData, @"X" + oPar.Id.ToString() + @"=", "", stVal8020);
                                            bWrkChg = true;
                                            }
                                        // Parametri 4 allineamenti
                                        /*variabili da modificare*/oPar.Id = (nAxis == 0 ? 8121 : 8122);
                                        GetParLav(ref oPar);
                                        dVal = oPar.numValue;
                                        if(!string.IsNullOrEmpty(oPar.stData)) {
                                            stVal8020 = (bMirrored ? @"-" : "") + CadType.FormattaQuota(dRotate * 2 - dVal, dec, '.');
                                            sLavData = CadStr.SbufReplaceField(sLavData, @"X" + oPar.Id.ToString() + @"=", "", stVal8020);
                                            bWrkChg = true;
                                            }
                                        if(bDataMove) {
                                            // Rotazione
                                            dVal3 = CadGeo.GeoRiduceAngle(0, (nAxis == 0 ? 180 - dVal3 : -dVal3));
                                            stVal8020 = CadType.FormattaQuota(dVal3, dec, '.');
                                            sLavData = CadStr.SbufReplaceField(sLavData, @"X" + 8044.ToString() + @"=", "", stVal8020);
                                            bWrkChg = true;
                                            }
                                        // 4 laterali
                                        oPar.Id = (nAxis == 0 ? 8023 : 8024);
                                        // 8023 and 8026 (X) or 8024 and 8027 (Y) are negated when
                                        // they have text.
                                        for(nCode = 0; nCode < 2; nCode++) {
                                            GetParLav(ref oPar);
                                            if(!string.IsNullOrEmpty(oPar.stData)) {
                                                stVal8020 = CadType.FormattaQuota(-oPar.numValue, dec, '.');
                                                sLavData = CadStr.SbufReplaceField(sLavData, @"X" + oPar.Id.ToString() + @"=", "", stVal8020);
                                                bWrkChg = true;
                                                }
                                            oPar.Id = (nAxis == 0 ? 8026 : 8027);
                                            }
                                        // Mirror fittizio
                                        /*8045*/oPar.Id = 8045;
                                        // 8045 is negated on either axis when it has text.
                                        GetParLav(ref oPar);
                                        if(!string.IsNullOrEmpty(oPar.stData)) {
                                            stVal8020 = CadType.FormattaQuota(-oPar.numValue, dec, '.');
                                            sLavData = CadStr.SbufReplaceField(sLavData, @"X" + oPar.Id.ToString() + @"=", "", stVal8020);
                                            bWrkChg = true;
                                            }
                                        /*8137*/oPar.Id = 8137;
                                        GetParLav(ref oPar);
                                        // Same 8196 toggle as in the rotation, with nCode as
                                        // scratch.
                                        if((int)oPar.numValue == 1) {
                                            /*8196*/oPar.Id = 8196;
                                            GetParLav(ref oPar);
                                            nCode = (short)oPar.numValue;
                                            nCode = (short)(nCode == 1 ? 0 : 1);
                                            sLavData = CadStr.SbufReplaceField(sLavData, @"X" + 8196.ToString() + @"=", "", nCode.ToString());
                                            bWrkChg = true;
                                            }
                                        // Aggiorno parametri
                                        if(bWrkChg) {
                                            nCode = ((IPieceEdit)pezzo).WriteWork(sLavData, "", "", (short)1);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    if(nRit != 0 || !bMultiLav) break;
                    }
                // Ripristino il pezzo eseguendo anche il cambio di lavorazione
                if(nRit == 0) {
                    // Lateral phase for mirror and turn, run only after the top/bottom phase
                    // succeeded.
                    for(short nside = 0; nside < 2; nside++) {
                        for(sty = 3; sty <= 6; sty++) {
                            if(nIdCmd == CAD_PIECE_TOOL.PIECE_MIRROR_X || nIdCmd == CAD_PIECE_TOOL.PIECE_MIRROR_Y) {
                                // For mirrors the distance is dims[0] for the X mirror and dims[1]
                                // for the Y mirror.
                                dRotate = (sideFictitious == 0 ? dims[0] : dims[1]);
                                // With the default orientation, the X mirror works sides 3 and 5
                                // and the Y mirror sides 4 and 6.
                                if(nSty != 1) {
                                    if(sideFictitious == 0 && sty != 3 && sty != 5) continue;
                                    if(sideFictitious == 1 && sty != 4 && sty != 6) continue;
                                    }
                                else if(sideFictitious == 0 && (sty == 4 || sty == 6)) {
                                    // Verifico se è direzionata
                                    nAxis = (short)(sty == 4 ? 6 : 4);
                                    // With custom orientation, the X mirror processes sides 4 and
                                    // 6 as well: it skips them when both sides' first vectors have
                                    // marked Y parts (product above 0.2), and otherwise mirrors
                                    // them with dims[1]. Sides 3 and 5 go on with dims[0].
                                    if(Math.Abs(sides[sty - 1, 0].cy * sides[nAxis - 1, 0].cy) > 0.2) continue;
                                    dRotate = dims[1];
                                    }
                                else if(sideFictitious == 1 && (sty == 3 || sty == 5)) {
                                    // Verifico se è direzionata
                                    nAxis = (short)(sty == 3 ? 5 : 3);
                                    // Y-mirror counterpart: sides 3 and 5 are tested on their X
                                    // parts and use dims[0].
                                    if(Math.Abs(sides[sty - 1, 0].cx * sides[nAxis - 1, 0].cx) > 0.2) continue;
                                    dRotate = dims[0];
                                    }
                                sTmp = @"DD=" + CadType.FormattaQuota(dRotate * 0.5, dec, '.');
                                }
                            else {
                                // Turns: the X turn mirrors sides 4 and 6 and the Y turn sides 3
                                // and 5, both across the height, with DH set to half of dims[2].
                                if(sideFictitious == 0 && sty != 4 && sty != 6 || sideFictitious == 1 && sty != 3 && sty != 5) continue;
                                dRotate = dims[2];
                                sTmp = @"DH=" + CadType.FormattaQuota(dRotate * 0.5, dec, '.');
                                }
                            //
                            nSideKind = (nside == 0 ? sty : (short)0);
                            // Side 0 in the second pass activates the whole piece, as in the
                            // earlier phases.
                            ActiveSideEx(nSideKind, 0);
                            LavsCount(nSideKind, ref nPoints, ref nArcs);
                            // Se il secondo giro reimposto perchè è attivo il pezzo (i=0)
                            if(nside > 0 && sLav1.IndexOf($".{sideTmp[sty]}.") < 0) {
                                nPoints = 0;
                                }
                            if(nPoints != 0) {
                                // Impongo la selezione comunque
                                nTpSel = CAD_SELLAV.ALBLAV_BS;
                                sLavSides = @"LAV" + CAD_FNZTOOL.FNZ_SELPOLAV.ToString() + "TYPE" + ((int)nTpSel).ToString() + "FORCE1";
                                // The selection text is one StringTable entry for mirrors and
                                // another for turns, followed by the SIDE filter in pass 1.
                                sSel = @"SEL=" + (nIdCmd == CAD_PIECE_TOOL.PIECE_MIRROR_X || nIdCmd == CAD_PIECE_TOOL.PIECE_MIRROR_Y ? StringTable.U43RJ2rilf(1350) : StringTable.U43RJ2rilf(1342)) +
                                    (nside == 0 ? "" : (@"SIDE=" + sty.ToString()));
                                nCode = Tool(CAD_TOOL.TOOL_EXPLODE, sLavSides, "", sSel, string.Empty, ref sData);
                                LavsCount(nSideKind, ref nPoints, ref nArcs);
                                sText = "";
                                // Lav da non eseguire
                                for(nArcs = 1; nArcs <= nPoints; nArcs++) {
                                    nPosLav = (nArcs == 1 ? CAD_POSLAV.ALBPOS_FIRST : CAD_POSLAV.ALBPOS_NEXT);
                                    ActualLav(nPosLav, nArcs, false, ref oLav);
                                    if(oLav.fieldC > 0 || oLav.nTipo != enTipoLav.PIECE_RFINISHED) continue;
                                    // lato specificato
                                    if(nside > 0 && oLav.numSide != sty) continue;
                                    //
                                    nCode = ((IPieceSide)pezzo).IsSubMcrName(out nCh, out nCi, out nCj);
                                    if(nCh > 0 || nCj > 1) {
                                        sText += (oLav.numProg.ToString() + @".");
                                        continue;
                                        }
                                    CanModifyLav(ref sTypesLavRot, ref sText2, ref sSel);
                                    // An 'X' flag stops mirrors with -222, and a 'Y' flag stops
                                    // turns with -223.
                                    if(sText2.IndexOf(nIdCmd == CAD_PIECE_TOOL.PIECE_MIRROR_X || nIdCmd == CAD_PIECE_TOOL.PIECE_MIRROR_Y ? 'X' : 'Y') >= 0) {
                                        nRit = (short)(nIdCmd == CAD_PIECE_TOOL.PIECE_MIRROR_X || nIdCmd == CAD_PIECE_TOOL.PIECE_MIRROR_Y ? -222 : -223);
                                        break;
                                        }
                                    }
                                if(nRit != 0) break;
                                //
                                if(!string.IsNullOrEmpty(sText)) {
                                    SelectLav(1);
                                    sLavData = "";
                                    sSelData = "";
                                    SelectLav(sText, 0, 1, 1, 0, ref sLavData, ref sSelData);
                                    nTpSel = CAD_SELLAV.ALBLAV_SEL;
                                    }
                                sLavSides = @"LAV" + CAD_FNZTOOL.FNZ_SELPOLAV.ToString() + "TYPE" + ((int)nTpSel).ToString() + "FORCE1";
                                //
                                if(nside > 0) sTmp += (@"|SIDE=" + sty.ToString());
                                // sTmp is rebuilt at the top of each side iteration, so the SIDE
                                // filter is appended only once.
                                nCode = Tool(nIdCmd == CAD_PIECE_TOOL.PIECE_MIRROR_X || nIdCmd == CAD_PIECE_TOOL.PIECE_MIRROR_Y ? CAD_TOOL.TOOL_SPECULA_X : CAD_TOOL.TOOL_SPECULA_Y,
                                    sLavSides, "", sTmp, string.Empty, ref sData);
                                //
                                // DESELEZIONO LAV
                                SelectLav(0);
                                // Aggiornamento parametri lav del lato (traslo i parametri delle lav in senso contrario)
                                if(!string.IsNullOrEmpty(sText)) {
                                    for(nArcs = 1; nArcs <= nPoints; nArcs++) {
                                        nPosLav = (nArcs == 1 ? CAD_POSLAV.ALBPOS_FIRST : CAD_POSLAV.ALBPOS_NEXT);
                                        ActualLav(nPosLav, nArcs, false, ref oLav);
                                        if(oLav.fieldC > 0 || oLav.nTipo != enTipoLav.PIECE_RFINISHED) continue;
                                        // lato specificato
                                        if(nside > 0 && oLav.numSide != sty) continue;
                                        //
                                        nCode = ((IPieceSide)pezzo).IsSubMcrName(out nCh, out nCi, out nCj);
                                        if(nCh > 0 || nCj > 1) {
                                            DataFromLav(1, ref sLavData, ref sData);
                                            bWrkChg = false;
                                            bDataRot90In = false;
                                            bRotate90In = false;
                                            stVal8020 = "";
                                            stVal8021 = "";
                                            // variabili da modificare
                                            /*8015*/oPar.Id = 8015;
                                            GetParLav(ref oPar);
                                            bMirrored = (oPar.numValue > 0.5);
                                            /*8101*/oPar.Id = 8101;
                                            GetParLav(ref oPar);
                                            bMirrorFull = (oPar.numValue > 0.5);
                                            // Angolo
                                            /*8044*/oPar.Id = 8044;
                                            GetParLav(ref oPar);
                                            dVal3 = oPar.numValue;
                                            if(!string.IsNullOrEmpty(oPar.stData)) {
                                                bDataMove = true;
                                                }
                                            /*8020*/oPar.Id = (nIdCmd == CAD_PIECE_TOOL.PIECE_MIRROR_X || nIdCmd == CAD_PIECE_TOOL.PIECE_MIRROR_Y ? 8020 : 8021);
                                            // Mirrors rewrite 8020 and turns rewrite 8021.
                                            GetParLav(ref oPar);
                                            dVal = oPar.numValue;
                                            if(!string.IsNullOrEmpty(oPar.stData)) {
                                                bDataRot90In = true;
                                                stVal8020 = oPar.stData;
                                                if(oPar.stData.StartsWith(@"VAR")) bRotate90In = true;
                                                }
                                            // A full mirror counts as mirrored and leaves this
                                            // coordinate unchanged.
                                            if(bMirrorFull) {
                                                bMirrored = true;
                                                bDataRot90In = false;
                                                bRotate90In = false;
                                                }
                                            if(bDataRot90In) {
                                                // The coordinate becomes twice dRotate minus its
                                                // value, prefixed with '-' when mirrored.
                                                stVal8020 = (bMirrored ? @"-" : "") + CadType.FormattaQuota(dRotate * 2 - dVal, dec, '.');
                                                sLavData = CadStr.SbufReplaceField(sLavData, @"X" + oPar.Id.ToString() + @"=", "", stVal8020);
                                                bWrkChg = true;
                                                }
                                            if(bDataMove) {
                                                // Rotazione
                                                dVal3 = CadGeo.GeoRiduceAngle(0, (oPar.Id == 8020 ? 180 - dVal3 : -dVal3));
                                                // The angle becomes 180 minus it when the parameter
                                                // was 8020, and its negation otherwise, then is
                                                // reduced and written negated. Example: 30 with 8020
                                                // gives 150, written as -150 if the reduction leaves
                                                // 150 unchanged.
                                                stVal8020 = CadType.FormattaQuota(-dVal3, dec, '.');
                                                sLavData = CadStr.SbufReplaceField(sLavData, @"X" + 8044.ToString() + @"=", "", stVal8020);
                                                bWrkChg = true;
                                                }
                                            /*8121*/oPar.Id = (oPar.Id == 8020 ? 8121 : 8122);
                                            // 8121 follows 8020 and 8122 follows 8021, with the
                                            // same distance rule.
                                            GetParLav(ref oPar);
                                            dVal = oPar.numValue;
                                            if(!string.IsNullOrEmpty(oPar.stData)) {
                                                stVal8020 = (bMirrored ? @"-" : "") + CadType.FormattaQuota(dRotate * 2 - dVal, dec, '.');
                                                sLavData = CadStr.SbufReplaceField(sLavData, @"X" + oPar.Id.ToString() + @"=", "", stVal8020);
                                                bWrkChg = true;
                                                }
                                            /*8137*/oPar.Id = 8137;
                                            GetParLav(ref oPar);
                                            // Same 8196 toggle as in the other phases.
                                            if((int)oPar.numValue == 1) {
                                                /*8196*/oPar.Id = 8196;
                                                GetParLav(ref oPar);
                                                nCode = (short)oPar.numValue;
                                                nCode = (short)(nCode == 1 ? 0 : 1);
                                                sLavData = CadStr.SbufReplaceField(sLavData, @"X" + 8196.ToString() + @"=", "", nCode.ToString());
                                                bWrkChg = true;
                                                }
                                            // Aggiorno parametri
                                            if(bWrkChg) {
                                                nCode = ((IPieceEdit)pezzo).WriteWork(sLavData, "", "", (short)1);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        if(nRit != 0 || !bMultiLav) break;
                        }
                    if(nRit == 0) {
                        // Turns finish by mirroring the remaining lateral pair on both axes with
                        // SPECULA_XY. DD is half of dims[0] for the X turn or dims[1] for the Y
                        // turn, and DH is half of dims[2].
                        if(nIdCmd == CAD_PIECE_TOOL.PIECE_TURN_X || nIdCmd == CAD_PIECE_TOOL.PIECE_TURN_Y) {
                            for(short nside = 0; nside < 2; nside++) {
                                dCoordX = dims[(sideFictitious == 0 ? 0 : 1)] * 0.5;
                                dCoordY = dims[2] * 0.5;
                                sTmp = @"DD=" + CadType.FormattaQuota(dCoordX, dec, '.') + (@"|DH=" + CadType.FormattaQuota(dCoordY, dec, '.'));
                                sty = 0;
                                // Side sequence: 0 becomes 3 and then 5 for the X turn, or 4 and
                                // then 6 for the Y turn, and the next step breaks. The continue
                                // below comes back here to advance.
                                while(sty <= 6) {
                                    if(sty == 0) sty = (sideFictitious == 0 ? (short)3 : (short)4);
                                    else if(sty == 3) sty = 5;
                                    else if(sty == 4) sty = 6;
                                    else break;
                                    nSideKind = (nside == 0 ? sty : (short)0);
                                    ActiveSideEx(nSideKind, 0);
                                    LavsCount(nSideKind, ref nPoints, ref nArcs);
                                    // Se il secondo giro reimposto perchè è attivo il pezzo (i=0)
                                    if(nside > 0 && sLav1.IndexOf($".{sideTmp[sty]}.") < 0) {
                                        nPoints = 0;
                                        }
                                    // Se ci sono lav
                                    if(nPoints <= 0) continue;
                                    // Impongo la selezione comunque
                                    nTpSel = CAD_SELLAV.ALBLAV_BS;
                                    sLavSides = @"LAV" + CAD_FNZTOOL.FNZ_SELPOLAV.ToString() + "TYPE" + ((int)nTpSel).ToString() + "FORCE1";
                                    sSel = @"SEL=" + (nside == 0 ? "" : (@"SIDE=" + sty.ToString()));
                                    nCode = Tool(CAD_TOOL.TOOL_EXPLODE, sLavSides, "", sSel, string.Empty, ref sData);
                                    //
                                    LavsCount(nSideKind, ref nPoints, ref nArcs);
                                    sText = "";
                                    for(nArcs = 1; nArcs <= nPoints; nArcs++) {
                                        nPosLav = (nArcs == 1 ? CAD_POSLAV.ALBPOS_FIRST : CAD_POSLAV.ALBPOS_NEXT);
                                        ActualLav(nPosLav, nArcs, false, ref oLav);
                                        if(oLav.fieldC > 0 || oLav.nTipo != enTipoLav.PIECE_RFINISHED) continue;
                                        // lato specificato
                                        if(nside > 0 && oLav.numSide != sty) continue;
                                        //
                                        nCode = ((IPieceSide)pezzo).IsSubMcrName(out nCh, out nCi, out nCj);
                                        if(nCh > 0 || nCj > 1) {
                                            sText += (oLav.numProg.ToString() + @".");
                                            continue;
                                            }
                                        CanModifyLav(ref sTypesLavRot, ref sText2, ref sSel);
                                        // Either an 'X' or a 'Y' flag stops the turn; when both
                                        // are present, 'X' decides the code.
                                        if(sText2.IndexOf('X') >= 0 || sText2.IndexOf('Y') >= 0) {
                                            nRit = (short)(sText2.IndexOf('X') >= 0 ? -222 : -223);
                                            break;
                                            }
                                        }
                                    if(nRit != 0) break;
                                    //
                                    if(!string.IsNullOrEmpty(sText)) {
                                        SelectLav(1);
                                        sLavData = "";
                                        sSelData = "";
                                        SelectLav(sText, 0, 1, 1, 0, ref sLavData, ref sSelData);
                                        nTpSel = CAD_SELLAV.ALBLAV_SEL;
                                        }
                                    //
                                    sLavSides = @"LAV" + CAD_FNZTOOL.FNZ_SELPOLAV.ToString() + "TYPE" + ((int)nTpSel).ToString() + "FORCE1";
                                    //
                                    string sTmpXY = sTmp + (nside > 0 ? (@"|SIDE=" + sty.ToString()) : "");
                                    // The SIDE filter goes into a copy, so sTmp stays valid for
                                    // the second side.
                                    nCode = Tool(CAD_TOOL.TOOL_SPECULA_XY, sLavSides, "", sTmpXY, string.Empty, ref sData);
                                    //
                                    // DESELEZIONO LAV
                                    SelectLav(0);
                                    // Aggiornamento parametri lav del lato (traslo i parametri delle lav in senso contrario)
                                    if(!string.IsNullOrEmpty(sText)) {
                                        for(nArcs = 1; nArcs <= nPoints; nArcs++) {
                                            nPosLav = (nArcs == 1 ? CAD_POSLAV.ALBPOS_FIRST : CAD_POSLAV.ALBPOS_NEXT);
                                            ActualLav(nPosLav, nArcs, false, ref oLav);
                                            if(oLav.fieldC > 0 || oLav.nTipo != enTipoLav.PIECE_RFINISHED) continue;
                                            // lato specificato
                                            if(nside > 0 && oLav.numSide != sty) continue;
                                            //
                                            nCode = ((IPieceSide)pezzo).IsSubMcrName(out nCh, out nCi, out nCj);
                                            if(nCh > 0 || nCj > 1) {
                                                DataFromLav(1, ref sLavData, ref sData);
                                                bWrkChg = false;
                                                bDataRot90In = false;
                                                bRotate90In = false;
                                                stVal8020 = "";
                                                stVal8021 = "";
                                                // variabili da modificare
                                                /*8015*/oPar.Id = 8015;
                                                GetParLav(ref oPar);
                                                bMirrored = (oPar.numValue > 0.5);
                                                /*8101*/oPar.Id = 8101;
                                                GetParLav(ref oPar);
                                                bMirrorFull = (oPar.numValue > 0.5);
                                                /*8020*/oPar.Id = 8020;
                                                GetParLav(ref oPar);
                                                dVal = oPar.numValue;
                                                if(!string.IsNullOrEmpty(oPar.stData)) {
                                                    bDataRot90In = true;
                                                    stVal8020 = oPar.stData;
                                                    if(oPar.stData.StartsWith(@"VAR")) bRotate90In = true;
                                                    }
                                                bDataRot90Out = false;
                                                /*8021*/oPar.Id = 8021;
                                                GetParLav(ref oPar);
                                                dVal2 = oPar.numValue;
                                                if(!string.IsNullOrEmpty(oPar.stData)) {
                                                    bDataRot90Out = true;
                                                    stVal8021 = oPar.stData;
                                                    if(oPar.stData.StartsWith(@"VAR")) bRotate90Out = true;
                                                    }
                                                // A full mirror counts as mirrored and leaves 8020
                                                // and 8021 unchanged.
                                                if(bMirrorFull) {
                                                    bMirrored = true;
                                                    bDataRot90In = false;
                                                    bRotate90In = false;
                                                    bDataRot90Out = false;
                                                    bRotate90Out = false;
                                                    }
                                                // X
                                                if(bDataRot90In) {
                                                    // 8020 becomes twice dCoordX minus its value. For
                                                    // dims[0] 1000, dCoordX is 500, so value 300 becomes
                                                    // 700.
                                                    stVal8020 = (bMirrored ? @"-" : "") + CadType.FormattaQuota(dCoordX * 2 - dVal, dec, '.');
                                                    sLavData = CadStr.SbufReplaceField(sLavData, @"X" + 8020.ToString() + @"=", "", stVal8020);
                                                    bWrkChg = true;
                                                    }
                                                // Y
                                                if(bDataRot90Out) {
                                                    // 8021 is mirrored across the height: dims[2] 80
                                                    // gives dCoordY 40, so value 10 becomes 70.
                                                    stVal8021 = (bMirrored ? @"-" : "") + CadType.FormattaQuota(dCoordY * 2 - dVal2, dec, '.');
                                                    sLavData = CadStr.SbufReplaceField(sLavData, @"X" + 8021.ToString() + @"=", "", stVal8021);
                                                    bWrkChg = true;
                                                    }
                                                // Parametri 4 allineamenti
                                                bDataRot90In = false;
                                                bDataRot90Out = false;
                                                /*8121*/oPar.Id = 8121;
                                                GetParLav(ref oPar);
                                                dVal = oPar.numValue;
                                                if(!string.IsNullOrEmpty(oPar.stData)) {
                                                    bDataRot90In = true;
                                                    stVal8020 = oPar.stData;
                                                    }
                                                /*8122*/oPar.Id = 8122;
                                                GetParLav(ref oPar);
                                                dVal2 = oPar.numValue;
                                                if(!string.IsNullOrEmpty(oPar.stData)) {
                                                    bDataRot90Out = true;
                                                    stVal8021 = oPar.stData;
                                                    }
                                                // X
                                                if(bDataRot90In) {
                                                    // 8121 and 8122 follow the same rules, but here a
                                                    // full mirror does not skip them.
                                                    stVal8020 = (bMirrored ? @"-" : "") + CadType.FormattaQuota(dCoordX * 2 - dVal, dec, '.');
                                                    sLavData = CadStr.SbufReplaceField(sLavData, @"X" + 8121.ToString() + @"=", "", stVal8020);
                                                    bWrkChg = true;
                                                    }
                                                // Y
                                                if(bDataRot90Out) {
                                                    stVal8021 = (bMirrored ? @"-" : "") + CadType.FormattaQuota(dCoordY * 2 - dVal2, dec, '.');
                                                    sLavData = CadStr.SbufReplaceField(sLavData, @"X" + 8122.ToString() + @"=", "", stVal8021);
                                                    bWrkChg = true;
                                                    }
                                                if(bWrkChg) {
                                                    nCode = ((IPieceEdit)pezzo).WriteWork(sLavData, "", "", (short)1);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                // The second pass runs only for multi-lav pieces without an error.
                                if(nRit != 0 || !bMultiLav) break;
                                }
                            }
                        if(nRit == 0) {
                            // Fine
                            ActiveSideEx(-1, 0);
                            }
                        }
                    }
                }
            // A nonzero result restores the piece saved before the first change and reports the
            // current nSideKind: the side number in the first pass, 0 in the second.
            if(nRit != 0) {
                // Recupero da file fsave il SAVE PEZZO
                TemporaryRecover(sTempFile, CAD_FNZTOOL.FNZ_CREPIECE.ToString());
                nSideError = nSideKind;
                }
            else {
                // In caso di ok
                SelectLav(0);
                // On success the selection is cleared and the whole piece is recomputed.
                Compute(1, 0, "");
                }
            // Pulizia
            CadUtily.EliminaFile(sTempFile2);
            // Both temp files are removed on either outcome.
            CadUtily.EliminaFile(sTempFile);
            //
            return nRit;
            }

        }
    }
