using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using RalneVo.CadPiece.v2;
using Xunit;

namespace Suite.Tests.TaltaNo
{
    /// <summary>035 J5: a line drawn (idDrawLine). The works database holds the line work 2201, but the works
    /// model types the codes 2201..2240 itself (CadWModel.Validate) as a kind other than the line kind the draw
    /// command checks, so the command stops at its works check before any point is asked.</summary>
    [Collection("TaltaNo")]
    public class DrawTests
    {
        readonly TaltaNoApp app;
        public DrawTests(TaltaNoApp app) { this.app = app; }

        CadPezzo Piece => (CadPezzo)TaltaNoApp.Get(TaltaNoApp.CommonSet, "mCadPiece");


        [Fact]
        public void TheLineCommandStopsAtTheWorksCheckWithARefusal()
        {
            app.NewProgram(true);
            var shown = new List<string>();
            app.Answer = f => { shown.AddRange(TaltaNoApp.Texts(f)); return false; };
            try
            {
                var draw = System.Threading.Tasks.Task.Run(() => app.Command("idDrawLine"));
                // should the command ask for a point, an empty entry (the panel's Esc) ends it
                if (!draw.Wait(10000))
                    app.Do(() => TaltaNoApp.Call(TaltaNoApp.Get(app.Main, "cntDraw"), "OnCloseXY", string.Empty, false));
                Assert.True(draw.Wait(10000));
            }
            finally { app.Answer = null; }

            Assert.NotEmpty(shown);                       // the refusal (message 175, its text hidden in demo files)
            Assert.False((bool)TaltaNoApp.Get(TaltaNoApp.CommonSet, "mbApprendiQuotaXY"));   // no point asked
            Assert.Equal(0, (int)TaltaNoApp.Get(TaltaNoApp.CommonSet, "nLavActFace"));
        }
    }
}
