/*
 * Binds navigation buttons on a conductor dialog that jump from the current feature to related
 * records. Each handler reloads the current feature and asks RelatedConductorFinder for its
 * related conductor. A handler acts only when the result reports the relation it needs, duct or
 * segment, and then opens the related conductor, its geometries, or the feature that the
 * AssignedFromFeature references through FID_DUCT or FID_SEGMENT. The connection button is bound
 * only inside the Map client and opens a connectivity fly-in on the related conductor's first
 * geometry. Load binds all buttons, and any control missing from the dialog is skipped.
 */
using BELDERIX.API.Core.Products;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.API.Linq;
using BELDERIX.IM.CH.Electric.Properties;
using System;
using System.Linq;
using System.Reflection;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Events;
using Autodesk.Map.IM.LogicalTopology.FeatureRules.FlyIn;
using BELDERIX.IM.API.Controllers;
using BELDERIX.IM.API.Data;
using BELDERIX.IM.API.Functions;

namespace BELDERIX.IM.CH.Electric.DialogPlugins
{
    public sealed class CsConductorDialogPlugIn : DialogPlugIn
    {
        /// <summary>
        /// Each wrapper is created on Load. This one is assigned only when the Map client is
        /// running, so outside it the field stays null.
        /// </summary>
        private BelderixApiControl<Button> openConnectorConnectionButton;
        private BelderixApiControl<Button> showRelatedDuctButton;
        private BelderixApiControl<Button> showRelatedDuctGeomButton;
        private BelderixApiControl<Button> showDuctFeatureButton;
        private BelderixApiControl<Button> showRelatedSegmentButton;
        private BelderixApiControl<Button> showRelatedSegmentGeomButton;
        private BelderixApiControl<Button> showSegmentFeatureButton;

        /// <summary>
        /// RecordChecking is subscribed to a handler that does nothing.
        /// </summary>
        public CsConductorDialogPlugIn()
        {
            Load += CsConductor_Load;
            RecordChecking += CsConductor_RecordChecking;
        }

        /// <summary>
        /// Same license activation as the circuit plug-in: the product title is resolved from the
        /// assembly's product attribute, then the module license is activated.
        /// </summary>
        public override sealed bool LicenseAvailable()
        {
            Assembly currentAssembly = GetType().Assembly;
            string productName = currentAssembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault()!.Product;
            string productTitle = ProductManager.GetInstance().GetProductByName(productName)?.Title;

            string moduleName = Resources.genModulName;
            return LicenseManager.GetInstance().ActivateLicenseV4(currentAssembly, productTitle, moduleName, false, false);
        }

        private void CsConductor_RecordChecking(object sender, RecordCheckingEventArgs e)
        {
        }

        private void CsConductor_Load(object sender, EventArgs e)
        {
            InitializeApiControls();
        }

        private void InitializeApiControls()
        {
            // The fly-in used by the connection button needs the Map client, so that button is
            // bound only there; the other six buttons are bound in every environment.
            if (MapRuntimeEnvironment.IsAutodeskMapClientRunning())
            {
                InitializeApiButton(ref openConnectorConnectionButton, "$APIBUTTONOPENCONDUCTORCONN", Resources.CsConductorDialogPlugIn_OpenConductorConn_ButtonText, CsConductor_OpenConnectorConnection);
            }
            InitializeApiButton(ref showRelatedDuctButton, "$APISHOWRELDUCTFEATURE", Resources.CsConductorDialogPlugIn_ShowRelatedDuctButton_ButtonText, CsConductor_ShowDuctConductorFeature);
            InitializeApiButton(ref showRelatedDuctGeomButton, "$APISHOWRELDUCTGEOM", Resources.CsConductorDialogPlugIn_ShowRelatedDuctGeomButton_ButtonText, CsConductor_ShowRelatedDuctGeom);
            InitializeApiButton(ref showDuctFeatureButton, "$APISHOWDUCTFEATURE", Resources.CsConductorDialogPlugIn_ShowDuctFeatureButton_ButtonText, CsConductor_ShowDuctFeature);
            InitializeApiButton(ref showRelatedSegmentButton, "$APISHOWRELSEGMENTFEATURE", Resources.CsConductorDialogPlugIn_ShowRelatedSegmentButton_ButtonText, CsConductor_ShowSegmentConductorFeature);
            InitializeApiButton(ref showRelatedSegmentGeomButton, "$APISHOWRELSEGMENTGEOM", Resources.CsConductorDialogPlugIn_ShowRelatedSegmentGeomButton_ButtonText, CsConductor_ShowRelatedSegmentGeom);
            InitializeApiButton(ref showSegmentFeatureButton, "$APISHOWSEGMENTFEATURE", Resources.CsConductorDialogPlugIn_ShowSegmentFeatureButton_ButtonText, CsConductor_ShowSegmentFeature);
        }

        /// <summary>
        /// Opens the related conductor itself, but only when the relation is through a segment.
        /// </summary>
        private void CsConductor_ShowSegmentConductorFeature(object sender, EventArgs e)
        {
            RelatedConductorResult relatedResult = RelatedConductorFinder.FindRelatedConductorFeatureOrDefault(GetCurrentFeature(), Dialog.Connection);
            if (relatedResult.IsSegmentRelated)
            {
                Document.OpenDialogAndActivateFirst(new FeatureList(new[] { relatedResult.RelatedConductor }));
            }
        }

        /// <summary>
        /// Opens the geometries found for the segment-related conductor.
        /// </summary>
        private void CsConductor_ShowRelatedSegmentGeom(object sender, EventArgs e)
        {
            RelatedConductorResult relatedResult = RelatedConductorFinder.FindRelatedConductorFeatureOrDefault(GetCurrentFeature(), Dialog.Connection);
            if (relatedResult.IsSegmentRelated)
            {
                Document.OpenDialogAndActivateFirst(relatedResult.RelatedConductor.FindGeoms().ToFeatureList());
            }
        }

        /// <summary>
        /// Follows FID_SEGMENT from AssignedFromFeature into EL_SEGMENT. A missing attribute, a
        /// DBNull value or an unknown FID opens nothing.
        /// </summary>
        private void CsConductor_ShowSegmentFeature(object sender, EventArgs e)
        {
            RelatedConductorResult relatedResult = RelatedConductorFinder.FindRelatedConductorFeatureOrDefault(GetCurrentFeature(), Dialog.Connection);
            if (relatedResult.IsSegmentRelated)
            {
                Feature conductorFeature = relatedResult.AssignedFromFeature;
                if (conductorFeature.Attributes.Contains("FID_SEGMENT") && conductorFeature.Attributes["FID_SEGMENT"].IsDBNull == false)
                {
                    Feature segment = Dialog.Connection.FeatureClasses["EL_SEGMENT"].GetFeature(conductorFeature.Attributes["FID_SEGMENT"].ValueLong);
                    if (segment != null)
                    {
                        Document.OpenDialogAndActivateFirst(new[] { segment }.ToFeatureList());
                    }
                }
            }
        }

        /// <summary>
        /// Follows FID_DUCT from AssignedFromFeature into EL_DUCT under the same guards as the
        /// segment case; the local variable named segment holds the duct.
        /// </summary>
        private void CsConductor_ShowDuctFeature(object sender, EventArgs e)
        {
            RelatedConductorResult relatedResult = RelatedConductorFinder.FindRelatedConductorFeatureOrDefault(GetCurrentFeature(), Dialog.Connection);
            if (relatedResult.IsDuctRelated)
            {
                Feature conductorFeature = relatedResult.AssignedFromFeature;
                if (conductorFeature.Attributes.Contains("FID_DUCT") && conductorFeature.Attributes["FID_DUCT"].IsDBNull == false)
                {
                    Feature segment = Dialog.Connection.FeatureClasses["EL_DUCT"].GetFeature(conductorFeature.Attributes["FID_DUCT"].ValueLong);
                    if (segment != null)
                    {
                        Document.OpenDialogAndActivateFirst(new[] { segment }.ToFeatureList());
                    }
                }
            }
        }

        /// <summary>
        /// Opens the geometries found for the duct-related conductor.
        /// </summary>
        private void CsConductor_ShowRelatedDuctGeom(object sender, EventArgs e)
        {
            RelatedConductorResult relatedResult = RelatedConductorFinder.FindRelatedConductorFeatureOrDefault(GetCurrentFeature(), Dialog.Connection);
            if (relatedResult.IsDuctRelated)
            {
                Feature relatedEntity = relatedResult.RelatedConductor;
                Document.OpenDialogAndActivateFirst(new FeatureList(relatedEntity.FindGeoms()));
            }
        }

        /// <summary>
        /// Opens the related conductor itself, but only when the relation is through a duct.
        /// </summary>
        private void CsConductor_ShowDuctConductorFeature(object sender, EventArgs e)
        {
            RelatedConductorResult relatedResult = RelatedConductorFinder.FindRelatedConductorFeatureOrDefault(GetCurrentFeature(), Dialog.Connection);
            if (relatedResult.IsDuctRelated)
            {
                Feature relatedEntity = relatedResult.RelatedConductor;
                Document.OpenDialogAndActivateFirst(new FeatureList(new[] { relatedEntity }));
            }
        }

        /// <summary>
        /// The ref parameter stores the wrapper in the caller's field even when the dialog lacks
        /// the control. Standard setup, caption and click handler are applied only when HasControl
        /// is true.
        /// </summary>
        private void InitializeApiButton(ref BelderixApiControl<Button> buttonToInitialize, string buttonControlName, string buttonText, EventHandler clickEventHandler)
        {
            buttonToInitialize = new BelderixApiControl<Button>(buttonControlName, Dialog);
            if (buttonToInitialize.HasControl())
            {
                buttonToInitialize.ApplyStandard();
                buttonToInitialize.Invoke(button => button.Text = buttonText);
                buttonToInitialize.Invoke(button =>
                {
                    button.Click += clickEventHandler;
                });
            }
        }

        /// <summary>
        /// Each step stops quietly when its input is missing: no record, no current feature, no
        /// related conductor, or a related conductor without geometry. Only the first geometry is
        /// passed to the connectivity fly-in.
        /// </summary>
        private void CsConductor_OpenConnectorConnection(object sender, EventArgs e)
        {
            if (!Dialog.Record.Available)
            {
                return;
            }

            var relatedConductorFeature = GetCurrentFeature();
            if (relatedConductorFeature != null)
            {
                var relatedResult = RelatedConductorFinder.FindRelatedConductorFeatureOrDefault(
                    relatedConductorFeature,
                    Dialog.Connection);

                if (relatedResult.IsNullRelatedConductor == false)
                {
                    var dc = relatedResult.RelatedConductor;
                    var lineFeature = dc?.FindGeoms().FirstOrDefault();
                    if (lineFeature != null)
                    {
                        FlyinHelpers.ShowDocumentFlyIn<ConnectivityFlyInDesktop>(
                            Document,
                            () => { return lineFeature; },
                            (flyIn, toShowFeature) =>
                            {
                                flyIn.ShowFlyIn(toShowFeature);
                            });
                    }
                }
            }

        }

        /// <summary>
        /// Reads the record's feature afresh from the dialog's feature class by its FID, so the
        /// buttons act on stored data.
        /// </summary>
        private Feature GetCurrentFeature()
        {
            return Dialog.FeatureClass.GetFeature(Dialog.Record.Fid());
        }
    }
}
