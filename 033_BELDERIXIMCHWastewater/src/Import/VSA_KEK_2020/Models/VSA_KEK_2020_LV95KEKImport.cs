/*
 * Describes the import record class WW_MA_IMPORT and resolves it to its feature class on the
 * connection.
 */
namespace BELDERIX.IM.CH.Wastewater.Import.VSA_KEK_2020.Models
{
	using Autodesk.Map.IM.Data;
    using BELDERIX.API.Core.Logging;
    using System;

	public class VSA_KEK_2020_LV95KEKImport : IObjectToFeature
	{
		#region Fields

		private const string OBJECTCLASSNAME = "WW_MA_IMPORT";

		internal enum FAttribute
		{
			DATE_IMPORT,
			IMPORTUSER,
			NARRATIVE,
			ILI2_OID
		}

        #endregion

        public string ObjectClassName => OBJECTCLASSNAME;

        /// <summary>
        /// Not supported: callers can only reach this class through GetFeatureClass.
        /// </summary>
        public Feature GetFeature(TBConnection connection, ILogger logger)
        {
            throw new NotSupportedException();
        }

        public FeatureClass GetFeatureClass(TBConnection connection) => connection.FeatureClasses[OBJECTCLASSNAME];
    }
}
