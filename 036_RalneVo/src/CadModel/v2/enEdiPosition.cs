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
        pos_Kind,             //pos su tipo di parametro
        // The same targets under the names other parts use.
        InParam = pos_Label,
        Dati = pos_Label,
        tpePosFirst = pos_Label,
        enRewPos = pos_First,
        eFirst = pos_First,
        posEdit = pos_First,
        edLineFirst = pos_First,
        enRewTexts = pos_Next,
        eNext = pos_Next,
        posSquare = pos_Next,
        InInfor = pos_Kind,
        nAlfa = pos_Kind,
        eMacro = pos_Kind,
        Lavoro = pos_Kind,
        EdiViewEdit = pos_Kind,
        edLineBrowse = pos_Kind,
        enOnGraphicDevice = pos_Kind,
        CrtPosNone = pos_Kind,
        DA_POSIZIONE_HELPPARAM = pos_Kind,
        None = pos_Kind,
        EDI_POS_EDIT_FORM = pos_Kind,
        enEdit = pos_Kind,
        REPORT = pos_Kind
    }
}
