// Stand-in for System.Management.ConnectionOptions: the settings of a WMI connection.
namespace System.Management
{
    public class ConnectionOptions
    {
        public ImpersonationLevel Impersonation { get; set; }
    }
}
