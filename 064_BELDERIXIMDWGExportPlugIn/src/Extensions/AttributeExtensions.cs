using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Provider;
using Autodesk.Map.IM.Data.Util;
using BELDERIX.AC.API.AcUtils;
using BELDERIX.API.Core.Logging;
using BELDERIX.IM.API.Data;
using BELDERIX.IM.DWG.Export.Common.Config;

namespace BELDERIX.IM.DWG.Export.PlugIn.Extensions
{
    static class AttributeExtensions
    {
        /// <summary>
        /// Checks if the data type of attribute is supported.
        /// </summary>
        /// <param name="attribute">Attribute.</param>
        /// <returns>True if supported, otherwise false.</returns>
        internal static bool IsAttributeForExport(this Attribute attribute)
        {
            if (attribute == null)
                return false;
            // Relies on the enum order: every type between ddt_Bool and ddt_Timestamp inclusive
            // counts as exportable.
            if (attribute.DbDataType >= DbDataType.ddt_Bool && attribute.DbDataType <= DbDataType.ddt_Timestamp)
                return true;
            return false;
        }
    }
}
