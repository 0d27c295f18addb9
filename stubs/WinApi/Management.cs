// Managed replacement for the WMI classes of System.Management (ManagementClass.GetInstances and the
// instance properties the parts read). Mono does not implement WMI, so on Windows the real WMI answers
// and elsewhere each class is answered from what the system shows: the kernel as the operating system
// (no edition: SKU 0), /proc/cpuinfo for the processor, /proc/meminfo for the memory (the modules'
// capacities can't be read, so Win32_PhysicalMemory has no instances), and one display adapter per
// /sys/class/drm card, else the X display named by DISPLAY, with no adapter memory known.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace WinApi.Management
{
    public class ManagementClass
    {
        private readonly string path;

        public ManagementClass(string path)
        {
            this.path = path;
        }

        public ManagementObjectCollection GetInstances()
        {
            ManagementObjectCollection instances = new ManagementObjectCollection();
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                foreach (System.Management.ManagementBaseObject wmi in new System.Management.ManagementClass(path).GetInstances())
                {
                    ManagementObject instance = new ManagementObject();
                    foreach (System.Management.PropertyData property in wmi.Properties)
                        instance.Properties.Add(property.Name, new PropertyData(property.Value));
                    instances.Add(instance);
                }
                return instances;
            }

            switch (path)
            {
                case "Win32_OperatingSystem":
                    instances.Add(new ManagementObject(
                        "OSArchitecture", Environment.Is64BitOperatingSystem ? "64-bit" : "32-bit",
                        "OperatingSystemSKU", 0));
                    break;
                case "Win32_Processor":
                    foreach (string line in ReadLines("/proc/cpuinfo"))
                        if (line.StartsWith("model name"))
                            instances.Add(new ManagementObject("Name", line.Substring(line.IndexOf(':') + 1).Trim()));
                    break;
                case "Win32_ComputerSystem":
                    foreach (string line in ReadLines("/proc/meminfo"))
                        if (line.StartsWith("MemTotal:"))
                            instances.Add(new ManagementObject("TotalPhysicalMemory",
                                long.Parse(line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)[1], CultureInfo.InvariantCulture) * 1024));
                    break;
                case "Win32_VideoController":
                    string version = Environment.OSVersion.Version.ToString();
                    string date = DateTime.Today.ToString("yyyyMMdd", CultureInfo.InvariantCulture) + "000000.000000-000";
                    if (Directory.Exists("/sys/class/drm"))
                        foreach (string card in Directory.GetDirectories("/sys/class/drm", "card?"))
                        {
                            string driver = Path.Combine(card, "device/driver");
                            string name = Directory.Exists(driver) ? Path.GetFileName(new DirectoryInfo(driver).FullName) : Path.GetFileName(card);
                            instances.Add(new ManagementObject("Name", name, "DriverVersion", version, "DriverDate", date, "AdapterRAM", null));
                        }
                    if (instances.Count == 0)
                        instances.Add(new ManagementObject("Name", "Display " + Environment.GetEnvironmentVariable("DISPLAY"),
                            "DriverVersion", version, "DriverDate", date, "AdapterRAM", null));
                    break;
            }
            return instances;
        }

        private static string[] ReadLines(string file)
        {
            return File.Exists(file) ? File.ReadAllLines(file) : new string[0];
        }
    }

    public class ManagementObjectCollection : List<ManagementObject>
    {
    }

    public class ManagementObject
    {
        private readonly Dictionary<string, PropertyData> properties = new Dictionary<string, PropertyData>();

        /// <summary>An instance with the given property names and values, in pairs.</summary>
        public ManagementObject(params object[] namesAndValues)
        {
            for (int i = 0; i + 1 < namesAndValues.Length; i += 2)
                properties.Add((string)namesAndValues[i], new PropertyData(namesAndValues[i + 1]));
        }

        public Dictionary<string, PropertyData> Properties
        {
            get { return properties; }
        }
    }

    public class PropertyData
    {
        private readonly object value;

        public PropertyData(object value)
        {
            this.value = value;
        }

        public object Value
        {
            get { return value; }
        }
    }
}
