/*
 * Wraps one feature of the ILI_IMPORT class as a typed object whose properties read and write that
 * feature's named attributes directly. Static factories create a new feature or load one, several
 * or all features by FID through a TBConnection. The import's error records are reached through
 * the ILI_IMPORT_ERRORS class by matching their IMPORT_ID column against this feature's FID. Class
 * checks compare names without regard to case.
 */
using System;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Modules.Common.API;
using log4net;
using Attribute = Autodesk.Map.IM.Data.Attribute;

namespace BELDERIX.IM.CH.InterlisImport.API
{
  [FeatureItem("ILI_IMPORT")]
  public class IliImport : FeatureItem
  {
    /// <summary>
    /// Used by the factories and by both validation checks, which ignore case, so a class named
    /// "ili_import" also passes.
    /// </summary>
    public const string FEATURE_CLASS_NAME = "ILI_IMPORT";

    public const string ATTRIBUTE_FILEPATH_AFTER = "FILEPATH_AFTER";
    public const string ATTRIBUTE_FILEPATH_BEFORE = "FILEPATH_BEFORE";
    public const string ATTRIBUTE_NAME = "NAME";
    public const string ATTRIBUTE_RUN_BATCH_AFTER = "RUN_BATCH_AFTER";
    public const string ATTRIBUTE_RUN_BATCH_BEFORE = "RUN_BATCH_BEFORE";
    public const string ATTRIBUTE_VALIDATE_DATAFILE = "VALIDATE_DATAFILE";

    private static readonly ILog Log = LogManager.GetLogger(typeof(IliImport));

    public IliImport(Feature feature) : base(feature) { }

    [FeatureAttribute("FILEPATH_AFTER")]
    public string FilepathAfter
    {
      // A database null comes back as null rather than as ValueString, so callers can tell an
      // unset path from a stored one.
      get { Attribute attribute = Feature.Attributes[ATTRIBUTE_FILEPATH_AFTER]; return attribute.IsDBNull ? null : attribute.ValueString; }
      set { Feature.Attributes[ATTRIBUTE_FILEPATH_AFTER].Value = value; }
    }
    [FeatureAttribute("FILEPATH_BEFORE")]
    public string FilepathBefore
    {
      get { Attribute attribute = Feature.Attributes[ATTRIBUTE_FILEPATH_BEFORE]; return attribute.IsDBNull ? null : attribute.ValueString; }
      set { Feature.Attributes[ATTRIBUTE_FILEPATH_BEFORE].Value = value; }
    }
    [FeatureAttribute("NAME")]
    public string Name
    {
      get { return Feature.Attributes[ATTRIBUTE_NAME].ValueString; }
      set { Feature.Attributes[ATTRIBUTE_NAME].Value = value; }
    }
    [FeatureAttribute("RUN_BATCH_AFTER")]
    public bool RunBatchAfter
    {
      get { return Feature.Attributes[ATTRIBUTE_RUN_BATCH_AFTER].ValueBool; }
      set { Feature.Attributes[ATTRIBUTE_RUN_BATCH_AFTER].Value = value; }
    }
    [FeatureAttribute("RUN_BATCH_BEFORE")]
    public bool RunBatchBefore
    {
      get { return Feature.Attributes[ATTRIBUTE_RUN_BATCH_BEFORE].ValueBool; }
      set { Feature.Attributes[ATTRIBUTE_RUN_BATCH_BEFORE].Value = value; }
    }
    [FeatureAttribute("VALIDATE_DATAFILE")]
    public bool ValidateDatafile
    {
      get { return Feature.Attributes[ATTRIBUTE_VALIDATE_DATAFILE].ValueBool; }
      set { Feature.Attributes[ATTRIBUTE_VALIDATE_DATAFILE].Value = value; }
    }

    [ChildRelation("ILI_IMPORT_ERRORS", "FID", "FID", RelationType.OneToMany)]
    public FeatureItemCollection<IliImportErrors> GetIliImportErrorss()
    {
      // Loads every error feature whose IMPORT_ID equals this feature's FID, giving the errors
      // recorded for this import.
      return (Get<IliImportErrors, FeatureItemCollection<IliImportErrors>>(Connection, "ILI_IMPORT_ERRORS", "IMPORT_ID", FID));
    }

    public long GetIliImportErrorssCount()
    {
      // Counts the same rows without loading them; for FID 42 the filter reads "IMPORT_ID" = 42,
      // with the column name in double quotes.
      return (Connection.FeatureClasses["ILI_IMPORT_ERRORS"].GetFeatureCount(String.Format("\"{0}\" = {1}", "IMPORT_ID", FID)));
    }

    protected override bool IsValidFeatureClass(FeatureClass featureClass)
    {
      // A null class is rejected with false instead of throwing.
      if (featureClass == null)
      {
        Log.Debug("argument is null");
        return false;
      }

      // The guard skips formatting the message when debug logging is off.
      if (Log.IsDebugEnabled)
      {
        Log.DebugFormat("Validate FeatureClass {0}", featureClass.Name);
      }

      return String.Equals(FEATURE_CLASS_NAME, featureClass.Name, StringComparison.InvariantCultureIgnoreCase);
    }

    /// <summary>
    /// Static, so a raw Feature can be checked before it is wrapped by the constructor.
    /// </summary>
    public static bool IsValidFeature(Feature feature)
    {
      if (feature == null)
      {
        Log.Debug("argument is null");
        return false;
      }

      if (Log.IsDebugEnabled)
      {
        Log.DebugFormat("Validate feature {0} fc: {1}", feature.FID, feature.FeatureClass);
      }

      return String.Equals(FEATURE_CLASS_NAME, feature.FeatureClass.Name, StringComparison.InvariantCultureIgnoreCase);
    }

    public static IliImport CreateNew(TBConnection connection)
    {
      if (connection == null)
          throw new ArgumentNullException("connection");

      // A missing class surfaces here as FeatureClassNotFoundException instead of as a null
      // reference at CreateFeature.
      FeatureClass fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
      if (fc == null)
          throw new FeatureClassNotFoundException(FEATURE_CLASS_NAME);
      return new IliImport(fc.CreateFeature());
    }

    public static IliImport Get(TBConnection connection, long fid)
    {
      // An FID with no matching feature yields null instead of an exception.
      Feature feature = connection.FeatureClasses[FEATURE_CLASS_NAME].GetFeature(fid);
      if (feature == null)
          return null;

      return new IliImport(feature);
    }

    public static FeatureItemCollection<IliImport> Get(TBConnection connection, long[] fids)
    {
      // Loads the features for the given FIDs through the base helper under this class name.
      return Get<IliImport, FeatureItemCollection<IliImport>>(connection, FEATURE_CLASS_NAME, fids);
    }

    public static FeatureItemCollection<IliImport> Get(TBConnection connection)
    {
      // Loads every feature of the class.
      return Get<IliImport, FeatureItemCollection<IliImport>>(connection, FEATURE_CLASS_NAME);
    }
  }
}
