// Stand-in for the Industry Model's Autodesk.Map.IM.Update.XmlBasedDocumentStructureUpdatePlugIn, its
// versions: the data model file's <Version Number="1.0.2"> elements (holding their tables and views)
// each get their events, which the plug-in attaches to (AttachVersionEvents) and which are raised in
// order of the version around the creation of its views.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Autodesk.Map.IM.Data;

namespace Autodesk.Map.IM.Update
{
    public abstract partial class XmlBasedDocumentStructureUpdatePlugIn
    {
        /// <summary>
        /// Lets the plug-in attach to the versions of the data model file, then, in order of the
        /// version, creates each version's views (<View Name="..." Sql="..." />) and raises its events.
        /// </summary>
        private void RaiseVersionEvents(DocumentStructure updateHelper, XDocument dataModel)
        {
            var versions = dataModel.Descendants("Version").GroupBy(v => Version.Parse((string)v.Attribute("Number"))).ToDictionary(g => g.Key, g => g.ToList());
            var versionEvents = versions.Keys.ToDictionary(v => v, v => new XmlBasedStructureVersionEvents());
            AttachVersionEvents(versionEvents);
            CreateViews(updateHelper, dataModel.Root.Elements("View"));
            foreach (var version in versions.OrderBy(v => v.Key))
            {
                versionEvents[version.Key].OnBefore(updateHelper);
                CreateViews(updateHelper, version.Value.SelectMany(v => v.Elements("View")));
                versionEvents[version.Key].OnAfter(updateHelper);
            }
        }

        private void CreateViews(DocumentStructure updateHelper, IEnumerable<XElement> views)
        {
            foreach (var view in views)
            {
                updateHelper.AddOrUpdateView(DataModelCodeText, (string)view.Attribute("Name"), (string)view.Attribute("Name"), (string)view.Attribute("Sql"), FeatureClassType.View);
            }
        }
    }
}
