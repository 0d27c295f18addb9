// Stand-ins for this part's hidden string holders (RalneVo.GalriVia.Class*), which are not in the tree.
// As BUILD.md says for hidden strings, each answers "S" + its key (here the holder's name and member),
// never the real text. The key and licence holders (GuidText) thus hold no valid key.
namespace RalneVo.GalriVia
{
    internal static class ClassCA
    {
        internal static string SP { get { return "SCA"; } }
    }
    internal static class ClassCAU
    {
        internal static string SP { get { return "SCAU"; } }
    }
    internal static class ClassCAs
    {
        internal static string SP { get { return "SCAs"; } }
    }
    internal static class ClassCBR
    {
        internal static string SP { get { return "SCBR"; } }
    }
    internal static class ClassCBU
    {
        internal static string SP { get { return "SCBU"; } }
    }
    internal static class ClassCBUt
    {
        internal static string SP { get { return "SCBUt"; } }
    }
    internal static class ClassCBr
    {
        internal static string SP { get { return "SCBr"; } }
    }
    internal static class ClassCC
    {
        internal static string GuidText { get { return "SCC"; } }
    }
    internal static class ClassCCDFLTs
    {
        internal static string SP { get { return "SCCDFLTs"; } }
    }
    internal static class ClassCCHK
    {
        internal static string SP { get { return "SCCHK"; } }
    }
    internal static class ClassCCa
    {
        internal static string SP { get { return "SCCa"; } }
    }
    internal static class ClassCCb
    {
        internal static string SP { get { return "SCCb"; } }
    }
    internal static class ClassCCc
    {
        internal static string SP { get { return "SCCc"; } }
    }
    internal static class ClassCCd
    {
        internal static string SP { get { return "SCCd"; } }
    }
    internal static class ClassCCe
    {
        internal static string SP { get { return "SCCe"; } }
    }
    internal static class ClassCCm
    {
        internal static string SP { get { return "SCCm"; } }
    }
    internal static class ClassCCma
    {
        internal static string SP { get { return "SCCma"; } }
    }
    internal static class ClassCCs
    {
        internal static string SP { get { return "SCCs"; } }
    }
    internal static class ClassCD
    {
        internal static string SP { get { return "SCD"; } }
    }
    internal static class ClassCDA
    {
        internal static string SP { get { return "SCDA"; } }
    }
    internal static class ClassCDB
    {
        internal static string SP { get { return "SCDB"; } }
    }
    internal static class ClassCDFLTs
    {
        internal static string SP { get { return "SCDFLTs"; } }
    }
    internal static class ClassCDJ
    {
        internal static string SP { get { return "SCDJ"; } }
    }
    internal static class ClassCDK
    {
        internal static string SP { get { return "SCDK"; } }
    }
    internal static class ClassCDL
    {
        internal static string SP { get { return "SCDL"; } }
    }
    internal static class ClassCDLE
    {
        internal static string SP { get { return "SCDLE"; } }
    }
    internal static class ClassCDp
    {
        internal static string SP { get { return "SCDp"; } }
    }
    internal static class ClassCDq
    {
        internal static string SP { get { return "SCDq"; } }
    }
    internal static class ClassCDr
    {
        internal static string SP { get { return "SCDr"; } }
    }
    internal static class ClassCDs
    {
        internal static string SP { get { return "SCDs"; } }
    }
    internal static class ClassCEc
    {
        internal static string SP { get { return "SCEc"; } }
    }
    internal static class ClassCEd
    {
        internal static string SP { get { return "SCEd"; } }
    }
    internal static class ClassCEx
    {
        internal static string SP { get { return "SCEx"; } }
    }
    internal static class ClassCEy
    {
        internal static string SP { get { return "SCEy"; } }
    }
    internal static class ClassCG
    {
        internal static string SP { get { return "SCG"; } }
    }
    internal static class ClassCGh
    {
        internal static string SP { get { return "SCGh"; } }
    }
    internal static class ClassCGs
    {
        internal static string SP { get { return "SCGs"; } }
    }
    internal static class ClassCHK
    {
        internal static string SP { get { return "SCHK"; } }
    }
    internal static class ClassCHs
    {
        internal static string SP { get { return "SCHs"; } }
    }
    internal static class ClassCI
    {
        internal static string SP { get { return "SCI"; } }
    }
    internal static class ClassCIMPORT
    {
        internal static string SP { get { return "SCIMPORT"; } }
    }
    internal static class ClassCL
    {
        internal static string GuidText { get { return "SCL"; } }
    }
    internal static class ClassCLs
    {
        internal static string SP { get { return "SCLs"; } }
    }
    internal static class ClassCM
    {
        internal static string GuidText { get { return "SCM"; } }
    }
    internal static class ClassCMr
    {
        internal static string SP { get { return "SCMr"; } }
    }
    internal static class ClassCMs
    {
        internal static string SP { get { return "SCMs"; } }
    }
    internal static class ClassCMst
    {
        internal static string SP { get { return "SCMst"; } }
    }
    internal static class ClassCN
    {
        internal static string SP { get { return "SCN"; } }
    }
    internal static class ClassCO
    {
        internal static string SP { get { return "SCO"; } }
    }
    internal static class ClassCONs
    {
        internal static string SP { get { return "SCONs"; } }
    }
    internal static class ClassCOs
    {
        internal static string SP { get { return "SCOs"; } }
    }
    internal static class ClassCP
    {
        internal static string GuidText { get { return "SCP"; } }
    }
    internal static class ClassCP1
    {
        internal static string SP { get { return "SCP1"; } }
    }
    internal static class ClassCP2
    {
        internal static string SP { get { return "SCP2"; } }
    }
    internal static class ClassCPrg
    {
        internal static string SP { get { return "SCPrg"; } }
    }
    internal static class ClassCPs
    {
        internal static string SP { get { return "SCPs"; } }
    }
    internal static class ClassCR
    {
        internal static string SP { get { return "SCR"; } }
    }
    internal static class ClassCRQ
    {
        internal static string SP { get { return "SCRQ"; } }
    }
    internal static class ClassCRi
    {
        internal static string SP { get { return "SCRi"; } }
    }
    internal static class ClassCRj
    {
        internal static string SP { get { return "SCRj"; } }
    }
    internal static class ClassCRl
    {
        internal static string SP { get { return "SCRl"; } }
    }
    internal static class ClassCRlk
    {
        internal static string SP { get { return "SCRlk"; } }
    }
    internal static class ClassCRp
    {
        internal static string SP { get { return "SCRp"; } }
    }
    internal static class ClassCRq
    {
        internal static string SP { get { return "SCRq"; } }
    }
    internal static class ClassCRs
    {
        internal static string SP { get { return "SCRs"; } }
    }
    internal static class ClassCRt
    {
        internal static string SP { get { return "SCRt"; } }
    }
    internal static class ClassCRu
    {
        internal static string SP { get { return "SCRu"; } }
    }
    internal static class ClassCRun
    {
        internal static string SP { get { return "SCRun"; } }
    }
    internal static class ClassCRv
    {
        internal static string SP { get { return "SCRv"; } }
    }
    internal static class ClassCRw
    {
        internal static string SP { get { return "SCRw"; } }
    }
    internal static class ClassCRx
    {
        internal static string SP { get { return "SCRx"; } }
    }
    internal static class ClassCS
    {
        internal static string SP { get { return "SCS"; } }
    }
    internal static class ClassCT
    {
        internal static string SP { get { return "SCT"; } }
    }
    internal static class ClassCTOO
    {
        internal static string SP { get { return "SCTOO"; } }
    }
    internal static class ClassCTa
    {
        internal static string SP { get { return "SCTa"; } }
    }
    internal static class ClassCTc
    {
        internal static string SP { get { return "SCTc"; } }
    }
    internal static class ClassCTd
    {
        internal static string SP { get { return "SCTd"; } }
    }
    internal static class ClassCTh
    {
        internal static string SO { get { return "SCTh.SO"; } }
        internal static string SP { get { return "SCTh"; } }
    }
    internal static class ClassCTo
    {
        internal static string SP { get { return "SCTo"; } }
    }
    internal static class ClassCTs
    {
        internal static string SO { get { return "SCTs.SO"; } }
        internal static string SP { get { return "SCTs"; } }
    }
    internal static class ClassCTt
    {
        internal static string SP { get { return "SCTt"; } }
    }
    internal static class ClassCTu
    {
        internal static string SP { get { return "SCTu"; } }
    }
    internal static class ClassCTy
    {
        internal static string SP { get { return "SCTy"; } }
    }
    internal static class ClassCU
    {
        internal static string SP { get { return "SCU"; } }
    }
    internal static class ClassCUn
    {
        internal static string SP { get { return "SCUn"; } }
    }
    internal static class ClassCUr
    {
        internal static string SP { get { return "SCUr"; } }
    }
    internal static class ClassCUs
    {
        internal static string SP { get { return "SCUs"; } }
    }
    internal static class ClassCUt
    {
        internal static string SP { get { return "SCUt"; } }
    }
    internal static class ClassCUu
    {
        internal static string SP { get { return "SCUu"; } }
    }
    internal static class ClassCUv
    {
        internal static string SP { get { return "SCUv"; } }
    }
    internal static class ClassCUw
    {
        internal static string SP { get { return "SCUw"; } }
    }
    internal static class ClassCUx
    {
        internal static string SP { get { return "SCUx"; } }
    }
    internal static class ClassCUy
    {
        internal static string SP { get { return "SCUy"; } }
    }
    internal static class ClassCV
    {
        internal static string SP { get { return "SCV"; } }
    }
    internal static class ClassCX
    {
        internal static string SP { get { return "SCX"; } }
    }
    internal static class ClassCZ
    {
        internal static string SP { get { return "SCZ"; } }
    }
    internal static class ClassCel
    {
        internal static string SP { get { return "SCel"; } }
    }
    internal static class ClassCh
    {
        internal static string SP { get { return "SCh"; } }
    }
    internal static class ClassCpl
    {
        internal static string SP { get { return "SCpl"; } }
    }
    internal static class ClassCrs
    {
        internal static string SP { get { return "SCrs"; } }
    }
    internal static class ClassCs
    {
        internal static string SP { get { return "SCs"; } }
    }
    internal static class ClassCsD
    {
        internal static string SP { get { return "SCsD"; } }
    }
    internal static class ClassCu
    {
        internal static string SP { get { return "SCu"; } }
    }
    internal static class ClassCuis
    {
        internal static string SP { get { return "SCuis"; } }
        internal static string SPsi { get { return "SCuis.SPsi"; } }
    }
    internal static class ClassLBLTESTPOS
    {
        internal static string SP { get { return "SLBLTESTPOS"; } }
    }
    internal static class ClassMess
    {
        internal static string SP { get { return "SMess"; } }
    }
}
