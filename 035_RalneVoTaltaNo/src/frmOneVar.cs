/*
 * A modal dialog that edits one variable: its name, description, value and two flags. InitVar must
 * be called before the form is shown, because Load builds the property list from the fields
 * InitVar sets and the title uses NumVar. btnOk_Click writes the list back into those fields,
 * trimmed, and the caller reads them after an OK result. For VarTipo below 2, a non-numeric value
 * is checked with CadStr.SbufResolStrPar both on Shown and on OK. A nonzero code is only
 * displayed, and the dialog still closes with OK.
 */
using System;
using System.Windows.Forms;

using RalneVo.CadGeos.v2;
using RalneVo.CadPiece.v2;
using RalneVo.CadEditControl.v2;

namespace RalneVo.TaltaNo
{
    public partial class frmOneVar : Form
    {
        public frmOneVar()
        {
            // The fields start empty rather than null, so the Load and Shown checks work even if
            // InitVar is never called.
            m_varName = "";
            m_varDescr = "";
            m_varValue = "";
            this.RightToLeft = CommonSet.mRightToLeft;
            this.RightToLeftLayout = CommonSet.mRightToLeftLayout;
            InitializeComponent();
            this.Load += new EventHandler(frmOneVar_Load);
            this.Shown += new EventHandler(frmOneVar_Shown);
            this.FormClosing += new FormClosingEventHandler(frmOneVar_FormClosing);
            listWorkOne.Changed += new PropertyValueChangedHeader(listWorkOne_Changed);
            btnOk.Click += new EventHandler(btnOk_Click);
            btnCancel.Click += new EventHandler(btnCancel_Click);
            this.DialogResult = DialogResult.Cancel;
        }

        private void frmOneVar_Load(object sender, EventArgs e)
        {
            // Text holds a message key that LeggiMessaggio resolves, and NumVar is appended to it:
            // for NumVar 3 the title is the resolved text followed by " 3".
            this.Text = CommonSet.LeggiMessaggio(this.Text, true) + " " + NumVar.ToString();
            CommonSet.ApplySuperTooltip(this, superTooltip1);

            listWorkOne.Clear();
            listWorkOne.ShowToolBar = false;
            listWorkOne.ShowHelp = true;
            listWorkOne.BeginUpdate();

            // The ids 1 to 5 pair each property with a field: Load writes and btnOk_Click reads
            // Properties[1] to [5] by that pairing, even though the properties are created in the
            // order 1, 2, 5, 3, 4. The name is upper-case alphanumeric, at most 10 characters.
            Property propName = listWorkOne.CreateProperty(1, CommonSet.LeggiMessaggio(314, false), Mask.Text, MaskEditor.TextBox);
            ((CadEditBox)propName).AlphaNumeric = true;
            ((CadEditBox)propName).CharacterCasing = CharacterCasing.Upper;
            ((CadEditBox)propName).MaxLenght = 10;
            ((PropertyItem)propName).Description = CommonSet.LeggiMessaggio(1734, false);

            CadEditBox propDescr = (CadEditBox)listWorkOne.CreateProperty(2, CommonSet.LeggiMessaggio(325, false), Mask.Text, MaskEditor.TextBox);
            propDescr.MaxLenght = 30;
            propDescr.AllowSpace = true;

            ((PropertyItem)listWorkOne.CreateProperty(5, CommonSet.LeggiMessaggio(1236, false), Mask.Boolean, MaskEditor.CheckBox)).Description = CommonSet.LeggiMessaggio(1155, false);

            CadEditBox propValue = (CadEditBox)listWorkOne.CreateProperty(3, CommonSet.LeggiMessaggio(310, false), Mask.Text, MaskEditor.TextBox);
            propValue.MaxLenght = CadPezzo.MaxFormatStr;
            // VarTipo below 2 forces lower case and no spaces, which is the same range that gets
            // the expression check; 2 or more keeps the casing and allows spaces.
            propValue.CharacterCasing = VarTipo < 2 ? CharacterCasing.Lower : CharacterCasing.Normal;
            propValue.AllowSpace = VarTipo >= 2;

            listWorkOne.CreateProperty(4, CommonSet.LeggiMessaggio(1152, false), Mask.Boolean, MaskEditor.CheckBox);
            listWorkOne.EndUpdate();

            ((CadEditBox)listWorkOne.Properties[1]).Value = VarName;
            ((CadEditBox)listWorkOne.Properties[2]).Value = VarDescr;
            ((CadEditBox)listWorkOne.Properties[3]).Value = VarValue;
            ((CadEditBox)listWorkOne.Properties[4]).Value = VarCheck;
            ((CadEditBox)listWorkOne.Properties[5]).Value = VarView;
        }

        private void frmOneVar_Shown(object sender, EventArgs e)
        {
            // Checks a value that is already present when the dialog opens, before any edit, so an
            // invalid expression is reported at once.
            if (!string.IsNullOrEmpty(VarValue) && VarTipo < 2 && !CadType.IsNumeric(VarValue, false))
            {
                CAD_PNT3D dims = new CAD_PNT3D(1000d, 800d, 20d);
                double result = 0d;
                // The result is discarded; only the returned code matters, and 0 means the
                // expression resolved.
                short err = CadStr.SbufResolStrPar(VarValue, dims, ref result);
                if (err != 0)
                {
                    CommonSet.ShowError(this, err, "", "", this.Text, true);
                }
            }
        }

        private void frmOneVar_FormClosing(object sender, FormClosingEventArgs e)
        {
            superTooltip1.Dispose();
        }

        public void InitVar(short nId, short nTipo, string stName, string stDescr, string stValue, bool bCntCheck, bool bView)
        {
            NumVar = nId;
            VarTipo = nTipo;
            VarName = stName;
            VarDescr = stDescr;
            VarValue = stValue;
            VarCheck = bCntCheck;
            VarView = bView;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            listWorkOne.EndEdit();
            VarName = CadType.CastStFromObj(((CadEditBox)listWorkOne.Properties[1]).Value).Trim();
            VarDescr = CadType.CastStFromObj(((CadEditBox)listWorkOne.Properties[2]).Value).Trim();
            VarValue = CadType.CastStFromObj(((CadEditBox)listWorkOne.Properties[3]).Value).Trim();
            // These casts need the check boxes to hold boxed bools; a null Value would throw here.
            VarCheck = (bool)((CadEditBox)listWorkOne.Properties[4]).Value;
            VarView = (bool)((CadEditBox)listWorkOne.Properties[5]).Value;

            if (!string.IsNullOrEmpty(VarValue) && VarTipo < 2 && !CadType.IsNumeric(VarValue, false))
            {
                CAD_PNT3D dims = new CAD_PNT3D(1000d, 800d, 20d);
                double result = 0d;
                short err = CadStr.SbufResolStrPar(VarValue, dims, ref result);
                if (err != 0)
                {
                    CommonSet.ShowError(this, err, "", "", this.Text, true);
                }
            }
            // This line runs whether or not an error was shown, so the caller gets OK and the
            // trimmed fields either way.
            this.DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void listWorkOne_Changed(object sender, ValueEventArgs e)
        {
            Property prop = (Property)sender;
            // The object cast makes this a reference null test that no == overload on Property can
            // change.
            if ((object)prop == null)
                return;

            string newValue = CadType.CastStFromObj(e.NewValue);
            if (((PropertyItem)prop).Id == 1)
            {
                // Only the name (id 1) is validated: an empty name or one that starts with a digit
                // cancels the change, so "1A" is refused and "A1" passes.
                if (string.IsNullOrEmpty(newValue) || (newValue[0] >= '0' && newValue[0] <= '9'))
                {
                    e.Cancel = true;
                }
            }
        }
    }
}
