using System;
using System.Linq;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Update;
using BELDERIX.IM.CH.Gas.ObjectRules;

namespace BELDERIX.IM.CH.Gas.DataModel
{
    /// <summary>
    /// Attaches the pressure zone feature rules: the geometry rule to GA_POINT and GA_LINE, the
    /// before-insert attribute rule to every class with a FID_PRESSUREZONE column (the zones themselves
    /// excepted), the after-insert rule to those of them with a geometry of their own (it joins the
    /// feature's own geometry with the zones).
    /// One plug-in object serves all of them, as the attribute rule reads what the geometry rule keeps.
    /// </summary>
    internal static class CreateOrUpdateFeatureRules
    {
        internal static void CreateOrUpdate(DocumentStructure updateHelper)
        {
            if (updateHelper == null) throw new ArgumentNullException(nameof(updateHelper));

            var rules = new GBGasFeatureRules();
            foreach (var geometryClassName in new[] { "GA_POINT", "GA_LINE" })
            {
                var geometryClass = updateHelper.TBConnection.FeatureClasses[geometryClassName];
                if (geometryClass != null)
                {
                    updateHelper.AddFeatureRule(rules.GB_GA_SetPressureZone_G_BI, geometryClass);
                }
            }

            foreach (FeatureClass featureClass in updateHelper.TBConnection.FeatureClasses)
            {
                if (featureClass.Name == "GA_AD_PRESSUREZONE" || !featureClass.Attributes.Any(a => a.Name == "FID_PRESSUREZONE"))
                {
                    continue;
                }
                updateHelper.AddFeatureRule(rules.GB_GA_SetPressureZone_A_BI, featureClass);
                if (featureClass.Attributes.Any(a => a.Name == "GEOM"))
                {
                    updateHelper.AddFeatureRule(rules.GB_GA_SetPressureZone_AI, featureClass);
                }
            }
        }
    }
}
