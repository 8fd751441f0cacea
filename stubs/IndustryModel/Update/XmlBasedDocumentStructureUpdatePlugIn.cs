// Stand-in for the Industry Model's Autodesk.Map.IM.Update.XmlBasedDocumentStructureUpdatePlugIn: a
// data model update. The host asks IsModuleAvailable and LicenseAvailable(), then Update creates
// the tables of the data model file (a file, else an embedded resource of the plug-in's assembly:
// <DataModel><Table Name="..."><Column Name="..." Type="SQL type" /></Table></DataModel>) where the
// document lacks them and runs, in order, the version steps above the version the document has of
// the data model (kept in TB_SETTINGS, theme DATAMODEL, key the data model's code). The handlers the
// plug-in attaches to its versions run before the tables are made (before) and after (after).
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
        private const string VersionTheme = "DATAMODEL";

        public virtual DMCodeNumber DataModelCode => null;

        public virtual string DataModelCodeText => GetType().FullName;

        /// <summary>The document the update runs on.</summary>
        public TBConnection TBConnection { get; private set; }

        protected Xml.VersionGraph VersionGraph { get; } = new Xml.VersionGraph();

        protected Xml.ResourceTranslator DataModelResourceTranslator { get; } = new Xml.ResourceTranslator(null);

        /// <summary>Lets the plug-in hear of the steps of its data model versions.</summary>
        protected virtual void AttachVersionEvents(IDictionary<Version, XmlBasedStructureVersionEvents> versionEvents)
        {
        }

        /// <summary>The version of the data model the document has (0.0.0 when it has none).</summary>
        protected VersionNumber GetCurrentVersion()
        {
            var setting = TBConnection.TbSettings.GetSetting(VersionTheme, (DataModelCode?.ToString() ?? DataModelCodeText), "ALL", null);
            var version = Version.TryParse(setting?.Value, out var installed) ? installed : new Version(0, 0, 0);
            return new VersionNumber(version.Major, version.Minor, version.Build);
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

        /// <summary>Creates the data model's tables and runs the update steps the document lacks.</summary>
        public void Update(DocumentStructure updateHelper)
        {
            TBConnection = updateHelper.TBConnection;
            GetXmlStructurePath(out var file, out var resourceName);
            XDocument dataModel;
            using (var stream = file != null ? file.OpenRead() : GetType().Assembly.GetManifestResourceStream(resourceName)
                ?? throw new FileNotFoundException($"The data model {resourceName} is not embedded."))
            {
                dataModel = XDocument.Load(stream);
            }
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
            var connection = updateHelper.TBConnection;
            connection.LoadMetaTables(true);
            foreach (var events in versionEvents.OrderBy(e => e.Key))
            {
                events.Value.OnAfterStructureUpdate(this, events.Key);
            }
            var setting = connection.TbSettings.GetSetting(VersionTheme, (DataModelCode?.ToString() ?? DataModelCodeText), "ALL", null);
            var installed = Version.TryParse(setting?.Value, out var version) ? version : new Version(0, 0, 0);
            foreach (var step in GetConventionalStructureVersions().Where(s => s.Version.Version > installed).OrderBy(s => s.Version))
            {
                updateHelper.SendUpdateInfoMessage(UpdateMessageType.Information, $"{DataModelCodeText} {step.Version}: {step.Description}");
                step.Update(updateHelper);
                setting = setting ?? connection.TbSettings.Add(VersionTheme, (DataModelCode?.ToString() ?? DataModelCodeText), "ALL");
                setting.Value = step.Version.ToString();
                connection.TbSettings.Update(setting);
            }
        }
    }
}
