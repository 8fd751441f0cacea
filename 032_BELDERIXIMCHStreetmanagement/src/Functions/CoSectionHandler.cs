/*
 * Loads, for one section FID, the linked line, polygon and inspection features from three feature
 * classes and keeps them in fields that the check, sum and display methods read. The constructor
 * loads the lists once. GetInstpectionDictionary reloads all three before reading, so any list
 * read after that call reflects the reload. Length and area are sums of stored LENGTH and AREA
 * attributes, not values measured from geometry, and inspections are fetched newest survey first.
 */
using Autodesk.Map.IM.Data;

using log4net;


namespace BELDERIX.IM.CH.Streetmanagement.Functions
{
    internal class CoSectionHandler
    {
        private readonly ILog logger;
        private TBConnection connection;
        private FeatureList allLines;
        private FeatureList allPolygons;
        private FeatureList allInspections;
        /// <summary>
        /// Kept so GetInstpectionDictionary can reload the lists without the caller passing the
        /// section again.
        /// </summary>
        private long sectionFID;


        internal FeatureList GetLineFeatureList()
        {
            return this.allLines;
        }
        internal FeatureList GetAreaFeatureList()
        {
            return this.allPolygons;
        }
        internal FeatureList GetInstpectionList()
        {
            return this.allInspections;
        }

        internal CoSectionHandler(ref TBConnection connection, Feature section, ILog logInstance)
        {
            this.logger = logInstance;
            this.connection = connection;
            this.sectionFID = section.FID;

            LoadFeatures(connection, section.FID);
        }

        private void LoadFeatures(TBConnection connection, long sectionFid)
        {
            // Metatables are loaded before the feature classes are looked up by name, on every
            // load.
            connection.LoadMetaTables(true);
            // The long FID is concatenated into the where clause, so section 42 gives "FID_SECTION
            // = 42"; the inspection query below filters on FID_CO_SECTION instead and sorts by
            // DATE_SURVEY descending.
            allLines = connection.FeatureClasses["SM_CO_SECTION_L"].GetFeatures("FID_SECTION = " + sectionFid);
            allPolygons = connection.FeatureClasses["SM_CO_SECTION_A"].GetFeatures("FID_SECTION = " + sectionFid);
            allInspections = connection.FeatureClasses["SM_CO_INSPECTION"].GetFeatures("FID_CO_SECTION = " + sectionFid, "DATE_SURVEY DESC");
        }

        /// <summary>
        /// True when at least one line feature was linked at the last load; the area and inspection
        /// checks below work the same way.
        /// </summary>
        internal bool CheckLength()
        {
            if (allLines.Any()) return true;
            else return false;
        }

        internal bool CheckArea()
        {
            if (allPolygons.Any()) return true;
            else return false;
        }

        internal bool CheckInspection()
        {
            if (allInspections.Any()) return true;
            else return false;
        }

        /// <summary>
        /// Returns the no-geometry resource text when there are no lines, otherwise the summed
        /// length formatted "#.00", so 12.3 + 4.5 gives "16.80" and 0.5 gives ".50".
        /// </summary>
        internal string GetLengthString()
        {
            var length = Properties.Resources.CoSectionHandler_GetLengthString_NoGeom;

            if (CheckLength())
            {
                length = GetLength().ToString("#.00");
            }

            return length;
        }

        internal double GetLength()
        {
            double length = 0;

            foreach (var line in allLines)
            {
                length += line.Attributes["LENGTH"].ValueDouble;
            }

            return length;
        }

        internal string GetAreaString()
        {
            // Uses the same no-geometry resource text as the length string when no polygons exist.
            var area = Properties.Resources.CoSectionHandler_GetLengthString_NoGeom;

            if (CheckArea())
            {
                area = GetArea().ToString("#.00");
            }

            return area;
        }

        internal double GetArea()
        {
            double area = 0;

            foreach (var polygon in allPolygons)
            {
                area += polygon.Attributes["AREA"].ValueDouble;
            }

            return area;
        }

        /// <summary>
        /// Reloads all three lists first, so the result reflects the current database, for example
        /// after RemoveInspection; each value is the condition with one decimal, " - ", and the
        /// survey date as day.month.year.
        /// </summary>
        internal Dictionary<Feature, string> GetInstpectionDictionary()
        {
            LoadFeatures(connection, sectionFID);

            var dict = new Dictionary<Feature, string>();
            foreach (var feature in allInspections)
            {
                dict.Add(feature, feature.Attributes["CONDITION_VALUE"].ValueDouble.ToString("0.0") + " - "
                + feature.Attributes["DATE_SURVEY"].ValueDateTime.ToString("dd.MM.yyyy"));
            }

            return dict;
        }

        /// <summary>
        /// Returns the not-applicable resource when no inspections exist and the single condition
        /// when there is one. With several, it scans for the latest DATE_SURVEY instead of relying
        /// on load order, and the strict comparison keeps the first of equal dates; surveys rated
        /// 2.0 and a later 3.5 give "3.5".
        /// </summary>
        internal string GetActualConditionsString()
        {
            var display = Properties.Resources.CoSectionHandlerNotApplicable;

            if (allInspections.Count == 1)
            {
                display = allInspections[0].Attributes["CONDITION_VALUE"].ValueDouble.ToString("0.0");
            }
            if (allInspections.Count > 1)
            {
                // Starting at DateTime.MinValue lets the first inspection with any real date
                // become the current candidate.
                var latestDate = DateTime.MinValue;
                foreach (var inspectionFeature in allInspections)
                {
                    if (latestDate < inspectionFeature.Attributes["DATE_SURVEY"].ValueDateTime)
                    {
                        latestDate = inspectionFeature.Attributes["DATE_SURVEY"].ValueDateTime;
                        display = inspectionFeature.Attributes["CONDITION_VALUE"].ValueDouble.ToString("0.0");
                    }
                }
            }

            return display;
        }

        /// <summary>
        /// Reads every feature of the inspection class and takes the one matching both the section
        /// and the inspection FID. First throws when nothing matches. The cached allInspections is
        /// not changed, so GetInstpectionDictionary is the call that reloads it.
        /// </summary>
        internal void RemoveInspection(long fidSection, long fidInspection)
        {
            FeatureClass fclass = connection.FeatureClasses["SM_CO_INSPECTION"];

            //Find Features Related to Section & Inspection
            Feature inspection = fclass.GetFeatures().First(item => item.Attributes["FID_CO_SECTION"].ValueLong == fidSection && item.FID == fidInspection);

            //Delete from Database
            fclass.DeleteFeature(inspection.FID);
        }
    }
}
