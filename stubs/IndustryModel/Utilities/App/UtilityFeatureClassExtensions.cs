// Stand-in for the Industry Model's utility helpers of Autodesk.Map.IM.Utilities.App.
using System.Collections.Generic;
using System.Linq;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Map.MapLogic;

namespace Autodesk.Map.IM.Utilities.App
{
    public static class UtilityFeatureClassExtensions
    {
        /// <summary>Highlights the geometry features of the utility objects in the map, instead of what is highlighted.</summary>
        public static void HighlightFeatures(this Document document, ICollection<UtilityFeature> utilityFeatures, bool zoomTo) =>
            document.Map.HighlightFeatures(utilityFeatures.Select(u => u.GeomFeature.FID).ToArray(), HighlightModes.Replace, zoomTo);
    }
}
