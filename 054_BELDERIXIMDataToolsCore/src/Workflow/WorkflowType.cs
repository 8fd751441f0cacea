/*
 * Names the kinds of data tool run, with fixed numeric values.
 */
namespace BELDERIX.IM.Data.Tools.Core.Workflow
{
    public enum WorkflowType
    {
        Transfer = 0,
        Merge = 1,
        Sync = 2,
        Import = 3,
        Export = 4
    }
}
