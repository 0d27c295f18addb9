/*
 * Decodes the type-specific part of five drawing objects (a text entity, a block insertion, an
 * attribute, a layer and a block) from a bit-level stream into the object held in dwgCurrentObj.
 * Each method casts dwgCurrentObj to its expected class, so a mismatched object throws
 * InvalidCastException. It then reads fields in a fixed order with the bit_read_* helpers,
 * branching on st_bit_chain.version because which fields are present depends on the file version.
 * Values that are not kept are still read, because every read advances the shared cursor in dat;
 * any skipped or extra read shifts all later fields. When debugWriter is set, each field is
 * traced, and every method returns true.
 */
using System;


namespace RalneVo.DxfLibrary.v2
{
    internal partial class DwgReader
    {

        /// <summary>
        /// Reads, in this order: insertion point, a vector, alignment point, width factor, an
        /// optional R2007+ double, height, two shorts, two discarded doubles, the text (placed
        /// before or after an R2000+ block depending on version), and finally the common entity
        /// handles and the style handle.
        /// </summary>
        private bool Dwg_object_mtext(ref BIT_CHAIN dat)
        {
            // Scratch variable for values that must be consumed to keep the cursor aligned; each
            // new read overwrites it and it is never stored on the object.
            double bd1 = 0.0;

            ObjTESTO objCurrent = (ObjTESTO)dwgCurrentObj;

            objCurrent.bIsMTEXT = true;
            PushPosition(ref dat);
            bit_read_BD(ref dat, ref objCurrent.insertion_pt.x, ref objCurrent.insertion_pt.y, ref objCurrent.insertion_pt.z);
            // Trace lines get a position prefix only when IsLanleRio is true; coordinates are
            // printed with ten decimals (F10), and the same pattern repeats for every traced field
            // below.
            if (debugWriter != null)
                debugWriter.WriteLine((m_setObj.IsLanleRio == true ? GetPosition() + Layer._Delimitatore : "") +
                                  Dat_Read + ": BD1(x, y, z) " + objCurrent.insertion_pt.x.ToString("F10") +
                                      ", " + objCurrent.insertion_pt.y.ToString("F10") +
                                  ", " + objCurrent.insertion_pt.z.ToString("F10") + ";");

            PushPosition(ref dat);
            bit_read_BD(ref dat, ref objCurrent.vect.x, ref objCurrent.vect.y, ref objCurrent.vect.z);
            if (debugWriter != null)
                debugWriter.WriteLine((m_setObj.IsLanleRio == true ? GetPosition() + Layer._Delimitatore : "") +
                                  Dat_Read + ": BD1(a-x, a-y, a-z) " + objCurrent.vect.x.ToString("F10") +
                                      ", " + objCurrent.vect.y.ToString("F10") +
                                  ", " + objCurrent.vect.z.ToString("F10") + ";");

            PushPosition(ref dat);
            bit_read_BD(ref dat, ref objCurrent.alignment_pt.x, ref objCurrent.alignment_pt.y, ref objCurrent.alignment_pt.z);
            if (debugWriter != null)
                debugWriter.WriteLine((m_setObj.IsLanleRio == true ? GetPosition() + Layer._Delimitatore : "") +
                                  Dat_Read + ": BD1(aln-x, aln-y, aln-z) " + objCurrent.alignment_pt.x.ToString("F10") +
                                      ", " + objCurrent.alignment_pt.y.ToString("F10") +
                                  ", " + objCurrent.alignment_pt.z.ToString("F10") + ";");

            PushPosition(ref dat);
            objCurrent.width_factor = bit_read_BD(ref dat);
            if (debugWriter != null)
                debugWriter.WriteLine((m_setObj.IsLanleRio == true ? GetPosition() + Layer._Delimitatore : "") +
                                  Dat_Read + ": BD1(width_factor) " + objCurrent.width_factor.ToString("F10"));

            PushPosition(ref dat);
            // This double is present only from R2007 on; for older files nothing is read here, so
            // the next read takes the height directly.
            if (st_bit_chain.version >= BS_R2007)
            {
                bd1 = bit_read_BD(ref dat);
                if (debugWriter != null)
                    debugWriter.WriteLine((m_setObj.IsLanleRio == true ? GetPosition() + Layer._Delimitatore : "") +
                                      Dat_Read + ": BD1(linespace_factor) " + bd1.ToString("F10"));
            }

            PushPosition(ref dat);
            objCurrent.height = bit_read_BD(ref dat);
            if (debugWriter != null)
                debugWriter.WriteLine((m_setObj.IsLanleRio == true ? GetPosition() + Layer._Delimitatore : "") +
                                  Dat_Read + ": BD1(height) " + objCurrent.height.ToString("F10"));

            PushPosition(ref dat);
            objCurrent.generation = bit_read_BS(ref dat);
            objCurrent.horiz_alignment = bit_read_BS(ref dat);
            if (debugWriter != null)
                debugWriter.WriteLine((m_setObj.IsLanleRio == true ? GetPosition() + Layer._Delimitatore : "") +
                                  Dat_Read + ": BS1(generation) " + objCurrent.generation.ToString() +
                                  ", BD1(horiz_alignment) " + objCurrent.horiz_alignment.ToString());

            // Two doubles that are not kept but must be consumed so the text or the R2000+ fields
            // that follow start at the right bit.
            bd1 = bit_read_BD(ref dat);
            bd1 = bit_read_BD(ref dat);

            PushPosition(ref dat);
            if (st_bit_chain.version <= BS_R2004)
            {
                objCurrent.text_value = bit_read_TV(ref dat);
                if (debugWriter != null)
                    debugWriter.WriteLine((m_setObj.IsLanleRio == true ? GetPosition() + Layer._Delimitatore : "") +
                                      Dat_Read + ": TV1(txt) " + objCurrent.text_value);
            }

            // From R2000 on, a short, a double and a bit follow and are discarded. From R2004 on,
            // a 32-bit flags value comes next: if its lowest bit is set, a long, a color and
            // another long follow. For example, bgFlags = 3 reads the three extra fields, while
            // bgFlags = 2 skips them.
            if (st_bit_chain.version >= BS_R2000)
            {
                bit_read_BS(ref dat);
                bd1 = bit_read_BD(ref dat);
                bit_read_B(ref dat);
                if (st_bit_chain.version >= BS_R2004)
                {
                    long bgFlags = bit_read_BL(ref dat);
                    if ((bgFlags & 1) != 0)
                    {
                        bit_read_BL(ref dat);
                        bit_read_CMC(ref dat);
                        bit_read_BL(ref dat);
                    }
                }
            }

            PushPosition(ref dat);
            if (st_bit_chain.version > BS_R2004)
            {
                objCurrent.text_value = bit_read_TV(ref dat);
                if (debugWriter != null)
                    debugWriter.WriteLine((m_setObj.IsLanleRio == true ? GetPosition() + Layer._Delimitatore : "") +
                                      Dat_Read + ": TV1(txt) " + objCurrent.text_value);
            }

            // The common entity handles come before the object-specific style handle, so this call
            // must run first or the style would be read from the wrong bits.
            Dwg_decode_entity_handles(ref objCurrentAll, ref dat);


            bit_read_H(ref dat, ref objCurrent.style);

            // The handle is only traced when IsLanleRio is set, printed as its code, size and
            // value.
            if ((debugWriter != null) && (m_setObj.IsLanleRio == true))
                debugWriter.WriteLine("  H7\tStyle\t" + objCurrent.style.code.ToString() + ", " + objCurrent.style.size.ToString() +
                    ", " + objCurrent.style.value.ToString());

            return true;
        }

        /// <summary>
        /// Reads the insertion point, scale, rotation, extrusion vector and attribute flag, then
        /// the handles: common entity handles, the block header, the attribute references (in an
        /// older or newer layout) and the closing seqend handle.
        /// </summary>
        private bool Dwg_object_insert(ref BIT_CHAIN dat)
        {
            ObjMACRO objCurrent = (ObjMACRO)dwgCurrentObj;

            PushPosition(ref dat);
            bit_read_BD(ref dat, ref objCurrent.ins_pt.x, ref objCurrent.ins_pt.y, ref objCurrent.ins_pt.z);
            if (debugWriter != null)
                debugWriter.WriteLine((m_setObj.IsLanleRio == true ? GetPosition() + Layer._Delimitatore : "") +
                                  Dat_Read + ": BD1(x, y, z) " + objCurrent.ins_pt.x.ToString("F10") +
                                      ", " + objCurrent.ins_pt.y.ToString("F10") +
                                  ", " + objCurrent.ins_pt.z.ToString("F10") + ";");

            PushPosition(ref dat);
            // Before R2000 the scale is three full doubles. From R2000 on, a 2-bit flag chooses a
            // compact encoding.
            if (st_bit_chain.version < BS_R2000)
            {
                bit_read_BD(ref dat, ref objCurrent.scale.x, ref objCurrent.scale.y, ref objCurrent.scale.z);
                if (debugWriter != null)
                    debugWriter.WriteLine((m_setObj.IsLanleRio == true ? GetPosition() + Layer._Delimitatore : "") +
                                      Dat_Read + ": BD1(x, y, z) " + objCurrent.scale.x.ToString("F10") +
                                          ", " + objCurrent.scale.y.ToString("F10") +
                                      ", " + objCurrent.scale.z.ToString("F10") + ";");
            }
            else
            {
                objCurrent.scale_flag = bit_read_BB(ref dat);

                // Flag 3 reads nothing and gives (1,1,1). Flag 1 fixes x at 1.0 and reads y and z
                // as DD with default 1.0. Flag 2 reads one raw double for all axes, so 2.5 gives
                // (2.5,2.5,2.5). Any other value (0) reads a raw x and then y and z as DD, with x
                // passed as their default.
                if (objCurrent.scale_flag == 3)
                {
                    objCurrent.scale.PntSet(1.0, 1.0, 1.0);
                }
                else if (objCurrent.scale_flag == 1)
                {
                    objCurrent.scale.x = 1.0;
                    objCurrent.scale.y = bit_read_DD(ref dat, 1.0);
                    objCurrent.scale.z = bit_read_DD(ref dat, 1.0);
                }
                else if (objCurrent.scale_flag == 2)
                {
                    objCurrent.scale.x = bit_read_RD(ref dat);
                    objCurrent.scale.y = objCurrent.scale.z = objCurrent.scale.x;
                }
                else
                {
                    objCurrent.scale.x = bit_read_RD(ref dat);
                    objCurrent.scale.y = bit_read_DD(ref dat, objCurrent.scale.x);
                    objCurrent.scale.z = bit_read_DD(ref dat, objCurrent.scale.x);
                }

                if (debugWriter != null)
                    debugWriter.WriteLine((m_setObj.IsLanleRio == true ? GetPosition() + Layer._Delimitatore : "") +
                                      Dat_Read + ": BD1(x, y, z) " + objCurrent.scale.x.ToString("F10") +
                                          ", " + objCurrent.scale.y.ToString("F10") +
                                      ", " + objCurrent.scale.z.ToString("F10") + ";");
            }

            PushPosition(ref dat);
            objCurrent.rotation_ang = bit_read_BD(ref dat);
            if (debugWriter != null)
                debugWriter.WriteLine((m_setObj.IsLanleRio == true ? GetPosition() + Layer._Delimitatore : "") +
                                  Dat_Read + ": BD1(rotation) " + objCurrent.rotation_ang.ToString("F10"));

            PushPosition(ref dat);
            // The vector is read with the BE encoding into the same three outputs, unlike the
            // plain BD points.
            bit_read_BE(ref dat, ref objCurrent.vect.x, ref objCurrent.vect.y, ref objCurrent.vect.z);
            if (debugWriter != null)
                debugWriter.WriteLine((m_setObj.IsLanleRio == true ? GetPosition() + Layer._Delimitatore : "") +
                                  Dat_Read + ": BD1(a-x, a-y, a-z) " + objCurrent.vect.x.ToString("F10") +
                                      ", " + objCurrent.vect.y.ToString("F10") +
                                  ", " + objCurrent.vect.z.ToString("F10") + ";");

            PushPosition(ref dat);
            objCurrent.has_attribs = bit_read_B(ref dat);
            if (debugWriter != null)
                debugWriter.WriteLine((m_setObj.IsLanleRio == true ? GetPosition() + Layer._Delimitatore : "") +
                                  Dat_Read + ": B(has_attribs) " + objCurrent.has_attribs.ToString());

            PushPosition(ref dat);
            // The owned-object count is present only from R2004 on, and only when has_attribs is
            // non-zero; otherwise it is not assigned here.
            if ((st_bit_chain.version >= BS_R2004) && (objCurrent.has_attribs > 0))
            { // Owned Object Count
                objCurrent.owned_obj_count = bit_read_BL(ref dat);
            }

            Dwg_decode_entity_handles(ref objCurrentAll, ref dat);

            // nameBlock is cleared here and is not filled anywhere in this method.
            objCurrent.nameBlock = string.Empty;
            bit_read_H(ref dat, ref objCurrent.block_header);
            if ((debugWriter != null) && (m_setObj.IsLanleRio == true))
                debugWriter.WriteLine("  H19\tblock_header\t" +
                    objCurrent.block_header.code.ToString() + ", " +
                    objCurrent.block_header.size.ToString() + ", " +
                    objCurrent.block_header.value.ToString());

            // Before R2004, attributes are referenced by a first and a last handle. From R2004 on,
            // they are referenced by one handle per owned object (the next block). In both layouts
            // a seqend handle follows whenever has_attribs is non-zero.
            if ((st_bit_chain.version < BS_R2004) && (objCurrent.has_attribs > 0))
            {
                bit_read_H(ref dat, ref objCurrent.first_attrib);
                bit_read_H(ref dat, ref objCurrent.last_attrib);

                if ((debugWriter != null) && (m_setObj.IsLanleRio == true))
                {
                    debugWriter.WriteLine("23 H\tfirst_attrib\t" +
                                      objCurrent.first_attrib.code.ToString() + ", " +
                                      objCurrent.first_attrib.size.ToString() + ", " +
                                      objCurrent.first_attrib.value.ToString());
                    debugWriter.WriteLine("24 H\tlast_attrib\t" +
                                      objCurrent.last_attrib.code.ToString() + ", " +
                                      objCurrent.last_attrib.size.ToString() + ", " +
                                      objCurrent.last_attrib.value.ToString());
                }
            }

            // The array is created only when the count read above is positive; with a count of
            // zero no attrib_handles array is assigned and no handles are read.
            if ((st_bit_chain.version >= BS_R2004) && (objCurrent.has_attribs > 0) && (objCurrent.owned_obj_count > 0))
            {
                // A new array is sized from the count read from the stream, and handles are read
                // into it in stream order.
                objCurrent.attrib_handles = new DWG_HANDLE[objCurrent.owned_obj_count];
                for (int l = 0; l < objCurrent.owned_obj_count; l++)
                    bit_read_H(ref dat, ref objCurrent.attrib_handles[l]);
            }

            if (objCurrent.has_attribs > 0)
            {
                bit_read_H(ref dat, ref objCurrent.seqend);

                if ((debugWriter != null) && (m_setObj.IsLanleRio == true))
                    debugWriter.WriteLine("24 H\tseqend\t" +
                                      objCurrent.seqend.code.ToString() + ", " +
                                      objCurrent.seqend.size.ToString() + ", " +
                                      objCurrent.seqend.value.ToString());
            }

            return true;
        }

        /// <summary>
        /// Reads an attribute's geometry, its text and tag, and a few trailing fields, then the
        /// common entity handles. Only the extrusion vector, thickness, optional elevation, text
        /// and tag are kept; every other value is read only to advance the cursor.
        /// </summary>
        private bool Dwg_object_attrib(ref BIT_CHAIN dat)
        {
            byte flag;
            ObjATTRIB objCurrent = (ObjATTRIB)dwgCurrentObj;

            // Before R2000 every field is present unconditionally: a BD, four raw doubles, the
            // extrusion, thickness, four more BDs, the text and three shorts.
            if (st_bit_chain.version < BS_R2000)
            {
                bit_read_BD(ref dat);
                bit_read_RD(ref dat);
                bit_read_RD(ref dat);
                bit_read_RD(ref dat);
                bit_read_RD(ref dat);
                PushPosition(ref dat);
                bit_read_BE(ref dat, ref objCurrent.vect.x, ref objCurrent.vect.y, ref objCurrent.vect.z);
                if (debugWriter != null)
                    debugWriter.WriteLine((m_setObj.IsLanleRio == true ? GetPosition() + Layer._Delimitatore : "") +
                                      Dat_Read + ": BD1(a-x, a-y, a-z) " + objCurrent.vect.x.ToString("F10") +
                                          ", " + objCurrent.vect.y.ToString("F10") +
                                      ", " + objCurrent.vect.z.ToString("F10") + ";");

                objCurrent.thickness = bit_read_BD(ref dat);
                bit_read_BD(ref dat);
                bit_read_BD(ref dat);
                bit_read_BD(ref dat);
                bit_read_BD(ref dat);
                PushPosition(ref dat);
                objCurrent.text_value = bit_read_TV(ref dat);
                if (debugWriter != null)
                    debugWriter.WriteLine((m_setObj.IsLanleRio == true ? GetPosition() + Layer._Delimitatore : "") +
                                      Dat_Read + ": TV1(txt) " + objCurrent.text_value);
                bit_read_BS(ref dat);
                bit_read_BS(ref dat);
                bit_read_BS(ref dat);
            }
            else
            {
                // From R2000 on, this flags byte marks fields that are absent: a set bit means the
                // field is omitted. Bit 0 covers elevation, bit 1 the DD pair, bits 2, 3 and 4
                // single raw doubles, and bits 5 to 7 the shorts after the text. For example, flag
                // 0x03 skips elevation and the DD pair, so the next reads are the two raw doubles
                // and then the extrusion.
                flag = bit_read_RC(ref dat);
                if ((flag & 1) == 0)
                {
                    objCurrent.elevation = bit_read_RD(ref dat);
                }
                bit_read_RD(ref dat);
                bit_read_RD(ref dat);
                if ((flag & 2) == 0)
                {
                    // The two DD values are read with the given defaults and discarded.
                    bit_read_DD(ref dat, 10.0);
                    bit_read_DD(ref dat, 20.0);
                }
                PushPosition(ref dat);
                bit_read_BE(ref dat, ref objCurrent.vect.x, ref objCurrent.vect.y, ref objCurrent.vect.z);
                if (debugWriter != null)
                    debugWriter.WriteLine((m_setObj.IsLanleRio == true ? GetPosition() + Layer._Delimitatore : "") +
                                      Dat_Read + ": BD1(a-x, a-y, a-z) " + objCurrent.vect.x.ToString("F10") +
                                          ", " + objCurrent.vect.y.ToString("F10") +
                                      ", " + objCurrent.vect.z.ToString("F10") + ";");
                // In this branch thickness is read with the BT encoding, whereas the pre-R2000
                // branch uses BD.
                objCurrent.thickness = bit_read_BT(ref dat);
                if ((flag & 4) == 0)
                {
                    bit_read_RD(ref dat);
                }
                if ((flag & 8) == 0)
                {
                    bit_read_RD(ref dat);
                }
                // This raw double has no flag bit and is always present.
                bit_read_RD(ref dat);
                if ((flag & 16) == 0)
                {
                    bit_read_RD(ref dat);
                }

                //  ## TEXT
                PushPosition(ref dat);
                objCurrent.text_value = bit_read_TV(ref dat);
                if (debugWriter != null)
                    debugWriter.WriteLine((m_setObj.IsLanleRio == true ? GetPosition() + Layer._Delimitatore : "") +
                                      Dat_Read + ": TV1(txt) " + objCurrent.text_value);

                if ((flag & 32) == 0)
                {
                    bit_read_BS(ref dat);
                }

                if ((flag & 64) == 0)
                {
                    bit_read_BS(ref dat);
                }

                if ((flag & 128) == 0)
                {
                    bit_read_BS(ref dat);
                }
            }

            // R2010 and later add one byte before the tag.
            if (st_bit_chain.version >= BS_R2010)
            {
                bit_read_RC(ref dat);
            }

            //  ## TAG
            PushPosition(ref dat);
            objCurrent.tag = bit_read_TV(ref dat);
            if (debugWriter != null)
                debugWriter.WriteLine((m_setObj.IsLanleRio == true ? GetPosition() + Layer._Delimitatore : "") +
                                  Dat_Read + ": TV1(tag) " + objCurrent.tag);

            // A short, a byte and, from R2007, a bit follow the tag. They are not kept, but they
            // must be consumed before the entity handles.
            bit_read_BS(ref dat);

            bit_read_RC(ref dat);

            if (st_bit_chain.version >= BS_R2007)
            {
                bit_read_B(ref dat);
            }

            Dwg_decode_entity_handles(ref objCurrentAll, ref dat);

            return true;
        }

        /// <summary>
        /// Reads only the layer name. When objCurrentAll.bStream is set, the name lives in a
        /// separate string area at str_byte/str_bit, so the cursor is moved there and then put
        /// back.
        /// </summary>
        private bool Dwg_object_layer(ref BIT_CHAIN dat)
        {
            ObjLAYER objCurrent = (ObjLAYER)dwgCurrentObj;

            PushPosition(ref dat);
            if (!objCurrentAll.bStream)
            {
                objCurrent.stName = bit_read_TV(ref dat);
            }
            else
            {
                // The main-data cursor is saved before jumping to the string area.
                uint s_byte_pre = dat.s_byte;
                sbyte s_bit_pre = dat.s_bit;

                dat.s_byte = objCurrentAll.str_byte;
                dat.s_bit = objCurrentAll.str_bit;

                // Position is recorded again after the jump, so that it matches the location the
                // name is actually read from.
                PushPosition(ref dat);
                objCurrent.stName = bit_read_TV(ref dat);

                // Restoring the cursor makes later reads by the caller continue in the main data
                // rather than after the name in the string area.
                dat.s_byte = s_byte_pre;
                dat.s_bit = s_bit_pre;
            }


            // The trace label says tag, but the value printed is the layer name.
            if (debugWriter != null)
                debugWriter.WriteLine((m_setObj.IsLanleRio == true ? GetPosition() + Layer._Delimitatore : "") +
                                  Dat_Read + ": TV1(tag) " + objCurrent.stName);

            return true;
        }

        /// <summary>
        /// Same name-only decoding as the layer method, applied to an ObjBLOCK. When bStream is
        /// set, the name is read from the string area and the main cursor is restored afterwards.
        /// </summary>
        private bool Dwg_object_block(ref BIT_CHAIN dat)
        {
            ObjBLOCK objCurrent = (ObjBLOCK)dwgCurrentObj;

            PushPosition(ref dat);
            if (!objCurrentAll.bStream)
            {
                objCurrent.stName = bit_read_TV(ref dat);
            }
            else
            {
                // The cursor is saved so that reading the name from the string area does not
                // disturb the position in the main data.
                uint s_byte_pre = dat.s_byte;
                sbyte s_bit_pre = dat.s_bit;

                dat.s_byte = objCurrentAll.str_byte;
                dat.s_bit = objCurrentAll.str_bit;

                PushPosition(ref dat);
                objCurrent.stName = bit_read_TV(ref dat);

                // Both the byte and the bit offset are restored, because a text read can end in
                // the middle of a byte.
                dat.s_byte = s_byte_pre;
                dat.s_bit = s_bit_pre;
            }

            if (debugWriter != null)
                debugWriter.WriteLine((m_setObj.IsLanleRio == true ? GetPosition() + Layer._Delimitatore : "") +
                                  Dat_Read + ": TV1(tag) " + objCurrent.stName);

            return true;

        }

    }
}
