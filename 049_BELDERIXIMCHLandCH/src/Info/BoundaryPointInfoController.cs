/*
 * Shows, for each point-number group, the feature whose point number is highest within the group's
 * range. ShowInfoDialog builds a two-column InfoForm, and LoadDataAndShowForm picks a loader from
 * the active layer's point-number type. Each loader derives a prefix and the group's min/max
 * before calling GetHighestPointNumber, which takes the best candidate from every feature class
 * linked to the group and keeps the highest overall. A point number counts only if it is the
 * prefix followed by exactly IncrementSize characters that parse to a value from 1 within the
 * range bounds, as IsFeatureInRange checks.
 */
namespace BELDERIX.IM.CH.LandCH.Info
{
    using Autodesk.Map.IM.BaseFeatureRules.PointNumbering;
    using Autodesk.Map.IM.BaseFeatureRules.PointNumbering.Layer;
    using Autodesk.Map.IM.Data;
    using Autodesk.Map.IM.Data.MetaData;
    using Autodesk.Map.IM.Data.Doc.PointNumbering;
    using Autodesk.Map.IM.Forms;
    using Autodesk.Map.IM.Tools.DataValidation;
    using BELDERIX.IM.CH.LandCH.ExtensionMethods;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;
    using BELDERIX.IM.CH.LandCH.Logic;
    using FeatureExtensionMethods = ExtensionMethods.FeatureExtensionMethods;
    using LandCHStringOperations = Logic.StringOperations;
    using Collections = Autodesk.Map.IM.Collections;
    
    
    /// <summary>
    /// Stellt Funktionen bereit um den höchsten Punkt für einen jeweiligen BeldeRixPunktgruppe anzuzeigen.
    /// Dazu zählen Grenzpunkte, Hilfspunkte, Fluchtpunkte sowie Hoheitsgrenzsteine
    /// </summary>
    public class BoundaryPointInfoController
    {
        private PointNumberLayer layer;
        private PointNumberGroupList groups;
        private Document document;

        /// <summary>
        /// All three arguments are stored only when none of them is null; otherwise every field
        /// stays null.
        /// </summary>
        public BoundaryPointInfoController(Document doc, PointNumberLayer layer, PointNumberGroupList groups)
        {
            if (doc != null && layer != null && groups != null)
            {
                this.layer = layer;
                this.groups = groups;
                this.document = doc;
            }
        }

        public void ShowInfoDialog()
        {
            InfoForm form;

            form = new InfoForm(LandCH.Properties.Resources.BoundaryPointInfoController_InfoFormTitle);
            form.AddColumn(LandCH.Properties.Resources.HighestPointNumber_FeatureClassName, -1);
            form.AddColumn(LandCH.Properties.Resources.HighestPointNumber_Pointnumber, -1);
            LoadDataAndShowForm(form);
        }

        private void LoadDataAndShowForm(InfoForm form)
        {
            // An invalid layer, or one without an active layer, stops here with a message, and no
            // form is shown.
            if (!this.layer.IsValid || this.layer.ActiveLayer == null)
            {
                MessageBox.Show(LandCH.Properties.Resources.BoundaryPointInfoController_PointNumberSettingIsNotSupported);
                return;
            }

            // Standard, Company and Industrial types are rejected with the same message.
            // ConstructionSite takes the prefix from each group and ConstructionSiteIndustry from
            // the layer. Any other type falls through and shows the form with no rows.
            switch (this.layer.ActiveLayer.PNType)
            {
                case PointNumberType.Standard:
                case PointNumberType.Company:
                case PointNumberType.Industrial:
                    MessageBox.Show(LandCH.Properties.Resources.BoundaryPointInfoController_PointNumberSettingIsNotSupported);
                    return;
                case PointNumberType.ConstructionSite:
                    this.LoadInfosFromGroups(form);
                    break;
                case PointNumberType.ConstructionSiteIndustry:
                    this.LoadInfosFromIndustryModel(form);
                    break;
                default:
                    break;
            }

            form.GetRowCount();
            form.ResizeColumns();
            form.Show();
        }

        private void LoadInfosFromGroups(InfoForm form)
        {
            int increment;

            increment = this.layer.ActiveLayer.IncrementSize;

            // A group is added to the form for every point-number group, even if no row is added
            // to it later.
            foreach (PointNumberGroup group in this.groups)
            {
                string prefix;
                long min;
                long max;
                Tuple<Feature, string> highestPointNumber;
                ListViewItem item;

                form.AddGroup(group.Name, group.Name);
                //Die Prefixe teilen sich zwischen 2 Gruppen den selben Wert, es bedarf jedoch nicht prüfung ob Prefix Werte gleich sind, -> Praxis
                prefix = group.GenericField.Split(new[] { ';' }).LastOrDefault();
                // A missing range bound becomes -1, which makes the min/max check below skip the
                // group.
                min = group.RangeMinimum.HasValue ? group.RangeMinimum.Value : -1;
                max = group.RangeMaximum.HasValue ? group.RangeMaximum.Value : -1;

                if (min >= 0 && max >= 0)
                {
                    highestPointNumber = this.GetHighestPointNumber(increment, group, prefix, min, max);
                    if (highestPointNumber != null)
                    {
                        item = new ListViewItem(new string[] { highestPointNumber.Item1.FeatureClass.Caption, highestPointNumber.Item2 });
                        item.Group = form.GetGroup(group.Name);
                        form.AddRow(item);
                    }
                }
            }
        }

        private void LoadInfosFromIndustryModel(InfoForm form)
        {
            PNDocumentLayer layer;
            int increment;
            string prefix;

            // The prefix comes from the active layer when it is a PNDocumentLayer. With no such
            // layer, or an empty prefix, the method returns before adding any group, leaving the
            // form empty.
            layer = this.layer.ActiveLayer as PNDocumentLayer;
            increment = this.layer.ActiveLayer.IncrementSize;
            prefix = (layer != null) ? layer.Prefix : string.Empty;
            if (string.IsNullOrEmpty(prefix))
            {
                return;
            }

            foreach (PointNumberGroup group in this.groups)
            {
                long min;
                long max;

                form.AddGroup(group.Name, group.Name);
                min = group.RangeMinimum.HasValue ? group.RangeMinimum.Value : -1;
                max = group.RangeMaximum.HasValue ? group.RangeMaximum.Value : -1;

                if (min >= 0 && max >= 0)
                {
                    Tuple<Feature, string> highestPointNumber;
                    ListViewItem item;

                    highestPointNumber = this.GetHighestPointNumber(increment, group, prefix, min, max);
                    if (highestPointNumber != null)
                    {
                        item = new ListViewItem(new string[] { highestPointNumber.Item1.FeatureClass.Caption, highestPointNumber.Item2 });
                        item.Group = form.GetGroup(group.Name);
                        form.AddRow(item);
                    }
                }
            }
        }
               
        /// <summary>
        /// Orders the per-feature-class winners by their numeric part and returns the largest.
        /// Returns null when no feature class of the group has a matching feature.
        /// </summary>
        private Tuple<Feature, string> GetHighestPointNumber(int incrementSize, PointNumberGroup group, string prefix, long min, long max)
        {
            return this.GetHighestPointNumbersPerGroup(incrementSize, group, prefix, min, max)
                .OrderByDescending(pointNr => this.GetPointNumberFromFeature(pointNr.Item1, prefix))
                .FirstOrDefault();
        }

        private IEnumerable<Tuple<Feature, string>> GetHighestPointNumbersPerGroup(
            int incrementSize, 
            PointNumberGroup group, 
            string prefix, 
            long min, 
            long max)
        {
            // Every feature of each feature class linked to the group is loaded and filtered
            // through IsFeatureInRange. The feature with the largest numeric part represents that
            // class, and classes with no match yield nothing.
            foreach (PointNumberGroupToFeatureClass item in this.groups.PointNumberGroupToFeatureClassList.GetPointNumberGroupRelatedItem(group))
            {
                Feature feature;

                feature = this.document.Connection.FeatureClasses.Get(item.FeatureClassID)
                .GetFeatures()
                .Where((Autodesk.Map.IM.Data.Feature candidate) => IsFeatureInRange(GetPointNumberValue(candidate), incrementSize, prefix, min, max))
                .OrderByDescending(candidate => this.GetPointNumberFromFeature(candidate, prefix))
                .FirstOrDefault();

                if (feature != null)
                {
                    string customValue;

                    customValue = this.GetPointNumberValue(feature);
                    // The displayed text is the raw point number including its prefix; a fallback
                    // message replaces it if it is empty.
                    customValue = !string.IsNullOrEmpty(customValue) ? customValue : LandCH.Properties.Resources.PointNumber_HighestNumberCouldNotBeCalculated;

                    yield return new Tuple<Feature, string>(feature, customValue);
                }
            }
        }

        private long GetPointNumberFromFeature(Feature feature, string prefix)
        {
            string pointnumber;

            pointnumber = this.GetPointNumberValue(feature);
            return this.GetNumericValue(pointnumber, prefix);
        }
        

        /// <summary>
        /// Removes as many leading characters as the prefix has and parses the rest; e.g. prefix
        /// "AB" with "AB0042" gives 42, while "AB00x2" gives -1.
        /// </summary>
        private long GetNumericValue(string value, string prefix)
        {
            return this.GetLongFromString(value.Substring(prefix.Length));
        }

        private string GetPointNumberValue(Feature feature)
        {
            return feature.GetAttribute<string>("TB_POINTNUMBER");
        }
        
        /// <summary>
        /// Rejects empty numbers and negative bounds, then requires a length of prefix plus
        /// incrementSize, an exact prefix match and a parsed value of at least 1 inside [min, max].
        /// For example, with prefix "AB", incrementSize 4 and range 1–500, "AB0042" passes, "AB042"
        /// fails on length, "AB0000" fails on the value 0 and "AB0600" fails on the range.
        /// </summary>
        public bool IsFeatureInRange(string pointNumber, long incrementSize, string prefix, long min, long max)
        {
            long number;
            if (max < 0 || min < 0 || string.IsNullOrEmpty(pointNumber))
            {
                return false;    
            }

            if (pointNumber.Length != (prefix.Length + incrementSize))
            {
                return false;
            }

            if (!pointNumber.Substring(0, prefix.Length).Equals(prefix))
            {
                return false;
            }

            number = this.GetNumericValue(pointNumber, prefix);

            if (number < 1)
            {
                return false;
            }

            return this.IsInRange(number, min, max);
        }

        /// <summary>
        /// Both bounds are inclusive: with from 1 and to 500, 500 is in range and 501 is not.
        /// </summary>
        private bool IsInRange(long number, long from, long to)
        {
            if (number < from)
                return false;

            if (number > to)
                return false;

            return true;
        }

        /// <summary>
        /// Unparsable text yields -1, which IsFeatureInRange rejects through its number &lt; 1
        /// check.
        /// </summary>
        private long GetLongFromString(string value)
        {
            long number;
            if (long.TryParse(value, out number))
            {
                return number;
            }

            return -1;
        }        
    }
}
