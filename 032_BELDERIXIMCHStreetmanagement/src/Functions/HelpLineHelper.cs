/*
 * Maintains straight anchor lines in SM_RS_ANCHOR_LINE from a position point to each related sign.
 * It starts either from a sign, taking its first SM_RS_POSITION parent, or from a position,
 * walking its child signs. Lines are matched to a pair by the FID_RS_POSITION and FID_RS_SIGN
 * attributes. Creating skips pairs that already have a line; updating redraws only lines flagged
 * GB_SYSTEM_CREATED = 1 and adds missing lines only when asked.
 */
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Graphic;

namespace BELDERIX.IM.CH.Streetmanagement.Functions
{
    internal static class HelpLineHelper
    {
        /// <summary>
        /// Class names that IsSign treats as signs, matched by exact name.
        /// </summary>
        private static List<string> singFeatureClassNames =
    new List<string> { "SM_RS_FW_HINT_SIGN", "SM_RS_FW_SIGN_POST", "SM_RS_INFO_NOTES", "SM_RS_NUMBER_PANEL", "SM_RS_SIGN", "SM_RS_SIGN_POST", "SM_RS_SUPPLEMENTS", "SM_RS_TOWN_SIGN" };

        internal static void CreateHelpLineBySign(Document document, Feature feature)
        {
            if (!feature.IsSign())
                return;

            // Only the first parent from the position class is used; a sign without one gets no
            // line.
            var featurePosition = feature.ParentFeatures.Where(f => f.FeatureClass.Name == "SM_RS_POSITION").FirstOrDefault();

            if (featurePosition == null)
                return;

            CreateHelpLine(document: document, featurePosition: featurePosition, featureSign: feature);
        }

        /// <summary>
        /// Non-position features are ignored, and children that are not signs are skipped.
        /// </summary>
        internal static void CreateHelpLinesByPosition(Document document, Feature feature)
        {
            if (feature.FeatureClass.Name != "SM_RS_POSITION")
                return;

            foreach (var childFeature in feature.ChildFeatures)
            {
                if (childFeature.IsSign())
                    CreateHelpLine(document: document, featurePosition: feature, featureSign: childFeature);
            }
        }

        internal static void UpdateHelpLineBySign(Document document, Feature feature, bool createNonExisting)
        {
            if (!feature.IsSign())
                return;

            var featurePosition = feature.ParentFeatures.Where(f => f.FeatureClass.Name == "SM_RS_POSITION").FirstOrDefault();

            if (featurePosition == null)
                return;

            UpdateHelpLine(document: document, featurePosition: featurePosition, featureSign: feature, createNonExisting: createNonExisting);
        }

        /// <summary>
        /// Always passes createNonExisting as false, so updates started from a position never add
        /// missing lines.
        /// </summary>
        internal static void UpdateHelpLinesByPosition(Document document, Feature feature)
        {
            if (feature.FeatureClass.Name != "SM_RS_POSITION")
                return;

            foreach (var childFeature in feature.ChildFeatures)
            {
                if (childFeature.IsSign())
                    UpdateHelpLine(document: document, featurePosition: feature, featureSign: childFeature, false);
            }
        }

        private static void CreateHelpLine(Document document, Feature featurePosition, Feature featureSign)
        {
            var fclassLine = document.Connection.FeatureClasses.Get("SM_RS_ANCHOR_LINE");
            //Check wheter or not a Feature already exists
            var allLines = fclassLine.GetFeatures($"FID_RS_POSITION = {featurePosition.FID} and FID_RS_SIGN = {featureSign.FID}");

            // One line per position and sign pair; an existing line, whatever its flag, blocks
            // creation.
            if (allLines.Count > 0)
                return;

            CreateHelpLine(fclassLine, featurePosition, featureSign);
        }

        private static void CreateHelpLine(FeatureClass fclassLine, Feature featurePosition, Feature featureSign)
        {
            var lineFeature = fclassLine.CreateFeature();

            lineFeature.Geometry = CreateLineString(featurePosition, featureSign);

            lineFeature.TrySetAttributeValue(fieldName: "FID_RS_POSITION", fieldValue: featurePosition.FID);
            lineFeature.TrySetAttributeValue(fieldName: "FID_RS_SIGN", fieldValue: featureSign.FID);
            // Marks the line as system-created; UpdateHelpLine redraws only lines carrying this
            // value 1.
            lineFeature.TrySetAttributeValue(fieldName: "GB_SYSTEM_CREATED", fieldValue: 1);

            fclassLine.InsertFeature(ref lineFeature);
        }

        private static void UpdateHelpLine(Document document, Feature featurePosition, Feature featureSign, bool createNonExisting)
        {
            var fclassLine = document.Connection.FeatureClasses.Get("SM_RS_ANCHOR_LINE");
            //Check wheter or not a Feature already exists
            var lineFeature = fclassLine.GetFeatures($"FID_RS_POSITION = {featurePosition.FID} and FID_RS_SIGN = {featureSign.FID}").FirstOrDefault();

            if (lineFeature == null)
            {
                if (!createNonExisting)
                    return;

                CreateHelpLine(fclassLine, featurePosition, featureSign);
                return;
            }

            UpdateHelpLine(fclassLine, lineFeature, featurePosition, featureSign);
        }

        private static void UpdateHelpLine(FeatureClass fclassLine, Feature lineFeature, Feature featurePosition, Feature featureSign)
        {
            // Lines not flagged 1 keep their current geometry.
            if (lineFeature.Attributes.Get("GB_SYSTEM_CREATED").ValueInt != 1)
                return;

            lineFeature.Geometry = CreateLineString(featurePosition, featureSign);

            fclassLine.UpdateFeature(ref lineFeature);
        }

        /// <summary>
        /// Both geometries are cast to Point, and the cast throws for any other geometry type; only
        /// X and Y are copied into the line.
        /// </summary>
        private static LineString CreateLineString(Feature featurePosition, Feature featureSign)
        {
            var lineString = new LineString();

            var pointPosition = (Point)featurePosition.Geometry;
            lineString.StartPoint = new LinePoint(pointPosition.X, pointPosition.Y);

            var pointSign = (Point)featureSign.Geometry;
            lineString.EndPoint = new LinePoint(pointSign.X, pointSign.Y);

            return lineString;
        }

        private static bool IsSign(this Feature feature)
        {
            return singFeatureClassNames.Contains(feature.FeatureClass.Name);
        }
    }
}
