using System.Collections;
using System.Collections.Generic;
using System.IO;
using RalneVo.Elaborator.v2;
using Xunit;

namespace Suite.Tests.WSC
{
    using RalneVo.WSC.v2;

    /// <summary>
    /// The laser projection: the dongle's laser bit is off here, so the list manager runs with the
    /// laser disabled; the conversion is tried behind that check, as the converter is handed a piece.
    /// </summary>
    public class LaserTests
    {
        private static void HpglJob()
        {
            using (CncBoard board = new CncBoard(true))
            {
                WscDomain.Set("laser", board.laserEnable);
                LaserSettings laser = new LaserSettings();
                laser.EnablePersonalizedPath = true;
                laser.PersonalizedPath = WscDomain.Dir;
                laser.EnablePersonalizedName = true;
                laser.PersonalizedName = "piece.hp";
                laser.Xscale = 1;
                laser.YScale = 1;
                laser.EnableDrawPanel = true;
                laser.EnableDrawSuckers = false;
                List<RecMxPezzoOut> piece = new List<RecMxPezzoOut>
                {
                    new RecMxPezzoOut { CodOp = 1, qX = 600, qY = 400, qZ = 18, Linea = 1 },
                    new RecMxPezzoOut { CodOp = 32000 },
                };
                HpglConverter converter = new HpglConverter(board, board.parTech, null, new Hashtable());
                WscDomain.Set("done", converter.ConvertMxPezzoToHpgl(piece, laser, new RalneVo.WorkBed.v2.BenchPosition()));
                WscDomain.Set("hpgl", File.ReadAllText(laser.LaserFile));
            }
        }

        [Fact]
        public void PanelIsConvertedToHpglWithTheLaserOffInNoHardKeyMode()
        {
            WscDomain.Run(HpglJob, d =>
            {
                Assert.False((bool)d.GetData("laser"));
                Assert.True((bool)d.GetData("done"));
                string hpgl = (string)d.GetData("hpgl");
                Assert.Contains("SP1;", hpgl);
                Assert.Contains("PD 600", hpgl);
                Assert.Contains("-400", hpgl);
            });
        }
    }
}
