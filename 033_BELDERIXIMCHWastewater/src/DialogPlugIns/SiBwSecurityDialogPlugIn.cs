using log4net;
using System;
using System.Linq;
using System.Reflection;
using BELDERIX.IM.API.Licensing;
using BELDERIX.API.Core.Products;
using Autodesk.Map.IM.Config;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.ImageResources.Tiff;
using BELDERIX.IM.CH.Wastewater.Properties;
using BELDERIX.IM.CH.Wastewater.Controllers;
using Product = Autodesk.Map.IM.Config.Product;

namespace BELDERIX.IM.CH.Wastewater.DialogPlugIns
{
    /// <summary>
    /// Manages the dialogPlugin of the feature dialogs.
    /// </summary>
    public sealed class SiBwSecurityDialogPlugIn : DialogPlugIn
    {
        #region Variables

        /// <summary>
        /// The logger.
        /// </summary>
        private ILog logger;

        /// <summary>
        /// Defines if the product is Map or not
        /// </summary>
        private bool isMapConnect;

        #region btnMapSelectFeature

        /// <summary>
        /// Name of the button in the .dcf file to select a wastewater site from the map.
        /// </summary>
        private const string btnMapSelectFeatureName = "$WWMAPSELECTFEATURE";

        /// <summary>
        /// The button that is used to select from the map.
        /// </summary>
        private Autodesk.Map.IM.Forms.Button btnMapSelectFeature;

        /// <summary>
        /// Defines if the button is available in the column or not.
        /// </summary>
        private bool isExistBtnMapSelectFeature;

        #endregion

        #region btnShowFormFeature

        /// <summary>
        /// Name of the button in the .dcf file to open the relation feature
        /// </summary>
        private const string btnShowFormFeatureName = "$WWSHOWFORMFEATURE";

        /// <summary>
        /// The button that is used to open the relation feature
        /// </summary>
        private Autodesk.Map.IM.Forms.Button btnShowFormFeature;

        /// <summary>
        /// Defines if the button is available in the .dcf file or not.
        /// </summary>
        private bool isExistBtnShowFormFeature;

        #endregion;

        #region btnMapSelectRestrictor

        /// <summary>
        /// Name of the button in the .dcf file to select a restrictor from the map.
        /// </summary>
        private const string btnMapSelectRestrictorName = "$WWMAPSELECTRESTRICTOR";

        /// <summary>
        /// The button that is used to select a restrictor from the map
        /// </summary>
        private Autodesk.Map.IM.Forms.Button btnMapSelectRestrictor;

        /// <summary>
        /// Defines if the button is available in the .dcf file or not.
        /// </summary>
        private bool isExistBtnMapSelectRestrictor;

        #endregion

        #region btnShowFormRestrictor

        /// <summary>
        /// Name of the button in the .dcf file to open the relation restrictor
        /// </summary>
        private const string btnShowFormRestrictorName = "$WWSHOWFORMRESTRICTOR";

        /// <summary>
        /// The button that is used to open the relation restrictor
        /// </summary>
        private Autodesk.Map.IM.Forms.Button btnShowFormRestrictor;

        /// <summary>
        /// Defines if the button is available in the .dcf file or not.
        /// </summary>
        private bool isExistBtnShowFormRestrictor;

        #endregion

        #region btnMapSelectConveying

        /// <summary>
        /// Name of the button in the .dcf file to select a conveying from the map.
        /// </summary>
        private const string btnMapSelectConveyingName = "$WWMAPSELECTCONVEYING";

        /// <summary>
        /// The button that is used to select a conveying from the map
        /// </summary>
        private Autodesk.Map.IM.Forms.Button btnMapSelectConveying;

        /// <summary>
        /// Defines if the button is available in the column or not.
        /// </summary>
        private bool isExistBtnMapSelectConveying;

        #endregion

        #region btnShowFormConveying

        /// <summary>
        /// Name of the button in the .dcf file to open the relation conveying
        /// </summary>
        private const string btnShowFormConveyingName = "$WWSHOWFORMCONVEYING";

        /// <summary>
        /// The button that is used to open the relation conveying
        /// </summary>
        private Autodesk.Map.IM.Forms.Button btnShowFormConveying;

        /// <summary>
        /// Defines if the button is available in the .dcf file or not.
        /// </summary>
        private bool isExistBtnShowFormConveying;

        #endregion

        #endregion
        /// <summary>
        /// Initializes a new instance of the <see cref="SiBwSecurityDialogPlugIn"/> class.
        /// </summary>
        public SiBwSecurityDialogPlugIn()
        {
            // Load attaches the buttons and ModeChanged enables them, so Load must run before any
            // mode change or the button fields are still unset.
            Load += PlugIn_Load;
            ModeChanged += PlugIn_ModeChanging;

            // Only the full desktop product gets map picking; every other product keeps
            // isMapConnect false, which disables the map select buttons even in browse mode.
            if (ProductInfo.CurrentlyRunning == Product.Map)
            {
                isMapConnect = true;
            }
        }

        /// <summary>
        /// Check the license
        /// </summary>
        /// <returns>Boolean</returns>
        public override sealed bool LicenseAvailable()
        {
            // Finde die Produktbezeichnung.
            var executingAssembly = this.GetType().Assembly;
            // If the assembly carries no AssemblyProductAttribute, FirstOrDefault returns null and
            // reading Product throws before the licence is checked.
            var assemblyProductName = executingAssembly.GetCustomAttributes<System.Reflection.AssemblyProductAttribute>().FirstOrDefault().Product;
            // The null-conditional yields a null title when the product name is not registered
            // with the product manager, and that null is passed on to the licence call.
            var assemblyProductTitle = ProductManager.GetInstance().GetProductByName(assemblyProductName)?.Title;

            // Ermittle die Produktlizenz.
            return LicenseManager.GetInstance().ActivateLicenseV4(executingAssembly,
                                                                  assemblyProductTitle,
                                                                  Resources.genModulName,
                                                                  false,
                                                                  false);
        }

        #region Methods

        /// <summary>
        /// The load event of dialogPlugIns.
        /// </summary>
        /// <param name="sender">The object that send the event.</param>
        /// <param name="e">The arguments of the event.</param>
        private void PlugIn_Load(object sender, EventArgs e)
        {
            // Initiate logger
            logger = LogManager.GetLogger(this.GetType());

            // Initiate btnMapSelectFeature
            if (!Dialog.Controls.Contains(btnMapSelectFeatureName))
            {
                // Each isExist flag records whether the .dcf form defines the button, so
                // ModeChanged never touches a button field that stayed null.
                isExistBtnMapSelectFeature = false;
            }
            else
            {
                isExistBtnMapSelectFeature = true;
                // The "as" cast gives null if the control under this name is not a Button, and the
                // next line would then throw.
                btnMapSelectFeature = Dialog.Controls.ApiItem(btnMapSelectFeatureName) as Autodesk.Map.IM.Forms.Button;
                btnMapSelectFeature.Desktop.Image = TiffFactory.GetImage(TiffNames.UI_Button_PointSelection16x16, true);
                btnMapSelectFeature.Click += BtnMapSelectFeature_Click;
            }

            // Initiate btnShowFormFeature
            if (!Dialog.Controls.Contains(btnShowFormFeatureName))
            {
                isExistBtnShowFormFeature = false;
            }
            else
            {
                isExistBtnShowFormFeature = true;
                btnShowFormFeature = Dialog.Controls.ApiItem(btnShowFormFeatureName) as Autodesk.Map.IM.Forms.Button;
                btnShowFormFeature.Desktop.Image = TiffFactory.GetImage(TiffNames.UI_Button_Connect16x16, true);
                btnShowFormFeature.Click += BtnShowFormFeature_Click;
            }

            // Initiate btnMapSelectRestrictor
            if (!Dialog.Controls.Contains(btnMapSelectRestrictorName))
            {
                isExistBtnMapSelectRestrictor = false;
            }
            else
            {
                isExistBtnMapSelectRestrictor = true;
                btnMapSelectRestrictor = Dialog.Controls.ApiItem(btnMapSelectRestrictorName) as Autodesk.Map.IM.Forms.Button;
                btnMapSelectRestrictor.Desktop.Image = TiffFactory.GetImage(TiffNames.UI_Button_PointSelection16x16, true);
                btnMapSelectRestrictor.Click += BtnMapSelectRestrictor_Click;
            }

            // Initiate btnShowFormRestrictor
            if (!Dialog.Controls.Contains(btnShowFormRestrictorName))
            {
                isExistBtnShowFormRestrictor = false;
            }
            else
            {
                isExistBtnShowFormRestrictor = true;
                btnShowFormRestrictor = Dialog.Controls.ApiItem(btnShowFormRestrictorName) as Autodesk.Map.IM.Forms.Button;
                btnShowFormRestrictor.Desktop.Image = TiffFactory.GetImage(TiffNames.UI_Button_Connect16x16, true);
                btnShowFormRestrictor.Click += BtnShowFormRestrictor_Click;
            }

            // Initiate btnMapSelectConveying
            if (!Dialog.Controls.Contains(btnMapSelectConveyingName))
            {
                isExistBtnMapSelectConveying = false;
            }
            else
            {
                isExistBtnMapSelectConveying = true;
                btnMapSelectConveying = Dialog.Controls.ApiItem(btnMapSelectConveyingName) as Autodesk.Map.IM.Forms.Button;
                btnMapSelectConveying.Desktop.Image = TiffFactory.GetImage(TiffNames.UI_Button_PointSelection16x16, true);
                btnMapSelectConveying.Click += BtnMapSelectConveying_Click;
            }

            // Initiate btnShowFormConveying
            if (!Dialog.Controls.Contains(btnShowFormConveyingName))
            {
                isExistBtnShowFormConveying = false;
            }
            else
            {
                isExistBtnShowFormConveying = true;
                btnShowFormConveying = Dialog.Controls.ApiItem(btnShowFormConveyingName) as Autodesk.Map.IM.Forms.Button;
                btnShowFormConveying.Desktop.Image = TiffFactory.GetImage(TiffNames.UI_Button_Connect16x16, true);
                btnShowFormConveying.Click += BtnShowFormConveying_Click;
            }
        }

        /// <summary>
        /// The modeChanging event of dialogPlugIns.
        /// </summary>
        /// <param name="sender">The object that send the event.</param>
        /// <param name="e">The arguments of the event.</param>
        private void PlugIn_ModeChanging(object sender, System.EventArgs e)
        {
            // Both kinds of button are enabled only in browse mode, so they cannot be used while
            // the record is being edited or inserted; every other mode disables all of them.
            if (Dialog.Mode == Autodesk.Map.IM.Forms.DialogMode.Browse)
            {
                // Map select buttons also depend on the product, while the show form buttons below
                // depend on browse mode alone.
                if (isMapConnect)
                {
                    if (isExistBtnMapSelectFeature)
                    {
                        btnMapSelectFeature.Enabled = true;
                    }

                    if (isExistBtnMapSelectRestrictor)
                    {
                        btnMapSelectRestrictor.Enabled = true;
                    }

                    if (isExistBtnMapSelectConveying)
                    {
                        btnMapSelectConveying.Enabled = true;
                    }
                }
                else
                {
                    if (isExistBtnMapSelectFeature)
                    {
                        btnMapSelectFeature.Enabled = false;
                    }

                    if (isExistBtnMapSelectRestrictor)
                    {
                        btnMapSelectRestrictor.Enabled = false;
                    }

                    if (isExistBtnMapSelectConveying)
                    {
                        btnMapSelectConveying.Enabled = false;
                    }
                }

                // Show form buttons do not need map interaction, so they are enabled in browse
                // mode on every product.
                if (isExistBtnShowFormFeature)
                {
                    btnShowFormFeature.Enabled = true;
                }

                if (isExistBtnShowFormRestrictor)
                {
                    btnShowFormRestrictor.Enabled = true;
                }

                if (isExistBtnShowFormConveying)
                {
                    btnShowFormConveying.Enabled = true;
                }
            }
            else
            {
                if (isExistBtnMapSelectFeature)
                {
                    btnMapSelectFeature.Enabled = false;
                }

                if (isExistBtnShowFormFeature)
                {
                    btnShowFormFeature.Enabled = false;
                }

                if (isExistBtnMapSelectRestrictor)
                {
                    btnMapSelectRestrictor.Enabled = false;
                }

                if (isExistBtnShowFormRestrictor)
                {
                    btnShowFormRestrictor.Enabled = false;
                }

                if (isExistBtnMapSelectConveying)
                {
                    btnMapSelectConveying.Enabled = false;
                }

                if (isExistBtnShowFormConveying)
                {
                    btnShowFormConveying.Enabled = false;
                }
            }
        }

        /// <summary>
        /// The click event of the btnMapSelectFeature.
        /// </summary>
        /// <param name="sender">The object that send the event.</param>
        /// <param name="e">The arguments of the event.</param>
        private void BtnMapSelectFeature_Click(object sender, System.EventArgs e)
        {
            // The picker works on the feature loaded fresh by the dialog record's FID, and the
            // picked site is written to FID_FEATURE.
            FormularMapSelectInteractions mapsel = new FormularMapSelectInteractions(Application, logger, Dialog.FeatureClass, Dialog.FeatureClass.GetFeature(Dialog.Record.Fid()));
            mapsel.MapChooseWastewaterSite("FID_FEATURE");
            // Refresh reloads the record so the newly written relation shows, and Activate brings
            // the form back to the front after the user has clicked on the map.
            Dialog.Refresh();
            Dialog.Activate();
        }

        /// <summary>
        /// The btnShowFormFeature Click event.
        /// </summary>
        /// <param name="sender">The object that send the event.</param>
        /// <param name="e">EventArgs</param>
        private void BtnShowFormFeature_Click(object sender, System.EventArgs e)
        {
            FormularShowFormInteractions show = new FormularShowFormInteractions(Application, logger);
            // The column name tells which relation FID of the current record is followed to open
            // the related form; it must be the same column the matching map select handler writes.
            show.OpenForm(Dialog.FeatureClass.Name, Dialog.Record.Fid(), "FID_FEATURE");
        }

        /// <summary>
        /// The click event of the btnMapSelectRestrictor.
        /// </summary>
        /// <param name="sender">The object that send the event.</param>
        /// <param name="e">The arguments of the event.</param>
        private void BtnMapSelectRestrictor_Click(object sender, System.EventArgs e)
        {
            FormularMapSelectInteractions mapsel = new FormularMapSelectInteractions(Application, logger, Dialog.FeatureClass, Dialog.FeatureClass.GetFeature(Dialog.Record.Fid()));
            // The restrictor relation is stored in FID_RESTRICTOR, the same column the show form
            // handler for restrictors reads.
            mapsel.MapChooseOnlyRestrictor("FID_RESTRICTOR");
            Dialog.Refresh();
            Dialog.Activate();
        }

        /// <summary>
        /// The btnShowFormRestrictor Click event.
        /// </summary>
        /// <param name="sender">The object that send the event.</param>
        /// <param name="e">EventArgs</param>
        private void BtnShowFormRestrictor_Click(object sender, System.EventArgs e)
        {
            FormularShowFormInteractions show = new FormularShowFormInteractions(Application, logger);
            show.OpenForm(Dialog.FeatureClass.Name, Dialog.Record.Fid(), "FID_RESTRICTOR");
        }

        /// <summary>
        /// The click event of the btnMapSelectConveying.
        /// </summary>
        /// <param name="sender">The object that send the event.</param>
        /// <param name="e">The arguments of the event.</param>
        private void BtnMapSelectConveying_Click(object sender, System.EventArgs e)
        {
            FormularMapSelectInteractions mapsel = new FormularMapSelectInteractions(Application, logger, Dialog.FeatureClass, Dialog.FeatureClass.GetFeature(Dialog.Record.Fid()));
            // The conveying relation is stored in FID_CONVEYING, the same column the show form
            // handler for conveying elements reads.
            mapsel.MapChooseOnlyConveying("FID_CONVEYING");
            Dialog.Refresh();
            Dialog.Activate();
        }

        /// <summary>
        /// The btnShowFormConveying Click event.
        /// </summary>
        /// <param name="sender">The object that send the event.</param>
        /// <param name="e">EventArgs</param>
        private void BtnShowFormConveying_Click(object sender, System.EventArgs e)
        {
            FormularShowFormInteractions show = new FormularShowFormInteractions(Application, logger);
            show.OpenForm(Dialog.FeatureClass.Name, Dialog.Record.Fid(), "FID_CONVEYING");
        }
        #endregion
    }
}
