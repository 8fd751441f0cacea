/*
 * Builds multi-line label texts for wastewater point features and writes them into the LABEL_TEXT
 * attribute of their label features. UpdateLabel looks up label features by FID in the label class
 * given to the constructor, then passes each one to the injected text function and saves the
 * result. The static text builders read the label's single parent point and query WW_PI_SECTION
 * for sections whose from or to FID is that point. They then join designation, cover height,
 * section lines and bottom elevation, each part ending with the "\P" marker except the last.
 * Number format, separator and the hide options all come from WasteWaterSettings.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Autodesk.Map.IM.Data;
using BELDERIX.API.Core.Linq;
using BELDERIX.IM.CH.Wastewater.Controllers;

namespace BELDERIX.IM.CH.Wastewater.Functions
{
    internal class ComplexLabelHelper : IComplexLabelUpdater
    {
        /// <summary>
        /// Looked up once by name in the constructor; if the connection has no class of that name
        /// this stays null and UpdateLabel does nothing.
        /// </summary>
        private FeatureClass fcLabel;
        private TBConnection connection;
        /// <summary>
        /// Gets the connection and the label feature and returns the full LABEL_TEXT value;
        /// GetManholeLabelText, GetSpecialConstrLabelText and GetSeepageLabelText match this
        /// signature, while GetSewageLabelText takes only the feature.
        /// </summary>
        private readonly Func<TBConnection, Feature, string> getLabelTextFunc;

        internal ComplexLabelHelper(string labelClassName,
                                  TBConnection connection,
                                  Func<TBConnection, Feature, string> getLabelTextFunc)
        {
            // Only the text function is checked here; a null connection fails on the next line
            // instead.
            if (getLabelTextFunc is null) { throw new ArgumentNullException(nameof(getLabelTextFunc)); }

            this.fcLabel = connection.FeatureClasses[labelClassName];
            this.connection = connection;
            this.getLabelTextFunc = getLabelTextFunc;
        }

        public void UpdateLabel(IEnumerable<long> fids)
        {
            // A null FID set is treated as empty, and it is copied into a list so it is only
            // enumerated once.
            if (fids == null) { fids = Enumerable.Empty<long>(); }
            IList<long> fidList = fids as IList<long> ?? fids.ToList();


            if (this.fcLabel == null || fids == null) { return; }
            if (!fidList.Any()) { return; }


            // Each FID is looked up in the label class, and the results are rewritten one at a
            // time by the private overload.
            IEnumerable<Feature> labelFeatures = fidList.Select(fidItem => this.fcLabel.GetFeature(fidItem)).IgnoreNullItems();


            foreach (var labelFeature in labelFeatures) { UpdateLabel(labelFeature); }
        }

        private Feature UpdateLabel(Feature feature)
        {
            // The text is built from the label feature as it is before the update, so the parent
            // and section data must already be saved.
            feature.Attributes["LABEL_TEXT"].Value = this.getLabelTextFunc(this.connection, feature);

            var updatedFeature = feature;
            // UpdateFeature takes the feature by ref, so the instance returned may differ from the
            // one passed in.
            this.fcLabel.UpdateFeature(ref updatedFeature);
            return updatedFeature;
        }

        internal static string GetManholeLabelText(TBConnection tbConnection, Feature fLabel)
        {
            return GetStandardComplexLabelText(tbConnection, fLabel);
        }

        /// <summary>
        /// Unlike the standard builder, this one has no section lines and passes null section
        /// lists, so GetBottomElevation always shows a bottom elevation that is set.
        /// </summary>
        internal static string GetSewageLabelText(Feature fLabel)
        {
            var text = new StringBuilder();

            FeatureList fParents = fLabel.ParentFeatures;

            // A label with no parent, or with several parents, gets empty text.
            if (fParents.Count != 1) { return text.ToString(); }

            Feature feature = fParents[0];

            if (feature == null) { return text.ToString(); }

            text.Append(GetDesignation(feature));
            text.Append(GetCover(feature));
            text.Append(GetBottomElevation(feature, null, null));

            return text.ToString();
        }

        internal static string GetSpecialConstrLabelText(TBConnection tbConnection, Feature fLabel)
        {
            return GetStandardComplexLabelText(tbConnection, fLabel);
        }

        internal static string GetSeepageLabelText(TBConnection tbConnection, Feature fLabel)
        {
            return GetStandardComplexLabelText(tbConnection, fLabel);
        }

        /// <summary>
        /// Output order is designation, cover, outgoing (OUTPUT_*) lines of sections ending at the
        /// point, incoming (INPUT_*) lines of sections starting there, then bottom elevation.
        /// </summary>
        internal static string GetStandardComplexLabelText(TBConnection tbConnection, Feature fLabel)
        {
            var text = new StringBuilder();

            FeatureList fParents = fLabel.ParentFeatures;

            if (fParents.Count != 1) { return text.ToString(); }

            Feature feature = fParents[0];

            if (feature == null) { return text.ToString(); }


            // The section lists are built once and used both for the section lines and for the
            // identical-height check in GetBottomElevation.
            List<Feature> fromSections = GetFromSections(tbConnection, feature.FID).ToList();
            List<Feature> toSections = GetToSections(tbConnection, feature.FID).ToList();


            text.Append(GetDesignation(feature));
            text.Append(GetCover(feature));
            text.Append(GetSectionToText(toSections));
            text.Append(GetSectionFromText(fromSections));
            text.Append(GetBottomElevation(feature, fromSections, toSections));

            return text.ToString();
        }

        private static bool IsEqualDouble(double first, double second)
        {
            return first == second;
        }

        /// <summary>
        /// Returns true when the hide option is off. When it is on, it returns true only if the
        /// bottom height differs from both the lowest OUTPUT_Z of incoming sections and the lowest
        /// INPUT_Z of outgoing ones. For example, bottom 412.30 with an incoming minimum of 412.30
        /// gives false, so the S line is left out.
        /// </summary>
        private static bool IsDifferentBottomHeight(double bottomHeight, List<Feature> fromSections,
            List<Feature> toSections)
        {
            // The comparison is exact equality on doubles, so 412.3 and 412.3000001 count as
            // different.
            return
                (!WasteWaterSettings.Instance.ComplexLabelHideIdenticalHeightsEnabled)
                || (!IsEqualDouble(bottomHeight, CalculateMinSections(toSections, ToAttributeHeightName, double.MinValue))
                    && !IsEqualDouble(bottomHeight, CalculateMinSections(fromSections, FromAttributeHeightName, double.MinValue)));
        }

        private static double CalculateMinSections(List<Feature> sections, string attributeName, double defaultMinHeight)
        {
            // An empty list yields double.MinValue, which no real height equals, so that side
            // never hides the bottom elevation.
            if (!sections.Any()) { return defaultMinHeight; }

            // Sections whose height is missing or DBNull are skipped; if none are left, the
            // default is returned.
            var attrValues = sections.Select(section => section.Attributes[attributeName]).Where(IsValidAttributeValue).ToArray();

            return attrValues.Any() ? attrValues.Min(attributeMin => attributeMin.ValueDouble) : defaultMinHeight;
        }

        private static bool IsValidAttributeValue(Autodesk.Map.IM.Data.Attribute attributeValue)
        {
            return attributeValue != null && !attributeValue.IsDBNull;
        }

        private static string GetSectionFromText(IEnumerable<Feature> fromSections)
        {
            return GetSectionInfos(fromSections, "INPUT_TEXT", FromAttributeHeightName);
        }

        [SuppressMessage("SonarLint",  "S6964:Replace this attribute with a field/property initializer", Justification = "Restructuring not jet wanted")]
        [SuppressMessage("ReSharper", "ConvertToLambdaExpression", Justification = "Restructuring not jet wanted")]
        private static String FromAttributeHeightName
        {
            get
            {
                return "INPUT_Z";
            }
        }


        private static string GetSectionToText(IEnumerable<Feature> toSections)
        {
            return GetSectionInfos(toSections, "OUTPUT_TEXT", ToAttributeHeightName);
        }

        [SuppressMessage("SonarLint",  "S6964:Replace this attribute with a field/property initializer", Justification = "Restructuring not jet wanted")]
        [SuppressMessage("ReSharper", "ConvertToLambdaExpression", Justification = "Restructuring not jet wanted")]
        private static string ToAttributeHeightName
        {
            get
            {
                return "OUTPUT_Z";
            }
        }

        /// <summary>
        /// Each section with text and height adds "text&lt;sep&gt;height\P". Text without height
        /// adds "text&lt;sep&gt;-\P" unless empty heights are hidden. A section without text adds
        /// nothing.
        /// </summary>
        private static string GetSectionInfos(IEnumerable<Feature> sections,
                                      string attrTextName,
                                      string attrHeigthName)
        {
            var text = new StringBuilder();
            if (sections == null) { sections = Enumerable.Empty<Feature>(); }
            IList<Feature> sectionsList = (sections as IList<Feature>) ?? sections.ToList();
            if (!sectionsList.Any()) { return text.ToString(); }
            foreach (var section in sectionsList)
            {
                if (HasTextAndHeightValue(attrTextName, attrHeigthName, section))
                {
                    text.Append(
                        $"{section.Attributes[attrTextName].ValueString}{GetComplexLabelSeparationChar}{ToStringWithCultureCorrection(section.Attributes[attrHeigthName].ValueDouble)}");

                    text.Append("\\P");
                }
                else if (HasOnlyTextValue(attrTextName, attrHeigthName, section))
                {
                    text.Append(
                        $"{section.Attributes[attrTextName].ValueString}{GetComplexLabelSeparationChar}-");

                    text.Append("\\P");
                }
            }

            return text.ToString();
        }

        private static bool HasOnlyTextValue(string attrTextName, string attrHeigthName, Feature f)
        {
            return (!f.Attributes[attrTextName].IsDBNull)
                   && ((f.Attributes[attrHeigthName].IsDBNull)
                       && (!WasteWaterSettings.Instance.ComplexLabelHideEmptyHeightsEnabled));
        }

        private static bool HasTextAndHeightValue(string attrTextName, string attrHeigthName, Feature f)
        {
            return (!f.Attributes[attrTextName].IsDBNull)
                   && (!f.Attributes[attrHeigthName].IsDBNull);
        }

        private static IEnumerable<Feature> GetFromSections(TBConnection tbConnection, long fidPoint)
        {
            return GetSections(tbConnection, fidPoint, "FID_FEATURE_FROM", "INPUT_TEXT");
        }

        private static IEnumerable<Feature> GetToSections(TBConnection tbConnection, long fidPoint)
        {
            return GetSections(tbConnection, fidPoint, "FID_FEATURE_TO", "OUTPUT_TEXT");
        }

        private static IEnumerable<Feature> GetSections(TBConnection tbConnection, long fidPoint,
            string attrRelName, string attrTextName)
        {
            // The filter is built by joining strings, e.g. point FID 42 gives "FID_FEATURE_FROM =
            // 42"; the text attribute name is passed as the second argument.
            return tbConnection.FeatureClasses["WW_PI_SECTION"].GetFeatures(attrRelName + " = " + fidPoint.ToString(), attrTextName);
        }

        private static string GetCover(Feature f)
        {
            // A missing REF_Z gives either nothing or a "D<sep>- \P" placeholder, depending on the
            // hide-empty-heights setting.
            if (f.Attributes["REF_Z"].IsDBNull)
            {
                return (WasteWaterSettings.Instance.ComplexLabelHideEmptyHeightsEnabled)
                    ? string.Empty
                    : $"D{GetComplexLabelSeparationChar}" + "- \\P";
            }

            return $"D{GetComplexLabelSeparationChar}" + ToStringWithCultureCorrection(f.Attributes["REF_Z"].ValueDouble) + "\\P";
        }

        private static string GetBottomElevation(Feature f, List<Feature> fromSections, List<Feature> toSections)
        {
            // This is the last part of the label, so unlike the other parts it has no trailing
            // "\P".
            if (f.Attributes["BOTTOM_ELEVATION"].IsDBNull)
            {
                return (WasteWaterSettings.Instance.ComplexLabelHideEmptyHeightsEnabled)
                    ? string.Empty
                    : $"S{GetComplexLabelSeparationChar}" + "-";
            }

            var bottomHeight = f.Attributes["BOTTOM_ELEVATION"].ValueDouble;

            // When the point has no connected sections at all, the bottom elevation is shown
            // without the identical-height check.
            if (((fromSections == null || !fromSections.Any()) && (toSections == null || !toSections.Any()))
                || IsDifferentBottomHeight(bottomHeight, fromSections, toSections))
            {
                return $"S{GetComplexLabelSeparationChar}" + ToStringWithCultureCorrection(f.Attributes["BOTTOM_ELEVATION"].ValueDouble);
            }

            // Reached only when the hide-identical option is on and the bottom height matches a
            // connected section's lowest height.
            return string.Empty;
        }

        private static string GetComplexLabelNumberFormat
        {
            get
            {
                return WasteWaterSettings.Instance.ComplexLabelDecimalFormat
                       ?? Wastewater.Properties.Resources.ComplexLabelDefaultDecimalFormat;
            }
        }

        private static string GetComplexLabelSeparationChar
        {
            get
            {
                return WasteWaterSettings.Instance.ComplexLabelSeparationChar
                       ?? Wastewater.Properties.Resources.ComplexLabelDefaultSeparationChar;
            }
        }

        /// <summary>
        /// Formats heights with the current thread culture, but with the decimal and group
        /// separators fixed below.
        /// </summary>
        private static string ToStringWithCultureCorrection(double valueToFormat)
        {
            return ToStringWithCultureCorrection(valueToFormat, GetComplexLabelNumberFormat, Thread.CurrentThread.CurrentCulture);
        }

        private static string ToStringWithCultureCorrection(double valueToFormat, string format, CultureInfo cultureInfo)
        {
            // The culture is cloned so that the separators can be changed without touching the
            // thread's culture. With format "N2", 1234.5 becomes "1'234.50".
            var dynamicCulture = cultureInfo.Clone() as CultureInfo;
            dynamicCulture.NumberFormat.NumberDecimalSeparator = ".";
            dynamicCulture.NumberFormat.NumberGroupSeparator = "'";

            dynamicCulture.NumberFormat.CurrencyDecimalSeparator = ".";
            dynamicCulture.NumberFormat.CurrencyGroupSeparator = "'";

            return valueToFormat.ToString(format, dynamicCulture);
        }

        private static String GetDesignation(Feature f)
        {
            if (!f.Attributes["DESIGNATION"].IsDBNull) { return f.Attributes["DESIGNATION"].ValueString + "\\P"; }

            return "";
        }

        /// <summary>
        /// This is an iterator, so nothing is looked up until it is enumerated. It yields no FIDs
        /// when the parent class has no mapped label definition, or when the connection has no
        /// label definition with that id.
        /// </summary>
        internal static IEnumerable<long> GetComplexLabelFids(Feature havingLabelsFeature, TBConnection connection)
        {
            var labelDefinitionId = GetLabelDefinitionId(havingLabelsFeature.FeatureClass.Name);
            if (labelDefinitionId == -1) yield break;

            LabelDef ld = connection.LabelDefs[labelDefinitionId];
            if (ld != null)
            {
                FeatureList attrLabelFeaturesList = havingLabelsFeature.GetLabelFeatures(ld);
                if (attrLabelFeaturesList.Count > 0)
                {
                    foreach (var lf in attrLabelFeaturesList.FIDs)
                    {
                        yield return lf;
                    }
                }
            }
        }

        /// <summary>
        /// Maps a parent feature class name, ignoring case, to a fixed label definition id; blank
        /// or unlisted names return -1.
        /// </summary>
        private static long GetLabelDefinitionId(string parentFeatureClassname)
        {
            if (string.IsNullOrWhiteSpace(parentFeatureClassname)) return -1;

            switch (parentFeatureClassname.ToUpperInvariant())
            {
                case "WW_PO_MA_MANHOLE":
                {
                    return 2653;
                }
                case "WW_PO_SW_SEWAGE_WORKS":
                {
                    return 2693;
                }
                case "WW_PO_SC_SPEC_CONSTR":
                {
                    return 2663;
                }
                case "WW_PO_SI_SEEPAGE_INST":
                {
                    return 2673;
                }
                default:
                {
                    return -1;
                }
            }
        }
    }
}
