/*
 * Group node for a WPF tree: a heading text with a collection of leaf items, shown expanded and
 * unselected when created. The class carries the Obsolete attribute.
 */
using System;
using System.Collections.ObjectModel;

namespace BELDERIX.IM.CH.AVGBS.Converter.NorlavanTreeView
{
    [Obsolete]
    public class DetailsTreeView : TreeViewItemBase
    {
        #region ctor

        public DetailsTreeView(string groupText)
        {
            this.DetailGroupText = groupText;

            // An ObservableCollection, so children added later appear in a bound tree.
            Children = new ObservableCollection<SimpleTreeViewItem>();
            this.IsExpanded = true;
            this.IsSelected = false;
        }

        #endregion ctor

        #region property

        public string DetailGroupText { get; set; }
        public ObservableCollection<SimpleTreeViewItem> Children { get; set; }

        #endregion property

        #region Methods

        /// <summary>
        /// Wraps the text in a SimpleTreeViewItem whose Tag is the same text.
        /// </summary>
        public void AddChild(string childText)
        {
            this.Children.Add(new SimpleTreeViewItem(childText));
        }

        public void AddChild(SimpleTreeViewItem childNode)
        {
            this.Children.Add(childNode);
        }

        #endregion Methods
    }
}
