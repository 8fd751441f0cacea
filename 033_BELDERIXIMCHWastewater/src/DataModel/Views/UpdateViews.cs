/*
 * Rebuilds three display views and marks every view read-only. It then gives every non-table
 * feature class the representation "{TB_DICTIONARY.Caption}: {FID}", which is the class caption
 * followed by the feature id.
 */
using System;
using System.Linq;
using BELDERIX.IM.API.DataModel;
using global::Autodesk.Map.IM.Update;

namespace BELDERIX.IM.CH.Wastewater.DataModel.Views
{
    static class UpdateViews
    {
        internal static void Update(DocumentStructure updateHelper)
        {
            if (updateHelper == null)
                throw new ArgumentNullException("updateHelper");

            // The views are built before the read-only pass, so the new views are included in it.
            new WW_V_DSP_SECTION().UpdateView(updateHelper);
            new WW_V_DSP_GEN_UP_SECTION().UpdateView(updateHelper);
            new WW_V_DSP_GEN_WP_SECTION().UpdateView(updateHelper);

            ViewsReadOnlySetter viewsReadOnlySetter = new ViewsReadOnlySetter(updateHelper);
            viewsReadOnlySetter.SetAllViewsReadOnly();

            SetAllViewsRepresentation(updateHelper, "{TB_DICTIONARY.Caption}: {FID}");
        }

        private static void SetAllViewsRepresentation(DocumentStructure updateHelper, string representation)
        {
            // The filter excludes only tables, so every non-table feature class receives the
            // representation, not just views.
            foreach (var view in updateHelper.TBConnection.FeatureClasses.Where(item => !item.IsTable))
            {
                view.Representation = representation;
                // Update is called for each class, so each change is saved on its own.
                view.Update();
            }
        }
    }
}
