using System;
using System.Collections.Generic;

using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Reference;
using Autodesk.Map.IM.Update;

using BELDERIX.IM.CH.Wastewater.Properties;

namespace BELDERIX.IM.CH.Wastewater.DataModel
{
    /// <summary>
    /// This class creates and updates table data within a document in the UpdatePartial method.
    /// </summary>
    static class CreateOrUpdateReferenceRows
    {
        /// <summary>
        /// Creates or updates reference rows for manholes, sections and sewers.
        /// </summary>
        /// <remarks>
        /// This method is called if a new document is created or an update is executed.
        /// </remarks>
        internal static void CreateOrUpdate(DocumentStructure updateHelper)
        {
            // Check parameters
            if (updateHelper == null)
            {
                // Reference rows are added before the old section rows are removed, and the sewer
                // rows come last; each call works on its own, so the order only matters for which
                // row ends up selected per feature class.
                throw new ArgumentNullException("updateHelper");
            }

            // The same name is reused for the default row of manholes, sections and sewers;
            // reference rows are looked up per feature class, so the shared name does not collide.
            const string SelectableReferenceRowName = "Reference Record Default";

            // Set attributes of 'WW_PO_MA_MANHOLE'
            KeyValuePair<string, object>[] manholeAttributes = new KeyValuePair<string, object>[]
            {
                // 2=6 Gut
                new KeyValuePair<string, object>("ID_CONDITION", 6),
                // 2=4 Gut
                new KeyValuePair<string, object>("ID_ACCESSIBILITY", 4),
                // 2=2 Keine
                new KeyValuePair<string, object>("ID_RENOVATION_DEMAND", 2),
                // 2=2 Beton
                new KeyValuePair<string, object>("ID_MATERIAL", 2),
                // 2=6 In Betrieb
                new KeyValuePair<string, object>("ID_STATE", 6)
            };

            // Create, update and select reference rows
            AddReferenceRow(updateHelper, "WW_PO_MA_MANHOLE", SelectableReferenceRowName, manholeAttributes, true);

            // Set attributes of 'WW_PO_MA_MANHOLE' - Mixed
            KeyValuePair<string, object>[] manholeAttributesMixed = new KeyValuePair<string, object>[]
            {
                // 1=10 Sammlung
                new KeyValuePair<string, object>("ID_FUNCTION", 10),
                // 2=6 Gut
                new KeyValuePair<string, object>("ID_CONDITION", 6),
                // 3=5 Mischsystem
                new KeyValuePair<string, object>("ID_UTILISATION", 5),
                // 2=4 Gut
                new KeyValuePair<string, object>("ID_ACCESSIBILITY", 4),
                // 2=2 Keine
                new KeyValuePair<string, object>("ID_RENOVATION_DEMAND", 2),
                // 2=2 Beton
                new KeyValuePair<string, object>("ID_MATERIAL", 2),
                // 2=6 In Betrieb
                new KeyValuePair<string, object>("ID_STATE", 6)
            };

            // Create, update and select reference rows
            AddReferenceRow(updateHelper, "WW_PO_MA_MANHOLE", Resources.ReferenceRowsManholeMixedRowName, manholeAttributesMixed, true);

            // Set attributes of 'WW_PO_MA_MANHOLE' - Dirty
            KeyValuePair<string, object>[] manholeAttributesDirty = new KeyValuePair<string, object>[]
            {
                // 1=10 Sammlung
                new KeyValuePair<string, object>("ID_FUNCTION", 10),
                // 2=6 Gut
                new KeyValuePair<string, object>("ID_CONDITION", 6),
                // 3=8 Schmutzwasser
                new KeyValuePair<string, object>("ID_UTILISATION", 8),
                // 2=4 Gut
                new KeyValuePair<string, object>("ID_ACCESSIBILITY", 4),
                // 2=2 Keine
                new KeyValuePair<string, object>("ID_RENOVATION_DEMAND", 2),
                // 2=2 Beton
                new KeyValuePair<string, object>("ID_MATERIAL", 2),
                // 2=6 In Betrieb
                new KeyValuePair<string, object>("ID_STATE", 6)
            };

            // Create, update and select reference rows
            AddReferenceRow(updateHelper, "WW_PO_MA_MANHOLE", Resources.ReferenceRowsManholeDirtyRowName, manholeAttributesDirty, true);

            // Set attributes of 'WW_PO_MA_MANHOLE' - Rain
            KeyValuePair<string, object>[] manholeAttributesRain = new KeyValuePair<string, object>[]
            {
                // 1=10 Sammlung
                new KeyValuePair<string, object>("ID_FUNCTION", 10),
                // 2=6 Gut
                new KeyValuePair<string, object>("ID_CONDITION", 6),
                // 3=6 Regenwasser
                new KeyValuePair<string, object>("ID_UTILISATION", 6),
                // 2=4 Gut
                new KeyValuePair<string, object>("ID_ACCESSIBILITY", 4),
                // 2=2 Keine
                new KeyValuePair<string, object>("ID_RENOVATION_DEMAND", 2),
                // 2=2 Beton
                new KeyValuePair<string, object>("ID_MATERIAL", 2),
                // 2=6 In Betrieb
                new KeyValuePair<string, object>("ID_STATE", 6)
            };

            // Create, update and select reference rows
            AddReferenceRow(updateHelper, "WW_PO_MA_MANHOLE", Resources.ReferenceRowsManholeRainwaterRowName, manholeAttributesRain, true);

            // Set attributes of 'WW_PO_MA_MANHOLE' - ES
            KeyValuePair<string, object>[] manholeAttributesES = new KeyValuePair<string, object>[]
            {
                // 1=5 Versickerung
                new KeyValuePair<string, object>("ID_FUNCTION", 5),
                // 2=6 Gut
                new KeyValuePair<string, object>("ID_CONDITION", 6),
                // 3=6 Regenwasser
                new KeyValuePair<string, object>("ID_UTILISATION", 6),
                // 2=4 Gut
                new KeyValuePair<string, object>("ID_ACCESSIBILITY", 4),
                // 2=2 Keine
                new KeyValuePair<string, object>("ID_RENOVATION_DEMAND", 2),
                // 2=2 Beton
                new KeyValuePair<string, object>("ID_MATERIAL", 2),
                // 2=6 In Betrieb
                new KeyValuePair<string, object>("ID_STATE", 6)
            };

            // Create, update and select reference rows
            AddReferenceRow(updateHelper, "WW_PO_MA_MANHOLE", Resources.ReferenceRowsManholeESRowName, manholeAttributesES, true);



            // Set attributes of 'WW_PI_SECTION'
            KeyValuePair<string, object>[] sectionAttributes = new KeyValuePair<string, object>[]
            {
                // 1=1 Schemadaten
                new KeyValuePair<string, object>("ID_ACCURACY", 1)
            };

            // Create, update and select reference rows
            AddReferenceRow(updateHelper, "WW_PI_SECTION", SelectableReferenceRowName, sectionAttributes, true);

            // Remove rows that where used in the past but were removed to avoid problems with there expressions
            RemoveReferenceRow(updateHelper, "WW_PI_SECTION", Resources.ReferenceRowsMainCanalDirtyWaterRowName);
            // These names are reused below for rows on 'WW_PI_SEWER'; removal here only affects
            // 'WW_PI_SECTION', because lookup is per feature class.
            RemoveReferenceRow(updateHelper, "WW_PI_SECTION", Resources.ReferenceRowsMainCanalMixedWaterRowName);
            RemoveReferenceRow(updateHelper, "WW_PI_SECTION", Resources.ReferenceRowsRainwaterRowName);

            // Add reference rows for main sewer and service connection sewers
            AddSewerReferenceRows(updateHelper, SelectableReferenceRowName);
        }

        /// <summary>
        /// Adds (or update) the reference rows for 'WW_PI_SEWER'.
        /// </summary>
        private static void AddSewerReferenceRows(DocumentStructure updateHelper, string referenceRowName)
        {
            //
            // Feature Class 'WW_PI_SEWER'
            //

            // Set attributes of 'WW_PI_SEWER' - Selection
            KeyValuePair<string, object>[] sewerAttributesSelection = new KeyValuePair<string, object>[]
            {
                // 2=6 Gut
                new KeyValuePair<string, object>("ID_CONDITION", 6),
                // 2=4 Gut
                new KeyValuePair<string, object>("ID_ACCESSIBILITY", 4),
                // 3=4 Freigefälle drucklos
                new KeyValuePair<string, object>("ID_FUNCTION_HIER", 4),
                // 2=6 In Betrieb
                new KeyValuePair<string, object>("ID_STATE", 6)
            };

            // Create, update and select reference rows
            AddReferenceRow(updateHelper, "WW_PI_SEWER", referenceRowName, sewerAttributesSelection, true);

            // Set attributes of 'WW_PI_SEWER' - Dirty Water
            KeyValuePair<string, object>[] sewerAttributesDirty = new KeyValuePair<string, object>[]
            {
                // 2=6 Gut
                new KeyValuePair<string, object>("ID_CONDITION", 6),
                // 3=8 Schmutzwasser
                new KeyValuePair<string, object>("ID_UTILISATION", 8),
                // 2=4 Gut
                new KeyValuePair<string, object>("ID_ACCESSIBILITY", 4),
                // 3=4 Freigefälle
                new KeyValuePair<string, object>("ID_FUNCTION_HIER", 4),
                // 2=6 In Betrieb
                new KeyValuePair<string, object>("ID_STATE", 6),
                new KeyValuePair<string, object>("ID_FUNCTION_HYDR", 5)
            };

            // Create, update and select reference rows
            AddReferenceRow(updateHelper, "WW_PI_SEWER", Resources.ReferenceRowsMainCanalDirtyWaterRowName, sewerAttributesDirty, true);

            // Set attributes of 'WW_PI_SEWER' - Mixed
            KeyValuePair<string, object>[] sewerAttributesMixed = new KeyValuePair<string, object>[]
            {
                // 2=6 Gut
                new KeyValuePair<string, object>("ID_CONDITION", 6),
                // 3=5 Mischsystem
                new KeyValuePair<string, object>("ID_UTILISATION", 5),
                // 2=4 Gut
                new KeyValuePair<string, object>("ID_ACCESSIBILITY", 4),
                // 3=4 Freigefälle
                new KeyValuePair<string, object>("ID_FUNCTION_HIER", 4),
                // 2=6 In Betrieb
                new KeyValuePair<string, object>("ID_STATE", 6),
                new KeyValuePair<string, object>("ID_FUNCTION_HYDR", 5)
            };

            // Create, update and select reference rows
            AddReferenceRow(updateHelper, "WW_PI_SEWER", Resources.ReferenceRowsMainCanalMixedWaterRowName, sewerAttributesMixed, true);

            // Set attributes of 'WW_PI_SEWER' - Rain
            KeyValuePair<string, object>[] sewerAttributesRain = new KeyValuePair<string, object>[]
            {
                // 2=6 Gut
                new KeyValuePair<string, object>("ID_CONDITION", 6),
                // 3=6 Regenwasser
                new KeyValuePair<string, object>("ID_UTILISATION", 6),
                // 2=4 Gut
                new KeyValuePair<string, object>("ID_ACCESSIBILITY", 4),
                // 3=4 Freigefälle
                new KeyValuePair<string, object>("ID_FUNCTION_HIER", 4),
                // 2=6 In Betrieb
                new KeyValuePair<string, object>("ID_STATE", 6),
                new KeyValuePair<string, object>("ID_FUNCTION_HYDR", 5)
            };

            // Create, update and select reference rows
            AddReferenceRow(updateHelper, "WW_PI_SEWER", Resources.ReferenceRowsRainwaterRowName, sewerAttributesRain, true);
        }

        /// <summary>
        /// Create a new reference row or update an existing reference row for a feature class.
        /// </summary>
        /// <remarks>
        /// This method is not using Transactions and should only be called when creating a new data model.
        /// </remarks>
        private static void AddReferenceRow(DocumentStructure updateHelper, string featureClassName, string referenceRowName, KeyValuePair<string, object>[] attributeNameAndValuePairs, bool isSelected)
        {
            // Check parameters
            if (updateHelper == null)
            {
                // Every argument is checked up front so a bad call fails before any reference row
                // is created or changed.
                throw new ArgumentNullException("updateHelper");
            }
            if (string.IsNullOrEmpty(featureClassName))
            {
                // An empty name is rejected with the same exception type as null.
                throw new ArgumentNullException("featureClassName");
            }
            if (string.IsNullOrEmpty(referenceRowName))
            {
                throw new ArgumentNullException("referenceRowName");
            }
            if (attributeNameAndValuePairs == null)
            {
                throw new ArgumentNullException("attributeNameAndValuePairs");
            }

            // Assigned in both branches below, so it is never used unset.
            ReferenceRow referenceRow;
            // Existence, lookup, selection and removal all go through this one collection of the
            // connection.
            ReferenceRows referenceRows = updateHelper.TBConnection.ReferenceRows;

            // Get feature class
            Autodesk.Map.IM.Data.FeatureClass featureClass = updateHelper.TBConnection.FeatureClasses[featureClassName];
            // A missing feature class means the data model does not match these rows, so the
            // update is stopped with a structure update error instead of skipping the class.
            if (featureClass == null)
            {
                throw new StructureUpdateException(string.Format(Resources.FeatureclassInexisted, featureClassName));
            }

            // Create a new reference row or get the existing reference row
            if (referenceRows.ExistsReferenceRow(featureClass, referenceRowName))
            {
                // Get exists reference row
                referenceRow = referenceRows.GetReferenceRow(featureClass, referenceRowName);
            }
            else
            {
                // Create new reference rows
                referenceRow = new ReferenceRow(featureClass);

                // Checks
                if (referenceRow.Name != referenceRowName)
                {
                    // Settings of a newly created row are only written when they differ from what
                    // the constructor produced.
                    referenceRow.Name = referenceRowName;
                }
                if (!referenceRow.IsPublic)
                {
                    // The row is made public so that it is shared rather than tied to one user.
                    referenceRow.IsPublic = true;
                }
                if (referenceRow.SetLastValue)
                {
                    // SetLastValue is turned off so the row keeps the fixed defaults set here.
                    referenceRow.SetLastValue = false;
                }

                // Create stores the new row; the attribute values are added afterwards and written
                // with Update below, so an existing row takes the same path from here on.
                referenceRow.Create();
            }

            // Set attribute values
            foreach (KeyValuePair<string, object> item in attributeNameAndValuePairs)
            {
                // Values for columns the row already holds are left unchanged, so running this
                // again does not overwrite values already stored.
                SetReferenceValue(featureClass, referenceRow, item.Key, item.Value);
            }

            // Update runs for both new and existing rows, even when no attribute was added.
            referenceRow.Update();

            // Select the new reference row if nothing is selected
            if (isSelected && referenceRows.GetSelectedRow(featureClass) == null)
            {
                // Only the first selectable row for a class becomes selected; later calls and rows
                // a user selected before are left alone, so the first call per class sets the
                // default.
                referenceRows.SelectReferenceRow(referenceRow);
            }
        }

        /// <summary>
        /// Remove (or delete) the reference row for a feature class.
        /// </summary>
        /// <remarks>
        /// This method is not using Transactions and should only be called when creating a new data model.
        /// </remarks>
        private static void RemoveReferenceRow(DocumentStructure updateHelper, string featureClassName, string referenceRowName)
        {
            // Check parameters
            if (updateHelper == null)
            {
                // The same argument rules apply as when adding a row.
                throw new ArgumentNullException("updateHelper");
            }
            if (string.IsNullOrEmpty(featureClassName))
            {
                throw new ArgumentNullException("featureClassName");
            }
            if (string.IsNullOrEmpty(referenceRowName))
            {
                throw new ArgumentNullException("referenceRowName");
            }

            ReferenceRows referenceRows = updateHelper.TBConnection.ReferenceRows;

            // Get feature class
            Autodesk.Map.IM.Data.FeatureClass featureClass = updateHelper.TBConnection.FeatureClasses[featureClassName];
            // A missing feature class stops the update here too, even though there would be
            // nothing to delete.
            if (featureClass == null)
            {
                throw new StructureUpdateException(string.Format(Resources.FeatureclassInexisted, featureClassName));
            }

            // Remove the existing reference row
            if (referenceRows.ExistsReferenceRow(featureClass, referenceRowName))
            {
                // Removing a row that does not exist does nothing, so this can run on every
                // update.
                referenceRows.GetReferenceRow(featureClass, referenceRowName).Delete();
            }
        }

        /// <summary>
        /// Sets the reference value.
        /// </summary>
        /// <param name="featureClass">The feature class.</param>
        /// <param name="referenceRow">The reference row.</param>
        /// <param name="columnName">Name of the column.</param>
        /// <param name="value">The value.</param>
        private static void SetReferenceValue(Autodesk.Map.IM.Data.FeatureClass featureClass, ReferenceRow referenceRow, string columnName, object value)
        {
            // Columns that this feature class does not have are skipped without error, so one
            // attribute list can be used across data model variants.
            if (featureClass.Attributes.Contains(columnName))
            {
                // An attribute already on the row keeps its stored value; a changed default here
                // does not reach rows that already hold that column.
                if (!referenceRow.ReferenceAttributes.Contains(columnName))
                {
                    if (value is bool)
                    {
                        // Booleans are stored as 1 or 0, for example true becomes 1.
                        value = (bool)value ? 1 : 0;
                    }
                    // The attribute is copied from the feature class definition so it carries the
                    // column's type before the value is set.
                    Autodesk.Map.IM.Data.Attribute attr = new Autodesk.Map.IM.Data.Attribute(featureClass.Attributes[columnName]);
                    attr.Value = value;
                    referenceRow.ReferenceAttributes.Add(attr);
                }
            }
        }
    }
}
