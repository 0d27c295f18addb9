using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Bratelix.Algoritmic.v2;
using GplChannel = RalneVo.GplIpc.v2.GplIpc;
using Xunit;

namespace Suite.Tests.Bratelix
{
    public class AlgoritmicTests
    {
        /// <summary>A fill stops at a wall of another colour; the pixel indexer writes what GetPixelColor (1-based) reads.</summary>
        [Fact]
        public void FloodFillStaysInsideItsRegion()
        {
            Bitmap bmp = new Bitmap(8, 8, PixelFormat.Format24bppRgb);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.White);
                g.DrawLine(Pens.Black, 4, 0, 4, 7);
            }
            BitmapManager manager = new BitmapManager(bmp);
            manager.FloodFill(2, 2, MultiBitColor.FromColor(Color.Red));

            manager.Lock();
            Assert.True(manager[2, 6] == MultiBitColor.FromColor(Color.Red));
            Assert.True(manager[4, 2] == MultiBitColor.FromColor(Color.Black));
            Assert.True(manager[6, 2] == MultiBitColor.FromColor(Color.White));
            manager[6, 2] = MultiBitColor.FromColor(Color.Blue);
            Assert.True(manager.GetPixelColor(7, 3) == MultiBitColor.FromColor(Color.Blue));
            manager.UnLock();
        }

        /// <summary>The fill takes its colour from the start pixel itself, not from its up-left neighbour.</summary>
        [Fact]
        public void FloodFillTakesTheColourOfItsStartPixel()
        {
            Bitmap bmp = new Bitmap(8, 8, PixelFormat.Format24bppRgb);
            using (Graphics g = Graphics.FromImage(bmp))
                g.Clear(Color.White);
            bmp.SetPixel(1, 1, Color.Black);
            BitmapManager manager = new BitmapManager(bmp);
            manager.FloodFill(2, 2, MultiBitColor.FromColor(Color.Red));

            manager.Lock();
            Assert.True(manager[6, 6] == MultiBitColor.FromColor(Color.Red));
            manager.UnLock();
        }

        /// <summary>The area check starts at column x (0-based), also at the left edge.</summary>
        [Fact]
        public void CheckBitmapSeesTheAreaFromTheLeftEdge()
        {
            Bitmap bmp = new Bitmap(8, 8, PixelFormat.Format24bppRgb);
            using (Graphics g = Graphics.FromImage(bmp))
                g.Clear(Color.White);
            BitmapManager manager = new BitmapManager(bmp);
            Assert.True(manager.CheckBitmap(0, 0, 2, 2));
            bmp.SetPixel(1, 1, Color.Black);
            Assert.False(manager.CheckBitmap(0, 0, 2, 2));
        }

        /// <summary>Of the areas a piece fits, the one with the largest limit wins; tool intervals and size limits exclude.</summary>
        [Fact]
        public void ToolAreaFilterPicksTheBiggestFittingArea()
        {
            clToolsAreasWithLimit areas = new clToolsAreasWithLimit();
            areas.Area1 = new clAreaLimit { maxSquareMillimeters = 500000, xmax = 1000, ymax = 500 };
            areas.Area3 = new clAreaLimit { maxSquareMillimeters = 800000, xmax = 1600, ymax = 500 };
            areas.toolIntervalArea3 = new List<string> { "30-100" };

            string valid = "";
            areas.filterCorrectAreas(ref valid, 400000, new ArrayList { "60" });
            Assert.Equal("3", valid);

            valid = "";
            areas.filterCorrectAreas(ref valid, 400000, new ArrayList { "120" });
            Assert.Equal("1", valid);

            valid = "";
            areas.filterCorrectAreas(ref valid, 900000, new ArrayList { "60" });
            Assert.Equal("0", valid);
        }

        /// <summary>Panels sort by surface, smallest first; a clone keeps the data; the 3D layout string reads back.</summary>
        [Fact]
        public void NestingPanelsOrderByAreaAndCopy()
        {
            ArrayList panels = new ArrayList
            {
                new clNestingPanel { codePanel = "big", length = 2800, width = 2070 },
                new clNestingPanel { codePanel = "small", length = 1000, width = 500 },
                new clNestingPanel { codePanel = "mid", length = 2000, width = 1000 }
            };
            panels.Sort(new PanelOrder());
            Assert.Equal(new[] { "small", "mid", "big" }, new[] { ((clNestingPanel)panels[0]).codePanel, ((clNestingPanel)panels[1]).codePanel, ((clNestingPanel)panels[2]).codePanel });
            clNestingPanel copy = ((clNestingPanel)panels[2]).clone();
            Assert.Equal(2070, copy.width);

            clSimul3DConfigData config = new clSimul3DConfigData { Count = 2, GroupType = new[] { 1, 2 }, PositionX = new[] { 10.0, 20 }, PositionY = new[] { 0.0, 5 }, PositionZ = new[] { 1.0, 2 } };
            clSimul3DConfigData back = new clSimul3DConfigData();
            back.restoreFromString(config.getStringValues());
            Assert.Equal(2, back.Count);
            Assert.Equal(20, back.PositionX[1]);
            Assert.Equal(2, back.GroupType[1]);
        }

        /// <summary>A list element is read by its column; an unknown column gives null and -1.</summary>
        [Fact]
        public void ListElementReadByColumn()
        {
            RalneVo.ProgList.v2.ProgList list = new RalneVo.ProgList.v2.ProgList();
            list.Columns.AddRange(new[] { "NAME", "QTY" });
            RalneVo.ProgList.v2.RowData row = list.AddRow("p1.tpa", "P1", 4);
            long column;
            Assert.Equal("4", clWoodSupport.mReadDataElement(list, row, out column, 1));
            Assert.Equal(1, column);
            Assert.Null(clWoodSupport.mReadDataElement(list, row, out column, 5));
            Assert.Equal(-1, column);
        }

        /// <summary>Text encrypted with a key reads back with it; another key or a plain text gives "".</summary>
        [Fact]
        public void EncryptDecryptRoundTrip()
        {
            string secret = clAlgoritmic.EncryptString("level 9", "key-a");
            Assert.NotEqual("level 9", secret);
            Assert.Equal("level 9", clAlgoritmic.DecryptString(secret, "key-a"));
            Assert.Equal("", clAlgoritmic.DecryptString(secret, "key-b"));
            Assert.Equal("", clAlgoritmic.DecryptString("not encrypted", "key-a"));
        }

        /// <summary>
        /// Bench positions go to the GPL side with a motion command, and positions the GPL side
        /// detects come back as the AutoDetectPositions event; the state word travels as one integer.
        /// </summary>
        [Fact]
        public void IpcManagerCarriesBenchPositions()
        {
            string channel = "IpcTest" + Guid.NewGuid().ToString("N");
            IpcManager manager = new IpcManager(channel);
            GplChannel gplIn = new GplChannel(false);
            gplIn.SetName(channel + ".out");
            GplChannel gplOut = new GplChannel(false);
            gplOut.SetName(channel + ".in");

            clBenchPositions[] positions = new clBenchPositions[16];
            positions[0] = new clBenchPositions { PositionX = 123.45, PodsNumber = 2 };
            positions[0].PosYPod[1] = 250.5;
            manager.SendToGplMotionCommand(positions, 14, 1, 2, 3, 4);
            short[] data = new short[2 + 5 * 2 + 16 * 6 * 2];
            Assert.True(gplIn.TestData(ref data[0], data.Length));
            Assert.Equal((int)IpcManager.Command.MotionCommand, gplIn.LastCommand);
            Assert.Equal(14, data[0]);
            Assert.Equal(4, data[8]);
            Assert.Equal(12345, (data[10] & 0xFFFF) | (data[11] << 16));

            manager.arrStateWord[3] = true;
            manager.SendToGplStateWord();
            int word;
            Assert.True(gplIn.Test(out word));
            Assert.Equal(8, word);

            gplOut.SendData((int)IpcManager.Command.AutoDetectPositions, ref data[10], 16 * 6 * 2);
            clBenchPositions[] detected = null;
            manager.AutoDetectPositions += p => detected = p;
            Assert.Equal(1, manager.Check());
            Assert.Equal(123.45, detected[0].PositionX, 2);
            Assert.Equal(2, detected[0].PodsNumber);
            Assert.Equal(250.5, detected[0].PosYPod[1], 2);
            Directory.Delete(Path.Combine(Path.GetTempPath(), "GplIpc", channel + ".in"), true);
            Directory.Delete(Path.Combine(Path.GetTempPath(), "GplIpc", channel + ".out"), true);
        }
    }
}
