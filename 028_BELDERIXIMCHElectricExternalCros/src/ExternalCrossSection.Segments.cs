using Autodesk.Map.IM.Modules.Electric.Common.Forms;

namespace BELDERIX.IM.CH.Electric.ExternalCrossSection
{
    public partial class ExternalCrossSection
    {
        /// <summary>
        /// Selects all segments of the document in the segment list of the electric explorer (the
        /// data-layer tree view).
        /// </summary>
        private void SelectAllSegments()
        {
            var segments = Document.Connection.FeatureClasses["EL_SEGMENT"];
            var explorer = electricHelper.ElectricExplorer as ElectricExplorerDocumentFlyIn;
            if (segments == null || explorer == null || !explorer.Containers.TryGetValue("Segment", out var container))
            {
                return;
            }
            container.SelectFeatures(segments.GetFeatures());
        }
    }
}
