/*
 * Converts decoded DWG entity objects into DXF text, and reads the bit-packed primitives those
 * objects are decoded from. Each Dxf_entity_* method casts the shared dwgCurrentObj to its entity
 * type and appends group-code/value line pairs to wrDXF. The output starts with "0" and the entity
 * name, then Dxf_entity_common, then the entity's own codes. The polyline writer also scans
 * drawing.dwg_object to emit its VERTEX objects and closes with SEQEND. The bit_read_* methods
 * share a BIT_CHAIN cursor passed by ref: a byte index s_byte plus a bit offset s_bit counted from
 * the most significant bit. Each advances it directly or through another reader, so fields must be
 * read in stream order.
 */
using System;

namespace RalneVo.DxfLibrary.v2
{
    internal partial class DwgReader
    {
        /// <summary>
        /// Writes the current object as a LINE. The start point goes under 10/20/30 and the end
        /// point under 11/21/31. Elevation (38) and thickness (39) come before the extrusion vector
        /// under 210/220/230.
        /// </summary>
        private void Dxf_entity_line()
        {
            DwgReader.ObjLINE line = (DwgReader.ObjLINE)dwgCurrentObj;

            //10, 20, 30
            //11, 21, 31

            //210, 220, 230
            //38
            //39

            wrDXF.WriteLine("0");
            wrDXF.WriteLine("LINE");
            // Called right after the type name so the shared entity codes sit between the header
            // and the LINE-specific codes; every writer here keeps this order.
            Dxf_entity_common();
            Dxf_entity_3Dpoint(10, 20, 30, ref line.entity.p1); //3
            Dxf_entity_3Dpoint(11, 21, 31, ref line.entity.p2); //3
            wrDXF.WriteLine("38");
            wrDXF.WriteLine(line.elevation); //1
            wrDXF.WriteLine("39");
            wrDXF.WriteLine(line.thickness); //1
            Dxf_entity_3Dpoint(210, 220, 230, ref line.vect); //3
        }

        /// <summary>
        /// One object type serves both CIRCLE and ARC. bCircle picks the DXF name and whether the
        /// start/end angle pair is emitted.
        /// </summary>
        private void Dxf_entity_arc()
        {
            DwgReader.ObjARC arc = (DwgReader.ObjARC)dwgCurrentObj;

            //10, 20, 30
            //40
            //50
            //51

            //210, 220, 230
            //38
            //39

            wrDXF.WriteLine("0");
            wrDXF.WriteLine(arc.bCircle ? "CIRCLE" : "ARC");
            Dxf_entity_common();
            Dxf_entity_3Dpoint(10, 20, 30, ref arc.entity); //3
            wrDXF.WriteLine("40");
            wrDXF.WriteLine(arc.radius); //1
            // A CIRCLE carries no 50/51 angles, so they are skipped entirely for full circles
            // rather than written with default values.
            if (!arc.bCircle)
            {
                wrDXF.WriteLine("50");
                wrDXF.WriteLine(arc.angleS); //1
                wrDXF.WriteLine("51");
                wrDXF.WriteLine(arc.angleE); //1
            }
            wrDXF.WriteLine("38");
            wrDXF.WriteLine(arc.elevation); //1
            wrDXF.WriteLine("39");
            wrDXF.WriteLine(arc.thickness); //1
            Dxf_entity_3Dpoint(210, 220, 230, ref arc.vect); //3
        }

        /// <summary>
        /// Writes an ELLIPSE. The centre goes under 10/20/30 and sm_axis as a second point under
        /// 11/21/31. axis_ratio goes under 40, and the start and end parameters under 41 and 42.
        /// </summary>
        private void Dxf_entity_ellipse()
        {
            DwgReader.ObjCONICA ellipse = (DwgReader.ObjCONICA)dwgCurrentObj;

            //10, 20, 30
            //11, 21, 31
            //40

            //41
            //42

            //210, 220, 230
            //38
            //39

            wrDXF.WriteLine("0");
            wrDXF.WriteLine("ELLIPSE");
            Dxf_entity_common();
            Dxf_entity_3Dpoint(10, 20, 30, ref ellipse.entity); //3
            Dxf_entity_3Dpoint(11, 21, 31, ref ellipse.sm_axis); //3
            wrDXF.WriteLine("40");
            wrDXF.WriteLine(ellipse.axis_ratio); //1
            wrDXF.WriteLine("41");
            wrDXF.WriteLine(ellipse.angleS); //1
            wrDXF.WriteLine("42");
            wrDXF.WriteLine(ellipse.angleE); //1
            wrDXF.WriteLine("38");
            wrDXF.WriteLine(ellipse.elevation); //1
            wrDXF.WriteLine("39");
            wrDXF.WriteLine(ellipse.thickness); //1
            Dxf_entity_3Dpoint(210, 220, 230, ref ellipse.vect); //3
        }

        /// <summary>
        /// Writes a LWPOLYLINE: header codes first, then one 10/20 coordinate pair per vertex, then
        /// the extrusion vector.
        /// </summary>
        private void Dxf_entity_lwpoly()
        {
            DwgReader.ObjLWPOLI lwpoli = (DwgReader.ObjLWPOLI)dwgCurrentObj;

            wrDXF.WriteLine("0");
            wrDXF.WriteLine("LWPOLYLINE");
            Dxf_entity_common();

            //70
            //90
            //43
            //38
            //39

            //10, 20
            //42

            wrDXF.WriteLine("70");
            // Only the bits from position 9 upward survive the shift and become group 70; for
            // example flags 0x200 is written as 1 and the lower nine bits are dropped.
            wrDXF.WriteLine((lwpoli.flags >> 9).ToString());
            wrDXF.WriteLine("90");
            wrDXF.WriteLine(lwpoli.num_points); //1
            wrDXF.WriteLine("43");
            wrDXF.WriteLine(lwpoli.const_width); //1
            wrDXF.WriteLine("38");
            wrDXF.WriteLine(lwpoli.elevation); //1
            wrDXF.WriteLine("39");
            wrDXF.WriteLine(lwpoli.thickness); //1

            // Iterates num_points entries of points, so the array is expected to hold at least
            // that many vertices.
            for (int i = 0; i < lwpoli.num_points; i++)
            {
                wrDXF.WriteLine("10");
                wrDXF.WriteLine(lwpoli.points[i].x); //1
                wrDXF.WriteLine("20");
                wrDXF.WriteLine(lwpoli.points[i].y); //1

                // A bulge is written only for vertices whose index is below num_bulges, so vertex
                // i gets its 42 right after its own 10/20 pair. With num_bulges 0 no 42 codes
                // appear at all.
                if (lwpoli.num_bulges > 0 && lwpoli.num_bulges > i)
                {
                    wrDXF.WriteLine("42");
                    wrDXF.WriteLine(lwpoli.bulges[i]); //1
                }
            }

            Dxf_entity_3Dpoint(210, 220, 230, ref lwpoli.vect); //3
        }

        /// <summary>
        /// Writes a POLYLINE header, then its VERTEX entities, then SEQEND. The header point is
        /// fixed at x=0, y=0 with the elevation as z. Vertices come from the handle list
        /// poli.vertex when it exists, otherwise from the first_vertex..last_vertex run in object
        /// order.
        /// </summary>
        private void Dxf_entity_polyline()
        {
            DwgReader.ObjPOLI poli = (DwgReader.ObjPOLI)dwgCurrentObj;

            wrDXF.WriteLine("0");
            wrDXF.WriteLine("POLYLINE");
            Dxf_entity_common();

            wrDXF.WriteLine("10");
            wrDXF.WriteLine("0");
            wrDXF.WriteLine("20");
            wrDXF.WriteLine("0");
            wrDXF.WriteLine("30");
            wrDXF.WriteLine(poli.elevation); //1
            wrDXF.WriteLine("39");
            wrDXF.WriteLine(poli.thickness); //1
            wrDXF.WriteLine("70");
            wrDXF.WriteLine((int)poli.flags);
            wrDXF.WriteLine("75");
            wrDXF.WriteLine((int)poli.curve_type);

            Dxf_entity_3Dpoint(210, 220, 230, ref poli.vect); //3

            //Polyline è un problema perchè devo accedere a tutti i VERTEX
            //I vertex dovrebbero essere comunque in coda al Polyline 
            //Ma questo implicherebbe mantenersi il dato dell'indice corrente
            //Oppure posso provare a cercare tutti i Vertex dopo di me
            //E vedere se corrispondono
            //Lo faccio cosi come sono ordinati poi li sistema qualche viewer -> Si così
            bool b2Dpolyline = (poli.flags & 8) != 0;

            // Loop counters shared by both vertex-search branches below.
            int i = 0, j;
            int idx;
            DwgReader.DWG_OBJECT obj;

            // When the polyline holds an explicit list of owned handles, output follows the order
            // of that list, not the order of objects in the drawing.
            if (poli.vertex != null)
            {
                // vtIDX[j] will hold the drawing.dwg_object index of the vertex whose handle is
                // poli.vertex[j]; -1 marks a handle with no matching object.
                int[] vtIDX = new int[(int)poli.owned_obj_count];
                i = 0;
                while (i < poli.owned_obj_count)
                {
                    vtIDX[i] = -1; //Cerco di inizializzare a -1 l'indice dell'array
                    i++;
                }

                //Ho memorizzato tutte le coordinate dei vertex
                //Ma ho memorizzato tutti gli handles
                //In un secondo tempo comunque leggo comunque dwg->object[k]
                //Quindi la mia lista è ok
                i = 0;
                // Every object in the drawing is compared against every owned handle, so the cost
                // grows with object count times owned_obj_count.
                while (i < drawing.dwg_object.Count) //Cerco tutti i VERTEX della mia POLYLINE all'interno di tutti gli OGGETTI
                {
                    obj = drawing.dwg_object[i];
                    if (obj is DwgReader.ObjVERTEX)
                    {
                        j = 0;
                        while (j < poli.owned_obj_count)
                        {
                            //l'handle del Vertex in oggetto è uguale 
                            // all'handle in attesa definito nel Poly
                            if (obj.handle.value == poli.vertex[j].value)
                            {
                                // The break stops at the first matching j; if two objects share a
                                // handle, the later object's index overwrites the earlier one.
                                vtIDX[j] = i;
                                break;
                            }
                            j++;
                        }
                    }
                    i++;
                }

                j = 0;
                while (j < poli.owned_obj_count)
                {
                    idx = vtIDX[j];
                    // Handles never matched keep -1 and are silently skipped, so the output can
                    // have fewer vertices than owned_obj_count.
                    if (idx >= 0)
                    {
                        obj = drawing.dwg_object[idx];

                        wrDXF.WriteLine("0");
                        wrDXF.WriteLine("VERTEX");
                        // With bit 8 of poli.flags set, the vertex is written as a full point
                        // under 10/20/30. Otherwise only x and y are written, followed by its
                        // bulge under 42.
                        if (b2Dpolyline)
                        {
                            Dxf_entity_3Dpoint(10, 20, 30, ref ((DwgReader.ObjVERTEX)obj).entity); //3
                        }
                        else
                        {
                            wrDXF.WriteLine("10");
                            wrDXF.WriteLine(((DwgReader.ObjVERTEX)obj).entity.x); //1
                            wrDXF.WriteLine("20");
                            wrDXF.WriteLine(((DwgReader.ObjVERTEX)obj).entity.y); //1

                            wrDXF.WriteLine("42");
                            wrDXF.WriteLine(((DwgReader.ObjVERTEX)obj).bulge); //1
                        }

                        wrDXF.WriteLine("70");
                        wrDXF.WriteLine((int)((DwgReader.ObjVERTEX)obj).flags);
                    }
                    j++;
                }
            }
            else
            {
                // Without a handle list, vertices are taken as a contiguous run in object order:
                // output starts at the vertex whose handle equals first_vertex.
                i = 0;
                bool bFind = false;
                while (i < drawing.dwg_object.Count) //Cerco tutti i VERTEX della mia POLYLINE all'interno di tutti gli OGGETTI
                {
                    obj = drawing.dwg_object[i];
                    if (obj is DwgReader.ObjVERTEX)
                    {
                        // Once bFind is set, every later VERTEX object is emitted whatever
                        // polyline it belongs to, until the one whose handle equals last_vertex.
                        // Non-vertex objects in between are simply passed over.
                        if (bFind || obj.handle.value == poli.first_vertex.value)
                        {
                            bFind = true;

                            wrDXF.WriteLine("0");
                            wrDXF.WriteLine("VERTEX");
                            if (b2Dpolyline)
                            {
                                Dxf_entity_3Dpoint(10, 20, 30, ref ((DwgReader.ObjVERTEX)obj).entity); //3
                            }
                            else
                            {
                                wrDXF.WriteLine("10");
                                wrDXF.WriteLine(((DwgReader.ObjVERTEX)obj).entity.x); //1
                                wrDXF.WriteLine("20");
                                wrDXF.WriteLine(((DwgReader.ObjVERTEX)obj).entity.y); //1

                                wrDXF.WriteLine("42");
                                wrDXF.WriteLine(((DwgReader.ObjVERTEX)obj).bulge); //1
                            }

                            wrDXF.WriteLine("70");
                            wrDXF.WriteLine((int)((DwgReader.ObjVERTEX)obj).flags);
                        
                            // Stops after writing the last vertex. If last_vertex is never met,
                            // the scan runs to the end of the object list; if first equals last,
                            // exactly one vertex is written.
                            if (obj.handle.value == poli.last_vertex.value)
                                break;
                        }
                    }
                    i++;
                }
            }

            // SEQEND is written in every case, even when no vertex was found, so the POLYLINE
            // block is always closed.
            wrDXF.WriteLine("0");
            wrDXF.WriteLine("SEQEND");
        }

        /// <summary>
        /// Left empty because VERTEX objects are written by Dxf_entity_polyline; handling them here
        /// would emit each vertex twice.
        /// </summary>
        private void Dxf_entity_vertex()
        {
            //Gestita assieme a polyline
        }

        /// <summary>
        /// Writes a SPLINE. Counts and tolerances go first, then optional tangents, then the knot,
        /// weight, control-point and fit-point lists. The loop bounds come from num_knots,
        /// num_ctrl_pts and num_fit_pts.
        /// </summary>
        private void Dxf_entity_spline()
        {
            DwgReader.ObjSPLINE spline = (DwgReader.ObjSPLINE)dwgCurrentObj;

            wrDXF.WriteLine("0");
            wrDXF.WriteLine("SPLINE");
            Dxf_entity_common();
            Dxf_entity_3Dpoint(210, 220, 230, ref spline.vect); //3
            wrDXF.WriteLine("70");
            wrDXF.WriteLine(spline.flag); //1
            wrDXF.WriteLine("71");
            wrDXF.WriteLine(spline.degree); //1
            wrDXF.WriteLine("72");
            wrDXF.WriteLine(spline.num_knots); //1
            wrDXF.WriteLine("73");
            wrDXF.WriteLine(spline.num_ctrl_pts); //1
            wrDXF.WriteLine("42");
            wrDXF.WriteLine(spline.knot_tol); //1
            wrDXF.WriteLine("43");
            wrDXF.WriteLine(spline.ctrl_tol); //1
            wrDXF.WriteLine("44");
            wrDXF.WriteLine(spline.fit_tol); //1
            // A tangent is written only if some component has magnitude of at least 0.000001, so
            // an all-zero vector such as (0, 1e-9, 0) is omitted.
            if (Math.Abs(spline.beg_tan_vec.x) >= 0.000001 || Math.Abs(spline.beg_tan_vec.y) >= 0.000001 || Math.Abs(spline.beg_tan_vec.z) >= 0.000001)
                Dxf_entity_3Dpoint(12, 22, 32, ref spline.beg_tan_vec); //3
            if (Math.Abs(spline.end_tan_vec.x) >= 0.000001 || Math.Abs(spline.end_tan_vec.y) >= 0.000001 || Math.Abs(spline.end_tan_vec.z) >= 0.000001)
                Dxf_entity_3Dpoint(13, 23, 33, ref spline.end_tan_vec); //3

            int i = 0;
            i = 0;
            while (i < spline.num_knots) //1
            {
                wrDXF.WriteLine("40");
                wrDXF.WriteLine(spline.knots[i]);
                i++;
            }

            //If weighted NURBS
            if (spline.weighted > 0)
            {
                i = 0;
                while (i < spline.num_ctrl_pts) //4
                {
                    wrDXF.WriteLine("41");
                    wrDXF.WriteLine(spline.ctrl_pts[i].w);
                    i++;
                }
            }

            i = 0;
            // Control points are written with their raw x, y and z under 10/20/30; the weight w
            // went out separately above.
            while (i < spline.num_ctrl_pts) //2
            {
                wrDXF.WriteLine("10");
                wrDXF.WriteLine(spline.ctrl_pts[i].x);
                wrDXF.WriteLine("20");
                wrDXF.WriteLine(spline.ctrl_pts[i].y);
                wrDXF.WriteLine("30");
                wrDXF.WriteLine(spline.ctrl_pts[i].z);
                i++;
            }

            i = 0;
            while (i < spline.num_fit_pts)//3
            {
                Dxf_entity_3Dpoint(11, 21, 31, ref spline.fit_pts[i]);
                i++;
            }
        }

        /// <summary>
        /// Writes TEXT or MTEXT depending on bIsMTEXT, with the same group layout for both.
        /// Optional fields are gated by bits of dataflags.
        /// </summary>
        private void Dxf_entity_text()
        {
            DwgReader.ObjTESTO text = (DwgReader.ObjTESTO)dwgCurrentObj;

            //10, 20, 30
            //40
            //1

            //50
            //41
            //51

            //7

            //71
            //72
            //11, 21, 31

            wrDXF.WriteLine("0");
            wrDXF.WriteLine(text.bIsMTEXT ? "MTEXT" : "TEXT");
            Dxf_entity_common();
            Dxf_entity_3Dpoint(10, 20, 30, ref text.insertion_pt); //3
            wrDXF.WriteLine("38");
            wrDXF.WriteLine(text.elevation); //1
            wrDXF.WriteLine("39");
            wrDXF.WriteLine(text.thickness); //1

            wrDXF.WriteLine("40");
            wrDXF.WriteLine(text.height); //1
            wrDXF.WriteLine("1");
            wrDXF.WriteLine(text.text_value); //1

            // A set bit in dataflags suppresses the matching field; only a clear bit writes it.
            // For example dataflags 0x48 skips the rotation and the 72/11/21/31 alignment block
            // but keeps 41, 51 and 71.
            if ((text.dataflags & 0x08) == 0)
            {
                wrDXF.WriteLine("50");
                wrDXF.WriteLine(text.rotation_ang); //1
            }
            if ((text.dataflags & 0x10) == 0)
            {
                wrDXF.WriteLine("41");
                wrDXF.WriteLine(text.width_factor); //1
            }
            if ((text.dataflags & 0x04) == 0)
            {
                wrDXF.WriteLine("51");
                wrDXF.WriteLine(text.oblique_ang); //1
            }
            if ((text.dataflags & 0x20) == 0)
            {
                wrDXF.WriteLine("71");
                wrDXF.WriteLine((int)text.generation); //1
            }
            if ((text.dataflags & 0x40) == 0)
            {
                wrDXF.WriteLine("72");
                wrDXF.WriteLine((int)text.horiz_alignment); //1
                wrDXF.WriteLine("11");
                wrDXF.WriteLine(text.alignment_pt.x); //1
                wrDXF.WriteLine("21");
                wrDXF.WriteLine(text.alignment_pt.y); //1
                wrDXF.WriteLine("31");
                wrDXF.WriteLine(text.alignment_pt.z); //1
            }

            // The style name is written only when it differs from "STANDARD" ignoring case, so
            // "standard" or "Standard" are also omitted.
            if (string.Compare(text.styleName, "STANDARD", StringComparison.InvariantCultureIgnoreCase) != 0)
            {
                wrDXF.WriteLine("7");
                wrDXF.WriteLine(text.styleName); //1
            }

            Dxf_entity_3Dpoint(210, 220, 230, ref text.vect); //3
        }

        /// <summary>
        /// Writes an INSERT. The insertion point goes under 10/20/30 and the three scale factors
        /// reuse the point writer under 41/42/43. Rotation, an optional attribute flag and the
        /// block name follow, then the extrusion vector.
        /// </summary>
        private void Dxf_entity_insert()
        {
            DwgReader.ObjMACRO macro = (DwgReader.ObjMACRO)dwgCurrentObj;

            //10, 20, 30
            //41, 42, 43

            //210, 220, 230

            wrDXF.WriteLine("0");
            wrDXF.WriteLine("INSERT");
            Dxf_entity_common();
            Dxf_entity_3Dpoint(10, 20, 30, ref macro.ins_pt); //3

            Dxf_entity_3Dpoint(41, 42, 43, ref macro.scale); //3

            wrDXF.WriteLine("50");
            wrDXF.WriteLine(macro.rotation_ang); //1

            // Group 66 appears only when has_attribs is positive; a zero value writes nothing.
            if (macro.has_attribs > 0)
            {
                wrDXF.WriteLine("66");
                wrDXF.WriteLine((int)macro.has_attribs); //1
            }

            wrDXF.WriteLine("2");
            wrDXF.WriteLine(macro.nameBlock);

            Dxf_entity_3Dpoint(210, 220, 230, ref macro.vect); //3
        }
        /// <summary>
        /// Writes an ATTRIB with just its value under 1 and its tag under 2 after the common codes;
        /// no insertion point or height is emitted.
        /// </summary>
        private void Dxf_entity_attrib()
        {
            DwgReader.ObjATTRIB attrib = (DwgReader.ObjATTRIB)dwgCurrentObj;

            wrDXF.WriteLine("0");
            wrDXF.WriteLine("ATTRIB");
            Dxf_entity_common();

            wrDXF.WriteLine("1");
            wrDXF.WriteLine(attrib.text_value);
            wrDXF.WriteLine("2");
            wrDXF.WriteLine(attrib.tag);
        }

        /// <summary>
        /// Moves the cursor by advance bits, forward or backward, normalising s_bit into 0..7 and
        /// carrying whole bytes into s_byte.
        /// </summary>
        void bit_advance_position(ref DwgReader.BIT_CHAIN dat, int advance) //PUBLIC
        {
            int val = dat.s_bit + advance;

            // Forward moves that would cross past the final byte stop at its last bit instead of
            // leaving the buffer, so later reads keep seeing that byte.
            if (dat.s_byte >= dat.size - 1 && val > 7)
            {
                dat.s_bit = 7;
                return;
            }

            // Floor division that also works for negative offsets. From s_bit 6 with +3, val 9
            // gives byteStep 1 and s_bit 1. From s_bit 2 with -5, val -3 gives byteStep -1 and
            // s_bit 5.
            int byteStep = val >= 0 ? val / 8 : -((7 - val) / 8);
            dat.s_bit = (sbyte)(val - 8 * byteStep);
            dat.s_byte = (uint)(dat.s_byte + byteStep);
        }
        byte bit_read_B(ref DwgReader.BIT_CHAIN dat)
        {
            // The mask 0x80 >> s_bit picks the bit s_bit places below the MSB, and the shift moves
            // it down to bit 0.
            byte result = (byte)((dat.chain[dat.s_byte] & (0x80 >> dat.s_bit)) >> (7 - dat.s_bit));
            bit_advance_position(ref dat, 1);
            return result;
        }
        byte bit_read_BB(ref DwgReader.BIT_CHAIN dat)
        {
            byte result = 0;
            byte cbyte;
            //the bit could get advanced and we have to watch out the byte is there
            cbyte = dat.chain[dat.s_byte];
            // Below bit 7 both bits lie in the current byte: at s_bit 3 the mask is 0x18 and the
            // shift is 3. At bit 7 the pair straddles two bytes.
            if (dat.s_bit < 7)
            {
                result = (byte)((cbyte & (0xC0 >> dat.s_bit)) >> (6 - dat.s_bit));
            }
            else
            {
                // The current byte's last bit becomes the high bit of the result, and the next
                // byte's MSB, if any, becomes the low bit. On the final byte the low bit stays 0.
                result = (byte)((cbyte & 0x01) << 1);

                if (dat.s_byte < (dat.size - 1))
                {
                    cbyte = dat.chain[dat.s_byte + 1];
                    result |= (byte)((cbyte & 0x80) >> 7);
                }
            }

            bit_advance_position(ref dat, 2);
            return result;
        }
        byte bit_read_3B(ref DwgReader.BIT_CHAIN dat)
        {
            // Reads a whole byte and steps back 5 bits, so the net move is 3 bits and only the top
            // three bits of that byte are returned.
            byte b = bit_read_RC(ref dat);
            bit_advance_position(ref dat, -5);

            return (byte)((b & 0xE0) >> 5);
        }
        byte bit_read_4BITS(ref DwgReader.BIT_CHAIN dat)
        {
            // Same technique as bit_read_3B: a byte is read, the cursor is moved back 4 bits, and
            // the upper nibble is returned.
            byte b = bit_read_RC(ref dat);
            bit_advance_position(ref dat, -4);
            return (byte)((b & 0xF0) >> 4);
        }

        /// <summary>
        /// Reads eight bits from any bit offset. Aligned reads take the byte as is. Otherwise the
        /// tail of the current byte is joined to the head of the next; at s_bit 3, five bits come
        /// from the current byte and three from the next.
        /// </summary>
        byte bit_read_RC(ref DwgReader.BIT_CHAIN dat)
        {
            byte result = 0;
            byte cbyte;

            cbyte = dat.chain[dat.s_byte];
            if (dat.s_bit == 0)
            {
                result = cbyte;
            }
            else
            {
                result = (byte)(cbyte << dat.s_bit);
                // On the last byte there is no next byte, so the missing low bits are left as
                // zero.
                if (dat.s_byte < (dat.size - 1))
                {
                    cbyte = dat.chain[dat.s_byte + 1];
                    result |= (byte)(cbyte >> (8 - dat.s_bit));
                }
            }

            bit_advance_position(ref dat, 8);
            return result;
        }
        ushort bit_read_RS(ref DwgReader.BIT_CHAIN dat)
        {
            // The first byte read is the low byte, so the stream bytes 0x34 0x12 give 0x1234.
            byte a = bit_read_RC(ref dat);
            byte b = bit_read_RC(ref dat);
            return (ushort)((b << 8) | a);
        }

        uint bit_read_RL(ref DwgReader.BIT_CHAIN dat)
        {
            // Like bit_read_RS, the first 16-bit half read forms the low word.
            ushort a = bit_read_RS(ref dat);
            ushort b = bit_read_RS(ref dat);
            return (uint)((b << 16) | a);
        }
        double bit_read_RD(ref DwgReader.BIT_CHAIN dat)
        {
            // Eight stream bytes are collected in order and handed to BitConverter, which reads
            // them in the machine's byte order.
            byte[] d = new byte[8];
            for (int i = 0; i < 8; i++)
            {
                d[i] = bit_read_RC(ref dat);
            }

            return BitConverter.ToDouble(d, 0);
        }

        ushort bit_read_BS(ref DwgReader.BIT_CHAIN dat)
        {
            ushort val = 0;

            // A 2-bit prefix selects the encoding. 0 means a raw 16-bit value follows, 1 means one
            // byte follows, 2 means 0, and 3 means 256, with nothing read for the last two.
            byte rc = bit_read_BB(ref dat);
            if (rc == 0)
            {
                val = bit_read_RS(ref dat);
            }
            else if (rc == 1)
            {
                val = bit_read_RC(ref dat);
            }
            else if (rc == 2)
            {
                val = 0;
            }
            else
            {
                val = 256;
            }

            return val;
        }
        uint bit_read_BL(ref DwgReader.BIT_CHAIN dat)
        {
            uint b0;
            sbyte b1;
            // The start position is saved before the prefix is consumed so an error message can
            // point to where the value began.
            b0 = dat.s_byte;
            b1 = dat.s_bit;

            byte rc = bit_read_BB(ref dat);

            uint val = 0;

            if (rc == 0)
            {
                val = bit_read_RL(ref dat);
            }
            else if (rc == 1)
            {
                // Prefix 1 reads one byte, so values of 0..255 take 10 bits in total instead of
                // 34.
                val = bit_read_RC(ref dat) & 0xFFu;
            }
            else if (rc == 2)
            {
                val = 0;
            }
            else
            {
                // For prefix 3 the result is 256. A message goes to debugWriter if one is set,
                // with the saved position prefixed when m_setObj.IsLanleRio is true.
                val = 256;
                if (debugWriter != null)
                    debugWriter.WriteLine((m_setObj.IsLanleRio ? "\t**ERROR**::BitRead::bit_read_BL(" + b0.ToString() + ":" + b1.ToString() + "):" : "") + "\t-->Invalid BL code!!");
            }

            return val;
        }
        ulong bit_read_BLL(ref DwgReader.BIT_CHAIN dat)
        {
            byte size;
            size = bit_read_3B(ref dat);
            long result = 0;
            //Sono 3 bit per segnalare il numero di Byte della potenza
            //Quindi di fatto segnala la posizione del valore!!!
            bit_advance_position(ref dat, 8 * size);
            return (ulong)result;
        }

        double bit_read_BD(ref DwgReader.BIT_CHAIN dat)
        {
            // Prefix 0 reads a raw 64-bit double, 1 means 1.0, 2 means 0.0, and 3 gives NaN so
            // callers can tell that code apart.
            byte rc = bit_read_BB(ref dat);

            double dd = 0.0;

            if (rc == 0)
            {
                dd = bit_read_RD(ref dat);
            }
            else if (rc == 1)
            {
                dd = 1.0;
            }
            else if (rc == 2)
            {
                dd = 0.0;
            }
            else
            {
                dd = double.NaN;
            }
            return dd;
        }
        /// <summary>
        /// Reads three bit doubles in x, y, z order.
        /// </summary>
        void bit_read_BD(ref DwgReader.BIT_CHAIN dat, ref double x, ref double y, ref double z)
        {
            x = bit_read_BD(ref dat);
            y = bit_read_BD(ref dat);
            z = bit_read_BD(ref dat);
        }

        /// <summary>
        /// Defaults to signed decoding, where the terminating byte carries a sign bit.
        /// </summary>
        int bit_read_MC(ref DwgReader.BIT_CHAIN dat)
        {
            return bit_read_MC(ref dat, true);
        }
        /// <summary>
        /// Reads 1 to 4 bytes. Each byte gives its low 7 bits, placed 7 bits higher than the
        /// previous byte's, and a set 0x80 means another byte follows.
        /// </summary>
        int bit_read_MC(ref DwgReader.BIT_CHAIN dat, bool bSign)
        {
            byte[] cbig = new byte[4];

            uint mag = 0;

            bool negative = false;
            int i, shift = 0;

            for (i = 3; i >= 0; )
            {
                cbig[i] = bit_read_RC(ref dat);
                if ((cbig[i] & 0x80) == 0)
                {
                    // In signed mode 0x40 of the last byte is the sign, cleared before it is
                    // merged. Bytes 0x85 0x01 decode to 5 + (1 << 7) = 133, and a single 0x41
                    // decodes to -1.
                    if (bSign)
                        if ((cbig[i] & 0x40) != 0)
                        {
                            negative = true;
                            cbig[i] &= 0xBF;
                        }

                    mag |= (uint)(cbig[i] << shift);
                    if (negative)
                        return -(int)(mag);
                    else
                        return (int)(mag);
                }
                cbig[i] &= 0x7F;
                mag |= (uint)(cbig[i] << shift);

                i--; shift += 7;
            }

            // Reached only when all four bytes have the continuation bit set; the value is then
            // reported as 0.
            return 0;
        }
        /// <summary>
        /// Same scheme as bit_read_MC but with 16-bit words, 15 value bits each and 0x8000 as the
        /// continuation flag. The words 0x8001 0x0002 decode to 1 + (2 &lt;&lt; 15) = 65537. After
        /// two continued words the result is 0.
        /// </summary>
        uint bit_read_MS(ref DwgReader.BIT_CHAIN dat)
        {
            ushort[] clild = new ushort[2]; //0, 1
            uint mag = 0;
            int i, shift = 0;

            for (i = 1; i > -1; )
            {
                clild[i] = bit_read_RS(ref dat);
                if ((clild[i] & 0x8000) == 0)
                {
                    mag |= (uint)(clild[i] << shift);
                    return mag;
                }
                clild[i] &= 0x7FFF;
                mag |= (uint)(clild[i] << shift);

                i--; shift += 15;
            }

            return 0;
        }

        /// <summary>
        /// Reads an extrusion vector. For a version at or above 3, a single set bit stands for (0,
        /// 0, 1) and nothing more is read. Otherwise three bit doubles follow.
        /// </summary>
        void bit_read_BE(ref DwgReader.BIT_CHAIN dat, ref double x, ref double y, ref double z)
        {
            // For lower versions no flag bit is present, so the three doubles are read directly;
            // for newer ones a clear bit is consumed before them.
            if ((int)dat.version >= 3 && bit_read_B(ref dat) != 0)
            {
                x = 0.0;
                y = 0.0;
                z = 1.0;
            }
            else
            {
                x = bit_read_BD(ref dat);
                y = bit_read_BD(ref dat);
                z = bit_read_BD(ref dat);
            }
        }
    }

}
