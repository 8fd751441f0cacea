// The document's tree: the user selects a node (a feature class or a topic) before opening its
// context menu (DOCMENU FeatureClassNodeMenu / TopicNodeMenu / the class's own menu).
using System;
using System.Collections.Generic;

namespace Belderix.Host
{
    public partial class HostSession
    {
        /// <summary>NODE CLASS NAME | NODE TOPIC NAME: selects that node of the document's tree.</summary>
        [HostAction("NODE")]
        public void SelectTreeNode(IList<string> words)
        {
            Document.SelectedTreeItem = string.Equals(words[0], "TOPIC", StringComparison.OrdinalIgnoreCase)
                ? (object)(Document.Connection.Topics[words[1]] ?? throw new ArgumentException($"The document has no topic {words[1]}."))
                : FeatureClassNamed(words[1]);
            output.WriteLine($"Selected {words[0].ToLowerInvariant()} {words[1]}");
        }
    }
}
