/*
 * Declares a contract for queries keyed by integer indexes such as nUnit, nMac, nGr, nldSubGr, nT
 * and nPos, often with a long nKind and a string nName. Most query methods return a bool and pass
 * their values back through ref parameters. C# requires callers to assign those variables before
 * the call. The interface holds no state; the values behind Attrezzaggio, AttrezzaNamed and
 * StatePar live in the implementing class.
 */
namespace RalneVo.CadTecno.v2
{
    public interface ICadTecno
    {
        /// <summary>
        /// Read-write, unlike the three bool and string properties that follow it, which are
        /// get-only.
        /// </summary>
        short Attrezzaggio { get; set; }
        string AttrezzaNamed { get; set; }
        bool StatePar { get; }
        bool UtensileAuto { get; }
        string Version { get; }
        bool UpdatePar();

        /// <summary>
        /// All three LeggiRelTecno variants return long; the Mac and Store forms narrow the query
        /// by an nMac index.
        /// </summary>
        long LeggiRelTecno();

        long LeggiRelTecnoMac(int nMac);

        long LeggiRelTecnoStore(int nMac);

        /// <summary>
        /// The (nKind, nName, ref qValue) shape recurs in the Macchina, Testa, Utensile, Tool,
        /// PTool and Store Info methods, each adding its own leading indexes.
        /// </summary>
        bool LeggiImpiantoInfo(int nUnit, long nKind,
                                string nName, ref double qValue);

        int LeggiNumMacImpianto();

        int LeggiNumGruppiMac(int nMac);

        bool LeggiLimitiAsse(int nUnit, int nMac, int nAxe,
                             ref double qAxeMin, ref double qAxeMax);

        /// <summary>
        /// Unlike the Info methods, this passes back a string Title and an int nTipo along with
        /// three coordinates.
        /// </summary>
        bool LeggiArea(int nUnit, int nMac, int nArea,
                              ref string Title, ref int nTipo,
                              ref double qX, ref double qY, ref double qZ);

        bool LeggiMacchinaInfo(int nUnit, int nMac, long nKind,
                                string nName, ref double qValue);

        bool LeggiTestaInfo(int nUnit, int nMac, int nGr, long nKind,
                            string nName, ref double qValue);

        int LeggiNumUtMacGruppo(int nMac, int nGru);

        bool LeggiUtensileIs(int nMac, int nGr, int nT);

        bool LeggiUtensileInfo(int nUnit, int nMac, int nGr, int nldSubGr,
                               int nT, int nPos, long nKind,
                               string nName, ref double qValue);

        bool LeggiUtensileDiametro(int nUnit, int nMac, int nGr, int nldSubGr,
                                   int nT, int nPos, ref double qValue);

        /// <summary>
        /// Adds an axis value, nSide, nOrZ and three point strings, the same side and point
        /// arguments taken by LeggiFacciaUtensile and LeggiUtensileAuto.
        /// </summary>
        bool LeggiUtensileDiametroBeta(int nUnit, int nMac, int nGr, int nldSubGr,
                                       int nT, int nPos, double qAxeBeta, 
                                       int nSide, int nOrZ, string bsPnt1, string bsPnt2, string bsPnt3, 
                                       ref double qValue);

        bool LeggiUtensileRotazione(int nUnit, int nMac, int nGr, int nldSubGr, 
                                    int nT, int nPos, ref int iValue);

        bool LeggiUtensileCono(int nUnit, int nMac, int nGr, int nldSubGr,
                               int nT, int nPos, ref double qDiam, ref double qLength,
                               ref double qLC, ref double qAngle,
                               ref double qRflat, ref double qRadius);

        bool LeggiUtensileShape(int nUnit, int nMac, int nGr, int nldSubGr,
                                int nT, int nPos, ref double qDiam, ref double qLength, ref double qLC,
                                ref double qDa, ref double qRA1, ref double qRA2);

        bool LeggiFacciaUtensile(int nMac, int nGr, int nldSubGr, int nT, int nPos,
                                 int nSide, int nOrZ, 
                                 string bsPnt1, string bsPnt2, string bsPnt3); 

        /// <summary>
        /// The Def outputs mirror the index parameters nMac, nGr, nldSubGr, nT and nPos used by the
        /// other tool methods.
        /// </summary>
        bool LeggiUtensileAuto(int nMac, int nGr, int nldSubGr, 
                               int nSide, int nOrZ, 
                               string bsPnt1, string bsPnt2, string bsPnt3,
                               ref int nMacDef, ref int nGrDef, ref int nldSubGrDef, 
                               ref int nTDef, ref int nPosDef);

        /// <summary>
        /// Passes back one X, Y, Z triple through its ref doubles.
        /// </summary>
        bool CalcolaUtensileFulcro(int nUnit, int nMac, int nGr, int nldSubGr, int nT, int nPos,
                ref double qValX, ref double qValY, ref double qValZ);

        /// <summary>
        /// Passes back an int pair named for families and children, the same pair names that
        /// LeggiUtensileCheck takes as last inputs and returns as match outputs.
        /// </summary>
        bool LeggiMacchinaToolCheck(int nMac,
                                    ref int numFamilies, ref int numChidren);

        bool IsUtensileChecked(int nMac, int nGr, int nldSubGr, int nT);

        /// <summary>
        /// Alongside the match pair, it passes back the nGr, nldSubGr and nT indexes as Chg
        /// outputs.
        /// </summary>
        bool LeggiUtensileCheck(int nUnit, int nMac,
                                int nGr, int nldSubGr, int nT,
                                int lastFamily, int lastChidren,
                                int nSide, double fiDelta,
                                ref int nGrChg, ref int nldSubGrChg, ref int nTChg,
                                ref int matchFamily, ref int matchChidren);

        bool LeggiToolInfo(int nUnit, int nMac, int nToolStore, long nKind,
                           string nName, ref double qValue);

        bool LeggiPToolInfo(int nUnit, int nMac, int nPToolStore, int nPos,
                               long nKind, string nName, ref double qValue);

        bool LeggiStoreInfo(int nUnit, int nMac, int nStore,
                             int nPos, long nKind, string nName, ref double qValue);
    }
}
