// Stand-in for System.Management.ManagementObjectSearcher: runs a WQL query on a scope. It knows the
// classes the project asks for: Win32_ComputerSystem, whose TotalPhysicalMemory it reads from the
// kernel (/proc/meminfo), and Win32_OperatingSystem, whose Caption is the system's name
// (PRETTY_NAME of /etc/os-release).
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;

namespace System.Management
{
    public class ManagementObjectSearcher : IDisposable
    {
        private readonly ManagementScope scope;
        private readonly ObjectQuery query;

        public ManagementObjectSearcher(ManagementScope scope, ObjectQuery query)
        {
            this.scope = scope;
            this.query = query;
        }

        /// <summary>A query on this machine's namespace.</summary>
        public ManagementObjectSearcher(string queryString)
            : this(new ManagementScope(@"\\.\root\CIMV2", new ConnectionOptions()), new ObjectQuery(queryString))
        {
        }

        public void Dispose()
        {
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
                case "WIN32_OPERATINGSYSTEM":
                    return new ManagementObjectCollection(new[] { new ManagementObject(new Dictionary<string, object> { ["Caption"] = OperatingSystemName() }) });
                default:
                    throw new NotSupportedException($"The WMI class {query.ClassName} is not known here.");
            }
        }

        private static string OperatingSystemName()
        {
            var match = Regex.Match(File.ReadAllText("/etc/os-release"), "^PRETTY_NAME=\"?([^\"\n]*)", RegexOptions.Multiline);
            return match.Groups[1].Value;
        }

        private static ulong TotalPhysicalMemory()
        {
            var match = Regex.Match(File.ReadAllText("/proc/meminfo"), @"^MemTotal:\s+(\d+)\s+kB", RegexOptions.Multiline);
            return ulong.Parse(match.Groups[1].Value) * 1024;
        }
    }
}
