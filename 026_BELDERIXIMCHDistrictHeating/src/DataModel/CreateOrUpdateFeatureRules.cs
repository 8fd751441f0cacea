using System;
using System.Linq;

using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.FeatureRules;

using BELDERIX.IM.CH.DistrictHeating.ObjectRules;

using DocumentStructure = Autodesk.Map.IM.Update.DocumentStructure;

namespace BELDERIX.IM.CH.DistrictHeating.DataModel;

/// <summary>
/// Attaches the module's feature rules to the district heating classes: the network area rule after
/// insert to each DH_ class with a geometry and FID_NETWORK_AREA, after update to the site surfaces
/// (whose main surface gives its site the area), and the creation/modification date and user rules
/// to each DH_ class with the column they fill.
/// </summary>
internal static class CreateOrUpdateFeatureRules
{
    internal static void CreateOrUpdate(DocumentStructure updateHelper)
    {
        if (updateHelper == null) { throw new ArgumentNullException(nameof(updateHelper)); }

        var networkAreaRules = new FeatureRules();
        foreach (FeatureClass featureClass in updateHelper.TBConnection.FeatureClasses.Where(fc => fc.Name.StartsWith("DH_")).ToList())
        {
            bool Has(string column) => featureClass.Attributes.IndexOf(column) != -1;

            if (Has("FID_NETWORK_AREA") && Has("GEOM"))
            {
                updateHelper.AddFeatureRule(new AfterInsertUpdateFeatureRuleDelegate(networkAreaRules.GB_DH_SetNetworkArea_AI), featureClass);
            }
            if (Has("DATE_CREATION"))
            {
                updateHelper.AddFeatureRule(new BeforeInsertUpdateFeatureRuleDelegate(new DateCreationFeatureRule().GB_Insert_DateCreation_BI), featureClass);
            }
            if (Has("DATE_MODIFICATION"))
            {
                updateHelper.AddFeatureRule(new BeforeInsertUpdateFeatureRuleDelegate(new DateModificationFeatureRule().GB_Insert_DateModified_BIBU), featureClass);
            }
            if (Has("USER_CREATION"))
            {
                updateHelper.AddFeatureRule(new BeforeInsertUpdateFeatureRuleDelegate(new UserCreationFeatureRule().GB_Insert_UserCreation_BI), featureClass);
            }
            if (Has("USER_MODIFICATION"))
            {
                updateHelper.AddFeatureRule(new BeforeInsertUpdateFeatureRuleDelegate(new UserModificationFeatureRule().GB_Insert_UserModification_BIBU), featureClass);
            }
        }

        var siteSurfaces = updateHelper.TBConnection.FeatureClasses["DH_SITE_POLYGON"];
        if (siteSurfaces != null)
        {
            updateHelper.AddFeatureRule(new AfterInsertUpdateFeatureRuleDelegate(networkAreaRules.GB_DH_SetNetworkArea_AU), siteSurfaces);
        }
    }
}
