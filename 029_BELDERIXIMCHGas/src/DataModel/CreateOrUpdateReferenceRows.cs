/*
 * Makes sure each of 15 gas feature classes has a public reference row named "Reference Record
 * Default" that carries fixed default attribute values, and that a reference row is selected for
 * that class. CreateOrUpdate supplies the class names and name/value pairs. AddReferenceRow
 * resolves the feature class and either creates the row (public, SetLastValue off) or loads the
 * existing one. It then feeds each pair through SetReferenceValue, saves with Update, and selects
 * the row only when the class has no selected row yet. SetReferenceValue adds an attribute only
 * when the feature class has that column and the row lacks it, so values already on a stored row
 * are never overwritten.
 */
using System;
using System.Collections.Generic;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Reference;
using Autodesk.Map.IM.Update;
using BELDERIX.IM.CH.Gas.Properties;

namespace BELDERIX.IM.CH.Gas.DataModel
{

  /// <summary>
  /// Contains methods for creating suitable reference rows in the database.
  /// </summary>
  internal static class CreateOrUpdateReferenceRows
  {
    /// <summary>
    /// Creates the reference rows for the database.
    /// </summary>
    /// <param name="updateHelper">The update helper.</param>
    /// <exception cref="ArgumentNullException">updateHelper</exception>
    internal static void CreateOrUpdate(DocumentStructure updateHelper)
    {
      // Fails before any reference row is touched.
      if (updateHelper == null) throw new ArgumentNullException("updateHelper");

      // One name is shared by every class. AddReferenceRow looks it up per feature class, so each
      // class gets its own row under this name.
      string defaultReferenceRowName = "Reference Record Default";
      
      // Values are passed as boxed ints and copied into the row unchanged, and a key the feature
      // class lacks is skipped without error. Editing a number here does not alter a row that
      // already holds that attribute. Unlike the point classes, the pipe row sets ID_GAS_QUALITY
      // and ID_RENOVATION_TYPE and has no ID_HEIGHT_ACCURACY.
      AddReferenceRow(updateHelper, "GA_PI_PIPE", defaultReferenceRowName, new KeyValuePair<string, object>[]
      {
        new KeyValuePair<string, object>("ID_CONDITION", 6),
        new KeyValuePair<string, object>("ID_GAS_QUALITY", 2),
        new KeyValuePair<string, object>("ID_RENOVATION_TYPE", 1),
        new KeyValuePair<string, object>("ID_STATE", 2),
        new KeyValuePair<string, object>("ID_ACCURACY", 3),

      }, true);

      AddReferenceRow(updateHelper, "GA_PO_AR_ARMATURE", defaultReferenceRowName, new KeyValuePair<string, object>[]
      {
        new KeyValuePair<string, object>("ID_CONDITION", 6),
        new KeyValuePair<string, object>("ID_HEIGHT_ACCURACY", 3),
        new KeyValuePair<string, object>("ID_STATE", 2),
        new KeyValuePair<string, object>("ID_ACCURACY", 3),
              
      }, true);

      AddReferenceRow(updateHelper, "GA_PO_FI_FITTING", defaultReferenceRowName, new KeyValuePair<string, object>[]
      {
        new KeyValuePair<string, object>("ID_CONDITION", 6),
        new KeyValuePair<string, object>("ID_HEIGHT_ACCURACY", 3),
        new KeyValuePair<string, object>("ID_STATE", 2),
        new KeyValuePair<string, object>("ID_ACCURACY", 3),
              
      }, true);

      // House connections add ID_FUNCTION to the common set of condition, height accuracy, state
      // and accuracy.
      AddReferenceRow(updateHelper, "GA_PO_HC_HOUSE_CONN", defaultReferenceRowName, new KeyValuePair<string, object>[]
      {
        new KeyValuePair<string, object>("ID_CONDITION", 6),
        new KeyValuePair<string, object>("ID_HEIGHT_ACCURACY", 3),
        new KeyValuePair<string, object>("ID_FUNCTION", 3),
        new KeyValuePair<string, object>("ID_STATE", 2),
        new KeyValuePair<string, object>("ID_ACCURACY", 3),
              
      }, true);

      AddReferenceRow(updateHelper, "GA_PO_PL_PLANT", defaultReferenceRowName, new KeyValuePair<string, object>[]
      {
        new KeyValuePair<string, object>("ID_CONDITION", 6),
        new KeyValuePair<string, object>("ID_HEIGHT_ACCURACY", 3),
        new KeyValuePair<string, object>("ID_STATE", 2),
        new KeyValuePair<string, object>("ID_ACCURACY", 3),
              
      }, true);

      // Sample is the only class here whose ID_ACCURACY default is 4 rather than 3.
      AddReferenceRow(updateHelper, "GA_PO_SA_SAMPLE", defaultReferenceRowName, new KeyValuePair<string, object>[]
      {
        new KeyValuePair<string, object>("ID_CONDITION", 6),
        new KeyValuePair<string, object>("ID_HEIGHT_ACCURACY", 3),
        new KeyValuePair<string, object>("ID_STATE", 2),
        new KeyValuePair<string, object>("ID_ACCURACY", 4),
              
      }, true);

      AddReferenceRow(updateHelper, "GA_PO_SP_SIPHON", defaultReferenceRowName, new KeyValuePair<string, object>[]
      {
        new KeyValuePair<string, object>("ID_CONDITION", 6),
        new KeyValuePair<string, object>("ID_HEIGHT_ACCURACY", 3),
        new KeyValuePair<string, object>("ID_STATE", 2),
        new KeyValuePair<string, object>("ID_ACCURACY", 3),
              
      }, true);

      AddReferenceRow(updateHelper, "GA_PO_ST_STATION", defaultReferenceRowName, new KeyValuePair<string, object>[]
      {
        new KeyValuePair<string, object>("ID_CONDITION", 6),
        new KeyValuePair<string, object>("ID_HEIGHT_ACCURACY", 3),
        new KeyValuePair<string, object>("ID_STATE", 2),
        new KeyValuePair<string, object>("ID_ACCURACY", 3),
              
      }, true);

      AddReferenceRow(updateHelper, "GA_PO_TA_TANK", defaultReferenceRowName, new KeyValuePair<string, object>[]
      {
        new KeyValuePair<string, object>("ID_CONDITION", 6),
        new KeyValuePair<string, object>("ID_HEIGHT_ACCURACY", 3),
        new KeyValuePair<string, object>("ID_STATE", 2),
        new KeyValuePair<string, object>("ID_ACCURACY", 3),
              
      }, true);

      // Valve adds ID_SWITCH_STATE and ID_CLOSE_DIRECTION to the common set. Each key appears
      // once, so the order of the pairs does not change the result.
      AddReferenceRow(updateHelper, "GA_PO_VA_VALVE", defaultReferenceRowName, new KeyValuePair<string, object>[]
      {
        new KeyValuePair<string, object>("ID_CONDITION", 6),
        new KeyValuePair<string, object>("ID_ACCURACY", 3),
        new KeyValuePair<string, object>("ID_SWITCH_STATE", 2),
        new KeyValuePair<string, object>("ID_HEIGHT_ACCURACY", 3),
        new KeyValuePair<string, object>("ID_CLOSE_DIRECTION", 1),
        new KeyValuePair<string, object>("ID_STATE", 2),
              
      }, true);

      // Site carries only state and condition.
      AddReferenceRow(updateHelper, "GA_SI_SITE", defaultReferenceRowName, new KeyValuePair<string, object>[]
      {
        new KeyValuePair<string, object>("ID_STATE", 2),
        new KeyValuePair<string, object>("ID_CONDITION", 6),
              
      }, true);

      // The facility classes below use the same four pairs as most of the point classes.
      AddReferenceRow(updateHelper, "GA_FA_CONTROL_SYSTEM", defaultReferenceRowName, new KeyValuePair<string, object>[]
      {        
        new KeyValuePair<string, object>("ID_CONDITION", 6),
        new KeyValuePair<string, object>("ID_HEIGHT_ACCURACY", 3),
        new KeyValuePair<string, object>("ID_STATE", 2),
        new KeyValuePair<string, object>("ID_ACCURACY", 3),
              
      }, true);

      AddReferenceRow(updateHelper, "GA_FA_LANTERN", defaultReferenceRowName, new KeyValuePair<string, object>[]
      {
        new KeyValuePair<string, object>("ID_CONDITION", 6),
        new KeyValuePair<string, object>("ID_HEIGHT_ACCURACY", 3),
        new KeyValuePair<string, object>("ID_STATE", 2),
        new KeyValuePair<string, object>("ID_ACCURACY", 3),
              
      }, true);

      AddReferenceRow(updateHelper, "GA_FA_MEASUREMENT", defaultReferenceRowName, new KeyValuePair<string, object>[]
      {
        new KeyValuePair<string, object>("ID_CONDITION", 6),
        new KeyValuePair<string, object>("ID_HEIGHT_ACCURACY", 3),
        new KeyValuePair<string, object>("ID_STATE", 2),
        new KeyValuePair<string, object>("ID_ACCURACY", 3),
              
      }, true);

      AddReferenceRow(updateHelper, "GA_FA_MANHOLE", defaultReferenceRowName, new KeyValuePair<string, object>[]
      {
        new KeyValuePair<string, object>("ID_CONDITION", 6),
        new KeyValuePair<string, object>("ID_HEIGHT_ACCURACY", 3),
        new KeyValuePair<string, object>("ID_STATE", 2),
        new KeyValuePair<string, object>("ID_ACCURACY", 3),
              
      }, true);


}

    /// <summary>
    /// Adds the reference row to the given feature column.
    /// </summary>
    /// <param name="updateHelper">The update helper.</param>
    /// <param name="featureClassName">Name of the feature class.</param>
    /// <param name="referenceRowName">Name of the reference row.</param>
    /// <param name="attributeNameAndValuePairs">An array of key/value pairs containing the attribute and its value for the reference row.</param>
    /// <param name="isSelected">if set to <c>true</c> the reference row is set to selected by default.</param>
    /// <exception cref="System.ArgumentNullException">
    /// updateHelper
    /// or
    /// featureClassName
    /// or
    /// referenceRowName
    /// or
    /// attributeNameAndValuePairs
    /// </exception>
    /// <exception cref="StructureUpdateException"></exception>
    private static void AddReferenceRow(DocumentStructure updateHelper, string featureClassName, string referenceRowName, KeyValuePair<string, object>[] attributeNameAndValuePairs, bool isSelected)
    {
      if (updateHelper == null) throw new ArgumentNullException("updateHelper");
      // An empty name is also rejected with ArgumentNullException, not ArgumentException.
      if (string.IsNullOrEmpty(featureClassName)) throw new ArgumentNullException("featureClassName");
      if (string.IsNullOrEmpty(referenceRowName)) throw new ArgumentNullException("referenceRowName");
      if (attributeNameAndValuePairs == null) throw new ArgumentNullException("attributeNameAndValuePairs");

      ReferenceRow referenceRow = null;
      // get suitable feature class
      ReferenceRows allReferenceRows = updateHelper.TBConnection.ReferenceRows;
      FeatureClass fc = updateHelper.TBConnection.FeatureClasses[featureClassName];
      // A class missing from FeatureClasses raises StructureUpdateException, with the resource
      // message formatted with the class name. This stops the remaining calls in CreateOrUpdate.
      if (fc == null) throw new StructureUpdateException(string.Format(BELDERIX.IM.CH.Gas.Properties.Resources.refRowFeatureclassInexisted, featureClassName));
      // Existence is checked per feature class and name, so a row with the same name on another
      // class does not count.
      if (!allReferenceRows.ExistsReferenceRow(fc, referenceRowName))
      {
        // create a new reference row
        referenceRow = new ReferenceRow(fc);
        // A new row gets the requested name, is made public, and has SetLastValue turned off. Each
        // property is written only when it differs from the current value.
        if (!referenceRow.Name.Equals(referenceRowName)) referenceRow.Name = referenceRowName;
        if (!referenceRow.IsPublic) referenceRow.IsPublic = true;
        if (referenceRow.SetLastValue) referenceRow.SetLastValue = false;
        // Create runs before any attributes are added. The attributes are saved by the Update call
        // after the loop.
        referenceRow.Create();
      }
      else
      {
        // load / update existing reference row
        referenceRow = allReferenceRows.GetReferenceRow(fc, referenceRowName);
      }

      // update the attributes (not absolutely necessary, but may happen)
      foreach (KeyValuePair<string, object> nameValuePair in attributeNameAndValuePairs)
      {
        SetReferenceValue(fc, referenceRow, nameValuePair.Key, nameValuePair.Value);
      }
      // Update runs for new and existing rows alike, even when SetReferenceValue added nothing.
      referenceRow.Update();

      if (isSelected)
      {
        ReferenceRow currentlySelected = allReferenceRows.GetSelectedRow(fc);
        // A row already selected for the class, whether this one or another, stays selected. A
        // true isSelected only fills an empty selection.
        if (currentlySelected == null) allReferenceRows.SelectReferenceRow(referenceRow);
      }
    }

    /// <summary>
    /// Sets the value for the reference row.
    /// </summary>
    /// <param name="featureClass">The feature class.</param>
    /// <param name="referenceRow">The reference row.</param>
    /// <param name="columnName">Name of the column.</param>
    /// <param name="value">The value.</param>
    private static void SetReferenceValue(FeatureClass featureClass, ReferenceRow referenceRow, string columnName, object value)
    {
      // Columns the feature class does not define are skipped silently.
      if (featureClass.Attributes.Contains(columnName))
      {
        // An attribute already on the row keeps its stored value, because nothing here updates it.
        if (!referenceRow.ReferenceAttributes.Contains(columnName))
        {
          // map booleans to int
          if (value is Boolean) value = ((bool)value) ? 1 : 0;

          // The new Attribute is built from the feature class's attribute definition and given the
          // value before being added to the row.
          Autodesk.Map.IM.Data.Attribute attribute = new Autodesk.Map.IM.Data.Attribute(featureClass.Attributes[columnName]);
          attribute.Value = value;
          referenceRow.ReferenceAttributes.Add(attribute);
        }
      }
    }


  }
}
