using Autodesk.Map.IM.Data;

namespace BELDERIX.IM.API.Functions
{
    /// <summary>
    /// Finds the objects of the active document, for the fly-ins that search by FID.
    /// </summary>
    public class MapObjects
    {
        /// <summary>
        /// The feature with the FID given as text (FIDs are unique in a document), or null when the
        /// text is no number or no feature has that FID.
        /// </summary>
        public Feature SearchFeature(string fid)
        {
            var document = Autodesk.Map.IM.Forms.Application.Active?.ActiveDocument;
            if (document == null || !long.TryParse(fid?.Trim(), out long value))
            {
                return null;
            }
            return document.Connection.FeatureClasses.GetFeatureClassWithFID(value)?.GetFeature(value);
        }
    }
}
