using System.Runtime.InteropServices;

namespace RalneVo.CadModel.v2
{
    /// <summary>
    /// Navigation targets passed to SetParameter and SetParameterMatchRules; pos_Kind picks a
    /// parameter by kind.
    /// </summary>
    [ComVisible(false)]
    public enum enEdiPosition : short
    {
        pos_Label,            //Pos su etichetta
        pos_First,            //Pos su primo parametro
        pos_Last,             //Pos su ultimo parametro
        pos_Next,             //Pos su parametro successivo
        pos_Prev,             //Pos su parametro precedente
        pos_Kind              //pos su tipo di parametro
    }
}
