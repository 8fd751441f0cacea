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
    public class SiConstProfileDialogPlugIn : DialogPlugIn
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
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="SiConstProfileDialogPlugIn"/> class.
        /// </summary>
        public SiConstProfileDialogPlugIn()
        {
            // Load attaches the buttons and ModeChanged enables them, so Load must run before any
            // mode change or the button fields are still unset.
            Load += SiConstProfileDialogPlugIn_Load;
            ModeChanged += SiConstProfileDialogPlugIn_ModeChanging;

            // Only the full desktop product gets map picking; every other product keeps
            // isMapConnect false, which disables the map select button even in browse mode.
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
        private void SiConstProfileDialogPlugIn_Load(object sender, EventArgs e)
        {
            // Initiate logger
            logger = LogManager.GetLogger(this.GetType());

            // Initiate btnMapSelectFeature
            if (!Dialog.Controls.Contains(btnMapSelectFeatureName))
            {
                // The isExist flags record whether the .dcf form defines each button, so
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
                btnMapSelectFeature.Click += btnMapSelectFeature_Click;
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
                btnShowFormFeature.Click += btnShowFormFeature_Click;
            }
        }

        /// <summary>
        /// The modeChanging event of dialogPlugIns.
        /// </summary>
        /// <param name="sender">The object that send the event.</param>
        /// <param name="e">The arguments of the event.</param>
        private void SiConstProfileDialogPlugIn_ModeChanging(object sender, System.EventArgs e)
        {
            // Both buttons are enabled only in browse mode; in every other mode both are disabled,
            // and the map select button also needs the full desktop product.
            if (Dialog.Mode == DialogMode.Browse)
            {
                if (isMapConnect)
                {
                    if (isExistBtnMapSelectFeature)
                    { 
                        btnMapSelectFeature.Enabled = true;
                    }
                }
                else
                {
                    if (isExistBtnMapSelectFeature)
                    {
                        btnMapSelectFeature.Enabled = false;
                    }
                }


                if (isExistBtnShowFormFeature)
                {
                    btnShowFormFeature.Enabled = true;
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
            }
        }

        /// <summary>
        /// The click event of the btnMapSelectFeature.
        /// </summary>
        /// <param name="sender">The object that send the event.</param>
        /// <param name="e">The arguments of the event.</param>
        private void btnMapSelectFeature_Click(object sender, System.EventArgs e)
        {
            // The picker works on the feature loaded fresh by the dialog record's FID, and the
            // picked site is written to FID_FEATURE, the column the show form handler reads.
            FormularMapSelectInteractions mapsel = new FormularMapSelectInteractions(Application, logger, Dialog.FeatureClass, Dialog.FeatureClass.GetFeature(Dialog.Record.Fid()));
            mapsel.MapChooseWastewaterSite("FID_FEATURE");
            // Refresh reloads the record so the new relation shows, and Activate brings the form
            // back to the front after the user has clicked on the map.
            Dialog.Refresh();
            Dialog.Activate();
        }

        /// <summary>
        /// The btnShowFormFeature Click event.
        /// </summary>
        /// <param name="sender">The object that send the event.</param>
        /// <param name="e">EventArgs</param>
        private void btnShowFormFeature_Click(object sender, System.EventArgs e)
        {
            FormularShowFormInteractions show = new FormularShowFormInteractions(Application, logger);
            show.OpenForm(Dialog.FeatureClass.Name, Dialog.Record.Fid(), "FID_FEATURE");
        }
        #endregion
    }
}
