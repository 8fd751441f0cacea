/*
 * Runs an interactive map pick and classifies the picked feature against three configured lists of
 * class names: point classes, line classes, and classes whose rows reference another feature by
 * FID. Name matching ignores case. The returned ChooseFeatureResult records the raw pick and
 * whether it suits the caller's point-only flag. It also holds either the referenced feature, for
 * FID classes, or the utility features derived from the picked geometry feature. The FID reader
 * can be supplied, and by default it reads the FID_FEATURE attribute.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Utilities;
using BELDERIX.IM.API.Data;

namespace BELDERIX.IM.API.Controllers {
    public sealed class ChooseFeatureController {
        /// <summary>
        /// Maps a picked feature to the FID it references. Values of zero or below are treated as
        /// no reference.
        /// </summary>
        private readonly Func<Feature, long> getFeatureFidFunc;
        private readonly List<string> pointFeatureClassNames = new List<string>();
        private readonly List<string> lineFeatureClassNames = new List<string>();
        private readonly List<string> fidFeatureFeatureClassNames = new List<string>();

        public ChooseFeatureController(IEnumerable<string> pointFeatureClassNames,
                                        IEnumerable<string> lineFeatureClassNames,
                                        IEnumerable<string> fidFeatureFeatureClassNames,
                                        Func<Feature, long> getFeatureFidFunc) {
            // A null function falls back to reading FID_FEATURE.
            this.getFeatureFidFunc = getFeatureFidFunc ?? GetDefaultFeatureFidFunc();

            // A null list leaves that category empty, so no class ever matches it.
            if (pointFeatureClassNames != null)
                this.pointFeatureClassNames.AddRange(pointFeatureClassNames);

            if (lineFeatureClassNames != null)
                this.lineFeatureClassNames.AddRange(lineFeatureClassNames);

            if (fidFeatureFeatureClassNames != null)
                this.fidFeatureFeatureClassNames.AddRange(fidFeatureFeatureClassNames);
        }

        /// <summary>
        /// Point and line utility classes only; the FID is read from FID_FEATURE.
        /// </summary>
        public ChooseFeatureController(IEnumerable<string> allowedPointUtilityFeatureClassNames,
                                        IEnumerable<string> allowedLineUtilityFeatureClassNames = null)
            : this(allowedPointUtilityFeatureClassNames, allowedLineUtilityFeatureClassNames, null, null) {
        }

        public ChooseFeatureResult ChooseAllowedFeature(Autodesk.Map.IM.Forms.Application application,
                                                         string chooseFeatureTitle,
                                                         bool onlyPoints,
                                                         bool includeFidFeatureClasses,
                                                         IEnumerable<string> allowedFeatureClasses) {
            if (application == null) {
                throw new ArgumentNullException("application");
            }

            if (chooseFeatureTitle == null) {
                throw new ArgumentNullException("chooseFeatureTitle");
            }

            if (allowedFeatureClasses == null) {
                throw new ArgumentNullException("allowedFeatureClasses");
            }

            // The allowed class names are only stored in the result for later validation by
            // IsValidResult. The classification below uses the controller's own lists.
            var result = new ChooseFeatureResult(allowedFeatureClasses);
            Feature chosenFeature;
            FeatureClass chosenFeatureClass;
            int firstPointIndex;
            int secondPointIndex;

            // ChooseFeature returns false when the user cancels. The result then carries only
            // HasUserCancelled.
            if (!application.Documents.Active.Map.ChooseFeature(chooseFeatureTitle,
                                                                out chosenFeature,
                                                                out chosenFeatureClass,
                                                                out firstPointIndex,
                                                                out secondPointIndex)) {
                result.HasUserCancelled = true;

                return result;
            }

            // The raw pick is stored even when the checks below reject it.
            UpdateChooseFeatureResult(result, chosenFeature, chosenFeatureClass, firstPointIndex, secondPointIndex);

            bool isPointFeatureClass = IsPointFeatureClass(chosenFeatureClass);
            bool isFidFeatureClass = includeFidFeatureClasses && IsFidFeatureClass(chosenFeatureClass);
            // With onlyPoints set, a point class or an included FID class is valid. Otherwise line
            // classes are valid too; for example, a class listed only as a line class is rejected
            // when onlyPoints is true.
            bool isValidChoice = (onlyPoints && (isPointFeatureClass || isFidFeatureClass)) ||
                                 (!onlyPoints &&
                                  (isPointFeatureClass || isFidFeatureClass || IsLineFeatureClass(chosenFeatureClass)));
            result.IsValidChoice = isValidChoice;

            if (!isValidChoice)
                return result;

            // The FID branch takes precedence, even when the class is also listed as a point
            // class.
            if (isFidFeatureClass) {
                long fidFeatureFid = getFeatureFidFunc(chosenFeature);

                // The default reader returns -1 when FID_FEATURE is absent, so such picks skip the
                // lookup.
                if (fidFeatureFid > 0) {
                    // The referenced feature is fetched without blob attributes. If none is found,
                    // the FID fields stay null.
                    Feature fidFeature =
                        application.Documents.Active.Connection.FeatureClasses.GetFeatures(new[] { fidFeatureFid },
                                                                                           includeBlobAttributes: false)
                                   .FirstOrDefault();

                    if (fidFeature != null) {
                        result.ChosenFidFeature = fidFeature;
                        result.ChosenFidFeatureClass = fidFeature.FeatureClass;
                    }
                }
            }
            else {
                // If no utility class can be derived from the picked feature, the result keeps an
                // empty utility feature list.
                result.ChosenUtilityFeatureClass = UtilityFeatureClassFactory.GetInstance(chosenFeature);

                if (!result.HasChosenUtilityFeatureClass)
                    return result;

                // The single pick is wrapped in a FeatureList. Null entries in the returned
                // utility features are dropped by AddChosenUtilityFeature.
                result.AddChosenUtilityFeature(result.ChosenUtilityFeatureClass.GetUtilityFeaturesFromGeomFeatures(new FeatureList(chosenFeature)));
            }

            return result;
        }

        private static void UpdateChooseFeatureResult(ChooseFeatureResult result,
                                                       Feature chosenFeature,
                                                       FeatureClass chosenFeatureClass,
                                                       int firstPointIndex,
                                                       int secondPointIndex) {
            result.ChosenFeature = chosenFeature;
            result.ChosenFeatureClass = chosenFeatureClass;
            result.FirstPointIndex = firstPointIndex;
            result.SecondPointIndex = secondPointIndex;
        }

        private bool IsFidFeatureClass(FeatureClass chosenFeatureClass) {
            return HasEqualFeatureClassName(chosenFeatureClass, fidFeatureFeatureClassNames);
        }

        private bool IsLineFeatureClass(FeatureClass chosenFeatureClass) {
            return HasEqualFeatureClassName(chosenFeatureClass, lineFeatureClassNames);
        }

        private bool IsPointFeatureClass(FeatureClass chosenFeatureClass) {
            return HasEqualFeatureClassName(chosenFeatureClass, pointFeatureClassNames);
        }

        private bool HasEqualFeatureClassName(FeatureClass chosenFeatureClass, IEnumerable<string> featureClassNames) {
            // A null class never matches any list.
            if (chosenFeatureClass == null)
                return false;

            return featureClassNames.Any(delegate(string featureClassName) {
                                             return IsEqualFeatureClassName(chosenFeatureClass,
                                                                            featureClassName);
                                         });
        }

        private static bool IsEqualFeatureClassName(FeatureClass chosenFeatureClass, string featureClassName) {
            // Comparison is culture-invariant and ignores case, so "PIPE" matches "Pipe".
            return string.Equals(featureClassName, chosenFeatureClass.Name, StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// The function returns -1 for a null feature or when FID_FEATURE is missing.
        /// </summary>
        public static Func<Feature, long> GetDefaultFeatureFidFunc() {
            return delegate(Feature chosenFeature) {
                       return chosenFeature != null && chosenFeature.Attributes.Contains("FID_FEATURE")
                                  ? chosenFeature.Attributes["FID_FEATURE"].ValueLong
                                  : -1;
                   };
        }
    }
}
