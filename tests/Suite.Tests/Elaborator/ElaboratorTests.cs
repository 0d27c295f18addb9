using System;
using System.Collections;
using System.IO;
using RalneVo.ElabInterface.v2;
using RalneVo.ElabSpline.v2;
using RalneVo.Elaborator.v2;
using RalneVo.MacTecno.v2;
using Xunit;

namespace Suite.Tests.Elaborator
{
    public class ElaboratorTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "Elab" + Guid.NewGuid().ToString("N"));

        public ElaboratorTests()
        {
            Directory.CreateDirectory(_dir);
        }

        public void Dispose()
        {
            Directory.Delete(_dir, true);
        }

        private string Program(params string[] works)
        {
            string file = Path.Combine(_dir, "door.pgm");
            File.WriteAllText(file, "; a door\r\nNAME=Door\r\nCOMMENT=holes\r\nL=800\r\nH=400\r\nS=18\r\nVARS=#1=10\r\n"
                + string.Join("\r\n", Array.ConvertAll(works, w => "W=" + w)) + "\r\n");
            return file;
        }

        [Fact]
        public void PieceProgramIsCompiledInXOrderAndWrittenAsRecordList()
        {
            Optimize optimize = new Optimize();
            string message;
            Assert.True(optimize.LoadPieceInfo(Program("81;1;1;1;1001;300;50;0", "81;2;1;2;1002;20;60;5", "81;1;1;1;1002;100;50;0"), out message), message);
            optimize.ProgramInfo.orderMode = (short)enOptimizeOrder.XInc;
            optimize.ProgramInfo.pgmOffsetPiece.X = 10;
            string err = "";

            Assert.True(optimize.Compile(ref err, AreaMode.NoArea, VicesMode.No_Oppos), err);

            RecMxPezzoOut piece = optimize.MxPezzoOut[0];
            Assert.Equal(Optimize.COD_PIECE, piece.CodOp);
            Assert.Equal(new double[] { 800, 400, 18, 10, 1 }, new[] { piece.qX, piece.qY, piece.qZ, piece.qI, piece.Linea });
            Assert.Equal(new[] { 3, 1, 2 }, optimize.MxPezzoOut.GetRange(1, 3).ConvertAll(r => r.Linea - 7).ToArray());
            Assert.Equal(110, optimize.MxPezzoOut[1].qX);
            Assert.Equal(2, optimize.MxPezzoOut[3].Ngroup);
            Assert.Equal(1002, optimize.MxPezzoOut[3].T[0]);
            string output = Path.Combine(_dir, "door.out");
            Assert.True(RecMxPezzoOut.WriteListToFile(output, optimize.MxPezzoOut, optimize.ProgramInfo));
            string[] lines = File.ReadAllLines(output);
            Assert.Equal("Door;800;400;18;4", lines[0]);
            Assert.Equal(5, lines.Length);
            Assert.StartsWith("81;1;1;1;0;10;", lines[2]);
        }

        [Theory]
        [InlineData("81;1;1;5;1001;0;0;0", "group 5")]
        [InlineData("81;1;33;1;1001;0;0;0", "machine 33")]
        [InlineData("81;7;1;1;1001;0;0;0", "face 7")]
        [InlineData("323;1;1;1;1001;0;0;0", "5Axis License ERROR")]
        public void FaultyWorkStopsTheCompile(string work, string fault)
        {
            Optimize optimize = new Optimize();
            string message;
            Assert.True(optimize.LoadPieceInfo(Program("81;1;1;1;1001;0;0;0", work), out message));
            string err = "";
            Assert.False(optimize.Compile(ref err, AreaMode.Finish, VicesMode.No_Oppos));
            Assert.Contains(fault, optimize.ProgramInfo.compileError);
            Assert.Empty(optimize.MxPezzoOut);
        }

        [Fact]
        public void BadProgramLineAndFiltersAreReported()
        {
            Optimize optimize = new Optimize();
            string message;
            Assert.False(optimize.LoadPieceInfo(Program("81;1;x"), out message));
            Assert.Contains("line 8", message);
            Assert.False(optimize.LoadPieceInfo(Path.Combine(_dir, "none.pgm"), out message));

            Assert.True(optimize.LoadPieceInfo(Program("81;1;1;1;1001;0;0;0", "82;1;1;1;1001;0;0;0"), out message));
            optimize.ApplyExcludeFilter(new System.Collections.Generic.List<int> { 81 });
            string err = "";
            Assert.True(optimize.Compile(ref err, AreaMode.Finish, VicesMode.No_Oppos));
            Assert.Equal(new[] { 1, 82 }, optimize.MxPezzoOut.ConvertAll(r => r.CodOp).ToArray());
            optimize.ApplyIncludeFilter(new System.Collections.Generic.List<int> { 83 });
            Assert.False(optimize.Compile(ref err, AreaMode.Finish, VicesMode.No_Oppos));
        }

        [Fact]
        public void ControllerRequestLeavesOutDisabledWorksAndPutsSequencedFirst()
        {
            Optimize optimize = new Optimize();
            optimize.ProgramInfo.pgmName = Program("81;1;1;1;1001;10;0;0", "82;1;1;1;1001;20;0;0", "83;1;1;1;1001;30;0;0");
            optimize.ProgramInfo.L = 900;
            Assert.True(optimize.OptimizeProgram(new System.Collections.Generic.List<int> { 8 }, new System.Collections.Generic.List<int> { 10 }));
            Assert.Equal(new[] { 1, 83, 82 }, optimize.MxPezzoOut.ConvertAll(r => r.CodOp).ToArray());
            Assert.Equal(900, optimize.MxPezzoOut[0].qX);
            Assert.Equal(400, optimize.MxPezzoOut[0].qY);

            optimize.ProgramInfo.pgmName = Path.Combine(_dir, "none.pgm");
            Assert.False(optimize.OptimizeProgram(new System.Collections.Generic.List<int>(), new System.Collections.Generic.List<int>()));
            Assert.Contains("none.pgm", optimize.ProgramInfo.compileError);
        }

        [Fact]
        public void PanelInfoFromTheControllerFillsProgramInfo()
        {
            RalneVo.ElabInterface.v2.Elaborator elaborator = new RalneVo.ElabInterface.v2.Elaborator();
            string[] command = { "C", "Door", "a", "3;800.5;400;18;1;2;3;2;-1", "b", "c", "d", "e", "f", "g" };
            Assert.True(elaborator.ReadPanelInfo(ref command));
            Assert.Equal("Door", elaborator.ProgramName);
            Assert.Equal(800.5, elaborator.L);
            Assert.Equal(3, elaborator.OffsetZ);
            Assert.Equal("a;bcde;f;g", elaborator.Variables);
            string[] bad = { "C", "Door", "a", "3;800;400" };
            Assert.Throws<Exception>(() => elaborator.ReadPanelInfo(ref bad));
        }

        [Fact]
        public void ComClientCompilesThroughTheExample()
        {
            string output = Path.Combine(_dir, "door.out");
            int rc = ElabInterface.Program.Main(new[] { Program("81;1;1;1;1001;100;50;0"), output,
                "C|Door|v|1;800;400;18;5;0;0;0|w|x|y|z|u|t" });
            Assert.Equal(0, rc);
            string[] lines = File.ReadAllLines(output);
            Assert.Equal("Door;800;400;18;2", lines[0]);
            Assert.StartsWith("81;1;1;1;0;8;", lines[2]);
            Assert.Contains(";105;50;0;", lines[2]);
            Assert.Equal(1, ElabInterface.Program.Main(new[] { Path.Combine(_dir, "none.pgm"), output }));
        }

        [Fact]
        public void FiveAxisSplineFileIsWrittenAndReadByFrames()
        {
            string file = Path.Combine(_dir, "Tab5Axis", "door_N_3.tab");
            ArrayList points = new ArrayList();
            for (int i = 0; i < 7; i++)
            {
                points.Add(new RowIsoProfile(i * 10, -i, 5, 0, i == 6 ? 45 : 0));
            }
            Header5Axis writer = new Header5Axis();
            writer.Diameter = 12;
            Assert.True(writer.WriteSplineFW(points, file));

            Header5Axis header = new Header5Axis();
            Assert.True(header.ReadHeader(file));
            Assert.Equal(7, header.MatrixRows);
            Assert.Equal(12, header.Diameter);
            Assert.Equal(60, header.MaxX);
            Assert.Equal(-6, header.MinY);
            Assert.Equal(45, header.MaxC);
            ArrayList frame = new ArrayList();
            Assert.True(header.ReadSplineFWFrame(file, 5, 5, frame));
            Assert.Equal(2, frame.Count);
            Assert.Equal(60, ((RowIsoProfile)frame[1]).PointXYZ.X);
            short[] shorts = new short[40];
            Header5Axis.CopyRecordsFWFrameToShortArray(frame, shorts);
            byte[] bytes = new byte[80];
            Buffer.BlockCopy(shorts, 0, bytes, 0, 80);
            Assert.Equal(50, BitConverter.ToDouble(bytes, 0));
            Assert.False(header.ReadSplineFWFrame(file, 7, 5, frame));

            File.WriteAllText(file, "not a spline");
            Assert.False(new Header5Axis().ReadHeader(file));
        }

        [Fact]
        public void IsoProfileGivesCutterCentresAndExtents()
        {
            string file = Path.Combine(_dir, "p.iso");
            File.WriteAllText(file, "(DIM 500 300 20)\nT12 F3000\nG0 X0 Y0 Z10\nG1 Z-5 A30\nX100 Y50 ; cut\nM30\n");
            Create5AxCurve curve = new Create5AxCurve();
            ArrayList centres;
            Assert.True(curve.GetMxCenterFromFile(file, out centres));
            Assert.Equal(3, centres.Count);
            Assert.Equal(12, curve.ToolID);
            Assert.Equal(3000f, curve.VelInterp);
            Assert.False(curve.AsseAFermo);
            Assert.True(curve.AsseBFermo);
            Assert.Equal(-5, curve.IngombriCentriFresa.minZ);
            Assert.Equal(100, curve.IngombriCentriFresa.maxX);
            Assert.True(curve.StructIso.PieceDimensionsSet);
            Assert.Equal(300, curve.StructIso.PieceDim.Y);
            Assert.False(curve.GetMxCenterFromFile(Path.Combine(_dir, "none.iso"), out centres));
        }
    }
}
