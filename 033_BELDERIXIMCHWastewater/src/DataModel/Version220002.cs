/*
 * Removes the feature class WW_MA_MEASRUE_PLAN_L during the update, but only when it exists and
 * holds no features. A class that still has features is kept and reported as an error. A class
 * that is absent is skipped without a message. Any exception is reported as an error message and
 * is not rethrown.
 */
using System;
using global::Autodesk.Map.IM.Update;
using BELDERIX.IM.CH.Wastewater.Properties;

namespace BELDERIX.IM.CH.Wastewater.DataModel
{
    /// <summary>
    /// Functions to update from version 2.2.0.1 to version 2.2.0.2 of datamodel
    /// </summary>
    internal static class Version220002
    {
        /// <summary>
        /// Main function: Set version
        /// </summary>
        /// <param name="updateHelper">updateHelper</param>
        internal static void SetVersion(DocumentStructure updateHelper)
        {
            if (updateHelper == null)
                throw new ArgumentNullException("updateHelper");

            try
            {
                var featureClass = updateHelper.TBConnection.FeatureClasses["WW_MA_MEASRUE_PLAN_L"];
                // A null lookup result is treated as the class already being gone.
                if (featureClass == null)
                {
                    return;
                }

                // The zero-count test stops a class that still holds data from being dropped. With
                // even one feature, only the error message is sent.
                if (featureClass.GetFeatureCount() == 0)
                {
                    updateHelper.DropFeatureClass("WW_MA_MEASRUE_PLAN_L");
                    // This call uses the overload without a message type, which differs from the
                    // error reports below.
                    updateHelper.SendUpdateInfoMessage(string.Format(Resources.VersionUpdateFeatureClassSuccessDropMessage, "WW_MA_MEASRUE_PLAN_L"));
                }
                else
                {
                    updateHelper.SendUpdateInfoMessage(UpdateMessageType.Error, string.Format(Resources.VersionUpdateFeatureClassNotEmptyNotDropMessage, "WW_MA_MEASRUE_PLAN_L"));
                }
            }
            catch
            {
                // Any failure during the lookup, the count or the drop ends up here.
                updateHelper.SendUpdateInfoMessage(UpdateMessageType.Error, string.Format(Resources.VersionUpdateFeatureClassNotDropErrorMessage, "WW_MA_MEASRUE_PLAN_L"));
            }
        }
    }
}
