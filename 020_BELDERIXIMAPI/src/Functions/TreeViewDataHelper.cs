using BELDERIX.IM.API.Data;
using Autodesk.Map.IM.Data;
using System;
using System.Collections.Generic;
using System.Linq;
using BELDERIX.API.Core.Linq;

namespace BELDERIX.IM.API.Functions
{
    /// <summary>
    /// Helper für die Arbeit mit TreeView- und TreeNodeDaten.
    /// </summary>
    public sealed class TreeViewDataHelper
    {
        /// <summary>
        /// Gibt die <see cref="TreeViewDataNode"/>s für alle in <paramref name="features"/> enthaltenen <see cref="Feature"/>s zurück.
        /// </summary>
        /// <param name="features">Enumeration der zu verwendenen <see cref="Feature"/>s.</param>
        /// <param name="groupText">Text der Gruppe.</param>
        /// <param name="getNodeTextFunc">Funktion, die den Text des <see cref="TreeViewDataNode"/>s liefert.</param>
        /// <exception cref="ArgumentNullException">Wird geworfen, wenn <paramref name="getNodeTextFunc"/> <c>null</c> ist.</exception>
        /// <returns>Die zu bindende Liste der <see cref="TreeViewDataNode"/>s.</returns>
        public static IEnumerable<TreeViewDataNode> GetGroupedTreeviewDataNodes(IEnumerable<Feature> features, string groupText, Func<Feature, string> getNodeTextFunc)
        {
            if (getNodeTextFunc is null)
            {
                throw new ArgumentNullException(nameof(getNodeTextFunc));
            }

            // A null list is treated as empty, so the result is still one group node with no
            // children.
            features = features ?? Enumerable.Empty<Feature>();
            // Null features are removed first, so neither the group fids nor the child nodes touch
            // a null feature.
            var filteredFeatures = features.IgnoreNullItems().ToList();
            // The group node carries the fids of all its features; for example, features 5 and 7
            // give a group with fids 5 and 7 and two children with one fid each.
            var groupNode = CreateGroupTreeViewDataNode(filteredFeatures, groupText);
            foreach (var feature in filteredFeatures)
            {
                AddItemDataNode(groupNode, getNodeTextFunc, feature);
            }

            // This is an iterator that always yields exactly one group node; the work runs only
            // when the result is enumerated.
            yield return groupNode;
        }

        private static void AddItemDataNode(TreeViewDataNode groupNode, Func<Feature, string> getNodeTextFunc, Feature feature)
        {
            groupNode.AddChild(new TreeViewDataNode { NodeText = getNodeTextFunc.Invoke(feature) }.AddFid(new[] { feature.FID }));
        }

        private static TreeViewDataNode CreateGroupTreeViewDataNode(IEnumerable<Feature> features, string groupText)
        {
            var groupNode = new TreeViewDataNode { NodeText = groupText };
            if (features != null)
            {
                groupNode.AddFid(features.Select(feature => feature.FID));
            }

            return groupNode;
        }


        /// <summary>
        /// Gibt die<see cref="TreeViewDataNode"/>s für alle zugeordneten Features zurück.
        /// </summary>
        /// <param name="parentFid">Die Parent-Fid.</param>
        /// <param name="childFeatureClassName">Die untergeordnete Featureklasse.</param>
        /// <param name="parentFidWhereFormat">Die Format-Zeichenfolge für die Where-Clause, mittels derer die Datensätze der <paramref name="childFeatureClassName"/> an die <paramref name="parentFid"/> gebunden sind.</param>
        /// <param name="connection">Die <see cref="TBConnection"/>.</param>
        /// <param name="userFriendlyStringConverterFactory">The factory used to format the text of the child nodes.</param>
        /// <returns>Die <see cref="TreeViewDataNode"/>s der untergeordneten features.</returns>
        public static IEnumerable<TreeViewDataNode> GetChildDataNodes(long parentFid, string childFeatureClassName, string parentFidWhereFormat, TBConnection connection, UserFriendlyStringConverterFactory userFriendlyStringConverterFactory)
        {
            // The format gets the parent fid as argument 0; for example, "PARENT_FID = {0}" with
            // 42 gives "PARENT_FID = 42".
            var childFeatureList = connection.FeatureClasses[childFeatureClassName]?.GetFeatures(string.Format(parentFidWhereFormat, parentFid));
            // An unknown feature class name gives no nodes instead of an exception.
            if (childFeatureList is null)
            {
                yield break;
            }

            foreach (var orderedFeature in childFeatureList)
            {
                var dataNode = new TreeViewDataNode { NodeText = orderedFeature.ToUserFriendlyString(userFriendlyStringConverterFactory) };
                // Each child node holds exactly one fid, which the detach and delete menus read
                // with First().
                dataNode.AddFid(orderedFeature.FID);
                yield return dataNode;
            }
        }
    }
}
