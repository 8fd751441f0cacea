/*
 * Wraps one feature of the ILI_IMPORT_ERRORS class, a single error row tied to an import. Its
 * properties read and write the feature's attributes, turning database nulls into null for every
 * field. IMPORT_ID holds the FID of the owning ILI_IMPORT feature, which lets GetIliImport walk up
 * to the parent and lets IliImport find its children. The factory and validation methods follow
 * the same pattern as IliImport, keyed on this class name.
 */
using System;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Modules.Common.API;
using log4net;
using Attribute = Autodesk.Map.IM.Data.Attribute;

namespace BELDERIX.IM.CH.InterlisImport.API
{
  [FeatureItem("ILI_IMPORT_ERRORS")]
  public class IliImportErrors : FeatureItem
  {
    /// <summary>
    /// Both validation checks compare against this name without regard to case.
    /// </summary>
    public const string FEATURE_CLASS_NAME = "ILI_IMPORT_ERRORS";

    public const string ATTRIBUTE_F_CLASS_ID_ATTR = "F_CLASS_ID_ATTR";
    public const string ATTRIBUTE_FID_ATTR = "FID_ATTR";
    public const string ATTRIBUTE_IMPORT_ID = "IMPORT_ID";
    public const string ATTRIBUTE_INVALID_GEOMETRY_ERROR = "INVALID_GEOMETRY_ERROR";

    private static readonly ILog Log = LogManager.GetLogger(typeof(IliImportErrors));

    public IliImportErrors(Feature feature) : base(feature) { }

    [FeatureAttribute("F_CLASS_ID_ATTR")]
    public long? FClassIdAttr
    {
      // A database null maps to null, otherwise the long value is returned, so an unset column
      // stays distinct from a stored zero.
      get { Attribute attribute = Feature.Attributes[ATTRIBUTE_F_CLASS_ID_ATTR]; return attribute.IsDBNull ? null : (long?)attribute.ValueLong; }
      set { Feature.Attributes[ATTRIBUTE_F_CLASS_ID_ATTR].Value = value; }
    }
    [FeatureAttribute("FID_ATTR")]
    public long? AttrFID
    {
      get { Attribute attribute = Feature.Attributes[ATTRIBUTE_FID_ATTR]; return attribute.IsDBNull ? null : (long?)attribute.ValueLong; }
      set { Feature.Attributes[ATTRIBUTE_FID_ATTR].Value = value; }
    }
    [FeatureAttribute("IMPORT_ID")]
    public long? ImportID
    {
      // Holds the FID of the owning ILI_IMPORT feature; IliImport queries this column to list and
      // count its errors.
      get { Attribute attribute = Feature.Attributes[ATTRIBUTE_IMPORT_ID]; return attribute.IsDBNull ? null : (long?)attribute.ValueLong; }
      set { Feature.Attributes[ATTRIBUTE_IMPORT_ID].Value = value; }
    }
    [FeatureAttribute("INVALID_GEOMETRY_ERROR")]
    public string InvalidGeometryError
    {
      get { Attribute attribute = Feature.Attributes[ATTRIBUTE_INVALID_GEOMETRY_ERROR]; return attribute.IsDBNull ? null : attribute.ValueString; }
      set { Feature.Attributes[ATTRIBUTE_INVALID_GEOMETRY_ERROR].Value = value; }
    }

    [ParentRelation("ILI_IMPORT", "FID", "IMPORT_ID")]
    public IliImport GetIliImport()
    {
      // A record without IMPORT_ID has no parent, so null is returned before any lookup.
      if (!ImportID.HasValue)
          return null;
      // Fetches the import whose FID equals ImportID; an ImportID of 42 loads ILI_IMPORT feature
      // 42.
      return (Get<IliImport>(Connection, "ILI_IMPORT", ImportID.Value));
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

    public static IliImportErrors CreateNew(TBConnection connection)
    {
      if (connection == null)
          throw new ArgumentNullException("connection");

      FeatureClass fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
      // A missing class surfaces here as FeatureClassNotFoundException instead of as a null
      // reference at CreateFeature.
      if (fc == null)
          throw new FeatureClassNotFoundException(FEATURE_CLASS_NAME);
      return new IliImportErrors(fc.CreateFeature());
    }

    public static IliImportErrors Get(TBConnection connection, long fid)
    {
      // An FID with no matching feature yields null instead of an exception.
      Feature feature = connection.FeatureClasses[FEATURE_CLASS_NAME].GetFeature(fid);
      if (feature == null)
          return null;

      return new IliImportErrors(feature);
    }

    public static FeatureItemCollection<IliImportErrors> Get(TBConnection connection, long[] fids)
    {
      // Loads the features for the given FIDs through the base helper under this class name.
      return Get<IliImportErrors, FeatureItemCollection<IliImportErrors>>(connection, FEATURE_CLASS_NAME, fids);
    }

    public static FeatureItemCollection<IliImportErrors> Get(TBConnection connection)
    {
      // Loads every error feature of the class, regardless of which import it belongs to.
      return Get<IliImportErrors, FeatureItemCollection<IliImportErrors>>(connection, FEATURE_CLASS_NAME);
    }
  }
}
