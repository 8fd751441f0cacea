/*
 * Builds the lazily expanded tree of tags that the import wizard shows for a mapped Interlis
 * model. A topic list holds topics. A topic holds an optional domain list, an optional subtopic
 * list and its top-level tables, and a table holds its nested tables and an optional domain list.
 * Each tag keeps its source info in Payload and takes NewMappedName from a mapping found by the
 * TryGet…Map helpers, falling back to the original name. It reports renamings from its own mapping
 * and then its children. FillCollection replaces the shared settings.Details contents with entries
 * for the selected node, and all table tags of one topic share one name-keyed table index.
 */
using Autodesk.Map.IM.Collections.Generic;
using System;
using System.Collections;
using System.Collections.Generic;

namespace BELDERIX.IM.CH.InterlisImport.Structure.Wizard
{
  /// <summary>
  /// Groups the domains of one scope (a table, a topic, or neither) under a single node whose
  /// Payload is a list of DomainInfo.
  /// </summary>
  public class WpfDomainListTag : WpfTreeTag
  {
    /// <summary>
    /// Null until Children is first read; after that the same list is returned every time.
    /// </summary>
    private List<WpfDomainTag> children;

    internal WpfDomainListTag(TagSettings settings, WpfTreeTag parent, Mapper.TopicInfo topic, Mapper.TableInfo table, IEnumerable<Mapper.IDomain> domains)
      : base(settings, parent)
    {
      // Every domain is wrapped with the same topic and table, so all entries share one scope;
      // GetDescription relies on that when it reads only the first entry.
      List<Mapper.DomainInfo> domainInfos = new List<Mapper.DomainInfo>();
      foreach (Mapper.IDomain domain in domains)
        domainInfos.Add(new Mapper.DomainInfo(topic, table, domain));

      this.Payload = domainInfos;
      this.Image = this.settings.GetImage("DomainTables");
      // The label is a fixed resource text and NewMappedName is set equal to it.
      this.OriginalInterlisName = Properties.Resources.TreeNodeDomains;
      this.NewMappedName = this.OriginalInterlisName;
    }

    internal override void ResetValues()
    {
      // If Children was never read, no domain tags exist and there is nothing to reset; tags built
      // later compute their values in their constructor.
      if (this.children != null)
        foreach (WpfDomainTag dt in this.children)
          dt.ResetValues();
    }

    public override IEnumerable Children
    {
      get
      {
        if (this.children == null)
        {
          this.children = new List<WpfDomainTag>();
          Mapper.DomainInfo firstDomain = null;
          foreach (Mapper.DomainInfo domainInfo in (IEnumerable<Mapper.DomainInfo>)this.Payload)
          {
            WpfDomainTag domainTag = new WpfDomainTag(this.settings, this, domainInfo);
            domainTag.SupportChangesOnMappedName = true;
            domainTag.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(domainTag.ItemNameChanged);
            this.children.Add(domainTag);

            // firstDomain is taken in payload order, before the sort below reorders the tags.
            if (firstDomain == null)
              firstDomain = domainInfo;
          }

          // Only a list of domains with neither parent topic nor parent table opens itself; lists
          // inside a topic or table stay as they are.
          if (firstDomain != null && ((firstDomain.ParentTopic == null) && (firstDomain.ParentTable == null)))
            this.IsExpanded = true;

          // Ordering ignores case under the invariant culture, so names B, a, C come out as a, B,
          // C.
          this.children.Sort((x, y) => StringComparer.InvariantCultureIgnoreCase.Compare(x.OriginalInterlisName, y.OriginalInterlisName));
        }

        // The local list is returned; FillCollection and CheckForRenamings
        // read Children first so that this list exists.
        return this.children;
      }
    }

    internal override void FillCollection()
    {
      // Earlier entries from another node are dropped so Details shows only this list's domains.
      this.settings.Details.Clear();
      IEnumerable items = this.Children;
      foreach (Details details in this.children)
        this.settings.Details.Add(details);
    }

    protected override bool CheckForRenamings()
    {
      IEnumerable items = this.Children;
      // The first renamed domain ends the search; an empty list yields false.
      foreach (WpfTreeTag tag in this.children)
        if (tag.HasRenamings)
          return true;

      return false;
    }

    internal override string GetDescription(bool useNewMappedNames)
    {
      // An empty list has no scope to describe and yields null.
      IList<Mapper.DomainInfo> domainInfos = this.Payload as IList<Mapper.DomainInfo>;
      if (domainInfos.Count == 0)
        return null;

      Mapper.DomainInfo domainInfo = domainInfos[0];
      // Table scope is checked before topic scope because a table-level list also carries the
      // table's topic; with mapped names requested, the mapped name is used only when a mapping is
      // found.
      if (domainInfo.ParentTable != null)
      {
        string tableName = domainInfo.ParentTable.Table.Name;
        Mapper.TableMapping tableMap;
        if (useNewMappedNames && this.TryGetTableMap(domainInfo.ParentTable, out tableMap))
          tableName = tableMap.TopobaseName;

        return string.Format(Properties.Resources.DomainsInTable, tableName);
      }
      else if (domainInfo.ParentTopic != null)
      {
        string topicName = domainInfo.ParentTopic.Topic.Name;
        Mapper.TopicMapping topicMap;
        if (useNewMappedNames && this.TryGetTopicMap(domainInfo.ParentTopic, out topicMap))
          topicName = topicMap.TopobaseName;

        return string.Format(Properties.Resources.DomainsInTopic, topicName);
      }

      // Neither parent is set, so the domains belong to no topic or table.
      return Properties.Resources.GlobalDomains;
    }
  }

  /// <summary>
  /// Leaf node for one domain; Payload is its DomainInfo.
  /// </summary>
  public class WpfDomainTag : WpfTreeTag
  {
    internal WpfDomainTag(TagSettings settings, WpfTreeTag parent, Mapper.DomainInfo domain)
      : base(settings, parent)
    {
      this.Payload = domain;
      this.Image = this.settings.GetImage("DomainTable");
      this.OriginalInterlisName = domain.Domain.Name;

      // Sets NewMappedName from the stored mapping, or the Interlis name when none is found.
      this.ResetValues();
    }

    internal override void ResetValues()
    {
      Mapper.DomainInfo domainInfo = (Mapper.DomainInfo)this.Payload;

      Mapper.DomainMapping domainMap;
      if (this.TryGetDomainMap(domainInfo, out domainMap))
        this.NewMappedName = domainMap.TopobaseName;
      else
        this.NewMappedName = this.OriginalInterlisName;
    }

    internal override string GetDescription(bool useNewMappedNames)
    {
      // A single domain has no detail heading, so the description is empty.
      return string.Empty;
    }

    protected override bool CheckForRenamings()
    {
      Mapper.DomainInfo info = (Mapper.DomainInfo)this.Payload;

      Mapper.DomainMapping domainMap;
      // A domain counts as renamed only when a mapping exists and does not keep the original name;
      // no mapping means no renaming.
      if (this.TryGetDomainMap(info, out domainMap))
        return !domainMap.KeepOriginalName;

      return false;
    }
  }

  /// <summary>
  /// Groups topics under one node; Payload is a list of TopicInfo that all share the same parent
  /// topic, which is null for top-level topics.
  /// </summary>
  public class WpfTopicListTag : WpfTreeTag
  {
    private List<WpfTopicTag> children;

    internal WpfTopicListTag(TagSettings settings, WpfTreeTag parent, Mapper.TopicInfo parentTopic, IEnumerable<Mapper.ITopic> topics) : base(settings, parent)
    {
      List<Mapper.TopicInfo> tagInfos = new List<Mapper.TopicInfo>();
      foreach (Mapper.ITopic topic in topics)
        tagInfos.Add(new Mapper.TopicInfo(parentTopic, topic));

      this.Payload = tagInfos;
      this.Image = this.settings.GetImage("Topics");
      this.OriginalInterlisName = Properties.Resources.TreeNodeTopics;
      this.NewMappedName = this.OriginalInterlisName;
    }

    public override IEnumerable Children
    {
      get
      {
        if (this.children == null)
        {
          this.children = new List<WpfTopicTag>();
          foreach (Mapper.TopicInfo topicInfo in (ICollection<Mapper.TopicInfo>)this.Payload)
          {
            WpfTopicTag topicTag = new WpfTopicTag(this.settings, this, topicInfo);
            topicTag.SupportChangesOnMappedName = true;
            topicTag.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(topicTag.ItemNameChanged);
            this.children.Add(topicTag);
          }

          // Unlike the domain list, a topic list always opens itself once its children are built.
          this.IsExpanded = true;

          this.children.Sort((x, y) => StringComparer.InvariantCultureIgnoreCase.Compare(x.OriginalInterlisName, y.OriginalInterlisName));
        }

        return this.children;
      }
    }

    internal override void FillCollection()
    {
      this.settings.Details.Clear();
      // Reading Children here builds the topic tags if needed, and they are added in their sorted
      // order.
      foreach (Details details in this.Children)
        this.settings.Details.Add(details);
    }

    internal override string GetDescription(bool useNewMappedNames)
    {
      // An empty list yields null; otherwise the first entry's parent stands for all entries.
      List<Mapper.TopicInfo> topicInfos = this.Payload as List<Mapper.TopicInfo>;
      if (topicInfos.Count == 0)
        return null;

      Mapper.TopicInfo topicInfo = topicInfos[0];
      if (topicInfo.Parent != null)
      {
        // The description uses the parent topic's name and its mapping.
        string topicName = topicInfo.Parent.Topic.Name;
        Mapper.TopicMapping topicMap;
        if (useNewMappedNames && this.TryGetTopicMap(topicInfo.Parent, out topicMap))
          topicName = topicMap.TopobaseName;

        return string.Format(Properties.Resources.SubTopics, topicName);
      }

      // No parent topic means these are top-level topics.
      return Properties.Resources.GlobalTopics;
    }

    protected override bool CheckForRenamings()
    {
      // Reading Children builds the topic tags if needed; the first renamed topic ends the search.
      foreach (WpfTopicTag child in this.Children)
        if (child.HasRenamings)
          return true;

      return false;
    }
  }

  /// <summary>
  /// Node for one topic; its children mix a domain list, a subtopic list and the tables shown
  /// directly under the topic.
  /// </summary>
  public class WpfTopicTag : WpfTreeTag
  {
    /// <summary>
    /// Built once on first read of Children.
    /// </summary>
    private List<WpfTreeTag> children;

    internal WpfTopicTag(TagSettings settings, WpfTreeTag parent, Mapper.TopicInfo topic)
      : base(settings, parent)
    {
      this.Payload = topic;
      this.Image = this.settings.GetImage("Topic");
      this.OriginalInterlisName = topic.Topic.Name;

      this.ResetValues();
    }

    internal override void ResetValues()
    {
      Mapper.TopicInfo topicInfo = (Mapper.TopicInfo)this.Payload;

      Mapper.TopicMapping topicMap;
      if (this.TryGetTopicMap(topicInfo, out topicMap))
        this.NewMappedName = topicMap.TopobaseName;
      else
        this.NewMappedName = this.OriginalInterlisName;
    }

    public override IEnumerable Children
    {
      get
      {
        if (this.children == null)
        {
          this.children = new List<WpfTreeTag>();

          Mapper.TopicInfo topicInfo = (Mapper.TopicInfo)this.Payload;

          //Tables
          MultiHashMap<string, Mapper.ITable, List<Mapper.ITable>> parentToTables = new MultiHashMap<string, Mapper.ITable, List<Mapper.ITable>>(
            StringComparer.OrdinalIgnoreCase, Autodesk.Map.IM.Collections.Generic.ContainerManipulators.CollectingListManipulator<Mapper.ITable>.Instance);

          // parentToTables maps a parent table name to the tables shown under it, with the empty
          // string for tables shown directly under the topic, and tableInfos maps each table name
          // to its TableInfo; both use the same case-insensitive comparer, so Road and ROAD are
          // one key.
          HashMap<string, Mapper.TableInfo> tableInfos = new HashMap<string, Mapper.TableInfo>(parentToTables.KeysComparer);

          this.AnalyzeTables(parentToTables, tableInfos, null, topicInfo.Topic.Tables);

          // Only tables filed under the empty key become direct children; each table tag then
          // finds its own children in the same shared maps.
          foreach (Mapper.ITable table in parentToTables[string.Empty])
          {
            WpfTableTag tableTag = new WpfTableTag(this.settings, this, table.Name, parentToTables, tableInfos);
            tableTag.SupportChangesOnMappedName = true;
            tableTag.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(tableTag.ItemNameChanged);
            this.children.Add(tableTag);
          }

          // Tables are sorted before the list nodes are inserted, so those list nodes stay at the
          // front.
          this.children.Sort((x, y) => StringComparer.InvariantCultureIgnoreCase.Compare(x.OriginalInterlisName, y.OriginalInterlisName));

          //Topics
          bool hasTopics = false;
          // The loop only tests whether the sequence has any element and stops at the first.
          foreach (Mapper.ITopic tp in topicInfo.Topic.Topics)
          {
            hasTopics = true;
            break;
          }

          if (hasTopics)
            this.children.Insert(0, new WpfTopicListTag(this.settings, this, topicInfo, topicInfo.Topic.Topics));

          //Domains
          bool hasDomains = false;
          foreach (Mapper.IDomain dom in topicInfo.Topic.Domains)
          {
            hasDomains = true;
            break;
          }

          // Both list nodes are inserted at index 0 with the domain list last, so the final order
          // is domain list, subtopic list, then the tables A to Z; the domain list also needs
          // IncludeDomains.
          if (hasDomains && this.settings.IncludeDomains)
            this.children.Insert(0, new WpfDomainListTag(this.settings, this, topicInfo, null, topicInfo.Topic.Domains));
        }

        return this.children;
      }
    }

    internal override void FillCollection()
    {
      this.settings.Details.Clear();
      // Only table tags are listed; the domain and topic list nodes are skipped.
      foreach (object child in this.Children)
      {
        WpfTableTag tableTag = child as WpfTableTag;
        if (tableTag != null)
          this.AddTagToDetails(tableTag);
      }
    }

    /// <summary>
    /// Adds a table and then, depth first, its table children, so table A holding B plus table C
    /// yields A, B, C; reading tag.Children builds those children if they do not exist yet.
    /// </summary>
    private void AddTagToDetails(WpfTableTag tag)
    {
      this.settings.Details.Add(tag);
      foreach (object child in tag.Children)
      {
        WpfTableTag tableTag = child as WpfTableTag;
        if (tableTag != null)
          this.AddTagToDetails(tableTag);
      }
    }

    internal override string GetDescription(bool useNewMappedNames)
    {
      Mapper.TopicInfo topicInfo = (Mapper.TopicInfo)this.Payload;
      string topicName = topicInfo.Topic.Name;

      // Mapped names use the feature-class wording, original names the table wording.
      if (useNewMappedNames)
      {
        Mapper.TopicMapping topicMap;
        if (this.TryGetTopicMap(topicInfo, out topicMap))
          topicName = topicMap.TopobaseName;

        return string.Format(Properties.Resources.FeatureClassesInTopic, topicName);
      }
      else
        return string.Format(Properties.Resources.TablesInTopic, topicName);
    }

    protected override bool CheckForRenamings()
    {
      Mapper.TopicInfo info = (Mapper.TopicInfo)this.Payload;

      Mapper.TopicMapping topicMap;
      // The topic's own mapping is checked first; when it keeps the name or is missing, any
      // renamed child makes the topic count as renamed.
      if (this.TryGetTopicMap(info, out topicMap) && !topicMap.KeepOriginalName)
        return true;

      foreach (WpfTreeTag child in this.Children)
        if (child.HasRenamings)
          return true;

      return false;
    }

    /// <summary>
    /// Walks the topic's tables and their nested tables depth first, filing each under the name of
    /// the table that contains it, or under the empty string at the top level.
    /// </summary>
    private void AnalyzeTables(MultiHashMap<string, Mapper.ITable, List<Mapper.ITable>> parentToTables, ITbDictionary<string, Mapper.TableInfo> tableInfos, Mapper.TableInfo parentTable, IEnumerable<Mapper.ITable> tables)
    {
      foreach (Mapper.ITable table in tables)
      {
        // TableInfo keeps the structural parent even when the mapping files the table under
        // another name.
        Mapper.TableInfo tableInfo = new Mapper.TableInfo((Mapper.TopicInfo)this.Payload, parentTable, table);
        string parentName = parentTable == null ? string.Empty : parentTable.Table.Name;

        Mapper.TableMapping tableMap;
        // An explicit parent in the mapping overrides nesting, so the table appears under the
        // named table's node instead.
        if (this.TryGetTableMap(tableInfo, out tableMap))
          if (tableMap.HasExplicitParent)
            parentName = tableMap.ExplicitParentName;

        parentToTables.AddValue(parentName, table);

        ((IDictionary<string, Mapper.TableInfo>)tableInfos).Add(table.Name, tableInfo);

        // This table's info becomes the parent of its nested tables.
        this.AnalyzeTables(parentToTables, tableInfos, tableInfo, table.Tables);
      }
    }
  }

  /// <summary>
  /// Node for one table; its children are the tables filed under its name plus an optional domain
  /// list, and its Details are its attributes.
  /// </summary>
  public class WpfTableTag : WpfTreeTag
  {
    private List<WpfTreeTag> children;
    /// <summary>
    /// Shared with the topic tag and every table tag of the same topic, so children are found by
    /// name without walking the model again.
    /// </summary>
    private MultiHashMap<string, Mapper.ITable, List<Mapper.ITable>> parentToTables;
    private HashMap<string, Mapper.TableInfo> tableInfos;

    internal WpfTableTag(TagSettings settings, WpfTreeTag parent,  string tableName, MultiHashMap<string, Mapper.ITable, List<Mapper.ITable>> parentToTables, HashMap<string, Mapper.TableInfo> tableInfos)
      : base(settings, parent)
    {
      // Names passed in come from tables that AnalyzeTables put into tableInfos.
      Mapper.TableInfo tableInfo = tableInfos[tableName];

      this.Payload = tableInfo;
      this.parentToTables = parentToTables;
      this.tableInfos = tableInfos;

      this.OriginalInterlisName = tableInfo.Table.Name;

      this.ResetValues();
    }

    internal override void ResetValues()
    {
      // The image is recomputed on every reset and again whenever an attribute's NewMappedName
      // changes.
      this.Image = this.settings.GetImage(this.GetImageName((Mapper.TableInfo)this.Payload));

      Mapper.TableMapping tableMap;
      if (this.TryGetTableMap((Mapper.TableInfo)this.Payload, out tableMap))
        this.NewMappedName = tableMap.TopobaseName;
      else
        this.NewMappedName = this.OriginalInterlisName;

      this.RecursivlyCheckForRenamings();
    }

    public override IEnumerable Children
    {
      get
      {
        if (this.children == null)
        {
          Mapper.TableInfo tableInfo = (Mapper.TableInfo)this.Payload;
          this.children = new List<WpfTreeTag>();

          ICollection<Mapper.ITable> tables;
          // A table with nothing filed under its name gets no table children.
          if (this.parentToTables.TryGetValue(tableInfo.Table.Name, out tables))
            foreach (Mapper.ITable table in tables)
            {
              WpfTableTag tableTag = new WpfTableTag(this.settings, this, table.Name, this.parentToTables, this.tableInfos);
              tableTag.SupportChangesOnMappedName = true;
              tableTag.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(tableTag.ItemNameChanged);
              this.children.Add(tableTag);
            }

          this.children.Sort((x, y) => StringComparer.InvariantCultureIgnoreCase.Compare(x.OriginalInterlisName, y.OriginalInterlisName));

          //Domains
          bool hasDomains = false;
          foreach (Mapper.IDomain dom in tableInfo.Table.Domains)
          {
            hasDomains = true;
            break;
          }

          // The domain list receives both the table's topic and the table itself, so its
          // description names the table.
          if (hasDomains && this.settings.IncludeDomains)
            this.children.Insert(0, new WpfDomainListTag(this.settings, this, tableInfo.ParentTopic, tableInfo, tableInfo.Table.Domains));
        }

        return this.children;
      }
    }
    
    internal override void FillCollection()
    {
      this.settings.Details.Clear();

      Mapper.TableInfo info = (Mapper.TableInfo)this.Payload;
      // Entries are collected and sorted locally before being published, so the shared collection
      // only receives them in final order.
      List<Details> attrTagSource = new List<Details>();
      foreach (Mapper.IAttribute attr in info.Table.Attributes)
      {
        Details d = new Details();
        d.Image = this.settings.GetImage(GetImageName(attr.Type));
        d.OriginalInterlisName = attr.Name;

        Mapper.AttributeMapping attrMap;
        if (this.TryGetAttrMap(info, attr, out attrMap))
          d.NewMappedName = attrMap.TopobaseName;
        else
          d.NewMappedName = attr.Name;

        // Renaming is switched off for attributes whose type has numeric value 7; all others can
        // be renamed.
        if (attr.Type == (Autodesk.Map.IM.Data.FeatureClassType)7)
          d.SupportChangesOnMappedName = false;
        else
          d.SupportChangesOnMappedName = true;

        if (attr.SupportsDefaultValue)
        {
          d.SupportsDefaultValue = true;
          // attrMap is tested for null here, which is the case when no attribute mapping was
          // found; then no default value is preset.
          d.DefaultValue = attrMap == null ? null : attrMap.DefaultValue;
          d.DefaultValuesMap = attr.CreateDefaultValuesMap(this.settings.Connection);
        }
        else
        {
          d.SupportsDefaultValue = false;
          d.DefaultValue = null;
          d.DefaultValuesMap = null;
        }

        d.Payload = new KeyValuePair<Mapper.TableInfo, Mapper.IAttribute>(info, attr);
        // Besides the general handlers, NewMappedNameChanged reacts on this table tag, so editing
        // an attribute name refreshes the table's image and renaming state.
        d.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(this.ItemNameChanged);
        d.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(NewMappedNameChanged);
        d.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(DefaultValueChanged);
        attrTagSource.Add(d);
      }

      attrTagSource.Sort((x, y) => StringComparer.InvariantCultureIgnoreCase.Compare(x.OriginalInterlisName, y.OriginalInterlisName));

      foreach (Details details in attrTagSource)
        this.settings.Details.Add(details);
    }
    
    /// <summary>
    /// The table counts as renamed when its own name changes, when any attribute mapping changes a
    /// name, or when any child counts as renamed.
    /// </summary>
    protected override bool CheckForRenamings()
    {
      Mapper.TableMapping tableMap;
      if (this.TryGetTableMap((Mapper.TableInfo)this.Payload, out tableMap))
      {
        if (!tableMap.KeepOriginalName)
          return true;

        foreach (Mapper.AttributeMapping attrMap in tableMap.Attributes)
        {
          if (!attrMap.KeepOriginalName)
          {
            // One exception: an attribute renamed to MappingCreator.GeomAttributeName does not
            // count when it is the table's only attribute of a type other than 6. For example,
            // attributes X (type 6) and Shape, with Shape mapped to that name, leave
            // nonLobAttributes holding only Shape, so the loop continues.
            if (string.Equals(attrMap.TopobaseName, Mapper.MappingCreator.GeomAttributeName, System.StringComparison.OrdinalIgnoreCase))
            {
              List<Mapper.IAttribute> nonLobAttributes = new List<Mapper.IAttribute>();
              Mapper.TableInfo tableInfo = (Mapper.TableInfo)this.Payload;
              foreach (Mapper.IAttribute attr in tableInfo.Table.Attributes)
                if (attr.Type != (Autodesk.Map.IM.Data.FeatureClassType)6)
                  nonLobAttributes.Add(attr);

              if (nonLobAttributes.Count == 1 && string.Equals(nonLobAttributes[0].Name, attrMap.OriginalName, StringComparison.Ordinal))
                continue;
            }

            return true;
          }
        }
      }

      // Children are checked even when the table has no mapping of its own.
      foreach (WpfTreeTag child in this.Children)
        if (child.HasRenamings)
          return true;

      return false;
    }
    
    /// <summary>
    /// Attached to every attribute entry created in FillCollection; only a change of NewMappedName,
    /// matched by exact ordinal name, triggers the refresh.
    /// </summary>
    private void NewMappedNameChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
      if (string.CompareOrdinal("NewMappedName", e.PropertyName) == 0)
      {
        this.Image = this.settings.GetImage(this.GetImageName((Mapper.TableInfo)this.Payload));
        this.RecursivlyCheckForRenamings();
      }
    }
    
    /// <summary>
    /// Only the table's name follows useNewMappedNames; the wording stays the attributes-in-table
    /// resource.
    /// </summary>
    internal override string GetDescription(bool useNewMappedNames)
    {
      Mapper.TableInfo tableInfo = (Mapper.TableInfo)this.Payload;
      string tableName = tableInfo.Table.Name;
      if (useNewMappedNames)
      {
        Mapper.TableMapping tableMap;
        if (this.TryGetTableMap(tableInfo, out tableMap))
          tableName = tableMap.TopobaseName;
      }

      return string.Format(Properties.Resources.AttributesInTable, tableName);
    }
  }
}
