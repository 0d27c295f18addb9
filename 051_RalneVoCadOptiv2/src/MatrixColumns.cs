namespace RalneVo.CadOpti.v2
{
    // Columns and codes of the input matrix CadOpti writes (see CadOpti.cs), as its readers name them.

    // The work row's value columns from column 11 on (C_PIECE.COL_n is column 11 + n).
    public enum C_PIECE
    {
        COL_0, COL_1, COL_2, COL_3, COL_4, COL_5, COL_6, COL_7, COL_8, COL_9,
        COL_10, COL_11, COL_12, COL_13, COL_14, COL_15, COL_16, COL_17, COL_18, COL_19,
        COL_20, COL_21, COL_22, COL_23, COL_24, COL_25, COL_26, COL_27, COL_28,
    }

    // Matrix columns (numbered from 1) of a work row's values, and the all-faces code.
    public enum C_PZ
    {
        PZ_POSITION = 11,
        PZ_POINT3 = 42,
        PZ_RFACE123456 = 123456,
    }

    // Kind of a work row (column 4): the works DB's kinds (enTipoLav).
    public enum mxOP_T
    {
        HOLE = 0,
        SETUP = 1,
        LOGIC = 4,
    }

    // Columns of a blade setup row past the C_PIECE values (COL_M_TRESPA_Z on the arc-centre
    // column, which a setup row does not use).
    public enum mxOP_R
    {
        COL_S_W = 40,
        COL_HEAD = 41,
        COL_M_TRESPA_Y = 42,
        COL_M_TRESPA_Z = 21,
    }

    // Blade direction kept in mxOP_R.COL_S_W.
    public enum mxOP_S
    {
        TYPEBLADE_UNKNOW = 0,
        TYPEBLADE_X = 1,
        TYPEBLADE_Y = 2,
        TYPEBLADE_EXT = 3,
    }

    // Column of a mill setup row: the number of rows to the end of its profile.
    public enum ColonneMxPzIn
    {
        QueIndex = 42,
    }
}
