/*
 * Shows the Interlis model as a tree of topics and tables so the user can review attribute values,
 * and shows a description of whichever table is selected. InitUI takes a copy of the current
 * mapping, wires the tree selection event, binds the tree to `tags` and the detail list to
 * `details`, and then builds the tree. The `details` collection is handed to every tree tag
 * through the shared settings, so the tags and this page work on one list. Reset puts a fresh copy
 * of the saved mapping back on the data object and resets every tag in the tree.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

using System.Windows.Controls;
using System.Windows;

using BELDERIX.IM.CH.InterlisImport.ILI;
using BELDERIX.IM.CH.InterlisImport.Mapper;

using Autodesk.Map.IM.Forms.WpfControls.Wizard.Pages;
using Autodesk.Map.IM.Forms.WpfControls.Wizard;
using Autodesk.Map.IM.Forms.WpfControls;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Data;

namespace BELDERIX.IM.CH.InterlisImport.Structure.Wizard.Pages
{
    public partial class ReviewAttributeValuesPage : BasePage
    {
        /// <summary>
        /// Copy of the mapping taken when the page opens. Reset_Click only ever clones it, so the
        /// snapshot itself never changes.
        /// </summary>
        private Mapping oldMapping;
        /// <summary>
        /// Root items of the tree. BuildTreeView adds at most one item: a single topic-list tag.
        /// </summary>
        private ObservableCollection<WpfTreeTag> tags = new ObservableCollection<WpfTreeTag>();
        /// <summary>
        /// Shared with the tree tags through TagSettings. The page clears it whenever the selection
        /// is not a table.
        /// </summary>
        private ObservableCollection<Details> details = new ObservableCollection<BELDERIX.IM.CH.InterlisImport.Structure.Wizard.Details>();

        public ReviewAttributeValuesPage()
        {
        }

        public InterlisStructureDataObject DataObject
        {
            get { return (InterlisStructureDataObject)DataContext; }
        }

        /// <summary>
        /// The copy must be taken before the tree is built, and the bindings are set first so the
        /// tags added by BuildTreeView appear in the controls.
        /// </summary>
        public override void InitUI()
        {
            Controller.HideButton("HelpButton");

            VerticalScrollBarVisibility = ScrollBarVisibility.Disabled;

            // Save settings in case we want to restore later.
            oldMapping = DataObject.Mapping.Clone();

            // Events
            trvInterlisItems.SelectedItemChanged += new RoutedPropertyChangedEventHandler<object>(trvInterlisItems_SelectedItemChanged);

            // Bind the list view to the collection of additional data
            lvDetails.ItemsSource = details;
            // Bind the Tree view to the collection of data
            trvInterlisItems.ItemsSource = tags;

            // Build the Tree
            BuildTreeView();
        }

private void trvInterlisItems_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
{
    WpfTreeTag selectedTag = trvInterlisItems.SelectedItem as WpfTreeTag;
    // Only a tag whose payload is a TableInfo gets a description and a FillCollection call. A null
    // selection or any other node blanks the text and empties the detail list.
    if (selectedTag != null && selectedTag.Payload is TableInfo)
    {
        tblSelectedItem.Text = selectedTag.GetDescription(true);
        selectedTag.FillCollection();
    }
    else            
    {
        tblSelectedItem.Text = null;
        details.Clear();
    }
}
        private void Reset_Click(object sender, RoutedEventArgs e)
        {
            // Cloning again keeps oldMapping unchanged, so Reset can be pressed any number of
            // times.
            DataObject.Mapping = oldMapping.Clone();

            // Visits the whole tree breadth-first: all root items first, then their children,
            // level by level. Null items are skipped.
            Queue<WpfTreeTag> q = new Queue<WpfTreeTag>();
            foreach (WpfTreeTag item in trvInterlisItems.Items)
                q.Enqueue(item);
            while (q.Count != 0)
            {
                WpfTreeTag tag = q.Dequeue();
                if (tag != null)
                {
                    tag.ResetValues();
                    foreach (WpfTreeTag child in tag.Children)
                        q.Enqueue(child);
                }
            }
            // Runs the selection handler by hand with the current selection, so the description
            // and detail list show the reset values.
            trvInterlisItems_SelectedItemChanged(trvInterlisItems, 
                new RoutedPropertyChangedEventArgs<object>(null, trvInterlisItems.SelectedItem));
        }

        private void SkipToStep4_Click(object sender, RoutedEventArgs e)
        {
            Controller.NavigateToLink(typeof(SelectLabelAttributesPage).Name);
        }

        void BuildTreeView()
        {
            tags.Clear();


            // One settings object shared by every tag in the tree. GetTopics and GetMapping are
            // passed as callbacks, so tags read the data object's state when they call them, not
            // when the tree is built.
            WpfTreeTag.TagSettings settings = new WpfTreeTag.TagSettings(
                    this.DataObject.Document.Connection,
                    this.Dispatcher,
                    this.GetImage,
                    this.GetTopics,
                    this.GetMapping,
                    this.details,
                    false);

            // With no topics in the model the tree stays empty.
            if (this.DataObject.InterlisStructure.Model.Topics.Count > 0)
            {
                WpfTreeTag ilidata = new WpfTopicListTag(settings, null, null,
                    ((IDataModel)this.DataObject.InterlisStructure).Topics);

                this.tags.Add(ilidata);
            }
        }

        private System.Windows.Media.Imaging.BitmapSource GetImage(string name)
        {
            return Autodesk.Map.IM.ImageResources.Desktop.WPFIcons.GetIcon(name, 16);
        }

        /// <summary>
        /// Copies the model's topics into a new list, so callers can change the list without
        /// affecting the model's collection.
        /// </summary>
        private IList<ITopic> GetTopics()
        {
            List<ITopic> list = new List<ITopic>();
            foreach (var t in this.DataObject.InterlisStructure.Model.Topics)
                list.Add(t);

            return list;
        }

        /// <summary>
        /// Reads DataObject.Mapping on each call, so tags see the mapping that Reset assigns.
        /// </summary>
        private Mapping GetMapping()
        {
            return this.DataObject.Mapping;
        }
    }
}
