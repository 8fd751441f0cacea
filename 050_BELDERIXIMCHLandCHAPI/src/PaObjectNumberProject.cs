/*
 * Wraps one feature of "LM_PA_OBJECT_NUMBER_PROJ" that stores an object number as text and links
 * to two parents. IdentndFID points at a row in "LM_ND_NUMBER_DOMAIN", and PaSurfaceProjectFID
 * points at a row in "LM_PA_SURFACE_PROJ". Each parent getter returns null when its key is NULL
 * and otherwise loads the parent by FID. Label rows in "LM_PA_OBJ_NUMBER_PROJ_TBL" reference this
 * feature through FID_PARENT and are collected as children. Properties read and write the row by
 * column name on every call, and the static helpers create, load and class-check features in the
 * same way as the other generated types.
 */
#region Auto Generated Code
using System;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.DataValidation;
using Autodesk.Map.IM.Modules.Common.API;

namespace BELDERIX.IM.CH.LandCH.API
{
	[FeatureItemAttribute(FEATURE_CLASS_NAME)]
	public class PaObjectNumberProject: FeatureItem
	{
		// public constants referring to names in DB
		public const string FEATURE_CLASS_NAME = "LM_PA_OBJECT_NUMBER_PROJ";

		/// <summary>
		/// Two columns here are foreign keys: FID_IDENTND for the number domain and
		/// FID_PA_SURFACE_PROJ for the surface project.
		/// </summary>
		public const string ATTRIBUTE_FID_IDENTND = "FID_IDENTND";
		public const string ATTRIBUTE_FID_PA_SURFACE_PROJ = "FID_PA_SURFACE_PROJ";
		public const string ATTRIBUTE_OBJECT_NUMBER = "OBJECT_NUMBER";
		public const string ATTRIBUTE_UFID = "UFID";

		// constructor
		public PaObjectNumberProject(Feature feature)
		: base(feature)
		{}

        // getters and setters

		[FeatureAttributeAttribute(ATTRIBUTE_FID_IDENTND)]
		[AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_FID_IDENTND)]
		public long? IdentndFID
		{
			get
			{
				var attribute = ((Row)Feature).Attributes[ATTRIBUTE_FID_IDENTND];
				// A NULL key gives null, and GetNdNumberDomain then returns null without a query.
				return attribute.IsDBNull ? null :  (long?) attribute.ValueLong;
			}
			set
			{
				var attribute = ((Row)Feature).Attributes[ATTRIBUTE_FID_IDENTND];
				attribute.Value = value;
			}
		}

		[FeatureAttributeAttribute(ATTRIBUTE_FID_PA_SURFACE_PROJ)]
		[AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_FID_PA_SURFACE_PROJ)]
		public long? PaSurfaceProjectFID
		{
			get
			{
				var attribute = ((Row)Feature).Attributes[ATTRIBUTE_FID_PA_SURFACE_PROJ];
				// A NULL key gives null, and GetPaSurfaceProject relies on that to skip the
				// lookup.
				return attribute.IsDBNull ? null :  (long?) attribute.ValueLong;
			}
			set
			{
				var attribute = ((Row)Feature).Attributes[ATTRIBUTE_FID_PA_SURFACE_PROJ];
				attribute.Value = value;
			}
		}

		[FeatureAttributeAttribute(ATTRIBUTE_OBJECT_NUMBER)]
		[AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_OBJECT_NUMBER)]
		public string ObjectNumber
		{
			get
			{
				var attribute = ((Row)Feature).Attributes[ATTRIBUTE_OBJECT_NUMBER];
				// Unlike PaObjectNameProject, this class reads OBJECT_NUMBER as a string, and NULL
				// gives null.
				return attribute.IsDBNull ? null : attribute.ValueString;
			}
			set
			{
				var attribute = ((Row)Feature).Attributes[ATTRIBUTE_OBJECT_NUMBER];
				// The text is assigned unchanged, and null passes through to the attribute.
				attribute.Value = value;
			}
		}

		[FeatureAttributeAttribute(ATTRIBUTE_UFID)]
		[AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_UFID)]
		public long? UFID
		{
			get
			{
				var attribute = ((Row)Feature).Attributes[ATTRIBUTE_UFID];
				return attribute.IsDBNull ? null :  (long?) attribute.ValueLong;
			}
			set
			{
				var attribute = ((Row)Feature).Attributes[ATTRIBUTE_UFID];
				attribute.Value = value;
			}
		}

		// getters for parent, method return a FeatureItem
		
		[ParentRelation("LM_ND_NUMBER_DOMAIN", "FID", ATTRIBUTE_FID_IDENTND)]
		public NdNumberDomain GetNdNumberDomain()
		{
			// Without a domain key there is no parent, so the method returns null before any
			// query.
			if (!IdentndFID.HasValue)
			{
				return null;
			}
			// The class name literal must stay in step with the ParentRelation attribute above it.
			// For example, a key of 7 loads FID 7 from LM_ND_NUMBER_DOMAIN.
			return Get<NdNumberDomain>(Connection, "LM_ND_NUMBER_DOMAIN", IdentndFID.Value);
		}
		[ParentRelation("LM_PA_SURFACE_PROJ", "FID", ATTRIBUTE_FID_PA_SURFACE_PROJ)]
		public PaSurfaceProject GetPaSurfaceProject()
		{
			// The same null guard applies to the surface-project key, so each parent is resolved
			// on its own.
			if (!PaSurfaceProjectFID.HasValue)
			{
				return null;
			}
			return Get<PaSurfaceProject>(Connection, "LM_PA_SURFACE_PROJ", PaSurfaceProjectFID.Value);
		}
		// getters for children, method return a FeatureItemCollection<T> of child items
		[ChildRelation("LM_PA_OBJ_NUMBER_PROJ_TBL", "FID_PARENT", "FID",
			RelationType.OneToMany)]
		public FeatureItemCollection<PaObjNumberProjectLabel> GetPaObjNumberProjectLabels()
		{
			// This finds label rows whose FID_PARENT equals this feature's FID, and it names the
			// label class by literal rather than by a constant.
			var relatedItems = Get<PaObjNumberProjectLabel, FeatureItemCollection<PaObjNumberProjectLabel>>(Connection, "LM_PA_OBJ_NUMBER_PROJ_TBL", "FID_PARENT", FID);
			return relatedItems;
		}
		// method overrides from Autodesk.Map.IM.Modules.Common.API.FeatureItem

		protected override bool IsValidFeatureClass(FeatureClass featureClass)
		{
			if(featureClass == null)
			{
				// A null class is logged and reported as invalid rather than throwing.
				Log.Debug("argument is null");
				return false;
			}
			if(Log.IsDebugEnabled)
			{
				Log.DebugFormat("Validate FeatureClass {0}", featureClass.Name);
			}
			// The class name must match ignoring case under invariant culture.
			return string.Equals(FEATURE_CLASS_NAME, featureClass.Name, StringComparison.InvariantCultureIgnoreCase);
		}
		
		public static bool IsValidFeature(Feature feature)
		{
			if(feature == null)
			{
				Log.Debug("argument is null");
				return false;
			}
			if(Log.IsDebugEnabled)
			{
				Log.DebugFormat("Validate feature {0} fc: {1}", feature.FID, feature.FeatureClass);
			}
			// This applies the same name test through the feature's own class.
			return string.Equals(FEATURE_CLASS_NAME, feature.FeatureClass.Name, StringComparison.InvariantCultureIgnoreCase);
		}
		
		public static PaObjectNumberProject CreateNew(TBConnection connection)
		{
			if(connection == null)
			{
				throw new ArgumentNullException("connection");
			}
			// A class missing from the connection is turned into FeatureClassNotFoundException.
			var fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
			if(fc == null)
			{
				throw new FeatureClassNotFoundException(FEATURE_CLASS_NAME);
			}
			// Properties set on the returned wrapper write into this new feature's row.
			var f = fc.CreateFeature();
			return new PaObjectNumberProject(f);
		}
		
		// get method, which returns an existing Feature as a typed Object
		public static PaObjectNumberProject Get(TBConnection connection, long fid)
		{
			var fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
			var f = fc.GetFeature(fid);
			// An unknown FID gives null, so callers must check the result.
			if (f == null)
			{
				return null;
			}
			return new PaObjectNumberProject(f);
		}

		// get method that receives an array of fids, which returns a Collection of typed Objects
		public static FeatureItemCollection<PaObjectNumberProject> Get(TBConnection connection, long[] fids)
		{
			// The base generic Get loads the FIDs from this class and wraps each one.
			return Get<PaObjectNumberProject, FeatureItemCollection<PaObjectNumberProject>>(connection, FEATURE_CLASS_NAME, fids);
		}

		/// <summary>
		/// A single static logger is shared by instances and static helpers.
		/// </summary>
		private static readonly log4net.ILog Log = log4net.LogManager.GetLogger(typeof(PaObjectNumberProject));
	}
}
#endregion
