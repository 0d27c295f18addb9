/*
 * Holds one row of ordering settings for a section: six face-order values, five working-order
 * values, a unify-change-tool flag and a sorting value. FromProgramInfo fills six such rows, one
 * per section, by copying row faceSeq of the mxSideOrder and mxCodeOrder matrices of a
 * ProgramInfo. The properties are plain get/set wrappers with no checks, so any value read from
 * the matrices is stored as is.
 */
namespace Optimizer
{
    using ProgramInfo = RalneVo.Elaborator.v2.ProgramInfo;

    class SettingsRow
    {
        /// <summary>
        /// One-based section number, set to the matrix row index plus one.
        /// </summary>
        short idx;
        /// <summary>
        /// face1 to face6 hold columns 0 to 5 of the section's mxSideOrder row.
        /// </summary>
        short face1;
        short face2;
        short face3;
        short face4;
        short face5;
        short face6;
        /// <summary>
        /// workings1 to workings5 hold columns 0 to 4 of the section's mxCodeOrder row; columns 5
        /// and 6 are not copied into any field.
        /// </summary>
        short workings1;
        short workings2;
        short workings3;
        short workings4;
        short workings5;
        /// <summary>
        /// Derived from column 7 of mxCodeOrder: any nonzero value sets it.
        /// </summary>
        bool utc;               //Unify Change Tool
        /// <summary>
        /// Copied from column 8 of mxCodeOrder with no range check.
        /// </summary>
        short sorting;

        public short Idx
        {
            get
            {
                return idx;
            }
            set
            {
                idx = value;
            }
        }
        public short Face1
        {
            get
            {
                return face1;
            }
            set
            {
                face1 = value;
            }
        }
        public short Face2
        {
            get
            {
                return face2;
            }
            set
            {
                face2 = value;
            }
        }
        public short Face3
        {
            get
            {
                return face3;
            }
            set
            {
                face3 = value;
            }
        }
        public short Face4
        {
            get
            {
                return face4;
            }
            set
            {
                face4 = value;
            }
        }
        public short Face5
        {
            get
            {
                return face5;
            }
            set
            {
                face5 = value;
            }
        }
        public short Face6
        {
            get
            {
                return face6;
            }
            set
            {
                face6 = value;
            }
        }

        public short Workings1
        {
            get
            {
                return workings1;
            }
            set
            {
                workings1 = value;
            }
        }
        public short Workings2
        {
            get
            {
                return workings2;
            }
            set
            {
                workings2 = value;
            }
        }
        public short Workings3
        {
            get
            {
                return workings3;
            }
            set
            {
                workings3 = value;
            }
        }
        public short Workings4
        {
            get
            {
                return workings4;
            }
            set
            {
                workings4 = value;
            }
        }
        public short Workings5
        {
            get
            {
                return workings5;
            }
            set
            {
                workings5 = value;
            }
        }

        public bool UnifyChangeTool
        {
            get
            {
                return utc;
            }
            set
            {
                utc = value;
            }
        }

        public short Sorting
        {
            get
            {
                return sorting;
            }
            set
            {
                sorting = value;
            }
        }

        /// <summary>
        /// Both matrices must accept row indices 0 to 5; mxSideOrder needs columns 0 to 5 and
        /// mxCodeOrder needs columns 0 to 8. Each call returns a new array of six new rows, so
        /// changing them does not touch pgmInfo.
        /// </summary>
        public static SettingsRow[] FromProgramInfo(ProgramInfo pgmInfo)
        {
            SettingsRow[] rowset = new SettingsRow[6];  // 6 sezioni (enum ON_SECTION)

            for (short faceSeq = 0; faceSeq < 6; faceSeq++)
            {
                rowset[faceSeq] = new SettingsRow();

                // For example, faceSeq 2 gives Idx 3, Face1 from mxSideOrder[2,0] and Face6 from
                // mxSideOrder[2,5].
                rowset[faceSeq].Idx = (short)(faceSeq + 1);
                rowset[faceSeq].Face1 = pgmInfo.mxSideOrder[faceSeq, 0];
                rowset[faceSeq].Face2 = pgmInfo.mxSideOrder[faceSeq, 1];
                rowset[faceSeq].Face3 = pgmInfo.mxSideOrder[faceSeq, 2];
                rowset[faceSeq].Face4 = pgmInfo.mxSideOrder[faceSeq, 3];
                rowset[faceSeq].Face5 = pgmInfo.mxSideOrder[faceSeq, 4];
                rowset[faceSeq].Face6 = pgmInfo.mxSideOrder[faceSeq, 5];

                rowset[faceSeq].Workings1 = pgmInfo.mxCodeOrder[faceSeq, 0];
                rowset[faceSeq].Workings2 = pgmInfo.mxCodeOrder[faceSeq, 1];
                rowset[faceSeq].Workings3 = pgmInfo.mxCodeOrder[faceSeq, 2];
                rowset[faceSeq].Workings4 = pgmInfo.mxCodeOrder[faceSeq, 3];
                rowset[faceSeq].Workings5 = pgmInfo.mxCodeOrder[faceSeq, 4];

                // For example, a value of 5 in column 7 gives true and 0 gives false; the original
                // number is not kept.
                rowset[faceSeq].UnifyChangeTool = (pgmInfo.mxCodeOrder[faceSeq,7] != 0);
                // Values outside the commented range are stored unchanged, because the Sorting
                // setter does not check them.
                rowset[faceSeq].Sorting = pgmInfo.mxCodeOrder[faceSeq, 8];               // ON_SORTING [0..6]
            }

            return rowset;
        }
    }
}
