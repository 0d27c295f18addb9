namespace ObmeVan
{
    using System;
    using System.Data;
    using Microsoft.VisualBasic;
    using Microsoft.VisualBasic.CompilerServices;

    public partial class frmMain : System.Windows.Forms.Form
    {
        private void PulisciLockReg(Microsoft.Win32.RegistryKey MachineLockState)
        {
            if ((MachineLockState.GetValue("HR") != null))
            {
                MachineLockState.DeleteValue("HR");
            }
            if ((MachineLockState.GetValue("Day") != null))
            {
                MachineLockState.DeleteValue("Day");
            }
            if ((MachineLockState.GetValue("Month") != null))
            {
                MachineLockState.DeleteValue("Month");
            }
            if ((MachineLockState.GetValue("Year") != null))
            {
                MachineLockState.DeleteValue("Year");
            }
            if ((MachineLockState.GetValue("MemDayLeft") != null))
            {
                MachineLockState.DeleteValue("MemDayLeft");
            }
            if ((MachineLockState.GetValue("MemDateYear") != null))
            {
                MachineLockState.DeleteValue("MemDateYear");
            }
            if ((MachineLockState.GetValue("MemDateMonth") != null))
            {
                MachineLockState.DeleteValue("MemDateMonth");
            }
            if ((MachineLockState.GetValue("MemDateDay") != null))
            {
                MachineLockState.DeleteValue("MemDateDay");
            }
            if ((MachineLockState.GetValue("MemDateChanged") != null))
            {
                MachineLockState.DeleteValue("MemDateChanged");
            }
        }


        private string GetShortCode(string myOriginalCode)
        {
            // M0 200717 riduzione di lunghezza versione cpu
            long sum;
            int i;
            string fromchar;
            double iPrato;
            int myLenVal;
            string myVal = myOriginalCode;

            while (Strings.Len(myVal) > 4)
            {
                iPrato = Strings.Len(myVal) / 4.0;
                if (iPrato == Conversion.Int(iPrato))
                {
                    myLenVal = checked((int)Math.Round(iPrato));
                }
                else
                {
                    myLenVal = checked((int)Math.Round(Conversion.Int(iPrato) + 1));
                }

                sum = 0L;
                var loopTo1 = myLenVal;
                for (i = 1; i <= loopTo1; i++)
                {
                    if (i != myLenVal)
                    {
                        fromchar = Strings.Mid(myVal, i * 4 - 3, 4);
                    }
                    else
                    {
                        fromchar = Strings.Mid(myVal, i * 4 - 3);
                    }

                    long partValue = checked((long)Math.Round(Conversion.Val("&h" + fromchar)));
                    if (partValue < 0L)
                    {
                        partValue = checked(0L - partValue);
                    }
                    sum = checked(sum + partValue);
                }

                myVal = Hex(sum, -1);
            }

            while (Strings.Len(myVal) < 4)
                myVal = "0" + myVal;
            return myVal;
        }

        public string Hex(long value, short digits = -1)
        {
            string s = Convert.ToString(value, 16).ToUpper();

            if (digits > 0)
            {

                // Is the digit size we want smaller than the current hex value size
                if (digits < s.Length)
                {

                    // Truncate the extra values (starting from the right)
                    s = s.Substring(s.Length - digits);

                    // digit width is bigger than current hex digit, so we need to pad it
                }
                else if (digits > s.Length)
                {

                    // currently positive? just pad with 0's
                    if (value >= 0)
                    {
                        s = s.PadLeft(digits, '0');

                        // currently negative, pad with f's
                    }
                    else
                    {
                        s = s.PadLeft(digits, 'F');
                    }
                }
            }

            return s;
        }

        private string GetHDSerial()
        {
            var disk = new System.Management.ManagementObject(@"Win32_LogicalDisk.DeviceID=""C:""");
            var driveProperty = disk.Properties[@"VolumeSerialNumber"];
            return driveProperty.Value.ToString();
        }

        private string GetCPUId()
        {
            string cpuString = string.Empty;
            var mc = new System.Management.ManagementClass("Win32_Processor");
            var moc = mc.GetInstances();
            foreach (System.Management.ManagementObject mo in moc)
            {
                if (Operators.CompareString(cpuString, string.Empty, false) == 0)
                {
                    cpuString = mo.Properties["ProcessorId"].Value.ToString();
                }
            }
            return cpuString;
        }

        private string GetMacAddress()
        {
            var nics = System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces();
            string mac = "";
            foreach (var curNic in nics)
            {
                var phAdd = curNic.GetPhysicalAddress();
                mac += phAdd.ToString();
            }

            return mac;
        }

        public void CheckOptions()
        {
            if (!OptionsReady)
            {
                ReadHaps();
            }

            OptionsReady = true;
        }

        private void ReadHaps()
        {
            if (mGlobals.myInterfaceKey == null)
            {
                mGlobals.myInterfaceKey = new clKeyManager();
            }

            mGlobals.myInterfaceKey.ReadHaspKey();
        }
    }
}
