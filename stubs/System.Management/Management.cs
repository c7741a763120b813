// Stand-in for WMI (System.Management), which Mono leaves unimplemented. The classes that are
// queried are answered from this machine: Win32_Processor from /proc/cpuinfo (ProcessorId is the
// CPUID leaf-1 EDX and EAX in hex, as WMI gives it), Win32_PhysicalMedia from /sys/block (the
// disks' serial numbers). Other classes throw NotImplementedException, as Mono's WMI does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace System.Management
{
    public class ManagementBaseObject
    {
        internal readonly Dictionary<string, object> values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        public object this[string propertyName] => Properties[propertyName].Value;

        public PropertyDataCollection Properties => new PropertyDataCollection(values);
    }

    public class ManagementObject : ManagementBaseObject
    {
    }

    public class ManagementClass : ManagementObject
    {
        private readonly string className;

        public ManagementClass(string path)
        {
            className = path;
        }

        public ManagementObjectCollection GetInstances() => new ManagementObjectCollection(Machine.Instances(className));
    }

    public class ManagementObjectSearcher
    {
        private readonly string className;

        public ManagementObjectSearcher(string queryString)
        {
            className = Regex.Match(queryString, @"\bfrom\s+(\w+)", RegexOptions.IgnoreCase).Groups[1].Value;
        }

        public ManagementObjectCollection Get() => new ManagementObjectCollection(Machine.Instances(className));
    }

    public class ManagementObjectCollection : IEnumerable
    {
        private readonly List<ManagementObject> items;

        internal ManagementObjectCollection(List<ManagementObject> items)
        {
            this.items = items;
        }

        public IEnumerator GetEnumerator() => items.GetEnumerator();
    }

    public class PropertyDataCollection
    {
        private readonly Dictionary<string, object> values;

        internal PropertyDataCollection(Dictionary<string, object> values)
        {
            this.values = values;
        }

        public PropertyData this[string propertyName]
        {
            get
            {
                if (!values.ContainsKey(propertyName)) throw new ManagementException("Not found");
                return new PropertyData { Value = values[propertyName] };
            }
        }
    }

    public class PropertyData
    {
        public object Value { get; internal set; }
    }

    public class ManagementException : SystemException
    {
        public ManagementException(string message) : base(message)
        {
        }
    }

    internal static class Machine
    {
        // CPUID leaf 1 EDX bits as /proc/cpuinfo names them; null for reserved bits.
        private static readonly string[] EdxFlags =
        {
            "fpu", "vme", "de", "pse", "tsc", "msr", "pae", "mce", "cx8", "apic", null, "sep", "mtrr", "pge", "mca", "cmov",
            "pat", "pse36", "pn", "clflush", null, "dts", "acpi", "mmx", "fxsr", "sse", "sse2", "ss", "ht", "tm", "ia64", "pbe",
        };

        internal static List<ManagementObject> Instances(string className)
        {
            switch (className.ToLowerInvariant())
            {
                case "win32_processor": return new List<ManagementObject> { Processor() };
                case "win32_physicalmedia": return PhysicalMedia();
                default: throw new NotImplementedException("WMI class " + className + " is not answered here");
            }
        }

        private static ManagementObject Processor()
        {
            var info = new Dictionary<string, string>();
            foreach (string line in File.ReadLines("/proc/cpuinfo").TakeWhile(l => l.Trim().Length > 0))
            {
                int colon = line.IndexOf(':');
                if (colon > 0) info[line.Substring(0, colon).Trim()] = line.Substring(colon + 1).Trim();
            }
            Func<string, uint> num = key => info.TryGetValue(key, out string v) ? uint.Parse(v) : 0;
            uint family = num("cpu family"), model = num("model");
            uint eax = num("stepping") | (model & 0xF) << 4 | Math.Min(family, 0xF) << 8 | (model >> 4) << 16
                | (family > 0xF ? family - 0xF : 0) << 20;
            var flags = new HashSet<string>((info.TryGetValue("flags", out string f) ? f : "").Split(' '));
            uint edx = 0;
            for (int bit = 0; bit < 32; bit++)
            {
                if (EdxFlags[bit] != null && flags.Contains(EdxFlags[bit])) edx |= 1u << bit;
            }
            var cpu = new ManagementObject();
            cpu.values["ProcessorId"] = edx.ToString("X8") + eax.ToString("X8");
            return cpu;
        }

        private static List<ManagementObject> PhysicalMedia()
        {
            var disks = new List<ManagementObject>();
            foreach (string dir in Directory.GetDirectories("/sys/block").OrderBy(d => d))
            {
                if (!Directory.Exists(Path.Combine(dir, "device"))) continue;
                string serial = new[] { "serial", "device/serial" }.Select(s => Path.Combine(dir, s))
                    .Where(File.Exists).Select(s => File.ReadAllText(s).Trim()).FirstOrDefault();
                var disk = new ManagementObject();
                disk.values["SerialNumber"] = serial;
                disks.Add(disk);
            }
            return disks;
        }
    }
}
