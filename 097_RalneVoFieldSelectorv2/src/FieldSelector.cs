// The field selector's public entry and the base of its dialog. Written for this build: no file of
// the tree held them; DynamicForm (the dialog) and the list manager's settings use them.
using System.Windows.Forms;

namespace RalneVo.FieldSelector.v2
{
    /// <summary>
    /// What the dialog shares with its opener: the bench layout it draws, the names of the areas
    /// it drew, and the field the user picked.
    /// </summary>
    internal class FieldForm : Form
    {
        public FieldSelector.FieldsType FieldsType;
        /// <summary>
        /// Filled with the drawn areas' names (and the fictitious fields') in drawing order.
        /// </summary>
        public string[] areaNames = new string[FieldSelector.MAXAREAS];
        /// <summary>
        /// Build the layout (areaNames) and close at once.
        /// </summary>
        public bool quickClose;
        public string _selectedField = "";
        public int _selectedIndex = -1;
    }

    /// <summary>
    /// Lets the user pick a work field of the bench in a dialog drawn for the bench's layout.
    /// </summary>
    public class FieldSelector
    {
        internal const int MAXAREAS = 128;

        /// <summary>
        /// Layouts of the bench; the dialog reads the parts of the name (FourFieldsX, TwoX,
        /// OneFieldY, OneRight, OneLeft, FourFieldsY, WithY1). Manual: no drawn choice.
        /// </summary>
        public enum FieldsType
        {
            Manual = 0,
            FourFieldsX,
            FourFieldsXWithY1,
            TwoX,
            TwoXWithY1,
            OneFieldY,
            OneFieldYWithY1,
            OneRight,
            OneRightWithY1,
            OneLeft,
            OneLeftWithY1,
            FourFieldsY
        }

        private FieldsType _type;
        private string _selectedField = "";
        private int _selectedIndex = -1;
        private string[] _areaNames = new string[0];

        public FieldSelector(FieldsType type)
        {
            _type = type;
        }

        public string SelectedField
        {
            get { return _selectedField; }
        }

        public int SelectedIndex
        {
            get { return _selectedIndex; }
        }

        /// <summary>
        /// The names of the areas the last dialog drew.
        /// </summary>
        public string[] AreaNames
        {
            get { return _areaNames; }
        }

        /// <summary>
        /// Shows the dialog (quick: builds it and closes at once, for AreaNames); true when a field
        /// was picked.
        /// </summary>
        public bool Select(IWin32Window owner, bool quick)
        {
            using (DynamicForm form = new DynamicForm())
            {
                form.FieldsType = _type;
                form.quickClose = quick;
                DialogResult result = form.ShowDialog(owner);
                _areaNames = System.Array.FindAll(form.areaNames, n => n != null);
                if (result == DialogResult.OK && form._selectedField != "")
                {
                    _selectedField = form._selectedField;
                    _selectedIndex = form._selectedIndex;
                    return true;
                }
                return false;
            }
        }
    }
}
