#nullable enable
using System;
using System.Diagnostics;
using System.Linq;
using BELDERIX.IM.CH.Wastewater.Controllers;
using BELDERIX.IM.CH.Wastewater.Extensions;
using log4net;
using Autodesk.Map.IM.Data;


namespace BELDERIX.IM.CH.Wastewater.Functions
{
  /// <summary>
  /// This class provides method to validate sections without messages and map the section attributes to sewer attributes.
  /// </summary>
  internal class SectionSewerHelper
  {

    /// <summary>
    /// Upper length limit for sewer designations; longer section designations are cut to this
    /// length.
    /// </summary>
    private const int MAXSEWERDESIGNATIONLENGTH = 20;
    /// <summary>
    /// Fills the copy attributes of the section object into an sewer
    /// </summary>
    /// <param name="sourceSectionFeature">The reference Section</param>
    /// <param name="destinationSewer">The destination Sewer to fill with all attributes</param>
    internal static void CopySectionValuesToSewer(Feature sourceSectionFeature, Feature destinationSewer)
    {
      var attributes = new string[]
      {
              "DATE_CREATION",
              "DATE_MODIFICATION",
              "DESIGNATION",
              "FID_CONTACT_DATA_OWNER",
              "FID_CONTACT_OPERATOR",
              "FID_CONTACT_OWNER",
              "FID_LOCATION",
              "GROSS_COSTS",
              "ID_ACCESSIBILITY",
              "ID_CONDITION",
              "ID_CONNECTION_TYPE",
              "ID_FINANCING",
              "ID_FUNCTION_HIER",
              "ID_FUNCTION_HYDR",
              "ID_FUNCTION_MELIO",
              "ID_LAYING_TYPE",
              "ID_RENOVATION_DEMAND",
              "ID_REPLACEMENT_TYPE",
              "ID_STATE",
              "ID_UTILISATION",
              "ID_UTILISATION_PLANNED",
              "INSPECTION_PERIOD",
              "IS_PWS",
              "MAINTENANCE_PERIOD",
              "REPLACEMENT_COST",
              "REPLACEMENT_YEAR",
              "SINGLE_PIPE_LENGTH",
              "SUBSIDY",
              "UNIT_OF_PROJECT",
      };
      foreach (string att in attributes)
      {
        // Attributes missing on either feature are skipped and only traced, so the copy does not
        // fail on differing schemas.
        if (destinationSewer.Attributes.Contains(att) && sourceSectionFeature.Attributes.Contains(att))
        {
          destinationSewer.Attributes[att].Value = sourceSectionFeature.Attributes[att].Value;
        }
        else
        {
          // The first flag is for the sewer and the second for the source section, even though it
          // is labelled Destination.
          Trace.WriteLine($"Invalid attributename [{att}] -> Sewer:[{destinationSewer.Attributes.Contains(att)}] Destination:[{sourceSectionFeature.Attributes.Contains(att)}]");
        }
      }
    }

    /// <summary>
    /// Creats the Sewer Designation from the Section Designation. If the Section Designation is empty the 
    /// existing destination designation will not be changed. The Sewer Designation will be shortened to the 
    /// maximum allowed sewer-attribute lenght.
    /// </summary>
    /// <param name="sourceSectionDesignation">The source section designation</param>
    /// <param name="destinationSewer">The destination sewer feature to be changed</param>
    internal static void CreateSewerDesignation(string sourceSectionDesignation, Feature destinationSewer)
    {
      // A null or empty source leaves the sewer's existing designation unchanged.
      if (string.IsNullOrEmpty(sourceSectionDesignation))
        return;
      destinationSewer.Attributes["DESIGNATION"].Value = CreateSewerDesignationName(sourceSectionDesignation);
    }

    private static string CreateSewerDesignationName(string text)
    {
      return text.Truncate(MAXSEWERDESIGNATIONLENGTH);
    }

    /// <summary>
    /// Checks if a IS_PWS attribute ist set to the same value in a section and a sewer-feature. This method is used in the event-handling of we_pi_sewer und ww_pi_section.
    /// </summary>
    /// <param name="sectionFeatureClass">The section featureclass.</param>
    /// <param name="fidToCheck">The fid of the section which should be checked</param>
    /// <param name="logger">A logger-instance</param>
    /// <returns>true if the IS_PWS attribute is set to the same value in section and sewer.</returns>
    internal static bool CheckSectionIsPws(FeatureClass sectionFeatureClass, long fidToCheck, ILog logger)
    {
      try
      {
        Feature feature = sectionFeatureClass.GetFeature(fidToCheck);
        if (feature.Attributes["FID_PI_SEWER"].IsDBNull)
        {
          // Sewer ist not set, so nothing to validate
          return true;
        }
        long sewerFID = feature.Attributes["FID_PI_SEWER"].ValueLong;

        Feature? sewerFeature = sectionFeatureClass.Connection.FeatureClasses["WW_PI_SEWER"].GetFeature(sewerFID);
        if (sewerFeature == null)
        {
          // the sewer-feature does not exist, so nothing to validate
          logger.WarnFormat(Properties.Resources.norlavan10012msg, sectionFeatureClass.Caption, fidToCheck);
          return true;
        }

        // The comparison covers both the value and the null state, so null against 0 counts as a
        // mismatch.
        if (feature.Attributes["IS_PWS"].ValueLong != sewerFeature.Attributes["IS_PWS"].ValueLong || feature.Attributes["IS_PWS"].IsDBNull != sewerFeature.Attributes["IS_PWS"].IsDBNull)
        {
          // set is_pws had been changed
          return false;
        }
        return true;
      }
      catch (Exception ex)
      {
        logger.ErrorFormat(Properties.Resources.norlavan10013msg, sectionFeatureClass.Caption, fidToCheck);
        logger.DebugFormat(ex.Message);
        // Lookup errors are logged and treated as consistent, so they never block the edit.
        return true;
      }
    }
    /// <summary>
    /// Checks if a IS_PWS attribute ist set to the same value in a section and a sewer-feature. This method is used in the event-handling of we_pi_sewer und ww_pi_section.
    /// </summary>
    /// <param name="sewerFeatureClass">The sewer featureclass.</param>
    /// <param name="fidToCheck">The fid of the sewer which should be checked</param>
    /// <param name="logger">A logger-instance</param>
    /// <returns>true if the IS_PWS attribute is set to the same value in section and sewer.</returns>
    internal static bool CheckSewerIsPws(FeatureClass sewerFeatureClass, long fidToCheck, ILog logger)
    {
      try
      {
        Feature feature = sewerFeatureClass.GetFeature(fidToCheck);
        // Every section that refers to this sewer must carry the same IS_PWS value as the sewer.
        FeatureList? sewerFeatures = sewerFeatureClass.Connection.FeatureClasses["WW_PI_SECTION"].GetFeatures($"FID_PI_SEWER = {feature.FID}");
        if (sewerFeatures == null)
        {
          // the section-feature does not exist, so nothing to validate
          logger.WarnFormat(Properties.Resources.norlavan10012msg, sewerFeatureClass.Caption, fidToCheck);
          return true;
        }
        foreach (Feature sewerFeature in sewerFeatures)
        {
          if (sewerFeature.Attributes["IS_PWS"].ValueLong != feature.Attributes["IS_PWS"].ValueLong || sewerFeature.Attributes["IS_PWS"].IsDBNull != feature.Attributes["IS_PWS"].IsDBNull)
          {
            // set is_pws had been changed
            return false;
          }

        }


        return true;

      }
      catch (Exception ex)
      {
        logger.ErrorFormat(Properties.Resources.norlavan10013msg, sewerFeatureClass.Caption, fidToCheck);
        logger.DebugFormat(ex.Message);
        return true;
      }
    }


  }
}
#nullable disable
