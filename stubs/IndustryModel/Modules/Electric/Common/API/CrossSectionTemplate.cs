// Stand-in for the Industry Model Electric module's cross-section template of a segment (its ID in the
// templates, TB_TEMPLATE_FEATURE.TEMPLATE_ID).
namespace Autodesk.Map.IM.Modules.Electric.Common.API
{
    public class CrossSectionTemplate
    {
        public CrossSectionTemplate(long? id)
        {
            ID = id;
        }

        public long? ID { get; }
    }
}
