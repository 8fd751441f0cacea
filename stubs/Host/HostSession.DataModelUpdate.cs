// The host's data model update (the update wizard): each data model update of the loaded parts that
// is available for the document's database and licensed brings the document's structure up to date.
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Map.IM.Update;

namespace Belderix.Host
{
    public partial class HostSession
    {
        /// <summary>
        /// DATAMODELUPDATE [CLASS [answers...]]: runs the data model updates (of that class only, when
        /// named) on the document. Message boxes take the typed answers.
        /// </summary>
        [HostAction("DATAMODELUPDATE")]
        public void UpdateDataModel(IList<string> words)
        {
            foreach (var type in assemblies.SelectMany(Types).Where(t => typeof(XmlBasedDocumentStructureUpdatePlugIn).IsAssignableFrom(t) && !t.IsAbstract && (words.Count == 0 || t.Name == words[0] || t.FullName == words[0])).ToList())
            {
                var plugIn = (XmlBasedDocumentStructureUpdatePlugIn)Activator.CreateInstance(type);
                if (!plugIn.IsModuleAvailable(Document.Connection.Identifier))
                {
                    output.WriteLine($"Data model update {type.FullName}: not available for {Document.Connection.Identifier.DatabaseType}");
                    continue;
                }
                if (!plugIn.LicenseAvailable())
                {
                    output.WriteLine($"Data model update {type.FullName}: licence not available");
                    continue;
                }
                output.WriteLine($"Data model update {plugIn.DataModelCodeText} ({plugIn.DataModelCode}, {plugIn.Category()})");
                RunWithAnswers(words.Skip(1), () => Try(type, () => plugIn.Update(new DocumentStructure(Document.Connection))));
            }
        }
    }
}
