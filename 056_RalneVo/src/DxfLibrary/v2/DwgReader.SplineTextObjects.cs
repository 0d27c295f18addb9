/*
 * Decodes two DWG entity kinds, splines and single-line text, from a bit stream into the object
 * held in dwgCurrentObj. Each reader casts that shared object to its entity type and reads fields
 * in the fixed order the stream stores them. The stream is passed by ref so every read advances
 * the same cursor. PushPosition is called before each group of fields, and when debugWriter is set
 * each group is echoed, prefixed with GetPosition only when IsLanleRio is on. The spline reader
 * first reads a header that decides which parameter groups follow, then reads arrays sized by the
 * counts in that header. The text reader picks its layout by file version, and for later versions
 * a data-flags byte marks which fields are left out of the stream.
 */
using System;

using RalneVo.CadLibrary.v2;
using RalneVo.CadGeos.v2;

namespace RalneVo.DxfLibrary.v2
{
    partial class DwgReader
    {
        /// <summary>
        /// Reads a spline body field by field, so the order of reads below must match the stream
        /// exactly; it has no failure path and always returns true.
        /// </summary>
        private Boolean Dwg_object_spline(ref BIT_CHAIN dat)
        {
            // dwgCurrentObj must already hold an ObjSPLINE; the cast through Object throws
            // InvalidCastException for any other type.
            ObjSPLINE spl = (ObjSPLINE)(Object)dwgCurrentObj;
            // These three start at 0 and are folded into spl.flag after the header is read; in
            // 2010+ files leno can also be preset from bit 4 of the flag value.
            byte lena = 0, leno = 0, lenr = 0;

            PushPosition(ref dat);

            // Bit 2 of scenario selects the fit-data group and bit 1 selects the knot/control
            // group; for pre-2010 files the raw value read here is used as is.
            uint scenario = bit_read_BL(ref dat);

            uint flag = 0;
            if (this.st_bit_chain.version >= DW_CAD_VERSION.cv_AC2010)
            {
                flag = bit_read_BL(ref dat);
                // For 2010+ the first value is replaced: scenario becomes 1 when the next BL
                // equals 15 or flag bit 0 is clear, otherwise 2. For example, flag = 1 and a read
                // value of 3 give scenario 2, so only the fit group is read.
                scenario = bit_read_BL(ref dat) == 15 || (flag & 1) == 0 ? 1u : 2u;
                if ((flag & 4) != 0) { leno = 1; }
            }

            PushPosition(ref dat);

            spl.degree = bit_read_BL(ref dat);

            if (debugWriter != null)
                debugWriter.WriteLine((this.m_setObj.IsLanleRio ? GetPosition() : "") + "    degree         " + spl.degree.ToString());

            // The fit group holds a tolerance, start and end tangents and the fit point count,
            // which sizes the fit_pts array read last.
            if ((scenario & 2) != 0)
            {
                PushPosition(ref dat);

                spl.fit_tol = bit_read_BD(ref dat);

                if (debugWriter != null)
                    debugWriter.WriteLine((this.m_setObj.IsLanleRio ? GetPosition() : "") + "    fit_tol        " + spl.fit_tol.ToString("00.00"));

                PushPosition(ref dat);

                bit_read_BD(ref dat, ref spl.beg_tan_vec.x, ref spl.beg_tan_vec.y, ref spl.beg_tan_vec.z);

                if (debugWriter != null)
                    debugWriter.WriteLine((this.m_setObj.IsLanleRio ? GetPosition() : "") + "    beg_tan_vec    X " + spl.beg_tan_vec.x.ToString("00.00")
                                                                                   + " - Y " + spl.beg_tan_vec.y.ToString("00.00")
                                                                                   + " - Z " + spl.beg_tan_vec.z.ToString("00.00"));

                PushPosition(ref dat);

                bit_read_BD(ref dat, ref spl.end_tan_vec.x, ref spl.end_tan_vec.y, ref spl.end_tan_vec.z);

                if (debugWriter != null)
                    debugWriter.WriteLine((this.m_setObj.IsLanleRio ? GetPosition() : "") + "    end_tan_vec     X " + spl.end_tan_vec.x.ToString("00.00")
                                                                                   + " - Y " + spl.end_tan_vec.y.ToString("00.00")
                                                                                   + " - Z " + spl.end_tan_vec.z.ToString("00.00"));

                PushPosition(ref dat);

                // The count is truncated to 16 bits by the cast; for example, a stored 70000
                // becomes 4464.
                spl.num_fit_pts = (UInt16)bit_read_BL(ref dat);

                if (debugWriter != null)
                    debugWriter.WriteLine((this.m_setObj.IsLanleRio ? GetPosition() : "") + "    num_fit_pts     " + spl.num_fit_pts.ToString());
            }
            // When bit 1 is clear, num_knots, num_ctrl_pts and weighted are not read here, so the
            // array reads below use whatever values spl already holds.
            if ((scenario & 1) != 0)
            {
                // Three single bits are read before the tolerances; for 2010+ files this
                // overwrites any leno set from the flag value.
                lena = bit_read_B(ref dat);
                leno = bit_read_B(ref dat);
                lenr = bit_read_B(ref dat);

                PushPosition(ref dat);

                spl.knot_tol = bit_read_BD(ref dat);
                spl.ctrl_tol = bit_read_BD(ref dat);

                if (debugWriter != null)
                    debugWriter.WriteLine((this.m_setObj.IsLanleRio ? GetPosition() : "") + "    knot_tol       " + spl.knot_tol.ToString("00.00")
                                                                                   + " - ctrl_tol " + spl.ctrl_tol.ToString("00.00"));

                PushPosition(ref dat);

                spl.num_knots = bit_read_BL(ref dat);
                spl.num_ctrl_pts = bit_read_BL(ref dat);

                if (debugWriter != null)
                    debugWriter.WriteLine((this.m_setObj.IsLanleRio ? GetPosition() : "") + "    num_knots      " + spl.num_knots.ToString()
                                                                                   + " - num_ctrl_pts " + spl.num_ctrl_pts.ToString());

                spl.weighted = bit_read_B(ref dat);
            }

            // flag is rebuilt from the bits read above: leno adds 1, lenr adds 2, lena adds 4, and
            // 8 and 16 are always added. For example, lena = 1, leno = 0 and lenr = 1 give 2 + 4 +
            // 8 + 16 = 30.
            spl.flag = 0;
            if (leno > 0) { spl.flag++; }
            if (lenr > 0) { spl.flag += 2; }
            if (lena > 0) { spl.flag += 4; }
            spl.flag += 8;
            spl.flag += 16;

            // Knots follow the whole header in the stream; a zero count skips allocation and
            // leaves spl.knots as it was.
            if (spl.num_knots > 0)
            {
                spl.knots = new double[spl.num_knots];
                for (int ii = 0; ii < spl.num_knots; ii++)
                {
                    spl.knots[ii] = bit_read_BD(ref dat);
                }
            }

            if (spl.num_ctrl_pts > 0)
            {
                // Each control point stores x, y, z, and also w only when weighted is nonzero; for
                // unweighted splines w is set to 0 and no value is taken from the stream.
                spl.ctrl_pts = new DWG_PNT4D[spl.num_ctrl_pts];
                for (int ii = 0; ii < spl.num_ctrl_pts; ii++)
                {
                    bit_read_BD(ref dat, ref spl.ctrl_pts[ii].x, ref spl.ctrl_pts[ii].y, ref spl.ctrl_pts[ii].z);
                    if (spl.weighted == 0)
                    {
                        spl.ctrl_pts[ii].w = 0;
                    }
                    else
                    {
                        spl.ctrl_pts[ii].w = bit_read_BD(ref dat);
                    }
                    // Only the first point's line carries the label and position prefix; later
                    // points are printed as aligned continuation lines.
                    if (debugWriter != null)
                        if (ii == 0)
                            debugWriter.WriteLine((this.m_setObj.IsLanleRio ? GetPosition() : "") + "    ctrl_pts        X " + spl.ctrl_pts[ii].x.ToString("00.00") 
                                                                                           + " - Y " + spl.ctrl_pts[ii].y.ToString("00.00")
                                                                                           + " - Z " + spl.ctrl_pts[ii].z.ToString("00.00")
                                                                                           + " - W " + spl.ctrl_pts[ii].w.ToString("00.00"));
                        else
                            debugWriter.WriteLine("                                       X " + spl.ctrl_pts[ii].x.ToString("00.00")
                                                                                           + " - Y " + spl.ctrl_pts[ii].y.ToString("00.00")
                                                                                           + " - Z " + spl.ctrl_pts[ii].z.ToString("00.00")
                                                                                           + " - W " + spl.ctrl_pts[ii].w.ToString("00.00"));
                }
            }

            // Fit points come after the control points and hold x, y, z with no weight.
            if (spl.num_fit_pts > 0)
            {
                spl.fit_pts = new CAD_PNT3D[spl.num_fit_pts];
                for (int ii = 0; ii < spl.num_fit_pts; ii++)
                {
                    bit_read_BD(ref dat, ref spl.fit_pts[ii].x, ref spl.fit_pts[ii].y, ref spl.fit_pts[ii].z);
                }
            }

            return true;
        }
        /// <summary>
        /// Reads a single-line text entity, then its entity handles and style handle; it has no
        /// failure path and always returns true.
        /// </summary>
        private Boolean Dwg_object_text(ref BIT_CHAIN dat)
        {
            // dwgCurrentObj must already hold an ObjTESTO, otherwise the cast throws.
            ObjTESTO txt = (ObjTESTO)(Object)dwgCurrentObj;

            // Layout for R13 and earlier: every field is present, the points are raw doubles, and
            // angles are converted from radians to degrees through GeoMath.
            if (this.st_bit_chain.version <= DW_CAD_VERSION.cv_R13)
            {
                PushPosition(ref dat);

                txt.elevation = bit_read_BD(ref dat);

                PushPosition(ref dat);

                txt.insertion_pt.x = bit_read_RD(ref dat);
                txt.insertion_pt.y = bit_read_RD(ref dat);

                if (debugWriter != null)
                    debugWriter.WriteLine((this.m_setObj.IsLanleRio ? GetPosition() : "") + "    insertion_pt    X " + txt.insertion_pt.x.ToString("00.00") + " - Y " + txt.insertion_pt.y.ToString("00.00"));

                PushPosition(ref dat);

                txt.alignment_pt.x = bit_read_RD(ref dat);
                txt.alignment_pt.y = bit_read_RD(ref dat);

                if (debugWriter != null)
                    debugWriter.WriteLine((this.m_setObj.IsLanleRio ? GetPosition() : "") + "    alignment_pt    X " + txt.alignment_pt.x.ToString("00.00") + " - Y " + txt.alignment_pt.y.ToString("00.00"));

                PushPosition(ref dat);

                bit_read_BD(ref dat, ref txt.vect.x, ref txt.vect.y, ref txt.vect.z);

                if (debugWriter != null)
                    debugWriter.WriteLine((this.m_setObj.IsLanleRio ? GetPosition() : "") + "    vect            X " + txt.vect.x.ToString("00.00") + " - Y " + txt.vect.y.ToString("00.00") + " - Z " + txt.vect.z.ToString("00.00"));

                PushPosition(ref dat);

                txt.thickness = bit_read_BD(ref dat);

                if (debugWriter != null)
                    debugWriter.WriteLine((this.m_setObj.IsLanleRio ? GetPosition() : "") + "    thickness       " + txt.thickness.ToString("00.00"));

                PushPosition(ref dat);

                txt.oblique_ang = GeoMath.GeoAngle(CAD_ANGLE.ANGLE_RADIAN, CAD_ANGLE.ANGLE_DEGREE, bit_read_BD(ref dat));

                if (debugWriter != null)
                    debugWriter.WriteLine((this.m_setObj.IsLanleRio ? GetPosition() : "") + "    oblique_ang     " + txt.oblique_ang.ToString("00.00"));

                PushPosition(ref dat);

                txt.rotation_ang = GeoMath.GeoAngle(CAD_ANGLE.ANGLE_RADIAN, CAD_ANGLE.ANGLE_DEGREE, bit_read_BD(ref dat));

                if (debugWriter != null)
                    debugWriter.WriteLine((this.m_setObj.IsLanleRio ? GetPosition() : "") + "    rotation_ang    " + txt.rotation_ang.ToString("00.00"));

                PushPosition(ref dat);

                txt.height = bit_read_BD(ref dat);
                txt.width_factor = bit_read_BD(ref dat);

                if (debugWriter != null)
                    debugWriter.WriteLine((this.m_setObj.IsLanleRio ? GetPosition() : "") + "    height          " + txt.height.ToString("00.00") + " - width_factor " + txt.width_factor.ToString("00.00"));

                PushPosition(ref dat);

                txt.text_value = bit_read_TV(ref dat);

                if (debugWriter != null)
                    debugWriter.WriteLine((this.m_setObj.IsLanleRio ? GetPosition() : "") + "    text_value      " + txt.text_value);

                PushPosition(ref dat);
                // The three BS values are cast to UInt16, so a negative value read would wrap.
                txt.generation = (UInt16)bit_read_BS(ref dat);
                txt.horiz_alignment = (UInt16)bit_read_BS(ref dat);
                txt.vert_alignment = (UInt16)bit_read_BS(ref dat);

                if (debugWriter != null)
                    debugWriter.WriteLine((this.m_setObj.IsLanleRio ? GetPosition() : "") + "    generation      " + txt.generation.ToString() + " - horiz_alignment " + txt.horiz_alignment.ToString() + " - vert_alignment " + txt.vert_alignment.ToString());
            }
            else
            {
                // Later layout: the leading byte decides which optional fields are present.
                PushPosition(ref dat);

                // Each set bit marks a field left out, which then keeps the value the object
                // already had: 0x01 elevation, 0x02 alignment point, 0x04 oblique angle, 0x08
                // rotation, 0x10 width factor, 0x20 generation, 0x40 horizontal and 0x80 vertical
                // alignment. The insertion point, extrusion, thickness, height and text are always
                // read.
                byte dataflags = bit_read_RC(ref dat);

                if ((dataflags & 0x01) == 0)
                {
                    txt.elevation = bit_read_RD(ref dat);
                }

                PushPosition(ref dat);

                txt.insertion_pt.x = bit_read_RD(ref dat);
                txt.insertion_pt.y = bit_read_RD(ref dat);

                if (debugWriter != null)
                    debugWriter.WriteLine((this.m_setObj.IsLanleRio ? GetPosition() : "") + "    insertion_pt    X " + txt.insertion_pt.x.ToString("00.00") + " - Y " + txt.insertion_pt.y.ToString("00.00"));

                PushPosition(ref dat);

                if ((dataflags & 0x02) == 0)
                {
                    txt.alignment_pt.x = bit_read_DD(ref dat, 10);
                    txt.alignment_pt.y = bit_read_DD(ref dat, 20);

                    if (debugWriter != null)
                        debugWriter.WriteLine((this.m_setObj.IsLanleRio ? GetPosition() : "") + "    alignment_pt    X " + txt.alignment_pt.x.ToString("00.00") + " - Y " + txt.alignment_pt.y.ToString("00.00"));
                }

                PushPosition(ref dat);

                // The extrusion and thickness use the compact BE and BT encodings here, unlike the
                // plain BD reads in the older layout.
                bit_read_BE(ref dat, ref txt.vect.x, ref txt.vect.y, ref txt.vect.z);

                if (debugWriter != null)
                    debugWriter.WriteLine((this.m_setObj.IsLanleRio ? GetPosition() : "") + "    vect            X " + txt.vect.x.ToString("00.00") + " - Y " + txt.vect.y.ToString("00.00") + " - Z " + txt.vect.z.ToString("00.00"));

                PushPosition(ref dat);

                txt.thickness = bit_read_BT(ref dat);

                if (debugWriter != null)
                    debugWriter.WriteLine((this.m_setObj.IsLanleRio ? GetPosition() : "") + "    thickness       " + txt.thickness.ToString("00.00"));

                PushPosition(ref dat);

                if ((dataflags & 0x04) == 0)
                {
                    // The angle is converted inline to degrees, matching what the GeoMath call
                    // does in the older branch; for example, a stored PI/2 becomes 90.
                    txt.oblique_ang = bit_read_RD(ref dat);
                    txt.oblique_ang = (txt.oblique_ang * 180) / Math.PI;

                    if (debugWriter != null)
                        debugWriter.WriteLine((this.m_setObj.IsLanleRio ? GetPosition() : "") + "    oblique_ang     " + txt.oblique_ang.ToString("00.00"));
                }

                PushPosition(ref dat);

                if ((dataflags & 0x08) == 0)
                {
                    txt.rotation_ang = bit_read_RD(ref dat);
                    txt.rotation_ang = (txt.rotation_ang * 180) / Math.PI;

                    if (debugWriter != null)
                        debugWriter.WriteLine((this.m_setObj.IsLanleRio ? GetPosition() : "") + "    rotation_ang    " + txt.rotation_ang.ToString("00.00"));
                }

                PushPosition(ref dat);

                txt.height = bit_read_RD(ref dat);

                if (debugWriter != null)
                    debugWriter.WriteLine((this.m_setObj.IsLanleRio ? GetPosition() : "") + "    height          " + txt.height.ToString("00.00"));

                PushPosition(ref dat);

                if ((dataflags & 0x10) == 0)
                {
                    txt.width_factor = bit_read_RD(ref dat);

                    if (debugWriter != null)
                        debugWriter.WriteLine((this.m_setObj.IsLanleRio ? GetPosition() : "") + "    width_factor    " + txt.width_factor.ToString("00.00"));
                }

                // The two version tests together cover every version, so the text value is always
                // read at this point.
                if (this.st_bit_chain.version >= DW_CAD_VERSION.cv_R2000)
                {
                    PushPosition(ref dat);

                    txt.text_value = bit_read_TV(ref dat);

                    if (debugWriter != null)
                        debugWriter.WriteLine((this.m_setObj.IsLanleRio ? GetPosition() : "") + "    text_value      " + txt.text_value);
                }

                if (this.st_bit_chain.version < DW_CAD_VERSION.cv_R2000)
                { 
                    PushPosition(ref dat);

                    txt.text_value = bit_read_TV(ref dat);

                    if (debugWriter != null)
                        debugWriter.WriteLine((this.m_setObj.IsLanleRio ? GetPosition() : "") + "    text_value      " + txt.text_value);
                }

                PushPosition(ref dat);

                if ((dataflags & 0x20) == 0)
                {
                    txt.generation = (UInt16)bit_read_BS(ref dat);
                }
                if ((dataflags & 0x40) == 0)
                {
                    txt.horiz_alignment = (UInt16)bit_read_BS(ref dat);
                }
                if ((dataflags & 0x80) == 0)
                {
                    txt.vert_alignment = (UInt16)bit_read_BS(ref dat);
                }

                if (debugWriter != null)
                    debugWriter.WriteLine((this.m_setObj.IsLanleRio ? GetPosition() : "") + "    generation      " + txt.generation.ToString() + " - horiz_alignment " + txt.horiz_alignment.ToString() + " - vert_alignment " + txt.vert_alignment.ToString());

            }
            // The common entity handles follow all the data fields and must be decoded before the
            // style handle, which comes after them in the stream.
            Dwg_decode_entity_handles(ref objCurrentAll, ref dat);
            bit_read_H(ref dat, ref txt.style);

            // The style handle's code, size and value are printed only when IsLanleRio is on,
            // unlike the field lines, which print whenever debugWriter is set.
            if ((debugWriter != null) && this.m_setObj.IsLanleRio)
                debugWriter.WriteLine("              style [hdl] : " + txt.style.code.ToString() + " / " + txt.style.size.ToString() + " / " + txt.style.value.ToString());

            return true;
        }
    }
}
