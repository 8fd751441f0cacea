/*
 * Checks a surface feature's integer AREA_NOMINAL against the summed AREA_NOMINAL of its
 * intersection features, one intersection class at a time. The constructor picks the intersection
 * classes once and stores them in IntersectionFeatureClasses; IsReadyForCheck reports whether any
 * were found. CheckArea then reads that shared list for each feature passed in. It returns one
 * formatted message per class whose sum differs, and an empty list when every sum matches.
 */
using System;
using System.Collections.Generic;
using Autodesk.Map.IM.Data;
using System.Linq;


namespace BELDERIX.IM.CH.LandCH.Functions
{
    class IntersectionAreaChecker
    {
        internal const string AREAATTRIBUTNAME = "AREA_NOMINAL";
        TBConnection tbConnection;
        FeatureClass tsurFeatureClass;

        internal bool IsReadyForCheck;
        internal List<FeatureClass> IntersectionFeatureClasses = new List<FeatureClass>();

        /// <summary>
        /// checkLifeIntersection chooses which name fragment the intersection class must contain:
        /// "IS" when true, which is the default, and "IP" when false.
        /// </summary>
        internal IntersectionAreaChecker(TBConnection connection, FeatureClass featureClass, bool checkLifeIntersection = true)
        {
            tbConnection = connection;
            tsurFeatureClass = featureClass;
            InitIntersectionClass(checkLifeIntersection);
        }

        /// <summary>
        /// Intersection: TSUR and IFLS or TSUR and IPLS
        /// </summary>
        private void InitIntersectionClass(bool checkLifeIntersection)
        {
            string withOrWithoutLife = "IS";
            if (!checkLifeIntersection)
            {
                withOrWithoutLife = "IP";
            }

            // Of the intersections registered for this class, a candidate must pass every filter
            // below to be kept. It must not be LM_IS_ESTATE_OLDNEW, it must be geometrical, and
            // this class must be its primary side.
            foreach (Intersection intersection in tbConnection.Intersections[tsurFeatureClass])
            {
                if (intersection.IntersectionFeatureClassName == "LM_IS_ESTATE_OLDNEW")
                {
                    continue;///ignore
                }
                if (intersection.Type != IntersectionType.Geometrical)
                {
                    continue;
                }
                if (intersection.PrimaryFeatureClassName != tsurFeatureClass.Name)
                {
                    continue;/// Not TSUR intersection (IFLS -> TSUR x BOSAN, IPLS -> TSUR x BOSAN)
                }
                // IndexOf returns -1 when the fragment is absent and 0 when the name starts with
                // it, so both cases are skipped. For example, "AB_IS_X" has "IS" at index 3 and is
                // kept, while "ISX" has it at 0 and is skipped.
                if (intersection.IntersectionFeatureClassName.IndexOf(withOrWithoutLife) <= 0)
                {
                    continue;/// only IPLS or IFLS, not both (TSUR x IPLS|IFLS) 
                }

                IntersectionFeatureClasses.Add(intersection.IntersectionFeatureClass);
            }

            // IsReadyForCheck is true only when at least one class passed all the filters.
            if (IntersectionFeatureClasses.Count() > 0)
            {
                IsReadyForCheck = true;
            }
            else
            {
                IsReadyForCheck = false;
            }
        }

        /// <summary>
        /// Begin Check and return message (empty or not).
        /// </summary>
        /// <param name="featureTsur"></param>
        /// <returns>List: Messages</returns>
        internal List<string> CheckArea(Feature featureTsur)
        {
            List<string> messages = new List<string>();
            int areaTsur = featureTsur.Attributes[AREAATTRIBUTNAME].ValueInt;

            foreach (FeatureClass intersectionClass in IntersectionFeatureClasses)
            {
                // Rows can reference the feature on either side, so the secondary-side and
                // primary-side queries are merged into one list.
                FeatureList intersections = intersectionClass.GetFeatures("FID_SEC = " + featureTsur.FID);
                intersections.AddRange(intersectionClass.GetFeatures("FID_PRIM = " + featureTsur.FID));

                // A class with no rows for this feature gives no message, whatever the feature's
                // own area is.
                if (intersections.Count == 0)
                {
                    continue;
                }
                int sumIntersectionAreas = 0;
                foreach (Feature intersection in intersections)
                {
                    sumIntersectionAreas += intersection.Attributes[AREAATTRIBUTNAME].ValueInt;
                }

                // Worked example: for a feature area of 120, intersections of 70 and 50 sum to 120
                // and give no message. Areas of 70 and 40 sum to 110 and give one message built
                // from the class name, 120 and 110.
                if (!areaTsur.Equals(sumIntersectionAreas))
                {
                    messages.Add(string.Format(Properties.Resources.IntersectionAreaCheckerAreaNotTheSame, intersectionClass.Name, areaTsur, sumIntersectionAreas));
                }
            }

            return messages;
        }
    }
}
