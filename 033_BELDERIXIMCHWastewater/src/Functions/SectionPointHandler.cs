using log4net;

using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Utilities;

using BELDERIX.IM.CH.Wastewater.Extensions;
using Autodesk.Map.IM.Forms;
using System.Linq;
using Autodesk.Map.IM.Graphic;
using System;
using System.Collections.Generic;

#nullable enable

namespace BELDERIX.IM.CH.Wastewater.Functions
{
  /// <summary>
  /// Finds the section a section point belongs to and builds section point designations.
  /// </summary>
  internal class SectionPointHandler
  {

    private readonly ILog logger;
    private readonly UtilityPoint? uPoint;

    /// <summary>
    /// Creates a new instance of SectionPointHandler
    /// </summary>
    /// <param name="sectionPoint">the sectionPoint feature</param>
    /// <param name="logInstance">a log4net instance</param>
    internal SectionPointHandler(Feature sectionPoint, ILog logInstance)
    {
      logger = logInstance;
      UtilityFeature[] uf = UtilityFeatureClassFactory.GetInstance(sectionPoint).GetUtilityFeatures(sectionPoint);
      if (uf.Length > 0)
      {
        // When the feature is not a utility point, uPoint stays null and GetSectionFid returns
        // false.
        uPoint = uf[0] as UtilityPoint;
      }
    }

    /// <summary>
    /// Gets the fid of the section this sectionPoint is assigned to
    /// </summary>
    /// <param name="fid">the fid of the section</param>
    /// <returns>true if a uLine is found; false if no section is found</returns>
    internal bool GetSectionFid(out long fid)
    {
      fid = -1;
      if (uPoint != null)
      {
        UtilityLine[] uLines = uPoint.GetConnectedLines();
        if (uLines.Length > 0)
        {
          try
          {
            // Only the first connected line is used when the point touches more than one.
            fid = uLines[0].AttrFeature.FID;
            return true;
          }
          catch (Exception)
          {
            return false;
          }
        }
      }
      return false;
    }

    /// <summary>
    /// Gets the designation for the given sectionPoint
    /// </summary>
    /// <param name="feature">The sectionPoint-feature to get the designation from.</param>
    /// <param name="designation">The calculated designation.</param>
    /// <param name="fromOrTo">(Optional) hugh value that tells us, if the section-point belongs to the starting-node or the ending-node of a section. If it is not set, the function tries to determine the value from the existing sections.</param>
    /// <returns>Returns TRUE if the designation was succesfull found, FALSE otherwise.</returns>
    internal static bool GetSectionPointDesignation(Feature feature, out string designation, SectionFromTo? fromOrTo = null)
    {
      // Init default result
      designation = $"HP-{feature.FID}";
      bool result = false;
      try
      {
        long sectionPointFeatureId = feature.Attributes["FID_FEATURE"].ValueLong;
        long sectionFeatureId = feature.Attributes["FID_SECTION"].ValueLong;

        // A reference value of 0 is treated as unset.
        if (sectionFeatureId == 0 || sectionPointFeatureId == 0)
        {
          // Section or sectionpoint-reference is/are missing
          return false;
        }

        // Get the interconnected feature(s) of type WW_PO_*
        IEnumerable<Feature> interconnectedFeatures = feature.FeatureClass.Connection.FeatureClasses.GetFeatures(new long[] { sectionPointFeatureId }, false);
        // There should exist exactly one feature with the given FID - otherwise NO work to do
        if(interconnectedFeatures.Count() != 1)
        {
          return false;
        }

        Feature interconnectedFeature = interconnectedFeatures.First();

        // Get the first feature of the section
        IEnumerable<Feature> affectedSections = feature.FeatureClass.Connection.FeatureClasses.GetFeatures(new long[] { sectionFeatureId }, false);
        if(affectedSections.Count() != 1)
        {
          return false;
        }

        Feature affectedSection = affectedSections.First();

        // Check if from or to is set - if not, try to determine where the section-point belongs to...
        if (!fromOrTo.HasValue)
        {
          // Without a given end, the end is inferred from whether the point's feature is the
          // section's from or to feature.
          long affectedSectionFromFID = affectedSection.Attributes["FID_FEATURE_FROM"].ValueLong;
          if (affectedSectionFromFID.Equals(sectionPointFeatureId))
          {
            fromOrTo = SectionFromTo.From;
          }
          else
          {
            long affectedSectionToFID = affectedSection.Attributes["FID_FEATURE_TO"].ValueLong;

            if (affectedSectionToFID.Equals(sectionPointFeatureId))
            {
              fromOrTo = SectionFromTo.To;
            }
            else
            {
              return false;
            }
          }
        }

        // Now get the correct input/output-text from the section
        string inputOrOutput;
        if (fromOrTo == SectionFromTo.From && !affectedSection.Attributes["INPUT_TEXT"].IsDBNull)
        {
          inputOrOutput = affectedSection.Attributes["INPUT_TEXT"].ValueString;
        }
        else if (fromOrTo == SectionFromTo.To && !affectedSection.Attributes["OUTPUT_TEXT"].IsDBNull)
        {
          inputOrOutput = affectedSection.Attributes["OUTPUT_TEXT"].ValueString;
        }
        else
        {
          return false;
        }

        // Try to use the designation, otherwise the name_number constructs from year and running number
        string coreText;
        // DESIGNATION is preferred over NAME_NUMBER.
        if (!interconnectedFeature.Attributes["DESIGNATION"].IsDBNull)
        {
          coreText = interconnectedFeature.Attributes["DESIGNATION"].ValueString;
        }
        else if (!interconnectedFeature.Attributes["NAME_NUMBER"].IsDBNull)
        {
          coreText = interconnectedFeature.Attributes["NAME_NUMBER"].ValueString;
        }
        else
        {
          return false;
        }

        // Create the new designation
        string possibleDesignation = $"{coreText}-{inputOrOutput}";
        // The prefix is added only if the result still fits in 20 characters: a 17-character text
        // becomes "HP-" plus 17, which is 20; texts of 18 to 20 characters are used without the
        // prefix.
        if (possibleDesignation.Length <= 17)
        {
          designation = $"HP-{possibleDesignation}";
        }
        else if (possibleDesignation.Length <= 20)
        {
          designation = possibleDesignation;
        }
        else
        {
          // too long
          return false;
        }

        result = true;
      }
      catch
      {
        // On any exception, a date-stamped error designation replaces the fallback.
        designation = $"HP-Error-{DateTime.Now.ToString("yyyyMMdd")}";
        result = false;
      }

      return result;
    }

  }
}
