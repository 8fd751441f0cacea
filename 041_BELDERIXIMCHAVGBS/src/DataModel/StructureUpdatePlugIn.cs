/*
 * Runs the plug-in's data-model upgrades through the host's XML-based structure update, reading
 * the structure definition from an embedded resource and registering two conventional version
 * steps. Handlers are attached to specific versions. Before 1.0.0 is applied, a dialog collects
 * the implementation, the deleted-jobs flag and the sender name and stores them as AVGBS settings.
 * After 1.0.0, insert triggers are created on the tables of ExportPropertyList and DeletedJobList.
 * After 1.0.1, each intersection from the version graph gets its job states and a localized
 * caption written back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Autodesk.Map.IM.Data.Provider;
using Autodesk.Map.IM.Settings;
using Autodesk.Map.IM.Update;
using Autodesk.Map.IM.Update.Xml;
using BELDERIX.IM.CH.AVGBS.Implementations;

namespace BELDERIX.IM.CH.AVGBS.DataModel
{
    /// <summary>
    /// The class for the XML based structure updates of the CH plug-in
    /// </summary>
    public class StructureUpdatePlugIn : XmlBasedDocumentStructureUpdatePlugIn
    {
        private const string dataModelFileName = "AVGBS.genx";

        /// <summary>
        /// The local file is left null, so only the embedded resource is used; its name is this
        /// type's namespace plus "." plus dataModelFileName.
        /// </summary>
        protected override void GetXmlStructurePath(out FileInfo xmlStructureUpdateFile, out string fullQualifiedXmlStructureUpdateResourceName)
        {
            //Locates the xml update file locally
            xmlStructureUpdateFile = null;

            //Locates the embeded xml data structure definition
            fullQualifiedXmlStructureUpdateResourceName = GetType().Namespace + "." + dataModelFileName;
        }

        /// <summary>
        /// These steps are returned alongside the XML-driven versions.
        /// </summary>
        protected override ICollection<DocumentStructureUpdateVersionBase> GetConventionalStructureVersions()
        {
            return new List<DocumentStructureUpdateVersionBase>(
                new DocumentStructureUpdateVersionBase[]
                {
                    new Version10002(),
                    new Version70000()
                }
                );
        }

        /// <summary>
        /// Handlers are keyed by exact version, so the structure definition must contain 1.0.0 and
        /// 1.0.1 for these lookups to find entries.
        /// </summary>
        protected override void AttachVersionEvents(IDictionary<Version, XmlBasedStructureVersionEvents> versionEvents)
        {
            versionEvents[new Version(1, 0, 0)].BeforeStructureUpdate += V10000_BeforeStructureUpdate;
            versionEvents[new Version(1, 0, 0)].AfterStructureUpdate += V10000_AfterStructureUpdate;
            versionEvents[new Version(1, 0, 1)].AfterStructureUpdate += V10001_AfterStructureUpdate;
        }

        /// <summary>
        /// Shows dialog for choosing the AVGBS implementation
        /// </summary>
        /// <param name="sender">the sender.</param>
        /// <param name="e">event parameters.</param>
        private void V10000_BeforeStructureUpdate(object sender, EventArgs e)
        {
            // The three settings are written from the form's state once the dialog closes, all
            // under section "AVGBS" with Dependency.CurrentUserComputer.
            ImplementationSelectionForm form = new ImplementationSelectionForm();
            form.ShowDialog();
            Database settingsDB = new Database(TBConnection, "ALL");
            settingsDB.Write("AVGBS", "IMPLEMENTATION", Dependency.CurrentUserComputer, form.SelectedImplementation.Identificator);
            settingsDB.Write("AVGBS", "USE_DEL_JOBS", Dependency.CurrentUserComputer, form.UseDeletedJobs);
            settingsDB.Write("AVGBS", "SENDERNAME", Dependency.CurrentUserComputer, form.SenderName);
        }

        /// <summary>
        /// Inserts generic triggers (select nextval in primary key)
        /// </summary>
        /// <param name="sender">the sender.</param>
        /// <param name="e">event parameters.</param>
        private void V10000_AfterStructureUpdate(object sender, EventArgs e)
        {
            using (Command cmdProto = TBConnection.CreateCommand())
            {
                // The trigger fills id from the sequence named table plus "_S" only when the
                // insert leaves id null; explicit ids are kept. For TB_AVGBS_DEL_JOBS this creates
                // TB_AVGBS_DEL_JOBS_TBI using TB_AVGBS_DEL_JOBS_S. The entry classes mark ID
                // read-only, so their rows get ids this way.
                string sqlTemplate = "CREATE OR REPLACE TRIGGER {0}_TBI BEFORE INSERT ON {0} FOR EACH ROW \n"
                                     + "BEGIN \n"
                                     + "   IF (:new.id IS NULL) THEN \n"
                                     + "      SELECT {0}_S.NEXTVAL INTO :new.id FROM DUAL;\n"
                                     + "   END IF;\n"
                                     + "END;";
                // One command is reused; its text is replaced before each execution.
                cmdProto.CommandText = string.Format(sqlTemplate, ExportPropertyList.TABLE_NAME);
                cmdProto.ExecuteNonQuery();
                cmdProto.CommandText = string.Format(sqlTemplate, DeletedJobList.TABLE_NAME);
                cmdProto.ExecuteNonQuery();
            }
        }

        private void V10001_AfterStructureUpdate(object sender, EventArgs e)
        {
            // Relies on the event sender being the DocumentStructure doing the update.
            UpdateIntersectionProperties((DocumentStructure)sender, base.VersionGraph, base.DataModelResourceTranslator);
        }

        internal static void UpdateIntersectionProperties(DocumentStructure updateHelper, VersionGraph versiongraph, ResourceTranslator resxtranslator)
        {
            UpdateVersionNode major = versiongraph.GetFullVersion(false, false, false);

            using (Command cmdUpdate = updateHelper.TBConnection.CreateCommand())
            {
                // Built once with named parameters; only the parameter values change per
                // intersection.
                cmdUpdate.CommandText = "update TB_INTERSECTION set CAPTION = :caption where ID = :id";

                DataParameter paramCaption = new DataParameter("caption", DbDataType.NString, System.Data.ParameterDirection.Input);
                cmdUpdate.Parameters.Add(paramCaption);

                DataParameter paramId = new DataParameter("id", DbDataType.Int64, System.Data.ParameterDirection.Input);
                cmdUpdate.Parameters.Add(paramId);

                foreach (IntersectionNode intersectionNode in major.Intersections)
                {
                    Autodesk.Map.IM.Data.Intersection intersection = updateHelper.TBConnection.Intersections[intersectionNode.Name];
                    // Intersections listed in the version graph but not present on the connection
                    // are skipped.
                    if (intersection != null)
                    {
                        // Job states are saved through the intersection object; the caption is
                        // written separately by the SQL update below.
                        intersection.JobStates = intersectionNode.ExecuteInJobStates;
                        intersection.Update();

                        //Translate the caption
                        paramCaption.Value = resxtranslator.GetLocalizedString(intersectionNode.Caption);
                        paramId.Value = intersection.ID;

                        //Update the caption to be useable in jobmenus
                        cmdUpdate.ExecuteNonQuery();
                    }
                }
            }
        }
    }
}
