namespace RalneVo.CadModel.v2
{
    /// <summary>
    /// One machining operation whose parameters are read, written and walked through by position.
    /// </summary>
    public interface ICadWModel
    {
        string DefaultApplica { get; set; }
        string DescrAux { get; set; }
        string LimitaApplica { get; set; }
        string LimitaApplicaGeo { get; set; }
        string MatchPerMatrice { get; set; }
        string ModoApplica { get; set; }
        string RigaMatrice { get; }
        string RigaMatriceSimb { get; }
        string DataParameter { get; set; }
        string DefaultParameter { get; set; }
        string DefaultParameterInch { get; set; }
        string DescrAuxParameter { get; set; }
        string RulesParameter { get; set; }

        void ClearParameters(short nMode, short nUnit);
        /// <summary>
        /// The result is returned, and the code also comes back through stCode.
        /// </summary>
        string GetAsciiString(
            short bCode,
            short bStVide,
            short bStSpace,
            ref string stCode);

        string GetDataString();
        /// <summary>
        /// Text form of the parameters; bAddDef and bAddDefEx take short flags rather than bool, as
        /// do the other flag arguments here.
        /// </summary>
        void PutAsciiString(
            string stPars, 
            short nUnit, 
            short bAddDef, 
            short bAddDefEx);

        void PutDataString(
            string stPars, 
            short nUnit, 
            short bAddDef, 
            short bAddDefEx);

        /// <summary>
        /// The position is given relative to the current parameter; nkind is only meaningful with
        /// pos_Kind.
        /// </summary>
        bool SetParameter(
            enEdiPosition nPos, 
            int nkind);
        bool SetParameterAscii(string stParAscii);

        /// <summary>
        /// The int result is the outcome of the match, and the value found comes back through
        /// stValue.
        /// </summary>
        int SetParameterMatchRules(
           enEdiPosition nPos, 
           string stField, 
           string stMatch, 
           ref string stValue);

        /// <summary>
        /// Every result comes back through ref arguments, so callers pass initialised variables.
        /// </summary>
        void WorkInfo(
            ref short CodOp, 
            ref string stAscii, 
            ref short nAbilita, 
            ref short nTipo, 
            ref short nSTipo, 
            ref short nGTipo, 
            ref short nModoVar, 
            ref short nCustom);

        /// <summary>
        /// nVMin and nVMax give the allowed range as doubles, even for integer or string kinds.
        /// </summary>
        void ParamInfo(
            ref int nKind, 
            ref string stAscii, 
            ref short nAbilita, 
            ref short nFormat, 
            ref short nUnit, 
            ref double nVMin, 
            ref double nVMax);
    }
}
