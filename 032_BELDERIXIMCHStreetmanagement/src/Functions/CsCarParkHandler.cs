/*
 * Reads, formats and deletes fee and opening-hour records that belong to a car park through
 * FID_CAR_PARK. The Get...Features methods load metatables, read every feature of the class,
 * filter by car park FID in memory and sort by ORDERING. The dictionary methods build on those to
 * produce one display string per feature. GetOrderNumber gives the next ORDERING value for a new
 * record.
 */
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Forms;

namespace BELDERIX.IM.CH.Streetmanagement.Functions
{
    public static class CsCarParkHandler
    {
        private static string fcCarParkFees = "SM_CS_CAR_PARK_FEES";
        private static string fcCarParkOpenings = "SM_CS_CAR_PARK_OPENING";
        public static Dictionary<Feature, string> GetFeesDictionary(Autodesk.Map.IM.Forms.Document doc, long fid)
        {
            var dict = new Dictionary<Feature, string>();
            foreach (var feature in GetFeesFeatures(doc, fid))
            {
                var description = feature.Attributes.Get("DESCRIPTION").ValueString;
                // COST is formatted as currency in the de-CH culture, independent of the machine's
                // culture.
                var price = String.Format(System.Globalization.CultureInfo.CreateSpecificCulture("de-CH"), "{0:C}", feature.Attributes.Get("COST").Value);
                dict.Add(feature, description + " : " + price);
            }

            return dict;
        }

        public static IEnumerable<Feature> GetFeesFeatures(Autodesk.Map.IM.Forms.Document doc, long fid)
        {
            //Load Metatables
            doc.Connection.LoadMetaTables(true);

            // Filtering happens in memory after all features of the class are fetched, not through
            // a where clause.
            return GetFeesFC(doc).GetFeatures().Where(feature => feature.Attributes.Get("FID_CAR_PARK").ValueLong == fid).OrderBy(feature => feature.Attributes.Get("ORDERING").ValueInt);
        }

        public static FeatureClass GetFeesFC(Autodesk.Map.IM.Forms.Document doc)
        {
            return doc.Connection.FeatureClasses.Get(fcCarParkFees);
        }

        public static Dictionary<Feature, string> GetOpeningsDictionary(Autodesk.Map.IM.Forms.Document doc, long fid)
        {
            var dict = new Dictionary<Feature, string>();
            foreach (var feature in GetOpeningFeatures(doc, fid))
            {
                var description = feature.Attributes.Get("DESCRIPTION").ValueString;
                // TIME_FROM holds hours before the decimal point and minutes after it; "00.00"
                // pads and rounds to two places and '.' becomes ':', so 8.3 gives "08.30" and then
                // "08:30".
                var start = String.Format("{0:00.00}", feature.Attributes.Get("TIME_FROM").ValueDouble).Replace('.', ':');
                var end = String.Format("{0:00.00}", feature.Attributes.Get("TIME_TO").ValueDouble).Replace('.', ':');
                dict.Add(feature, $"{description} : {start}-{end}");
            }
            return dict;
        }

        public static IEnumerable<Feature> GetOpeningFeatures(Autodesk.Map.IM.Forms.Document doc, long fid)
        {
            //Load Metatables
            doc.Connection.LoadMetaTables(true);

            return GetOpeningFC(doc).GetFeatures().Where(feature => feature.Attributes.Get("FID_CAR_PARK").ValueLong == fid).OrderBy(feature => feature.Attributes.Get("ORDERING").ValueInt);
        }

        public static FeatureClass GetOpeningFC(Autodesk.Map.IM.Forms.Document doc)
        {
            return doc.Connection.FeatureClasses.Get(fcCarParkOpenings);
        }

        /// <summary>
        /// The list is seeded with 0 so an empty input yields 1, and a feature whose ORDERING can't
        /// be read counts as 0; orderings 1, 3 and 2 yield 4.
        /// </summary>
        public static int GetOrderNumber(IEnumerable<Feature> features)
        {
            List<int> orderList = new List<int>();
            orderList.Add(0);
            foreach (var feature in features)
            {
                try
                {
                    orderList.Add(feature.Attributes.Get("ORDERING").ValueInt);
                }
                catch (Exception e)
                {
                    orderList.Add(0);
                }
            }
            return orderList.Max() + 1;
        }

        /// <summary>
        /// The fid here is the fee feature's own FID, not the car park's; the class is updated
        /// after the delete.
        /// </summary>
        public static void RemoveFees(Autodesk.Map.IM.Forms.Document doc, long fid)
        {
            FeatureClass fclass = doc.Connection.FeatureClasses.Get("SM_CS_CAR_PARK_FEES");
            fclass.DeleteFeature(fid);
            fclass.Update();
        }

        /// <summary>
        /// Same as RemoveFees for the opening-hours class, again taking the opening feature's own
        /// FID.
        /// </summary>
        internal static void RemoveOpenings(Autodesk.Map.IM.Forms.Document doc, long fid)
        {
            FeatureClass fclass = doc.Connection.FeatureClasses.Get("SM_CS_CAR_PARK_OPENING");
            fclass.DeleteFeature(fid);
            fclass.Update();
        }
    }
}
