/*
 * Gives each feature in an insert batch a flag in the named attribute. A null or empty value gets
 * a new GUID in upper case, an existing value is kept, and a missing attribute is only logged.
 */
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Events;
using log4net;
using System;

namespace BELDERIX.IM.CH.Electric.ObjectRules
{

    internal static class UserFlagHelpers
    {
        internal static void UpdateUserFlagAttribute(FeatureCancelEventArgs[] eventArgs, ILog logger, TBConnection connection, string attributeName, params string[] parameters)
        {
            foreach (var feature in eventArgs)
            {
                var f = feature.Feature;
                if (feature.Feature.Attributes[attributeName] == null)
                {
                    // The format arguments are {0} document name, {1} class name and {2} attribute
                    // name, so the message begins with the attribute name.
                    logger.WarnFormat("{2} field missing [{0}.{1}]", connection.DocumentName, f.FeatureClass.Name, attributeName);
                }
                else
                {
                    var userFlagAttr = f.Attributes[attributeName];
                    if (userFlagAttr.IsDBNull || string.IsNullOrEmpty(userFlagAttr.ValueString))
                    {
                        userFlagAttr.Value = Guid.NewGuid().ToString().ToUpper();
                    }
                }
            }
        }
    }
}
