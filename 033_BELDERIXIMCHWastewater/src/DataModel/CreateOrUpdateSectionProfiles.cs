/*
 * Makes sure the 'WW_PI_SECTION_PROFILE' feature class holds five named section profiles. Missing
 * profiles are inserted, and profiles already present have their attributes overwritten. The
 * existing features are read once into a list, and GetSectionProfileEntry looks up each profile
 * name in it by comparing NAME_NUMBER. A null result means a new feature is created and later
 * inserted; otherwise the found feature is updated. Every profile gets the same fixed creation
 * date, a designation, a type id and a height/width ratio that is empty except for the square
 * profile. Nothing is written when the connection has jobs enabled.
 */
using System;

using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Update;

using BELDERIX.IM.CH.Wastewater.Properties;

namespace BELDERIX.IM.CH.Wastewater.DataModel
{
    /// <summary>
    /// This class creates and updates table data within a document in the UpdatePartial method.
    /// </summary>
    static class CreateOrUpdateSectionProfiles
    {
        /// <summary>
        /// Creates or updates section profiles.
        /// </summary>
        /// <remarks>
        /// This method is called if a new document is created or an update is executed.
        /// </remarks>
        internal static void CreateOrUpdate(DocumentStructure updateHelper)
        {
            // Check parameters
            if (updateHelper == null)
            {
                throw new ArgumentNullException("updateHelper");
            }

            // Check for Job Enabled
            if (updateHelper.TBConnection.IsJobEnabled) { return; }

            // Update Section Profiles
            Autodesk.Map.IM.Data.FeatureClass featureClassSectionProfile = updateHelper.TBConnection.FeatureClasses["WW_PI_SECTION_PROFILE"];
            // The list is taken once, before any insert, so a profile inserted later in this
            // method is not seen by the following lookups. Each name is matched only against rows
            // that existed when the method started.
            FeatureList flSectionProfile = featureClassSectionProfile.GetFeatures();

            // Section Profiles
            // "→" Sonstiges
            string sectionProfileName = Resources.genUnknown;
            bool exists = true;
            // For the catch-all profile the name comes from the general unknown text, which also
            // becomes its designation below.
            Feature feature = GetSectionProfileEntry(updateHelper, sectionProfileName, flSectionProfile);
            if (feature == null)
            {
                // The new feature is written to the table by the InsertFeature call below, after
                // its attributes have been filled in.
                feature = featureClassSectionProfile.CreateFeature();
                exists = false;
            }

            // Fill in attribute values 
            feature.Attributes["NAME_NUMBER"].Value = sectionProfileName;

            // Default values
            feature.Attributes["DATE_CREATION"].Value = new DateTime(2014, 05, 01);
            feature.Attributes["DESIGNATION"].Value = Resources.genUnknown;
            feature.Attributes["ID_TYPE"].Value = 8;    // 2=8 General Text (Allgemeiner Text aus 'WW_PI_SECTION_PROFILE')
            // DBNull stores an empty database value and clears any ratio an existing row had; only
            // the square profile sets a ratio.
            feature.Attributes["RATIO_H_W"].Value = DBNull.Value;

            // A row found in the list is updated by reference, so running this again refreshes its
            // values instead of adding a second row with the same NAME_NUMBER.
            if (!exists)
            {
                featureClassSectionProfile.InsertFeature(ref feature);
            }
            else
            {
                featureClassSectionProfile.UpdateFeature(ref feature);
            }

            // "→" Rund
            sectionProfileName = Resources.SectionProfilesCircleProfileName;
            // exists must be reset for each profile; otherwise a false left by a missing previous
            // profile would send a found feature to InsertFeature.
            exists = true;
            feature = GetSectionProfileEntry(updateHelper, sectionProfileName, flSectionProfile);
            if (feature == null)
            {
                feature = featureClassSectionProfile.CreateFeature();
                exists = false;
            }

            // Fill in attribute values 
            feature.Attributes["NAME_NUMBER"].Value = sectionProfileName;

            // Default values
            feature.Attributes["DATE_CREATION"].Value = new DateTime(2014, 05, 01);
            feature.Attributes["DESIGNATION"].Value = sectionProfileName;
            feature.Attributes["ID_TYPE"].Value = 3;    // 2=3 Circle Profile (Rundprofil aus 'WW_PI_SECTION_PROFILE')
            feature.Attributes["RATIO_H_W"].Value = DBNull.Value;

            if (!exists)
            {
                featureClassSectionProfile.InsertFeature(ref feature);
            }
            else
            {
                featureClassSectionProfile.UpdateFeature(ref feature);
            }

            // "→" Quadre 1:1
            sectionProfileName = Resources.SectionProfilesQuadre1Name;
            exists = true;
            feature = GetSectionProfileEntry(updateHelper, sectionProfileName, flSectionProfile);
            if (feature == null)
            {
                feature = featureClassSectionProfile.CreateFeature();
                exists = false;
            }

            // Fill in attribute values 
            feature.Attributes["NAME_NUMBER"].Value = sectionProfileName;

            // Default values
            feature.Attributes["DATE_CREATION"].Value = new DateTime(2014, 05, 01);
            feature.Attributes["DESIGNATION"].Value = sectionProfileName;
            feature.Attributes["ID_TYPE"].Value = 6;    // 2=6 Quadre (Rechteck/Quadratprofil aus 'WW_PI_SECTION_PROFILE')
            // The square profile is the only one with a ratio: height equals width, so the value
            // is 1, matching the 1:1 in its name.
            feature.Attributes["RATIO_H_W"].Value = 1;

            if (!exists)
            {
                featureClassSectionProfile.InsertFeature(ref feature);
            }
            else
            {
                featureClassSectionProfile.UpdateFeature(ref feature);
            }

            // "→" Ei (B/H=2/3)
            sectionProfileName = Resources.SectionProfilesEggsProfile32Name;
            exists = true;
            feature = GetSectionProfileEntry(updateHelper, sectionProfileName, flSectionProfile);
            if (feature == null)
            {
                feature = featureClassSectionProfile.CreateFeature();
                exists = false;
            }

            // Fill in attribute values 
            feature.Attributes["NAME_NUMBER"].Value = sectionProfileName;

            // Default values
            feature.Attributes["DATE_CREATION"].Value = new DateTime(2014, 05, 01);
            feature.Attributes["DESIGNATION"].Value = sectionProfileName;
            feature.Attributes["ID_TYPE"].Value = 2;    // 2=2 'Eggs Profile' (Eiprofil B=H=23 aus 'WW_PI_SECTION_PROFILE')
            feature.Attributes["RATIO_H_W"].Value = DBNull.Value;

            if (!exists)
            {
                featureClassSectionProfile.InsertFeature(ref feature);
            }
            else
            {
                featureClassSectionProfile.UpdateFeature(ref feature);
            }

            // "→" offene Baugrube 0.
            sectionProfileName = Resources.SectionProfilesOpenDig0Name;
            exists = true;
            feature = GetSectionProfileEntry(updateHelper, sectionProfileName, flSectionProfile);
            if (feature == null)
            {
                feature = featureClassSectionProfile.CreateFeature();
                exists = false;
            }

            // Fill in attribute values 
            feature.Attributes["NAME_NUMBER"].Value = sectionProfileName;

            // Default values
            feature.Attributes["DATE_CREATION"].Value = new DateTime(2014, 05, 01);
            feature.Attributes["DESIGNATION"].Value = sectionProfileName;
            feature.Attributes["ID_TYPE"].Value = 5;     // 2=5 Open Dig 0 (Schachtprofil "offene Baugrube 0." aus 'WW_PI_SECTION_PROFILE')
            feature.Attributes["RATIO_H_W"].Value = DBNull.Value;

            if (!exists)
            {
                featureClassSectionProfile.InsertFeature(ref feature);
            }
            else
            {
                featureClassSectionProfile.UpdateFeature(ref feature);
            }
        }

        /// <summary>
        /// Gets the specific section profile entry.
        /// </summary>
        private static Feature GetSectionProfileEntry(DocumentStructure updateHelper, string name, FeatureList flSectionProfile)
        {
            // Compare already existing list with section profile entries and return them
            if (flSectionProfile.Count > 0)
            {
                foreach (Feature feature in flSectionProfile)
                {
                    // Matching is an exact, case-sensitive string comparison on NAME_NUMBER, and
                    // the first match wins. If the table holds two rows with the same name, only
                    // the first is updated.
                    if (feature.Attributes["NAME_NUMBER"].ValueString == name)
                    {
                        return feature;
                    }
                }
            }

            // Null, returned for an empty list or when no name matches, tells the caller to create
            // and insert a new feature.
            return null;
        }
    }
}
