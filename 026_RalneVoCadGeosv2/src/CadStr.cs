using System;
using System.Text;

namespace RalneVo.CadGeos.v2
{
	/// <summary>
	/// Elaborazioni su stringhe
	/// </summary>
	public static partial class CadStr
	{
        /// <summary>
        /// Marker standing for "every custom function" in a list of function codes (027 stores it
        /// when the user list holds '*').
        /// </summary>
        public const string SBUFCST = "*";

        /// <summary>
        /// Estrae il punto da una stringa PNT_STR
        /// </summary>
        /// <param name="pszData">Stringa informazioni</param>
        /// <param name="pszNames">Array caratteri nomi campi punto (max 3) esempio: "XYZ"</param>
        /// <param name="pszSep">Stringa separatori di campo</param>
        /// <param name="pntOut">Punto di output</param>
        /// <returns>0-Errore, bit 1: X ok, bit 2: Y ok, bit 3: Z ok</returns>
        public static Int16 SbufToPnt3d(string pszData, string pszNames, string pszSep, ref CAD_PNT3D pntOut)
        {
            // The point is cleared first, so any coordinate whose field is missing or not numeric
            // stays 0 and does not keep a stale value.
            pntOut.x = 0;
            pntOut.y = 0;
            pntOut.z = 0;

            if (string.IsNullOrEmpty(pszData) || string.IsNullOrEmpty(pszNames))
                return 0;

            Int16 nRet = 0;
            string val = string.Empty;
            // Only the first three characters of pszNames are used, as the names of X, Y and Z in
            // that order. Any extra characters are ignored.
            for (int i = 0; i < 3 && i < pszNames.Length; i++)
            {
                if (ExtractOneStringField(pszData, pszNames.Substring(i, 1).ToString(), ref val, pszSep, 0) != 0 &&  CadType.IsNumeric(val))
                {
                    double dVal = CadType.CastToDbl(val);
                    // Bit i is set for each coordinate found. For example, if X and Z are found
                    // but not Y, the return value is 1 + 4 = 5.
                    nRet += (Int16)Math.Pow(2.0, (double)i);
                    if (i == 0)
                        pntOut.x = dVal;
                    else if (i == 1)
                        pntOut.y = dVal;
                    else
                        pntOut.z = dVal;
                }
            }
            return nRet;
        }
        /// <summary>
        /// Cerca un campo all'interno di una stringa
        /// </summary>
        /// <param name="pszData">Stringa informazioni</param>
        /// <param name="pszName">Nome campo da cercare</param>
        /// <param name="pszSep">Stringa separatori di campo</param>
        /// <param name="stVal">Stringa valore di output</param>
        /// <param name="dVal">Valore di output</param>
        public static Int16 SbufToOneField(string pszData, string pszName, string pszSep, ref string stVal, ref double dVal)
        {
            stVal = string.Empty;
            dVal = 0;
            // The return value is 1 when the field exists, even if its text is not numeric. In
            // that case dVal stays 0, so the caller must check stVal.
            if (ExtractOneStringField(pszData, pszName, ref stVal, pszSep, 0) > 0)
            {
                if (CadType.IsNumeric(stVal))
                    dVal = CadType.CastToDbl(stVal);
                return 1;
            }
            return 0;

        }
        /// <summary>
        /// Cerca un campo all'interno di una stringa
        /// </summary>
        /// <param name="pszData">Stringa informazioni</param>
        /// <param name="pszName">Nome campo da cercare</param>
        /// <param name="pszSep">Stringa separatori di campo</param>
        /// <param name="stVal">Stringa valore di output</param>
        /// <param name="dVal">Valore di output</param>
        public static Int16 SbufToOneField(string pszData, string pszName, string pszSep, ref string stVal, ref Int32 dVal)
        {
            stVal = string.Empty;
            dVal = 0;
            if (ExtractOneStringField(pszData, pszName, ref stVal, pszSep, 0) > 0)
            {
                double dwVal = 0;
                if (CadType.IsNumeric(stVal))
                {
                    dwVal = CadType.CastToDbl(stVal);
                    // The cast truncates toward zero, so "3.9" becomes 3 and "-3.9" becomes -3.
                    dVal = (Int32)dwVal;
                }
                return 1;
            }
            return 0;
        }
        /// <summary>
        /// Cerca un campo all'interno di una stringa
        /// </summary>
        /// <param name="pszData">Stringa informazioni</param>
        /// <param name="pszName">Nome campo da cercare</param>
        /// <param name="pszSep">Stringa separatori di campo</param>
        /// <param name="stVal">Stringa valore di output</param>
        /// <param name="dVal">Valore di output</param>
        public static Int16 SbufToOneField(string pszData, string pszName, string pszSep, ref string stVal, ref Int16 dVal)
        {
            Int32 dwVal = 0;
            Int16 nRet  = SbufToOneField(pszData, pszName, pszSep, ref stVal, ref dwVal);
            // Narrowing to Int16 is unchecked, so a value outside -32768..32767 wraps around.
            dVal = (Int16)dwVal;
            return nRet;
        }
        /// <summary>
        /// Cerca un campo all'interno di una stringa
        /// </summary>
        /// <param name="pszData">Stringa informazioni</param>
        /// <param name="pszName">Nome campo da cercare</param>
        /// <param name="pszSep">Stringa separatori di campo</param>
        /// <param name="stVal">Stringa valore di output</param>
        /// <param name="dVal">Valore di output</param>
        public static Int16 SbufToOneField(string pszData, string pszName, string pszSep, ref string stVal, ref bool dVal)
        {
            Int32 dwVal = 0;
            Int16 nRet = SbufToOneField(pszData, pszName, pszSep, ref stVal, ref dwVal);
            // Any non-zero integer counts as true. Since the value is truncated first, "0.5" reads
            // as false.
            dVal = (dwVal == 0 ? false : true);
            return nRet;
        }
        /// <summary>
        /// Cerca un campo all'interno di una stringa senza convertirlo
        /// </summary>
        /// <param name="pszData">Stringa informazioni</param>
        /// <param name="pszName">Nome campo da cercare</param>
        /// <param name="pszSep">Stringa separatori di campo</param>
        /// <param name="stVal">Stringa valore di output</param>
        public static Int16 SbufToOneField(string pszData, string pszName, string pszSep, ref string stVal)
        {
            stVal = string.Empty;
            return ExtractOneStringField(pszData, pszName, ref stVal, pszSep, 0);
        }
        /// <summary>
        /// Cerca un campo all'interno di una stringa
        /// </summary>
        /// <param name="pszData">Stringa informazioni</param>
        /// <param name="pszName">Nome campo da cercare</param>
        /// <param name="pszSep">Stringa separatori di campo</param>
        /// <param name="dVal">Valore di output</param>
        public static Int16 SbufToOneField(string pszData, string pszName, string pszSep, ref double dVal)
        {
            // Unlike the overloads that take stVal, this one discards the raw text. A field that
            // is found but not numeric still returns 1 with dVal set to 0.
            dVal = 0;
            string stVal = string.Empty;
            dVal = 0;
            if (ExtractOneStringField(pszData, pszName, ref stVal, pszSep, 0) > 0)
            {
                if (CadType.IsNumeric(stVal))
                    dVal = CadType.CastToDbl(stVal);
                return 1;
            }
            return 0;
        }
        /// <summary>
        /// Cerca un campo all'interno di una stringa
        /// </summary>
        /// <param name="pszData">Stringa informazioni</param>
        /// <param name="pszName">Nome campo da cercare</param>
        /// <param name="pszSep">Stringa separatori di campo</param>
        /// <param name="dVal">Valore di output</param>
        public static Int16 SbufToOneField(string pszData, string pszName, string pszSep, ref Int32 dVal)
        {
            dVal = 0;
            string stVal = string.Empty;
            if (ExtractOneStringField(pszData, pszName, ref stVal, pszSep, 0) > 0)
            {
                double dwVal = 0;
                if (CadType.IsNumeric(stVal))
                {
                    dwVal = CadType.CastToDbl(stVal);
                    dVal = (Int32)dwVal;
                }
                return 1;
            }
            return 0;
        }
        /// <summary>
        /// Cerca un campo all'interno di una stringa
        /// </summary>
        /// <param name="pszData">Stringa informazioni</param>
        /// <param name="pszName">Nome campo da cercare</param>
        /// <param name="pszSep">Stringa separatori di campo</param>
        /// <param name="dVal">Valore di output</param>
        public static Int16 SbufToOneField(string pszData, string pszName, string pszSep, ref Int16 dVal)
        {
            Int32 dwVal = 0;
            Int16 nRet = SbufToOneField(pszData, pszName, pszSep, ref dwVal);
            dVal = (Int16)dwVal;
            return nRet;
        }
        /// <summary>
        /// Cerca un campo all'interno di una stringa
        /// </summary>
        /// <param name="pszData">Stringa informazioni</param>
        /// <param name="pszName">Nome campo da cercare</param>
        /// <param name="pszSep">Stringa separatori di campo</param>
        /// <param name="dVal">Valore di output</param>
		public static Int16 SbufToOneField(string pszData, string pszName, string pszSep, ref bool dVal)
        {
            Int32 dwVal = 0;
            Int16 nRet = SbufToOneField(pszData, pszName, pszSep, ref dwVal);
            dVal = (dwVal == 0 ? false : true);
            return nRet;
        }
        /// <summary>
        /// Toglie gli 0 di troppo alla fine di data stringa mantenendo un minimo di numDec decimali
        /// </summary>
        /// <param name="pszData">Data string</param>
        /// <param name="numDec">Numero di decimali minimo</param>
        /// <param name="bInt">Se>0 toglie anche gli zeri prima della virgola</param>
        public static string SbufTogliZeri(string pszData, Int16 numDec, Int16 bInt)
        {
            if (string.IsNullOrEmpty(pszData))
                return string.Empty;
            // If the text has no '.', a ',' is taken as the decimal point. A string with neither
            // character is never trimmed.
            char decp = (pszData.IndexOf('.') >= 0 ? '.' : ',');
            int lenS = pszData.Length;
            char[] Car = pszData.ToCharArray();
            for (int m = 0; m < lenS; m++)
            {
                if (Car[m] == decp)
                {
                    int k = m + 1;
                    // This finds the last digit of the fraction. k then points at that digit, or
                    // at the point itself when no digits follow.
                    for (; k < lenS && Char.IsDigit(Car[k]); k++) ;
                    k--;
                    // Trailing zeros are marked from the right while there are more than numDec decimals,
                    // or while bInt > 0. With "12.3400" and numDec 2, "00" is marked and the
                    // result is "12.34".
                    for (int i = k - m; k > m && Car[k] == '0' && (bInt > 0 || i > numDec) ; k--, i--)
                        Car[k] = '~';

                    // The decimal point itself is dropped only when the first fractional digit was
                    // marked, so "5." is never produced.
                    if (m + 1 < lenS && Car[m + 1] == '~')
                        Car[m] = '~';
                }
            }
           string retStr = string.Empty;
            for (int m = 0; m < lenS; m++)
                retStr += Car[m].ToString();
            // The other separator is removed, so "1,234.50" loses its thousands comma. '~' is used
            // as the mark, so any '~' already in the input is removed as well.
            retStr = retStr.Replace(decp == '.' ? "," : ".", (string)null);
            //Toglimi tutti i caratteri ~
            retStr = retStr.Replace("~", (string)null);
            return retStr;
        }
        /// <summary>
        /// Sostituisce il contenuto di un campo all'interno di una stringa con uno nuovo
        /// </summary>
        /// <param name="pszData">Stringa informazioni da correggere</param>
        /// <param name="pszName">Nome campo da cercare/sostituire</param>
        /// <param name="pszSep">Stringa separatori di campo</param>
        /// <param name="szNewVal">Nuovo valore campo</param>
        public static string SbufReplaceField(string pszData, string pszName, string pszSep, string szNewVal)
        {
            // An empty pszName means nothing can be matched, so the data is returned unchanged.
            if (string.IsNullOrEmpty(pszName))
                return pszData;
            if (string.IsNullOrEmpty(pszData) && string.IsNullOrEmpty(szNewVal))
                return pszData;
            // With empty data, the field is written alone, without a separator.
            if (string.IsNullOrEmpty(pszData))
                return pszName + szNewVal;

            string[] flds = null;
            if (!string.IsNullOrEmpty(pszSep))
                flds = pszData.Split(pszSep.ToCharArray());
            else
                flds = pszData.Split(' ');
            // Only the first separator character is used to rejoin the fields, so data split on
            // several separators comes back with one kind.
            string sep = (!string.IsNullOrEmpty(pszSep) ? pszSep[0].ToString() : " ");
            string strOut = string.Empty;
            // An empty new value starts out as "already found", so every matching field is dropped
            // and none is appended. This is how a field gets deleted.
            bool bFind = (string.IsNullOrEmpty(szNewVal) ? true : false);
            foreach (string fld in flds)
            {
                //Non è il mio campo, passa oltre
                if (!fld.StartsWith(pszName))
                {
                    // Every kept field is followed by a separator; a trailing one is removed at
                    // the end unless the field is appended last.
                    strOut += fld + sep;
                    continue;
                }
                // Only the first matching field is replaced. Later duplicates are removed.
                if (bFind)
                    continue;
                bFind = true;
                strOut += pszName + szNewVal + sep;
            }
            if (!bFind)
                strOut += pszName + szNewVal;
            else if (strOut.EndsWith(sep))
                strOut = strOut.Substring(0, strOut.Length - sep.Length);
            return strOut;
        }
        /// <summary>
        /// Testa se il carattere è valido
        /// </summary>
        /// <param name="charSep">Separatore decimale</param>
        public static char TestValidChar(char KeyChar, CAD_DATASTR bParam, bool bLowerCase, bool bAllowSpace, bool bCanMulti, char charSep)
        {
            // Control characters, such as backspace, pass through unchanged so editing keys still
            // work.
            if (KeyChar < ' ')
                return KeyChar;
            if (bAllowSpace == false || bParam == CAD_DATASTR.DATA_ALFANUM)
            {
                if (KeyChar == ' ')
                    return '\0';
            }
            if (bParam == CAD_DATASTR.DATA_ALFANUM)
            {
                if ((KeyChar < 'A' || KeyChar > 'Z') &&
                    (KeyChar < 'a' || KeyChar > 'z') &&
                    (KeyChar < '0' || KeyChar > '9'))
                    return '\0';
                // In alphanumeric mode, only ASCII letters and digits are allowed, and a returned
                // '\0' means the key is rejected.
                if (bLowerCase && KeyChar >= 'A' && KeyChar <= 'Z')
                    return Char.ToLowerInvariant(KeyChar);
                return KeyChar;
            }
            if (bLowerCase && KeyChar >= 'A' && KeyChar <= 'Z')
                return Char.ToLowerInvariant(KeyChar);
            if (bParam == CAD_DATASTR.DATA_NUM)
            {
                // In numeric mode, either '.' or ',' is turned into charSep, but only when charSep
                // is itself one of those two characters.
                if (KeyChar == '.' || KeyChar == ',')
                {
                    if (charSep == '.' || charSep == ',')
                        return charSep;
                }
            }
            //Ascii standard non vietati
            if (KeyChar <= '}')
                return KeyChar;
            if (bParam == CAD_DATASTR.DATA_NUM)
                return '\0';

            int wc = (int)KeyChar;
            // '~' (126) is allowed only in DATA_STRING mode. DEL (127) is always refused.
            if ((bParam != CAD_DATASTR.DATA_STRING && wc == 126) || wc == 127)
                return '\0';
            if (wc <= 255)
                return KeyChar;
            if (!bCanMulti && wc > 255)
                return '\0';
            // Multibyte characters are accepted only when bCanMulti is set, and only up to code
            // 40959.
            if (wc > 40959)
                return '\0';
            return KeyChar;

        }
        /// <summary>
        /// Testa se la stringa è valida
        /// </summary>
        /// <param name="charSep">Separatore decimale</param>
        public static bool TestValidString(ref string strField, CAD_DATASTR bParam, bool bLowerCase, bool bAllowSpace, bool bCanMulti, char charSep)
        {
            if (string.IsNullOrEmpty(strField))
            {
                strField = string.Empty;
                return true;
            }
            bool bRet = true;
            string wSt = string.Empty;
            foreach (char ch in strField)
            {
                // Outside DATA_STRING, control characters make the result false and are removed.
                // In DATA_STRING, only CR and LF are kept.
                if (ch < ' ' && bParam != CAD_DATASTR.DATA_STRING)
                {
                    bRet = false;
                    continue;
                }
                if (ch < ' ')
                {
                    if (ch == '\r' || ch == '\n')
                        wSt += ch.ToString();
                    else
                        bRet = false;
                    continue;
                }
                char wCh = TestValidChar(ch, bParam, bLowerCase, bAllowSpace, bCanMulti, charSep);
                if (wCh == '\0')
                {
                    bRet = false;
                    continue;
                }
                wSt += wCh.ToString();
            }
            // The filtered text is written back even when the result is false, so the caller gets
            // the cleaned string in both cases.
            strField = wSt;
            return bRet;
        }
        /// <summary>
        /// Testa se il carattere numerico è valido
        /// </summary>
        /// <param name="KeyChar">Carattere</param>
        /// <param name="bOnlyInt">Flag solo interi</param>
        /// <param name="charSep">Separatore decimale</param>
		public static char TestValidChar(char KeyChar, bool bOnlyInt, char charSep)
        {
            if (KeyChar < ' ')
                return KeyChar;
            if (KeyChar == '-' || (KeyChar >= '0' && KeyChar <= '9'))
                return KeyChar;
            if (!bOnlyInt && (KeyChar == '.' || KeyChar == ','))
            {
                //Se il carattere è valido come separatore lo sostituisce
                if (charSep != '.' && charSep != ',')
                    return KeyChar;
                return charSep;
            }
            return '\0';
        }
        /// <summary>
        /// Testa se il carattere è valido con contesto
        /// </summary>
        /// <param name="KeyChar">Carattere</param>
        /// <param name="bOnlyInt">Flag solo interi</param>
        /// <param name="charSep">Separatore decimale</param>
        /// <param name="StrEdit">Stringa di editing</param>
        /// <param name="PosCurEdit">Posizione cursore di editing</param>
        /// <param name="SelLenEdit">Lunghezza della selezione di editing</param>
        public static char TestValidChar(char KeyChar, bool bOnlyInt, char charSep, string StrEdit, int PosCurEdit, int SelLenEdit)
        {
            if (KeyChar < ' ')
                return KeyChar;
            char wCh = TestValidChar(KeyChar, bOnlyInt, charSep);
            // When the whole text is selected, it is about to be replaced, so no context checks
            // are needed.
            if (wCh == '\0' || string.IsNullOrEmpty(StrEdit) || SelLenEdit == StrEdit.Length)
                return wCh;
            // strTmp is the text as it will be after the selection is removed, and the checks
            // below run on it.
            string strTmp = string.Empty;
            if (SelLenEdit == 0)
                strTmp = StrEdit;
            else
            {
                if (PosCurEdit == 0)
                    strTmp = StrEdit.Substring(SelLenEdit);
                else
                {
                    strTmp = StrEdit.Substring(0, PosCurEdit);
                    if (PosCurEdit + SelLenEdit < StrEdit.Length)
                        strTmp += StrEdit.Substring(PosCurEdit + SelLenEdit);
                }
            }
            if (wCh == '-')
            {
                // A minus sign is allowed only at position 0, and only once.
                if (PosCurEdit != 0)
                    return '\0';
                if (strTmp.IndexOf('-') >= 0)
                    return '\0';
                return wCh;
            }
            else
            {
                // Nothing may be typed in front of an existing leading minus sign.
                if (PosCurEdit == 0 && strTmp.IndexOf('-') >= 0)
                    return '\0';
            }
            if (wCh >= '0' && wCh <= '9')
                return wCh;
            // Only one decimal separator is allowed, and '.' and ',' both count.
            if ((strTmp.IndexOf('.') >= 0) || (strTmp.IndexOf(',') >= 0))
                return '\0';
            return wCh;
        }
        /// <summary>
        /// Testa se la stringa è valida
        /// </summary>
        /// <param name="strField">Stringa da testare e corretta</param>
        /// <param name="bOnlyInt">Flag solo interi</param>
        /// <param name="charSep">Separatore decimale</param>
        public static bool TestValidString(ref string strField, bool bOnlyInt, char charSep)
        {
            if (string.IsNullOrEmpty(strField))
            {
                strField = string.Empty;
                return true;
            }
            if (bOnlyInt)
            {
                try
                {
                    // Convert.ToInt32 throws on text that is not an integer or is out of range.
                    // That case falls through to the reset to "0".
                    Convert.ToInt32(strField);
                    return true;
                }
                catch { }
            }
            else
            {
                double dVal = 0;
                if (CadType.IsNumeric(strField))
                {
                    dVal = CadType.CastToDbl(strField);
                    // A valid number is rewritten in the CadType.FormattaQuota format with charSep
                    // as the separator, so the caller's text can change.
                    strField = CadType.FormattaQuota(dVal, 0, charSep);
                    return true;
                }
            }
            // Invalid text is replaced with "0", and false is returned.
            strField = "0";
            return false;
        }
        /// <summary>
        /// Risolve una stringa parametrica
        /// </summary>
        /// <param name="pszData">Stringa dati</param>
		public static Int16 SbufResolStrPar(string pszData)
        {
            // Without the license key, -1 is returned and CadParam is never called.
            if (!CadPnt.IsLicenseKey)
                return -1;
            return CadParam.CalcolaStrpar(pszData);
        }
        /// <summary>
        /// Risolve una stringa parametrica
        /// </summary>
        /// <param name="pszData">Stringa dati</param>
        /// <param name="pVal">Valore di output</param>
		public static Int16 SbufResolStrPar(string pszData, ref double pVal)
        {
            // pVal is cleared before the license check, so it is 0 when the result is -1.
            pVal = 0;
            if (!CadPnt.IsLicenseKey)
                return -1;
            return CadParam.CalcolaStrpar(pszData, ref pVal);
        }
        /// <summary>
        /// Risolve una stringa parametrica
        /// </summary>
        /// <param name="pszData">Stringa dati</param>
        /// <param name="pLHS"></param>
        public static Int16 SbufResolStrPar(string pszData, CAD_PNT3D pLHS)
        {
            if (!CadPnt.IsLicenseKey)
                return -1;
            return CadParam.CalcolaStrpar(pszData, pLHS);
        }
        /// <summary>
        /// Risolve una stringa parametrica
        /// </summary>
        /// <param name="pszData">Stringa dati</param>
        /// <param name="pLHS"></param>
        /// <param name="pVal">Valore di output</param>
        public static Int16 SbufResolStrPar(string pszData, CAD_PNT3D pLHS, ref double pVal)
        {
            pVal = 0;
            if (!CadPnt.IsLicenseKey)
                return -1;
            return CadParam.CalcolaStrpar(pszData, pLHS, ref pVal);
        }
        /// <summary>
        /// Restituisce il numero di caratteri in una stringa
        /// </summary>
        /// <param name="pszData">Stringa dati</param>
        /// <param name="chData">Carattere dati</param>
        public static Int32 NumCharInString(string pszData, char chData)
        {
            if (string.IsNullOrEmpty(pszData))
                return 0;
            // This is an early exit that skips the loop when the character is absent.
            if (pszData.IndexOf(chData) < 0)
                return 0;
            int nRet = 0;
            for (int i = 0; i < pszData.Length; i++)
            {
                if (pszData[i] == chData)
                    nRet++;
            }
            return nRet;
        }

        
		/// <summary>
		/// Estrae il contenuto di uno dei campi in modo sequenziale
		/// </summary>
		private static Int16 ExtractOneStringField(string stData, string pszField, ref string pszVal, string str_sep, Int16 nCur)
		{
			pszVal = string.Empty;
			// The parsing mode depends on the separators. If separators are given, a value runs
			// until the next separator. If not, names are told apart by uppercase letters and the
			// value must be numeric.
			bool bInit = (string.IsNullOrEmpty(str_sep) ? false : true);
			if (string.IsNullOrEmpty(stData) || string.IsNullOrEmpty(pszField))
				return 0;
			string cField = pszField;
			string cValidNum = "+-.,";
			int pszDataLen = stData.Length;
			int pszDataI = -1;
			int sk = 0;
			int i = -1;
			while (true)
			{
				pszDataI = stData.IndexOf(cField, sk);
				if (pszDataI < 0)
					return 0;
				if (pszDataI > 0)
				{ //Il campo cercato deve iniziare con il separatore o le maiuscole
					if (bInit)
					{
						// A name counts only when it sits at the start or follows a separator.
						// This keeps "X" from matching inside "MAX".
						if (str_sep.IndexOf(stData[pszDataI - 1]) < 0)
						{
							sk = pszDataI + cField.Length;
							continue;
						}
					}
					else
					{
						// Without separators, a name that follows an uppercase letter is treated
						// as part of a longer name.
						if (stData[pszDataI - 1] >= 'A' && stData[pszDataI - 1] <= 'Z')
						{
							sk = pszDataI + cField.Length;
							continue;
						}
					}
				}
				pszDataI += cField.Length;
				// A name at the very end of the data has no value, so the result is 0.
				if (pszDataI >= pszDataLen)
					return 0;
				if (stData[pszDataI - 1] != '=' && stData[pszDataI] == '=')
					pszDataI++;		//Nel caso il separatore del "nomecampo = val" sia avanti all'uguale
				// When there is no '=', a following uppercase letter means this is a longer name,
				// as in "XA" when searching for "X".
				if (stData[pszDataI - 1] != '=' && stData[pszDataI] >= 'A' && stData[pszDataI] <= 'Z')
				{//Non ho un determinato flag-uguale ne dopo il nome campo e il uguale si trova un carattere Maiuscolo non va bene!!!
					sk = pszDataI;
					continue;
				}
				i++;
				// nCur selects the occurrence by 0-based index. A value of 0 or less takes the
				// first one.
				if (nCur <= 0 || i >= nCur)
					break;
				sk = pszDataI;
			}
			if (bInit)
			{
				while (true)
				{
					if (pszDataI >= pszDataLen || str_sep.IndexOf(stData[pszDataI]) >= 0)
						break;
					pszVal = pszVal + stData[pszDataI++].ToString();
				}
			}
			else
			{
				// Without separators, only digits and "+-.," are read, so "X12.5Y3" yields "12.5"
				// for X.
				while (pszDataI < pszDataLen && 
					(Char.IsDigit(stData[pszDataI]) || cValidNum.IndexOf(stData[pszDataI]) >=0))
				{
					pszVal = pszVal + stData[pszDataI++].ToString();
				}
			}
			// An empty value is reported as "not found", even when the name exists.
			return (Int16)(string.IsNullOrEmpty(pszVal) ? 0 : 1);
		}
	}
}
