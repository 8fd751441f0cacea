/*
 * Ensures that a set of water feature classes each have a public reference row named "Reference
 * Record Default" carrying default attribute values. CreateOrUpdate pairs each feature class name
 * with column name and value pairs and hands them to AddReferenceRow. AddReferenceRow finds or
 * creates the row, lets SetReferenceValue add each value, writes the row with Update and selects
 * it if the class has no selected row yet. A value is added only for a column the feature class
 * has and the row does not yet carry, so a rerun keeps stored values and leaves an existing
 * selection alone.
 */
using System;
using System.Collections.Generic;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Reference;
using Autodesk.Map.IM.Update;
using BELDERIX.IM.CH.Water.Properties;

namespace BELDERIX.IM.CH.Water.DataModel
{
    /// <summary>
    /// Erzeugt oder aktualisiert die Referenzsätze
    /// </summary>
    internal static class CreateOrUpdateReferenceRows
    {
        /// <summary>
        /// Erzeugt oder aktualisiert die Referenzsätze
        /// </summary>
        internal static void CreateOrUpdate(DocumentStructure updateHelper)
        {
            // All sixteen calls below pass the same row name and isSelected true. They run in
            // order, and a feature class missing from the connection throws inside
            // AddReferenceRow, so the classes after it get no default row.
            if (updateHelper == null)
                throw new ArgumentNullException("updateHelper");

            // Default
            var defaultName = "Reference Record Default";

            // ###########################################
            // Leitung
            // ###########################################
            var wa_pi_pipe_rrValues = new[] 
            { 
                new KeyValuePair<string, object>("ID_CONDITION", 6),
                new KeyValuePair<string, object>("ID_WATER_QUALITY", 2),
                new KeyValuePair<string, object>("ID_RENOVATION_TYPE", 1),
                new KeyValuePair<string, object>("ID_STATE", 2),
                new KeyValuePair<string, object>("ID_ACCURACY", 3),
            };

            // Verarbeitung
            AddReferenceRow(updateHelper, "WA_PI_PIPE", defaultName, wa_pi_pipe_rrValues, true);

            // ###########################################
            // Absperrarmatur
            // ###########################################
            var wa_po_va_valve_rrValues = new[] 
            { 
                new KeyValuePair<string, object>("ID_CONDITION", 6),
                new KeyValuePair<string, object>("ID_ACCURACY", 3),
                new KeyValuePair<string, object>("ID_SWITCH_STATE", 2),
                new KeyValuePair<string, object>("ID_HEIGHT_ACCURACY", 3),
                new KeyValuePair<string, object>("ID_CLOSE_DIRECTION", 1),
                new KeyValuePair<string, object>("ID_STATE", 2),
            };

            // Verarbeitung
            AddReferenceRow(updateHelper, "WA_PO_VA_VALVE", defaultName, wa_po_va_valve_rrValues, true);

            //  ###########################################
            // Förderanlage
            //  ###########################################
            var wa_po_pu_pump_rrValues = new[] 
            { 
                new KeyValuePair<string, object>("ID_CONDITION", 6),
                new KeyValuePair<string, object>("ID_HEIGHT_ACCURACY", 3),
                new KeyValuePair<string, object>("ID_STATE", 2),
                new KeyValuePair<string, object>("ID_ACCURACY", 3),
            };

            // Verarbeitung
            AddReferenceRow(updateHelper, "WA_PO_PU_PUMP", defaultName, wa_po_pu_pump_rrValues, true);

            //  ###########################################
            // Hausanschluss
            //  ###########################################
            var wa_po_hc_house_conn_ksValues = new[] 
            { 
                new KeyValuePair<string, object>("ID_CONDITION", 6),
                new KeyValuePair<string, object>("ID_HEIGHT_ACCURACY", 3),
                new KeyValuePair<string, object>("ID_FUNCTION", 3),
                new KeyValuePair<string, object>("ID_STATE", 2),
                new KeyValuePair<string, object>("ID_ACCURACY", 3),
            };

            // Verarbeitung
            AddReferenceRow(updateHelper, "WA_PO_HC_HOUSE_CONN", defaultName, wa_po_hc_house_conn_ksValues, true);

            // ###########################################
            // Löschwasserentnahme
            // ###########################################
            var wa_po_hy_hydrant_rrValues = new[] 
            { 
                new KeyValuePair<string, object>("ID_CONDITION", 6),
                new KeyValuePair<string, object>("ID_HEIGHT_ACCURACY", 3),
                new KeyValuePair<string, object>("ID_FUNCTION", 1),
                new KeyValuePair<string, object>("ID_STATE", 2),
                new KeyValuePair<string, object>("ID_ACCURACY", 3),
            };

            // Verarbeitung
            AddReferenceRow(updateHelper, "WA_PO_HY_HYDRANT", defaultName, wa_po_hy_hydrant_rrValues, true);

            // ###########################################
            // Formteil
            // ###########################################
            var wa_po_fi_fitting_rrValues = new[] 
            { 
                new KeyValuePair<string, object>("ID_CONDITION", 6),
                new KeyValuePair<string, object>("ID_HEIGHT_ACCURACY", 3),
                new KeyValuePair<string, object>("ID_STATE", 2),
                new KeyValuePair<string, object>("ID_ACCURACY", 3),
            };

            // Verarbeitung
            AddReferenceRow(updateHelper, "WA_PO_FI_FITTING", defaultName, wa_po_fi_fitting_rrValues, true);

            // ###########################################
            // Armaturen
            // ###########################################
            var wa_po_ar_armature_rrValues = new[] 
            { 
                new KeyValuePair<string, object>("ID_CONDITION", 6),
                new KeyValuePair<string, object>("ID_HEIGHT_ACCURACY", 3),
                new KeyValuePair<string, object>("ID_STATE", 2),
                new KeyValuePair<string, object>("ID_ACCURACY", 3),
            };

            // Verarbeitung
            AddReferenceRow(updateHelper, "WA_PO_AR_ARMATURE", defaultName, wa_po_ar_armature_rrValues, true);

            // ###########################################
            // Messstelle
            // ###########################################
            var wa_po_sa_sample_rrValues = new[] 
            { 
                new KeyValuePair<string, object>("ID_CONDITION", 6),
                new KeyValuePair<string, object>("ID_HEIGHT_ACCURACY", 3),
                new KeyValuePair<string, object>("ID_STATE", 2),
                new KeyValuePair<string, object>("ID_ACCURACY", 4),
            };

            // Verarbeitung
            AddReferenceRow(updateHelper, "WA_PO_SA_SAMPLE", defaultName, wa_po_sa_sample_rrValues, true);

            // ###########################################
            // Behälter
            // ###########################################
            var wa_po_re_reservoir_rrValues = new[] 
            { 
                new KeyValuePair<string, object>("ID_CONDITION", 6),
                new KeyValuePair<string, object>("ID_HEIGHT_ACCURACY", 3),
                new KeyValuePair<string, object>("ID_STATE", 2),
                new KeyValuePair<string, object>("ID_ACCURACY", 3),
            };

            // Verarbeitung
            AddReferenceRow(updateHelper, "WA_PO_RE_RESERVOIR", defaultName, wa_po_re_reservoir_rrValues, true);

            // ###########################################
            // Wassergewinnungsanlage
            // ###########################################
            var wa_po_so_source_rrValues = new[] 
            { 
                new KeyValuePair<string, object>("ID_CONDITION", 6),
                new KeyValuePair<string, object>("ID_HEIGHT_ACCURACY", 3),
                new KeyValuePair<string, object>("ID_STATE", 2),
                new KeyValuePair<string, object>("ID_ACCURACY", 3),
            };

            // Verarbeitung
            AddReferenceRow(updateHelper, "WA_PO_SO_SOURCE", defaultName, wa_po_so_source_rrValues, true);

            // ###########################################
            // Sonderbauwerk
            // ###########################################
            var wa_si_site_rrValues = new[] 
            { 
                new KeyValuePair<string, object>("ID_STATE", 2),
                new KeyValuePair<string, object>("ID_CONDITION", 6),
            };

            // Verarbeitung
            AddReferenceRow(updateHelper, "WA_SI_SITE", defaultName, wa_si_site_rrValues, true);
            
            // ###########################################
            // Brunnen
            // ###########################################
            var wa_fa_fountain_rrValues = new[] 
            { 
                new KeyValuePair<string, object>("ID_CONDITION", 6),
                new KeyValuePair<string, object>("ID_HEIGHT_ACCURACY", 3),
                new KeyValuePair<string, object>("ID_STATE", 2),
                new KeyValuePair<string, object>("ID_ACCURACY", 3),
            };

            // Verarbeitung
            AddReferenceRow(updateHelper, "WA_FA_FOUNTAIN", defaultName, wa_fa_fountain_rrValues, true);

            // ###########################################
            // Steuerungssystem
            // ###########################################
            var wa_fa_control_system_rrValues = new[] 
            { 
                new KeyValuePair<string, object>("ID_CONDITION", 6),
                new KeyValuePair<string, object>("ID_HEIGHT_ACCURACY", 3),
                new KeyValuePair<string, object>("ID_STATE", 2),
                new KeyValuePair<string, object>("ID_ACCURACY", 3),
            };

            // Verarbeitung
            AddReferenceRow(updateHelper, "WA_FA_CONTROL_SYSTEM", defaultName, wa_fa_control_system_rrValues, true);

            // ###########################################
            // Messung
            // ###########################################
            var wa_fa_measurement_rrValues = new[] 
            { 
                new KeyValuePair<string, object>("ID_CONDITION", 6),
                new KeyValuePair<string, object>("ID_HEIGHT_ACCURACY", 3),
                new KeyValuePair<string, object>("ID_STATE", 2),
                new KeyValuePair<string, object>("ID_ACCURACY", 3),
            };

            // Verarbeitung
            AddReferenceRow(updateHelper, "WA_FA_MEASUREMENT", defaultName, wa_fa_measurement_rrValues, true);

            // ###########################################
            // Schacht
            // ###########################################
            var wa_fa_manhole_rrValues = new[] 
            { 
                new KeyValuePair<string, object>("ID_CONDITION", 6),
                new KeyValuePair<string, object>("ID_HEIGHT_ACCURACY", 3),
                new KeyValuePair<string, object>("ID_STATE", 2),
                new KeyValuePair<string, object>("ID_ACCURACY", 3),
            };

            // Verarbeitung
            AddReferenceRow(updateHelper, "WA_FA_MANHOLE", defaultName, wa_fa_manhole_rrValues, true);

            // ###########################################
            // Brandschutzeinrichtung
            // ###########################################
            var wa_mi_ed_extin_device_rrValues = new[] 
            { 
                new KeyValuePair<string, object>("ID_ACCURACY", 3),
                new KeyValuePair<string, object>("ID_STATE", 2),
            };

            // Verarbeitung
            AddReferenceRow(updateHelper, "WA_MI_ED_EXTIN_DEVICE", defaultName, wa_mi_ed_extin_device_rrValues, true);
        }

        /// <summary>
        /// Der auszuführende Prozess
        /// </summary>
        private static void AddReferenceRow(DocumentStructure updateHelper, string featureClassName, 
            string referenceRowName, KeyValuePair<string, object>[] attributeNameAndValuePairs, bool isSelected)
        {
            // The guards reject null and, for the two strings, also empty values. An empty
            // attribute array is accepted and just yields a row with no values added.
            if (updateHelper == null)
                throw new ArgumentNullException("updateHelper");

            if (string.IsNullOrEmpty(featureClassName))
                throw new ArgumentNullException("featureClassName");

            if (string.IsNullOrEmpty(referenceRowName))
                throw new ArgumentNullException("referenceRowName");

            if (attributeNameAndValuePairs == null)
                throw new ArgumentNullException("attributeNameAndValuePairs");

            ReferenceRow row;
            // Every lookup, the selection check and the final selection go through this one
            // ReferenceRows collection of the connection.
            ReferenceRows rows = updateHelper.TBConnection.ReferenceRows;

            // The feature class is resolved by name. A missing class is reported as a structure
            // update error whose message carries the class name.
            FeatureClass featureClass = updateHelper.TBConnection.FeatureClasses[featureClassName];
            if (featureClass == null)
                throw new Autodesk.Map.IM.Update.StructureUpdateException(string.Format(Resources.refRowFeatureclassInexisted, featureClassName));

            // Existence is checked per feature class and row name, so the shared default name can
            // exist once for each class. A new row is built only when that pair is missing.
            if (rows.ExistsReferenceRow(featureClass, referenceRowName) == false)
            {
                // The new row is tied to the feature class before its properties are set.
                row = new ReferenceRow(featureClass);
                // Name, IsPublic and SetLastValue are assigned only when they differ from what the
                // new row holds. Either way the row ends up named referenceRowName, public, and
                // with SetLastValue off.
                if (!row.Name.Equals(referenceRowName))
                    row.Name = referenceRowName;

                if (row.IsPublic == false)
                    row.IsPublic = true;
                if (row.SetLastValue)
                    row.SetLastValue = false;

                // Create runs before any values are added, so the row already exists when the loop
                // below fills ReferenceAttributes and Update writes them.
                row.Create();
            }
            else
            {
                // An existing row is reused as it is. Its name, IsPublic and SetLastValue are not
                // touched on this path.
                row = rows.GetReferenceRow(featureClass, referenceRowName);
            }

            // Setzt die übergebenen Referenzwerten für die übergebene Referenzliste
            foreach (var nameAndValue in attributeNameAndValuePairs)
            {
                // Pairs are applied in array order. If a column appears twice, the first value
                // wins, because SetReferenceValue skips any column the row already holds.
                SetReferenceValue(featureClass, row, nameAndValue.Key, nameAndValue.Value);
            }

            // alle Attribute an der Referenzzeile entsprechend updaten 
            row.Update();

            // Selection happens only when the class has no selected reference row, so a row
            // selected earlier stays selected. With isSelected false, the row would be created and
            // filled but never selected.
            if (isSelected && rows.GetSelectedRow(featureClass) == null)
                rows.SelectReferenceRow(row);
        }

        /// <summary>
        /// Setzt die übergebenen Referenzwerten für die übergebene Referenzliste
        /// </summary>
        private static void SetReferenceValue(FeatureClass featureClass, ReferenceRow referenceRow, string columnName, object value)
        {
            // A column the feature class does not define is skipped without error, so a list may
            // name columns that a given class lacks.
            bool columnExists = featureClass.Attributes.Contains(columnName);

            // A column the row already carries is left alone, which keeps stored values on reruns.
            // Changing a number in CreateOrUpdate therefore does not alter a row that already has
            // that attribute.
            if (columnExists == true && referenceRow.ReferenceAttributes.Contains(columnName) == false)
            {
                // bool in int numwandeln
                if(value is bool)
                {
                    // A boolean is stored as 1 for true and 0 for false. Other types, such as the
                    // int values passed by CreateOrUpdate, pass through unchanged.
                    value = ((bool)value) == true ? 1 : 0;
                }

                // The attribute is built from the feature class's own attribute for the column
                // rather than from the name alone, and is given the passed value.
                var newRefVal = new global::Autodesk.Map.IM.Data.Attribute(featureClass.Attributes[columnName])
                { Value = value };
                // The value joins the row's ReferenceAttributes here and takes effect with the
                // row.Update call in AddReferenceRow.
                referenceRow.ReferenceAttributes.Add(newRefVal);
            }
        }
    }
}
