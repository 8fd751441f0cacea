/*
 * Lists, for each active category, the highest point number per referenced nbIdent feature. The
 * constructor copies the features, the nbIdent features and the active domain entries into lists.
 * LoadData groups features by category and then by FID_IDENTND, labels each row through GetNDName
 * and picks the feature with the largest trailing number in TB_POINTNUMBER. Features whose
 * category is not among the active entries never appear.
 */
namespace BELDERIX.IM.CH.LandCH.Info
{
    using Autodesk.Map.IM.Data;
    using BELDERIX.IM.CH.LandCH.ExtensionMethods;
    using BELDERIX.IM.CH.LandCH.Logic;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;
    
    
    public class LFPInfoController
    {
        private List<Feature> features = new List<Feature>();
        private List<DomainEntry> domainEntries = new List<DomainEntry>();
        private List<Feature> nbIdents = new List<Feature>();
        private List<DomainEntry> cantons = new List<DomainEntry>();

        public LFPInfoController(FeatureList features, DomainEntries entries, FeatureList nbIdents, DomainEntries cantons)
        {
            this.features = features.OfType<Feature>().ToList();
            // Inactive category and canton entries are dropped here, so later lookups only see
            // active ones.
            this.domainEntries = entries.OfType<DomainEntry>().Where(item => item.Active).ToList();
            this.nbIdents = nbIdents.OfType<Feature>().ToList();
            this.cantons = cantons.OfType<DomainEntry>().Where(item => item.Active).ToList();
        }

        public void ShowInfoDialog()
        {
            InfoForm form;

            form = new InfoForm(LandCH.Properties.Resources.LFPInfoController_InfoFormTitle);
            form.AddColumn(LandCH.Properties.Resources.HighestPointNumber_NBIdent, -1);
            form.AddColumn(LandCH.Properties.Resources.HighestPointNumber_Pointnumber, -1);
            this.LoadData(form);
            form.GetRowCount();
            form.ResizeColumns();
            form.Show();
        }

        private void LoadData(InfoForm form)
        {            
            foreach (DomainEntry group in this.domainEntries)
            {
                form.AddGroup(group.Value, group.Value);
                // For each category, the features with that ID_CATEGORY are grouped by
                // FID_IDENTND. This gives one row per nbIdent that has at least one feature in the
                // category.
                foreach (IGrouping<long, Feature> grouped in this.features.Where(feature => this.GetCategoryID(feature) == group.ID).GroupBy(item => this.GetNBIdentID(item)))
                {
                    string ndName;
                    Feature feature;
                    string pointNumber;
                    ListViewItem item;

                    // The nbIdent feature is looked up by FID; when none matches, GetNDName
                    // returns null and the row label becomes the error text.
                    ndName = this.GetNDName(this.nbIdents.
                        FirstOrDefault(nbIdent => nbIdent.FID == grouped.Key));
                    // The feature with the largest value from GetLastNumberValueFromString wins;
                    // among equal values the earliest in the list is kept, because
                    // OrderByDescending is stable.
                    feature = grouped.OrderByDescending(pointFeature => this.GetNumericValue(pointFeature)).FirstOrDefault();
                    pointNumber = this.GetPointNumberAsString(feature);
                    ndName = !string.IsNullOrEmpty(ndName) ? ndName : LandCH.Properties.Resources.PointNumber_Error;
                    pointNumber = !string.IsNullOrEmpty(pointNumber) ? pointNumber : LandCH.Properties.Resources.PointNumber_HighestNumberCouldNotBeCalculated;

                    item = new ListViewItem(new string[] { ndName, pointNumber});
                    item.Group = form.GetGroup(group.Value);
                    form.AddRow(item);
                }
            }
        }

        private long GetNumericValue(Feature feature)
        {
            return StringOperations.GetLastNumberValueFromString(this.GetPointNumberAsString(feature));
        }

        private string GetPointNumberAsString(Feature feature)
        {
            return feature.GetAttribute<string>("TB_POINTNUMBER");
        }

        private long GetCategoryID(Feature feature)
        {
            return feature.GetAttribute<long>("ID_CATEGORY");
        }

        private long GetNBIdentID(Feature feature)
        {
            return feature.GetAttribute<long>("FID_IDENTND");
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

            // Combines NUMBERND, canton and FID. For example, NUMBERND "12", no active canton with
            // that ID and FID 7 give "12 -  (7)", since a null canton interpolates as empty.
            return $"{nbIdent} - {canton} ({feature.FID})";
        }

    }
}
