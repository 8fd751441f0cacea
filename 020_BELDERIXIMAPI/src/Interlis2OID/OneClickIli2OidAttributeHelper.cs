/*
 * Lazily yields the feature classes that have no attribute of the given name, compared without
 * regard to case, and advances the progress display as it goes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Util;
using Autodesk.Map.IM.DBMaintenance;
using BELDERIX.IM.API.Properties;

namespace BELDERIX.IM.API.Interlis2OID
{
    public sealed class OneClickIli2OidAttributeHelper
    {
        public static IEnumerable<FeatureClass> GetFcWithoutAttribute(IEnumerable<FeatureClass> featureClasses, string oidAttributeName, IStatusDisplay statusDisplay)
        {
            statusDisplay.Maximum = featureClasses.Count();
            statusDisplay.Status = string.Format(Resources.OneClickIli2OidAttribute_Status, oidAttributeName);

            foreach (var fc in featureClasses)
            {
                // A cancel ends the sequence: classes already yielded stay with the caller, and
                // the rest are never checked.
                if (statusDisplay.CancelRequested)
                    break;

                // besitzt FC dieses Attribut nicht
                if (!fc.Attributes.Any(item => item.Name.Equals(oidAttributeName, StringComparison.InvariantCultureIgnoreCase)))
                {
                    yield return fc;
                }

                // One step is taken per class checked, whether or not it was yielded.
                statusDisplay.PerformStep();
            }
        }
    }
}
