/*
 * Fills the LABEL_TEXT attribute of label features and keeps their anchor lines in step. An
 * instance holds the document, a text function supplied by the caller and the shared settings.
 * InsertLabel and UpdateLabel fetch each label by FID, write the function's text and save the
 * label. When complex labels are enabled, they then hand the label to ComplexLableLineHelper to
 * create or refresh its anchor line. The static text builders read attributes of the label's
 * single parent feature, and for sites also of that parent's child features, and join the values
 * with the literal \P marker. GetLabelFids and GetLabelDefinitionId work the other way, from a
 * parent feature to the FIDs of its labels.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Map;
using Autodesk.Map.IM.Utilities;
using BELDERIX.API.Core.Linq;
using BELDERIX.IM.API.Data;
using BELDERIX.IM.CH.Water.Controllers;
using BELDERIX.IM.CH.Water.Properties;

namespace BELDERIX.IM.CH.Water.Functions
{
    /// <summary>
    /// Hilfsklasse zum Erzeugeh der Labeldefinitionen im DbasefileDialog
    /// </summary>
    internal class ComplexLabelHelper : IComplexLabelUpdater
    {
        /// <summary>
        /// referenz auf das document
        /// </summary>
        private Document doc;

        /// <summary>
        /// Text producer called once per label in InsertLabel and UpdateLabel; the static
        /// GetHydrantLabelText and GetSiteLabelText match this signature.
        /// </summary>
        private readonly Func<TBConnection, Feature, string> getLabelTextFunc;
        /// <summary>
        /// Settings
        /// </summary>
        private WaterSettings settings = WaterSettings.Instance;

        /// <summary>
        /// Der ctor
        /// </summary>
        /// <param name="document">Das Document</param>
        /// <param name="getLabelTextFunc"></param>
        internal ComplexLabelHelper(Document document, Func<TBConnection, Feature, string> getLabelTextFunc)
        {
            // A null function is rejected here because every InsertLabel and UpdateLabel call
            // invokes it without a further check; the document itself is not checked.
            if (getLabelTextFunc == null)
            {
                throw new ArgumentNullException("getLabelTextFunc");
            }

            doc = document;
            this.getLabelTextFunc = getLabelTextFunc;
            // Loads this document's values into the shared settings instance; the
            // GenerateComplexLabels flag read later in InsertLabel and UpdateLabel comes from this
            // load.
            settings.LoadSettings(doc);
        }

        /// <summary>
        /// Erstellt eine Beschriftung für Hydrant-repräsentierende Features.
        /// </summary>
        /// <param name="tbConnection">Verbindung zur Datenbank.</param>
        /// <param name="fLabel">Label-Feature, für das der Text generiert werden soll.</param>
        /// <returns>Der generierte Beschriftungstext.</returns>
        internal static string GetHydrantLabelText(TBConnection tbConnection, Feature fLabel)
        {
            StringBuilder labelText = new StringBuilder();
            FeatureList fParents = fLabel.ParentFeatures;
            // Only a label with exactly one parent gets text; with no parent or several parents
            // the result is an empty string.
            if (fParents.Count == 1)
            {
                Feature fParent = fParents[0];

                double extraction = fParent.Attributes.Get("EXTRACTION").ValueDouble;
                double pressureOperating = fParent.Attributes.Get("PRESSURE_OPERATING").ValueDouble;
                double pressureSupply = fParent.Attributes.Get("PRESSURE_SUPPLY").ValueDouble;
                // Supply and operating pressure get one decimal and extraction its default format,
                // all in the current culture; for example supply 6.27, extraction 1200 and
                // operating 4 give 6.3\P1200  4.0 where the decimal separator is a period.
                labelText.Append(string.Format("{0:f1}\\P{1}  {2:f1}", pressureSupply, extraction, pressureOperating));
            }

            return labelText.ToString();
        }

        /// <summary>
        /// Erstellt eine Beschriftung für Standort-repräsentierende Features.
        /// </summary>
        /// <param name="tbConnection">Verbindung zur Datenbank.</param>
        /// <param name="fLabel">Label-Feature, für das der Text generiert werden soll.</param>
        /// <returns>Der generierte Beschriftungstext.</returns>
        internal static string GetSiteLabelText(TBConnection tbConnection, Feature fLabel)
        {
            StringBuilder labelText = new StringBuilder();
            FeatureList fParents = fLabel.ParentFeatures;
            // As with hydrants, anything other than exactly one non-null parent yields an empty
            // string.
            if (fParents.Count == 1)
            {
                Feature fParent = fParents[0];
                if (fParent != null)
                {
                    long idType = fParent.Attributes.Get("ID_TYPE").ValueLong;
                    // ID_TYPE 2 is handed to SetReservoirText, 7 to SetPumpingStationText, and
                    // every other value gets the fixed placeholder text.
                    switch (idType)
                    {
                        case 2:
                            SetReservoirText(labelText, fParent);
                            break;

                        case 7:
                            SetPumpingStationText(labelText, fParent);
                            break;

                        default:
                            SetStandardComplexLabelText(labelText);
                            break;
                    }
                }
            }

            return labelText.ToString();
        }

        private static void SetPumpingStationText(StringBuilder labelText, Feature fParent)
        {
            // The station header with NAME_NUMBER comes first, then one resource-formatted block
            // per pump child; a station without pumps shows only the header.
            labelText.Append(string.Format(Resources.ComplexLabelHelperNameNumberFormat, fParent.Attributes.Get("NAME_NUMBER").Value));
            IEnumerable<Feature> pumps = GetChildFeatures(fParent, "WA_PO_PU_PUMP");
            foreach (var feature in pumps)
            {
                var desc = feature.Attributes.Get("DESCRIPTION").ValueString;
                var delmanometr = feature.Attributes.Get("DELIVERY_MANOMETRIC").ValueString;
                var delrate = feature.Attributes.Get("DELIVERY_RATE").ValueString;
                // The pump values are read as strings, so they appear as stored, without number
                // formatting.
                labelText.Append(string.Format(Resources.ComplexLabelHelperPumpingStationTextLabelTextFormat, desc, delmanometr, delrate));
            }
        }

        private static void SetReservoirText(StringBuilder labelText, Feature fParent)
        {
            labelText.Append(string.Format(Resources.ComplexLabelHelperNameNumberFormat, fParent.Attributes.Get("NAME_NUMBER").Value));
            IEnumerable<Feature> reservoirs = GetChildFeatures(fParent, "WA_PO_RE_RESERVOIR");
            // Counting enumerates the lazy GetChildFeatures sequence once and the loop below
            // enumerates it again, so the child lookup runs twice.
            var count = reservoirs.Count();
            foreach (var itemWithIndex in reservoirs.Select((item, index) => new { Item = item, Index = index }))
            {
                // Each reservoir starts with its NAME_NUMBER and WATER_CAPACITY in m3, followed by
                // three resource-formatted lines.
                labelText.Append($"{itemWithIndex.Item.Attributes.Get("NAME_NUMBER").Value} {itemWithIndex.Item.Attributes.Get("WATER_CAPACITY").Value} m3\\P");
                labelText.Append(string.Format(Resources.ComplexLabelHelperOverFlowElevationFormat, itemWithIndex.Item.Attributes.Get("OVERFLOW_ELEVATION").Value));
                labelText.Append(string.Format(Resources.ComplexLabelHelperWaterReserveFormat, itemWithIndex.Item.Attributes.Get("WATER_RESERVE").Value));
                labelText.Append(string.Format(Resources.ComplexLabelHelperWaterExtinReserveFormat, itemWithIndex.Item.Attributes.Get("WATER_EXTIN_RESERVE").Value));
                // The double \P separator goes only between reservoirs: with three reservoirs it
                // follows the first and the second, not the third.
                if (itemWithIndex.Index < count - 1)
                {
                    labelText.Append("\\P\\P");
                }
            }
        }

        /// <summary>
        /// Lazily yields the attribute features of the parent's children whose feature class name
        /// equals tablename exactly and case-sensitively.
        /// </summary>
        private static IEnumerable<Feature> GetChildFeatures(Feature parent, string tablename)
        {
            foreach (Feature f in parent.ChildFeatures)
            {
                UtilityFeature[] FeatureArray = null;
                // Children whose table name ends with TBL are skipped; only the others are
                // resolved to utility features.
                if (!f.Table.Name.EndsWith("TBL"))
                {
                    try
                    {
                        // If the factory lookup throws, FeatureArray stays null and the child is
                        // passed over.
                        FeatureArray = UtilityFeatureClassFactory.GetInstance(f).GetUtilityFeaturesFromGeomFeatures(new[] { f });
                    }
                    catch (Exception)
                    {
                    }

                    if (FeatureArray != null && FeatureArray.Length >= 1)
                    {
                        // Only the first utility feature's attribute feature is compared with
                        // tablename.
                        Feature attrFeature = FeatureArray[0].AttrFeature;
                        if (attrFeature.FeatureClass.Name.Equals(tablename))
                        {
                            yield return attrFeature;
                        }
                    }
                }
            }
        }

        internal static void SetStandardComplexLabelText(StringBuilder labelText)
        {
            // Fixed placeholder text for site types that have no specific format.
            labelText.Append("AutoGenLabelText");
        }

        public void UpdateLabel(IEnumerable<long> fids, string featureClass)
        {
            // Null FIDs or an empty class name make this call do nothing.
            if (fids == null || string.IsNullOrEmpty(featureClass))
            {
                return;
            }

            try
            {
                FeatureClass fcLabel = doc.Connection.FeatureClasses.Get(featureClass);
                // FIDs with no matching feature are dropped by IgnoreNullItems; an unknown feature
                // class ends the call through the catch below.
                foreach (Feature f in fids.Select(fidItem => fcLabel.GetFeature(fidItem)).IgnoreNullItems())
                {
                    f.Attributes["LABEL_TEXT"].Value = getLabelTextFunc.Invoke(doc.Connection, f);
                    // A foreach variable cannot be passed by ref, so it is copied before
                    // UpdateFeature.
                    Feature f1 = f;
                    fcLabel.UpdateFeature(ref f1);

                    // The label is saved before its anchor line is refreshed, and
                    // UpdateDefaultHelpLine moves only lines marked as system-created.
                    if (settings.GenerateComplexLabels)
                    {
                        ComplexLableLineHelper.UpdateDefaultHelpLine(this.doc, f1);
                    }
                }
            }
            catch (FeatureClassNotFoundException)
            {
                // wird ignoriert
            }
        }

        public void InsertLabel(IEnumerable<long> fids, string featureClass)
        {
            if (fids == null || string.IsNullOrEmpty(featureClass))
            {
                return;
            }

            try
            {
                FeatureClass fcLabel = doc.Connection.FeatureClasses.Get(featureClass);
                foreach (Feature f in fids.Select(fidItem => fcLabel.GetFeature(fidItem)).IgnoreNullItems())
                {
                    f.Attributes["LABEL_TEXT"].Value = getLabelTextFunc.Invoke(doc.Connection, f);

                    // Unlike UpdateLabel, the anchor line is created before the label is saved. A
                    // new line is inserted on every call, so inserting the same label twice leaves
                    // two lines, and only the first of them is refreshed later.
                    if (settings.GenerateComplexLabels)
                    {
                        ComplexLableLineHelper.CreateDefaultHelpLine(this.doc, f);
                    }

                    var f1 = f;
                    fcLabel.UpdateFeature(ref f1);
                }
            }
            catch (FeatureClassNotFoundException)
            {
                // wird ignoriert
            }
        }

        public void UpdateHelpLine(Feature labelFeature)
        {
            if (labelFeature != null)
            {
                ComplexLableLineHelper.UpdateDefaultHelpLine(this.doc, labelFeature);
            }
        }

        public void UpdateHelpLine(long labelFID, string featureClass)
        {
            var fc = this.doc.Connection.FeatureClasses.Get(featureClass);
            if (fc != null)
            {
                var feature = fc.GetFeature(labelFID);
                ComplexLableLineHelper.UpdateDefaultHelpLine(this.doc, feature);
            }
        }


        internal static List<long> GetLabelFids(Feature havingLabelsFeature, TBConnection connection)
        {
            List<long> labelFids = new List<long>();

            // The id comes from the parent's class name, so only site and hydrant parents can
            // yield labels here; any other class returns an empty list.
            long labelDefId = GetLabelDefinitionId(havingLabelsFeature.FeatureClass.Name);
            if (labelDefId == -1)
            {
                return labelFids;
            }

            // An id with no label definition on this connection also leads to an empty list.
            LabelDef labelDef = connection.LabelDefs[labelDefId];
            if (labelDef != null)
            {
                FeatureList labels = havingLabelsFeature.GetLabelFeatures(labelDef);
                if (labels.Count > 0)
                {
                    foreach (long labelFid in labels.FIDs)
                    {
                        labelFids.Add(labelFid);
                    }
                }
            }

            return labelFids;
        }

        internal static long GetLabelDefinitionId(string parentFeatureClassname)
        {
            if (string.IsNullOrWhiteSpace(parentFeatureClassname))
            {
                return -1;
            }

            // Matching is case-insensitive, so wa_po_hy_hydrant gives 5233 just as
            // WA_PO_HY_HYDRANT does; null, empty, blank or unknown names give -1.
            switch (parentFeatureClassname.ToUpperInvariant())
            {
                case "WA_SI_SITE":
                    return 5543;
                case "WA_PO_HY_HYDRANT":
                    return 5233;
                default:
                    return -1;
            }
        }
    }
}
