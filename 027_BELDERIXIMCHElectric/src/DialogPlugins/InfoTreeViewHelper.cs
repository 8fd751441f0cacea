/*
 * Builds tree view nodes for the children of one parent feature. The where clause is
 * parentFidWhereFormat formatted with the parent FID: for example "FID_PARENT = {0}" with 17 gives
 * "FID_PARENT = 17". Each matching feature becomes a node labelled with its user-friendly string
 * and carrying its FID.
 */
using System.Collections.Generic;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Forms;
using BELDERIX.IM.API.Data;
using BELDERIX.IM.API.Functions;

namespace BELDERIX.IM.CH.Electric.DialogPlugins
{
    internal sealed class InfoTreeViewHelper
    {
        public static IEnumerable<TreeViewDataNode> GetChildDataNodes(long parentFid, string childFeatureClassName, string parentFidWhereFormat, TBConnection connection, UserFriendlyStringConverterFactory userFriendlyStringConverterFactory)
        {
            var childFeatures = connection.FeatureClasses[childFeatureClassName]?.GetFeatures(string.Format(parentFidWhereFormat, parentFid));

            // An unknown class name yields an empty sequence. As an iterator, the query runs only
            // when the result is enumerated.
            if (childFeatures == null)
                yield break;

            foreach (var featureChild in childFeatures)
            {
                var childDataNode = new TreeViewDataNode
                {
                    NodeText = featureChild.ToUserFriendlyString(userFriendlyStringConverterFactory)
                };

                childDataNode.AddFid(featureChild.FID);

                yield return childDataNode;
            }
        }
    }
}
