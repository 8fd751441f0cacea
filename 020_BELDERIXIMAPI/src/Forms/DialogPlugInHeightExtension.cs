/*
 * Shows a feature's Z attribute value in a label on a feature dialog, formatted as a number with
 * the provider from NumberFormatHelper. The value is taken from the dialog's own feature or from
 * the single related point feature found through a key relation. InitControls finds the label and
 * checks the target through the shared helper. It also requires a Z attribute on whichever class
 * supplies the value and sets isReady. ReloadLabel afterwards writes either the failure message or
 * the refreshed value. The message field is filled by the helper or by HeightExistsOnFeature and
 * is shown while not ready.
 */
using System.Linq;
using BELDERIX.IM.API.CoordHelper;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.UserControls.FeatureExplorer.Controller;
using Attribute = Autodesk.Map.IM.Data.Attribute;

namespace BELDERIX.IM.API.Forms
{
#nullable enable
  public sealed class DialogPlugInHeightExtension
  {
    #region DialogPlugInHeightExtension Class
    /// <summary>
    /// Control name used unless LabelControlName is changed before InitControls runs.
    /// </summary>
    private const string DEFAULTLABELNAME = "$APISHOWHEIGHT";
    private bool geomInSameFeature;
    private bool isReady;
    private DialogPlugIn? dialogPlugIn;
    private FeatureRelation? featureRelation;
    private Label? label;
    private FeatureClass? targetFeatureClass;

    public string LabelControlName { get; set; } = DEFAULTLABELNAME;


    private string message = string.Empty;

    private DialogPlugInGeometrieHelper dialogPlugInGeometrieHelper = new DialogPlugInGeometrieHelper();


    /// <summary>
    /// Relation mode: the source attribute on the dialog's class is matched against the target
    /// attribute of the named feature class.
    /// </summary>
    public DialogPlugInHeightExtension(DialogPlugIn? dialogPlugIn, string targetFeatureClassName, string targetAttributName, string sourceAttributName)
    {
      this.dialogPlugIn = dialogPlugIn;
      featureRelation = new FeatureRelation
      {
        TargetFCName = targetFeatureClassName,
        TagretFCKeyName = targetAttributName,
        SourceFCKeyName = sourceAttributName
      };
      geomInSameFeature = false;
    }

    /// <summary>
    /// Same-feature mode: the helper then requires the dialog's own class to be a point class.
    /// </summary>
    public DialogPlugInHeightExtension(DialogPlugIn dialogPlugIn)
    {
      this.dialogPlugIn = dialogPlugIn;
      geomInSameFeature = true;
    }

    public void InitControls()
    {
      if (dialogPlugIn == null)
      {
        isReady = false;
        return;
      }

      if (dialogPlugInGeometrieHelper.ControlExistsOnForm(dialogPlugIn, LabelControlName) == false)
      {
        isReady = false;
        return;
      }
      label = dialogPlugIn.Dialog.Controls.ApiItem(LabelControlName) as Label;



      if (dialogPlugInGeometrieHelper.CheckAndSetTargetFeatureClass(dialogPlugIn, geomInSameFeature, featureRelation, ref message, out targetFeatureClass) == false)
      {
        isReady = false;
        return;
      }

      // This must follow the helper check, because in relation mode HeightExistsOnFeature
      // dereferences the targetFeatureClass it sets.
      if (HeightExistsOnFeature() == false)
      {
        isReady = false;
        return;
      }

      isReady = true;

      LoadLabel(label);
    }

    private bool HeightExistsOnFeature()
    {
      if (geomInSameFeature)
      {
        // In same-feature mode the dialog's class is checked; otherwise the target class is
        // checked.
        if (!dialogPlugIn!.Dialog.FeatureClass.Attributes.Contains("Z"))
        {
          message = Properties.Resources.CoordinatesExtensionMessageNoHeight;
          return false;
        }
      }
      else if (!targetFeatureClass!.Attributes.Contains("Z"))
      {
        message = Properties.Resources.CoordinatesExtensionMessageNoHeight;
        return false;
      }

      return true;
    }

    public void ReloadLabel()
    {
      if (!isReady)
      {
        if (label != null)
        {
          label.Text = message;
        }
        return;
      }

      LoadLabel(label);
    }

    private void LoadLabel(Label? label)
    {
      // When the dialog record holds no FID, the label keeps its previous text.
      if (dialogPlugIn!.Dialog.Record.Fids.ToList().Count == 0)
      {
        return;
      }
      // Default text is set before the lookup; GetRelatedFeature may replace it with the
      // multiple-geometries text.
      message = Properties.Resources.CoordinatesExtensionMessageNoHeight;
      var sourceFeature = dialogPlugIn!.Dialog.FeatureClass.GetFeature(dialogPlugIn!.Dialog.Record.Fid());
      if (sourceFeature == null)
      {
        return;
      }

      var heightAttribute = GetHeightAttribute(sourceFeature);
      // Null when no related feature was found or the Z attribute lookup yields nothing; the
      // no-height text is then shown.
      if (heightAttribute == null)
      {
        label!.Text = message;
        return;
      }

      // An empty Z value clears the label instead of showing a message.
      if (heightAttribute.IsDBNull)
      {
        label!.Text = string.Empty;
        return;
      }

      try
      {
        // The "N" format takes its separators and decimal count from the NumberFormatHelper
        // provider.
        label!.Text = heightAttribute.ValueDouble.ToString("N", NumberFormatHelper.ThousandSeparatedDecimalThreeDigits);
      }
      catch
      {
        // A failed conversion to double shows the no-height text.
        label!.Text = message;
      }
    }

    private Attribute? GetHeightAttribute(Feature sourceFeature)
    {
      Feature? feature = sourceFeature;
      if (!geomInSameFeature)
      {
        feature = dialogPlugInGeometrieHelper.GetRelatedFeature(sourceFeature, targetFeatureClass!, featureRelation!, ref message);
      }

      // Height comes from the Z attribute column, not from the geometry.
      return feature?.Attributes["Z"];
    }
    #endregion
  }
}
