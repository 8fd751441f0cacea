/*
 * Wraps one feature of "LM_PA_OBJECT_NAME_PROJ" that holds an object name and number, and links it
 * to the surrounding data. PaSurfaceProjectFID holds the FID of a parent row in
 * "LM_PA_SURFACE_PROJ", which GetPaSurfaceProject loads on demand. Label rows in
 * PaObjNameProjectLabel point back to this feature through their FID_PARENT column, and
 * GetPaObjNameProjectLabels collects them. Properties read and write the row by column name on
 * each call, and the static helpers create, load and class-check features with the same pattern as
 * the label class.
 */
#region Auto Generated Code
using System;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.DataValidation;
using Autodesk.Map.IM.Modules.Common.API;

namespace BELDERIX.IM.CH.LandCH.API
{
	[FeatureItemAttribute(FEATURE_CLASS_NAME)]
	public class PaObjectNameProject: FeatureItem
	{
		// public constants referring to names in DB
		public const string FEATURE_CLASS_NAME = "LM_PA_OBJECT_NAME_PROJ";

		/// <summary>
		/// FID_PA_SURFACE_PROJ is the foreign key that GetPaSurfaceProject follows, and its
		/// ParentRelation attribute names it as well.
		/// </summary>
		public const string ATTRIBUTE_FID_PA_SURFACE_PROJ = "FID_PA_SURFACE_PROJ";
		public const string ATTRIBUTE_OBJECT_NAME = "OBJECT_NAME";
		public const string ATTRIBUTE_OBJECT_NUMBER = "OBJECT_NUMBER";
		public const string ATTRIBUTE_UFID = "UFID";

		// constructor
		public PaObjectNameProject(Feature feature)
		: base(feature)
		{}

        // getters and setters

		[FeatureAttributeAttribute(ATTRIBUTE_FID_PA_SURFACE_PROJ)]
		[AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_FID_PA_SURFACE_PROJ)]
		public long? PaSurfaceProjectFID
		{
			get
			{
				var attribute = ((Row)Feature).Attributes[ATTRIBUTE_FID_PA_SURFACE_PROJ];
				// A NULL key yields null, which GetPaSurfaceProject treats as having no parent.
				return attribute.IsDBNull ? null :  (long?) attribute.ValueLong;
			}
			set
			{
				var attribute = ((Row)Feature).Attributes[ATTRIBUTE_FID_PA_SURFACE_PROJ];
				attribute.Value = value;
			}
		}

		[FeatureAttributeAttribute(ATTRIBUTE_OBJECT_NAME)]
		[AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_OBJECT_NAME)]
		public string ObjectName
		{
			get
			{
				var attribute = ((Row)Feature).Attributes[ATTRIBUTE_OBJECT_NAME];
				// A NULL name gives null, while a stored string is returned as read.
				return attribute.IsDBNull ? null : attribute.ValueString;
			}
			set
			{
				var attribute = ((Row)Feature).Attributes[ATTRIBUTE_OBJECT_NAME];
				attribute.Value = value;
			}
		}

		[FeatureAttributeAttribute(ATTRIBUTE_OBJECT_NUMBER)]
		[AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_OBJECT_NUMBER)]
		public double? ObjectNumber
		{
			get
			{
				var attribute = ((Row)Feature).Attributes[ATTRIBUTE_OBJECT_NUMBER];
				// In this class OBJECT_NUMBER is read as a double, and NULL gives null.
				return attribute.IsDBNull ? null :  (double?) attribute.ValueDouble;
			}
			set
			{
				var attribute = ((Row)Feature).Attributes[ATTRIBUTE_OBJECT_NUMBER];
				// The number is written without rounding or a range check, and null passes
				// through.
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
		
		[ParentRelation("LM_PA_SURFACE_PROJ", "FID", ATTRIBUTE_FID_PA_SURFACE_PROJ)]
		public PaSurfaceProject GetPaSurfaceProject()
		{
			// With no parent FID there is nothing to load, so null is returned without a query.
			if (!PaSurfaceProjectFID.HasValue)
			{
				return null;
			}
			// The parent class name is given as a literal here, so it must match the name on the
			// ParentRelation attribute. For example, a key of 42 loads FID 42 from
			// LM_PA_SURFACE_PROJ.
			return Get<PaSurfaceProject>(Connection, "LM_PA_SURFACE_PROJ", PaSurfaceProjectFID.Value);
		}
		// getters for children, method return a FeatureItemCollection<T> of child items
		[ChildRelation(PaObjNameProjectLabel.FEATURE_CLASS_NAME, "FID_PARENT", "FID",
			RelationType.OneToMany)]
		public FeatureItemCollection<PaObjNameProjectLabel> GetPaObjNameProjectLabels()
		{
			// This finds label rows whose FID_PARENT equals this feature's FID. Using the label
			// class's constant keeps the class name defined in one place.
			var relatedItems = Get<PaObjNameProjectLabel, FeatureItemCollection<PaObjNameProjectLabel>>(Connection, PaObjNameProjectLabel.FEATURE_CLASS_NAME, "FID_PARENT", FID);
			return relatedItems;
		}
		// method overrides from Autodesk.Map.IM.Modules.Common.API.FeatureItem

		protected override bool IsValidFeatureClass(FeatureClass featureClass)
		{
			if(featureClass == null)
			{
				// A null class is reported as invalid rather than raising an exception.
				Log.Debug("argument is null");
				return false;
			}
			if(Log.IsDebugEnabled)
			{
				Log.DebugFormat("Validate FeatureClass {0}", featureClass.Name);
			}
			// The name comparison ignores case under invariant culture.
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
			// This uses the same rule as IsValidFeatureClass, read through the feature's class.
			return string.Equals(FEATURE_CLASS_NAME, feature.FeatureClass.Name, StringComparison.InvariantCultureIgnoreCase);
		}
		
		public static PaObjectNameProject CreateNew(TBConnection connection)
		{
			if(connection == null)
			{
				throw new ArgumentNullException("connection");
			}
			// A class missing from the connection is reported as FeatureClassNotFoundException.
			var fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
			if(fc == null)
			{
				throw new FeatureClassNotFoundException(FEATURE_CLASS_NAME);
			}
			// The wrapper takes the new feature, so property sets write into its row.
			var f = fc.CreateFeature();
			return new PaObjectNameProject(f);
		}
		
		// get method, which returns an existing Feature as a typed Object
		public static PaObjectNameProject Get(TBConnection connection, long fid)
		{
			var fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
			var f = fc.GetFeature(fid);
			// A FID that finds no feature returns null instead of a wrapper.
			if (f == null)
			{
				return null;
			}
			return new PaObjectNameProject(f);
		}

		// get method that receives an array of fids, which returns a Collection of typed Objects
		public static FeatureItemCollection<PaObjectNameProject> Get(TBConnection connection, long[] fids)
		{
			// Bulk loading is handed to the base generic Get with this class name.
			return Get<PaObjectNameProject, FeatureItemCollection<PaObjectNameProject>>(connection, FEATURE_CLASS_NAME, fids);
		}

		/// <summary>
		/// One static logger serves all instances and the static helpers.
		/// </summary>
		private static readonly log4net.ILog Log = log4net.LogManager.GetLogger(typeof(PaObjectNameProject));
	}
}
#endregion
