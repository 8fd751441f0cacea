/*
 * Decides whether a feature class should be processed by a data tool: Filter gives a yes or no,
 * and FilterWithMessage gives the same verdict with a resource text naming the rule that rejected
 * it. Both run one chain of checks (null, view, read-only, then each optional exclusion flag) and
 * stop at the first that fails. The static name tests classify a class by the suffix of its name,
 * compared without regard to case. IsLocationDef instead looks the class ID up in its connection's
 * location definitions. The settings are instance properties, so one configured filter can be
 * reused across many classes.
 */
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Doc;
using BELDERIX.IM.Data.Tools.Core.Process;
using System;
using System.Linq;

namespace BELDERIX.IM.Data.Tools.Core.Data
{
    public class FeatureClassFilter
    {
        public FeatureClassFilter()
        {
        }

        /// <summary>
        /// Exclusion flags read only by Filter and FilterWithMessage; all start off except the
        /// location definition and view exclusions.
        /// </summary>
        public bool ExcludeTopologyFeatureClasses { get; set; } = false;
        public bool ExcludeConnectionFeatureClasses { get; set; } = false;
        public bool ExcludeModelFeatureClasses { get; set; } = false;
        public bool ExcludeLabelFeatureClasses { get; set; } = false;
        public bool ExcludeLocationDefFeatureClasses { get; set; } = true;
        /// <summary>
        /// Has no setter, so it stays true and every class that is not a table is rejected.
        /// </summary>
        public bool ExcludeViews { get; } = true;

        public bool Filter(FeatureClass featureClass)
        {
            if (featureClass == null) { return false; }

            if (featureClass.ReadOnly) { return false; }

            // A view is recognised only by IsTable being false.
            if (this.ExcludeViews && !featureClass.IsTable) { return false; }

            if (this.ExcludeModelFeatureClasses && featureClass.IsModelFeatureClass) { return false; }

            if (this.ExcludeConnectionFeatureClasses && IsConnectionFeatureClass(featureClass)) { return false; }

            // IsTopologyFeatureClass also returns true for connection classes, so this exclusion
            // drops _CONN classes even when ExcludeConnectionFeatureClasses is off.
            if (this.ExcludeTopologyFeatureClasses && IsTopologyFeatureClass(featureClass)) { return false; }

            if (this.ExcludeLabelFeatureClasses && IsLabelFeatureClass(featureClass)) { return false; }

            // Only this check looks beyond the class itself, scanning its connection's location
            // definitions.
            if (this.ExcludeLocationDefFeatureClasses && IsLocationDef(featureClass)) { return false; }
            return true;
        }

        public Result<string> FilterWithMessage(FeatureClass featureClass)
        {
            // A null class is rejected with an empty message, while every other rejection carries
            // a resource text.
            if (featureClass == null) { return new Result<string>(false, string.Empty); }

            // Views are tested before read-only here, whereas Filter tests read-only first; the
            // verdict is the same, but a read-only view reports the no-table message.
            if (this.ExcludeViews && !featureClass.IsTable) { return new Result<string>(false, Properties.Resources.FeatureClassFilterNoTable); }
            if (featureClass.ReadOnly) { return new Result<string>(false, Properties.Resources.FeatureClassFilterReadOnly); }

            if (this.ExcludeModelFeatureClasses && featureClass.IsModelFeatureClass) { return new Result<string>(false, Properties.Resources.FeatureClassFilterModel); }

            if (this.ExcludeConnectionFeatureClasses && IsConnectionFeatureClass(featureClass)) { return new Result<string>(false, Properties.Resources.FeatureClassFilterConn); }

            if (this.ExcludeTopologyFeatureClasses && IsTopologyFeatureClass(featureClass)) { return new Result<string>(false, Properties.Resources.FeatureClassFilterTopology); }

            if (this.ExcludeLabelFeatureClasses && IsLabelFeatureClass(featureClass)) { return new Result<string>(false, Properties.Resources.FeatureClassFilterLabel); }

            if (this.ExcludeLocationDefFeatureClasses && IsLocationDef(featureClass)) { return new Result<string>(false, Properties.Resources.FeatureClassFilterLocationDef); }
            // On acceptance the message is empty.
            return new Result<string>(true, string.Empty);
        }

        private static string connEnding = "_CONN";
        private static string labelEnding = "_TBL";
        /// <summary>
        /// Suffixes that end in _CONN but must not count as connection classes.
        /// </summary>
        private static System.Collections.Generic.List<string> notConnEndings = new System.Collections.Generic.List<string>
        {
        "_HOUSE_CONN"
        };
        private static System.Collections.Generic.List<string> topologyEndings = new System.Collections.Generic.List<string>
        {
           "_TSUR",
           "_TSER",
           "_TISL",
           "_TEDG",
           "_TCEN",
        };

        public static bool IsConnectionFeatureClass(FeatureClass featureClass)
        {
            if (featureClass == null) return false;

            return IsConnectionFeatureClass(featureClass.Name);
        }

        /// <summary>
        /// Expects a non-null name. Exclusions are checked first: "WATER_HOUSE_CONN" ends with
        /// _CONN but matches _HOUSE_CONN, so the result is false, while "WATER_CONN" gives true.
        /// </summary>
        public static bool IsConnectionFeatureClass(string featureClassName)
        {
            if (notConnEndings.Any(ending => featureClassName.EndsWith(ending, StringComparison.InvariantCultureIgnoreCase)))
            {
                return false;
            }

            if (featureClassName.EndsWith(connEnding, StringComparison.InvariantCultureIgnoreCase))
            {
                return true;
            }
            return false;
        }

        public static bool IsTopologyFeatureClass(FeatureClass featureClass)
        {
            if (featureClass == null) return false;

            return IsTopologyFeatureClass(featureClass.Name);
        }

        public static bool IsTopologyFeatureClass(string featureClassName)
        {
            // Connection classes count as topology classes too, so a name like "PIPE_CONN" is true
            // here.
            if (IsConnectionFeatureClass(featureClassName))
            {
                return true;
            }

            if (topologyEndings.Any(ending => featureClassName.EndsWith(ending, StringComparison.InvariantCultureIgnoreCase)))
            {
                return true;
            }
            return false;
        }

        public static bool IsLabelFeatureClass(FeatureClass featureClass)
        {
            if (featureClass == null) return false;

            return IsLabelFeatureClass(featureClass.Name);
        }

        public static bool IsLabelFeatureClass(string featureClassName)
        {
            // Matches names ending in _TBL in any case, such as "ROAD_TBL" or "road_tbl".
            if (featureClassName.ToLower().EndsWith(labelEnding, StringComparison.InvariantCultureIgnoreCase))
            {
                return true;
            }
            return false;
        }


        /// <summary>
        /// A class counts as a location definition class when its ID appears as the line, point,
        /// polygon or collection class of any location definition on its connection. The class must
        /// not be null; Filter and FilterWithMessage rule out null before calling this.
        /// </summary>
        public bool IsLocationDef(FeatureClass featureClass)
        {
            long Id = featureClass.ID;
            foreach (LocationDef locationDef in featureClass.Connection.LocationDefs)
            {
                if (locationDef.LineFeatureClassID == Id)
                {
                    return true;
                }
                if (locationDef.PointFeatureClassID == Id)
                {
                    return true;
                }
                if (locationDef.PolygonFeatureClassID == Id)
                {
                    return true;
                }
                if (locationDef.CollectionFeatureClassID == Id)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
