using System;

using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.DataValidation;
using Autodesk.Map.IM.Modules.Common.API;

using Attribute = Autodesk.Map.IM.Data.Attribute;

namespace BELDERIX.IM.CH.LandCH.API
{
/// <summary>Automatically generated feature item class for the 'LM_OW_PROP_ADDRESS_PROJ' feature class.</summary>
[FeatureItem(FEATURE_CLASS_NAME)]
public class OwPropAddressProject : FeatureItem
{
    /// <summary>Name of the feature class this class represents.</summary>
    public const string FEATURE_CLASS_NAME = "LM_OW_PROP_ADDRESS_PROJ";

   // Attribute names
   /// <summary>Name of the 'FID_IDENTND' attribute.</summary>
   public const string ATTRIBUTE_FID_IDENTND = "FID_IDENTND";
   /// <summary>Name of the 'FID_LO_LOCATION' attribute.</summary>
   public const string ATTRIBUTE_FID_LO_LOCATION = "FID_LO_LOCATION";
   /// <summary>Name of the 'FID_OW_PROP_PROJ' attribute.</summary>
   public const string ATTRIBUTE_FID_OW_PROP_PROJ = "FID_OW_PROP_PROJ";
   /// <summary>Name of the 'ID_NAME_TYPE' attribute.</summary>
   public const string ATTRIBUTE_ID_NAME_TYPE = "ID_NAME_TYPE";
   /// <summary>Name of the 'PROPERTY_NUMBER' attribute.</summary>
   public const string ATTRIBUTE_PROPERTY_NUMBER = "PROPERTY_NUMBER";
   /// <summary>Name of the 'STREETNAME_NUMBER' attribute.</summary>
   public const string ATTRIBUTE_STREETNAME_NUMBER = "STREETNAME_NUMBER";
   /// <summary>Name of the 'UFID' attribute.</summary>
   public const string ATTRIBUTE_UFID = "UFID";

    #region public methods

    /// <summary>Constructor used by the API framework.</summary>
    /// <param name="feature">Initialised feature from TOPOBASE.</param>
    public OwPropAddressProject( Feature feature ) : base( feature )
    {
    }

    /// <summary>
    /// Validate a feature against this feature item.
    /// </summary>
    /// <param name="feature">Feature to be validated.</param>
    /// <returns>
    /// true is if the feature is considered valid, false if it is not.
    /// </returns>
    public static bool IsValidFeature( Feature feature )
    {
        // A null feature is treated as not matching rather than as an error, so callers can pass
        // unchecked values.
        if (feature == null)
        {
            Log.Debug("argument is null");
            return false;
        }

        if (Log.IsDebugEnabled)
        {
            // Guarded by IsDebugEnabled so the format arguments are only evaluated when debug
            // output is actually written.
            Log.DebugFormat("Validate feature {0} fc: {1}", feature.FID, feature.FeatureClass);
        }

        // The comparison ignores case, so a class reported as "lm_ow_prop_address_proj" still
        // matches.
        return String.Equals(
            FEATURE_CLASS_NAME,
            feature.FeatureClass.Name,
            StringComparison.InvariantCultureIgnoreCase);
    }

    /// <summary>
    /// Create a new feature of this feature class.
    /// </summary>
    /// <param name="connection">Connection to create the feature in.</param>
    /// <returns>The new feature item.</returns>
    public static OwPropAddressProject CreateNew( TBConnection connection )
    {
        if (connection == null)
        {
            throw new ArgumentNullException("connection");
        }

        // The indexer result is checked for null below, so a missing class surfaces as
        // FeatureClassNotFoundException rather than a NullReferenceException on CreateFeature.
        FeatureClass featureClass = connection.FeatureClasses[FEATURE_CLASS_NAME];
        if (featureClass == null)
        {
            throw new FeatureClassNotFoundException(FEATURE_CLASS_NAME);
        }

        // The new feature is wrapped as-is; no attributes are set here, so every nullable property
        // reads null until the caller assigns it.
        Feature feature = featureClass.CreateFeature();
        return new OwPropAddressProject(feature);
    }

    /// <summary>
    /// Get the feature with the given FID.
    /// </summary>
    /// <param name="connection">Connection to read the feature from.</param>
    /// <param name="fid">FID of the feature.</param>
    /// <returns>The feature item, or null if no feature was found.</returns>
    public static OwPropAddressProject Get( TBConnection connection, long fid )
    {
        // Unlike CreateNew, neither the connection nor the looked-up feature class is checked, so
        // a null connection or an absent class fails with NullReferenceException instead of a
        // descriptive exception.
        FeatureClass featureClass = connection.FeatureClasses[FEATURE_CLASS_NAME];
        Feature feature = featureClass.GetFeature(fid);
        // A FID with no matching row yields null rather than an exception, so callers must test
        // the result.
        if (feature == null)
        {
            return null;
        }

        return new OwPropAddressProject(feature);
    }

    /// <summary>
    /// Get the features with the given FIDs.
    /// </summary>
    /// <param name="connection">Connection to read the features from.</param>
    /// <param name="fids">FIDs of the features.</param>
    /// <returns>Collection of the feature items.</returns>
    public static FeatureItemCollection<OwPropAddressProject> Get( TBConnection connection, long[] fids )
    {
        // Delegates to the base helper with this class's name, so all returned items belong to
        // LM_OW_PROP_ADDRESS_PROJ.
        return Get<OwPropAddressProject, FeatureItemCollection<OwPropAddressProject>>( connection, FEATURE_CLASS_NAME, fids );
    }

    #endregion

    #region public properties


       /// <summary>Value of the 'FID_IDENTND' attribute in the database.</summary>
       [FeatureAttribute(ATTRIBUTE_FID_IDENTND)]
              [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_FID_IDENTND)]
       public Int64? IdentndFID
       {
          get
          {
             Attribute attr = Feature.Attributes[ATTRIBUTE_FID_IDENTND];
             // DBNull maps to a null Int64?, so an unset link is distinguishable from a stored
             // zero.
             return attr.IsDBNull ? (Int64?)null : attr.ValueLong;
          }
          set
          {
             Attribute attr = Feature.Attributes[ATTRIBUTE_FID_IDENTND];
             // Assigning null stores DBNull, which makes the related parent getter return null.
             attr.Value = value;
          }
       }


       /// <summary>Value of the 'FID_LO_LOCATION' attribute in the database.</summary>
       [FeatureAttribute(ATTRIBUTE_FID_LO_LOCATION)]
              [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_FID_LO_LOCATION)]
       public Int64? LoLocationFID
       {
          get
          {
             Attribute attr = Feature.Attributes[ATTRIBUTE_FID_LO_LOCATION];
             return attr.IsDBNull ? (Int64?)null : attr.ValueLong;
          }
          set
          {
             Attribute attr = Feature.Attributes[ATTRIBUTE_FID_LO_LOCATION];
             attr.Value = value;
          }
       }


       /// <summary>Value of the 'FID_OW_PROP_PROJ' attribute in the database.</summary>
       [FeatureAttribute(ATTRIBUTE_FID_OW_PROP_PROJ)]
              [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_FID_OW_PROP_PROJ)]
       public Int64? OwPropProjectFID
       {
          get
          {
             Attribute attr = Feature.Attributes[ATTRIBUTE_FID_OW_PROP_PROJ];
             return attr.IsDBNull ? (Int64?)null : attr.ValueLong;
          }
          set
          {
             Attribute attr = Feature.Attributes[ATTRIBUTE_FID_OW_PROP_PROJ];
             attr.Value = value;
          }
       }


       /// <summary>Value of the 'ID_NAME_TYPE' attribute in the database.</summary>
       [FeatureAttribute(ATTRIBUTE_ID_NAME_TYPE)]
              [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_ID_NAME_TYPE)]
       public Int64? NameTypeID
       {
          get
          {
             Attribute attr = Feature.Attributes[ATTRIBUTE_ID_NAME_TYPE];
             return attr.IsDBNull ? (Int64?)null : attr.ValueLong;
          }
          set
          {
             Attribute attr = Feature.Attributes[ATTRIBUTE_ID_NAME_TYPE];
             attr.Value = value;
          }
       }


       /// <summary>Value of the 'PROPERTY_NUMBER' attribute in the database.</summary>
       [FeatureAttribute(ATTRIBUTE_PROPERTY_NUMBER)]
              [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_PROPERTY_NUMBER)]
       public String PropertyNumber
       {
          get
          {
             Attribute attr = Feature.Attributes[ATTRIBUTE_PROPERTY_NUMBER];
             // DBNull maps to a null string, so an unset property number reads as null rather than
             // as an empty string.
             return attr.IsDBNull ? (String)null : attr.ValueString;
          }
          set
          {
             Attribute attr = Feature.Attributes[ATTRIBUTE_PROPERTY_NUMBER];
             attr.Value = value;
          }
       }


       /// <summary>Value of the 'STREETNAME_NUMBER' attribute in the database.</summary>
       [FeatureAttribute(ATTRIBUTE_STREETNAME_NUMBER)]
              [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_STREETNAME_NUMBER)]
       public String StreetnameNumber
       {
          get
          {
             Attribute attr = Feature.Attributes[ATTRIBUTE_STREETNAME_NUMBER];
             // DBNull maps to null here too, keeping "not set" distinct from an empty street name
             // number.
             return attr.IsDBNull ? (String)null : attr.ValueString;
          }
          set
          {
             Attribute attr = Feature.Attributes[ATTRIBUTE_STREETNAME_NUMBER];
             attr.Value = value;
          }
       }


       /// <summary>Value of the 'UFID' attribute in the database.</summary>
       [FeatureAttribute(ATTRIBUTE_UFID)]
              [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_UFID)]
       public Int64? Ufid
       {
          get
          {
             Attribute attr = Feature.Attributes[ATTRIBUTE_UFID];
             return attr.IsDBNull ? (Int64?)null : attr.ValueLong;
          }
          set
          {
             Attribute attr = Feature.Attributes[ATTRIBUTE_UFID];
             attr.Value = value;
          }
       }


       /// <summary>
       /// Get the 'LM_ND_NUMBER_DOMAIN' feature for the parent FID stored in the 'FID_IDENTND' attribute.
       /// </summary>
       [ParentRelation("LM_ND_NUMBER_DOMAIN","FID","FID_IDENTND")]
       public NdNumberDomain GetNdNumberDomain()
       {
          // Without a stored FID there is no parent to look up, so the query is skipped and null
          // is returned.
          if (!IdentndFID.HasValue)
          {
              return null;
          }

          // The FID is taken from the attribute on each call, so changing IdentndFID immediately
          // changes which number domain is returned.
          return Get<NdNumberDomain>( Connection, "LM_ND_NUMBER_DOMAIN", IdentndFID.Value );
       }

       /// <summary>
       /// Get the 'LM_LO_LOCATION' feature for the parent FID stored in the 'FID_LO_LOCATION' attribute.
       /// </summary>
       [ParentRelation("LM_LO_LOCATION","FID","FID_LO_LOCATION")]
       public LoLocation GetLoLocation()
       {
          // An unset location link returns null without querying the database.
          if (!LoLocationFID.HasValue)
          {
              return null;
          }

          return Get<LoLocation>( Connection, "LM_LO_LOCATION", LoLocationFID.Value );
       }

       /// <summary>
       /// Get the 'LM_OW_PROP_PROJ' feature for the parent FID stored in the 'FID_OW_PROP_PROJ' attribute.
       /// </summary>
       [ParentRelation("LM_OW_PROP_PROJ","FID","FID_OW_PROP_PROJ")]
       public OwPropProject GetOwPropProject()
       {
          // An unset project link returns null without querying the database.
          if (!OwPropProjectFID.HasValue)
          {
              return null;
          }

          return Get<OwPropProject>( Connection, "LM_OW_PROP_PROJ", OwPropProjectFID.Value );
       }
    #endregion

    #region protected methods

    /// <summary>
    /// Validate the feature class of a feature against this feature item.
    /// </summary>
    /// <param name="featureClass">Feature class to be validated.</param>
    /// <returns>
    /// true is if the class is considered valid, false if it is not.
    /// </returns>
    protected override bool IsValidFeatureClass( FeatureClass featureClass )
    {
        // A null class is reported as invalid instead of throwing, matching IsValidFeature.
        if (featureClass == null)
        {
            Log.Debug("argument is null");
            return false;
        }

        if (Log.IsDebugEnabled)
        {
            Log.DebugFormat("Validate FeatureClass {0}", featureClass.Name);
        }

        // Uses the same case-insensitive rule as IsValidFeature, so both checks accept exactly the
        // same class names.
        return String.Equals(
            FEATURE_CLASS_NAME,
            featureClass.Name,
            StringComparison.InvariantCultureIgnoreCase);
    }

    #endregion

    #region private fields

    /// <summary>
    /// One shared logger for the type; it is also used by the static IsValidFeature, so it must
    /// stay static.
    /// </summary>
    private static readonly log4net.ILog Log =
        log4net.LogManager.GetLogger(typeof (OwPropAddressProject));

    #endregion
}
}
