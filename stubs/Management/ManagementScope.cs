// Stand-in for System.Management.ManagementScope: a WMI namespace to query; only this machine's
// (\\.\root\CIMV2) can be reached.
namespace System.Management
{
    public class ManagementScope
    {
        private readonly string path;

        public ManagementScope(string path, ConnectionOptions options)
        {
            this.path = path;
        }

        public bool IsConnected { get; private set; }

        public void Connect()
        {
            if (!string.Equals(path, @"\\.\root\CIMV2", StringComparison.OrdinalIgnoreCase))
            {
                throw new NotSupportedException($"Only this machine's WMI namespace \\\\.\\root\\CIMV2 can be reached, not {path}.");
            }
            IsConnected = true;
        }
    }
}
