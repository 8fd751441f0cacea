/*
 * Defines the data model code number (2, 9, 2), the module prefix, a label table suffix, and the
 * table and attribute names for the job table and the mutation perimeter link.
 */
using Autodesk.Map.IM.Data;

namespace BELDERIX.IM.CH.LandCH.Constants
{
    /// <summary>
    /// Constants for DataModelCreator
    /// </summary>
    internal static class DataModelConstant
    {
        // LandCH Version
        public static readonly DMCodeNumber LANDCHDATAMODELCODE = new DMCodeNumber(2, 9, 2);

        /// <summary>
        /// Präfix des LandCH-Moduls.
        /// </summary>
        public const string PREFIXLANDCHMODULE = "LM_";

        public const string LABELFEATURECLASSEXTENSION = "_TBL";

        // TB_JOB
        public const string ATTRIBUTEJOBISMAINTENANCENAME = "IS_MAINTENANCE";
        /// <summary>
        /// These names are literal strings, so they must match the spelling in the database
        /// exactly.
        /// </summary>
        public const string SYSTEMTABLEJOBNAME = "TB_JOB";
        public const string SYSTEMTABLEJOBATTRIBUTENAMENAME = "NAME";
        public const string SYSTEMTABLEJOBATTRIBUTENAMECOMMENTARY = "COMMENTARY";

        //TB_AD_MUTPERIMETER
        public const string ATTRIBUTEFIDADMUTPERIMETER = "FID_AD_MUTPERIMETER";
    }
}
