/*
 * Decodes DWG data from a bit cursor (BIT_CHAIN, passed by ref, holding s_byte and s_bit):
 * primitive readers for doubles, handles, CRCs, longs, colours and text, then the class section
 * and the object map built on them. Dwg_decode_objects walks the handle sections and, for each
 * object offset, calls Dwg_object_add_from_chain. That method jumps the object cursor there, reads
 * the type, picks a decoder and appends any accepted object to drawing.dwg_object, then puts the
 * cursor back. Decoding shares the instance fields objCurrentAll, dwgCurrentObj, drawing, m_setObj
 * and debugWriter. Types from 500 up are looked up in drawing.dwg_classes, so classes must be
 * decoded first for those objects to be read.
 */
namespace RalneVo.DxfLibrary.v2
{
    using System;

    internal partial class DwgReader
    {
// BitCode Read Functions

        private double bit_read_DD(ref BIT_CHAIN dat, double default_value)
        {
            // Reads a bit-double that is stored relative to default_value, using a 2-bit prefix. 0
            // returns the default unchanged. 3 reads a full raw double. 2 reads six bytes into
            // slots 4, 5, 0, 1, 2, 3 of the default's bytes, leaving slots 6 and 7 from the
            // default. Any other prefix (1) replaces only bytes 0 to 3. The byte array comes from
            // the default, so the bytes that are not read keep its value.
            byte ret1 = bit_read_BB(ref dat);
            byte[] bt = BitConverter.GetBytes(default_value);

            if (ret1 == 0)
                return default_value;
            else
            {
                if (ret1 == 3)
                    return bit_read_RD(ref dat);
                if (ret1 == 2)
                {
                    bt[4] = bit_read_RC(ref dat);
                    bt[5] = bit_read_RC(ref dat);
                    bt[0] = bit_read_RC(ref dat);
                    bt[1] = bit_read_RC(ref dat);
                    bt[2] = bit_read_RC(ref dat);
                    bt[3] = bit_read_RC(ref dat);
                    return BitConverter.ToDouble(bt, 0);
                }
                else
                {
                    bt[0] = bit_read_RC(ref dat);
                    bt[1] = bit_read_RC(ref dat);
                    bt[2] = bit_read_RC(ref dat);
                    bt[3] = bit_read_RC(ref dat);
                    return BitConverter.ToDouble(bt, 0);
                }

            }
        } // bit_read_DD


        /// <summary>
        /// Reads a thickness-style value. From R_2000 on, a leading bit of 1 means 0.0 with nothing
        /// more read, and 0 means a BD follows. Before R_2000 no flag bit is present and a BD is
        /// always read.
        /// </summary>
        private double bit_read_BT(ref BIT_CHAIN dat)
        {
            byte ret1 = 0;

            if (dat.version >= DWG_VERSION_TYPE.R_2000)
                ret1 = bit_read_B(ref dat);

            if (ret1 == 0)
                return this.bit_read_BD(ref dat);
            else
                return 0.0;
        }



        /// <summary>
        /// Reads a handle: one byte whose high nibble becomes code and low nibble becomes size,
        /// then size value bytes. A size above 4 sets size to 0 and returns -1 without reading
        /// value bytes. Returns 0 on success.
        /// </summary>
        private int bit_read_H(ref BIT_CHAIN dat, ref DWG_HANDLE handle)
        {
            // Handle definition

            handle.code = this.bit_read_RC(ref dat); // Handle
            handle.size = (byte)(handle.code & 0x0F);
            handle.code = (byte)((handle.code & 0xF0) >> 4);
            handle.value = 0;
            if (handle.size > 4)
            {
                handle.size = 0;
                return -1; // non deve succedere
            }

            // The bytes come most-significant first and fill v from the top index down. For
            // example, size 2 with bytes 0x01, 0x2C gives v[1]=0x01, v[0]=0x2C, which ToUInt32
            // reads as 0x012C = 300 on a little-endian host.
            byte[] v = BitConverter.GetBytes(handle.value);
            for (int index = handle.size - 1; index >= 0; index--)
                v[index] = this.bit_read_RC(ref dat);

            handle.value = BitConverter.ToUInt32(v, 0);
            return 0;
        }
        /// <summary>
        /// Skips over a handle in the stream and discards it; only the success code (0 or -1) is
        /// returned.
        /// </summary>
        private int bit_read_H(ref BIT_CHAIN dat)
        {
            DWG_HANDLE handle = new DWG_HANDLE();
            return bit_read_H(ref dat, ref handle);
        }

        /// <summary>
        /// A CRC starts on a byte boundary, so a partly consumed byte is skipped first. Its two
        /// bytes are then combined big-endian: 0x12, 0x34 gives 0x1234.
        /// </summary>
        private ushort bit_read_CRC(ref BIT_CHAIN dat)
        {
            byte[] v = new byte[2];
            if (dat.s_bit > 0)
            {
                dat.s_byte++;
                dat.s_bit = 0;
            }

            v[0] = this.bit_read_RC(ref dat);
            v[1] = this.bit_read_RC(ref dat);
            return (ushort)((v[0] << 8) | (v[1] & 0x00ff));
        }



        /// <summary>
        /// Reads an 8-bit text: a BS length, then that many RC bytes. Lengths above 5000 return an
        /// empty string without reading the characters, which leaves the cursor just after the
        /// length.
        /// </summary>
        private string bit_read_T(ref BIT_CHAIN dat)
        {
            string stRead = string.Empty;
            char newChar = '\0';

            ushort length = this.bit_read_BS(ref dat);
            if (length > 5000)
                return stRead;  // Evitiamo stringhe troppo lunghe, forse dat.size non è aggiornato

            ushort Ind;
            for (Ind = 0; Ind < length; Ind++)
            {
                byte val = this.bit_read_RC(ref dat);
                newChar = Convert.ToChar(val);
                // A NUL byte ends the string early, and the remaining declared bytes are left
                // unread.
                if (newChar == '\0')
                    break;  // Dovrebbe essere la stringa nel DWG, quindi termino


                // A newline is replaced by the two lookup strings rather than kept as is.
                if (newChar == '\n')
                {
                    stRead += StringLookup.U43RJ2rilf(3854);
                    stRead += StringLookup.U43RJ2rilf(1870);
                }

                else if (val < 32 || val > 126)
                {
                    if (length <= 0)
                        break;
                }

                else
                    stRead += newChar.ToString();


            } // for

            int sLast = 0;
            int s;
            int unc;

            // Second pass over the built string. For each occurrence of the lookup marker at index
            // s, it needs seven characters from s. It parses the four characters starting at s+3
            // as hex, and only values above 126 are turned into a character.
            while ((s = stRead.IndexOf(StringLookup.U43RJ2rilf(3860), sLast)) >= 0)
            {
                if (stRead.Length < s + "\\U+xxxx".Length)
                    break;

                // For example, if the four characters are "00E9", unc is 233, which is above 126,
                // so char U+00E9 replaces the seven-character run. A run such as "0041" (65) or
                // non-hex text is left in place.
                string stUni = stRead.Substring(s + "\\U+".Length, "xxxx".Length).ToUpperInvariant();
                // Searching again from s+1 keeps the scan moving even when nothing is replaced, so
                // the loop ends once no later marker is found.
                sLast = s + 1;

                newChar = '\0';
                if (Int32.TryParse(stUni, System.Globalization.NumberStyles.AllowHexSpecifier, null, out unc) && unc > 126) // maggiori di 126 sono considerati fuori di controllo
                {
                    try
                    {
                        newChar = Convert.ToChar(unc);
                    }
                    catch (Exception)
                    {
                        newChar = '\0';
                    }
                }

                if (newChar != '\0')
                {
                    stUni = stRead.Substring(s, "\\U+xxxx".Length);
                    // Replace changes every identical seven-character run in the string at once,
                    // not only the one at s.
                    stRead = stRead.Replace(stUni, newChar.ToString());
                }

            } // while

            return stRead;
        } // bit_read_T


        /// <summary>
        /// Reads a 16-bit text: a BS length, then that many RS code units. It uses the same 5000
        /// limit, NUL stop and newline replacement as bit_read_T.
        /// </summary>
        private string bit_read_TU(ref BIT_CHAIN dat)
        {
            string stRead = string.Empty;
            char newChar = '\0';

            ushort length = this.bit_read_BS(ref dat);
            if (length > 5000)
                return stRead;  // Evitiamo stringhe troppo lunghe, forse dat.size non è aggiornato

            ushort Ind;
            for (Ind = 0; Ind < length; Ind++)
            {
                ushort val = this.bit_read_RS(ref dat);
                newChar = Convert.ToChar(val);
                if (newChar == '\0')
                    break;  // Dovrebbe essere la stringa nel DWG, quindi termino


                if (newChar == '\n')
                {
                    stRead += StringLookup.U43RJ2rilf(3854);
                    stRead += StringLookup.U43RJ2rilf(1870);
                }

                else if (val < 32 || Char.GetUnicodeCategory(newChar) == System.Globalization.UnicodeCategory.Control)
                {
                    if (length <= 0)
                        break;
                }

                else
                    stRead += newChar.ToString();

            } // for
            return stRead;
        } // bit_read_TU


        /// <summary>
        /// Chooses the text encoding from st_bit_chain.version, not from dat.version. R_2004 and
        /// older read 8-bit text through bit_read_T; later versions read 16-bit text through
        /// bit_read_TU.
        /// </summary>
        private string bit_read_TV(ref BIT_CHAIN dat)
        {
            return (st_bit_chain.version <= DWG_VERSION_TYPE.R_2004) ? bit_read_T(ref dat) : bit_read_TU(ref dat);
        } // bit_read_TV

        /// <summary>
        /// Reads text with a length given by the caller, with no length prefix. bUni picks RS units
        /// instead of RC bytes. In both modes only characters 32..126 are kept, apart from the
        /// newline replacement, so non-ASCII 16-bit characters are dropped here.
        /// </summary>
        private string bit_read_TV(ref BIT_CHAIN dat, ushort length, bool bUni)
        {
            string stRead = string.Empty;
            if (length > 5000)
                return stRead;  // Evitiamo stringhe troppo lunghe, forse dat.size non è aggiornato

            ushort Ind;
            for (Ind = 0; Ind < length; Ind++)
            {
                char newChar = '\0';
                ushort val = 0;

                if (!bUni)
                {
                    var val1 = this.bit_read_RC(ref dat);
                    val = val1;
                    newChar = Convert.ToChar(val1);
                }
                else
                {
                    val = this.bit_read_RS(ref dat);
                    newChar = Convert.ToChar(val);
                }
                if (newChar == '\0')
                    break;  // Dovrebbe essere la stringa nel DWG, quindi termino


                if (newChar == '\n')
                {
                    stRead += StringLookup.U43RJ2rilf(3854);
                    stRead += StringLookup.U43RJ2rilf(1870);
                }
                else if (val < 32 || val > 126)
                {
                    if (length <= 0)
                        break;
                }
                else
                    stRead += newChar.ToString();

            } // for
            return stRead;
        } // bit_read_TV


        /// <summary>
        /// Reads four bytes with the first as the most significant. For example, 00 00 01 02 gives
        /// 0x00000102 = 258 on a little-endian host.
        /// </summary>
        private uint bit_read_L(ref BIT_CHAIN dat)
        {
            byte[] v = new byte[4];
            v[3] = this.bit_read_RC(ref dat);
            v[2] = this.bit_read_RC(ref dat);
            v[1] = this.bit_read_RC(ref dat);
            v[0] = this.bit_read_RC(ref dat);

            return BitConverter.ToUInt32(v, 0);
        }
        /// <summary>
        /// Moves the cursor past a colour value and discards it. From R_2004 on, a BL and a flag
        /// byte follow: flag bit 1 adds one TV string and bit 2 adds another. Flag 3, for example,
        /// reads two strings.
        /// </summary>
        private void bit_read_CMC(ref BIT_CHAIN dat)
        {
            bit_read_BS(ref dat);
            if (dat.version >= DWG_VERSION_TYPE.R_2004)
            {
                bit_read_BL(ref dat);
                byte bChar = bit_read_RC(ref dat);
                if ((bChar & 1) != 0)
                    bit_read_TV(ref dat);
                if ((bChar & 2) != 0)
                    bit_read_TV(ref dat);
            }
        } // bit_read_CMC


        /// <summary>
        /// Scans dat.chain byte by byte from offset 0 for the 16-byte sentinel, stopping at both
        /// dat.size and the buffer length. The search ignores the current s_byte/s_bit, and
        /// sentinel must hold at least 16 bytes.
        /// </summary>
        private int bit_search_sentinel(ref BIT_CHAIN dat, byte[] sentinel)
        {
            for (uint s_byte = 0; s_byte + 16 <= dat.size && s_byte + 16 <= dat.chain.Length; s_byte++)
            {
                uint n = 0;
                for (; n < 16; n++)
                    if (dat.chain[s_byte + n] != sentinel[n])
                        break;

                // On a match the cursor lands on the first byte after the sentinel, at bit 0, and
                // the method returns -1. If nothing matches it returns 0 and leaves the cursor as
                // it was.
                if (n == 16)
                {
                    dat.s_byte = s_byte + n;
                    dat.s_bit = 0;
                    return -1;
                }
            }
            return 0;
        } // bit_search_sentinel

        /// <summary>
        /// Returns a new 16-byte copy of the table row whose index is the numeric value of s. The
        /// table has nine rows, so an enum value outside 0..8 makes the array access throw.
        /// </summary>
        private byte[] decode_sentinel(DWG_SENTINEL s)
        {
            byte[,] decode_sentinels = new byte[,] {
         { 0x95,0xA0,0x4E,0x28,0x99,0x82,0x1A,0xE5,0x5E,0x41,0xE0,0x5F,
                0x9D,0x3A,0x4D,0x00 },
         { 0x1F,0x25,0x6D,0x07,0xD4,0x36,0x28,0x28,0x9D,0x57,0xCA,0x3F,
                0x9D,0x44,0x10,0x2B },
         { 0xE0,0xDA,0x92,0xF8,0x2B,0xC9,0xD7,0xD7,0x62,0xA8,0x35,0xC0,
                0x62,0xBB,0xEF,0xD4 },
         { 0xCF,0x7B,0x1F,0x23,0xFD,0xDE,0x38,0xA9,0x5F,0x7C,0x68,0xB8,
                0x4E,0x6D,0x33,0x5F },
         { 0x30,0x84,0xE0,0xDC,0x02,0x21,0xC7,0x56,0xA0,0x83,0x97,0x47,
                0xB1,0x92,0xCC,0xA0 },
         { 0x8D,0xA1,0xC4,0xB8,0xC4,0xA9,0xF8,0xC5,0xC0,0xDC,0xF4,0x5F,
                0xE7,0xCF,0xB6,0x8A },
         { 0x72,0x5E,0x3B,0x47,0x3B,0x56,0x07,0x3A,0x3F,0x23,0x0B,0xA0,
                0x18,0x30,0x49,0x75 },
         { 0xD4,0x7B,0x21,0xCE,0x28,0x93,0x9F,0xBF,0x53,0x24,0x40,0x09,
                0x12,0x3C,0xAA,0x01 },
         { 0x2B,0x84,0xDE,0x31,0xD7,0x6C,0x60,0x40,0xAC,0xDB,0xBF,0xF6,
                0xED,0xC3,0x55,0xFE }
            };


            byte[] dSentinel = new byte[16];
            int iSent = (int)s;
            for (int i = 0; i < 16; i++)
                dSentinel[i] = decode_sentinels[iSent, i];

            return dSentinel;
        } // decode_sentinel


        /// <summary>
        /// Stores the current byte and bit in s_byte_memo and s_bit_memo. GetPosition later formats
        /// these two fields with lookup strings.
        /// </summary>
        private void PushPosition(ref BIT_CHAIN dat)
        {
            s_byte_memo = dat.s_byte;
            s_bit_memo = dat.s_bit;
        }

        private string GetPosition()
        {
            return StringLookup.U43RJ2rilf(3746) + s_byte_memo.ToString() + StringLookup.U43RJ2rilf(1280) + s_bit_memo.ToString() + StringLookup.U43RJ2rilf(3872);
        }

        /// <summary>
        /// Ignores dat and reads nothing. It only sets m_INSUNITS to 0, m_SPLINESEGS to 8 and
        /// m_SPLINETYPE to 6, and always returns true.
        /// </summary>
        private bool Dwg_decode_variables(ref BIT_CHAIN dat)
        {
            m_INSUNITS = 0;                // parametro INSUNITS

            m_SPLINESEGS = 8;          // parametro SPLINESEGS   DEFAULT a 8
            m_SPLINETYPE = 6;          // parametro SPLINETYPE   DEFAULT a 6

            return true;
        } // Dwg_decode_variables



        private bool Dwg_decode_classes(ref BIT_CHAIN dat)
        {
            uint ret1, pos, oldpos, oldbyte = 0;
            sbyte oldbit = 0;
            bool cmcread = false;
            uint startpos = 0, ss = 0;
            sbyte startbit = 0;
            int error = 0;


            // The class section begins with an RL. For R_13 and older, adding the current byte
            // turns it into an absolute end offset, which the do-while below compares against.
            ret1 = bit_read_RL(ref dat);
            if (st_bit_chain.version <= DWG_VERSION_TYPE.R_13)
                ret1 += dat.s_byte;

            // R_2010+ files with maintenance above 3 carry one more RL here, which is skipped.
            if (st_bit_chain.version >= DWG_VERSION_TYPE.R_2010 && st_bit_chain.maintenance > 3)
                bit_read_RL(ref dat);

            // From R_2007 the class names may sit in a separate string area near the end of the
            // section. The current position is saved so the cursor can return to it after probing.
            if (st_bit_chain.version >= DWG_VERSION_TYPE.R_2007)
            {
                oldbyte = dat.s_byte;
                oldbit = dat.s_bit;

                // The RL read here is treated as a bit count. After decrementing it, the cursor
                // goes back to the saved position and moves forward by that amount to reach a flag
                // bit.
                pos = bit_read_RL(ref dat);
                pos--;
                dat.s_byte = oldbyte;
                dat.s_bit = oldbit;
                bit_advance_position(ref dat, (int)pos);

                // When the flag is set, the 16 bits before it hold the string area size. If that
                // value has its top bit set, 15 more high bits come from the 16 bits before that.
                if (bit_read_B(ref dat) != 0)
                {
                    cmcread = true;
                    pos -= 16;
                    dat.s_byte = oldbyte;
                    dat.s_bit = oldbit;
                    bit_advance_position(ref dat, (int)pos);

                    ss = bit_read_RS(ref dat);
                    if ((ss & 0x8000) != 0)
                    {
                        pos -= 16;
                        dat.s_byte = oldbyte;
                        dat.s_bit = oldbit;
                        bit_advance_position(ref dat, (int)pos);

                        ss &= 0x7fff;
                        // For example, a first RS of 0x8002 keeps low bits 2. A following RS of
                        // 0x0001 then makes ss = (1 << 15) | 2 = 32770.
                        ss = ((uint)bit_read_RS(ref dat) << 15) | ss;
                    }

                    // Moving back by ss from the flag position gives the start of the string data.
                    // That start is saved in startpos/startbit and also becomes ret1, the loop's
                    // end bound.
                    pos -= ss;
                    dat.s_byte = oldbyte;
                    dat.s_bit = oldbit;
                    bit_advance_position(ref dat, (int)pos);
                    startpos = dat.s_byte;
                    startbit = dat.s_bit;
                    ret1 = startpos;
                }
                // Back at the saved position, the RL is read again only to step past it.
                dat.s_byte = oldbyte; // reset at the end
                dat.s_bit = oldbit;
                bit_read_RL(ref dat);
            } // st_bit_chain.version >= DWG_VERSION_TYPE.R_2007

            // R_2004+ headers hold a BS, two RC and a B before the first class; they are read and
            // discarded.
            if (st_bit_chain.version >= DWG_VERSION_TYPE.R_2004)
            {
                bit_read_BS(ref dat);
                bit_read_RC(ref dat);
                bit_read_RC(ref dat);
                bit_read_B(ref dat);
            }

            if (debugWriter != null && bDbgAll == true)
            {
                debugWriter.WriteLine(StringLookup.U43RJ2rilf(3878));
                debugWriter.WriteLine(StringLookup.U43RJ2rilf(3986));
            }


            // Class list and count are reset, so calling this again replaces the earlier classes.
            drawing.num_classes = 0;
            drawing.dwg_classes = new System.Collections.Generic.List<DWG_CLASS>();
            // A do-while decodes at least one class even when the section is empty. Reading stops
            // once s_byte reaches ret1 - 1.
            do
            {
                DWG_CLASS Classe = new DWG_CLASS();
                if (Classe == null)
                {
                    error = 1;
                    break;
                }

                Classe.number = this.bit_read_BS(ref dat);
                Classe.version = this.bit_read_BS(ref dat);

                if (cmcread == false)
                {
                    Classe.appname = this.bit_read_TV(ref dat);
                    Classe.cppname = this.bit_read_TV(ref dat);
                    Classe.dxfname = this.bit_read_TV(ref dat);
                }
                else
                {
                    // With a separate string area there are two cursors. The main position is
                    // saved, the names are read from startpos, the advanced string position is
                    // stored back in startpos/startbit, and the main position is restored. The
                    // order of these steps keeps both streams in step from one class to the next.
                    oldpos = dat.s_byte;
                    oldbit = dat.s_bit;
                    dat.s_byte = startpos;
                    dat.s_bit = startbit;

                    Classe.appname = this.bit_read_TV(ref dat);
                    Classe.cppname = this.bit_read_TV(ref dat);
                    Classe.dxfname = this.bit_read_TV(ref dat);

                    startpos = dat.s_byte;
                    startbit = dat.s_bit;
                    dat.s_byte = oldpos;
                    dat.s_bit = oldbit;
                }

                Classe.wasazombie = this.bit_read_B(ref dat);  // Was Zombie  --   If 1 the object gets B object type.
                Classe.item_class_id = this.bit_read_BS(ref dat);  // 0x1F2 for Entities or 0x1F3 for Objects.

                // Files after R_13 hold five more values per class. They are read only to move the
                // cursor and are not stored.
                if (st_bit_chain.version > DWG_VERSION_TYPE.R_13)
                {
                    this.bit_read_BL(ref dat);  // Number of received objects (= number of objects associated with that application)
                    this.bit_read_BS(ref dat);  // Unknown bitshort (normally 0)
                    this.bit_read_BS(ref dat);  // Unknown numeric constant (DWG=0, DXF=1)
                    this.bit_read_BL(ref dat);  // Unknown long
                    this.bit_read_BL(ref dat);  // Unknown long
                }

                // Add another one to the others
                drawing.dwg_classes.Add(Classe);
                drawing.num_classes++;

                // Debug lines are written only when debugWriter is set and bDbgAll is true. The
                // name and zombie lines additionally need m_setObj.IsLanleRio.
                if (debugWriter != null && bDbgAll == true)
                {
                    debugWriter.WriteLine(StringLookup.U43RJ2rilf(4038) + Classe.number.ToString());
                    debugWriter.WriteLine(StringLookup.U43RJ2rilf(4062) + Classe.version.ToString());
                    if (m_setObj.IsLanleRio)
                    {
                        debugWriter.WriteLine(StringLookup.U43RJ2rilf(4090) + Classe.appname);
                    }
                    if (m_setObj.IsLanleRio)
                    {
                        debugWriter.WriteLine(StringLookup.U43RJ2rilf(4116) + Classe.cppname);
                    }
                    if (m_setObj.IsLanleRio)
                    {
                        debugWriter.WriteLine(StringLookup.U43RJ2rilf(4142) + Classe.dxfname);
                    }
                    if (m_setObj.IsLanleRio)
                    {
                        debugWriter.WriteLine(StringLookup.U43RJ2rilf(4168) + Classe.wasazombie.ToString());
                    }
                    debugWriter.WriteLine(StringLookup.U43RJ2rilf(4200) + Classe.item_class_id.ToString());
                } // if (debugWriter != null && bDbgAll == true)

            } while (dat.s_byte < ret1 - 1);

            // error is only set in the allocation check, so this normally returns true.
            if (error != 0)
                return false;
            return true;
        } // Dwg_decode_classes




        /// <summary>
        /// Walks the handle map in hdl_dat and decodes each listed object from obj_dat. endpos is
        /// the first byte past the map, computed from where hdl_dat currently points plus its size.
        /// </summary>
        private bool Dwg_decode_objects(ref BIT_CHAIN hdl_dat, ref BIT_CHAIN obj_dat)
        {
            ushort size;

            byte[] bt = new byte[2];
            uint oldpos;


            uint endpos = (uint)(hdl_dat.s_byte + hdl_dat.size);

            // Reinitializing
            drawing.num_objects = 0;
            // The object list and count are reset before reading, and Dwg_object_add_from_chain
            // appends to them.
            drawing.dwg_object = new System.Collections.Generic.List<DWG_OBJECT>();
            int error = 0;

            if (debugWriter != null)
            {
                debugWriter.WriteLine(StringLookup.U43RJ2rilf(3878));
                debugWriter.WriteLine(StringLookup.U43RJ2rilf(4238));
            }


            /* read the handleref vector */
            do
            {
                uint address = 0;
                uint gotovaddress = 0;
                uint old_byte = 0;

                // Each section starts with a 2-byte big-endian size that is measured from oldpos,
                // so it includes those two bytes. For example, bytes 0x00, 0x10 give 16.
                oldpos = hdl_dat.s_byte;

                // section size, big endian
                bt[0] = this.bit_read_RC(ref hdl_dat);
                bt[1] = this.bit_read_RC(ref hdl_dat);
                size = (ushort)((bt[0] << 8) | (bt[1] & 0x00ff));

                /* read all the handles of the section */
                while ((uint)(hdl_dat.s_byte - oldpos) < size && error == 0)
                {
                    old_byte = hdl_dat.s_byte;
                    int z;

                    // Both values are stored as MC deltas added to running totals that restart in
                    // each section. For offsets, deltas 10 then 20 give object offsets 10 and 30
                    // in obj_dat.
                    address += (uint)bit_read_MC(ref hdl_dat);

                    z = bit_read_MC(ref hdl_dat);
                    gotovaddress += (uint)z;

                    //sgotamento all'indietro
                    if (gotovaddress < 0 || gotovaddress > obj_dat.size)
                    {
                        hdl_dat.chain = null;
                        obj_dat.chain = null;
                        error = 1;
                        break;
                    }

                    Dwg_object_add_from_chain(ref obj_dat, gotovaddress);
                    // An error from the object decoders is reported through m_setObj.NumError, and
                    // this check turns it into a stop here.
                    if (this.m_setObj.NumError != 0)
                        error = 1;

                }//while ((uint)(hdl_dat.s_byte - oldpos) < size

                // The loop stops on error. It also stops when the last handle pair read moved the
                // cursor nowhere, which would otherwise loop without end.
                if (error != 0 || hdl_dat.s_byte == old_byte)
                    break;
                // If the handle data ended mid-byte, the cursor jumps ahead two whole bytes and
                // returns to bit 0 before the CRC is read.
                if (hdl_dat.s_bit > 0)
                {
                    hdl_dat.s_byte += 2;
                    hdl_dat.s_bit = 0;
                }

                // CRC of the section
                bt[0] = this.bit_read_RC(ref hdl_dat);
                bt[1] = this.bit_read_RC(ref hdl_dat);

            } while (hdl_dat.s_byte < endpos && size > 2);


            // Name resolution runs even when an error stopped the walk, so it works on whatever
            // objects were added.
            Dwg_object_HandleToNames();

            if (error != 0)
                return false;
            return true;
        } // Dwg_decode_objects

        // Inserimento di tipo modulare
        private void Dwg_object_add_from_chain(ref BIT_CHAIN dat, uint address)
        {
            // Decodes the object at byte address in dat and, if accepted, appends it to
            // drawing.dwg_object. The cursor is saved here and restored at the end, so each call
            // leaves dat where it was and only reads its own object.
            int codex = 0;
            uint oldbyte = dat.s_byte;
            sbyte oldbit = dat.s_bit;


            dat.s_byte = address;
            dat.s_bit = 0;
            // objCurrentAll collects the common fields that the entity decoders fill in. It is a
            // fresh instance for every call and is cleared to null on exit.
            this.objCurrentAll = new ObjALL();
            this.objCurrentAll.address = address;


            this.objCurrentAll.objSize = this.bit_read_MS(ref dat);
            uint objMvDRead = 0;
            if (this.st_bit_chain.version >= DWG_VERSION_TYPE.R_2010)
            {
                // For R_2010+ an MC follows the size, and sizeBits is the object's bit length
                // minus that value. For example, objSize 40 and 5 give 40*8 - 5 = 315.
                objMvDRead = (uint)this.bit_read_MC(ref dat, false);
                this.objCurrentAll.sizeBits = this.objCurrentAll.objSize * 8U - objMvDRead;
            }

            // type_byte records the byte offset where the type field starts, after the size
            // fields.
            uint pos_type_byte = dat.s_byte;
            this.objCurrentAll.type_byte = pos_type_byte;

            // Read the object type
            if ((uint)this.st_bit_chain.version <= (uint)DWG_VERSION_TYPE.R_2007) // r24 only, not with 2010+
            {
                this.objCurrentAll.type = this.bit_read_BS(ref dat);
            }
            else
            {
                // From R_2010 the type uses a 2-bit prefix. 0 means one RC, 1 means one RC plus
                // 0x1F0 (RC 2 gives 0x1F2), and 2 or 3 mean a full RS.
                byte val = this.bit_read_BB(ref dat);
                if (val == 0)
                {
                    this.objCurrentAll.type = this.bit_read_RC(ref dat);
                }
                else if (val == 1)
                {
                    this.objCurrentAll.type = this.bit_read_RC(ref dat);
                    this.objCurrentAll.type += 0x1F0;
                }
                else
                {
                    this.objCurrentAll.type = this.bit_read_RS(ref dat);
                }
            }

            /* now dispatch DWG Fixedtype into the Type */

            bool bOperate = true;
            this.dwgCurrentObj = null;

            // When mTableLAYERS or mTableBLOCKS is set, only type 0x33 passes for layers, and only
            // BLOCK or BLOCK_HEADER passes for blocks. Every other type is skipped and not added.
            if (this.mTableLAYERS || this.mTableBLOCKS)
            {
                bOperate = false;
                if (this.mTableLAYERS && this.objCurrentAll.type == 0x33)
                    bOperate = true;
                else if (this.mTableBLOCKS)
                {
                    if (this.objCurrentAll.type == (ushort)DWG_OBJECT_TYPE.DWG_TYPE_BLOCK ||
                        this.objCurrentAll.type == (ushort)DWG_OBJECT_TYPE.DWG_TYPE_BLOCK_HEADER)
                        bOperate = true;
                }
            }// mTableLAYERS || mTableBLOCKS

            bool bParsed = true;

            if (bOperate == true)
            {
                switch ((DWG_OBJECT_TYPE)this.objCurrentAll.type)
                {
                    // ===================================================================== Disegna Punto
                    case DWG_OBJECT_TYPE.DWG_TYPE_POINT:
                        this.dwgCurrentObj = new ObjPOINT();
                        bOperate = Dwg_decode_entity(ref this.objCurrentAll, ref dat);
                        if (bOperate)
                            bOperate = Dwg_object_point(ref dat);
                        if (!bOperate)
                            break;
                        bOperate = Dwg_decode_entity_handles(ref this.objCurrentAll, ref dat);
                        break;


                    // ===================================================================== Disegna Line
                    case DWG_OBJECT_TYPE.DWG_TYPE_LINE:
                        this.dwgCurrentObj = new ObjLINE();
                        bOperate = Dwg_decode_entity(ref this.objCurrentAll, ref dat);
                        if (bOperate)
                            bOperate = Dwg_object_line(ref dat);
                        if (!bOperate)
                            break;
                        bOperate = Dwg_decode_entity_handles(ref this.objCurrentAll, ref dat);
                        break;

                    // ===================================================================== Disegna Arco
                    case DWG_OBJECT_TYPE.DWG_TYPE_ARC:
                        this.dwgCurrentObj = new ObjARC();
                        bOperate = Dwg_decode_entity(ref this.objCurrentAll, ref dat);
                        if (bOperate)
                            bOperate = Dwg_object_arc(ref dat);
                        if (!bOperate)
                            break;
                        bOperate = Dwg_decode_entity_handles(ref this.objCurrentAll, ref dat);
                        break;


                    // ===================================================================== Disegna Circle
                    case DWG_OBJECT_TYPE.DWG_TYPE_CIRCLE:
                        this.dwgCurrentObj = new ObjARC();
                        bOperate = Dwg_decode_entity(ref this.objCurrentAll, ref dat);
                        if (bOperate)
                            bOperate = Dwg_object_circle(ref dat);
                        if (!bOperate)
                            break;
                        bOperate = Dwg_decode_entity_handles(ref this.objCurrentAll, ref dat);
                        break;


                    // ===================================================================== Disegna Ellisse
                    case DWG_OBJECT_TYPE.DWG_TYPE_ELLIPSE:
                        this.dwgCurrentObj = new ObjCONICA();
                        bOperate = Dwg_decode_entity(ref this.objCurrentAll, ref dat);
                        if (bOperate)
                            bOperate = Dwg_object_ellipse(ref dat);
                        if (!bOperate)
                            break;
                        bOperate = Dwg_decode_entity_handles(ref this.objCurrentAll, ref dat);
                        break;


                    // ===================================================================== Disegna LWPoli
                    case DWG_OBJECT_TYPE.DWG_TYPE_LWPLINE:
                        this.dwgCurrentObj = new ObjLWPOLI();
                        bOperate = Dwg_decode_entity(ref this.objCurrentAll, ref dat);
                        if (bOperate)
                            bOperate = Dwg_object_lwpoliline(ref dat);
                        if (!bOperate)
                            break;
                        bOperate = Dwg_decode_entity_handles(ref this.objCurrentAll, ref dat);
                        break;


                    // ===================================================================== Disegna Poliline 2D
                    case DWG_OBJECT_TYPE.DWG_TYPE_POLYLINE_2D:
                        this.dwgCurrentObj = new ObjPOLI();
                        bOperate = Dwg_decode_entity(ref this.objCurrentAll, ref dat);
                        if (!bOperate)
                            break;
                        bOperate = Dwg_object_poliline2d(ref dat);
                        break;

                    case DWG_OBJECT_TYPE.DWG_TYPE_VERTEX_2D:
                        this.dwgCurrentObj = new ObjVERTEX();
                        bOperate = Dwg_decode_entity(ref this.objCurrentAll, ref dat);
                        if (bOperate)
                            bOperate = Dwg_object_vertex2d(ref dat);
                        if (bOperate)
                            bOperate = Dwg_decode_entity_handles(ref this.objCurrentAll, ref dat);
                        // bParsed is false here, so the vertex is exempt from the entity_mode
                        // check after the switch. The same exemption applies to insert, attrib,
                        // layer, block, block header and style.
                        bParsed = false;
                        break;


                    // ===================================================================== Disegna Poliline 3D
                    case DWG_OBJECT_TYPE.DWG_TYPE_POLYLINE_3D:
                        this.dwgCurrentObj = new ObjPOLI();
                        bOperate = Dwg_decode_entity(ref this.objCurrentAll, ref dat);
                        if (!bOperate)
                            break;
                        bOperate = Dwg_object_poliline3d(ref dat);
                        break;

                    case DWG_OBJECT_TYPE.DWG_TYPE_VERTEX_3D:
                        this.dwgCurrentObj = new ObjVERTEX();
                        bOperate = Dwg_decode_entity(ref this.objCurrentAll, ref dat);
                        if (bOperate)
                            bOperate = Dwg_object_vertex3d(ref dat);
                        if (bOperate)
                            bOperate = Dwg_decode_entity_handles(ref this.objCurrentAll, ref dat);
                        bParsed = false;
                        break;


                    // ===================================================================== Disegna Spline
                    case DWG_OBJECT_TYPE.DWG_TYPE_SPLINE:
                        // Spline, text, mtext, insert, block, block header and style can each be
                        // turned off through an m_setObj flag. A skipped object is only reported
                        // through DBG_Intesta_Object when debug output is on.
                        if (this.m_setObj.bReadSpline == false)
                        {
                            if (this.debugWriter != null)
                            {
                                DBG_Intesta_Object();
                            }
                            bOperate = false;
                            break;
                        }
                        this.dwgCurrentObj = new ObjSPLINE();
                        bOperate = Dwg_decode_entity(ref this.objCurrentAll, ref dat);
                        if (bOperate)
                            bOperate = Dwg_object_spline(ref dat);
                        if (!bOperate)
                            break;
                        bOperate = Dwg_decode_entity_handles(ref this.objCurrentAll, ref dat);
                        break;


                    // ===================================================================== Disegna Text
                    case DWG_OBJECT_TYPE.DWG_TYPE_TEXT:
                        if (this.m_setObj.bReadTesto == false)
                        {
                            if (this.debugWriter != null)
                            {
                                DBG_Intesta_Object();
                            }
                            bOperate = false;
                            break;
                        }
                        this.dwgCurrentObj = new ObjTESTO();
                        bOperate = Dwg_decode_entity(ref this.objCurrentAll, ref dat);
                        if (!bOperate)
                            break;
                        bOperate = Dwg_object_text(ref dat);
                        break;


                    case DWG_OBJECT_TYPE.DWG_TYPE_MTEXT:
                        if (this.m_setObj.bReadTesto == false)
                        {
                            if (this.debugWriter != null)
                            {
                                DBG_Intesta_Object();
                            }
                            bOperate = false;
                            break;
                        }
                        this.dwgCurrentObj = new ObjTESTO();
                        bOperate = Dwg_decode_entity(ref this.objCurrentAll, ref dat);
                        if (!bOperate)
                            break;
                        bOperate = Dwg_object_mtext(ref dat);
                        break;

#region Blocchi
                    // ===================================================================== Disegna Blocco MACRO
                    case DWG_OBJECT_TYPE.DWG_TYPE_INSERT:
                        if (this.m_setObj.bReadBlocchi == false)
                        {
                            if (this.debugWriter != null)
                            {
                                DBG_Intesta_Object();
                            }
                            bOperate = false;
                            break;
                        }
                        this.dwgCurrentObj = new ObjMACRO();
                        bOperate = Dwg_decode_entity(ref this.objCurrentAll, ref dat);
                        if (bOperate)
                            bOperate = Dwg_object_insert(ref dat);
                        bParsed = false;
                        break;


                    // ===================================================================== Disegna Attrib
                    case DWG_OBJECT_TYPE.DWG_TYPE_ATTRIB:
                        // An attribute is decoded only when the most recently added object is an
                        // ObjBLOCK or an ObjATTRIB. This depends on objects being added in the
                        // order the handle map lists them.
                        if (this.drawing.dwg_object == null || this.drawing.dwg_object.Count == 0)
                            bOperate = false;
                        else if ((this.drawing.dwg_object[drawing.dwg_object.Count - 1] as ObjBLOCK) == null &&
                            (this.drawing.dwg_object[drawing.dwg_object.Count - 1] as ObjATTRIB) == null)
                        {
                            bOperate = false;
                        }

                        if (!bOperate)
                        {
                            if (this.debugWriter != null)
                            {
                                DBG_Intesta_Object();
                            }
                            break;
                        }

                        this.dwgCurrentObj = new ObjATTRIB();
                        bOperate = Dwg_decode_entity(ref this.objCurrentAll, ref dat);
                        if (bOperate)
                            bOperate = Dwg_object_attrib(ref dat);
                        bParsed = false;
                        break;


                    // ===================================================================== Disegna Layer
                    case DWG_OBJECT_TYPE.DWG_TYPE_LAYER:
                        this.dwgCurrentObj = new ObjLAYER();
                        bOperate = Dwg_decode_nongraph(ref this.objCurrentAll, ref dat);
                        if (bOperate)
                            bOperate = Dwg_object_layer(ref dat);
                        bParsed = false;
                        break;

                    // ===================================================================== Disegna Block
                    case DWG_OBJECT_TYPE.DWG_TYPE_BLOCK:
                        if (this.m_setObj.bReadBlocchi == false)
                        {
                            if (this.debugWriter != null)
                            {
                                DBG_Intesta_Object();
                            }
                            bOperate = false;
                            break;
                        }

                        this.dwgCurrentObj = new ObjBLOCK();
                        bOperate = Dwg_decode_entity(ref this.objCurrentAll, ref dat);
                        if (bOperate)
                            bOperate = Dwg_object_block(ref dat);
                        if (bOperate)
                            bOperate = Dwg_decode_entity_handles(ref this.objCurrentAll, ref dat);

                        if (bOperate)
                        {
                            // Blocks whose name starts with either lookup prefix, ignoring case,
                            // are decoded but then dropped.
                            if (((ObjBLOCK)this.dwgCurrentObj).stName.StartsWith(StringLookup.U43RJ2rilf(4290), StringComparison.InvariantCultureIgnoreCase) ||
                                ((ObjBLOCK)this.dwgCurrentObj).stName.StartsWith(StringLookup.U43RJ2rilf(4318), StringComparison.InvariantCultureIgnoreCase))
                            {
                                bOperate = false;
                            }
                        }
                        bParsed = false;
                        break;

                    // ===================================================================== Disegna Block_Header
                    case DWG_OBJECT_TYPE.DWG_TYPE_BLOCK_HEADER:
                        if (this.m_setObj.bReadBlocchi == false)
                        {
                            if (this.debugWriter != null)
                            {
                                DBG_Intesta_Object();
                            }
                            bOperate = false;
                            break;
                        }

                        this.dwgCurrentObj = new ObjBLOCK();
                        bOperate = Dwg_decode_nongraph(ref this.objCurrentAll, ref dat);
                        if (bOperate)
                            bOperate = Dwg_object_block(ref dat);

                        if (bOperate)
                        {
                            if (((ObjBLOCK)this.dwgCurrentObj).stName.StartsWith(StringLookup.U43RJ2rilf(4290), StringComparison.InvariantCultureIgnoreCase) ||
                                ((ObjBLOCK)this.dwgCurrentObj).stName.StartsWith(StringLookup.U43RJ2rilf(4318), StringComparison.InvariantCultureIgnoreCase))
                            {
                                bOperate = false;
                            }
                        }
                        bParsed = false;
                        break;
#endregion

                    // ===================================================================== Disegna Style
                    case DWG_OBJECT_TYPE.DWG_TYPE_STYLE:
                        // Styles are also skipped in minimal import mode, even when text reading
                        // is on.
                        if (this.m_setObj.bReadTesto == false || this.m_setObj.m_ImportMinimal)   // In importa minimal -> false
                        {
                            if (this.debugWriter != null)
                            {
                                DBG_Intesta_Object();
                            }
                            bOperate = false;
                            break;
                        }
                        this.dwgCurrentObj = new ObjSTYLE();
                        bOperate = Dwg_decode_nongraph(ref this.objCurrentAll, ref dat);
                        if (bOperate)
                            bOperate = Dwg_object_style(ref dat);
                        bParsed = false;
                        break;


                    // ===================================================================== Disegna definite class
                    default:
                        // Types not listed above are looked up in the class table at index type -
                        // 500. For example, type 503 uses class 3, and a negative or out-of-range
                        // index rejects the object.
                        codex = this.objCurrentAll.type - 500;
                        if (codex >= this.drawing.num_classes
                            || codex < 0)
                        {
                            bOperate = false;
                            break;
                        }
                        if (string.IsNullOrEmpty(this.drawing.dwg_classes[codex].dxfname))
                        {
                            bOperate = false;
                            break;
                        }
                        // Only classes whose dxfname exactly matches one of the two lookup strings
                        // are decoded, as lightweight polylines. Any other custom class is
                        // dropped.
                        if (string.Compare(drawing.dwg_classes[codex].dxfname, StringLookup.U43RJ2rilf(4346)) == 0 ||
                            string.Compare(drawing.dwg_classes[codex].dxfname, StringLookup.U43RJ2rilf(3460)) == 0)
                        {
                            this.dwgCurrentObj = new ObjLWPOLI();
                            bOperate = Dwg_decode_entity(ref this.objCurrentAll, ref dat);
                            if (bOperate)
                                bOperate = Dwg_object_lwpoliline(ref dat);
                            if (bOperate)
                                bOperate = Dwg_decode_entity_handles(ref this.objCurrentAll, ref dat);
                        }
                        else
                        {
                            bOperate = false;
                        }
                        break;

                }

            }// if (bOperate == true)

            if (bOperate)
            {
                // Objects that ran the full entity path are kept only if entity_mode is not zero.
                // Cases that set bParsed to false bypass this test.
                if (bParsed && this.objCurrentAll.entity_mode == 0)
                    bOperate = false;

            }

            if (bOperate == true)
            {
                this.drawing.num_objects++;
                // InitFromObj copies the common data from objCurrentAll into the typed object
                // before it is added, so it has to run before the fields are cleared below.
                this.dwgCurrentObj.InitFromObj(ref this.objCurrentAll);
                this.drawing.dwg_object.Add(dwgCurrentObj);
                if (debugWriter != null)
                    debugWriter.WriteLine(StringLookup.U43RJ2rilf(4364));
            }

            // Both current-object fields are cleared and the caller's cursor is put back, whether
            // or not the object was accepted.
            this.dwgCurrentObj = null;
            this.objCurrentAll = null;
            dat.s_byte = oldbyte;
            dat.s_bit = oldbit;

        } // Dwg_object_add_from_chain

    } // class

} // ns
