/*
 * Shows the J variables of the current piece in a read-only 10 by 10 grid. Initialize labels the
 * rows and blanks the grid, ReadPezzo fetches a semicolon-separated string from the shared piece
 * and writes it cell by cell, and ClosePezzo fills every cell with " - ".
 */
using System;
using System.Windows.Forms;

namespace RalneVo.TaltaNo
{
    public partial class ctrlJset : UserControl
    {
        /// <summary>
        /// True while every cell shows " - ", so ClosePezzo can return early; ReadPezzo clears it
        /// once it writes any non-empty value.
        /// </summary>
        private bool mListReset = false;

        public ctrlJset()
        {
            InitializeComponent();
        }

        internal void Initialize()
        {
            RightToLeft = CommonSet.mRightToLeft;
            TabStop = false;
            // Forces the following ClosePezzo to repaint instead of returning early.
            mListReset = false;

            dataJ.RowCount = 10;
            // nomi delle righe della tabella
            for (int nRow = 0; nRow < dataJ.RowCount; nRow++)
            {
                // Row 0 is labelled "J:", row 3 "J3:".
                dataJ.Rows[nRow].HeaderCell.Value = "J" + ((nRow > 0) ? nRow.ToString() : "") + ":";
            }

            ClosePezzo();
        }

        internal void ClosePezzo()
        {
            if (mListReset) return;
            mListReset = true;

            for (int nRow = 0; nRow < dataJ.RowCount; nRow++)
            {
                for (int nColumn = 0; nColumn < dataJ.ColumnCount; nColumn++)
                {
                    dataJ[nColumn, nRow].Value = " - ";
                    dataJ[nColumn, nRow].ToolTipText = "J" + ((nRow > 0) ? nRow.ToString() : "") + nColumn.ToString() + " : " + " - ";
                }
            }
        }

        internal void ReadPezzo()
        {
            string stData = string.Empty;
            // Values are requested only when IsFaceNoSIDE is false and nLavActFace_Free is
            // nonzero; otherwise stData stays empty and the grid is just blanked.
            if (!CommonSet.IsFaceNoSIDE && CommonSet.nLavActFace_Free != 0)
            {
                CommonSet.mCadPiece.GetVarsJ(0, ref stData, 0, 0);
            }

            ClosePezzo();
            if (String.IsNullOrEmpty(stData)) return;

            int nRow = 0;
            int nColumn = 0;
            int nNum = 0;
            // The limit of 100 gives at most 100 items, the last holding any remaining text.
            foreach (String tbX in stData.Split(new char[] { ';' }, 100))
            {
                nNum++;   // Assumo che non può essere maggiore di 100!

                String tbY = tbX.Trim(' ');   // Forzo il trim
                if (!String.IsNullOrEmpty(tbY))
                {
                    // Se stringa vuota viene scartata dallo split
                    tbY = tbY.TrimEnd(';');
                }
                if (String.IsNullOrEmpty(tbY))
                {
                    tbY = " - ";
                }
                else
                {
                    mListReset = false;
                }

                dataJ[nColumn, nRow].Value = tbY;
                dataJ[nColumn, nRow].ToolTipText = "J" + ((nRow > 0) ? nRow.ToString() : "") + nColumn.ToString() + " : " + tbY;

                // controllo di uscita 10 x 10
                if (++nColumn == 10)
                {
                    nColumn = 0;
                    if (++nRow == 10) break;
                }
            }
        }

    }
}
