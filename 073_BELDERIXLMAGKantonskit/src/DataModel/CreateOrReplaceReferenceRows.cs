/*
 * Ensures that a fixed set of feature classes each carry a named reference row, a stored preset of
 * attribute values, and that each of these classes has a selected reference row. CreateOrUpdate
 * builds one array of column name and value pairs per class and hands it to AddReferenceRow.
 * AddReferenceRow looks the row up or creates it, passes each pair to SetReferenceValue and then
 * saves the row. SetReferenceValue only adds columns that the feature class has and that the row
 * does not yet hold, so a rerun keeps values already stored. A missing feature class throws and
 * stops the remaining calls.
 */
using System;
using System.Collections.Generic;
using Autodesk.Map.IM.Update;
using Autodesk.Map.IM.Data.Reference;
using Autodesk.Map.IM.Data;
using BELDERIX.LM.AG.Kantonskit.Properties;

namespace BELDERIX.LM.AG.Kantonskit.DataModel
{
    /// <summary>
    /// Creates missing reference rows in selected feature classes.
    /// </summary>
    internal static class CreateOrReplaceReferenceRows
    {
        /// <summary>
        /// Creates or updates the reference rows of a list of selected feature class and sets it if it doesn't exist already.
        /// </summary>
        /// <param name="updateHelper"> Update helper passed from Update(). </param>
        /// <exception cref="ArgumentNullException"></exception>
        internal static void CreateOrUpdate(DocumentStructure updateHelper)
        {
            // This check runs before any row is touched, even though AddReferenceRow repeats it
            // for each call.
            if (updateHelper == null)
            {
                throw new ArgumentNullException(nameof(updateHelper));
            }

            // standard name
            string refName = "ReferenzdatensatzAG";

            // AMOPERIMETER
            KeyValuePair<string, object>[] atts_AMOPERIMETER = new KeyValuePair<string, object>[]
            {
                new KeyValuePair<string, object>("ID_STATE", "3")// Voranschlag
            };
            // The calls run one after another in this order, and each is independent of the
            // others. If one throws, for example because its feature class is missing, the classes
            // after it are not processed.
            AddReferenceRow(updateHelper, "LM_AD_MUTPERIMETER", refName, atts_AMOPERIMETER, true);

            // Building
            KeyValuePair<string, object>[] atts_BUILDING = new KeyValuePair<string, object>[]
            {
                new KeyValuePair<string, object>("ID_STATE", "5"), // Entstehend
                new KeyValuePair<string, object>("ORIENTATION", "100") // 100 gon
            };
            AddReferenceRow(updateHelper, "LM_BU_BUILDING", refName, atts_BUILDING, true);

            // EBERNI
            KeyValuePair<string, object>[] atts_ABERNI = new KeyValuePair<string, object>[]
            {
                new KeyValuePair<string, object>("CHANGING", "0"),
                new KeyValuePair<string, object>("ID_STATE", "4"), // Erst
                new KeyValuePair<string, object>("ID_TYPE", "2"), // AUSSERKRAFTTRETEND. Macht Sinn. Eigentlich sollten AEINGAENGE ja nicht vorhanden sein.
                new KeyValuePair<string, object>("IS_TEMPORARY_ATTRIBUTE", "1"), // Gedruckt
                new KeyValuePair<string, object>("OFFICIAL_DESIGNATION", "1") // Amtlich
            };
            AddReferenceRow(updateHelper, "LM_BU_HOUSE_ENTRANCE", refName, atts_ABERNI, true);

            // CPACCESPOI
            KeyValuePair<string, object>[] atts_CPACCESPOI = new KeyValuePair<string, object>[]
            {
                new KeyValuePair<string, object>("ID_CATEGORY", "4"), // Grenzpunkt
                new KeyValuePair<string, object>("ID_PROJECT", "2"), // Mutation
                new KeyValuePair<string, object>("ORIENTATION", "0") // 0 gon
            };
            AddReferenceRow(updateHelper, "LM_CP_ACP", refName, atts_CPACCESPOI, true);

            // CPPROJECTOI
            KeyValuePair<string, object>[] atts_CPPROJECTOI = new KeyValuePair<string, object>[]
            {
                new KeyValuePair<string, object>("ID_ACCESSIBILITY", "2"), // Nachbarschaft
                new KeyValuePair<string, object>("ID_CATEGORY", "4"), // Grenzpunkt
                new KeyValuePair<string, object>("ID_PROJECT", "2"), // Mutation
                new KeyValuePair<string, object>("ORIENTATION", "0"), // 0 gon
                new KeyValuePair<string, object>("PROTOCOLE", "0"), // unbekannt
                new KeyValuePair<string, object>("SPECIAL_OLD_MARK", "0") // unbekannt
            };
            AddReferenceRow(updateHelper, "LM_CP_PCP", refName, atts_CPPROJECTOI, true);

            // CPSINGLEPOI
            KeyValuePair<string, object>[] atts_CPSINGLEPOI = new KeyValuePair<string, object>[]
            {
                new KeyValuePair<string, object>("ID_QUALITY", "2"), // Zwischenbericht
                new KeyValuePair<string, object>("ORIENTATION", "0"), // 0 gon
                new KeyValuePair<string, object>("TB_ACCURACY_POSITION", "0.1"),
                new KeyValuePair<string, object>("TB_POSITION_RELIABLE", "0")
            };
            AddReferenceRow(updateHelper, "LM_LC_SINGLE_POINT", refName, atts_CPSINGLEPOI, true);

            // CPSURFACEOI
            KeyValuePair<string, object>[] atts_CPSURFACEOI = new KeyValuePair<string, object>[]
            {
                new KeyValuePair<string, object>("ID_QUALITY", "2"), // Zwischenbericht
                new KeyValuePair<string, object>("ORIENTATION", "100") // 100 gon
            };
            AddReferenceRow(updateHelper, "LM_LC_SURFACE", refName, atts_CPSURFACEOI, true);
 
            // Locality
            KeyValuePair<string, object>[] atts_LOCALITAET = new KeyValuePair<string, object>[]
            {
                new KeyValuePair<string, object>("CHANGING", "0"),
                new KeyValuePair<string, object>("ID_STATE", "5") // Entstehend
            };
            AddReferenceRow(updateHelper, "LM_LO_LOCALITY", refName, atts_LOCALITAET, true);

            // Location
            KeyValuePair<string, object>[] atts_Location = new KeyValuePair<string, object>[]
            {
                new KeyValuePair<string, object>("CHANGING", "0"),
                new KeyValuePair<string, object>("ID_NUMBERING_PRINCIPLE", "5"), // Fortsetzung über Kanton/Ortsteil/Ortsteil unterteilt
                new KeyValuePair<string, object>("ID_STATE", "5"), // Entstehend
                new KeyValuePair<string, object>("ID_TYPE", "7"), // Gruppe (locsys)
                new KeyValuePair<string, object>("IS_TEMPORARY_ATTRIBUTE", "0"),
                new KeyValuePair<string, object>("OFFICIAL_DESIGNATION", "1") // Amtlich
            };
            AddReferenceRow(updateHelper, "LM_LO_LOCATION", refName, atts_Location, true);

            // Location Name
            KeyValuePair<string, object>[] atts_LocationName = new KeyValuePair<string, object>[]
            {
                new KeyValuePair<string, object>("ID_LANGUAGE", "2") // Deutsch
            };
            AddReferenceRow(updateHelper, "LM_LO_LOCATION_NAME", refName, atts_LocationName, true);

            // Location Name Display
            KeyValuePair<string, object>[] atts_LOCNTBL = new KeyValuePair<string, object>[]
            {
                new KeyValuePair<string, object>("HORIZONTAL_ALIGNMENT", "Center"),
                new KeyValuePair<string, object>("ID_FONTSIZE", "6"), // Mittel
                new KeyValuePair<string, object>("ID_TEXTSTYLE", "2"), // TLM_LZ/LM_LO
                new KeyValuePair<string, object>("ORIENTATION", "100"), // 100 gon
                new KeyValuePair<string, object>("VERTICAL_ALIGNMENT", "Halfline")
            };
            AddReferenceRow(updateHelper, "LM_LO_LOCATION_NAME_TBL", refName, atts_LOCNTBL, true);

            // Road Section
            KeyValuePair<string, object>[] atts_RoadSection = new KeyValuePair<string, object>[]
            {
                new KeyValuePair<string, object>("IS_AXE", "1")
            };
            AddReferenceRow(updateHelper, "LM_LO_ROAD_SECTION", refName, atts_RoadSection, true);

            // Boundary point
            KeyValuePair<string, object>[] atts_Boundarypoint = new KeyValuePair<string, object>[]
            {
                new KeyValuePair<string, object>("EXACTLY_DEFINED", "1"),
                new KeyValuePair<string, object>("ID_POINTTYPE", "2"), // Gelb abgemarkt
                new KeyValuePair<string, object>("ID_PROJECT", "2"), // Mutation
                new KeyValuePair<string, object>("ORIENTATION", "100"), // 100 gon
                new KeyValuePair<string, object>("SPECIAL_OLD_MARK", "0") // Unbekannt
            };
            AddReferenceRow(updateHelper, "LM_OW_BOUNDARYPOINT", refName, atts_Boundarypoint, true);

            // Property
            KeyValuePair<string, object>[] atts_Property = new KeyValuePair<string, object>[]
            {
                new KeyValuePair<string, object>("ID_COMPLETENESS", "2"), // Amtlicher Eigentumstatus
                new KeyValuePair<string, object>("ID_PROPERTY_TYPE", "2"), // Allmend
                new KeyValuePair<string, object>("ID_QUALITY", "2"), // Zwischenbericht
                new KeyValuePair<string, object>("ID_VALIDITY", "2") // Staatlich anerkannt
            };
            AddReferenceRow(updateHelper, "LM_OW_PROPERTY", refName, atts_Property, true);

            // RepairLine
            KeyValuePair<string, object>[] atts_RepairLine = new KeyValuePair<string, object>[]
            {
                new KeyValuePair<string, object>("ID_LC_TYPE", "2"), // genau verloren ist
                new KeyValuePair<string, object>("ID_QUALITY", "2"), // Zwischenbericht
                new KeyValuePair<string, object>("ID_TYPE", "2") // Grenzlinie
            };
            AddReferenceRow(updateHelper, "LM_PA_SURFACE_PROJ", refName, atts_RepairLine, true);

            // Plan
            KeyValuePair<string, object>[] atts_Plan = new KeyValuePair<string, object>[]
            {
                new KeyValuePair<string, object>("TECHDOSSIER", "VA-genehmigt") // VA-genehmigt
            };
            AddReferenceRow(updateHelper, "LM_PL_PLAN", refName, atts_Plan, true);

            // Multi-Purpose point
            KeyValuePair<string, object>[] atts_MPP = new KeyValuePair<string, object>[]
            {
                new KeyValuePair<string, object>("ID_QUALITY", "2") // Zwischenbericht
            };
            AddReferenceRow(updateHelper, "LM_PI_MULTIPURPOSE_POINT", refName, atts_MPP, true);

            // Label SO NAmes
            KeyValuePair<string, object>[] atts_LabelSO = new KeyValuePair<string, object>[]
            {
                new KeyValuePair<string, object>("HORIZONTAL_ALIGNMENT", "Center"),
                new KeyValuePair<string, object>("ID_TEXTSTYLE", "4"), // a50
                new KeyValuePair<string, object>("VERTICAL_ALIGNMENT", "Halfline")
            };
            AddReferenceRow(updateHelper, "LM_SO_OBJECT_NAME_TBL", refName, atts_LabelSO, true);

            // Label SO Numbers
            KeyValuePair<string, object>[] atts_LABSONUM = new KeyValuePair<string, object>[]
            {
                new KeyValuePair<string, object>("HORIZONTAL_ALIGNMENT", "Center"),
                new KeyValuePair<string, object>("ID_TEXTSTYLE", "4"), // a50
                new KeyValuePair<string, object>("ORIENTATION", "100"), // 100 gon
                new KeyValuePair<string, object>("VERTICAL_ALIGNMENT", "Halfline")
            };
            AddReferenceRow(updateHelper, "LM_SO_OBJECT_NUMBER_TBL", refName, atts_LABSONUM, true);

            // Single Object,
            KeyValuePair<string, object>[] atts_SingleObject = new KeyValuePair<string, object>[]
            {
                new KeyValuePair<string, object>("ID_QUALITY", "2") // Zwischenbericht
            };
            AddReferenceRow(updateHelper, "LM_SO_SINGLE_OBJECT", refName, atts_SingleObject, true);

            //Single point. Can be used as STP, MP, LCP, SLP or WP
            KeyValuePair<string, object>[] atts_SinglePoint = new KeyValuePair<string, object>[]
            {
                new KeyValuePair<string, object>("EXACTLY_DEFINED", "1"),
                new KeyValuePair<string, object>("ID_TYPE", "2"), // Grenzpunkt
                new KeyValuePair<string, object>("ORIENTATION", "0"), // 0 gon
                new KeyValuePair<string, object>("TB_ACCURACY_POSITION", "0.1"),
                new KeyValuePair<string, object>("TB_POSITION_RELIABLE", "0")
            };
            AddReferenceRow(updateHelper, "LM_SO_SINGLE_POINT", refName, atts_SinglePoint, true);

            // Surface Element
            KeyValuePair<string, object>[] atts_SurfaceElement = new KeyValuePair<string, object>[]
            {
                new KeyValuePair<string, object>("ID_LINETYPE", "1"), // Sichtbar
                new KeyValuePair<string, object>("ID_STATE", "3"), // Voranschlag
                new KeyValuePair<string, object>("ID_TYPE", "2"), // Grenzlinie
                new KeyValuePair<string, object>("ID_LIABILITY", "1"), // Gesetzlich
                new KeyValuePair<string, object>("NOT_FOREST_STREET", "0") 
            };
            AddReferenceRow(updateHelper, "LMAG_FL_SURFACE_ELEMENT_L", refName, atts_SurfaceElement, true);

            // Tabellenvorgaben
            // -> Vorgabetext
            KeyValuePair<string, object>[] tabellenvorgabeText = new KeyValuePair<string, object>[] {
                new KeyValuePair<string, object>("ID_TEXT_SIZE", "1"), // 1.8mm
                new KeyValuePair<string, object>("ID_TEXT_STYLE", "1") // Arial
            };
            // The plot decoration text class gets three rows, each under its own name instead of
            // refName, so the existence check in AddReferenceRow keeps them apart. Selection only
            // happens when the class has no selected row, so if none was selected beforehand,
            // Vorgabetext, which is added first, becomes the selected row. The two title rows then
            // stay unselected.
            AddReferenceRow(updateHelper, "PLT_PLOT_DECORATION_TEXT", "Vorgabetext", tabellenvorgabeText, true);

            // -> Titel 1
            KeyValuePair<string, object>[] tabellenvorgabeTitel1 = new KeyValuePair<string, object>[] {
                new KeyValuePair<string, object>("ID_TEXT_SIZE", "10"), // 13mm
                new KeyValuePair<string, object>("ID_TEXT_STYLE", "5") // Impact
            };
            AddReferenceRow(updateHelper, "PLT_PLOT_DECORATION_TEXT", "Titel 1", tabellenvorgabeTitel1, true);

            // -> Titel 2
            KeyValuePair<string, object>[] tabellenvorgabeTitel2 = new KeyValuePair<string, object>[] {
                new KeyValuePair<string, object>("ID_TEXT_SIZE", "5"), // 2.5mm
                new KeyValuePair<string, object>("ID_TEXT_STYLE", "1") // Arial
            };
            AddReferenceRow(updateHelper, "PLT_PLOT_DECORATION_TEXT", "Titel 2", tabellenvorgabeTitel2, true);
        }

        /// <summary>
        /// A reference row is a preset of the attributes of a record that are frequently used.
        /// </summary>
        /// <param name="featureClass">The name of the featureclass in which referencerow is created.</param>
        /// <param name="referenceRowName">The name of the referencerow.</param>
        /// <param name="attributeNameAndValuePairs">The preset of the attributes of the referencerow.</param>
        /// <param name="isSelected">If the referencerow should be selected.</param>
        private static void AddReferenceRow(DocumentStructure updateHelper, string featureClassName, string referenceRowName, KeyValuePair<string, object>[] attributeNameAndValuePairs, bool isSelected)
        {
            // Every input is validated here as well as by the caller. An empty feature class or
            // row name is rejected with the same exception type as null.
            if (updateHelper == null)
            {
                throw new ArgumentNullException(nameof(updateHelper));
            }
            if (string.IsNullOrEmpty(featureClassName))
            {
                throw new ArgumentNullException(nameof(featureClassName));
            }
            if (string.IsNullOrEmpty(referenceRowName))
            {
                throw new ArgumentNullException(nameof(referenceRowName));
            }
            // An empty array passes this check. The row is then still created or fetched, saved
            // and possibly selected, but no values are added to it.
            if (attributeNameAndValuePairs == null)
            {
                throw new ArgumentNullException(nameof(attributeNameAndValuePairs));
            }

            ReferenceRow refRow;
            // The existence check, the lookup and the selection below all go through this one
            // collection, with the feature class as scope.
            ReferenceRows refRows = updateHelper.TBConnection.ReferenceRows;
            // The lookup is by name. A null result is turned into a StructureUpdateException below
            // rather than failing later on a null class.
            FeatureClass fc = updateHelper.TBConnection.FeatureClasses[featureClassName];

            if (fc == null)
            {
                // The message is the resource format text with the class name filled in. The
                // exception leaves CreateOrUpdate, so no further rows are processed.
                throw new StructureUpdateException(string.Format(Resources.FeatureclassInexisted, featureClassName));
            }

            // A row is only created when none exists under this name in this class, so repeated
            // runs reuse the same row instead of adding duplicates.
            if (!refRows.ExistsReferenceRow(fc, referenceRowName))
            {
                // A new row starts from whatever defaults ReferenceRow gives for this class. Name,
                // visibility and last-value behaviour are adjusted before Create, so the row
                // already has them when it is created.
                refRow = new ReferenceRow(fc);

                // Each property is written only when it differs from the wanted value: the name
                // must equal referenceRowName, IsPublic must be true and SetLastValue must be
                // false.
                if (!refRow.Name.Equals(referenceRowName))
                {
                    refRow.Name = referenceRowName;
                }

                if (!refRow.IsPublic)
                {
                    refRow.IsPublic = true;
                }

                if (refRow.SetLastValue)
                {
                    refRow.SetLastValue = false;
                }

                // Create registers the new row. The attribute values added below are saved by the
                // Update call after the loop.
                refRow.Create();
            }
            else
            {
                // An existing row is fetched as it is. Its name, IsPublic and SetLastValue are
                // left unchanged here.
                refRow = refRows.GetReferenceRow(fc, referenceRowName);
            }

            // Pairs are applied in array order, and SetReferenceValue decides for each one whether
            // it is added.
            foreach (KeyValuePair<string, object> attributeNameAndValuePair in attributeNameAndValuePairs)
            {
                SetReferenceValue(fc, refRow, attributeNameAndValuePair.Key, attributeNameAndValuePair.Value);
            }

            // Update runs for new and existing rows alike, even when no pair was added.
            refRow.Update();

            // Selection only happens when the class has no selected row yet. A row already chosen,
            // by the user or by an earlier call, stays selected.
            if (isSelected && refRows.GetSelectedRow(fc) == null)
            {
                refRows.SelectReferenceRow(refRow);
            }
        }

        /// <summary>
        /// Sets the value of the referencerows.
        /// </summary>
        /// <param name="featureClass">The featureclass which written referencerows in.</param>
        /// <param name="referenceRow">The input referencerow.</param>
        /// <param name="columnName">The name of the column that refers to the surface.</param>
        /// <param name="value">The value of the attribute.</param>
        private static void SetReferenceValue(FeatureClass featureClass, ReferenceRow referenceRow, string columnName, object value)
        {
            // A pair is skipped when the class lacks the column, for example through a misspelled
            // name, or when the row already holds a value for it. In the second case the stored
            // value is kept, so changing a preset in CreateOrUpdate does not alter a row that
            // already has that column.
            if (featureClass.Attributes.Contains(columnName) && !referenceRow.ReferenceAttributes.Contains(columnName))
            {
                if (value is bool)
                {
                    // A boolean is stored as a number: true becomes 1 and false becomes 0. Other
                    // values, such as the strings in CreateOrUpdate, pass unchanged.
                    value = ((bool) value) ? 1 : 0;
                }

                // The new attribute is built from the class's own attribute for this column, with
                // the preset value set on it.
                Autodesk.Map.IM.Data.Attribute refAttribute = new Autodesk.Map.IM.Data.Attribute(featureClass.Attributes[columnName])
                {
                    Value = value
                };
                referenceRow.ReferenceAttributes.Add(refAttribute);
            }
        }
    }
}
