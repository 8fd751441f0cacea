// Stand-in for the Industry Model's Autodesk.Map.IM.Update.XmlBasedDocumentStructureUpdatePlugIn, its
// views: the data model file's <View Name="..." Sql="..."/> elements, at the top or in a <Version>.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Autodesk.Map.IM.Data;
using Version = System.Version;

namespace Autodesk.Map.IM.Update
{
    public abstract partial class XmlBasedDocumentStructureUpdatePlugIn
    {
        private void CreateViews(DocumentStructure updateHelper, IEnumerable<XElement> views)
        {
            foreach (var view in views)
            {
                updateHelper.AddOrUpdateView(DataModelCodeText, (string)view.Attribute("Name"), (string)view.Attribute("Name"), (string)view.Attribute("Sql"), FeatureClassType.View);
            }
        }
    }
}
