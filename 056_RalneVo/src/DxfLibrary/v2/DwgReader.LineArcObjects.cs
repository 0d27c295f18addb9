/*
 * Decodes the geometry fields of line, arc, circle and ellipse entities from a DWG bit stream into
 * the object held in dwgCurrentObj. The caller must have created that object with the matching
 * type first, because each method casts it directly. Fields are read strictly in stream order, so
 * moving or skipping any read misaligns every field after it. Before each field, PushPosition
 * records the stream position, and when debugWriter is set each value is logged. Every method
 * returns true.
 */
using RalneVo.CadGeos.v2;
using RalneVo.CadLibrary.v2;


namespace RalneVo.DxfLibrary.v2
{
    internal partial class DwgReader
    {
        /// <summary>
        /// The point layout depends on st_bit_chain.version: R13 to R14 store two full 3D points,
        /// while R2000 and later use a packed form. A version matching neither branch reads only
        /// thickness and extrusion, and the points stay as LineReset left them.
        /// </summary>
        private bool Dwg_object_line(ref BIT_CHAIN dat)
        {
            ObjLINE line = (ObjLINE)dwgCurrentObj;

            // Resetting first means any coordinate a branch does not read holds the reset value
            // rather than a value from earlier reading.
            line.entity.LineReset();

            if (st_bit_chain.version >= DWG_VERSION_TYPE.R_13 && st_bit_chain.version <= DWG_VERSION_TYPE.R_14)
            {

                {
                    PushPosition(ref dat);

                    bit_read_BD(ref dat, ref line.entity.p1.x, ref line.entity.p1.y, ref line.entity.p1.z);
                    // The position prefix appears only when IsLanleRio is set; G17 prints enough
                    // digits to reproduce each double exactly.
                    if (debugWriter != null) debugWriter.WriteLine((m_setObj.IsLanleRio ? GetPosition() : "") + "p1X=" + line.entity.p1.x.ToString("G17") + ",p1Y=" + line.entity.p1.y.ToString("G17") + ",p1Z=" + line.entity.p1.z.ToString("G17") + ")");
                }
                {
                    PushPosition(ref dat);

                    bit_read_BD(ref dat, ref line.entity.p2.x, ref line.entity.p2.y, ref line.entity.p2.z);
                    if (debugWriter != null) debugWriter.WriteLine((m_setObj.IsLanleRio ? GetPosition() : "") + "p2X=" + line.entity.p2.x.ToString("G17") + ",p2Y=" + line.entity.p2.y.ToString("G17") + ",p2Z=" + line.entity.p2.z.ToString("G17") + ")");
                }
            }
            if (st_bit_chain.version >= DWG_VERSION_TYPE.R_2000) /* different order than as in DXF */
            {
                PushPosition(ref dat);

                // When this flag is nonzero, the stream carries no z values and both p1.z and p2.z
                // keep their reset values.
                byte Z_is_zero = bit_read_B(ref dat);     /* 0 */

                line.entity.p1.x = bit_read_RD(ref dat);  /* 10 */
                // Each end coordinate is read with the matching start coordinate as its default,
                // so x, y and z come in start/end pairs rather than point by point. Reading p2
                // before p1 in any pair would supply the wrong default.
                line.entity.p2.x = bit_read_DD(ref dat, line.entity.p1.x); /* 11 */
                line.entity.p1.y = bit_read_RD(ref dat);  /* 20 */
                line.entity.p2.y = bit_read_DD(ref dat, line.entity.p1.y); /* 21 */

                if (Z_is_zero == 0)
                {
                    line.entity.p1.z = bit_read_RD(ref dat);  /* 30 */
                    line.entity.p2.z = bit_read_DD(ref dat, line.entity.p1.z); /* 31 */
                }
                if (debugWriter != null) debugWriter.WriteLine((m_setObj.IsLanleRio ? GetPosition() : "") + "p1X=" + line.entity.p1.x.ToString("G17") + ",p1Y=" + line.entity.p1.y.ToString("G17") + ",p1Z=" + line.entity.p1.z.ToString("G17") + ")");
                if (debugWriter != null) debugWriter.WriteLine((m_setObj.IsLanleRio ? GetPosition() : "") + "p2X=" + line.entity.p2.x.ToString("G17") + ",p2Y=" + line.entity.p2.y.ToString("G17") + ",p2Z=" + line.entity.p2.z.ToString("G17") + ")");
            }
            
            {
                
                PushPosition(ref dat);

                // Thickness is read with bit_read_BT, a different encoding from the plain bit
                // doubles used for the coordinates.
                line.thickness = bit_read_BT(ref dat);/* $THICKNESS */
                if (debugWriter != null) debugWriter.WriteLine((m_setObj.IsLanleRio ? GetPosition() : "") + "Height=" + line.thickness.ToString("G17"));
            }
            {
                PushPosition(ref dat);

                // The extrusion vector follows thickness for every version, including those whose
                // points were not read.
                bit_read_BE(ref dat, ref line.vect.x, ref line.vect.y, ref line.vect.z);
                if (debugWriter != null) debugWriter.WriteLine((m_setObj.IsLanleRio ? GetPosition() : "") + "vectX=" + line.vect.x.ToString("G17") + ",vectY=" + line.vect.y.ToString("G17") + ",vectZ=" + line.vect.z.ToString("G17") + ")");  /* extrusion / OCS */
            }
            return true;
        }

        /// <summary>
        /// Reads center, radius, thickness and extrusion in the same order as the circle, then the
        /// start and end angles.
        /// </summary>
        private bool Dwg_object_arc(ref BIT_CHAIN dat)
        {
            ObjARC arc = (ObjARC)dwgCurrentObj;

            PushPosition(ref dat);

            // The center goes into arc.entity as three bit doubles.
            bit_read_BD(ref dat, ref arc.entity.x, ref arc.entity.y, ref arc.entity.z);
            if (debugWriter != null) debugWriter.WriteLine((m_setObj.IsLanleRio ? GetPosition() : "") + "X=" + arc.entity.x.ToString("G17") + ",Y=" + arc.entity.y.ToString("G17") + ",Z=" + arc.entity.z.ToString("G17") + ")");
            PushPosition(ref dat);

            arc.radius = bit_read_BD(ref dat);
            if (debugWriter != null) debugWriter.WriteLine((m_setObj.IsLanleRio ? GetPosition() : "") + "radius=" + arc.radius.ToString("G17"));
            PushPosition(ref dat);

            arc.thickness = bit_read_BT(ref dat);
            if (debugWriter != null) debugWriter.WriteLine((m_setObj.IsLanleRio ? GetPosition() : "") + "Height=" + arc.thickness.ToString("G17"));
            PushPosition(ref dat);

            bit_read_BE(ref dat, ref arc.vect.x, ref arc.vect.y, ref arc.vect.z);  /* extrusion / OCS */
            if (debugWriter != null) debugWriter.WriteLine((m_setObj.IsLanleRio ? GetPosition() : "") + "vectX=" + arc.vect.x.ToString("G17") + ",vectY=" + arc.vect.y.ToString("G17") + ",vectZ=" + arc.vect.z.ToString("G17") + ")");
            {
                PushPosition(ref dat);

                var angle_begin = bit_read_BD(ref dat); /* start angle */
                // The stream holds the angle in radians, and angleS keeps it in degrees, so
                // 1.5707963267948966 becomes 90. The raw radian value is still logged alongside
                // it.
                arc.angleS = GeoMath.GeoAngle(CAD_ANGLE.Radian, CAD_ANGLE.Degree, angle_begin);
                if (debugWriter != null) debugWriter.WriteLine((m_setObj.IsLanleRio ? GetPosition() : "") + "StartAngle=" + angle_begin.ToString("G17") + "(" + arc.angleS.ToString("G17") + ")");
            }
            {
                PushPosition(ref dat);
                var angle_end = bit_read_BD(ref dat);   /* end angle */
                // The end angle is converted the same way, for example 3.141592653589793 becomes
                // 180.
                arc.angleE = GeoMath.GeoAngle(CAD_ANGLE.Radian, CAD_ANGLE.Degree, angle_end);
                if (debugWriter != null) debugWriter.WriteLine((m_setObj.IsLanleRio ? GetPosition() : "") + "EndAngle=" + angle_end.ToString("G17") + "(" + arc.angleE.ToString("G17") + ")");
            }
            return true;
        }

        /// <summary>
        /// Circles share ObjARC with arcs; bCircle marks the object, and no angles follow in the
        /// stream, so angleS and angleE are not set here.
        /// </summary>
        private bool Dwg_object_circle(ref BIT_CHAIN dat)
        {
            // The object must already be an ObjARC, or the cast throws.
            ObjARC arc = (ObjARC)dwgCurrentObj;
            arc.bCircle = true;
            PushPosition(ref dat);

            bit_read_BD(ref dat, ref arc.entity.x, ref arc.entity.y, ref arc.entity.z);
            if (debugWriter != null) debugWriter.WriteLine((m_setObj.IsLanleRio ? GetPosition() : "") + "X=" + arc.entity.x.ToString("G17") + ",Y=" + arc.entity.y.ToString("G17") + ",Z=" + arc.entity.z.ToString("G17") + ")");
            PushPosition(ref dat);

            arc.radius = bit_read_BD(ref dat);
            if (debugWriter != null) debugWriter.WriteLine((m_setObj.IsLanleRio ? GetPosition() : "") + "radius=" + arc.radius.ToString("G17"));
            
            PushPosition(ref dat);

            arc.thickness = bit_read_BT(ref dat);
            if (debugWriter != null) debugWriter.WriteLine((m_setObj.IsLanleRio ? GetPosition() : "") + "Height=" + arc.thickness.ToString("G17"));
            PushPosition(ref dat);

            // Extrusion comes last for circles, with nothing read after it.
            bit_read_BE(ref dat, ref arc.vect.x, ref arc.vect.y, ref arc.vect.z);  /* extrusion / OCS */
            if (debugWriter != null) debugWriter.WriteLine((m_setObj.IsLanleRio ? GetPosition() : "") + "vectX=" + arc.vect.x.ToString("G17") + ",vectY=" + arc.vect.y.ToString("G17") + ",vectZ=" + arc.vect.z.ToString("G17") + ")");
            return true;
        }

        /// <summary>
        /// Reads the center, then the sm_axis vector, then vect, then the axis ratio and the two
        /// angles.
        /// </summary>
        private bool Dwg_object_ellipse(ref BIT_CHAIN dat)
        {
            ObjCONICA conica = (ObjCONICA)dwgCurrentObj;

            PushPosition(ref dat);

            bit_read_BD(ref dat, ref conica.entity.x, ref conica.entity.y, ref conica.entity.z);
            if (debugWriter != null) debugWriter.WriteLine((m_setObj.IsLanleRio ? GetPosition() : "") + "X=" + conica.entity.x.ToString("G17") + ",Y=" + conica.entity.y.ToString("G17") + ",Z=" + conica.entity.z.ToString("G17") + ")");
            PushPosition(ref dat);

            bit_read_BD(ref dat, ref conica.sm_axis.x, ref conica.sm_axis.y, ref conica.sm_axis.z);
            if (debugWriter != null) debugWriter.WriteLine((m_setObj.IsLanleRio ? GetPosition() : "") + "smAXISX=" + conica.sm_axis.x.ToString("G17") + ",smAXISY=" + conica.sm_axis.y.ToString("G17") + ",smAXISZ=" + conica.sm_axis.z.ToString("G17") + ")");
            PushPosition(ref dat);

            // Unlike line, arc and circle, vect is read here as three plain bit doubles with
            // bit_read_BD rather than the bit_read_BE form.
            bit_read_BD(ref dat, ref conica.vect.x, ref conica.vect.y, ref conica.vect.z);
            if (debugWriter != null) debugWriter.WriteLine((m_setObj.IsLanleRio ? GetPosition() : "") + "vectX=" + conica.vect.x.ToString("G17") + ",vectY=" + conica.vect.y.ToString("G17") + ",vectZ=" + conica.vect.z.ToString("G17") + ")");
            {
                // One PushPosition covers all three values that follow, so the logged position is
                // where axis_ratio starts.
                PushPosition(ref dat);

                conica.axis_ratio = bit_read_BD(ref dat);
                // The angles are stored exactly as read, with no radian-to-degree conversion,
                // unlike Dwg_object_arc.
                conica.angleS = bit_read_BD(ref dat);
                conica.angleE = bit_read_BD(ref dat);
                if (debugWriter != null) debugWriter.WriteLine((m_setObj.IsLanleRio ? GetPosition() : "") + "angleS=" + conica.axis_ratio.ToString("G17") + ",angleE=" + conica.angleE.ToString("G17") + ",Z=" + conica.angleE.ToString("G17") + ")");
            }

            // Nothing is read after the end angle, so the next read starts right after it.
            return true;
        }
    }
}
