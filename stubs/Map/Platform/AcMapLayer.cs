// Stand-in for Map 3D's Autodesk.Gis.Map.Platform.AcMapLayer: a map layer made from a stored layer
// definition, showing the feature class its vector layer definition names, through its filter.
using System.Linq;
using System.Xml.Linq;
using OSGeo.MapGuide;

namespace Autodesk.Gis.Map.Platform
{
    public class AcMapLayer : MgLayerBase
    {
        private readonly MgResourceIdentifier layerDefinition;
        private readonly string filter;

        private AcMapLayer(MgResourceIdentifier layerDefinition, string featureClassName, string geometryName, string filter)
            : base(featureClassName, geometryName)
        {
            this.layerDefinition = layerDefinition;
            this.filter = filter;
            Name = layerDefinition.GetName();
        }

        /// <summary>The layer of the stored layer definition; MgException when it is missing or no vector layer.</summary>
        public static AcMapLayer Create(MgResourceIdentifier layerDefinition, MgResourceService resourceService)
        {
            var vector = XDocument.Parse(resourceService.GetResourceContent(layerDefinition).ToString()).Descendants("VectorLayerDefinition").FirstOrDefault()
                ?? throw new MgException($"{layerDefinition} is no vector layer definition.");
            return new AcMapLayer(new MgResourceIdentifier(layerDefinition.ToString()), (string)vector.Element("FeatureName"), (string)vector.Element("Geometry"), (string)vector.Element("Filter") ?? string.Empty);
        }

        public MgResourceIdentifier GetLayerDefinition() => layerDefinition;

        public string GetFilter() => filter;
    }
}
