/*
 * Declares the string properties of a work model: application settings and limits, matrix
 * matching, auxiliary descriptions and parameter data, defaults and rules.
 */
namespace RalneVo.CadModel.v2
{
    public partial interface ICadWModel
    {
        string DefaultApplica { get; set; }
        string DescrAux { get; set; }
        string LimitaApplica { get; set; }
        string LimitaApplicaGeo { get; set; }
        string MatchPerMatrice { get; set; }
        string ModoApplica { get; set; }
        /// <summary>
        /// Only the two matrix rows are read-only here.
        /// </summary>
        string RigaMatrice { get; }
        string RigaMatriceSimb { get; }
        string DataParameter { get; set; }
        string DefaultParameter { get; set; }
        string DefaultParameterInch { get; set; }
        string DescrAuxParameter { get; set; }
        string RulesParameter { get; set; }
        // The methods are declared with the rest of the interface in CadWModel.cs.
    }
}
