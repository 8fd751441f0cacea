// Stand-in for MapGuide's OSGeo.MapGuide.MgResourceService: the drawing's resource repository, its
// resources' XML kept in memory by id (no folders: every resource lies at the repository's root).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace OSGeo.MapGuide
{
    public class MgResourceService : MgService
    {
        private readonly Dictionary<string, string> resources = new Dictionary<string, string>();

        public bool ResourceExists(MgResourceIdentifier resource) => resources.ContainsKey(resource.ToString());

        /// <summary>
        /// A ResourceList document naming the resources below the root whose id ends in ".type" (all
        /// when no type is given); the depth does not matter, as there are no folders.
        /// </summary>
        public MgByteReader EnumerateResources(MgResourceIdentifier resource, int depth, string type)
        {
            var list = new XElement("ResourceList", resources.Keys
                .Where(id => id.StartsWith(resource.ToString(), StringComparison.Ordinal) && (string.IsNullOrEmpty(type) || id.EndsWith("." + type, StringComparison.Ordinal)))
                .Select(id => new XElement("ResourceDocument", new XElement("ResourceId", id))));
            return new MgByteReader(list.ToString(), "text/xml");
        }

        /// <summary>The resource's XML; MgException when there is no such resource.</summary>
        public MgByteReader GetResourceContent(MgResourceIdentifier resource)
        {
            if (!resources.TryGetValue(resource.ToString(), out var content))
            {
                throw new MgException($"Resource {resource} was not found.");
            }
            return new MgByteReader(content, "text/xml");
        }

        /// <summary>Stores the content under the id, replacing what was there; the header is not kept.</summary>
        public void SetResource(MgResourceIdentifier resource, MgByteReader content, MgByteReader header)
        {
            resources[resource.ToString()] = content.ToString();
        }
    }
}
