/*
 * Typed wrappers over two feature classes reached through a TBConnection: property project rows
 * (LM_OW_PROP_PROJ) and their label rows (LM_OW_PROP_PROJ_TBL). Each property reads or writes one
 * named attribute on the wrapped Feature and turns a database null into a C# null. Relation
 * methods query child feature classes for rows whose link column holds this row's FID, or load a
 * parent row through a foreign key FID stored on this row. Static factories create or fetch
 * features from the connection's feature class named by FEATURE_CLASS_NAME. Validation compares a
 * feature class name against that constant without regard to case. Label rows point back to their
 * project through FID_PARENT, and label lines point to their label the same way.
 */
namespace BELDERIX.IM.CH.LandCH.API
{
    using System;
    using Autodesk.Map.IM.Data;
    using Autodesk.Map.IM.Data.DataValidation;
    using Autodesk.Map.IM.Modules.Common.API;
    using log4net;
    
    
    /// <summary>
    /// Binds this wrapper to the LM_OW_PROP_PROJ feature class by name; it must stay equal to
    /// FEATURE_CLASS_NAME, which CreateNew, Get and both validation methods use.
    /// </summary>
    [FeatureItemAttribute("LM_OW_PROP_PROJ")]
    public class OwPropProject : FeatureItem
    {
        
        /// <summary>
        /// Validation compares with InvariantCultureIgnoreCase, so a class named "lm_ow_prop_proj"
        /// also passes, while lookups in CreateNew and Get index the connection with this exact
        /// string.
        /// </summary>
        public const string FEATURE_CLASS_NAME = "LM_OW_PROP_PROJ";
        
        /// <summary>
        /// Column name constants are the keys the properties pass to Feature.Attributes; each must
        /// match the column name in the feature class exactly as the attributes collection expects
        /// it.
        /// </summary>
        public const string ATTRIBUTE_AREA_TOTAL = "AREA_TOTAL";
        
        public const string ATTRIBUTE_EGRIS_EGRID = "EGRIS_EGRID";
        
        public const string ATTRIBUTE_FID_AD_MUTPERIMETER = "FID_AD_MUTPERIMETER";
        
        public const string ATTRIBUTE_FID_IDENTND = "FID_IDENTND";
        
        public const string ATTRIBUTE_ID_COMPLETENESS = "ID_COMPLETENESS";
        
        public const string ATTRIBUTE_ID_QUALITY = "ID_QUALITY";
        
        public const string ATTRIBUTE_ID_TYPE = "ID_TYPE";
        
        public const string ATTRIBUTE_ID_VALIDITY = "ID_VALIDITY";
        
        public const string ATTRIBUTE_LEGALLY_VALID = "LEGALLY_VALID";
        
        public const string ATTRIBUTE_ORIGIN = "ORIGIN";
        
        public const string ATTRIBUTE_PROPERTY_INDEX = "PROPERTY_INDEX";
        
        public const string ATTRIBUTE_PROPERTY_NUMBER = "PROPERTY_NUMBER";
        
        public const string ATTRIBUTE_UFID = "UFID";
        
        /// <summary>
        /// The base class receives the feature as given; the IsValidFeatureClass override below
        /// supplies this type's class check, and IsValidFeature lets callers test a raw feature
        /// before wrapping it.
        /// </summary>
        public OwPropProject(Autodesk.Map.IM.Data.Feature feature) : 
                base(feature)
        {
        }
        
        [FeatureAttributeAttribute("AREA_TOTAL")]
        [AttributeValidationRuleAttribute("LM_OW_PROP_PROJ", "AREA_TOTAL")]
        public System.Nullable<double> AreaTotal
        {
            // Checks IsDBNull before reading ValueDouble, so an empty AREA_TOTAL comes back as
            // null; a stored 12.5 comes back as 12.5.
            get
            {
                Autodesk.Map.IM.Data.Attribute attr = this.Feature.Attributes[ATTRIBUTE_AREA_TOTAL];
                if (attr.IsDBNull)
                {
                    return null;
                }
                return new System.Nullable<double>(attr.ValueDouble);
            }
            set
            {
                Autodesk.Map.IM.Data.Attribute attr = this.Feature.Attributes[ATTRIBUTE_AREA_TOTAL];
                // A null Nullable<double> boxes to a null reference, so AreaTotal = null hands
                // null to attr.Value; how that null is stored is left to the attribute.
                attr.Value = value;
            }
        }
        
        [FeatureAttributeAttribute("EGRIS_EGRID")]
        [AttributeValidationRuleAttribute("LM_OW_PROP_PROJ", "EGRIS_EGRID")]
        public string EgrisEgrid
        {
            // Returns null for a database null, otherwise the text from ValueString.
            get
            {
                Autodesk.Map.IM.Data.Attribute attr = this.Feature.Attributes[ATTRIBUTE_EGRIS_EGRID];
                if (attr.IsDBNull)
                {
                    return null;
                }
                return attr.ValueString;
            }
            set
            {
                Autodesk.Map.IM.Data.Attribute attr = this.Feature.Attributes[ATTRIBUTE_EGRIS_EGRID];
                attr.Value = value;
            }
        }
        
        /// <summary>
        /// Holds the FID of the LM_AD_MUTPERIMETER parent row that GetAdMutperimeter loads; when it
        /// is null that method returns null without querying.
        /// </summary>
        [FeatureAttributeAttribute("FID_AD_MUTPERIMETER")]
        [AttributeValidationRuleAttribute("LM_OW_PROP_PROJ", "FID_AD_MUTPERIMETER")]
        public System.Nullable<long> AdMutperimeterFID
        {
            get
            {
                Autodesk.Map.IM.Data.Attribute attr = this.Feature.Attributes[ATTRIBUTE_FID_AD_MUTPERIMETER];
                if (attr.IsDBNull)
                {
                    return null;
                }
                // The value is read through ValueLong, so the stored key comes back as a long.
                return new System.Nullable<long>(attr.ValueLong);
            }
            set
            {
                Autodesk.Map.IM.Data.Attribute attr = this.Feature.Attributes[ATTRIBUTE_FID_AD_MUTPERIMETER];
                attr.Value = value;
            }
        }
        
        /// <summary>
        /// Holds the FID of the LM_ND_NUMBER_DOMAIN parent row that GetNdNumberDomain loads; when
        /// it is null that method returns null.
        /// </summary>
        [FeatureAttributeAttribute("FID_IDENTND")]
        [AttributeValidationRuleAttribute("LM_OW_PROP_PROJ", "FID_IDENTND")]
        public System.Nullable<long> IdentndFID
        {
            get
            {
                Autodesk.Map.IM.Data.Attribute attr = this.Feature.Attributes[ATTRIBUTE_FID_IDENTND];
                if (attr.IsDBNull)
                {
                    return null;
                }
                return new System.Nullable<long>(attr.ValueLong);
            }
            set
            {
                Autodesk.Map.IM.Data.Attribute attr = this.Feature.Attributes[ATTRIBUTE_FID_IDENTND];
                attr.Value = value;
            }
        }
        
        /// <summary>
        /// Each ID_ column uses the same getter and setter pattern: a database null maps to null,
        /// and anything else is read through ValueLong.
        /// </summary>
        [FeatureAttributeAttribute("ID_COMPLETENESS")]
        [AttributeValidationRuleAttribute("LM_OW_PROP_PROJ", "ID_COMPLETENESS")]
        public System.Nullable<long> CompletenessID
        {
            get
            {
                Autodesk.Map.IM.Data.Attribute attr = this.Feature.Attributes[ATTRIBUTE_ID_COMPLETENESS];
                if (attr.IsDBNull)
                {
                    return null;
                }
                return new System.Nullable<long>(attr.ValueLong);
            }
            set
            {
                Autodesk.Map.IM.Data.Attribute attr = this.Feature.Attributes[ATTRIBUTE_ID_COMPLETENESS];
                attr.Value = value;
            }
        }
        
        [FeatureAttributeAttribute("ID_QUALITY")]
        [AttributeValidationRuleAttribute("LM_OW_PROP_PROJ", "ID_QUALITY")]
        public System.Nullable<long> QualityID
        {
            get
            {
                Autodesk.Map.IM.Data.Attribute attr = this.Feature.Attributes[ATTRIBUTE_ID_QUALITY];
                if (attr.IsDBNull)
                {
                    return null;
                }
                return new System.Nullable<long>(attr.ValueLong);
            }
            set
            {
                Autodesk.Map.IM.Data.Attribute attr = this.Feature.Attributes[ATTRIBUTE_ID_QUALITY];
                attr.Value = value;
            }
        }
        
        [FeatureAttributeAttribute("ID_TYPE")]
        [AttributeValidationRuleAttribute("LM_OW_PROP_PROJ", "ID_TYPE")]
        public System.Nullable<long> TypeID
        {
            get
            {
                Autodesk.Map.IM.Data.Attribute attr = this.Feature.Attributes[ATTRIBUTE_ID_TYPE];
                if (attr.IsDBNull)
                {
                    return null;
                }
                return new System.Nullable<long>(attr.ValueLong);
            }
            set
            {
                Autodesk.Map.IM.Data.Attribute attr = this.Feature.Attributes[ATTRIBUTE_ID_TYPE];
                attr.Value = value;
            }
        }
        
        [FeatureAttributeAttribute("ID_VALIDITY")]
        [AttributeValidationRuleAttribute("LM_OW_PROP_PROJ", "ID_VALIDITY")]
        public System.Nullable<long> ValidityID
        {
            get
            {
                Autodesk.Map.IM.Data.Attribute attr = this.Feature.Attributes[ATTRIBUTE_ID_VALIDITY];
                if (attr.IsDBNull)
                {
                    return null;
                }
                return new System.Nullable<long>(attr.ValueLong);
            }
            set
            {
                Autodesk.Map.IM.Data.Attribute attr = this.Feature.Attributes[ATTRIBUTE_ID_VALIDITY];
                attr.Value = value;
            }
        }
        
        /// <summary>
        /// LEGALLY_VALID is exposed as a nullable double, not a bool, so callers get its numeric
        /// value and must compare numbers.
        /// </summary>
        [FeatureAttributeAttribute("LEGALLY_VALID")]
        [AttributeValidationRuleAttribute("LM_OW_PROP_PROJ", "LEGALLY_VALID")]
        public System.Nullable<double> LegallyValid
        {
            get
            {
                Autodesk.Map.IM.Data.Attribute attr = this.Feature.Attributes[ATTRIBUTE_LEGALLY_VALID];
                if (attr.IsDBNull)
                {
                    return null;
                }
                return new System.Nullable<double>(attr.ValueDouble);
            }
            set
            {
                Autodesk.Map.IM.Data.Attribute attr = this.Feature.Attributes[ATTRIBUTE_LEGALLY_VALID];
                attr.Value = value;
            }
        }
        
        [FeatureAttributeAttribute("ORIGIN")]
        [AttributeValidationRuleAttribute("LM_OW_PROP_PROJ", "ORIGIN")]
        public string Origin
        {
            get
            {
                Autodesk.Map.IM.Data.Attribute attr = this.Feature.Attributes[ATTRIBUTE_ORIGIN];
                if (attr.IsDBNull)
                {
                    return null;
                }
                return attr.ValueString;
            }
            set
            {
                Autodesk.Map.IM.Data.Attribute attr = this.Feature.Attributes[ATTRIBUTE_ORIGIN];
                attr.Value = value;
            }
        }
        
        [FeatureAttributeAttribute("PROPERTY_INDEX")]
        [AttributeValidationRuleAttribute("LM_OW_PROP_PROJ", "PROPERTY_INDEX")]
        public string PropertyIndex
        {
            get
            {
                Autodesk.Map.IM.Data.Attribute attr = this.Feature.Attributes[ATTRIBUTE_PROPERTY_INDEX];
                if (attr.IsDBNull)
                {
                    return null;
                }
                return attr.ValueString;
            }
            set
            {
                Autodesk.Map.IM.Data.Attribute attr = this.Feature.Attributes[ATTRIBUTE_PROPERTY_INDEX];
                attr.Value = value;
            }
        }
        
        [FeatureAttributeAttribute("PROPERTY_NUMBER")]
        [AttributeValidationRuleAttribute("LM_OW_PROP_PROJ", "PROPERTY_NUMBER")]
        public string PropertyNumber
        {
            get
            {
                Autodesk.Map.IM.Data.Attribute attr = this.Feature.Attributes[ATTRIBUTE_PROPERTY_NUMBER];
                if (attr.IsDBNull)
                {
                    return null;
                }
                return attr.ValueString;
            }
            set
            {
                Autodesk.Map.IM.Data.Attribute attr = this.Feature.Attributes[ATTRIBUTE_PROPERTY_NUMBER];
                attr.Value = value;
            }
        }
        
        /// <summary>
        /// UFID is separate from FID: the relation methods below link rows through this row's FID,
        /// not through UFID.
        /// </summary>
        [FeatureAttributeAttribute("UFID")]
        [AttributeValidationRuleAttribute("LM_OW_PROP_PROJ", "UFID")]
        public System.Nullable<long> UFID
        {
            get
            {
                Autodesk.Map.IM.Data.Attribute attr = this.Feature.Attributes[ATTRIBUTE_UFID];
                if (attr.IsDBNull)
                {
                    return null;
                }
                return new System.Nullable<long>(attr.ValueLong);
            }
            set
            {
                Autodesk.Map.IM.Data.Attribute attr = this.Feature.Attributes[ATTRIBUTE_UFID];
                attr.Value = value;
            }
        }
        
        /// <summary>
        /// Returns the related LM_OW_DPR_PROJ rows
        /// </summary>
        [ChildRelationAttribute("LM_OW_DPR_PROJ", "FID", "FID", RelationType.Strong)]
        public FeatureItemCollection<OwDprProject> GetOwDprProjects()
        {
            // Selects LM_OW_DPR_PROJ rows whose FID_OW_PROP_PROJ column equals this row's FID, so
            // it needs a row that already has an FID.
            FeatureItemCollection<OwDprProject> retVal = FeatureItem.Get<OwDprProject, FeatureItemCollection<OwDprProject>>(this.Connection, "LM_OW_DPR_PROJ", "FID_OW_PROP_PROJ", this.FID);
            return retVal;
        }
        
        /// <summary>
        /// Gets the number of related LM_OW_DPR_PROJ rows
        /// </summary>
        public long GetOwDprProjectsCount()
        {
            // Counts without loading the rows; for FID 42 the filter reads "FID_OW_PROP_PROJ" =
            // 42, with the column name in double quotes and the FID inserted as a bare number.
            return this.Connection.FeatureClasses["LM_OW_DPR_PROJ"].GetFeatureCount(string.Format("\"{0}\" = {1}", "FID_OW_PROP_PROJ", this.FID));
        }
        
        /// <summary>
        /// Returns the related LM_OW_MINE_PROJ rows
        /// </summary>
        [ChildRelationAttribute("LM_OW_MINE_PROJ", "FID", "FID", RelationType.Strong)]
        public FeatureItemCollection<OwMineProject> GetOwMineProjects()
        {
            // Same link as the DPR children: LM_OW_MINE_PROJ rows whose FID_OW_PROP_PROJ equals
            // this FID.
            FeatureItemCollection<OwMineProject> retVal = FeatureItem.Get<OwMineProject, FeatureItemCollection<OwMineProject>>(this.Connection, "LM_OW_MINE_PROJ", "FID_OW_PROP_PROJ", this.FID);
            return retVal;
        }
        
        /// <summary>
        /// Gets the number of related LM_OW_MINE_PROJ rows
        /// </summary>
        public long GetOwMineProjectsCount()
        {
            // Filter is built the same way as in GetOwDprProjectsCount, only against
            // LM_OW_MINE_PROJ.
            return this.Connection.FeatureClasses["LM_OW_MINE_PROJ"].GetFeatureCount(string.Format("\"{0}\" = {1}", "FID_OW_PROP_PROJ", this.FID));
        }
        
        /// <summary>
        /// Returns the related LM_OW_PROP_ADDRESS_PROJ rows
        /// </summary>
        [ChildRelationAttribute("LM_OW_PROP_ADDRESS_PROJ", "FID", "FID", RelationType.Strong)]
        public FeatureItemCollection<OwPropAddressProject> GetOwPropAddressProjects()
        {
            // Address child rows are also selected through FID_OW_PROP_PROJ equal to this row's
            // FID.
            FeatureItemCollection<OwPropAddressProject> retVal = FeatureItem.Get<OwPropAddressProject, FeatureItemCollection<OwPropAddressProject>>(this.Connection, "LM_OW_PROP_ADDRESS_PROJ", "FID_OW_PROP_PROJ", this.FID);
            return retVal;
        }
        
        /// <summary>
        /// Gets the number of related LM_OW_PROP_ADDRESS_PROJ rows
        /// </summary>
        public long GetOwPropAddressProjectsCount()
        {
            // Counts LM_OW_PROP_ADDRESS_PROJ rows with the same quoted-column filter, so it
            // matches what GetOwPropAddressProjects would return.
            return this.Connection.FeatureClasses["LM_OW_PROP_ADDRESS_PROJ"].GetFeatureCount(string.Format("\"{0}\" = {1}", "FID_OW_PROP_PROJ", this.FID));
        }
        
        /// <summary>
        /// Returns the related LM_AD_MUTPERIMETER row or <c>null</c> if not found
        /// </summary>
        [ParentRelationAttribute("LM_AD_MUTPERIMETER", "FID", "FID_AD_MUTPERIMETER")]
        public AdMutperimeter GetAdMutperimeter()
        {
            // A null foreign key returns null before the connection is touched. Otherwise the row
            // is loaded by the stored FID, and a key that points nowhere gives whatever
            // FeatureItem.Get returns.
            if (AdMutperimeterFID.HasValue == false)
            {
                return null;
            }
            return FeatureItem.Get<AdMutperimeter>(this.Connection, "LM_AD_MUTPERIMETER", AdMutperimeterFID.Value);
        }
        
        /// <summary>
        /// Returns the related LM_ND_NUMBER_DOMAIN row or <c>null</c> if not found
        /// </summary>
        [ParentRelationAttribute("LM_ND_NUMBER_DOMAIN", "FID", "FID_IDENTND")]
        public NdNumberDomain GetNdNumberDomain()
        {
            // Same pattern for the number domain parent: no FID_IDENTND means null, otherwise a
            // lookup by that FID.
            if (IdentndFID.HasValue == false)
            {
                return null;
            }
            return FeatureItem.Get<NdNumberDomain>(this.Connection, "LM_ND_NUMBER_DOMAIN", IdentndFID.Value);
        }
        
        /// <summary>
        /// Returns the related LM_OW_RE_PROJ rows
        /// </summary>
        [ChildRelationAttribute("LM_OW_RE_PROJ", "FID", "FID", RelationType.Strong)]
        public FeatureItemCollection<OwReProject> GetOwReProjects()
        {
            // LM_OW_RE_PROJ rows are linked by FID_OW_PROP_PROJ, like the other project children.
            FeatureItemCollection<OwReProject> retVal = FeatureItem.Get<OwReProject, FeatureItemCollection<OwReProject>>(this.Connection, "LM_OW_RE_PROJ", "FID_OW_PROP_PROJ", this.FID);
            return retVal;
        }
        
        /// <summary>
        /// Gets the number of related LM_OW_RE_PROJ rows
        /// </summary>
        public long GetOwReProjectsCount()
        {
            // For FID 42 this counts LM_OW_RE_PROJ rows matching "FID_OW_PROP_PROJ" = 42.
            return this.Connection.FeatureClasses["LM_OW_RE_PROJ"].GetFeatureCount(string.Format("\"{0}\" = {1}", "FID_OW_PROP_PROJ", this.FID));
        }
        
        /// <summary>
        /// Returns the related LM_OW_PROP_PROJ_TBL rows
        /// </summary>
        [ChildRelationAttribute("LM_OW_PROP_PROJ_TBL", "FID_PARENT", "FID", RelationType.Strong)]
        public FeatureItemCollection<OwPropProjectLabel> GetOwPropProjectLabels()
        {
            // Labels link back through FID_PARENT rather than FID_OW_PROP_PROJ, and this class has
            // no matching count method for them.
            FeatureItemCollection<OwPropProjectLabel> retVal = FeatureItem.Get<OwPropProjectLabel, FeatureItemCollection<OwPropProjectLabel>>(this.Connection, "LM_OW_PROP_PROJ_TBL", "FID_PARENT", this.FID);
            return retVal;
        }
        
        /// <summary>
        /// A null class is logged at debug level and rejected with false rather than an exception.
        /// Otherwise the name must equal LM_OW_PROP_PROJ, compared with InvariantCultureIgnoreCase.
        /// </summary>
        protected override bool IsValidFeatureClass(Autodesk.Map.IM.Data.FeatureClass featureClass)
        {
            if (featureClass == null)
            {
                Log.Debug("argument is null");
                return false;
            }
            // The IsDebugEnabled guard skips building the message when debug logging is off.
            if (Log.IsDebugEnabled)
            {
                Log.DebugFormat("Validate FeatureClass {0}", featureClass.Name);
            }
            return string.Equals(FEATURE_CLASS_NAME, featureClass.Name, StringComparison.InvariantCultureIgnoreCase);
        }
        
        /// <summary>
        /// Static, so a caller can check a raw Feature before constructing the wrapper. It returns
        /// false for null and otherwise compares the feature's class name with the same
        /// case-insensitive rule.
        /// </summary>
        public static bool IsValidFeature(Autodesk.Map.IM.Data.Feature feature)
        {
            if (feature == null)
            {
                Log.Debug("argument is null");
                return false;
            }
            if (Log.IsDebugEnabled)
            {
                // Passes the FeatureClass object itself, so the log shows its string form rather
                // than its Name.
                Log.DebugFormat("Validate feature {0} fc: {1}", feature.FID, feature.FeatureClass);
            }
            return string.Equals(FEATURE_CLASS_NAME, feature.FeatureClass.Name, StringComparison.InvariantCultureIgnoreCase);
        }
        
        /// <summary>
        /// Create a new <c>&lt;see cref="OwPropProject"/&gt;</c> based on the <c>&lt;see cref="TBConnection"/&gt;
        /// </summary>
        public static OwPropProject CreateNew(TBConnection connection)
        {
            // Failures here throw: ArgumentNullException for a null connection and
            // FeatureClassNotFoundException when the connection has no LM_OW_PROP_PROJ class. Get,
            // by contrast, returns null for a missing feature.
            if (connection == null)
            {
                throw new ArgumentNullException(nameof(connection));
            }
            FeatureClass fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
            if (fc == null)
            {
                throw new FeatureClassNotFoundException(FEATURE_CLASS_NAME);
            }
            // The wrapper holds the feature returned by CreateFeature; callers then fill its
            // attributes through the typed properties.
            Autodesk.Map.IM.Data.Feature feature = fc.CreateFeature();
            return new OwPropProject(feature);
        }
        
        /// <summary>
        /// Looks up one feature by FID and returns null when GetFeature returns null. Unlike
        /// CreateNew, it makes no argument or class checks before using the connection.
        /// </summary>
        public static OwPropProject Get(TBConnection connection, long fid)
        {
            FeatureClass fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
            Autodesk.Map.IM.Data.Feature feature = fc.GetFeature(fid);
            if (feature == null)
            {
                return null;
            }
            return new OwPropProject(feature);
        }
        
        public static FeatureItemCollection<OwPropProject> Get(TBConnection connection, long[] fids)
        {
            // Batch load of every FID in the array through the shared generic helper, which wraps
            // the results in a typed collection.
            return FeatureItem.Get<OwPropProject, FeatureItemCollection<OwPropProject>>(connection, FEATURE_CLASS_NAME, fids);
        }
        
        /// <summary>
        /// Static logger shared by both validation methods; the static initializer creates it
        /// before any of them runs.
        /// </summary>
        private static readonly ILog Log = LogManager.GetLogger(typeof(OwPropProject));
    }
    
    /// <summary>
    /// Wrapper for LM_OW_PROP_PROJ_TBL rows, the label rows GetOwPropProjectLabels returns. It
    /// derives from LabelFeatureItem rather than FeatureItem.
    /// </summary>
    [FeatureItemAttribute("LM_OW_PROP_PROJ_TBL")]
    public class OwPropProjectLabel : LabelFeatureItem
    {
        /// <summary>
        /// Must match the FeatureItemAttribute name above. Label validation compares with it
        /// without regard to case, while lookups use it exactly.
        /// </summary>
        public const string FEATURE_CLASS_NAME = "LM_OW_PROP_PROJ_TBL";
        
        public const string ATTRIBUTE_DISPLAY = "DISPLAY";
        
        public const string ATTRIBUTE_ID_FONTSIZE = "ID_FONTSIZE";
        
        public const string ATTRIBUTE_ID_TEXTSTYLE = "ID_TEXTSTYLE";
        
        public const string ATTRIBUTE_UFID = "UFID";
        
        public OwPropProjectLabel(Autodesk.Map.IM.Data.Feature feature) : 
                base(feature)
        {
        }
        
        /// <summary>
        /// DISPLAY is read as a nullable double, so a database null gives null and any stored value
        /// gives its numeric form.
        /// </summary>
        [FeatureAttributeAttribute("DISPLAY")]
        [AttributeValidationRuleAttribute("LM_OW_PROP_PROJ_TBL", "DISPLAY")]
        public System.Nullable<double> Display
        {
            get
            {
                Autodesk.Map.IM.Data.Attribute attr = this.Feature.Attributes[ATTRIBUTE_DISPLAY];
                if (attr.IsDBNull)
                {
                    return null;
                }
                return new System.Nullable<double>(attr.ValueDouble);
            }
            set
            {
                Autodesk.Map.IM.Data.Attribute attr = this.Feature.Attributes[ATTRIBUTE_DISPLAY];
                attr.Value = value;
            }
        }
        
        /// <summary>
        /// The font size and text style IDs follow the long pattern: null when the column is a
        /// database null, otherwise ValueLong.
        /// </summary>
        [FeatureAttributeAttribute("ID_FONTSIZE")]
        [AttributeValidationRuleAttribute("LM_OW_PROP_PROJ_TBL", "ID_FONTSIZE")]
        public System.Nullable<long> FontsizeID
        {
            get
            {
                Autodesk.Map.IM.Data.Attribute attr = this.Feature.Attributes[ATTRIBUTE_ID_FONTSIZE];
                if (attr.IsDBNull)
                {
                    return null;
                }
                return new System.Nullable<long>(attr.ValueLong);
            }
            set
            {
                Autodesk.Map.IM.Data.Attribute attr = this.Feature.Attributes[ATTRIBUTE_ID_FONTSIZE];
                attr.Value = value;
            }
        }
        
        [FeatureAttributeAttribute("ID_TEXTSTYLE")]
        [AttributeValidationRuleAttribute("LM_OW_PROP_PROJ_TBL", "ID_TEXTSTYLE")]
        public System.Nullable<long> TextstyleID
        {
            get
            {
                Autodesk.Map.IM.Data.Attribute attr = this.Feature.Attributes[ATTRIBUTE_ID_TEXTSTYLE];
                if (attr.IsDBNull)
                {
                    return null;
                }
                return new System.Nullable<long>(attr.ValueLong);
            }
            set
            {
                Autodesk.Map.IM.Data.Attribute attr = this.Feature.Attributes[ATTRIBUTE_ID_TEXTSTYLE];
                attr.Value = value;
            }
        }
        
        /// <summary>
        /// Same UFID column name as in OwPropProject, but exposed as Ufid here.
        /// </summary>
        [FeatureAttributeAttribute("UFID")]
        [AttributeValidationRuleAttribute("LM_OW_PROP_PROJ_TBL", "UFID")]
        public System.Nullable<long> Ufid
        {
            get
            {
                Autodesk.Map.IM.Data.Attribute attr = this.Feature.Attributes[ATTRIBUTE_UFID];
                if (attr.IsDBNull)
                {
                    return null;
                }
                return new System.Nullable<long>(attr.ValueLong);
            }
            set
            {
                Autodesk.Map.IM.Data.Attribute attr = this.Feature.Attributes[ATTRIBUTE_UFID];
                attr.Value = value;
            }
        }
        
        /// <summary>
        /// Returns the related LM_OW_PROP_PROJ_TBL_L rows
        /// </summary>
        [ChildRelationAttribute("LM_OW_PROP_PROJ_TBL_L", "FID", "FID", RelationType.Strong)]
        public FeatureItemCollection<OwPropProjectLabelLine> GetOwPropProjectLabelLines()
        {
            // Label lines link to this label through FID_PARENT, the same pattern that links
            // labels to their project.
            FeatureItemCollection<OwPropProjectLabelLine> retVal = FeatureItem.Get<OwPropProjectLabelLine, FeatureItemCollection<OwPropProjectLabelLine>>(this.Connection, "LM_OW_PROP_PROJ_TBL_L", "FID_PARENT", this.FID);
            return retVal;
        }
        
        /// <summary>
        /// Gets the number of related LM_OW_PROP_PROJ_TBL_L rows
        /// </summary>
        public long GetOwPropProjectLabelLinesCount()
        {
            // For a label with FID 7 the filter reads "FID_PARENT" = 7 and counts matching label
            // lines without loading them.
            return this.Connection.FeatureClasses["LM_OW_PROP_PROJ_TBL_L"].GetFeatureCount(string.Format("\"{0}\" = {1}", "FID_PARENT", this.FID));
        }
        
        /// <summary>
        /// Same logic as the project override, but only LM_OW_PROP_PROJ_TBL is accepted, in any
        /// letter case.
        /// </summary>
        protected override bool IsValidFeatureClass(Autodesk.Map.IM.Data.FeatureClass featureClass)
        {
            if (featureClass == null)
            {
                Log.Debug("argument is null");
                return false;
            }
            if (Log.IsDebugEnabled)
            {
                Log.DebugFormat("Validate FeatureClass {0}", featureClass.Name);
            }
            return string.Equals(FEATURE_CLASS_NAME, featureClass.Name, StringComparison.InvariantCultureIgnoreCase);
        }
        
        /// <summary>
        /// Returns false for a null feature and otherwise checks the feature's class name against
        /// LM_OW_PROP_PROJ_TBL.
        /// </summary>
        public static bool IsValidFeature(Autodesk.Map.IM.Data.Feature feature)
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
            return string.Equals(FEATURE_CLASS_NAME, feature.FeatureClass.Name, StringComparison.InvariantCultureIgnoreCase);
        }
        
        /// <summary>
        /// Create a new <c>&lt;see cref="OwPropProjectLabel"/&gt;</c> based on the <c>&lt;see cref="TBConnection"/&gt;
        /// </summary>
        public static OwPropProjectLabel CreateNew(TBConnection connection)
        {
            // Throws for a null connection or a missing label class instead of returning null.
            if (connection == null)
            {
                throw new ArgumentNullException(nameof(connection));
            }
            FeatureClass fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
            if (fc == null)
            {
                throw new FeatureClassNotFoundException(FEATURE_CLASS_NAME);
            }
            Autodesk.Map.IM.Data.Feature feature = fc.CreateFeature();
            return new OwPropProjectLabel(feature);
        }
        
        /// <summary>
        /// Returns null when no label feature has this FID; there are no null checks on the
        /// connection or the class.
        /// </summary>
        public static OwPropProjectLabel Get(TBConnection connection, long fid)
        {
            FeatureClass fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
            Autodesk.Map.IM.Data.Feature feature = fc.GetFeature(fid);
            if (feature == null)
            {
                return null;
            }
            return new OwPropProjectLabel(feature);
        }
        
        public static FeatureItemCollection<OwPropProjectLabel> Get(TBConnection connection, long[] fids)
        {
            // Loads several label rows by FID in one call through the generic helper.
            return FeatureItem.Get<OwPropProjectLabel, FeatureItemCollection<OwPropProjectLabel>>(connection, FEATURE_CLASS_NAME, fids);
        }
        
        /// <summary>
        /// A separate logger, so debug output from label validation is tagged with
        /// OwPropProjectLabel.
        /// </summary>
        private static ILog Log = LogManager.GetLogger(typeof(OwPropProjectLabel));
    }
}
