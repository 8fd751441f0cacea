/*
 * Registers four feature rules with the rule engine through attributes, with each public rule
 * method delegating to a private worker. The rules are a logged info message after delete,
 * stamping DATE_LEGALIZED before updates, default label styling after insert or update in classes
 * ending in "_TBL", and arc linearization before insert or update. Attribute writes go through
 * SetValueOnFeature, which skips attributes the feature class lacks.
 */
using log4net;
using Autodesk.Map.IM.Events;
using Autodesk.Map.IM.FeatureRules;
using Autodesk.Map.IM.Data;
using BELDERIX.LM.AG.Kantonskit.Properties;

namespace BELDERIX.LM.AG.Kantonskit.ObjectRules
{
    public class LMFeatureRules:FeatureRulePlugIn
    {

        #region private fields
        private ILog logger;
        #endregion

        /// <summary>
        /// The enum member names supply the rule names in the attributes via nameof, so renaming a
        /// member changes the registered rule name.
        /// </summary>
        internal enum LmAgRuleName
        {

            LMAG_WarningDeletePerimeter_AD,
            LMAG_SetDateLegalizedMutPerimeter_BI,
            LMAG_SetLabelDefaultValues_AI,
            LMAG_LinearizeArcs_BIBU,

        }

        public LMFeatureRules()
        {
            this.logger = log4net.LogManager.GetLogger(this.GetType());
        }

        [AfterDeleteFeatureRuleDef(
        195, nameof(LmAgRuleName.LMAG_WarningDeletePerimeter_AD), nameof(Resources.FRDescriptionWarningDeletePerimeterAD), "8.00.01")]
        public void LMAG_WarningDeletePerimeter_AD(FidEventArgs[] eventArgs, params string[] parameters)
        {
            this.WarningDeletePerimeter_AD(eventArgs);
        }

        /// <summary>
        /// Logs the document name and only the first event's FID, then shows one info message
        /// however many features were deleted.
        /// </summary>
        private void WarningDeletePerimeter_AD(FidEventArgs[] eventArgs)
        {
            string clientName = this.Connection.DocumentName;

            this.logger.InfoFormat(Resources.FRule_WarningDeletePerimeter_LogMessage, clientName, eventArgs[0].FID.ToString());

            this.ShowMessage(Properties.Resources.FRule_WarningDeletePerimeter_Message, Autodesk.Map.IM.Logging.LogLevel.Info);
        }


        [BeforeInsertUpdateFeatureRuleDef(
            40, nameof(LmAgRuleName.LMAG_SetDateLegalizedMutPerimeter_BI), nameof(Resources.FRDescriptionSetDateLegalizedBI), RuleTriggerEvent.Update, "5.00.04")]
        public void LMAG_SetDateLegalizedMutPerimeter_BI(FeatureCancelEventArgs[] eventArgs, params string[] parameters)
        {
            SetDateLegalized_BI(eventArgs);
        }

        private void SetDateLegalized_BI(FeatureCancelEventArgs[] eventArgs)
        {

            foreach (FeatureCancelEventArgs eventArg in eventArgs)
            {
                Feature feature = eventArg.Feature;
                // Every feature in the batch gets the current local time, and features without
                // DATE_LEGALIZED are left unchanged. Because the rule runs before the save, the
                // value is stored with the update.
                SetValueOnFeature(feature, "DATE_LEGALIZED", System.DateTime.Now);

            }
        }


        [AfterInsertUpdateFeatureRuleDef(
        126, nameof(LmAgRuleName.LMAG_SetLabelDefaultValues_AI), nameof(Resources.FRDescriptionSetLabelDefaultValuesAI), RuleTriggerEvent.Update | RuleTriggerEvent.Insert, "10.00.01")]
        public void LMAG_SetLabelDefaultValues_AI(FeatureEventArgs[] eventArgs, params string[] parameters)
        {
            foreach (FeatureEventArgs eventArg in eventArgs)
            {
                // Only features whose feature class name ends in "_TBL" receive the label
                // defaults.
                if (eventArg.Feature.FeatureClass.Name.EndsWith("_TBL"))
                {
                    Feature feature = eventArg.Feature;
                    if (feature != null)
                    {
                        SetLabelDefaultValues(feature, eventArg.FeatureClass);
                    }
                }
            }
        }

        private void SetLabelDefaultValues(Feature labelFeature, FeatureClass labelFeatureClass)
        {
            SetValueOnFeature(labelFeature, "ID_FONTSIZE", 6);
            SetValueOnFeature(labelFeature, "ID_TEXTSTYLE", 2);

            // The values are set after the insert or update, so they are written back explicitly
            // through the event's feature class; passing by ref lets the call replace the local
            // feature reference.
            labelFeatureClass.UpdateFeature(ref labelFeature);

        }

        private void SetValueOnFeature(Feature feature, string attribut, object value)
        {
            // Missing attributes are skipped without error, so the same rules work on classes that
            // lack some of these columns.
            if (feature.Attributes.Contains(attribut))
            {
                feature.Attributes[attribut].Value = value;
            }
        }


        [BeforeInsertUpdateFeatureRuleDef(
        40, nameof(LmAgRuleName.LMAG_LinearizeArcs_BIBU), nameof(Resources.FRDescriptionLMAGLinearizeArcsBIBU), RuleTriggerEvent.Update | RuleTriggerEvent.Insert, "10.00.01")]
        public void LMAG_LinearizeArcs_BIBU(FeatureCancelEventArgs[] eventArgs, params string[] parameters)
        {
            LinearizeArcs2D(eventArgs);
        }

        private void LinearizeArcs2D(FeatureCancelEventArgs[] eventArgs)
        {
            foreach (var eventArg in eventArgs)
            {
                // The try sits inside the loop, so a feature whose linearization throws is left as
                // it is and the remaining features are still processed.
                try
                {
                    Feature feature = eventArg.Feature;
                    if (feature.Geometry != null)
                    {
                        feature.Geometry.LinearizeArcs2D(0.005);
                    }
                }
                catch
                {
                    // no exception handling to avoid blockage of regular working
                }
            }
        }

    }
}
