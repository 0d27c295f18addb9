using System;
using RalneVo.CadPiece.v2;
using Xunit;

namespace Suite.Tests.TaltaNo
{
    /// <summary>035 J5: a line and a centre arc drawn from their ribbon commands, each point typed in the drawing's
    /// point entry as its panel hands it on (ctrlDraw.OnCloseXY: "X10 Y20 "; an empty entry ends the command).</summary>
    [Collection("TaltaNo")]
    public class DrawTests
    {
        readonly TaltaNoApp app;
        public DrawTests(TaltaNoApp app) { this.app = app; }

        CadPezzo Piece => (CadPezzo)TaltaNoApp.Get(TaltaNoApp.CommonSet, "mCadPiece");

        string Par(int id)
        {
            var par = new PieceOnePar { Id = id };
            app.Do(() => { Piece.GetParLav(ref par); });
            return par.stData.Trim();
        }

        short ActualCode => (short)TaltaNoApp.Get(TaltaNoApp.Get(TaltaNoApp.CommonSet, "stcActualLine"), "nCode");

        [Fact]
        public void ALineIsDrawnFromItsTwoTypedPoints()
        {
            app.NewProgram(true);
            Assert.True(app.Draw("idDrawLine", "X10 Y20 ", "X100 Y20 ", ""));

            Assert.Equal(1, (int)TaltaNoApp.Get(TaltaNoApp.CommonSet, "nLavActFace"));
            Assert.Equal(2201, ActualCode);
            Assert.Equal(new[] { "10", "20", "100", "20" }, new[] { Par(8121), Par(8122), Par(1), Par(2) });
        }

        [Fact]
        public void ALineOfNoLengthIsAskedAgainAndNothingIsInserted()
        {
            app.NewProgram(true);
            // the second point repeats the first: the step goes back and asks for it again
            Assert.True(app.Draw("idDrawLine", "X10 Y20 ", "X10 Y20 ", ""));
            Assert.Equal(0, (int)TaltaNoApp.Get(TaltaNoApp.CommonSet, "nLavActFace"));
        }

        [Fact]
        public void ACentreArcIsDrawnFromItsCentreStartAndAngles()
        {
            app.NewProgram(true);
            // centre, start point (the radius), start angle, end angle
            Assert.True(app.Draw("idDrawArc", "X0 Y0 ", "X50 Y0 ", "X0 ", "X90 ", ""));

            Assert.Equal(1, (int)TaltaNoApp.Get(TaltaNoApp.CommonSet, "nLavActFace"));
            Assert.Equal(2101, ActualCode);
            Assert.Equal(new[] { "50", "0", "0", "50" }, new[] { Par(8121), Par(8122), Par(1), Par(2) });
        }
    }
}
