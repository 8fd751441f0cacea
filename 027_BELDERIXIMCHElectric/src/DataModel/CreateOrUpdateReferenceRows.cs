/*
 * Makes sure the feature class EL_SEGMENT has a public reference row named "Reference Record
 * Default" that carries five default attribute IDs, and selects that row when the class has no
 * selected row yet. CreateOrUpdate supplies the name/value pairs. AddReferenceRow checks its
 * arguments and the feature class, gets or creates the row, passes each pair to SetReferenceValue
 * and then calls Update on the row. SetReferenceValue only adds values for columns that the
 * feature class has and the row does not yet hold, so a value already held by the row is never
 * changed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Reference;
using Autodesk.Map.IM.Update;
using BELDERIX.IM.CH.Electric.Properties;

namespace BELDERIX.IM.CH.Electric.DataModel
{
    internal static class CreateOrUpdateReferenceRows
    {
        internal static void CreateOrUpdate(DocumentStructure updateHelper)
        {
            if (updateHelper == null)
            {
                throw new ArgumentNullException(nameof(updateHelper));
            }

            // reference record "default" for feature class "EL_SEGMENT"
            var attributeNameAndValuePairs = new[]
                                                 {
                                                     new KeyValuePair<string, object>("ID_ACCURACY", 7),
                                                     // nicht zutreffend
                                                     new KeyValuePair<string, object>("ID_DISPOSITION_STATE", 10), // in Betrieb
                                                     new KeyValuePair<string, object>("ID_LAYING_TYPE", 4), // kreuzverlegt
                                                     new KeyValuePair<string, object>("ID_SEGMENT_TYPE", 3), // unbekannt
                                                     new KeyValuePair<string, object>("ID_STATE", 2) // vorhanden
                                                 };
            AddReferenceRow(updateHelper, "EL_SEGMENT", "Reference Record Default", attributeNameAndValuePairs, true);
        }

        /// <summary>
        /// Throws StructureUpdateException with a localized message when the feature class name is
        /// unknown. An empty pair array is accepted and leads to an Update with no new attributes.
        /// </summary>
        private static void AddReferenceRow(DocumentStructure updateHelper, string featureClassName, string referenceRowName, KeyValuePair<string, object>[] attributeNameAndValuePairs, bool isSelected)
        {
            if (updateHelper == null)
            {
                throw new ArgumentNullException(nameof(updateHelper));
            }

            if (String.IsNullOrEmpty(featureClassName))
            {
                throw new ArgumentNullException(nameof(featureClassName));
            }

            if (String.IsNullOrEmpty(referenceRowName))
            {
                throw new ArgumentNullException(nameof(referenceRowName));
            }

            if (attributeNameAndValuePairs == null)
            {
                throw new ArgumentNullException(nameof(attributeNameAndValuePairs));
            }

            ReferenceRow referenceRow;
            var referenceRows = updateHelper.TBConnection.ReferenceRows;
            var featureClass = updateHelper.TBConnection.FeatureClasses[featureClassName];
            if (featureClass == null)
            {
                throw new StructureUpdateException(string.Format(Resources.DMmsTextFeatureClassInexisted, featureClassName));
            }

            // get or create reference row
            if (!referenceRows.ExistsReferenceRow(featureClass, referenceRowName))
            {
                // A new row gets the requested name, is made public and has SetLastValue switched
                // off before Create is called. Each property is written only when it differs from
                // its current value.
                referenceRow = new ReferenceRow(featureClass);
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
                referenceRow.Create();
            }
            else
            {
                // An existing row keeps its current name, visibility and SetLastValue setting;
                // only attributes it lacks are added below.
                referenceRow = referenceRows.GetReferenceRow(featureClass, referenceRowName);
            }

            // set reference row attributes
            foreach (var attributeNameAndValuePair in attributeNameAndValuePairs)
            {
                SetReferenceValue(featureClass, referenceRow, attributeNameAndValuePair.Key, attributeNameAndValuePair.Value);
            }

            // save reference row
            referenceRow.Update();

            // select reference row if necessary
            if (isSelected)
            {
                // A row that is already selected for this feature class stays selected, so
                // isSelected only picks this row when the class has none.
                if (referenceRows.GetSelectedRow(featureClass) == null)
                {
                    referenceRows.SelectReferenceRow(referenceRow);
                }
            }
        }

        /// <summary>
        /// Columns the feature class lacks are skipped without error, and a column the row already
        /// holds keeps its old value. For example, once the row holds ID_ACCURACY, a later call
        /// with a different number leaves the held value in place.
        /// </summary>
        private static void SetReferenceValue(FeatureClass featureClass, ReferenceRow referenceRow, string columnName, object value)
        {
            // check column existence
            if (featureClass.Attributes.Contains(columnName))
            {
                // check whether value already exists
                if (!referenceRow.ReferenceAttributes.Contains(columnName))
                {
                    // set value
                    if (value is bool) value = (bool)value ? 1 : 0;
                    // Boolean values are stored as 1 or 0, so true becomes 1 before the Attribute
                    // is built from the feature class's attribute definition.
                    var attribute = new Autodesk.Map.IM.Data.Attribute(featureClass.Attributes[columnName])
                    {
                        Value = value,
                    };
                    referenceRow.ReferenceAttributes.Add(attribute);
                }
            }
        }
    }
}
