/*
 * Lets the user fill in the data for an empty tool through the frmToolEmpty dialog, with the
 * control's current parameter values as the starting point. DataHelpEmpty reads CAD parameters and
 * packs them into tagged strings, which it writes to four INI keys: base fields, a "Full" block
 * with tecno data, a "Full2" block and an error report. After the dialog closes with OK, it reads
 * the base, Full and Full2 keys back, turns each tag back into a parameter id and returns the
 * fields in sData as "@id value" pairs. CommonSet.m_KeyTool is swapped to "KeyToolEmpty" for the
 * whole call and restored at the end.
 */
#region Directive using
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using RalneVo.CadGeos.v2;
using RalneVo.CadModel.v2;
using RalneVo.CadDataWork.v2;
using RalneVo.CadOpti.v2;
using RalneVo.CadDialogs.v2;
using Tao.Platform.Windows;
#endregion

namespace RalneVo.TaltaNo
{
	/// <summary>
	/// User control di gestione per l'inserimento dei dati
	/// </summary>
	public partial class ctrlData : System.Windows.Forms.UserControl
	{
		private void DataHelpEmpty(ref string sData, ref bool Cancel)
		{
			// Keeps the caller's KeyTool so the last statement can restore it.
			string sBackKeyTool = CommonSet.m_KeyTool;
			// All INI keys are built from this name, so with it the base key is
			// "KeyToolKeyToolEmpty".
			string sKeyTool = CommonSet.m_KeyTool = "KeyToolEmpty";
			// Read up front for GetTecnoSide when parameter 8131 is not a number.
			short ActualFace = CommonSet.mActualFace;
			// Gathers the error tags written under the "HReport" key; it is reused later as the
			// buffer that is read back.
			string s = string.Empty;
			string sBuf = string.Empty;
			int nId = 0;
			int nDes = 0;

			sBuf = "000131 " + cadWork.GetDataParameter(8144).Trim() + "@131 " + cadWork.GetDataParameter(8147).Trim() 
				+ "@153 " + cadWork.GetDataParameter(8157).Trim() + "@000153 " + cadWork.GetDataParameter(8158).Trim() 
				+ "@151 " + cadWork.GetDataParameter(8148).Trim() + "@000151 " + cadWork.GetDataParameter(8145).Trim() 
				+ "@171 " + cadWork.GetDataParameter(8146).Trim();
			nId = 8168;
			// A parameter whose SetParameter call fails is left out of the buffer, and an error
			// tag is added to s instead.
			if (CommonSet.mCadWork.SetParameter(enEdiPosition.EdiViewEdit, nId) == false)
				s += "<Errore ModelConstI>";
			else
				sBuf += "@" + nId + " " + cadWork.GetDataParameter(nId).Trim();
			nId = 8159;
			if (CommonSet.mCadWork.SetParameter(enEdiPosition.EdiViewEdit, nId) == false)
				s += "<Errore ModelConstQ>";
			else
				sBuf += "@" + nId + " " + cadWork.GetDataParameter(nId).Trim();
			nId = 8141;
			// The side values are also left out when the view after SetParameter is not ModeFront.
			if (CommonSet.mCadWork.SetParameter(enEdiPosition.EdiViewEdit, nId) == false
				|| CommonSet.mCadWork.ViewParameter != enViewMode.ModeFront)
				s += "<Errore SX>";
			else
				sBuf += "@141 " + cadWork.GetDataParameter(nId).Trim();
			nId = 8142;
			if (CommonSet.mCadWork.SetParameter(enEdiPosition.EdiViewEdit, nId) == false
				|| CommonSet.mCadWork.ViewParameter != enViewMode.ModeFront)
				s += "<Errore DX>";
			else
				sBuf += "@142 " + cadWork.GetDataParameter(nId).Trim();

			// The section is "Internal" for Prg3Pro and "External" otherwise; every read and write
			// below uses the same rule.
			CommonSet.mCadIni[0].IniWriteValueString(
				(CommonSet.mPrgUnit == enPrgUnit.Prg3Pro) ? "Internal" : "External",
				"KeyTool" + sKeyTool, sBuf);

			sBuf = string.Empty;
			short nTecno = 0;
			string sTecno = string.Empty;
			string sPars = string.Empty;
			string sParsLav = string.Empty;
			string[] sField = new string[10];
			int[] nPar = new int[10];
			int[] np2 = new int[10];
			int i = 0;
			int n = 0;
			string c = cadWork.GetDataParameter(8131).Trim();
			string lng = string.Empty;

			// A numeric 8131 is used as the tecno code directly; otherwise the code comes from the
			// tecno on the bottom work of the current face.
			if(!string.IsNullOrEmpty(c) && CadType.IsNumeric(c, true) == true) {
				nTecno = (short)CadType.CastToInt(c, 0);
			} else {
				nTecno = CommonSet.GetTecnoSide(ActualFace, enTipoLav.TipBottom, ref c, ref lng);
			}
			if(CommonSet.IsValidWork(nTecno, false) == true) {
				sParsLav = "L";
				// n ends at 7, the number of entries, and the loop below runs i < n. Only
				// non-empty values are added, as "|name value|", so 8150 = "3" gives "|lavNumFori1
				// 3|".
				sField[n = 0] = "lavNumFori1"; nPar[n++] = 8150;
				sField[n] = "lavProTec1"; nPar[n++] = 8151;
				sField[n] = "lavNumRasa1"; nPar[n++] = 8152;
				sField[n] = "lavDim1Rasa1"; nPar[n++] = 8153;
				sField[n] = "lavDim2Rasa1"; nPar[n++] = 8154;
				sField[n] = "LAVVERSO1"; nPar[n++] = 8155;
				sField[n] = "APPTYPE1"; nPar[n++] = 8156;
				for(i = 0; i < n; i++) {
					c = cadWork.GetDataParameter(nPar[i]).Trim();
					if(!string.IsNullOrEmpty(c)) {
						sPars += "|" + sField[i] + " "+ c + "|";
					}
				}
				CommonSet.ParsTecnoLav(nTecno, ref sPars, 0, 0);
				CommonSet.ParsTecnoLav(nTecno, ref sParsLav, 2, 0);
				sParsLav += "\r";
				sParsLav = sParsLav.Replace("\n\r", "\r");
				// A copy is kept before any ids are appended, and this copy is what goes into the
				// Full2 block.
				sTecno = sParsLav;
				CommonSet.IsValidWork(nTecno, false);
				nId = 8180; nDes = 8174;
				if (CommonSet.mCadWork.SetParameter (enEdiPosition.EdiViewEdit, nId) == true) {
					sParsLav += nId.ToString() + "\r";
					sPars += "@" + nId.ToString() + " " + cadWork.GetDataParameter(nDes).Trim() + "|";
					// Pairs the id to set (nPar) with the parameter whose value is read (np2). The
					// trailing 0 entry ends the while loop.
					nPar[n = 0] = 8181; np2[n] = 8175;
					nPar[++n] = 8182; np2[n] = 8176;
					nPar[++n] = 8183; np2[n] = 8177;
					nPar[++n] = 8124; np2[n] = 8124;
					nPar[++n] = 8125; np2[n] = 8125;
					nPar[++n] = 8184; np2[n] = 8178;
					nPar[++n] = 8190; np2[n] = 8179;
					nPar[++n] = 0; np2[n] = 0;
					n = 0;
					while(true) {
						nId = nPar[n]; nDes = np2[n];
						if (nId == 0)
							break;
						if (CommonSet.mCadWork.SetParameter (enEdiPosition.EdiViewEdit, nId) == true) {
							sParsLav += nId.ToString() + "\r";
							c = cadWork.GetDataParameter(nDes).Trim();
							if(!string.IsNullOrEmpty(c)) {
								sPars += "|" + nId.ToString() + " " + c + "|";
							}
						}
						n++;
					}
				}
			} else {
				nTecno = 0;
			}
			// The Full layout is "000130 tecno@130 pars@141 <8143 value>@141 lavoration list".
			sBuf = "000130 " + nTecno.ToString() + "@130 " + sPars 
				+ "@141 " + cadWork.GetDataParameter(8143).Trim() + "@141 " + sParsLav;

			CommonSet.mCadIni[0].IniWriteValueString(
				(CommonSet.mPrgUnit == enPrgUnit.Prg3Pro) ? "Internal" : "External",
				"KeyTool" + sKeyTool + "Full", sBuf);

			CommonSet.IsValidWork(this.Codice, false);

			sBuf = string.Empty;
			sPars = string.Empty;
			nId = 8159;
			// If 8159 cannot be set, Full2 is written as an empty string.
			if (CommonSet.mCadWork.SetParameter (enEdiPosition.EdiViewEdit, nId) == true) {
				if(nTecno > 0) {
					sField[n = 0] = "lavNumFori1"; nPar[n++] = 8160;
					sField[n] = "lavProTec1"; nPar[n++] = 8161;
					sField[n] = "lavNumRasa1"; nPar[n++] = 8162;
					sField[n] = "lavDim1Rasa1"; nPar[n++] = 8163;
					sField[n] = "lavDim2Rasa1"; nPar[n++] = 8164;
					sField[n] = "LAVVERSO1"; nPar[n++] = 8165;
					sField[n] = "APPTYPE1"; nPar[n++] = 8166;
					for(i = 0; i < n; i++) {
						c = cadWork.GetDataParameter(nPar[i]).Trim();
						if(!string.IsNullOrEmpty(c)) {
							sPars += "|" + sField[i] + " "+ c + "|";
						}
					}
					CommonSet.ParsTecnoLav(nTecno, ref sPars, 0, 0);
				}
				sBuf = "@130 " + sPars + "@141 " + cadWork.GetDataParameter(8167).Trim() + "@141 " + sTecno;
			}

			CommonSet.mCadIni[0].IniWriteValueString(
				(CommonSet.mPrgUnit == enPrgUnit.Prg3Pro) ? "Internal" : "External",
				"KeyTool" + sKeyTool + "Full2", sBuf);

			CommonSet.mCadIni[0].IniWriteValueString(
				(CommonSet.mPrgUnit == enPrgUnit.Prg3Pro) ? "Internal" : "External",
				"KeyTool" + sKeyTool + "HReport", s);

			CommonSet.IsValidWork(this.Codice, false);

			// Everything under the KeyTool keys must be written before the dialog opens, because
			// the keys are read back only after it closes.
			frmToolEmpty frm = new frmToolEmpty();
			if (frm.ShowDialog(this) == DialogResult.OK) {
				s = CommonSet.mCadIni[0].IniReadValueString(
					(CommonSet.mPrgUnit == enPrgUnit.Prg3Pro) ? "Internal" : "External",
					"KeyTool" + sKeyTool, string.Empty);

				nId = 8144;
				// "000131 " has no leading "@", so the result begins with "@8144 ...". The leading
				// space is trimmed at the end.
				s = s.Replace("000131 ", "@" + nId.ToString() + " ");
				nId = 8147;
				s = s.Replace("@131 ", "@" + nId.ToString() + " ");
				nId = 8157;
				s = s.Replace("@153 ", "@" + nId.ToString() + " ");
				nId = 8158;
				s = s.Replace("@000153 ", "@" + nId.ToString() + " ");
				nId = 8148;
				s = s.Replace("@151 ", "@" + nId.ToString() + " ");
				nId = 8145;
				s = s.Replace("@000151 ", "@" + nId.ToString() + " ");
				nId = 8146;
				s = s.Replace("@171 ", "@" + nId.ToString() + " ");
				nId = 8168;
				s = s.Replace("@" + nId.ToString() + " ", "@" + nId.ToString() + " ");
				nId = 8159;
				s = s.Replace("@" + nId.ToString() + " ", "@" + nId.ToString() + " ");
				nId = 8141;
				s = s.Replace("@141 ", "@" + nId.ToString() + " ");
				nId = 8142;
				s = s.Replace("@142 ", "@" + nId.ToString() + " ");
				sData = s.Replace("@", "@").Trim();

				// Recupero/parsifico la stringa 130
				s = CommonSet.mCadIni[0].IniReadValueString(
					(CommonSet.mPrgUnit == enPrgUnit.Prg3Pro) ? "Internal" : "External",
					"KeyTool" + sKeyTool + "Full", string.Empty);
				
				nId = 8143;
				CadStr.SbufToOneField(s, "141", "@@@", ref c);
				sData += "@" + nId.ToString() + " " + c;
				
				CadStr.SbufToOneField(s, "130", "@@@", ref c);
				// Parses the tecno fields again with ParsTecnoLav mode 1, then picks each field
				// out between "|name " and "|".
				if(nTecno > 0) {
					CadStr.SbufToOneField(s, "141", "@@@", ref sPars);
					CommonSet.ParsTecnoLav(nTecno, ref sPars, 1, 0);
					if(!string.IsNullOrEmpty(sPars)) {
						// In this version n is the index of the last entry (6), so the loop runs i
						// <= n over the same seven fields.
						sField[n = 0] = "lavNumFori1"; nPar[n] = 8150;
						sField[++n] = "lavProTec1"; nPar[n] = 8151;
						sField[++n] = "lavNumRasa1"; nPar[n] = 8152;
						sField[++n] = "lavDim1Rasa1"; nPar[n] = 8153;
						sField[++n] = "lavDim2Rasa1"; nPar[n] = 8154;
						sField[++n] = "LAVVERSO1"; nPar[n] = 8155;
						sField[++n] = "APPTYPE1"; nPar[n] = 8156;
						for(i = 0; i <= n; i++) {
							CadStr.SbufToOneField(sPars, "|" + sField[i] + " ", "|", ref c);
							sData += "@" + nPar[i].ToString() + " " + c;
						}
					}
					CadStr.SbufToOneField(s, "141", "@@@", ref sPars);
					nId = 8180; nDes = 8174;
					CadStr.SbufToOneField(sPars, "|" + nId.ToString() + " ", "|", ref c);
					sData += "@" + nDes.ToString() + " " + c;
					nId = 8181; nDes = 8175;
					CadStr.SbufToOneField(sPars, "|" + nId.ToString() + " ", "|", ref c);
					sData += "@" + nDes.ToString() + " " + c;
					nId = 8182; nDes = 8176;
					CadStr.SbufToOneField(sPars, "|" + nId.ToString() + " ", "|", ref c);
					sData += "@" + nDes.ToString() + " " + c;
					nId = 8183; nDes = 8177;
					CadStr.SbufToOneField(sPars, "|" + nId.ToString() + " ", "|", ref c);
					sData += "@" + nDes.ToString() + " " + c;
					nId = 8124; nDes = 8124;
					CadStr.SbufToOneField(sPars, "|" + nId.ToString() + " ", "|", ref c);
					sData += "@" + nDes.ToString() + " " + c;
					nId = 8125; nDes = 8125;
					CadStr.SbufToOneField(sPars, "|" + nId.ToString() + " ", "|", ref c);
					sData += "@" + nDes.ToString() + " " + c;
					nId = 8184; nDes = 8178;
					CadStr.SbufToOneField(sPars, "|" + nId.ToString() + " ", "|", ref c);
					sData += "@" + nDes.ToString() + " " + c;
					nId = 8190; nDes = 8179;
					CadStr.SbufToOneField(sPars, "|" + nId.ToString() + " ", "|", ref c);
					sData += "@" + nDes.ToString() + " " + c;
				}

				// Recupero/parsifico la stringa 141
				s = CommonSet.mCadIni[0].IniReadValueString(
					(CommonSet.mPrgUnit == enPrgUnit.Prg3Pro) ? "Internal" : "External",
					"KeyTool" + sKeyTool + "Full2", string.Empty);
				
				nId = 8167;
				CadStr.SbufToOneField(s, "141", "@@@", ref c);
				sData += "@" + nId.ToString() + " " + c;
				
				if(nTecno > 0) {
					CadStr.SbufToOneField(s, "141", "@@@", ref sPars);
					CommonSet.ParsTecnoLav(nTecno, ref sPars, 1, 0);
					if(!string.IsNullOrEmpty(sPars)) {
						// The same seven field names as the Full block, but returned under the
						// second group of ids, 8160-8166.
						sField[n = 0] = "lavNumFori1"; nPar[n] = 8160;
						sField[++n] = "lavProTec1"; nPar[n] = 8161;
						sField[++n] = "lavNumRasa1"; nPar[n] = 8162;
						sField[++n] = "lavDim1Rasa1"; nPar[n] = 8163;
						sField[++n] = "lavDim2Rasa1"; nPar[n] = 8164;
						sField[++n] = "LAVVERSO1"; nPar[n] = 8165;
						sField[++n] = "APPTYPE1"; nPar[n] = 8166;
						for(i = 0; i <= n; i++) {
							CadStr.SbufToOneField(sPars, "|" + sField[i] + " ", "|", ref c);
							sData += "@" + nPar[i].ToString() + " " + c;
						}
					}
				}
				sData = sData.Trim();
			} else {
				Cancel = true;
			}
			// Any exception from Dispose is swallowed, so the KeyTool restore below still runs.
			try
			{
				frm.Dispose();
				frm = null;
			}
			catch { }

			CommonSet.IsValidWork(this.Codice, false);
			// m_KeyTool stays "KeyToolEmpty" through the whole call, the dialog included, and is
			// restored only here.
			CommonSet.m_KeyTool = sBackKeyTool;
		}
	}
}
