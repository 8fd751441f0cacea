/*
 * Turns feature class names into captions by looking up each name on the connection. Names whose
 * lookup gives null are skipped, so the output can be shorter than the input and keeps the input
 * order.
 */
using System;
using System.Collections.Generic;
using Autodesk.Map.IM.Data;

namespace BELDERIX.IM.API.Data
{
    public static class FeatureClassHelpers
    {
        public static IEnumerable<string> GetFeatureClassCaptions(IEnumerable<string> featureClassNames, TBConnection connection)
        {
            // Because this is an iterator, the null checks run only when enumeration starts, not
            // at the call.
            CheckParameters(featureClassNames, connection);
            foreach (FeatureClass featureClass in GetFeatureClassesByNames(featureClassNames, connection))
            {
                yield return featureClass.Caption;
            }
        }

        private static IEnumerable<FeatureClass> GetFeatureClassesByNames(IEnumerable<string> featureClassNames, TBConnection connection)
        {
            CheckParameters(featureClassNames, connection);
            foreach (string featureClassName in featureClassNames)
            {
                FeatureClass featureClass = connection.FeatureClasses[featureClassName];
                if (featureClass != null)
                    yield return featureClass;
            }
        }

        /// <summary>
        /// This runs once from each of the two iterators on every enumeration.
        /// </summary>
        private static void CheckParameters(IEnumerable<string> featureClassNames, TBConnection connection)
        {
            if (featureClassNames == null)
            {
                throw new ArgumentNullException("featureClassNames");
            }
            if (connection == null)
            {
                throw new ArgumentNullException("connection");
            }
        }
    }
}
