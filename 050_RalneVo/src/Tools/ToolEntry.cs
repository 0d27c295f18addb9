using System.Windows.Forms;
// using RalneVo.Share.v2; (no file holds it; nothing of it is used)
using RalneVo.Tecno.v2;
using RalneVo.CadGeos.v2;
// using RalneVo.PrinefenIni.v2; (no file holds it; nothing of it is used)
using RalneVo.CadOpti.v2;
// using RalneVo.PrinefenLanguage.v2; (no file holds it; nothing of it is used)
using RalneVo.ClassLibraries;
using CadMemberModel;
using Cutting.Profiles;
using CuttingPieces;
using Machining2;

namespace Tools
{    
    /// <summary>
    /// Traiettoria utensile
    /// </summary>
    internal class ToolEntry
    {	
        /// <summary>
        /// Each filled constructor sets one of section, profileCut or cutPiece together with pass.
        /// The other two stay null.
        /// </summary>
        SectionElement section;
        ProfileCut profileCut;
        CutPiece cutPiece;
        ToolPass pass;

        /// <summary>
        /// Leaves every field null; Clone fills it afterwards.
        /// </summary>
        // The four parts of the entry, as its users read them (the tree declared only the fields).
        internal SectionElement GetSection() { return section; }
        internal ProfileCut GetProfileCut() { return profileCut; }
        internal CutPiece GetCutPiece() { return cutPiece; }
        internal ToolPass GetPass() { return pass; }

        internal ToolEntry()
        {

        }

        internal ToolEntry(SectionElement sectionElement, ToolPass toolPass)
        {
            section = sectionElement;
            pass = toolPass;
        }

        internal ToolEntry(ProfileCut cut, ToolPass toolPass)
        {
            profileCut = cut;
            pass = toolPass;
        }

        internal ToolEntry(CutPiece piece, ToolPass toolPass)
        {
            cutPiece = piece;
            pass = toolPass;
        }

        public SectionElement GetRoundTool()
        {
            return section;
        }

        public ProfileCut GetSlotTool()
        {
            return profileCut;
        }

        public CutPiece GetDrillTool()
        {
            return cutPiece;
        }

        public ToolPass GetMeasure()
        {
            return pass;
        }

        /// <summary>
        /// Deep copy; pass must be non-null. Tool fields that are null stay null in the copy.
        /// </summary>
        internal ToolEntry Clone()
        {
            ToolEntry oNewPath = new ToolEntry();

            oNewPath.pass = GetMeasure().Clone();

            if (section != null)
            {
                oNewPath.section = section.CreateCopy();
            }
            if (profileCut != null)
            {
                oNewPath.profileCut = profileCut.Clone();
            }
            if (cutPiece != null)
            {
                oNewPath.cutPiece = cutPiece.Clone();
            }

            return oNewPath;
        }
    }
}
