/*
 * Declares a work database contract: a read-only id, work-model lookup, code/name checks and
 * per-type matrix rows.
 */
namespace RalneVo.CadModel.v2
{
    public interface ICadDBModel
    {
        long ProgDB { get; }
        ICadWModel GetWork(
            short nPos, 
            short codOp, 
            string stName);
        /// <summary>
        /// Both checks take ref arguments, so an implementation can write back the other identifier
        /// and the custom flag.
        /// </summary>
        bool IsWork(
            short codOp, 
            ref string stName, 
            ref short bCustom);
        bool IsWorkAscii(
            string stName, 
            ref short codOp, 
            ref short bCustom);
        string RigaMatrice(short nTipo);
        string RigaMatriceSimb(short nTipo);
    }
}
