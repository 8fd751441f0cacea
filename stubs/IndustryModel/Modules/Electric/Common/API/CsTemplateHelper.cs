// Stand-in for the Industry Model Electric module's CsTemplateHelper: the decoration points of a
// cross-section template (its point features other than the origin), where a legend may start.
using System.Collections.Generic;
using System.Linq;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Graphic;
using Autodesk.Map.IM.Templates;
using Autodesk.Map.IM.Templates.Data;

namespace Autodesk.Map.IM.Modules.Electric.Common.API
{
    public static class CsTemplateHelper
    {
        public static List<TemplateFeature> GetDecorationPoints(CrossSectionTemplate template, TBConnection connection) =>
            template?.ID == null ? new List<TemplateFeature>()
                : TemplateInstance.TemplateFeatures(connection, template.ID.Value)
                    .Where(f => f.RelativeGeometry is Point && !string.Equals(f.FeatureClass?.Name, CrossSection.OriginClassName, System.StringComparison.OrdinalIgnoreCase)).ToList();
    }
}
