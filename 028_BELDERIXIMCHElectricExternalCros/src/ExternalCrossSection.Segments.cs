using System.Linq;

namespace BELDERIX.IM.CH.Electric.ExternalCrossSection
{
    public partial class ExternalCrossSection
    {
        /// <summary>
        /// Selects all segments of the document: they are shown in the segment form.
        /// </summary>
        private void SelectAllSegments()
        {
            var segments = Document.Connection.FeatureClasses["EL_SEGMENT"];
            if (segments == null)
            {
                return;
            }
            Document.OpenDialog(segments.Name, "1 = 1");
        }
    }
}
