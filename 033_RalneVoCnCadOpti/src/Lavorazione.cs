/*
 * Holds one machining row read from the MX piece input, together with the origin point and axis
 * matrix of its face. It sorts the row into a kind (logic, hole, insertion, setup or blade) and
 * validates it against the machine's tools and travel limits. Face-local points become absolute
 * head positions in three steps: the face origin and matrix are applied, then the piece quadrant,
 * then the head offsets and tool correctors. VerificaProgrammazione is the main entry point and
 * returns 0 or a numeric error code. Several steps rewrite RigaMx in place (the S_W column,
 * CRF_Val, Tool, the start and end points), so later checks run on the changed row and the order
 * of calls matters.
 */
using RalneVo.CadGeos.v2;
using RalneVo.CadOpti.v2;


namespace RalneVo.CnCadOpti
{
    /// <summary>
    /// è l'interfaccia per la gestione della classe da portare avanti per classi specializzate nei singoli elementi lavorati.
    /// </summary>
    abstract class Lavorazione
    {
        /// <summary>Il N. linea del pezzo in input.</summary>
        internal int LineaMxPezzoIn;
        /// <summary>Particolari delle operazioni definite all'interno del linguaggio MX.</summary>
        internal RowMxPezzoIn RigaMx;
        /// <summary>Punto di inizio coordinate faccia relativa.</summary>
        internal CAD_PNT3D Pt0;
        /// <summary>Versore per calcolo coordinate locale da quelle machina.</summary>
        internal CAD_MATVECT _matVersor;
        /// <summary>Questo foro appartiene a una lama esterna?</summary>
        internal bool extLama;

        /// <summary>
        /// Costruttore di default dell'oggetto
        /// </summary>
        internal Lavorazione()
        {
            // Only the row is created here. The face origin and axis matrix are not loaded, unlike
            // in the other constructor, so the coordinate methods rely on values set later.
            RigaMx = new RowMxPezzoIn();
        }
        /// <summary>
        /// COstruttore di default della classe.
        /// </summary>
        internal Lavorazione(CommonSet ProgrInfo, RowMxPezzoIn RowPzIn, int LineaRowPzIn)
        {
            RigaMx = new RowMxPezzoIn();
            LineaMxPezzoIn = LineaRowPzIn;
            // The row must be copied before SetParametriDirettori runs, because that call reads
            // Faccia, LavSubType and the B/C axes from RigaMx.
            RigaMx.Initialize(RowPzIn);
            SetParametriDirettori(ProgrInfo, false);
        }
        /// <summary>
        /// Profondita lavorata.
        /// </summary>
        internal double Profond
        {
            get
            {
                // Taking the absolute value makes the depth independent of the Z sign convention;
                // an end Z of -12 gives 12.
                return System.Math.Abs(RigaMx.EndPoint.z);
            }
        }
        /// <summary>
        /// Faccia di applicazione dell'intervento.
        /// </summary>
        internal int FaceTPA
        {
            get
            {
                return RigaMx.Faccia;
            }
        }

        /// <summary>
        /// Se la verfica si fa su un impronta o un gruppo di incisioni
        /// </summary>
        internal bool IsHole
        {
            get
            {
                // Codop 50 is left out here and is reported by IsInsertion instead, so a row is
                // never both a hole and an insertion.
                return RigaMx.LavType == (int)mxOP_T.HOLE && RigaMx.Codop != 50;
            }
        }
        /// <summary>
        /// Se lla lavorazione è un inserimento.
        /// </summary>
        internal bool IsInsertion
        {
            get
            {
                return RigaMx.Codop == 50;
            }
        }
        /// <summary>
        /// Se la lavorazione è di tipo logico.
        /// </summary>
        internal bool IsLogic
        {
            get
            {
                return RigaMx.LavType == (int)mxOP_T.LOGIC;
            }
        }
        /// <summary>
        /// se la lavorazione va fatta in setup
        /// </summary>
        internal bool IsSetup
        {
            get
            {
                // A setup row with LavSubType 2 counts as a blade (see IsBlade), so it is kept out
                // of IsSetup and the two kinds never overlap.
                return !IsBlade && RigaMx.LavType == (int)mxOP_T.SETUP;
            }
        }
        /// <summary>
        /// se la lavorazione va fatta con lama
        /// </summary>
        internal bool IsBlade
        {
            get
            {
                // There are two ways to mark a blade: operation code 95, or a setup row with
                // sub-type 2.
                return RigaMx.Codop == 95 || (RigaMx.LavType == (int)mxOP_T.SETUP && RigaMx.LavSubType == 2);
            }
        }

        /// <summary>
        /// se lavorazione fatta con lama e retta lungo l'asse X.
        /// </summary>
        internal bool IsLamaX
        {
            get
            {
                // The S_W column holds the blade sub-type written by IndividuaSottoTipoLamata. It
                // is truncated to an int and compared with 1 here, and with 2 in IsLamaY.
                return IsBlade && (int)(RigaMx.Colonna((int)mxOP_R.COL_S_W)) == 1;
            }
        }
        /// <summary>
        /// se lavorazione fatta con lama e retta lungo l'asse Y.
        /// </summary>
        internal bool IsLamaY
        {
            get
            {
                return IsBlade && (int)(RigaMx.Colonna((int)mxOP_R.COL_S_W)) == 2;
            }
        }
        /// <summary>
        /// Conferma tecnologica fra gruppo mandring e lavorazione.
        /// </summary>
        internal bool MatchTecno(Lavorazione b, bool matchPriority)
        {
            // The checks run in order and stop at the first field that differs: machine, group,
            // subgroup, then tool number.
            if (RigaMx.Macchina != b.RigaMx.Macchina) { return false; }
            if (RigaMx.Gruppo != b.RigaMx.Gruppo) { return false; }
            if (RigaMx.GrupSub != b.RigaMx.GrupSub) { return false; }
            if (RigaMx.Tool != b.RigaMx.Tool) { return false; }
            // The tool diameter is compared only when no tool number is set (Tool <= 0), since a
            // positive number already fixes the tool.
            if (RigaMx.Tool <= 0 && RigaMx.ToolDiam != b.RigaMx.ToolDiam) { return false; }
            if (matchPriority && RigaMx.ToolPriority != b.RigaMx.ToolPriority) { return false; }
            return true;
        }
        /// <summary>
        /// Conversione tecnologica in stringhe.
        /// </summary>
        internal string ToStringTecno(bool stFaccia, bool stPriority)
        {
            string stRet = "";
            // The output has the form face, machine, group, subgroup, tool and optionally
            // priority, joined by " - ", e.g. "3 - 1 - 1 - 0 - 12 - 2".
            if (stFaccia) { stRet = stRet + RigaMx.Faccia.ToString() + " - "; }
            stRet = stRet + RigaMx.Macchina.ToString() + " - " + RigaMx.Gruppo.ToString() + " - ";
            stRet = stRet + RigaMx.GrupSub.ToString() + " - " + RigaMx.Tool.ToString();
            if (stPriority) { stRet = stRet + " - " + RigaMx.ToolPriority.ToString(); }
            return stRet;
        }
        /// <summary>
        /// Definizioe del tipo di lama.
        /// </summary>
        private int IndividuaSottoTipoLamata(ref CommonSet InfoProgr)
        {
            if (!IsBlade) { return 0; }
            // The column is reset to unknown first, so a diagonal cut, which lines up with neither
            // axis, keeps that value.
            RigaMx.Colonna((int)mxOP_R.COL_S_W, (double)mxOP_S.TYPEBLADE_UNKNOW);
            if (extLama) { RigaMx.Colonna((int)mxOP_R.COL_S_W, (double)mxOP_S.TYPEBLADE_EXT); }
            else
            {
                // If the X values differ by less than the piece tolerance, the cut runs along Y.
                // For example, start (0,0) and end (0,100) give TYPEBLADE_Y; a cut with equal Y
                // values gives TYPEBLADE_X.
                if (System.Math.Abs(RigaMx.EndPoint.x - RigaMx.StartPoint.x) < InfoProgr._pieceEps) { RigaMx.Colonna((int)mxOP_R.COL_S_W, (double)mxOP_S.TYPEBLADE_Y); }
                else if (System.Math.Abs(RigaMx.EndPoint.y - RigaMx.StartPoint.y) < InfoProgr._pieceEps) { RigaMx.Colonna((int)mxOP_R.COL_S_W, (double)mxOP_S.TYPEBLADE_X); }
            }
            return (int)RigaMx.Colonna((int)mxOP_R.COL_S_W);
        }
        /// <summary>
        /// Elaborazione coordinate nel caso di lama
        /// </summary>
        private int ElaboraLamata(ref CommonSet InfoProgr, TecnoMandrino TecnoMandr)
        {
            if (!IsBlade) { return 0; }
            // External blades keep their points as given. Only internal cuts are shifted and
            // compensated below.
            if (extLama) { return 0; }
            CAD_PNT3D Pr = new CAD_PNT3D(RigaMx.EndPoint);
            CAD_PNT3D Pf = new CAD_PNT3D(RigaMx.StartPoint);
            double depth = -Pr.z;
            // When the TRESPA Z column is positive, the depth is taken from the TRESPA Y column
            // instead of from the end Z.
            if ((int)RigaMx.Colonna((int)mxOP_R.COL_M_TRESPA_Z) > 0)
            {   //se sono presenti i dati si sovrascrivono
                depth = -RigaMx.Colonna((int)mxOP_R.COL_M_TRESPA_Y);
            }
            double rotC = 0.0;
            // The cut direction from end to start in the XY plane is stored as axis C, then
            // converted to the BETA form before it goes into Sin/Cos.
            CadGeo.GeoAngleTwoPnt(CAD_PLANE.XY, CAD_ANGLE.ALFA, RigaMx.EndPoint, RigaMx.StartPoint, ref rotC);
            RigaMx.AxisC = rotC;
            rotC = CadGeo.GeoAngle(CAD_ANGLE.ALFA, CAD_ANGLE.BETA, rotC);
            double bladeLen = TecnoMandr.Lunghezza(RigaMx.Faccia, true);
            double offset = TecnoMandr.ToolDiam * 0.5;
            double dx = 0.0;
            double dy = 0.0;
            if (depth > 0 && (int)RigaMx.Colonna((int)mxOP_R.COL_HEAD) > 0)
            {
                // The start and end points are lengthened along the cut by the depth plus the half
                // chord of the blade at that depth. With length 100 and depth 20: sqrt(10000 -
                // 6400) = 60, so both points move 80 along rotC.
                depth += System.Math.Sqrt(System.Math.Pow(bladeLen, 2) - System.Math.Pow(bladeLen - depth, 2));
                dx = depth * System.Math.Cos(rotC);
                dy = depth * System.Math.Sin(rotC);
                Pr.x = dx + Pr.x;
                Pr.y = dy + Pr.y;
                Pf.x = dx + Pf.x;
                Pf.y = dy + Pf.y;
            }
            // Half the tool diameter is applied perpendicular to the cut. CRF 1 moves the points
            // to one side and CRF 2 to the other; any other value leaves them where they are.
            dx = offset * System.Math.Sin(rotC);
            dy = offset * System.Math.Cos(rotC);
            if (RigaMx.CRF_Val == 1)
            {
                Pr.x = Pr.x - dx;
                Pr.y = Pr.y + dy;
                Pf.x = Pf.x - dx;
                Pf.y = Pf.y + dy;
            }
            else if (RigaMx.CRF_Val == 2)
            {
                Pr.x = Pr.x + dx;
                Pr.y = Pr.y - dy;
                Pf.x = Pf.x + dx;
                Pf.y = Pf.y - dy;
            }
            // The correction is cleared after it is applied, so the row is not compensated a
            // second time.
            RigaMx.CRF_Val = 0;
            RigaMx.EndPoint = Pr;
            RigaMx.StartPoint = Pf;
            return 0;
        }
        private void SetBCAngles(InfoFaccia InfoFace)
        {
            // Only setup rows get B/C angles. Sub-type 1 keeps the row's own angles; any other
            // sub-type takes them from the face.
            if (!IsSetup) { return; }
            bool angleRef = RigaMx.LavSubType == 1;
            if (!angleRef)
            {
                RigaMx.AxisB = InfoFace._angB;
                RigaMx.AxisC = InfoFace._angC;
            }
            while (RigaMx.AxisB > 180) { RigaMx.AxisB = RigaMx.AxisB - 360; }
            while (RigaMx.AxisB < -180) { RigaMx.AxisB = RigaMx.AxisB + 360; }
            // B is first brought into [-180,180]. A negative B is then made positive and C is
            // turned by 180, and finally C is wrapped into [0,360). Example: B=-30, C=350 gives
            // B=30, C=530, and then C=170.
            if (RigaMx.AxisB < 0)
            {
                RigaMx.AxisB = RigaMx.AxisB * -1;
                RigaMx.AxisC = RigaMx.AxisC + 180;
            }
            while (RigaMx.AxisC >= 360) { RigaMx.AxisC = RigaMx.AxisC - 360; }
            while (RigaMx.AxisC < 0) { RigaMx.AxisC = RigaMx.AxisC + 360; }
        }
        /// <summary>
        /// Conversione coordinte in riferimento pezzo
        /// </summary>
        internal CAD_PNT3D GetAbsoluteCoord(CommonSet InfoProg, double Qx, double Qy, double Qz)
        {
            CAD_PNT3D PftAbs = new CAD_PNT3D();
            // In quadrants 1 and 4, X increases with the local coordinates. In the other quadrants
            // X is mirrored across the piece length: with a run point of 0, a piece length of 1000
            // and a local X sum of 200, the result is 800.
            if (InfoProg._quadXY == 1 || InfoProg._quadXY == 4)
            {
                PftAbs.x = InfoProg._execPnt.x + Pt0.x + Qx * _matVersor.vectX.cx + Qy * _matVersor.vectY.cx + Qz * _matVersor.vectZ.cx;
            }
            else
            {
                PftAbs.x = InfoProg._execPnt.x + InfoProg._pieceDim.x - (Pt0.x + Qx * _matVersor.vectX.cx + Qy * _matVersor.vectY.cx + Qz * _matVersor.vectZ.cx);
            }
            // In quadrants 1 and 2, Y is direct; in quadrants 3 and 4 it is mirrored across the
            // piece width. Z is never mirrored.
            if (InfoProg._quadXY < 3)
            {
                PftAbs.y = InfoProg._execPnt.y + Pt0.y + Qx * _matVersor.vectX.cy + Qy * _matVersor.vectY.cy + Qz * _matVersor.vectZ.cy;
            }
            else
            {
                PftAbs.y = InfoProg._execPnt.y + InfoProg._pieceDim.y - (Pt0.y + Qx * _matVersor.vectX.cy + Qy * _matVersor.vectY.cy + Qz * _matVersor.vectZ.cy);
            }
            PftAbs.z = InfoProg._execPnt.z + Pt0.z + Qx * _matVersor.vectX.cz + Qy * _matVersor.vectY.cz + Qz * _matVersor.vectZ.cz;
            return PftAbs;
        }
        internal CAD_PNT3D GetAbsoluteCoord(CommonSet InfoProg, CAD_PNT3D Point3D)
        {
            return GetAbsoluteCoord(InfoProg, Point3D.x, Point3D.y, Point3D.z);
        }
        /// <summary>
        /// Spostamento per tenere conto offset quote e correttori utensili.
        /// </summary>
        internal CAD_PNT3D GetHeadOffset(CommonSet InfoProg, TecnoMandrino TecnoMandr)
        {
            // For non-blade tools, all three headZero components are replaced by the face
            // correctors. For a blade, X and Y are replaced and Z keeps headZero.z plus the
            // corrector.
            CAD_PNT3D OffsetTest = new CAD_PNT3D(InfoProg.tecMacc.headZero);
            if (!IsBlade)
            {
                OffsetTest.x = TecnoMandr.CorrettoreX(FaceTPA);
                OffsetTest.y = TecnoMandr.CorrettoreY(FaceTPA);
                OffsetTest.z = TecnoMandr.CorrettoreZ(FaceTPA);
            }
            else
            {
                double angle = CadGeo.GeoAngle(CAD_ANGLE.ALFA, CAD_ANGLE.BETA, RigaMx.AxisC);
                // The arm from the fulcrum to the blade edge (fulcrum plus radius) is projected
                // along axis C onto X and Y.
                OffsetTest.x = (TecnoMandr.FulcroPunta + TecnoMandr.ToolDiam * 0.5) * System.Math.Sin(angle);               //r (raggio utensile lama)
                OffsetTest.y = (TecnoMandr.FulcroPunta + TecnoMandr.ToolDiam * 0.5) * System.Math.Cos(angle);               //r (raggio utensile lama)
                OffsetTest.x += TecnoMandr.CorrettoreX(RigaMx.Faccia);
                OffsetTest.y += TecnoMandr.CorrettoreY(RigaMx.Faccia);
                OffsetTest.z += TecnoMandr.CorrettoreZ(RigaMx.Faccia);
            }
            return OffsetTest;
        }
        internal CAD_PNT3D GetPosTestaQuotaAria(CommonSet InfoProg, TecnoMandrino TecnoMandr)
        {
            // A kind that matches none of the branches, such as a logic row, keeps offset 0, which
            // puts the clearance point at the face plane.
            double offsetZ = 0.0;
            if (IsHole || IsInsertion)
            {
                //Le quote del foro sono riferite all'ingombro machina
                offsetZ = (TecnoMandr.Lunghezza(RigaMx.Faccia) + TecnoMandr.QAria);
            }
            else if (IsSetup)
            {
                offsetZ = (TecnoMandr.FulcroPunta + TecnoMandr.Lunghezza(RigaMx.Faccia) + TecnoMandr.QAria);
            }
            else if (IsBlade)
            {
                offsetZ = (TecnoMandr.Lunghezza(RigaMx.Faccia) + TecnoMandr.QAria);
            }
            // The clearance point uses the XY of the end point, placed at the tool's air height
            // and then moved by the head offset.
            CAD_PNT3D pointAria = GetAbsoluteCoord(InfoProg, RigaMx.EndPoint.x, RigaMx.EndPoint.y, offsetZ);
            pointAria.PntAdd(GetHeadOffset(InfoProg, TecnoMandr));
            return pointAria;
        }

        /// <summary>
        /// Verifica se il tipo di utensile è un ammisibile per la lavorazione.
        /// </summary>
        internal bool VerificaTipologia(TecnoMandrino TecnoMandr)
        {
            // Tool type 0 on the row accepts any tool. A negative type rejects every tool, and a
            // positive type must match exactly.
            if (RigaMx.ToolType == 0) { return true; }
            if (RigaMx.ToolType < 0 || RigaMx.ToolType != TecnoMandr.ToolType) { return false; }
            return true;
        }
        internal int VerificaLimiti(ref CommonSet InfoProg, TecnoMandrino TecnoMandr)
        {
            CAD_PNT3D absoluteCPAria;
            CAD_PNT3D absoluteCP;
            // Codes 30 to 35 mean min X, max X, min Y, max Y, min Z and max Z. Lower limits are
            // checked against the working position and upper limits against the clearance
            // position.
            if (IsHole || IsInsertion || IsLogic)
            {
                absoluteCPAria = GetPosTestaQuotaAria(InfoProg, TecnoMandr);
                absoluteCP = GetPosTestaQuotaLav(InfoProg, TecnoMandr);
                if (absoluteCP.x < InfoProg.tecMacc.limitsMin.x) { return 30; }
                if (absoluteCPAria.x > InfoProg.tecMacc.limitsMax.x) { return 31; }
                if (absoluteCP.y < InfoProg.tecMacc.limitsMin.y) { return 32; }
                if (absoluteCPAria.y > InfoProg.tecMacc.limitsMax.y) { return 33; }
                if (absoluteCP.z < InfoProg.tecMacc.limitsMin.z) { return 34; }
                if (absoluteCPAria.z > InfoProg.tecMacc.limitsMax.z) { return 35; }
            }
            else if (IsSetup || IsBlade)
            {
                // Setup and blade rows are checked against a bounding box that covers clearance,
                // end, arc centre and start positions.
                CAD_RECT3D lav = CalcolaQuoteAssoluteMinMax_Lavorazione(InfoProg, TecnoMandr);
                if (lav.LC.x < InfoProg.tecMacc.limitsMin.x) { return 30; }
                if (lav.UC.x > InfoProg.tecMacc.limitsMax.x) { return 31; }
                if (lav.LC.y < InfoProg.tecMacc.limitsMin.y) { return 32; }
                if (lav.UC.y > InfoProg.tecMacc.limitsMax.y) { return 33; }
                if (lav.LC.z < InfoProg.tecMacc.limitsMin.z) { return 34; }
                if (lav.UC.z > InfoProg.tecMacc.limitsMax.z) { return 35; }
            }
            return 0;
        }
        private CAD_RECT3D CalcolaQuoteAssoluteMinMax_Lavorazione(CommonSet InfoProg, TecnoMandrino TecnoMandr)
        {
            CAD_PNT3D absCP = GetPosTestaQuotaAria(InfoProg, TecnoMandr);
            CAD_PNT3D absoluteCP = GetPosTestaQuotaLav(InfoProg, TecnoMandr);
            CAD_RECT3D lav = new CAD_RECT3D(absCP, absoluteCP);
            if (IsSetup || IsBlade)
            {
                // EndPoint is swapped for the arc centre and then the start point, so that
                // GetPosTestaQuotaLav can be reused for each. The saved end point is put back
                // afterwards, because callers read it later.
                absCP = RigaMx.EndPoint;
                RigaMx.EndPoint = RigaMx.ArcCenter;
                absoluteCP = GetPosTestaQuotaLav(InfoProg, TecnoMandr);
                lav.RectAdd(absoluteCP);
                RigaMx.EndPoint = RigaMx.StartPoint;
                absoluteCP = GetPosTestaQuotaLav(InfoProg, TecnoMandr);
                lav.RectAdd(absoluteCP);
                RigaMx.EndPoint = absCP;
            }
            return lav;
        }
        /// <summary>
        /// inizializziamo le facce per la lavorazione attuale.
        /// </summary>
        private void SetParametriDirettori(CommonSet ProgrInfo, bool FlgModPerMirrorX)
        {
            // The face is looked up by the row's face number. The origin is a new point built from
            // the face's p1 corner.
            InfoFaccia Face = ProgrInfo.GetFace(RigaMx.Faccia);
            Pt0 = new CAD_PNT3D(Face.face3D.p1);
            _matVersor = Face._matVersor;
            SetBCAngles(Face);
        }
        /// <summary>
        /// Modifiche per mirror "X"
        /// </summary>
        internal void ModificaPerMirrorX(ref CommonSet InfoProgr)
        {
            // Execution type 0 means no mirroring. A blade row is only checked with a debug
            // assertion. Faces 4 and 6 are swapped and reloaded, and any other face is reloaded
            // with the mirror flag set.
            if (InfoProgr._execType == 0) { return; }
            if (IsBlade) { try { System.Diagnostics.Debug.Assert(IsLamaX); } catch (System.Exception) { } }
            else if (RigaMx.Faccia == 4)
            {
                RigaMx.Faccia = 6;
                SetParametriDirettori(InfoProgr, false);
            }
            else if (RigaMx.Faccia == 6)
            {
                RigaMx.Faccia = 4;
                SetParametriDirettori(InfoProgr, false);
            }
            else { SetParametriDirettori(InfoProgr, true); }
        }
        internal CAD_PNT3D GetPosTestaQuotaLav(CommonSet InfoProg, TecnoMandrino TecnoMandr)
        {
            CAD_PNT3D actualCP = new CAD_PNT3D();
            if (IsHole || IsInsertion)
            {
                // The working Z is the tool length plus the end Z, so deeper (more negative) holes
                // bring the head closer.
                double offsetZ = TecnoMandr.Lunghezza(RigaMx.Faccia) + RigaMx.EndPoint.z;
                actualCP = GetAbsoluteCoord(InfoProg, RigaMx.EndPoint.x, RigaMx.EndPoint.y, offsetZ);
            }
            else if (IsSetup)
            {
                // Setup rows also add the fulcrum-to-tip distance, the same as in
                // GetPosTestaQuotaAria.
                double offsetZ = TecnoMandr.FulcroPunta + TecnoMandr.Lunghezza(RigaMx.Faccia) + RigaMx.EndPoint.z;
                actualCP = GetAbsoluteCoord(InfoProg, RigaMx.EndPoint.x, RigaMx.EndPoint.y, offsetZ);
            }
            else if (IsBlade)
            {
                double offsetZ = TecnoMandr.Lunghezza(RigaMx.Faccia) + RigaMx.EndPoint.z;
                actualCP = GetAbsoluteCoord(InfoProg, RigaMx.EndPoint.x, RigaMx.EndPoint.y, offsetZ);
            }
            actualCP.PntAdd(GetHeadOffset(InfoProg, TecnoMandr));
            return actualCP;
        }
        /// <summary>
        /// Quota Testa X Y Coordesse macchina per la quota di uscita dal materiale.
        /// </summary>
        internal CAD_PNT3D GetPosTestaQuotaUscita(CommonSet InfoProg, TecnoMandrino TecnoMandr)
        {
            if (IsSetup)
            {
                // For setup rows, the exit is at the start point XY, raised to clearance height
                // (fulcrum + length + air).
                double PointZ = RigaMx.StartPoint.x;
                double pointZ2 = RigaMx.StartPoint.y;
                double offsetZ2 = TecnoMandr.FulcroPunta + TecnoMandr.Lunghezza(RigaMx.Faccia) + TecnoMandr.QAria;
                CAD_PNT3D pointUscita = GetAbsoluteCoord(InfoProg, PointZ, pointZ2, offsetZ2);
                pointUscita.PntAdd(GetHeadOffset(InfoProg, TecnoMandr));
                return pointUscita;
            }
            else if (IsBlade)
            {
                //Incorporo raggio utensile lama nel punto di uscita.
                double offsetZ = TecnoMandr.ToolDiam * 0.5 + TecnoMandr.QAria;
                // For blades, the exit height is the blade radius plus the air height instead of
                // the tool length.
                double PointZ = RigaMx.StartPoint.x;
                double pointY = RigaMx.StartPoint.y;
                CAD_PNT3D pointUscita2 = GetAbsoluteCoord(InfoProg, PointZ, pointY, offsetZ);
                pointUscita2.PntAdd(GetHeadOffset(InfoProg, TecnoMandr));
                return pointUscita2;
            }
            // Holes, insertions and logic rows leave at their working position.
            return GetPosTestaQuotaLav(InfoProg, TecnoMandr);
        }
        internal int VerificaProgrammazione(CommonSet InfoProgr)
        {
            int retCode = 0;
            TecnoMandrino tool = null;
            //<<<< GESTIONE LAMATA
            if (IsBlade) { IndividuaSottoTipoLamata(ref InfoProgr); }
            ModificaPerMirrorX(ref InfoProgr);

            // Logic rows succeed without any tool or limit check, but only after the mirror step
            // has run.
            if (this.IsLogic) { return 0; }
            if (this.RigaMx.Macchina > 1) { return 21; }
            if (this.RigaMx.Gruppo > 1) { return 22; }
            // A machine or group of 1 or less passes, and is then forced to 1. A 0 or negative
            // value becomes 1, which is the value used for tool lookups below.
            this.RigaMx.Macchina = 1;
            this.RigaMx.Gruppo = 1;
            //calcolo le il numero di facce simili.
            int numFaceSimile = 0;
            // Similar-face counts are used only for faces numbered above 6 that exist in the face
            // list with a positive count.
            if (RigaMx.Faccia > 6 && InfoProgr._lstFacce.IndexOfKey(RigaMx.Faccia) >= 0 && InfoProgr._lstFacce[RigaMx.Faccia]._numFSimile > 0) { numFaceSimile = InfoProgr._lstFacce[RigaMx.Faccia]._numFSimile; }
            if (RigaMx.Tool > 0)
            {
                tool = InfoProgr.tecMacc.GetTool(1, 1, RigaMx.Tool);
                if (tool == null) { return 23; }
                // The tool is swapped for its special variant only when that option is on, the
                // execution type is positive and the special tool exists. The row's Tool is
                // rewritten to match.
                if (InfoProgr.mCommonOpti._enToolSpec && InfoProgr._execType > 0 && tool.toolSpec > 0)
                {
                    if (InfoProgr.tecMacc.IsTool(1, 1, tool.toolSpec))
                    {
                        this.RigaMx.Tool = tool.toolSpec;
                        tool = InfoProgr.tecMacc.GetTool(1, 1, tool.toolSpec);
                    }
                }
                if (!VerificaTipologia(tool)) { return 25; }
                //Verifico se l'utensile può eseguire la lavorazione.
                if (!tool.VerificaFaccia(RigaMx.Faccia, numFaceSimile))
                {
                    return 40;
                }
                // Depth is checked only when the end Z points into the material for the current Z
                // convention: negative when _geoZeta is 0, positive when it is above 0.
                if (InfoProgr._geoZeta == 0 && RigaMx.EndPoint.z < 0 || InfoProgr._geoZeta > 0 && RigaMx.EndPoint.z > 0)
                {
                    if (tool.Lunghezza(RigaMx.Faccia, true) < this.Profond) { return 28; }
                }
                //<-------
                if (IsBlade)
                {
                    // Blade points are shifted and compensated before the limits check, so the
                    // limits are tested on the moved start and end points.
                    retCode = ElaboraLamata(ref InfoProgr, tool);
                    if (retCode != 0) { return retCode; }
                }
                retCode = VerificaLimiti(ref InfoProgr, tool);
                if (retCode != 0) { return retCode; }
            }
            else
            {
                // Setup and blade rows need an explicit tool number (code 24). Insertions without
                // a tool reach the final return 0 with no search.
                if (IsSetup || IsBlade) { return 24; }
                if (IsHole)
                {
                    // A hole with no tool number must give a diameter larger than the piece
                    // tolerance, otherwise code 26 is returned.
                    if (RigaMx.ToolDiam <= InfoProgr._pieceEps) { return 26; }
                    //Ricerca per diametro e tipologia tra gli utensili.
                    retCode = 27;
                    // The first tool in the list whose diameter (within tolerance), type, face and
                    // length all fit clears code 27. No limits check is made on this path.
                    foreach (TecnoMandrino items in InfoProgr.tecMacc._lstTools)
                    {
                        if (System.Math.Abs(RigaMx.ToolDiam - items.ToolDiam) >= InfoProgr._pieceEps || !VerificaTipologia(items)) { continue; }
                        if (!items.VerificaFaccia(RigaMx.Faccia, numFaceSimile)) { continue; }
                        if ((InfoProgr._geoZeta == 0 && RigaMx.EndPoint.z < 0 || InfoProgr._geoZeta > 0 && RigaMx.EndPoint.z > 0)
                                && items.Lunghezza(RigaMx.Faccia, true) < this.Profond) { continue; }
                        retCode = 0;
                        break;
                    }
                    if (retCode != 0) { return retCode; }
                }
            }
            return 0;
        }
    }
}
