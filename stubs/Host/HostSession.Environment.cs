// The host's process environment: what Windows gives every process and the parts read.
using System;
using System.Runtime.InteropServices;

namespace Belderix.Host
{
    public partial class HostSession
    {
        /// <summary>PROCESSOR_ARCHITECTURE names this machine's processor (AMD64, x86, ARM64) where the system does not.</summary>
        static HostSession()
        {
            if (Environment.GetEnvironmentVariable("PROCESSOR_ARCHITECTURE") == null)
            {
                var architecture = RuntimeInformation.OSArchitecture;
                Environment.SetEnvironmentVariable("PROCESSOR_ARCHITECTURE",
                    architecture == Architecture.X64 ? "AMD64" : architecture == Architecture.X86 ? "x86" : architecture.ToString().ToUpperInvariant());
            }
        }
    }
}
