/*
 * Decodes the R2000 and R2004 binary drawing layouts, plus one text-style object record, into the
 * reader's shared header and drawing state. Decode_r2000 reads the fixed header bytes and the
 * section locator table. Depending on the layer/block table flags and nUnitaMisura, it then reads
 * the variables and classes sections; it always reads the object map, and it may then reposition
 * for the measurement section. Decode_r2004 decrypts the fixed header block, decompresses the
 * section map into header.section, and decompresses the section-info page into
 * header.section_info; it then reads variables, classes and handles. Every step shares
 * st_bit_chain as its cursor and sets s_byte and s_bit itself before reading, and errors go to
 * m_setObj.WriteError with a false return.
 */
namespace RalneVo.DxfLibrary.v2 {
    using System;
    using System.Collections.Generic;
    using RalneVo.CadLibrary.v2;

    using RalneVo.CadGeos.v2;

    internal partial class DwgReader {

        /// <summary>
        /// Reads one text-style record from dat into the current object; the cast at the top
        /// requires dwgCurrentObj to be an ObjSTYLE. When objCurrentAll.bStream is set, the name,
        /// font file and big-font file come from a separate string stream at
        /// objCurrentAll.str_byte/str_bit, while every other field stays in the main stream. The
        /// method hops between the two cursors for those strings. Always returns true.
        /// </summary>
        private bool Dwg_object_style(ref BIT_CHAIN dat) {
            ObjSTYLE st = (ObjSTYLE)dwgCurrentObj;

            uint ryte;
            sbyte rbit;
            double dummy;

            // Entry position of the main stream, kept so the cursor can be put back after the name
            // is read from the string stream.
            ryte = dat.s_byte;
            rbit = dat.s_bit;

            dummy = 0;

            PushPosition(ref dat);

            // R13-R14 Only:
            if (!objCurrentAll.bStream) {
                // Inline case: the name is read straight from the main stream, which moves dat
                // past it.
                st.stName = bit_read_TV(ref dat);
            } else {
                // String-stream case: move dat to the saved string cursor, read the name, and
                // store the moved string cursor so the next string read continues there. Then
                // restore dat to the entry position so the fixed fields below come from the main
                // stream.
                dat.s_byte = objCurrentAll.str_byte;
                dat.s_bit = objCurrentAll.str_bit;
                PushPosition(ref dat);
                st.stName = bit_read_TV(ref dat);
                objCurrentAll.str_byte = dat.s_byte;
                objCurrentAll.str_bit = dat.s_bit;

                dat.s_byte = ryte;
                dat.s_bit = rbit;
            }
            if(debugWriter != null) { debugWriter.WriteLine((m_setObj.IsLanleRio ? GetPosition()+"]": "")+"TextStyle.stName: "+st.stName); }
            PushPosition(ref dat);
            PushPosition(ref dat);
            st.Flags64 = bit_read_B(ref dat);
            if (debugWriter != null) { debugWriter.WriteLine((m_setObj.IsLanleRio ? GetPosition() + "]" : "") + "TextStyle._64_flag: " + st.Flags64.ToString()); }
            // Only for versions numbered 4 or lower: the stored value is one above the index and
            // is decremented, so a stored 3 becomes 2 and a stored 0 becomes -1.
            if ((int)st_bit_chain.version <= 4) {
                st.xrefindex_plus1 = (short)bit_read_BS(ref dat);
                st.xrefindex_plus1--;
            }
            // Three single-bit flags read in this order; moving one shifts every field after it by
            // a bit.
            st.xrefdep = bit_read_B(ref dat);
            st.shape_file = bit_read_B(ref dat);
            st.vertical = bit_read_B(ref dat);
            PushPosition(ref dat);
            // fixed_height and width_factor are two bit-coded doubles read back to back.
            st.fixed_height = bit_read_BD(ref dat);
            st.width_factor = bit_read_BD(ref dat);
            if (debugWriter != null) { debugWriter.WriteLine((m_setObj.IsLanleRio ? GetPosition() + "]" : "") + "TextStyle.fixed_height/width_factor: " + st.fixed_height.ToString("G20")+"/"+st.width_factor.ToString("G20")); }
            PushPosition(ref dat);
            // The raw angle goes into dummy and is passed through GeoMath.GeoAngle with the radian
            // and degree enum values before being stored; the log prints both the raw and the
            // stored value.
            dummy = bit_read_BD(ref dat);
            st.oblique_ang = GeoMath.GeoAngle(CAD_ANGLE.CAD_ANGLE_RAD, CAD_ANGLE.CAD_ANGLE_DEG, dummy);
            if (debugWriter != null) { debugWriter.WriteLine((m_setObj.IsLanleRio ? GetPosition() + "]" : "") + "TextStyle.oblique_ang (Rad/Deg): " + dummy.ToString("G20") + "/" + st.oblique_ang.ToString("G20")); }
            PushPosition(ref dat);
            // generation is a raw byte read ahead of the last_height double.
            st.generation = bit_read_RC(ref dat);
            st.last_height = bit_read_BD(ref dat);
            if (debugWriter != null) { debugWriter.WriteLine((m_setObj.IsLanleRio ? GetPosition() + "]" : "") + "TextStyle.generation/last_height: " + st.generation.ToString() + "/" + st.last_height.ToString("G20")); }
            // R13-R14 Only:
            if (!objCurrentAll.bStream) {
                // Inline case: both font names follow the fixed fields directly in the main
                // stream.
                st.font_filename = bit_read_TV(ref dat);
                if (debugWriter != null) { debugWriter.WriteLine((m_setObj.IsLanleRio ? GetPosition() + "]" : "") + "TextStyle.font_filename: " + st.font_filename); }
                PushPosition(ref dat);
                st.bigfont_filename = bit_read_TV(ref dat);
                if (debugWriter != null) { debugWriter.WriteLine((m_setObj.IsLanleRio ? GetPosition() + "]" : "") + "TextStyle.bigfont_filename: " + st.bigfont_filename); }
            } else {
                // Re-capture the main cursor here, because dat has moved past the fixed fields
                // since entry; restoring the entry values would rewind over them.
                ryte = dat.s_byte;
                rbit = dat.s_bit;
                dat.s_byte = objCurrentAll.str_byte;
                dat.s_bit = objCurrentAll.str_bit;
                // Both font names are read one after the other from the string stream, then dat
                // returns to the main position captured just above.
                PushPosition(ref dat);
                st.font_filename = bit_read_TV(ref dat);
                if (debugWriter != null) { debugWriter.WriteLine((m_setObj.IsLanleRio ? GetPosition() + "]" : "") + "TextStyle.font_filename: " + st.font_filename); }
                st.bigfont_filename = bit_read_TV(ref dat);
                if (debugWriter != null) { debugWriter.WriteLine((m_setObj.IsLanleRio ? GetPosition() + "]" : "") + "TextStyle.bigfont_filename: " + st.bigfont_filename); }

                dat.s_byte = ryte;
                dat.s_bit = rbit;
            }
            // the CRC will be handled by the caller function.
            return true;
        }

        /// <summary>
        /// Decodes an R2000-layout drawing from st_bit_chain in a fixed order: header fields,
        /// section locators, optional variables and classes, objects, optional measurement, then
        /// header.Initialize(). The locator step must run first because every later step indexes
        /// header.section.
        /// </summary>
        private bool Decode_r2000() {
            // The common part of the header.
            // Read maintenance version:
            this.st_bit_chain.s_byte = 11;
            // The maintenance version is the byte at absolute offset 11; s_byte is set directly,
            // so the chain's previous position does not matter.
            this.st_bit_chain.maintenance = this.bit_read_RC(ref this.st_bit_chain);
            if (debugWriter != null) { this.debugWriter.WriteLine("ch.Decode_r2000 [" + "1B"        + "]: maintenance: " + this.st_bit_chain.maintenance.ToString()); }

            // Read ACAD code page number:
            this.st_bit_chain.s_byte = 19;
            // The code page is a raw short at absolute offset 19.
            this.st_bit_chain.codepage = this.bit_read_RS(ref this.st_bit_chain);
            if (debugWriter != null) { this.debugWriter.WriteLine("ch.Decode_r2000 [" + "?x"        + "]: codepage: " + this.st_bit_chain.codepage.ToString()); }
            // End of common part of the header.

            // Started section locator part:
            bool doSectionLocators = (mTableLAYERS || mTableBLOCKS) ? false : true;

            // Read the section LOCATORS
            this.st_bit_chain.s_byte = 21;

            // The locator table starts at byte 21, right after the code page. It is read even when
            // only layer or block tables are wanted, because the object map's address comes from
            // header.section[2].
            if (Dec_r2000_section_locator() == false)
                return false;

            // doSectionLocators is false when either mTableLAYERS or mTableBLOCKS is set;
            // variables and classes are then skipped and only the object map is decoded.
            if (doSectionLocators == true) {

                // Variables are decoded only when nUnitaMisura is above 1; with 0 or 1 the
                // variables are skipped but classes are still read.
                if (m_setObj.nUnitaMisura > 1) {

                    // Read the variables:
                    if (Dec_r2000_variables() == false)
                        return false;
                }

                // Read the classes:
                if (Dec_r2000_classes() == false)
                    return false;

            }

            // Read the objects:
            if (Dec_r2000_objects() == false)
                return false;

            // Measurement follows the same flag as variables and classes.
            if (doSectionLocators == true) {
                // Read the measurement:
                if (Dec_r2000_measurement() == false)
                    return false;

            }

            header.Initialize();

            return true;
        }

        /// <summary>
        /// Reads the R2000 locator table from the current st_bit_chain position into
        /// header.section. The table is an RL record count, then per record an RC number, an RL
        /// address and an RL size. The count is cast to ushort, so a stored 65536 becomes 0 and is
        /// rejected like an empty table, while 65537 becomes 1.
        /// </summary>
        private bool Dec_r2000_section_locator() {
            //Read the number of records for section locators.
            header.num_sections = (ushort)bit_read_RL(ref st_bit_chain);

            // If no sections: error
            if (header.num_sections == 0) {
                m_setObj.WriteError(CommonSet.Err_num.ERR_PRGINVALID, "!eE+Ll#w", true);
                if (debugWriter != null) { this.debugWriter.WriteLine("***ERROR: header.num_sections == 0"); }
                return false;
            }

            header.section = new DWG_SECTION[header.num_sections];
            if (header.section == null) {
                m_setObj.WriteError(CommonSet.Err_num.ERR_MEMORY, "*+<Y@7Z2?", true);
                if (debugWriter != null) { this.debugWriter.WriteLine("***ERROR: Couldn't allocate memory, header.num_sections:" + header.num_sections.ToString() + "!"); }
                return false;
            }

            if (debugWriter != null && bDbgAll) { this.debugWriter.WriteLine("num_sections: " + header.num_sections.ToString() + "[RL]"); }
            // Read the sections:
            for (int i = 0; i < header.num_sections; i++) {
                // Reading order is number, address, size; swapping the two RL reads would swap
                // every section's address and size.
                header.section[i].number = bit_read_RC(ref st_bit_chain);
                header.section[i].address = bit_read_RL(ref st_bit_chain);
                header.section[i].size = bit_read_RL(ref st_bit_chain);

                if (debugWriter != null && bDbgAll) {
                    this.debugWriter.WriteLine("[3RC+2RL] section[i].number: i=" + header.section[i].number.ToString());
                    this.debugWriter.WriteLine("[3RC+2RL] section[i].size: " + header.section[i].size.ToString());
                    this.debugWriter.WriteLine("[3RC+2RL] section[i].address: " + header.section[i].address.ToString());
                }
            }

            // After the last record, bit_search_sentinel is called with the decoded header-end
            // sentinel.
            bit_search_sentinel(ref st_bit_chain, decode_sentinel(DWG_SENTINEL.DWG_SENTINEL_HEADER_END));

            return true;
        }

        /// <summary>
        /// Positions st_bit_chain 16 bytes past section 0's address and reads and discards an RL
        /// size. It then hands the chain to Dwg_decode_variables from bit 0. Section 0 exists
        /// because the locator step rejects an empty table.
        /// </summary>
        private bool Dec_r2000_variables() {
            st_bit_chain.s_byte = header.section[0].address + 16;
            bit_read_RL(ref st_bit_chain); // size
            st_bit_chain.s_bit = 0;

            return Dwg_decode_variables(ref st_bit_chain);
        }

        /// <summary>
        /// Classes live in section 1, read 16 bytes past its address like the variables; fewer than
        /// two locator records is reported as an invalid-program error.
        /// </summary>
        private bool Dec_r2000_classes() {
            if (header.num_sections < 2) {
                m_setObj.WriteError(CommonSet.Err_num.ERR_PRGINVALID, "!eE+Ll#w", true);
                return false;
            }

            //We have a section that might be null, so here we check if the total sections in DWG is >1, else we assume no section
            st_bit_chain.s_byte = header.section[1].address + 16;
            st_bit_chain.s_bit = 0;

            // ret follows a return-code style: 0 on success, 1 when Dwg_decode_classes fails,
            // which becomes false.
            int ret = 0; //RETCODE_SUCCESS
            if (Dwg_decode_classes(ref st_bit_chain) == false)
                ret = 1;// RETCODE_ERROR;

            if (ret != 0) return false;

            return true;
        }

        /// <summary>
        /// With five or more locator records, only sets the cursor to section 4's start at bit 0;
        /// with four or fewer it does nothing. Both cases return true.
        /// </summary>
        private bool Dec_r2000_measurement() {
            if (header.num_sections <= 4) {
                // It has no size
                return true;
            }

            st_bit_chain.s_byte = header.section[4].address;
            st_bit_chain.s_bit = 0;

            return true;
        }
        //--------------------------------------------------------------------------------
        bool Dec_r2000_objects() {
            // Walks the object map in section 2 as a series of blocks. Each block starts with a
            // two-byte big-endian size, holds pairs of values read with bit_read_MC, and ends with
            // a two-byte CRC. At least three sections must exist, since section 2 is indexed.
            if (header.section == null || header.num_sections < 3 || header.section.Length < 3) {
                m_setObj.WriteError(CommonSet.Err_num.ERR_PRGINVALID, "!eE+Ll#w", true);
                return false;
            }

            st_bit_chain.s_byte = header.section[2].address;
            st_bit_chain.s_bit = 0;

            byte[] RCs = new byte[2];
            // end_address is the byte just past section 2: its start address plus its size; the
            // outer loop stops once the cursor reaches it.
            uint end_address = st_bit_chain.s_byte + header.section[2].size;

            // The object list is rebuilt from empty on every call, so a second call discards
            // objects added by the first.
            drawing.num_objects = 0;
            drawing.dwg_object = new List<DWG_OBJECT>();

            int error;
            ushort size;
            // uncovered_gap starts at the chain size and only shrinks, keeping the smallest
            // accumulated second delta; unknown_obj_max_size keeps the largest.
            long uncovered_gap = unchecked((long)st_bit_chain.size); //i64
            long unknown_obj_max_size = 0;      //i64 error keep track of the last unknown object max size

            error = 0;

            if (debugWriter != null) { this.debugWriter.WriteLine("Dec_r2000_objects: Ini"); }
            if (debugWriter != null) { this.debugWriter.WriteLine("" + "                                          Type  Size    PtrPosition                   Name"); }
            do {
                uint entpos = 0;
                uint previous_address;
                uint obj_handle;
                uint _obj_handle;

                /* Data size.
                 * This size does not include the CRC. The RS following the object data is the CRC
                 */
                previous_address = st_bit_chain.s_byte;
                RCs[0] = bit_read_RC(ref st_bit_chain);
                RCs[1] = bit_read_RC(ref st_bit_chain);
                // Block size is big-endian: bytes 0x01 0x2C give 0x012C = 300 bytes, counted from
                // previous_address and excluding the CRC.
                size = (ushort)(RCs[0] << 8 | RCs[1]);
                //prevent extra round back
                if (size > 2035) {
                    // A size above 2035 ends the walk with an error before any entry of that block
                    // is read.
                    error = 1;
                    break;
                }
                // Both running totals restart at 0 for each block, so the deltas inside a block
                // accumulate only within that block.
                obj_handle = 0;
                _obj_handle = 0;

                // Entries are read while fewer than size bytes have been consumed since the size
                // field, counted in whole bytes; the loop stops early once an error is flagged.
                while (st_bit_chain.s_byte - previous_address < size && error == 0) {
                    entpos = st_bit_chain.s_byte;

                    //First: Object type            // rmk/update: so we know What's the next offset
                    {   //Variation
                        // obj_handle accumulates the first delta of each entry; with deltas 5 then
                        // 3 it holds 5 after the first entry and 8 after the second.
                        int _offset = bit_read_MC(ref st_bit_chain);
                        // Absolute offset
                        obj_handle += (UInt32)_offset;
                    }

                    //Second: Handle counter           // rmk: this is the current offset handle
                    {   //Variation
                        int _offset = bit_read_MC(ref st_bit_chain);
                        // _obj_handle accumulates the second delta, and that running total is what
                        // gets passed to Dwg_object_add_from_chain.
                        _obj_handle += (UInt32)_offset;
                    }

                    // If the two reads left s_byte unchanged the block cannot advance, so the
                    // inner loop stops instead of spinning.
                    if (st_bit_chain.s_byte == entpos)  /* No progress */
                        break;

                    /* max void space size */
                    if (unknown_obj_max_size < _obj_handle)
                        unknown_obj_max_size = _obj_handle;

                    if (uncovered_gap > _obj_handle)
                        uncovered_gap = _obj_handle;

                    // rmk: add from DWG char
                    // obj_handle-Hex = object type; int type from bit_read_MC
                    // _obj_handle   = after: object offset from position.

                    Dwg_object_add_from_chain(ref st_bit_chain, _obj_handle); //Data pointer
                    // Any error recorded in m_setObj while adding the object stops both loops.
                    if (m_setObj.NumError != CommonSet.Err_num.ERR_NONE) {
                        error = 1;//RETCODE_ERROR;
                    }
                } //End of: while (st_bit_chain.s_byte - previous_address < size && error == RETCODE_SUCCESS)

                // Also catches the no-progress break above, because entpos still holds the
                // position where the stalled entry began.
                if (error > 0 || st_bit_chain.s_byte == entpos)
                    break;

                /* 2 bytes CRC stored in the ends */

                /* Align on byte boundary, if necessary */
                if (st_bit_chain.s_bit > 0) {
                    // The CRC starts on a byte boundary, so a partly read byte is skipped.
                    st_bit_chain.s_byte++;
                    st_bit_chain.s_bit = 0;
                }

                // The two CRC bytes are read only to step past them; their value is not compared.
                // The walk then continues while the cursor is before end_address and the block
                // just read was larger than 2 bytes, so a block of size 2 or less is the last one
                // processed.
                RCs[0] = bit_read_RC(ref st_bit_chain);   //CRC
                RCs[1] = bit_read_RC(ref st_bit_chain);   //CRC

            } while (st_bit_chain.s_byte < end_address
                && size > 2);

            // Dwg_object_HandleToNames runs even after an error, over whatever objects were added
            // before it.
            Dwg_object_HandleToNames();

            /* Done decoding objects */
            if (error != 0)
                return false;

            return true;

        }

        // Decode the R13/R14 and later version, after getting the correct address.
        private bool Decode_r2004() {
            // Runs the R2004 sequence: fixed header fields, decryption of the 108-byte header
            // block, section map, and section info. It then reads variables and classes (under the
            // same flags as R2000) and handles. Each step depends on the header.section and
            // header.section_info built by the steps before it.
            int i, j, seed;
            DWG_HEADER_2004 _dwg;
            DWG_SYSTEM_SECTION system;
            bool doSectionLocators;

            //Handle the header in a pretty way
            _dwg = new DWG_HEADER_2004();
            // _dwg and system are local scratch structures; a failed Initialize on either is
            // reported as a memory error.
            if (_dwg.Initialize() == false) {// Memory block
                m_setObj.WriteError(CommonSet.Err_num.ERR_MEMORY, "*+<Y@7Z2?", true);
                if (debugWriter != null) { this.debugWriter.WriteLine("***ERROR: Couldn't allocate memory, _dwg"); }
                return false;
            }

            //use a temporary to handle the decrypted data
            system = new DWG_SYSTEM_SECTION();

            if (system.Initialize() == false) {// Memory block
                m_setObj.WriteError(CommonSet.Err_num.ERR_MEMORY, "*+<Y@7Z2?", true);
                if (debugWriter != null) { this.debugWriter.WriteLine("***ERROR: Couldn't allocate memory, system"); }
                return false;
            }

            /* Common part of the header.
             * Read maintenance version.
             */
            st_bit_chain.s_byte = 11;
            st_bit_chain.maintenance = bit_read_RC(ref st_bit_chain);
            if (debugWriter != null) { this.debugWriter.WriteLine("ch.Decode_r2004 [" + "1B" + "]: maintenance: " + this.st_bit_chain.maintenance.ToString()); }

            /* Read ACAD code page number. */
            st_bit_chain.s_byte = 19;
            st_bit_chain.codepage = bit_read_RS(ref st_bit_chain);
            if (debugWriter != null) { this.debugWriter.WriteLine("ch.Decode_r2004 [" + "?x" + "]: codepage: " + this.st_bit_chain.codepage.ToString()); }
            // End of common part of the header.

            /* The decryption of the section data (header_data) begin at position 0x80 */
            st_bit_chain.s_byte = 0x80;

            // Each of the 108 bytes from 0x80 is XORed with the seed shifted right 16, keeping the
            // low 8 bits; shift binds tighter than XOR here. The seed is updated as seed*214013 +
            // 2531011 in wrapping int arithmetic. First step: 1*214013 + 2531011 = 2745024, and
            // 2745024 >> 16 = 41, so the first byte is XORed with 41.
            seed = 1;
            for (i = 0; i < 108; i++) {
                seed *= 214013;
                seed += 2531011;
                _dwg.encrypted_data[i] = (byte)(bit_read_RC(ref st_bit_chain) ^ seed >> 16);
            }

            doSectionLocators = (mTableLAYERS || mTableBLOCKS) ? false : true;
            /* The header_data (unencrypted) contains the decryption key (datos) */
            st_bit_chain.s_byte = (uint)(_dwg.Section_map_address + 0x100);

            // The 20 raw bytes at Section_map_address + 0x100 are copied into system.data before
            // its Comp_data_size and Decomp_data_size are passed on to the map decoder.
            for (i = 0; i < 20; i++)
                system.data[i] = bit_read_RC(ref st_bit_chain);

            // Rebuilds header.section from the decompressed map; on success its addresses are
            // absolute offsets starting at 0x100.
            if (Dec_r2004_section_map((uint)system.Comp_data_size, (uint)system.Decomp_data_size) == false)
                return false;

            if (header.section == null)//if no alloc... no section
                return false;

            // The section-info page is found by matching _dwg.Section_info_id against the map
            // numbers; a negative result means no match and aborts.
            i = Find_section(_dwg.Section_info_id);
            if (i < 0)
                return false;

            // The info page's own 20-byte header is read into system.data the same way, replacing
            // the map's sizes before section info is decompressed.
            st_bit_chain.s_byte = header.section[i].address;

            for (j = 0; j < 20; j++) {
                system.data[j] = bit_read_RC(ref st_bit_chain);
            }
            if (Dec_r2004_section_info((uint)system.Comp_data_size, (uint)system.Decomp_data_size) == false)
                return false;

            // Same gating as R2000: either table flag skips variables and classes, and variables
            // also need nUnitaMisura above 1.
            if (doSectionLocators == true) {

                if (m_setObj.nUnitaMisura > 1) {

                    if (Dec_r2004_section_variables() == false)
                        return false;
                }

                if (Dec_r2004_section_classes() == false)
                    return false;
            }

            // Handles are always decoded, even when only layers or blocks are wanted.
            if (Dec_r2004_section_handles() == false)
                return false;

            header.Initialize();

            return true;
        }

        // Helper. Decode section map, allocs header.section
        private bool Dec_r2004_section_map(uint comp_data_size, uint decomp_data_size) {
            // Decompresses comp_data_size bytes into a decomp_data_size buffer and parses it in
            // two passes: the first counts records to size header.section, the second fills them
            // in. Each record is 8 bytes: an int32 number and a uint32 size. A negative number
            // adds 16 more bytes holding parent, left, right and Reserved.
            byte[] decomp;
            int ix;
            int section_size;
            int address = 0x100;
            int reedduntil = 0;

            decomp = new byte[decomp_data_size];
            if (decomp == null) {
                m_setObj.WriteError(CommonSet.Err_num.ERR_MEMORY, "*+<Y@7Z2?", true);
                if (debugWriter != null) { this.debugWriter.WriteLine("***ERROR: Couldn't allocate memory, decomp " + decomp_data_size.ToString() + "[bytes]."); }
                return false;
            }

            // A decompression failure is reported as an invalid program and stops the decode.
            if (Decompress_r2004_section(ref decomp, 0, comp_data_size) == false) {
                decomp = null;
                m_setObj.WriteError(CommonSet.Err_num.ERR_PRGINVALID, "!eE+Ll#w", true);
                if (debugWriter != null) { this.debugWriter.WriteLine("***ERROR: Malformed decompression! "); }
                return false;
            }

            reedduntil = 0;
            section_size = (int)decomp_data_size;

            header.num_sections = 0;
            header.section = null;
            ix = 0;/*Or 4 on later ACAD versions seems to be handled into the Decompress_r2004_section*/
            // Counting pass; it stops once section_size reaches 0 or below. Every read is
            // bounds-checked, and the count may not pass 65535 since num_sections is a ushort.
            while (section_size > 0) {
                if (ix + 8 > decomp.Length || header.num_sections == ushort.MaxValue) {
                    m_setObj.WriteError(CommonSet.Err_num.ERR_PRGINVALID, "!eE+Ll#w", true);
                    if (debugWriter != null) { this.debugWriter.WriteLine("***ERROR: Malformed section map! "); }
                    return false;
                }
                // Only the sign of the record's first int32 matters here: a negative value means
                // the 16-byte trailer follows.
                reedduntil = BitConverter.ToInt32(decomp, ix);  //1i32, 3-0=+, else=-

                section_size -= 8;          //Forwards to the next section
                ix += 8;

                if (reedduntil < 0) {
                    if (ix + 16 > decomp.Length) {
                        m_setObj.WriteError(CommonSet.Err_num.ERR_PRGINVALID, "!eE+Ll#w", true);
                        if (debugWriter != null) { this.debugWriter.WriteLine("***ERROR: Malformed section map! "); }
                        return false;
                    }
                    section_size -= 16; // 4uint32
                    ix += 16;
                }
                header.num_sections++;
            }

            // The second pass reuses this count; because the first pass checked every read, the
            // reads below stay inside decomp.
            header.section = new DWG_SECTION[header.num_sections];
            if (header.section == null) {
                m_setObj.WriteError(CommonSet.Err_num.ERR_MEMORY, "*+<Y@7Z2?", true);
                if (debugWriter != null) { this.debugWriter.WriteLine("***ERROR: Couldn't allocate memory, header.num_sections:" + header.num_sections.ToString() + "!"); }
                return false;
            }

            if (debugWriter != null && bDbgAll) { this.debugWriter.WriteLine("Dec_r2004_section_map"); }
            if (debugWriter != null && bDbgAll) { this.debugWriter.WriteLine("Number of previously found sections: " + header.num_sections.ToString() + "!"); }

            section_size = (int)decomp_data_size;
            ix = 0;

            // Addresses are not stored in the map: each one is the running sum of earlier sizes,
            // starting at 0x100. Sizes 0x7400 and 0x400 give addresses 0x100 and 0x7500, and the
            // next record would start at 0x7900.
            address = 0x100;
            reedduntil = 0;
            for (int i = 0; section_size > 0 && i < header.num_sections; ++i) {
                //RL id          1i32, 3-0=+, else=-
                header.section[i].number = BitConverter.ToInt32(decomp, ix); // long x; 
                //RL decomp_size 2u32
                header.section[i].size = BitConverter.ToUInt32(decomp, ix + 4); // long x;
                header.section[i].address = (uint)address;

                // Sizes of negative-number records also advance the running address.
                address += (int)header.section[i].size;

                section_size -= 8;          //Forwards to the next section
                ix += 8;

                if (debugWriter != null && bDbgAll) {
                    this.debugWriter.WriteLine("[2RL] header.section[i].number: i=" + header.section[i].number.ToString());
                    this.debugWriter.WriteLine("[2RL] header.section[i].size: " + header.section[i].size.ToString());
                    this.debugWriter.WriteLine("[2RL] header.section[i].address: " + header.section[i].address.ToString());
                }

                if (header.section[i].number < 0) {
                    // The trailer words sit right after the 8-byte record, since ix was already
                    // advanced past it.
                    header.section[i].parent = BitConverter.ToUInt32(decomp, ix);// long x; 
                    header.section[i].left = BitConverter.ToUInt32(decomp, ix + 4);// long x; 
                    header.section[i].right = BitConverter.ToUInt32(decomp, ix + 8);// long x; 
                    header.section[i].Reserved = BitConverter.ToUInt32(decomp, ix + 12);// long x; 

                    section_size -= 16; // 4uint32
                    ix += 16;

                    if (debugWriter != null && m_setObj.IsLanleRio && bDbgAll) { this.debugWriter.WriteLine("[RL] header.section[i].parent : " + header.section[i].parent.ToString()); }
                    if (debugWriter != null && m_setObj.IsLanleRio && bDbgAll) { this.debugWriter.WriteLine("[RL] header.section[i].left   : " + header.section[i].left.ToString()); }
                    if (debugWriter != null && m_setObj.IsLanleRio && bDbgAll) { this.debugWriter.WriteLine("[RL] header.section[i].right  : " + header.section[i].right.ToString()); }
                    if (debugWriter != null && m_setObj.IsLanleRio && bDbgAll) { this.debugWriter.WriteLine("[RL] header.section[i].x00    : " + header.section[i].Reserved.ToString()); }
                }
            }

            if (debugWriter != null && bDbgAll) { this.debugWriter.WriteLine("End_of: Dec_r2004_section_map"); }
            decomp = null;

            return true;
        }

        // Helper. Decode section info, uses and alloc header.section (prev called section_map)
        private bool Dec_r2004_section_info(uint comp_data_size, uint decomp_data_size) {
            // Decompresses the section-info page and fills header.section_info. The buffer starts
            // with a ushort description count, and descriptions begin at offset 0x14. Each
            // description is eight int32 fields (32 bytes) plus a 64-byte ASCII name, followed by
            // num_sections page entries of 16 bytes each: number, data size, start offset and end
            // offset. A description listing 2 pages therefore takes 96 + 32 = 128 bytes.
            int k, s;
            int section_number, data_size, start_offset, end_offset;//i64
            byte[] decomp;
            int ix;

            decomp = new byte[decomp_data_size];
            if (decomp == null) {
                m_setObj.WriteError(CommonSet.Err_num.ERR_MEMORY, "*+<Y@7Z2?", true);
                if (debugWriter != null) { this.debugWriter.WriteLine("***ERROR: Couldn't allocate memory, decomp " + decomp_data_size.ToString() + "[bytes]"); }
                return false;
            }

            if (Decompress_r2004_section(ref decomp, 0, comp_data_size) == false) {
                decomp = null;
                m_setObj.WriteError(CommonSet.Err_num.ERR_PRGINVALID, "!eE+Ll#w", true);
                if (debugWriter != null) { this.debugWriter.WriteLine("***ERROR: Malformed decompression! "); }
                return false;
            }

            // At least two bytes are needed to read the count.
            if (decomp.Length < 2) {
                m_setObj.WriteError(CommonSet.Err_num.ERR_PRGINVALID, "!eE+Ll#w", true);
                if (debugWriter != null) { this.debugWriter.WriteLine("***ERROR: Malformed section info! "); }
                return false;
            }

            header.num_descriptions = BitConverter.ToUInt16(decomp, 0);
            header.section_info = null;                             //typedef, single allocate
            // With a count of 0, section_info stays null and the loop below does nothing.
            if (header.num_descriptions > 0) {
                header.section_info = new DWG_SECTION_INFO[header.num_descriptions];

                if (header.section_info == null || header.section_info.Length != header.num_descriptions) {
                    m_setObj.WriteError(CommonSet.Err_num.ERR_MEMORY, "*+<Y@7Z2?", true);
                    if (debugWriter != null) { this.debugWriter.WriteLine("***ERROR: Couldn't allocate memory, header.section_info!"); }
                    return false;
                }
            }

            if (debugWriter != null && bDbgAll) { this.debugWriter.WriteLine("Dec_r2004_section_info"); }
            if (debugWriter != null && bDbgAll) { this.debugWriter.WriteLine("header.section_info.num_descriptions: " + header.num_descriptions.ToString() + "!"); }

            ix = 0x14; //16'RC / 752'RL

            for (k = 0; k < header.num_descriptions; k++) {
                // Each description needs 96 bytes before its page list; a short buffer fails
                // rather than reading past the end.
                if (ix + 96 > decomp.Length) {
                    m_setObj.WriteError(CommonSet.Err_num.ERR_PRGINVALID, "!eE+Ll#w", true);
                    if (debugWriter != null) { this.debugWriter.WriteLine("***ERROR: Malformed section info! "); }
                    return false;
                }
                header.section_info[k].size = BitConverter.ToInt32(decomp, ix);            // (long) dat->byte[0x14 ... 0x17];
                header.section_info[k].unknown1 = BitConverter.ToInt32(decomp, ix + 4);      // 
                header.section_info[k].num_sections = BitConverter.ToInt32(decomp, ix + 8);     // (long) dat->byte[0x1C ... 0x1F];
                header.section_info[k].max_decomp_size = BitConverter.ToInt32(decomp, ix + 12);    // (long) dat->byte[0x20 ... 0x23];
                header.section_info[k].unknown2 = BitConverter.ToInt32(decomp, ix + 16);
                header.section_info[k].compressed = BitConverter.ToInt32(decomp, ix + 20);
                header.section_info[k].type = BitConverter.ToInt32(decomp, ix + 24);
                header.section_info[k].encrypted = BitConverter.ToInt32(decomp, ix + 28);

                ix += 32;
                // The name bytes are decoded as ASCII and cut at the first NUL; all 64 bytes are
                // consumed whatever the name's length.
                header.section_info[k].name = System.Text.Encoding.ASCII.GetString(decomp, ix, 64).Split('\0')[0];//(long) dat->byte[0x28 ...0x227]; //WCHAR

                ix += 64;

                if (debugWriter != null && bDbgAll) { this.debugWriter.WriteLine("Section name: " + header.section_info[k].name); }
                if (debugWriter != null && bDbgAll) { this.debugWriter.WriteLine("section_info->size: " + header.section_info[k].size.ToString()); }
                if (m_setObj.IsLanleRio) { if (debugWriter != null && bDbgAll) { this.debugWriter.WriteLine("section_info->unknown1: " + header.section_info[k].unknown1.ToString()); } }
                if (debugWriter != null && bDbgAll) { this.debugWriter.WriteLine("section_info->num_sections: " + header.section_info[k].num_sections.ToString()); }
                if (m_setObj.IsLanleRio) { if (debugWriter != null && bDbgAll) { this.debugWriter.WriteLine("section_info->max_decomp_size: " + header.section_info[k].max_decomp_size.ToString()); } }
                if (m_setObj.IsLanleRio) { if (debugWriter != null && bDbgAll) { this.debugWriter.WriteLine("section_info->unknown2: " + header.section_info[k].unknown2.ToString()); } }
                if (debugWriter != null && bDbgAll) { this.debugWriter.WriteLine("section_info->compressed: " + header.section_info[k].compressed.ToString()); }
                if (debugWriter != null && bDbgAll) { this.debugWriter.WriteLine("section_info->type: " + header.section_info[k].type.ToString()); }
                if (debugWriter != null && bDbgAll) { this.debugWriter.WriteLine("section_info->encrypted: " + header.section_info[k].encrypted.ToString()); }

                // Counts below 0 or at 1000 and above are forced to 0, no sections array is
                // created, and no page entries are consumed for that description.
                if (header.section_info[k].num_sections < 0 || header.section_info[k].num_sections >= 1000) {
                    /* IF the header section info has a negative number of sections, it might be
                    * an encoding issue. The value in reality is an unsigned value but it is
                    * encoded as signed, so we got negative numbers. */
                    if (debugWriter != null) { this.debugWriter.WriteLine("Bang, header.section_info[k].num_sections out of range."); }
                    header.section_info[k].num_sections = 0; //- error out
                } else {
                    header.section_info[k].sections = new int[header.section_info[k].num_sections];
                    if (header.section_info[k].num_sections < 1000) {
                        for (s = 0; s < header.section_info[k].num_sections; s++) {
                            if (ix + 16 > decomp.Length) {
                                m_setObj.WriteError(CommonSet.Err_num.ERR_PRGINVALID, "!eE+Ll#w", true);
                                if (debugWriter != null) { this.debugWriter.WriteLine("***ERROR: Malformed section info! "); }
                                return false;
                            }
                            // Only section_number is kept, turned by Find_section into an index
                            // into header.section; the size and offsets are logged and otherwise
                            // dropped.
                            section_number = BitConverter.ToInt32(decomp, ix);
                            data_size = BitConverter.ToInt32(decomp, ix + 4);
                            start_offset = BitConverter.ToInt32(decomp, ix + 8);
                            end_offset = BitConverter.ToInt32(decomp, ix + 12);
                            ix += 16; //(RL*4)

                            header.section_info[k].sections[s] = Find_section(section_number);

                            if (debugWriter != null && bDbgAll) { this.debugWriter.WriteLine("Section number: " + section_number.ToString()); }
                            if (m_setObj.IsLanleRio) { if (debugWriter != null && bDbgAll) { this.debugWriter.WriteLine("section_data_size: " + data_size.ToString()); } }
                            if (m_setObj.IsLanleRio) { if (debugWriter != null && bDbgAll) { this.debugWriter.WriteLine("start_offset: " + start_offset.ToString()); } }
                            if (m_setObj.IsLanleRio) { if (debugWriter != null && bDbgAll) { this.debugWriter.WriteLine("end_offset: " + end_offset.ToString()); } }
                            if (debugWriter != null && bDbgAll) { this.debugWriter.WriteLine("sections[s]: " + header.section_info[k].sections[s].ToString()); }
                        }
                    }
                }
            }
            decomp = null;

            return true;
        }

        // Helper. Decode section variables
        private bool Dec_r2004_section_variables() {
            // Fetches the variables section into a fresh bit chain through
            // Dec_r2004_compressed_section. That call returns 0 on success, 1 for an absent
            // section, and anything else for a failed read. An absent section counts as success,
            // so decoding goes on without variables.
            BIT_CHAIN vbit = new BIT_CHAIN();
            vbit.Initialize();

            int rc = Dec_r2004_compressed_section(ref vbit, DWG_SECTION_TYPE.SECTION_VARIABLES);
            if (rc == 1)
            {
                if (debugWriter != null) { this.debugWriter.WriteLine("Missing SECTION_VARIABLES (AcDb:Variables), non-exist."); }
                return true;
            }
            if (rc != 0) {
                if (debugWriter != null) { this.debugWriter.WriteLine("Invalid SECTION VARIABLES (AcDb:Variables), sentinels (before/after) do not match."); }
                return false;
            }

            bool retval = true;

            // Variables are decoded only if the begin sentinel is found; otherwise retval stays
            // true and the section is skipped.
            if (bit_search_sentinel(ref vbit, decode_sentinel(DWG_SENTINEL.DWG_SENTINEL_VARIABLE_BEGIN)) != 0) //returns 0 (no match)
            {
                retval = Dwg_decode_variables(ref vbit);
            }

            //free vbit
            vbit.chain = null;

            return retval;
        }
    }
}
