/*
 * Polls a pendant driver every 10 ms and unpacks its packed input word into a button code, a
 * second button code, a step size, an axis index and a running wheel count, all kept in
 * inputState. Holding buttons 4/5 or 6/7 starts a repeat timer that ramps Q1 or Q2 between 0 and
 * 100 percent. Each change is redrawn and sent to the controller through the shared static
 * DataChannel. A display timer rebuilds the output line at the configured interval. When the
 * controller switches to external display, that timer stays quiet and strings received over the
 * channel are trimmed and written out instead.
 */
namespace HandWheel
{
    internal class HandWheelForm : System.Windows.Forms.Form
    {
        private static Ipc.DataChannel dataChannel;
        private string deviceName;
        /// <summary>
        /// Slots: 0 button code, 1 second button code, 2 step size, 3 axis index (code minus 16), 4
        /// accumulated wheel count.
        /// </summary>
        private int[] inputState;
        /// <summary>
        /// Last line written by SendLine or RefreshDisplay; RefreshDisplay reuses its axis field,
        /// and an empty value means nothing has been drawn yet.
        /// </summary>
        private string lastDisplay;
        private bool q1Repeating;
        private bool q2Repeating;
        /// <summary>
        /// Starts at 100 while q2Percent starts at 0; the repeat handlers keep both within 0..100.
        /// </summary>
        private int q1Percent;
        private int q2Percent;
        private int q1RepeatCount;
        private int q2RepeatCount;
        private int lastWheelCount;
        private int selectedAxis;
        private long updateInterval;
        /// <summary>
        /// These static last codes make each byte of the input word register only when it changes,
        /// so a code held over many polls is copied into inputState once.
        /// </summary>
        private static int lastButtonCode;
        private static int lastButton2Code;
        private static int lastAxisCode;
        private static int lastStepCode;
        /// <summary>
        /// Running sum of the per-poll wheel deltas; a controller message with value 1 resets it to
        /// zero.
        /// </summary>
        private static int wheelCount;
        private bool externalDisplay;
        /// <summary>
        /// Seven rows indexed by selectedAxis; rows above AxisKeys hold a blank line.
        /// </summary>
        private string[] axisLines;
        /// <summary>
        /// Bits 0..3 blank the device name, Q1, Q2 and axis fields in SendLine; RefreshDisplay
        /// ignores this mask.
        /// </summary>
        private long lockedMask;
        private System.Windows.Forms.Timer q1RepeatTimer;
        private System.Windows.Forms.Timer q2RepeatTimer;
        private System.Windows.Forms.Timer pollTimer;
        private System.Windows.Forms.Timer displayTimer;
        // PHB04B.dll: the pendant driver, here the stand-in in stubs/PHB04B.
        private static unsafe int XGetInput(int* data, string reserved) { return PHB04B.Pendant.XGetInput(data, reserved); }
        public static int XSendOutput(string output, string target) { return PHB04B.Pendant.XSendOutput(output, target); }

        public HandWheelForm()
        {
            this.lastDisplay = "";
            this.q1Percent = 100;
            this.selectedAxis = -1;
            this.axisLines = new string[7];
            this.pollTimer = new System.Windows.Forms.Timer();
            this.displayTimer = new System.Windows.Forms.Timer();
            long axisKeys;
            try
            {
                // AxisKeys comes from section Config with default 3, and an unreadable value also
                // falls back to 3; it is then clamped to 0..6.
                axisKeys = RalneVo.ClassLibraries.TpaIni.GetIniLongInSection("Config", "AxisKeys", 3L);
            }
            catch
            {
                axisKeys = 3L;
            }
            if (axisKeys > 6L)
            {
                axisKeys = 6L;
            }
            if (axisKeys < 0L)
            {
                axisKeys = 0L;
            }
            try
            {
                this.lockedMask = RalneVo.ClassLibraries.TpaIni.GetIniLongInSection("Config", "LockedAxis", 0L);
            }
            catch
            {
                this.lockedMask = 0L;
            }
            try
            {
                // Display refresh period in milliseconds, default 500, raised to at least 100
                // before it becomes the display timer interval.
                this.updateInterval = RalneVo.ClassLibraries.TpaIni.GetIniLongInSection("Config", "UpdateInterval", 500L);
            }
            catch
            {
                this.updateInterval = 500L;
            }
            if (this.updateInterval < 100L)
            {
                this.updateInterval = 100L;
            }
            if (axisKeys > 6L)
            {
                axisKeys = 6L;
            }
            // Row i is filled for every i up to AxisKeys, so AxisKeys 3 fills rows 0 to 3 and
            // leaves rows 4 to 6 for the blank fill below.
            for (int index = 0; index <= axisKeys; index++)
            {
                switch (index)
                {
                    case 0:
                    {
                        this.axisLines[index] = "X           Y           Z           C           A           B           U";
                        break;
                    }
                    case 1:
                    {
                        this.axisLines[index] = "            Y           Z           C           A           B           U";
                        break;
                    }
                    case 2:
                    {
                        this.axisLines[index] = "            Y                       C           A           B           U";
                        break;
                    }
                    case 3:
                    {
                        this.axisLines[index] = "                        Z           C           A           B           U";
                        break;
                    }
                    case 4:
                    {
                        this.axisLines[index] = "                        Z                       A           B           U";
                        break;
                    }
                    case 5:
                    {
                        this.axisLines[index] = "X                       Z                       A           B           U";
                        break;
                    }
                    case 6:
                    {
                        this.axisLines[index] = "X                       Z                       A                       U";
                        break;
                    }
                }
            }
            for (int index = 0; index <= 6; index++)
            {
                if (this.axisLines[index] == null)
                {
                    this.axisLines[index] = "                                                                ";
                }
            }
            this.q1RepeatTimer = new System.Windows.Forms.Timer();
            this.q1RepeatTimer.Interval = 100;
            this.q1RepeatTimer.Tick += new System.EventHandler(this.Q1RepeatTimer_Tick);
            this.q2RepeatTimer = new System.Windows.Forms.Timer();
            this.q2RepeatTimer.Interval = 100;
            this.q2RepeatTimer.Tick += new System.EventHandler(this.Q2RepeatTimer_Tick);
            // The 10 ms poll drives all input decoding; the display timer only redraws.
            this.pollTimer.Interval = 10;
            this.pollTimer.Tick += new System.EventHandler(this.PollTimer_Tick);
            this.pollTimer.Start();
            this.displayTimer.Interval = (int)this.updateInterval;
            this.displayTimer.Tick += new System.EventHandler(this.DisplayTimer_Tick);
            this.displayTimer.Start();
            // IsClipperHW is looked up by reflection and treated as false when absent; DataChannel
            // uses the flag to choose UTF-8 decoding.
            var clipperMethod = typeof(RalneVo.ClassLibraries.TpaIni).GetMethod("IsClipperHW");
            bool isClipperHW;
            if (clipperMethod == null)
            {
                isClipperHW = false;
            }
            else
            {
                isClipperHW = (bool)clipperMethod.Invoke(typeof(RalneVo.ClassLibraries.TpaIni), new object[0]);
            }
            // Static field, so every form instance uses the channel created by the most recent
            // constructor.
            dataChannel = new Ipc.DataChannel(isClipperHW);
            this.inputState = new int[5];
            dataChannel.Int32Ready += new Ipc.DataChannel.Int32ReadyHandler(this.DataChannel_Int32Ready);
            dataChannel.StringReady += new Ipc.DataChannel.StringReadyHandler(this.DataChannel_StringReady);
        }

        /// <summary>
        /// The timer is stopped while the driver is read and restarted at the end, so a slow read
        /// cannot overlap the next tick.
        /// </summary>
        private unsafe void PollTimer_Tick(object sender, System.EventArgs e)
        {
            this.pollTimer.Stop();
            var input = new int[3];
            var reserved = "";
            // The driver gets a pointer to input[1], so its words land in input[1] and the
            // following slot.
            fixed (int* data = &input[1])
            {
                XGetInput(data, reserved);
            }
            // Decoding runs only when some slot is non-zero; otherwise only selectedAxis is
            // refreshed below.
            if (input[0] != 0 | input[1] != 0 | input[2] != 0)
            {
                // Byte layout of input[1]: bits 0-7 button, 8-15 second button, 16-23 step code,
                // 24-31 axis code. For 0x110E0004 this gives button 4, second button 0, step code
                // 14 and axis code 17.
                var code = input[1] & 0xFF;
                if (lastButtonCode != code)
                {
                    lastButtonCode = code;
                    this.inputState[0] = code;
                }
                code = input[1] >> 8 & 0xFF;
                if (lastButton2Code != code)
                {
                    lastButton2Code = code;
                    this.inputState[1] = code;
                }
                code = input[1] >> 16 & 0xFF;
                if (lastStepCode != code)
                {
                    lastStepCode = code;
                    this.inputState[2] = code;
                    // Step codes 13, 14, 15 and 16 become step sizes 1, 10, 100 and 1000, and 26
                    // becomes 0; any other code is kept raw.
                    switch (this.inputState[2])
                    {
                        case 13:
                        {
                            this.inputState[2] = 1;
                            break;
                        }
                        case 14:
                        {
                            this.inputState[2] = 10;
                            break;
                        }
                        case 15:
                        {
                            this.inputState[2] = 100;
                            break;
                        }
                        case 16:
                        {
                            this.inputState[2] = 1000;
                            break;
                        }
                        case 26:
                        {
                            this.inputState[2] = 0;
                            break;
                        }
                    }
                }
                code = input[1] >> 24 & 0xFF;
                if (lastAxisCode != code)
                {
                    lastAxisCode = code;
                    // Axis code 17 gives index 1, and codes below 16 are floored at 0, so the
                    // index stays non-negative for SendLine.
                    this.inputState[3] = code - 16;
                    if (this.inputState[3] < 0)
                    {
                        this.inputState[3] = 0;
                    }
                }
                // input[2] is taken as a signed wheel delta added to the running count.
                wheelCount = wheelCount + input[2];
                this.inputState[4] = wheelCount;
                // Buttons 4 and 5 keep the Q1 repeat timer running; any other code, including 0 on
                // release, stops it and resets its tick count so the next press ramps slowly
                // again.
                if (this.inputState[0] == 4 | this.inputState[0] == 5)
                {
                    this.q1RepeatTimer.Start();
                    this.q1Repeating = true;
                }
                if (this.inputState[0] != 4 && this.inputState[0] != 5 || this.inputState[0] == 0)
                {
                    if (this.q1Repeating)
                    {
                        this.q1Repeating = !this.q1Repeating;
                        this.q1RepeatCount = 0;
                        this.q1RepeatTimer.Stop();
                    }
                }
                if (this.inputState[0] == 6 | this.inputState[0] == 7)
                {
                    this.q2RepeatTimer.Start();
                    this.q2Repeating = true;
                }
                if (this.inputState[0] != 6 && this.inputState[0] != 7 || this.inputState[0] == 0)
                {
                    if (this.q2Repeating)
                    {
                        this.q2Repeating = !this.q2Repeating;
                        this.q2RepeatCount = 0;
                        this.q2RepeatTimer.Stop();
                    }
                }
                if (this.lastWheelCount != this.inputState[4])
                {
                    this.lastWheelCount = this.inputState[4];
                }
            }
            // Runs on every tick, so the display timer always sees the latest axis index.
            this.selectedAxis = this.inputState[3];
            this.pollTimer.Start();
            return;
        }

        /// <summary>
        /// While the controller has enabled external display, lines come only from
        /// DataChannel_StringReady.
        /// </summary>
        private void DisplayTimer_Tick(object sender, System.EventArgs e)
        {
            this.displayTimer.Stop();
            if (!this.externalDisplay)
            {
                this.SendLine(this.selectedAxis);
            }
            this.displayTimer.Start();
            return;
        }

        /// <summary>
        /// Ticks every 100 ms while button 4 or 5 is held. The first nine ticks move Q1 by 1 and
        /// later ticks by 5: holding 4 from 50 reaches 59 after nine ticks and 64 on the tenth. The
        /// direction is read live from inputState[0].
        /// </summary>
        private void Q1RepeatTimer_Tick(object sender, System.EventArgs e)
        {
            this.q1RepeatCount = this.q1RepeatCount + 1;
            if (this.inputState[0] == 4)
            {
                if (this.q1RepeatCount < 10)
                {
                    this.q1Percent = this.q1Percent + 1;
                }
                else
                {
                    this.q1Percent = this.q1Percent + 5;
                }
            }
            if (this.inputState[0] == 5)
            {
                if (this.q1RepeatCount < 10)
                {
                    this.q1Percent = this.q1Percent - 1;
                }
                else
                {
                    this.q1Percent = this.q1Percent - 5;
                }
            }
            if (this.q1Percent > 100)
            {
                this.q1Percent = 100;
            }
            if (this.q1Percent < 0)
            {
                this.q1Percent = 0;
            }
            // Both percentages are sent together, so the receiver always gets the current pair.
            this.RefreshDisplay();
            dataChannel.SendDisplayValues(this.q1Percent, this.q2Percent);
            return;
        }

        /// <summary>
        /// Same ramp as Q1RepeatTimer_Tick, driven by buttons 6 (up) and 7 (down).
        /// </summary>
        private void Q2RepeatTimer_Tick(object sender, System.EventArgs e)
        {
            this.q2RepeatCount = this.q2RepeatCount + 1;
            if (this.inputState[0] == 6)
            {
                if (this.q2RepeatCount < 10)
                {
                    this.q2Percent = this.q2Percent + 1;
                }
                else
                {
                    this.q2Percent = this.q2Percent + 5;
                }
            }
            if (this.inputState[0] == 7)
            {
                if (this.q2RepeatCount < 10)
                {
                    this.q2Percent = this.q2Percent - 1;
                }
                else
                {
                    this.q2Percent = this.q2Percent - 5;
                }
            }
            if (this.q2Percent > 100)
            {
                this.q2Percent = 100;
            }
            if (this.q2Percent < 0)
            {
                this.q2Percent = 0;
            }
            this.RefreshDisplay();
            dataChannel.SendDisplayValues(this.q1Percent, this.q2Percent);
            return;
        }

        /// <summary>
        /// Uses values[0] only: 1 resets the wheel count, 2 enables external display, and any other
        /// value, 1 included, turns external display off.
        /// </summary>
        private void DataChannel_Int32Ready(int[] values)
        {
            if (values[0] == 1)
            {
                wheelCount = 0;
            }
            if (values[0] == 2)
            {
                this.externalDisplay = true;
            }
            if ((this.externalDisplay) && (values[0] != 2))
            {
                this.externalDisplay = false;
            }
            return;
        }

        private void DataChannel_StringReady(string[] values)
        {
            var parts = new string[4];
            if ((this.externalDisplay) && !(values[0] == null))
            {
                // Aliases the received array, so the trimming below rewrites the channel's own
                // string array in place.
                parts = values;
                // Each field is cut to at most 11/16/16/16 characters; shorter fields are padded
                // below.
                parts[0] = parts[0].Substring(0, System.Math.Min(11, parts[0].Length));
                // Cutting at the first closing bold tag drops the tag and everything after it. A
                // Q1 field "<b>Q1:50 % </b>" becomes "<b>Q1:50 % " and is then padded to 16.
                if (parts[0].Contains("</b>"))
                {
                    parts[0] = parts[0].Substring(0, parts[0].IndexOf("</b>"));
                }
                parts[1] = parts[1].Substring(0, System.Math.Min(16, parts[1].Length));
                if (parts[1].Contains("</b>"))
                {
                    parts[1] = parts[1].Substring(0, parts[1].IndexOf("</b>"));
                }
                parts[2] = parts[2].Substring(0, System.Math.Min(16, parts[2].Length));
                if (parts[2].Contains("</b>"))
                {
                    parts[2] = parts[2].Substring(0, parts[2].IndexOf("</b>"));
                }
                parts[3] = parts[3].Substring(0, System.Math.Min(16, parts[3].Length));
                if (parts[3].Contains("</b>"))
                {
                    parts[3] = parts[3].Substring(0, parts[3].IndexOf("</b>"));
                }
                var line = parts[0].PadRight(11, ' ');
                parts[1] = parts[1].PadRight(16, ' ');
                line = line + parts[1];
                parts[2] = parts[2].PadRight(16, ' ');
                line = line + parts[2];
                parts[3] = parts[3].PadRight(16, ' ');
                this.WriteOutput(line + parts[3]);
                parts = null;
            }
            return;
        }

        /// <summary>
        /// Every display line goes to the driver with target "HWDISPLAY".
        /// </summary>
        internal void WriteOutput(string text)
        {
            XSendOutput(text, "HWDISPLAY");
            return;
        }

        internal void SendLine(int axis)
        {
            var line = "";
            var part = "";
            // Math.Pow(2, n) gives masks 1, 2, 4 and 8 for bits 0 to 3; a set bit leaves that
            // field as padding only.
            if ((this.lockedMask & (long)System.Math.Pow(2, 0d)) == 0L)
            {
                part = this.deviceName;
            }
            else
            {
                part = "";
            }
            line = part.PadRight(11, ' ');
            if ((this.lockedMask & (long)System.Math.Pow(2, 1d)) == 0L)
            {
                // At 100 percent this text is exactly 16 characters, so it fills the field;
                // smaller values are padded.
                part = "<b>Q1:" + this.q1Percent + " % </b>";
            }
            else
            {
                part = "";
            }
            line = line + part.PadRight(16, ' ');
            if ((this.lockedMask & (long)System.Math.Pow(2, 2d)) == 0L)
            {
                part = "<b>Q2:" + this.q2Percent + " % </b>";
            }
            else
            {
                part = "";
            }
            line = line + part.PadRight(16, ' ');
            // An axis index outside 0..6 leaves the axis field blank.
            if (axis >= 0)
            {
                if (axis <= 6)
                {
                    part = this.axisLines[axis];
                }
                else
                {
                    part = "";
                }
            }
            else
            {
                part = "";
            }
            if ((this.lockedMask & (long)System.Math.Pow(2, 3d)) != 0L)
            {
                part = "";
            }
            line = line + part.PadRight(16, ' ');
            // Saved so RefreshDisplay can rebuild Q1 and Q2 while keeping this axis field.
            this.lastDisplay = line;
            this.WriteOutput(line);
            return;
        }

        /// <summary>
        /// Redraws immediately after a Q1 or Q2 change, without waiting for the display timer, and
        /// shows every field regardless of lockedMask.
        /// </summary>
        internal void RefreshDisplay()
        {
            var line = "";
            var part = "";
            part = this.deviceName;
            line = part.PadRight(11, ' ');
            part = "<b>Q1:" + this.q1Percent + " % </b>";
            line = line + part.PadRight(16, ' ');
            part = "<b>Q2:" + this.q2Percent + " % </b>";
            line = line + part.PadRight(16, ' ');
            if (this.lastDisplay.Length > 0)
            {
                // 43 is 11 + 16 + 16, the start of the fourth field when the first three fields
                // fill exactly their padded widths.
                var axisOffset = 43;
                line = line + this.lastDisplay.Substring(axisOffset, 16);
            }
            else
            {
                part = "                ";
                line = line + part.PadRight(16, ' ');
            }
            this.lastDisplay = line;
            this.WriteOutput(line);
            return;
        }

        /// <summary>
        /// Stores HandwheelName from section Config, falling back to an empty name. It returns
        /// CreateError(0) when the name fits the 11-character name field, otherwise
        /// CreateError(1000); a longer name is still kept.
        /// </summary>
        internal RalneVo.HandWheel.HandWheelError ReadDeviceName()
        {
            var error = new RalneVo.HandWheel.HandWheelError();
            try
            {
                this.deviceName = RalneVo.ClassLibraries.TpaIni.GetIniStringInSection("Config", "HandwheelName", "");
            }
            catch
            {
                this.deviceName = "";
            }
            if (this.deviceName.Length <= 11)
            {
                return error.CreateError(0);
            }
            return error.CreateError(1000);
        }

        protected override void Dispose(bool disposing)
        {
            // The timers are not components of the form: stop them so a closed handwheel stops polling.
            if (disposing)
            {
                this.pollTimer.Stop();
                this.displayTimer.Stop();
                this.q1RepeatTimer.Stop();
                this.q2RepeatTimer.Stop();
            }
            base.Dispose(disposing);
        }
    }
}
