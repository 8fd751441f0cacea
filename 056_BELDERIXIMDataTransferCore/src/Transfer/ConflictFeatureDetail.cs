/*
 * Carries an OID string together with a master value and a slave value, all plain settable
 * strings.
 */
namespace BELDERIX.IM.Data.Transfer.Core.Transfer;

public class ConflictFeatureDetail
{
    public string OID { get; set; }
    public string MasterValue { get; set; }
    public string SlaveValue { get; set; }
}
