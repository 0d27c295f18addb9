/*
 * Loads a machine's configuration tables through an external reader object, keeps them in memory,
 * answers lookups on them and can write them back out. The reader arrives as a plain object and is
 * cast to the 32-bit or the 64-bit ReadMx type. Each table is held as a pair of same-shaped
 * arrays, one of integer type codes and one of double values. A load runs in a fixed order:
 * ClearModulo, the machine matrix, ContaGruppi, the head matrix, the optional family and grid
 * matrices, ContaToolsInGruppi, then the tool matrix and ContaTools. m_bState turns true only once
 * this sequence has succeeded. Lookups find a cell by code or by row and column, then pass the
 * value through LeggiConvFat and ConvertiInfo when the caller asks for a different unit code.
 */
using System;
using System.IO;
using System.Diagnostics;

using RalneVo.CadLibrary.v2;
using RalneVo.CadGeos.v2;

namespace RalneVo.AlbTecno
{
    using MXXpar = RalneVo.Base.MXXpar;

    /// <summary>
    /// Classe di supporto per la gestione dei dati di una macchina.
    /// </summary>
    internal class COneMac
    {
        /// <summary>
        /// Rows reserved for each group in the head matrix whenever the layout is not a single
        /// group in the first slot. Both lookups and RegistraBinAsc use it as the group stride.
        /// </summary>
        internal int      m_nUtensili;
        /// <summary>
        /// Unit code of the loaded data, always one of the four unit constants because WriteUnit
        /// passes it through ValidateTecno.
        /// </summary>
        internal int      m_nUnit;
        /// <summary>
        /// Threshold below which a radius or grid coordinate counts as zero. WriteUnit sets it to
        /// 0.001 for metric codes and 0.001/25.4 for inch codes.
        /// </summary>
        private double         m_epsilonQ;
        /// <summary>
        /// Numeric format for values in the TXT dumps: G12 for metric codes, G8 for inch codes.
        /// </summary>
        private string         stFormat;
        /// <summary>
        /// Folder holding the table files. Every path is built by appending a backslash and a fixed
        /// file name, so the value carries no trailing separator.
        /// </summary>
        internal string        tecnoPath;
        /// <summary>
        /// Set true only at the end of a successful LoadMatriciX86 or LoadMatriciX64, and cleared
        /// by ClearModulo.
        /// </summary>
        private bool           m_bState;                // Stato del modulo
        /// <summary>
        /// Group count found by ContaGruppi. In slot mode this is the highest slot seen plus one,
        /// not the number of enabled groups.
        /// </summary>
        private short          m_nGruppi;               // Numero di gruppi
        /// <summary>
        /// One-based index of the highest group whose entry in m_Gruppi is nonzero.
        /// </summary>
        internal short         m_nMaxGru;               // Ultimo gruppo assegnato
        /// <summary>
        /// One byte per group, indexed by group number minus one. A nonzero byte marks the group as
        /// present, and the byte holds the value read for it.
        /// </summary>
        private byte[]         m_Gruppi;                // Gruppi presenti
        /// <summary>
        /// For each group, the highest row number inside the group's block of head rows that
        /// ContaToolsInGruppi found active. LeggiUtensileInfo rejects tool numbers above it.
        /// </summary>
        internal int[]         nUtGru;
        /// <summary>
        /// Value that GetProg returned for MxxTecno.TAB when it was loaded. Zero means nothing
        /// valid was loaded, and MatriciChanged then reports a change.
        /// </summary>
        internal uint          m_relTec; 
        /// <summary>
        /// GetProg value of MxxTools.TAB, or 0 when no tool matrix was loaded.
        /// </summary>
        internal uint          m_relTool;
        /// <summary>
        /// Copied from m_relTec by AssegnaFamily when the family matrix is accepted.
        /// </summary>
        internal uint          m_relFamily;
        /// <summary>
        /// Copied from m_relTec by AssegnaGriglia when grid points were built.
        /// </summary>
        internal uint          m_relGrid; 
        //Matrice Info della macchina
        private int[]          m_rcMatLim;
        /// <summary>
        /// Type code of each machine matrix cell. A code of zero or less marks an empty cell.
        /// </summary>
        private int[,]         MatParamLim;
        /// <summary>
        /// Values matching MatParamLim cell for cell. The load discards both arrays if their shapes
        /// differ.
        /// </summary>
        private double[,]      MatParamLim_value;
        //Matrice Info della testa
        private short          m_bmodeAlb;
        /// <summary>
        /// Becomes true when ContaToolsInGruppi meets a head cell parIndexNs whose value is -1. It
        /// changes how LeggiUtensileInfo reports parSide.
        /// </summary>
        internal bool          m_battrAlb;
        /// <summary>
        /// Effective head matrix size after ContaToolsInGruppi trims it.
        /// </summary>
        private int[]          m_rcMatParam;
        private int[,]         MatParam;
        private double[,]      MatParam_value;
        //Matrice Info dei gruppi
        private int[]          m_rcMatTools;
        private int[,]         MatTools;
        private double[,]      MatTools_value;
        /// <summary>
        /// Number of rows in the tool matrix after trimming. LeggiMxUtensiliInfo uses it as its row
        /// bound.
        /// </summary>
        private int            m_numTools;
        /// <summary>
        /// Cache for LeggiMxUtensiliInfo: -1 means not searched yet, 0 means no tool row has a
        /// parToolOut cell, otherwise the one-based column of the first one found.
        /// </summary>
        private int            m_IsParToolOut;
        //Matrice Info degli utensili in famiglia
        private int[]          m_rcMatFamily;
        private int[,]         MatFamily;
        private double[,]      MatFamily_value;
        /// <summary>
        /// Family count read from MatFamily_value[0,0] by AssegnaFamily.
        /// </summary>
        private short          m_numFamily;
        /// <summary>
        /// Number of rows reserved per family, read from MatFamily_value[0,1]. A family matrix is
        /// kept only when this is at least 2.
        /// </summary>
        private short          m_numChild;
        //Matrice Griglia
        private int[,]         MatGrid;
        private double[,]      MatGrid_value;
        /// <summary>
        /// Number of entries in ArrGrid. It is zero when no grid was built.
        /// </summary>
        internal short         m_pntGrid;
        /// <summary>
        /// Grid points built by AssegnaGriglia from pairs of codes parDatMxg1 and parDatMxg2. The
        /// raw grid matrix is not kept after this.
        /// </summary>
        internal CAD_PNT2D[]   ArrGrid;

        //Numero massimo di gruppi
        private const int      maxG = 300;
        //Tipi di macchina
        private const int      isMM = 0;
        private const int      isInch = 1;
        private const int      isMMInv = 10;
        private const int      isInchInv = 11;
        //Etichette delle informazioni
        private const int      parAbilita = 6;
        private const int      parTestaEns1 = 52;
        private const int      parTestaEns10 = 61;
        private const int      parIndexNs = 220;
        private const int      parToolNum = 221;
        private const int      parDatMxg1 = 751;
        private const int      parDatMxg2 = 752;
        private const int      parLimXMin = 800;
        private const int      parLimXMax = 801;
        private const int      parSide = 1001;
        private const int      parRadius = 1002;
        private const int      parToolOut = 1020;

        /// <summary>
        /// le matrici della macchina correnti sono caricate.
        /// </summary>
        internal bool IsMacchina
        {
            // Reports only whether the last load completed. ClearModulo resets it before each new
            // load.
            get
            {
                return m_bState;
            }
        }

        /// <summary>
        /// della testa corrente sono caricate le informazioni relative.
        /// </summary>
        /// <param name="nGru">testa</param>
        /// <returns>esito</returns>
        internal bool IsGruppo(int nGru)
        {
            // Group numbers are one-based. Anything outside 1 to maxG, or any call before a
            // successful load, gives false rather than an index error.
            if (!m_bState || nGru < 1 || nGru > maxG) return false;
            return (m_Gruppi[nGru - 1] > 0);
        }

        public COneMac()
        {
            // These defaults equal what WriteUnit sets for the metric unit code 0, which is also
            // m_nUnit's default value.
            m_nUtensili = 200;
            m_epsilonQ = 0.001;  //Margine di Errore su valori dutensili o gruppi
            stFormat = "G12";
            tecnoPath = string.Empty;
            m_Gruppi = new byte[maxG];
            nUtGru = new int[maxG];
            m_rcMatLim = new int[2];
            m_rcMatParam = new int[2];
            m_rcMatTools = new int[2];
            // -1 makes LeggiMxUtensiliInfo scan for the parToolOut column on its first search by
            // tool number.
            m_IsParToolOut = -1;
            m_rcMatFamily = new int[2];
        }
        ~COneMac()
        {
            // A collected instance resets its fields through the same path as an explicit clear.
            ClearModulo();
        }

        /// <summary>
        /// scrive le informazioni di conversione dalla macchina corrente.
        /// </summary>
        /// <param name="nUnit">tipo macchina</param>
        internal void WriteUnit(int nUnit)
        {
            // An unknown unit code falls back to isMM, so m_nUnit always holds a valid code.
            m_nUnit = ValidateTecno(nUnit);
            // The inch threshold is the metric one divided by 25.4. Both therefore mark the same
            // physical size as zero.
            m_epsilonQ = (m_nUnit == isMM || m_nUnit == isMMInv ? 0.001 : 0.001 / 25.4);
            stFormat = (m_nUnit == isMM || m_nUnit == isMMInv ? "G12" : "G8");
        }

        /// <summary>
        /// riporta ad un valore consentito il tipo di macchina. 
        /// </summary>
        /// <param name="nUnit">tipo macchina</param>
        /// <returns>valore corretto</returns>
        internal static int ValidateTecno(int nUnit)
        {
            // Only the four unit constants pass through unchanged. For example, 5 or -1 both
            // become isMM (0).
            switch (nUnit)
            {
                case isMM:
                case isMMInv:
                case isInch:
                case isInchInv:
                    return nUnit;
            }
            return isMM;
        }

        /// <summary>
        /// determina il valore di riferimento per l'esecuzione della conversione.
        /// </summary>
        /// <param name="nKind">tipo infor</param>
        /// <returns>esito della conversione</returns>
        private short LeggiConvFat(long nKind)
        {
            // Sorts a type code into a conversion class: 0 for no conversion, 1 for a plain 25.4
            // scale, 2 for the pair-specific factors in ConvertiInfo. Codes zero or below and all
            // unlisted codes give 0. For example, parRadius (1002) gives class 1.
            if (nKind <= 0L) return 0;
            if ((nKind == 100L) || (nKind == 101L) || (nKind == 102L) ||
                (nKind == 109L) || (nKind == 111L) || (nKind == 112L) ||
                (nKind == 121L) || (nKind == 161L) || (nKind == 1002L))
                return 1;
            if ((nKind == 2004L) || (nKind == 2005L) || (nKind == 2006L) ||
                (nKind == 2007L) || (nKind == 2008L) || (nKind == 2009L))
                return 2;
            return 0;
        }

        /// <summary>
        /// aggiorna il valore corretto per l'esecuzione della conversione.
        /// </summary>
        /// <param name="qValInfo">info da convertire</param>
        /// <param name="tecUnit">tipo macchina attuale</param>
        /// <param name="nUnit">tipo macchina richiesta</param>
        /// <param name="bConv">conversione richiesta</param>
        private void ConvertiInfo(ref double qValInfo, int tecUnit, int nUnit, short bConv)
        {
            // Converts the value in place from the stored unit tecUnit to the requested unit
            // nUnit. An identical pair, or class 0, leaves the value untouched.
            if (nUnit == tecUnit) return;
            if (bConv != 0)
            {
                if (bConv == 1)
                {
                    // For class 1 only the metric or inch family matters. Asking for isMMInv from
                    // stored isMM data therefore leaves the value unchanged.
                    if ((nUnit == isMM || nUnit == isMMInv) && (tecUnit == isMM || tecUnit == isMMInv))
                        return;
                    if ((nUnit == isInch || nUnit == isInchInv) && (tecUnit == isInch || tecUnit == isInchInv))
                        return;
                }

                // The target unit picks the branch: metric targets multiply, inch targets divide
                // by the same factors, so converting there and back restores the value.
                switch (nUnit)
                {
                    case isMM:
                    case isMMInv:
                        // Class 1 example: a radius of 0.5 stored under isInch and read as isMM
                        // becomes 0.5 * 25.4 = 12.7.
                        if (bConv == 1)
                            qValInfo *= 25.4;
                        else
                        {
                            // Class 2 uses one factor per exact pair. A metric-to-metric pair such
                            // as isMM from isMMInv matches none of these four tests, so the value
                            // stays as it is.
                            if ((nUnit == isMM) && (tecUnit == isInch))
                                qValInfo *= 1.524;
                            if ((nUnit == isMM) && (tecUnit == isInchInv))
                                qValInfo *= 0.0254;
                            if ((nUnit == isMMInv) && (tecUnit == isInch))
                                qValInfo *= 1524.0;
                            if ((nUnit == isMMInv) && (tecUnit == isInchInv))
                                qValInfo *= 25.4;
                        }
                        break;
                    // Inch targets: class 1 divides by 25.4. For example, 12.7 stored under isMM
                    // and read as isInch gives 0.5.
                    default:
                        if (bConv == 1)
                            qValInfo /= 25.4;
                        else
                        {
                            // Class 2 divisors mirror the multipliers of the metric branch pair by
                            // pair. For example, isInch from isMM divides by the same 1.524 that
                            // isMM from isInch multiplies by.
                            if ((nUnit == isInch) && (tecUnit == isMM))
                                qValInfo /= 1.524;
                            if ((nUnit == isInchInv) && (tecUnit == isMM))
                                qValInfo /= 0.0254;
                            if ((nUnit == isInch) && (tecUnit == isMMInv))
                                qValInfo /= 1524.0;
                            if ((nUnit == isInchInv) && (tecUnit == isMMInv))
                                qValInfo /= 25.4;
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// elimina la lettura dei file per la gestione della tecnologia corrente.
        /// </summary>
        internal void ClearModulo()
        {
            // Brings the instance back to the unloaded state. Both load methods call it first, so
            // a failed load never leaves a mix of old and new matrices.
            int nJ = 0;
            m_bState = false;
            m_nGruppi = 0;
            m_nMaxGru = 0;
            // Fresh arrays of maxG entries, so earlier references to m_Gruppi or nUtGru no longer
            // see later changes.
            m_Gruppi = new byte[maxG];
            nUtGru = new int[maxG];
            for (nJ = 0; nJ < maxG; nJ++)
            {
                m_Gruppi[nJ] = 0;
                nUtGru[nJ] = 0;
            }

            // Zeroed GetProg values make both MatriciChanged methods report a change until a load
            // succeeds again.
            m_relTec = 0;
            m_relTool = 0;
            m_relFamily = 0;
            m_relGrid = 0;

            // Zero sizes make the lookup loops that iterate over these bounds run no pass, and the
            // null matrices make the lookups return false.
            m_rcMatLim = new int[2];
            m_rcMatLim[0] = m_rcMatLim[1] = 0;
            MatParamLim = null;
            MatParamLim_value = null;
            m_bmodeAlb = 0;
            m_battrAlb = false;
            m_rcMatParam = new int[2];
            m_rcMatParam[0] = m_rcMatParam[1] = 0;
            MatParam = null;
            MatParam_value = null;
            m_rcMatTools = new int[2];
            m_rcMatTools[0] = m_rcMatTools[1] = 0;
            MatTools = null;
            MatTools_value = null;
            m_numTools = 0;
            // Forces the parToolOut column to be searched again against the next tool matrix.
            m_IsParToolOut = -1;
            m_rcMatFamily = new int[2];
            m_rcMatFamily[0] = m_rcMatFamily[1] = 0;
            MatFamily = null;
            MatFamily_value = null;
            m_numFamily = 0;
            m_numChild = 0;
            MatGrid = null;
            MatGrid_value = null;
            m_pntGrid = 0;
            // Clearing ArrGrid together with m_pntGrid keeps RegistraBinAsc from writing a grid
            // file for an empty state.
            ArrGrid = null;
        }

        /// <summary>
        /// aggiorna la determinazione di modifica delle matrici nei file di lettura (x86).
        /// </summary>
        /// <param name="_MxxTecno">strumento per la lettura delle informazioni</param>
        /// <param name="_isTrace">se attivare i trace</param>
        /// <returns>esito della ricerca</returns>
        internal bool MatriciChangedX86(ref object _MxxTecno, bool _isTrace = false)
        {
            // Returns true whenever a reload is needed: nothing loaded, no GetProg value recorded
            // for the machine file, or no reader supplied.
            if (!m_bState || m_relTec == 0 || _MxxTecno == null)
                return true;
            // A tool matrix present without a recorded GetProg value counts as out of date.
            if (MatTools != null && m_relTool == 0)
                return true;

            uint relValue = 0;
            string stFile = tecnoPath + @"\MxxTecno.TAB";
            try
            {
                // A failing GetProg leaves 0, which never equals the nonzero m_relTec accepted
                // above, so an unreadable file reports a change.
                if (_MxxTecno != null)
                    relValue = ((MXXpar.ReadMx)_MxxTecno).GetProg(stFile);
            }
            catch (Exception ex)
            {
                relValue = 0;
                Trace.WriteLineIf(_isTrace, @"COneMac.MatriciChangedX86.MxxTecno.Error=" + ex.Message + "\n", "AlbTecno");
            }
            // A different GetProg value for the machine file means it was replaced since the load.
            if (relValue != m_relTec)
                return true;

            relValue = 0;
            stFile = tecnoPath + @"\MxxTools.TAB";
            // With a tool file present, its GetProg value must equal m_relTool. A tool matrix
            // loaded without a recorded value was already caught by the earlier check.
            if (File.Exists(stFile))
            {
                try
                {
                    if (_MxxTecno != null)
                        relValue = ((MXXpar.ReadMx)_MxxTecno).GetProg(stFile);
                }
                catch
                {
                    relValue = 0;
                }
                if (relValue != m_relTool)
                    return true;
                // Both GetProg values match, so the loaded matrices are current.
                return false; //i files sono presenti e aggiornati
            }
            // The tool file is gone while a tool matrix is still held, so the state counts as
            // changed.
            if (MatTools != null)
                return true;

            // No tool file and no tool matrix leave nothing to compare, so the loaded state
            // stands.
            return false;
        }

        /// <summary>
        /// aggiorna la determinazione di modifica delle matrici nei file di lettura (x64).
        /// </summary>
        /// <param name="_MxxTecno">strumento per la lettura delle informazioni</param>
        /// <param name="_isTrace">se attivare i trace</param>
        /// <returns>esito della ricerca</returns>
        internal bool MatriciChangedX64(ref object _MxxTecno, bool _isTrace = false)
        {
            // Same decision sequence as MatriciChangedX86, casting the reader to the 64-bit ReadMx
            // type instead.
            if (!m_bState || m_relTec == 0 || _MxxTecno == null)
                return true;
            if (MatTools != null && m_relTool == 0)
                return true;

            uint relValue = 0;
            string stFile = tecnoPath + @"\MxxTecno.TAB";
            try
            {
                // A failing GetProg leaves 0, which differs from the nonzero m_relTec and so
                // reports a change.
                if (_MxxTecno != null)
                    relValue = ((MXXpar64.ReadMx)_MxxTecno).GetProg(stFile);
            }
            catch (Exception ex)
            {
                relValue = 0;
                Trace.WriteLineIf(_isTrace, @"COneMac.MatriciChangedX64.MxxTecno.Error=" + ex.Message + "\n", "AlbTecno");
            }
            if (relValue != m_relTec)
                return true;

            relValue = 0;
            stFile = tecnoPath + @"\MxxTools.TAB";
            // As in the 32-bit version, a missing tool file counts as a change only while a tool
            // matrix is still loaded.
            if (File.Exists(stFile))
            {
                try
                {
                    if (_MxxTecno != null)
                        relValue = ((MXXpar64.ReadMx)_MxxTecno).GetProg(stFile);
                }
                catch
                {
                    relValue = 0;
                }
                if (relValue != m_relTool)
                    return true;
                return false; //i files sono presenti e aggiornati
            }
            if (MatTools != null)
                return true;

            return false;
        }

        /// <summary>
        /// carica le matrici info delle macchine (x86).
        /// </summary>
        /// <param name="_MxxTecno">strumento per la lettura delle informazioni</param>
        /// <param name="bLoadGrid">carica matrice dei punti di Griglia</param>
        /// <param name="bLoadFamily">carica matrice Famiglia Utensili</param>
        /// <param name="_isTrace">se attivare i trace</param>
        /// <returns>esito della operazione</returns>
        internal bool LoadMatriciX86(ref object _MxxTecno, bool bLoadGrid, bool bLoadFamily, bool _isTrace = false)
        {
            // The clear happens before any check, so every false return leaves m_bState false and
            // all matrices null.
            ClearModulo();
            if (_MxxTecno == null)
                return false;

            bool bRet;
            string stFile = tecnoPath + @"\MxxTecno.TAB";
            // The machine file is required, and without it the load fails.
            if (!File.Exists(stFile))
                return false;

            // Matrice con parametri macchina
            try
            {
                // The GetProg value is stored before the data is read. MatriciChangedX86 later
                // compares the file against it.
                m_relTec = ((MXXpar.ReadMx)_MxxTecno).GetProg(stFile);
                // LoadTechData loads the file's matrices into the reader. ExistMatrix, GetTypes
                // and GetValues then read from that reader by matrix name.
                if (((MXXpar.ReadMx)_MxxTecno).LoadTechData(stFile))
                {
                    if (((MXXpar.ReadMx)_MxxTecno).ExistMatrix(WZ.strMxxMacchina))
                    {
                        MatParamLim = ((MXXpar.ReadMx)(_MxxTecno)).GetTypes(WZ.strMxxMacchina);
                        if (MatParamLim != null)
                        {
                            MatParamLim_value = (double[,])((MXXpar.ReadMx)(_MxxTecno)).GetValues(WZ.strMxxMacchina);
                            if (MatParamLim_value != null)
                            {
                                // Codes and values must have identical shapes. Otherwise both are
                                // dropped and the load fails just below.
                                if (MatParamLim.GetLength(0) != MatParamLim_value.GetLength(0) ||
                                    MatParamLim.GetLength(1) != MatParamLim_value.GetLength(1))
                                {
                                    MatParamLim = null;
                                    MatParamLim_value = null;
                                }
                            }
                        }
                    }
                }
                // A missing or rejected machine matrix ends the load with false and m_relTec reset
                // to 0.
                if (MatParamLim == null || MatParamLim_value == null)
                {
                    m_relTec = 0;
                    MatParamLim = null;
                    MatParamLim_value = null;
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Any exception here wipes the whole state again, including the GetProg value
                // stored above.
                Trace.WriteLineIf(_isTrace, @"COneMac.LoadMatriciX86.MxxTecno.Error=" + ex.Message + "\n", "AlbTecno");
                ClearModulo();
                return false;
            }
            // The full array shape is recorded first. ContaGruppi then trims these two counts to
            // the used part.
            m_rcMatLim[0] = MatParamLim.GetLength(0);
            m_rcMatLim[1] = MatParamLim.GetLength(1);

            bRet = false;
            // The head matrix is read only when ContaGruppi finds at least one group. With no
            // groups the load still succeeds with machine data only.
            if (ContaGruppi() > 0)
            {
                // Matrice con parametri gruppi
                try
                {
                    if (((MXXpar.ReadMx)_MxxTecno).ExistMatrix(WZ.strMxxTesta))
                    {
                        MatParam = ((MXXpar.ReadMx)(_MxxTecno)).GetTypes(WZ.strMxxTesta);
                        if (MatParam != null)
                        {
                            MatParam_value = (double[,])((MXXpar.ReadMx)(_MxxTecno)).GetValues(WZ.strMxxTesta);
                            if (MatParam_value != null)
                            {
                                if (MatParam.GetLength(0) != MatParam_value.GetLength(0) ||
                                    MatParam.GetLength(1) != MatParam_value.GetLength(1))
                                {
                                    MatParam = null;
                                    MatParam_value = null;
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Trace.WriteLineIf(_isTrace, @"COneMac.LoadMatriciX86.MxxTesta.Error=" + ex.Message + "\n", "AlbTecno");
                    MatParam = null;
                    MatParam_value = null;
                }
                // bRet records whether a usable head matrix exists. It decides below whether tools
                // are counted and the tool file is read.
                if (MatParam == null || MatParam_value == null)
                {
                    MatParam = null;
                    MatParam_value = null;
                }
                else
                    bRet = true;
            }

            // The family matrix gets no shape check here. AssegnaFamily validates its header and
            // drops it if the header is unusable.
            if (bLoadFamily)
            {
                // Matrice con famiglia utensili
                try
                {
                    if (((MXXpar.ReadMx)_MxxTecno).ExistMatrix(WZ.strMxxFamily))
                    {
                        MatFamily = ((MXXpar.ReadMx)(_MxxTecno)).GetTypes(WZ.strMxxFamily);
                        if (MatFamily != null)
                        {
                            MatFamily_value = (double[,])((MXXpar.ReadMx)(_MxxTecno)).GetValues(WZ.strMxxFamily);
                        }
                    }
                    if (MatFamily == null || MatFamily_value == null)
                    {
                        MatFamily = null;
                        MatFamily_value = null;
                    }
                }
                catch (Exception ex)
                {
                    Trace.WriteLineIf(_isTrace, @"COneMac.LoadMatriciX86.MxxFamily.Error=" + ex.Message + "\n", "AlbTecno");
                    MatFamily = null;
                    MatFamily_value = null;
                }
                // AssegnaFamily reads the family count and per-family size and may set MatFamily
                // back to null.
                if (MatFamily != null)
                    AssegnaFamily();
            }

            // The grid matrix is read only to build ArrGrid. AssegnaGriglia discards the raw
            // matrix afterwards.
            if (bLoadGrid)
            {
                // Matrice Griglia
                try
                {
                    if (((MXXpar.ReadMx)_MxxTecno).ExistMatrix(WZ.strMxxGrid))
                    {
                        MatGrid = ((MXXpar.ReadMx)(_MxxTecno)).GetTypes(WZ.strMxxGrid);
                        if (MatGrid != null)
                        {
                            MatGrid_value = (double[,])((MXXpar.ReadMx)(_MxxTecno)).GetValues(WZ.strMxxGrid);
                        }
                    }
                    if (MatGrid == null || MatGrid_value == null)
                    {
                        MatGrid = null;
                        MatGrid_value = null;
                    }
                }
                catch (Exception ex)
                {
                    Trace.WriteLineIf(_isTrace, @"COneMac.LoadMatriciX86.MxxGrid.Error=" + ex.Message + "\n", "AlbTecno");
                    MatGrid = null;
                    MatGrid_value = null;
                }
                if (MatGrid != null)
                    AssegnaGriglia();
            }

            // Without a head matrix the load stops here and still reports success. The tool matrix
            // is not read, and nUtGru stays all zero.
            if (!bRet)
            {
                m_bState = true;
                return true;
            }

            // The full head shape is recorded before ContaToolsInGruppi trims it and fills nUtGru.
            m_rcMatParam[0] = MatParam.GetLength(0);
            m_rcMatParam[1] = MatParam.GetLength(1);
            ContaToolsInGruppi();

            // Matrice con Utensili
            stFile = tecnoPath + @"\MxxTools.TAB";
            // The tool file is optional. If it is missing, the load ends with MatTools null and
            // m_bState true.
            bRet = File.Exists(stFile);
            if (bRet)
            {
                try
                {
                    // The GetProg value is kept even before the read succeeds, and it is cleared
                    // below if the tool matrix is rejected.
                    m_relTool = ((MXXpar.ReadMx)_MxxTecno).GetProg(stFile);
                    // LoadToolData loads the tool file into the same reader before the tool matrix
                    // is requested by name.
                    if (((MXXpar.ReadMx)_MxxTecno).LoadToolData(stFile))
                    {
                        if (((MXXpar.ReadMx)_MxxTecno).ExistMatrix(WZ.strMxxUtensili))
                        {
                            MatTools = ((MXXpar.ReadMx)(_MxxTecno)).GetTypes(WZ.strMxxUtensili);
                            if (MatTools != null)
                            {
                                MatTools_value = (double[,])((MXXpar.ReadMx)(_MxxTecno)).GetValues(WZ.strMxxUtensili);
                                if (MatTools_value != null)
                                {
                                    if (MatTools.GetLength(0) != MatTools_value.GetLength(0) ||
                                        MatTools.GetLength(1) != MatTools_value.GetLength(1))
                                    {
                                        MatTools = null;
                                        MatTools_value = null;
                                    }
                                }
                            }
                        }
                    }
                    // A rejected tool matrix leaves m_relTool at 0 while the rest of the loaded
                    // state stays valid.
                    if (MatTools == null || MatTools_value == null)
                    {
                        m_relTool = 0;
                        MatTools = null;
                        MatTools_value = null;
                    }
                    else
                    {
                        // m_numTools starts at the full row count. ContaTools then trims
                        // m_rcMatTools and sets m_numTools to the trimmed row count.
                        m_numTools = m_rcMatTools[0] = MatTools.GetLength(0);
                        m_rcMatTools[1] = MatTools.GetLength(1);
                        ContaTools();
                    }
                }
                catch (Exception ex)
                {
                    // A failure while reading tools drops only the tool matrix. The machine and
                    // head data read so far stay loaded.
                    Trace.WriteLineIf(_isTrace, @"COneMac.LoadMatriciX86.MxxTools.Error=" + ex.Message + "\n", "AlbTecno");
                    MatTools = null;
                    MatTools_value = null;
                    m_relTool = 0;
                }
            }

            // From here the lookups may run, with whatever optional matrices could be read.
            m_bState = true;
            return m_bState;
        }

        /// <summary>
        /// carica le matrici info delle macchine (x64).
        /// </summary>
        /// <param name="_MxxTecno">strumento per la lettura delle informazioni</param>
        /// <param name="bLoadGrid">carica matrice dei punti di Griglia</param>
        /// <param name="bLoadFamily">carica matrice Famiglia Utensili</param>
        /// <param name="_isTrace">se attivare i trace</param>
        /// <returns>esito della operazione</returns>
        internal bool LoadMatriciX64(ref object _MxxTecno, bool bLoadGrid, bool bLoadFamily, bool _isTrace = false)
        {
            // Same load sequence and failure rules as LoadMatriciX86, casting the reader to the
            // 64-bit ReadMx type for every call.
            ClearModulo();
            if (_MxxTecno == null)
                return false;

            bool bRet;
            string stFile = tecnoPath + @"\MxxTecno.TAB";
            if (!File.Exists(stFile))
                return false;

            // Matrice con parametri macchina
            try
            {
                // The GetProg value stored here is what MatriciChangedX64 later compares against.
                m_relTec = ((MXXpar64.ReadMx)_MxxTecno).GetProg(stFile);
                if (((MXXpar64.ReadMx)_MxxTecno).LoadTechData(stFile))
                {
                    if (((MXXpar64.ReadMx)_MxxTecno).ExistMatrix(WZ.strMxxMacchina))
                    {
                        MatParamLim = ((MXXpar64.ReadMx)(_MxxTecno)).GetTypes(WZ.strMxxMacchina);
                        if (MatParamLim != null)
                        {
                            MatParamLim_value = (double[,])((MXXpar64.ReadMx)(_MxxTecno)).GetValues(WZ.strMxxMacchina);
                            if (MatParamLim_value != null)
                            {
                                if (MatParamLim.GetLength(0) != MatParamLim_value.GetLength(0) ||
                                    MatParamLim.GetLength(1) != MatParamLim_value.GetLength(1))
                                {
                                    MatParamLim = null;
                                    MatParamLim_value = null;
                                }
                            }
                        }
                    }
                }
                // A machine matrix is required. Without it the method returns false with m_relTec
                // cleared and nothing else loaded.
                if (MatParamLim == null || MatParamLim_value == null)
                {
                    m_relTec = 0;
                    MatParamLim = null;
                    MatParamLim_value = null;
                    return false;
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLineIf(_isTrace, @"COneMac.LoadMatriciX64.MxxTecno.Error=" + ex.Message + "\n", "AlbTecno");
                ClearModulo();
                return false;
            }
            m_rcMatLim[0] = MatParamLim.GetLength(0);
            m_rcMatLim[1] = MatParamLim.GetLength(1);

            bRet = false;
            // Head parameters are read only when ContaGruppi has found at least one group in the
            // machine matrix.
            if (ContaGruppi() > 0)
            {
                // Matrice con parametri gruppi
                try
                {
                    if (((MXXpar64.ReadMx)_MxxTecno).ExistMatrix(WZ.strMxxTesta))
                    {
                        MatParam = ((MXXpar64.ReadMx)(_MxxTecno)).GetTypes(WZ.strMxxTesta);
                        if (MatParam != null)
                        {
                            MatParam_value = (double[,])((MXXpar64.ReadMx)(_MxxTecno)).GetValues(WZ.strMxxTesta);
                            if (MatParam_value != null)
                            {
                                if (MatParam.GetLength(0) != MatParam_value.GetLength(0) ||
                                    MatParam.GetLength(1) != MatParam_value.GetLength(1))
                                {
                                    MatParam = null;
                                    MatParam_value = null;
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Trace.WriteLineIf(_isTrace, @"COneMac.LoadMatriciX64.MxxTesta.Error=" + ex.Message + "\n", "AlbTecno");
                    MatParam = null;
                    MatParam_value = null;
                }
                if (MatParam == null || MatParam_value == null)
                {
                    MatParam = null;
                    MatParam_value = null;
                }
                else
                    bRet = true;
            }

            if (bLoadFamily)
            {
                // Matrice con famiglia utensili
                try
                {
                    if (((MXXpar64.ReadMx)_MxxTecno).ExistMatrix(WZ.strMxxFamily))
                    {
                        MatFamily = ((MXXpar64.ReadMx)(_MxxTecno)).GetTypes(WZ.strMxxFamily);
                        if (MatFamily != null)
                        {
                            MatFamily_value = (double[,])((MXXpar64.ReadMx)(_MxxTecno)).GetValues(WZ.strMxxFamily);
                        }
                    }
                    if (MatFamily == null || MatFamily_value == null)
                    {
                        MatFamily = null;
                        MatFamily_value = null;
                    }
                }
                catch (Exception ex)
                {
                    Trace.WriteLineIf(_isTrace, @"COneMac.LoadMatriciX64.MxxFamily.Error=" + ex.Message + "\n", "AlbTecno");
                    MatFamily = null;
                    MatFamily_value = null;
                }
                if (MatFamily != null)
                    AssegnaFamily();
            }

            if (bLoadGrid)
            {
                // Matrice Griglia
                try
                {
                    if (((MXXpar64.ReadMx)_MxxTecno).ExistMatrix(WZ.strMxxGrid))
                    {
                        MatGrid = ((MXXpar64.ReadMx)(_MxxTecno)).GetTypes(WZ.strMxxGrid);
                        if (MatGrid != null)
                        {
                            MatGrid_value = (double[,])((MXXpar64.ReadMx)(_MxxTecno)).GetValues(WZ.strMxxGrid);
                        }
                    }
                    if (MatGrid == null || MatGrid_value == null)
                    {
                        MatGrid = null;
                        MatGrid_value = null;
                    }
                }
                catch (Exception ex)
                {
                    Trace.WriteLineIf(_isTrace, @"COneMac.LoadMatriciX64.MxxGrid.Error=" + ex.Message + "\n", "AlbTecno");
                    MatGrid = null;
                    MatGrid_value = null;
                }
                if (MatGrid != null)
                    AssegnaGriglia();
            }

            // Without a head matrix the tool file is not read, and the load still succeeds.
            if (!bRet)
            {
                m_bState = true;
                return true;
            }

            m_rcMatParam[0] = MatParam.GetLength(0);
            m_rcMatParam[1] = MatParam.GetLength(1);
            ContaToolsInGruppi();

            // Matrice con Utensili
            stFile = tecnoPath + @"\MxxTools.TAB";
            bRet = File.Exists(stFile);
            if (bRet)
            {
                try
                {
                    // As in the 32-bit path, the tool file's GetProg value is recorded before its
                    // data is loaded.
                    m_relTool = ((MXXpar64.ReadMx)_MxxTecno).GetProg(stFile);
                    if (((MXXpar64.ReadMx)_MxxTecno).LoadToolData(stFile))
                    {
                        if (((MXXpar64.ReadMx)_MxxTecno).ExistMatrix(WZ.strMxxUtensili))
                        {
                            MatTools = ((MXXpar64.ReadMx)(_MxxTecno)).GetTypes(WZ.strMxxUtensili);
                            if (MatTools != null)
                            {
                                MatTools_value = (double[,])((MXXpar64.ReadMx)(_MxxTecno)).GetValues(WZ.strMxxUtensili);
                                if (MatTools_value != null)
                                {
                                    if (MatTools.GetLength(0) != MatTools_value.GetLength(0) ||
                                        MatTools.GetLength(1) != MatTools_value.GetLength(1))
                                    {
                                        MatTools = null;
                                        MatTools_value = null;
                                    }
                                }
                            }
                        }
                    }
                    if (MatTools == null || MatTools_value == null)
                    {
                        m_relTool = 0;
                        MatTools = null;
                        MatTools_value = null;
                    }
                    else
                    {
                        // The untrimmed row count comes first. ContaTools then shrinks both
                        // dimensions and m_numTools.
                        m_numTools = m_rcMatTools[0] = MatTools.GetLength(0);
                        m_rcMatTools[1] = MatTools.GetLength(1);
                        ContaTools();
                    }
                }
                catch (Exception ex)
                {
                    Trace.WriteLineIf(_isTrace, @"COneMac.LoadMatriciX64.MxxTools.Error=" + ex.Message + "\n", "AlbTecno");
                    MatTools = null;
                    MatTools_value = null;
                    m_relTool = 0;
                }
            }

            // Loading succeeded. Optional matrices that failed were traced and left null.
            m_bState = true;
            return m_bState;
        }

        /// <summary>
        /// salva sui file di scrittura le matrici della macchina.
        /// </summary>
        /// <param name="bStoreTxt">salva file interni</param>
        /// <param name="_isTrace">se attivare i trace</param>
        /// <returns>esito della operazione</returns>
        internal bool RegistraBinAsc(bool bStoreTxt, bool _isTrace = false)
        {
            // Ten-integer parameter block written after the dimensions of every binary file. Slot
            // 0 and slot 1 are set per matrix, and the other slots stay 0.
            int[] nP = new int[10];
            int nMax, nMay, nA, nB;
            BinaryWriter bw = null;
            StreamWriter sw = null;
            string stRow = string.Empty;

            // Writes each loaded matrix to its own .Bin file, and to a .TXT dump when bStoreTxt is
            // set. Each pair of files is deleted first, so an unloaded matrix leaves no old file
            // behind.
            string path = tecnoPath + @"\MxxMacchina.Bin";
            string path2 = tecnoPath + @"\MxxMacchina.TXT";
            CadUtily.EliminaFile(path);
            CadUtily.EliminaFile(path2);
            bool bRet = true;

            // The machine file is written only while the state is loaded and both machine arrays
            // exist.
            if (m_bState && MatParamLim != null && MatParamLim_value != null)
            {
                for (nA = 0; nA < 10; nA++)
                    nP[nA] = 0;
                // Slot 1 of the parameter block carries the unit code of the data.
                nP[0] = 0;
                nP[1] = m_nUnit;
                nMax = MatParamLim.GetLength(0);
                nMay = MatParamLim.GetLength(1);
                try
                {
                    // FileMode.Create truncates any file that appeared after the delete above.
                    bw = new BinaryWriter(File.Open(path, FileMode.Create));
                    if (bw != null)
                    {
                        // Binary layout: uint GetProg value, short row count, short column count,
                        // ten int32 parameters, then the values row by row as doubles. Type codes
                        // are not written. For example, a 3x4 matrix takes 4+2+2+40+96 = 144
                        // bytes.
                        bw.Write(m_relTec);
                        // Dimensions are taken from the full arrays, not the trimmed counts, and
                        // are narrowed to short.
                        bw.Write((short)nMax);
                        bw.Write((short)nMay);
                        for (nA = 0; nA < 10; nA++)
                            bw.Write(nP[nA]);
                        for (nA = 0; nA < nMax; nA++)
                        {
                            for (nB = 0; nB < nMay; nB++)
                                bw.Write((double)MatParamLim_value[nA, nB]);
                        }
                    }
                    else
                        bRet = false;
                }
                catch (Exception ex)
                {
                    Trace.WriteLineIf(_isTrace, @"COneMac.RegistraBinAsc." + path + ": Error=" + ex.Message + "\n", "AlbTecno");
                    bRet = false;
                }
                finally
                {
                    if (bw != null)
                    {
                        bw.Close();
                        bw = null;
                    }
                    // On any failure the partly written binary file is deleted, and the TXT dump
                    // is then skipped.
                    if (!bRet)
                        CadUtily.EliminaFile(path);
                    else
                        Trace.WriteLineIf(_isTrace, @"COneMac.RegistraBinAsc." + path + ": Stored\n", "AlbTecno");
                }

                // The text dump is written only after its binary counterpart was stored. Text
                // errors are only traced and do not delete anything.
                if (bStoreTxt && bRet)
                {
                    try
                    {
                        sw = new StreamWriter(path2);
                        if (sw != null)
                        {
                            // Text layout: VERSION, MAX_I and MAX_J lines, one PARAMETRI line,
                            // then one line per row starting with the one-based row number.
                            sw.WriteLine(@"VERSION " + m_relTec.ToString());
                            sw.WriteLine(@"MAX_I " + nMax.ToString());
                            sw.WriteLine(@"MAX_J " + nMay.ToString());
                            stRow = string.Empty;
                            for (nA = 0; nA < 10; nA++)
                                stRow += nP[nA].ToString() + ",";
                            sw.WriteLine(@"PARAMETRI " + stRow);
                            for (nA = 0; nA < nMax; nA++)
                            {
                                stRow = (nA + 1).ToString() + ",";
                                for (nB = 0; nB < nMay; nB++)
                                {
                                    // A cell with a positive code is written as the code between
                                    // slashes followed by the value. For example, code 6 with
                                    // value 1 followed by an empty cell gives the row text
                                    // "1,/6/1,0,".
                                    if (MatParamLim[nA, nB] > 0) stRow += @"/" + MatParamLim[nA, nB].ToString() + @"/";
                                    stRow += MatParamLim_value[nA, nB].ToString(stFormat) + ",";
                                }
                                sw.WriteLine(stRow);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Trace.WriteLineIf(_isTrace, @"COneMac.RegistraBinAsc." + path2 + ": error=" + ex.Message + "\n", "AlbTecno");
                    }
                    finally
                    {
                        if (sw != null)
                        {
                            sw.Close();
                            sw = null;
                        }
                    }
                }
            }

            // The same write sequence follows for the head matrix, keyed to the machine file's
            // GetProg value.
            path = tecnoPath + @"\MxxTesta.Bin";
            path2 = tecnoPath + @"\MxxTesta.TXT";
            CadUtily.EliminaFile(path);
            CadUtily.EliminaFile(path2);
            bRet = true;

            if (m_bState && MatParam != null && MatParam_value != null)
            {
                nMax = MatParam.GetLength(0);
                nMay = MatParam.GetLength(1);
                for (nA = 0; nA < 10; nA++)
                    nP[nA] = 0;
                nP[0] = nMax;
                // Slot 0 holds the row count when the only group is group 1, and m_nUtensili
                // otherwise. This mirrors the rows-per-group rule used by the lookups.
                if (!(m_nGruppi == 1 && m_Gruppi[0] > 0))
                    nP[0] = m_nUtensili;
                nP[1] = m_nUnit;
                try
                {
                    bw = new BinaryWriter(File.Open(path, FileMode.Create));
                    if (bw != null)
                    {
                        bw.Write(m_relTec);
                        bw.Write((short)nMax);
                        bw.Write((short)nMay);
                        for (nA = 0; nA < 10; nA++)
                            bw.Write(nP[nA]);
                        for (nA = 0; nA < nMax; nA++)
                        {
                            for (nB = 0; nB < nMay; nB++)
                                bw.Write((double)MatParam_value[nA, nB]);
                        }
                    }
                    else
                        bRet = false;
                }
                catch (Exception ex)
                {
                    Trace.WriteLineIf(_isTrace, @"COneMac.RegistraBinAsc." + path + ": Error=" + ex.Message + "\n", "AlbTecno");
                    bRet = false;
                }
                finally
                {
                    if (bw != null)
                    {
                        bw.Close();
                        bw = null;
                    }
                    if (!bRet)
                        CadUtily.EliminaFile(path);
                    else
                        Trace.WriteLineIf(_isTrace, @"COneMac.RegistraBinAsc." + path + ": Stored\n", "AlbTecno");
                }

                if (bStoreTxt && bRet)
                {
                    try
                    {
                        sw = new StreamWriter(path2);
                        if (sw != null)
                        {
                            sw.WriteLine(@"VERSION " + m_relTec.ToString());
                            sw.WriteLine(@"MAX_I " + nMax.ToString());
                            sw.WriteLine(@"MAX_J " + nMay.ToString());
                            stRow = string.Empty;
                            for (nA = 0; nA < 10; nA++)
                                stRow += nP[nA].ToString() + ",";
                            sw.WriteLine(@"PARAMETRI " + stRow);
                            for (nA = 0; nA < nMax; nA++)
                            {
                                stRow = (nA + 1).ToString()+",";
                                for (nB = 0; nB < nMay; nB++)
                                {
                                    if (MatParam[nA, nB] > 0) stRow += @"/" + MatParam[nA, nB].ToString() + @"/";
                                    stRow += MatParam_value[nA, nB].ToString(stFormat) + ",";
                                }
                                sw.WriteLine(stRow);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Trace.WriteLineIf(_isTrace, @"COneMac.RegistraBinAsc." + path2 + ": error=" + ex.Message + "\n", "AlbTecno");
                    }
                    finally
                    {
                        if (sw != null)
                        {
                            sw.Close();
                            sw = null;
                        }
                    }
                }
            }

            // The tool matrix files use m_relTool in their VERSION field.
            path = tecnoPath + @"\MxxTools.Bin";
            path2 = tecnoPath + @"\MxxTools.TXT";
            CadUtily.EliminaFile(path);
            CadUtily.EliminaFile(path2);
            bRet = true;

            // Nothing is written when no tool matrix was loaded. The files deleted just above stay
            // absent.
            if (m_bState && MatTools != null && MatTools_value != null)
            {
                for (nA = 0; nA < 10; nA++)
                    nP[nA] = 0;
                nMax = MatTools.GetLength(0);
                nMay = MatTools.GetLength(1);
                nP[0] = 0;
                nP[1] = m_nUnit;
                try
                {
                    bw = new BinaryWriter(File.Open(path, FileMode.Create));
                    if (bw != null)
                    {
                        bw.Write(m_relTool);
                        bw.Write((short)nMax);
                        bw.Write((short)nMay);
                        for (nA = 0; nA < 10; nA++)
                            bw.Write(nP[nA]);
                        for (nA = 0; nA < nMax; nA++)
                        {
                            for (nB = 0; nB < nMay; nB++)
                                bw.Write((double)MatTools_value[nA, nB]);
                        }
                    }
                    else
                        bRet = false;
                }
                catch (Exception ex)
                {
                    Trace.WriteLineIf(_isTrace, @"COneMac.RegistraBinAsc." + path + ": Error=" + ex.Message + "\n", "AlbTecno");
                    bRet = false;
                }
                finally
                {
                    if (bw != null)
                    {
                        bw.Close();
                        bw = null;
                    }
                    if (!bRet)
                        CadUtily.EliminaFile(path);
                    else
                        Trace.WriteLineIf(_isTrace, @"COneMac.RegistraBinAsc." + path + ": Stored\n", "AlbTecno");
                }

                if (bStoreTxt && bRet)
                {
                    try
                    {
                        sw = new StreamWriter(path2);
                        if (sw != null)
                        {
                            sw.WriteLine(@"VERSION " + m_relTool.ToString());
                            sw.WriteLine(@"MAX_I " + nMax.ToString());
                            sw.WriteLine(@"MAX_J " + nMay.ToString());
                            stRow = string.Empty;
                            for (nA = 0; nA < 10; nA++)
                                stRow += nP[nA].ToString() + ",";
                            sw.WriteLine(@"PARAMETRI " + stRow);
                            for (nA = 0; nA < nMax; nA++)
                            {
                                stRow = (nA + 1).ToString()+",";
                                for (nB = 0; nB < nMay; nB++)
                                {
                                    if (MatTools[nA, nB] > 0) stRow += @"/" + MatTools[nA, nB].ToString() + @"/";
                                    stRow += MatTools_value[nA, nB].ToString(stFormat) + ",";
                                }
                                sw.WriteLine(stRow);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Trace.WriteLineIf(_isTrace, @"COneMac.RegistraBinAsc." + path2 + ": error=" + ex.Message + "\n", "AlbTecno");
                    }
                    finally
                    {
                        if (sw != null)
                        {
                            sw.Close();
                            sw = null;
                        }
                    }
                }
            }

            // The family matrix is written with its full array shape, because its bounds are never
            // trimmed.
            path = tecnoPath + @"\MxxFamily.Bin";
            path2 = tecnoPath + @"\MxxFamily.TXT";
            CadUtily.EliminaFile(path);
            CadUtily.EliminaFile(path2);
            bRet = true;

            if (m_bState && MatFamily != null && MatFamily_value != null)
            {
                nMax = MatFamily.GetLength(0);
                nMay = MatFamily.GetLength(1);
                for (nA = 0; nA < 10; nA++)
                    nP[nA] = 0;
                nP[0] = 0;
                nP[1] = m_nUnit;
                try
                {
                    bw = new BinaryWriter(File.Open(path, FileMode.Create));
                    if (bw != null)
                    {
                        // The VERSION field carries m_relFamily, which AssegnaFamily copied from
                        // m_relTec.
                        bw.Write(m_relFamily);
                        bw.Write((short)nMax);
                        bw.Write((short)nMay);
                        for (nA = 0; nA < 10; nA++)
                            bw.Write(nP[nA]);
                        for (nA = 0; nA < nMax; nA++)
                        {
                            for (nB = 0; nB < nMay; nB++)
                                bw.Write((double)MatFamily_value[nA, nB]);
                        }
                    }
                    else
                        bRet = false;
                }
                catch (Exception ex)
                {
                    Trace.WriteLineIf(_isTrace, @"COneMac.RegistraBinAsc." + path + ": Error=" + ex.Message + "\n", "AlbTecno");
                    bRet = false;
                }
                finally
                {
                    if (bw != null)
                    {
                        bw.Close();
                        bw = null;
                    }
                    if (!bRet)
                        CadUtily.EliminaFile(path);
                    else
                        Trace.WriteLineIf(_isTrace, @"COneMac.RegistraBinAsc." + path + ": Stored\n", "AlbTecno");
                }

                if (bStoreTxt && bRet)
                {
                    try
                    {
                        sw = new StreamWriter(path2);
                        if (sw != null)
                        {
                            sw.WriteLine(@"VERSION " + m_relFamily.ToString());
                            sw.WriteLine(@"MAX_I " + nMax.ToString());
                            sw.WriteLine(@"MAX_J " + nMay.ToString());
                            stRow = string.Empty;
                            for (nA = 0; nA < 10; nA++)
                                stRow += nP[nA].ToString() + ",";
                            sw.WriteLine(@"PARAMETRI " + stRow);
                            for (nA = 0; nA < nMax; nA++)
                            {
                                stRow = (nA + 1).ToString()+",";
                                for (nB = 0; nB < nMay; nB++)
                                {
                                    if (MatFamily[nA, nB] > 0) stRow += @"/" + MatFamily[nA, nB].ToString() + @"/";
                                    stRow += MatFamily_value[nA, nB].ToString(stFormat) + ",";
                                }
                                sw.WriteLine(stRow);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Trace.WriteLineIf(_isTrace, @"COneMac.RegistraBinAsc." + path2 + ": error=" + ex.Message + "\n", "AlbTecno");
                    }
                    finally
                    {
                        if (sw != null)
                        {
                            sw.Close();
                            sw = null;
                        }
                    }
                }
            }

            // The grid is written from the built ArrGrid points, so any doubled points with
            // shifted x are included.
            path = tecnoPath + @"\MxxGrid.Bin";
            path2 = tecnoPath + @"\MxxGrid.TXT";
            CadUtily.EliminaFile(path);
            CadUtily.EliminaFile(path2);
            bRet = true;

            // A grid file exists only when AssegnaGriglia produced at least one point.
            if (m_bState && m_pntGrid > 0 && ArrGrid != null)
            {
                for (nA = 0; nA < 10; nA++)
                    nP[nA] = 0;
                nP[0] = 0;
                nP[1] = m_nUnit;
                try
                {
                    bw = new BinaryWriter(File.Open(path, FileMode.Create));
                    if (bw != null)
                    {
                        bw.Write(m_relGrid);
                        // The header keeps the short point count where other files have the row
                        // count, and a fixed 2 where they have the column count. Each point is
                        // then written as x and y doubles.
                        bw.Write(m_pntGrid);
                        bw.Write((short)2);     //tipo dati
                        for (nA = 0; nA < 10; nA++)
                            bw.Write(nP[nA]);
                        for (nA = 0; nA < m_pntGrid; nA++)
                        {
                            bw.Write((double)ArrGrid[nA].x);
                            bw.Write((double)ArrGrid[nA].y);
                        }
                    }
                    else
                        bRet = false;
                }
                catch (Exception ex)
                {
                    Trace.WriteLineIf(_isTrace, @"COneMac.RegistraBinAsc." + path + ": Error=" + ex.Message + "\n", "AlbTecno");
                    bRet = false;
                }
                finally
                {
                    if (bw != null)
                    {
                        bw.Close();
                        bw = null;
                    }
                    if (!bRet)
                        CadUtily.EliminaFile(path);
                    else
                        Trace.WriteLineIf(_isTrace, @"COneMac.RegistraBinAsc." + path + ": Stored\n", "AlbTecno");
                }

                if (bStoreTxt && bRet)
                {
                    try
                    {
                        sw = new StreamWriter(path2);
                        if (sw != null)
                        {
                            sw.WriteLine(@"VERSION " + m_relGrid.ToString());
                            sw.WriteLine(@"NUM_PNT " + m_pntGrid.ToString());
                            // The text dump states the two-values-per-point type instead of MAX_I
                            // and MAX_J lines.
                            sw.WriteLine(@"TYPE=2: R EPS");
                            stRow = string.Empty;
                            for (nA = 0; nA < 10; nA++)
                                stRow += nP[nA].ToString() + ",";
                            sw.WriteLine(@"PARAMETRI " + stRow);
                            for (nA = 0; nA < m_pntGrid; nA++)
                            {
                                stRow = (nA + 1).ToString()+",";
                                stRow += ArrGrid[nA].x.ToString(stFormat) + ",";
                                stRow += ArrGrid[nA].y.ToString(stFormat);
                                sw.WriteLine(stRow);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Trace.WriteLineIf(_isTrace, @"COneMac.RegistraBinAsc." + path2 + ": error=" + ex.Message + "\n", "AlbTecno");
                    }
                    finally
                    {
                        if (sw != null)
                        {
                            sw.Close();
                            sw = null;
                        }
                    }
                }
            }

            // Always returns true. The outcome of each file is reported only through the trace and
            // by deleting failed binary files.
            return true;
        }

        /// <summary>
        /// legge una informazione dalla matrice macchina.
        /// </summary>
        /// <param name="nUnit">tipo misura</param>
        /// <param name="nKind">etichetta informazione</param>
        /// <param name="qVal">valore informazione</param>
        /// <returns>esito della operazione</returns>
        internal bool LeggiMacchinaInfo(int nUnit, long nKind, ref double qVal)
        {
            // Scans the trimmed machine matrix row by row and takes the first cell whose code
            // equals nKind, so only the first occurrence of a code is ever returned.
            qVal = 0.0;
            if (MatParamLim == null) return false;
            int nj;
            short bConv = 0;
            double dVal = 0;
            int nA, nB;
            for (nA = 0; nA < m_rcMatLim[0]; nA++)
            {
                for (nB = 0; nB < m_rcMatLim[1]; nB++)
                {
                    if (MatParamLim[nA, nB] == nKind)
                    {
                        dVal = MatParamLim_value[nA, nB];
                        // Conversion runs only when the requested unit differs. For example, a
                        // code 800 value stored under isMM stays unchanged for isInch because
                        // LeggiConvFat(800) is 0.
                        if (nUnit != m_nUnit)
                        {
                            if (bConv == 0) bConv = LeggiConvFat(nKind);
                            nj = ValidateTecno(nUnit);
                            ConvertiInfo(ref dVal, m_nUnit, nj, bConv);
                        }
                        // qVal was zeroed at entry, so callers see 0 whenever false is returned.
                        qVal = dVal;
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// legge una informazione dalla matrice della testa.
        /// </summary>
        /// <param name="nUnit">tipo misura</param>
        /// <param name="nGr">testa</param>
        /// <param name="nKind">etichetta informazione</param>
        /// <param name="qVal">valore informazione</param>
        /// <returns>esito della operazione</returns>
        internal bool LeggiTestaInfo(int nUnit, int nGr, long nKind, ref double qVal)
        {
            qVal = 0;
            // Reads row nGr of the machine matrix, not of the head matrix. Group numbers beyond
            // the trimmed row count give false.
            if (MatParamLim == null || m_rcMatLim[0] < nGr) return false;
            int nj;
            short bConv = 0;
            double dVal = 0;
            int nA = nGr - 1, nB;
            // Only that one row is scanned, and its first cell with code nKind wins.
            for (nB = 0; nB < m_rcMatLim[1]; nB++)
            {
                if (MatParamLim[nA, nB] == nKind)
                {
                    dVal = MatParamLim_value[nA, nB];
                    if (nUnit != m_nUnit)
                    {
                        if (bConv == 0) bConv = LeggiConvFat(nKind);
                        nj = ValidateTecno(nUnit);
                        ConvertiInfo(ref dVal, m_nUnit, nj, bConv);
                    }
                    qVal = dVal;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// legge una informazione relativa ad un utensile.
        /// </summary>
        /// <param name="nUnit">tipo misura</param>
        /// <param name="nGr">gruppo</param>
        /// <param name="nldSubGr">sub gruppo</param>
        /// <param name="nT">utensile</param>
        /// <param name="nPos">posizione</param>
        /// <param name="nKind">etichetta informazione</param>
        /// <param name="qVal">valore informazione</param>
        /// <returns>esito della operazione</returns>
        internal bool LeggiUtensileInfo(int nUnit, long nGr, long nldSubGr, long nT, long nPos, long nKind, ref double qVal)
        {
            qVal = 0;
            // Resolves a value for a tool of a group by combining three sources: the tool's own
            // head row, a reference row in the same group named by parToolNum, and a tool matrix
            // row named by parIndexNs.
            if (MatParam == null) return false;

            // utentile in famiglia oppure normale
            long nValT = nldSubGr > 0 ? nldSubGr : nT;
            // The row must lie between 1 and the group's nUtGru count. The group number is used
            // one-based.
            if (nValT <= 0 || nValT > nUtGru[nGr - 1]) return false;

            int nActFiT = 0, nActFiG = 0, nInternNs = -1, nInternG = -1, nInternM = -1;
            double dVal = 0.0, dValG = 0.0, dValPF = 0.0, dValM = 0.0;
            long nActNs = 0;
            // Rows per group: the whole trimmed head matrix when group 1 is the single group,
            // otherwise m_nUtensili. For example, with 200 rows, group 3 and tool 5 give row index
            // 4 + 2*200 = 404.
            int nLin = m_nGruppi == 1 && m_Gruppi[0] > 0 ? m_rcMatParam[0] : m_nUtensili;
            int nr = (int)(nValT - 1 + ((nGr - 1) * nLin));
            if (nr >= m_rcMatParam[0]) return false;
            int nKeyCode = 0;
            double dKeyVal = 0.0;
            int nA = 0;
            for (nA = 0; nA < m_rcMatParam[1]; nA++)
            {
                nKeyCode = MatParam[nr, nA];
                if (nKeyCode <= 0) continue;
                dKeyVal = MatParam_value[nr, nA];
                // nKind 0 asks whether the tool is active. The first nonzero parIndexNs,
                // parAbilita or parSide cell decides, and a zero in one of these moves on to the
                // next cell.
                if (nKind == 0)
                {
                    if (nKeyCode == parIndexNs || nKeyCode == parAbilita || nKeyCode == parSide)
                    {
                        nActNs = (long)dKeyVal;
                        // A parIndexNs of -1 counts as active only when a tool matrix is loaded.
                        // Without a tool matrix, -1 stops the scan and the method returns true
                        // with qVal 0.
                        if ((nKeyCode == parIndexNs) && MatTools != null && nActNs == -1L)
                            nActNs = 1L;
                        if (nActNs == 0)
                            continue;
                        break;
                    }
                    // A radius at or above m_epsilonQ makes the tool active even without an enable
                    // code.
                    if (nKeyCode == parRadius && Math.Abs(dKeyVal) >= m_epsilonQ)
                    {
                        nActNs = 1L;
                        break;
                    }
                    continue;
                }

                // Collects the first cell with the wanted code (own value), the first parToolNum
                // value (a reference row in the same group) and the first parIndexNs value (a tool
                // matrix row, or -1). Because of the else-if chain, one cell fills only one of
                // these.
                if (nInternNs < 0 && nKeyCode == nKind)
                {
                    nInternNs = nA;
                    dValPF = dKeyVal;
                }
                else if (nActFiG == 0 && nKeyCode == parToolNum)
                    nActFiG = (int)dKeyVal;
                else if (nActFiT == 0 && nKeyCode == parIndexNs)
                    nActFiT = (int)dKeyVal;

                // The scan ends early once the own value and a reference row are found and the
                // tool row is positive or -1.
                if (nInternNs >= 0 && nActFiG > 0 && (nActFiT > 0 || nActFiT == -1))
                    break;
            }

            if (nKind == 0)
            {
                // For the activity query qVal is 1.0 for a positive result, and the return value
                // is true for any nonzero result.
                qVal = nActNs > 0 ? 1.0 : 0.0;
                return (nActNs != 0);
            }

            // determina se Utensile in famiglia
            bool bSearch = true;
            // A tool addressed without a sub-group: a parIndexNs of -1 drops both links, so only
            // the tool's own cell can answer.
            if (nldSubGr <= 0)
            {
                // no utensile in famiglia
                if (nActFiT == -1)
                {
                    if (nInternNs < 0)
                        return false;
                    nActFiG = 0;
                    nActFiT = 0;
                }
            }
            else if (nActFiT == -1 && nT > 0)
            {
                // ret a index utensile
                nActFiT = (int)nT;
                nActFiG = 0;
                bSearch = false;
            }
            else
            {
                // Other sub-group cases: -1 drops only the reference row, and the method fails
                // unless a tool row or an own value remains.
                if (nActFiT == -1)
                    nActFiG = 0;
                if (nActFiT <= 0 && nInternNs < 0)
                    return false;
            }

            // determina gruppo di riferimento
            if (nActFiG < 0 || nActFiG > nUtGru[nGr - 1])
                nActFiG = 0;
            else if (nActFiG != 0)
            {
                nr = (int)(nActFiG - 1 + ((nGr - 1) * nLin));
                if (nr >= 0 && nr < m_rcMatParam[0])
                {
                    for (nA = 0; nA < m_rcMatParam[1]; nA++)
                    {
                        nKeyCode = MatParam[nr, nA];
                        if (nKeyCode > 0 && nInternG < 0 && nKeyCode == nKind)
                        {
                            nInternG = nA;
                            dValG = MatParam_value[nr, nA];
                            break;
                        }
                    }
                }
            }

            // determina definizione utensile di riferimento
            if (nActFiT < 0 || nActFiT > m_rcMatTools[0] && bSearch)
                nActFiT = 0;
            else if (nActFiT > 0 && MatTools != null)
            {
                if (!bSearch)
                {
                    // ricerca utensile da attributo di ALBATROS
                    long cRow = 0, nRealRow = 0;
                    // A negative row makes LeggiMxUtensiliInfo search for the tool number and
                    // report its one-based row in nRealRow. If nothing is found, nRealRow stays 0
                    // and no tool matrix value is used.
                    LeggiMxUtensiliInfo(nUnit, -nActFiT, cRow, ref dVal, ref nRealRow);
                    if (nRealRow > 0)
                    {
                        nActFiT = (int)nRealRow;
                        bSearch = true;
                    }
                }
                if (bSearch)
                {
                    // Takes the first cell of the tool matrix row whose code equals nKind.
                    for (nA = 0; nA < m_rcMatTools[1]; nA++)
                    {
                        nKeyCode = MatTools[nActFiT - 1, nA];
                        if (nKeyCode > 0 && nInternM < 0 && nKeyCode == nKind)
                        {
                            nInternM = nA;
                            dValM = MatTools_value[nActFiT - 1, nA];
                            break;
                        }
                    }
                }
            }

            // Fails when none of the three sources holds the code.
            if (nInternNs < 0 && nInternG < 0 && nInternM < 0)
                return false;

            // tipo informazione di ritorno
            bool bInfo = true;
            dVal = 0;
            // Radius, enable and side come from the tool matrix row when it has the code,
            // otherwise from the tool's own row. The reference row is never used for them.
            if (nKind == parRadius || nKind == parAbilita || nKind == parSide)
            {
                if (nActFiT == 0 || nInternM < 0)
                {
                    // utensile Albatros
                    if (nInternNs >= 0)
                        dVal = dValPF;
                    else
                        bInfo = false;
                }
                else
                {
                    // utensile definito
                    dVal = dValM;
                    // When no head row carried a parIndexNs of -1 during the load, a tool matrix
                    // side value below 1 is reported as 100.
                    if (!m_battrAlb && (nKind == parSide) && (int)dVal < 1)
                        dVal = 100.0;
                }
            }
            else if (nActFiT == 0 || nInternM < 0)
            {
                if (nInternNs >= 0 || (nActFiG > 0 && nInternG >= 0))
                {
                    if (nActFiG > 0 && nInternG >= 0)
                        dVal = dValG;
                    else
                        dVal = dValPF;
                }
                else
                    bInfo = false;
            }
            else
                dVal = dValM;

            if (bInfo)
            {
                // The conversion class comes from the requested code, not from the cell that
                // supplied the value.
                if (nUnit != m_nUnit)
                {
                    short bConv = LeggiConvFat(nKind);
                    ConvertiInfo(ref dVal, m_nUnit, ValidateTecno(nUnit), bConv);
                }
                qVal = dVal;
            }

            return bInfo;
        }

        /// <summary>
        /// legge una informazione per indice matrice delle macchina.
        /// </summary>
        /// <param name="nUnit">tipo misura</param>
        /// <param name="nRow">riga</param>
        /// <param name="nColumn">colonna</param>
        /// <param name="qVal">valore campo</param>
        /// <returns>esito della operazione</returns>
        internal bool LeggiMxMacchinaInfo(int nUnit, long nRow, long nColumn, ref double qVal)
        {
            // Direct read by one-based row and column. Bounds are checked against the full arrays,
            // not the trimmed counts.
            qVal = 0;
            if (MatParamLim == null) return false;
            if (nRow < 1 || nRow > MatParamLim.GetLength(0)) return false;
            if (nColumn < 1 || nColumn > MatParamLim.GetLength(1)) return false;

            short bConv = 0;
            long nKey = MatParamLim[nRow - 1, nColumn - 1];
            double dVal = MatParamLim_value[nRow - 1, nColumn - 1];
            // Empty cells (code 0 or less) are returned without conversion.
            if (nUnit != m_nUnit && nKey > 0)
            {
                if (bConv == 0) bConv = LeggiConvFat(nKey);
                int nj = ValidateTecno(nUnit);
                ConvertiInfo(ref dVal, m_nUnit, nj, bConv);
            }

            qVal = dVal;
            return true;
        }

        /// <summary>
        /// legge una informazione per indice matrice delle teste.
        /// </summary>
        /// <param name="nUnit">tipo misura</param>
        /// <param name="nGr">gruppo</param>
        /// <param name="nRow">riga</param>
        /// <param name="nColumn">colonna</param>
        /// <param name="qVal">valore campo</param>
        /// <returns>esito della operazione</returns>
        internal bool LeggiMxTestaInfo(int nUnit, int nGr, long nRow, long nColumn, ref double qVal)
        {
            qVal = 0;
            if (MatParam == null) return false;
            // nRow is first checked against the whole matrix, and the group offset is added
            // afterwards.
            if (nRow < 1 || nRow > MatParam.GetLength(0)) return false;
            if (nColumn < 1 || nColumn > MatParam.GetLength(1)) return false;

            short bConv = 0;
            // The offset always uses m_nUtensili, even for a single group. For example, group 2
            // row 3 reads index 2 + 200 = 202, which must still lie inside the matrix.
            long nr = nRow - 1 + ((nGr - 1) * m_nUtensili);
            if (nr < 0 || nr >= MatParam.GetLength(0)) return false;
            long nKey = MatParam[nr, nColumn - 1];
            double dVal = MatParam_value[nr, nColumn - 1];
            if (nUnit != m_nUnit && nKey > 0)
            {
                if (bConv == 0) bConv = LeggiConvFat(nKey);
                int nj = ValidateTecno(nUnit);
                ConvertiInfo(ref dVal, m_nUnit, nj, bConv);
            }
            qVal = dVal;
            return true;
        }

        /// <summary>
        /// legge una informazione per indice matrice degli utensili.
        /// </summary>
        /// <param name="nUnit">tipo misura</param>
        /// <param name="nRow">riga</param>
        /// <param name="nKind">colonna</param>
        /// <param name="qVal">valore campo</param>
        /// <param name="nRealRow">utensile</param>
        /// <returns>esito della operazione</returns>
        internal bool LeggiMxUtensiliInfo(int nUnit, long nRow, long nKind, ref double qVal, ref long nRealRow)
        {
            // nRow picks the mode: 0 asks for summary data, a positive value is a one-based row,
            // and a negative value searches for the tool number -nRow.
            qVal = 0;
            nRealRow = 0;
            if (MatTools == null) return false;
            // Any row above the trimmed tool count fails. Negative values always pass this check.
            if (nRow > m_numTools) return false;

            bool bRet = false;
            double dVal = 0;
            int nA, nB;
            long nKey = 0;

            short bConv = 0;
            // Summary mode: a positive nKind returns the code parToolNum itself, nKind 0 returns
            // the tool count, and a negative nKind returns the highest parToolNum value in any
            // tool row.
            if (nRow == 0)
            {
                bRet = true;
                if (nKind > 0)
                    dVal = parToolNum;
                else if (nKind == 0)
                    dVal = m_numTools;
                else
                {
                    nKey = 0;
                    // Only the first parToolNum cell of each row is considered. Rows without one
                    // add nothing to the maximum.
                    for (nA = 0; nA < m_numTools; nA++)
                    {
                        for (nB = 0; nB < m_rcMatTools[1]; nB++)
                        {
                            if (MatTools[nA, nB] == parToolNum)
                            {
                                if ((long)MatTools_value[nA, nB] > nKey)
                                    nKey = (long)MatTools_value[nA, nB];
                                break;
                            }
                        }
                    }
                    dVal = nKey;
                }
            }
            else
            {
                // The search target is the absolute value. For a positive nRow it is simply the
                // row.
                long i64Row = Math.Abs(nRow);
                if (nRow < 0)
                {
                    nKey = 0;
                    int i64Utn = 0, i64Parm = -1, i64Safe = -1;
                    // The first search looks for a parToolOut column in any tool row and caches
                    // its one-based position, or 0 if none exists, in m_IsParToolOut.
                    if (m_IsParToolOut < 0)
                    {
                        for (nA = 1; nA <= m_numTools; nA++)
                        {
                            for (nB = 0; nB < m_rcMatTools[1]; nB++)
                            {
                                if (MatTools[nA - 1, nB] == parToolOut)
                                {
                                    m_IsParToolOut = nB + 1;
                                    break;
                                }
                            }
                            if (m_IsParToolOut >= 0) break;
                        }
                        if (m_IsParToolOut < 0) m_IsParToolOut = 0;
                    }
                    // Finds the row for the tool number. The first matching row is kept unless its
                    // parToolOut value is positive, in which case the scan looks for a later match
                    // whose parToolOut is 0. For example, if rows 2 and 5 both carry tool 7 and
                    // only row 2 has parToolOut 1, row 5 is returned.
                    for (nA = 1; nA <= m_numTools; nA++)
                    {
                        // i64Safe is -1 while this row's parToolOut value is still unknown. It
                        // becomes 0 outright when no row has that column.
                        i64Safe = (m_IsParToolOut == 0) ? 0 : -1;
                        for (nB = 0; nB < m_rcMatTools[1]; nB++)
                        {
                            if (MatTools[nA - 1, nB] == parToolNum)
                            {
                                if ((long)MatTools_value[nA - 1, nB] != i64Row) break; // not the search
                                if (nKey == 0)
                                {
                                    nKey = nA; // first found
                                    // With parToolOut unknown, scanning of the same row continues
                                    // so its parToolOut cell can settle whether the first match is
                                    // final.
                                    if (i64Safe < 0) continue;
                                    i64Parm = i64Safe;
                                    break;
                                }
                                else
                                {
                                    i64Utn = nA; // second found
                                    if (i64Safe == 0)
                                    {
                                        i64Parm = i64Safe;
                                        nKey = i64Utn;
                                        break;
                                    }
                                    if (i64Safe > 0) break;
                                    continue; // second found with unknown value
                                }
                            }
                            else if (i64Safe < 0 && MatTools[nA - 1, nB] == parToolOut)
                            {
                                // Records whether this row's parToolOut value is positive. If this
                                // row is one of the matches, the decision is made here.
                                i64Safe = (long)MatTools_value[nA - 1, nB] > 0 ? 1 : 0;
                                if (nA == nKey)
                                {
                                    i64Parm = i64Safe;
                                    break; // found in the first selectioned
                                }
                                else if (nA == i64Utn && i64Safe == 0)
                                {
                                    i64Parm = i64Safe;
                                    nKey = i64Utn;
                                    break; // found in the second one
                                }
                                else if (nA == nKey || nA == i64Utn)
                                    break;
                            }
                        }
                        // The search stops as soon as a match is found whose parToolOut is 0 or
                        // unknown. A positive value lets it continue to later rows.
                        if (nKey > 0 && i64Parm <= 0) break;
                    }

                    if (nKey == 0)
                        return false;
                    // From here the found row is handled exactly like a row passed in directly.
                    i64Row = nKey;
                }

                // la riga deve equivalere ad un utensile
                if (i64Row < 0 || i64Row > m_numTools) return false;
                // The real row is reported even when the nKind read below fails. LeggiUtensileInfo
                // relies on this to resolve tool numbers.
                nRealRow = i64Row;

                // A positive nKind is a one-based column index. The cell's own code decides the
                // conversion.
                if (nKind > 0)
                {
                    if (nKind > m_rcMatTools[1]) return false;
                    bRet = true;
                    nKey = MatTools[i64Row - 1, nKind - 1];
                    dVal = MatTools_value[i64Row - 1, nKind - 1];
                }
                else if (nKind == 0)
                {
                    for (nA = 0; nA < m_rcMatTools[1]; nA++)
                    {
                        nB = MatTools[i64Row - 1, nA];
                        if (((nB == parAbilita || nB == parSide) &&
                             (long)MatTools_value[i64Row - 1, nA] != 0) ||
                            (nB == parRadius && MatTools_value[i64Row - 1, nA] >= m_epsilonQ))
                        {
                            dVal = 1;
                            bRet = true;
                            break;
                        }
                    }
                }
                else
                {
                    nKey = Math.Abs(nKind);
                    for (nA = 0; nA < m_rcMatTools[1]; nA++)
                    {
                        if (MatTools[i64Row - 1, nA] == nKey)
                        {
                            dVal = MatTools_value[i64Row - 1, nA];
                            bRet = true;
                            break;
                        }
                    }
                }
            }

            // Conversion depends on whatever nKey holds at this point, so empty cells and lookups
            // that leave nKey at 0 return unconverted values.
            if (nUnit != m_nUnit && nKey > 0)
            {
                if (bConv == 0) bConv = LeggiConvFat(nKey);
                int nj = ValidateTecno(nUnit);
                ConvertiInfo(ref dVal, m_nUnit, nj, bConv);
            }

            qVal = dVal;
            return bRet;
        }

        /// <summary>
        /// determina il numero di famiglie e gli utensili per famiglia.
        /// </summary>
        /// <param name="numFamilies">numero di famiglie</param>
        /// <param name="numChidren">utensili per famiglia</param>
        /// <returns>esito della operazione</returns>
        internal bool LeggiMacchinaToolCheck(ref int numFamilies, ref int numChidren)
        {
            // Both counts are reported only while a family matrix is loaded. Otherwise they are 0
            // and the result is false.
            numFamilies = numChidren = 0;
            if (MatFamily == null)
                return false;
            numFamilies = m_numFamily;
            numChidren = m_numChild;
            return true;
        }

        /// <summary>
        /// determina l'utensile corretto in riferimento a famiglia utensili.
        /// </summary>
        /// <param name="_isParTools">se ricercare utensili della correzione</param>
        /// <param name="nUnit">tipo misura</param>
        /// <param name="nGr">gruppo</param>
        /// <param name="nldSubGr">subgruppo</param>
        /// <param name="nT">utensile</param>
        /// <param name="lastFamily">last family</param>
        /// <param name="lastChidren">last children</param>
        /// <param name="nSide">lato</param>
        /// <param name="fiDelta">valore per ricerca utensili di tipo fresa</param>
        /// <param name="nGrChg">gruppo proposto</param>
        /// <param name="nldSubGrChg">subgruppo proposto</param>
        /// <param name="nTChg">numero utensile proposto</param>
        /// <param name="matchFamily">indice per la famiglia in uso</param>
        /// <param name="matchChidren">indice per l'utensile in famiglia</param>
        /// <returns>esito della operazione</returns>
        internal bool LeggiUtensileCheck(bool _isParTools, int nUnit, int nGr, int nldSubGr, int nT, int lastFamily, int lastChidren, int nSide, double fiDelta,
             ref int nGrChg, ref int nldSubGrChg, ref int nTChg, ref int matchFamily, ref int matchChidren)
        {
            // Looks for another tool in the same family as the given one. Outputs start as copies
            // of the input, and the search is resumed after a previous match through lastFamily
            // and lastChidren.
            matchFamily = matchChidren = 0;
            nGrChg = nGr;
            nldSubGrChg = nldSubGr;
            nTChg = nT;

            double dValue = 0.0, dValAlc = 0.0;
            long nVal = 0L;

            int j4, nFT = 0, nFG = 0, nFOld = -1;
            // In correction mode the given tool must have a positive parToolOut, otherwise the
            // method returns false. Without a family matrix it returns true with all proposals
            // zeroed.
            if (_isParTools)
            {
                if (LeggiUtensileInfo(0, nGr, nldSubGr, nT, 0L, parToolOut, ref dValue))
                    nFT = (int)Math.Round(dValue);
                if (nFT <= 0) return false;
                if (MatFamily == null)
                {
                    nGrChg = 0;
                    nldSubGrChg = 0;
                    nTChg = 0;
                    return true;
                }

                // The given tool's radius and absolute side value become the reference for
                // matching candidates.
                LeggiUtensileInfo(nUnit, nGr, nldSubGr, nT, 0, parRadius, ref dValAlc);
                LeggiUtensileInfo(nUnit, nGr, nldSubGr, nT, 0, parSide, ref dValue);
                nVal = (long)Math.Round(Math.Abs(dValue));
            }

            // Ignora la correzione Lato solo se raggio fresa
            int j7 = ValidateTecno(nUnit);
            // Smallest tolerance in the requested unit: 0.001 for metric codes, 0.001/25.4 for
            // inch codes.
            double dMin = ((j7 == isMM || j7 == isMMInv) ? 0.001 : (0.001 / 25.4));

            bool bRad = true;
            // A tolerance smaller than dMin in magnitude is raised to dMin. A larger negative
            // tolerance keeps its sign, which limits candidates to smaller radii below.
            double dDltAlc = Math.Abs(fiDelta) > dMin ? fiDelta : dMin;
            // Zeroed proposals with a true result mean that no replacement was found.
            nGrChg = 0;
            nldSubGrChg = 0;
            nTChg = 0;

            int nFRow = 0, nFSub = 0, nFTool = 0, nFCol = 0, nFK;
            nFK = 0;
            // Family nFT occupies rows 1+(nFT-1)*m_numChild onward, with row 0 as the header.
            // Column 0 holds the group, column 1 the sub-group and column 2 the tool. For example,
            // with three rows per family, family 2 uses rows 4 to 6.
            for (nFT = 1; nFT <= m_numFamily; nFT++)
            {
                // When resuming, families before lastFamily are skipped.
                if (lastFamily > 0 && lastChidren > 0 && nFT < lastFamily) continue;
                nFCol = 1 + ((nFT - 1) * m_numChild);
                // A family whose first row lies past the matrix ends the search.
                if (nFCol >= m_rcMatFamily[0]) break;

                nFK = 0;
                for (nFG = 1; nFG <= m_numChild; nFG++)
                {
                    nFOld = nFCol + (nFG - 1);
                    if (nFOld >= m_rcMatFamily[0]) break;
                    nFRow = (int)Math.Round(MatFamily_value[nFOld, 0]);
                    if (nFRow != nGr) continue;

                    nFSub = (int)Math.Round(MatFamily_value[nFOld, 1]);
                    // A member matches only if its group equals nGr and its sub-group agrees:
                    // equal when both are positive, or both zero or negative. Then its tool number
                    // must equal nT.
                    if (nFSub > 0 && nldSubGr > 0 && nFSub != nldSubGr) continue;
                    if (!(nFSub <= 0 && nldSubGr > 0) &&
                        !(nFSub > 0 && nldSubGr <= 0))
                    {
                        nFTool = (int)Math.Round(MatFamily_value[nFOld, 2]);
                        if (nFTool == nT)
                        {
                            nFK = nFG;
                            break;
                        }
                    }
                }
                // A family that does not contain the given tool is passed over.
                if (nFK == 0) continue;

                nFG = nFK;
                nFK = 0;
                // Other members of the matching family are tried in order. The tool's own member
                // is skipped, and when resuming, members up to lastChidren of lastFamily are
                // skipped too.
                for (nFCol = 1; nFCol <= m_numChild; nFCol++)
                {
                    if (nFCol == nFG) continue;
                    if (lastFamily > 0 && lastChidren > 0 && nFT == lastFamily &&
                        nFCol <= lastChidren) continue;

                    nFOld = nFCol + ((int)(nFT - 1) * m_numChild);
                    if (nFOld >= m_rcMatFamily[0]) break;

                    nFRow = (int)Math.Round(MatFamily_value[nFOld, 0]);
                    if (nFRow <= 0) continue;

                    nFSub = (int)Math.Round(MatFamily_value[nFOld, 1]);
                    nFTool = (int)Math.Round(MatFamily_value[nFOld, 2]);
                    if (nFTool <= 0) continue;

                    // Outside correction mode the first member with a positive group and tool is
                    // accepted.
                    if (!_isParTools)
                    {
                        nFK = 1;
                        break;
                    }
                    else
                    {
                        // Utensile attivo
                        LeggiUtensileInfo(nUnit, nFRow, nFSub, nFTool, 0, 0, ref dValue);
                        j4 = (int)Math.Round(Math.Abs(dValue));
                        if (j4 > 0)
                        {
                            // Info Tipo Utensile
                            LeggiUtensileInfo(nUnit, nFRow, nFSub, nFTool, 0, parToolOut, ref dValue);
                            j4 = (int)Math.Round(Math.Abs(dValue));
                            if (j4 <= 0 && LeggiUtensileInfo(nUnit, nFRow, nFSub, nFTool, 0, parRadius, ref dValue))
                            {
                                // Utensile di tipo fresa
                                if (!bRad || (Math.Abs(dValue - dValAlc) <= Math.Abs(dDltAlc) &&
                                              (dDltAlc >= -dMin * 0.5 || dValue <= dValAlc + dMin)))
                                {
                                    if (nSide > 0)
                                    {
                                        bool ok = LeggiUtensileInfo(0, nFRow, nFSub, nFTool, 0, parAbilita, ref dValue);
                                        j4 = (int)Math.Round(Math.Abs(dValue));
                                        // For nSide 1 to 6, the candidate's enable value must
                                        // contain nSide as a decimal digit, unless the value is
                                        // 123456. For example, 135 accepts side 3 and rejects side
                                        // 2.
                                        if (!ok || j4 < 1 ||
                                            (j4 != 123456 && nSide <= 6 && Convert.ToString(j4).IndexOf(Convert.ToString(nSide)) < 0)) continue;
                                    }
                                    if (nVal > 0L)
                                    {
                                        LeggiUtensileInfo(0, nFRow, nFSub, nFTool, 0, parSide, ref dValue);
                                        j4 = (int)Math.Round(Math.Abs(dValue));
                                        // When the given tool had a side value, the candidate's
                                        // absolute side value must equal it.
                                        if (nVal != j4) continue;
                                    }
                                    nFK = 1;
                                    break;
                                }
                            }
                        }
                    }
                }
                if (nFK > 0) break;
            }

            // matchChidren is the member index inside the family. Passing it back as lastChidren
            // makes the next call continue after this member.
            if (nFK > 0)
            {
                nGrChg = nFRow;
                nldSubGrChg = nFSub;
                nTChg = nFTool;
                matchFamily = nFT;
                matchChidren = nFCol;
            }
            // Any path that reaches this point returns true, whether or not a proposal was found.
            return true;
        }

        /// <summary>
        /// Determina il numero di gruppi della macchina da configurazione.
        /// </summary>
        int ContaGruppi()
        {
            // Trims the machine matrix bounds, detects the group layout, fills m_Gruppi and
            // returns the group count. The load methods call it right after reading the machine
            // matrix.
            int j, i;
            m_nGruppi = m_nMaxGru = 0;
            for (j = 0; j < maxG; j++) m_Gruppi[j] = 0;

            // Marks which of the ten head slots have already been taken, so that each slot counts
            // once.
            bool[] bControlG = new bool[maxG];
            for (j = 0; j < maxG; j++) bControlG[j] = false;

            // riduce limiti della matrice alla parte attuale
            int jMin = -1;
            int jMax = -1;
            // From the last row back, jMin becomes the last row with any positive code, and jMax
            // grows to the rightmost column with one. For example, codes reaching row 6 and column
            // 4 of a 10x8 array give a 7x5 bound, and an array with no positive code gives 0x0.
            for (i = m_rcMatLim[0] - 1; i >= 0; i--)
            {
                for (j = m_rcMatLim[1] - 1; j > jMax; j--)
                {
                    if (MatParamLim[i, j] <= 0) continue;
                    if (jMin < 0) jMin = i;
                    if (jMax < j)
                    {
                        jMax = j;
                        break;
                    }
                }
                // Once the last column holds a code, no wider bound is possible and the scan
                // stops.
                if (jMax == m_rcMatLim[1] - 1) break;
            }
            m_rcMatLim[0] = jMin + 1;
            m_rcMatLim[1] = jMax + 1;

            //determinazione numero gruppi abilitati
            m_bmodeAlb = 0;
            int p;
            int g = 0;
            double val = 0.0;
            for (i = 0; i < m_rcMatLim[0]; i++)
            {
                // In per-row mode, rows beyond maxG cannot map to a group and are ignored.
                if (m_bmodeAlb == 1 && i >= maxG) break;
                for (j = 0; j < m_rcMatLim[1]; j++)
                {
                    g = MatParamLim[i, j];
                    if (g <= 0) continue;
                    val = MatParamLim_value[i, j];
                    if (m_bmodeAlb == 1 && i >= maxG) continue;
                    if (g == parAbilita) //abilitazione testa
                    {
                        // A parAbilita cell in slot mode, or on a row past maxG, makes the layout
                        // invalid.
                        if (m_bmodeAlb == 2 || i >= maxG)
                        {
                            m_bmodeAlb = -1; //albatros non usati insieme
                            break;
                        }
                        m_bmodeAlb = 1;
                        // The subtraction loop keeps the last decimal digit of a non-negative
                        // value. The group is recorded only when that digit is nonzero. For
                        // example, 21 is stored and 20 records 0.
                        p = (int)val;
                        while (p >= 10) p -= 10;
                        m_Gruppi[i] = (byte)(p > 0 ? val : 0);
                        m_nGruppi++;
                        break;
                    }
                    // A slot code names the head directly: the slot index is the code minus
                    // parTestaEns1, so it runs from 0 to 9.
                    if (g >= parTestaEns1 && g <= parTestaEns10) //installazione testa
                    {
                        if (m_bmodeAlb == 1)
                        {
                            m_bmodeAlb = -1; //albatros non usati insieme
                            break;
                        }
                        m_bmodeAlb = 2;
                        p = g - parTestaEns1;
                        // Only the first cell for each slot is counted. Later duplicates are
                        // skipped.
                        if (!bControlG[p])
                        {
                            bControlG[p] = true;
                            int k = (int)val;
                            while (k >= 10) k -= 10;
                            m_Gruppi[p] = (byte)(k > 0 ? val : 0);
                            m_nGruppi++;
                        }
                    }
                }
                if (m_bmodeAlb < 0) break;
            }

            // A mixed layout cancels every group, so the load skips the head matrix.
            if (m_bmodeAlb < 0)
            {
                m_nGruppi = m_nMaxGru = 0;
                for (j = 0; j < maxG; j++) m_Gruppi[j] = 0;
            }
            else if (m_nGruppi > 0)
            {
                m_nMaxGru = 0;
                // m_nMaxGru becomes the one-based index of the highest present group.
                for (j = maxG - 1; j >= 0; j--)
                {
                    if (m_Gruppi[j] != 0)
                    {
                        m_nMaxGru = (short)(j + 1);
                        break;
                    }
                }
                // In slot mode the count becomes the highest slot seen plus one, including slots
                // whose value disabled them. For example, slots 0 and 3 give a count of 4.
                if (m_bmodeAlb == 2)
                {
                    for (j = maxG - 1; j >= 0; j--)
                    {
                        if (bControlG[j])
                        {
                            m_nGruppi = (short)(j + 1);
                            break;
                        }
                    }
                }
            }
            return m_nGruppi;
        }

        /// <summary>
        /// determina il numero di utensili in configurazione per ogni gruppo.
        /// </summary>
        private void ContaToolsInGruppi()
        {
            // Trims the head matrix bounds and fills nUtGru for each present group. It runs after
            // ContaGruppi because it depends on m_Gruppi and m_nGruppi.
            int j, i;
            m_battrAlb = false;
            for (j = 0; j < maxG; j++) nUtGru[j] = 0;
            if (MatParam == null) return;

            // riduce limiti della matrice alla parte attuale
            int iMin, iMax;
            // Same backward trim as in ContaGruppi, applied to the head matrix counts.
            iMin = iMax = -1;
            for (i = m_rcMatParam[0] - 1; i >= 0; i--)
            {
                for (j = m_rcMatParam[1] - 1; j > iMax; j--)
                {
                    if (MatParam[i, j] <= 0) continue;
                    if (iMin < 0) iMin = i;
                    if (iMax < j)
                    {
                        iMax = j;
                        break;
                    }
                }
                if (iMax == m_rcMatParam[1] - 1) break;
            }
            m_rcMatParam[0] = iMin + 1;
            m_rcMatParam[1] = iMax + 1;

            // Same rows-per-group rule as LeggiUtensileInfo, computed here from the just-trimmed
            // row count.
            int nLin = m_nGruppi == 1 && m_Gruppi[0] > 0 ? m_rcMatParam[0] : m_nUtensili;
            int nCode;
            double param;
            bool bT = true;
            int kk;
            int k;
            for (j = 0; j < maxG; j++)
            {
                // Group j's rows start at j*nLin. Groups absent from m_Gruppi are left at 0.
                if (m_Gruppi[j] == 0) continue;
                for (i = 1; i <= nLin; i++)
                {
                    kk = i - 1 + (j * nLin);
                    // The bound is the full array length, so rows past the trimmed count are still
                    // examined.
                    if (kk >= MatParam.GetLength(0)) break;
                    for (k = 0; k < m_rcMatParam[1]; k++)
                    {
                        nCode = MatParam[kk, k];
                        if (nCode <= 0) continue;
                        param = MatParam_value[kk, k];

                        // The first parIndexNs of -1 sets m_battrAlb and switches to stopping at
                        // the first qualifying cell of each row.
                        if (!m_battrAlb && nCode == parIndexNs && ((long)param == -1L))
                        {
                            m_battrAlb = true;
                            bT = false;
                        }

                        // A nonzero enable, side or parIndexNs value makes row i active. nUtGru
                        // keeps the last active row number, so it ends as the highest one.
                        if (nCode == parIndexNs || nCode == parAbilita || nCode == parSide)
                        {
                            if ((long)param == 0L) continue;
                            nUtGru[j] = i;
                            if (bT) continue;
                            break;
                        }
                        // A radius at or above m_epsilonQ also marks the row as active.
                        if (nCode == parRadius && Math.Abs(param) >= m_epsilonQ)
                        {
                            nUtGru[j] = i;
                            if (!bT) break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// determina il numero di utensili in configurazione.
        /// </summary>
        private void ContaTools()
        {
            // Trims the tool matrix to its used rows and columns and sets m_numTools to the
            // trimmed row count.
            if (MatTools == null) return;

            // riduce limiti della matrice alla parte attuale
            int iMin, iMax;
            iMin = iMax = -1;
            for (int i = m_rcMatTools[0] - 1; i >= 0; i--)
            {
                for (int j = m_rcMatTools[1] - 1; j > iMax; j--)
                {
                    if (MatTools[i, j] <= 0) continue;
                    if (iMin < 0) iMin = i;
                    if (iMax < j)
                    {
                        iMax = j;
                        break;
                    }
                }
                if (iMax == m_rcMatTools[1] - 1) break;
            }
            m_rcMatTools[0] = iMin + 1;
            m_rcMatTools[1] = iMax + 1;

            m_numTools = m_rcMatTools[0];
        }

        /// <summary>
        /// copia le informazioni delle griglie in ArrGrid.
        /// </summary>
        /// <returns>esito della ricerca</returns>
        private bool AssegnaGriglia()
        {
            // Builds ArrGrid from the grid matrix and then drops the matrix. It also needs the
            // machine matrix for the X limits.
            m_pntGrid = 0;
            m_relGrid = 0;
            ArrGrid = null;
            if (MatParamLim == null || MatGrid == null)
            {
                MatGrid = null;
                MatGrid_value = null;
                return false;
            }

            int[] cRc = new int[2];
            cRc[0] = MatGrid.GetLength(0);
            cRc[1] = MatGrid.GetLength(1);

            //Scansione della matrice griglia - Coppie di punti da trattare
            int nFor, nStart, nEnd;
            int parse, parsempg;
            double x1, y1;
            bool befx, befy;
            befx = false;
            befy = false;
            nStart = -1;
            nEnd = -1;
            // Pair rows have parDatMxg1 in column 0 and parDatMxg2 in column 1. The first pair
            // with both values below m_epsilonQ ends the range, and nStart and nEnd mark the first
            // and last pair rows before it.
            for (nFor = 0; nFor < cRc[0]; nFor++)
            {
                parse = MatGrid[nFor, 0];
                parsempg = MatGrid[nFor, 1];
                if (parse == parDatMxg1 && parsempg == parDatMxg2)
                {
                    x1 = MatGrid_value[nFor, 0];
                    y1 = MatGrid_value[nFor, 1];
                    if (x1 < m_epsilonQ && y1 < m_epsilonQ) break;
                    if (nStart < 0)
                        nStart = nEnd = nFor;
                    else
                        nEnd = nFor;
                }
            }

            // At least two pair rows are needed. With one or none, ArrGrid stays null and nothing
            // is built.
            if (nEnd > nStart) 
            {
                double dxMin = 0.0, dxMax = 0.0;
                // Takes the first parLimXMin and parLimXMax values in the trimmed machine matrix.
                // A limit that is missing stays 0.
                for (int i = 0; i < m_rcMatLim[0]; i++)
                {
                    for (int j = 0; j < m_rcMatLim[1]; j++)
                    {
                        parse = MatParamLim[i, j]; //legge in tabella macchina
                        if (parse <= 0)
                            continue;

                        x1 = MatParamLim_value[i, j];
                        if (!befx && parse == parLimXMin)
                        {
                            dxMin = x1;
                            befx = true;
                        }
                        if (!befy && parse == parLimXMax)
                        {
                            dxMax = x1;
                            befy = true;
                        }
                        if (befx && befy)
                            break;
                    }
                }
                double dLen = dxMax - dxMin;

                // One point per row in the range, doubled when the X range exceeds 10. For
                // example, 3 points over a range of 0 to 1000 give 6 points.
                m_pntGrid = (short)(nEnd - nStart + 1);
                if (dLen > 10.0)
                    m_pntGrid *= 2;
                ArrGrid = new CAD_PNT2D[m_pntGrid];
                if (ArrGrid != null)
                {
                    int j = 0;
                    for (int i = nStart; i <= nEnd; i++)
                    {
                        parse = MatGrid[i, 0];
                        x1 = MatGrid_value[i, 0];
                        parsempg = MatGrid[i, 1];
                        y1 = MatGrid_value[i, 1];
                        // Copying stops at the first non-pair row inside the range. Remaining
                        // entries keep their default zero coordinates.
                        if (parse != parDatMxg1 || parsempg != parDatMxg2)
                            break;

                        ArrGrid[j].x = x1;
                        ArrGrid[j].y = y1;
                        j++;
                    }

                    // The second half repeats the first, shifted by the X range. For example, x
                    // values 0, 100, 200 add 1000, 1100, 1200 with the same y values.
                    if (dLen > 10.0)
                    {
                        j = m_pntGrid / 2;
                        for (int i = 0; i < j; i++)
                        {
                            ArrGrid[j + i].x = ArrGrid[i].x + dLen;
                            ArrGrid[j + i].y = ArrGrid[i].y;
                        }
                    }
                }
                else 
                { 
                    m_pntGrid = 0; 
                }
            }

            // Grid points are stamped with the machine file's GetProg value.
            if (ArrGrid != null) 
                m_relGrid = m_relTec;

            // Only the points are kept, so RegistraBinAsc writes the grid from ArrGrid.
            MatGrid = null;
            MatGrid_value = null;
            return (ArrGrid != null);
        }

        /// <summary>
        /// copia le informazioni delle families in MatFamily.
        /// </summary>
        /// <returns>esito dell'operazione</returns>
        private bool AssegnaFamily()
        {
            // Validates the family matrix header and records the count and size of the families.
            // An invalid header drops the matrix.
            m_relFamily = 0;
            m_numFamily = 0;
            m_numChild = 0;
            if (MatFamily == null || MatFamily_value == null)
            {
                MatFamily = null;
                MatFamily_value = null;
                m_rcMatFamily[0] = m_rcMatFamily[1] = 0;
                return false;
            }
            m_rcMatFamily[0] = MatFamily.GetLength(0);
            m_rcMatFamily[1] = MatFamily.GetLength(1);
            // The header is read only from a matrix with at least 5 rows and 3 columns, the
            // columns holding group, sub-group and tool.
            if (m_rcMatFamily[0] >= 5 && m_rcMatFamily[1] >= 3)
            {
                m_numFamily = (short)Math.Round(MatFamily_value[0, 0]);
                m_numChild = (short)Math.Round(MatFamily_value[0, 1]);
            }
            // At least one family with at least two rows per family is required, otherwise all
            // family state is reset.
            if (m_numFamily <= 0 || m_numChild < 2)
            {
                MatFamily = null;
                MatFamily_value = null;
                m_rcMatFamily[0] = m_rcMatFamily[1] = 0;
                m_numFamily = 0;
                m_numChild = 0;
            }
            if (MatFamily != null)
                m_relFamily = m_relTec;
            return (MatFamily != null);
        }

        /// <summary>
        /// riduce il numero del file per il confronto.
        /// </summary>
        /// <param name="nValue">numero file</param>
        /// <returns>file ridotto</returns>
        private int ReduceNumProg(uint nValue)
        {
            // Keeps only the last five decimal digits. For example, 1234567 becomes 34567, and
            // values of up to five digits are returned unchanged.
            string _sval = nValue.ToString();
            int np = _sval.Length;
            if (np <= 5)
                return (int)nValue;

            np -= 5;
            _sval = _sval.Substring(np);
            int.TryParse(_sval, out np);
            return (int)np;
        }
    }
}
