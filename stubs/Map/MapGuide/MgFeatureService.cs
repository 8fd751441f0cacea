// Stand-in for MapGuide's OSGeo.MapGuide.MgFeatureService: tests stored feature sources. The only
// provider here is the Industry Model stand-in's, whose Service parameter names its SQLite file.
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace OSGeo.MapGuide
{
    public class MgFeatureService : MgService
    {
        internal const string Provider = "Autodesk.Topobase.SQLite.FeatureProvider";

        private readonly MgResourceService resourceService;

        internal MgFeatureService(MgResourceService resourceService)
        {
            this.resourceService = resourceService;
        }

        /// <summary>
        /// True when the stored feature source's data store can be reached: its provider is the SQLite
        /// one and its file exists (or it is an in-memory document); MgException otherwise.
        /// </summary>
        public bool TestConnection(MgResourceIdentifier resource)
        {
            var source = XDocument.Parse(resourceService.GetResourceContent(resource).ToString()).Root;
            var provider = (string)source.Element("Provider");
            if (provider != Provider)
            {
                throw new MgException($"The provider {provider} is not available.");
            }
            var service = source.Elements("Parameter").Where(p => (string)p.Element("Name") == "Service").Select(p => (string)p.Element("Value")).FirstOrDefault();
            if (service != ":memory:" && !File.Exists(service))
            {
                throw new MgException($"Cannot connect to {service}.");
            }
            return true;
        }
    }
}
