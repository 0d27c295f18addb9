using System;
using Microsoft.VisualBasic.CompilerServices;
using Bratelix.Algoritmic.v2;

namespace Bratelix.FlashMotors.v2
{
    internal sealed partial class MainModule
    {
        /// <summary>
        /// Angle in degrees between the sides a and b of a triangle whose third side is c (law of cosines).
        /// </summary>
        public static double Ric_Angolo(double a, double b, double c)
        {
            if (a == 0 || b == 0)
            {
                return 0;
            }
            return ACS((a * a + b * b - c * c) / (2.0d * a * b));
        }

        /// <summary>
        /// After a positioning pass: the axes reached their targets, so the old plan takes the new
        /// positions of the moved pods and rails, and the locked devices are released.
        /// </summary>
        internal static void Sblocco(ref MatriciPiano MxPlains)
        {
            IpcDispMasks Dispositivi = new IpcDispMasks();
            bool pods = false;
            bool rails = false;
            for (int I = 0; I <= MainModule.MxRTABusCommand.Count - 1; I++)
            {
                RTABusCommand cmd = MainModule.MxRTABusCommand[I];
                if (!cmd.Done)
                {
                    continue;
                }
                if (cmd.IsPod)
                {
                    int rail = cmd.SlaveAddr;
                    int pod = (int)(cmd.IdVent - 1 - MainModule.MaskPodsCount * rail);
                    MxPlains.OldPlain[rail][pod] = MxPlains.NewPlain[rail].YPodPosition[pod];
                    Dispositivi[cmd.IdVent] = false;
                    pods = true;
                }
                else
                {
                    MxPlains.OldPlain[cmd.nTrav - 1].XRailPosition = MxPlains.NewPlain[cmd.nTrav - 1].XRailPosition;
                    Dispositivi.set_EVSBLT(cmd.nTrav, false);
                    Dispositivi.set_EVBLTC(cmd.nTrav, false);
                    rails = true;
                }
            }
            if (pods)
            {
                MainModule.MotionCommand(8, Dispositivi);
            }
            if (rails)
            {
                MainModule.MotionCommand(10, Dispositivi);
                MainModule.Sleep(100);
                MainModule.MotionCommand(11, Dispositivi);
            }
        }

        /// <summary>
        /// Sends the software limits to every drive: cup carriages take the cups' limits, the rails of
        /// the first semi-area the left-hand ones and those of the second the right-hand ones.
        /// </summary>
        public static void SetFinecorsaSoftware()
        {
            if (MainModule.mRTAObj is null || MainModule.MainParameters.SerialSimulation)
            {
                return;
            }
            int cups = MainModule.SARails + MainModule.TRRails;
            for (int a = 0; a <= cups + MainModule.NUMSEMIAREE - 1; a++)
            {
                double neg, pos;
                if (a < cups)
                {
                    neg = MainModule.MainParameters.CupsNegativeLimit;
                    pos = MainModule.MainParameters.CupsPositiveLimit;
                }
                else if (a == cups)
                {
                    neg = MainModule.MainParameters.RailNegativeLimitLh;
                    pos = MainModule.MainParameters.RailPositiveLimitLh;
                }
                else
                {
                    neg = MainModule.MainParameters.RailNegativeLimitRh;
                    pos = MainModule.MainParameters.RailPositiveLimitRh;
                }
                NewLateBinding.LateCall(MainModule.mRTAObj, null, "SetAxeLimits", new object[] { a, neg, pos }, null, null, null, true);
            }
        }
    }
}
