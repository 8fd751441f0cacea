/*
 * Feature rules that keep help lines in step with signs and their positions after each insert or
 * update. GB_Update_HelpLineBySign_AU passes every changed feature to
 * HelpLineHelper.UpdateHelpLineBySign together with the AutoCreateHelplines setting, loading the
 * settings first if they are not yet loaded. GB_Update_HelpLinesByPosition_AU passes each feature
 * to HelpLineHelper.UpdateHelpLinesByPosition. Both use the connection's document, and
 * LicenseAvailable gates them on the module license.
 */
using System.Linq;
using System.Reflection;
using Autodesk.Map.IM.Connection;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Events;
using Autodesk.Map.IM.FeatureRules;
using Autodesk.Map.IM.Forms;
using BELDERIX.API.Core.Products;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.CH.Streetmanagement.Controllers;
using BELDERIX.IM.CH.Streetmanagement.Functions;
using BELDERIX.IM.CH.Streetmanagement.Properties;

namespace BELDERIX.IM.CH.Streetmanagement.ObjectRules;

public class HelpLineFeatureRules : FeatureRulePlugIn
{

    #region Licensing

    public sealed override bool LicenseAvailable()
    {
        var assembly = GetType().Assembly;
        var productName = assembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;
        var productTitle = ProductManager.GetInstance().GetProductByName(productName)?.Title;
        return LicenseManager.GetInstance().ActivateLicenseV4(assembly, productTitle, Resources.genModulName);
    }

    #endregion

    /// <summary>
    /// This settings instance is read for AutoCreateHelplines and is loaded lazily from the
    /// document in CreateOrUpdateHelpLineBySign.
    /// </summary>
    private StreetmanagementSettings smSettings = StreetmanagementSettings.Instance;


    [AfterInsertUpdateFeatureRuleDef(126,
        "GB_Update_HelpLineBySign_AU",
        "FRDescriptionHelpLineBySignAU",
        RuleTriggerEvent.AfterInsertUpdate,
        "20.03.01")]
    public void GB_Update_HelpLineBySign_AU(FeatureEventArgs[] eventArgs, params string[] parameters)
    {
        foreach (var args in eventArgs)
        {
            CreateOrUpdateHelpLineBySign(args.Feature);
        }
    }


    private void CreateOrUpdateHelpLineBySign(Feature feature)
    {
        // Null entries in the event batch are skipped, so the remaining features are still
        // processed.
        if (feature == null)
        {
            return;
        }

        // Settings load only while IsLoadSettings is false, so later events reuse the loaded
        // settings instead of reading them again.
        if (!this.smSettings.IsLoadSettings)
        {
            this.smSettings.LoadSettings(this.Connection.GetDocument());
        }

        HelpLineHelper.UpdateHelpLineBySign(this.Connection.GetDocument(), feature, this.smSettings.AutoCreateHelplines);
    }


    [AfterInsertUpdateFeatureRuleDef(126,
        "GB_Update_HelpLinesByPosition_AU",
        "FRDescriptionHelpLinesByPositionAU",
        RuleTriggerEvent.AfterInsertUpdate,
        "20.03.01")]
    public void GB_Update_HelpLinesByPosition_AU(FeatureEventArgs[] eventArgs, params string[] parameters)
    {
        foreach (var args in eventArgs)
        {
            UpdateHelpLinesByPosition(args.Feature);
        }
    }


    private void UpdateHelpLinesByPosition(Feature feature)
    {
        if (feature == null)
        {
            return;
        }

        // Unlike the sign path, this call needs no settings, so nothing is loaded here.
        HelpLineHelper.UpdateHelpLinesByPosition(this.Connection.GetDocument(), feature);
    }

}
