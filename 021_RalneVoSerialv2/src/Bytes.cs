/*
 * Static helpers that copy text into and out of byte arrays, split integers into their low and
 * high bytes or 16-bit words, join two bytes into a signed word, and render a byte array as hex.
 * The members share no state. HexDump's layout comes from EHexDump: the column forms print 8 or 16
 * bytes per line followed by a printable-ASCII column, while the sample forms print only the first
 * row of hex.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace RalneVo.Serial.v2 {
    public partial class Bytes {
        /// <summary>
        /// HexDump compares these numeric values, so values up to ehdTwoColumn get an ASCII column
        /// and values from ehdSample8 up stop after one row.
        /// </summary>
        public enum EHexDump {
            ehdOneColumn = 0,
            ehdTwoColumn = 1,
            ehdEndless = 2,
            ehdSample8 = 3,
            ehdSample16 = 4
        }
        private const string sEmpty="";
        /// <summary>
        /// Fills ab from s as ASCII. An empty ab is replaced by an array sized to s. Otherwise s,
        /// padded with NUL characters up to the array length or cut at it, is written from index
        /// 0; the caller's s stays as it was, so its length still tells what was received.
        /// </summary>
        public static void StrToBytes(ref  byte[] ab, ref string s) {
            int lElems;
            object oAb = ab;
            bool bEmpty = IsArrayEmpty(ref oAb);
            ab = (byte[])oAb;
            if (bEmpty) {
                ab = System.Text.Encoding.ASCII.GetBytes(s);
            } else {
                lElems = Information.UBound(ab, 1) - Information.LBound(ab, 1) + 1;
                string padded = s;
                if (Strings.Len(s) < lElems) { // Pad with zeroes
                    padded = s + new String((char)0, lElems - Strings.Len(s));
                }
                // Writes exactly lElems bytes, so a longer s is cut to the array length; non-ASCII
                // characters are stored as '?'.
                System.Text.Encoding.ASCII.GetBytes(padded, 0, lElems, ab, 0);
            }
        }
        public static string BytesToStr(ref  byte[] ab) {
            string s;
            // Decodes with Encoding.Default rather than ASCII, so bytes of 128 and above follow
            // the platform default, and NUL padding stays in the string.
            s = System.Text.Encoding.Default.GetString(ab);
            return s;
        }
        public static byte LoByte(short w) {
            byte b;
            b = (byte)(w & 0xFF);
            return b;
        }
        public static byte HiByte(short w) {
            byte b;
            // w widens to int with its sign, so the mask still isolates bits 8-15: w = -2 (0xFFFE)
            // gives 0xFF00 / 256 = 255.
            b = (byte)((w & (int)0xFF00) / 256);
            return b;
        }
        public static int LoWord(long dw) {
            int lWord;
            // Sign-extends the low 16 bits: 0x12348001 has bit 15 set, so it gives 0xFFFF8001
            // (-32767); 0x12341234 gives 0x1234.
            if ((dw & 0x8000) != 0) {
                lWord = (int)(dw | unchecked((int)0xFFFF0000));
            } else {
                lWord = (int)(dw & 0xFFFF);
            }
            return lWord;
        }
        public static int HiWord(long dw) {
            int lWord;
            // The mask widens to 0xFFFFFFFFFFFF0000, clearing only the low 16 bits, so the
            // division is exact: 0x12345678 gives 0x1234 and -1 gives -1.
            lWord = checked((int)((dw & unchecked((int)0xFFFF0000)) / 0x10000L));
            return lWord;
        }
        public static byte LoByteU(int w) {
            byte b = (byte)(w & 0xFF);
            return b;
        }
        public static byte HiByteU(int w) {
            // The quotient is always a whole number from 0 to 255, so rounding changes nothing:
            // 0x1234 gives 0x12.
            byte b = checked((byte)Math.Round((w & 0xFF00) / (double)256));
            return b;
        }
        public static short MakeWord(byte bLo, byte bHi) {
            short wWord;
            // The short cast keeps the low 16 bits, so bHi = 0xFF, bLo = 0x01 gives 65281 wrapped
            // to -255.
            if ((bHi & 0x80) != 0) {
                wWord = (short)(bHi * 256 + bLo | unchecked((int)0xFFFF0000));
            } else {
                wWord = (short)(bHi * 256 + bLo);
            }
            return wWord;
        }
        public static string HexDump(ref  byte[] ab, [Optional, DefaultParameterValue(EHexDump.ehdOneColumn)] ref  EHexDump ehdFmt) {
            string s;
            
            int j;
            short wCols = 0, c;
string Chr, sDisp;
            string sResult = "";
            sDisp = "";
            Chr = "";
            string sOut = "";
            switch (ehdFmt) {
                case EHexDump.ehdTwoColumn:
                case EHexDump.ehdSample16:
                    wCols = 16;
                    break;
                case EHexDump.ehdEndless:
                    wCols = 32767;
                    break;
                case EHexDump.ehdOneColumn:
                case EHexDump.ehdSample8:
                    wCols = 8;
                    break;
            }
            j = Information.LBound(ab, 1);
            {
                int bound;
                bound = Information.UBound(ab, 1);
                while (j <= bound) {
                    c = ab[j];
                    Chr = Conversions.ToString(Strings.Chr(c));
                    sOut = sOut + Strings.Right("0" + Conversion.Hex(c), 2) + " ";
                    if ((int)ehdFmt <= (int)EHexDump.ehdTwoColumn) {
                        if (c >= 32 & c < 127) {
                            sDisp += Chr;
                        } else {
                            sDisp += ".";
                        }
                    }
                    // Adds a second space after every eighth byte, which relies on C# arrays
                    // starting at index 0.
                    if ((j + 1) % 8 == 0) {
                        sOut += " ";
                    }
                    // At a row boundary, sample formats append "..." and stop, so an array no
                    // longer than one row gets no ellipsis; other formats close the line with the
                    // ASCII column and CRLF.
                    if ((j + 1) % wCols == 0) {
                        if ((int)ehdFmt >= (int)EHexDump.ehdSample8) {
                            sOut += "...";
                            break;
                        } else {
                            sOut = sOut + " " + sDisp + "\x0D\n";
                            sResult += sOut;
                            sDisp = "";
                            sOut = "";
                        }
                    }
                    j++;
                }
            }
            if ((int)ehdFmt <= (int)EHexDump.ehdTwoColumn) {
                // j now equals the byte count, so a multiple of wCols means sOut was already
                // flushed and is empty; an empty array returns "".
                if (j % wCols != 0) {
                    // Pads the hex part to a fixed width so the ASCII column of a short last line
                    // lines up with the full lines: 51 characters for 16 columns, 26 for 8.
                    if (ehdFmt != 0) { // Pad Hex out to make room for ASCII on short lines
                        sOut = Strings.Left(sOut + Strings.Space(51), 51) + sDisp;
                    } else {
                        sOut = Strings.Left(sOut + Strings.Space(26), 26) + sDisp;
                    }
                }
                sResult += sOut;
            } else {
                sResult = sOut;
            }
            s = sResult;
            return s;
        }
    }
}
