using System.Collections.Generic;
using System.Windows.Forms;
using DevComponents.AdvTree;
using RalneVo.CadGeos.v2;
using RalneVo.CadModel.v2;

namespace RalneVo.RenraDexDev
{
    // Members of FormMain that its menu and grid handlers call and no file held.
    public partial class FormMain
    {
        // The parameter grid's columns under the names the grid handlers use.
        private DataGridViewColumn ColSaveID { get { return ID; } }
        private DataGridViewColumn ColParCod { get { return ASCII; } }
        private DataGridViewColumn ColParType { get { return FORM; } }
        private DataGridViewColumn ColParMac { get { return DEF; } }
        private DataGridViewColumn ColParEdt { get { return DEFH; } }
        private DataGridViewColumn ColParFrm { get { return TOOL; } }
        private DataGridViewColumn ColParMacAux { get { return DES; } }
        private DataGridViewColumn ColLinkPar { get { return MATRIX; } }
        private DataGridViewColumn ColParAux { get { return AUX; } }

        /// <summary>The caption of the window.</summary>
        public string TitleText { get { return Text; } set { Text = value; } }

        /// <summary>Codes of the checked works, or the current work when none is checked.</summary>
        private List<short> SelectedWorkCodes(List<Node> nodes)
        {
            List<short> codes = new List<short>();
            foreach (Node group in treeGroup.Nodes)
                foreach (Node n in group.Nodes)
                    if (CommonSet.IsNodeWork(n, true, false))
                    {
                        codes.Add((short)CadType.CastToInt(n.Name.Substring(1), 0));
                        nodes.Add(n);
                    }
            if (codes.Count == 0 && CommonSet.m_CopWork != 0)
            {
                codes.Add(CommonSet.m_CopWork);
                if (CommonSet.m_ActualNode != null) nodes.Add(CommonSet.m_ActualNode);
            }
            return codes;
        }

        /// <summary>Copies the chosen works into the works clipboard.</summary>
        internal void CopyWorks()
        {
            CutWorks(false);
        }

        /// <summary>Copies the chosen works into the clipboard and, with bCut, removes them from the program.</summary>
        internal void CutWorks(bool bCut)
        {
            if (CommonSet.mClipWorks == null || CommonSet.mCadWorks == null) return;
            List<Node> nodes = new List<Node>();
            List<short> codes = SelectedWorkCodes(nodes);
            if (codes.Count == 0) return;
            CommonSet.mClipWorks.FileCloseDB();
            foreach (short code in codes)
            {
                CadWModel work = CommonSet.mCadWorks.ReadWork(code);
                if (work != null) CommonSet.mClipWorks.AddWork(new CadWModel(work, 0, CommonSet.mCharSep));
            }
            CommonSet.m_bIsClipWork = CommonSet.mClipWorks.CountWorks > 0;
            if (!bCut || !CommonSet.m_bIsClipWork) return;
            foreach (short code in codes) CommonSet.mCadWorks.RemoveWork(code);
            foreach (Node n in nodes) n.Remove();
            CommonSet.mActualWork = null;
            CommonSet.m_ActualNode = null;
            CommonSet.m_CopWork = 0;
            CommonSet.m_EditProgram = true;
            ActualWork();
        }

        /// <summary>Adds the clipboard's works after the current work; a code already used gets the next free one of its range.</summary>
        internal void PasteWorks()
        {
            if (CommonSet.mClipWorks == null || !CommonSet.m_bIsClipWork) return;
            short after = CommonSet.m_CopWork;
            Node group = CommonSet.m_ActualNode != null && CommonSet.m_ActualNode.Parent != null ? CommonSet.m_ActualNode.Parent : (treeGroup.Nodes.Count > 0 ? treeGroup.Nodes[0] : null);
            for (short i = 1; i <= CommonSet.mClipWorks.CountWorks; i++)
            {
                CadWModel work = new CadWModel(CommonSet.mClipWorks.GetWork(i), 0, CommonSet.mCharSep);
                string name = string.Empty;
                short custom = 0;
                if (CommonSet.mCadWorks.IsWork(work.Codice, ref name, ref custom))
                {
                    short free = work.Codice <= 1000 ? CommonSet.mCadWorks.FreeWork(1, 1000) : CommonSet.mCadWorks.FreeWork(work.Codice, 5000);
                    if (free <= 0) break;
                    work.Codice = free;
                }
                if (after > 0) CommonSet.mCadWorks.AddWorkAfter(work, after);
                else CommonSet.mCadWorks.AddWorkFirst(work);
                after = work.Codice;
                // the node as InsertWork makes it
                if (group != null)
                    group.Nodes.Add(new Node
                    {
                        Name = StringTable.GetString(4028) + work.Codice,
                        Text = StringTable.GetString(2996) + work.Codice + StringTable.GetString(9318) + work.FormatoAscii,
                        CheckBoxVisible = true
                    });
            }
            CommonSet.m_EditProgram = true;
        }

        /// <summary>Opens the find and replace window over the program.</summary>
        internal void FindReplaceWork()
        {
            if (!CommonSet.m_IsProgram) return;
            using (frmFind f = new frmFind())
                f.ShowDialog(this);
        }

        /// <summary>Shows the current work in the work window.</summary>
        internal void ViewWork()
        {
            using (FrmSetWork f = new FrmSetWork())
                f.ShowDialog(this);
        }
    }
}
