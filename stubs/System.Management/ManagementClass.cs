// Stand-in for the processor (a device) as WMI's Win32_Processor shows it, the members the program
// calls. Mono has no WMI: the one processor's ProcessorId is worked out from /proc/cpuinfo as
// Windows forms it, the CPUID feature flags (EDX) and then the signature (EAX) in hex.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace System.Management
{
    public class PropertyData
    {
        public object Value { get; set; }
    }

    public class PropertyDataCollection
    {
        private readonly Dictionary<string, PropertyData> properties = new Dictionary<string, PropertyData>();

        public PropertyData this[string propertyName]
        {
            get { return properties[propertyName]; }
            // This setter belongs to this stub only, since the indexer of System.Management's
            // PropertyDataCollection has just a getter.
            set { properties[propertyName] = value; }
        }
    }

    public class ManagementObject : IDisposable
    {
        public PropertyDataCollection Properties { get; } = new PropertyDataCollection();

        public void Dispose()
        {
        }
    }

    public class ManagementObjectCollection : IEnumerable
    {
        private readonly List<ManagementObject> objects;

        public ManagementObjectCollection(List<ManagementObject> objects)
        {
            this.objects = objects;
        }

        public IEnumerator GetEnumerator()
        {
            return objects.GetEnumerator();
        }
    }

    public class ManagementClass
    {
        // The CPUID leaf 1 EDX flags in bit order, as /proc/cpuinfo names them; "" is reserved.
        private static readonly string[] edx_flags =
        {
            "fpu", "vme", "de", "pse", "tsc", "msr", "pae", "mce", "cx8", "apic", "", "sep", "mtrr", "pge", "mca",
            "cmov", "pat", "pse36", "pn", "clflush", "", "dts", "acpi", "mmx", "fxsr", "sse", "sse2", "ss", "ht",
            "tm", "ia64", "pbe"
        };

        private readonly string path;

        public ManagementClass(string path)
        {
            this.path = path;
        }

        public ManagementObjectCollection GetInstances()
        {
            // Any class other than Win32_Processor throws here, whereas WMI returns the instances
            // of whichever class the path names.
            if (path != "Win32_Processor")
            {
                throw new NotSupportedException("Only Win32_Processor is available here: " + path);
            }

            var processor = new ManagementObject();
            processor.Properties["ProcessorId"] = new PropertyData { Value = Read_processor_id() };
            return new ManagementObjectCollection(new List<ManagementObject> { processor });
        }

        private static string Read_processor_id()
        {
            var info = new Dictionary<string, string>();
            foreach (var line in File.ReadLines("/proc/cpuinfo").TakeWhile(line => line.Trim() != ""))
            {
                var parts = line.Split(new[] { ':' }, 2);
                if (parts.Length == 2 && !info.ContainsKey(parts[0].Trim()))
                {
                    info[parts[0].Trim()] = parts[1].Trim();
                }
            }

            Func<string, int> number = name => info.ContainsKey(name) ? Convert.ToInt32(info[name]) : 0;
            int family = number("cpu family"), model = number("model"), stepping = number("stepping");
            var eax = (stepping & 0xF) | ((model & 0xF) << 4) | (Math.Min(family, 0xF) << 8) | ((model >> 4) << 16) |
                      (Math.Max(family - 0xF, 0) << 20);
            var flags = info.ContainsKey("flags") ? info["flags"].Split(' ') : new string[0];
            var edx = 0u;
            for (var bit = 0; bit < edx_flags.Length; bit++)
            {
                if (edx_flags[bit] != "" && flags.Contains(edx_flags[bit]))
                {
                    edx |= 1u << bit;
                }
            }

            return edx.ToString("X8") + eax.ToString("X8");
        }
    }
}
