using System;
using System.Collections.Generic;
using System.Windows.Forms;
// using RalneVo.Share.v2; (no file holds it; nothing of it is used)
using RalneVo.Tecno.v2;
using RalneVo.CadGeos.v2;
// using RalneVo.PrinefenIni.v2; (no file holds it; nothing of it is used)
using RalneVo.CadOpti.v2;
// using RalneVo.PrinefenLanguage.v2; (no file holds it; nothing of it is used)
using RalneVo.ClassLibraries;
using Tools;

namespace Collections
{
    /// <summary>
    /// Array di percorsi utensili
    /// </summary>
    internal class ToolList : List<ToolEntry>
    {
        internal ToolList()
        {
        }

        /// <summary>
        /// Only presets capacity; the list still grows past number.
        /// </summary>
        internal ToolList(int number)
        {
            this.Capacity = number;
        }

        /// <summary>
        /// Deep copy: each entry is cloned, so edits to the copy's entries leave this list
        /// untouched.
        /// </summary>
        internal ToolList Clone()
        {
            ToolList _oNewOptiPath = new ToolList(Count);

            foreach (ToolEntry _oPath in this)
            {
                _oNewOptiPath.Add(_oPath.Clone());
            }

            return _oNewOptiPath;
        }
    }
}
