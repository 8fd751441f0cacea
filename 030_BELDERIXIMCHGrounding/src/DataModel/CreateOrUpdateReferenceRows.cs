/*
 * Sets up a default reference record for grounding conductors and grounding points, holding preset
 * foreign-key values for new features. A record is created under the shared name only when the
 * class has none with that name. The given values are then added where the column exists and is
 * not yet set, and the row is saved. It becomes the selected row only if the class has no
 * selection yet.
 */
using System;
using System.Collections.Generic;
using Autodesk.Map.IM.Data.Reference;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Update;
using BELDERIX.IM.CH.Grounding.Properties;

namespace BELDERIX.IM.CH.Grounding.DataModel
{
  static class CreateOrUpdateReferenceRows
  {
    internal static void CreateOrUpdate(DocumentStructure updateHelper)
    {
      if (updateHelper == null)
        throw new ArgumentNullException("updateHelper");
      
      #region GD_GD_CONDUCTOR

      // The same record name is used for both classes; existence is checked per feature class, so
      // each class gets its own row.
      string refrowname = "Reference Record Default";
      KeyValuePair<string, object>[] defVals = new KeyValuePair<string, object>[]{
          new KeyValuePair<string, object>("ID_GD_STATE_OPERATION", 1),
          new KeyValuePair<string, object>("ID_GD_STATE", 6),
          new KeyValuePair<string, object>("ID_GD_MATERIAL", 1),
          new KeyValuePair<string, object>("ID_GD_COND_TYPE", 1)
        };
      // The conductor gets one value more than the point, ID_GD_COND_TYPE. A column missing from
      // the class is skipped silently by SetReferenceValue.
      AddReferenceRow(updateHelper, "GD_GD_CONDUCTOR", refrowname, defVals, true);
      #endregion

      #region GD_GD_POINT

      KeyValuePair<string, object>[] defVals5 = new KeyValuePair<string, object>[]{
          new KeyValuePair<string, object>("ID_GD_STATE_OPERATION", 1),
          new KeyValuePair<string, object>("ID_GD_STATE", 6),
          new KeyValuePair<string, object>("ID_GD_MATERIAL", 1)
        };
      AddReferenceRow(updateHelper, "GD_GD_POINT", refrowname, defVals5, true);
      #endregion
    }

      #region private static methods
      
      private static void AddReferenceRow(DocumentStructure updateHelper, 
                      string featureClassName,
                      string referenceRowName,
                      KeyValuePair<string, object>[] attributeNameAndValuePairs, 
                      bool isSelected)
      {
        if (updateHelper == null)
          throw new ArgumentNullException("updateHelper");

        if (string.IsNullOrEmpty(featureClassName))
          throw new ArgumentNullException("featureClassName");
        if (string.IsNullOrEmpty(referenceRowName))
          throw new ArgumentNullException("referenceRowName");
        if (attributeNameAndValuePairs == null)
          throw new ArgumentNullException("attributeNameAndValuePairs");

        ReferenceRow refRow;
        ReferenceRows allRefRows = updateHelper.TBConnection.ReferenceRows;
        // die Tabelle auf der das Objekt liegen soll
        FeatureClass fClass = updateHelper.TBConnection.FeatureClasses[featureClassName];
        if (fClass == null)
          throw new StructureUpdateException(String.Format(Resources.refRowFeatureclassInexisted, featureClassName));
        // A new row is made public and has SetLastValue switched off before Create; an existing
        // row keeps its flags as stored.
        if (!allRefRows.ExistsReferenceRow(fClass, referenceRowName))
        {
          refRow = new ReferenceRow(fClass);
          if (!refRow.Name.Equals(referenceRowName))
            refRow.Name = referenceRowName;

          if (!refRow.IsPublic)
            refRow.IsPublic = true;

          if (refRow.SetLastValue)
            refRow.SetLastValue = false;
          refRow.Create();
        }
        else
        {
          refRow = allRefRows.GetReferenceRow(fClass, referenceRowName);
        }

        foreach (KeyValuePair<string, object> pair in attributeNameAndValuePairs)
        {
          SetReferenceValue(fClass, refRow, pair.Key, pair.Value);
        }

        refRow.Update();

        // An existing selection for the class wins: the row is selected only when GetSelectedRow
        // returns null.
        if (isSelected && allRefRows.GetSelectedRow(fClass) == null)
          allRefRows.SelectReferenceRow(refRow);
      }

      private static void SetReferenceValue(FeatureClass featureClass,
                                                  ReferenceRow referenceRow,
                                                  string columnName,
                                                  object value)
      {
        // Values already present on the row are never replaced, so rerunning keeps edits made to
        // the reference record. Changing a default here only affects rows that lack that column.
        if (featureClass.Attributes.Contains(columnName) && !referenceRow.ReferenceAttributes.Contains(columnName))
        {
          // Booleans are stored as numbers, so true becomes 1 and false becomes 0.
          if( value is bool )
            value = (bool)value ? 1 : 0;

          Autodesk.Map.IM.Data.Attribute attr = new Autodesk.Map.IM.Data.Attribute(featureClass.Attributes[columnName]);
          attr.Value = value;
          referenceRow.ReferenceAttributes.Add(attr);
        }
      }
      #endregion

  }
}
