using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Threading;

namespace RalneVo.CadGeos.v2 {
	public static partial class CadType {

		#region Separatori e formati usati dalle parti chiamanti

		/// <summary>
		/// Field separator of the '|'-separated records part 033 writes (its _sidesWorks list is
		/// "|n|").
		/// </summary>
		public static string PipeDef() {
			return "|";
		}

		/// <summary>
		/// The "system" separator of those records: each use in 033 stands for one field boundary
		/// of the '|' record (its headers count one '|' there), so it is the same '|'.
		/// </summary>
		public static string PipeSys() {
			return PipeDef();
		}

		/// <summary>
		/// Default and system separator at one field boundary: one '|', as the 033 header shows.
		/// </summary>
		public static string PipeAndSys() {
			return PipeDef();
		}

		/// <summary>
		/// Number format with nDec zero decimals ("0" for none, "0.00" for 2).
		/// </summary>
		public static string StringZero(int nDec) {
			return nDec > 0 ? "0." + new string('0', nDec) : "0";
		}

		/// <summary>
		/// Round-trip format: a double written with it reads back to the same value.
		/// </summary>
		public const string FormatMaxResolution = "R";

		#endregion

		#region Metodi Publici di supporto al casting da Object
		
		/// <summary>
		///     Assicurarsi che il campo sia valido. Ritorna il valore
		///     dello stesso, se il campo non è valido ritorna 0 o il valore
		///     passato.
		/// </summary>
		/// <param name="strField"></param>
		/// <param name="bOnlyInt"></param>
		/// <returns>
		///     Vero se è possibile convertire la stringa in un numero
		/// </returns>
		/// <remarks>
		///     Le cifre decimali possono essere formattate con la , oppure con il .
		/// </remarks>
		[SuppressMessage("Microsoft.Maintainability", "CA1808:AvoidCallsThatBoxValueTypes")]
		[SuppressMessage("Microsoft.Maintainability", "CA1819:PropertiesShouldNotReturnArrays", MessageId = "System.Char.ToString")]
		public static bool IsNumeric(string strField, bool bOnlyInt) {
			// Null or empty text counts as numeric, which matches the converters returning their
			// default for it.
			if(string.IsNullOrEmpty(strField)) {
				return true;
			}
			ImpostaCulture();

			bool bDec = false;
			bool bSegno = true;
			string pszDec = ".";
			// The sign is accepted only as the first character. A text made only of "+" or "-"
			// passes this loop but then fails to parse.
			foreach(char c in strField) {
				if(c == '+' || c == '-') {
					if(!bSegno) {
						return false;
					} else {
						bSegno = false;
					}
				} else {
					bSegno = false;
					if(c == '.' || c == ',') {
						if(bOnlyInt || bDec) {
							return false;
						} else {
							bDec = true;
							pszDec = c.ToString();
						}
					} else if(c < '0' || c > '9') {
						return false;
					}
				}
			}
			double dd = 0;
			if(bDec) {
				// The single separator found is replaced by the cached decimal separator of the
				// culture, so "1,5" and "1.5" both parse.
				if(DoubleTryParse(strField.Replace(pszDec, m_decSep), ref dd)) {
					return true;
				}
			} else {
				if(DoubleTryParse(strField, ref dd)) {
					return true;
				}
			}
			return false;
		}

		public static bool IsNumeric(string strField) {
			return IsNumeric(strField, false);
		}

		/// <summary>
		///     Determina se il valore si può convertire in un numero (double o int) o no.
		/// </summary>
		/// <param name="value"></param>
		/// <param name="bOnlyInt"></param>
		/// <returns></returns>
		public static bool IsNumeric(object value, bool bOnlyInt) {
			return IsNumeric(CastStFromObj(value), bOnlyInt);
		}

		public static double CastToDbl(string strField) {
			return CastToDbl(strField, 0.0);
		}

		/// <summary>
		///     Legge un campo con la dimensione ridotta al minimo e convertito in double
		/// </summary>
		/// <param name="strField">
		///     Valore letto dall'attributo
		/// </param>
		/// <param name="nValDef">
		///     Valore di default da ritornare se errori o campo non valido.
		///     Tenere presente che il valore letto può contenere decimali
		/// </param>
		/// <returns>
		/// </returns>
		/// <remarks>
		///     Le cifre decimali possono essere formattate con la , oppure con il .
		/// </remarks>
		[SuppressMessage("Microsoft.Maintainability", "CA1808:AvoidCallsThatBoxValueTypes")]
		[SuppressMessage("Microsoft.Maintainability", "CA1819:PropertiesShouldNotReturnArrays", MessageId = "System.Char.ToString")]
		public static double CastToDbl(string strField, double nValDef) {

			if(string.IsNullOrEmpty(strField)) {
				return nValDef;
			}

			ImpostaCulture();

			bool bDec = false;
			bool bSegno = true;
			string pszDec = ".";
			// Same character filter as IsNumeric: an optional sign as the first character, digits,
			// and at most one '.' or ','. No exponents, spaces or group separators are accepted.
			foreach(char c in strField) {
				if(c == '+' || c == '-') {
					if(!bSegno) {
						return nValDef;
					} else {
						bSegno = false;
					}
				} else {
					bSegno = false;
					if(c == '.' || c == ',') {
						if(bDec) {
							return nValDef;
						} else {
							bDec = true;
							pszDec = c.ToString();
						}
					} else if(c < '0' || c > '9') {
						return nValDef;
					}
				}
			}

			double nValue = 0d;
			// Only one '.' or ',' can reach this point, because a second one already returned
			// nValDef.
			if(bDec) {
				// Potrebbe trattarsi del caso in cui ci siano gruppi di 
				// migliaia: questo falsa il risolutore delle , e del .

				// Come prima cosa controlliamo quale cifra di separazione
				// dei decimali e dei gruppi di migliaia è presente.
				int nPos = strField.IndexOf(pszDec);
				double nVTest = 0d;
				// The integer part alone is the reference value for the check below. If it does
				// not parse, nVTest stays 0.
				DoubleTryParse(strField.Substring(0, nPos), ref nVTest);

				// bDec is reused here: it becomes true only when the separator found in the text
				// differs from the cached m_decSep, so the text must be rewritten before parsing.
				bDec = (pszDec[0] == m_decSep[0] ? false : true);	// Invertita la presenza della cifra decimale
				if(bDec) {
					bSegno = DoubleTryParse(strField.Replace(pszDec, m_decSep), ref nValue);
				} else {
					bSegno = DoubleTryParse(strField, ref nValue);
				}
				// bSegno is reused from here on as the success flag of the last parse, not as the
				// sign flag.
				if(bSegno) {
					// Guard against a thousands separator being read as the decimal mark. The
					// parsed value must stay within 1.1 of the integer part parsed alone. For
					// example, with m_decSep "," the text "1.5" becomes "1,5" and parses to 1.5,
					// and the integer part is 1, so the value is accepted.
					if(Math.Abs(nValue - nVTest) <= 1.1) {
						return nValue;
					}

					// Altrimenti proviamo l'esatto contrario!
					m_decSep = (m_decSep[0] == '.' ? "," : ".");
					// After the flip the rewrite rule is reversed: text that was parsed as is now
					// gets the separator replaced, and the other way round.
					if(!bDec) {
						bSegno = DoubleTryParse(strField.Replace(pszDec, m_decSep), ref nValue);
					} else {
						bSegno = DoubleTryParse(strField, ref nValue);
					}
					if(bSegno) {
						return nValue;
					}
				}
			} else {
				if(DoubleTryParse(strField, ref nValue)) {
					return nValue;
				}
			}

			return nValDef;
		}

		/// <summary>
		///     Legge un campo con la dimensione ridotta al minimo e convertito in double.
		///     Verifica inoltre che il valore letto sia valido rispetto ad un valore minimo
		///     atteso
		/// </summary>
		/// <param name="strField">
		///     Valore letto dall'attributo
		/// </param>
		/// <param name="nValDef">
		///     Valore di default da ritornare se errori o campo non valido.
		///     Tenere presente che il valore letto può contenere decimali
		/// </param>
		/// <param name="nValueMin">
		///     Valore minimo accettaibile per il valore finale
		/// </param>
		/// <returns></returns>
		public static double CastToDbl(string strField, double nValDef, double nValueMin) {
			double nv = CastToDbl(strField, nValDef);
			// The only clamp is at the minimum. Because the negated test is used, a value equal to
			// nValueMin is returned unchanged.
			if(!(nv < nValueMin)) {
				return nv;
			}
			return nValueMin;
		}

		/// <summary>
		///     Legge un campo con la dimensione ridotta al minimo e convertito in double.
		///     Verifica inoltre che il valore letto sia valido rispetto ad un valore minimo
		///     e massimo atteso
		/// </summary>
		/// <param name="strField">
		///     Valore letto dall'attributo
		/// </param>
		/// <param name="nValDef">
		///     Valore di default da ritornare se errori o campo non valido.
		///     Tenere presente che il valore letto può contenere decimali
		/// </param>
		/// <param name="nValueMin">
		///     Valore minimo accettaibile per il valore finale
		/// </param>
		/// <param name="nValueMax">
		///     Valore massimo accettaibile per il valore finale
		/// </param>
		/// <returns></returns>
		public static double CastToDbl(string strField, double nValDef, double nValueMin, double nValueMax) {
			double nv = CastToDbl(strField, nValDef);
			// The minimum is tested first, so if nValueMin > nValueMax every value below the
			// minimum yields nValueMin.
			if(nv < nValueMin) {
				return nValueMin;
			}
			if(nv > nValueMax) {
				return nValueMax;
			}
			return nv;
		}

		/// <summary>
		///     Legge un campo con la dimensione ridotta al minimo e convertito in double.
		/// </summary>
		/// <param name="value">
		///     Valore da convertire
		/// </param>
		/// <param name="nValDef">
		///     Valore di default da ritornare se errori o campo non valido.
		///     Tenere presente che il valore letto può contenere decimali
		/// </param>
		/// <returns>
		/// </returns>
		public static double CastToDbl(object value, double nValDef) {
			return CastToDbl(CastStFromObj(value), nValDef);
		}

		/// <summary>
		///     Legge un campo con la dimensione ridotta al minimo e convertito in double.
		///     Verifica inoltre che il valore letto sia valido rispetto ad un valore minimo
		///     atteso
		/// </summary>
		/// <param name="value">
		///     Valore da convertire.
		/// </param>
		/// <param name="nValDef">
		///     Valore di default da ritornare se errori o campo non valido.
		///     Tenere presente che il valore letto può contenere decimali
		/// </param>
		/// <param name="nValueMin">
		///     Valore minimo accettaibile per il valore finale
		/// </param>
		/// <returns></returns>
		public static double CastToDbl(object value, double nValDef, double nValueMin) {
			return CastToDbl(CastStFromObj(value), nValDef, nValueMin);
		}

		/// <summary>
		///     Legge un campo con la dimensione ridotta al minimo e convertito in double.
		///     Verifica inoltre che il valore letto sia valido rispetto ad un valore minimo
		///     e massimo atteso
		/// </summary>
		/// <param name="value">
		///     Valore da convertire
		/// </param>
		/// <param name="nValDef">
		///     Valore di default da ritornare se errori o campo non valido.
		///     Tenere presente che il valore letto può contenere decimali
		/// </param>
		/// <param name="nValueMin">
		///     Valore minimo accettaibile per il valore finale
		/// </param>
		/// <param name="nValueMax">
		///     Valore massimo accettaibile per il valore finale
		/// </param>
		/// <returns></returns>
		public static double CastToDbl(object value, double nValDef, double nValueMin, double nValueMax) {
			return CastToDbl(CastStFromObj(value), nValDef, nValueMin, nValueMax);
		}	

		public static int CastToInt(string strField) {
			return CastToInt(strField, 0);
		}

		/// <summary>
		///     Legge un campo con la dimensione ridotta al minimo e convertito in int
		/// </summary>
		/// <param name="strField">
		///     Valore letto dall'attributo
		/// </param>
		/// <param name="nValDef">
		///     Valore di default da ritornare se errori o campo non valido
		/// </param>
		/// <returns></returns>
		[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
		[SuppressMessage("Microsoft.Design", "CA1808:AvoidCallsThatBoxValueTypes")]
		public static int CastToInt(string strField, int nValDef) {
			if(string.IsNullOrEmpty(strField)) {
				return nValDef;
			}

			// "true" and "false" in any letter case map to 1 and 0 before the digit check, which
			// would reject them.
			if(string.Compare(strField, bool.TrueString, true) == 0) {
				return 1;
			}
			if(string.Compare(strField, bool.FalseString, true) == 0) {
				return 0;
			}

			bool bSegno = true;
			// Only an optional leading sign and digits pass, so "1.0" returns nValDef. Values
			// outside the int range fail in Convert.ToInt32 and also return nValDef.
			foreach(char c in strField) {
				if(c == '+' || c == '-') {
					if(!bSegno) {
						return nValDef;
					} else {
						bSegno = false;
					}
				} else {
					bSegno = false;
					if(c < '0' || c > '9') {
						return nValDef;
					}
				}
			}
			
			try {
				return Convert.ToInt32(strField);
			} catch {
				// Nulla
			}
			return nValDef;
		}

		/// <summary>
		///     Legge un campo con la dimensione ridotta al minimo e convertito in int
		///     e verifica inoltre che il valore letto sia valido rispetto ad un 
		///     valore minimo atteso
		/// </summary>
		/// <param name="strField">
		///     Valore letto dall'attributo
		/// </param>
		/// <param name="nValDef">
		///     Valore di default da ritornare se errori o campo non valido
		/// </param>
		/// <param name="nValueMin">
		///     Valore minimo accettaibile per il valore finale
		/// </param>
		/// <returns></returns>
		public static int CastToInt(string strField, int nValDef, int nValueMin) {

			int nv = CastToInt(strField, nValDef);
			if(nv >= nValueMin) {
				return nv;
			}
			return nValueMin;
		}

		/// <summary>
		///     Legge un campo con la dimensione ridotta al minimo e convertito in int
		///     e verifica inoltre che il valore letto sia valido rispetto chiuso
		///     in un intervallo valido [min;max]
		/// </summary>
		/// <param name="strField">
		///     Valore letto dall'attributo
		/// </param>
		/// <param name="nValDef">
		///     Valore di default da ritornare se errori o campo non valido
		/// </param>
		/// <param name="nValueMin">
		///		Valore minimo valido
		/// </param>
		/// <param name="nValueMax">
		///		Valore massimo valido
		/// </param>
		/// <returns></returns>
		public static int CastToInt(string strField, int nValDef, int nValueMin, int nValueMax) {

			int nv = CastToInt(strField, nValDef);
			if(nv < nValueMin) {
				return nValueMin;
			}
			if(nv > nValueMax) {
				return nValueMax;
			}
			return nv;
		}

		/// <summary>
		///     Legge un campo con la dimensione ridotta al minimo e convertito in int
		/// </summary>
		/// <param name="value">
		///     Valore da convertire
		/// </param>
		/// <param name="nValDef">
		///     Valore di default da ritornare se errori o campo non valido
		/// </param>
		/// <returns></returns>
		public static int CastToInt(object value, int nValDef) {
			return CastToInt(CastStFromObj(value), nValDef);
		}

		/// <summary>
		///     Legge un campo con la dimensione ridotta al minimo e convertito in int
		///     e verifica inoltre che il valore letto sia valido rispetto ad un 
		///     valore minimo atteso
		/// </summary>
		/// <param name="value">
		///     Valore da convertire
		/// </param>
		/// <param name="nValDef">
		///     Valore di default da ritornare se errori o campo non valido
		/// </param>
		/// <param name="nValueMin">
		///     Valore minimo accettaibile per il valore finale
		/// </param>
		/// <returns></returns>
		public static int CastToInt(object value, int nValDef, int nValueMin) {
			return CastToInt(CastStFromObj(value), nValDef, nValueMin);
		}

		/// <summary>
		///     Legge un campo con la dimensione ridotta al minimo e convertito in int
		///     e verifica inoltre che il valore letto sia valido rispetto chiuso
		///     in un intervallo valido [min;max]
		/// </summary>
		/// <param name="value">
		///     Valore letto dall'attributo
		/// </param>
		/// <param name="nValDef">
		///     Valore di default da ritornare se errori o campo non valido
		/// </param>
		/// <param name="nValueMin">
		///		Valore minimo valido
		/// </param>
		/// <param name="nValueMax">
		///		Valore massimo valido
		/// </param>
		/// <returns></returns>
		public static int CastToInt(object value, int nValDef, int nValueMin, int nValueMax) {
			return CastToInt(CastStFromObj(value), nValDef, nValueMin, nValueMax);
		}

		/// <summary>
		/// Legge un campo con la dimensione ridotta al minimo e convertito in bool
		/// </summary>
		/// <param name="strField">
		///		Valore letto dall'attributo
		/// </param>
		/// <param name="nValDef">
		///		Valore di default da ritornare se errori o campo non valido
		/// </param>
		/// <returns>
		/// La conversone considera anche il numero formattato su una stringa e viene
		/// tradotta in valore booleano, nessun valore -> default, 0 -> false, altrimenti true
		/// </returns>
		[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
		public static bool CastToBool(string strField, bool nValDef) {
			if(string.IsNullOrEmpty(strField)) {
				return nValDef;
			}

			try {
				// Convert.ToBoolean only accepts the boolean words. Anything else falls through to
				// the integer reading.
				return Convert.ToBoolean(strField);
			} catch {
				// Nulla
			}

			// The default is passed as 1 or 0, so text that is neither a boolean word nor an
			// integer keeps nValDef. "0" gives false and any other integer gives true.
			if(CastToInt(strField, (nValDef ? 1 : 0)) != 0) {
				return true;
			}
			return false;
		}

		/// <summary>
		///     Casting del valore in bool
		/// </summary>
		/// <param name="value">
		///		Valore da convertire
		/// </param>
		/// <param name="nValDef">
		///     Valore in caso non sia possibile la conversione
		/// </param>
		/// <returns>
		/// </returns>
		public static bool CastToBool(object value, bool nValDef) {
			return CastToBool(CastStFromObj(value), nValDef);
		}

		/// <summary>
		///     Estrae il valore stringa dal valore senza alcun controllo
		/// </summary>
		/// <param name="value">
		///     Valore da elaborare
		/// </param>
		/// <returns>
		///     Il valore stringa del parametro passato.
		/// </returns>
		/// <remarks>
		///     Sicuramente il risultato estratto può contenere valori diversi
		///     da quelli realmente utilizzabili.
		///     Per un corretto utilizzo consultare i metodi che consentono di estrarre
		///     valori tipizzati
		/// </remarks>
		[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
		public static string CastStFromObj(object value) {
			// null becomes an empty string, which every converter treats as "use the default".
			if(value == null) {
				return string.Empty;
			}

			try {
				return value.ToString();
			} catch {
				// Nulla
			}
			return string.Empty;
		}

		[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
		public static bool ObjectTryParse(object Value, ref bool outValue) {
			bool bSeLeggibile = true;
			// outValue is reset before any check, so on a false return it always holds false.
			outValue = false;
			if(Value == null) {
				return false;
			}

			int nMp = 0;

			// Types are matched by exact full type name, so other numeric types such as long or
			// double are reported as unreadable.
			if(Value.GetType().ToString() == "System.Boolean") {
				outValue = (bool)Value;
			} else if(Value.GetType().ToString() == "System.Int32") {
				nMp = (int)Value;
				outValue = (nMp == 0 ? false : true);
			} else if(Value.GetType().ToString() == "System.Int16") {
				short nMpp = (short)Value;
				outValue = (nMpp == 0 ? false : true);
			} else if(Value.GetType().ToString() == "System.Byte") {
				byte bMp = (byte)Value;
				outValue = (bMp == 0 ? false : true);
			} else if(Value.GetType().ToString() == "System.String") {

				try {
					// Only integer text is read here: "1.0" or "true" as a string is reported as
					// unreadable.
					nMp = Convert.ToInt32(Value.ToString());
					outValue = (nMp == 0 ? false : true);
				} catch {
					bSeLeggibile = false;
				}
			} else {
				bSeLeggibile = false;
			}

			return bSeLeggibile;
		}

		[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
		public static bool ObjectTryParse(object Value, ref int outValue) {
			bool bSeLeggibile = true;
			// outValue is reset to 0 before any check, so a false return always leaves 0.
			outValue = 0;
			if(Value == null) {
				return false;
			}

			if(Value.GetType().ToString() == "System.Int32") {
				outValue = (int)Value;
			} else if(Value.GetType().ToString() == "System.Int16") {
				short nMp = (short)Value;
				outValue = nMp;
			} else if(Value.GetType().ToString() == "System.Boolean") {
				bool bMp = (bool)Value;
				outValue = (bMp ? 1 : 0);
			} else if(Value.GetType().ToString() == "System.Byte") {
				byte bMp = (byte)Value;
				outValue = (int)bMp;
			} else if(Value.GetType().ToString() == "System.String") {
				try {
					int nMp = Convert.ToInt32(Value.ToString());
					outValue = nMp;
				} catch {
					bSeLeggibile = false;
				}
			} else {
				bSeLeggibile = false;
			}

			return bSeLeggibile;
		}

		[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
		public static bool ObjectTryParse(object Value, ref byte outValue) {
			bool bSeLeggibile = true;
			outValue = 0;
			if(Value == null) {
				return false;
			}

			byte bMp = 0;

			if(Value.GetType().ToString() == "System.Byte") {
				outValue = (byte)Value;
			} else if(Value.GetType().ToString() == "System.Boolean") {
				bool bo = (bool)Value;
				outValue = (byte)(bo ? 1 : 0);
			} else if(Value.GetType().ToString() == "System.Int32") {

				try {
					// The value goes through its text form, so anything outside 0..255, such as
					// 256 or -1, makes Convert.ToByte throw and the result false.
					bMp = Convert.ToByte(((int)Value).ToString());
					outValue = bMp;
				} catch {
					bSeLeggibile = false;
				}
			} else if(Value.GetType().ToString() == "System.Int16") {

				try {
					bMp = Convert.ToByte(((short)Value).ToString());
					outValue = bMp;
				} catch {
					bSeLeggibile = false;
				}

			} else if(Value.GetType().ToString() == "System.String") {

				try {
					bMp = Convert.ToByte(Value.ToString());
					outValue = bMp;
				} catch {
					bSeLeggibile = false;
				}
			} else {
				bSeLeggibile = false;
			}

			return bSeLeggibile;
		}

		#endregion

		#region Metodi Publici di formattazione CAD
		
		public static string FormattaQuota(CAD_PNT3D pnt, string pszNames, short nDec, char charSep) {
			string psz3d = "";

			// Three name characters prefix x, y and z, and the named items are always joined by
			// ",". Two characters prefix x and y only and drop z.
			if(pszNames != null && pszNames.Length == 3) {
				psz3d = pszNames[0].ToString() +
						FormattaQuota(pnt.x, nDec, charSep) + "," +
						pszNames[1].ToString() +
						FormattaQuota(pnt.y, nDec, charSep) + "," +
						pszNames[2].ToString() +
						FormattaQuota(pnt.z, nDec, charSep);
			} else if (pszNames != null && pszNames.Length == 2) {
				psz3d = pszNames[0].ToString() +
						FormattaQuota(pnt.x, nDec, charSep) + "," +
						pszNames[1].ToString() +
						FormattaQuota(pnt.y, nDec, charSep);
			} else {
				// With any other name string, its first character is used only as the separator
				// between the three values, and null or empty gives ';'.
				char c = (string.IsNullOrEmpty(pszNames) ? 
						';' : pszNames[0]);
				psz3d = FormattaQuota(pnt.x, nDec, charSep) + c +
						FormattaQuota(pnt.y, nDec, charSep) + c +
						FormattaQuota(pnt.z, nDec, charSep);
			}
			return psz3d;
		}

		public static string FormattaQuota(CAD_PNT2D pnt, string pszNames, short nDec, char charSep) {
			string psz2d = "";

			if (pszNames != null && pszNames.Length == 2) {
				psz2d = pszNames[0].ToString() +
					FormattaQuota(pnt.x, nDec, charSep) + "," +
					pszNames[1].ToString() +
					FormattaQuota(pnt.y, nDec, charSep);
			} else {
				// Unless exactly two names are given, the first character of pszNames is the
				// separator between x and y, defaulting to ';'.
				char c = (string.IsNullOrEmpty(pszNames) ?
						';' : pszNames[0]);
				psz2d = FormattaQuota(pnt.x, nDec, charSep) + c +
						FormattaQuota(pnt.y, nDec, charSep);
			}
			return psz2d;
		}

		/// <summary>
		/// Formats with the decimal separator of the current culture.
		/// </summary>
		public static string FormattaQuota(double dq, short nDec) {
			ImpostaCulture();
			return FormattaQuota(dq, nDec, m_decSep[0]);
		}

		[SuppressMessage("Microsoft.Design", "CA1308:NormalizeStringsToUppercase")]
		public static string FormattaQuota(double dq, short nDec, char charSep) {
			// A negative nDec asks for exactly |nDec| decimals padded with zeros. A positive nDec
			// gives at most nDec decimals with trailing zeros trimmed. Zero or more than 6 means
			// 6.
			short sStampaPrecisione = Math.Abs(nDec);
			// Vista l'esistenza di quote angolari che presentano più di 4 cifre decimali è stata bumpata
			// la soglia di precisione a 6 anche indirettamente
			if(sStampaPrecisione == 0 || sStampaPrecisione > 6) {
				sStampaPrecisione = 6;
			}
			string scu = "F" + sStampaPrecisione.ToString();
			string pszValTmp = dq.ToString(scu);

			// Cerco il primo punto o virgola
			int index = pszValTmp.IndexOfAny(new Char[]{'.',','});
			if ((index < 0) && (nDec >= 0)) {
				return pszValTmp;
			}
			// A text that starts with the separator gets a leading "0", so ".5" becomes "0.5".
			if(index == 0) {
				pszValTmp = pszValTmp.Insert(0, "0");
				index++;
			}
			// A text that ends with the separator loses it, so "3." becomes "3" when trimming is
			// allowed.
			if ((index == (pszValTmp.Length - 1)) && (nDec >= 0)) {
				return pszValTmp.Substring(0, index);
			}

			// A questo punto abbiamo trovato un punto o una virgola per i decimali
			pszValTmp = pszValTmp.TrimEnd('0');
			index = pszValTmp.IndexOfAny(new Char[]{'.',','});
			if ((index < 0) && (nDec >= 0)) {
				return pszValTmp;
			}
			if ((index == (pszValTmp.Length - 1)) && (nDec >= 0)) {
				return pszValTmp.Substring(0, index);
			}

			// A questo punto i casi sono tre:
			// 0 < index < pszValTmp.Length - 1	( ii)
			// 0 < index = pszValTmp.Length - 1	( i)
			// 0 = index                       	(oo)
			if (nDec < 0) {
				// Devono comunque uscire tutti i decimali
				index = pszValTmp.IndexOfAny(new Char[]{'.',','});
				// With a negative nDec and no separator left, a separator and |nDec| zeros are
				// appended, so "3" with nDec -2 becomes "3.00" or "3,00".
				if (index < 0) {
					// Non c'è ancora un punto di separazione
					pszValTmp += (charSep == '.' ? "." : ",");
					pszValTmp += new string('0', Convert.ToInt32(sStampaPrecisione));
					return pszValTmp;
				}
				// Padding restores the zeros removed by the trim, so "2.5" with nDec -3 becomes
				// "2.500".
				if ((pszValTmp.Length - index - 1) < sStampaPrecisione) {
					// Cifre mancanti
					sStampaPrecisione -= (short)(pszValTmp.Length - index - 1);
					pszValTmp += new string('0', Convert.ToInt32(sStampaPrecisione));
				}
			}
			// The separator is swapped only when it differs from charSep. Any charSep other than
			// '.' or ',' leaves the text unchanged.
			if(pszValTmp[index] == ',') {
				if(charSep == '.') {
					pszValTmp = pszValTmp.Replace(',', '.');
					return pszValTmp;
				}
			} else {
				if(charSep == ',') {
					pszValTmp = pszValTmp.Replace('.', ',');
					return pszValTmp;
				}
			}
			return pszValTmp;
		}

		#endregion

		#region Metodi statici privati

		private static void ImpostaCulture() {
			// The separator is read from the current thread culture only once. Later culture
			// changes have no effect until m_decSep is reset.
			if(!string.IsNullOrEmpty(m_decSep)) {
				return;
			}
			CultureInfo ci = (CultureInfo)Thread.CurrentThread.CurrentCulture.Clone();
			m_decSep = ci.NumberFormat.NumberDecimalSeparator;
		}

		[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
		private static bool DoubleTryParse(string strField, ref double dd) {

			// Se il parametro è nullo, ritorniamo valore falso
			if(string.IsNullOrEmpty(strField)) {
				return false;
			}

			try {
				double n = Convert.ToDouble(strField);
				dd = n;
				return true;
			} catch {
				// Nulla
			}

			return false;
		}
		#endregion

    	/// <summary>
    	/// This is shared static state used by all callers and threads. It starts empty and is
    	/// filled lazily by ImpostaCulture, and CastToDbl can flip it.
    	/// </summary>
    	static private string m_decSep = string.Empty;

		/// <summary>Mark of a custom machining in a selection setting (027 PieceTool).</summary>
		public const string stStarCust = "*CUST";
	}
}
