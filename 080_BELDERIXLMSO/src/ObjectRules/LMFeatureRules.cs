/*
 * Registers an after-delete feature rule that warns when the mutation perimeter is deleted. The
 * attributed public method is the rule's entry point. It ignores its string parameters and passes
 * the events to a private helper. The helper shows an info-level message and logs the document
 * name and a FID through a logger created for the concrete type in the constructor.
 */
using Autodesk.Map.IM.Logging;
using Autodesk.Map.IM.FeatureRules;
using Autodesk.Map.IM.Events;
using BELDERIX.LM.SO.Kantonskit.Properties;

namespace BELDERIX.LM.SO.ObjectRules {
    /// <summary>
    /// Sammlung der speziellen Objektregeln.
    /// </summary>
    public class LMFeatureRules : FeatureRulePlugIn {
        log4net.ILog logger;
        public LMFeatureRules() {
            logger = log4net.LogManager.GetLogger(GetType());
        }

        /// <summary>
        /// Warnt, wenn der Mutationsperimeter gelöscht wurde.
        /// </summary>
        [AfterDeleteFeatureRuleDefAttribute(195, "LMSO_WarningDeletePerimeter_AD", "FRule_WarningDeletePerimeter_AD_Description", "8.00.01")]
        public void LMSO_WarningDeletePerimeter_AD(FidEventArgs[] eventArgs, params string[] parameters) {
            WarningDeletePerimeter_AD(eventArgs);
        }
        private void WarningDeletePerimeter_AD(FidEventArgs[] eventArgs) {
            ShowMessage("ACHTUNG: der Mutationsperimeter wurde gelöscht!", LogLevel.INF);
            // Only the first event argument's FID is logged, even when several features were
            // deleted in the same call.
            logger.InfoFormat(Resources.FRule_WarningDeletePerimeter_LogMessage, Connection.DocumentName, eventArgs[0].FID.ToString());
        }

        /// <summary>
        /// Die speziellen Regeln. Alle Regelnamen müssen eindeutig sein.
        /// </summary>
        internal enum LmSoRuleName {
            LMSO_WarningDeletePerimeter_AD,
        }
    }
}
