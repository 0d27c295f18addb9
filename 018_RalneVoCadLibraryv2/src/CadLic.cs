/*
 * Derives two machine-bound key codes, a low-level and a high-level one, from two registry values
 * and checks strings or the first line of a file against them. MagicNumber must return true before
 * GetKeyCode or IsFileKeyCode give anything other than an empty string or false; the IsKeyCode
 * methods skip that check. Both keys are computed once, on the first call that needs them, by
 * Initialize, which runs FnPCCD and then KeyCode once per level. An optional string key and number
 * let GetKeyCode pass the code through TitkoW and IsFileKeyCode pass the file line through TitkoR
 * before comparing.
 */
using System;
using System.IO;
using Microsoft.Win32;

namespace RalneVo.CadLibrary.v2
{
    public sealed class CadLic
    {
        /// <summary>
        /// Set after the first key computation so that later calls reuse m_stPcKeyL and m_stPcKeyH.
        /// </summary>
        private bool m_bIsInit;

        /// <summary>
        /// Holds the result of the latest MagicNumber call; an exception counts as false.
        /// </summary>
        private bool m_bIsMagic;

        private string m_stPcKeyL;

        private string m_stPcKeyH;

        public CadLic()
        {
            m_stPcKeyL = string.Empty;
            m_stPcKeyH = string.Empty;
            m_bIsMagic = false;
            m_bIsInit = false;
        }

        public bool MagicNumber(string sNum)
        {
            try {
                m_bIsMagic = CadTitkositott.IsLevelFiveCode(sNum);
            } catch {
                m_bIsMagic = false;
            }
            return m_bIsMagic;
        }

        public string GetKeyCode(bool bLevel)
        {
            return GetKeyCode(bLevel, string.Empty, 0);
        }

        public string GetKeyCode(bool bLevel, string strKey, int ni)
        {
            if (!m_bIsMagic)
            {
                return "";
            }
            Initialize();
            // bLevel true selects the high-level key and false the low-level one.
            string text = ((!bLevel)?m_stPcKeyL:m_stPcKeyH);
            if (!string.IsNullOrEmpty(strKey))
            {
                text = CadTitkositott.TitkoW(text, strKey, ni);
            }
            return text;
        }

        public bool IsKeyCode(string sNum, ref bool bLevel)
        {
            // Must run before the comparisons, or they would compare against the empty strings set
            // by the constructor.
            Initialize();
            // The low-level key is tested first, so a string equal to both keys reports bLevel
            // false.
            bLevel = false;
            if (sNum == m_stPcKeyL)
            {
                return true;
            }
            if (sNum == m_stPcKeyH)
            {
                bLevel = true;
                return true;
            }
            return false;
        }

        public bool IsKeyCodeL(string sNum)
        {
            Initialize();
            if (!(sNum == m_stPcKeyL))
            {
                return false;
            }
            return true;
        }

        public bool IsKeyCodeH(string sNum)
        {
            Initialize();
            if (!(sNum == m_stPcKeyH))
            {
                return false;
            }
            return true;
        }

        public bool IsFileKeyCode(string sPathFile, ref bool bLevel)
        {
            return IsFileKeyCode(sPathFile, string.Empty, 0, ref bLevel);
        }

        /// <summary>
        /// Returns true only if the first line of the file, after the optional TitkoR step, equals
        /// one of the two keys. bLevel is reset to false on every call and set to true only on a
        /// high-level match.
        /// </summary>
        public bool IsFileKeyCode(string sPathFile, string strKey, int ni, ref bool bLevel)
        {
            bLevel = false;
            if (!m_bIsMagic)
            {
                return false;
            }
            // Swaps one resource substring for another in the path before the existence check.
            string stFile = sPathFile.Replace(ResourceStrings2.GetString(38), ResourceStrings2.GetString(46));
            if (File.Exists(stFile))
            {
                string text = "";
                // Read errors are swallowed, which leaves text empty and makes the method return
                // false.
                try
                {
                    using (StreamReader streamReader = File.OpenText(stFile))
                    {
                        text = streamReader.ReadLine();
                    }
                }
                catch
                {
                }
                if (!string.IsNullOrEmpty(text))
                {
                    if (!string.IsNullOrEmpty(strKey))
                    {
                        text = CadTitkositott.TitkoR(text, strKey, ni);
                    }
                    Initialize();
                    if (text == m_stPcKeyL)
                    {
                        return true;
                    }
                    if (text == m_stPcKeyH)
                    {
                        bLevel = true;
                        return true;
                    }
                }
            }
            return false;
        }

        private void Initialize()
        {
            if (!m_bIsInit)
            {
                PCCD_LH();
                m_bIsInit = true;
            }
        }

        /// <summary>
        /// Fills both keys from a single FnPCCD result; the keys stay empty only if that result is
        /// empty.
        /// </summary>
        private bool PCCD_LH()
        {
            string stCPUEEWriteSrc = FnPCCD();
            if (string.IsNullOrEmpty(stCPUEEWriteSrc))
            {
                return false;
            }
            m_stPcKeyL = KeyCode(stCPUEEWriteSrc, 0);
            m_stPcKeyH = KeyCode(stCPUEEWriteSrc, 1);
            return true;
        }

        /// <summary>
        /// Reverses the digits of stPcCode, then adds them position by position to the level's
        /// resource pad (mode 0 uses one pad, any other mode uses the other). The sums are
        /// concatenated, split into even- and odd-index characters, and rejoined with the odd ones
        /// first. The result is cut to 15 characters.
        /// </summary>
        private string KeyCode(string stPcCode, int nModo)
        {
            int num = 0;
            int num2 = 0;
            int length = stPcCode.Length;
            string text = "";
            if (length > 0)
            {
                for (num = length - 1; num >= 0; num--)
                {
                    if (stPcCode[num] >= '0' && stPcCode[num] <= '9')
                    {
                        text += stPcCode[num];
                    }
                }
            }
            string text2 = ((nModo != 0) ? ResourceStrings2.GetString(52) : ResourceStrings2.GetString(92));
            length = text.Length;
            num2 = text2.Length;
            int num3 = Math.Max(length, num2);
            string text3 = "";
            // Each position's sum is appended in decimal, and a sum above 9 adds two characters.
            // For example, "321" and "45" give 3+4, 2+5, 1 → "771".
            for (num = 0; num < num3; num++)
            {
                int num4 = 0;
                if (length > num)
                {
                    num4 += Convert.ToInt32(Char.GetNumericValue(text[num]));
                }
                if (num2 > num)
                {
                    num4 += Convert.ToInt32(Char.GetNumericValue(text2[num]));
                }
                text3 += num4;
            }
            text = "";
            text2 = "";
            // Alternates characters between the two halves: "12345" gives even "135" and odd "24",
            // which join as "24135".
            bool flag = false;
            num3 = text3.Length;
            for (num = 0; num < num3; num++)
            {
                if (!flag)
                {
                    text += text3[num];
                }
                else
                {
                    text2 += text3[num];
                }
                flag = !flag;
            }
            text3 = text2 + text;
            num3 = text3.Length;
            if (num3 > 15)
            {
                text3 = text3.Substring(0, 15);
            }
            return text3;
        }

        /// <summary>
        /// Builds the machine code that KeyCode works from. It reads a first registry value through
        /// Registry.GetValue, then through native registry calls if that is empty, and finally
        /// falls back to a resource string. It reads a second value with its own fallback, keeps
        /// the digits of each in reverse order, and adds them position by position into a digit
        /// string.
        /// </summary>
        private string FnPCCD()
        {
            string text = "";
            string text2 = "";
            int num = 0;
            int num2 = 0;
            int num3 = 0;
            int num4 = 0;
            UIntPtr hKey = new UIntPtr(2147483650u);
            string subKey = ResourceStrings2.GetString(132);
            try
            {
                text = (string)Registry.GetValue(subKey, ResourceStrings2.GetString(262), "");
            }
            catch
            {
                text = string.Empty;
            }
            if (string.IsNullOrEmpty(text))
            {
                System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder(1024);
                subKey = ResourceStrings2.GetString(284);
                UIntPtr phkResult = UIntPtr.Zero;
                uint samDesired = 131353u;
                uint lpType = 1u;
                uint num5 = 250u;
                try
                {
                    // The key handle opened here is closed in the finally block even if the query
                    // throws.
                    num = NativeMethods.RegOpenKeyEx(hKey, subKey, 0u, samDesired, out phkResult);
                    if (num == 0)
                    {
                        subKey = ResourceStrings2.GetString(262);
                        num = NativeMethods.RegQueryValueEx(phkResult, subKey, 0, ref lpType, stringBuilder, ref num5);
                    }
                }
                catch
                {
                    num = -1;
                    num5 = 0u;
                }
                finally
                {
                    if (phkResult != UIntPtr.Zero)
                    {
                        NativeMethods.RegCloseKey(phkResult);
                    }
                }
                // The native result is used only when both the open and the query return 0 and the
                // returned size is nonzero.
                if (num == 0 && num5 > 0)
                {
                    text = stringBuilder.ToString();
                }
            }
            if (string.IsNullOrEmpty(text))
            {
                text = ResourceStrings2.GetString(376);
            }
            subKey = ResourceStrings2.GetString(426);
            try
            {
                text2 = (string)Registry.GetValue(subKey, ResourceStrings2.GetString(620), "");
            }
            catch
            {
                text2 = string.Empty;
            }
            if (string.IsNullOrEmpty(text2))
            {
                text2 = ResourceStrings2.GetString(644);
            }
            string text3 = "";
            num2 = text.Length;
            num = num2 - 1;
            for (; num >= 0; num--)
            {
                if (text[num] >= '0' && text[num] <= '9')
                {
                    text3 += text[num];
                }
            }
            string text4;
            // Repeats until the second value yields at least one digit, replacing it with the
            // resource fallback each time. This keeps text4 non-empty, so the returned string has
            // at least one character.
            while (true)
            {
                num2 = text2.Length;
                text4 = "";
                num = num2 - 1;
                for (; num >= 0; num--)
                {
                    if (text2[num] >= '0' && text2[num] <= '9')
                    {
                        text4 += text2[num];
                    }
                }
                if (text4.Length > 0)
                {
                    break;
                }
                text2 = ResourceStrings2.GetString(644);
            }
            num2 = text3.Length;
            num4 = text4.Length;
            num3 = Math.Max(num2, num4);
            text2 = "";
            num = 0;
            // Positions beyond the shorter string add only the longer string's digit, as in
            // KeyCode.
            for (; num < num3; num++)
            {
                int num5 = 0;
                if (num2 > num)
                {
                    num5 += Convert.ToInt32(Char.GetNumericValue(text3[num]));
                }
                if (num4 > num)
                {
                    num5 += Convert.ToInt32(Char.GetNumericValue(text4[num]));
                }
                text2 += num5.ToString();
            }
            return text2;
        }
    }
}
