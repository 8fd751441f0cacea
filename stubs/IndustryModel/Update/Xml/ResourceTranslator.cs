// Stand-in for the Industry Model's Autodesk.Map.IM.Update.Xml.ResourceTranslator: turns the resource
// keys of an XML data model into the texts of its resources.
using System.Resources;

namespace Autodesk.Map.IM.Update.Xml
{
    public class ResourceTranslator
    {
        private readonly ResourceManager resources;

        public ResourceTranslator(ResourceManager resources)
        {
            this.resources = resources;
        }

        /// <summary>The text of that key; the key itself when the resources have none.</summary>
        public string GetLocalizedString(string key) => resources?.GetString(key) ?? key;

        /// <summary>The text of the element's key; false (the text untouched) when the resources have none.</summary>
        public bool TryGetLocalizedString(ResourceElement element, ref string text)
        {
            var found = resources?.GetString(element.Key);
            if (found == null)
            {
                return false;
            }
            text = found;
            return true;
        }
    }
}
