using System;

namespace RalneVo.DxfLibrary.v2
{
	/// <summary>
	/// The reader's core: the bit chain, the version tables, the DXF words StoreDXF writes and the
	/// R2004 section map, section pages and their decompression.
	/// </summary>
	internal partial class DwgReader
	{
		// DXF group codes and words written by StoreDXF and the Dxf_entity_* writers.
		private const string DXF_FIELD = "0";
		private const string DXF_STOP = "2";
		private const string DXF_SECTION = "SECTION";
		private const string DXF_ENDSEC = "ENDSEC";
		private const string DXF_TABLE = "TABLE";
		private const string DXF_POINT = "POINT";
		private const string DXF_EOFSEC = "EOF";

		// Label of the values written to the debug file.
		private const string Dat_Read = "Read";

		// Other names the readers use for the releases of DWG_REL.
		private const DWG_REL BS_R2000 = DWG_REL.R_2000;
		private const DWG_REL BS_R2004 = DWG_REL.R_2004;
		private const DWG_REL BS_R2007 = DWG_REL.R_2007;
		private const DWG_REL BS_R2010 = DWG_REL.R_2010;

		private static class DWG_VERSION_TYPE
		{
			internal const DWG_REL R_13 = DWG_REL.R_13;
			internal const DWG_REL R_14 = DWG_REL.R_14;
			internal const DWG_REL R_2000 = DWG_REL.R_2000;
			internal const DWG_REL R_2004 = DWG_REL.R_2004;
			internal const DWG_REL R_2007 = DWG_REL.R_2007;
			internal const DWG_REL R_2010 = DWG_REL.R_2010;
		}

		private static class DW_CAD_VERSION
		{
			internal const DWG_REL cv_R13 = DWG_REL.R_13;
			internal const DWG_REL cv_R2000 = DWG_REL.R_2000;
			internal const DWG_REL cv_AC2010 = DWG_REL.R_2010;
		}

		/// <summary>
		/// The file (or a decoded section) in memory with a bit cursor: s_byte is the byte, s_bit
		/// the bit in it counted from the most significant one.
		/// </summary>
		private struct BIT_CHAIN
		{
			internal byte[] chain;
			internal long size;
			internal uint s_byte;
			internal sbyte s_bit;
			internal DWG_REL version;
			internal byte maintenance;
			internal ushort codepage;

			internal void Initialize()
			{
				chain = null;
				size = 0;
				s_byte = 0;
				s_bit = 0;
				version = DWG_REL.R_BEFORE;
				maintenance = 0;
				codepage = 0;
			}
		}

		/// <summary>
		/// A release and the six-character signature that opens its files.
		/// </summary>
		private struct DWG_VERSION
		{
			internal DWG_REL en_et;
			internal string st_t;

			internal void Initialize(DWG_REL rel, string signature)
			{
				en_et = rel;
				st_t = signature;
			}
		}

		/// <summary>
		/// The section locators (R13-R2000) or section pages (R2004 and later) and the section
		/// descriptions of R2004.
		/// </summary>
		private struct DWG_HEADER_SECTIONS
		{
			internal ushort num_sections;
			internal DWG_SECTION[] section;
			internal ushort num_descriptions;
			internal DWG_SECTION_INFO[] section_info;

			internal void Initialize()
			{
				num_sections = 0;
				section = null;
				num_descriptions = 0;
				section_info = null;
			}
		}

		/// <summary>
		/// The R2004 file header at 0x80, once decrypted.
		/// </summary>
		private struct DWG_HEADER_2004
		{
			internal byte[] encrypted_data;

			// Section page map address, relative to 0x100.
			internal long Section_map_address
			{
				get { return BitConverter.ToInt64(encrypted_data, 0x54); }
			}

			// Id of the page holding the section map (the section descriptions).
			internal int Section_info_id
			{
				get { return BitConverter.ToInt32(encrypted_data, 0x5C); }
			}

			internal bool Initialize()
			{
				encrypted_data = new byte[108];
				return true;
			}
		}

		/// <summary>
		/// The 20-byte header of a system section page (section page map, section map).
		/// </summary>
		private struct DWG_SYSTEM_SECTION
		{
			internal byte[] data;

			internal int Decomp_data_size
			{
				get { return BitConverter.ToInt32(data, 4); }
			}

			internal int Comp_data_size
			{
				get { return BitConverter.ToInt32(data, 8); }
			}

			internal bool Initialize()
			{
				data = new byte[20];
				return true;
			}
		}

		// Index in header.section of the page with the given number, or -1.
		private int Find_section(int number)
		{
			if (header.section == null) return -1;
			for (int i = 0; i < header.section.Length; i++)
				if (header.section[i].number == number)
					return i;
			return -1;
		}

		// Name under which the file lists a section of the given type.
		private static string Section_name(DWG_SECTION_TYPE type)
		{
			switch (type)
			{
				case DWG_SECTION_TYPE.SECTION_VARIABLES: return "AcDb:Header";
				case DWG_SECTION_TYPE.SECTION_CLASSES: return "AcDb:Classes";
				case DWG_SECTION_TYPE.SECTION_HANDLES: return "AcDb:Handles";
				case DWG_SECTION_TYPE.SECTION_DBOBJECTS: return "AcDb:AcDbObjects";
				default: return null;
			}
		}

		private static uint R2004_literal_length(byte[] src, ref uint ix, out byte opcode)
		{
			opcode = 0;
			byte b = src[ix++];
			if (b >= 0x01 && b <= 0x0F)
				return (uint)b + 3;
			if (b == 0)
			{
				uint total = 0x0F;
				while ((b = src[ix++]) == 0)
					total += 0xFF;
				return total + b + 3;
			}
			opcode = b;
			return 0;
		}

		private static uint R2004_long_offset(byte[] src, ref uint ix)
		{
			uint total = 0;
			byte b = src[ix++];
			if (b == 0)
			{
				total = 0xFF;
				while ((b = src[ix++]) == 0)
					total += 0xFF;
			}
			return total + b;
		}

		private static uint R2004_two_byte_offset(byte[] src, ref uint ix, out uint lit_length)
		{
			byte first = src[ix++];
			byte second = src[ix++];
			lit_length = (uint)(first & 0x03);
			return (uint)((first >> 2) | (second << 6));
		}

		/// <summary>
		/// Decompresses comp_data_size bytes read from st_bit_chain at its byte cursor into decomp
		/// from index start (the R2004 LZ77 form: literal runs and back copies, ended by 0x11).
		/// </summary>
		private bool Decompress_r2004_section(ref byte[] decomp, int start, uint comp_data_size)
		{
			byte[] src = st_bit_chain.chain;
			uint ix = st_bit_chain.s_byte;
			uint end = ix + comp_data_size;
			int dst = start;
			try
			{
				byte opcode;
				uint lit = R2004_literal_length(src, ref ix, out opcode);
				Array.Copy(src, ix, decomp, dst, lit);
				ix += lit;
				dst += (int)lit;
				while (ix < end)
				{
					if (opcode == 0)
						opcode = src[ix++];
					uint comp_bytes, comp_offset;
					if (opcode == 0x11)
						break;
					if (opcode >= 0x40)
					{
						comp_bytes = (uint)((opcode & 0xF0) >> 4) - 1;
						byte opcode2 = src[ix++];
						comp_offset = (uint)((opcode2 << 2) | ((opcode & 0x0C) >> 2));
						lit = (uint)(opcode & 0x03);
					}
					else if (opcode >= 0x21)
					{
						comp_bytes = (uint)opcode - 0x1E;
						comp_offset = R2004_two_byte_offset(src, ref ix, out lit);
					}
					else if (opcode == 0x20)
					{
						comp_bytes = R2004_long_offset(src, ref ix) + 0x21;
						comp_offset = R2004_two_byte_offset(src, ref ix, out lit);
					}
					else if (opcode >= 0x12)
					{
						comp_bytes = (uint)(opcode & 0x0F) + 2;
						comp_offset = R2004_two_byte_offset(src, ref ix, out lit) + 0x3FFF;
					}
					else if (opcode == 0x10)
					{
						comp_bytes = R2004_long_offset(src, ref ix) + 9;
						comp_offset = R2004_two_byte_offset(src, ref ix, out lit) + 0x3FFF;
					}
					else
						return false;
					if (lit != 0)
						opcode = 0;
					else
						lit = R2004_literal_length(src, ref ix, out opcode);

					int from = dst - (int)comp_offset - 1;
					if (from < start || dst + comp_bytes + lit > decomp.Length)
						return false;
					for (uint i = 0; i < comp_bytes; i++)
						decomp[dst++] = decomp[from++];
					Array.Copy(src, ix, decomp, dst, lit);
					ix += lit;
					dst += (int)lit;
				}
			}
			catch (IndexOutOfRangeException) { return false; }
			catch (ArgumentException) { return false; }
			st_bit_chain.s_byte = ix;
			st_bit_chain.s_bit = 0;
			return true;
		}

		/// <summary>
		/// Gathers the pages of the section of the given type into sec_dat, decrypting each page
		/// header and decompressing its data. 0: read; 1: the file has no such section; 2: bad data.
		/// </summary>
		private int Dec_r2004_compressed_section(ref BIT_CHAIN sec_dat, DWG_SECTION_TYPE type)
		{
			if (header.section_info == null) return 1;
			string name = Section_name(type);
			int k = Array.FindIndex(header.section_info, si => si.name == name);
			if (k < 0) k = Array.FindIndex(header.section_info, si => si.type == (int)type);
			if (k < 0) return 1;
			DWG_SECTION_INFO info = header.section_info[k];
			if (info.sections == null || info.num_sections <= 0 || info.max_decomp_size <= 0) return 1;

			long total = (long)info.num_sections * info.max_decomp_size;
			byte[] decomp = new byte[total];
			for (int s = 0; s < info.num_sections; s++)
			{
				int ps = info.sections[s];
				if (ps < 0) return 2;
				uint address = header.section[ps].address;
				if (address + 32 > st_bit_chain.size) return 2;
				// Page header: 8 RL xored with 0x4164536B ^ address; [2] data size, [4] start offset.
				uint mask = 0x4164536B ^ address;
				uint data_size = BitConverter.ToUInt32(st_bit_chain.chain, (int)address + 8) ^ mask;
				uint start_offset = BitConverter.ToUInt32(st_bit_chain.chain, (int)address + 16) ^ mask;
				if (start_offset + (long)info.max_decomp_size > total)
					start_offset = (uint)(s * info.max_decomp_size);
				st_bit_chain.s_byte = address + 32;
				st_bit_chain.s_bit = 0;
				if (info.compressed == 2)
				{
					if (!Decompress_r2004_section(ref decomp, (int)start_offset, data_size)) return 2;
				}
				else
				{
					if (address + 32 + data_size > st_bit_chain.size || start_offset + data_size > total) return 2;
					Array.Copy(st_bit_chain.chain, address + 32, decomp, start_offset, data_size);
				}
			}
			sec_dat.chain = decomp;
			sec_dat.size = info.size > 0 && info.size <= total ? info.size : total;
			sec_dat.s_byte = 0;
			sec_dat.s_bit = 0;
			sec_dat.version = st_bit_chain.version;
			sec_dat.maintenance = st_bit_chain.maintenance;
			sec_dat.codepage = st_bit_chain.codepage;
			return 0;
		}

		private bool Dec_r2004_section_classes()
		{
			BIT_CHAIN cbit = new BIT_CHAIN();
			cbit.Initialize();
			int rc = Dec_r2004_compressed_section(ref cbit, DWG_SECTION_TYPE.SECTION_CLASSES);
			if (rc == 1) return true;
			if (rc != 0)
			{
				m_setObj.WriteError(CommonSet.Err_num.ERR_PRGINVALID, "!eE+Ll#w", true);
				return false;
			}
			if (bit_search_sentinel(ref cbit, decode_sentinel(DWG_SENTINEL.DWG_SENTINEL_CLASS_BEGIN)) != 0)
				return Dwg_decode_classes(ref cbit);
			return true;
		}

		private bool Dec_r2004_section_handles()
		{
			BIT_CHAIN obj_dat = new BIT_CHAIN();
			BIT_CHAIN hdl_dat = new BIT_CHAIN();
			obj_dat.Initialize();
			hdl_dat.Initialize();
			if (Dec_r2004_compressed_section(ref obj_dat, DWG_SECTION_TYPE.SECTION_DBOBJECTS) != 0 ||
				Dec_r2004_compressed_section(ref hdl_dat, DWG_SECTION_TYPE.SECTION_HANDLES) != 0)
			{
				m_setObj.WriteError(CommonSet.Err_num.ERR_PRGINVALID, "!eE+Ll#w", true);
				if (debugWriter != null) { this.debugWriter.WriteLine("***ERROR: Missing or malformed objects/handles section"); }
				return false;
			}
			return Dwg_decode_objects(ref hdl_dat, ref obj_dat);
		}
	}
}

namespace RalneVo.DxfLibrary.v2
{
	internal partial class DwgReader
	{
		/// <summary>
		/// The fields every object shares (common entity and object data); InitFromObj copies them
		/// from the ObjALL the decoder filled.
		/// </summary>
		private abstract partial class DWG_OBJECT
		{
			internal ushort type;
			internal uint type_byte;		// byte where the type starts (R2007+ bit offsets count from it)
			internal uint sizeBits;
			internal uint objSize;
			internal uint address;
			internal DWG_HANDLE handle;
			internal byte entity_mode;
			internal uint num_reactors;
			internal byte has_DS_binary_data;
			internal byte xdic_missing_flag;
			internal DWG_HANDLE xdicobjhandle;
			internal byte nolinks;
			internal byte material_flags;
			internal byte plotstyle_flags;
			internal byte linetype_flags;
			internal byte isbylayerlt;
			internal byte is_full_visualstyle;
			internal byte is_face_visualstyle;
			internal byte is_edge_visualstyle;
			internal DWG_HANDLE layer;
			internal string nameLayer;
			// R2007+: position of the object's string stream.
			internal bool bStream;
			internal uint str_byte;
			internal sbyte str_bit;
			// Entity data
			internal CadGeos.v2.CAD_PNT3D vect;
			internal double thickness;
			internal double elevation;
		}
	}
}
