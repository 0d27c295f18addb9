/*
 * Wraps the piece object held in the field pezzo and casts it to IPieceSect on every call,
 * forwarding operations for special edit mode, dimensions, variables, machining sequences, custom
 * sectors and sides. Most methods only convert the wrapper's enums and bools to the short codes
 * the interface takes, and turn its out parameters into ref parameters. Several getters replace
 * null strings from the interface with empty strings. The side geometry setters build a curve
 * parameter string by joining StringTable entries with the side's curve values. GetGeoSide reads
 * those values back by pulling keyed fields out of the strings that GetPntSide returns.
 */
using System;
using ALBPIECEOPLib;
using RalneVo.CadGeos.v2;
using RalneVo.CadModel.v2;

namespace RalneVo.CadPiece.v2
{
    public partial class CadPezzo
    {
        #region Operazioni speciali

        /// <summary>
        /// The enum sector is cast to short for the interface, and the short status it returns is
        /// passed back unchanged for the caller to interpret.
        /// </summary>
        public short OpenSpecEdit(CAD_PIECESECT nSector, string stSetting)
        {
            return ((IPieceSect)pezzo).OpenSpecEdit((short)nSector, stSetting);
        }

        /// <summary>
        /// Both arguments go through unchanged. The wrapper keeps no edit state of its own, so
        /// whether a special edit is open can only be read back through IsSpecEdit.
        /// </summary>
        public short CloseSpecEdit(short nMode, string stSetting)
        {
            return ((IPieceSect)pezzo).CloseSpecEdit(nMode, stSetting);
        }

        public CAD_PIECESECT IsSpecEdit
        {
            // The interface's short value is cast straight to CAD_PIECESECT with no range check,
            // so a number with no matching enum name still comes through as a numeric enum value.
            get { return (CAD_PIECESECT)((IPieceSect)pezzo).IsSpecEdit; }
        }

        #endregion

        #region Quote

        public int NumDims(short bValidate, short bOnlyExecute, ref short nSide, ref short nRule, ref short nErr)
        {
            // The ref parameters are passed as out, so whatever values the caller puts in are
            // ignored and overwritten.
            return ((IPieceSect)pezzo).NumDims(bValidate, bOnlyExecute, out nSide, out nRule, out nErr);
        }

        public short ResetDims(short nSide, short nRule)
        {
            return ((IPieceSect)pezzo).ResetDims(nSide, nRule);
        }

        public short AddOneDims(int nID, CAD_TIPOMODEL nCode, bool bComment, bool bInner, string stOneDim)
        {
            // Differs from SetOneDims only in passing 1 instead of 0 as the first interface
            // argument. The booleans become 1 or 0.
            return ((IPieceSect)pezzo).SetOneDims(1, nID, (short)nCode, (short)(bComment ? 1 : 0), (short)(bInner ? 1 : 0), stOneDim);
        }

        public short AddOneDims(CAD_TIPOMODEL nCode, bool bComment, bool bInner, string stOneDim)
        {
            // Same call as the overload above, but the ID is fixed at -1 instead of coming from
            // the caller.
            return ((IPieceSect)pezzo).SetOneDims(1, -1, (short)nCode, (short)(bComment ? 1 : 0), (short)(bInner ? 1 : 0), stOneDim);
        }

        public short SetOneDims(int nID, CAD_TIPOMODEL nCode, bool bComment, bool bInner, string stOneDim)
        {
            return ((IPieceSect)pezzo).SetOneDims(0, nID, (short)nCode, (short)(bComment ? 1 : 0), (short)(bInner ? 1 : 0), stOneDim);
        }

        public short GetOneDims(int nID, ref CAD_TIPOMODEL nCode, ref bool bComment, ref bool bInner, ref string stOneDim, ref string stOneValue, ref short nErr)
        {
            short nWhat = 0;
            short nIsComment = 0;
            short nInner = 0;

            // The interface reports the code and the two flags as shorts, and they are converted
            // to the caller's types below.
            short nRes = ((IPieceSect)pezzo).GetOneDims(nID, out nWhat, out nIsComment, out nInner, out stOneDim, out stOneValue, out nErr);
            // Null strings from the interface become "" so callers can use them without null
            // checks.
            if (stOneDim == null) stOneDim = "";
            if (stOneValue == null) stOneValue = "";
            // A negative code is clamped to 0 before the cast, so -3 becomes the CAD_TIPOMODEL
            // value 0. Any other value is cast as is. Each flag is true only when strictly
            // positive.
            nCode = (CAD_TIPOMODEL)(nWhat < 0 ? 0 : nWhat);
            bComment = (nIsComment > 0);
            bInner = (nInner > 0);
            return nRes;
        }

        public short ImportDims(string pszPathName)
        {
            return ((IPieceSect)pezzo).ImportDims(pszPathName);
        }

        public short ExportDims(string pszPathOut, ref short nSide, ref bool inSide0, ref int pLines)
        {
            short nIn0 = 0;
            short nRes = ((IPieceSect)pezzo).ExportDims(pszPathOut, out nSide, out nIn0, out pLines);
            // Only a strictly positive nIn0 gives true; 0 or a negative value gives false.
            inSide0 = (nIn0 > 0);
            return nRes;
        }

        #endregion

        #region Variabili

        public short NumVars(CAD_PIECESECT nSector)
        {
            // Only the three variable sectors VarO, VarV and VarR reach the interface. Any other
            // sector returns 0 without a call.
            if (nSector == CAD_PIECESECT.enSectVarO || nSector == CAD_PIECESECT.enSectVarV ||
                nSector == CAD_PIECESECT.enSectVarR)
            {
                return ((IPieceSect)pezzo).NumVars((short)nSector);
            }
            return 0;
        }

        public short SetVars(CAD_PIECESECT nSector, ref PieceOneVar strOneVar, short bForce, short bValidate)
        {
            // Because strOneVar is passed by ref, the caller's struct receives the numValue and
            // stValue handed back. The error code is both stored in numError and returned.
            strOneVar.numError = ((IPieceSect)pezzo).SetVars((short)nSector, strOneVar.Id, strOneVar.nTipo, strOneVar.nWrite, strOneVar.stData, strOneVar.stDescr, strOneVar.stName, out strOneVar.numValue, out strOneVar.stValue, bForce, bValidate);
            return strOneVar.numError;
        }

        public short GetVars(CAD_PIECESECT nSector, ref PieceOneVar strOneVar)
        {
            short nIsParam = 0;
            short nErrore = 0;
            // The name is used as the lookup key only when Id is negative; for Id 0 or above an
            // empty name is sent. stName is also an out argument, so it is overwritten with the
            // name the interface reports.
            short nRes = ((IPieceSect)pezzo).GetVars((short)nSector, strOneVar.Id, strOneVar.Id < 0 ? strOneVar.stName : string.Empty,
                out strOneVar.nTipo, out strOneVar.nWrite, out strOneVar.stData, out strOneVar.stDescr, out strOneVar.stName,
                out strOneVar.nFormat, out strOneVar.numValue, out strOneVar.stValue, out nIsParam, out nErrore);
            // Any nonzero value counts as a parameter, unlike the other flags in this file, which
            // need a value above 0. The error goes into the struct, while the method returns the
            // call's own result.
            strOneVar.nIsParam = (nIsParam != 0);
            strOneVar.numError = nErrore;
            return nRes;
        }

        public short ResetVars(CAD_PIECESECT nSector)
        {
            return ((IPieceSect)pezzo).ResetVars((short)nSector);
        }

        public short ImportVars(CAD_PIECESECT nSector, string pszPathName)
        {
            return ((IPieceSect)pezzo).ImportVars((short)nSector, pszPathName);
        }

        #endregion

        #region Sequenza di lavorazioni

        public int NumSeq()
        {
            return ((IPieceSect)pezzo).NumSeq;
        }

        public short ResetSeq()
        {
            return ((IPieceSect)pezzo).ResetSeq();
        }

        public short InitSideSeq(short nSide)
        {
            return ((IPieceSect)pezzo).InitSideSeq(nSide);
        }

        public short AddOneSeq(short nSide, int nProg, short bOpti)
        {
            return ((IPieceSect)pezzo).AddOneSeq(nSide, nProg, bOpti);
        }

        public short GetOneSeq(int nID, ref PieceOneLav stcLav, ref string strPnt, ref string strTecno)
        {
            string stDescr = string.Empty;
            // Initialize runs before the fields are filled, and again with true after parsing, so
            // the parsed fieldX values are carried back into the struct.
            stcLav.Initialize();
            stcLav.fieldS = nID;
            // stDescr è formatta su più campi D= F= I= P= Q= R= S= U=
            short nError = 0;
            short lTipoLav = 0;
            short nRes = ((IPieceSect)pezzo).GetOneSeq(nID, out nError, out stcLav.nCode, out lTipoLav, out stcLav.numProg,
                out stcLav.numKey, out stcLav.fieldSO, out stDescr, out strPnt, out strTecno);

            stcLav.nTipo = (enTipoLav)lTipoLav;
            stcLav.numSide = nError;
            // fieldF holds the decimal text of numSide, so 3 becomes "3".
            stcLav.fieldF = stcLav.numSide.ToString();
            if (!string.IsNullOrEmpty(stDescr))
            {
                // The description is split on single spaces. Each token is a key character, an
                // optional '=', then the value. "C=5" and "C5" both give key 'C' with value "5".
                // Empty tokens from double spaces fail the length check and are skipped.
                string[] stSplit = stDescr.Split(' ');
                for (int i = 0; i <= stSplit.GetUpperBound(0); i++)
                {
                    if (stSplit[i].Length < 2) continue;

                    char cKey = stSplit[i][0];
                    // stDescr is reused to hold the current token's value, since stSplit already
                    // holds every part of the original description.
                    stDescr = stSplit[i].Substring((stSplit[i][1] == '=') ? 2 : 1).Trim();
                    // Keys match in either case, and unknown keys are ignored. A failed TryParse
                    // sets its out field to 0, so a malformed value clears that field rather than
                    // keeping its earlier value.
                    switch (cKey)
                    {
                        case 'C':
                        case 'c':
                            short.TryParse(stDescr, out stcLav.fieldC);
                            break;
                        case 'E':
                        case 'e':
                            short.TryParse(stDescr, out stcLav.fieldE);
                            break;
                        case 'V':
                        case 'v':
                            short.TryParse(stDescr, out stcLav.fieldV);
                            break;
                        case 'B':
                        case 'b':
                            short.TryParse(stDescr, out stcLav.fieldB);
                            break;
                        case 'L':
                        case 'l':
                            short.TryParse(stDescr, out stcLav.fieldL);
                            break;
                        case 'O':
                        case 'o':
                            short.TryParse(stDescr, out stcLav.fieldO);
                            break;
                        case 'M':
                        case 'm':
                            // M and K are parsed as int and the numeric keys above as short. A
                            // value such as "40000" under C fails the short parse and yields 0.
                            int.TryParse(stDescr, out stcLav.fieldM);
                            break;
                        case 'K':
                        case 'k':
                            int.TryParse(stDescr, out stcLav.fieldK);
                            break;
                        case 'H':
                        case 'h':
                            short.TryParse(stDescr, out stcLav.fieldH);
                            break;
                        case 'J':
                        case 'j':
                            short.TryParse(stDescr, out stcLav.fieldJ);
                            break;
                        case 'N':
                        case 'n':
                            // N is kept as raw text without parsing.
                            stcLav.fieldN = stDescr;
                            break;
                        case '$':
                            // Spaces separate the tokens, so a description containing spaces must
                            // arrive with underscores. For example, "$=a_b" becomes "a b".
                            stcLav.stDescr = stDescr.Replace('_', ' ');
                            break;
                    }
                }
            }
            stcLav.Initialize(true); // dopo aver impostato i FieldX, devo farli tornare ai stDescr (per via del caricamento salvato sopra)
            
            // NB - accorgimento per far salvare
            if (string.IsNullOrEmpty(strPnt))
            {
                strPnt = string.Empty;
            }
            if (string.IsNullOrEmpty(strTecno))
            {
                strTecno = string.Empty; // pur non essendo visibile all'esterno, non posso passare un riferimento nullo quindi lo inizializzo (per evitare errori inattesi in reader/writer)
            }

            return nRes;
        }

        public short NumCstSector(CAD_PIECESECT nSector)
        {
            return ((IPieceSect)pezzo).NumCstSector((short)nSector);
        }

        public short SetCstSector(CAD_PIECESECT nSector, string stData, short bValidate)
        {
            // This overload sends a whole line for the sector. The overload below sets a single
            // named field instead.
            return ((IPieceSect)pezzo).SetLineCstSector((short)nSector, stData, bValidate);
        }

        public short SetCstSector(CAD_PIECESECT nSector, string stField, string stData, short bValidate, ref short nError)
        {
            // nError is cleared before the call, although the out argument overwrites it anyway.
            nError = 0;
            return ((IPieceSect)pezzo).SetFieldCstSector((short)nSector, stField, stData, bValidate, out nError);
        }

        public short GetCstSector(CAD_PIECESECT nSector, string stField, ref string stData, ref double dValue, ref short nError)
        {
            stData = string.Empty;
            dValue = 0;
            nError = 0;

            // Returns both the text and the numeric form of the field. A null or empty text comes
            // back as "".
            short nRes = ((IPieceSect)pezzo).FieldCstSector((short)nSector, stField, out stData, out dValue, out nError);
            if (string.IsNullOrEmpty(stData)) stData = "";

            return nRes;
        }

        public short GetCstSector(CAD_PIECESECT nSector, string stField, ref string stData, ref int iValue, ref short nError)
        {
            stData = string.Empty;
            iValue = 0;
            nError = 0;

            double dNum = 0;
            short nRes = ((IPieceSect)pezzo).FieldCstSector((short)nSector, stField, out stData, out dNum, out nError);
            if (string.IsNullOrEmpty(stData)) stData = "";
            // The cast truncates toward zero, so 2.9 becomes 2 and -2.9 becomes -2.
            iValue = (int)dNum;
            return nRes;
        }

        public short GetCstSector(CAD_PIECESECT nSector, string stField, ref string stData, ref short nError)
        {
            stData = string.Empty;
            nError = 0;

            double dNum = 0;
            // The numeric value from the interface is read into dNum and then discarded; only the
            // text and the error are returned.
            short nRes = ((IPieceSect)pezzo).FieldCstSector((short)nSector, stField, out stData, out dNum, out nError);
            if (string.IsNullOrEmpty(stData)) stData = "";

            return nRes;
        }

        public short GetCstSector(CAD_PIECESECT nSector, short bModo, string stField, ref string stData)
        {
            stData = string.Empty;
            short nRes = ((IPieceSect)pezzo).GetLineCstSector((short)nSector, bModo, stField, out stData);
            // Trim(';') strips only leading and trailing semicolons, so ";a;b;" becomes "a;b" and
            // the inner separator is kept.
            if (string.IsNullOrEmpty(stData))
                stData = "";
            else
                stData = stData.Trim(';');

            return nRes;
        }

        public short ResetCstSector(CAD_PIECESECT nSector)
        {
            return ((IPieceSect)pezzo).ResetCstSector((short)nSector);
        }


        public short ImportCstSector(CAD_PIECESECT nSector, string pszPathName)
        {
            return ((IPieceSect)pezzo).ImportCstSector((short)nSector, pszPathName);
        }
        #endregion

        #region Gestione del pezzo

        public short SidesCount(ref short bReal, ref short bFittive, ref short bAuto)
        {
            short iNum = 0;
            // Forwards to the four-value overload with a local in place of bModels, whose value is
            // then dropped.
            return SidesCount(ref bReal, ref bFittive, ref bAuto, ref iNum);
        }

        public short SidesCount(ref short bReal, ref short bFittive, ref short bAuto, ref short bModels)
        {
            // The real and fictitious counts come from SidesCount. The auto and model values are
            // read from separate properties after the call, and the method returns only
            // SidesCount's result.
            short nRes = ((IPieceSect)pezzo).SidesCount(out bReal, out bFittive);
            bAuto = ((IPieceSect)pezzo).SidesAuto;
            bModels = ((IPieceSect)pezzo).SidesModel;
            return nRes;
        }

        public short SidesNumbers(ref short bFittive, ref short bAuto)
        {
            return ((IPieceSect)pezzo).SidesNumbers(out bFittive, out bAuto);
        }

        public bool IsValidSide(short nSide, ref short bEditSide, ref short numError)
        {
            short nExtrusion = 0;
            // The extrusion value is read into a local and discarded.
            return IsValidSide(nSide, ref bEditSide, ref nExtrusion, ref numError);
        }

        public bool IsValidSide(short nSide, ref short bEditSide, ref short nExtrusion, ref short numError)
        {
            // Any nonzero result counts as valid, negative values included.
            if (((IPieceSect)pezzo).IsValidSide(nSide, out bEditSide, out nExtrusion, out numError) != 0) return true;
            return false;
        }

        public bool IsSurfaceSide(short nSide)
        {
            short nAxe = 0;
            short nClose = 0;
            short nItems = 0;
            short nValids = 0;

            // All four out values are read into locals and dropped, leaving only the yes or no
            // answer.
            if (((IPieceSect)pezzo).IsSurfaceSide(nSide, out nAxe, out nClose, out nItems, out nValids) != 0) return true;
            return false;
        }

        public bool IsSurfaceSide(short nSide, ref short nAxe, ref short nClose, ref short nItems, ref short nValids)
        {
            if (((IPieceSect)pezzo).IsSurfaceSide(nSide, out nAxe, out nClose, out nItems, out nValids) != 0) return true;
            return false;
        }

        public bool IsCurvedSide(short nSide)
        {
            if (((IPieceSect)pezzo).IsCurvedSide(nSide) != 0) return true;
            return false;
        }

        public short StateExeSide(short nSide)
        {
            return ((IPieceSect)pezzo).StateExeSide(nSide);
        }

        public short GetSideCstName(short nSide)
        {
            return ((IPieceSect)pezzo).GetSideCstName(nSide);
        }

        public short GetSideRealName(short nSide)
        {
            return ((IPieceSect)pezzo).GetSideRealName(nSide);
        }

        public short GetSideSimil(short nSide, short nMode)
        {
            return ((IPieceSect)pezzo).GetSideSimil(nSide, nMode);
        }

        public short GetDimsSide(short nSide, ref double dimL, ref double dimH, ref double dimS)
        {
            string stVars = string.Empty;
            short nError = 0;
            // Passes -1 as the item. The variables string and the error code are discarded, and no
            // radius is computed.
            return ((IPieceSect)pezzo).GetDimsSide(nSide, -1, out dimL, out dimH, out dimS, out stVars, out nError);
        }

        public short GetDimsSide(short nSide, ref double dimL, ref double dimH, ref double dimS, ref double dimRadius)
        {
            return GetDimsSide(nSide, -1, ref dimL, ref dimH, ref dimS, ref dimRadius);
        }

        public short GetDimsSide(short nSide, short nItem, ref double dimL, ref double dimH, ref double dimS, ref double dimRadius)
        {
            string stVars = string.Empty;
            short nError = 0;
            // dimRadius stays 0 unless the dimension call returns 0 and nSide is above 6, so sides
            // numbered 1 to 6 always report a radius of 0.
            short nRes = ((IPieceSect)pezzo).GetDimsSide(nSide, nItem, out dimL, out dimH, out dimS, out stVars, out nError);
            dimRadius = 0;
            if (nRes == 0 && nSide > 6)
            {
                short nCurveError = 0; double p1x = 0; double p1y = 0; double p1z = 0;
                string mode = string.Empty, params1 = string.Empty, step = string.Empty;
                ((IPieceSect)pezzo).GetPntSide(nSide, nItem, 0, out nCurveError, out p1x, out p1y, out p1z, out mode, out params1, out step, out stVars);
                // Point 0 of the side is read, and only when its curve error is positive is the
                // field keyed by StringTable entry 1384, delimited by entry 172, parsed into
                // dimRadius. GetGeoSide reads stCurveRad with the same key pair.
                if (nCurveError > 0) CadStr.SbufToOneField(params1, StringTable.Get(1384), StringTable.Get(172), ref dimRadius);
            }
            return nRes;
        }

        public string GetSideName(short nSide)
        {
            return ((IPieceSect)pezzo).GetSideName(nSide);
        }

        public short SetSideName(short nSide, string stName)
        {
            return ((IPieceSect)pezzo).SetSideName(nSide, stName);
        }

        public short GetParamSide(short nSide, ref string stValuePars, ref string stPars, ref string stErrorPars)
        {
            // Any null string among the three outputs is replaced by "" below.
            short nRes = ((IPieceSect)pezzo).GetParamSide(nSide, out stValuePars, out stPars, out stErrorPars);
            if (stValuePars == null) stValuePars = "";
            if (stPars == null) stPars = "";
            if (stErrorPars == null) stErrorPars = "";
            return nRes;
        }

        public short SetParamSide(short nSide, string stPars)
        {
            return ((IPieceSect)pezzo).SetParamSide(nSide, stPars);
        }

        public short RemoveSide(short nSide)
        {
            return ((IPieceSect)pezzo).RemoveSide(nSide);
        }

        public short ImportSide(short nSide, string pszPathName)
        {
            return ((IPieceSect)pezzo).ImportSide(nSide, pszPathName);
        }

        public short GetGrafSide(short nSide, ref short nDirX, ref short nQuadXY, ref short nOnlyEdit, ref short nExtrusion)
        {
            string tgGraf;
            // The graphic string tgGraf is received and not returned.
            short nRes = ((IPieceSect)pezzo).GetGrafSide(nSide, out nDirX, out nQuadXY, out nOnlyEdit, out nExtrusion, out tgGraf);
            return nRes;
        }

        public short SetGrafSide(short nSide, short nDirX, short nQuadXY, short nOnlyEdit, short nExtrusion)
        {
            string stGraf = string.Empty;
            // An empty graphic string is always sent, so only the four numeric settings are passed
            // through.
            return ((IPieceSect)pezzo).SetGrafSide(nSide, nDirX, nQuadXY, nOnlyEdit, nExtrusion, stGraf);
        }

        #endregion

        /// <summary>
        /// Imposta la geometria del lato, con i parametri della curva e delle tangenti
        /// </summary>
        /// <param name="strSide">intestazione del lato</param>
        /// <param name="stPars">parametri del lato</param>
        /// <param name="stGrafSide">impostazioni grafiche del lato</param>
        /// <param name="bForce">forzatura</param>
        /// <param name="bValidate">validazione</param>
        public short SetGeoSide(PieceSideSet strSide, string stPars, string stGrafSide, short bForce, short bValidate)
        {
            // stCurveRad stays empty when the side has no curve text, and then none of the curve
            // values are sent. Otherwise the prefix from entry 1390 is added if missing and the
            // rest is lowercased. Text that already starts with the prefix is kept as is, case
            // included. The four curve values and the two tangents are then appended, each after
            // its own StringTable separator.
            string stCurveRad = string.Empty;
            if (!string.IsNullOrEmpty(strSide.stCurveRad))
            {
                stCurveRad = strSide.stCurveRad.StartsWith(StringTable.Get(1390)) ? strSide.stCurveRad : StringTable.Get(1390) + strSide.stCurveRad.ToLowerInvariant();
                stCurveRad += StringTable.Get(1398) + strSide.nCurvePl + StringTable.Get(1408) + strSide.nCurveZ + StringTable.Get(1418) + strSide.nCurveL + StringTable.Get(1428) + strSide.nCurveM;
                stCurveRad += StringTable.Get(1438) + strSide.nIniTan + StringTable.Get(1448) + strSide.nOutTan;
            }
            return ((IPieceSect)pezzo).SetGeoSide
                (strSide.Id, strSide.stName, strSide.RelatedId, strSide.ZOrder,
                strSide.Point1Expr, strSide.Point2Expr, strSide.Point3Expr, stCurveRad, strSide.DimensionSpec,
                strSide.stModeP1, strSide.stModeP2, strSide.stModeP3,
                stPars, stGrafSide, bForce, bValidate);
            
        }

        /// <summary>
        /// Permette l'inizializzazione geometrica di una superficie a pannelli.
        /// </summary>
        /// <param name="strSide">intestazione del lato</param>
        /// <param name="nAxe">asse della superficie</param>
        /// <param name="stPars">parametri del lato</param>
        /// <param name="stGrafSide">impostazioni grafiche del lato</param>
        /// <param name="bForce">forzatura</param>
        /// <param name="bValidate">validazione</param>
        public short SetGeoSurf(PieceSideSet strSide, short nAxe, string stPars, string stGrafSide, short bForce, short bValidate)
        {
            // The surface is initialised first, and on a result of 0 the first panel is added with
            // bLast false, leaving the surface open for further panels. A nonzero initialisation
            // result is returned without adding any panel.
            short nRes = ((IPieceSect)pezzo).IniGeoSurf(strSide.Id, strSide.stName, strSide.RelatedId, nAxe, strSide.ZOrder, strSide.DimensionSpec, strSide.nIniTan, strSide.nOutTan, stPars, stGrafSide, bForce, bValidate);
            if (nRes == 0) return SetGeoSurf(strSide, false, bForce, bValidate);
            return nRes;
        }

        /// <summary>
        /// Permette di aggiungere un altro pannello ad una superficie già inizializzata.
        /// </summary>
        /// <param name="strSide">intestazione del lato</param>
        /// <param name="bLast">true o false a fine superficie</param>
        /// <param name="bForce">forzatura</param>
        /// <param name="bValidate">validazione</param>
        public short SetGeoSurf(PieceSideSet strSide, bool bLast, short bForce, short bValidate)
        {
            // Built like the curve string in SetGeoSide but without the two tangents. The panel
            // tangent is sent separately as nCurveTan.
            string stCurveRad = string.Empty;
            if (!string.IsNullOrEmpty(strSide.stCurveRad))
            {
                stCurveRad = strSide.stCurveRad.StartsWith(StringTable.Get(1390)) ? strSide.stCurveRad : StringTable.Get(1390) + strSide.stCurveRad.ToLowerInvariant();
                stCurveRad += StringTable.Get(1398) + strSide.nCurvePl + StringTable.Get(1408) + strSide.nCurveZ + StringTable.Get(1418) + strSide.nCurveL + StringTable.Get(1428) + strSide.nCurveM;
            }
            return ((IPieceSect)pezzo).SetGeoSurf(strSide.Id, (short)(bLast ? 1 : 0),
                strSide.nCurveTan, strSide.Point1Expr, strSide.Point2Expr, strSide.Point3Expr,
                stCurveRad, strSide.stModeP1, strSide.stModeP2, strSide.stModeP3,
                bForce, bValidate);
        }

        /// <summary>
        /// GetGeoSide - Permette di ottenere tutte le informazioni su un determinato lato.
        /// </summary>
        /// <param name="nSide">id del lato</param>
        /// <param name="strSide">struttura con tutte le informazioni</param>
        public short GetGeoSide(short nSide, ref PieceSideSet strSide)
        {
            return GetGeoSide(nSide, 0, ref strSide);
        }

        /// <summary>
        /// GetGeoSide - Permette di ottenere tutte le informazioni su un determinato lato.
        /// </summary>
        /// <param name="nSide">id del lato</param>
        /// <param name="nItem">pannello 0=generale</param>
        /// <param name="strSide">struttura con tutte le informazioni</param>
        public short GetGeoSide(short nSide, short nItem, ref PieceSideSet strSide)
        {
            // stCurve is a scratch target whose points are overwritten by each call and never
            // copied into strSide. nDummy likewise collects values that are ignored.
            short nDummy = 0;
            string[] stPnt = new string[3] { string.Empty, string.Empty, string.Empty };
            string sMode = string.Empty;
            string strEdit;
            PieceSideGet stCurve = new PieceSideGet();
            // strSide is reinitialised for nSide before any interface call fills it.
            strSide.Initialize(nSide);
            ((IPieceSect)pezzo).GetSurfError(nSide, nItem, out strSide.nError, out strSide.nCurveError, out strSide.nDimsError);
            ((IPieceSect)pezzo).GetGeoSideRel(nSide, out strSide.RelatedId);
            ((IPieceSect)pezzo).GetDimsSide(nSide, -1, out stCurve.Point1.x, out stCurve.Point1.y, out stCurve.Point1.z, out strSide.DimensionSpec, out nDummy);
            // Only this call's result is returned; the results of the other interface calls are
            // ignored.
            short nRes = ((IPieceSect)pezzo).GetGeoSide(nSide, nItem, out strSide.stName, out nDummy, out stCurve.nState, out strSide.ZOrder,
                out stCurve.Point1.x, out stCurve.Point1.y, out stCurve.Point1.z, out stCurve.Point2.x, out stCurve.Point2.y, out stCurve.Point2.z, out stCurve.Point3.x, out stCurve.Point3.y, out stCurve.Point3.z, 0);
            // The curve error written by GetSurfError is overwritten here, so the returned struct
            // always carries 0 in nCurveError.
            strSide.nCurveError = 0;

            // parametri curva
            ((IPieceSect)pezzo).GetPntSide(nSide, nItem, 0, out nDummy, out stCurve.Point1.x, out stCurve.Point1.y, out stCurve.Point1.z, out stPnt[0], out stPnt[1], out stPnt[2], out sMode);
            // The curve fields are cleared before parsing, so an empty parameter string leaves
            // them all at zero.
            strSide.stCurveRad = string.Empty;
            strSide.nCurveZ = 0;
            strSide.nCurveL = 0;
            strSide.nCurveM = 0;
            strSide.nCurvePl = 0;
            if (!string.IsNullOrEmpty(stPnt[0]))
            {
                CadStr.SbufToOneField(stPnt[0], StringTable.Get(1384), StringTable.Get(172), ref strSide.stCurveRad);
                CadStr.SbufToOneField(stPnt[0], StringTable.Get(1458), StringTable.Get(172), ref strSide.nCurvePl);
                CadStr.SbufToOneField(stPnt[0], StringTable.Get(1464), StringTable.Get(172), ref strSide.nCurveZ);
                CadStr.SbufToOneField(stPnt[0], StringTable.Get(1470), StringTable.Get(172), ref strSide.nCurveL);
                CadStr.SbufToOneField(stPnt[0], StringTable.Get(1476), StringTable.Get(172), ref strSide.nCurveM);
            }
            // The panel tangent is read only for nItem above 0. The start and end tangents below
            // are read in every case, even when stPnt[0] is empty.
            if (nItem > 0)
            {
                CadStr.SbufToOneField(stPnt[0], StringTable.Get(1482), StringTable.Get(172), ref strSide.nCurveTan);
            }
            CadStr.SbufToOneField(stPnt[0], StringTable.Get(1488), StringTable.Get(172), ref strSide.nIniTan);
            CadStr.SbufToOneField(stPnt[0], StringTable.Get(1494), StringTable.Get(172), ref strSide.nOutTan);

            // parametri spigoli
            for (short i = 1; i <= 3; i++)
            {
                ((IPieceSect)pezzo).GetPntSide(nSide, nItem, i, out nDummy, out stCurve.Point1.x, out stCurve.Point1.y, out stCurve.Point1.z, out stPnt[0], out stPnt[1], out stPnt[2], out sMode);
                strEdit = StringTable.Get(1500) + stPnt[0] + StringTable.Get(1508) + stPnt[1] + StringTable.Get(1408) + stPnt[2];
                if (i == 1)
                {
                    strSide.stModeP1 = sMode;
                    strSide.Point1Expr = strEdit;
                }
                else if (i == 2)
                {
                    strSide.stModeP2 = sMode;
                    strSide.Point2Expr = strEdit;
                }
                else
                {
                    strSide.stModeP3 = sMode;
                    strSide.Point3Expr = strEdit;
                }
            }

            return nRes;
        }

        public short GetGeoSide(short nSide, ref PieceSideGet strSide, short bMode)
        {
            // Forwards with panel 0, the general item, as the two-argument GetGeoSide does.
            return GetGeoSide(nSide, 0, ref strSide, bMode);
        }
    }
}
