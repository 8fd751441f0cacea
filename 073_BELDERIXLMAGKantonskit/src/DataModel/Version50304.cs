/*
 * Update step for this version: SetVersion checks that the helper is not null and then hands it to
 * UpdatePlotLabels.UpdateLabels.
 */
using System;
using Autodesk.Map.IM.Update;
using Autodesk.Map.IM.Data.MetaData;
using Autodesk.Map.IM.Data.Provider;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Doc;
using Autodesk.Map.IM.Data.Doc.Topologies;
using Autodesk.Map.IM.Data.Jobs3;
using Autodesk.Map.IM.FeatureRules;
using log4net;
using Autodesk.Map.IM.Map;
using Autodesk.Map.IM.Data.UnitSupport;

namespace BELDERIX.LM.AG.Kantonskit.DataModel
{
    internal static class Version50304
    {
        internal static void SetVersion(DocumentStructure updateHelper)
        {

            if (updateHelper == null) throw new ArgumentNullException("updateHelper");

            // The null check above runs first, so UpdateLabels is reached only with a non-null
            // helper.
            UpdatePlotLabels.UpdateLabels(updateHelper);
        }
    }
}
