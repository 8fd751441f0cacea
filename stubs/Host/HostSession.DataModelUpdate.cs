// The host's data model update: the data model modules (structure update plug-ins) of the loaded
// parts bring the open document to their newest version.
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Map.IM.Update;

namespace Belderix.Host
{
    public partial class HostSession
    {
        /// <summary>
        /// DATAMODELUPDATE [PLUGIN]: runs the update of each loaded data model module (or of the
        /// one named) that is licensed and available for the document's database, and prints its
        /// messages. Message boxes take the typed answers.
        /// </summary>
        [HostAction("DATAMODELUPDATE")]
        public void UpdateDataModel(IList<string> words)
        {
            var types = assemblies.SelectMany(Types).Where(t => typeof(XmlBasedDocumentStructureUpdatePlugIn).IsAssignableFrom(t) && !t.IsAbstract
                && (words.Count == 0 || t.Name == words[0] || t.FullName == words[0])).ToList();
            foreach (var type in types)
            {
                var plugIn = (XmlBasedDocumentStructureUpdatePlugIn)Activator.CreateInstance(type);
                var licensed = plugIn.LicenseAvailable();
                output.WriteLine($"Data model {plugIn.DataModelCodeText} ({plugIn.DataModelCode}): licence {(licensed ? "available" : "not available")}");
                if (licensed && plugIn.IsModuleAvailable(Document.Connection.Identifier))
                {
                    RunWithAnswers(words.Skip(1), () => Try(type, () => plugIn.Update(new DocumentStructure(Document.Connection))));
                }
            }
        }
    }
}
