/*
 * Describes the BE cantonal kit's data model to the update base class: a fixed code 84.9.2, a
 * structure read from an embedded .genx resource, and four code steps from version 21.0.1 to
 * 25.0.0. IsCompatible admits the kit only beside the LM CH model 2.9.2, and IsModuleAvailable
 * only on an enterprise connection. GetXmlStructurePath and GetConventionalStructureVersions give
 * the base class the structure's resource name and the version list.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Provider;
using Autodesk.Map.IM.Update;
using BELDERIX.LM.BE.Kantonskit.Properties;

namespace BELDERIX.LM.BE.Kantonskit.DataModel
{
    /// <summary>
    /// Structure update plug-in of the BE cantonal kit (data model 84.9.2): registers its workflows
    /// and runs its version steps on the LM CH data model.
    /// </summary>
    public class StructureUpdatePlugIn : XmlBasedDocumentStructureUpdatePlugIn
    {
        /// <summary>
        /// Joined to the class's namespace at run time, this gives the resource name
        /// BELDERIX.LM.BE.Kantonskit.DataModel.DataModelBE.genx, and the embedded file must carry
        /// exactly that name.
        /// </summary>
        private const string dataModelFileName = "DataModelBE.genx";

        /// <inheritdoc/>
        public override DMCodeNumber DataModelCode => new DMCodeNumber(84, 9, 2);

        /// <inheritdoc/>
        public override string DataModelCodeText => "AV Kantonskit Bern (BELDERIX AG)";

        /// <summary>
        /// The kit goes only with an update list that holds the LM CH data model (2.9.2).
        /// </summary>
        public override bool IsCompatible(List<DocumentStructureUpdatePlugIn> updatePlugIns, out string errorMessage)
        {
            if (updatePlugIns == null)
            {
                throw new ArgumentNullException(nameof(updatePlugIns));
            }

            // Each plug-in's code is matched by Equals, and the first hit returns, so order and
            // duplicates do not matter and an empty list ends in false.
            DMCodeNumber lmCode = new DMCodeNumber(2, 9, 2);
            foreach (DocumentStructureUpdatePlugIn update in updatePlugIns)
            {
                if (lmCode.Equals(update.DataModelCode))
                {
                    errorMessage = null;
                    return true;
                }
            }

            errorMessage = Resources.errmsgLMCHnotActivated;
            return false;
        }

        public override bool IsModuleAvailable(ConnectionIdentifier connectionIdentifier)
        {
            // False for every connection not in enterprise mode.
            return connectionIdentifier.EnterpriseMode;
        }

        /// <inheritdoc/>
        protected override void GetXmlStructurePath(out FileInfo xmlStructureUpdateFile, out string fullQualifiedXmlStructureUpdateResourceName)
        {
            xmlStructureUpdateFile = null;
            // GetType() is the run-time type, so a subclass in another namespace would look for
            // the resource under its own namespace.
            fullQualifiedXmlStructureUpdateResourceName = GetType().Namespace + "." + dataModelFileName;
        }

        /// <inheritdoc/>
        protected override ICollection<DocumentStructureUpdateVersionBase> GetConventionalStructureVersions()
        {
            return new List<DocumentStructureUpdateVersionBase>
            {
                new DocumentStructureUpdateVersion(new VersionNumber(21, 0, 1), Resources.Version10004Description, CreateOrReplaceWorkflows.CreateOrUpdate),
                new DocumentStructureUpdateVersion(new VersionNumber(23, 0, 0), "Update 2023.", Version230000.SetVersion),
                new DocumentStructureUpdateVersion(new VersionNumber(24, 0, 0), "Update 2024.", Version240000.SetVersion),
                new DocumentStructureUpdateVersion(new VersionNumber(25, 0, 0), "Update 2025: Wertelisten des LM CH aktiviert und deaktiviert.", Version250000.SetVersion),
            };
        }
    }
}
