using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Threading;
using Xunit;
using DxfConverte = RalneVo.DxfLibrary.v2.Converte;

namespace Suite.Tests.Converte
{
	/// <summary>
	/// 056 Converte, the DXF/DWG import. Its calls check the licence first (the host's key and
	/// the dongle), and these tests begin behind those checks, with the objects the Converte
	/// builds: its settings (CommonSet), its DXF reader (Dxf) and its DWG reader (DwgReader).
	/// </summary>
	[Collection("CadGeosKey")]
	public class ConverteTests : IDisposable
	{
		const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

		readonly CultureInfo culture = Thread.CurrentThread.CurrentCulture;
		internal readonly string dir = Path.Combine(Path.GetTempPath(), "c2conv" + Guid.NewGuid().ToString("N"));
		readonly DxfConverte conv;
		internal readonly object setting, dxf, dwg;

		public ConverteTests()
		{
			Directory.CreateDirectory(dir);
			conv = new DxfConverte();
			// The Converte sets its decimal separator (a hidden string) on the thread's culture.
			Thread.CurrentThread.CurrentCulture = culture;
			setting = Field(conv, "mSetting");
			dxf = Field(conv, "mDxfObject");
			dwg = Field(conv, "mDwgObject");
		}

		public void Dispose()
		{
			Thread.CurrentThread.CurrentCulture = culture;
			try { Directory.Delete(dir, true); } catch { }
		}

		internal static object Field(object o, string name)
		{
			return o.GetType().GetField(name, Any).GetValue(o);
		}

		internal static object Call(object o, string name, params object[] args)
		{
			foreach (MethodInfo m in o.GetType().GetMethods(Any))
				if (m.Name == name && m.GetParameters().Length == args.Length)
					return m.Invoke(o, args);
			throw new MissingMethodException(name);
		}

		static int Prop(object o, string name)
		{
			return Convert.ToInt32(o.GetType().GetProperty(name, Any).GetValue(o));
		}

		// A drawing: units mm, layers CUT and HOLE, a block BOX, a line, an arc and a circle.
		internal const string Drawing =
			"0\nSECTION\n2\nHEADER\n9\n$INSUNITS\n70\n4\n0\nENDSEC\n" +
			"0\nSECTION\n2\nTABLES\n0\nTABLE\n2\nLAYER\n70\n2\n" +
			"0\nLAYER\n2\nCUT\n70\n0\n62\n1\n6\nCONTINUOUS\n" +
			"0\nLAYER\n2\nHOLE\n70\n0\n62\n2\n6\nCONTINUOUS\n0\nENDTAB\n0\nENDSEC\n" +
			"0\nSECTION\n2\nBLOCKS\n0\nBLOCK\n8\n0\n2\nBOX\n70\n0\n10\n0.0\n20\n0.0\n30\n0.0\n" +
			"0\nLINE\n8\n0\n10\n0.0\n20\n0.0\n30\n0.0\n11\n10.0\n21\n0.0\n31\n0.0\n0\nENDBLK\n8\n0\n0\nENDSEC\n" +
			"0\nSECTION\n2\nENTITIES\n" +
			"0\nLINE\n8\nCUT\n10\n0.0\n20\n0.0\n30\n0.0\n11\n200.0\n21\n0.0\n31\n0.0\n" +
			"0\nLINE\n8\nCUT\n10\n200.0\n20\n0.0\n30\n0.0\n11\n200.0\n21\n100.0\n31\n0.0\n" +
			"0\nARC\n8\nCUT\n10\n100.0\n20\n100.0\n30\n0.0\n40\n100.0\n50\n0.0\n51\n180.0\n" +
			"0\nLINE\n8\nCUT\n10\n0.0\n20\n100.0\n30\n0.0\n11\n0.0\n21\n0.0\n31\n0.0\n" +
			"0\nCIRCLE\n8\nHOLE\n10\n50.0\n20\n50.0\n30\n0.0\n40\n10.0\n" +
			"0\nINSERT\n8\nCUT\n2\nBOX\n10\n20.0\n20\n20.0\n30\n0.0\n" +
			"0\nENDSEC\n0\nEOF\n";

		internal string Write(string name, string text)
		{
			string p = Path.Combine(dir, name);
			File.WriteAllText(p, text);
			return p;
		}

		[Fact]
		public void PublicCallsStopAtTheLicence()
		{
			string f = Write("a.dxf", Drawing);
			string code = string.Empty;
			Assert.False(conv.IsValidFile(f, ref code));
			Assert.Equal("52", code);
			Assert.False(conv.DxfToTxt(f, Path.Combine(dir, "a.txt"), ref code));
			Assert.Equal("52", code);
			Assert.False(conv.DxfToTables(f, Path.Combine(dir, "l.txt"), "", ref code));
			Assert.Equal("52", code);
			Assert.False(File.Exists(Path.Combine(dir, "a.txt")));
			Assert.False(conv.DWG_Key);
		}

		[Fact]
		public void InitModeWithoutLicenceKeepsTheSettings()
		{
			conv.InitMode(Path.Combine(dir, "x.ini"), "DXF", "f2 m100 d1");
			Assert.Equal(string.Empty, Field(setting, "szIniArgs"));
			Assert.Equal(string.Empty, Field(conv, "m_stNomeIni"));
			Assert.Equal((short)0, Field(conv, "m_Format"));
		}

		[Fact]
		public void CheckReadsADrawingAndRefusesAnotherFile()
		{
			Assert.True((bool)Call(dxf, "VerificaDXF", Write("a.dxf", Drawing)));
			Assert.Equal(0, Prop(setting, "NumError"));

			Assert.False((bool)Call(dxf, "VerificaDXF", Write("b.dxf", "not a drawing\nat all\n")));
			Assert.Equal(5, Prop(setting, "NumError"));

			Assert.False((bool)Call(dxf, "VerificaDXF", Path.Combine(dir, "none.dxf")));
			Assert.Equal(6, Prop(setting, "NumError"));
		}

		[Fact]
		public void ConvertWritesTheGeometryAndReadsUnitAndSize()
		{
			string f = Write("a.dxf", Drawing);
			string txt = Path.Combine(dir, "a.txt");
			Call(setting, "InitEnviron", "", "", (short)0);
			Assert.True((bool)Call(dxf, "VerificaDXF", f));
			Assert.True((bool)Call(dxf, "LoadDXF", f, (short)0));
			Assert.True((bool)Call(dxf, "ExameDXF"));
			Assert.True((bool)Call(dxf, "StoreTCN", txt));
			string text = File.ReadAllText(txt);
			// Piece size from the drawing, three lines and two arcs (the arc and the circle).
			Assert.Contains("LX=200, LY=200", text);
			Assert.Equal(3, text.Split(new[] { "LX = 2201!" }, StringSplitOptions.None).Length - 1);
			Assert.Equal(2, text.Split(new[] { "LX = 2101!" }, StringSplitOptions.None).Length - 1);

			object[] info = { "", (short)0, 0.0, 0.0, 0.0 };
			Call(dxf, "ReadInfo", info);
			Assert.Equal((short)0, info[1]);
			Assert.Equal(200.0, (double)info[2], 6);
			Assert.Equal(200.0, (double)info[3], 6);
		}

		[Fact]
		public void PanelLayerWithNoEntityOnItSizesFromTheDrawing()
		{
			string f = Write("a.dxf", Drawing);
			string txt = Path.Combine(dir, "a.txt");
			Call(setting, "InitEnviron", Write("dxf.ini", "[DXF]\r\n!PAN_LAYER=PANEL\r\n"), "DXF", (short)0);
			Assert.True((bool)Call(dxf, "VerificaDXF", f));
			Assert.True((bool)Call(dxf, "LoadDXF", f, (short)0));
			Assert.True((bool)Call(dxf, "ExameDXF"));
			Assert.True((bool)Call(dxf, "StoreTCN", txt));
			string text = File.ReadAllText(txt);
			Assert.Contains("LX=200, LY=200", text);
			Assert.Equal(3, text.Split(new[] { "LX = 2201!" }, StringSplitOptions.None).Length - 1);
		}

		[Fact]
		public void PanelLayerGivesTheSizeAndTheWorksStay()
		{
			string panel = "0\nLINE\n8\nPANEL\n10\n-10.0\n20\n-10.0\n30\n0.0\n11\n600.0\n21\n-10.0\n31\n0.0\n" +
				"0\nLINE\n8\nPANEL\n10\n600.0\n20\n-10.0\n30\n0.0\n11\n600.0\n21\n400.0\n31\n0.0\n";
			string f = Write("a.dxf", Drawing.Replace("0\nENDSEC\n0\nEOF\n", panel + "0\nENDSEC\n0\nEOF\n"));
			string txt = Path.Combine(dir, "a.txt");
			Call(setting, "InitEnviron", Write("dxf.ini", "[DXF]\r\n!PAN_LAYER=PANEL\r\n"), "DXF", (short)0);
			Assert.True((bool)Call(dxf, "VerificaDXF", f));
			Assert.True((bool)Call(dxf, "LoadDXF", f, (short)0));
			Assert.True((bool)Call(dxf, "ExameDXF"));
			Assert.True((bool)Call(dxf, "StoreTCN", txt));
			string text = File.ReadAllText(txt);
			// the size from the panel's lines, the drawing's lines and arcs without them
			Assert.Contains("LX=610, LY=410", text);
			Assert.Equal(3, text.Split(new[] { "LX = 2201!" }, StringSplitOptions.None).Length - 1);
			Assert.Equal(2, text.Split(new[] { "LX = 2101!" }, StringSplitOptions.None).Length - 1);
		}

		[Fact]
		public void IniSettingsTurnAnInchDrawingIntoInches()
		{
			// UNITS_MEASURE 2: the drawing's own unit decides; INSUNITS 1 is inches
			string f = Write("a.dxf", Drawing.Replace("$INSUNITS\n70\n4", "$INSUNITS\n70\n1"));
			string ini = Write("dxf.ini", "[DXF]\r\n!UNITS_MEASURE=2\r\n");
			Call(setting, "InitEnviron", ini, "DXF", (short)0);
			Assert.True((bool)Call(dxf, "VerificaDXF", f));
			Assert.True((bool)Call(dxf, "LoadDXF", f, (short)0));
			Assert.True((bool)Call(dxf, "ExameDXF"));
			object[] info = { "", (short)0, 0.0, 0.0, 0.0 };
			Call(dxf, "ReadInfo", info);
			// the size stays in the drawing's unit, the tolerances (mm) are converted
			Assert.Equal((short)1, info[1]);
			Assert.Equal(200.0, (double)info[2], 6);
			Assert.Equal(0.001 / 25.4, (double)Field(setting, "mEpsQuote"), 9);
		}

		[Fact]
		public void TablesListLayersAndBlocks()
		{
			string f = Write("a.dxf", Drawing);
			string lay = Path.Combine(dir, "l.txt"), blk = Path.Combine(dir, "b.txt");
			Call(setting, "InitEnviron", "", "", (short)0);
			Assert.True((bool)Call(dxf, "VerificaDXF", f));
			object[] a = { f, lay, 0 };
			Assert.True((bool)Call(dxf, "ReadLAYERS", a));
			object[] b = { f, blk, 0 };
			Assert.True((bool)Call(dxf, "ReadBLOCKS", b));
			Assert.Equal(new[] { "CUT", "HOLE" }, File.ReadAllLines(lay));
			Assert.Equal(new[] { "BOX" }, File.ReadAllLines(blk));
		}
	
		// ---- DWG ----

		/// <summary>
		/// Writes a DWG bit stream: bits from the most significant one of each byte, multi-byte
		/// values little-endian.
		/// </summary>
		internal class Bits
		{
			readonly System.Collections.Generic.List<bool> bits = new System.Collections.Generic.List<bool>();
			internal int Count { get { return bits.Count; } }
			internal Bits B(int n, int v) { for (int i = n - 1; i >= 0; i--) bits.Add(((v >> i) & 1) != 0); return this; }
			internal Bits RC(int v) { return B(8, v & 0xFF); }
			internal Bits RS(int v) { return RC(v).RC(v >> 8); }
			internal Bits RL(long v) { return RS((int)(v & 0xFFFF)).RS((int)(v >> 16)); }
			internal Bits RD(double d) { foreach (byte b in BitConverter.GetBytes(d)) RC(b); return this; }
			internal Bits T(string t) { B(2, 1).RC(t.Length); foreach (char c in t) RC(c); return this; }
			internal Bits H(int code, int value) { return RC(code << 4 | 1).RC(value); }
			internal void Patch(int at, long v) { var p = new Bits().RL(v); for (int i = 0; i < 32; i++) bits[at + i] = p.bits[i]; }
			internal byte[] Bytes()
			{
				byte[] r = new byte[(bits.Count + 7) / 8];
				for (int i = 0; i < bits.Count; i++) if (bits[i]) r[i / 8] |= (byte)(0x80 >> (i % 8));
				return r;
			}
		}

		// An R2000 file: locators of the header, classes and object map; a layer CUT (handle
		// 0x10) and a line on it (handle 0x20) from (10.5, 20) to (110.5, 20).
		string WriteDwg(string signature)
		{
			byte[] f = new byte[300];
			System.Text.Encoding.ASCII.GetBytes(signature).CopyTo(f, 0);
			BitConverter.GetBytes(3).CopyTo(f, 21);
			int[,] loc = { { 0, 0, 0 }, { 1, 200, 40 }, { 2, 256, 10 } };
			for (int i = 0; i < 3; i++)
			{
				f[25 + 9 * i] = (byte)loc[i, 0];
				BitConverter.GetBytes(loc[i, 1]).CopyTo(f, 26 + 9 * i);
				BitConverter.GetBytes(loc[i, 2]).CopyTo(f, 30 + 9 * i);
			}
			// layer: type 0x33, size in bits, handle, no extended data, no reactors, name
			byte[] layer = new Bits().B(2, 1).RC(0x33).RL(0).H(0, 0x10).B(2, 2).B(2, 2).T("CUT").Bytes();
			f[64] = (byte)layer.Length;
			layer.CopyTo(f, 66);
			// line: type 19, size in bits (patched), handle, entity data, then the handles
			Bits line = new Bits().B(2, 1).RC(19);
			int sizeAt = line.Count;
			line.RL(0).H(0, 0x20).B(2, 2).B(1, 0).B(2, 2).B(2, 2).B(1, 1).B(2, 1).RC(7).B(2, 1).B(2, 0).B(2, 0).B(2, 2).RC(0);
			line.B(1, 1).RD(10.5).B(2, 3).RD(110.5).RD(20.0).B(2, 0).B(1, 1).B(1, 1);
			line.Patch(sizeAt, line.Count);
			line.H(3, 0).H(5, 0x10);
			byte[] lb = line.Bytes();
			f[128] = (byte)lb.Length;
			lb.CopyTo(f, 130);
			// classes: 16 bytes of sentinel, size, one empty class
			f[216] = 1;
			new Bits().B(2, 2).B(2, 2).B(2, 2).B(2, 2).B(2, 2).B(1, 0).B(2, 2).B(2, 2).B(2, 2).B(2, 2).B(2, 2).B(2, 2).Bytes().CopyTo(f, 220);
			// object map: size (big-endian), handle and address steps, CRC
			new byte[] { 0, 8, 0x10, 0xC0, 0x00, 0x10, 0xC0, 0x00, 0, 0 }.CopyTo(f, 256);
			string p = Path.Combine(dir, "a.dwg");
			File.WriteAllBytes(p, f);
			return p;
		}

		[Fact]
		public void DwgCheckKnowsTheReleaseBySignature()
		{
			Assert.True((bool)Call(dwg, "VerificaDWG", WriteDwg("AC1015"), false));
			Assert.False((bool)Call(dwg, "VerificaDWG", WriteDwg("AC1099"), false));
			Assert.Equal(5, Prop(setting, "NumError"));
			File.WriteAllBytes(Path.Combine(dir, "e.dwg"), new byte[0]);
			Assert.False((bool)Call(dwg, "VerificaDWG", Path.Combine(dir, "e.dwg"), false));
			Assert.Equal(41, Prop(setting, "NumError"));
		}

		[Fact]
		public void DwgIsDecodedAndWrittenAsDxf()
		{
			string dwgFile = WriteDwg("AC1015"), dxfFile = Path.Combine(dir, "a.dxf");
			Assert.True((bool)Call(dwg, "LoadDWG", dwgFile, ""));
			Assert.True((bool)Call(dwg, "StoreDXF", dxfFile));
			string[] l = File.ReadAllLines(dxfFile);
			int e = Array.IndexOf(l, "ENTITIES");
			Assert.Contains("TABLES\n0\nTABLE\n2\nLAYER\n0\nLAYER\n2\nCUT\n0\nENDTAB", string.Join("\n", l));
			int line = Array.IndexOf(l, "LINE", e);
			Assert.Equal(new[] { "8", "CUT", "10", "10.5", "20", "20", "30", "0", "11", "110.5", "21", "20" },
				new ArraySegment<string>(l, line + 1, 12));
			Assert.Equal("EOF", l[l.Length - 1]);
		}

		[Fact]
		public void DwgTablesListTheLayers()
		{
			string lay = Path.Combine(dir, "l.txt");
			Assert.True((bool)Call(dwg, "ReadTABLES", WriteDwg("AC1015"), lay, ""));
			Assert.Equal(new[] { "CUT" }, File.ReadAllLines(lay));
		}

		internal void Chain(byte[] data)
		{
			FieldInfo fi = dwg.GetType().GetField("st_bit_chain", Any);
			object chain = fi.GetValue(dwg);
			chain.GetType().GetField("chain", Any).SetValue(chain, data);
			chain.GetType().GetField("size", Any).SetValue(chain, (long)data.Length);
			chain.GetType().GetField("s_byte", Any).SetValue(chain, 0u);
			fi.SetValue(dwg, chain);
		}

		[Fact]
		public void BitReadersFollowTheirCodes()
		{
			Chain(new Bits().B(2, 3).B(2, 0).RL(70000).B(2, 2).RC(0).RC(8).RL(0).RC(0x41).RC(0x85).RC(0x02).B(2, 0).RD(2.5).Bytes());
			object[] a = { dwg.GetType().GetField("st_bit_chain", Any).GetValue(dwg) };
			Func<string, object[], object> read = (name, args) =>
			{
				object r = Call(dwg, name, args);
				a[0] = args[0];
				return r;
			};
			Assert.Equal((ushort)256, read("bit_read_BS", new[] { a[0] }));
			Assert.Equal(70000u, read("bit_read_BL", new[] { a[0] }));
			// code 2: bytes 4-5, then 0-3 of the default are replaced
			Assert.Equal(1.0 + Math.Pow(2, -9), read("bit_read_DD", new[] { a[0], 1.0 }));
			Assert.Equal(-1, read("bit_read_MC", new[] { a[0] }));
			Assert.Equal(261, read("bit_read_MC", new[] { a[0] }));
			Assert.Equal(2.5, read("bit_read_BD", new[] { a[0] }));
		}

		[Fact]
		public void R2004DecompressionCopiesLiteralsAndBackReferences()
		{
			// 4 literals, then 8 bytes copied from 4 back, then the end mark
			Chain(new byte[] { 0x01, (byte)'A', (byte)'B', (byte)'C', (byte)'D', 0x26, 0x0C, 0x00, 0x11 });
			byte[] outp = new byte[12];
			object[] args = { outp, 0, 9u };
			Assert.True((bool)Call(dwg, "Decompress_r2004_section", args));
			Assert.Equal("ABCDABCDABCD", System.Text.Encoding.ASCII.GetString((byte[])args[0]));

			// a copy from before the start of the output is refused
			Chain(new byte[] { 0x01, (byte)'A', (byte)'B', (byte)'C', (byte)'D', 0x26, 0x20, 0x00, 0x11 });
			Assert.False((bool)Call(dwg, "Decompress_r2004_section", new object[] { new byte[12], 0, 9u }));
		}

		[Fact]
		public void R2007DecompressionUnshufflesLiterals()
		{
			byte[] outp = new byte[12];
			// 8 literals (opcode 0), then 4 bytes copied from 4 back
			byte[] src = { 0x00, (byte)'A', (byte)'B', (byte)'C', (byte)'D', (byte)'E', (byte)'F', (byte)'G', (byte)'H', 0x43, 0x00 };
			Assert.True((bool)Call(dwg, "Decompress_r2007", src, 0, src.Length, outp, outp.Length));
			Assert.Equal("ABCDEFGHEFGH", System.Text.Encoding.ASCII.GetString(outp));
			// a run of 3 is stored reversed, one of 16 with its halves swapped
			outp = new byte[3];
			Assert.True((bool)Call(dwg, "Decompress_r2007", new byte[] { 0x20, 0, 0, 3, (byte)'c', (byte)'b', (byte)'a' }, 0, 7, outp, 3));
			Assert.Equal("abc", System.Text.Encoding.ASCII.GetString(outp));
			outp = new byte[16];
			byte[] run = System.Text.Encoding.ASCII.GetBytes("\bIJKLMNOPABCDEFGH");
			Assert.True((bool)Call(dwg, "Decompress_r2007", run, 0, run.Length, outp, 16));
			Assert.Equal("ABCDEFGHIJKLMNOP", System.Text.Encoding.ASCII.GetString(outp));
		}
	
		// R2004 compressed form of 19 to 273 bytes: one literal run and the end mark.
		static byte[] Literal(byte[] data)
		{
			byte[] r = new byte[data.Length + 3];
			r[1] = (byte)(data.Length - 18);
			data.CopyTo(r, 2);
			r[r.Length - 1] = 0x11;
			return r;
		}

		static byte[] Padded(byte[] data, int n)
		{
			Array.Resize(ref data, n);
			return data;
		}

		static void Put(byte[] f, int at, params int[] longs)
		{
			for (int i = 0; i < longs.Length; i++) BitConverter.GetBytes(longs[i]).CopyTo(f, at + 4 * i);
		}

		// An R2004 file of four 0x200-byte pages from 0x100: the page map, the section map
		// (objects and handles sections, found by name), the objects page with a layer CUT and
		// the handles page.
		string WriteDwg2004()
		{
			byte[] f = new byte[0x900];
			System.Text.Encoding.ASCII.GetBytes("AC1018").CopyTo(f, 0);
			byte[] head = new byte[108];
			Put(head, 0x54, 0, 0, 2);                       // page map at 0x100, section map page 2
			int seed = 1;
			for (int i = 0; i < 108; i++)
			{
				seed = unchecked(seed * 214013 + 2531011);
				f[0x80 + i] = (byte)(head[i] ^ (seed >> 16));
			}
			byte[] map = new byte[32];
			Put(map, 0, 1, 0x200, 2, 0x200, 3, 0x200, 4, 0x200);
			byte[] c = Literal(map);
			Put(f, 0x100, 0x41630E3B, map.Length, c.Length, 2, 0);
			c.CopyTo(f, 0x114);

			byte[] info = new byte[20 + 2 * 112];
			Put(info, 0, 2, 2, 0x7400, 0, 2);
			string[] names = { "AcDb:AcDbObjects", "AcDb:Handles" };
			for (int k = 0; k < 2; k++)
			{
				int at = 20 + 112 * k;
				Put(info, at, k == 0 ? 32 : 10, 0, 1, 32, 1, 2, 99 - k, 0);
				System.Text.Encoding.ASCII.GetBytes(names[k]).CopyTo(info, at + 32);
				Put(info, at + 96, 3 + k, 32, 0, 0);
			}
			c = Literal(info);
			Put(f, 0x300, 0x41630E3B, info.Length, c.Length, 2, 0);
			c.CopyTo(f, 0x314);

			byte[] layer = new Bits().B(2, 1).RC(0x33).RL(0).H(0, 0x10).B(2, 2).B(2, 2).B(1, 1).T("CUT").Bytes();
			byte[] objects = new byte[32];
			objects[0] = (byte)layer.Length;
			layer.CopyTo(objects, 2);
			byte[] handles = Padded(new byte[] { 0, 4, 0x10, 0x00, 0, 0, 0, 2, 0, 0 }, 32);
			byte[][] data = { objects, handles };
			for (int k = 0; k < 2; k++)
			{
				int address = 0x500 + 0x200 * k;
				c = Literal(data[k]);
				int[] ph = { 0x4163043B, k + 1, c.Length, 32, 0, 0, 0, 0 };
				for (int i = 0; i < 8; i++) ph[i] ^= 0x4164536B ^ address;
				Put(f, address, ph);
				c.CopyTo(f, address + 32);
			}
			string p = Path.Combine(dir, "b.dwg");
			File.WriteAllBytes(p, f);
			return p;
		}

		[Fact]
		public void Dwg2004SectionsAreFoundAndDecompressed()
		{
			string lay = Path.Combine(dir, "l.txt");
			Assert.True((bool)Call(dwg, "ReadTABLES", WriteDwg2004(), lay, ""));
			Assert.Equal(new[] { "CUT" }, File.ReadAllLines(lay));
		}
	
		// Data bytes of Reed-Solomon blocks written interleaved (the parity bytes stay zero).
		static void PutRs(byte[] f, int pos, byte[] data, int k)
		{
			int blocks = (data.Length + k - 1) / k;
			for (int n = 0; n < data.Length; n++)
				f[pos + n / k + (n % k) * blocks] = data[n];
		}

		static void PutLongs(byte[] f, int at, params long[] longs)
		{
			for (int i = 0; i < longs.Length; i++) BitConverter.GetBytes(longs[i]).CopyTo(f, at + 8 * i);
		}

		// An R2007 file, stored uncompressed: the file header at 0x80, four 0x400-byte pages from
		// 0x480 (page map, section map, objects with a layer CUT whose name is in the object's
		// string stream, handles).
		string WriteDwg2007()
		{
			byte[] f = new byte[0x1480];
			System.Text.Encoding.ASCII.GetBytes("AC1021").CopyTo(f, 0);
			byte[] pe = new byte[3 * 239];
			BitConverter.GetBytes(-0x110).CopyTo(pe, 24);
			byte[] pages = new byte[64];
			PutLongs(pages, 0, 0x400, 1, 0x400, 2, 0x400, 3, 0x400, 4);

			string[] names = { "AcDb:AcDbObjects", "AcDb:Handles" };
			byte[] sections = new byte[2 * 120 + 2 * (names[0].Length + names[1].Length + 2)];
			int at = 0;
			for (int k = 0; k < 2; k++)
			{
				int len = 2 * names[k].Length + 2, size = k == 0 ? 32 : 10;
				PutLongs(sections, at, size, 0x7400, 0, 0, len, 0, 1, 1);
				System.Text.Encoding.Unicode.GetBytes(names[k]).CopyTo(sections, at + 64);
				PutLongs(sections, at + 64 + len, 0, 0x400, 3 + k, size, size, 0, 0);
				at += 120 + len;
			}
			PutLongs(pe, 32 + 24, 1);                                   // page map repeat
			PutLongs(pe, 32 + 80, pages.Length, pages.Length);         // page map sizes
			PutLongs(pe, 32 + 176, sections.Length, 0, 2, sections.Length, 0, 1);
			PutRs(f, 0x80, pe, 239);
			PutRs(f, 0x480, pages, 239);
			PutRs(f, 0x880, sections, 239);

			Bits layer = new Bits().B(2, 1).RC(0x33);
			int sizeAt = layer.Count;
			layer.RL(0).H(0, 0x10).B(2, 2).B(2, 2).B(1, 1);
			layer.B(2, 1).RC(3).RS('C').RS('U').RS('T').RS(58).B(1, 1);
			layer.Patch(sizeAt, layer.Count);
			byte[] lb = layer.Bytes();
			f[0xC80] = (byte)lb.Length;
			lb.CopyTo(f, 0xC82);
			new byte[] { 0, 4, 0x10, 0x00, 0, 0, 0, 2, 0, 0 }.CopyTo(f, 0x1080);
			string p = Path.Combine(dir, "c.dwg");
			File.WriteAllBytes(p, f);
			return p;
		}

		[Fact]
		public void Dwg2007PagesAndSectionsAreReadFromTheirMaps()
		{
			string lay = Path.Combine(dir, "l.txt");
			Assert.True((bool)Call(dwg, "ReadTABLES", WriteDwg2007(), lay, ""));
			Assert.Equal(new[] { "CUT" }, File.ReadAllLines(lay));
		}
	}
}
