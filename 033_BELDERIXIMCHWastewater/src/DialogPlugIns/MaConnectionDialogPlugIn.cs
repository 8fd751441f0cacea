/*
 * Wires optional buttons on the connection form: a map-select button and a show-form button for
 * the linked feature (FID_FEATURE), and the same pair for the linked section (FID_SECTION). Load
 * looks up each of the four controls by name and records whether it exists. Only for controls that
 * exist does it fetch the button, set its image and attach its click handler. ModeChanged reads
 * the stored flags, so controls missing from the form are never touched. In edit mode the
 * show-form buttons are enabled and the map-select buttons only when the host is Map; in every
 * other mode all present buttons are disabled.
 */
using System;
using System.Linq;
using System.Reflection;
using log4net;
using Autodesk.Map.IM.Config;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.ImageResources.Tiff;
using BELDERIX.API.Core.Products;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.CH.Wastewater.Controllers;

namespace BELDERIX.IM.CH.Wastewater.DialogPlugIns
{
  /// <summary>
  /// MA connection - Dialog plugin
  /// </summary>
  public sealed class MaConnectionDialogPlugIn : DialogPlugIn
  {
    /// <summary>
    /// Assigned in Load and used by the interaction helpers in the click handlers.
    /// </summary>
    private ILog logger;

    /// <summary>
    /// Set in the constructor when the host product is Map; it gates the two map-select buttons in
    /// edit mode.
    /// </summary>
    private bool isMapConnect = false;

    // feature-button declaration
    private const string btnMapSelectFeatureName = "$WWMAPSELECTFEATURE";
    private Button btnMapSelectFeature;
    /// <summary>
    /// Each existence flag is set in Load and guards access to its button field, which stays null
    /// when the form lacks that control.
    /// </summary>
    private bool isExistBtnMapSelectFeature;

    private const string btnShowFormFeatureName = "$WWSHOWFORMFEATURE";
    private Button btnShowFormFeature;
    private bool isExistBtnShowFormFeature;

    // section-button declaration
    private const string btnMapSelectSectionName = "$WWMAPSELECTSECTION";
    private Button btnMapSelectSection;
    private bool isExistBtnMapSelectSection;

    private const string btnShowFormSectionName = "$WWSHOWFORMSECTION";
    private Button btnShowFormSection;
    private bool isExistBtnShowFormSection;


    /// <summary>
    /// constructor
    /// </summary>
    public MaConnectionDialogPlugIn()
    {
      // Button state is updated only on mode changes, so the state after Load depends on the first
      // ModeChanged event.
      Load += new EventHandler(PlugIn_Load);
      ModeChanged += new EventHandler(PlugIn_ModeChanging);

      if (Autodesk.Map.IM.Config.ProductInfo.CurrentlyRunning == Autodesk.Map.IM.Config.Product.Map)
      {
        isMapConnect = true;
      }
    }

    /// <summary>
    /// Maps the assembly's product attribute to a product title and returns the license manager's
    /// activation result for this module, passing null along when the attribute or product is
    /// missing.
    /// </summary>
    public sealed override bool LicenseAvailable()
    {
      Assembly cabAssembly = GetType().Assembly;

      string product = cabAssembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault()?.Product;

      string productName = ProductManager.GetInstance().GetProductByName(product)?.Title;

      bool result = LicenseManager.GetInstance().ActivateLicenseV4
      (
        cabAssembly,
        productName,
        Properties.Resources.genModulName,
        false,
        false
      );

      return (result);
    }

    private void PlugIn_Load(object sender, EventArgs e)
    {
      logger = LogManager.GetLogger(GetType());

      // feature-button-functions
      if (Dialog.Controls.Contains(btnMapSelectFeatureName) == false)
      {
        isExistBtnMapSelectFeature = false;
      }
      else
      {
        isExistBtnMapSelectFeature = true;
        // The lookup is cast with as, so a control of another type would leave the field null even
        // though the flag is true.
        btnMapSelectFeature = Dialog.Controls.ApiItem(btnMapSelectFeatureName) as Button;
        // The map-select buttons get the external-data-source image and the show-form buttons the
        // empty-data image, in the same way for feature and section.
        btnMapSelectFeature.Desktop.Image = TiffFactory.GetImage(TiffNames.ImportExportExternalDataSource, true);
        btnMapSelectFeature.Click += BtnMapSelectFeature_Click;
      }

      if (Dialog.Controls.Contains(btnShowFormFeatureName) == false)
      {
        isExistBtnShowFormFeature = false;
      }
      else
      {
        isExistBtnShowFormFeature = true;
        btnShowFormFeature = Dialog.Controls.ApiItem(btnShowFormFeatureName) as Button;
        btnShowFormFeature.Desktop.Image = TiffFactory.GetImage(TiffNames.FlowStepEmptyData, true);
        btnShowFormFeature.Click += BtnShowFormFeature_Click;
      }

      // section-button-functions
      if (Dialog.Controls.Contains(btnMapSelectSectionName) == false)
      {
        isExistBtnMapSelectSection = false;
      }
      else
      {
        isExistBtnMapSelectSection = true;
        btnMapSelectSection = Dialog.Controls.ApiItem(btnMapSelectSectionName) as Button;
        btnMapSelectSection.Desktop.Image = TiffFactory.GetImage(TiffNames.ImportExportExternalDataSource, true);
        btnMapSelectSection.Click += BtnMapSelectSection_Click;
      }

      if (Dialog.Controls.Contains(btnShowFormSectionName) == false)
      {
        isExistBtnShowFormSection = false;
      }
      else
      {
        isExistBtnShowFormSection = true;
        btnShowFormSection = Dialog.Controls.ApiItem(btnShowFormSectionName) as Button;
        btnShowFormSection.Desktop.Image = TiffFactory.GetImage(TiffNames.FlowStepEmptyData, true);
        btnShowFormSection.Click += BtnShowFormSection_Click;
      }
    }

    private void PlugIn_ModeChanging(object sender, EventArgs e)
    {
      // In edit mode the map-select buttons follow the host check, and the show-form buttons are
      // enabled whenever they exist.
      if (Dialog.Mode == Autodesk.Map.IM.Forms.DialogMode.Edit)
      {
        if (isMapConnect == true)
        {
          if (isExistBtnMapSelectFeature == true)
          {
            btnMapSelectFeature.Enabled = true;
          }
          if (isExistBtnMapSelectSection == true)
          {
            btnMapSelectSection.Enabled = true;
          }
        }
        else
        {
          if (isExistBtnMapSelectFeature == true)
          {
            btnMapSelectFeature.Enabled = false;
          }
          if (isExistBtnMapSelectSection == true)
          {
            btnMapSelectSection.Enabled = false;
          }
        }

        if (isExistBtnShowFormFeature == true)
        {
          btnShowFormFeature.Enabled = true;
        }
        if (isExistBtnShowFormSection == true)
        {
          btnShowFormSection.Enabled = true;
        }
      }
      else
      {
        // Outside edit mode every button that exists is disabled, whatever the host.
        if (isExistBtnMapSelectFeature == true)
        {
          btnMapSelectFeature.Enabled = false;
        }
        if (isExistBtnShowFormFeature == true)
        {
          btnShowFormFeature.Enabled = false;
        }

        if (isExistBtnMapSelectSection == true)
        {
          btnMapSelectSection.Enabled = false;
        }
        if (isExistBtnShowFormSection == true)
        {
          btnShowFormSection.Enabled = false;
        }
      }
    }

    // Feature-button-functions
    private void BtnMapSelectFeature_Click(object sender, EventArgs e)
    {
      // Loads the current record's feature and lets the user pick a wastewater site on the map for
      // the FID_FEATURE column.
      var formularMapSelectInteractions = new FormularMapSelectInteractions(Application, logger, Dialog.FeatureClass, Dialog.FeatureClass.GetFeature(Dialog.Record.Fid()));
      formularMapSelectInteractions.MapChooseWastewaterSite("FID_FEATURE"); 

      // Refresh shows any value written by the map choice, and Activate returns focus to the
      // dialog.
      Dialog.Refresh();
      Dialog.Activate();
    }

    private void BtnShowFormFeature_Click(object sender, EventArgs e)
    {
      var formularShowFormInteractions = new FormularShowFormInteractions(Application, logger);
      // Opens a form from the current FID, following FID_FEATURE.
      formularShowFormInteractions.OpenForm(Dialog.FeatureClass.Name, Dialog.Record.Fid(), "FID_FEATURE");
    }

    // section-button-functions

    private void BtnMapSelectSection_Click(object sender, EventArgs e)
    {
      // Same flow as the feature button, but restricted to choosing a section for FID_SECTION.
      var formularMapSelectInteractions = new FormularMapSelectInteractions(Application, logger, Dialog.FeatureClass, Dialog.FeatureClass.GetFeature(Dialog.Record.Fid()));
      formularMapSelectInteractions.MapChooseOnlySection("FID_SECTION");

      Dialog.Refresh();
      Dialog.Activate();
    }

    private void BtnShowFormSection_Click(object sender, EventArgs e)
    {
      var formularShowFormInteractions = new FormularShowFormInteractions(Application, logger);
      // Opens a form from the current FID, following FID_SECTION.
      formularShowFormInteractions.OpenForm(Dialog.FeatureClass.Name, Dialog.Record.Fid(), "FID_SECTION");
    }
  }
}
