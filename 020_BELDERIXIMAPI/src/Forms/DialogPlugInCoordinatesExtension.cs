/*
 * Shows the X/Y coordinate of a point geometry in a label on a feature dialog. The point comes
 * either from the dialog's own feature or from the single feature of another point feature class
 * that shares a key value with it. InitControls must run first: it finds the label, lets the
 * shared helper check where the geometry comes from, and sets isReady. ReloadLabel then either
 * writes the stored message or refreshes the label from the current record. The message field is
 * passed by reference to the helper, which overwrites it with a reason text when a check or lookup
 * fails.
 */
using BELDERIX.IM.API.CoordHelper;
using BELDERIX.IM.API.Properties;
using System.Linq;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Graphic;

namespace BELDERIX.IM.API.Forms
{
#nullable enable
  public sealed class DialogPlugInCoordinatesExtension
  {
    #region DialogPlugInCoordinatesExtension Class
    /// <summary>
    /// Control name used unless LabelControlName is changed before InitControls runs.
    /// </summary>
    private const string DEFAULTLABELNAME = "$APISHOWCOORDINATE";
    /// <summary>
    /// True reads the point from the dialog's own feature; false looks up the related feature
    /// through featureRelation.
    /// </summary>
    private bool geomInSameFeature;
    private bool isReady;
    private DialogPlugIn? dialogPlugIn;
    private FeatureRelation? featureRelation;
    private Label? label;

    private FeatureClass? targetFeatureClass;



    public string LabelControlName { get; set; } = DEFAULTLABELNAME;

    /// <summary>
    /// Text shown when no coordinate can be displayed; LoadLabel resets it and the helper may
    /// replace it by reference.
    /// </summary>
    private string message = string.Empty;

    private DialogPlugInGeometrieHelper dialogPlugInGeometrieHelper = new DialogPlugInGeometrieHelper();

    public DialogPlugInCoordinatesExtension(DialogPlugIn? dialogPlugIn, string labelControlUtilityFieldName, string filterUtilityFieldName, string filterAttributeColumnNameFieldName)
    {
      this.dialogPlugIn = dialogPlugIn;
      // Maps the source key attribute on the dialog's class to the key attribute of the named
      // target class.
      featureRelation = new FeatureRelation
      {
        TargetFCName = labelControlUtilityFieldName,
        TagretFCKeyName = filterUtilityFieldName,
        SourceFCKeyName = filterAttributeColumnNameFieldName
      };
      geomInSameFeature = false;
    }

    public DialogPlugInCoordinatesExtension(DialogPlugIn dialogPlugIn)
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

      // Without a Label control of this name, label stays null, so later ReloadLabel calls change
      // nothing on the form.
      if (dialogPlugInGeometrieHelper.ControlExistsOnForm(dialogPlugIn, LabelControlName) == false)
      {
        isReady = false;
        return;
      }
      label = dialogPlugIn.Dialog.Controls.ApiItem(LabelControlName) as Label;





      // On failure message holds the reason, and ReloadLabel later writes it into the label.
      if (dialogPlugInGeometrieHelper.CheckAndSetTargetFeatureClass(dialogPlugIn, geomInSameFeature, featureRelation, ref message, out targetFeatureClass) == false)
      {
        isReady = false;
        return;
      }

      isReady = true;

      LoadLabel(label);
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
      message = Resources.CoordinatesExtensionMessageNoGeometrie;
      var sourceFeature = dialogPlugIn!.Dialog.FeatureClass.GetFeature(dialogPlugIn!.Dialog.Record.Fid());
      if (sourceFeature == null)
      {
        return;
      }

      // Null when no related feature is found, the feature has no geometry, or the geometry is not
      // a Point.
      var coord = GetCoordinate(sourceFeature);
      if (coord == null)
      {
        label!.Text = message;
      }
      else
      {
        label!.Text = coord.DisplayFormatedGeometrie();
      }
    }

    private CoordinatePair? GetCoordinate(Feature sourceFeature)
    {
      Feature? feature = sourceFeature;
      if (!geomInSameFeature)
      {
        feature = dialogPlugInGeometrieHelper.GetRelatedFeature(sourceFeature, targetFeatureClass!, featureRelation!, ref message);
      }

      return GetCoordinateFromFeature(feature);
    }

    /// <summary>
    /// Gibt die X/Y Koordinaten des übergebenen features zurück
    /// </summary>
    private CoordinatePair? GetCoordinateFromFeature(Feature? feature)
    {
      if (feature?.Geometry is null)
      {
        return null;
      }

      try
      {
        // A non-Point geometry throws on this cast and is caught below, giving null.
        var coordPoint = (Point)feature.Geometry;
        return new CoordinatePair(feature.FID, coordPoint.X, coordPoint.Y);
      }
      catch
      {
        return null;
      }
    }
    #endregion
  }
}
