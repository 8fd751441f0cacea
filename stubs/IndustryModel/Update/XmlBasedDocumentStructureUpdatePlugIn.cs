// Stand-in for the Industry Model's Autodesk.Map.IM.Update.XmlBasedDocumentStructureUpdatePlugIn: a
// data model module. The host's data model update creates the tables its structure file (.genx)
// names, then runs the version steps above the version the document has of the module (kept in
// TB_SETTINGS, theme DATAMODEL, key the module's code). The stand-in's structure file is
//   <DataModel><Table Name="T"><Column Name="C" Type="SQL type" /> ...</Table> ...</DataModel>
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

        public virtual bool LicenseAvailable() => true;

        public abstract DMCodeNumber DataModelCode { get; }

        public abstract string DataModelCodeText { get; }

        public abstract bool IsModuleAvailable(ConnectionIdentifier connectionIdentifier);

        public abstract CategoryType Category();

        protected abstract void GetXmlStructurePath(out FileInfo xmlStructureUpdateFile, out string fullQualifiedXmlStructureUpdateResourceName);

        protected abstract ICollection<DocumentStructureUpdateVersionBase> GetConventionalStructureVersions();

        /// <summary>The version steps that are classes of their own in the plug-in's assembly.</summary>
        protected List<DocumentStructureUpdateVersionBase> CollectAllStructureUpdateClasses() =>
            LoadableTypes().Where(t => typeof(DocumentStructureUpdateVersionBase).IsAssignableFrom(t) && !t.IsAbstract && t.GetConstructor(Type.EmptyTypes) != null)
                .Select(t => (DocumentStructureUpdateVersionBase)Activator.CreateInstance(t)).ToList();

        private IEnumerable<Type> LoadableTypes()
        {
            try
            {
                return GetType().Assembly.GetTypes();
            }
            catch (System.Reflection.ReflectionTypeLoadException e)
            {
                return e.Types.Where(t => t != null);
            }
        }

        /// <summary>Creates the module's tables and runs its version steps that the document lacks, in order.</summary>
        public void Update(DocumentStructure documentStructure)
        {
            var connection = documentStructure.TBConnection;
            GetXmlStructurePath(out var file, out var resourceName);
            using (var stream = file != null ? file.OpenRead() : GetType().Assembly.GetManifestResourceStream(resourceName))
            {
                foreach (var table in XDocument.Load(stream).Root.Elements("Table"))
                {
                    var name = (string)table.Attribute("Name");
                    var columns = table.Elements("Column").Select(c => $"\"{(string)c.Attribute("Name")}\" {(string)c.Attribute("Type")}");
                    using (var command = new Mono.Data.Sqlite.SqliteCommand($"CREATE TABLE IF NOT EXISTS \"{name}\" ({string.Join(", ", columns)})", connection.Database))
                    {
                        command.ExecuteNonQuery();
                    }
                    documentStructure.SendUpdateInfoMessage(UpdateMessageType.Detail, $"Table {name}");
                }
            }
            connection.LoadMetaTables(false);
            var setting = connection.TbSettings.GetSetting(VersionTheme, DataModelCode.ToString(), "ALL", null);
            var installed = Version.TryParse(setting?.Value, out var version) ? version : new Version(0, 0, 0);
            foreach (var step in GetConventionalStructureVersions().Where(s => s.Version.Version > installed).OrderBy(s => s.Version.Version))
            {
                documentStructure.SendUpdateInfoMessage($"{DataModelCodeText} {step.Version}: {step.Description}");
                step.Execute(documentStructure);
                setting = setting ?? connection.TbSettings.Add(VersionTheme, DataModelCode.ToString(), "ALL");
                setting.Value = step.Version.ToString();
                connection.TbSettings.Update(setting);
            }
        }
    }
}
