using System;
using System.Runtime.InteropServices;
namespace RalneVo.OptiCXP;

/// <summary>
/// Static-only helpers; the private constructor stops instances being created.
/// </summary>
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
    /// Bit positions are 1-based: f = 1 tests the lowest bit, so f = 4 tests mask 8 (value 12 gives
    /// true).
    /// </summary>
    public static bool TestBit(uint e, int f)
    {
        int num = (int)Math.Pow(2.0, (double)(f - 1));
        return ((long)(ulong)e & (long)num) != 0L;
    }

    public static bool TestBit(int e, int f)
    {
        return TestBit((uint)e, f);
    }

    /// <summary>
    /// Returns the binary digits least significant first, e.g. 6 with f = 4 gives "0110" reversed
    /// to '0','1','1','0'. A positive f trims to the low f digits or pads to f; negatives pad with
    /// '1' to keep the sign.
    /// </summary>
    public static char[] ConvertDecToBin(int e, short f)
    {
        string text = string.Empty;
        string text2 = Convert.ToString(e, 2);
        if (f > 0)
        {
            if (f < text2.Length)
            {
                text2 = text2.Substring(text2.Length - f);
            }
            else if (f > text2.Length)
            {
                text2 = ((e >= 0) ? text2.PadLeft(f, '0') : text2.PadLeft(f, '1'));
            }
        }
        for (int num = text2.Length - 1; num >= 0; num--)
        {
            text += text2[num];
        }
        return text.ToCharArray();
    }

    /// <summary>
    /// Only values above zero count; an array with no positive value returns -1, and ties keep the
    /// first index.
    /// </summary>
    public static int GetIndexMaxVal(int[] e)
    {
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
        return Math.Sqrt(Math.Pow(e - f, 2.0) + Math.Pow(o - x, 2.0));
    }

    /// <summary>
    /// Tolerance is 0.001; e = 7.5, f = 2.5 gives 3 whole steps and true. Zero on either side, or e
    /// below f, is false.
    /// </summary>
    public static bool IsMultiplo(double e, double f)
    {
        int num = 0;
        e = Math.Abs(e);
        if (e == 0.0 || f == 0.0 || e - f < -0.001)
        {
            return false;
        }
        e = Math.Max(e, f);
        num = (int)Math.Round(e / f);
        return Math.Abs(e - (double)num * f) < 0.001;
    }

    /// <summary>
    /// Splits seconds into days ("gg"), hours, minutes and seconds, leaving out leading zero units:
    /// 90061.5 with f = 1 gives "1gg 1h 1m 1.5s". With f = 0 the seconds are truncated, not
    /// rounded.
    /// </summary>
    public static string ConvertiTempo(double e, int f)
    {
        string result = string.Empty;
        double num = 0.0;
        int num2 = 0;
        int num3 = 0;
        int num4 = 0;
        string text = string.Empty;
        num4 = (int)(e / 86400.0);
        num3 = (int)(e - (double)((long)num4 * 86400L)) / 3600;
        num2 = (int)(e - (double)((long)num4 * 86400L) - (double)((long)num3 * 3600L)) / 60;
        num = e - (double)((long)num4 * 86400L) - (double)((long)num3 * 3600L) - (double)((long)num2 * 60L);
        text = ((f != 0) ? (Math.Round(num, f) + "s") : (((int)num).ToString() + "s"));
        if (num4 > 0)
        {
            result = num4 + "gg " + num3 + "h " + num2 + "m " + text;
        }
        else if (num3 > 0)
        {
            result = num3 + "h " + num2 + "m " + text;
        }
        else if (num2 > 0)
        {
            result = num2 + "m " + text;
        }
        else
        {
            result = text;
        }
        return result;
    }

    /// <summary>
    /// Counts devices present (flag 2) of the given class under the USB enumerator by enumerating
    /// until SetupDiEnumDeviceInfo fails.
    /// </summary>
    public static int GetCpuNumberOfLogicalProcessors()
    {
        int num = 0;
        IntPtr intPtr = IntPtr.Zero;
        Guid ClassGuid = new Guid("4d36e968-e325-11ce-bfc1-08002be10318");
        try
        {
            intPtr = SetupDiGetClassDevs(ref ClassGuid, "USB", IntPtr.Zero, 2);
            int num2 = 0;
            DeviceInfoData oInfoData = default(DeviceInfoData);
            while (true)
            {
                // The size field must be set before each call or the enumeration rejects the
                // structure.
                oInfoData.Size = Marshal.SizeOf(oInfoData);
                if (!SetupDiEnumDeviceInfo(intPtr, num2, ref oInfoData))
                {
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

    private struct DeviceInfoData
    {
        public int Size;
        public Guid ClassGuid;
        public uint Flags;
        public IntPtr Reserved;
    }
}
