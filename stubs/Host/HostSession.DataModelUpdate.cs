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
            var plugIns = new List<XmlBasedDocumentStructureUpdatePlugIn>();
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
                plugIns.Add(plugIn);
            }
            // As the update wizard, each update of the list is asked whether it goes with the others.
            var updatePlugIns = plugIns.Cast<DocumentStructureUpdatePlugIn>().ToList();
            foreach (var plugIn in plugIns)
            {
                if (!plugIn.IsCompatible(updatePlugIns, out var errorMessage))
                {
                    output.WriteLine($"Data model update {plugIn.GetType().FullName}: not compatible: {errorMessage}");
                    continue;
                }
                output.WriteLine($"Data model update {plugIn.DataModelCodeText} ({plugIn.DataModelCode}, {plugIn.Category()})");
                // The update wizard's entry: a plug-in may refuse there before its base update runs.
                plugIn.TBConnection = Document.Connection;
                RunWithAnswers(words.Skip(1), () => Try(plugIn.GetType(), () => plugIn.UpdateDocumentStructure(null)));
            }
        }
    }
}
