/*
 * When a document finishes loading and again when it unloads, checks whether a metadata feature is
 * set as active in the document settings and asks the user about it. Both handlers use a
 * MetadataController on the document's connection to read and clear the active metadata. On load,
 * a stored ID with no GB_MD_INFO feature is cleared with a warning, and any answer but Yes clears
 * the setting. On unload, which only applies in enterprise mode, a Yes clears it.
 */
using Autodesk.Map.IM.Forms.Events;
using BELDERIX.API.Core.Products;
using BELDERIX.IM.API.Licensing;

using BELDERIX.IM.Metadata.Controllers;
using BELDERIX.IM.Metadata.Properties;
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace BELDERIX.IM.Metadata.DocumentPlugIns
{
    public class MetadataDocumentPlugIn : Autodesk.Map.IM.Forms.DocumentPlugIn
    {
        public MetadataDocumentPlugIn()
        {
            InitComplete += MetadataDocumentPlugIn_InitComplete;
            Unload += MetadataDocumentPlugIn_Unload;
        }

        public sealed override bool LicenseAvailable()
        {
            var assembly = GetType().Assembly;
            string productCode = assembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;
            string productName = ProductManager.GetInstance().GetProductByName(productCode)?.Title;

            return LicenseManager.GetInstance().ActivateLicenseV4(assembly, productName, Resources.genModulName, false, false);
        }

        void MetadataDocumentPlugIn_InitComplete(object sender, EventArgs e)
        {
            var controller = new MetadataController(Document.Connection);

            var activeFid = controller.GetActiveMetadataFid(Document.Settings);

            // The MetadataInactiveFid sentinel means nothing is active, so there is nothing to
            // confirm.
            if (activeFid.Equals(MetadataController.MetadataInactiveFid))
            {
                return;
            }

            var mdInfo = Document.Connection.FeatureClasses["GB_MD_INFO"].GetFeature(activeFid);

            // The stored ID no longer points to a feature, so the setting is cleared and the user
            // is shown that ID.
            if (mdInfo == null)
            {
                controller.DeactivateMetadataFeature(Document.Settings);
                
                MessageBox.Show(string.Format(Resources.MdDocumentPlugInNotExitstingText, activeFid),
                    Resources.MdDocumentPlugInNotExitstingTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return;
            }

            var mdName = mdInfo.Attributes["NAME_NUMBER"].ValueString;
            var retVal = MessageBox.Show(string.Format(Resources.MdDocumentPlugInOnLoadActiveText, mdName),
                Resources.MdDocumentPlugInOnLoadActiveTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

            // Any result other than Yes deactivates; Yes keeps the metadata active for this
            // session.
            if (retVal != DialogResult.Yes)
            {
                controller.DeactivateMetadataFeature(Document.Settings);
            }
        }

        void MetadataDocumentPlugIn_Unload(object sender, EventArgs e)
        {
            // Outside enterprise mode, nothing is asked on unload.
            if (!Document.Connection.EnterpriseMode)
            {
                return;
            }

            var controller = new MetadataController(Document.Connection);
            var activeMd = controller.GetActiveMetadataFeature(Document.Settings);

            if (activeMd == null)
            {
                return;
            }

            var mdName = activeMd.Attributes["NAME_NUMBER"].ValueString;
            var retVal = MessageBox.Show(string.Format(Resources.MdDocumentPlugInOnUnloadActiveText, mdName),
                Resources.MdDocumentPlugInOnUnloadActiveTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

            // The question is reversed from the one on load: here Yes deactivates and No keeps the
            // metadata active.
            if (retVal == DialogResult.Yes)
            {
                controller.DeactivateMetadataFeature(Document.Settings);
            }
        }
    }
}
