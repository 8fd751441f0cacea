/*
 * A wizard page that shows the INTERLIS model's domains and topics as a tree of WpfTreeTag nodes,
 * so the user can review how names are mapped, with a details list for the selected node. InitUI
 * keeps a cloned snapshot of DataObject.Mapping, hooks up tree selection and builds the root
 * nodes. The nodes get an image lookup, a topic list, a mapping getter and the shared details
 * collection through TagSettings. Reset puts the snapshot back into DataObject.Mapping, resets
 * every node and refreshes the selection display.
 */
namespace BELDERIX.IM.CH.InterlisImport.Structure.Wizard.Pages
{
    using Autodesk.Map.IM.Forms.WpfControls.Wizard.Pages;
    using BELDERIX.IM.CH.InterlisImport.ILI;
    using BELDERIX.IM.CH.InterlisImport.Mapper;
    using BELDERIX.IM.CH.InterlisImport.Properties;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media.Imaging;
    using BELDERIX.IM;

    public partial class ReviewRenamingPage : BasePage
    {
        /// <summary>
        /// Snapshot taken once in InitUI. Reset_Click assigns a fresh clone of it, so the snapshot
        /// itself is never the live mapping and Reset can be used any number of times.
        /// </summary>
        Mapping oldMapping;
        ObservableCollection<WpfTreeTag> tags = new ObservableCollection<WpfTreeTag>();
        /// <summary>
        /// Handed to every tag through TagSettings and bound to lvDetails. The selection handler
        /// empties it when nothing is selected.
        /// </summary>
        private ObservableCollection<Details> details = new ObservableCollection<Details>();

        public ReviewRenamingPage()
        {
            this.InitializeComponent();
        }

        public InterlisStructureDataObject DataObject
        {
            get { return (InterlisStructureDataObject)DataContext; }
        }

        public override void InitUI()
        {
            this.Controller.HideButton("HelpButton");
            this.VerticalScrollBarVisibility = ScrollBarVisibility.Disabled;

            // Cloned so that edits made later to DataObject.Mapping do not also change the
            // snapshot.
            this.oldMapping = this.DataObject.Mapping.Clone();

            // add event handler when the item in the tree is selected
            this.trvInterlisItems.SelectedItemChanged += this.trvInterlisItems_SelectedItemChanged;
            this.lvDetails.ItemsSource = this.details;
            this.trvInterlisItems.ItemsSource = tags;

            BuildTreeView();
        }

        private void trvInterlisItems_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            WpfTreeTag tag = trvInterlisItems.SelectedItem as WpfTreeTag;

            if (tag != null)
            {
                this.tblSelectedItem.Text = tag.GetDescription(false);
                tag.FillCollection();
            }
            else
            {
                this.tblSelectedItem.Text = null;
                this.details.Clear();
            }
        }

        private void Reset_Click(object sender, RoutedEventArgs e)
        {
            this.DataObject.Mapping = this.oldMapping.Clone();

            // Breadth-first walk that starts from the root tags and queues each node's children,
            // so every node in the tree is reset, not just the roots.
            Queue<WpfTreeTag> queue = new Queue<WpfTreeTag>();
            foreach (WpfTreeTag tag in trvInterlisItems.Items)
            {
                queue.Enqueue(tag);
            }
            while (queue.Count > 0)
            {
                WpfTreeTag tag = queue.Dequeue();

                if (tag != null)
                {
                    tag.ResetValues();

                    foreach (WpfTreeTag child in tag.Children)
                    {
                        queue.Enqueue(child);
                    }
                }

            }

            // Calls the handler directly with the current selection as the new value, so the
            // description and details are rebuilt from the reset values. With no selection, they
            // are cleared.
            trvInterlisItems_SelectedItemChanged(trvInterlisItems, new RoutedPropertyChangedEventArgs<object>(null, trvInterlisItems.SelectedItem));
        }

        private void SkipToStep4_Click(object sender, RoutedEventArgs e)
        {
            this.Controller.NavigateToLink("SelectLabelAttributesPage");
        }

        private void BuildTreeView()
        {
            this.tags.Clear();

            WpfTreeTag.TagSettings settings = new WpfTreeTag.TagSettings(
                this.DataObject.Document.Connection,
                this.Dispatcher,
                GetImage,
                GetTopics,
                GetMapping,
                this.details,
                true);

            // A root node is added only for a non-empty group, domains first, so the tree has
            // zero, one or two roots.
            if (this.DataObject.InterlisStructure.Model.Domains.Count != 0)
            {
                WpfTreeTag tagDomains = new WpfDomainListTag(settings, null, null, null, ((IDataModel)this.DataObject.InterlisStructure).Domains);
                this.tags.Add(tagDomains);
            }


            if (this.DataObject.InterlisStructure.Model.Topics.Count != 0)
            {
                WpfTreeTag tagDataModel = new WpfTopicListTag(settings, null, null, ((IDataModel)this.DataObject.InterlisStructure).Topics);
                this.tags.Add(tagDataModel);
            }
        }

        private BitmapSource GetImage(string name)
        {
            return Autodesk.Map.IM.ImageResources.Desktop.WPFIcons.GetIcon(name, 16);
        }

        /// <summary>
        /// Copies the model's topics into a new list typed as ITopic. The caller gets its own list
        /// rather than Model.Topics itself.
        /// </summary>
        private IList<ITopic> GetTopics()
        {
            List<ITopic> topics = new List<ITopic>();
            foreach (BELDERIX.IM.CH.InterlisImport.ILI.Topic topic in this.DataObject.InterlisStructure.Model.Topics)
            {
                topics.Add(topic);
            }
            return topics;
        }

        /// <summary>
        /// Reads DataObject.Mapping each time it is called, so after Reset replaces the mapping,
        /// later calls return the restored copy.
        /// </summary>
        private BELDERIX.IM.CH.InterlisImport.Mapper.Mapping GetMapping()
        {
            return this.DataObject.Mapping;
        }

    }
}
