/*
 * Decodes the shared header parts of DWG records from a bit stream. Dwg_decode_entity and
 * Dwg_decode_nongraph each call Dwg_decode_object first, then read the fields specific to
 * graphical or non-graphical objects. Dwg_decode_entity_handles later jumps to the handle stream
 * at obj.type_byte plus obj.sizeBits. It uses the flags those headers stored in obj to decide
 * which handles exist. All steps branch on st_bit_chain.version, and all write optional traces to
 * debugWriter. Once every object is in drawing.dwg_object, Dwg_object_HandleToNames turns stored
 * layer, style and block handles into names, and Dwg_object_point reads the fields of a point.
 */
using RalneVo.CadGeos.v2;
using RalneVo.CadLibrary.v2;

namespace RalneVo.DxfLibrary.v2
{
    #region .PRIVATE
    internal partial class DwgReader
    {
        #region .DWG_ENTITY

        /// <summary>
        /// Reads the entity header that follows the common object header, advancing dat. It returns
        /// false on an oversized count or on entity mode 3, leaving obj partly filled. The flags
        /// stored here (entity_mode, isbylayerlt, nolinks, linetype, material, plotstyle and visual
        /// style flags) later tell Dwg_decode_entity_handles which handles to read, so both must
        /// see the same version.
        /// </summary>
        private bool Dwg_decode_entity(ref ObjALL obj, ref BIT_CHAIN dat)
        {
            if (!Dwg_decode_object(true, ref obj, ref dat))
                return false;

            // A nonzero bit means a block of bytes follows, its length in the next RL. The block
            // is skipped by moving s_byte without reading, so x = 12 jumps 12 bytes ahead. A
            // length of 210210 or more aborts the decode.
            byte flag = bit_read_B(ref dat);
            uint x = 0;
            if (flag > 0)
            {
                x = bit_read_RL(ref dat);
                if (x < 210210u)
                    dat.s_byte += x;
                else
                    return false;
            }

            // Before R_2000 the entity size in bits is stored here. For R_2000 to R_2007
            // Dwg_decode_object reads it instead. Dwg_decode_entity_handles needs obj.sizeBits to
            // find the handle stream.
            if (st_bit_chain.version < DWG_REL.R_2000)
            {
                obj.sizeBits = bit_read_RL(ref dat);
                if (obj.sizeBits > 2147483648u)
                {
                    if (debugWriter != null)
                        debugWriter.WriteLine("obj.size > dwg_limit.o_size");
                    return false;
                }
            }

            // Two-bit mode: 0 makes Dwg_decode_entity_handles read an owner handle first, and 3 is
            // rejected right here.
            obj.entity_mode = bit_read_BB(ref dat);
            if (obj.entity_mode == 3)
            {
                if (debugWriter != null)
                    debugWriter.WriteLine("entity mode == 3 (OBJECTID)\n");
                return false;
            }
            else
            {
                // This count sets how many handles Dwg_decode_reactors reads. Values above 1048576
                // are refused before any loop runs.
                obj.num_reactors = bit_read_BL(ref dat);
                if (obj.num_reactors > 1048576u)
                {
                    if (debugWriter != null)
                        debugWriter.WriteLine("entity.num_reactors overflow");
                    return false;
                }
                // Cleared first so that files before R_2004, which carry no such bit, keep 0 here.
                obj.xdic_missing_flag = 0;
                if (st_bit_chain.version >= DWG_REL.R_2004)
                    obj.xdic_missing_flag = bit_read_B(ref dat);
                if (st_bit_chain.version < DWG_REL.R_2000)
                    obj.isbylayerlt = bit_read_B(ref dat);
                if (st_bit_chain.version >= DWG_REL.R_2013)
                    obj.has_DS_binary_data = bit_read_B(ref dat);

                // From R_2004 this bit selects the colour layout below. Up to R_2000 a value of 0
                // adds previous and next entity handles in the handle stream.
                obj.nolinks = bit_read_B(ref dat); //  i.e opposite

                if (debugWriter != null && m_setObj.IsLanleRio && bDbgAll)
                {
                    debugWriter.WriteLine("\t\tEntity mode : " + obj.entity_mode.ToString() + "\tnum.reactors : " + obj.num_reactors.ToString() + "\txdic_missing_flag : " + obj.xdic_missing_flag.ToString());
                    debugWriter.WriteLine("\tisbylayerlt : " + obj.isbylayerlt.ToString() + "\tnolinks : " + obj.nolinks.ToString() + "\thas_DS_binary : " + obj.has_DS_binary_data.ToString());
                }
                // From R_2004 the colour is read only to keep the stream aligned, and nothing is
                // stored. With nolinks 0, a flag bit chooses between one byte or an RS word whose
                // bits add more fields. With nolinks nonzero a single bit is read. Older versions
                // use a CMC colour.
                if (st_bit_chain.version >= DWG_REL.R_2004)
                {
                    if (obj.nolinks == 0)
                    {
                        ushort r2010;
                        if (bit_read_B(ref dat) == 1)
                        { //64 BB
                            bit_read_RC(ref dat);   //0b 11 -> 3
                        }
                        else
                        {
                            r2010 = bit_read_RS(ref dat);
                            // Example: r2010 = 0xA000 has both tested bits set, so four bytes and
                            // a name are read here, then a BL below.
                            if ((r2010 & 0x8000) != 0)
                            {
                                bit_read_RC(ref dat);  //index
                                bit_read_RC(ref dat);  //RGB
                                bit_read_RC(ref dat);
                                bit_read_RC(ref dat);
                                bit_read_TV(ref dat); //name
                            }
                            if ((r2010 & 0x2000) != 0)
                                bit_read_BL(ref dat); //rgb
                        }
                    }
                    else bit_read_B(ref dat);
                }
                else
                {
                    bit_read_CMC(ref dat); //color
                }
                // Linetype scale is read and dropped so that the following fields line up.
                bit_read_BD(ref dat);   //ltype_scale

                // From R_2000 each of these two-bit flags equals 3 when an explicit handle for it
                // follows in the handle stream. R_2007 adds material flags plus one byte that is
                // read and dropped.
                if (st_bit_chain.version >= DWG_REL.R_2000)
                {
                    obj.linetype_flags = bit_read_BB(ref dat);
                    if (st_bit_chain.version >= DWG_REL.R_2007)
                    {
                        obj.material_flags = bit_read_BB(ref dat);
                        bit_read_RC(ref dat);
                    }
                    obj.plotstyle_flags = bit_read_BB(ref dat);
                }
                // From R_2010 each nonzero bit adds one visual style handle to the handle stream.
                if (st_bit_chain.version >= DWG_REL.R_2010)
                {
                    obj.is_full_visualstyle = bit_read_B(ref dat);
                    obj.is_face_visualstyle = bit_read_B(ref dat);
                    obj.is_edge_visualstyle = bit_read_B(ref dat);
                }

                // Invisibility, and from R_2000 line weight, are consumed only to advance past
                // them.
                bit_read_BS(ref dat);   //invis;      //BS BF
                if (st_bit_chain.version >= DWG_REL.R_2000)
                    bit_read_RC(ref dat); //lweight RC BF
            }
            return true;
        }

        #endregion

        #region .DWG_OBJECT
        /// <summary>
        /// Reads the header of a non-graphical object after Dwg_decode_object. It has no entity
        /// mode, colour or linetype fields, only the size (before R_2000), the reactor count and
        /// the extension dictionary and binary data bits. It returns false on an oversized value.
        /// </summary>
        private bool Dwg_decode_nongraph(ref ObjALL obj, ref BIT_CHAIN dat)
        {
            if (!Dwg_decode_object(false, ref obj, ref dat))
                return false;

            if (st_bit_chain.version < DWG_REL.R_2000)
            {
                obj.sizeBits = bit_read_RL(ref dat);
                // Non-graphical objects before R_2000 are held to a smaller size limit than
                // entities, 268435456 bits.
                if (obj.sizeBits > 268435456u)
                {
                    if (debugWriter != null)
                        debugWriter.WriteLine("obj.size > dwg_limit.o_size");
                    return false;
                }
            }

            // Same reactor limit as for entities. The count is used later by Dwg_decode_reactors.
            obj.num_reactors = bit_read_BL(ref dat);
            if (obj.num_reactors > 1048576u)
            {
                if (debugWriter != null)
                    debugWriter.WriteLine("entity.num_reactors overflow");
                return false;
            }
            obj.xdic_missing_flag = 0;
            if (st_bit_chain.version >= DWG_REL.R_2004)
                obj.xdic_missing_flag = bit_read_B(ref dat);
            if (st_bit_chain.version >= DWG_REL.R_2013)
                obj.has_DS_binary_data = bit_read_B(ref dat);

            if (debugWriter != null && m_setObj.IsLanleRio && bDbgAll)
                debugWriter.WriteLine("\t\tEntity mode : " + obj.entity_mode.ToString() + "\tnum.reactors : " + obj.num_reactors.ToString() + "\txdic_missing_flag : " + obj.xdic_missing_flag.ToString());
            return true;
        }

        #endregion
        #region .Private

        /// <summary>
        /// Writes a trace line naming the type of objCurrentAll. It first looks for a matching
        /// DWG_OBJECT_TYPE value. Otherwise a type of 500 or more indexes drawing.dwg_classes, so
        /// type 502 prints the dxfname of class entry 2. With IsLanleRio set it also prints the bit
        /// address and size.
        /// </summary>
        private void DBG_Intesta_Object()
        {
            if (debugWriter == null)
                return;
            bool bFind = false;
            foreach (int obj_t in System.Enum.GetValues(typeof(DWG_OBJECT_TYPE)))
            {
                if (objCurrentAll.type == obj_t)
                {
                    bFind = true;
                    debugWriter.WriteLine("\t\t\t" + ((DWG_OBJECT_TYPE)obj_t).ToString());
                    break;
                }
            }
            if (!bFind)
            {
                long iClass = (long)objCurrentAll.type - 500;
                if (iClass >= 0 && iClass < System.Linq.Enumerable.Count(drawing.dwg_classes))
                    debugWriter.WriteLine("\t\t\t" + objCurrentAll.type.ToString() + " --> " + drawing.dwg_classes[objCurrentAll.type - 500].dxfname);
                else
                    debugWriter.WriteLine("\t\t\t" + objCurrentAll.type.ToString());
            }

            if (m_setObj.IsLanleRio)
                debugWriter.WriteLine("\t\t\tPosizione (bit) : " + objCurrentAll.address + "\tLunghezza bit : " + objCurrentAll.objSize);
        }


        /// <summary>
        /// Reads the part shared by every record: the size where this version keeps it, the object
        /// handle, and any extended data blocks. For non-graphical objects from R_2007 it also
        /// finds the string stream by jumping to the end of the object data and reading backwards.
        /// It stores that start in obj.str_byte and obj.str_bit, then returns to where it started.
        /// It returns false on any invalid handle or unknown item code.
        /// </summary>
        private bool Dwg_decode_object(bool isEntity, ref ObjALL obj, ref BIT_CHAIN dat)
        {
            ushort code;
            ushort size;
            uint flagNum = 0;
            uint flag2 = 0;
            string str = string.Empty;
            DWG_HANDLE hdl_dependent = new DWG_HANDLE();
            BIT_CHAIN hdl_dat = new BIT_CHAIN();
            hdl_dat.Initialize();

            if (debugWriter != null)
                DBG_Intesta_Object();

            // Entities from R_2000 to R_2007 store their bit size here. Other entity versions read
            // it in Dwg_decode_entity or receive it beforehand.
            if (isEntity && st_bit_chain.version >= DWG_REL.R_2000 && st_bit_chain.version <= DWG_REL.R_2007)
            {
                obj.sizeBits = bit_read_RL(ref dat);
                if (obj.sizeBits > 2147483648u)
                {
                    if (debugWriter != null)
                        debugWriter.WriteLine("obj.size > dwg_limit.o_size");
                    return false;
                }
            }
            else if (!isEntity && st_bit_chain.version >= DWG_REL.R_2000)
            {
                // Saved so the jumps below can return to the flags position afterwards.
                uint p_byte = dat.s_byte; // position flags begin
                sbyte p_bit = dat.s_bit;

                if (st_bit_chain.version <= DWG_REL.R_2007)
                {
                    obj.sizeBits = flagNum = bit_read_RL(ref dat);
                }
                else
                {
                    // From R_2010 the size is not in this header; the value already held in
                    // obj.sizeBits is used.
                    flagNum = obj.sizeBits;
                }

                if (st_bit_chain.version >= DWG_REL.R_2007)
                {
                    // flagNum now points to the last bit of the object data, counted from
                    // obj.type_byte. That bit says whether a string stream exists.
                    flagNum -= 1;   //1 bit is BS, 0 is unused, G is the handlestream size
                    dat.s_byte = obj.type_byte;
                    dat.s_bit = 0;

                    bit_advance_position(ref dat, (int)flagNum); //after type
                    if (bit_read_B(ref dat) != 0)
                    { //AcDb:AcDbObject data (is_saved_as_R14) saved within the handle section
                        // The size of the string stream is stored in the 16 bits just before that
                        // flag bit, so at least 16 bits must remain.
                        obj.bStream = true;
                        if (flagNum < 16)
                            return false;
                        flagNum -= 16;
                        dat.s_byte = obj.type_byte;
                        dat.s_bit = 0;

                        bit_advance_position(ref dat, (int)flagNum); //handle stream, first the strings
                        uint flag3 = bit_read_RS(ref dat);
                        // A set high bit means the length does not fit in 15 bits: a second RS, 16
                        // bits further back, supplies the upper part. Example: low word 0x8005 and
                        // next word 0x0001 give (1 << 15) | 5 = 32773 bits.
                        if ((flag3 & 0x8000) != 0)
                        { //read wchar_t
                            if (flagNum < 16)
                                return false;
                            flagNum -= 16;
                            dat.s_byte = obj.type_byte;
                            dat.s_bit = 0;
                            bit_advance_position(ref dat, (int)flagNum);
                            flag3 &= 0x7FFF;
                            flag3 = ((uint)bit_read_RS(ref dat) << 15) | flag3;
                        }
                        // The string stream ends where the size fields begin, so subtracting its
                        // length gives its first bit; a length larger than the space left aborts.
                        if (flag3 > flagNum)
                            return false;
                        flagNum -= flag3;
                        dat.s_byte = obj.type_byte;
                        dat.s_bit = 0;
                        bit_advance_position(ref dat, (int)flagNum); //strings area
                        obj.str_byte = dat.s_byte;
                        obj.str_bit = dat.s_bit;
                    }
                    // Back to the saved position. R_2007 repeats the size as an RL here, which is
                    // read and dropped.
                    dat.s_byte = p_byte;
                    dat.s_bit = p_bit;
                    if (st_bit_chain.version == DWG_REL.R_2007)
                    {
                        bit_read_RL(ref dat); //size
                    }
                }
            }

            // The object's own handle must read without error, have code 0 and a nonzero value, or
            // the record is refused.
            if (bit_read_H(ref dat, ref obj.handle) != 0)
            {
                if (debugWriter != null)
                    debugWriter.WriteLine("Invalid Object handle");
                return false;
            }
            if (obj.handle.code != 0)
            {
                if (debugWriter != null)
                    debugWriter.WriteLine("Invalid Object handle.code, expected 0");
                return false;
            }
            if (obj.handle.value == 0)
            {
                if (debugWriter != null)
                    debugWriter.WriteLine("Invalid Object handle, must be > 0");
                return false;
            }

            if (debugWriter != null && m_setObj.IsLanleRio)
                debugWriter.WriteLine("\t\tObjectHandle code : " + obj.handle.code.ToString() + "\tsize : " + obj.handle.size.ToString() + "\tvalue : " + obj.handle.value.ToString());

            // Each extended data block starts with a BS byte length, and a length of 0 ends the
            // list. An application handle with a nonzero value follows, then coded items filling
            // exactly that many bytes.
            while ((code = bit_read_BS(ref dat)) != 0)
            {
                if (code < 0)
                    return false;

                if (bit_read_H(ref dat, ref hdl_dependent) != 0)
                    return false;
                if (hdl_dependent.value == 0)
                    return false;

                // Moving forward and then back records the end byte of the block in hdl_dat.s_byte
                // without reading it. Example: code 20 at s_byte 100 gives an end byte of 120.
                bit_advance_position(ref dat, code * 8);

                hdl_dat.s_byte = dat.s_byte; //copy
                bit_advance_position(ref dat, -code * 8);

                // Only bytes are compared, so items are read until the position reaches or passes
                // the end byte.
                while (dat.s_byte < hdl_dat.s_byte)
                {
                    short c2_code = bit_read_RC(ref dat);

                    switch (c2_code)
                    {
                        // Up to R_2004 the string has a byte length and a codepage; later it has
                        // an RS length and wide characters. The text is kept only when the current
                        // object is an ObjSTYLE.
                        case 0: //style: font name, APPID: compat. name
                            if (st_bit_chain.version <= DWG_REL.R_2004)
                            {
                                size = bit_read_RC(ref dat);
                                bit_read_RS(ref dat); //codepage
                                str = bit_read_TV(ref dat, size, false);
                            }
                            else
                            {
                                size = bit_read_RS(ref dat);
                                str = bit_read_TV(ref dat, size, true);
                            }
                            if (dwgCurrentObj != null && dwgCurrentObj is ObjSTYLE)
                                ((ObjSTYLE)dwgCurrentObj).font_name = str;
                            break;
                        case 2: //APPID: flags
                            flag2 = bit_read_RC(ref dat);
                            break;
                        case 3: //APPID: PROTECTED_APPLICATIONSTRING_SECTIONTYPE
                        case 5: //APPID: PROTECTED_ENCRYPTED_APPLICATIONSTRING_SECTIONTYPE
                            // Skips 0x40 bits, that is 8 bytes, without reading them.
                            bit_advance_position(ref dat, 0x40);
                            break;
                        case 4: //APPID
                            // A byte length followed by that many bytes, all skipped.
                            size = bit_read_RC(ref dat);
                            bit_advance_position(ref dat, size * 8);
                            break;
                        case 10: //APPID: vector
                        case 11: //HATCH: scale
                        case 12: //HATCH: sin_ang
                        case 13: //HATCH: cos_ang_v
                            // Codes 10 to 13 each carry three raw doubles, read and dropped.
                            bit_read_RD(ref dat);
                            bit_read_RD(ref dat);
                            bit_read_RD(ref dat);
                            break;
                        case 40: //STYLE: text height
                        case 41: //STYLE: width factor
                        case 42: //STYLE: oblique ang
                            bit_read_RD(ref dat);
                            break;
                        case 70: //HATCH: is_gradient
                            flag2 = bit_read_RS(ref dat);
                            break;
                        case 71: //HATCH_GRADIENT: flag num
                            // The RL value is kept as Flags1071 only when the current object is an
                            // ObjSTYLE.
                            flag2 = bit_read_RL(ref dat);
                            if (dwgCurrentObj != null && dwgCurrentObj is ObjSTYLE)
                                ((ObjSTYLE)dwgCurrentObj).Flags1071 = flag2;
                            break;
                        default:
                            // Any other code from 61 to 89 carries one byte. A code outside every
                            // listed case stops the decode with false, since its length is
                            // unknown.
                            if (c2_code > 60 && c2_code < 90) //HATCH: hatch_angle etc. (all multiples of 5), ATTRIB: 70, 72-74
                                flag2 = bit_read_RC(ref dat);
                            else
                                return false;
                            break;
                    }
                }
                // Sets the position to the recorded end byte before the next block length is read.
                dat.s_byte = hdl_dat.s_byte;
            }
            return true;
        }

        /// <summary>
        /// Reads the handle stream of an entity after its data has been decoded. The stream starts
        /// obj.sizeBits bits after obj.type_byte, and the handles are read in a fixed order: owner
        /// (mode 0 only), reactors, extension dictionary, layer and linetype, previous and next
        /// entity, material, plot style and visual styles. Only obj.layer and obj.xdicobjhandle are
        /// kept; the other handles go into scratch values.
        /// </summary>
        private bool Dwg_decode_entity_handles(ref ObjALL obj, ref BIT_CHAIN dat)
        {
            uint p_handle_pos = dat.s_byte;
            sbyte p_handle_offset = dat.s_bit;

            dat.s_byte = obj.type_byte;
            dat.s_bit = 0;

            bit_advance_position(ref dat, (int)obj.sizeBits); //after type
            // If the data read already went past the computed start, only a trace is written, and
            // decoding goes on from the computed start.
            if (p_handle_pos >dat.s_byte ||
                        (p_handle_pos == dat.s_byte && p_handle_offset > dat.s_bit))
            {
                if (debugWriter != null)
                    debugWriter.WriteLine("error: handle stream < pos");
            }

            DWG_HANDLE handle = new DWG_HANDLE();

            // Only entity mode 0 stores an owner handle, which is read and dropped.
            if (obj.entity_mode == 0)
            { //i.e 3 is OBJECTID
                DWG_HANDLE owner = new DWG_HANDLE();
                bit_read_H(ref dat, ref owner);
            }

            if (Dwg_decode_reactors(ref obj, ref dat) == false)
                return false;

            if (Dwg_decode_xdicobjhandle(ref obj, ref dat) == false)
                return false;

            // Before R_2000 the layer comes here, with a linetype handle only when isbylayerlt is
            // 0.
            if (st_bit_chain.version < DWG_REL.R_2000)
            {
                bit_read_H(ref dat, ref obj.layer);
                if (obj.isbylayerlt == 0)
                    bit_read_H(ref dat); //ltype
            }
            // Up to R_2000, nolinks 0 means previous and next entity handles are present.
            if (st_bit_chain.version <= DWG_REL.R_2000)
            {
                if (obj.nolinks == 0)
                { //not R13 and not default
                    if (st_bit_chain.version <= DWG_REL.R_2000)
                        bit_read_H(ref dat, ref handle);  //prev entity
                    bit_read_H(ref dat, ref handle);      //next entity
                }
            }
            // From R_2000 the layer always follows, and a linetype handle is present only when
            // linetype_flags is 3.
            if (st_bit_chain.version >= DWG_REL.R_2000)
            {
                bit_read_H(ref dat, ref obj.layer);
                if (obj.linetype_flags == 3)
                    bit_read_H(ref dat);  //ltype
            }
            if (st_bit_chain.version >= DWG_REL.R_2007 && obj.material_flags == 3)
                bit_read_H(ref dat, ref handle);  //material
            if (st_bit_chain.version >= DWG_REL.R_2000 && obj.plotstyle_flags == 3)
                bit_read_H(ref dat, ref handle);  // plotstyle_flags //plot_style

            if (st_bit_chain.version >= DWG_REL.R_2010)
            {
                if (obj.is_full_visualstyle > 0)
                    bit_read_H(ref dat, ref handle); //VISUALSTYLE
                if (obj.is_face_visualstyle > 0)
                    bit_read_H(ref dat, ref handle); //FACE
                if (obj.is_edge_visualstyle > 0)
                    bit_read_H(ref dat, ref handle); //EDGE
            }
            // Cleared here and filled later by Dwg_object_HandleToNames from obj.layer.
            obj.nameLayer = string.Empty;

            if (debugWriter != null && m_setObj.IsLanleRio)
                debugWriter.WriteLine("\t\tLayer code : " + obj.layer.code.ToString() + "\tsize : " + obj.layer.size.ToString() + "\tvalue : " + obj.layer.value.ToString());

            return true;
        }

        /// <summary>
        /// Reads num_reactors handles and keeps none of them. A count of 0 reads nothing, and the
        /// first bad handle returns false.
        /// </summary>
        private bool Dwg_decode_reactors(ref ObjALL obj, ref BIT_CHAIN dat)
        {
            if (obj.num_reactors > 0)
            {
                for (int i = 0; i < obj.num_reactors; i++)
                {
                    if (bit_read_H(ref dat) != 0)
                    {
                        if (debugWriter != null)
                            debugWriter.WriteLine("error: reactor handle");
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// From R_2004 the extension dictionary handle is present only when xdic_missing_flag is 0,
        /// so a nonzero flag leaves obj.xdicobjhandle as it was. Earlier versions always store it.
        /// </summary>
        private bool Dwg_decode_xdicobjhandle(ref ObjALL obj, ref BIT_CHAIN dat)
        {
            if (st_bit_chain.version >= DWG_REL.R_2004)
            {
                if (obj.xdic_missing_flag == 0 &&
                          bit_read_H(ref dat, ref obj.xdicobjhandle) != 0)
                {
                    if (debugWriter != null)
                        debugWriter.WriteLine("error: xdicobj handle");
                    return false;
                }
            }
            else if (bit_read_H(ref dat, ref obj.xdicobjhandle) != 0)
            {
                if (debugWriter != null)
                    debugWriter.WriteLine("Invalid xdicobjhandle");
                return false;
            }
            return true;
        }
        #endregion

        #region .Posteriori
        /// <summary>
        /// Runs after all objects sit in drawing.dwg_object. For each object other than a style or
        /// layer, it scans the whole list for the object whose handle value matches its layer
        /// handle, its ObjTESTO style or its ObjMACRO block_header. It copies that object's stName.
        /// Work grows with the square of the object count, and a list of one or no objects is left
        /// untouched. dwgCurrentObj is left pointing at the last object visited.
        /// </summary>
        private void Dwg_object_HandleToNames()
        {

            if (drawing.dwg_object.Count <= 1)
                return;

            for (int i = 0; i < drawing.dwg_object.Count; i++)
            {
                dwgCurrentObj = drawing.dwg_object[i];
                if ((dwgCurrentObj is ObjSTYLE) || (dwgCurrentObj is ObjLAYER))
                    continue;
                // Each flag marks a lookup still pending and is cleared at its first match, so a
                // later object with the same handle is ignored. The scan stops once all three are
                // cleared.
                bool bLayer = (dwgCurrentObj.layer.value != 0);
                bool bTESTO = (dwgCurrentObj is ObjTESTO) && ((ObjTESTO)dwgCurrentObj).style.value != 0;
                bool bMACRO = (dwgCurrentObj is ObjMACRO) && ((ObjMACRO)dwgCurrentObj).block_header.value != 0;

                if (!bLayer && !bTESTO && !bMACRO)
                    continue;

                for (int iSearch = 0; iSearch < drawing.dwg_object.Count; iSearch++)
                {
                    DWG_OBJECT objSearh = drawing.dwg_object[iSearch];
                    if (bLayer)
                    {
                        if (objSearh is ObjLAYER)
                        {
                            // A matched layer, and below a matched style, is marked bUsed so that
                            // it counts as referenced; matched blocks get no such mark.
                            if (objSearh.handle.value == dwgCurrentObj.layer.value)
                            {
                                dwgCurrentObj.nameLayer = ((ObjLAYER)objSearh).stName;
                                ((ObjLAYER)objSearh).bUsed = true;
                                bLayer = false;
                            }
                        }
                    }
                    if (bTESTO)
                    {
                        if (objSearh is ObjSTYLE)
                        {
                            if (objSearh.handle.value == ((ObjTESTO)dwgCurrentObj).style.value)
                            {
                                ((ObjTESTO)dwgCurrentObj).styleName = ((ObjSTYLE)objSearh).stName;
                                ((ObjSTYLE)objSearh).bUsed = true;
                                bTESTO = false;
                            }
                        }
                    }
                    if (bMACRO)
                    {
                        if (objSearh is ObjBLOCK)
                        {
                            if (objSearh.handle.value == ((ObjMACRO)dwgCurrentObj).block_header.value)
                            {
                                ((ObjMACRO)dwgCurrentObj).nameBlock = ((ObjBLOCK)objSearh).stName;
                                bMACRO = false;
                            }
                        }
                    }
                    if (!bLayer && !bTESTO && !bMACRO)
                        break;
                }
            }
        }


        /// <summary>
        /// Reads the fields of a point into dwgCurrentObj, which must be an ObjPOINT or the cast
        /// throws. The order is position (three BD), thickness (BT), extrusion (BE) and x axis
        /// angle (BD). PushPosition is called before each field, and with IsLanleRio set the trace
        /// prefixes GetPosition. It returns true.
        /// </summary>
        private bool Dwg_object_point(ref BIT_CHAIN dat)
        {
            var _obj = (ObjPOINT)dwgCurrentObj;

            PushPosition(ref dat);
            bit_read_BD(ref dat, ref _obj.entity.x, ref _obj.entity.y, ref _obj.entity.z);
            if (debugWriter != null)
                debugWriter.WriteLine((m_setObj.IsLanleRio ? GetPosition() + "\t" : "") + "\t\tx: " + _obj.entity.x.ToString("0.00") + "\ty: " + _obj.entity.y.ToString("0.00") + "\ty: " + _obj.entity.z.ToString("0.00") + "\t\t");

            PushPosition(ref dat);
            _obj.thickness = bit_read_BT(ref dat);
            if (debugWriter != null)
                debugWriter.WriteLine((m_setObj.IsLanleRio ? GetPosition() + "\t" : "") + "\t\tthickness: " + _obj.thickness.ToString("0.00"));

            PushPosition(ref dat);
            bit_read_BE(ref dat, ref _obj.vect.x, ref _obj.vect.y, ref _obj.vect.z);
            if (debugWriter != null)
                debugWriter.WriteLine((m_setObj.IsLanleRio ? GetPosition() + "\t" : "") + "\t\tvect x: " + _obj.vect.x.ToString("0.00") + "\tvect y: " + _obj.vect.y.ToString("0.00") + "\tvect z: " + _obj.vect.z.ToString("0.00") + "\t\t");

            PushPosition(ref dat);
            _obj.x_ang = bit_read_BD(ref dat);
            if (debugWriter != null)
                debugWriter.WriteLine((m_setObj.IsLanleRio ? GetPosition() + "\t" : "") + "\t\tang x: " + _obj.x_ang.ToString("0.00"));
            return true;
        }
        #endregion
    }
    #endregion
}
