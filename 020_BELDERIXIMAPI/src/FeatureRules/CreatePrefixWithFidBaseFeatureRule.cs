/*
 * Fills one configured attribute of each newly inserted feature with the Prefix, an underscore and
 * the feature's FID. Subclasses set AttributeName and Prefix in their constructors. The insert
 * rule writes GetPrefixName's result into that attribute for every feature in the batch, and logs
 * and skips features whose class lacks the attribute.
 */
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Events;
using Autodesk.Map.IM.FeatureRules;
using log4net;

namespace BELDERIX.IM.API.FeatureRules
{
    /// <summary>
    /// Prefix + "_" + "FID" (PRODNAA_33211) Set on insert Designation and Name_Number
    /// einzusetzen wenn folgende Felder vorhanden sind "DESIGNATION", "NAME_NUMBER"
    /// </summary>
    public abstract class CreatePrefixWithFidBaseFeatureRule : FeatureRulePlugIn
    {
        protected readonly ILog Logger;
        public string AttributeName { get; set; } = string.Empty;

        protected CreatePrefixWithFidBaseFeatureRule()
        {
            Logger = LogManager.GetLogger(GetType());
        }

        [BeforeInsertUpdateFeatureRuleDefAttribute(
           77,
           "GB_Insert_CreatePrefixWithFid_BI",
           "FRDescriptionCreatePrefixWithFidBI",
           RuleTriggerEvent.Insert,
           "18.01.01")]
        public virtual void GB_Insert_CreatePrefixWithFid_BI(
          Autodesk.Map.IM.Events.FeatureCancelEventArgs[] eventArgs,
          params string[] parameters)
        {
            // An empty AttributeName turns the rule off entirely, so a subclass that never sets it
            // changes nothing.
            if (string.IsNullOrEmpty(AttributeName))
            {
                return;
            }

            foreach (FeatureCancelEventArgs e_Args in eventArgs)
            {
                var feature = e_Args.Feature;
                var attribute = feature.Attributes[AttributeName];
                if (attribute == null)
                {
                    Logger.WarnFormat($"{AttributeName} field missing [{Connection.DocumentName}.{feature.FeatureClass.Name}]");
                    continue;
                }

                attribute.Value = GetPrefixName(feature);
            }
        }

        /// <summary>
        /// Prefix welches in der Definition hinterlegt werden soll
        /// </summary>
        public string Prefix { get; set; }

        public virtual string GetPrefixName(Feature feature)
        {
            // With Prefix "PRODNAA" and FID 33211 this yields "PRODNAA_33211"; a null Prefix gives
            // "_33211".
            return $"{Prefix}_{feature.FID}";
        }
    }
}
