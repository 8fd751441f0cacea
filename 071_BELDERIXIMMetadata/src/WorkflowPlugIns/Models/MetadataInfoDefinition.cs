/*
 * Holds a metadata feature's FID and its NAME_NUMBER attribute text, which serve as the link
 * target and the combo label.
 */
using Autodesk.Map.IM.Data;

namespace BELDERIX.IM.Metadata.WorkflowPlugIns.Models
{
    internal class MetadataInfoDefinition
    {
        public long FID { get; set; }
        public string NameNumber { get; set; }

        public MetadataInfoDefinition(Feature feature)
        {
            FID = feature.FID;
            NameNumber = feature.Attributes["NAME_NUMBER"].ValueString;
        }
    }
}
