/*
 * Wraps a feature of class LM_LO_LOCALITY as a polygon item and gives typed, nullable access to
 * its CHANGING, FID_AD_MUTPERIMETER, FID_LO_LOCALITY_GROUP, ID_STATE and UFID columns. Each
 * property reads or writes the matching entry of Feature.Attributes on every call, so the wrapper
 * keeps no copy of any value and sees changes made through the feature directly. Relation methods
 * turn either a stored foreign key or this item's own FID into a lookup on another feature class,
 * then fetch the items or count them with a filter string. Static factories create or load
 * features from a TBConnection and wrap them. Validation accepts a class only when its name
 * matches LM_LO_LOCALITY, ignoring case.
 */
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.DataValidation;
using Autodesk.Map.IM.Modules.Common.API;
using log4net;
using System;

namespace BELDERIX.IM.CH.LandCH.API
{
  /// <summary>
  /// class for FeatureClass LoLocality : Feature
  /// </summary>
  [FeatureItem("LM_LO_LOCALITY")]
  public class LoLocality : PolygonFeatureItem
  {
      #region constructors

      /// <summary>
      /// This constructor adds no state of its own; the feature handed to the base is what every
      /// property and relation method below reads from.
      /// </summary>
      public LoLocality(Feature feature) : base(feature)
      {
      }

      #endregion

      #region FeatureClass public consts

      /// <summary>
      /// feature class name
      /// </summary>
      public const string FEATURE_CLASS_NAME = "LM_LO_LOCALITY";
      
      #endregion FeatureClass public consts
      
      #region attribute constants
      
      /// <summary>
      /// attribute CHANGING 
      /// </summary>
      public const string ATTRIBUTE_CHANGING = "CHANGING";
      
      /// <summary>
      /// attribute FID_AD_MUTPERIMETER 
      /// </summary>
      public const string ATTRIBUTE_FID_AD_MUTPERIMETER = "FID_AD_MUTPERIMETER";
      
      /// <summary>
      /// attribute FID_LO_LOCALITY_GROUP 
      /// </summary>
      public const string ATTRIBUTE_FID_LO_LOCALITY_GROUP = "FID_LO_LOCALITY_GROUP";
      
      /// <summary>
      /// attribute ID_STATE 
      /// </summary>
      public const string ATTRIBUTE_ID_STATE = "ID_STATE";
      
      /// <summary>
      /// attribute UFID 
      /// </summary>
      public const string ATTRIBUTE_UFID = "UFID";
      
      #endregion attribute constants
      
      #region attributes

      /// <summary>
      /// Changing
      /// </summary>
      [FeatureAttribute(ATTRIBUTE_CHANGING)]
      [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_CHANGING)]
      public double? Changing
      {
          // A database null becomes a C# null rather than a default, so callers can tell an unset
          // CHANGING from 0.0; the column is read as a double.
          get
          {
              var attribute = Feature.Attributes[ATTRIBUTE_CHANGING];
              if (attribute.IsDBNull)
              {
                  return null;
              }
              return attribute.ValueDouble;
          }
          // The nullable value is handed to the attribute unchanged; this setter does no range or
          // type check.
          set
          {
              var attribute = Feature.Attributes[ATTRIBUTE_CHANGING];
              attribute.Value = value;
          }
      }
        
      /// <summary>
      /// FID_AD_MUTPERIMETER
      /// </summary>
      [FeatureAttribute(ATTRIBUTE_FID_AD_MUTPERIMETER)]
      [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_FID_AD_MUTPERIMETER)]
      public long? AdMutperimeterFID
      {
          // Same null-to-null rule as Changing; GetAdMutperimeter uses this value as its lookup
          // key.
          get
          {
              var attribute = Feature.Attributes[ATTRIBUTE_FID_AD_MUTPERIMETER];
              if (attribute.IsDBNull)
              {
                  return null;
              }
              return attribute.ValueLong;
          }
          set
          {
              var attribute = Feature.Attributes[ATTRIBUTE_FID_AD_MUTPERIMETER];
              attribute.Value = value;
          }
      }
        
      /// <summary>
      /// FID_LO_LOCALITY_GROUP
      /// </summary>
      [FeatureAttribute(ATTRIBUTE_FID_LO_LOCALITY_GROUP)]
      [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_FID_LO_LOCALITY_GROUP)]
      public long? LoLocalityGroupFID
      {
          // LoLocalityGroup.GetLoLocalitys matches this column against a group's FID, so setting
          // it changes which group's queries return this locality.
          get
          {
              var attribute = Feature.Attributes[ATTRIBUTE_FID_LO_LOCALITY_GROUP];
              if (attribute.IsDBNull)
              {
                  return null;
              }
              return attribute.ValueLong;
          }
          set
          {
              var attribute = Feature.Attributes[ATTRIBUTE_FID_LO_LOCALITY_GROUP];
              attribute.Value = value;
          }
      }
        
      /// <summary>
      /// ID_STATE
      /// </summary>
      [FeatureAttribute(ATTRIBUTE_ID_STATE)]
      [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_ID_STATE)]
      public long? StateID
      {
          get
          {
              var attribute = Feature.Attributes[ATTRIBUTE_ID_STATE];
              if (attribute.IsDBNull)
              {
                  return null;
              }
              return attribute.ValueLong;
          }
          set
          {
              var attribute = Feature.Attributes[ATTRIBUTE_ID_STATE];
              attribute.Value = value;
          }
      }
        
      /// <summary>
      /// UFID
      /// </summary>
      [FeatureAttribute(ATTRIBUTE_UFID)]
      [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_UFID)]
      public long? UFID
      {
          get
          {
              var attribute = Feature.Attributes[ATTRIBUTE_UFID];
              if (attribute.IsDBNull)
              {
                  return null;
              }
              return attribute.ValueLong;
          }
          set
          {
              var attribute = Feature.Attributes[ATTRIBUTE_UFID];
              attribute.Value = value;
          }
      }
        
      #endregion attributes

      #region object relations

      /// <summary>
      /// Get LM_AD_MUTPERIMETER through Foreign Key FID_AD_MUTPERIMETER
      /// </summary>
      [ParentRelation(AdMutperimeter.FEATURE_CLASS_NAME, AdMutperimeter.ATTRIBUTE_FID, ATTRIBUTE_FID_AD_MUTPERIMETER)]
      public AdMutperimeter GetAdMutperimeter()
      {
          // With no stored key there is nothing to look up, so null is returned before any query
          // on LM_AD_MUTPERIMETER is made.
          if (!AdMutperimeterFID.HasValue)
          {
              return null;
          }
          // The key is read again through the property, which goes back to the feature attribute,
          // and the generic base helper loads the parent by that FID.
          return Get<AdMutperimeter>(Connection, AdMutperimeter.FEATURE_CLASS_NAME, AdMutperimeterFID.Value);
      }
      
      /// <summary>
      /// Gets all LoLocality's through Foreign Key FID_LO_LOCALITY_GROUP
      /// </summary>
      [ChildRelation(FEATURE_CLASS_NAME, ATTRIBUTE_FID, ATTRIBUTE_FID)]
      public FeatureItemCollection<LoLocality> GetLoLocalitys()
      {
          // Selects LM_LO_LOCALITY rows whose FID_LO_LOCALITY_GROUP equals this item's own FID, so
          // the same class acts as both parent and child here.
          var collection = Get<LoLocality, FeatureItemCollection<LoLocality>>(Connection, FEATURE_CLASS_NAME, ATTRIBUTE_FID_LO_LOCALITY_GROUP, FID);
          return collection;
      }
      /// <summary>
      /// Gets the count of LoLocality's through Foreign Key FID_LO_LOCALITY_GROUP
      /// </summary>
      public long GetLoLocalitysCount()
      {
          // Counts with a filter string instead of loading items: for FID 42 the filter is
          // "FID_LO_LOCALITY_GROUP" = 42, with the column name quoted and the number inserted as
          // is. It uses the same column and FID as GetLoLocalitys, so the count covers the same
          // rows.
          return Connection.FeatureClasses[FEATURE_CLASS_NAME].GetFeatureCount(string.Format("\"{0}\" = {1}", ATTRIBUTE_FID_LO_LOCALITY_GROUP, FID));
      }
      
      /// <summary>
      /// Gets all LoLocalityName's through Foreign Key FID_LO_LOCALITY
      /// </summary>
      [ChildRelation("LM_LO_LOCALITY_NAME", ATTRIBUTE_FID, ATTRIBUTE_FID)]
      public FeatureItemCollection<LoLocalityName> GetLoLocalityNames()
      {
          // The children are LM_LO_LOCALITY_NAME rows whose FID_LO_LOCALITY holds this locality's
          // FID; LoLocalityName.GetLoLocality follows the same key back to this item.
          var collection = Get<LoLocalityName, FeatureItemCollection<LoLocalityName>>(Connection, LoLocalityName.FEATURE_CLASS_NAME, LoLocalityName.ATTRIBUTE_FID_LO_LOCALITY, FID);
          return collection;
      }
      /// <summary>
      /// Gets the count of LoLocalityName's through Foreign Key FID_LO_LOCALITY
      /// </summary>
      public long GetLoLocalityNamesCount()
      {
          // Here the class is looked up by a literal name, while GetLoLocalityNames uses
          // LoLocalityName.FEATURE_CLASS_NAME. Both are LM_LO_LOCALITY_NAME, and they must stay
          // equal for the count to match the collection.
          return Connection.FeatureClasses["LM_LO_LOCALITY_NAME"].GetFeatureCount(string.Format("\"{0}\" = {1}", LoLocalityName.ATTRIBUTE_FID_LO_LOCALITY, FID));
      }
      
      /// <summary>
      /// Gets all LoNpa6's through Foreign Key FID_LO_LOCALITY
      /// </summary>
      [ChildRelation("LM_LO_NPA6", ATTRIBUTE_FID, ATTRIBUTE_FID)]
      public FeatureItemCollection<LoNpa6> GetLoNpa6s()
      {
          // LoNpa6 children are found through their FID_LO_LOCALITY column holding this locality's
          // FID.
          var collection = Get<LoNpa6, FeatureItemCollection<LoNpa6>>(Connection, LoNpa6.FEATURE_CLASS_NAME, LoNpa6.ATTRIBUTE_FID_LO_LOCALITY, FID);
          return collection;
      }
      /// <summary>
      /// Gets the count of LoNpa6's through Foreign Key FID_LO_LOCALITY
      /// </summary>
      public long GetLoNpa6sCount()
      {
          // The count names the class by the literal LM_LO_NPA6, while the collection uses
          // LoNpa6.FEATURE_CLASS_NAME. The two must name the same class for the count and the
          // collection to agree.
          return Connection.FeatureClasses["LM_LO_NPA6"].GetFeatureCount(string.Format("\"{0}\" = {1}", LoNpa6.ATTRIBUTE_FID_LO_LOCALITY, FID));
      }
      #endregion object relations

      #region static methods

      /// <summary>
      /// One static logger for the type, shared by the instance override and the static validator.
      /// </summary>
      private static readonly ILog Log = LogManager.GetLogger(typeof(LoLocality));

      #region validation

      /// <summary>
      /// Validates if the feature class is of type <see cref="FeatureClass"/>.
      /// </summary>
      /// <returns>True - feature class is valid , otherwise false.</returns>
      protected override bool IsValidFeatureClass(FeatureClass featureClass)
      {
          // A null class is refused with a debug message and false, not with an exception.
          if (featureClass == null)
          {
              Log.Debug("argument is null");
              return false;
          }

          // The IsDebugEnabled guard skips building the formatted message when debug logging is
          // off.
          if (Log.IsDebugEnabled) Log.DebugFormat("Validate FeatureClass {0}", featureClass.Name);
          // The comparison ignores case under the invariant culture, so a class reported as
          // lm_lo_locality passes and any other name is refused.
          return String.Equals(FEATURE_CLASS_NAME, featureClass.Name, StringComparison.InvariantCultureIgnoreCase);
      }

      /// <summary>
      /// Validates if <see cref="Feature"/> is a <see cref="Feature"/> of type <see cref="FeatureClass"/>.
      /// </summary>
      /// <param name="feature"></param>
      /// <returns>True - feature is valid , otherwise false.</returns>
      public static bool IsValidFeature(Feature feature)
      {
          // Static counterpart for a raw feature, usable before any wrapper exists; a null feature
          // gives false rather than an exception.
          if (feature == null)
          {
              Log.Debug("argument is null");
              return false;
          }

          if (Log.IsDebugEnabled) Log.DebugFormat("Validate feature {0} fc: {1}", feature.FID, feature.FeatureClass);
          // The feature's FeatureClass is read without a check, so the feature must carry a class.
          // The name test is the same case-insensitive match as in IsValidFeatureClass.
          return String.Equals(FEATURE_CLASS_NAME, feature.FeatureClass.Name, StringComparison.InvariantCultureIgnoreCase);
      }
      #endregion

      #region factory methods

      /// <summary>
      /// Create a new <see cref="LoLocality"/>
      /// </summary>
      public static LoLocality CreateNew(TBConnection connection)
      {
          // A null connection throws ArgumentNullException, and a connection with no
          // LM_LO_LOCALITY class throws FeatureClassNotFoundException, so a wrapper is returned
          // only around a feature created in that class.
          if (connection == null) throw new ArgumentNullException("connection");
          
          var featureClass = connection.FeatureClasses[FEATURE_CLASS_NAME];
          if (featureClass == null)
          {
              throw new FeatureClassNotFoundException(FEATURE_CLASS_NAME);
          }

          // The feature comes from the class itself; the wrapper sets no attribute values, and
          // callers fill the properties afterwards.
          var feature = featureClass.CreateFeature();
          var item = new LoLocality(feature);
          return item;
      }

      /// <summary>
      /// Gets the <see cref="LoLocality"/> .
      /// </summary>
      public static LoLocality Get(TBConnection connection, long fid)
      {
          // Unlike CreateNew, the connection and the class lookup are used without checks, so both
          // must be present here; only a missing feature is turned into a null result.
          var featureClass = connection.FeatureClasses[FEATURE_CLASS_NAME];
          var feature = featureClass.GetFeature(fid);
          if (feature == null)
          {
              return null;
          }
          return new LoLocality(feature);
      }

      /// <summary>
      /// Gets the <see cref="LoLocality"/> list.
      /// </summary>
      public static FeatureItemCollection<LoLocality> Get(TBConnection connection, long[] fids)
      {
          // Loading several FIDs is left to the generic base helper, keyed by this class name.
          return Get<LoLocality, FeatureItemCollection<LoLocality>>(connection, FEATURE_CLASS_NAME, fids);
      }
      #endregion factory methods
      #endregion
  }
}
