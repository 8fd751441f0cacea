// Stand-in for the Industry Model's Autodesk.Map.IM.Update.XmlBasedDocumentStructureUpdatePlugIn: a
// data model update. The host asks IsModuleAvailable and LicenseAvailable(), then Update creates
// the tables of the data model file (a file, else an embedded resource of the plug-in's assembly:
// <DataModel><Table Name="..."><Column Name="..." Type="SQL type" /><Row COLUMN="value" ... /></Table></DataModel>) where the
// document lacks them (a table that is there gets the columns it lacks; one keyed by FID, a feature class, gets its
// TB_DICTIONARY row) and runs, in order, the version steps above the version the document has of
// the data model (kept in TB_SETTINGS, theme DATAMODEL, key the data model's code). The file's
// <Version Number="1.0.0"><Table .../></Version> elements are structure versions: their tables are
// created in version order among the steps, with the version's Before/AfterStructureUpdate events.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Autodesk.Map.IM.Data;
using Version = System.Version;
using Autodesk.Map.IM.Data.Provider;

namespace Autodesk.Map.IM.Update
{
    public abstract partial class XmlBasedDocumentStructureUpdatePlugIn : DocumentStructureUpdatePlugIn
    {
        private const string VersionTheme = "DATAMODEL";

        /// <summary>The events of each version the plug-in names (made when first asked for).</summary>
        private class VersionEventsByVersion : Dictionary<Version, XmlBasedStructureVersionEvents>, IDictionary<Version, XmlBasedStructureVersionEvents>
        {
            XmlBasedStructureVersionEvents IDictionary<Version, XmlBasedStructureVersionEvents>.this[Version key]
            {
                get
                {
                    if (!TryGetValue(key, out var events))
                    {
                        Add(key, events = new XmlBasedStructureVersionEvents());
                    }
                    return events;
                }
                set => this[key] = value;
            }
        }

        /// <summary>The data model's code: the one the plug-in gives, else the Code of its data model file.</summary>
        public override DMCodeNumber DataModelCode
        {
            get => base.DataModelCode ?? (Version.TryParse((string)LoadDataModel().Root.Attribute("Code"), out var code) ? new DMCodeNumber(code.Major, code.Minor, code.Build) : null);
            set => base.DataModelCode = value;
        }

        protected Xml.VersionGraph VersionGraph { get; } = new Xml.VersionGraph();

        /// <summary>The update helper of the running update (for the version event handlers).</summary>
        protected DocumentStructure DocumentStructure { get; private set; }

        protected Xml.ResourceTranslator DataModelResourceTranslator { get; } = new Xml.ResourceTranslator(null);

        /// <summary>Lets the plug-in hear of the steps of its data model versions.</summary>
        protected virtual void AttachVersionEvents(IDictionary<Version, XmlBasedStructureVersionEvents> versionEvents)
        {
        }

        public virtual bool LicenseAvailable() => true;

        public virtual CategoryType Category() => CategoryType.Custom;

        protected abstract void GetXmlStructurePath(out FileInfo xmlStructureUpdateFile, out string fullQualifiedXmlStructureUpdateResourceName);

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
            return types.Where(IsUpdateStep).Select(t => (DocumentStructureUpdateVersionBase)Activator.CreateInstance(t)).ToList();
        }

        /// <summary>A class of its own that is an update step; a type whose fields do not load here (WPF under Mono) is none.</summary>
        private static bool IsUpdateStep(Type type)
        {
            try
            {
                return typeof(DocumentStructureUpdateVersionBase).IsAssignableFrom(type) && !type.IsAbstract && type.GetConstructor(Type.EmptyTypes) != null;
            }
            catch (TypeLoadException)
            {
                return false;
            }
        }

        /// <summary>The version of the data model the document has (0.0.0 when none is installed).</summary>
        protected VersionNumber GetCurrentVersion()
        {
            var setting = TBConnection.TbSettings.GetSetting(VersionTheme, (DataModelCode?.ToString() ?? DataModelCodeText), "ALL", null);
            var version = Version.TryParse(setting?.Value, out var installed) ? installed : new Version(0, 0, 0);
            return new VersionNumber(version.Major, version.Minor, version.Build);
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

        private static void CreateTables(DocumentStructure updateHelper, IEnumerable<XElement> tables)
        {
            foreach (var table in tables)
            {
                AddMissingColumns(updateHelper, table);
                var columns = table.Elements("Column").Select(c => $"\"{(string)c.Attribute("Name")}\" {(string)c.Attribute("Type")}");
                updateHelper.ExecuteSql($"CREATE TABLE IF NOT EXISTS \"{(string)table.Attribute("Name")}\" ({string.Join(", ", columns)})");
                InsertRows(updateHelper, table);
                updateHelper.SendUpdateInfoMessage(UpdateMessageType.Detail, $"Table {(string)table.Attribute("Name")}");
            }
            // A table keyed by FID is a feature class: it gets its TB_DICTIONARY row (its class id) unless it has one, from the file's rows or before.
            foreach (var featureClass in tables.Select(t => new FeatureClass(updateHelper.TBConnection, (string)t.Attribute("Name"))).Where(c => c.Attributes[Feature.FidColumn]?.IsPrimaryKey == true && c.ID == 0))
            {
                featureClass.Create(false);
            }
            updateHelper.TBConnection.LoadMetaTables(true);
        }

        /// <summary>Creates the data model's tables and runs the structure versions and update steps the document lacks, in version order.</summary>
        public void Update(DocumentStructure updateHelper)
        {
            TBConnection = updateHelper.TBConnection;
            DocumentStructure = updateHelper;
            var dataModel = LoadDataModel();
            var fileVersions = dataModel.Root.Elements("Version").Select(v => Version.Parse((string)v.Attribute("Number"))).ToList();
            var versionEvents = new VersionEventsByVersion();
            fileVersions.Distinct().ToList().ForEach(v => versionEvents[v] = new XmlBasedStructureVersionEvents());
            AttachVersionEvents(versionEvents);
            // The versions the plug-in names that the file has no element for: their handlers run
            // before the file's top tables are made (before) and after (after).
            var namedOnly = versionEvents.Keys.Except(fileVersions).OrderBy(v => v).ToList();
            namedOnly.ForEach(v => versionEvents[v].OnBefore(updateHelper, v));
            CreateTables(updateHelper, dataModel.Root.Elements("Table"));
            var connection = updateHelper.TBConnection;
            CreateViews(updateHelper, dataModel.Root.Elements("View"));
            namedOnly.ForEach(v => versionEvents[v].OnAfter(updateHelper, v));
            var setting = connection.TbSettings.GetSetting(VersionTheme, (DataModelCode?.ToString() ?? DataModelCodeText), "ALL", null);
            var installed = Version.TryParse(setting?.Value, out var version) ? version : new Version(0, 0, 0);
            var structureVersions = dataModel.Root.Elements("Version").Select(v => (Version: Version.Parse((string)v.Attribute("Number")), Order: 0, Run: (Action)(() =>
            {
                var number = Version.Parse((string)v.Attribute("Number"));
                versionEvents.TryGetValue(number, out var events);
                events?.OnBefore(updateHelper, number);
                updateHelper.SendUpdateInfoMessage(UpdateMessageType.Information, $"{DataModelCodeText} {number}: structure");
                CreateTables(updateHelper, v.Elements("Table"));
                CreateViews(updateHelper, v.Elements("View"));
                events?.OnAfter(updateHelper, number);
            })));
            var steps = GetConventionalStructureVersions().Select(s => (Version: s.Version.Version, Order: 1, Run: (Action)(() =>
            {
                updateHelper.SendUpdateInfoMessage(UpdateMessageType.Information, $"{DataModelCodeText} {s.Version}: {s.Commentary}");
                s.Update(updateHelper);
            })));
            foreach (var step in structureVersions.Concat(steps).Where(s => s.Version > installed).OrderBy(s => s.Version).ThenBy(s => s.Order).ToList())
            {
                step.Run();
                setting = setting ?? connection.TbSettings.Add(VersionTheme, (DataModelCode?.ToString() ?? DataModelCodeText), "ALL");
                setting.Value = step.Version.ToString(3);
                connection.TbSettings.Update(setting);
            }
        }
    }
}
