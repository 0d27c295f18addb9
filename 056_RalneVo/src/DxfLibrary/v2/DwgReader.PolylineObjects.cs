/*
 * Decodes polyline and vertex objects from a DWG bit stream into the object already held in
 * dwgCurrentObj, which each method casts to the type it fills (ObjLWPOLI, ObjPOLI or ObjVERTEX).
 * Every read advances the shared BIT_CHAIN, so fields must be read in exactly the order given or
 * all later values shift. Flag bits read earlier in the same object, and st_bit_chain.version,
 * decide which fields are present. When debugWriter is set, each decoded value is also written
 * out, prefixed with GetPosition() only if m_setObj.IsLanleRio is true. Each method returns true
 * on success and false where it stops early.
 */
using System;
using RalneVo.CadLibrary.v2;
using RalneVo.CadGeos.v2;

namespace RalneVo.DxfLibrary.v2
{
	partial class DwgReader
		{

		/// <summary>
		/// Fills the lightweight polyline from the stream in this order: a flag word, optional
		/// scalars gated by its bits, counts, the 2D points, the bulges, and finally trailing
		/// values that are skipped. Returns false only when an array allocation check fails.
		/// </summary>
		private bool Dwg_object_lwpoliline(ref BIT_CHAIN dat)
		{
            ObjLWPOLI lwpoly = (ObjLWPOLI)dwgCurrentObj;
			uint num_owned;
			uint num_xdicobjhandle;

			/*Object-specific:*/
			PushPosition(ref dat);
			// flags steers the rest of the read: bit 4 gates const width, 8 elevation, 2
			// thickness, 1 the vector, 16 the bulge count, 32 the owned count and 1024 the count
			// of trailing values. For example, flags 12 reads const width then elevation, and
			// nothing for bits 2 or 1.
			lwpoly.flags = bit_read_BS(ref dat);
			if (debugWriter != null) debugWriter.WriteLine((m_setObj.IsLanleRio ? GetPosition() + "; " : "") + "Flag: " + lwpoly.flags.ToString());
			PushPosition(ref dat);
			if ((lwpoly.flags & 4) != 0)
			{
				lwpoly.const_width = bit_read_BD(ref dat);
				if (debugWriter != null) debugWriter.WriteLine((m_setObj.IsLanleRio ? GetPosition() + "; " : "") + "Const width: " + lwpoly.const_width.ToString("0.####"));
			}
			PushPosition(ref dat);
			if ((lwpoly.flags & 8) != 0)
			{
				lwpoly.elevation = bit_read_BD(ref dat);
				if (debugWriter != null) debugWriter.WriteLine((m_setObj.IsLanleRio ? GetPosition() + "; " : "") + "Elevation: " + lwpoly.elevation.ToString("0.####"));
			}
			PushPosition(ref dat);
			if ((lwpoly.flags & 2) != 0)
			{
				lwpoly.thickness = bit_read_BD(ref dat);
				if (debugWriter != null) debugWriter.WriteLine((m_setObj.IsLanleRio ? GetPosition() + "; " : "") + "Thickness: " + lwpoly.thickness.ToString("0.####"));
			}
			PushPosition(ref dat);
			if ((lwpoly.flags & 1) != 0)
			{
				bit_read_BD(ref dat, ref lwpoly.vect.x, ref lwpoly.vect.y, ref lwpoly.vect.z);
				if (debugWriter != null) debugWriter.WriteLine((m_setObj.IsLanleRio ? GetPosition() + "; " : "") + "Vector: {" + lwpoly.vect.x.ToString("0.####") + ", "
					+ lwpoly.vect.y.ToString("0.####") + ", "
					+ lwpoly.vect.z.ToString("0.####") + "}");
			}

			PushPosition(ref dat);
			// num_points sizes the points array below; with zero points the array is empty and
			// neither point loop reads anything.
			lwpoly.num_points = bit_read_BL(ref dat);
			if (debugWriter != null) debugWriter.WriteLine((m_setObj.IsLanleRio ? GetPosition() + "; " : "") + "Points count: " + lwpoly.num_points.ToString());
			if ((lwpoly.flags & 16) != 0)
			{
				lwpoly.num_bulges = bit_read_BL(ref dat);
			}

			// Both counts start at zero so that, when bits 32 or 1024 are clear, the skip loops at
			// the end run no iterations.
			num_owned = num_xdicobjhandle = 0;
			if ((lwpoly.flags & 32) != 0)
			{
				num_owned = bit_read_BL(ref dat);
			}
			if ((lwpoly.flags & 1024) != 0)
			{
				num_xdicobjhandle = bit_read_BL(ref dat);
			}

			lwpoly.points = new CAD_PNT2D[lwpoly.num_points];
			if (lwpoly.points == null)
			{
				m_setObj.WriteError(CommonSet.Err_num.ERR_MEMORY, "Dwg_object_lwpoliline", true);
				if (debugWriter != null) debugWriter.WriteLine("Error: out of memory");
				return (false);
			}
			uint i_uint;
			// In this version range every coordinate is a raw double, read in full.
			if ((uint)st_bit_chain.version <= 2)
			{
				PushPosition(ref dat);
				for (i_uint = 0; i_uint < lwpoly.num_points; i_uint++)
				{
					lwpoly.points[i_uint].x = bit_read_RD(ref dat);
					lwpoly.points[i_uint].y = bit_read_RD(ref dat);
					if (debugWriter != null) if (i_uint == 0)
						{
							debugWriter.WriteLine((m_setObj.IsLanleRio ? GetPosition() + "; " : "") + "Point[" + i_uint.ToString() + "]: {" + lwpoly.points[i_uint].x.ToString("0.####") + ", " + lwpoly.points[i_uint].y.ToString("0.####") + "}");
						}
						else
						{
							debugWriter.WriteLine("Point[i]: {" + lwpoly.points[i_uint].x.ToString("0.####") + ", " + lwpoly.points[i_uint].y.ToString("0.####") + "}");
						}
				}
			}
			else /* R13+ have the first point RD, others DD */
			{
				/* First point */
				PushPosition(ref dat);
				if (lwpoly.num_points > 0)
				{
					lwpoly.points[0].x = bit_read_RD(ref dat);
					lwpoly.points[0].y = bit_read_RD(ref dat);
					if (debugWriter != null) debugWriter.WriteLine((m_setObj.IsLanleRio ? GetPosition() + "; " : "") + "Point[" + "0" + "]: {" + lwpoly.points[0].x.ToString("0.####") + ", " + lwpoly.points[0].y.ToString("0.####") + "}");
				}
				// Each later coordinate is read with bit_read_DD, taking the same coordinate of
				// the previous point as its default, so points must be filled in index order. For
				// example, with three points, point 0 is read raw and points 1 and 2 each build on
				// the value stored just before them.
				for (i_uint = 1; i_uint < lwpoly.num_points; i_uint++)
				{
					lwpoly.points[i_uint].x = bit_read_DD(ref dat, (lwpoly.points[i_uint - 1].x));
					lwpoly.points[i_uint].y = bit_read_DD(ref dat, (lwpoly.points[i_uint - 1].y));
					if (debugWriter != null) debugWriter.WriteLine("Point[i]: {" + lwpoly.points[i_uint].x.ToString("0.####") + ", " + lwpoly.points[i_uint].y.ToString("0.####") + "}");
				}
			}

            // num_bulges is set in this method only when flag bit 16 was present; the bulges are
            // read as one BD each, in stored order.
            if (lwpoly.num_bulges > 0)
            {
                lwpoly.bulges = new double[lwpoly.num_bulges];

                if (lwpoly.bulges == null)
                {
                    m_setObj.WriteError(CommonSet.Err_num.ERR_MEMORY, "Dwg_object_lwpoliline", true);
                    if (debugWriter != null) debugWriter.WriteLine("Error: out of memory");
                    return (false);
                }
                PushPosition(ref dat);
                for (i_uint = 0; i_uint < lwpoly.num_bulges; i_uint++)
                {
                    lwpoly.bulges[i_uint] = bit_read_BD(ref dat);
                    if (debugWriter != null) if (i_uint == 0)
                            debugWriter.WriteLine((m_setObj.IsLanleRio ? GetPosition() + "; " : "") + "Bulge: " + lwpoly.bulges[i_uint].ToString("0.####"));
                        else
                            debugWriter.WriteLine("Bulges[i]: " + lwpoly.bulges[i_uint].ToString("0.####"));
                }
            }

			// The values counted by bit 1024 and bit 32 are read and discarded: one BL for each
			// entry of the first count and two BD for each owned entry. This keeps the stream
			// aligned with what follows.
			i_uint = 0;
			for (; i_uint < num_xdicobjhandle; i_uint++)
			{
				bit_read_BL(ref dat);
			}
			i_uint = 0;
			for (; i_uint < num_owned; i_uint++)
			{
				bit_read_BD(ref dat);
				bit_read_BD(ref dat);
			}
			return (true);
		}

		/// <summary>
		/// Decodes a 2D polyline header in this order: flags, curve type, widths, thickness and
		/// elevation, the vector, then handles. Vertex handles are read as a first/last pair for
		/// versions 1 to 3, or as a list of owned_obj_count handles from version 4 on, and the
		/// SEQEND handle closes the read.
		/// </summary>
		private bool Dwg_object_poliline2d(ref BIT_CHAIN dat)
		{
			ObjPOLI polyl = (ObjPOLI)dwgCurrentObj;

			PushPosition(ref dat);
			polyl.flags = bit_read_BS(ref dat);
			if (debugWriter != null) debugWriter.WriteLine((m_setObj.IsLanleRio ? GetPosition() + "; " : "") + "Flag: " + polyl.flags.ToString());
			PushPosition(ref dat);
			polyl.curve_type = bit_read_BS(ref dat);
			if (debugWriter != null) debugWriter.WriteLine((m_setObj.IsLanleRio ? GetPosition() + "; " : "") + "Curve type: " + polyl.curve_type.ToString());
			PushPosition(ref dat);
			polyl.start_width = bit_read_BD(ref dat);
			polyl.end_width = bit_read_BD(ref dat);
			PushPosition(ref dat);
			polyl.thickness = bit_read_BT(ref dat);
			polyl.elevation = bit_read_BD(ref dat);
			if (debugWriter != null) debugWriter.WriteLine((m_setObj.IsLanleRio ? GetPosition() + "; " : "") + "Elevation: " + polyl.thickness.ToString("0.####") + ", " + polyl.elevation.ToString("0.####") + "}");

			PushPosition(ref dat);
			// The vector here is read with bit_read_BE rather than with the three-value BD read
			// used for the lightweight polyline.
			bit_read_BE(ref dat, ref polyl.vect.x, ref polyl.vect.y, ref polyl.vect.z);
			if (debugWriter != null) debugWriter.WriteLine((m_setObj.IsLanleRio ? GetPosition() + "; " : "") + "Vector: {" + polyl.vect.x.ToString("0.####") + ", "
				+ polyl.vect.y.ToString("0.####") + ", "
				+ polyl.vect.z.ToString("0.####") + "}");
			// owned_obj_count must be read before the common entity handles, since the vertex
			// handle list below is sized by it.
			if ((uint)st_bit_chain.version >= 4)
			{
				polyl.owned_obj_count = bit_read_BL(ref dat);
			}
			// The entity handles common to all entities sit between the object data and the vertex
			// handles.
			Dwg_decode_entity_handles(ref objCurrentAll, ref dat);

			if ((uint)st_bit_chain.version >= 1 &&
				(uint)st_bit_chain.version <= 3)
			{
				bit_read_H(ref dat, ref polyl.first_vertex);
				bit_read_H(ref dat, ref polyl.last_vertex);
				if (debugWriter != null && m_setObj.IsLanleRio)
				{
					debugWriter.WriteLine("Vertex_1: " + polyl.first_vertex.code.ToString() + ", " + polyl.first_vertex.size.ToString() + ", " + polyl.first_vertex.value.ToString());
					debugWriter.WriteLine("Vertex_last: " + polyl.last_vertex.code.ToString() + ", " + polyl.last_vertex.size.ToString() + ", " + polyl.last_vertex.value.ToString());
				}
			}
			else if ((uint)st_bit_chain.version >= 4)
			{
				// From version 4 on, a zero owned count makes the method return false before the
				// seqend handle is read.
				if (polyl.owned_obj_count > 0)
				{
					polyl.vertex = new DWG_HANDLE[polyl.owned_obj_count];
					for (int i2 = 0; i2 < polyl.owned_obj_count; i2++)
					{
						bit_read_H(ref dat, ref polyl.vertex[i2]);
						if (debugWriter != null && m_setObj.IsLanleRio)
						{
							debugWriter.WriteLine("Vertex_" + i2.ToString() + ": " + polyl.vertex[i2].code.ToString() + ", " + polyl.vertex[i2].size.ToString() + ", " + polyl.vertex[i2].value.ToString());
						}
					}
				}
				else
				{
					return false;
				}
			}
			bit_read_H(ref dat, ref polyl.seqend);
			if (debugWriter != null && m_setObj.IsLanleRio)
			{
				debugWriter.WriteLine("Seqend: " + polyl.seqend.code.ToString() + ", " + polyl.seqend.size.ToString() + ", " + polyl.seqend.value.ToString());
			}
			return true;
		}

		/// <summary>
		/// Decodes a 3D polyline: two raw bytes are folded into the ObjPOLI flags and curve_type,
		/// then the handles follow in the same layout as in the 2D reader.
		/// </summary>
		private bool Dwg_object_poliline3d(ref BIT_CHAIN dat)
		{
			ObjPOLI polyl = (ObjPOLI)dwgCurrentObj;

			PushPosition(ref dat);
			byte flags_105 = bit_read_RC(ref dat);
			byte curve_and_splineframe;
			curve_and_splineframe = bit_read_RC(ref dat);

			if (debugWriter != null) debugWriter.WriteLine((m_setObj.IsLanleRio ? GetPosition() + "; " : "") + "Flag: " + flags_105.ToString() + ", " + curve_and_splineframe.ToString());
			// flags starts at 8 and gains 1 when bit 0 of the second byte is set, and 4 when
			// either curve bit of the first byte is set. For example, first byte 1 with second
			// byte 1 gives flags 13 and curve_type 5, while first byte 2 with second byte 0 gives
			// flags 12 and curve_type 6. When both curve bits are set, bit 0 decides.
			polyl.flags = 8;

			if ((curve_and_splineframe & 0x1) != 0)
			{
				polyl.flags++;
			}
			if ((flags_105 & 0x01) != 0)
			{
				polyl.curve_type = 5;
				polyl.flags += 4;
			}
			else if ((flags_105 & 0x02) != 0)
			{
				polyl.curve_type = 6;
				polyl.flags += 4;
			}
			if ((uint)st_bit_chain.version >= 4)
			{
				polyl.owned_obj_count = bit_read_BL(ref dat);
			}
			Dwg_decode_entity_handles(ref objCurrentAll, ref dat);

			// Unlike the 2D reader, the first/last pair is read for every version up to 3,
			// including 0. From version 4 on, a zero owned count is accepted and leaves vertex
			// unset.
			if ((uint)st_bit_chain.version <= 3)
			{
				bit_read_H(ref dat, ref polyl.first_vertex);
				bit_read_H(ref dat, ref polyl.last_vertex);
				if (debugWriter != null && m_setObj.IsLanleRio)
				{
					debugWriter.WriteLine("Vertex_1: " + polyl.first_vertex.code.ToString() + ", " + polyl.first_vertex.size.ToString() + ", " + polyl.first_vertex.value.ToString());
					debugWriter.WriteLine("Vertex_last: " + polyl.last_vertex.code.ToString() + ", " + polyl.last_vertex.size.ToString() + ", " + polyl.last_vertex.value.ToString());
				}
			}
			if ((uint)st_bit_chain.version >= 4)
			{
				if (polyl.owned_obj_count > 0)
				{
					polyl.vertex = new DWG_HANDLE[polyl.owned_obj_count];
					for (int i2 = 0; i2 < polyl.owned_obj_count; i2++)
					{
						bit_read_H(ref dat, ref polyl.vertex[i2]);
						if (debugWriter != null && m_setObj.IsLanleRio)
						{
							debugWriter.WriteLine("Vertex_" + i2.ToString() + ": " + polyl.vertex[i2].code.ToString() + ", " + polyl.vertex[i2].size.ToString() + ", " + polyl.vertex[i2].value.ToString());
						}
					}
				}
			}
			bit_read_H(ref dat, ref polyl.seqend);
			if (debugWriter != null && m_setObj.IsLanleRio)
			{
				debugWriter.WriteLine("Seqend: " + polyl.seqend.code.ToString() + ", " + polyl.seqend.size.ToString() + ", " + polyl.seqend.value.ToString());
			}
			return true;
		}

		/// <summary>
		/// Decodes a 2D vertex in this order: flag byte, a 3D point, widths, bulge, an optional
		/// extra value and the tangent direction, filling ObjVERTEX with isVertex3D false.
		/// </summary>
		private bool Dwg_object_vertex2d(ref BIT_CHAIN dat)
		{
			ObjVERTEX ver = (ObjVERTEX)dwgCurrentObj;
			ver.isVertex3D = false;

			PushPosition(ref dat);
			ver.flags = bit_read_RC(ref dat);
			if (debugWriter != null) debugWriter.WriteLine((m_setObj.IsLanleRio ? GetPosition() + "; " : "") + "Flag: " + ver.flags.ToString());
			PushPosition(ref dat);
			bit_read_BD(ref dat, ref ver.entity.x, ref  ver.entity.y, ref  ver.entity.z);
			if (debugWriter != null) debugWriter.WriteLine((m_setObj.IsLanleRio ? GetPosition() + "; " : "") + "Point: {" + ver.entity.x.ToString("0.####") + ", "
					+ ver.entity.y.ToString("0.####") + ", "
					+ ver.entity.z.ToString("0.####") + "}");

			PushPosition(ref dat);
			ver.start_width = bit_read_BD(ref dat);
			if (debugWriter != null) debugWriter.WriteLine((m_setObj.IsLanleRio ? GetPosition() + "; " : "") + "Starting width: " + ver.start_width.ToString("0.####"));
			PushPosition(ref dat);
			// A negative start width means no end width follows in the stream, and both widths
			// take its absolute value, so -2.5 gives start and end widths of 2.5. Otherwise the
			// end width is read as its own BD.
			if (ver.start_width < 0.0)
			{
				ver.end_width = ver.start_width = Math.Abs(ver.start_width);
			}
			else
			{
				ver.end_width = bit_read_BD(ref dat);
				if (debugWriter != null) debugWriter.WriteLine((m_setObj.IsLanleRio ? GetPosition() + "; " : "") + "Ending width: " + ver.end_width.ToString("0.####"));
			}
			PushPosition(ref dat);
			ver.bulge = bit_read_BD(ref dat);
			if (debugWriter != null) debugWriter.WriteLine((m_setObj.IsLanleRio ? GetPosition() + "; " : "") + "Bulge: " + ver.bulge.ToString("0.####"));

			// From version 6 on, an extra BL sits before the tangent direction and is read only to
			// skip past it.
			if ((uint)st_bit_chain.version >= 6)
			{
				bit_read_BL(ref dat);
			}
			ver.tangent_dir = bit_read_BD(ref dat);
			return true;
		}

		/// <summary>
		/// Decodes a 3D vertex: only the flag byte and the point are read, and isVertex3D is set to
		/// true.
		/// </summary>
		private bool Dwg_object_vertex3d(ref BIT_CHAIN dat)
		{
			ObjVERTEX ver = (ObjVERTEX)dwgCurrentObj;
			ver.isVertex3D = true;

			PushPosition(ref dat);
			ver.flags = bit_read_RC(ref dat);
			if (debugWriter != null) debugWriter.WriteLine((m_setObj.IsLanleRio ? GetPosition() + "; " : "") + "Flag: " + ver.flags.ToString());
			PushPosition(ref dat);
			bit_read_BD(ref dat, ref ver.entity.x, ref ver.entity.y, ref ver.entity.z);

			if (debugWriter != null) debugWriter.WriteLine((m_setObj.IsLanleRio ? GetPosition() + "; " : "") + "Point: {" + ver.entity.x.ToString("0.####") + ", "
				+ ver.entity.y.ToString("0.####") + ", "
				+ ver.entity.z.ToString("0.####") + "}");
			return true;
		}

	}
}
