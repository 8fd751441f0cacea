using System;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Forms.DialogControls;
using BELDERIX.IM.CH.Wastewater.Properties;

namespace BELDERIX.IM.CH.Wastewater.Functions
{
  /// <summary>
  /// Provides methods to check if an entered value already exists within the (WASTEWATER) database
  /// </summary>
  internal sealed class UniqueDesignationChecker
  {
    /// <summary>
    /// Check if a given control's value already exist within the (WASTEWATER) database
    /// </summary>
    /// <param name="designationControl">Control containing the value</param>
    /// <param name="toValidateFid">FID of given feature</param>
    /// <param name="addWarning">Action to add a warning with an associated message, typically Control.Warnings.Add</param>
    /// <param name="tbConnection">Connection to database, typically <code>Connection /*document*/.Connection</code></param>
    /// <param name="currentFeatureClass"></param>
    /// <param name="checkInCurrentFeatureClassOnly">Should only be checked in current (form's) featue class</param>
    /// <returns>Returns true if value is unique in our control fields context</returns>
    internal static bool CheckIsUniqueDesignationName(Control designationControl, long toValidateFid, Action<Control, string> addWarning, TBConnection tbConnection, FeatureClass currentFeatureClass, bool checkInCurrentFeatureClassOnly = false)
    {
      // When the check is not limited to the current class, the designation must be unique across
      // the listed point classes and sections; DESIGNATION is the compared field, and the two
      // resources provide the empty and duplicate warnings.
      return BELDERIX.IM.API.Functions.UniqueChecker.CheckIsUnique(new API.Functions.UniqueCheckerSettings(designationControl, toValidateFid, addWarning, tbConnection, currentFeatureClass, checkInCurrentFeatureClassOnly,
        toCheckFeatureClassNames: checkInCurrentFeatureClassOnly
        ? new string[]
        {
          currentFeatureClass.Name
        }
        : new string[] { LayerConstants.WwPoMaManhole, LayerConstants.WwPoScSpecConstr, LayerConstants.WwPoDiDischarge, LayerConstants.WwPoSiSeepageInst, LayerConstants.WwPoSwSewageWorks, LayerConstants.WwPiSection },
        true, "DESIGNATION", Resources.WarningDesignationShouldNotBeEmpty, Resources.WarningDesignationLabelAlreadyExists));
    }
  }
}
