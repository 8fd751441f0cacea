/*
 * Reports every feature-class table that has no ILI2_OID attribute. Analyze narrows the
 * connection's feature classes to tables that are not model classes, are not on a fixed ignore
 * list and are not taken as topology by their name suffix. It hands these to
 * OneClickIli2OidAttributeHelper, which yields the ones without the attribute. Each yielded class
 * becomes one result row of name and caption, matching the two column titles set in the
 * constructor.
 */
using Autodesk.Map.IM.DBMaintenance.Checks;
using Autodesk.Map.IM.Tools.Localization;
using BELDERIX.API.Core.Linq;
using BELDERIX.IM.API.Properties;
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Util;

namespace BELDERIX.IM.API.Interlis2OID
{
    public class OneClickIli2OidAttribute : DatabaseCheck
    {
        private const string ili2AttrName = "ILI2_OID";

        public override string Title => string.Format(Resources.OneClickIli2OidAttribute_Titel, ili2AttrName);

        public override string Description => string.Format(Resources.OneClickIli2OidAttribute_Caption, ili2AttrName);

        public enum Error
        {
            [LRKeyDescription("OneClickIli2OidAttribute_Error_FcWithoutOID")]
            ILI2_OID_NotFound
        }

        public OneClickIli2OidAttribute()
        {
            ResultsTitle = new[]
            {
                Resources.Table,
                Resources.FeatureClass
            };
        }

        public override void Analyze(IStatusDisplay statusDisplay)
        {
            // The query is deferred, so its filters run again each time it is enumerated: once for
            // Count below and again inside the helper.
            var relevantItems = Connection.FeatureClasses.Where(item => !IsTopology(item) && !item.IsModelFeatureClass && item.IsTable  && !IsIgnored(item));

            statusDisplay.Maximum = relevantItems.Count();
            statusDisplay.Status = string.Format(Resources.OneClickIli2OidAttribute_Status, ili2AttrName);

            // The helper is an iterator, so nothing is checked until ForEach enumerates it. It
            // then overwrites the maximum and status set above with the same values, and it stops
            // early on cancel.
            OneClickIli2OidAttributeHelper.GetFcWithoutAttribute(relevantItems, ili2AttrName, statusDisplay)
                .ForEach(fc =>
                {
                    Results.Add(new Result(Error.ILI2_OID_NotFound,
                        new object[] {fc.Name, fc.Caption}));
                });
        }

        private static bool IsIgnored(FeatureClass featureClass)
        {
            var ignoredList =  new List<string> 
                   {"TB_FEATURE_GROUP",
                    "TB_FEATURE_GROUP_FEATURE",
                    "CONSTRUCT",
                    "CONSTRUCT_LINES",
                    "CONSTRUCT_MARKERS",
                    "CONSTRUCT_POINTS",
                    "CONSTRUCT_POINTS_TBL"
                   };

            var featureClassName = featureClass.Name;
            // Matching ignores case, so "construct_points" is skipped just like
            // "CONSTRUCT_POINTS".
            if (ignoredList.Any(ignoredItem => featureClassName.Equals(ignoredItem, StringComparison.InvariantCultureIgnoreCase)))
                return true;
            return false;
        }

        private static bool IsTopology(FeatureClass featureClass)
        {
            var topologyEndings = new List<string> {"_TSUR", "_TSER", "_TISL", "_TEDG", "_TCEN", "_CONN"};
            var whiteListEndings = new List<string> { "WA_PO_HC_HOUSE_CONN", "GA_PO_HC_HOUSE_CONN" };

            var featureClassName = featureClass.Name;
            // The whitelist is checked first because both of its names end in "_CONN". Without it,
            // "WA_PO_HC_HOUSE_CONN" would count as topology and be dropped, while a name such as
            // "X_TEDG" still returns true below.
            if (whiteListEndings.Any(ending => featureClassName.EndsWith(ending, StringComparison.InvariantCultureIgnoreCase)))
                return false;

            if (topologyEndings.Any(ending => featureClassName.EndsWith(ending, StringComparison.InvariantCultureIgnoreCase)))
                return true;

            return false;
        }

    }
}
