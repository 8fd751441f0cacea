/*
 * Lists, for each active property type, the highest property number per referenced nbIdent
 * feature. The constructor copies the property features and nbIdent features and keeps only active
 * property-type and canton entries. LoadData then filters by ID_PROPERTY_TYPE, groups by
 * FID_IDENTND and shows one row per group. Each row holds the label from GetNDName and the
 * PROPERTY_NUMBER of the feature whose trailing number is largest. Missing labels or numbers are
 * replaced by resource texts.
 */
namespace BELDERIX.IM.CH.LandCH.Info
{
    using Autodesk.Map.IM.Data;
    using BELDERIX.IM.CH.LandCH.ExtensionMethods;
    using BELDERIX.IM.CH.LandCH.Logic;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;

    public class PropertyInfoController
    {
        private List<Feature> features = new List<Feature>();
        private List<Feature> nbIdents = new List<Feature>();
        private List<DomainEntry> propertyTypes = new List<DomainEntry>();
        private List<DomainEntry> cantons = new List<DomainEntry>();

        public PropertyInfoController(FeatureList features, FeatureList nbIdents, DomainEntries propertyTypes, DomainEntries cantons)
        {
            this.features = features.OfType<Feature>().ToList();
            this.nbIdents = nbIdents.OfType<Feature>().ToList();
            // Only active entries are kept, so properties of an inactive type are never listed,
            // and an inactive canton leaves the canton part of the label empty.
            this.propertyTypes = propertyTypes.OfType<DomainEntry>().Where(item => item.Active).ToList();
            this.cantons = cantons.OfType<DomainEntry>().Where(item => item.Active).ToList();
        }

        public void ShowInfoDialog()
        {
            InfoForm form;

            form = new InfoForm(LandCH.Properties.Resources.PropertyInfoController_InfoFormTitle);
            form.AddColumn(LandCH.Properties.Resources.HighestPointNumber_NBIdent, -1);
            form.AddColumn(LandCH.Properties.Resources.PosFinderTitlePropertyNumber, -1);
            this.LoadData(form);
            form.GetRowCount();
            form.ResizeColumns();
            form.Show();
        }

        private void LoadData(InfoForm form)
        {
            foreach (DomainEntry propertyType in this.propertyTypes)
            {
                form.AddGroup(propertyType.Value, propertyType.Value);
                // Each property type becomes a group, and its features are split by FID_IDENTND,
                // so a row appears only for nbIdents that own a property of that type.
                foreach (IGrouping<long, Feature> grouped in this.features.Where(item => this.GetPropertyTypeID(item) == propertyType.ID).GroupBy(item => this.GetNbIdentID(item)))
                {
                    string ndName;
                    Feature feature;
                    string propertyNumber; 
                    ListViewItem item;

                    ndName = this.GetNDName(this.nbIdents.
                        FirstOrDefault(nbIdent => nbIdent.FID == grouped.Key));
                    // Ordering uses the long from GetLastNumberValueFromString rather than the
                    // text; ties keep the first feature listed, because OrderByDescending is
                    // stable.
                    feature = grouped.OrderByDescending(propertyFeature => this.GetNumericValue(propertyFeature)).FirstOrDefault();
                    propertyNumber = this.GetPropertyNumberAsString(feature);
                    // An nbIdent that cannot be found and an empty property number are shown as
                    // resource texts instead of blanks.
                    ndName = !string.IsNullOrEmpty(ndName) ? ndName : LandCH.Properties.Resources.PointNumber_Error;
                    propertyNumber = !string.IsNullOrEmpty(propertyNumber) ? propertyNumber : LandCH.Properties.Resources.PointNumber_HighestNumberCouldNotBeCalculated;

                    item = new ListViewItem(new string[] { ndName, propertyNumber });
                    item.Group = form.GetGroup(propertyType.Value);
                    form.AddRow(item);
                }
            }
        }

        private long GetNbIdentID(Feature feature)
        {
            return feature.GetAttribute<long>("FID_IDENTND");
        }

        private long GetPropertyTypeID(Feature feature)
        {
            return feature.GetAttribute<long>("ID_PROPERTY_TYPE");
        }

        private long GetNumericValue(Feature feature)
        {
            return StringOperations.GetLastNumberValueFromString(this.GetPropertyNumberAsString(feature));
        }

        private string GetNDName(Feature feature)
        {
            string nbIdent;
            long cantonID;
            DomainEntry canton;

            if (feature == null)
            {
                return null;
            }

            nbIdent = feature.GetAttribute<string>("NUMBERND");
            cantonID = feature.GetAttribute<long>("ID_CANTON");
            canton = this.cantons.FirstOrDefault(item => item.ID == cantonID);
            
            // Produces "NUMBERND - canton (FID)"; e.g. NUMBERND "305", a canton entry printed as
            // "BE" and FID 42 give "305 - BE (42)".
            return $"{nbIdent} - {canton} ({feature.FID})";
        }

        private string GetPropertyNumberAsString(Feature feature)
        {
            return feature.GetAttribute<string>("PROPERTY_NUMBER");
        }
    }
}
