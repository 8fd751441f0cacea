/*
 * Rebinds existing location definitions to the current DH_GEN_UP_* or DH_GEN_WP_* feature classes,
 * matching each definition by a resource name contained in its name.
 */
using System;

using Autodesk.Map.IM.Update;
using Autodesk.Map.IM.Data.Doc;

using DocumentStructure = Autodesk.Map.IM.Update.DocumentStructure;

using Properties = BELDERIX.IM.CH.DistrictHeating.Properties;

namespace BELDERIX.IM.CH.DistrictHeating.DataModel;

internal static class Version100001
{
    internal static void SetVersion(DocumentStructure updateHelper)
    {
        if (updateHelper == null) { throw new ArgumentNullException(nameof(updateHelper)); }
        foreach (var locDef in updateHelper.TBConnection.LocationDefs)
        {
            // The UP name is tested first, so a name containing both resource names is bound to
            // the UP tables. Names containing neither are left unchanged.
            if (locDef.Name.Contains(Properties.Resources.GEN_UP_Name))
            {
                locDef.PointFeatureClassID = updateHelper.GetFeatureClass("DH_GEN_UP_P").ID;
                locDef.LineFeatureClassID = updateHelper.GetFeatureClass("DH_GEN_UP_L").ID;
                locDef.PolygonFeatureClassID = updateHelper.GetFeatureClass("DH_GEN_UP_A").ID;
                locDef.CollectionFeatureClassID = updateHelper.GetFeatureClass("DH_GEN_UP_CO").ID;
                // Update is called for each changed definition to store the new feature class IDs.
                locDef.Update();
            }
            else if (locDef.Name.Contains(Properties.Resources.GEN_WP_Name))
            {
                locDef.PointFeatureClassID = updateHelper.GetFeatureClass("DH_GEN_WP_P").ID;
                locDef.LineFeatureClassID = updateHelper.GetFeatureClass("DH_GEN_WP_L").ID;
                locDef.PolygonFeatureClassID = updateHelper.GetFeatureClass("DH_GEN_WP_A").ID;
                locDef.CollectionFeatureClassID = updateHelper.GetFeatureClass("DH_GEN_WP_CO").ID;
                locDef.Update();
            }
        }
    }
}
