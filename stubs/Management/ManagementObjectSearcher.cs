// Stand-in for System.Management.ManagementObjectSearcher: runs a WQL query on a scope. It knows the
// one class the project asks for: Win32_ComputerSystem, whose TotalPhysicalMemory it reads from the
// kernel (/proc/meminfo).
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;

namespace System.Management
{
    public class ManagementObjectSearcher
    {
        private readonly ManagementScope scope;
        private readonly ObjectQuery query;

        public ManagementObjectSearcher(ManagementScope scope, ObjectQuery query)
        {
            this.scope = scope;
            this.query = query;
        }

        public ManagementObjectCollection Get()
        {
            if (!scope.IsConnected)
            {
                scope.Connect();
            }
            switch (query.ClassName.ToUpperInvariant())
            {
                case "WIN32_COMPUTERSYSTEM":
                    return new ManagementObjectCollection(new[] { new ManagementObject(new Dictionary<string, object> { ["TotalPhysicalMemory"] = TotalPhysicalMemory() }) });
                default:
                    throw new NotSupportedException($"The WMI class {query.ClassName} is not known here.");
            }
        }

        private static ulong TotalPhysicalMemory()
        {
            var match = Regex.Match(File.ReadAllText("/proc/meminfo"), @"^MemTotal:\s+(\d+)\s+kB", RegexOptions.Multiline);
            return ulong.Parse(match.Groups[1].Value) * 1024;
        }
    }
}
