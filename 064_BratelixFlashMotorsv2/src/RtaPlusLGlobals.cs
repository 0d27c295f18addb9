/*
 * Builds the text commands sent to motion controllers and converts between position units, step
 * counts and step frequencies, all driven by MainModule.MainParameters. An address below
 * MainModule.SARails + MainModule.TRRails is a cups axis with its own entry in CupsResolution. An
 * address equal to that sum is the left-hand rail and any higher address is the right-hand rail;
 * both use ResolutionRails. Every command starts with the address zero-padded to two digits, and
 * the "WN," builders add a memory address, a code, fields, and either the next memory address or
 * "000". GetHZByFeed must run before GetAccDecCode and the relative step count, because it sets
 * the "x1"/"x4" multiplier that both consume.
 */
#pragma warning disable CS1591

using Microsoft.VisualBasic;
using System;
using System.Windows.Forms;
using static Microsoft.VisualBasic.CompilerServices.Operators;
using static Microsoft.VisualBasic.Conversion;
using static Microsoft.VisualBasic.Strings;

namespace Bratelix.FlashMotors.v2
{
    internal static partial class RtaPlusLGlobals
    {
        /// <summary>
        /// Divisor that GetHZByFeed applies to a cups frequency over 24000 when it switches to
        /// "x4".
        /// </summary>
        private const int T1 = 4;

        /// <summary>
        /// Example: Address 7 and ResType 1 give "07RF,1\r"; ResType is written unpadded.
        /// </summary>
        public static string GetResetAllarmCommand(int Address, int ResType)
        {
            // Pads only up to two characters, so address 5 becomes "05", while 123 stays "123" and
            // -5 stays "-5".
            var ReturnCommand = Address.ToString().Trim();

            while (Len(ReturnCommand) < 2)
                ReturnCommand = "0" + ReturnCommand;

            ReturnCommand = ReturnCommand + "RF," + ResType.ToString().Trim() + "\r";
            return ReturnCommand;
        }

        /// <summary>
        /// Builds a query of the form "aaQA\r", for example "05QA\r"; the matching reply is
        /// converted by GetAbsolutePositionValue.
        /// </summary>
        public static string GetAbsolutePositionCommand(int Address)
        {
            var ReturnCommand = Address.ToString().Trim();

            while (Len(ReturnCommand) < 2)
                ReturnCommand = "0" + ReturnCommand;

            ReturnCommand = ReturnCommand + "QA\r";
            return ReturnCommand;
        }

        public static string GetServoStatusErrorCommand(int Address)
        {
            var ReturnCommand = Address.ToString().Trim();

            while (Len(ReturnCommand) < 2)
                ReturnCommand = "0" + ReturnCommand;

            ReturnCommand = ReturnCommand + "QE\r";
            return ReturnCommand;
        }

        public static string GetServoErrorStatusCommand(int Address)
        {
            var ReturnCommand = Address.ToString().Trim();

            while (Len(ReturnCommand) < 2)
                ReturnCommand = "0" + ReturnCommand;

            ReturnCommand = ReturnCommand + "QO,OS\r";
            return ReturnCommand;
        }

        public static string GetServoStatusFaultCommand(int Address)
        {
            var ReturnCommand = Address.ToString().Trim();

            while (Len(ReturnCommand) < 2)
                ReturnCommand = "0" + ReturnCommand;

            ReturnCommand = ReturnCommand + "QO,FA\r";
            return ReturnCommand;
        }

        public static string GetServoStatusInsegCommand(int Address)
        {
            var ReturnCommand = Address.ToString().Trim();

            while (Len(ReturnCommand) < 2)
                ReturnCommand = "0" + ReturnCommand;

            ReturnCommand = ReturnCommand + "QO,OS\r";
            return ReturnCommand;
        }

        /// <summary>
        /// Val reads the leading number of the reply and ignores trailing text, so "+1250" with a
        /// cups resolution of 100 gives 12.5 position units; the address decides which resolution
        /// divides it, as in GetStepNumberOnPosition.
        /// </summary>
        public static double GetAbsolutePositionValue(int Address, string Value)
        {
            var ReturnValue = Val(Value);

            if (Address < MainModule.SARails + MainModule.TRRails)
                return ReturnValue / MainModule.MainParameters.CupsResolution[Address];
            else
                return ReturnValue / MainModule.MainParameters.ResolutionRails;
        }

        /// <summary>
        /// Example with SARails + TRRails = 6: addresses 0 to 5 share CupsNegativeLimit, 6 uses the
        /// left-hand rail limit, and 7 or higher uses the right-hand one; AxePositiveLimit splits
        /// addresses the same way.
        /// </summary>
        public static double AxeNegativeLimit(int AddSlave)
        {
            if (AddSlave < MainModule.SARails + MainModule.TRRails)
                return MainModule.MainParameters.CupsNegativeLimit;
            else if (AddSlave == MainModule.SARails + MainModule.TRRails)
                return MainModule.MainParameters.RailNegativeLimitLh;
            else
                return MainModule.MainParameters.RailNegativeLimitRh;
        }

        public static double AxePositiveLimit(int AddSlave)
        {
            if (AddSlave < MainModule.SARails + MainModule.TRRails)
                return MainModule.MainParameters.CupsPositiveLimit;
            else if (AddSlave == MainModule.SARails + MainModule.TRRails)
                return MainModule.MainParameters.RailPositiveLimitLh;
            else
                return MainModule.MainParameters.RailPositiveLimitRh;
        }

        /// <summary>
        /// Returns an empty string with LimitError set to true when an absolute move, checked
        /// against the axis limits, falls outside them. Otherwise it returns
        /// "aaWN,mem,code,speed...,steps,mult,next\r", where code 31 carries a three-digit
        /// frequency/100 plus a two-digit acceleration code and code 21 carries a four-digit
        /// frequency.
        /// </summary>
        public static string GetMotionCommand(int Address, double Feed, double Position, int MemoryAddress,
                                              bool GoToNext, bool NoLimits, ref bool LimitError, bool Relative)
        {
            string ReturnCommand;
            string Part;
            int Hz;
            var Moltiplicatore = "";
            // Cleared on entry so a caller that reuses its flag never sees a stale error from an
            // earlier call.
            LimitError = false;

            // Relative moves and calls with NoLimits skip the check, because the limits apply to
            // absolute positions only.
            if (Relative == false && NoLimits == false)
            {
                if (Position > AxePositiveLimit(Address) | Position < AxeNegativeLimit(Address))
                {
                    LimitError = true;
                    return "";
                }
            }

            Part = Address.ToString().Trim();

            while (Len(Part) < 2)
                Part = "0" + Part;

            ReturnCommand = Part + "WN,";

            // Also sets Moltiplicatore, which later selects the acceleration scaling, the step
            // scaling and the text written near the end of the command.
            Hz = GetHZByFeed(Address, Feed, ref Moltiplicatore);

            // Example: Hz 8333 rounds to 83 and is written "083", followed by the acceleration
            // code; Hz 1666 takes the other branch and is written "1666". Part holds the
            // acceleration or frequency field until the shared append below.
            if (Hz >= 3000)
            {
                ReturnCommand = ReturnCommand + MemoryAddress.ToString().Trim() + ",31,";
                // The rounding happens in double; the checked cast throws OverflowException only
                // if the value leaves int range.
                Hz = checked((int)Math.Round(Hz / 100.0));

                Part = Hz.ToString().Trim();

                while (Len(Part) < 3)
                    Part = "0" + Part;

                ReturnCommand = ReturnCommand + Part + ",";

                if (Address < MainModule.SARails + MainModule.TRRails)
                    Part = GetAccDecCode(checked((int)Math.Round(MainModule.MainParameters.AccCups)), Moltiplicatore).ToString().Trim();
                else
                    Part = GetAccDecCode(checked((int)Math.Round(MainModule.MainParameters.AccRail)), Moltiplicatore).ToString().Trim();

                while (Len(Part) < 2)
                    Part = "0" + Part;
            }
            else
            {
                ReturnCommand = ReturnCommand + MemoryAddress.ToString().Trim() + ",21,";
                Part = Hz.ToString().Trim();

                while (Len(Part) < 4)
                    Part = "0" + Part;
            }

            ReturnCommand = ReturnCommand + Part + ",";

            Part = GetStepNumberOnPosition(Address, Position);

            // With "x4", a relative distance is quartered before it becomes steps; absolute
            // positions are never scaled.
            if (Relative && Moltiplicatore == "x4")
                Part = GetStepNumberOnPosition(Address, Position, true);

            ReturnCommand = ReturnCommand + Part + ",";

            // "000" replaces the next memory address when the line does not chain to MemoryAddress
            // + 1.
            if (GoToNext == false)
                ReturnCommand = ReturnCommand + Moltiplicatore + ",000\r";
            else
                ReturnCommand = ReturnCommand + Moltiplicatore + "," + (MemoryAddress + 1).ToString().Trim() + "\r";

            return ReturnCommand;
        }

        /// <summary>
        /// Builds the same line as GetMotionCommand but with codes 32 and 22. Direction is inserted
        /// verbatim where the step count would go, and no limit check is made.
        /// </summary>
        public static string GetJogMotionCommand(int Address, double Feed, string Direction, int MemoryAddress, bool GoToNext)
        {
            string ReturnCommand;
            string Part;
            int Hz;
            var Moltiplicatore = "";

            Part = Address.ToString().Trim();

            while (Len(Part) < 2)
                Part = "0" + Part;

            ReturnCommand = Part + "WN,";

            Hz = GetHZByFeed(Address, Feed, ref Moltiplicatore);

            if (Hz > 24000)
                Hz = 24000;

            if (Hz >= 3000)
            {
                ReturnCommand = ReturnCommand + MemoryAddress.ToString().Trim() + ",32,";
                // Int truncates where GetMotionCommand rounds, so Hz 8399 gives "083" here but
                // "084" there.
                Part = Int(Hz / 100.0).ToString().Trim();

                while (Len(Part) < 3)
                    Part = "0" + Part;

                ReturnCommand = ReturnCommand + Part + ",";

                if (Address < MainModule.SARails + MainModule.TRRails)
                    Part = GetAccDecCode(checked((int)Math.Round(MainModule.MainParameters.AccCups)), Moltiplicatore).ToString().Trim();
                else
                    Part = GetAccDecCode(checked((int)Math.Round(MainModule.MainParameters.AccRail)), Moltiplicatore).ToString().Trim();

                while (Len(Part) < 2)
                    Part = "0" + Part;

                // The acceleration code is appended inside this branch, so the low-frequency
                // branch writes only the four-digit frequency.
                ReturnCommand = ReturnCommand + Part + ",";
            }
            else
            {
                // Keeps the low-frequency field at least 1, so it is never written as "0000".
                if (Hz < 1)
                    Hz = 1;

                if (Hz > 4800)
                    Hz = 4800;

                ReturnCommand = ReturnCommand + MemoryAddress.ToString().Trim() + ",22,";
                Part = Hz.ToString().Trim();

                while (Len(Part) < 4)
                    Part = "0" + Part;

                ReturnCommand = ReturnCommand + Part + ",";
            }

            // Example: address 3, memory 10, Hz 1666, Direction "+", "x1" and no chaining give
            // "03WN,10,22,1666,+,x1,000\r".
            ReturnCommand = ReturnCommand + Direction + ",";

            if (GoToNext == false)
                ReturnCommand = ReturnCommand + Moltiplicatore + ",000\r";
            else
                ReturnCommand = ReturnCommand + Moltiplicatore + "," + (MemoryAddress + 1).ToString().Trim() + "\r";

            return ReturnCommand;
        }

        /// <summary>
        /// Example: address 2 and memory 40 give "02WN,40,00,000\r".
        /// </summary>
        public static string GetNullCommand(int Address, int MemoryAddress)
        {
            string ReturnCommand;

            ReturnCommand = Address.ToString().Trim();

            while (Len(ReturnCommand) < 2)
                ReturnCommand = "0" + ReturnCommand;

            ReturnCommand = ReturnCommand + "WN,";
            ReturnCommand = ReturnCommand + MemoryAddress.ToString().Trim() + ",00,000\r";
            return ReturnCommand;
        }

        /// <summary>
        /// OutputName is inserted unchanged. State becomes "1" or "0", followed by MemoryAddress +
        /// 1 when chaining, or "000" otherwise.
        /// </summary>
        public static string GetOutputStateCommand(int Address, string OutputName, bool State, int MemoryAddress, bool GoToNext)
        {
            string ReturnCommand;

            ReturnCommand = Address.ToString().Trim();

            while (Len(ReturnCommand) < 2)
                ReturnCommand = "0" + ReturnCommand;

            ReturnCommand = ReturnCommand + "WN,";
            ReturnCommand = ReturnCommand + MemoryAddress.ToString().Trim() + ",58,";
            ReturnCommand = ReturnCommand + OutputName + ",";

            if (GoToNext)
            {
                if (State)
                    ReturnCommand = ReturnCommand + "1," + (MemoryAddress + 1).ToString().Trim() + "\r";
                else
                    ReturnCommand = ReturnCommand + "0," + (MemoryAddress + 1).ToString().Trim() + "\r";
            }
            else
            {
                if (State)
                    ReturnCommand = ReturnCommand + "1,000\r";
                else
                    ReturnCommand = ReturnCommand + "0,000\r";
            }
            return ReturnCommand;
        }

        /// <summary>
        /// The flag here has the opposite sense to GoToNext: StopProgram true writes "000", and
        /// false writes MemoryAddress + 1 after the milliseconds.
        /// </summary>
        public static string GetPauseCommand(int Address, long Millisec, int MemoryAddress, bool StopProgram)
        {
            string ReturnCommand;

            ReturnCommand = Address.ToString().Trim();

            while (Len(ReturnCommand) < 2)
                ReturnCommand = "0" + ReturnCommand;

            ReturnCommand = ReturnCommand + "WN,";
            ReturnCommand = ReturnCommand + MemoryAddress.ToString().Trim() + ",65,";


            if (StopProgram == false)
                ReturnCommand = ReturnCommand + Millisec.ToString().Trim() + "," + (MemoryAddress + 1).ToString().Trim() + "\r";
            else
                ReturnCommand = ReturnCommand + Millisec.ToString().Trim() + ",000\r";
            return ReturnCommand;
        }

        /// <summary>
        /// Writes a fixed memory address 228 and code 03. It then adds the fast frequency in
        /// thousands clamped to 3..24, the acceleration code, a sign from the axis's
        /// PositiveSetPoint flag, and the slow frequency in hundreds.
        /// </summary>
        public static string GetSetPointMotionCommand(int Address, double FeedFast, double FeedSlow)
        {
            string ReturnCommand;
            string Part;
            int Hz;
            string Moltiplicatore = "";

            Part = Address.ToString().Trim();

            while (Len(Part) < 2)
                Part = "0" + Part;

            ReturnCommand = Part + "WN,228,03,";
            // Example: a fast feed giving 8333 Hz becomes 8 and is written "08". A result under
            // 3000 Hz rounds to at most 3 and is raised to 3.
            Hz = checked((int)Math.Round(GetHZByFeed(Address, FeedFast, ref Moltiplicatore) / 1000.0));

            if (Hz < 3)
                Hz = 3;

            if (Hz > 24)
                Hz = 24;

            Part = Hz.ToString().Trim();

            while (Len(Part) < 2)
                Part = "0" + Part;

            ReturnCommand = ReturnCommand + Part + ",";

            // Uses the multiplier set by the fast-feed call, because the slow-feed call below
            // overwrites Moltiplicatore only after this point.
            if (Address < MainModule.SARails + MainModule.TRRails)
                Part = GetAccDecCode(checked((int)Math.Round(MainModule.MainParameters.AccCups)), Moltiplicatore).ToString().Trim();
            else
                Part = GetAccDecCode(checked((int)Math.Round(MainModule.MainParameters.AccRail)), Moltiplicatore).ToString().Trim();

            while (Len(Part) < 2)
                Part = "0" + Part;

            ReturnCommand = ReturnCommand + Part + ",";

            if (Address < MainModule.SARails + MainModule.TRRails)
            {
                if (MainModule.MainParameters.PositiveSetPointCups)
                    ReturnCommand = ReturnCommand + "+" + ",";
                else
                    ReturnCommand = ReturnCommand + "-" + ",";
            }
            else if (Address == MainModule.SARails + MainModule.TRRails)
            {
                if (MainModule.MainParameters.PositiveSetPointRailLh)
                    ReturnCommand = ReturnCommand + "+" + ",";
                else
                    ReturnCommand = ReturnCommand + "-" + ",";
            }
            else
            {
                if (MainModule.MainParameters.PositiveSetPointRailRh)
                    ReturnCommand = ReturnCommand + "+" + ",";
                else
                    ReturnCommand = ReturnCommand + "-" + ",";
            }

            // Padding only adds digits, so a slow frequency of 10000 Hz or more yields three
            // digits, for example "100".
            Hz = checked((int)Math.Round(GetHZByFeed(Address, FeedSlow, ref Moltiplicatore) / 100.0));
            Part = Hz.ToString().Trim();

            while (Len(Part) < 2)
                Part = "0" + Part;

            ReturnCommand = ReturnCommand + Part + ",000\r";
            return ReturnCommand;
        }

        /// <summary>
        /// Example: address 2, input 3, value 1 and memory 40 give "02WN,40,63,I3,1,41,40\r". The
        /// line carries both the next address and its own address.
        /// </summary>
        public static string GetInputWaitFunction(int Address, int InputNumber, int InputValue, int MemoryAddress)
        {
            string ReturnCommand;
            string Command;

            Command = Address.ToString().Trim();

            while (Len(Command) < 2)
                Command = "0" + Command;

            Command = Command + "WN,";
            Command = Command + MemoryAddress.ToString().Trim() + ",63,";
            Command = Command + "I" + InputNumber.ToString().Trim() + ",";
            Command = Command + InputValue.ToString().Trim() + ",";
            Command = Command + (MemoryAddress + 1).ToString().Trim() + ",";
            Command = Command + MemoryAddress.ToString().Trim() + "\r";
            ReturnCommand = Command;
            return ReturnCommand;
        }

        /// <summary>
        /// Converts a feed into a frequency clamped to 1..24000. For both axis kinds the factor
        /// works out to 1440 / resolution, since 24000/3200*60*3200/1000 and 24000/800*60*800/1000
        /// are both 1440. For a cups axis, an excess over 24000 switches Moltiplicatore to "x4" and
        /// divides by T1; a rail is simply capped.
        /// </summary>
        public static int GetHZByFeed(int Address, double Feed, ref string Moltiplicatore)
        {
            int ReturnValue;
            double T, FTimer, Step;
            bool T2 = false;
            // Reset on every call, so the caller's earlier value never carries over.
            Moltiplicatore = "x1";

            if (Address < MainModule.SARails + MainModule.TRRails)
            {
                T2 = true;

                FTimer = 3200;
                T = 24000 / FTimer * 60;

                Step = 1 / MainModule.MainParameters.CupsResolution[Address];
            }
            else
            {
                FTimer = 800;
                T = 24000 / FTimer * 60;
                Step = 1 / MainModule.MainParameters.ResolutionRails;
            }

            var Factor = Step * T * FTimer / 1000;
            // Example: resolution 100 gives factor 14.4, and feed 20 gives Int(33333.3) = 33333.
            // Int floors, so a negative feed goes below 1 and is raised to 1.
            ReturnValue = checked((int)Math.Round(Int(24000 * Feed / Factor)));

            if (ReturnValue < 1)
                ReturnValue = 1;

            if (ReturnValue > 24000)
            {
                if (T2)
                {
                    Moltiplicatore = "x4";

                    // Example: 33333 / 4 rounds to 8333. A value still over 24000 after dividing
                    // is capped there.
                    ReturnValue = checked((int)Math.Round(ReturnValue / (double)T1));

                    if (ReturnValue > 24000)
                        ReturnValue = 24000;
                }
                else
                {
                    ReturnValue = 24000;
                }
            }

            return ReturnValue;
        }

        /// <summary>
        /// Rounds Position times the axis resolution to a long with Math.Round's default to-even
        /// rule. A "+" is added for zero and positive counts: 12.5 at resolution 100 gives "+1250",
        /// and -0.004 gives "+0".
        /// </summary>
        public static string GetStepNumberOnPosition(int Address, double Position, bool X4_Relative = false)
        {
            string ReturnCommand;
            long StepValue;

            // Set only for relative moves in "x4" mode, so the quartered step count matches the
            // quartered frequency.
            if (X4_Relative)
                Position = Position / 4.0;

            if (Address < MainModule.SARails + MainModule.TRRails)
                StepValue = checked((long)Math.Round(Position * MainModule.MainParameters.CupsResolution[Address]));
            else
                StepValue = checked((long)Math.Round(Position * MainModule.MainParameters.ResolutionRails));

            if (StepValue < 0)
                ReturnCommand = StepValue.ToString().Trim();
            else
                ReturnCommand = "+" + StepValue.ToString().Trim();

            return ReturnCommand;
        }

        /// <summary>
        /// LCase makes "X4" match too, and the time is multiplied by 4 in that mode. The first
        /// bound at or above the value picks a code from 10 to 42. Example: 50 gives 23, and with
        /// "x4" 200 gives 34.
        /// </summary>
        public static int GetAccDecCode(int Millis, string X4Enabled)
        {
            int switchValue;

            if (LCase(X4Enabled) == "x4")
                Millis = Millis * 4;

            switchValue = Millis;

            // Zero and negative times also fall into this first bound, and anything above 960
            // returns 42.
            if (switchValue <= 16) return 10;
            if (switchValue <= 18) return 11;
            if (switchValue <= 20) return 12;
            if (switchValue <= 22) return 13;
            if (switchValue <= 24) return 14;
            if (switchValue <= 27) return 15;
            if (switchValue <= 30) return 16;
            if (switchValue <= 32) return 17;
            if (switchValue <= 34) return 18;
            if (switchValue <= 37) return 19;
            if (switchValue <= 40) return 20;
            if (switchValue <= 44) return 21;
            if (switchValue <= 48) return 22;
            if (switchValue <= 53) return 23;
            if (switchValue <= 60) return 24;
            if (switchValue <= 68) return 25;
            if (switchValue <= 80) return 26;
            if (switchValue <= 87) return 27;
            if (switchValue <= 96) return 28;
            if (switchValue <= 107) return 29;
            if (switchValue <= 120) return 30;
            if (switchValue <= 137) return 31;
            if (switchValue <= 160) return 32;
            if (switchValue <= 192) return 33;
            if (switchValue <= 206) return 34;
            if (switchValue <= 240) return 35;
            if (switchValue <= 288) return 36;
            if (switchValue <= 320) return 37;
            if (switchValue <= 360) return 38;
            if (switchValue <= 480) return 39;
            if (switchValue <= 720) return 40;
            if (switchValue <= 960) return 41;
            return 42;
        }
    }
}
#pragma warning restore CS1591
