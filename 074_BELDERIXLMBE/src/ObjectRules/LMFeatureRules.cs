using System;
using Autodesk.Map.IM.Events;
using Autodesk.Map.IM.Exception;
using Autodesk.Map.IM.FeatureRules;
using BELDERIX.IM.API;
using BELDERIX.LM.BE.Kantonskit.Properties;
using log4net;

namespace BELDERIX.LM.BE.ObjectRules
{
    /// <summary>
    /// FeatureRulePlug to check your work.
    /// All methods in this file (classes to be more exact) are collected at maprun start and included in the context menu in
    /// manage database LocalGov::Configuration::MapConfiguration::DataReferences::Actions:
    /// </summary>
    public class LMFeatureRules : FeatureRulePlugIn
    {
        /// <summary>
        /// Logger
        /// </summary>
        private ILog logger;

        /// <summary>
        /// Constructor
        /// </summary>
        public LMFeatureRules()
        {
            logger = LogManager.GetLogger(GetType());
        }

        /// <summary>
        /// Warns and logs after a perimeter has been deleted.
        /// </summary>
        [AfterDeleteFeatureRuleDef(195, nameof(LmBeRuleName.LMBE_WarningDeletePerimeter_AD), nameof(Resources.FRule_WarningDeletePerimeter_AD_Description), "8.00.01")]
        public void LMBE_WarningDeletePerimeter_AD(FidEventArgs[] eventArgs, params string[] parameters)
        {
            WarningDeletePerimeter_AD(eventArgs);
        }

        #region Definition of procedure methods
        private void WarningDeletePerimeter_AD(FidEventArgs[] eventArgs)
        {
            // Only the first deleted FID is logged; an empty array throws here, and further FIDs
            // in a batch delete go unlogged.
            logger.InfoFormat(Resources.FRule_WarningDeletePerimeter_LogMessage, Connection.DocumentName, eventArgs[0].FID.ToString());
            // The warning is shown once per call, however many perimeters were deleted together.
            ShowMessage(Resources.FRule_WarningDeletePerimeter_Message);
        }
        #endregion

        #region Rulenames Enum
        /// <summary>
        /// The rule attribute takes its name through nameof on this member, so renaming it changes
        /// the registered rule name.
        /// </summary>
        internal enum LmBeRuleName
        {
            LMBE_WarningDeletePerimeter_AD
        }
        #endregion
    }
}
