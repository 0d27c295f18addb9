/*
 * Holds one per-field settings record for the options form as a nested value type, whose
 * Initialize method resets every member to a fixed default pattern keyed by a single character.
 */
using System.Windows.Forms;
using RalneVo.CadModel.v2;

namespace RalneVo.TaltaNo
{
    public partial class frmSetOptions : Form
    {
        private struct FIELD_SET_ALL
        {
            public char nName;
            public int nDefMax;
            public bool nEnable;
            public int nValMax;
            public bool nEnProfilo;
            public bool nEnExp;
            public bool nEnExp0;
            public bool nEnParam;
            public int nItemAdd;
            public int nKindPar;
            public bool nEnEscl;
            public bool nEditAscii;
            public bool nViewAscii;
            public string nStMsg;
            /// <summary>
            /// Because this is a struct, Initialize must be called on the stored variable itself,
            /// since a call on a copy resets only the copy. Every flag starts false except nEnExp
            /// and nViewAscii, which start true, and the numbers start at zero.
            /// </summary>
            public void Initialize(char nN)
            {
                nName = nN;
                nDefMax = 0;
                nEnable = false;
                nValMax = 0;
                nEnProfilo = false;
                nEnExp = true;
                nEnExp0 = false;
                nEnParam = false;
                nItemAdd = 0;
                nKindPar = 0;
                nEnEscl = false;
                nEditAscii = false;
                nViewAscii = true;
                nStMsg = string.Empty;
            }
        }
    }
}
