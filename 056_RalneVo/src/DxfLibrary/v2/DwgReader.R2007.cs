using System;
using System.Text;

namespace RalneVo.DxfLibrary.v2
{
	/// <summary>
	/// R2007 (AC1021) files: the file header at 0x80, the page map and the section map are system
	/// pages, the sections are data pages; all are Reed-Solomon blocks (only the data bytes are
	/// taken, the parity is not checked) holding data in the R2007 compression.
	/// </summary>
	internal partial class DwgReader
	{
		// Page offsets in the page map count from here.
		private const long R2007_PAGES_BASE = 0x480;

		private bool Decode_r2007()
		{
			st_bit_chain.s_byte = 11;
			st_bit_chain.maintenance = bit_read_RC(ref st_bit_chain);
			st_bit_chain.s_byte = 19;
			st_bit_chain.codepage = bit_read_RS(ref st_bit_chain);
			if (debugWriter != null) { this.debugWriter.WriteLine("ch.Decode_r2007: maintenance: " + st_bit_chain.maintenance.ToString() + " codepage: " + st_bit_chain.codepage.ToString()); }

			DWG_HEADER_2007 fh = new DWG_HEADER_2007();
			fh.Initialize();
			try
			{
				// 3 interleaved blocks of 239 data bytes: CRC, key, CRC, compressed length, length 2,
				// then the header, compressed when the length is positive.
				byte[] pe = Rs_data(st_bit_chain.chain, 0x80, 3, 239);
				int comp_len = BitConverter.ToInt32(pe, 24);
				if (comp_len > 0)
				{
					if (!Decompress_r2007(pe, 32, comp_len, fh.data, fh.data.Length)) return R2007_error("file header");
				}
				else
					Array.Copy(pe, 32, fh.data, 0, Math.Min(-comp_len, fh.data.Length));

				byte[] map = R2007_system_page(R2007_PAGES_BASE + fh.pages_map_offset, fh.pages_map_size_comp,
					fh.pages_map_size_uncomp, fh.pages_map_correction);
				if (map == null) return R2007_error("page map");
				int n = map.Length / 16;
				header_2007.pages = new R2007_PAGE[n];
				header_2007.num_pages = (ushort)n;
				long offset = R2007_PAGES_BASE;
				for (int i = 0; i < n; i++)
				{
					header_2007.pages[i].size = BitConverter.ToInt64(map, i * 16);
					header_2007.pages[i].id = Math.Abs(BitConverter.ToInt64(map, i * 16 + 8));
					header_2007.pages[i].offset = offset;
					offset += header_2007.pages[i].size;
				}

				int sp = R2007_find_page(fh.sections_map_id);
				if (sp < 0) return R2007_error("section map page");
				map = R2007_system_page(header_2007.pages[sp].offset, fh.sections_map_size_comp,
					fh.sections_map_size_uncomp, fh.sections_map_correction);
				if (map == null) return R2007_error("section map");
				R2007_read_sections(map);
			}
			catch (ArgumentException) { return R2007_error("header"); }
			catch (IndexOutOfRangeException) { return R2007_error("header"); }

			if (!mTableLAYERS && !mTableBLOCKS)
			{
				BIT_CHAIN cbit = new BIT_CHAIN();
				cbit.Initialize();
				int rc = Dec_r2007_data_section(ref cbit, DWG_SECTION_TYPE.SECTION_CLASSES);
				if (rc == 2) return R2007_error("classes");
				if (rc == 0 && bit_search_sentinel(ref cbit, decode_sentinel(DWG_SENTINEL.DWG_SENTINEL_CLASS_BEGIN)) != 0 &&
					!Dwg_decode_classes(ref cbit))
					return false;
			}

			BIT_CHAIN obj_dat = new BIT_CHAIN();
			BIT_CHAIN hdl_dat = new BIT_CHAIN();
			obj_dat.Initialize();
			hdl_dat.Initialize();
			if (Dec_r2007_data_section(ref obj_dat, DWG_SECTION_TYPE.SECTION_DBOBJECTS) != 0 ||
				Dec_r2007_data_section(ref hdl_dat, DWG_SECTION_TYPE.SECTION_HANDLES) != 0)
				return R2007_error("objects/handles");
			bool bRet = Dwg_decode_objects(ref hdl_dat, ref obj_dat);
			header_2007.Initialize();
			return bRet;
		}

		private bool R2007_error(string what)
		{
			m_setObj.WriteError(CommonSet.Err_num.ERR_PRGINVALID, "!eE+Ll#w", true);
			if (debugWriter != null) { this.debugWriter.WriteLine("***ERROR: Malformed R2007 " + what); }
			header_2007.Initialize();
			return false;
		}

		private int R2007_find_page(long id)
		{
			for (int i = 0; i < header_2007.num_pages; i++)
				if (header_2007.pages[i].id == id)
					return i;
			return -1;
		}

		/// <summary>
		/// The data bytes of block_count interleaved Reed-Solomon blocks at pos: byte j of block i
		/// lies at pos + i + j * block_count.
		/// </summary>
		private static byte[] Rs_data(byte[] src, long pos, int block_count, int k)
		{
			byte[] data = new byte[block_count * k];
			int d = 0;
			for (int i = 0; i < block_count; i++)
				for (int j = 0; j < k; j++)
					data[d++] = src[pos + i + (long)j * block_count];
			return data;
		}

		// A system page (page map, section map): data repeated 'repeat' times in blocks of 239.
		private byte[] R2007_system_page(long pos, long size_comp, long size_uncomp, long repeat)
		{
			if (size_comp <= 0 || size_uncomp <= 0 || repeat <= 0 || size_uncomp > st_bit_chain.size * 0x100) return null;
			long pesize = ((size_comp + 7) & ~7L) * repeat;
			int block_count = (int)((pesize + 238) / 239);
			if (pos + (long)block_count * 255 > st_bit_chain.size) return null;
			byte[] pe = Rs_data(st_bit_chain.chain, pos, block_count, 239);
			byte[] data = new byte[size_uncomp];
			if (size_comp < size_uncomp)
				return Decompress_r2007(pe, 0, (int)size_comp, data, data.Length) ? data : null;
			Array.Copy(pe, data, data.Length);
			return data;
		}

		// The section map: per section 8 Int64, its UTF-16 name, then 7 Int64 per page.
		private void R2007_read_sections(byte[] map)
		{
			var list = new System.Collections.Generic.List<R2007_SECTION>();
			int ix = 0;
			while (ix + 64 <= map.Length)
			{
				R2007_SECTION s = new R2007_SECTION();
				s.data_size = BitConverter.ToInt64(map, ix);
				s.max_size = BitConverter.ToInt64(map, ix + 8);
				s.encrypted = BitConverter.ToInt64(map, ix + 16);
				s.hashcode = BitConverter.ToInt64(map, ix + 24);
				s.name_length = BitConverter.ToInt64(map, ix + 32);
				s.unknown = BitConverter.ToInt64(map, ix + 40);
				s.encoded = BitConverter.ToInt64(map, ix + 48);
				s.num_pages = BitConverter.ToInt64(map, ix + 56);
				ix += 64;
				if (s.name_length < 0 || s.num_pages < 0 || ix + s.name_length + s.num_pages * 56 > map.Length) break;
				s.name = Encoding.Unicode.GetString(map, ix, (int)s.name_length).Split('\0')[0];
				ix += (int)s.name_length;
				s.pages = new R2007_SECTION_PAGE[s.num_pages];
				for (int p = 0; p < s.num_pages; p++, ix += 56)
				{
					s.pages[p].offset = BitConverter.ToInt64(map, ix);
					s.pages[p].size = BitConverter.ToInt64(map, ix + 8);
					s.pages[p].id = BitConverter.ToInt64(map, ix + 16);
					s.pages[p].uncomp_size = BitConverter.ToInt64(map, ix + 24);
					s.pages[p].comp_size = BitConverter.ToInt64(map, ix + 32);
					s.pages[p].checksum = BitConverter.ToInt64(map, ix + 40);
					s.pages[p].crc = BitConverter.ToInt64(map, ix + 48);
				}
				if (debugWriter != null && bDbgAll) { this.debugWriter.WriteLine("Section name: " + s.name + " size: " + s.data_size.ToString()); }
				list.Add(s);
			}
			header_2007.section = list.ToArray();
			header_2007.num_sections = (ushort)list.Count;
		}

		/// <summary>
		/// Gathers the pages of a section into sec_dat. 0: read; 1: the file has no such section;
		/// 2: bad data.
		/// </summary>
		private int Dec_r2007_data_section(ref BIT_CHAIN sec_dat, DWG_SECTION_TYPE type)
		{
			string name = Section_name(type);
			if (header_2007.section == null) return 1;
			int k = Array.FindIndex(header_2007.section, s => s.name == name);
			if (k < 0) return 1;
			R2007_SECTION sec = header_2007.section[k];
			if (sec.data_size <= 0 || sec.data_size > st_bit_chain.size * 0x100) return 2;
			byte[] decomp = new byte[sec.data_size];
			try
			{
				foreach (R2007_SECTION_PAGE page in sec.pages)
				{
					int ip = R2007_find_page(page.id);
					if (ip < 0 || page.offset < 0 || page.offset >= decomp.Length) return 2;
					long pos = header_2007.pages[ip].offset;
					int comp = (int)page.comp_size;
					int uncomp = (int)Math.Min(page.uncomp_size, decomp.Length - page.offset);
					byte[] pe;
					if (sec.encoded == 4)
						pe = Rs_data(st_bit_chain.chain, pos, (int)((((comp + 7) & ~7) + 250) / 251), 251);
					else
					{
						pe = new byte[comp];
						Array.Copy(st_bit_chain.chain, pos, pe, 0, comp);
					}
					if (page.comp_size < page.uncomp_size)
					{
						byte[] dst = new byte[page.uncomp_size];
						if (!Decompress_r2007(pe, 0, comp, dst, dst.Length)) return 2;
						Array.Copy(dst, 0, decomp, page.offset, uncomp);
					}
					else
						Array.Copy(pe, 0, decomp, page.offset, Math.Min(uncomp, pe.Length));
				}
			}
			catch (ArgumentException) { return 2; }
			catch (IndexOutOfRangeException) { return 2; }
			sec_dat.chain = decomp;
			sec_dat.size = decomp.Length;
			sec_dat.s_byte = 0;
			sec_dat.s_bit = 0;
			sec_dat.version = st_bit_chain.version;
			sec_dat.maintenance = st_bit_chain.maintenance;
			sec_dat.codepage = st_bit_chain.codepage;
			return 0;
		}

		/// <summary>
		/// Order in which a literal run of 1 to 32 bytes is stored: each run is cut in pieces
		/// {length, source offset}; pieces of 2 or 3 bytes are stored reversed and a piece of 16 has
		/// its two halves of 8 swapped.
		/// </summary>
		private static readonly int[][] R2007_literal_pieces = new int[][]
		{
			new int[0],
			new[] { 1, 0 }, new[] { 2, 0 }, new[] { 3, 0 }, new[] { 4, 0 },
			new[] { 1, 4, 4, 0 }, new[] { 1, 5, 4, 1, 1, 0 }, new[] { 2, 5, 4, 1, 1, 0 }, new[] { 8, 0 },
			new[] { 1, 8, 8, 0 }, new[] { 1, 9, 8, 1, 1, 0 }, new[] { 2, 9, 8, 1, 1, 0 }, new[] { 4, 8, 8, 0 },
			new[] { 1, 12, 4, 8, 8, 0 }, new[] { 1, 13, 4, 9, 8, 1, 1, 0 }, new[] { 2, 13, 4, 9, 8, 1, 1, 0 }, new[] { 16, 0 },
			new[] { 8, 9, 1, 8, 8, 0 }, new[] { 1, 17, 16, 1, 1, 0 }, new[] { 3, 16, 16, 0 }, new[] { 4, 16, 16, 0 },
			new[] { 1, 20, 4, 16, 16, 0 }, new[] { 2, 20, 4, 16, 16, 0 }, new[] { 3, 20, 4, 16, 16, 0 }, new[] { 8, 16, 16, 0 },
			new[] { 8, 17, 1, 16, 16, 0 }, new[] { 1, 25, 8, 17, 1, 16, 16, 0 }, new[] { 2, 25, 8, 17, 1, 16, 16, 0 },
			new[] { 4, 24, 8, 16, 16, 0 }, new[] { 1, 28, 4, 24, 8, 16, 16, 0 }, new[] { 2, 28, 4, 24, 8, 16, 16, 0 },
			new[] { 1, 30, 4, 26, 8, 18, 16, 2, 2, 0 }, new[] { 16, 16, 16, 0 },
		};

		private static void R2007_copy_literal(byte[] src, int si, int length, byte[] dst, int di)
		{
			int[] pieces = R2007_literal_pieces[length];
			for (int p = 0; p < pieces.Length; p += 2)
			{
				int n = pieces[p], o = si + pieces[p + 1];
				if (n == 2 || n == 3)
					for (int i = n - 1; i >= 0; i--) dst[di++] = src[o + i];
				else if (n == 16)
				{
					Array.Copy(src, o + 8, dst, di, 8);
					Array.Copy(src, o, dst, di + 8, 8);
					di += 16;
				}
				else
				{
					Array.Copy(src, o, dst, di, n);
					di += n;
				}
			}
		}

		// Back copy length and offset from an opcode (and the bytes after it).
		private static void R2007_instructions(byte[] src, ref int si, ref byte opcode, out int offset, out int length)
		{
			switch (opcode >> 4)
			{
				case 0:
					length = (opcode & 0x0F) + 0x13;
					offset = src[si++];
					opcode = src[si++];
					length += (opcode >> 3) & 0x10;
					offset += ((opcode & 0x78) << 5) + 1;
					break;
				case 1:
					length = (opcode & 0x0F) + 3;
					offset = src[si++];
					opcode = src[si++];
					offset += ((opcode & 0xF8) << 5) + 1;
					break;
				case 2:
					offset = src[si] | (src[si + 1] << 8);
					si += 2;
					length = opcode & 7;
					if ((opcode & 8) == 0)
					{
						opcode = src[si++];
						length += opcode & 0xF8;
					}
					else
					{
						offset++;
						length += src[si++] << 3;
						opcode = src[si++];
						length += ((opcode & 0xF8) << 8) + 0x100;
					}
					break;
				default:
					length = opcode >> 4;
					offset = opcode & 0x0F;
					opcode = src[si++];
					offset += ((opcode & 0xF8) << 1) + 1;
					break;
			}
		}

		/// <summary>
		/// The R2007 compression: literal runs (stored shuffled) alternating with copies from what
		/// was already written.
		/// </summary>
		private static bool Decompress_r2007(byte[] src, int start, int src_size, byte[] dst, int dst_size)
		{
			int si = start, end = start + src_size, di = 0;
			int length = 0, offset;
			try
			{
				byte opcode = src[si++];
				if ((opcode & 0xF0) == 0x20)
				{
					si += 2;
					length = src[si++] & 7;
					if (length == 0) return false;
				}
				while (si < end)
				{
					if (length == 0)
					{
						length = opcode + 8;
						if (length == 0x17)
						{
							int n = src[si++];
							length += n;
							if (n == 0xFF)
								do
								{
									n = src[si] | (src[si + 1] << 8);
									si += 2;
									length += n;
								} while (n == 0xFFFF);
						}
					}
					if (di + length > dst_size || si + length > end) return false;
					for (; length >= 32; length -= 32, si += 32, di += 32)
						R2007_copy_literal(src, si, 32, dst, di);
					R2007_copy_literal(src, si, length, dst, di);
					si += length;
					di += length;
					length = 0;
					if (si >= end) return true;
					opcode = src[si++];
					R2007_instructions(src, ref si, ref opcode, out offset, out length);
					while (true)
					{
						if (offset > di || di + length > dst_size) return false;
						for (int i = 0; i < length; i++, di++)
							dst[di] = dst[di - offset];
						length = opcode & 7;
						if (length != 0 || si >= end) break;
						opcode = src[si++];
						if ((opcode >> 4) == 0) break;
						if ((opcode >> 4) == 0x0F) opcode &= 0x0F;
						R2007_instructions(src, ref si, ref opcode, out offset, out length);
					}
				}
			}
			catch (IndexOutOfRangeException) { return false; }
			return true;
		}
	}
}
