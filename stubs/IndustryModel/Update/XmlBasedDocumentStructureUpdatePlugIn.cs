// Stand-in for the Industry Model's Autodesk.Map.IM.Update.XmlBasedDocumentStructureUpdatePlugIn: a
// data model update. The host asks IsModuleAvailable and LicenseAvailable(), then Update creates
// the tables of the data model file (a file, else an embedded resource of the plug-in's assembly:
// <DataModel><Table Name="..."><Column Name="..." Type="SQL type" /></Table></DataModel>) where the
// document lacks them and runs the version steps in order of their version.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Provider;

namespace Autodesk.Map.IM.Update
{
    public abstract class XmlBasedDocumentStructureUpdatePlugIn
    {
        /// <summary>The code of the data model: the Code attribute of the data model file ("major.minor.number").</summary>
        public virtual DMCodeNumber DataModelCode
        {
            get
            {
                var code = ((string)LoadDataModel().Root.Attribute("Code") ?? "0.0.0").Split('.').Select(int.Parse).ToArray();
                return new DMCodeNumber(code[0], code[1], code[2]);
            }
        }

        /// <summary>The name of the data model: the Name attribute of the data model file.</summary>
        public virtual string DataModelCodeText => (string)LoadDataModel().Root.Attribute("Name") ?? GetType().Namespace;

        /// <summary>The connection of the document being updated.</summary>
        protected TBConnection TBConnection { get; private set; }

        /// <summary>The version the document's data model has; a new document has none (0.0.0).</summary>
        protected VersionNumber GetCurrentVersion() => new VersionNumber(0, 0, 0);

        /// <summary>Attaches handlers to run before and after the structure update of a version.</summary>
        protected virtual void AttachVersionEvents(IDictionary<Version, XmlBasedStructureVersionEvents> versionEvents)
        {
        }

        public virtual bool LicenseAvailable() => true;

        public virtual bool IsModuleAvailable(ConnectionIdentifier connectionIdentifier) => true;

        public virtual CategoryType Category() => CategoryType.Custom;

        protected abstract void GetXmlStructurePath(out FileInfo xmlStructureUpdateFile, out string fullQualifiedXmlStructureUpdateResourceName);

        protected abstract ICollection<DocumentStructureUpdateVersionBase> GetConventionalStructureVersions();

        /// <summary>The update steps that are classes of their own in the plug-in's assembly.</summary>
        protected List<DocumentStructureUpdateVersionBase> CollectAllStructureUpdateClasses()
        {
            Type[] types;
            try
            {
                types = GetType().Assembly.GetTypes();
            }
            catch (System.Reflection.ReflectionTypeLoadException e)
            {
                // Types that do not load here (WPF under Mono) are no update steps.
                types = e.Types.Where(t => t != null).ToArray();
            }
            return types.Where(t => typeof(DocumentStructureUpdateVersionBase).IsAssignableFrom(t) && !t.IsAbstract && t.GetConstructor(Type.EmptyTypes) != null)
                .Select(t => (DocumentStructureUpdateVersionBase)Activator.CreateInstance(t)).ToList();
        }

        private XDocument LoadDataModel()
        {
            GetXmlStructurePath(out var file, out var resourceName);
            using (var stream = file != null ? file.OpenRead() : GetType().Assembly.GetManifestResourceStream(resourceName)
                ?? throw new FileNotFoundException($"The data model {resourceName} is not embedded."))
            {
                return XDocument.Load(stream);
            }
        }

        /// <summary>The events of each version the plug-in names (made when first asked for).</summary>
        private class VersionEventsByVersion : Dictionary<Version, XmlBasedStructureVersionEvents>, IDictionary<Version, XmlBasedStructureVersionEvents>
        {
            XmlBasedStructureVersionEvents IDictionary<Version, XmlBasedStructureVersionEvents>.this[Version key]
            {
                get
                {
                    if (!TryGetValue(key, out var events))
                        Add(key, events = new XmlBasedStructureVersionEvents());
                    return events;
                }
                set => this[key] = value;
            }
        }

        /// <summary>Creates the data model's tables and runs the update steps on the document.</summary>
        public void Update(DocumentStructure updateHelper)
        {
            TBConnection = updateHelper.TBConnection;
            var dataModel = LoadDataModel();
            var versionEvents = new VersionEventsByVersion();
            AttachVersionEvents(versionEvents);
            foreach (var events in versionEvents.OrderBy(e => e.Key))
            {
                events.Value.OnBeforeStructureUpdate(this, events.Key);
            }
            foreach (var table in dataModel.Descendants("Table"))
            {
                var columns = table.Elements("Column").Select(c => $"\"{(string)c.Attribute("Name")}\" {(string)c.Attribute("Type")}");
                updateHelper.ExecuteSql($"CREATE TABLE IF NOT EXISTS \"{(string)table.Attribute("Name")}\" ({string.Join(", ", columns)})");
                updateHelper.SendUpdateInfoMessage(UpdateMessageType.Detail, $"Table {(string)table.Attribute("Name")}");
            }
            updateHelper.TBConnection.LoadMetaTables(true);
            foreach (var events in versionEvents.OrderBy(e => e.Key))
            {
                events.Value.OnAfterStructureUpdate(this, events.Key);
            }
            foreach (var version in GetConventionalStructureVersions().OrderBy(v => v.Version))
            {
                updateHelper.SendUpdateInfoMessage(UpdateMessageType.Information, $"{DataModelCodeText} {version.Version}: {version.Description}");
                version.Update(updateHelper);
            }
        }
    }
}
