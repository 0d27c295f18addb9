// Stand-in for the hidden INI names this part reads as Properties.Resources (USR.*): the names and
// the .resx values are not in the tree. As BUILD.md says for hidden strings, each answers "S" + its name.
namespace RalneVo.CnCadOpti.Properties
{
    internal partial class Resources
    {
        internal static string INIFILE_SECTION { get { return "SINIFILE_SECTION"; } }
        internal static string set_DefaultOptiPath { get { return "Sset_DefaultOptiPath"; } }
        internal static string set_ExeMirror { get { return "Sset_ExeMirror"; } }
        internal static string set_OptiArgsDll { get { return "Sset_OptiArgsDll"; } }
        internal static string set_OptiExtension { get { return "Sset_OptiExtension"; } }
        internal static string set_OptiPathDll { get { return "Sset_OptiPathDll"; } }
        internal static string set_QuadOrientation { get { return "Sset_QuadOrientation"; } }
        internal static string set_SectionInformation { get { return "Sset_SectionInformation"; } }
        internal static string set_StoreXML { get { return "Sset_StoreXML"; } }
        internal static string set_UseGroupType { get { return "Sset_UseGroupType"; } }
        internal static string set_UseHoleSetup { get { return "Sset_UseHoleSetup"; } }
        internal static string set_UseMathRPM { get { return "Sset_UseMathRPM"; } }
        internal static string set_UseMathTool { get { return "Sset_UseMathTool"; } }
        internal static string set_UseOptiPiece { get { return "Sset_UseOptiPiece"; } }
        internal static string set_UseOptiTool { get { return "Sset_UseOptiTool"; } }
        internal static string set_UseToolSpec { get { return "Sset_UseToolSpec"; } }
    }
}
