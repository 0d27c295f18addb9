/*
 * Declares two enums whose members carry the same letter suffixes in the same order: one holds
 * message id values and the other holds consecutive positions, each with a NONE member of -1.
 */
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using DevComponents.AdvTree;

namespace RalneVo.CadDataWork.v2
{
    #region internal enum IDMSGnames

    /// <summary>
    /// The ids cover 201 to 213 but are not declared in ascending order.
    /// </summary>
    internal enum enPropertyIdMsg
    {
        NONE = -1,
        IdMessageD = 207,
        IdMessageC = 206,
        IdMessageB = 202,
        IdMessageL = 201,
        IdMessageO = 204,
        IdMessageM = 203,
        IdMessageK = 205,
        IdMessageF = 208,
        IdMessageN = 209,
        IdMessageH = 210,
        IdMessageJ = 211,
        IdMessageV = 212,
        IdMessageE = 213,
    }
    #endregion
    #region internal enum PropertyIndexNames

    /// <summary>
    /// The positions run 0 to 12 in declaration order, so INFO_D (0) lines up with IdMessageD
    /// (207).
    /// </summary>
    internal enum enPropertyIndex
    {
        NONE = -1,
        INFO_D = 0,
        INFO_C = 1,
        INFO_B = 2,
        INFO_L = 3,
        INFO_O = 4,
        INFO_M = 5,
        INFO_K = 6,
        INFO_F = 7,
        INFO_N = 8,
        INFO_H = 9,
        INFO_J = 10,
        INFO_V = 11,
        INFO_E = 12,
    }
    #endregion
}
