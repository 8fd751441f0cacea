/*
 * Records one ILI2 OID attribute name and the FIDs of features whose value was empty.
 */
using System.Collections.Generic;

namespace BELDERIX.IM.BT.DBMaintenance.Interlis2OID.Models
{
    internal sealed class OidAttribute
    {
        internal string Name { get; }

        internal List<long> FeaturesWithMissingOidValue { get; set; } = new List<long>();

        public OidAttribute(string name)
        {
            Name = name;
        }
    }
}
