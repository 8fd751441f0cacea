/*
 * Attaches the Interlis2 OID before-insert/update rule to five grounding feature classes, with one
 * new Interlis2OIDFeatureRule instance per class.
 */
using System;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Update;
using Autodesk.Map.IM.Data.FeatureRules;

namespace BELDERIX.IM.CH.Grounding.DataModel
{
	static class CreateOrUpdateFeatureRules
	{
		internal static void CreateOrUpdate(DocumentStructure updateHelper)
		{
			if (updateHelper == null)
				throw new ArgumentNullException("updateHelper");

			// The classes are registered in this order. An exception from any one is caught here,
			// so the classes after it stay without the rule and the caller sees no error.
			try
			{
				AddCreateOIDRule(updateHelper, "GD_AD_CONTACT");
				AddCreateOIDRule(updateHelper, "GD_AD_COND_ARTICLE");
				AddCreateOIDRule(updateHelper, "GD_AD_POINT_ARTICLE");
				AddCreateOIDRule(updateHelper, "GD_GD_CONDUCTOR");
				AddCreateOIDRule(updateHelper, "GD_GD_POINT");
					
			}
			catch
			{
			}
		}

			
			/// <summary>
			/// Looks up the class by name on the connection and throws
			/// FeatureClassNotExistsException when it is missing. Only then is the rule's
			/// GB_Insert_OID_BI method registered as a BeforeInsertUpdate delegate.
			/// </summary>
			private static void AddCreateOIDRule(DocumentStructure updateHelper, 
				string featureClassName)
		{
			if (string.IsNullOrEmpty(featureClassName))
				throw new ArgumentNullException("featureClassName");

			FeatureClass featureClass = updateHelper.TBConnection.FeatureClasses[featureClassName];
			if (featureClass == null)
				throw new FeatureClassNotExistsException(featureClassName);

			API.Interlis2OID.Interlis2OIDFeatureRule oidrule = new API.Interlis2OID.Interlis2OIDFeatureRule();
			updateHelper.AddFeatureRule(new BeforeInsertUpdateFeatureRuleDelegate(oidrule.GB_Insert_OID_BI), featureClass);
		}

		/// <summary>
		/// Regel an die Regelbasis anheften
		/// </summary>
		private static void AddRule(DocumentStructure updateHelper,
								string featureClassName,
								RuleDef ruleDef)
		{
			if (string.IsNullOrEmpty(featureClassName))
				throw new ArgumentNullException("featureClassName");

			FeatureClass featureClass = updateHelper.TBConnection.FeatureClasses[featureClassName];
			if (featureClass == null)
				throw new FeatureClassNotExistsException(featureClassName);

			// Unlike the OID rules, this adds a prepared RuleDef straight to the connection's rule
			// bases.
			updateHelper.TBConnection.RuleBases.Add(ruleDef, featureClass);
		}


	}
}
