/*
 * Static helpers for bit tests, binary conversion, simple numeric checks and formatting a second
 * count as text. One method counts present devices through SetupAPI, opening a device list,
 * stepping through it by index and releasing it in a finally block.
 */
using System;
using System.Runtime.InteropServices;
namespace RalneVo.OptiCXP;

public class Utilities
{
    [DllImport("setupapi.dll", EntryPoint = "SetupDiGetClassDevs", SetLastError = true)]
    private static extern IntPtr SetupDiGetClassDevs(ref Guid ClassGuid, [MarshalAs(UnmanagedType.LPStr)] string Enumerator, IntPtr hwndParent, int Flags);

    [DllImport("setupapi.dll", EntryPoint = "SetupDiDestroyDeviceInfoList", SetLastError = true)]
    private static extern int SetupDiDestroyDeviceInfoList(IntPtr lpInfoSet);

    [DllImport("setupapi.dll", EntryPoint = "SetupDiEnumDeviceInfo", SetLastError = true)]
    private static extern bool SetupDiEnumDeviceInfo(IntPtr lpInfoSet, int dwIndex, ref DeviceInfoData oInfoData);

    private Utilities()
    {
    }

    /// <summary>
    /// The bit position f is 1-based, so f=1 tests the lowest bit; TestBit(5, 3) builds the mask
    /// 2^2=4, and 5 &amp; 4 is nonzero, so it returns true. An f of 0 gives a mask of 0 and always
    /// returns false.
    /// </summary>
    public static bool TestBit(uint e, int f)
    {
        int num = (int)Math.Pow(2.0, (double)(f - 1));
        return ((long)(ulong)e & (long)num) != 0L;
    }

    public static bool TestBit(int e, int f)
    {
        // The cast keeps the bit pattern, so a negative int is tested on its two's-complement
        // bits.
        return TestBit((uint)e, f);
    }

    /// <summary>
    /// Index 0 of the result is the least significant bit. For example, e=6 and f=5 gives "110",
    /// padded to "00110", returned as "01100".
    /// </summary>
    public static char[] ConvertDecToBin(int e, short f)
    {
        string reversed = string.Empty;
        string binary = Convert.ToString(e, 2);
        if (f > 0)
        {
            if (f < binary.Length)
            {
                binary = binary.Substring(binary.Length - f);
            }
            else if (f > binary.Length)
            {
                // Convert.ToString gives 32 digits for a negative int, so ones are added only when
                // f is above 32.
                binary = ((e >= 0) ? binary.PadLeft(f, '0') : binary.PadLeft(f, '1'));
            }
        }
        for (int num = binary.Length - 1; num >= 0; num--)
        {
            reversed += binary[num];
        }
        return reversed.ToCharArray();
    }

    public static int GetIndexMaxVal(int[] e)
    {
        // Starting from 0 means only positive values count: an empty or non-positive array returns
        // -1, and ties keep the first index.
        int num = 0;
        int result = -1;
        for (int i = 0; i < e.Length; i++)
        {
            if (e[i] > num)
            {
                num = e[i];
                result = i;
            }
        }
        return result;
    }

    public static double GetDistance(double e, double f, double o, double x)
    {
        // Euclidean distance between the points (e, o) and (f, x), e.g. GetDistance(0, 3, 0, 4) =
        // 5.
        return Math.Sqrt(Math.Pow(e - f, 2.0) + Math.Pow(o - x, 2.0));
    }

    public static bool IsMultiplo(double e, double f)
    {
        int num = 0;
        e = Math.Abs(e);
        // The 0.001 tolerance lets an |e| just below f still pass, since Max then raises it to f.
        if (e == 0.0 || f == 0.0 || e - f < -0.001)
        {
            return false;
        }
        e = Math.Max(e, f);
        // For e=7.5 and f=2.5 this rounds to 3, the remainder is 0, and the result is true.
        num = (int)Math.Round(e / f);
        return Math.Abs(e - (double)num * f) < 0.001;
    }

    public static string ConvertiTempo(double e, int f)
    {
        string result = string.Empty;
        double seconds = 0.0;
        int minutes = 0;
        int hours = 0;
        int days = 0;
        string secondsText = string.Empty;
        days = (int)(e / 86400.0);
        hours = (int)(e - (double)((long)days * 86400L)) / 3600;
        minutes = (int)(e - (double)((long)days * 86400L) - (double)((long)hours * 3600L)) / 60;
        seconds = e - (double)((long)days * 86400L) - (double)((long)hours * 3600L) - (double)((long)minutes * 60L);
        // A nonzero f rounds the seconds to f decimals; the number is formatted with the current
        // culture.
        secondsText = ((f != 0) ? (Math.Round(seconds, f) + "s") : (((int)seconds).ToString() + "s"));
        // Leading zero units are dropped. For example, 90061.5 with f=1 gives "1gg 1h 1m 1.5s".
        if (days > 0)
        {
            result = days + "gg " + hours + "h " + minutes + "m " + secondsText;
        }
        else if (hours > 0)
        {
            result = hours + "h " + minutes + "m " + secondsText;
        }
        else if (minutes > 0)
        {
            result = minutes + "m " + secondsText;
        }
        else
        {
            result = secondsText;
        }
        return result;
    }

    public static int GetCpuNumberOfLogicalProcessors()
    {
        int num = 0;
        IntPtr intPtr = IntPtr.Zero;
        Guid ClassGuid = new Guid("4d36e968-e325-11ce-bfc1-08002be10318");
        try
        {
            // The value 2 matches DIGCF.PRESENT below.
            intPtr = SetupDiGetClassDevs(ref ClassGuid, "USB", IntPtr.Zero, 2);
            int num2 = 0;
            DeviceInfoData oInfoData = default(DeviceInfoData);
            while (true)
            {
                // Size is set before every call, as SetupDiEnumDeviceInfo requires.
                oInfoData.Size = Marshal.SizeOf(oInfoData);
                if (!SetupDiEnumDeviceInfo(intPtr, num2, ref oInfoData))
                {
                    // The first index that fails equals the number of items listed.
                    num = num2;
                    break;
                }
                num2++;
            }
        }
        finally
        {
            if (intPtr != IntPtr.Zero)
            {
                SetupDiDestroyDeviceInfoList(intPtr);
            }
        }
        return num;
    }

    private enum DIGCF
    {
        DEFAULT = 1,
        PRESENT = 2,
        ALLCLASSES = 4,
        PROFILE = 8,
        DEVICEINTERFACE = 16
    }

    /// <summary>
    /// The field order and types follow the native SP_DEVINFO_DATA layout used by
    /// SetupDiEnumDeviceInfo.
    /// </summary>
    private struct DeviceInfoData
    {
        public int Size;
        public Guid ClassGuid;
        public uint Flags;
        public IntPtr Reserved;
    }
}
