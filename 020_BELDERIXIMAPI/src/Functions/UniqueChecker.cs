/*
 * Checks that a dialog control's value is not already used in a given attribute of one or more
 * feature classes, excluding the feature being validated. CheckIsUnique reads all inputs from
 * UniqueCheckerSettings. It first handles a missing control and an empty value. Then it queries
 * each listed feature class in order and stops at the first one that already holds the value.
 * Warnings go to the control through the AddWarning callback held in the settings.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Forms.DialogControls;

namespace BELDERIX.IM.API.Functions
{
#nullable enable
  public sealed class UniqueChecker
  {
    #region UniqueChecker Class
    public static bool CheckIsUnique(UniqueCheckerSettings settings)
    {
      // A null connection throws, even though a missing control is accepted below.
      if (settings.TbConnection == null)
      {
        throw new ArgumentNullException("settings.TbConnection");
      }

      if (settings.Control == null)
      {
        // No control means nothing to validate, so the value counts as unique.
        return true;
      }

      // When empty values are allowed, a no-op replaces AddWarning so an empty value passes
      // without a warning.
      var actionAddWarning = settings.HandleEmptyAsInvalid ? settings.AddWarning : (dialogControl, message) => { }; 

      if (IsEmptyValue(settings, actionAddWarning))
      {
        // E.g. HandleEmptyAsInvalid true gives false with the empty warning; false gives true
        // silently.
        return !settings.HandleEmptyAsInvalid;
      }

      foreach (var name in settings.ToCheckFeatureClassNames)
      {
        var toCheckFeatureClass = settings.TbConnection.FeatureClasses[name];

        // Classes are checked in list order; the first duplicate returns false and later classes
        // are not queried. An empty list gives true.
        if (!IsUnique(settings, settings.Control.ColumnValue.ToString(), toCheckFeatureClass))
        {
          return false;
        }
      }

      return true;
    }

    private static bool IsUnique(UniqueCheckerSettings settings, string uniqueValueToCheck, FeatureClass toCheckFeatureClass)
    {
      // E.g. attribute "DESIGNATION", value A1 and FID 17 give "DESIGNATION = 'A1' and FID <> 17".
      // Excluding the feature's own FID lets a saved feature keep its value.
      var whereFilter = string.Format(CultureInfo.InvariantCulture, "{0} = '{1}' and FID <> {2}", settings.UniqueAttributeName, SqlHelper.EscapeSingleQuotes(uniqueValueToCheck), settings.ToValidateFid);
      if (HasFeatures(toCheckFeatureClass, whereFilter))
      {
        // The duplicate warning is added whatever HandleEmptyAsInvalid is set to.
        settings.AddWarning(settings.Control, settings.AlreadyExistsWarning);
        return false;
      }

      return true;
    }

    private static bool HasFeatures(FeatureClass toCheckFeatureClass, string whereFilter)
    {
      // Loads all matching features just to test whether any exist.
      return toCheckFeatureClass.GetFeatures(whereFilter).Count > 0;
    }

    private static bool IsEmptyValue(UniqueCheckerSettings settings, Action<Control, string> addWarning)
    {
      var controlValue = settings.Control.ColumnValue;
      // DBNull and whitespace-only text both count as empty and add the empty warning through the
      // given action.
      if (controlValue.Equals(DBNull.Value))
      {
        addWarning(settings.Control, settings.EmptyWarning);
        return true;
      }

      if (string.IsNullOrWhiteSpace(controlValue.ToString()))
      {
        addWarning(settings.Control, settings.EmptyWarning);
        return true;
      }
      return false;
    }
    #endregion

  }

  public sealed class UniqueCheckerSettings
  {
    #region UniqueCheckerSettings Class
    public Action<Control, string> AddWarning { get; private set; }

    public bool CheckInCurrentFeatureClassOnly { get; private set; }

    public FeatureClass? CurrentFeatureClass { get; private set; }

    public Control? Control { get; private set; }

    public TBConnection? TbConnection { get; private set; }

    public long ToValidateFid { get; private set; }

    public List<string> ToCheckFeatureClassNames { get; private set; }

    public string UniqueAttributeName { get; private set; }

    public string EmptyWarning { get; private set; }

    public string AlreadyExistsWarning { get; private set; }

    public bool HandleEmptyAsInvalid { get; private set; }

    /// <summary>
    /// Names are copied into a new list, so later changes to the passed sequence do not affect the
    /// check; a null sequence makes AddRange throw ArgumentNullException.
    /// </summary>
    public UniqueCheckerSettings(Control? designationControl,
      long toValidateFid,
      Action<Control, string> addWarning,
      TBConnection tbConnection, FeatureClass? currentFeatureClass,
      bool checkInCurrentFeatureClassOnly,
      IEnumerable<string> toCheckFeatureClassNames,
      bool handleEmptyAsInvalid,
      string uniqueAttributeName,
      string emptyWarning,
      string alreadyExistsWarning)
    {
      Control = designationControl;
      ToValidateFid = toValidateFid;
      AddWarning = addWarning;
      TbConnection = tbConnection;
      CurrentFeatureClass = currentFeatureClass;
      CheckInCurrentFeatureClassOnly = checkInCurrentFeatureClassOnly;
      ToCheckFeatureClassNames = new List<string>();
      ToCheckFeatureClassNames.AddRange(toCheckFeatureClassNames);
      HandleEmptyAsInvalid = handleEmptyAsInvalid;

      UniqueAttributeName = uniqueAttributeName;
      EmptyWarning = emptyWarning;
      AlreadyExistsWarning = alreadyExistsWarning;
    }
    #endregion
  }
}
