/*
 * Wraps a feature of class LM_LO_LOCALITY_GROUP, a non-polygon item, with nullable typed
 * properties for ID_LANGUAGE, IS_EMPTY, TEXT and UFID. Each property reads or writes
 * Feature.Attributes on every call. Its one relation points downward: it finds or counts
 * LM_LO_LOCALITY features whose FID_LO_LOCALITY_GROUP column holds this group's FID, the column
 * that LoLocality exposes as LoLocalityGroupFID. Static factories create or load features from a
 * TBConnection. Validation accepts only a class whose name matches LM_LO_LOCALITY_GROUP, ignoring
 * case.
 */
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.DataValidation;
using Autodesk.Map.IM.Modules.Common.API;
using log4net;
using System;

namespace BELDERIX.IM.CH.LandCH.API
{
  /// <summary>
  /// class for FeatureClass LoLocalityGroup : Feature
  /// </summary>
  [FeatureItem("LM_LO_LOCALITY_GROUP")]
  public class LoLocalityGroup : FeatureItem
  {
      #region constructors

      /// <summary>
      /// This constructor adds no state; all properties and queries go through the feature given to
      /// the base.
      /// </summary>
      public LoLocalityGroup(Feature feature) : base(feature)
      {
      }

      #endregion

      #region FeatureClass public consts

      /// <summary>
      /// feature class name
      /// </summary>
      public const string FEATURE_CLASS_NAME = "LM_LO_LOCALITY_GROUP";
      
      #endregion FeatureClass public consts
      
      #region attribute constants
      
      /// <summary>
      /// attribute ID_LANGUAGE 
      /// </summary>
      public const string ATTRIBUTE_ID_LANGUAGE = "ID_LANGUAGE";
      
      /// <summary>
      /// attribute IS_EMPTY 
      /// </summary>
      public const string ATTRIBUTE_IS_EMPTY = "IS_EMPTY";
      
      /// <summary>
      /// attribute TEXT 
      /// </summary>
      public const string ATTRIBUTE_TEXT = "TEXT";
      
      /// <summary>
      /// attribute UFID 
      /// </summary>
      public const string ATTRIBUTE_UFID = "UFID";
      
      #endregion attribute constants
      
      #region attributes

      /// <summary>
      /// LanguageID
      /// </summary>
      [FeatureAttribute(ATTRIBUTE_ID_LANGUAGE)]
      [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_ID_LANGUAGE)]
      public long? LanguageID
      {
          // A database null comes back as null, so an unset language can be told apart from any
          // stored ID.
          get
          {
              var attribute = Feature.Attributes[ATTRIBUTE_ID_LANGUAGE];
              if (attribute.IsDBNull)
              {
                  return null;
              }
              return attribute.ValueLong;
          }
          set
          {
              var attribute = Feature.Attributes[ATTRIBUTE_ID_LANGUAGE];
              attribute.Value = value;
          }
      }
        
      /// <summary>
      /// IsEmpty
      /// </summary>
      [FeatureAttribute(ATTRIBUTE_IS_EMPTY)]
      [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_IS_EMPTY)]
      public double? IsEmpty
      {
          // IS_EMPTY is read as a double, not a bool. A database null gives null, and any stored
          // number is returned as is.
          get
          {
              var attribute = Feature.Attributes[ATTRIBUTE_IS_EMPTY];
              if (attribute.IsDBNull)
              {
                  return null;
              }
              return attribute.ValueDouble;
          }
          set
          {
              var attribute = Feature.Attributes[ATTRIBUTE_IS_EMPTY];
              attribute.Value = value;
          }
      }
        
      /// <summary>
      /// Text
      /// </summary>
      [FeatureAttribute(ATTRIBUTE_TEXT)]
      [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_TEXT)]
      public string Text
      {
          get
          {
              // The TEXT column is read as a string, and a database null maps to null.
              var attribute = Feature.Attributes[ATTRIBUTE_TEXT];
              if (attribute.IsDBNull)
              {
                  return null;
              }
              return attribute.ValueString;
          }
          // The value is passed to the attribute unchanged; this setter does no length or content
          // check.
          set
          {
              var attribute = Feature.Attributes[ATTRIBUTE_TEXT];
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
      /// Gets all LoLocality's through Foreign Key FID_LO_LOCALITY_GROUP
      /// </summary>
      [ChildRelation("LM_LO_LOCALITY", LoLocality.ATTRIBUTE_FID_LO_LOCALITY_GROUP, ATTRIBUTE_FID)]
      public FeatureItemCollection<LoLocality> GetLoLocalitys()
      {
          // Takes the class name and key column from LoLocality's constants, so renaming them
          // there also changes this query. The children are rows whose FID_LO_LOCALITY_GROUP
          // equals this group's FID.
          var collection = Get<LoLocality, FeatureItemCollection<LoLocality>>(Connection, LoLocality.FEATURE_CLASS_NAME, LoLocality.ATTRIBUTE_FID_LO_LOCALITY_GROUP, FID);
          return collection;
      }
      /// <summary>
      /// Gets the count of LoLocality's through Foreign Key FID_LO_LOCALITY_GROUP
      /// </summary>
      public long GetLoLocalitysCount()
      {
          // The literal LM_LO_LOCALITY must stay equal to LoLocality.FEATURE_CLASS_NAME for the
          // count to match GetLoLocalitys. For group FID 7 the filter reads
          // "FID_LO_LOCALITY_GROUP" = 7.
          return Connection.FeatureClasses["LM_LO_LOCALITY"].GetFeatureCount(string.Format("\"{0}\" = {1}", LoLocality.ATTRIBUTE_FID_LO_LOCALITY_GROUP, FID));
      }
      #endregion object relations

      #region static methods

      /// <summary>
      /// Static logger for this type, used by both validation methods.
      /// </summary>
      private static readonly ILog Log = LogManager.GetLogger(typeof(LoLocalityGroup));

      #region validation

      /// <summary>
      /// Validates if the feature class is of type <see cref="FeatureClass"/>.
      /// </summary>
      /// <returns>True - feature class is valid , otherwise false.</returns>
      protected override bool IsValidFeatureClass(FeatureClass featureClass)
      {
          // A null class gives false with a debug message, not an exception.
          if (featureClass == null)
          {
              Log.Debug("argument is null");
              return false;
          }

          if (Log.IsDebugEnabled) Log.DebugFormat("Validate FeatureClass {0}", featureClass.Name);
          // Case-insensitive invariant comparison, so lm_lo_locality_group is accepted.
          // LM_LO_LOCALITY is refused, because the full name must match, not just its start.
          return String.Equals(FEATURE_CLASS_NAME, featureClass.Name, StringComparison.InvariantCultureIgnoreCase);
      }

      /// <summary>
      /// Validates if <see cref="Feature"/> is a <see cref="Feature"/> of type <see cref="FeatureClass"/>.
      /// </summary>
      /// <param name="feature"></param>
      /// <returns>True - feature is valid , otherwise false.</returns>
      public static bool IsValidFeature(Feature feature)
      {
          // A null feature gives false; otherwise the feature's FeatureClass is read without a
          // check, so it must be set.
          if (feature == null)
          {
              Log.Debug("argument is null");
              return false;
          }

          if (Log.IsDebugEnabled) Log.DebugFormat("Validate feature {0} fc: {1}", feature.FID, feature.FeatureClass);
          return String.Equals(FEATURE_CLASS_NAME, feature.FeatureClass.Name, StringComparison.InvariantCultureIgnoreCase);
      }
      #endregion

      #region factory methods

      /// <summary>
      /// Create a new <see cref="LoLocalityGroup"/>
      /// </summary>
      public static LoLocalityGroup CreateNew(TBConnection connection)
      {
          // Throws ArgumentNullException for a null connection and FeatureClassNotFoundException
          // when the connection has no LM_LO_LOCALITY_GROUP class.
          if (connection == null) throw new ArgumentNullException("connection");
          
          var featureClass = connection.FeatureClasses[FEATURE_CLASS_NAME];
          if (featureClass == null)
          {
              throw new FeatureClassNotFoundException(FEATURE_CLASS_NAME);
          }

          // The new feature comes from the class, and the wrapper sets none of its attributes.
          var feature = featureClass.CreateFeature();
          var item = new LoLocalityGroup(feature);
          return item;
      }

      /// <summary>
      /// Gets the <see cref="LoLocalityGroup"/> .
      /// </summary>
      public static LoLocalityGroup Get(TBConnection connection, long fid)
      {
          // The connection and the class lookup are used directly and must be present; only a
          // feature missing from the class becomes null.
          var featureClass = connection.FeatureClasses[FEATURE_CLASS_NAME];
          var feature = featureClass.GetFeature(fid);
          if (feature == null)
          {
              return null;
          }
          return new LoLocalityGroup(feature);
      }

      /// <summary>
      /// Gets the <see cref="LoLocalityGroup"/> list.
      /// </summary>
      public static FeatureItemCollection<LoLocalityGroup> Get(TBConnection connection, long[] fids)
      {
          // Fetching several FIDs is left to the generic base helper.
          return Get<LoLocalityGroup, FeatureItemCollection<LoLocalityGroup>>(connection, FEATURE_CLASS_NAME, fids);
      }
      #endregion factory methods
      #endregion
  }
}
