/*
 * Holds the outcome of one map pick: the cancel flag, the raw feature and class, the two point
 * indices, the validity flag, and either derived utility features or an FID-referenced feature. It
 * also keeps the class names the caller allows. ChooseFeatureController fills the settable
 * properties, and IsValidResult and GetChoiceFeatureFid combine them to decide what was chosen.
 */
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Utilities;
using System.Collections.Generic;
using System.Linq;

namespace BELDERIX.IM.API.Controllers {
    public sealed class ChooseFeatureResult {
        #region Public Properties

        public bool HasUserCancelled { get; set; }
        public Feature ChosenFeature { get; set; }
        public FeatureClass ChosenFeatureClass { get; set; }
        public UtilityFeatureClass ChosenUtilityFeatureClass { get; set; }
        #endregion


        public IEnumerable<UtilityFeature> ChosenUtilityFeatures {
            get {
                return chosenUtilityFeatures;
            }
        }

        /// <summary>
        /// Null entries are never stored, because both add methods filter them.
        /// </summary>
        private readonly List<UtilityFeature> chosenUtilityFeatures = new List<UtilityFeature>();
        /// <summary>
        /// A null argument leaves this empty, so no class counts as allowed.
        /// </summary>
        private readonly List<string> allowedFeatureClasses = new List<string>();

        public ChooseFeatureResult(IEnumerable<string> allowedFeatureClasses) {
            if (allowedFeatureClasses != null)
                this.allowedFeatureClasses.AddRange(allowedFeatureClasses);
        }

        /// <summary>
        /// Zero stands for no attribute feature.
        /// </summary>
        public long FirstAttributeFid {
            get {
                Feature firstAttributeFeature = FirstAttributeFeatureFromUtilityFeatures();

                if (firstAttributeFeature != null) {
                    return firstAttributeFeature.FID;
                }

                return 0;
            }
        }

        /// <summary>
        /// Prefers the first utility feature's attribute FID and falls back to the FID-referenced
        /// feature. For example, with no utility features and a referenced feature of FID 42, the
        /// result is 42; with neither, it is 0.
        /// </summary>
        public long GetChoiceFeatureFid() {
            long firstAttributeFeatureFid = FirstAttributeFid;

            if (firstAttributeFeatureFid == 0) {
                return ChosenFidFeature == null ? 0 : ChosenFidFeature.FID;
            }

            return firstAttributeFeatureFid;
        }

        public bool IsAllowedFeatureClass() {
            return IsAllowedUtilityFeatureAtributeClass() || IsAllowedFidFeatureClass();
        }

        private bool IsAllowedFidFeatureClass() {
            // List.Contains compares case-sensitively here, so "Pipe" does not match an allowed
            // "PIPE".
            return ChosenFidFeatureClass != null && allowedFeatureClasses.Contains(ChosenFidFeatureClass.Name);
        }

        private bool IsAllowedUtilityFeatureAtributeClass() {
            // Only the first utility feature's attribute class is checked.
            return chosenUtilityFeatures.Count > 0 &&
                   allowedFeatureClasses.Contains(GetFirstUtilityFeatureAttributeClassNameOrEmpty());
        }

        private string GetFirstUtilityFeatureAttributeClassNameOrEmpty() {
            Feature firstAttributeFeature = FirstAttributeFeatureFromUtilityFeatures();

            if (firstAttributeFeature != null) {
                return firstAttributeFeature.FeatureClass.Name;
            }
            return string.Empty;
        }

        /// <summary>
        /// Returns null when there are no utility features or when the first one has no attribute
        /// feature.
        /// </summary>
        public Feature FirstAttributeFeatureFromUtilityFeatures() {
            var firstUtilityFeature = chosenUtilityFeatures.FirstOrDefault();

            if (firstUtilityFeature == null) {
                return null;
            }

            return firstUtilityFeature.AttrFeature;
        }

        public Feature FirstGeomFeatureFromUtilityFeatures() {
            var firstUtilityFeature = chosenUtilityFeatures.FirstOrDefault();

            if (firstUtilityFeature == null) {
                return null;
            }

            return firstUtilityFeature.GeomFeature;
        }

        /// <summary>
        /// Should contain all FeatureClassNames which should be used for validation
        /// </summary>
        public IEnumerable<string> AllowedFeatureClasses {
            get {
                return allowedFeatureClasses;
            }
        }


        public void AddChosenUtilityFeature(UtilityFeature toAddUtilityFeature) {
            if (toAddUtilityFeature != null)
                chosenUtilityFeatures.Add(toAddUtilityFeature);
        }

        /// <summary>
        /// A null sequence is ignored, and each element goes through the null-filtering single add.
        /// </summary>
        public void AddChosenUtilityFeature(IEnumerable<UtilityFeature> toAddUtilityFeatureRange) {
            if (toAddUtilityFeatureRange == null)
                return;

            foreach (UtilityFeature utilityFeature in toAddUtilityFeatureRange) {
                AddChosenUtilityFeature(utilityFeature);
            }
        }

        public bool HasChosenUtilityFeatureClass {
            get { return ChosenUtilityFeatureClass != null; }
        }

        public bool HasChosenUtilityFeatures {
            get { return chosenUtilityFeatures.Count > 0; }
        }

        public FeatureClass ChosenFidFeatureClass { get; set; }

        public Feature ChosenFidFeature { get; set; }

        public int FirstPointIndex { get; set; }

        public int SecondPointIndex { get; set; }

        public bool IsValidChoice { get; set; }

        public bool HasChosenFidFeature {
            get { return ChosenFidFeature != null; }
        }

        public bool HasChosenFidFeatureClass {
            get { return ChosenFidFeatureClass != null; }
        }

        /// <summary>
        /// A result is valid only if it was not cancelled, the choice was valid, and the raw
        /// feature and class are set. It also needs either utility features with their class or an
        /// FID feature with its class, and finally that class must be in the allowed list.
        /// </summary>
        public bool IsValidResult() {
            if (!HasUserCancelled && IsValidChoice && ChosenFeature != null && ChosenFeatureClass != null) {
                if ((this.ChosenUtilityFeatureClass != null && chosenUtilityFeatures.Count > 0) || (this.HasChosenFidFeature && this.HasChosenFidFeatureClass)) {
                    return this.IsAllowedFeatureClass();
                }
            }
            return false;
        }
    }
}
