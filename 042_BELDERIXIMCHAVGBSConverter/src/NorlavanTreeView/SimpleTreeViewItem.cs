/*
 * Leaf node for the tree: display text plus the Tag inherited from TreeViewItemBase.
 */
using System;

namespace BELDERIX.IM.CH.AVGBS.Converter.NorlavanTreeView
{
    [Obsolete]
    public class SimpleTreeViewItem : TreeViewItemBase
    {
        #region Ctors

        /// <summary>
        /// Uses the text as the tag too, so a lookup by Tag matches the shown text.
        /// </summary>
        public SimpleTreeViewItem(string nodeText) : this(nodeText, nodeText)
        {
        }

        public SimpleTreeViewItem(string nodeText, string tag)
        {
            this.NodeText = nodeText;
            this.Tag = tag;
        }
        #endregion

        public string NodeText { get; set; }
    }
}
