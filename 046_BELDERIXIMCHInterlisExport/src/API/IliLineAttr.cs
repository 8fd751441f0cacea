using System.Linq;
using System.Reflection;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Provider;
using log4net;

namespace BELDERIX.IM.CH.InterlisExport.API
{
    public partial class IliLineAttr
    {
        /// <summary>
        /// The attribute ID ("ID") providing tha Id from the table ILI_LINEATTR.
        /// </summary>
        public const string ATTRIBUTE_ID = "ID";
        /// <summary>
        /// The attribute ACTIVE ("ACTIVE") providing tha Active from the table ILI_LINEATTR.
        /// </summary>
        public const string ATTRIBUTE_ACTIVE = "ACTIVE";
        /// <summary>
        /// The attribute ILI_ATTRIBUTE_ID ("ILI_ATTRIBUTE_ID") providing tha IliAttributeId from the table ILI_LINEATTR.
        /// </summary>
        public const string ATTRIBUTE_ILI_ATTRIBUTE_ID = "ILI_ATTRIBUTE_ID";
        /// <summary>
        /// The attribute ILI_NAME ("ILI_NAME") providing tha IliName from the table ILI_LINEATTR.
        /// </summary>
        public const string ATTRIBUTE_ILI_NAME = "ILI_NAME";
        /// <summary>
        /// The attribute ILI_TABLE_ID ("ILI_TABLE_ID") providing tha IliTableId from the table ILI_LINEATTR.
        /// </summary>
        public const string ATTRIBUTE_ILI_TABLE_ID = "ILI_TABLE_ID";
        /// <summary>
        /// The attribute ILI_TYPE ("ILI_TYPE") providing tha IliType from the table ILI_LINEATTR.
        /// </summary>
        public const string ATTRIBUTE_ILI_TYPE = "ILI_TYPE";
        /// <summary>
        /// The attribute OPTIONAL ("OPTIONAL") providing tha Optional from the table ILI_LINEATTR.
        /// </summary>
        public const string ATTRIBUTE_OPTIONAL = "OPTIONAL";
        /// <summary>
        /// The attribute SELECT_STATEMENT ("SELECT_STATEMENT") providing tha SelectStatement from the table ILI_LINEATTR.
        /// </summary>
        public const string ATTRIBUTE_SELECT_STATEMENT = "SELECT_STATEMENT";
        /// <summary>
        /// The attribute SORT_ORDER ("SORT_ORDER") providing tha SortOrder from the table ILI_LINEATTR.
        /// </summary>
        public const string ATTRIBUTE_SORT_ORDER = "SORT_ORDER";
        /// <summary>
        /// The attribute TB_NAME ("TB_NAME") providing tha TbName from the table ILI_LINEATTR.
        /// </summary>
        public const string ATTRIBUTE_TB_NAME = "TB_NAME";

        /// <summary>
        /// One logger per type, named after the declaring class. MethodBase.GetCurrentMethod()
        /// resolves that class at run time, so the line stays correct if it is copied into another
        /// class unchanged.
        /// </summary>
        private static ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
    }
}
