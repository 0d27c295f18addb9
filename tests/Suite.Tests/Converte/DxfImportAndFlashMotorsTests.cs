using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Bratelix.Algoritmic.v2;
using Bratelix.FlashMotors.v2;
using Xunit;

namespace Suite.Tests.Converte
{
	/// <summary>
	/// 056 DXF/DWG import and 064 FlashMotors. The 056 cases run on the
	/// ConverteTests fixture (its Converte, drawing, bit writer and bit chain).
	/// </summary>
	[Collection("CadGeosKey")]
	public class DxfImportAndFlashMotorsTests : IDisposable
	{
		const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

		readonly ConverteTests c = new ConverteTests();

		public void Dispose() { c.Dispose(); }

		// Loads the drawing with the entities added before its end, in the given output format.
		IList Load(string entities, short format)
		{
			string f = c.Write("m.dxf", ConverteTests.Drawing.Replace("0\nENDSEC\n0\nEOF\n", entities + "0\nENDSEC\n0\nEOF\n"));
			ConverteTests.Call(c.setting, "InitEnviron", "", "", format);
			Assert.True((bool)ConverteTests.Call(c.dxf, "LoadDXF", f, format));
			return (IList)ConverteTests.Field(c.dxf, "entityArray");
		}

		[Fact]
		public void MtextKeepsItsLeadingChunks()
		{
			IList e = Load("0\nMTEXT\n8\nCUT\n10\n5.0\n20\n5.0\n30\n0.0\n40\n2.0\n3\nfirst part,\n1\nlast part\n", 0);
			object text = e.Cast<object>().Single(x => x.GetType().Name == "EntityTESTO");
			Assert.Equal("first part,last part", ConverteTests.Field(text, "entity"));
		}

		[Fact]
		public void LineFromTheEndOfACircleStartsItsOwnOutline()
		{
			// the drawing's circle on HOLE ends where it starts, at (40,50); this line starts there
			IList e = Load("0\nLINE\n8\nHOLE\n10\n40.0\n20\n50.0\n30\n0.0\n11\n0.0\n21\n50.0\n31\n0.0\n", 0);
			Assert.Contains(e.Cast<object>(), x => x.GetType().Name == "EntityPOLI" && (string)ConverteTests.Field(x, "nameLayer") == "HOLE");
		}

		[Fact]
		public void PointOffTheXyPlaneIsSkippedAndTheLoadSucceeds()
		{
			// the last entity: a point whose normal is X, so its plane is not XY
			IList e = Load("0\nPOINT\n8\nCUT\n10\n1.0\n20\n1.0\n30\n0.0\n210\n1.0\n220\n0.0\n230\n0.0\n", 0);
			Assert.DoesNotContain(e.Cast<object>(), x => x.GetType().Name == "EntityPoint");
		}

		[Fact]
		public void Polyline3DKeepsItsVerticalSegments()
		{
			const string v = "0\nVERTEX\n8\n{0}\n10\n{1}\n20\n0.0\n30\n{2}\n70\n32\n";
			string open = "0\nPOLYLINE\n8\nP1\n66\n1\n70\n8\n" + string.Format(v, "P1", "0.0", "0.0") +
				string.Format(v, "P1", "0.0", "50.0") + string.Format(v, "P1", "100.0", "50.0") + "0\nSEQEND\n8\nP1\n";
			string closed = "0\nPOLYLINE\n8\nP2\n66\n1\n70\n9\n" + string.Format(v, "P2", "0.0", "0.0") +
				string.Format(v, "P2", "100.0", "0.0") + string.Format(v, "P2", "0.0", "50.0") + "0\nSEQEND\n8\nP2\n";
			// (reading stops at a POLYLINE's SEQEND, so one polyline a load)
			Func<string, string, int> pieces = (entities, layer) => ((IList)ConverteTests.Field(Load(entities, 0).Cast<object>().Single(x =>
				x.GetType().Name == "EntityPOLI" && (string)ConverteTests.Field(x, "nameLayer") == layer), "entityVertex")).Count;
			Assert.Equal(2, pieces(open, "P1"));
			Assert.Equal(3, pieces(closed, "P2"));
		}

		[Fact]
		public void Format3PolylineSegmentsAreCommaSeparated()
		{
			Load("0\nLWPOLYLINE\n8\nCUT\n90\n3\n70\n0\n10\n300.0\n20\n0.0\n10\n400.0\n20\n0.0\n10\n400.0\n20\n50.0\n", 3);
			string txt = Path.Combine(c.dir, "m.txt");
			Assert.True((bool)ConverteTests.Call(c.dxf, "ExameDXF"));
			Assert.True((bool)ConverteTests.Call(c.dxf, "StoreTCN", txt));
			string text = File.ReadAllText(txt);
			Assert.Contains("LWPOLYLINE/X,", text);
			Assert.DoesNotContain("M72", text);
		}

		// A bit stream read by the DWG reader at the given release.
		object[] Stream(string release, ConverteTests.Bits bits)
		{
			c.Chain(bits.Bytes());
			object chain = ConverteTests.Field(c.dwg, "st_bit_chain");
			FieldInfo version = chain.GetType().GetField("version", Any);
			version.SetValue(chain, Enum.Parse(version.FieldType, release));
			return new[] { chain };
		}

		[Fact]
		public void R14ThicknessHasNoFlagBit()
		{
			object[] a = Stream("R_14", new ConverteTests.Bits().B(2, 0).RD(2.5).RC(0x41));
			Assert.Equal(2.5, ConverteTests.Call(c.dwg, "bit_read_BT", a));
			Assert.Equal((byte)0x41, ConverteTests.Call(c.dwg, "bit_read_RC", a));
		}

		[Fact]
		public void TextWithANewlineReadsOnlyItsLength()
		{
			object[] a = Stream("R_2000", new ConverteTests.Bits().T("a\nb").RC(0x41));
			Assert.Contains("b", (string)ConverteTests.Call(c.dwg, "bit_read_T", a));
			Assert.Equal((byte)0x41, ConverteTests.Call(c.dwg, "bit_read_RC", a));
		}

		[Fact]
		public void RailLengthSetAgainKeepsTheRailCentre()
		{
			FieldInfo benches = typeof(MotorsManager).Assembly.GetType("Bratelix.FlashMotors.v2.MainModule").GetField("gBenchPositionsReturn", Any);
			var all = (clBenchPositions[])benches.GetValue(null);
			all[0] = new clBenchPositions();
			var rail = new TraversaPianoConRiferimento { RailId = 1 };
			rail.XRailPosition = 500;
			rail.DimensionXRail = 200;
			rail.DimensionXRail = 300;
			Assert.Equal(350.0, all[0].PositionX, 6);
		}

		[Fact]
		public void LanguageLoadingPassesSeparatorsAndBareNumbers()
		{
			Type main = typeof(MotorsManager).Assembly.GetType("Bratelix.FlashMotors.v2.MainModule");
			// 4704 is known only as "???", which FWMessage takes for a missing text
			string lng = c.Write("fm.xmlng", "<?xml version=\"1.0\"?><languages><language code=\"0x09\">" +
				"<message MsgID=\"4702\">Manual</message><message MsgID=\"4703\">Settings</message><message MsgID=\"4704\">???</message></language></languages>");
			var server = new RalneVo.ClassLibraries.TpaLanguage();
			server.OpenRead(lng);
			main.GetField("MsgServer", Any).SetValue(null, server);
			main.GetField("LanguageFile", Any).SetValue(null, lng);

			var help = new ToolStripMenuItem("4701-Help");
			help.DropDownItems.AddRange(new ToolStripItem[] { new ToolStripMenuItem("4702-Manual"), new ToolStripSeparator() });
			var menu = new MenuStrip();
			menu.Items.Add(help);
			var tools = new ToolStrip();
			tools.Items.AddRange(new ToolStripItem[] { new ToolStripButton { ToolTipText = "4703-Settings" }, new ToolStripSeparator() });
			var form = new Control();
			form.Controls.Add(menu);
			form.Controls.Add(tools);
			main.GetMethod("LoadLanguage", Any).Invoke(null, new object[] { form });
			Assert.Equal("Manual", help.DropDownItems[0].Text);
			Assert.Equal("Settings", tools.Items[0].ToolTipText);

			Assert.Equal("4704", main.GetMethod("FWMessage", Any).Invoke(null, new object[] { "4704" }));
		}
	}
}
