/*
 * Wraps a feature of class LM_LO_LOCALITY_NAME with nullable typed properties for its parent key
 * FID_LO_LOCALITY, its ID_LANGUAGE and its TEXT, SHORT_TEXT, INDEX_TEXT and UFID columns, each
 * read or written through Feature.Attributes on every call. It links in two directions. Upward,
 * the stored FID_LO_LOCALITY loads the owning LoLocality. Downward, this item's FID finds
 * LoLocalityNameLabel rows by their FID_PARENT column. Static factories create or load features
 * from a TBConnection, and validation accepts only a class named LM_LO_LOCALITY_NAME, ignoring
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
  /// class for FeatureClass LoLocalityName : Feature
  /// </summary>
  [FeatureItem("LM_LO_LOCALITY_NAME")]
  public class LoLocalityName : FeatureItem
  {
      #region constructors

      /// <summary>
      /// No state beyond the feature handed to the base; every property reads that feature on
      /// demand.
      /// </summary>
      public LoLocalityName(Feature feature) : base(feature)
      {
      }

      #endregion

      #region FeatureClass public consts

      /// <summary>
      /// feature class name
      /// </summary>
      public const string FEATURE_CLASS_NAME = "LM_LO_LOCALITY_NAME";
      
      #endregion FeatureClass public consts
      
      #region attribute constants
      
      /// <summary>
      /// attribute FID_LO_LOCALITY 
      /// </summary>
      public const string ATTRIBUTE_FID_LO_LOCALITY = "FID_LO_LOCALITY";
      
      /// <summary>
      /// attribute ID_LANGUAGE 
      /// </summary>
      public const string ATTRIBUTE_ID_LANGUAGE = "ID_LANGUAGE";
      
      /// <summary>
      /// attribute INDEX_TEXT 
      /// </summary>
      public const string ATTRIBUTE_INDEX_TEXT = "INDEX_TEXT";
      
      /// <summary>
      /// attribute SHORT_TEXT 
      /// </summary>
      public const string ATTRIBUTE_SHORT_TEXT = "SHORT_TEXT";
      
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
      /// LoLocalityFID
      /// </summary>
      [FeatureAttribute(ATTRIBUTE_FID_LO_LOCALITY)]
      [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_FID_LO_LOCALITY)]
      public long? LoLocalityFID
      {
          // The key to the owning locality. LoLocality.GetLoLocalityNames and
          // GetLoLocalityNamesCount filter on this column, so setting it moves the name to another
          // locality for those queries.
          get
          {
              var attribute = Feature.Attributes[ATTRIBUTE_FID_LO_LOCALITY];
              if (attribute.IsDBNull)
              {
                  return null;
              }
              return attribute.ValueLong;
          }
          // A null is passed to the attribute as is; no check here that the FID points to an
          // existing locality.
          set
          {
              var attribute = Feature.Attributes[ATTRIBUTE_FID_LO_LOCALITY];
              attribute.Value = value;
          }
      }
        
      /// <summary>
      /// LanguageID
      /// </summary>
      [FeatureAttribute(ATTRIBUTE_ID_LANGUAGE)]
      [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_ID_LANGUAGE)]
      public long? LanguageID
      {
          // A database null becomes null, so an unset language is distinct from any stored ID.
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
      /// IndexText
      /// </summary>
      [FeatureAttribute(ATTRIBUTE_INDEX_TEXT)]
      [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_INDEX_TEXT)]
      public string IndexText
      {
          // INDEX_TEXT is read as a string, and a database null maps to null.
          get
          {
              var attribute = Feature.Attributes[ATTRIBUTE_INDEX_TEXT];
              if (attribute.IsDBNull)
              {
                  return null;
              }
              return attribute.ValueString;
          }
          set
          {
              var attribute = Feature.Attributes[ATTRIBUTE_INDEX_TEXT];
              attribute.Value = value;
          }
      }
        
      /// <summary>
      /// ShortText
      /// </summary>
      [FeatureAttribute(ATTRIBUTE_SHORT_TEXT)]
      [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_SHORT_TEXT)]
      public string ShortText
      {
          get
          {
              var attribute = Feature.Attributes[ATTRIBUTE_SHORT_TEXT];
              if (attribute.IsDBNull)
              {
                  return null;
              }
              return attribute.ValueString;
          }
          // The value is handed to the attribute unchanged; this setter does no length check and
          // keeps no link to TEXT.
          set
          {
              var attribute = Feature.Attributes[ATTRIBUTE_SHORT_TEXT];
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
          // TEXT, SHORT_TEXT and INDEX_TEXT are separate columns; reading one never falls back to
          // another when it is null.
          get
          {
              var attribute = Feature.Attributes[ATTRIBUTE_TEXT];
              if (attribute.IsDBNull)
              {
                  return null;
              }
              return attribute.ValueString;
          }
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
      /// Get LM_LO_LOCALITY through Foreign Key FID_LO_LOCALITY
      /// </summary>
      [ParentRelation(LoLocality.FEATURE_CLASS_NAME, LoLocality.ATTRIBUTE_FID, ATTRIBUTE_FID_LO_LOCALITY)]
      public LoLocality GetLoLocality()
      {
          // Without a stored parent key the method returns null before any query on LM_LO_LOCALITY
          // is made.
          if (!LoLocalityFID.HasValue)
          {
              return null;
          }
          // The generic base helper loads the parent by the FID held in FID_LO_LOCALITY, read
          // again through the property.
          return Get<LoLocality>(Connection, LoLocality.FEATURE_CLASS_NAME, LoLocalityFID.Value);
      }
      
      /// <summary>
      /// Gets all LoLocalityNameLabel's through Foreign Key FID_PARENT
      /// </summary>
      [ChildRelation("LM_LO_LOCALITY_NAME_TBL", LoLocalityNameLabel.ATTRIBUTE_FID_PARENT, ATTRIBUTE_FID)]
      public FeatureItemCollection<LoLocalityNameLabel> GetLoLocalityNameLabels()
      {
          // The children are the rows whose FID_PARENT equals this name's FID. The attribute names
          // LM_LO_LOCALITY_NAME_TBL by a literal, while the query uses
          // LoLocalityNameLabel.FEATURE_CLASS_NAME, so the two must name the same class.
          var collection = Get<LoLocalityNameLabel, FeatureItemCollection<LoLocalityNameLabel>>(Connection, LoLocalityNameLabel.FEATURE_CLASS_NAME, LoLocalityNameLabel.ATTRIBUTE_FID_PARENT, FID);
          return collection;
      }
      #endregion object relations

      #region static methods

      /// <summary>
      /// Static logger for this type, shared by both validation methods.
      /// </summary>
      private static readonly ILog Log = LogManager.GetLogger(typeof(LoLocalityName));

      #region validation

      /// <summary>
      /// Validates if the feature class is of type <see cref="FeatureClass"/>.
      /// </summary>
      /// <returns>True - feature class is valid , otherwise false.</returns>
      protected override bool IsValidFeatureClass(FeatureClass featureClass)
      {
          // A null class gives false with a debug message rather than an exception.
          if (featureClass == null)
          {
              Log.Debug("argument is null");
              return false;
          }

          if (Log.IsDebugEnabled) Log.DebugFormat("Validate FeatureClass {0}", featureClass.Name);
          // Case-insensitive invariant match on the whole name, so lm_lo_locality_name passes
          // while LM_LO_LOCALITY or LM_LO_LOCALITY_NAME_TBL does not.
          return String.Equals(FEATURE_CLASS_NAME, featureClass.Name, StringComparison.InvariantCultureIgnoreCase);
      }

      /// <summary>
      /// Validates if <see cref="Feature"/> is a <see cref="Feature"/> of type <see cref="FeatureClass"/>.
      /// </summary>
      /// <param name="feature"></param>
      /// <returns>True - feature is valid , otherwise false.</returns>
      public static bool IsValidFeature(Feature feature)
      {
          // Static check for a raw feature; a null feature gives false.
          if (feature == null)
          {
              Log.Debug("argument is null");
              return false;
          }

          if (Log.IsDebugEnabled) Log.DebugFormat("Validate feature {0} fc: {1}", feature.FID, feature.FeatureClass);
          // The feature's FeatureClass is read without a check and must be set; the name test
          // matches IsValidFeatureClass.
          return String.Equals(FEATURE_CLASS_NAME, feature.FeatureClass.Name, StringComparison.InvariantCultureIgnoreCase);
      }
      #endregion

      #region factory methods

      /// <summary>
      /// Create a new <see cref="LoLocalityName"/>
      /// </summary>
      public static LoLocalityName CreateNew(TBConnection connection)
      {
          // A null connection throws ArgumentNullException, and a missing LM_LO_LOCALITY_NAME
          // class throws FeatureClassNotFoundException.
          if (connection == null) throw new ArgumentNullException("connection");
          
          var featureClass = connection.FeatureClasses[FEATURE_CLASS_NAME];
          if (featureClass == null)
          {
              throw new FeatureClassNotFoundException(FEATURE_CLASS_NAME);
          }

          // The class creates the feature, and the wrapper fills no attributes, including the
          // parent key; callers set LoLocalityFID afterwards.
          var feature = featureClass.CreateFeature();
          var item = new LoLocalityName(feature);
          return item;
      }

      /// <summary>
      /// Gets the <see cref="LoLocalityName"/> .
      /// </summary>
      public static LoLocalityName Get(TBConnection connection, long fid)
      {
          // The connection and the class lookup are used without checks and must be present; only
          // a missing feature turns into null.
          var featureClass = connection.FeatureClasses[FEATURE_CLASS_NAME];
          var feature = featureClass.GetFeature(fid);
          if (feature == null)
          {
              return null;
          }
          return new LoLocalityName(feature);
      }

      /// <summary>
      /// Gets the <see cref="LoLocalityName"/> list.
      /// </summary>
      public static FeatureItemCollection<LoLocalityName> Get(TBConnection connection, long[] fids)
      {
          // Fetching several FIDs is left to the generic base helper, keyed by this class name.
          return Get<LoLocalityName, FeatureItemCollection<LoLocalityName>>(connection, FEATURE_CLASS_NAME, fids);
      }
      #endregion factory methods
      #endregion
  }
}
