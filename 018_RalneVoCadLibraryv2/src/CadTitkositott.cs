using System;
using System.Security.Cryptography;
using System.Text;

namespace RalneVo.CadLibrary.v2
{
    public static class CadTitkositott
    {
        /// <summary>
        /// Ellenőrzi az alap (1. szintű) kódot
        /// </summary>
        /// <param name="sNum">A vizsgált kód</param>
        /// <returns>true, ha egyezik</returns>
        public static bool IsBasicCode(string sNum) { return MatchesLevelCode(sNum, 1); }

        /// <summary>
        /// Ellenőrzi a 2. szintű kódot
        /// </summary>
        /// <param name="sNum">A vizsgált kód</param>
        /// <returns>true, ha egyezik</returns>
        public static bool IsLevelTwoCode(string sNum) { return MatchesLevelCode(sNum, 2); }

        /// <summary>
        /// Ellenőrzi a 3. szintű kódot
        /// </summary>
        /// <param name="sNum">A vizsgált kód</param>
        /// <returns>true, ha egyezik</returns>
        public static bool IsLevelThreeCode(string sNum) { return MatchesLevelCode(sNum, 3); }

        /// <summary>
        /// Ellenőrzi az 5. szintű kódot
        /// </summary>
        /// <param name="sNum">A vizsgált kód</param>
        /// <returns>true, ha egyezik</returns>
        public static bool IsLevelFiveCode(string sNum) { return MatchesLevelCode(sNum, 5); }

        /// <summary>
        /// Ellenőrzi a 8. szintű kódot
        /// </summary>
        /// <param name="sNum">A vizsgált kód</param>
        /// <returns>true, ha egyezik</returns>
        public static bool IsLevelEightCode(string sNum) { return MatchesLevelCode(sNum, 8); }

        /// <summary>
        /// Ellenőrzi a 13. szintű kódot
        /// </summary>
        /// <param name="sNum">A vizsgált kód</param>
        /// <returns>true, ha egyezik</returns>
        public static bool IsLevelThirteenCode(string sNum) { return MatchesLevelCode(sNum, 13); }

        /// <summary>
        /// Ellenőrzi a 21. szintű kódot
        /// </summary>
        /// <param name="sNum">A vizsgált kód</param>
        /// <returns>true, ha egyezik</returns>
        public static bool IsLevelTwentyOneCode(string sNum) { return MatchesLevelCode(sNum, 21); }

        /// <summary>
        /// Ellenőrzi a 34. szintű kódot
        /// </summary>
        /// <param name="sNum">A vizsgált kód</param>
        /// <returns>true, ha egyezik</returns>
        public static bool IsLevelThirtyFourCode(string sNum) { return MatchesLevelCode(sNum, 34); }

        /// <summary>
        /// Ellenőrzi az 55. szintű kódot
        /// </summary>
        /// <param name="sNum">A vizsgált kód</param>
        /// <returns>true, ha egyezik</returns>
        public static bool IsLevelFiftyFiveCode(string sNum) { return MatchesLevelCode(sNum, 55); }

        /// <summary>
        /// Ellenőrzi a napi dátumból képzett kódot
        /// </summary>
        /// <param name="sNum">A vizsgált kód</param>
        /// <returns>true, ha a két napi kód valamelyikével egyezik</returns>
        public static bool IsDailyCheckCode(string sNum)
        {
            if (String.IsNullOrEmpty(sNum)) { return false; }

            int nAzon = 0;
            if (!Int32.TryParse(sNum, out nAzon)) { return false; }

            int nY = DateTime.Now.Year;
            int nD = DateTime.Now.Day;
            int nM = DateTime.Now.Month;
            int nDW = 1 + (int)DateTime.Now.DayOfWeek;         // a hét napja, vasárnap = 0

            int nV = nY - (69 + nD) * nDW - nM;
            if (nAzon == nV) { return true; }

            nV = 4 * nY - 23 + 3 * nDW - 4 * nD + nM;

            return (nAzon == nV);
        }

        /// <summary>
        /// Napi kulcs és a nap másodperceinek összefűzése, ha az alap kód érvényes
        /// </summary>
        /// <param name="sNum">Az alap kód</param>
        /// <returns>A kulcs, vagy 0</returns>
        public static long BuildDailyCode(string sNum)
        {
            if (!IsBasicCode(sNum)) { return 0; }

            int nY = DateTime.Now.Year;
            int nD = DateTime.Now.Day;
            int nM = DateTime.Now.Month;
            int nDW = 1 + (int)DateTime.Now.DayOfWeek;

            int nTkulcs = 6 * nY - 12 + 6 * nDW - 3 * nD + nM * 2;
            nY = DateTime.Now.Hour * 60 * 60 + DateTime.Now.Minute * 60 + DateTime.Now.Second;

            string sCurrY = nTkulcs.ToString() + nY.ToString();

            long nRn = 0;
            if (Int64.TryParse(sCurrY, out nRn)) { return nRn; }

            return 0;
        }

        // Régi nevek, amelyeken a hívók még hívják (names the callers still use).
        public static long PTYYY(string sNum) { return BuildDailyCode(sNum); }
        public static bool PWYYY(string sNum) { return IsDailyCheckCode(sNum); }
        // The tree does not tell which level each old check stood for; each calls a different
        // level check of this class.
        public static bool PYYY(string sNum) { return IsLevelTwoCode(sNum); }
        public static bool OYYY(string sNum) { return IsLevelThreeCode(sNum); }
        public static bool PLYYY(string sNum) { return IsLevelEightCode(sNum); }
        public static bool HLYYY(string sNum) { return IsLevelThirteenCode(sNum); }
        public static bool LLYYY(string sNum) { return IsLevelTwentyOneCode(sNum); }

        /// <summary>
        /// Kulcs ellenőrzése
        /// </summary>
        /// <param name="nk">Kulcs, amit a BuildDailyCode-dal hoztunk létre</param>
        /// <param name="tt">mp, egy időtartam, amin belül érvényes a kulcs; legfeljebb 30 mp</param>
        /// <returns>true, ha a kulcs még érvényes</returns>
        internal static bool IsWithinTimeWindow(long nk, int tt)
        {
            string sNProdKey = nk.ToString();

            int nY = DateTime.Now.Year;
            int nD = DateTime.Now.Day;
            int nM = DateTime.Now.Month;
            int nDW = 1 + (int)DateTime.Now.DayOfWeek;

            int nTkulcs = 6 * nY - 12 + 6 * nDW - 3 * nD + nM * 2;

            string sPKuls = nTkulcs.ToString();
            int n1 = sPKuls.Length;

            if (sNProdKey.Length <= sPKuls.Length) { return false; }
            if (!sNProdKey.StartsWith(sPKuls)) { return false; }

            Int32.TryParse(sNProdKey.Substring(sPKuls.Length), out n1);
            n1 += (tt > 30) ? 30 : tt;

            nTkulcs = DateTime.Now.Hour * 60 * 60 + DateTime.Now.Minute * 60 + DateTime.Now.Second;
            if (n1 < nTkulcs) { return false; }

            return true;

        }

        /// <summary>
        /// A kódhoz tartozó eltolás
        /// </summary>
        /// <param name="sNum">A vizsgált kód</param>
        /// <param name="nAmb">A kód csoportja: 0, 1 vagy 2</param>
        /// <returns>Az eltolás, vagy -1, ha a kód ismeretlen</returns>
        public static int GetCodeOffset(string sNum, ref int nAmb)
        {
            nAmb = 0;

            if (String.IsNullOrEmpty(sNum)) { return -1; }

            int nV = 0;
            if (!Int32.TryParse(sNum, out nV)) { return -1; }

            int nR = -1;
            if (nV == 253) { nR = 3; nAmb = 1; }
            else if (nV == 245) { nR = 2; nAmb = 1; }
            else if (nV == 244) { nR = 1; nAmb = 1; }
            else if (nV == 242) { nR = 0; nAmb = 1; }
            else if (nV == 247) { nR = 2; }
            else if (nV == 246) { nR = 1; }
            else if (nV == 241) { nR = 0; }
            else if (nV == 249) { nR = 2; nAmb = 2; }
            else if (nV == 250) { nR = 1; nAmb = 2; }
            else if (nV == 251) { nR = 0; nAmb = 2; }

            return nR;
        }

        /// <summary>
        /// Belső azonosító szám
        /// </summary>
        /// <returns>Az azonosító</returns>
        internal static int GetBuildId()
        {
            int nbnz = 128 * 125;
            nbnz += 34;
            return nbnz;
        }

        /// <summary>
        /// Jogosultsági szint a partner és a részleg neve alapján
        /// </summary>
        /// <param name="sNumP">Partner neve</param>
        /// <param name="sNumF">Részleg neve</param>
        /// <param name="nv">Jogosultsági érték; negatív esetén a részleg szintjét adja vissza</param>
        /// <returns>A szint vagy a jogosultság, -1, ha ismeretlen</returns>
        internal static int ResolveLicenseLevel(
            string sNumP,
            string sNumF = "",
            int nv = -1)
        {
            if (String.IsNullOrEmpty(sNumP)) { return -1; }
            int nAmb = -1;

            if (nv < 0)
            {
                #region A partner szintje a nevéhez

                if (String.Compare(sNumP, "Honvédelmi Minisztérium") == 0)
                {
                    nAmb = 21;
                }

                if (nAmb < 0) { return -1; }
                if (String.IsNullOrEmpty(sNumF)) { return nAmb; }

                nAmb = -1;
                if (String.Compare(sNumF, "Miniszter") == 0) { nAmb = 21; }
                else if (String.Compare(sNumF, "Minisztériumi Referens") == 0) { nAmb = 21; }
                else if (String.Compare(sNumF, "Informatikai Csoportfőnökség") == 0) { nAmb = 22; }
                else if (String.Compare(sNumF, "Munkaügyi és Jogi Csoportfőnökség") == 0) { nAmb = 23; }
                else if (String.Compare(sNumF, "Gazdasági Csoportfőnökség") == 0) { nAmb = 24; }
                else if (String.Compare(sNumF, "Minőségügyi Csoport") == 0) { nAmb = 24; }
                else if (String.Compare(sNumF, "Budapesti Helyőrség Parancsnokság") == 0) { nAmb = 24; }
                else if (String.Compare(sNumF, "Igazságügyi Főigazgatóság") == 0) { nAmb = 24; }
                else if (String.Compare(sNumF, "Hadkiegészítő Törzsparancsnokság Terület Kiegészítő Parancsnokságok") == 0) { nAmb = 24; }
                else if (String.Compare(sNumF, "Hadkiegészítő és Katonai Igazgatási Hivatal") == 0) { nAmb = 24; }
                else if (String.Compare(sNumF, "Logisztikai Csoportfőnökség") == 0) { nAmb = 24; }
                else if (String.Compare(sNumF, "Személyügyi Csoportfőnökség") == 0) { nAmb = 25; }
                else if (String.Compare(sNumF, "Pénzügyi és Fenntartási Csoportfőnökség") == 0) { nAmb = 25; }
                else if (String.Compare(sNumF, "Légvédelmi és Légiharc-irányítók Programigazgatósága") == 0) { nAmb = 25; }
                else if (String.Compare(sNumF, "Készenléti Rendszerek Programigazgatósága") == 0) { nAmb = 25; }
                else if (String.Compare(sNumF, "PVSZF Nyugdíjazás és Szociális Támogatás Ügyintézőközpontja") == 0) { nAmb = 25; }
                else if (String.Compare(sNumF, "Humánfejlesztési Szabályozó Csoport") == 0) { nAmb = 25; }
                else if (sNumF.Length > 5 && sNumF.StartsWith("Mobil Nevelő Képzőszervezet ")) { Int32.TryParse(sNumF.Substring(5), out nAmb); }

                return nAmb;
                #endregion
            }

            if (String.Compare(sNumP, "Honvédelmi Minisztérium") == 0)
            {
                int nk = 0;
                if ((String.IsNullOrEmpty(sNumF))
                    || (String.Compare(sNumF, "Miniszter") == 0)
                    || (String.Compare(sNumF, "Minisztériumi Referens") == 0))
                {
                    nAmb = GetCodeOffset(nv.ToString(), ref nk);
                    if (nAmb >= 0)
                    {
                        if ((String.IsNullOrEmpty(sNumF)) || (String.Compare(sNumF, "Miniszter") == 0)) { return nAmb; }
                        return nk;
                    }

                    return -1;
                }

                if (String.Compare(sNumF, "Munkaügyi és Jogi Csoportfőnökség") == 0) { nAmb = ((nv & 1) == 1) ? 1 : 0; }
                else if (String.Compare(sNumF, "Gazdasági Csoportfőnökség") == 0) { nAmb = ((nv & 1) == 1) ? 1 : 0; }
                else if (String.Compare(sNumF, "Minőségügyi Csoport") == 0) { nAmb = ((nv & 2) == 2) ? 1 : 0; }
                else if (String.Compare(sNumF, "Budapesti Helyőrség Parancsnokság") == 0) { nAmb = ((nv & 4) == 4) ? 1 : 0; }
                else if (String.Compare(sNumF, "Igazságügyi Főigazgatóság") == 0) { nAmb = ((nv & 8) == 8) ? 1 : 0; }
                else if (String.Compare(sNumF, "Hadkiegészítő Törzsparancsnokság Terület Kiegészítő Parancsnokságok") == 0) { nAmb = ((nv & 16) == 16) ? 1 : 0; }
                else if (String.Compare(sNumF, "Hadkiegészítő és Katonai Igazgatási Hivatal") == 0) { nAmb = ((nv & 32) == 32) ? 1 : 0; }
                else if (String.Compare(sNumF, "Logisztikai Csoportfőnökség") == 0) { nAmb = ((nv & 64) == 64) ? 1 : 0; }
                else if (String.Compare(sNumF, "Személyügyi Csoportfőnökség") == 0) { nAmb = ((nv & 1) == 1) ? (1) : (0); }
                else if (String.Compare(sNumF, "Pénzügyi és Fenntartási Csoportfőnökség") == 0) { nAmb = ((nv & 2) == 2) ? (1) : (0); }
                else if (String.Compare(sNumF, "Légvédelmi és Légiharc-irányítók Programigazgatósága") == 0) { nAmb = ((nv & (4 + 8)) == 0) ? (0) : (1); }
                else if (String.Compare(sNumF, "Készenléti Rendszerek Programigazgatósága") == 0) { nAmb = ((nv & 8) == 8) ? (1) : (0); }
                else if (String.Compare(sNumF, "PVSZF Nyugdíjazás és Szociális Támogatás Ügyintézőközpontja") == 0) { nAmb = ((nv & 16) == 16) ? (1) : (0); }
                else if (String.Compare(sNumF, "Humánfejlesztési Szabályozó Csoport") == 0) { nAmb = ((nv & 32) == 32) ? (1) : (0); }
                else if (String.Compare(sNumF, "Informatikai Csoportfőnökség") == 0) { nAmb = ((nv & (4 + 64)) == (4 + 64)) ? (1) : (0); }
                else if ((sNumF.Length > 5) && sNumF.StartsWith("Mobil Nevelő Képzőszervezet ")) { nAmb = nv; }

                return nAmb;
            }

            return -1;
        }

        /// <summary>
        /// Titkosít
        /// </summary>
        /// <param name="strTitko">Amit titkosítani akarunk</param>
        /// <param name="strKey">Titkosító kulcs; mindig ascii lesz</param>
        /// <param name="ni">1 - CBC, 2 - ECB, 3 - OFB, 4 - CFB, 5 - CTS</param>
        /// <returns>Amit titkosítottunk</returns>
        public static string TitkoW(string strTitko, string strKey, int ni = 0) { return Titkositott(strTitko, strKey, ni, false); }

        /// <summary>
        /// Dekódol
        /// </summary>
        /// <param name="strTitko">A titkosított string, amit dekódolni akarunk</param>
        /// <param name="strKey">Titkosító kulcs; mindig ascii lesz</param>
        /// <param name="ni">1 - CBC, 2 - ECB, 3 - OFB, 4 - CFB, 5 - CTS</param>
        /// <returns>string, ha a titkosított valóban titkosított</returns>
        public static string TitkoR(string strTitko, string strKey, int ni = 0) { return Titkositott(strTitko, strKey, ni, true); }

        /// <summary>
        /// Összehasonlít
        /// </summary>
        /// <param name="strTitko">Kiváncsi titkos</param>
        /// <param name="strTitkoBis">Ismerős titkos</param>
        /// <returns>true, ha egyezik </returns>
        public static bool TitkoTwo(string strTitko, string strTitkoBis) { return TitkositottTwo(strTitko, strTitkoBis); }

        /// <summary>
        /// Szintkód ellenőrzése
        /// </summary>
        /// <param name="sNum">A vizsgált kód</param>
        /// <param name="nv">A szint</param>
        /// <returns>Valid-e vagy nem</returns>
        internal static bool MatchesLevelCode(
            string sNum,
            int nv)
        {
            if (String.IsNullOrEmpty(sNum)) { return false; }

            if (nv == 1) { return (String.Compare(sNum, "5011") == 0); }
            if (nv == 2) { return (String.Compare(sNum, "5012") == 0); }
            if (nv == 3) { return (String.Compare(sNum, "5013") == 0); }
            if (nv == 5) { return (String.Compare(sNum, "5014") == 0); }
            if (nv == 8) { return (String.Compare(sNum, "5015") == 0); }
            if (nv == 13) { return (String.Compare(sNum, "5016") == 0); }
            if (nv == 21) { return (String.Compare(sNum, "5017") == 0); }
            if (nv == 34) { return (String.Compare(sNum, "5018") == 0); }
            if (nv == 55) { return (String.Compare(sNum, "5019") == 0); }
            if (nv == 144) { return (String.Compare(sNum, "5020") == 0); }
            if (nv == 233) { return (String.Compare(sNum, "0830") == 0); }

            return false;
        }

        /// <summary>
        /// Titkosít/Dekódol
        /// </summary>
        /// <param name="strTitko">Amit titkosítani akarunk</param>
        /// <param name="strKey">Titkosító kulcs; mindig ascii lesz</param>
        /// <param name="ni">1 - CBC, 2 - ECB, 3 - OFB, 4 - CFB, 5 - CTS</param>
        /// <param name="bModo">false:titkosít, true:dekódol</param>
        /// <returns>Amit titkosítottunk vagy dekódoltunk</returns>
        private static string Titkositott(
            string strTitko,
            string strKey,
            int ni,
            bool bModo)
        {
            TripleDESCryptoServiceProvider des_csp = new TripleDESCryptoServiceProvider();
            MD5CryptoServiceProvider md5_csp = new MD5CryptoServiceProvider();
            byte[] bText;
            String strHK = strKey;
            byte[] bHash = md5_csp.ComputeHash(Encoding.ASCII.GetBytes(strHK));
            md5_csp.Clear();
            des_csp.Key = bHash;
            des_csp.Mode = (CipherMode)((ni < 1 || ni > 5) ? 2 : ni);
            des_csp.Padding = PaddingMode.PKCS7;
            string strTitkosito;
            if (!bModo)
            {
                try
                {
                    bText = Encoding.ASCII.GetBytes(strTitko);
                    ICryptoTransform des_ecs = des_csp.CreateEncryptor();

                    des_csp.Clear();
                    des_csp = null;
                    strTitkosito = Convert.ToBase64String(des_ecs.TransformFinalBlock(bText, 0, bText.Length));
                }
                catch
                {
                    des_csp.Clear();
                    des_csp = null;
                    strTitkosito = String.Empty;
                }
            }
            else
            {
                try
                {
                    bText = Convert.FromBase64String(strTitko);
                    ICryptoTransform decryptor = des_csp.CreateDecryptor();
                    string strDecoded = Encoding.ASCII.GetString(decryptor.TransformFinalBlock(bText, 0, bText.Length));

                    des_csp.Clear();
                    des_csp = null;

                    strTitkosito = strDecoded;
                }
                catch
                {
                    des_csp.Clear();
                    des_csp = null;
                    strTitkosito = String.Empty;
                }
            }

            return strTitkosito;
        }

        /// <summary>
        /// Összehasonlít
        /// </summary>
        /// <param name="strTitko">Kiváncsi titkos</param>
        /// <param name="strTitkoBis">Ismerős titkos</param>
        /// <returns>true, ha egyezik</returns>
        private static bool TitkositottTwo(
            string strTitko,
            string strTitkoBis)
        {
            if (String.IsNullOrEmpty(strTitko) || String.IsNullOrEmpty(strTitkoBis)) { return false; }
            if (String.Compare(strTitko, strTitkoBis, StringComparison.InvariantCulture) == 0) { return true; }

            Guid uidP = new Guid();
            try { uidP = new Guid(strTitko); }
            catch { return false; }

            Guid uid = new Guid();
            try { uid = new Guid(strTitkoBis); }
            catch { return false; }

            byte[] b1 = uidP.ToByteArray();
            byte[] b2 = uid.ToByteArray();
            int i = 0;

            for (i = 0; i < 4; i++) { if (b1[i] != b2[i]) { return false; } }
            for (i = 8; i < 0x10; i++) { if (b1[i] != b2[i]) { return false; } }

            return true;
        }

    }
}
