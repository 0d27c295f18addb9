using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using RalneVo.CadLibrary.v2;
using RalneVo.CadGeos.v2;
using RalneVo.ClsSquare;

using RalneVo.CadLabel;

namespace RalneVo.TaltaNo
{
    public partial class ctrlNesting : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// metodo di servizio per la gestione dell'inizializzazione riga della tabella
        /// </summary>
        /// <param name="nRow"></param> indice della riga nella tabella che si sta inizializzando
        /// <param name="setData"></param>--- se false si tratta dell'aggiunta di nuovi fogli
        private void SheetTableInitRow(int nRow, bool setData)
        {
            if ((nRow < 0) || (nRow >= dataSheet.RowCount))
                return;//-? esce

            if (setData == false)
                this.nItemSheet.Initialize((short)(nRow + 1));

            dataSheet.Rows[nRow].HeaderCell.Value = (nRow + 1).ToString();// "n. foglio"

            dataSheet.Rows[nRow].ErrorText = String.Empty;
            dataSheet.Rows[nRow].Tag = String.Empty;
            dataSheet[COL_ON, nRow].Tag = String.Empty;//---usato per gestire ON e POSIZIONA come un unica azione in scrittura
            // The first row, and any row being loaded from data, falls to the else branch; only a
            // new row after the first inherits the previous row's cells, including its ON state,
            // colour and order.
            if ((nRow > 0) && (setData == false))
            {//---copia le proprieta dei nuovi fogli da quello prima
                for (int x = 0; x < dataSheet.ColumnCount; x++)
                    dataSheet[x, nRow].Value = dataSheet[x, (nRow - 1)].Value;
                // With sheet names enabled the copied label is kept, so consecutive new sheets can
                // share a name.
                if (!CommonSet.bNest_SheetName) dataSheet[COL_LABEL, nRow].Value = "Foglio_" + (nRow + 1).ToString();
            }
            else
            {
                dataSheet[COL_ON, nRow].Value = (bool)nItemSheet.bON;
                // An empty label always gets the default "Foglio_n" name, even with sheet names
                // enabled; row 0 gives "Foglio_1".
                if (CommonSet.bNest_SheetName && !String.IsNullOrEmpty(nItemSheet.label)) { }//se attivo lasco il nome pre-impostato per visibilità
                else nItemSheet.label = "Foglio_" + (nRow + 1).ToString();
                dataSheet[COL_LABEL, nRow].Value = nItemSheet.label;
                dataSheet[COL_L, nRow].Value = nItemSheet.L;
                dataSheet[COL_H, nRow].Value = nItemSheet.H;
                dataSheet[COL_S, nRow].Value = nItemSheet.S;
                dataSheet[COL_N, nRow].Value = nItemSheet.N;
                dataSheet[COL_RELOAD, nRow].Value = String.Empty;
                dataSheet[COL_GRAIN, nRow].Value = ((DataGridViewComboBoxColumn)dataSheet.Columns[COL_GRAIN]).Items[nItemSheet.grain];
                // If fiber is larger than mNestNumPanels, the cell gets the combo item for the
                // panel count.
                if ((CommonSet.mNestNumPanels >= nItemSheet.fiber))
                    dataSheet[COL_FIBER, nRow].Value = ((DataGridViewComboBoxColumn)dataSheet.Columns[COL_FIBER]).Items[nItemSheet.fiber];
                else dataSheet[COL_FIBER, nRow].Value = ((DataGridViewComboBoxColumn)dataSheet.Columns[COL_FIBER]).Items[CommonSet.mNestNumPanels];
                dataSheet[COL_ORDER, nRow].Value = nItemSheet.order;
                dataSheet[COL_COLORE, nRow].Value = "";
                // The colour index lives in the cell Tag, not its value; any negative colour is
                // stored as "-1", and SheetReadRow reads the Tag back with -1 as its default.
                dataSheet[COL_COLORE, nRow].Tag = (nItemSheet.colore >= 0) ? nItemSheet.colore.ToString() : "-1"; 
            }
        }

        /// <summary>
        /// metodo di servizio per la gestione del controllo sulla riga
        /// </summary>
        /// <param name="nRow"></param> indice della riga nella tabella che si sta testando
        /// <returns></returns>
        private bool SheetReadRow(int nRow)
        {
            // The item is reset before the range check, so an out-of-range row returns false with
            // a blank item named "foglio" and no errors.
            nItemSheet.Initialize();
            nItemSheet.label = "foglio"; //-nome di default
            //-resetta errori
            nItem_maskError = 0;
            nItemErrorText = String.Empty;
            //-verifica sulla validita del riga in oggetto
            if ((nRow < 0) || (nRow >= dataSheet.RowCount))
                return false;

            // The sheet ID is 1-based: row 0 becomes sheet 1, the same number shown in the row
            // header.
            nItemSheet.nID = (short)(nRow + 1);
            nItemSheet.bON = CadType.CastToBool(dataSheet[COL_ON, nRow].Value);
            nItemSheet.label = CadType.CastStFromObj(dataSheet[COL_LABEL, nRow].Value);
            nItemSheet.L = CadType.CastToDbl(dataSheet[COL_L, nRow].Value);
            nItemSheet.H = CadType.CastToDbl(dataSheet[COL_H, nRow].Value);
            nItemSheet.S = CadType.CastToDbl(dataSheet[COL_S, nRow].Value);
            // The quantity is read with a default of 1, as the inline note says.
            nItemSheet.N = CadType.CastToInt(dataSheet[COL_N, nRow].Value, 1, 0); //-? assume default qty=1;
            // A grain or fiber text not found among the combo items gives IndexOf -1, which is
            // stored as is.
            nItemSheet.grain = (short)(((DataGridViewComboBoxColumn)dataSheet.Columns[COL_GRAIN]).Items.IndexOf(CadType.CastStFromObj(dataSheet[COL_GRAIN, nRow].Value)));
            nItemSheet.fiber = (short)(((DataGridViewComboBoxColumn)dataSheet.Columns[COL_FIBER]).Items.IndexOf(CadType.CastStFromObj(dataSheet[COL_FIBER, nRow].Value)));
            nItemSheet.order = (short)CadType.CastToInt(dataSheet[COL_ORDER, nRow].Value, 0);
            int iColore = CadType.CastToInt(dataSheet[COL_COLORE, nRow].Tag,-1);
            nItemSheet.colore = (iColore >=0) ? iColore : -1;
            //-uptate errori
            SheetUpdateRowError(nRow, true);

            return (nItem_maskError == 0);
        }

        /// <summary>
        /// metodo di servizio per il controllo di riga 
        /// </summary> 
        /// <returns></returns>
        private bool SheetTestRow()
        {
            //-resetta errori
            nItem_maskError = 0;
            nItemErrorText = String.Empty;
            //-controlli special
            string titCol = String.Empty;
            double dimIn=epsQ*50;
            // Thickness fails below epsQ*50, and dimIn keeps that limit for the message unless H
            // or L also fails, because those checks overwrite it with minSizePiece.
            if (nItemSheet.S < epsQ * 50)
            {
                nItem_maskError |= 16;
                titCol = dataSheet.Columns[COL_S].HeaderText;
            }
            if (nItemSheet.H < minSizePiece)
            {
                // Both checks always raise the size limit to minSizePiece; L is tested last, so
                // when both fail the message names the L column, and the mask keeps bit 4 and bit
                // 8 set together.
                nItem_maskError |= 8;
                titCol = dataSheet.Columns[COL_H].HeaderText;
                dimIn = minSizePiece;
            }
            if (nItemSheet.L < minSizePiece)
            {
                nItem_maskError |= 4;
                titCol = dataSheet.Columns[COL_L].HeaderText;
                dimIn = minSizePiece;
            }
            // The mask only ever takes bits 4, 8 and 16, so any failure makes it positive and the
            // text is built from the last column that failed.
            if (nItem_maskError > 0)
            {
                nItemErrorText = "Campo \"" + titCol + "\" " + CommonSet.ReplaceMultMessaggio(134, CommonSet.FormattaQuota(dimIn), "");
            }
            return (nItem_maskError == 0);
        }

        /// <summary>
        /// metodo di servizio per la gestione dell'errore riga
        /// </summary>
        /// <param name="nRow"></param> indice della riga nella tabella che si sta assegnando
        /// <param name="tableToData"></param> se true legge l'errore dalla tabella, altrimenti lo scrive
        private void SheetUpdateRowError(int nRow, bool tableToData = false)
        {
            if (!tableToData)
            {
                dataSheet.Rows[nRow].Tag = nItem_maskError.ToString();
                dataSheet.Rows[nRow].ErrorText = this.nItemErrorText;
                // The error text is also copied to the ON cell Tag, the same Tag cleared at row
                // setup to treat ON and positioning as one write.
                dataSheet[COL_ON, nRow].Tag = nItemErrorText; //-compatibilita
            }
            else
            {
                // The row Tag holds the mask as text, which is why it is parsed back to a number
                // here; a cleared row (empty Tag) goes through CastToInt before the cast to short.
                nItem_maskError = (short)CadType.CastToInt(dataSheet.Rows[nRow].Tag, 0);
                nItemErrorText = dataSheet.Rows[nRow].ErrorText;
                // Warnings are never stored on the row, so reading always clears them.
                nItem_maskWarning = 0;
                nItemWarningText = "";
            }
        }
        
        /// <summary>
        /// metodo di servizio per la gestione dell'errore riga
        /// </summary>
        /// <param name="rowTipo"></param>
        /// <returns></returns>
        private string MsgFromTip(ClassSquare.TYPE_ROW_NEST rowTipo)
        {
            // The {0} placeholder is left for the caller to fill with the element or sheet
            // reference; item rows get no suffix.
            string text = " (da riferirsi all'elemento " + "{0})";
            int iMessage = 1107;
            if (rowTipo == ClassSquare.TYPE_ROW_NEST.RCT_PRG)
            {
                iMessage = 958;
                text = String.Empty;
            }
            else if (rowTipo == ClassSquare.TYPE_ROW_NEST.RCT_RCT)    
            {
                iMessage = 1966;
            }
            else if (rowTipo == ClassSquare.TYPE_ROW_NEST.RCT_BOUND)
            {
                iMessage = 1965;
                text = " (da riferirsi al foglio " + "{0})";
            }
            //-prendo i messaggi salvati per i vari errori
            return CommonSet.LeggiMessaggio(iMessage, false) + text; 
        }
        
        #region << utente func >>
        /// <summary>
        /// adatta la larghezza delle colonne e aggiorna la visualizzazione
        /// </summary>
        /// <param name="bAppLoad"></param>
        private void AdapteDisplay(bool bAppLoad)
        {
            CommonSet.AdapteColumnWidth((DataGridViewColumn)PON);
            CommonSet.AdapteColumnWidth((DataGridViewColumn)PF);
            CommonSet.AdapteColumnWidth((DataGridViewColumn)PE);
            CommonSet.AdapteColumnWidth((DataGridViewColumn)PA);
            CommonSet.AdapteColumnWidth((DataGridViewColumn)PM);
            CommonSet.AdapteColumnWidth((DataGridViewColumn)PCUT);
            CommonSet.AdapteColumnWidth((DataGridViewColumn)PHOLE);
            CommonSet.AdapteColumnWidth((DataGridViewColumn)PCL);
            CommonSet.AdapteColumnWidth((DataGridViewColumn)PGR);


            CommonSet.AdapteColumnWidth((DataGridViewColumn)SON);
            CommonSet.AdapteColumnWidth((DataGridViewColumn)PEB);
            CommonSet.AdapteColumnWidth((DataGridViewColumn)PET);
            CommonSet.AdapteColumnWidth((DataGridViewColumn)PEL);
            CommonSet.AdapteColumnWidth((DataGridViewColumn)PER);

            // Column widths are always adapted; the refresh is skipped when nesting is inactive or
            // while the application is loading.
            if (!CommonSet.IsActiveNesting(true)) return;

            //-gestione   
            if(!bAppLoad) this.Refresh();
        }
        #endregion
    }
}
