namespace BELDERIX.IM.API.FeatureRules
{
    /// <summary>
    /// Prefix + "_" + "FID" (PRODNAA_33211) Set on insert Designation
    /// einzusetzen wenn folgende Felder vorhanden sind "DESIGNATION"
    /// </summary>
    public class CreatePrefixWithFidDesignationFeatureRule : CreatePrefixWithFidBaseFeatureRule
    {
        /// <summary>
        /// Fills DESIGNATION with the prefix and the feature's FID when it is inserted.
        /// </summary>
        public CreatePrefixWithFidDesignationFeatureRule(string prefix)
        {
            AttributeName = "DESIGNATION";
            Prefix = prefix;
        }
    }
}
