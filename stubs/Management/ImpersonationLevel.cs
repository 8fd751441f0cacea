// Stand-in for System.Management.ImpersonationLevel: how a WMI connection acts for its caller.
namespace System.Management
{
    public enum ImpersonationLevel
    {
        Impersonate,
    }
}
