/*
 * Validates the text-tool dialog and turns its inputs into parameter strings. The OK handler
 * builds mbsFont, mbsSetting, mbsPlane and mbsTecno by appending tag constants, field text and
 * PARAM_SEP in a fixed order. On the first invalid field it shows a message, selects the matching
 * tab, focuses the control and returns, leaving the form open. The machining button opens
 * frmSetWork and stores nCop, strPars and strProps, which the OK handler then copies into
 * mbsTecno. The Cancel handler only closes the form, so callers should read the strings only when
 * DialogResult is OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using RalneVo.CadGeos.v2;
using DevComponents.DotNetBar;

namespace RalneVo.TaltaNo
{
    /// <summary>
    /// Componente per la definizione di Setting per la macro elaborazione.
    /// </summary>
    public partial class frmToolText : System.Windows.Forms.Form
    {
        #region Gestione messaggi

        /// <summary>
        /// Sections are appended in this order: text and font, style, size, space, direction,
        /// length, reading direction, character spacing, alignment, geometry, angle, scale and
        /// machining data. An early return can leave mbsPlane partly built, because the strings are
        /// reset only at the start of each attempt.
        /// </summary>
        void cmdOk_Click(object sender, EventArgs e) {
            // elabora ed esce
            string stV;
            int n;
            bool lPx=false;
            double dValue;                

            // Termino l'inserimento sul campo attivo
            try {
                // EndEdit pushes the value still being typed into the control, so the Value reads
                // below see it. Any exception it throws is swallowed, so a failed commit never
                // blocks confirmation.
                if (this.ActiveControl != null && this.ActiveControl is RalneVo.CadEditControl.v2.CadEditBox) ((RalneVo.CadEditControl.v2.CadEditBox)this.ActiveControl).EndEdit();
            } catch {
			}

            stV = string.Empty;

            // These strings are only ever appended to below, so they must be emptied first;
            // otherwise a second OK press after a failed check would repeat tags.
            mbsSetting = string.Empty;
            mbsPlane = string.Empty;
            mbsTecno = string.Empty;

            mbsText = CadType.CastStFromObj(txtText.Value);
            // lPx starts true (system-font mode) and turns false in custom-font mode. It gates the
            // character-spacing field further down and is later reused as the inversion flag of
            // the chosen geometry.
            lPx =true;
            if (! string.IsNullOrEmpty(mbsText)) mbsText = mbsText.Trim();
            // The system-font list is used when its option is checked or when there are no custom
            // fonts at all.
            if (cntFontSystem.Checked || comboFontCst.Items.Count == 0) {
                // recupero del font di sistema
                n = comboFont.SelectedIndex;
                // An out-of-range selection falls back to the last entry, e.g. SelectedIndex -1
                // with 5 fonts gives index 4.
                if (n < 0 || n >= comboFont.Items.Count) n = comboFont.Items.Count - 1;
                mbsFont = comboFont.Items[ n ].ToString();
            }
            else {
                // recupero del font personalizzabile
                n = comboFontCst.SelectedIndex;
                if (n < 0 || n >= comboFontCst.Items.Count) n = comboFontCst.Items.Count - 1;
                mbsFont = comboFontCst.Items[ n ].ToString();

                // Modalità di Texttool (Font personalizzati)
                mbsSetting = TEXTTOOL_PARAM;
                // The spline option only matters in custom-font mode, where it extends
                // TEXTTOOL_PARAM.
                if (cntSpline.Checked) mbsSetting += TEXTTOOL_COMPLEX;
                lPx = false;

            }
            // resetto i messaggi riguardanti il testo
            tabPage.SelectedTabIndex = 0;
            // n counts the text checks that failed; only the empty-text check feeds it here.
            n = 0;
			if (string.IsNullOrEmpty(mbsText)) {
                // non forzo la visibilità del form perché ho già visualizzato la schermata riguardante il testo
				CommonSet.MessageShow(this, CommonSet.ReplaceMultMessaggio(146, lblText.Text), Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				++n;
			}
            // When a check failed, the dialog returns to the text tab with the text box focused
            // and stays open.
            if (n > 0) {
                if (tabPage.SelectedTabIndex != 0) tabPage.SelectedTabIndex = 0;
                txtText.Focus();
                return;
            }

            n = comboStyle.SelectedIndex;
            // Style index mapping: 0 adds nothing, 1 adds TSTYLE_SP, 2 adds TSTYLE_SL, and 3 adds
            // both, SP first.
            if (n == 1 || n == 3) mbsPlane += TSTYLE_SP;
            if (n == 2 || n == 3) mbsPlane += TSTYLE_SL;

            // verifico "size" e "spazio"
            dValue = CadType.CastToDbl(txtH.Value, 0);
            // Height must be at least ten times qEps; if qEps were 0.001, a height of 0.005 would
            // be rejected with 0.01 quoted as the minimum. dValue is clamped only to build the
            // message, and the field itself is not changed.
            if (dValue < (qEps * 10)) {
                dValue = qEps * 10;
                CommonSet.MessageShow(this, "Il valore di " + lblH.Text + " non può essere inferiore a " + CommonSet.ReplaceMultMessaggio(134, dValue.ToString()), Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

				tabPage.SelectedTabIndex = 0;
				txtH.Focus();
                return;
            }

			// acquisizione geometrica
			mbsPlane = mbsPlane + TSIZE_SEP + CadType.CastStFromObj(txtH.Value) + PARAM_SEP;
            if (chkS.Checked) {
                // recupero "spazio"
                dValue = CadType.CastToDbl(CadType.CastStFromObj(txtS.Value), 0, 0);
                // With spacing enabled but a value that is zero, negative or not parsable, no
                // space tag is written at all. TSPACE_DEF is written only when the checkbox is
                // off.
                if (dValue > 0) mbsPlane = mbsPlane + TSPACE_SEP + CadType.CastStFromObj(txtS.Value) + PARAM_SEP;
            } 
			else mbsPlane += TSPACE_DEF;

			// piazzamento
			mbsPlane = mbsPlane + TDIRECTION_SEP + (cntZd.SelectedIndex == 0 ? TDIRECTION_SU : TDIRECTION_GIU) + PARAM_SEP;

			// lunghezza area testo
			dValue = CadType.CastToDbl(CadType.CastStFromObj(txtL.Value), 0);
			// A length that is zero, negative or not parsable is replaced by TLENGTH_DEF.
			mbsPlane = mbsPlane + TLENGTH_SEP + (dValue > 0 ? CadType.CastStFromObj(txtL.Value) : TLENGTH_DEF) + PARAM_SEP;

            // verso
            if (chkRTL.Checked) mbsPlane += TRIGHT_TO_LEFT;

            // distanza orizzontale carattere
            if (lPx && !string.IsNullOrEmpty(CadType.CastStFromObj(txtO.Value))) {
                if (!CommonSet.TestStringParameter((txtO.Value), 141, lblO.Text, true, this)) {
			        txtO.Focus();
			        return;
		        }
				mbsPlane = mbsPlane + TSPACE_ORI + CadType.CastStFromObj(txtO.Value) + PARAM_SEP;
			}

            // allineamento testo
            n = 0;
            // Later checks override earlier ones, so if several boxes were checked the left option
            // (3) would win. With none checked the value stays 0.
            if (cntC.Checked) n = 1;
            if (cntR.Checked) n = 2;
            if (cntL.Checked) n = 3;
            mbsPlane += TJUST_SEP + n.ToString() + PARAM_SEP;

            // acquisizione posizione testo
            tabPage.SelectedTabIndex = 1;
            // Four placement modes: opzGeo0 relative point, opzGeo1 line, opzGeo2 arc, and
            // otherwise circle. Each coordinate is validated before it is appended, so the string
            // grows only with accepted values.
            if (opzGeo0.Checked) {
                // geometria in relativo
                if (!CommonSet.TestStringParameter((txtXp.Value), 141, lblXp.Text, true, this)) {
			        tabPage.SelectedTabIndex = 1;
                    txtXp.Focus();
                    return;
		        }
                mbsPlane = mbsPlane + GEO_XP + CadType.CastStFromObj(txtXp.Value) + PARAM_SEP;
                if (!CommonSet.TestStringParameter((txtYp.Value), 141, lblYp.Text, true, this)) {
			        tabPage.SelectedTabIndex = 1;
                    txtYp.Focus();
                    return;
		        }
                mbsPlane = mbsPlane + GEO_YP + CadType.CastStFromObj(txtYp.Value) + PARAM_SEP;
                // The relative angle is optional; an empty box adds no GEO_AP tag.
                if (!string.IsNullOrEmpty(CadType.CastStFromObj(txtAp.Value))) {
                    if (!CommonSet.TestStringParameter((txtAp.Value), 141, lblAp.Text, true, this)) {
			            tabPage.SelectedTabIndex = 1;
                        txtAp.Focus();
                        return;
		            }
                    mbsPlane = mbsPlane + GEO_AP + CadType.CastStFromObj(txtAp.Value) + PARAM_SEP;
                }
            } 
			else if (opzGeo1.Checked) {
                // retta
                lPx = cntInvl.Checked;
                // primo punto della base del testo
                if (!CommonSet.TestStringParameter(txtXl0.Value, 141, lblPl0.Text, true, this)) {
			        tabPage.SelectedTabIndex = 1;
                    txtXl0.Focus();
                    return;
		        }
                // With inversion, the first point is tagged TSTYLE_INVERS/GEO_INV_LPOINT and the
                // second GEO_XP/GEO_YP. Without it the tags are swapped, while the coordinate
                // values stay in the order entered.
                mbsPlane = mbsPlane + (lPx ? TSTYLE_INVERS : GEO_XP) + CadType.CastStFromObj(txtXl0.Value) + PARAM_SEP;
                if (!CommonSet.TestStringParameter(txtYl0.Value, 141, lblPl0.Text, true, this)) {
			        tabPage.SelectedTabIndex = 1;
                    txtYl0.Focus();
                    return;
		        }
                mbsPlane = mbsPlane + (lPx ? GEO_INV_LPOINT : GEO_YP) + CadType.CastStFromObj(txtYl0.Value) + PARAM_SEP;
                // secondo punto della base del testo
                if (!CommonSet.TestStringParameter(txtXl1.Value, 141, lblPl1.Text, true, this)) {
			        tabPage.SelectedTabIndex = 1;
                    txtXl1.Focus();
                    return;
		        }
                mbsPlane = mbsPlane + (lPx ? GEO_XP : TSTYLE_INVERS) + CadType.CastStFromObj(txtXl1.Value) + PARAM_SEP;
                if (!CommonSet.TestStringParameter(txtYl1.Value, 141, lblPl1.Text, true, this)) {
			        tabPage.SelectedTabIndex = 1;
                    txtYl1.Focus();
                    return;
		        }
                mbsPlane = mbsPlane + (lPx ? GEO_YP : GEO_INV_LPOINT) + CadType.CastStFromObj(txtYl1.Value) + PARAM_SEP;
            } 
			else if (opzGeo2.Checked) {
                // arco
                lPx = cntInva.Checked;
				// centro dell'arco
				if (!CommonSet.TestStringParameter((txtXa0.Value), 141, lblPa0.Text, true, this)) {
			        tabPage.SelectedTabIndex = 1;
                    txtXa0.Focus();
                    return;
		        }
				mbsPlane = mbsPlane + (lPx ? TSTYLE_INVERS : GEO_XP) + CadType.CastStFromObj(txtXa0.Value) + PARAM_SEP;
				if (!CommonSet.TestStringParameter((txtYa0.Value), 141, lblPa0.Text, true, this)) {
			        tabPage.SelectedTabIndex = 1;
                    txtYa0.Focus();
                    return;
		        }
				mbsPlane = mbsPlane + (lPx ? GEO_INV_LPOINT : GEO_YP) + CadType.CastStFromObj(txtYa0.Value) + PARAM_SEP;
				// punto iniziale dell'arco
				if (!CommonSet.TestStringParameter((txtXa1.Value), 141, lblPa1.Text, true, this)) {
			        tabPage.SelectedTabIndex = 1;
                    txtXa1.Focus();
                    return;
		        }
				mbsPlane = mbsPlane + (lPx ? GEO_XP : TSTYLE_INVERS) + CadType.CastStFromObj(txtXa1.Value) + PARAM_SEP;
				if (!CommonSet.TestStringParameter((txtYa1.Value), 141, lblPa1.Text, true, this)) {
			        tabPage.SelectedTabIndex = 1;
                    txtYa1.Focus();
                    return;
		        }
				mbsPlane = mbsPlane + (lPx ? GEO_YP : GEO_INV_LPOINT) + CadType.CastStFromObj(txtYa1.Value) + PARAM_SEP;
				// punto finale dell'arco
				if (!CommonSet.TestStringParameter((txtXa2.Value), 141, lblPa2.Text, true, this)) {
			        tabPage.SelectedTabIndex = 1;
                    txtXa2.Focus();
                    return;
		        }
				if (!CommonSet.TestStringParameter((txtYa2.Value), 141, lblPa2.Text, true, this)) {
			        tabPage.SelectedTabIndex = 1;
                    txtYa2.Focus();
                    return;
		        }
				// The end point uses ARC_XP/ARC_YP whatever the inversion setting, and is appended
				// only after both of its coordinates pass. The rotation tag that follows is added
				// when exactly one of cntRot and inversion is checked, so inversion flips the
				// clockwise choice.
				mbsPlane = mbsPlane + ARC_XP + CadType.CastStFromObj(txtXa2.Value) + ARC_YP + CadType.CastStFromObj(txtYa2.Value) + PARAM_SEP;
				// parametri aggiuntivi per l'arco
				if ((cntRot.Checked && !lPx) || (!cntRot.Checked && lPx)) mbsPlane += TSTYLE_ARC_ROT;	// rotazione in senso orario
				if (cntInner.Checked) mbsPlane += ARC_PARAMS_INSIDE; // testo all'interno dell'arco
			} 
			else {
				// cerchio
				lPx = cntInvc.Checked;
				// centro del cerchio
				if (!CommonSet.TestStringParameter(txtXc0.Value, 141, lblPc0.Text, true, this)) {
			        tabPage.SelectedTabIndex = 1;
                    txtXc0.Focus();
                    return;
		        }
				mbsPlane = mbsPlane + (lPx ? TSTYLE_INVERS : GEO_XP ) + CadType.CastStFromObj(txtXc0.Value) + PARAM_SEP;
				if (!CommonSet.TestStringParameter(txtYc0.Value, 141, lblPc0.Text, true, this)) {
			        tabPage.SelectedTabIndex = 1;
                    txtYc0.Focus();
                    return;
		        }
				mbsPlane = mbsPlane + (lPx ? GEO_INV_LPOINT : GEO_YP) + CadType.CastStFromObj(txtYc0.Value) + PARAM_SEP;
				// punto iniziale del cerchio
				if (!CommonSet.TestStringParameter(txtXc1.Value, 141, lblPc1.Text, true, this)) {
			        tabPage.SelectedTabIndex = 1;
                    txtXc1.Focus();
                    return;
		        }
				mbsPlane = mbsPlane + (lPx ? GEO_XP : TSTYLE_INVERS) + CadType.CastStFromObj(txtXc1.Value) + PARAM_SEP;
				if (!CommonSet.TestStringParameter(txtYc1.Value, 141, lblPc1.Text, true, this)) {
			        tabPage.SelectedTabIndex = 1;
                    txtYc1.Focus();
                    return;
		        }
				mbsPlane = mbsPlane + (lPx ? GEO_YP : GEO_INV_LPOINT) + CadType.CastStFromObj(txtYc1.Value) + PARAM_SEP;
				// punto finale del cerchio
				if (!CommonSet.TestStringParameter(txtXc2.Value, 141, lblPc2.Text, true, this)) {
			        tabPage.SelectedTabIndex = 1;
                    txtXc2.Focus();
                    return;
		        }
				if (!CommonSet.TestStringParameter(txtYc2.Value, 141, lblPc2.Text, true, this)) {
			        tabPage.SelectedTabIndex = 1;
                    txtYc2.Focus();
                    return;
		        }
				// After the end point, the start position (txtXc3, txtYc3, txtA1) is appended as
				// typed, without a TestStringParameter check. The margin is added only when it is
				// not empty, and the rotation tag follows the same either-but-not-both rule as the
				// arc.
				mbsPlane = mbsPlane + ARC_XP + CadType.CastStFromObj(txtXc2.Value) + ARC_YP + CadType.CastStFromObj(txtYc2.Value) + PARAM_SEP;
				// posizione orizzontale di partenza del testo
				mbsPlane = mbsPlane + TSTYLE_START_POINT + CadType.CastStFromObj(txtXc3.Value) + TSTYLE_START_DY + CadType.CastStFromObj(txtYc3.Value) + TSTYLE_START_ANGLE + CadType.CastStFromObj(txtA1.Value) + PARAM_SEP;
				// margine per cerchio
				if (! string.IsNullOrEmpty(CadType.CastStFromObj(txtAu.Value))) mbsPlane = mbsPlane + TSTYLE_MARGIN + CadType.CastStFromObj(txtAu.Value) + PARAM_SEP;
				// parametri aggiuntivi per il cerchio
				if ((cntRotc.Checked && !lPx) || (!cntRotc.Checked && lPx)) mbsPlane = mbsPlane + TSTYLE_ARC_ROT;	// rotazione in senso orario
				if (cntInnerc.Checked) mbsPlane = mbsPlane + ARC_PARAMS_INSIDE; // testo all'interno dell'arco
			}
			
			// angolo del piazzamento del testo
			stV = CadType.CastStFromObj(txtZ.Value);
			// Placement angle and scale factor are optional. Each is validated only when filled
			// and is written with its own tag.
			if (!string.IsNullOrEmpty(stV)) {
                if (!CommonSet.TestStringParameter(stV, 141, lblZ.Text, true, this)) {
			        tabPage.SelectedTabIndex = 1;
                    txtZ.Focus();
                    return;
		        }
				mbsPlane = mbsPlane + TSTYLE_Z + stV + PARAM_SEP;
			}
			
			// fattore di scala
			stV = CadType.CastStFromObj(txtF.Value);
			if (!string.IsNullOrEmpty(stV)) {
                if (!CommonSet.TestStringParameter(stV, 141, lblF.Text, true, this)) {
			        tabPage.SelectedTabIndex = 1;
                    txtF.Focus();
                    return;
		        }
				mbsPlane = mbsPlane + TSTYLE_F + stV + PARAM_SEP;
			}

			// recupero dati lavorazione
            if (nCop > 0) mbsTecno = TSTYLE_OP + nCop.ToString() + PARAM_SEP;
			// parametri di tipo stringa per determinazione dei parametri della lavorazione
			mbsTecno = mbsTecno + strPars + PARAM_SEP;
            // parametri di tipo property per lavorazione
            mbsTecno = mbsTecno + strProps;

            // salvo lo stato attuale per la prossima visualizzazione
            SaveState();
            // Reached only when every check has passed. SaveState stores the inputs for the next
            // opening, and DialogResult.OK tells the caller that mbsFont, mbsSetting, mbsPlane and
            // mbsTecno are complete. mbsTecno gets the TSTYLE_OP tag only when nCop is positive,
            // while strPars, PARAM_SEP and strProps are always appended, even when empty.
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Closes without changing DialogResult, and the mbs strings are left as they are.
        /// </summary>
        void cmdCancel_Click(object sender, EventArgs e) {
            Close();
        }

        // recupero dati lavorazioni
        void btnTecno_Click(object sender, EventArgs e) {
            // seleziona la lavorazione da operazione e recupera i parametri impostati per poterli cambiare se necessario
            isLoad = false; // blocco reazione ai cambiamenti
            // The current nCop, strPars and strProps are passed in, so the dialog opens on the
            // operation already chosen, tagged with TSTYLE_OP.
            frmSetWork wrk = new frmSetWork();
            // inizializzo il form per cambio di operazione
            wrk.InitializeFlags(true, true, false);
            wrk.InitializeMode(true, CommonSet.mSetupWorks);
            wrk.ActiveCurLav(nCop, strPars, strProps, string.Empty, TSTYLE_OP, true);
            // mostro il form; se selezionato aggiorno la macro per lo Script
            if (wrk.ShowDialog(this) == DialogResult.OK) {
                // nCop is taken only when IsValidWork accepts the code; otherwise nCop, the label and the
                // parameter strings keep their previous values.
                // controllo se è lavorazione valida - limitatamente alla lavorazione per caratteri incisione/intaglio
                if (CommonSet.IsValidWork(wrk.numCode, false)) {
                    nCop = wrk.numCode;
                    // The caption is read from CommonSet.mCadWork rather than from wrk: the
                    // operation's name is looked up as a message, shown after its ASCII format
                    // code and prefixed by PARAM_SEP.
                    string stMsg = CommonSet.LeggiMessaggio(CommonSet.WorkIdMess(CommonSet.mCadWork.NomeLavorazione), CommonSet.mCadWork.NomeLavorazione);
                    txtCode.Value = PARAM_SEP + CommonSet.mCadWork.FormatoAscii + " = " + stMsg;
                    strPars = wrk.stActParams;
                    strProps = wrk.stActPropertyW;
                }
            }
            // elimina form
            try {
                // The dialog is disposed inside an empty catch, so a failure here cannot stop
                // isLoad from being re-enabled below.
                wrk.Dispose();
                wrk = null;
            }
            catch { }
            // riabilito la reazione ai controlli
            isLoad = true;
        }
        #endregion
    }
}
