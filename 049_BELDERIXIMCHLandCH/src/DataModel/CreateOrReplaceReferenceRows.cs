/*
 * Ensures that each of a fixed list of feature classes has a reference row named "Reference Record
 * Default" that holds given default attribute values, and selects that row for its class when no
 * row is selected yet. CreateOrUpdate calls AddReferenceRow once per feature class.
 * AddReferenceRow finds or creates the row by class and name, passes each name/value pair to
 * SetReferenceValue, saves the row, and then selects it if needed. SetReferenceValue adds a value
 * only when the class has the column and the row holds no value for it yet. Values already in the
 * row are therefore kept on every later run.
 */
using System;
using System.Collections.Generic;

using Autodesk.Map.IM.Update;

using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Reference;

namespace BELDERIX.IM.CH.LandCH.DataModel
{
    internal static class CreateOrReplaceReferenceRows
    {
        /// <summary>
        /// Runs the same find-or-create step for each feature class listed below, in the listed
        /// order, and throws as soon as a listed class is missing. Classes handled before the
        /// failure keep their changes.
        /// </summary>
        internal static void CreateOrUpdate(DocumentStructure updateHelper)
        {
            if (updateHelper == null)
            {
                throw new ArgumentNullException("updateHelper");
            }

            // The same row name is used for every class, so each class gets at most one row under
            // this name, and a rerun finds that row instead of adding a new one.
            string reimportReferenceName = "Reference Record Default";

            // Each pair is a column name and a default value, and SetReferenceValue skips any pair
            // whose column the feature class does not have. The final true asks AddReferenceRow to
            // select the row, but only when the class has no selected row yet.
            AddReferenceRow(updateHelper, "LM_OW_PROPERTY", reimportReferenceName, new KeyValuePair<string, object>[] {
                    new KeyValuePair<string, object>("ID_VALIDITY", 2),
                    new KeyValuePair<string, object>("ID_COMPLETENESS", 2)
                }, true);
            AddReferenceRow(updateHelper, "LM_OW_PROPERTY_TBL", reimportReferenceName, new KeyValuePair<string, object>[] {
                    new KeyValuePair<string, object>("ID_TEXTSTYLE", 6)
                }, true);
            AddReferenceRow(updateHelper, "LM_OW_REAL_ESTATE_L", reimportReferenceName, new KeyValuePair<string, object>[] {
                    new KeyValuePair<string, object>("ID_VALIDITY", 6)
                }, true);
            AddReferenceRow(updateHelper, "LM_LC_SURFACE", reimportReferenceName, new KeyValuePair<string, object>[] {
                    new KeyValuePair<string, object>("ID_QUALITY", 2)
                }, true);
            AddReferenceRow(updateHelper, "LM_LC_OBJECT_NAME_TBL", reimportReferenceName, new KeyValuePair<string, object>[] {
                    new KeyValuePair<string, object>("ID_TEXTSTYLE", 6)
                }, true);
            AddReferenceRow(updateHelper, "LM_SO_SINGLE_OBJECT", reimportReferenceName, new KeyValuePair<string, object>[] {
                    new KeyValuePair<string, object>("ID_APPROVAL", 3),
                    new KeyValuePair<string, object>("ID_QUALITY", 2),                    
                }, true);
            AddReferenceRow(updateHelper, "LM_SO_OBJECT_NAME_TBL", reimportReferenceName, new KeyValuePair<string, object>[] {
                    new KeyValuePair<string, object>("ID_TEXTSTYLE", 6)
                }, true);
            AddReferenceRow(updateHelper, "LM_SE_SERVITUDE_TBL", reimportReferenceName, new KeyValuePair<string, object>[] {
                    new KeyValuePair<string, object>("ID_TEXTSTYLE", 6)
                }, true);
            // Boolean values are stored as 1 or 0 by SetReferenceValue, so false here becomes 0
            // and true becomes 1.
            AddReferenceRow(updateHelper, "LM_LO_LOCATION", reimportReferenceName, new KeyValuePair<string, object>[] {
                    new KeyValuePair<string, object>("ID_TEMPORARY_ATTRIBUTE", false),
                    new KeyValuePair<string, object>("OFFICIAL_DESIGNATION", true)
                }, true);
            AddReferenceRow(updateHelper, "LM_LO_LOCATION_NAME_TBL", reimportReferenceName, new KeyValuePair<string, object>[] {
                    new KeyValuePair<string, object>("ID_TEXTSTYLE", 6)
                }, true);
            AddReferenceRow(updateHelper, "LM_LO_ROAD_SECTION", reimportReferenceName, new KeyValuePair<string, object>[] {
                    new KeyValuePair<string, object>("IS_AXE", true)
                }, true);
            AddReferenceRow(updateHelper, "LM_BU_BUILD_INSURANCE_TBL", reimportReferenceName, new KeyValuePair<string, object>[] {
                    new KeyValuePair<string, object>("ID_TEXTSTYLE", 6)
                }, true);
            AddReferenceRow(updateHelper, "LM_BU_HOUSE_ENTRANCE", reimportReferenceName, new KeyValuePair<string, object>[] {
                    new KeyValuePair<string, object>("ID_APPROVAL", 3),
                    new KeyValuePair<string, object>("IS_TEMPORARY_ATTRIBUTE", false),
                    new KeyValuePair<string, object>("OFFICIAL_DESIGNATION", true)
                }, true);
            AddReferenceRow(updateHelper, "LM_BU_HOUSE_ENTRANCE_TBL", reimportReferenceName, new KeyValuePair<string, object>[] {
                    new KeyValuePair<string, object>("ID_TEXTSTYLE", 6)
                }, true);
        }

        /// <summary>
        /// Finds or creates the named reference row of one feature class, adds the missing default
        /// values, and saves it. A null updateHelper, a null or empty class or row name, or a null
        /// pair array throws ArgumentNullException. An empty pair array still saves the row and may
        /// select it.
        /// </summary>
        private static void AddReferenceRow(DocumentStructure updateHelper, string featureClassName,
            string referenceRowName, KeyValuePair<string, object>[] attributeNameAndValuePairs, bool isSelected)
        {
            if (updateHelper == null)
            {
                throw new ArgumentNullException("updateHelper");
            }

            if (String.IsNullOrEmpty(featureClassName))
            {
                throw new ArgumentNullException("featureClassName");
            }
            if (String.IsNullOrEmpty(referenceRowName))
            {
                throw new ArgumentNullException("referenceRowName");
            }
            if (attributeNameAndValuePairs == null)
            {
                throw new ArgumentNullException("attributeNameAndValuePairs");
            }

            ReferenceRows referenceRows = updateHelper.TBConnection.ReferenceRows;
            // The class is looked up by name, and a null result is turned into a
            // StructureUpdateException whose message contains the class name.
            FeatureClass featureClass = updateHelper.TBConnection.FeatureClasses[featureClassName];
            if (featureClass == null)
            {
                throw new StructureUpdateException(String.Format(Properties.Resources.FeatureclassInexisted, featureClassName));
            }
            ReferenceRow referenceRow;
            // The row is identified by feature class plus row name, so a second call with the same
            // arguments takes the else branch and reuses the stored row.
            if (!referenceRows.ExistsReferenceRow(featureClass, referenceRowName))
            {
                referenceRow = new ReferenceRow(featureClass);

                // The new row gets the requested name, is made public, and has SetLastValue turned
                // off before it is created, so these settings only apply to rows made here. A row
                // found by name keeps its stored settings.
                if (!referenceRow.Name.Equals(referenceRowName))
                {
                    referenceRow.Name = referenceRowName;
                }

                if (!referenceRow.IsPublic)
                {
                    referenceRow.IsPublic = true;
                }

                if (referenceRow.SetLastValue)
                {
                    referenceRow.SetLastValue = false;
                }

                // The new row is created before any value is added, so both branches reach the
                // loop with a stored row, and the single Update after the loop saves the values
                // for either branch.
                referenceRow.Create();
            }
            else
            {
                referenceRow = referenceRows.GetReferenceRow(featureClass, referenceRowName);
            }

            // Pairs are applied in array order. Only columns that exist on the class and have no
            // value in the row yet are added.
            foreach (KeyValuePair<string, object> attributeNameAndValuePair in attributeNameAndValuePairs)
            {
                SetReferenceValue(featureClass, referenceRow, attributeNameAndValuePair.Key, attributeNameAndValuePair.Value);
            }

            // Update runs even when no pair added a value.
            referenceRow.Update();

            // An existing selection for the class is never replaced. The row only becomes the
            // selected one when the class has none.
            if (isSelected && referenceRows.GetSelectedRow(featureClass) == null)
            {
                referenceRows.SelectReferenceRow(referenceRow);
            }
        }

        /// <summary>
        /// Adds one default value to the reference row. Nothing happens if the feature class has no
        /// such column, or if the row already holds a value for it, so stored values are never
        /// overwritten.
        /// </summary>
        private static void SetReferenceValue(FeatureClass featureClass, ReferenceRow referenceRow, string columnName, object value)
        {
            //check if attribute exists in featureclass and there is no reference table existing
            if (featureClass.Attributes.Contains(columnName) && !referenceRow.ReferenceAttributes.Contains(columnName))
            {
                // Booleans are turned into integers first. For example, OFFICIAL_DESIGNATION =
                // true is added as 1, and ID_TEMPORARY_ATTRIBUTE = false is added as 0. Other
                // types are passed on as given.
                if (value is bool)
                {
                    value = (bool)value ? 1 : 0;
                }

                // The new attribute is built from the feature class's own attribute definition for
                // this column, and only then is its value set and added to the row.
                Autodesk.Map.IM.Data.Attribute attribute =
                    new Autodesk.Map.IM.Data.Attribute(featureClass.Attributes[columnName]);

                attribute.Value = value;
                referenceRow.ReferenceAttributes.Add(attribute);
            }
        }
    }
}
