namespace BELDERIX.IM.API.FeatureRules
{
    /// <summary>
    /// Prefix + "_" + "FID" (PRODNAA_33211) Set on insert Name_Number
    /// einzusetzen wenn folgende Felder vorhanden sind "NAME_NUMBER",
    /// </summary>
    public class CreatePrefixWithFidNameNumberFeatureRule : CreatePrefixWithFidBaseFeatureRule
    {
        /// <summary>
        /// Fills NAME_NUMBER with the prefix and the feature's FID when it is inserted.
        /// </summary>
        public CreatePrefixWithFidNameNumberFeatureRule(string prefix)
        {
            Prefix = prefix;
            AttributeName = "NAME_NUMBER";
        }
    }
}
