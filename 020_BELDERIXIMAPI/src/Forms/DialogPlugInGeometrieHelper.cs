/*
 * Resolves where the point geometry for the coordinate and height dialog extensions comes from.
 * CheckAndSetTargetFeatureClass runs once at initialisation. It accepts either a point dialog
 * class, or a relation whose source key exists on the dialog's class and whose target class
 * exists, has the key attribute and is a point class. GetRelatedFeature then runs per record and
 * returns the one target feature whose key equals the source key. Both report problems through the
 * ref message string so that callers can show it in their label.
 */
namespace BELDERIX.IM.API.Forms;

#nullable enable
using System;
using System.Globalization;
using System.Linq;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Graphic;

/// <summary>
///  Handling of the geometric part for feature dialogs 
/// </summary>
internal class DialogPlugInGeometrieHelper
{
  internal bool CheckAndSetTargetFeatureClass(DialogPlugIn dialogPlugIn, bool geomInSameFeature, FeatureRelation? featureRelation, ref string message, out FeatureClass? targetFeatureClass)
  {
    // The out parameter must be assigned on every path; it stays null in the same-feature case,
    // where callers do not use it.
    targetFeatureClass = null;
    if (geomInSameFeature)
    {
      if (dialogPlugIn!.Dialog.FeatureClassType == FeatureClassType.Point)
      {
        return true;
      }
      else
      {
        message = Properties.Resources.CoordinatesExtensionMessageNoPoint;
        return false;
      }

    }

    // When featureRelation is null or fails CheckIsValid, false is returned without touching
    // message, so the caller keeps its earlier text.
    if (featureRelation != null && featureRelation.CheckIsValid())
    {
      if (!dialogPlugIn!.Dialog.FeatureClass.Attributes.Contains(featureRelation.SourceFCKeyName))
      {
        message = Properties.Resources.CoordinatesExtensionMessageNoGeometrie;
        return false;
      }

      targetFeatureClass = dialogPlugIn.Document.Connection.FeatureClasses[featureRelation.TargetFCName];
      if (targetFeatureClass == null || !targetFeatureClass.Attributes.Contains(featureRelation.TagretFCKeyName))
      {
        message = Properties.Resources.CoordinatesExtensionMessageNoGeometrie;
        return false;
      }

      if (targetFeatureClass.Type != FeatureClassType.Point)
      {
        message = Properties.Resources.CoordinatesExtensionMessageNoPoint;
        return false;
      }

      return true;
    }

    // not ready or unsure abaout geom
    return false;
  }

  internal Feature? GetRelatedFeature(Feature sourceFeature, FeatureClass targetFeatureClass, FeatureRelation? featureRelation, ref string message)
  {

    // Null attribute gives null, and null != false is true, so a missing attribute and a DBNull
    // value both return null.
    if ((sourceFeature.Attributes[featureRelation!.SourceFCKeyName]?.IsDBNull) != false)
    {
      return null;
    }

    try
    {
      string keyValue = Convert.ToString(sourceFeature.Attributes[featureRelation.SourceFCKeyName].Value, CultureInfo.InvariantCulture) ?? string.Empty;
      // Only numeric keys go on, e.g. "42" or "1.5E3"; "A-12" returns null. The key is placed
      // unquoted in the filter below.
      if (!decimal.TryParse(keyValue, NumberStyles.Float, CultureInfo.InvariantCulture, out _))
      {
        return null;
      }

      // E.g. key attribute "ID" and value 42 give the filter "ID = 42".
      string where = $"{featureRelation.TagretFCKeyName} = {keyValue}";
      var inputFeats = targetFeatureClass.GetFeatures(where);
      if (inputFeats.Count == 0)
      {
        return null;
      }

      // not unique relation, unique needed at the moment
      if (inputFeats.Count > 1)
      {
        // Only this case replaces message; no match returns null and leaves the caller's default
        // text.
        message = Properties.Resources.CoordinatesExtensionMessageMultipleGeometries;
        return null;
      }

      return inputFeats.FirstOrDefault();
    }
    catch
    {
      // Any failure in conversion or query is reported as no related feature.
      return null;
    }
  }

  internal bool ControlExistsOnForm(DialogPlugIn dialogPlugIn, string labelControlName)
  {
    // The control must both exist and be a Label; callers cast it with as Label after this check.
    return dialogPlugIn.Dialog.Controls.Contains(labelControlName) &&
      dialogPlugIn.Dialog.Controls.ApiItem(labelControlName) is Label;
  }
}
