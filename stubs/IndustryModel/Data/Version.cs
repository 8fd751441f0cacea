// Stand-in for the Industry Model's Autodesk.Map.IM.Data.Version: the installed version of one data
// model of a document (its TB_DATAMODEL row). Update writes it there and also as the DATAMODEL setting
// that the stand-in's data model updates (XmlBasedDocumentStructureUpdatePlugIn) read, so that both
// see the same version. Only 047 names it (Autodesk.Map.IM.Data.Version): the type is internal and
// shown to 047 alone, so that the many parts that import both System and Autodesk.Map.IM.Data keep
// their plain "Version" (System.Version).
using System;
using Mono.Data.Sqlite;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("BELDERIX.IM.CH.InterlisImport")]

namespace Autodesk.Map.IM.Data
{
    internal class Version
    {
        public Version(VersionNumber versionNumber, DateTime date, DMCodeNumber dataModelCode)
        {
            VersionNumber = versionNumber;
            Date = date;
            DataModelCode = dataModelCode;
        }

        public VersionNumber VersionNumber { get; set; }

        public DateTime Date { get; set; }

        public DMCodeNumber DataModelCode { get; }

        /// <summary>The document the version belongs to (set when it comes from or goes to TBConnection.Versions).</summary>
        internal TBConnection Connection { get; set; }

        /// <summary>Writes the version number to the document.</summary>
        public void Update()
        {
            var connection = Connection ?? throw new InvalidOperationException("The version belongs to no document.");
            DataModelCodeCollection.Write(connection, DataModelCode, VersionNumber);
            var setting = connection.TbSettings.GetSetting("DATAMODEL", DataModelCode.ToString(), "ALL", null)
                ?? connection.TbSettings.Add("DATAMODEL", DataModelCode.ToString(), "ALL");
            setting.Value = VersionNumber.ToString();
            connection.TbSettings.Update(setting);
        }

        /// <summary>The installed version of a document's data model code entry.</summary>
        public static implicit operator Version(DataModelCode code) =>
            code == null ? null : new Version(code.VersionNumber, DateTime.Now, code.Code) { Connection = code.Connection };
    }
}
