using System;

using RalneVo.CadModel.v2;
using RalneVo.CadGeos.v2;

namespace RalneVo.CadPiece.v2
{
    public partial class CadPezzo : IDisposable
    {
        /// <summary>
        /// Restituisce indice e stringa per la scrittura della clausola EXP attiva. 
        /// </summary>
        public short ActualExpLav(CAD_POSLAV nPos, ref PieceOneLav stcLav, ref string stExpProg)
        {
            // Start from a cleared record so the fields are defined even when the active operation
            // cannot be read.
            stcLav.Initialize();
            stExpProg = string.Empty;

            short returnedValue = 0;
            returnedValue = pezzo.ActiveExpLav((short)nPos, out stExpProg);

            // The interop out string may come back null; callers always get a non-null string.
            if (string.IsNullOrEmpty(stExpProg)) stExpProg = string.Empty;
            if (returnedValue == 0)
            {
                string stAux = string.Empty;
                short nAux = 0;
                short nAux0 = 0;
                int nAux1 = 0;

                // The constants 1, 0, 0 address the entry just made active by ActiveExpLav, the
                // same address used by all the reads in this block.
                stcLav.numExp = pezzo.StateExpLav(1, 0, 0);
                pezzo.GetInfoLav(out stcLav.nCode, out nAux0, out stcLav.numProg, out stcLav.numKey, 1, 0, 0);
                stcLav.nTipo = (enTipoLav)nAux0;

                pezzo.GetPropsLav(0, out stcLav.fieldC, out stcLav.fieldB, out stcLav.fieldL, out stcLav.fieldO, out stcLav.fieldM, out stcLav.fieldK, out stcLav.fieldH, out stcLav.fieldJ, out stcLav.stPropsPar, out stcLav.stPropsState, 1, 0, 0);

                pezzo.GetPropLav(System.Convert.ToByte('$'), out stcLav.stDescr, out nAux1, out nAux, 1, 0, 0);
                pezzo.GetPropLav(System.Convert.ToByte('N'), out stcLav.fieldN, out nAux1, out nAux, 1, 0, 0);
                // For E and V only the numeric out value is kept, narrowed from int to short; the
                // string and the short status are dropped.
                pezzo.GetPropLav(System.Convert.ToByte('E'), out stAux, out nAux1, out nAux, 1, 0, 0); stcLav.fieldE = (short)nAux1; 
                pezzo.GetPropLav(System.Convert.ToByte('V'), out stAux, out nAux1, out nAux, 1, 0, 0); stcLav.fieldV = (short)nAux1; 

                // Side props F are read with the first selector 1, like every other property
                // here. The status that comes back in fieldSO is appended to
                // stPropsState as "F(0)=n", then fieldSO is cleared so the S read below can fill
                // it with its own value.
                pezzo.GetPropLav(System.Convert.ToByte('F'), out stcLav.fieldF, out stcLav.numSide, out stcLav.fieldSO, 1, 0, 0);
                // Appends straight onto stPropsState with no separator, so the text from
                // GetPropsLav must not end in a way that would merge with this entry.
                stcLav.stPropsState += "F(0)=" + stcLav.fieldSO.ToString();
                stcLav.fieldSO = 0;
                stAux = string.Empty;
                // fieldS and fieldSO come from the S property; this must run after the F read
                // because both reads write fieldSO.
                pezzo.GetPropLav(System.Convert.ToByte('S'), out stAux, out stcLav.fieldS, out stcLav.fieldSO, 1, 0, 0);
            }
            // Initialize(true) runs whether or not the read succeeded, so it must be harmless on
            // the record cleared at the top.
            stcLav.Initialize(true);
            return returnedValue;
        }

        /// <summary>
        /// Restituisce parameters e properties in formato singolo.
        /// </summary>
        public short DataFromLav(short bType, ref string stParam, ref string stProps)
        {
            short returnedValue = pezzo.DataFromLav(bType, out stParam, out stProps);
            if (stParam == null) stParam = "";
            if (stProps == null) stProps = "";
            return returnedValue;
        }

        /// <summary>
        /// Restituisce code, parametri e properties in formato stringa.
        /// </summary>
        public short DataFromLav(short bParsEmpty, short bFormat, ref string stCode, ref string stParam, ref string stVars)
        {
            short bMode = 0;
            // bMode packs both flags as bits: 1 for empty parameters, 2 for the format, so both
            // set gives 3. Any non-zero input counts as set.
            if (bParsEmpty != 0) bMode++;
            if (bFormat != 0) bMode += 2;

            short returnedValue = pezzo.AsciiFromLav(bMode, out stCode, out stParam, out stVars);
            // stCode is not defaulted, so it may come back null unlike stParam and stVars.
            if (stParam == null) stParam = "";
            if (stVars == null) stVars = "";

            return returnedValue;
        }

        public short GetListRLav(ref string bsSubPath, ref string bsVars, ref string bsVarsDescr, ref string bsVarsName)
        {
            short returnedValue = pezzo.GetListRLav(out bsSubPath, out bsVars, out bsVarsDescr, out bsVarsName);
            if (bsSubPath == null) bsSubPath = "";
            if (bsVars == null) bsVars = "";
            if (bsVarsDescr == null) bsVarsDescr = "";
            if (bsVarsName == null) bsVarsName = "";

            return returnedValue;
        }

        public short GetVarsLav(ref string bsVars)
        {
            short nIsVarsDyn = 0;
            short nJ = 0;
            // The dynamic-vars flag and the J value from the interop call are dropped; only the
            // list text is returned.
            short returnedValue = pezzo.GetVarsLav(out nIsVarsDyn, out nJ, out bsVars);
            if (bsVars == null) bsVars = "";
            return returnedValue;
        }

        public short GetLinkLav(ref int pProgMaster, ref int pKeyMaster, ref int pTipoLink)
        {
            int pProgSlave;
            short pTipoLinkAux;
            // pProgMaster, pKeyMaster
            short returnedValue = pezzo.GetLinkLav(out pProgSlave, out pTipoLinkAux, out pProgMaster, out pKeyMaster);
            pTipoLink = pTipoLinkAux;
            return returnedValue;
        }

        public short GetLinkedSides(ref string bsSides)
        {
            // Cleared before the call so a failing call that leaves the out value untouched still
            // ends as empty text.
            bsSides = string.Empty;
            short returnedState = pezzo.GetLinkedSides(out bsSides);
            if (bsSides == null) bsSides = "";
            return returnedState;
        }

        public short GetLinkedLav(short nSideSlave, int pProgFrom, ref int pProgSlave, ref int pKeySlave, ref string bsGeosSlave)
        {
            bsGeosSlave = string.Empty;
            short returnedState = pezzo.GetLinkedLav(nSideSlave, pProgFrom, out pProgSlave, out pKeySlave, out bsGeosSlave);
            if (bsGeosSlave == null) bsGeosSlave = "";
            return returnedState;
        }

        public int GetTabLav(int nProg, int nKey = 0)
        {
            short nCode = 0;
            short bisCommented = 0;
            // Code and comment flag are read into locals and dropped; only the table value is
            // returned.
            return pezzo.GetTabLav(nProg, nKey, out nCode, out bisCommented);
        }

        public int GetTabLav(int nProg, int nKey, ref short nCode, ref short bisCommented)
        {
            return pezzo.GetTabLav(nProg, nKey, out nCode, out bisCommented);
        }

        public short IsInLinkedList(short bModeSub, ref string bsAct, ref string bsSetup, ref string bsEnd, ref string bsFlags, int nProg, int nKey)
        {
            // The out strings are not defaulted, so any of them may be null.
            short returnedState = pezzo.IsInLinkedList((byte)bModeSub, out bsAct, out bsSetup, out bsEnd, out bsFlags, nProg, nKey);
            return returnedState;
        }

        public short GetVarsJ(short bMode, ref string bsVars, int nProg, int nKey)
        {
            short resValue = pezzo.GetVarsJ(ref bsVars, (byte)bMode, nProg, nKey);
            return resValue;
        }

        public short GetVarsJ(short bMode, short numVar, ref double dValue, int nProg, int nKey)
        {
            dValue = 0;
            // Only indices 0..99 are accepted; out of range returns -1 before any interop call and
            // dValue stays 0.
            if (numVar < 0 || numVar > 99) return -1;
            string bsVars = string.Empty;
            short resValue = pezzo.GetVarsJ(ref bsVars, (byte)bMode, nProg, nKey);
            // A failing status or an empty list is passed back as is, with dValue left at 0.
            if (resValue != 0 || string.IsNullOrEmpty(bsVars)) return resValue;
            string[] words = bsVars.Split(new char[] { ';' }, 100);
            // Split is capped at 100 pieces, so numVar 0..99 each map to one slot and anything
            // past the hundredth separator stays joined in the last piece. A list with fewer
            // fields than numVar + 1 leaves dValue at 0 while still returning the interop status,
            // so a 0 return does not prove the variable exists.
            if (words.Length > numVar)
            {
                dValue = CadType.CastToDbl(words[numVar], 0);
            }
            return resValue;
        }

        #region Esecuzione lavorazione

        public short GetSideAuto(short bMode, ref short nSideAuto, ref short nOnlyEdit, ref CAD_FACE3D stFace, ref string stFaceAux, ref string stFaceRad, int nProg, int nKey)
        {
            // Face and both strings are reset first so a failing call leaves empty values rather
            // than those of an earlier call.
            stFace.FaceReset();

            stFaceAux = string.Empty;
            stFaceRad = string.Empty;

            nSideAuto = 0;
            nOnlyEdit = 0;

            short returnSide = 0; string stMsgDummy = string.Empty;
            double dAngAux = 0; string bsFaceAutoPnts = string.Empty;
            // Passes the empty stMsgDummy as the side name and 1 as the fourth argument so the
            // face points and the aux/radius strings are filled, unlike the by-name overload below
            // which passes 0.
            short resValue = pezzo.GetFacesAuto(out returnSide, stMsgDummy, (byte)bMode, 1, out bsFaceAutoPnts, out stFaceAux, out stFaceRad, nProg, nKey);
            if (stFaceAux == null) stFaceAux = "";
            if (stFaceRad == null) stFaceRad = "";

            if (resValue == 0)
            {
                // A negative side means the face may only be edited: the sign goes to nOnlyEdit
                // and nSideAuto keeps the magnitude, so -3 gives side 3 with nOnlyEdit 1.
                nSideAuto = (short)Math.Abs(returnSide);
                if (returnSide < 0) nOnlyEdit = 1;

                if (!string.IsNullOrEmpty(bsFaceAutoPnts))
                {
                    string[] words = bsFaceAutoPnts.Split(';');
                    string stAux = string.Empty;
                    for (int index = 0; index <= words.GetUpperBound(0); index++)
                    {
                        // At most 12 fields are read; extra fields after index 11 are ignored.
                        if (index > 11) break;
                        // 0: orientamento; 1,2: piano e rotazione; 3 4 5: da p1; 6 7 8: da p2; 9 10 11: da p3
                        if (index != 1 && index != 2)
                        {
                            stAux = words[index].Trim();
                            // Empty fields leave the value from FaceReset in place instead of
                            // writing 0.
                            if (stAux.Length != 0)
                            {
                                if (index == 0)
                                {
                                    // A value that does not parse leaves or at 0; any non-zero
                                    // value is flattened to 1, so or is always 0 or 1.
                                    short.TryParse(stAux.Trim(), out stFace.or);
                                    if (stFace.or != 0) stFace.or = 1;
                                }
                                else
                                {
                                    // A field that cannot be read as a number becomes 0 through
                                    // the default of CastToDbl.
                                    dAngAux = CadType.CastToDbl(words[index].Trim(), 0);
                                    if (index == 3) stFace.p1.x = dAngAux;
                                    else if (index == 4) stFace.p1.y = dAngAux;
                                    else if (index == 5) stFace.p1.z = dAngAux;
                                    else if (index == 6) stFace.p2.x = dAngAux;
                                    else if (index == 7) stFace.p2.y = dAngAux;
                                    else if (index == 8) stFace.p2.z = dAngAux;
                                    else if (index == 9) stFace.p3.x = dAngAux;
                                    else if (index == 10) stFace.p3.y = dAngAux;
                                    else if (index == 11) stFace.p3.z = dAngAux;
                                }
                            }
                        }
                    }
                }
            }

            return resValue;
        }

        public short GetSideAuto(short bMode, string nSideName, ref short nSideAuto, ref short nOnlyEdit, int nProg = 0, int nKey = 0)
        {
            nSideAuto = 0;
            nOnlyEdit = 0;

            short returnSide = 0; string bsMsg = string.Empty, bsFaceAutoPnts = string.Empty, stAuxRad = string.Empty;
            // Side points and message are not used; only the side number and its edit-only sign
            // matter here.
            short resValue = pezzo.GetFacesAuto(out returnSide, nSideName, (byte)bMode, 0, out bsFaceAutoPnts, out bsMsg, out stAuxRad, nProg, nKey);

            if (resValue == 0)
            {
                // Same sign rule as the other overload: the magnitude is the side and a negative
                // value sets nOnlyEdit.
                nSideAuto = (short)Math.Abs(returnSide);
                if (returnSide < 0) nOnlyEdit = 1;
            }

            return resValue;
        }

        /// <summary>
        /// Restituisce la stringa indicata nelle NAME del programma macro (specificata come sub path di solo nome).
        /// La stringa viene individuata tramite lavorazioni di esecuzione EXE. .EXE first, if side > 0 then .EXES side
        /// </summary>
        /// <param name="bMode">0:Default, 1:Only Macro/Sub, 2:Only Groups/Multi Macro-Sub</param>
        /// <param name="nSideLav">Se maggiore di zero include solo b_exes = nSideLav opp. solo b_exe se nSideLav=0</param>
        /// <param name="bsNames">Esempio: SIDE=1,SUB=P7003.EXE,GROUP=MYGROUP<br/>SIDE=xx,SUB_G=P7003.EXE,SUB_N=V00;V01;V02;V03;V04,CODE_FILE=FILE.PAR</param>
        public short GetNamesLav(short bMode, short nCode, short bType, short nSide0, string nameSide, ref string bsNames, int nProg, int nKey)
        {
            short returnedValue = pezzo.GetNamesLav((byte)bMode, nCode, bType, nSide0, nameSide, ref bsNames, nProg, nKey);
            // bsNames is passed in by ref, so the caller's text goes to the interop call as input
            // and may be replaced.
            if (bsNames == null) bsNames = "";
            return returnedValue;
        }

        #region Metodi supportati da espansione CAMPO

        /// <summary>
        /// <para>Restituisce il codice ed il numero identificativo della lavorazione, fase e sottofase di programma.</para>
        /// <para>Il codice è un valore univoco indirizzabile della lavorazione; il programma e la chiave identificano la fase
        /// ed il singolo codice di lavorazione interna; passandoli come negativi riferiscono l'ultima fase del programma
        /// (o della sottofase).</para>
        /// <para>Questa stessa chiamata mediante estensione permette di lavorare con la definizione di un elenco di<br/>
        /// lavorazioni diverso da quello assegnato previo caricamento con le funzioni GetExpLav e SetActRLav</para>
        /// </summary>
        public short GetInfoLav(ref PieceOneLav stcLav)
        {
            // A freshly initialized address is used for the current operation; the overload below
            // does the work.
            PieceAddressLav stcAddrLav = new PieceAddressLav(); stcAddrLav.Initialize();
            return GetInfoLav(stcAddrLav, ref stcLav);
        }
        public short GetInfoLav(PieceAddressLav stcAddrLav, ref PieceOneLav stcLav)
        {
            stcLav.Initialize();

            short nAux0 = 0;
            // Code, type, program and key are written even when the call fails, so callers must
            // check the return value before using them.
            short returnedValue = pezzo.GetInfoLav(out stcLav.nCode, out nAux0, out stcLav.numProg, out stcLav.numKey, (short)stcAddrLav.nList, stcAddrLav.numProg, stcAddrLav.numKey);
            stcLav.nTipo = (enTipoLav)nAux0;
            if (returnedValue == 0)
            {
                stcLav.numExp = pezzo.StateExpLav((short)stcAddrLav.nList, stcAddrLav.numProg, stcAddrLav.numKey);

                // Description and name are read only for list 0; for other lists stDescr and
                // fieldN stay as Initialize left them.
                if (stcAddrLav.nList == 0) // Solo se sono in RPROG e RKEY
                {
                    pezzo.GetDescrLav(out stcLav.stDescr, stcAddrLav.numProg, stcAddrLav.numKey);
                    pezzo.GetDescrNameLav(out stcLav.fieldN, stcAddrLav.numProg, stcAddrLav.numKey);
                }
                int nAux = 0; short nAux2 = 0; string stAux = string.Empty;
                pezzo.GetPropsLav(0, out stcLav.fieldC, out stcLav.fieldB, out stcLav.fieldL, out stcLav.fieldO, out stcLav.fieldM, out stcLav.fieldK, out stcLav.fieldH, out stcLav.fieldJ, out stcLav.stPropsPar, out stcLav.stPropsState, (short)stcAddrLav.nList, stcAddrLav.numProg, stcAddrLav.numKey);
                pezzo.GetPropLav(System.Convert.ToByte('E'), out stAux, out nAux, out nAux2, (short)stcAddrLav.nList, stcAddrLav.numProg, stcAddrLav.numKey);
                stcLav.fieldE = (short)nAux;
                stAux = string.Empty;
                pezzo.GetPropLav(System.Convert.ToByte('V'), out stAux, out nAux, out nAux2, (short)stcAddrLav.nList, stcAddrLav.numProg, stcAddrLav.numKey);
                stcLav.fieldV = (short)nAux;
                stAux = string.Empty;
                pezzo.GetPropLav(System.Convert.ToByte('S'), out stAux, out stcLav.fieldS, out stcLav.fieldSO, (short)stcAddrLav.nList, stcAddrLav.numProg, stcAddrLav.numKey);

                // Unlike ActualExpLav, the F status goes only into the text; fieldSO keeps the
                // value from the S read above.
                pezzo.GetPropLav(System.Convert.ToByte('F'), out stcLav.fieldF, out stcLav.numSide, out nAux2, (short)stcAddrLav.nList, stcAddrLav.numProg, stcAddrLav.numKey);
                stcLav.stPropsState += "F(0)=" + nAux2.ToString();
                // Inside the success branch here, so on failure the record keeps its plain
                // Initialize state.
                stcLav.Initialize(true);
            }
            return returnedValue;
        }

        /// <summary>
        /// <para>Riassume dallo stack l'elenco degli stati L, X, B assegnati alla lavorazione corrente. Il valore di ritorno
        /// è il numero di stati della lavorazione.</para>
        /// <para>Questa stessa chiamata mediante estensione permette di lavorare con la definizione di un elenco di<br/>
        /// lavorazioni diverso da quello assegnato previo caricamento con le funzioni GetExpLav e SetActRLav</para>
        /// </summary>
        public short GetStatesLav(ref short stateOk, ref short stateExe, ref short stateSel, ref short stateCond, ref short stateHook)
        {
            PieceAddressLav stcAddrLav = new PieceAddressLav(); stcAddrLav.Initialize();
            return GetStatesLav(stcAddrLav, ref stateOk, ref stateExe, ref stateSel, ref stateCond, ref stateHook);
        }
        public short GetStatesLav(PieceAddressLav stcAddrLav, ref short stateOk, ref short stateExe, ref short stateSel, ref short stateCond, ref short stateHook)
        {
            int nAux = 0; short nAux2 = 0;
            // stateHook is taken from the return value of IsHookLav and its out value is dropped;
            // this call comes before GetStatesLav, whose status is the one returned.
            stateHook = pezzo.IsHookLav(out nAux2, (short)stcAddrLav.nList, stcAddrLav.numProg, stcAddrLav.numKey);
            return pezzo.GetStatesLav(out nAux, out stateOk, out stateExe, out stateSel, out stateCond, (short)stcAddrLav.nList, stcAddrLav.numProg, stcAddrLav.numKey);
        }

        /// <summary>
        /// <para>Prepara il parametro e lo rende idoneo per l'editazione. Il valore di ritorno è lo stato del parametro verso<br/>
        /// il programma geometrico esterno: prevalgono i valori non nulli.</para>
        /// <para>Questa stessa chiamata mediante estensione permette di lavorare con la definizione di un elenco di<br/>
        /// lavorazioni diverso da quello assegnato previo caricamento con le funzioni GetExpLav e SetActRLav</para>
        /// </summary>
        public short GetParLav(ref PieceOnePar strOnePar)
        {
            PieceAddressLav stcAddrLav = new PieceAddressLav(); stcAddrLav.Initialize();
            return GetParLav(stcAddrLav, ref strOnePar);
        }
        public short GetParLav(PieceAddressLav stcAddrLav, ref PieceOnePar strOnePar)
        {
            int nAux = 0; int nAux2 = 0;
            // The Id written back by the interop call and the next-parameter id are dropped, so
            // strOnePar.Id keeps the id that was asked for.
            short returnedValue = pezzo.GetParLav(strOnePar.Id, out nAux, out strOnePar.nTipo, out strOnePar.stData, out strOnePar.stValue, out strOnePar.numValue, out strOnePar.nWrite, out nAux2, (short)stcAddrLav.nList, stcAddrLav.numProg, stcAddrLav.numKey);
            if (strOnePar.stData == null) strOnePar.stData = "";
            if (strOnePar.stValue == null) strOnePar.stValue = "";
            return returnedValue;
        }

        /// <summary>
        /// <para>Prepara il parametro e lo rende idoneo per l'editazione. Il valore di ritorno è lo stato del parametro verso<br/>
        /// il programma geometrico esterno: prevalgono i valori non nulli.</para>
        /// <para>Questa stessa chiamata mediante estensione permette di lavorare con la definizione di un elenco di<br/>
        /// lavorazioni diverso da quello assegnato previo caricamento con le funzioni GetExpLav e SetActRLav</para>
        /// </summary>
        public short GetParLav(ref PieceOnePar strOnePar, ref int nIdParNext)
        {
            PieceAddressLav stcAddrLav = new PieceAddressLav(); stcAddrLav.Initialize();
            return GetParLav(stcAddrLav, ref strOnePar, ref nIdParNext);
        }
        public short GetParLav(PieceAddressLav stcAddrLav, ref PieceOnePar strOnePar, ref int nIdParNext)
        {
            int nAux = 0;
            short returnedValue = pezzo.GetParLav(strOnePar.Id, out nAux, out strOnePar.nTipo, out strOnePar.stData, out strOnePar.stValue, out strOnePar.numValue, out strOnePar.nWrite, out nIdParNext, (short)stcAddrLav.nList, stcAddrLav.numProg, stcAddrLav.numKey);
            // Here the returned Id replaces the requested one, so the record can hold a different
            // parameter than the one passed in.
            strOnePar.Id = nAux;
            if (strOnePar.stData == null) strOnePar.stData = "";
            if (strOnePar.stValue == null) strOnePar.stValue = "";
            return returnedValue;
        }

        /// <summary>
        /// Restituisce le informazioni sulla testa utilizzata nella lavorazione
        /// </summary>
        /// <param name="nModeTool">QualAsseMacchina | Penna|Gruppo</param>
        /// <param name="nMac">id di Mac_GRP</param>
        /// <param name="nGroup">Id parte di Mac_GRP</param>
        /// <param name="nSubGr">Id parte di Mac_GRP</param>
        /// <param name="nTool">Differenzia Utensile o Gruppo diretto</param>
        /// <param name="qFiTool">Angolo di inclinazione utensile, solo se <b>nModeTool</b>=AXE_PEN</param>
        /// <param name="qFiToolBeta">Angolo di inclinazione utensile, solo se <b>nModeTool</b>=AXE_PEN</param>
        public short GetTecnoLav(ref int nModeTool, ref int nMac, ref int nGroup, ref int nSubGr, ref int nTool, ref double qFiTool, ref double qFiToolBeta)
        {
            // Address 0, 0, 0 is passed directly instead of an initialized PieceAddressLav as the
            // other default overloads use.
            return pezzo.GetToolLav(out nModeTool, out nMac, out nGroup, out nSubGr, out nTool, out qFiTool, out qFiToolBeta, 0, 0, 0);
        }
        public short GetTecnoLav(PieceAddressLav stcAddrLav, ref int nModeTool, ref int nMac, ref int nGroup, ref int nSubGr, ref int nTool, ref double qFiTool, ref double qFiToolBeta)
        {
            return pezzo.GetToolLav(out nModeTool, out nMac, out nGroup, out nSubGr, out nTool, out qFiTool, out qFiToolBeta, (short)stcAddrLav.nList, stcAddrLav.numProg, stcAddrLav.numKey);
        }

        /// <summary>
        /// Info su T C
        /// </summary>
        /// <param name="bIsTgHook">Identifica il nodo verticale (B) se il valore e' 2 oppure il nodo (A) se il valore e' 1</param>
        /// <param name="bDirVert">Negativo risposta su BMODCTR negativo, positivo su BMODCTR positivo</param>
        /// <param name="bAxe4_5">Orientamento determinato se e' 5 assi</param>
        /// <param name="bAxeRel">Riferimento al asse verticale (Z) se il valore e' 0 oppure all'utensile se il valore e' 1</param>
        /// <param name="qAxeBeta">Angolo di inclinazione dell'asse nella rotazione, solo se <b>bAxeRel</b>=0</param>
        /// <param name="qAxeAlfa">Angolo di inclinazione dell'asse nel nodo orizzontale (X), solo se <b>bAxeRel</b>=0</param>
        public short GetTcOrientedLav(ref int bIsTgHook, ref int bDirVert, ref int bAxe4_5, ref int bAxeRel, ref double qAxeBeta, ref double qAxeAlfa)
        {
            return pezzo.GetTcOrientedLav(out bIsTgHook, out bDirVert, out bAxe4_5, out bAxeRel, out qAxeBeta, out qAxeAlfa, 0, 0, 0);
        }
        public short GetTcOrientedLav(PieceAddressLav stcAddrLav, ref int bIsTgHook, ref int bDirVert, ref int bAxe4_5, ref int bAxeRel, ref double qAxeBeta, ref double qAxeAlfa)
        {
            return pezzo.GetTcOrientedLav(out bIsTgHook, out bDirVert, out bAxe4_5, out bAxeRel, out qAxeBeta, out qAxeAlfa, (short)stcAddrLav.nList, stcAddrLav.numProg, stcAddrLav.numKey);
        }

        /// <summary>
        /// <para>Metodo caricamento Descrizione geometrica delle Curve Note - IMPORTANTE<br/>
        /// eseguire ad ogni modifica del Piano o dell'angolo di rotazione</para>
        /// </summary>
        /// <param name="bPlane">Codice del Piano di Lavoro</param>
        /// <param name="stAngle">Angoli su XYZ di rotazione dell'utensile (componenti del vettore normale)</param>
        /// <param name="stLl">Parametri geometrici delle Curve Note</param>
        public short GetGeosLav(ref short bPlane, ref string stAngIni, ref string stAngEnd, ref string stLl)
        {
            PieceAddressLav stcAddrLav = new PieceAddressLav(); stcAddrLav.Initialize();
            return GetGeosLav(stcAddrLav, ref bPlane, ref stAngIni, ref stAngEnd, ref stLl);
        }
        public short GetGeosLav(PieceAddressLav stcAddrLav, ref short bPlane, ref string stAngIni, ref string stAngEnd, ref string stLl)
        {
            // Both angle strings and the curve list are defaulted to empty text when the interop
            // call returns null.
            short returnedValue = pezzo.GetGeosLav(out bPlane, out stAngIni, out stAngEnd, out stLl, (short)stcAddrLav.nList, stcAddrLav.numProg, stcAddrLav.numKey);
            if (stAngIni == null) stAngIni = "";
            if (stAngEnd == null) stAngEnd = "";
            if (stLl == null) stLl = "";
            return returnedValue;

        }

        /// <summary>
        /// Asegna la geometria CRF alla lavorazione passando bCrf 0 (DA GETGEOSLAV o EXT_PAR in ciclo di input) usando l'id
        /// univoco di elenco lavorazioni sul programma (vedi metodo GetHashLav). Permette anche nella definizione del ciclo
        /// di aggiungere la geometria esterna nel setup della macro.
        /// </summary>
        public short AssignGeoLav(PieceAddressLav stcAddrLav, short bCrf)
        {
            return pezzo.AssignGeoLav(bCrf, (short)stcAddrLav.nList, stcAddrLav.numProg, stcAddrLav.numKey);
        }

        /// <summary>
        /// Restituisce direttiva comprensiva di setup della faccia autosetup selezionata (compreso codice lavorazione e <b>orientamento</b>).
        /// </summary>
        /// <param name="nSide">Valore del lato</param>
        /// <param name="nOnlyEdit">Nella riconversione da valori &lt; 0 nella edit del galb</param>
        public short GeoFaceInfoLav(ref short nSide, ref short nOnlyEdit, ref CAD_FACE3D stFace, ref CAD_PNT3D stPXY, ref CAD_PNT3D stPZ, ref CAD_PNT3D stPY)
        {
            short bDirectivLav = 0;
            // The directive code from the interop call becomes the face orientation, unlike
            // GetSideAuto which clamps it to 0 or 1.
            short returnedValue = pezzo.GeoFaceInfoLav(out nSide, out nOnlyEdit, out bDirectivLav);
            if (returnedValue == 0)
            {
                stFace.or = bDirectivLav;
                // Points are read only on success; GeoPini slots 0..2 fill the three face points
                // and GeoPend slots 0..2 fill PXY, PZ and PY in that order.
                pezzo.GeoPiniLav((short)0, out stFace.p1.x, out stFace.p1.y, out stFace.p1.z);
                pezzo.GeoPiniLav((short)1, out stFace.p2.x, out stFace.p2.y, out stFace.p2.z);
                pezzo.GeoPiniLav((short)2, out stFace.p3.x, out stFace.p3.y, out stFace.p3.z);
                pezzo.GeoPendLav((short)0, out stPXY.x, out stPXY.y, out stPXY.z);
                pezzo.GeoPendLav((short)1, out stPZ.x, out stPZ.y, out stPZ.z);
                pezzo.GeoPendLav((short)2, out stPY.x, out stPY.y, out stPY.z);
            }
            return returnedValue;
        }

        /// <summary>
        /// Restituisce direttiva comprensiva di setup della faccia autosetup selezionata (compreso codice lavorazione e <b>orientamento</b>).
        /// Id elemento geometrico: 0:ARCO; EXTPAR deve chiamarla con 2:CURVA NOTA e com secondo parametro passato per riferimento nIsCurve
        /// impostato su 2.
        /// </summary>
        /// <param name="nSide">Valore del lato</param>
        /// <param name="nIsCurve">Restituisce valore dell'id elemento geometrico previsto e assegnato per curva se diverso da zero;
        /// deve essere settata EXTPAR a 2 per i nodi CN, nei nodi G02 G03 deve restituire 1</param>
        public short GeoFaceInfoLav(ref short nSide, ref short nIsCurve, ref short bPlane, ref short bRot, ref double dRad, ref CAD_PNT3D stPC, ref CAD_PNT3D stPmid)
        {
            short bDirectivLav = 0;
            short nOnlyEdit = 0;
            short returnedValue = pezzo.GeoFaceInfoLav(out nSide, out nOnlyEdit, out bDirectivLav);
            if (returnedValue == 0)
            {
                double dAngle = 0;
                // Angle is read but dropped; centre and mid point are filled only when nIsCurve is
                // positive, otherwise they keep the caller's values.
                pezzo.GeoArcInfoLav((short)0, out nIsCurve, out bPlane, out bRot, out dRad, out dAngle);
                if (nIsCurve > 0)
                {
                    pezzo.GeoArcCenterLav((short)0, out stPC.x, out stPC.y, out stPC.z);
                    pezzo.GeoArcPmidLav((short)0, out stPmid.x, out stPmid.y, out stPmid.z);
                }
            }
            return returnedValue;
        }

        /// <summary>
        /// Restituisce direttiva comprensiva di setup della faccia autosetup selezionata (compreso codice lavorazione e <b>orientamento</b>).
        /// </summary>
        /// <param name="nSide">Valore del lato</param>
        public short GeoFaceInfoLav(ref short nSide, ref short nOnlyEdit)
        {
            short bDirectivLav = 0;
            return pezzo.GeoFaceInfoLav(out nSide, out nOnlyEdit, out bDirectivLav);
        }

        /// <summary>
        /// Fornisce il punto di approccio della lavorazione come indicato in GetInfluenceBox o nulla se non definito.
        /// </summary>
        public short GeoPappLav(ref CAD_PNT3D stPnt)
        {
            return pezzo.GeoPappLav(out stPnt.x, out stPnt.y, out stPnt.z);
        }

        /// <summary>
        /// Restituisce il punto di lavorazione corrente selezionato a video. Per chi non usa l'elenco accodato.
        /// </summary>
        public short GeoPcornerLav(ref CAD_PNT3D stPnt)
        {
            return pezzo.GeoPcornerLav(out stPnt.x, out stPnt.y, out stPnt.z);
        }

        /// <summary>
        /// Restituisce il punto selezionato a video passando in coordinate <b>CRF</b>. Per chi non usa l'elenco accodato.
        /// </summary>
        public short GeoCrfPcornerLav(ref CAD_PNT3D stPnt)
        {
            return pezzo.GeoCrfPcornerLav(out stPnt.x, out stPnt.y, out stPnt.z);
        }

        /// <summary>
        /// Restituisce punto iniziale elemento geometrico <b>Crf</b> o elemento geometrico Lavorazione determinato da <b>nMode</b><br/>
        /// <b>nMode 0:</b> punto iniziale su piano<br/>
        /// <b>nMode 1:</b> punto iniziale quota<br/>
        /// <b>nMode 2:</b> punto mobile
        /// </summary>
        public short GeoPiniLav(short bCrf, short nMode, ref CAD_PNT3D stPnt)
        {
            // Any non-zero bCrf selects the Crf form of the call, not just 1.
            if (bCrf == 0) return pezzo.GeoPiniLav(nMode, out stPnt.x, out stPnt.y, out stPnt.z);
            return pezzo.GeoCrfPiniLav(nMode, out stPnt.x, out stPnt.y, out stPnt.z);
        }

        /// <summary>
        /// Restituisce punto <b>finale</b> elemento geometrico <b>Crf</b> o elemento geometrico Lavorazione determinato da <b>nMode</b><br/>
        /// <b>nMode 0:</b> punto iniziale su piano<br/>
        /// <b>nMode 1:</b> punto iniziale quota<br/>
        /// <b>nMode 2:</b> punto mobile
        /// </summary>
        public short GeoPendLav(short bCrf, short nMode, ref CAD_PNT3D stPnt)
        {
            if (bCrf == 0) return pezzo.GeoPendLav(nMode, out stPnt.x, out stPnt.y, out stPnt.z);
            return pezzo.GeoCrfPendLav(nMode, out stPnt.x, out stPnt.y, out stPnt.z);
        }

        /// <summary>
        /// Restituisce inizio, fine angolare e step di elemento geometrico <b>Spline</b>, utili per la lavorazione; META-CRF GEOSPIJNFO: vedi ARCO e CIRCONFERENZA
        /// </summary>
        public short GeoSplineInfoLav(ref double dangIni, ref double dangEnd, ref double dStep)
        {
            return pezzo.GeoSplineInfoLav(out dangIni, out dangEnd, out dStep);
        }

        /// <summary>
        /// Restituisce raggio, angolo di inclinazione sul Piano XY e segno di rotazione di elemento geometrico <b>Arco</b>.<br/>
        /// Meta-CRF GEOARCOINFO<br/>
        /// Restituisce raggio, angolo di inclinazione sul Piano XY, orientazione e segno di rotazione di elemento geometrico <b>Circonferenza</b>.<br/>
        /// <b>bCircle</b> 0:ARCO 1:CIRCONFERENZA
        /// </summary>
        public short GeoArcInfoLav(short bCrf, short nMode, ref short bCircle, ref short bPlane, ref short bRot, ref double dRad)
        {
            double dAngle = 0;
            return GeoArcInfoLav(bCrf, nMode, ref bCircle, ref bPlane, ref bRot, ref dRad, ref dAngle);
        }
        public short GeoArcInfoLav(short bCrf, short nMode, ref short bCircle, ref short bPlane, ref short bRot, ref double dRad, ref double dAngle)
        {
            if (bCrf == 0) return pezzo.GeoArcInfoLav(nMode, out bCircle, out bPlane, out bRot, out dRad, out dAngle);
            return pezzo.GeoCrfArcInfoLav(nMode, out bCircle, out bPlane, out bRot, out dRad, out dAngle);
        }

        /// <summary>
        /// Restituisce il centro dell'elemento geometrico Arco.<br/>
        /// Meta-CRF GEOARCOCRF<br/>
        /// Restituisce il centro dell'elemento geometrico Circonferenza.
        /// </summary>
        public short GeoArcCenterLav(short bCrf, short nMode, ref CAD_PNT3D stPnt)
        {
            if (bCrf == 0) return pezzo.GeoArcCenterLav(nMode, out stPnt.x, out stPnt.y, out stPnt.z);
            return pezzo.GeoCrfArcCenterLav(nMode, out stPnt.x, out stPnt.y, out stPnt.z);
        }

        /// <summary>
        /// Restituisce il punto centrale dell'elemento geometrico Arco o delle Curva Note G2G3.<br/>
        /// Meta-CRF GEOARCOCRF<br/>
        /// Restituisce il punto centrale dell'elemento geometrico Circonferenza.
        /// </summary>
        public short GeoArcPmidLav(short bCrf, short nMode, ref CAD_PNT3D stPnt)
        {
            if (bCrf == 0) return pezzo.GeoArcPmidLav(nMode, out stPnt.x, out stPnt.y, out stPnt.z);
            return pezzo.GeoCrfArcPmidLav(nMode, out stPnt.x, out stPnt.y, out stPnt.z);
        }

        /// <summary>
        /// Restituisce <i>array di oggetti</i> degli XYZ di elementi geometrici <b>(Arco, Circonferenza, Spline)</b>, utili per la lavorazione. I valori sono passati in mm o gradi: di seguito
        /// si riportano gli indici passati nel parametro <b>nMode</b>.<br/>
        /// <b>Meta-CRF GEOARCOINFXYZ</b><br/>
        /// <i>double[,] pntArc = null;<br/>index=0&rarr; max_size_index=pntArc_XYZ[pnt_fin - pnt_ini, 3];</i>
        /// </summary>
        /// <param name="modeRed3d"><b>-1</b> calcolo stepV.<br/><b>0</b> Chiamata di default.<br/><b>1</b> passo stepV Arco/Circonf./Spline.<br/><b>2</b> tolleranza Spline.</param>
        /// <param name="dlRed3d">Valore del passo per modeRed3d = 1 o Valore di tolleranza per modeRed3d = 2</param>
        /// <returns>
        /// <b>0:</b> indici da 0 a max_size_index con valori assegnati anche in coordinate CRF<br/>
        /// <b>1:</b> indici angolari: x_ang=[index,0]; y_ang=[index,1];<br/>
        /// <b>2:</b> indici specifici: Circonferenza e Arco z=pntArc[index,2]; Spline z=[0]; pini x,y,z=[0,1,2];
        /// pend x,y,z=[3,4,5]; raggio=[index,6]; angolo=[index,7]; pint x,y,z=[8,9,10]<br/>
        /// </returns>
        public object GeoArcXyzLav(short bCrf, short nMode, short modeRed3d, double dlRed3d)
        {
            // The result is passed on untyped; the caller has to cast the returned object to the
            // array shape documented above.
            if (bCrf == 0) return pezzo.GeoArcXyzLav(nMode, modeRed3d, dlRed3d);
            return pezzo.GeoCrfArcXyzLav(nMode, modeRed3d, dlRed3d);
        }

        /// <summary>
        /// Restituisce diametri, rotazione asse maggiore se Ellisse, inizio e fine angolare.
        /// </summary>
        public short GeoConicaInfoLav(ref short bConica, ref double dAxe1, ref double dAxe2, ref double dAngX2, ref double dx1, ref double dy1, ref double dx2, ref double dy2)
        {
            return pezzo.GeoConicaInfoLav(out bConica, out dAxe1, out dAxe2, out dAngX2, out dx1, out dy1, out dx2, out dy2);
        }

        /// <summary>
        /// <para>Restituisce <i>array di oggetti</i> degli XYZ del cerchio o dell'ellisse (Conica). I valori sono passati in mm: di seguito
        /// si riportano gli indici risultanti dal metodo.<br/>
        /// <b>Meta-CRF GEOARCOINFO</b><br/>
        /// <i>double[,] pntArc = null;<br/>index=0&rarr; max_size_index=pntArc_XYZ[pnt_fin, 2];</i></para>
        /// </summary>
        /// <returns>
        /// <b>0:</b> indici da 0 a max_size_index con valori assegnati anche in coordinate CRF<br/>
        /// <b>1:</b> indici angolari: x_ang=[index,0]; y_ang=[index,1];<br/>
        /// <b>2:</b> indici specifici: Circonferenza e Arco z=pntArc[index,2]; Spline z=[0]; pini x,y,z=[0,1,2];
        /// pend x,y,z=[3,4,5]; raggio=[index,6]; angolo=[index,7]; pint x,y,z=[8,9,10]<br/>
        /// </returns>
        public object GeoConicaLav(short bCrf)
        {
            if (bCrf == 0) return pezzo.GeoConicaLav();
            return pezzo.GeoCrfConicaLav();
        }
        #endregion

        #endregion

        #region Routine di utilizzo dei cicli

        public short GetRectLavs(string stSetting, string stLines, ref CAD_RECT3D rct, ref string bsUpdProg, ref string bsUpdKey)
        {
            bsUpdProg = string.Empty;
            bsUpdKey = string.Empty;

            rct.RectReset();
            double xl_out = 0;
            double yl_out = 0;
            double zl_out = 0;
            double xl_dim = 0;
            double yl_dim = 0;
            double zl_dim = 0;
            // The interop call returns its out values in the order x, z, y for the origin and z,
            // x, y for the sizes. The locals are named by axis so that RectSet below gets them as
            // origin x, y, size x, origin z, size z, size y; swapping the out arguments here would
            // scramble the rectangle.
            short resValue = pezzo.GetRectLavs(stSetting, stLines, out xl_out, out zl_out, out yl_out, out zl_dim, out xl_dim, out yl_dim, out bsUpdProg, out bsUpdKey);
            // The rectangle is set even when resValue is not zero, so on failure it holds whatever
            // the interop call left in the locals, which start at 0.
            rct.RectSet(xl_out, yl_out, xl_dim, zl_out, zl_dim, yl_dim);

            if (bsUpdProg == null) bsUpdProg = "";
            if (bsUpdKey == null) bsUpdKey = "";
            return resValue;
        }

        public short GetRectLavs(string stSetting, string stLines, ref CAD_RECT3D rct)
        {
            string bsUpdProg = string.Empty; string bsUpdKey = string.Empty;
            return GetRectLavs(stSetting, stLines, ref rct, ref bsUpdProg, ref bsUpdKey);
        }

        public short Tool(CAD_TOOL nIdCmd, string stSetting, string stLines, string stPlane, string stCommandUndo, ref string bsUpdate)
        {
            // The undo text is sent in and may be replaced by the call; null or empty output
            // always becomes empty text in bsUpdate.
            string bsUndo = stCommandUndo;
            short resValue = pezzo.Tool((short)nIdCmd, stSetting, stLines, stPlane, ref bsUndo);
            bsUpdate = string.IsNullOrEmpty(bsUndo) ? "" : bsUndo;
            return resValue;
        }

        public short PrTool(CAD_PRTOOL nIdCmd, string stSetting, string stLines, string stPlane, string stCommandUndo, ref string bsUpdate)
        {
            string bsUndo = stCommandUndo;
            short resValue = pezzo.PrTool((short)nIdCmd, stSetting, stLines, stPlane, ref bsUndo);
            bsUpdate = string.IsNullOrEmpty(bsUndo) ? "" : bsUndo;
            return resValue;
        }

        public short SetupMult(string stSetting, string stLines, string stCommandUndo, ref string bsUpdate, ref object listSetup)
        {
            string bsUndo = stCommandUndo;
            // listSetup is passed by ref and may be replaced by the interop call.
            short resValue = pezzo.SetupMult(stSetting, stLines, ref listSetup, ref bsUndo);
            bsUpdate = string.IsNullOrEmpty(bsUndo) ? "" : bsUndo;
            return resValue;
        }

        public short PrTrim(string stSetting, string stPlane, string stCommandUndo, ref string bsUpdate)
        {
            string bsUndo = stCommandUndo;
            short resValue = pezzo.PrTrim(stSetting, stPlane, ref bsUndo);
            bsUpdate = string.IsNullOrEmpty(bsUndo) ? "" : bsUndo;
            return resValue;
        }

        public short PrBuild(string stSetting, string stPlane, string stDefPars, string stCommandUndo, ref string bsUpdate)
        {
            string bsUndo = stCommandUndo;
            short resValue = pezzo.PrBuild(stSetting, stPlane, stDefPars, ref bsUndo);
            bsUpdate = string.IsNullOrEmpty(bsUndo) ? "" : bsUndo;
            return resValue;
        }

        #endregion
    }
}
