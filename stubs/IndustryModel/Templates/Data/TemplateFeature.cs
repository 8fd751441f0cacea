// Stand-in for the Industry Model's TemplateFeature: one feature of a template, its geometry relative to
// the template's origin (a row of TB_TEMPLATE_FEATURE).
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Graphic;

namespace Autodesk.Map.IM.Templates.Data
{
    public class TemplateFeature
    {
        public TemplateFeature(long id, FeatureClass featureClass, Geometry relativeGeometry)
        {
            ID = id;
            FeatureClass = featureClass;
            RelativeGeometry = relativeGeometry;
        }

        public long ID { get; }

        public FeatureClass FeatureClass { get; }

        public Geometry RelativeGeometry { get; }
    }
}
