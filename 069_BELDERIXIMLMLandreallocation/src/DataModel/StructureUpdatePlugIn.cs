/*
 * Registers a data model module with the Autodesk structure-update framework. It names the
 * embedded XML structure resource, gives the module's code, caption, category and preferred units,
 * limits the module to enterprise connections, and lists the version steps, each with its
 * SetVersion callback. The framework calls these overrides. AttachVersionEvents hooks handlers
 * that run after the structure for versions 1.0.0 and 1.0.2 has been updated.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Provider;
using Autodesk.Map.IM.Data.UnitSupport;
using Autodesk.Map.IM.Update;
using BELDERIX.IM.LM.Landreallocation.Properties;

namespace BELDERIX.IM.LM.Landreallocation.DataModel
{
    internal static class Version220000
    {
        internal static void SetVersion(DocumentStructure updateHelper)
        {
            if (updateHelper == null)
            {
                throw new ArgumentNullException(nameof(updateHelper));
            }


        }
    }

    internal static class Version210000
    {
        internal static void SetVersion(DocumentStructure updateHelper)
        {
            if (updateHelper == null)
            {
                throw new ArgumentNullException(nameof(updateHelper));
            }


            
        }
    }

    [SuppressMessage("ReSharper", "UnusedMember.Global", Justification = "Ist in der aaa Datei")]
    [SuppressMessage("Minor Code Smell", "S1186:Methods should not be empty", Justification = "Ist so gewollt.")]
    public class StructureUpdatePlugIn : XmlBasedDocumentStructureUpdatePlugIn
    {
        // The name of the file containing the data model
        private const string dataModelFileName = "GB.DataModelRL.genx";

        public override DMCodeNumber DataModelCode =>
            new DMCodeNumber(84, 9, 50);

        public override string DataModelCodeText => Resources.genModulName;

        public override bool IsModuleAvailable(ConnectionIdentifier connectionIdentifier)
        {
            // Only enterprise-mode connections get this module; any other connection returns
            // false.
            return connectionIdentifier.EnterpriseMode;
        }

        public override CategoryType Category()
        {
            return CategoryType.GeneralDataModels;
        }

        public override MeasuringUnit? GetPreferredUnit(MeasuringUnitType unitType)
        {
            // Lengths are in metres and areas in ares (100 m²); any other unit type returns null,
            // so no preference is given for it.
            switch (unitType)
            {
                case MeasuringUnitType.Length:
                    return MeasuringUnit.Meter;

                case MeasuringUnitType.Area:
                    return MeasuringUnit.Ar;

                default:
                    return null;
            }
        }

        protected override void GetXmlStructurePath(out FileInfo xmlStructureUpdateFile, out string fullQualifiedXmlStructureUpdateResourceName)
        {
            // No file is given, only a resource name built from the runtime type's namespace,
            // which for this class yields
            // BELDERIX.IM.LM.Landreallocation.DataModel.GB.DataModelRL.genx; the .genx file has to
            // be embedded under exactly that name.
            xmlStructureUpdateFile = null;
            fullQualifiedXmlStructureUpdateResourceName = this.GetType().Namespace + "." + dataModelFileName;
        }

        protected override ICollection<DocumentStructureUpdateVersionBase> GetConventionalStructureVersions()
        {
            // The explicit steps are listed in ascending version order, from 21 to 24.
            var list = new List<DocumentStructureUpdateVersionBase>
                       {
                           new DocumentStructureUpdateVersion(
                               new VersionNumber(21, 0, 0),
                               Resources.Version210000Description,
                               Version210000.SetVersion),
                           new DocumentStructureUpdateVersion(
                               new VersionNumber(22, 0, 0),
                               Resources.Version220000Description,
                               Version220000.SetVersion),
                           new DocumentStructureUpdateVersion(
                               new VersionNumber(23, 0, 0),
                               "Update 2023.",
                               Version230000.SetVersion),
                           new DocumentStructureUpdateVersion(
                               new VersionNumber(24, 0, 0),
                               "Update 2024.",
                               Version240000.SetVersion)
                       };


            //ATTENTION!
            //Don't remove this method call!
            //Needed for the conventional data model at deliver of aaa or AED
            List<DocumentStructureUpdateVersionBase> listFromStructureChange = CollectAllStructureUpdateClasses();
            // Version steps found by CollectAllStructureUpdateClasses are appended after those
            // listed explicitly.
            list.AddRange(listFromStructureChange);

            return list;
        }

        protected override void AttachVersionEvents(IDictionary<Version, XmlBasedStructureVersionEvents> versionEvents)
        {
            //Only needed for conventional data models
            GetCurrentVersion();

            //This allow you to subscribe on events after reading this version and the complete xml from server
            versionEvents[new Version(1, 0, 0)].AfterStructureUpdate += this.V10000_AfterStructureUpdate;

            // The dictionary indexer throws KeyNotFoundException if versionEvents holds no entry
            // for this version, and the same applies to 1.0.0 above.
            versionEvents[new Version(1, 0, 2)].AfterStructureUpdate += this.V10002_AfterStructureUpdate;
        }

        //Needed for events on version
        private void V10000_AfterStructureUpdate(object sender, EventArgs e)
        {

        }

        //Needed for events on version
        private void V10002_AfterStructureUpdate(object sender, EventArgs e)
        {
            // For each dictionary entry whose class name is a view of the current schema
            // (USER_VIEWS is Oracle's list of the user's own views), sets the feature caption
            // template to the class caption followed by the FID and marks the entry read-only.
            new Command(@"UPDATE TB_DICTIONARY set FEATURE_REPRESENTATION = '{TB_DICTIONARY.Caption}: {FID}', READ_ONLY = 1 where F_CLASS_NAME in (select VIEW_NAME from USER_VIEWS)", TBConnection)
                .ExecuteNonQuery();
        }
    }
}
