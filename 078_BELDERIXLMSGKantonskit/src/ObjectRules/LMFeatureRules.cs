using Autodesk.Map.IM.Events;
using Autodesk.Map.IM.FeatureRules;
using BELDERIX.API.Licensing;
using BELDERIX.LM.SG.Kantonskit.Properties;
using log4net;

namespace BELDERIX.LM.SG.Kantonskit.ObjectRules
{
	/// <summary>
	/// LM-FeatureRules for BELDERIX.LM-SG.Kantonskit
	/// </summary>
	public class LMFeatureRules : FeatureRulePlugIn
	{
		/// <summary>
		/// One logger per plug-in instance, named after the runtime type, so subclasses log under
		/// their own name.
		/// </summary>
		private ILog logger;

		/// <summary>
		/// Constructor
		/// </summary>
		public LMFeatureRules()
		{
			logger = log4net.LogManager.GetLogger(GetType());
		}

		/// <summary>
		/// FeatureRules for Document Real Estate
		/// </summary>
		internal enum LmAgRuleName
		{
			/// <summary>
			/// The enum member name matches the rule name passed to the attribute below.
			/// </summary>
			LMSG_WarningDeletePerimeter_AD
		};

		/// <summary>
		/// Logs and shows a warning when a Perimeter of a Real Estate has been deleted.
		/// </summary>
		[Autodesk.Map.IM.FeatureRules.AfterDeleteFeatureRuleDef(195, "LMSG_WarningDeletePerimeter_AD", "FRule_WarningDeletePerimeter_AD_Description", "8.00.01")]
		public void LMSG_WarningDeletePerimeter_AD(FidEventArgs[] eventArgs, params string[] parameters)
		{
			WarningDeletePerimeter_AD(eventArgs);
		}

		private void WarningDeletePerimeter_AD(FidEventArgs[] eventArgs)
		{
			// Only the first FID is logged, so the args array must hold at least one entry; with
			// several deleted features only one is recorded.
			logger.InfoFormat( Resources.FRule_WarningDeletePerimeter_LogMessage, Connection.DocumentName, eventArgs[0].FID.ToString());
			ShowMessage( Resources.FRule_WarningDeletePerimeter_Message, Autodesk.Map.IM.Logging.LogLevel.LowPriority);
		}
	}
}
