/*
 * Shows the topics and tables of the intermediate INTERLIS structure as a checkable tree and keeps
 * that tree in step with the data object's Filter. InitUI builds the tree and then lets the filter
 * set the check boxes. Validation resets the filter and adds an exclusion for each unchecked
 * table, so the filter is rebuilt from the tree when the page is left. The Next button is
 * relabelled as import only when no TB2TB step follows, and only then restored.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using Autodesk.Map.IM.Forms.WpfControls.Wizard.Pages;
using BELDERIX.IM.CH.InterlisImport.Filter;
using BELDERIX.IM.CH.InterlisImport.ILI;
using BELDERIX.IM.CH.InterlisImport.Mapper;
using BELDERIX.IM.CH.InterlisImport.Properties;
using BELDERIX.IM.CH.InterlisImport.Structure.Wizard;

namespace BELDERIX.IM.CH.InterlisImport.Data.Wizard.Pages
{
  /// <summary>
  /// Interaction logic for SpecifyImportDataPage.xaml
  /// </summary>
  public partial class SpecifyImportDataPage : BasePage
  {
    /// <summary>
    /// Serves as the tree's ItemsSource and holds at most one root, a WpfTopicListTag added by
    /// BuildTreeView.
    /// </summary>
    private ObservableCollection<WpfTreeTag> tags = new ObservableCollection<WpfTreeTag>();
    /// <summary>
    /// Shared with the tags through TagSettings.
    /// </summary>
    private ObservableCollection<Details> details = new ObservableCollection<Details>();

    /// <summary>
    /// Stays null unless InitUI renamed the button, which lets CleanUpUI skip restoring it.
    /// </summary>
    private object oldButtonContent = null;

    public SpecifyImportDataPage()
    {
      InitializeComponent();
    }

    public InterlisDataImportDataObject DataObject
    {
      get { return (InterlisDataImportDataObject)this.DataContext; }
    }

    public override void InitUI()
    {
      if (!this.DataObject.PerformTB2TB)
      {
        this.oldButtonContent = this.Controller.RenameButton("NextButton", Properties.Resources.ButtonImport);
      }
      this.Controller.HideButton("HelpButton");

      //hide the vertical scroll bar
      this.VerticalScrollBarVisibility = ScrollBarVisibility.Disabled;
      
      // The source is bound before the tree is built, so the root shows as soon as it is added.
      this.trvInterlisItems.ItemsSource = this.tags;
      this.BuildTreeView();

      // Passing true makes the filter decide the check state of each table.
      this.SyncWithFilter(this.DataObject.Filter, true);
    }

    public override void CleanUpUI()
    {
      if (this.oldButtonContent != null)
      {
        this.Controller.RenameButton("NextButton", this.oldButtonContent);
      }
      base.CleanUpUI();
    }

    private void ClearAllBtn_Click(object sender, System.Windows.RoutedEventArgs e)
    {
      // Only the root tag is set, and nothing happens when the tree is empty.
      if (this.tags.Count > 0)
      {
        this.tags[0].IsChecked = false;
      }
    }

    private void SelectAllBtn_Click(object sender, System.Windows.RoutedEventArgs e)
    {
      if (this.tags.Count > 0)
      {
        this.tags[0].IsChecked = true;
      }
    }

    protected override void OnValidateSemanticalErrorsAndWarnings(ref IList<string> validationErrors, ref IList<string> validationWarnings)
    {
      // The filter is cleared first so that only the tables unchecked now end up excluded.
      DataObject.Filter.Reset();
      this.SyncWithFilter(this.DataObject.Filter, false);
    }

    private void BuildTreeView()
    {
      this.tags.Clear();

      // test if interlis structure has topics
      WpfTreeTag.TagSettings tagSettings = new WpfTreeTag.TagSettings(
          connection: this.DataObject.IntermediateDocumentConnection,
          dispatcher: this.Dispatcher,
          getImage: this.GetImage,
          getTopics: this.GetTopics,
          getMapping: this.GetMapping,
          details: this.details,
          includeDomains: false);

      // When the model has no topics no root is added, and the tree and filter sync have nothing
      // to visit.
      if (this.DataObject.InterlisStructure.Model.Topics.Count != 0)
      {
        WpfTreeTag root = new WpfTopicListTag(tagSettings, null, null, ((IDataModel)this.DataObject.InterlisStructure).Topics);
        this.tags.Add(root); 
      }
    }
    
    private void SyncWithFilter(Filter.Filter filter, bool filterOverwritesTree)
    {
      // Each root child is cast to WpfTopicTag by the foreach, so the root is expected to hold
      // only topic tags.
      foreach (WpfTopicListTag root in this.tags)
      {
        foreach (WpfTopicTag topicTag in root.Children)
        {
          this.SyncTopicWithFilter(topicTag, filter, filterOverwritesTree);
        }
      }
    }

    private void SyncTableWithFilter(string topicName, WpfTreeTag tableTag, Filter.Filter filter, bool filterOverwritesTree)
    {
      // When filterOverwritesTree is true the filter sets the box, for example to unchecked for a
      // table the filter rejects. Otherwise only an explicit false adds an exclusion; checked and
      // indeterminate tables leave the filter unchanged.
      if (filterOverwritesTree)
      {
        tableTag.IsChecked = filter.Passes(topicName, tableTag.OriginalInterlisName);
      }
      else if (tableTag.IsChecked.HasValue)
      {
        if (!tableTag.IsChecked.Value)
        {
          filter.ExcludeTable(topicName, tableTag.OriginalInterlisName);
        }
      }
      
      // Child tables are matched against the same topic name as their parent table.
      foreach (WpfTreeTag child in tableTag.Children)
      {
        this.SyncTableWithFilter(topicName, child, filter, filterOverwritesTree);
      }
    }

    /// <summary>
    /// Nested topics recurse, each table is matched under the name of its directly enclosing topic,
    /// and other tag types are skipped.
    /// </summary>
    private void SyncTopicWithFilter(WpfTopicTag topicTag, Filter.Filter filter, bool filterOverwritesTree)
    {
      foreach (WpfTreeTag tag in topicTag.Children)
      {
        WpfTopicTag wpfTopicTag = tag as WpfTopicTag;
        if (wpfTopicTag != null)
        {
          this.SyncTopicWithFilter(wpfTopicTag, filter, filterOverwritesTree);
        }
        else
        {
          WpfTableTag wpfTableTag = tag as WpfTableTag;
          if (wpfTableTag != null)
          {
            this.SyncTableWithFilter(topicTag.OriginalInterlisName, wpfTableTag, filter, filterOverwritesTree);
          }
        }
      }
    }

    private BitmapSource GetImage(string name)
    {
      // Every tree icon is requested at 16 pixels.
      return Autodesk.Map.IM.ImageResources.Desktop.WPFIcons.GetIcon(name, 16);
    }

    /// <summary>
    /// Returns a new list on each call, holding the model's topics as ITopic.
    /// </summary>
    private IList<ITopic> GetTopics()
    {
      List<ITopic> res = new List<ITopic>();
      foreach(Topic topic in this.DataObject.InterlisStructure.Model.Topics)
      {
        res.Add(topic);
      }
      return res;
    }

    private Mapping GetMapping()
    {
      return this.DataObject.Mapping;
    }
  }
}
