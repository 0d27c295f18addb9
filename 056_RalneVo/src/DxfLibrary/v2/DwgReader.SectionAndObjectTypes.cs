/*
 * Defines the fixed vocabulary and in-memory shapes of a DWG reader. Enums name section kinds,
 * sentinel markers, object type codes and format releases. Structs describe the page and section
 * maps and a 272-byte header whose properties decode fields straight from its byte buffer. Classes
 * derived from DWG_OBJECT hold parsed entity and table records: InitFromObj copies the common
 * fields of a generic ObjALL into a typed record. Dwg_main collects the parsed classes and objects
 * in two lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using RalneVo.CadLibrary.v2;
using RalneVo.CadGeos.v2;
using RalneVo.DxfLibrary.v2;

namespace RalneVo.DxfLibrary.v2
{
    internal partial class DwgReader
    {
        /// <summary>
        /// Numbering starts at 1 and each later member adds one, so SECTION_AUXHEADER is 2 and
        /// SECTION_SIGNATURE is 16; zero, the default of an uninitialized variable, names no
        /// member.
        /// </summary>
        private enum DWG_SECTION_TYPE
        {
            SECTION_VARIABLES = 1,
            SECTION_AUXHEADER,
            SECTION_CLASSES,
            SECTION_HANDLES,
            SECTION_TEMPLATE,
            SECTION_OBJFREESPACE,
            SECTION_DBOBJECTS,
            SECTION_REVHISTORY,
            SECTION_SUMMARYINFO,
            SECTION_PREVIEW,
            SECTION_APPINFO,
            SECTION_APPINFOHISTORY,
            SECTION_FILEDEPLIST,
            SECTION_SECURITY,
            SECTION_VBAPROJECT,
            SECTION_SIGNATURE
        };

        /// <summary>
        /// All nine values are given explicitly, 0 through 8, so reordering or inserting members
        /// does not shift the existing numbers.
        /// </summary>
        private enum DWG_SENTINEL
        {
            DWG_SENTINEL_HEADER_END = 0,
            DWG_SENTINEL_PICTURE_BEGIN = 1,
            DWG_SENTINEL_PICTURE_END = 2,
            DWG_SENTINEL_VARIABLE_BEGIN = 3,
            DWG_SENTINEL_VARIABLE_END = 4,
            DWG_SENTINEL_CLASS_BEGIN = 5,
            DWG_SENTINEL_CLASS_END = 6,
            DWG_SENTINEL_SECOND_HEADER_BEGIN = 7,
            DWG_SENTINEL_SECOND_HEADER_END = 8,
        };

        // Fixed information from: https://edis.codeplex.com/SourceControl/changeset/view/1c9725d199aca675708cece01779f728a6e9adfd
        // Also check: http://www.opendwg.org/viewtopic.php?f=38&p=5226&hilit=r2007#p5226
        private enum DWG_OBJECT_TYPE
        {
            /// <summary>
            /// Codes are explicit and not contiguous: 9, 43, 54, 55, 58, 59, 74 to 76, 81 and
            /// anything above 82 have no member, so casting such a code gives an unnamed value that
            /// Enum.IsDefined reports as false.
            /// </summary>
            DWG_TYPE_UNUSED = 0,
            DWG_TYPE_TEXT = 1,
            DWG_TYPE_ATTRIB = 2,
            DWG_TYPE_ATTDEF = 3,
            DWG_TYPE_BLOCK = 4,
            DWG_TYPE_ENDBLK = 5,
            DWG_TYPE_SEQEND = 6,
            DWG_TYPE_INSERT = 7,
            DWG_TYPE_MINSERT = 8,
            /// <summary>
            /// The five vertex kinds take 10 to 14, directly followed by the two polyline kinds at
            /// 15 and 16.
            /// </summary>
            DWG_TYPE_VERTEX_2D = 10,
            DWG_TYPE_VERTEX_3D = 11,
            DWG_TYPE_VERTEX_MESH = 12,
            DWG_TYPE_VERTEX_PFACE = 13,
            DWG_TYPE_VERTEX_PFACE_FACE = 14,
            DWG_TYPE_POLYLINE_2D = 15,
            DWG_TYPE_POLYLINE_3D = 16,
            DWG_TYPE_ARC = 17,
            DWG_TYPE_CIRCLE = 18,
            DWG_TYPE_LINE = 19,
            DWG_TYPE_DIMENSION_ORDINATE = 20,
            DWG_TYPE_DIMENSION_LINEAR = 21,
            DWG_TYPE_DIMENSION_ALIGNED = 22,
            DWG_TYPE_DIMENSION_ANG3PT = 23,
            DWG_TYPE_DIMENSION_ANG2LN = 24,
            DWG_TYPE_DIMENSION_RADIUS = 25,
            DWG_TYPE_DIMENSION_DIAMETER = 26,
            DWG_TYPE_POINT = 27,
            DWG_TYPE__3DFACE = 28,
            DWG_TYPE_POLYLINE_PFACE = 29,
            DWG_TYPE_POLYLINE_MESH = 30,
            DWG_TYPE_SOLID = 31,
            DWG_TYPE_TRACE = 32,
            DWG_TYPE_SHAPE = 33,
            DWG_TYPE_VIEWPORT = 34,
            DWG_TYPE_ELLIPSE = 35,
            DWG_TYPE_SPLINE = 36,
            DWG_TYPE_REGION = 37,
            DWG_TYPE_3DSOLID = 38,
            DWG_TYPE_BODY = 39,
            DWG_TYPE_RAY = 40,
            DWG_TYPE_XLINE = 41,
            DWG_TYPE_DICTIONARY = 42,
            DWG_TYPE_MTEXT = 44,
            DWG_TYPE_LEADER = 45,
            DWG_TYPE_TOLERANCE = 46,
            DWG_TYPE_MLINE = 47,
            /// <summary>
            /// From here the table types come in pairs with the control object on the even code and
            /// its entry on the next odd one, for example 48 and 49, 56 and 57, 70 and 71;
            /// STYLECONTROL_CONTROL keeps its doubled name.
            /// </summary>
            DWG_TYPE_BLOCK_CONTROL = 48,
            DWG_TYPE_BLOCK_HEADER = 49,
            DWG_TYPE_LAYER_CONTROL = 50,
            DWG_TYPE_LAYER = 51,
            DWG_TYPE_STYLECONTROL_CONTROL = 52,
            DWG_TYPE_STYLE = 53,
            DWG_TYPE_LTYPE_CONTROL = 56,
            DWG_TYPE_LTYPE = 57,
            DWG_TYPE_VIEW_CONTROL = 60,
            DWG_TYPE_VIEW = 61,
            DWG_TYPE_UCS_CONTROL = 62,
            DWG_TYPE_UCS = 63,
            DWG_TYPE_VPORT_CONTROL = 64,
            DWG_TYPE_VPORT = 65,
            DWG_TYPE_APPID_CONTROL = 66,
            DWG_TYPE_APPID = 67,
            DWG_TYPE_DIMSTYLE_CONTROL = 68,
            DWG_TYPE_DIMSTYLE = 69,
            DWG_TYPE_VP_ENT_HDR_CONTROL = 70,
            DWG_TYPE_VP_ENT_HDR = 71,
            DWG_TYPE_GROUP = 72,
            DWG_TYPE_MLINESTYLE = 73,
            DWG_TYPE_LWPLINE = 77,
            DWG_TYPE_HATCH = 78,
            DWG_TYPE_XRECORD = 79,
            DWG_TYPE_PLACEHOLDER = 80,
            DWG_TYPE_LAYOUT = 82
        };
        
        /// <summary>
        /// Value type with three 64-bit fields, so an array of these holds the records inline and
        /// copying one copies all three values.
        /// </summary>
        private struct R2007_PAGE
        {
            internal Int64 id;
            internal Int64 size;
            internal Int64 offset;
        };

        /// <summary>
        /// num_pages and name_length are stored separately from pages and name, and nothing here
        /// keeps them equal to pages.Length or name.Length. Because this is a struct, a copy still
        /// refers to the same pages array.
        /// </summary>
        private struct R2007_SECTION
        {
            internal Int64 data_size;
            internal Int64 max_size;
            internal Int64 encrypted;
            internal Int64 hashcode;
            internal Int64 name_length;
            internal Int64 unknown;
            internal Int64 encoded;
            internal Int64 num_pages;
            internal string name;
            internal R2007_SECTION_PAGE[] pages;
        };

        private struct R2007_SECTION_PAGE
        {   // The matching page record
            /// <summary>
            /// Seven 64-bit fields; both uncomp_size and comp_size are kept next to size, so a
            /// reader can tell compressed pages from plain ones by comparing them.
            /// </summary>
            internal Int64 offset;
            internal Int64 size;
            internal Int64 id;
            internal Int64 uncomp_size;
            internal Int64 comp_size;
            internal Int64 checksum;
            internal Int64 crc;
        };

        /// <summary>
        /// All numeric fields are Int32; type holds a DWG_SECTION_TYPE code and has to be cast to
        /// that enum, and sections is an array of plain Int32 numbers.
        /// </summary>
        private struct DWG_SECTION_INFO
        {
            internal Int32 size;
            internal Int32 unknown1;
            internal Int32 num_sections;
            internal Int32 max_decomp_size;
            internal Int32 unknown2;
            internal Int32 compressed;          // 1: none, 2: compressed
            internal Int32 type;                // DWG_SECTION_TYPE
            internal Int32 encrypted;           // 0: no, 1: yes, 2: unknown
            internal string name;
            internal Int32[] sections;
        }

        /// <summary>
        /// number is signed while size, address and the tree-related fields are unsigned 32-bit, so
        /// sizes and addresses above Int32.MaxValue still fit.
        /// </summary>
        private struct DWG_SECTION
        {   
            // This section's number
            internal Int32 number;
            // The section's size in bytes.
            internal UInt32 size;

            // The uncompressed address of this section. This is the virtual address that other sections refer to.
            internal UInt32 address;

            // Unknowns, used for compression only, from libredwg. Because of compression.
            internal UInt32 parent;
            internal UInt32 left;
            internal UInt32 right;
            internal UInt32 Reserved;
        };

        /// <summary>
        /// Both counts are UInt16, so at most 65535 pages and 65535 sections can be described,
        /// while the arrays themselves may be any length.
        /// </summary>
        private struct DWG_HEADER_SECTIONS_2007
        {
            // The amount of pages contained in this headersection, actual size of the pages array.
            internal UInt16 num_pages;          
            
            // An array of pages.
            internal R2007_PAGE[] pages;

            // The amount of sections contained in this headersection, actual size of the section array.
            internal UInt16 num_sections;

            // The array of sections
            internal R2007_SECTION[] section;

            /// <summary>
            /// Resets the counts to zero and drops both arrays. Being a struct method, it must be
            /// called on the variable itself; a call made on a copy resets only that copy.
            /// </summary>
            internal void Initialize()
            {
                num_pages = 0;
                pages = null;
                num_sections = 0;
                section = null;
            }
        };

        /// <summary>
        /// The decrypted header data found at some random location at the file. Describes the layout of most of the file.
        /// </summary>
        private struct DWG_HEADER_2007
        {
            /// <summary>
            /// Each property decodes eight bytes at a fixed offset in data using
            /// BitConverter.ToInt64, and field n sits at offset 8 × n. For example file_size is
            /// field 1 at offset 8, and header_crc is field 33 at offset 264, ending at byte 272,
            /// which is exactly the 0x110 bytes Initialize allocates. BitConverter uses the byte
            /// order of the running platform. If data is still null, reading any property throws.
            /// </summary>
            internal Int64 header_size
            {
                get
                {
                    return (BitConverter.ToInt64(data, 0));
                }
            }

            internal Int64 file_size
            {
                get
                {
                    return (BitConverter.ToInt64(data, 8));
                }
            }

            internal Int64 pages_map_crc_compressed
            {
                get
                {
                    return (BitConverter.ToInt64(data, 16));
                }
            }

            internal Int64 pages_map_correction                     // corr 239 = 0x039c − (5 ∗ LOS)
            {
                get
                {
                    return (BitConverter.ToInt64(data, 24));
                }
            }

            internal Int64 pages_map_crc_seed
            {
                get
                {
                    return (BitConverter.ToInt64(data, 32));
                }
            }

            /// <summary>
            /// Two page-map locations are exposed: this offset and id at 40 and 48, and
            /// pages_map_offset and pages_map_id further on at 56 and 64.
            /// </summary>
            internal Int64 pages_map2_offset
            {
                get
                {
                    return (BitConverter.ToInt64(data, 40));
                }
            }

            internal Int64 pages_map2_id
            {
                get
                {
                    return (BitConverter.ToInt64(data, 48));
                }
            }

            internal Int64 pages_map_offset                         // 0x480
            {
                get
                {
                    return (BitConverter.ToInt64(data, 56));
                }
            }

            internal Int64 pages_map_id
            {
                get
                {
                    return (BitConverter.ToInt64(data, 64));
                }
            }

            /// <summary>
            /// An offset of 0x100 into the address of the second header.
            /// </summary>
            internal Int64 header2_offset
            {
                get
                {
                    return (BitConverter.ToInt64(data, 72));
                }
            }

            internal Int64 pages_map_size_comp          // size 0xEEDD88 0x000E6E84 a page map size an 0x000F62D3
            {
                get
                {
                    return (BitConverter.ToInt64(data, 80));
                }
            }

            internal Int64 pages_map_size_uncomp        // uncomp 15200 / Anz. Bytes unkomprimierte PageMap-Daten
            {
                get
                {
                    return (BitConverter.ToInt64(data, 88));
                }
            }

            /// <summary>
            /// pages_amount at offset 96 and pages_maxid at 104 sit between the page-map sizes and
            /// the unnamed fields starting at 112.
            /// </summary>
            internal Int64 pages_amount                 // this is another id of the map of pages.
            {
                get
                {
                    return (BitConverter.ToInt64(data, 96));
                }
            }

            internal Int64 pages_maxid                  // Page mit der 'höchsten' ID
            {
                get
                {
                    return (BitConverter.ToInt64(data, 104));
                }
            }

            internal Int64 unknown1                     // UnknownLong = 48 00 00 00 00 00 00 00
            {
                get
                {
                    return (BitConverter.ToInt64(data, 112));
                }
            }

            internal Int64 unknown2                     // UnknownLong2 = 64 00 00 00 00 00 00 00 124
            {
                get
                {
                    return (BitConverter.ToInt64(data, 120));
                }
            }

            internal Int64 pages_map_crc_uncomp
            {
                get
                {
                    return (BitConverter.ToInt64(data, 128));
                }
            }

            internal Int64 unknown3                     // Unknown3 = 40 a3 09 80 00 00 00 00 here?
            {
                get
                {
                    return (BitConverter.ToInt64(data, 136));
                }
            }

            internal Int64 unknown4
            {
                get
                {
                    return (BitConverter.ToInt64(data, 144));
                }
            }

            internal Int64 unknown5
            {
                get
                {
                    return (BitConverter.ToInt64(data, 152));
                }
            }

            /// <summary>
            /// From offset 160 onward the fields describe the section map, mirroring the page-map
            /// group at 16 to 88: CRCs, compressed and uncompressed sizes, two ids, a correction
            /// and a seed.
            /// </summary>
            internal Int64 sections_amount      // ich hab 5.299 Sektionen gefunden
            {
                get
                {
                    return (BitConverter.ToInt64(data, 160));
                }
            }

            internal Int64 sections_map_crc_uncomp
            {
                get
                {
                    return (BitConverter.ToInt64(data, 168));
                }
            }

            internal Int64 sections_map_size_comp                   // 54.323 bytes
            {
                get
                {
                    return (BitConverter.ToInt64(data, 176));
                }
            }

            internal Int64 sections_map2_id                         // Section Page Map Id = 86 cd 03 00 00 000 000
            {
                get
                {
                    return (BitConverter.ToInt64(data, 184));
                }
            }

            internal Int64 sections_map_id                          // Section Page Map Id = 9c 4b 00 00 00 00 00 00
            {
                get
                {
                    return (BitConverter.ToInt64(data, 192));
                }
            }

            internal Int64 sections_map_size_uncomp
            {
                get
                {
                    return (BitConverter.ToInt64(data, 200));
                }
            }

            internal Int64 sections_map_crc_comp
            {
                get
                {
                    return (BitConverter.ToInt64(data, 208));
                }
            }

            internal Int64 sections_map_correction
            {
                get
                {
                    return (BitConverter.ToInt64(data, 216));
                }
            }

            internal Int64 sections_map_crc_seed
            {
                get
                {
                    return (BitConverter.ToInt64(data, 224));
                }
            }

            /// <summary>
            /// The last five fields, from 232 to 264, hold the stream version, the seeds and the
            /// header checksum, and close the 272-byte block.
            /// </summary>
            internal Int64 stream_version                   // Stream version = 2f 00 18 00 0600 03 00
            {
                get
                {
                    return (BitConverter.ToInt64(data, 232));
                }
            }

            internal Int64 crc_seed                          // CRCSeed = 2000 0e02 3c51 850a
            {
                get
                {
                    return (BitConverter.ToInt64(data, 240));
                }
            }

            /// <summary>
            /// This is the CRC seed, encoded, that is used in the calculation of the next CRC.
            /// </summary>
            internal Int64 crc_seed_encoded
            {
                get
                {
                    return (BitConverter.ToInt64(data, 248));
                }
            }

            internal Int64 random_seed                      // Random seed 0= 0e 02 31 FA 0D8F 0001
            {
                get
                {
                    return (BitConverter.ToInt64(data, 256));
                }
            }

            internal Int64 header_crc                       // Header CRC64 = d4 59 d3 7e 99 86 bf a6
            {
                get
                {
                    return (BitConverter.ToInt64(data, 264));
                }
            }

            /// <summary>
            /// Holds the raw header bytes that every property reads from. There are no setters, so
            /// filling this array is the only way to give the properties values. A copy of the
            /// struct shares the same array, so writing into one copy's bytes changes what the
            /// other copy reads.
            /// </summary>
            internal byte[] data;

            /// <summary>
            /// Allocates a new zero-filled 272-byte buffer, replacing any earlier array, so every
            /// property reads 0 until the bytes are filled in. Call it on the variable itself, for
            /// the same reason as other struct methods.
            /// </summary>
            internal bool Initialize()
            {
                data = new byte[0x0110];
                if (data == null)
                {
                    return false;
                }
                return true;
            }
        };

        /// <summary>
        /// Values are implicit and follow declaration order, R_BEFORE = 0 up to R_AFTER = 8 with
        /// R_2007 = 5, so releases can be compared with &lt; and &gt;=. Inserting or reordering a
        /// member renumbers everything after it.
        /// </summary>
        internal enum DWG_REL
        {
            R_BEFORE,
            R_13,
            R_14,
            R_2000,
            R_2004,
            R_2007,
            R_2010,
            R_2013,
            R_AFTER
        };

        // Hander aus der Zeichnung
        private struct DWG_HANDLE
        {
            /// <summary>
            /// value is a UInt32, so a handle value wider than 32 bits cannot be stored here; code
            /// and size are single bytes.
            /// </summary>
            internal byte code;             // comes up as 3 or 4 here so could be a byte (that's what I'd recommend)?
            internal byte size;
            internal UInt32 value;
        };

        private abstract partial class DWG_OBJECT
        {
            /// <summary>
            /// Inits the DWG_OBJECT class from an ObjALL object, that has all the values.
            /// </summary>
            /// <param name="obj"></param>
            internal void InitFromObj(ref ObjALL obj)
            {
                // Copies the common header fields one by one from a fully read ObjALL, so a typed
                // record such as ObjLINE starts with the same type, size, address, handle and
                // layer data. Value-type fields are copied, while any reference-type field ends up
                // shared with obj. Fields declared only in the subclass are left untouched. The
                // ref parameter is never reassigned, so the caller's variable keeps pointing at
                // the same object.
                type = obj.type;
                type_byte = obj.type_byte;
                sizeBits = obj.sizeBits;
                objSize = obj.objSize;
                address = obj.address;
                handle = obj.handle;
                entity_mode = obj.entity_mode;
                num_reactors = obj.num_reactors;
                has_DS_binary_data = obj.has_DS_binary_data;
                xdic_missing_flag = obj.xdic_missing_flag;
                xdicobjhandle = obj.xdicobjhandle;
                nolinks = obj.nolinks;
                material_flags = obj.material_flags;
                plotstyle_flags = obj.plotstyle_flags;
                linetype_flags = obj.linetype_flags;
                isbylayerlt = obj.isbylayerlt;

                layer = obj.layer;
                nameLayer = obj.nameLayer;

            }
        };

        /// <summary>
        /// Point record holding one 3D position and one angle value.
        /// </summary>
        private class ObjPOINT : DWG_OBJECT
        {
            internal CAD_PNT3D entity;
            internal double x_ang;
        };

        /// <summary>
        /// Carries the insertion point, the scale and its flag, the rotation, and handle links to
        /// the block header, the attribute range, the individual attribute handles and the closing
        /// seqend.
        /// </summary>
        private class ObjMACRO : DWG_OBJECT
        {
            internal CAD_PNT3D ins_pt;
            internal byte scale_flag;
            internal CAD_PNT3D scale;
            internal double rotation_ang;
            internal byte has_attribs;
            internal UInt32 owned_obj_count;
            internal DWG_HANDLE block_header;
            internal string nameBlock;
            internal DWG_HANDLE first_attrib;
            internal DWG_HANDLE last_attrib;
            internal DWG_HANDLE[] attrib_handles;
            internal DWG_HANDLE seqend;
            /// <summary>
            /// nameBlock starts empty, so code that compares or prints it needs no null check
            /// unless something assigns null later.
            /// </summary>
            public ObjMACRO() { nameBlock = string.Empty; }

        };

        /// <summary>
        /// Holds the attribute's tag and its text value; both start empty rather than null.
        /// </summary>
        private class ObjATTRIB : DWG_OBJECT
        {
            // Fields:
            internal string text_value;
            internal string tag;

            // Methods
            public ObjATTRIB() { text_value = string.Empty; tag = string.Empty; }

        };

        /// <summary>
        /// Stores the segment as a single CAD_LINE3D value.
        /// </summary>
        private class ObjLINE : DWG_OBJECT
        {
            internal CAD_LINE3D entity;
        };

        /// <summary>
        /// Center point, radius and start/end angles, with bCircle marking the circle case so one
        /// class can carry both shapes.
        /// </summary>
        private class ObjARC : DWG_OBJECT
        {
            internal Boolean bCircle;
            internal CAD_PNT3D entity;
            internal double radius;
            internal double angleS;
            internal double angleE;
        };

        /// <summary>
        /// Keeps a center point, an sm_axis vector, axis_ratio and start/end angles.
        /// </summary>
        private class ObjCONICA : DWG_OBJECT
        {
            internal CAD_PNT3D entity;
            internal CAD_PNT3D sm_axis;
            internal double axis_ratio;
            internal double angleS;
            internal double angleE;
        };

        /// <summary>
        /// bIsMTEXT lets one class carry both text kinds; the alignment, generation and style
        /// fields sit beside it in both cases.
        /// </summary>
        private class ObjTESTO : DWG_OBJECT
        {
            internal bool bIsMTEXT;

            internal byte dataflags;
            internal CAD_PNT3D insertion_pt;
            internal CAD_PNT3D alignment_pt;
            internal double oblique_ang;
            internal double rotation_ang;
            internal double height;
            internal double width_factor;

            // Strings:
            internal string text_value;
            // Flags:
            internal UInt16 generation;
            internal UInt16 horiz_alignment;
            internal UInt16 vert_alignment;

            internal DWG_HANDLE style;

            internal string styleName;

            /// <summary>
            /// Both strings start empty so they are never null after construction.
            /// </summary>
            public ObjTESTO()
            {
                text_value = string.Empty;
                styleName = string.Empty;
            }
        };

        /// <summary>
        /// Keeps the polyline-level widths and flags together with handle links to its vertices:
        /// first and last, the full vertex array and the closing seqend.
        /// </summary>
        private class ObjPOLI : DWG_OBJECT
        {
            internal UInt16 flags;
            internal UInt16 curve_type;
            internal double start_width;
            internal double end_width;
            internal UInt32 owned_obj_count;
            internal DWG_HANDLE first_vertex;
            internal DWG_HANDLE last_vertex;
            internal DWG_HANDLE[] vertex;
            internal DWG_HANDLE seqend;
        };

        /// <summary>
        /// isVertex3D tells which vertex kind the record came from, since both kinds share these
        /// fields.
        /// </summary>
        private class ObjVERTEX : DWG_OBJECT
        {
            internal bool isVertex3D;

            internal byte flags;
            internal CAD_PNT3D entity;
            internal double start_width;
            internal double end_width;
            internal double bulge;
            internal double tangent_dir;
        };

        /// <summary>
        /// num_points and num_bulges are kept apart from points and bulges, and nothing here forces
        /// the counts to match the array lengths or each other.
        /// </summary>
        private class ObjLWPOLI : DWG_OBJECT
        {
            internal UInt16 flags;
            internal double const_width;
            internal UInt32 num_points;
            internal CAD_PNT2D[] points;
            internal UInt32 num_bulges;
            internal double[] bulges;
        };

        /// <summary>
        /// Each array has its own count field: num_fit_pts is UInt16 while num_knots and
        /// num_ctrl_pts are UInt32. Control points use DWG_PNT4D, so each one carries a fourth
        /// value next to x, y and z.
        /// </summary>
        private class ObjSPLINE : DWG_OBJECT
        {
            internal UInt32 flag;
            internal UInt32 degree;
            internal double fit_tol;
            internal CAD_PNT3D beg_tan_vec;
            internal CAD_PNT3D end_tan_vec;
            internal byte weighted;
            internal double knot_tol;
            internal double ctrl_tol;
            internal UInt16 num_fit_pts;
            internal CAD_PNT3D[] fit_pts;
            internal UInt32 num_knots;
            internal double[] knots;
            internal UInt32 num_ctrl_pts;
            internal DWG_PNT4D[] ctrl_pts;

            /// <summary>
            /// All three tolerances start at 1E-9 instead of 0, so a record whose tolerances are
            /// never assigned still has a small positive value.
            /// </summary>
            public ObjSPLINE()
            {
                fit_tol = 1E-9;
                knot_tol = 1E-9;
                ctrl_tol = 1E-9;
            }
        };

        /// <summary>
        /// The table name starts empty; bUsed starts false, as for any bool field.
        /// </summary>
        private class ObjLAYER : DWG_OBJECT
        {
            internal string stName;
            internal bool bUsed;

            public ObjLAYER() { stName = string.Empty; }

        };

        /// <summary>
        /// Holds only the block name, which starts empty.
        /// </summary>
        private class ObjBLOCK : DWG_OBJECT
        {
            // Fields:
            internal string stName;

            // Methods:
            public ObjBLOCK() { stName = string.Empty; }
        };

        /// <summary>
        /// Style table record: name, font and bigfont file names, height, width and oblique values,
        /// and assorted flag bytes. xrefindex_plus1 is a signed 16-bit field.
        /// </summary>
        private class ObjSTYLE : DWG_OBJECT
        {
            internal string stName;
            internal bool bUsed;

            internal string font_name;
            internal byte Flags64;
            internal Int16 xrefindex_plus1;
            internal byte xrefdep;
            internal byte vertical;					
            internal byte shape_file;				
            internal double fixed_height;
            internal double width_factor;				
            internal double oblique_ang;
            internal byte generation;					
            internal double last_height;
            internal string font_filename;
            internal string bigfont_filename;
            internal UInt32  Flags1071;

            /// <summary>
            /// All four strings start empty so none of them is null after construction.
            /// </summary>
            public ObjSTYLE()
            {
                stName = string.Empty;
                font_name = string.Empty;
                font_filename = string.Empty;
                bigfont_filename = string.Empty;
            }
        };

        // En la cabecera se encuentran almacenados los tipos de objetos que contiene el dwg
        // Y estos objetos siguen la siguiente estructura:
        private class DWG_CLASS
        {
            /// <summary>
            /// One entry of the class list: its number and version, three name strings, a zombie
            /// byte and an item class id.
            /// </summary>
            internal UInt16 number;
            internal UInt16 version;
            internal string appname;
            internal string cppname;
            internal string dxfname;
            internal byte wasazombie;
            internal UInt16 item_class_id;
        }

        // There are at least 28 bytes but the size is encoded in the DWG file, so each case could be a bit different.
        private class ObjALL : DWG_OBJECT
        {
            // Nothing yet to setting the object's individual values.
        };

        /// <summary>
        /// Collects the parsed class definitions and objects for one drawing. The counters are
        /// stored apart from the lists, so num_classes and num_objects can differ from the lists'
        /// Count.
        /// </summary>
        private class Dwg_main
        {
            internal UInt32 num_classes;            // is 94 for a test drawing file
            internal List<DWG_CLASS> dwg_classes;

            internal UInt32 num_objects;
            internal List<DWG_OBJECT> dwg_object;
            public Dwg_main()
            {
                // Calls Initialize so both lists exist as soon as the object is constructed.
                Initialize();
            }

            /// <summary>
            /// Resets both counters to zero and replaces both lists with new empty ones. Any
            /// reference to an old list still holds its previous contents.
            /// </summary>
            internal void Initialize()
            {
                num_classes = 0;
                dwg_classes = new List<DWG_CLASS>();

                num_objects = 0;
                dwg_object = new List<DWG_OBJECT>();
            }
        };

        /// <summary>
        /// Four-component point used for the control points of ObjSPLINE; as a struct, an array of
        /// them stores the values inline.
        /// </summary>
        private struct DWG_PNT4D
        {
            internal double x;
            internal double y;
            internal double z;
            internal double w;
        };
    }
}
