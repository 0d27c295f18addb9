using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Runtime.CompilerServices;

using RalneVo.CadGeos.v2;
using RalneVo.CadLibrary.v2;
using RalneVo.CadPiece.v2;

[assembly: InternalsVisibleTo("Suite.Tests")]

//
// The library's public facade (no part held it): the members its callers (003, 033, 050, 087) use,
// run on CommonSet (configuration, key, import plug-ins, labels, messages) and on 027's CadPezzo.
// The optimiser's result is the input matrix its callers read (033 Elabora, 050/087): 47 columns
// (column n of the callers is index n-1), header rows first (2500 release, 2501 piece: dimensions in
// columns 10-12, unit 29, tolerance 34; 2502 one a face: number 2, orientation 3, plane points 10,
// 13, 16), then one row a work (code 1, face 2 (+1000 for a work of side 0, kept on face 1),
// progressive 3, kind 4 and sub-kind 5 from the works DB, start point 23-25, end point 26-28), and
// the closing row 32000. As a file it is tab-separated text (binary: row count, column count, the
// values as doubles).
//

namespace RalneVo.CadOpti.v2
{
    public class CadOpti : IDisposable
    {
        // What ReadDataField(CAD_OPTIREAD, ...) reads from the last piece read.
        public enum CAD_OPTIREAD : short
        {
            OPTIREAD_SETTING = 0,
            OPTIREAD_DESCR = 1,
            OPTIREAD_MODEEXE = 2,
            OPTIREAD_DIMS = 3,
            OPTIREAD_VARSO = 4,
            OPTIREAD_VARSV = 5,
            OPTIREAD_VARSR = 6,
            OPTIREAD_CSTSPEC = 7,
            OPTIREAD_CSTOPTI = 8,
            OPTIREAD_CSTLINK = 9,
            OPTIREAD_CSTINFO = 10,
        }

        // Setup of a line computed by ComputeLineAbsolute: "key=value" pairs separated by ';'.
        public class CadOpti_SetupArgs
        {
            public short Side;
            public short DirZ = 1;
            public double OffsetX, OffsetY, OffsetZ;

            public void FromString(string stSetup)
            {
                if (string.IsNullOrEmpty(stSetup))
                    return;
                foreach (string item in stSetup.Split(';'))
                {
                    int eq = item.IndexOf('=');
                    if (eq <= 0)
                        continue;
                    string key = item.Substring(0, eq).Trim().ToUpperInvariant();
                    string val = item.Substring(eq + 1).Trim();
                    switch (key)
                    {
                        case "SIDE": Side = (short)CadType.CastToInt(val, 0); break;
                        case "DIRZ": DirZ = (short)CadType.CastToInt(val, 1); break;
                        case "X": OffsetX = Num(val); break;
                        case "Y": OffsetY = Num(val); break;
                        case "Z": OffsetZ = Num(val); break;
                    }
                }
            }

            public override string ToString()
            {
                return "SIDE=" + Side + ";DIRZ=" + DirZ + ";X=" + Txt(OffsetX) + ";Y=" + Txt(OffsetY) + ";Z=" + Txt(OffsetZ);
            }
        }

        internal const int MatrixColumns = 47;
        private CommonSet mySett;
        private bool disposed;
        private string m_stReadFields; // fields of the last ReadDataField, in CAD_OPTIREAD order ('\n').
        private short m_faceSide = -1;

        public CadOpti()
        {
            mySett = new CommonSet();
        }

        ~CadOpti()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            if (disposed)
                return;
            if (mySett != null)
                mySett.Dispose(disposing);
            mySett = null;
            disposed = true;
        }

        #region properties

        public string Version
        {
            get { return typeof(CadOpti).Assembly.GetName().Version.ToString(); }
        }

        public string LicenseKey
        {
            set { mySett.m_LicenseKey = value ?? string.Empty; }
        }

        public string UpdateTime
        {
            get { return mySett.m_stUpdateTime; }
        }

        // Ready for Optimize: the configuration, the works and the piece engine are loaded.
        public bool IsValidInit
        {
            get { return mySett != null && mySett.mIsLoaded && mySett.mCadPiece != null; }
        }

        public string ImportFilter
        {
            get { return mySett.m_stFilterImport; }
        }

        public bool EnableUpdate
        {
            get { return mySett.mEnableUpdate; }
            set { mySett.mEnableUpdate = value; }
        }

        public bool OptiOpen
        {
            get { return mySett.bOptimizeOpen; }
            set { mySett.bOptimizeOpen = value; }
        }

        public bool OptiLoop
        {
            get { return mySett.bOptimizeLoop; }
            set { mySett.bOptimizeLoop = value; }
        }

        public bool OptiLabel
        {
            get { return mySett.bOptimizeLabel; }
            set { mySett.bOptimizeLabel = value; }
        }

        public bool OptiImportPlus
        {
            get { return mySett.bConvPlus; }
            set { mySett.bConvPlus = value; }
        }

        public string ModelFile
        {
            get { return mySett.stPathModel; }
        }

        public string LabelFile
        {
            get { return mySett.stPathLabel; }
        }

        public string ImportPlusFile
        {
            get { return mySett.IsPrgImported(0); }
        }

        public RalneVo.CadTecno.v2.CadTecno GetCadTecno
        {
            get { return mySett.mCadTecno; }
        }

        #endregion

        #region configuration and key

        // Loads (or reloads) the configuration of the folder and machine.
        public void UpdateAll(string newFolder, string newMachine)
        {
            bool bChanged = string.Compare(mySett.m_stFolder, newFolder ?? "", true) != 0 ||
                            string.Compare(mySett.m_stMachine, newMachine ?? "", true) != 0;
            mySett.m_stFolder = newFolder ?? "";
            mySett.m_stMachine = newMachine ?? "";
            mySett.LoadAllIni(bChanged || !mySett.mIsLoaded, mySett.bMinimalRead);
        }

        // Setting files of the run: the setting, the run's XML and the matrix base.
        public bool InitMode(string szSetting, string szSettingRun, string szSettingMatrix)
        {
            mySett.stSettingRun = szSettingRun ?? "";
            mySett.stSettingMatrix = szSettingMatrix ?? "";
            mySett.bMinimalRead = !string.IsNullOrEmpty(szSetting) && szSetting.IndexOf("MINIMAL", StringComparison.OrdinalIgnoreCase) >= 0;
            return true;
        }

        public string PathPieceConfig()
        {
            return (mySett.mCadSystem != null && mySett.mCadSystem.IsIniFile) ? mySett.mCadSystem.GetDirCadCstConfig() : "";
        }

        public bool ReadKey(ref short keyType, ref short keyAmbient, ref short keyLevel, ref int keyError)
        {
            bool bKey = mySett.LeggiChiave(false);
            keyType = mySett.mModeKey;
            keyAmbient = (short)mySett.mAmbientKey;
            keyLevel = (short)(!bKey ? 0 : (mySett.mEssentialCad ? 0 : (mySett.mEnHighCad ? 2 : 1)));
            keyError = mySett.mErrorKey;
            return bKey;
        }

        public bool ReadKey(ref short keyType, ref short keyAmbient, ref short keyLevel)
        {
            int keyError = 0;
            return ReadKey(ref keyType, ref keyAmbient, ref keyLevel, ref keyError);
        }

        public bool TecnoOriented(ref string stTecno)
        {
            stTecno = string.Empty;
            if (mySett.mCadTecno == null || !mySett.mClsTecno.bEnable)
                return false;
            stTecno = mySett.mClsTecno.stCommand;
            return true;
        }

        public Color ColorWork(short codOp)
        {
            return mySett.ColorWork(codOp);
        }

        public bool IsSpecWork(short codOp)
        {
            return mySett.IsSpecWork(codOp);
        }

        #endregion

        #region optimisation

        // Optimises the piece program szPathFile: its fields are set from the arguments, it is
        // computed and its works become the result matrix (arrMatrix, and the text file szFileStore).
        public short Optimize(string szPathFile, string szSetting, string szFileStore,
            string szModeExe, string szDims, string szVarsO, string szVarsV, string szVarsR,
            string szCstSpec, string szCstOpti, string szCstLink, string szCstInfo, string szEsclude,
            ref string szError, ref object arrMatrix)
        {
            arrMatrix = null;
            szError = string.Empty;
            mySett.arrErrors = null;
            if (string.IsNullOrEmpty(szPathFile) || !File.Exists(szPathFile))
                return Fail(-1, mySett.LeggiMessaggio(2) + " " + szPathFile, ref szError);
            mySett.LoadAllIni(false, mySett.bMinimalRead);
            if (!IsValidInit)
                return Fail(-2, mySett.StrLoadError(), ref szError);
            if (!mySett.LeggiChiave(false))
                return Fail(-3, mySett.LeggiMessaggio(3), ref szError);
            return OptimizePiece(szPathFile, szSetting, szFileStore, szModeExe, szDims, szVarsO, szVarsV, szVarsR,
                szCstSpec, szCstOpti, szCstLink, szCstInfo, szEsclude, ref szError, ref arrMatrix);
        }

        // The run itself, once the library is loaded and the key accepted.
        internal short OptimizePiece(string szPathFile, string szSetting, string szFileStore,
            string szModeExe, string szDims, string szVarsO, string szVarsV, string szVarsR,
            string szCstSpec, string szCstOpti, string szCstLink, string szCstInfo, string szEsclude,
            ref string szError, ref object arrMatrix)
        {
            CadPezzo piece = mySett.mCadPiece;
            short nRet = piece.FileOpen(szPathFile, "");
            if (nRet != 0)
                return Fail(-4, mySett.GetPieceError(nRet), ref szError);
            mySett.prgPathFile = szPathFile;
            mySett.WriteFromOptimize("", szModeExe, szDims, szVarsO, szVarsV, szVarsR, szCstSpec, szCstOpti, szCstLink, szCstInfo, szEsclude);
            nRet = piece.Compute(1, 0, ".ALL.");
            if (nRet != 0 || piece.ErrorCount() > 0)
            {
                CollectPieceErrors(piece);
                return Fail(-5, mySett.GetPieceError(nRet != 0 ? nRet : (short)-1), ref szError);
            }
            object[,] matrix = BuildMatrix(piece, piece.GetMatrixPiece(szSetting ?? "") as object[,]);
            if (matrix == null)
                return Fail(-6, mySett.LeggiMessaggio(6), ref szError);
            if (!string.IsNullOrEmpty(szFileStore))
            {
                string stErr = WriteMatrix(szFileStore, matrix);
                if (stErr.Length > 0)
                    return Fail(-8, stErr, ref szError);
            }
            if (mySett.bModelMatrix || mySett.bOptimizeOpen)
            {
                mySett.stPathModel = Path.ChangeExtension(szPathFile, ".model");
                piece.FileStore(mySett.stPathModel, "");
            }
            arrMatrix = matrix;
            return 0;
        }

        // Reads the error nID (0 = first) of the last run: 1 when it exists, else 0.
        public short ReadOptimizeError(int nID, ref bool bIsWarning, ref string msgError, ref short numSide, ref string msgLine, ref string msgContext)
        {
            short numSideSlave = 0;
            return ReadOptimizeError(nID, ref bIsWarning, ref msgError, ref numSide, ref numSideSlave, ref msgLine, ref msgContext);
        }

        public short ReadOptimizeError(int nID, ref bool bIsWarning, ref string msgError, ref short numSide, ref short numSideSlave, ref string msgLine, ref string msgContext)
        {
            string[] errs = mySett.arrErrors;
            if (errs == null || nID < 0 || nID >= errs.Length)
                return 0;
            string[] f = errs[nID].Split('\t');
            bIsWarning = f[0] == "W";
            numSide = (short)CadType.CastToInt(f[1], 0);
            numSideSlave = (short)CadType.CastToInt(f[2], 0);
            msgError = f[3];
            msgLine = f[4];
            msgContext = f[5];
            return 1;
        }

        // Per-side results of the last piece: number of rows of the side.
        public long OptimizeFaceInit(short nSide)
        {
            if (mySett.mCadPiece == null || !mySett.mCadPiece.IsPiece)
                return 0;
            m_faceSide = nSide;
            return mySett.mCadPiece.MatrixPieceFaceInit(nSide);
        }

        public short OptimizeFaceNext(short nSide, ref object arrMatrix)
        {
            arrMatrix = null;
            if (mySett.mCadPiece == null || nSide != m_faceSide)
                return -1;
            short nErr = 0;
            arrMatrix = BuildMatrix(mySett.mCadPiece, mySett.mCadPiece.MatrixPieceFaceNext(nSide, ref nErr) as object[,]);
            m_faceSide = -1;
            return arrMatrix == null ? (short)-1 : nErr;
        }

        public short GetMatrixFromAsciiFile(string szPathFile, ref string szError, ref object arrMatrix)
        {
            arrMatrix = null;
            szError = string.Empty;
            try
            {
                string[] lines = File.ReadAllLines(szPathFile);
                object[,] m = new object[lines.Length, MatrixColumns];
                for (int i = 0; i < lines.Length; i++)
                {
                    string[] cells = lines[i].Split('\t');
                    if (cells.Length != MatrixColumns)
                    {
                        szError = szPathFile + ": " + (i + 1);
                        return -2;
                    }
                    for (int c = 0; c < MatrixColumns; c++)
                    {
                        int n;
                        m[i, c] = int.TryParse(cells[c], NumberStyles.Integer, CultureInfo.InvariantCulture, out n) ? (object)n : Num(cells[c]);
                    }
                }
                arrMatrix = m;
                return 0;
            }
            catch (Exception ex)
            {
                szError = ex.Message;
                return -1;
            }
        }

        public short GetMatrixFromBinaryFile(string szPathFile, ref string szError, ref object arrMatrix)
        {
            arrMatrix = null;
            szError = string.Empty;
            try
            {
                using (BinaryReader r = new BinaryReader(File.OpenRead(szPathFile)))
                {
                    int rows = r.ReadInt32(), cols = r.ReadInt32();
                    if (rows < 0 || cols != MatrixColumns)
                    {
                        szError = szPathFile;
                        return -2;
                    }
                    object[,] m = new object[rows, cols];
                    for (int i = 0; i < rows; i++)
                        for (int c = 0; c < cols; c++)
                        {
                            double v = r.ReadDouble();
                            m[i, c] = (v == Math.Floor(v) && Math.Abs(v) < int.MaxValue) ? (object)(int)v : v;
                        }
                    arrMatrix = m;
                }
                return 0;
            }
            catch (Exception ex)
            {
                szError = ex.Message;
                return -1;
            }
        }

        #endregion

        #region field data

        // Reads the fields of the piece program szPathFile.
        public short ReadDataField(string szPathFile,
            ref string szSetting, ref string szDescr, ref string szModeExe,
            ref string szDims, ref string szVarsO, ref string szVarsV, ref string szVarsR,
            ref string szCstSpec, ref string szCstOpti, ref string szCstLink, ref string szCstInfo,
            ref string szError)
        {
            szSetting = szDescr = szModeExe = szDims = szVarsO = szVarsV = szVarsR = "";
            szCstSpec = szCstOpti = szCstLink = szCstInfo = szError = "";
            m_stReadFields = null;
            CadPezzo piece = mySett.mCadPiece;
            if (piece == null)
            {
                szError = mySett.StrLoadError();
                return -1;
            }
            string stOut;
            short nRet = piece.FileOpen(szPathFile, "", out stOut);
            if (nRet != 0)
            {
                szError = mySett.GetPieceError(nRet) + " " + szPathFile;
                return nRet < 0 ? nRet : (short)-nRet;
            }
            szSetting = stOut ?? "";
            szDescr = piece.PieceDescr;
            piece.GetPieceExecute(out szModeExe);
            short unit = 0;
            double l = 0, h = 0, s = 0;
            piece.GetDims(ref unit, ref l, ref h, ref s);
            szDims = "Unit=" + unit + "/L=" + Txt(l) + "/H=" + Txt(h) + "/S=" + Txt(s);
            szVarsO = ReadVars(piece, CAD_PIECESECT.enSectVarO);
            szVarsV = ReadVars(piece, CAD_PIECESECT.enSectVarV);
            szVarsR = ReadVars(piece, CAD_PIECESECT.enSectVarR);
            piece.GetCstSector(CAD_PIECESECT.enSectSpec, 0, "", ref szCstSpec);
            piece.GetCstSector(CAD_PIECESECT.enSectOpti, 0, "", ref szCstOpti);
            piece.GetCstSector(CAD_PIECESECT.enSectLink, 0, "", ref szCstLink);
            piece.GetCstSector(CAD_PIECESECT.enSectInfo, 0, "", ref szCstInfo);
            m_stReadFields = string.Join("\n", new[] { szSetting, szDescr, szModeExe, szDims, szVarsO, szVarsV, szVarsR, szCstSpec, szCstOpti, szCstLink, szCstInfo });
            return 0;
        }

        // One field of the last ReadDataField.
        public short ReadDataField(CAD_OPTIREAD infoRead, ref string szInfoRead, ref string szError)
        {
            szInfoRead = szError = "";
            if (m_stReadFields == null)
            {
                szError = mySett.LeggiMessaggio(4);
                return -1;
            }
            string[] f = m_stReadFields.Split('\n');
            if ((int)infoRead < 0 || (int)infoRead >= f.Length)
                return -2;
            szInfoRead = f[(int)infoRead];
            return 0;
        }

        // Writes the fields into the piece program szPathFile (dimensions "Unit=u/L=x/H=y/S=z",
        // variables and CST sectors "name=value;...").
        public short WriteDataField(string szPathFile, string szModeExe,
            string szDims, string szVarsO, string szVarsV, string szVarsR,
            string szCstSpec, string szCstOpti, string szCstLink, string szCstInfo, ref string szError)
        {
            szError = "";
            CadPezzo piece = mySett.mCadPiece;
            if (piece == null)
            {
                szError = mySett.StrLoadError();
                return -1;
            }
            short nRet = piece.FileOpen(szPathFile, "");
            if (nRet != 0)
            {
                szError = mySett.GetPieceError(nRet) + " " + szPathFile;
                return -2;
            }
            if (!string.IsNullOrEmpty(szDims))
            {
                short unit = 0;
                double l = 0, h = 0, s = 0;
                piece.GetDims(ref unit, ref l, ref h, ref s);
                CadStr.SbufToOneField(szDims, "Unit", "/", ref unit);
                l = Field(szDims, "L", l); h = Field(szDims, "H", h); s = Field(szDims, "S", s);
                nRet = piece.SetDims(unit, l, h, s);
            }
            if (nRet == 0 && !string.IsNullOrEmpty(szModeExe))
                nRet = piece.PieceExecute(szModeExe, "", 0);
            if (nRet == 0) nRet = WriteVars(piece, CAD_PIECESECT.enSectVarO, szVarsO);
            if (nRet == 0) nRet = WriteVars(piece, CAD_PIECESECT.enSectVarV, szVarsV);
            if (nRet == 0) nRet = WriteVars(piece, CAD_PIECESECT.enSectVarR, szVarsR);
            if (nRet == 0) nRet = WriteCst(piece, CAD_PIECESECT.enSectSpec, szCstSpec);
            if (nRet == 0) nRet = WriteCst(piece, CAD_PIECESECT.enSectOpti, szCstOpti);
            if (nRet == 0) nRet = WriteCst(piece, CAD_PIECESECT.enSectLink, szCstLink);
            if (nRet == 0) nRet = WriteCst(piece, CAD_PIECESECT.enSectInfo, szCstInfo);
            if (nRet == 0) nRet = piece.FileStore(szPathFile, "");
            if (nRet != 0)
            {
                szError = mySett.GetPieceError(nRet);
                return -3;
            }
            return 0;
        }

        // Writes the label lines of the piece program szPathFile into szPathLabel: one line a
        // field of the label prototype, "IdName=value" (a piece variable of that name, else the
        // field's default).
        public short WriteLabel(string szPathFile, string szPathLabel, ref string szError)
        {
            szError = "";
            if (mySett.mProtoLabel == null || mySett.mCadPiece == null)
            {
                szError = mySett.StrLoadError();
                return -1;
            }
            short nRet = mySett.mCadPiece.FileOpen(szPathFile, "");
            if (nRet != 0)
            {
                szError = mySett.GetPieceError(nRet) + " " + szPathFile;
                return -2;
            }
            List<string> lines = new List<string>();
            foreach (ClassLabelItem item in LabelItems())
                lines.Add(item.Name + "=" + (PieceVar(mySett.mCadPiece, item.Name) ?? item.Value));
            try { File.WriteAllLines(szPathLabel, lines.ToArray()); }
            catch (Exception ex) { szError = ex.Message; return -3; }
            mySett.stPathLabel = szPathLabel;
            return 0;
        }

        #endregion

        #region geometry

        // Absolute coordinates of a point of side nSide. Side geometry is that of the piece's
        // top face (side 0 or 1; b_dirZ < 0: the panel turned, Z mirrored); other sides are not
        // modelled by the piece engine and answer false.
        public bool ComputePntAbsolute(short nSide, short b_dirZ, CAD_PNT3D pnt, ref CAD_PNT3D pntRes, ref double angBeta, ref double angAlfa)
        {
            angBeta = 0; angAlfa = 0;
            pntRes = new CAD_PNT3D(pnt.x, pnt.y, pnt.z);
            if (!IsValidInit || nSide > 1)
                return false;
            if (b_dirZ < 0)
                pntRes.z = -pnt.z;
            return true;
        }

        public short ComputeLineAbsolute(short nSide, short b_dirZ, CadOpti_SetupArgs stSetup, CAD_LINE3D lnSrc, CAD_LINE3D lnPnt, ref CAD_LINE3D lnRes, ref double angBeta, ref double angAlfa)
        {
            CAD_PNT3D p1 = new CAD_PNT3D(), p2 = new CAD_PNT3D();
            double b = 0, a = 0;
            CAD_PNT3D o = new CAD_PNT3D(stSetup != null ? stSetup.OffsetX : 0, stSetup != null ? stSetup.OffsetY : 0, stSetup != null ? stSetup.OffsetZ : 0);
            if (!ComputePntAbsolute(nSide, b_dirZ, new CAD_PNT3D(lnPnt.p1.x + o.x, lnPnt.p1.y + o.y, lnPnt.p1.z + o.z), ref p1, ref angBeta, ref angAlfa) ||
                !ComputePntAbsolute(nSide, b_dirZ, new CAD_PNT3D(lnPnt.p2.x + o.x, lnPnt.p2.y + o.y, lnPnt.p2.z + o.z), ref p2, ref b, ref a))
            {
                lnRes = lnPnt;
                return -1;
            }
            lnRes = new CAD_LINE3D(p1.x, p1.y, p1.z, p2.x, p2.y, p2.z);
            return 0;
        }

        #endregion

        #region helpers

        private short Fail(short code, string message, ref string szError)
        {
            szError = message ?? "";
            AddError(false, 0, szError, "", "");
            return code;
        }

        private void AddError(bool warning, short side, string message, string line, string context)
        {
            List<string> list = new List<string>(mySett.arrErrors ?? new string[0]);
            list.Add((warning ? "W" : "E") + "\t" + side + "\t0\t" + Clean(message) + "\t" + Clean(line) + "\t" + Clean(context));
            mySett.arrErrors = list.ToArray();
        }

        private void CollectPieceErrors(CadPezzo piece)
        {
            int n = piece.ErrorCount();
            for (short i = 1; i <= n; i++)
            {
                PieceOneError err = new PieceOneError();
                short code = piece.ErrorRead(i, ref err);
                string msg = mySett.GetPieceError(code != 0 ? code : (short)-1);
                AddError(false, 0, msg, err.AuxText, err.AuxValue.ToString());
            }
        }

        private static string Clean(string s)
        {
            return (s ?? "").Replace('\t', ' ').Replace('\n', ' ').Replace('\r', ' ');
        }

        // The callers' matrix from the engine's rows (side, progressive, key, code, start X, Y, Z,
        // end X, Y, Z) of the piece.
        internal object[,] BuildMatrix(CadPezzo piece, object[,] works)
        {
            if (works == null)
                return null;
            short unit = 0;
            double l = 0, h = 0, s = 0;
            piece.GetDims(ref unit, ref l, ref h, ref s);
            int nWorks = works.GetLength(0);
            object[,] m = new object[8 + nWorks + 1, MatrixColumns];
            for (int i = 0; i < m.GetLength(0); i++)
                for (int c = 0; c < MatrixColumns; c++)
                    m[i, c] = 0;
            m[0, 0] = 2500; m[0, 1] = 1;
            m[1, 0] = 2501; m[1, 3] = 1;
            Put(m, 1, 10, l, h, s);
            m[1, 28] = (int)unit; m[1, 33] = unit == 0 ? 0.001 : 0.0001;
            // The six faces of the panel: plane points origin, X direction, Y direction.
            double[][] faces =
            {
                new[] { 0, 0, s, l, 0, s, 0, h, s }, new[] { 0, 0, 0, l, 0, 0, 0, 0, s },
                new[] { l, 0, 0, l, h, 0, l, 0, s }, new[] { l, h, 0, 0, h, 0, l, h, s },
                new[] { 0, h, 0, 0, 0, 0, 0, h, s }, new[] { 0, h, 0, l, h, 0, 0, 0, 0 },
            };
            for (int f = 0; f < 6; f++)
            {
                m[2 + f, 0] = 2502; m[2 + f, 1] = f + 1;
                Put(m, 2 + f, 10, faces[f][0], faces[f][1], faces[f][2]);
                Put(m, 2 + f, 13, faces[f][3], faces[f][4], faces[f][5]);
                Put(m, 2 + f, 16, faces[f][6], faces[f][7], faces[f][8]);
            }
            for (int i = 0; i < nWorks; i++)
            {
                int r = 8 + i;
                int side = CadType.CastToInt(works[i, 0], 0);
                short code = (short)CadType.CastToInt(works[i, 3], 0);
                m[r, 0] = (int)code;
                m[r, 1] = side <= 0 ? 1001 : side;
                m[r, 2] = CadType.CastToInt(works[i, 1], 0);
                RalneVo.CadModel.v2.CadWModel work = mySett.mCadWorks != null && mySett.mCadWorks.CountWorks > 0 ? mySett.mCadWorks.ReadWork(code) : null;
                if (work != null)
                {
                    m[r, 3] = (int)work.Tipo;
                    m[r, 4] = (int)work.SottoTipo;
                }
                Put(m, r, 23, CadType.CastToDbl(works[i, 4], 0), CadType.CastToDbl(works[i, 5], 0), CadType.CastToDbl(works[i, 6], 0));
                Put(m, r, 26, CadType.CastToDbl(works[i, 7], 0), CadType.CastToDbl(works[i, 8], 0), CadType.CastToDbl(works[i, 9], 0));
            }
            m[8 + nWorks, 0] = 32000;
            return m;
        }

        // Three values from column nColumn (the callers' numbering, from 1).
        private static void Put(object[,] m, int row, int nColumn, double x, double y, double z)
        {
            m[row, nColumn - 1] = x; m[row, nColumn] = y; m[row, nColumn + 1] = z;
        }

        internal static string WriteMatrix(string path, object[,] matrix)
        {
            List<string> lines = new List<string>();
            for (int i = 0; i < matrix.GetLength(0); i++)
            {
                string[] row = new string[MatrixColumns];
                for (int c = 0; c < MatrixColumns && c < matrix.GetLength(1); c++)
                    row[c] = matrix[i, c] is double ? Txt((double)matrix[i, c]) : Convert.ToString(matrix[i, c], CultureInfo.InvariantCulture);
                lines.Add(string.Join("\t", row));
            }
            try { File.WriteAllLines(path, lines.ToArray()); return ""; }
            catch (Exception ex) { return ex.Message; }
        }

        private static string ReadVars(CadPezzo piece, CAD_PIECESECT sect)
        {
            List<string> vars = new List<string>();
            for (short id = 1; id < 1000; id++)
            {
                PieceOneVar v = new PieceOneVar();
                v.Initialize(id);
                if (piece.GetVars(sect, ref v) != 0 || string.IsNullOrEmpty(v.stName))
                    break;
                vars.Add(v.stName + "=" + v.stData);
            }
            return string.Join(";", vars.ToArray());
        }

        private static short WriteVars(CadPezzo piece, CAD_PIECESECT sect, string stVars)
        {
            if (string.IsNullOrEmpty(stVars))
                return 0;
            short id = 1;
            foreach (string item in stVars.Split(';'))
            {
                int eq = item.IndexOf('=');
                if (eq <= 0)
                    continue;
                PieceOneVar v = new PieceOneVar();
                v.Initialize(id++);
                v.stName = item.Substring(0, eq).Trim();
                v.stData = item.Substring(eq + 1).Trim();
                short r = piece.SetVars(sect, ref v, 1, 0);
                if (r != 0)
                    return r;
            }
            return 0;
        }

        private static short WriteCst(CadPezzo piece, CAD_PIECESECT sect, string stCst)
        {
            if (string.IsNullOrEmpty(stCst))
                return 0;
            piece.ResetCstSector(sect);
            foreach (string item in stCst.Split(';'))
            {
                if (item.Trim().Length == 0)
                    continue;
                short r = piece.SetCstSector(sect, item.Trim(), 0);
                if (r != 0)
                    return r;
            }
            return 0;
        }

        private static string PieceVar(CadPezzo piece, string name)
        {
            foreach (CAD_PIECESECT sect in new[] { CAD_PIECESECT.enSectVarO, CAD_PIECESECT.enSectVarV, CAD_PIECESECT.enSectVarR })
            {
                PieceOneVar v = new PieceOneVar();
                v.Initialize(-1);
                v.stName = name;
                if (piece.GetVars(sect, ref v) == 0 && string.Compare(v.stName, name, true) == 0)
                    return string.IsNullOrEmpty(v.stValue) ? Txt(v.numValue) : v.stValue;
            }
            return null;
        }

        private struct ClassLabelItem
        {
            public string Name, Value;
        }

        private IEnumerable<ClassLabelItem> LabelItems()
        {
            for (int i = 0; i < mySett.mProtoLabel.Count; i++)
            {
                RalneVo.CadLabel.ClassLabel.ClassItemLabel it = mySett.mProtoLabel[i];
                yield return new ClassLabelItem { Name = it.IdName, Value = it.Value };
            }
        }

        private static double Field(string stBuf, string name, double def)
        {
            string st = "";
            CadStr.SbufToOneField(stBuf, name, "/", ref st);
            return string.IsNullOrEmpty(st) ? def : Num(st);
        }

        private static double Num(string s)
        {
            double d;
            return double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out d) ? d : 0;
        }

        private static string Txt(double d)
        {
            return d.ToString("R", CultureInfo.InvariantCulture);
        }

        #endregion
    }
}
