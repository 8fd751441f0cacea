#region using

using BELDERIX.IM.API.Forms;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.CH.Water.Functions;
using BELDERIX.IM.CH.Water.Properties;
using log4net;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Reflection;
using Autodesk.Map.IM.Config;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Events;

#endregion using

namespace BELDERIX.IM.CH.Water.DialogPlugIns
{
    /// <summary>
    /// Class for hydraulic links
    /// </summary>
    [SuppressMessage("Microsoft.Usage", "CA2237:MarkISerializableTypesWithSerializable", Justification = "Don't need to save state in persistent storage. Already implemented in parent class (Visibility issue).")]
    public sealed class HydraulicLDialogPlugIn : DialogPlugIn
    {
        #region internal properties

        /// <summary>
        /// The logger
        /// </summary>
        private ILog logger;

        /// <summary>
        /// True if the map is available in the running product.
        /// </summary>
        private bool isMapConnected;

        #endregion

        #region ConstructorAndDesktopExtension & Disposing

        /// <summary>
        /// Initializes a new instance of the <see cref="HydraulicLDialogPlugIn"/> class.
        /// </summary>
        public HydraulicLDialogPlugIn()
        {
            // isMapConnected is set here but never read in this class.
            if (ProductInfo.CurrentlyRunning == Product.MapMainUnicode)
            {
                this.isMapConnected = true;
            }

            // Only the logger and the name check are attached; this dialog has no site or
            // coordinate controls.
            this.Load += new EventHandler(this.HydraulicPDialogPlugin_Load);
            this.RecordChecking += new RecordCheckingEventHandler(this.HydraulicPDialogPlugin_RecordChecking);
        }

        /// <summary>
        /// Checks if a license for this module is available.
        /// </summary>
        /// <returns>True, if a feature license is available.</returns>
        public sealed override bool LicenseAvailable()
        {
            // The product name comes from the assembly's AssemblyProductAttribute; FirstOrDefault
            // gives null if that attribute is missing, and reading .Product then throws.
            System.Reflection.Assembly currAssembly = this.GetType().Assembly;
            string apiProductName = currAssembly.GetCustomAttributes<System.Reflection.AssemblyProductAttribute>().FirstOrDefault().Product;
            string apiProductTitle = BELDERIX.API.Core.Products.ProductManager.GetInstance().GetProductByName(apiProductName)?.Title;

            return LicenseManager.GetInstance().ActivateLicenseV4(currAssembly, apiProductTitle, Resources.genModulName, false, false);
        }
        #endregion

        #region eventhandler

        /// <summary>
        /// Handles the Load event of the HydraulicLDialogPlugIn control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void HydraulicPDialogPlugin_Load(object sender, EventArgs e)
        {
            // The logger is null until Load has run.
            this.logger = LogManager.GetLogger(this.GetType());
        }

        /// <summary>
        /// Handles the RecordChecking event of the HydraulicLDialogPlugIn control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RecordCheckingEventArgs"/> instance containing the event data.</param>
        private void HydraulicPDialogPlugin_RecordChecking(object sender, RecordCheckingEventArgs e)
        {
            // The name must be unique within this dialog's feature class; the final true is the
            // other mode of the checker from the one the hydrant dialog uses.
            UniqueNameChecker.CheckIsUniqueNameNumber(this.Dialog, e, new[] { this.Dialog.FeatureClass.Name }, true);
        }
        #endregion eventhandler
    }
}
