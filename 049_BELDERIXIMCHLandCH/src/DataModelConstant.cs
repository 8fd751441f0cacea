using Autodesk.Map.IM.Data;

namespace BELDERIX.IM.CH.LandCH
{
    /// <summary>
    /// Names and codes shared by the LandCH feature classes and by the system job table.
    /// </summary>
    static class DataModelConstant
    {
        /// <summary>
        /// The data model code of the Land CH data model
        /// </summary>
        public static readonly DMCodeNumber LANDCHDATAMODELCODE = new DMCodeNumber(2, 9, 2);
        /// <summary>
        /// The constant value for the string that is added as a prefix to a LandCH feature
        /// </summary>
        public const string PREFIXLANDCHMODULE = "LM_";
        /// <summary>
        /// The constant value for the string that is added to every feature class that contains labels
        /// </summary>
        public const string LABELFEATURECLASSEXTENSION = "_TBL";
        /// <summary>
        /// The constant value for the attribute name that is part of the system table job
        /// </summary>
        public const string ATTRIBUTEJOBISMAINTENANCENAME = "IS_MAINTENANCE";
        /// <summary>
        /// The constant value for the attribute name that is part of the maintenance revision perimeter
        /// </summary>
        public const string ATTRIBUTEFIDADMUTPERIMETER = "FID_AD_MUTPERIMETER";
        /// <summary>
        /// The constant value for the table name of the system table that contains all jobs
        /// </summary>
        public const string SYSTEMTABLEJOBNAME = "TB_JOB";
        /// <summary>
        /// The constant value for the attribute name NAME
        /// </summary>
        public const string SYSTEMTABLEJOBATTRIBUTENAMENAME = "NAME";
        /// <summary>
        /// The constant value for the attribute name COMMENTARY
        /// </summary>
        public const string SYSTEMTABLEJOBATTRIBUTENAMECOMMENTARY = "COMMENTARY";
    }
}
