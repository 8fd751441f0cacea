/*
 * Builds a default Mapping that renames the topics, tables, attributes and domains of a data model
 * to names that fit fixed length limits and an ASCII character set. The constructor walks the
 * model tree once, recording each topic, table and domain with its parents, and sorts the three
 * lists. CreateDefaultMapping then names everything in a fixed order: topics, tables, attributes
 * per table, hinted values, and finally domains, which may not reuse any table name. Each naming
 * pass asks MappingHints for a candidate name and a priority, groups items whose candidates
 * coincide, and settles clashes with parent-name or numeric suffixes. Only renames and hint-driven
 * settings are written, and mapping entries that end up empty are pruned.
 */
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Exception;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace BELDERIX.IM.CH.InterlisImport.Mapper
{
  using Autodesk.Map.IM.Collections.Generic;
  using Comparers = Autodesk.Map.IM.Collections.Generic.Comparers;
  using EqualityComparers = Autodesk.Map.IM.Collections.Generic.EqualityComparers;

  /// <summary>
  /// Holds the flattened model contents. CreateDefaultMapping only reads the collected lists and
  /// builds a fresh Mapping on each call.
  /// </summary>
  public class MappingCreator
  {
    /// <summary>
    /// Endings that GetSuffixName keeps at the very end of a name, so a number or parent suffix
    /// goes before them: ROADS_TBL with suffix 2 becomes ROADS_2_TBL. Only the first matching
    /// ending, in this order, is moved.
    /// </summary>
    private static string[] specialEndings = new string[3]
    {
      "_TBL",
      "_TBD",
      "_L"
    };
    private string sourceName;
    private List<TopicInfo> topics;
    private List<TableInfo> tables;
    private List<DomainInfo> domains;
    private MappingHints hints;
    private const int MAX_TOPIC_NAME_LENGTH = 127;
    private const int MAX_TABLE_NAME_LENGTH = 25;
    /// <summary>
    /// Two less than the table limit, so a compound parent's label table, named by adding _L, still
    /// fits within MAX_TABLE_NAME_LENGTH.
    /// </summary>
    private const int MAX_COMPOUND_TABLE_NAME_LENGTH = 23;
    private const int MAX_ATTRIBUTE_NAME_LENGTH = 30;
    private const int MAX_DOMAIN_NAME_LENGTH = 24;

    /// <summary>
    /// Chains to the two-argument constructor with no hints; that constructor substitutes a default
    /// MappingHints.
    /// </summary>
    [DelegationMethod]
    public MappingCreator(IDataModel model) : this(model, null)
    {
    }

    public MappingCreator(IDataModel model, MappingHints hints)
    {
      if (model == null)
        throw new ArgumentNullException(nameof (model));
      this.sourceName = model.Name;
      this.topics = new List<TopicInfo>();
      this.tables = new List<TableInfo>();
      this.domains = new List<DomainInfo>();
      this.hints = hints == null ? new MappingHints() : hints;
      // Model-level domains are collected with no parent topic or table; CreateDomainMappings
      // later puts their entries directly on the Mapping.
      foreach (ITopic topic in model.Topics)
        this.CollectTopic(null, topic);
      foreach (IDomain domain in model.Domains)
        this.CollectDomain(null, null, domain);
      // Sorting gives every later pass an iteration order that does not depend on the order in
      // which the model lists its members.
      this.topics.Sort();
      this.tables.Sort();
      this.domains.Sort();
    }

    /// <summary>
    /// Nested topics keep a link to their parent TopicInfo, which the topic pass uses as a suffix
    /// when names clash.
    /// </summary>
    private void CollectTopic(TopicInfo parent, ITopic topic)
    {
      TopicInfo topicInfo = new TopicInfo(parent, topic);
      this.topics.Add(topicInfo);
      foreach (ITopic childTopic in topic.Topics)
        this.CollectTopic(topicInfo, childTopic);
      foreach (ITable table in topic.Tables)
        this.CollectTable(topicInfo, null, table);
      foreach (IDomain domain in topic.Domains)
        this.CollectDomain(topicInfo, null, domain);
    }

    /// <summary>
    /// Nested tables keep the topic of the enclosing table as ParentTopic plus a link to the
    /// enclosing table. Domains declared in a table get both parents.
    /// </summary>
    private void CollectTable(TopicInfo parentTopic, TableInfo parentTable, ITable table)
    {
      TableInfo tableInfo = new TableInfo(parentTopic, parentTable, table);
      this.tables.Add(tableInfo);
      foreach (ITable childTable in table.Tables)
        this.CollectTable(parentTopic, tableInfo, childTable);
      foreach (IDomain domain in table.Domains)
        this.CollectDomain(parentTopic, tableInfo, domain);
    }

    private void CollectDomain(TopicInfo parentTopic, TableInfo parentTable, IDomain domain)
    {
      DomainInfo domainInfo = new DomainInfo(parentTopic, parentTable, domain);
      this.domains.Add(domainInfo);
    }

    public Mapping CreateDefaultMapping()
    {
      // The passes must run in this order: the attribute, value and domain passes find or create
      // topic and table entries by source name, and the domain pass needs the table names already
      // chosen.
      Mapping mapping = new Mapping();
      mapping.Source.Name = this.sourceName;
      HashSet<string> forbiddenTopicNames = this.hints.GetForbiddenTopicNames();
      this.CreateDefaultTopicMappings(mapping, forbiddenTopicNames);
      HashSet<string> forbiddenTableNames = this.hints.GetForbiddenTableNames();
      HashSet<string> tableNames = this.CreateDefaultTableMappings(mapping, forbiddenTableNames);
      this.CreateDefaultAttributeMappings(mapping);
      this.CreateDefaultValueMappings(mapping);
      // The union uses the hint set's comparer, so the merged set matches names the same way as
      // the forbidden table names.
      HashSet<string> forbidden = HashSet<string>.Union(forbiddenTableNames.Comparer, (IEnumerable<string>) forbiddenTableNames, (IEnumerable<string>) tableNames);
      this.CreateDefaultDomainMappings(mapping, forbidden);
      return mapping;
    }

    /// <summary>
    /// Chooses a target name for each topic. Topics whose candidates are equal under a
    /// culture-invariant, case-sensitive comparison share one priority queue.
    /// </summary>
    private HashSet<string> CreateDefaultTopicMappings(
      Mapping mapping,
      HashSet<string> forbidden)
    {
      HashMap<string, PriorityQueue<int, TopicInfo>> prioritiesByName = new HashMap<string, PriorityQueue<int, TopicInfo>>((IEqualityComparer<string>) StringComparer.InvariantCulture);
      foreach (TopicInfo topic in this.topics)
      {
        int p;
        string key = this.GetTopobaseName(topic, out p);
        PriorityQueue<int, TopicInfo> priorityQueue;
        if (!prioritiesByName.TryGetValue(key, out priorityQueue))
        {
          priorityQueue = new PriorityQueue<int, TopicInfo>((IComparer<int>) Comparers.Int32Comparer.Instance);
          prioritiesByName.Add(key, priorityQueue);
        }
        priorityQueue.Add(p, topic);
      }
      // Holds every name handed out so far across all groups, so a later group cannot take a name
      // an earlier group already used.
      HashSet<string> returnValue = new HashSet<string>((IEqualityComparer<string>) StringComparer.InvariantCulture);
      HashMap<TopicInfo, string> namesByTopic = new HashMap<TopicInfo, string>((IEqualityComparer<TopicInfo>) EqualityComparers.ReferenceEqualityComparer<TopicInfo>.Instance);
      foreach (KeyValuePair<string, PriorityQueue<int, TopicInfo>> keyValuePair in prioritiesByName)
      {
        PriorityQueue<int, TopicInfo> priorityQueue = keyValuePair.Value;
        int count = priorityQueue.Count;
        while (priorityQueue.Count != 0)
        {
          int nextPriority = priorityQueue.NextPriority;
          TopicInfo nextValue = priorityQueue.NextValue;
          priorityQueue.RemoveBest();
          int sequenceIndex = 1;
          // A lone candidate, or one with positive priority, keeps the bare name. Otherwise a
          // nested topic gets its parent's name appended and a top-level topic gets _1. Two
          // top-level topics named Base with priority 0 become Base_1 and then, after the clash,
          // Base_1_2.
          string baseName = count <= 1 || nextPriority > 0 ? keyValuePair.Key : (nextValue.Parent == null ? this.GetSequenceName(keyValuePair.Key, MAX_TOPIC_NAME_LENGTH, sequenceIndex++) : this.GetSuffixName(keyValuePair.Key, nextValue.Parent.Topic.Name, MAX_TOPIC_NAME_LENGTH, 2));
          string name = baseName;
          // Numbers go onto baseName until the name is neither forbidden nor taken. A priority of
          // int.MaxValue accepts a name that is already taken but never a forbidden one. Put
          // reserves the name as part of the test and is skipped when the name is forbidden.
          while (forbidden.Contains(name) || !returnValue.Put(name) && nextPriority < int.MaxValue)
            name = this.GetSequenceName(baseName, MAX_TOPIC_NAME_LENGTH, sequenceIndex++);
          namesByTopic.Add(nextValue, name);
        }
      }
      this.CreateTopicMappings(mapping, namesByTopic);
      return returnValue;
    }

    /// <summary>
    /// Same scheme as topics, but table names clash case-insensitively, and compound parents also
    /// reserve a companion _L label table.
    /// </summary>
    private HashSet<string> CreateDefaultTableMappings(
      Mapping mapping,
      HashSet<string> forbidden)
    {
      HashMap<string, PriorityQueue<int, TableInfo>> prioritiesByName = new HashMap<string, PriorityQueue<int, TableInfo>>((IEqualityComparer<string>) StringComparer.InvariantCultureIgnoreCase);
      // A table nested in a table whose primary geometry is a multi-line or multi-surface label
      // class is not named on its own. It is stored here under the parent's ITable and later gets
      // the parent's name plus _L.
      HashMap<ITable, TableInfo> labelChildByParent = new HashMap<ITable, TableInfo>((IEqualityComparer<ITable>) EqualityComparers.ReferenceEqualityComparer<ITable>.Instance);
      foreach (TableInfo table in this.tables)
      {
        IAttribute primaryGeometry = table.ParentTable == null ? null : this.GetPrimaryGeometry(table.ParentTable);
        if (primaryGeometry != null && (primaryGeometry.Type == FeatureClassType.MultiLineLabelFC || primaryGeometry.Type == FeatureClassType.MultiSurfaceLabelFC))
          labelChildByParent.Add(table.ParentTable.Table, table);
        else
        {
          string key = this.GetTopobaseName(table, out int p);
          PriorityQueue<int, TableInfo> priorityQueue;
          if (!prioritiesByName.TryGetValue(key, out priorityQueue))
          {
            priorityQueue = new PriorityQueue<int, TableInfo>((IComparer<int>) Comparers.Int32Comparer.Instance);
            prioritiesByName.Add(key, priorityQueue);
          }
          priorityQueue.Add(p, table);
        }
      }
      HashSet<string> returnValue = new HashSet<string>((IEqualityComparer<string>) StringComparer.InvariantCultureIgnoreCase);
      HashMap<TableInfo, string> namesByTable = new HashMap<TableInfo, string>((IEqualityComparer<TableInfo>) EqualityComparers.ReferenceEqualityComparer<TableInfo>.Instance);
      // Keyed by topic name and hinted parent name, compared culture-invariantly and
      // case-sensitively.
      HashMap<OrderedPair<string>, string> sharedNameByTopicAndParent = new HashMap<OrderedPair<string>, string>((IEqualityComparer<OrderedPair<string>>) new EqualityComparers.OrderedPairEqualityComparer<string>((IEqualityComparer<string>) StringComparer.InvariantCulture));
      foreach (KeyValuePair<string, PriorityQueue<int, TableInfo>> keyValuePair in prioritiesByName)
      {
        PriorityQueue<int, TableInfo> priorityQueue = keyValuePair.Value;
        int count = priorityQueue.Count;
        while (priorityQueue.Count != 0)
        {
          int nextPriority = priorityQueue.NextPriority;
          TableInfo nextValue = priorityQueue.NextValue;
          priorityQueue.RemoveBest();
          int sequenceIndex = 1;
          IAttribute primaryGeometry = this.GetPrimaryGeometry(nextValue);
          // A compound parent is a table whose own primary geometry is a label class. It gets the
          // shorter length limit so that its _L companion fits.
          bool isCompoundParent = primaryGeometry != null && (primaryGeometry.Type == FeatureClassType.MultiSurfaceLabelFC || primaryGeometry.Type == FeatureClassType.MultiLineLabelFC);
          int maxLength = isCompoundParent ? MAX_COMPOUND_TABLE_NAME_LENGTH : MAX_TABLE_NAME_LENGTH;
          string parentName;
          string labelAttributeName;
          // When the hints give a table a parent and a label, tables with the same topic and
          // parent share one name. The first such table decides the name, and sharedNameByTopicAndParent hands it to
          // the rest.
          bool isLabelFc = this.hints.GetParentAndLabel(nextValue, out parentName, out labelAttributeName) && labelAttributeName != null;
          string tableName = null;
          if (isLabelFc)
          {
            // Later tables with the same pair reuse the stored name as it is, without checking or
            // reserving it again.
            if (!sharedNameByTopicAndParent.TryGetValue(new OrderedPair<string>(nextValue.ParentTopic.Topic.Name, parentName), out tableName))
              tableName = null;
          }
          if (tableName == null)
          {
            // Label-class tables always keep the bare candidate because the group shares it. In
            // any other clash, the enclosing table's name is appended, or the topic's name for a
            // top-level table: two priority-0 tables Gebaeude in topics A and B become Gebaeude_A
            // and Gebaeude_B.
            string baseName = count <= 1 || isLabelFc || nextPriority > 0 ? keyValuePair.Key : (nextValue.ParentTable == null ? this.GetSuffixName(keyValuePair.Key, nextValue.ParentTopic.Topic.Name, maxLength, 2) : this.GetSuffixName(keyValuePair.Key, nextValue.ParentTable.Table.Name, maxLength, 2));
            // The suffix comes from a raw topic or table name, so the result goes through the
            // table rules again: sanitized, cut to the limit, kept from starting with TB_, and
            // given _TBL again for label classes.
            baseName = MappingCreator.GetTopobaseTableName(baseName, isCompoundParent, isLabelFc);
            tableName = baseName;
            string labelTableName = isCompoundParent ? string.Format("{0}_L", tableName) : null;
            // Renumber while the table name is forbidden or taken, or, for a compound parent,
            // while its _L companion is forbidden or taken. The companion is reserved by Put
            // inside this test, and only once the table name itself has passed.
            while (forbidden.Contains(tableName) || returnValue.Contains(tableName) && nextPriority < int.MaxValue || isCompoundParent && (forbidden.Contains(labelTableName) || !returnValue.Put(labelTableName) && nextPriority < int.MaxValue))
            {
              // The number goes before any special ending, so base Roads_TBL with index 2 gives
              // Roads_2_TBL.
              tableName = this.GetSequenceName(baseName, maxLength, sequenceIndex++);
              if (isCompoundParent)
                labelTableName = string.Format("{0}_L", tableName);
            }
            returnValue.Put(tableName);
            if (isLabelFc)
            {
              sharedNameByTopicAndParent.Add(new OrderedPair<string>(nextValue.ParentTopic.Topic.Name, parentName), tableName);
            }
          }
          namesByTable.Add(nextValue, tableName);
          if (isCompoundParent)
            namesByTable.Add(labelChildByParent[nextValue.Table], string.Format("{0}_L", tableName));
        }
      }
      this.CreateTableMappings(mapping, namesByTable);
      return returnValue;
    }

    /// <summary>
    /// Attributes are named per table, so clashes only count within one table. The forbidden set
    /// starts with the hinted names plus FID and JOB_VERSION and grows with each name handed out.
    /// </summary>
    private void CreateDefaultAttributeMappings(Mapping mapping)
    {
      foreach (TableInfo info in this.tables)
      {
        HashSet<string> forbiddenAttributeNames = this.hints.GetForbiddenAttributeNames(info);
        foreach (string forbiddenAttributeName in MappingCreator.ForbiddenAttributeNames)
          forbiddenAttributeNames.Add(forbiddenAttributeName);
        IAttribute geometry = this.GetPrimaryGeometry(info);
        // The primary geometry claims GEOM first if that name is still free. If it is not free,
        // geometry is cleared and the attribute goes through ordinary naming below.
        if (geometry != null && forbiddenAttributeNames.Put(MappingCreator.GeomAttributeName))
          this.CreateAttributeMapping(mapping, info, geometry, MappingCreator.GeomAttributeName);
        else
          geometry = null;
        HashMap<string, PriorityQueue<int, IAttribute>> priorities = new HashMap<string, PriorityQueue<int, IAttribute>>((IEqualityComparer<string>) StringComparer.InvariantCultureIgnoreCase);
        foreach (IAttribute attribute in info.Table.Attributes)
        {
          // Skips the geometry attribute already mapped to GEOM, matched by exact ordinal name.
          if (geometry == null || !StringComparer.Ordinal.Equals(geometry.Name, attribute.Name))
          {
            int p;
            string tbName = this.GetTopobaseName(info, attribute, out p);
            PriorityQueue<int, IAttribute> priorityQueue;
            if (!priorities.TryGetValue(tbName, out priorityQueue))
            {
              priorityQueue = new PriorityQueue<int, IAttribute>((IComparer<int>) Comparers.Int32Comparer.Instance);
              priorities.Add(tbName, priorityQueue);
            }
            priorityQueue.Add(p, attribute);
          }
        }
        foreach (KeyValuePair<string, PriorityQueue<int, IAttribute>> keyValuePair in priorities)
        {
          string tbName = keyValuePair.Key;
          PriorityQueue<int, IAttribute> priorityQueue = keyValuePair.Value;
          // The index runs across the whole group. If nothing is forbidden, three attributes with
          // candidate NAME become NAME, NAME_1 and NAME_2, because tbName keeps the last name
          // tried.
          int sequenceIndex = 1;
          while (priorityQueue.Count != 0)
          {
            IAttribute nextValue = priorityQueue.NextValue;
            priorityQueue.RemoveBest();
            // Here priority only sets the order of removal. Unlike topics and tables, every
            // attribute must end with a distinct name, whatever its priority.
            while (!forbiddenAttributeNames.Put(tbName))
              tbName = this.GetSequenceName(keyValuePair.Key, MAX_ATTRIBUTE_NAME_LENGTH, sequenceIndex++);
            this.CreateAttributeMapping(mapping, info, nextValue, tbName);
          }
        }
      }
    }

    /// <summary>
    /// Copies each table's hinted values as ValueMapping entries. Topic and table entries are
    /// created under the source names when the earlier passes left none.
    /// </summary>
    private void CreateDefaultValueMappings(Mapping mapping)
    {
      foreach (TableInfo info in this.tables)
      {
        ICollection<KeyValuePair<string, string>> values = this.hints.GetValues(info);
        if (values.Count != 0)
        {
          string topicName = info.ParentTopic.Topic.Name;
          TopicMapping topic;
          if (!mapping.TryGetValue(topicName, out topic))
          {
            topic = new TopicMapping(topicName, null);
            mapping.Add(topic);
          }
          string tableName = info.Table.Name;
          TableMapping table;
          if (!topic.TryGetValue(tableName, out table))
          {
            table = new TableMapping(tableName, null);
            topic.Add(table);
          }
          foreach (KeyValuePair<string, string> keyValuePair in values)
          {
            table.Add(new ValueMapping(keyValuePair.Key, keyValuePair.Value));
          }
        }
      }
    }

    /// <summary>
    /// Only one representative of each group of equivalent domains is named; the other members take
    /// its name at the end. Table names are forbidden here, so no domain ends up with a table's
    /// name.
    /// </summary>
    private HashSet<string> CreateDefaultDomainMappings(
      Mapping mapping,
      HashSet<string> forbidden)
    {
      HashMap<DomainInfo, List<DomainInfo>> equivalentLists = this.GroupDomainsByEquivalence();
      HashMap<string, PriorityQueue<int, DomainInfo>> prioritiesByName = new HashMap<string, PriorityQueue<int, DomainInfo>>((IEqualityComparer<string>) StringComparer.InvariantCultureIgnoreCase);
      foreach (DomainInfo current in equivalentLists.Keys)
      {
        int p;
        string key = this.GetTopobaseName(current, out p);
        PriorityQueue<int, DomainInfo> priorityQueue;
        if (!prioritiesByName.TryGetValue(key, out priorityQueue))
        {
          priorityQueue = new PriorityQueue<int, DomainInfo>((IComparer<int>) Comparers.Int32Comparer.Instance);
          prioritiesByName.Add(key, priorityQueue);
        }
        priorityQueue.Add(p, current);
      }
      HashSet<string> returnValue = new HashSet<string>((IEqualityComparer<string>) StringComparer.InvariantCultureIgnoreCase);
      HashMap<DomainInfo, string> namesByDomain = new HashMap<DomainInfo, string>((IEqualityComparer<DomainInfo>) EqualityComparers.ReferenceEqualityComparer<DomainInfo>.Instance);
      foreach (KeyValuePair<string, PriorityQueue<int, DomainInfo>> keyValuePair in prioritiesByName)
      {
        PriorityQueue<int, DomainInfo> priorityQueue = keyValuePair.Value;
        while (priorityQueue.Count != 0)
        {
          int nextPriority = priorityQueue.NextPriority;
          DomainInfo nextValue = priorityQueue.NextValue;
          priorityQueue.RemoveBest();
          int sequenceIndex = 1;
          // When a parent suffix is used, it is the domain's table name, else its topic name,
          // else, for a model-level domain, a number, all within MAX_DOMAIN_NAME_LENGTH.
          string baseName = keyValuePair.Value.Count <= 1 || nextPriority > 0 ? keyValuePair.Key : (nextValue.ParentTable == null ? (nextValue.ParentTopic == null ? this.GetSequenceName(keyValuePair.Key, MAX_DOMAIN_NAME_LENGTH, sequenceIndex++) : this.GetSuffixName(keyValuePair.Key, nextValue.ParentTopic.Topic.Name, MAX_DOMAIN_NAME_LENGTH, 2)) : this.GetSuffixName(keyValuePair.Key, nextValue.ParentTable.Table.Name, MAX_DOMAIN_NAME_LENGTH, 2));
          string name = baseName;
          while (forbidden.Contains(name) || !returnValue.Put(name) && nextPriority < int.MaxValue)
            name = this.GetSequenceName(baseName, MAX_DOMAIN_NAME_LENGTH, sequenceIndex++);
          namesByDomain.Add(nextValue, name);
        }
      }
      // The other members of each group receive the representative's name without a clash check,
      // so equivalent domains share one target name.
      foreach (KeyValuePair<DomainInfo, List<DomainInfo>> keyValuePair in equivalentLists)
      {
        string representativeName = namesByDomain[keyValuePair.Key];
        foreach (DomainInfo domainInfo in keyValuePair.Value)
          namesByDomain.Add(domainInfo, representativeName);
      }
      this.CreateDomainMappings(mapping, namesByDomain);
      return returnValue;
    }

    /// <summary>
    /// Writes only what differs from the source. An existing entry gets a null TopobaseName when
    /// the name is unchanged and is removed if that leaves it a null mapping. A missing entry is
    /// created only for a real rename. Entries are looked up by source topic name.
    /// </summary>
    private void CreateTopicMappings(Mapping mapping, HashMap<TopicInfo, string> map)
    {
      foreach (TopicInfo topic in this.topics)
      {
        string name = topic.Topic.Name;
        string topobaseName = map[topic];
        bool isUnchanged = StringComparer.InvariantCulture.Equals(name, topobaseName);
        TopicMapping topicMapping;
        if (mapping.TryGetValue(name, out topicMapping))
        {
          topicMapping.TopobaseName = isUnchanged ? null : topobaseName;
          if (topicMapping.IsNullMapping)
            mapping.RemoveTopic(topicMapping.OriginalName);
        }
        else if (!isUnchanged)
          mapping.Add(new TopicMapping(name, topobaseName));
      }
    }

    /// <summary>
    /// A table needs an entry when it is renamed or when the hints give it a parent and a label. A
    /// topic entry created only to hold the table is removed again at the end of the iteration if
    /// it ends up a null mapping.
    /// </summary>
    private void CreateTableMappings(Mapping mapping, HashMap<TableInfo, string> map)
    {
      foreach (TableInfo table in this.tables)
      {
        string tableName = table.Table.Name;
        string topobaseName = map[table];
        bool isUnchanged = StringComparer.InvariantCulture.Equals(tableName, topobaseName);
        bool hasParentAndLabel = this.hints.GetParentAndLabel(table, out string parentName, out string labelAttributeName);
        string topicName = table.ParentTopic.Topic.Name;
        TopicMapping topic;
        if (!mapping.TryGetValue(topicName, out topic))
        {
          // An unchanged table without parent or label hints needs no entry, so no empty topic is
          // created for it.
          if (isUnchanged && !hasParentAndLabel)
            continue;
          topic = new TopicMapping(topicName, null);
          mapping.Add(topic);
        }
        TableMapping tableMapping;
        if (topic.TryGetValue(tableName, out tableMapping))
        {
          tableMapping.TopobaseName = isUnchanged ? null : topobaseName;
          if (hasParentAndLabel)
          {
            tableMapping.ExplicitParentName = parentName;
            tableMapping.LabelAttributeName = labelAttributeName;
          }
          if (tableMapping.IsNullMapping)
            topic.RemoveTable(tableMapping.OriginalName);
        }
        else if (!isUnchanged || hasParentAndLabel)
        {
          tableMapping = new TableMapping(tableName, isUnchanged ? null : topobaseName);
          if (hasParentAndLabel)
          {
            tableMapping.ExplicitParentName = parentName;
            tableMapping.LabelAttributeName = labelAttributeName;
          }
          topic.Add(tableMapping);
        }
        if (topic.IsNullMapping)
          mapping.RemoveTopic(topic.OriginalName);
      }
    }

    /// <summary>
    /// Records an attribute's target name and hinted default value. A default rejected by
    /// ValidateDefaultValue is dropped; the call receives it by ref and may rewrite it.
    /// </summary>
    private void CreateAttributeMapping(
      Mapping mapping,
      TableInfo info,
      IAttribute attribute,
      string tbName)
    {
      bool isUnchanged = StringComparer.InvariantCulture.Equals(attribute.Name, tbName);
      string defaultValue = this.hints.GetDefaultValue(info, attribute);
      if (!attribute.ValidateDefaultValue(ref defaultValue))
        defaultValue = null;
      string topicName = info.ParentTopic.Topic.Name;
      TopicMapping topic;
      if (!mapping.TryGetValue(topicName, out topic))
      {
        // With nothing to record and no entry yet, this returns before creating empty topic or
        // table entries.
        if (isUnchanged && defaultValue == null)
          return;
        topic = new TopicMapping(topicName, null);
        mapping.Add(topic);
      }
      string tableName = info.Table.Name;
      TableMapping table;
      if (!topic.TryGetValue(tableName, out table))
      {
        if (isUnchanged && defaultValue == null)
          return;
        table = new TableMapping(tableName, null);
        topic.Add(table);
      }
      AttributeMapping attributeMapping;
      if (table.TryGetValue(attribute.Name, out attributeMapping))
      {
        attributeMapping.TopobaseName = isUnchanged ? null : tbName;
        attributeMapping.DefaultValue = defaultValue;
        if (attributeMapping.IsNullMapping)
          table.RemoveAttribute(attributeMapping.OriginalName);
      }
      else if (!isUnchanged || defaultValue != null)
      {
        attributeMapping = new AttributeMapping(attribute.Name, tbName);
        attributeMapping.DefaultValue = defaultValue;
        table.Add(attributeMapping);
      }
      // Pruning climbs upward: an empty table entry is removed, then its topic if that left the
      // topic empty.
      if (!table.IsNullMapping)
        return;
      topic.RemoveTable(table.OriginalName);
      if (!topic.IsNullMapping)
        return;
      mapping.RemoveTopic(topic.OriginalName);
    }

    /// <summary>
    /// Puts each domain's entry at the level where the domain was declared: on the Mapping, on its
    /// topic, or on its table inside the topic. Parent entries are created only to record a rename
    /// and are pruned again if they end up null mappings.
    /// </summary>
    private void CreateDomainMappings(Mapping mapping, HashMap<DomainInfo, string> map)
    {
      foreach (DomainInfo domain in this.domains)
      {
        string name = domain.Domain.Name;
        string topobaseName = map[domain];
        bool isUnchanged = StringComparer.InvariantCulture.Equals(name, topobaseName);
        DomainMapping domainMapping;
        if (domain.ParentTopic == null)
        {
          if (mapping.TryGetValue(name, out domainMapping))
          {
            domainMapping.TopobaseName = isUnchanged ? null : topobaseName;
            if (domainMapping.IsNullMapping)
              mapping.RemoveDomain(domainMapping.OriginalName);
          }
          else if (!isUnchanged)
            mapping.Add(new DomainMapping(name, topobaseName));
        }
        else
        {
          string topicName = domain.ParentTopic.Topic.Name;
          TopicMapping topic;
          if (!mapping.TryGetValue(topicName, out topic))
          {
            if (isUnchanged)
              continue;
            topic = new TopicMapping(topicName, null);
            mapping.Add(topic);
          }
          if (domain.ParentTable == null)
          {
            if (topic.TryGetValue(name, out domainMapping))
            {
              domainMapping.TopobaseName = isUnchanged ? null : topobaseName;
              if (domainMapping.IsNullMapping)
                topic.RemoveDomain(domainMapping.OriginalName);
            }
            else if (!isUnchanged)
              topic.Add(new DomainMapping(name, topobaseName));
            if (topic.IsNullMapping)
              mapping.RemoveTopic(topic.OriginalName);
          }
          else
          {
            string tableName = domain.ParentTable.Table.Name;
            TableMapping table;
            if (!topic.TryGetValue(tableName, out table))
            {
              if (isUnchanged)
                continue;
              table = new TableMapping(tableName, null);
              topic.Add(table);
            }
            if (table.TryGetValue(name, out domainMapping))
            {
              domainMapping.TopobaseName = isUnchanged ? null : topobaseName;
              if (domainMapping.IsNullMapping)
                table.RemoveDomain(domainMapping.OriginalName);
            }
            else if (!isUnchanged)
              table.Add(new DomainMapping(name, topobaseName));
            if (table.IsNullMapping)
            {
              topic.RemoveTable(table.OriginalName);
              if (topic.IsNullMapping)
                mapping.RemoveTopic(topic.OriginalName);
            }
          }
        }
      }
    }

    /// <summary>
    /// Picks the attribute whose candidate name, after hints and attribute rules, equals GEOM
    /// case-insensitively. When several qualify, only a strictly higher priority replaces the
    /// current one, so ties keep the first in attribute order. Returns null when none qualifies.
    /// </summary>
    private IAttribute GetPrimaryGeometry(TableInfo info)
    {
      for (int index = 0; index < 2; ++index)
      {
        IAttribute geometry = null;
        int geometryPriority = int.MinValue;
        foreach (IAttribute attribute in info.Table.Attributes)
        {
          int priority;
          string topobaseAttributeName = this.GetTopobaseName(info, attribute, out priority);
          if (StringComparer.InvariantCultureIgnoreCase.Equals(topobaseAttributeName, MappingCreator.GeomAttributeName) && (geometry == null || priority > geometryPriority))
          {
            geometry = attribute;
            geometryPriority = priority;
          }
        }
        if (geometry != null)
          return geometry;
      }
      return null;
    }

    /// <summary>
    /// Topic names are only trimmed, cut to length and defaulted; their characters are not
    /// sanitized.
    /// </summary>
    private string GetTopobaseName(TopicInfo topic, out int priority) => MappingCreator.GetTopobaseTopicName(this.hints.GetTopicName(topic, out priority));

    /// <summary>
    /// The candidate depends on the table's own geometry and hints: compound parents get the
    /// shorter limit, and a hinted parent with a non-empty label attribute adds the _TBL ending.
    /// </summary>
    private string GetTopobaseName(TableInfo info, out int priority)
    {
      IAttribute primaryGeometry = this.GetPrimaryGeometry(info);
      bool isCompoundParent = primaryGeometry != null && (primaryGeometry.Type == FeatureClassType.MultiSurfaceLabelFC || primaryGeometry.Type == FeatureClassType.MultiLineLabelFC);
      string tableName = this.hints.GetTableName(info, out priority);
      string parentName;
      string labelAttributeName;
      bool isLabelFc = this.hints.GetParentAndLabel(info, out parentName, out labelAttributeName) && !string.IsNullOrEmpty(labelAttributeName);
      return MappingCreator.GetTopobaseTableName(tableName, isCompoundParent, isLabelFc);
    }

    private string GetTopobaseName(
      TableInfo table,
      IAttribute attribute,
      out int priority)
    {
      return MappingCreator.GetTopobaseAttributeName(this.hints.GetAttributeName(table, attribute, out priority));
    }

    private string GetTopobaseName(DomainInfo domain, out int priority) => MappingCreator.GetTopobaseDomainName(this.hints.GetDomainName(domain, out priority));

    /// <summary>
    /// The number is passed as its own minimum length, so it is never cut short; only the prefix
    /// shrinks to make room. For example, index 12 always keeps both digits.
    /// </summary>
    private string GetSequenceName(string baseName, int maxLength, int sequenceIndex)
    {
      string suffix = sequenceIndex.ToString(CultureInfo.InvariantCulture);
      return this.GetSuffixName(baseName, suffix, maxLength, suffix.Length);
    }

    /// <summary>
    /// Joins prefix and suffix with an underscore within maxLength, moving a special ending to the
    /// end. If the result is too long, the suffix is cut to the room left after the whole prefix,
    /// but not below minSuffixLength, and then the prefix is cut to fit. With a limit of 25 and
    /// minimum 2, a 24-character prefix and suffix PARENT give suffix PA and a 22-character prefix,
    /// 25 characters in all.
    /// </summary>
    private string GetSuffixName(
      string prefix,
      string suffix,
      int maxLength,
      int minSuffixLength)
    {
      string specialEnding = string.Empty;
      for (int index = 0; index < MappingCreator.specialEndings.Length; ++index)
      {
        if (prefix.EndsWith(MappingCreator.specialEndings[index], StringComparison.InvariantCultureIgnoreCase))
        {
          specialEnding = MappingCreator.specialEndings[index];
          prefix = prefix.Substring(0, prefix.Length - specialEnding.Length);
          maxLength -= specialEnding.Length;
          break;
        }
      }
      int maxPrefixLength = maxLength - suffix.Length - 1;
      if (prefix.Length > maxPrefixLength)
      {
        int maxSuffixLength = Math.Max(minSuffixLength, maxLength - prefix.Length - 1);
        if (suffix.Length > maxSuffixLength)
          suffix = suffix.Substring(0, maxSuffixLength);
        int length = maxLength - suffix.Length - 1;
        if (prefix.Length > length)
        {
          prefix = prefix.Substring(0, length);
          // Trimming after the cut can leave the result shorter than maxLength.
          prefix = prefix.Trim();
        }
      }
      // No second underscore when the prefix already ends with one, so A_ and 3 give A_3.
      return prefix.EndsWith("_") ? string.Format("{0}{1}{2}", prefix, suffix, specialEnding) : string.Format("{0}_{1}{2}", prefix, suffix, specialEnding);
    }

    /// <summary>
    /// Compares each domain only with the first member of each existing group, in list order, so a
    /// domain joins the earliest matching group. Each group is then sorted, and its first element
    /// becomes the key for the list of the remaining members, which is empty for a lone domain.
    /// </summary>
    private HashMap<DomainInfo, List<DomainInfo>> GroupDomainsByEquivalence()
    {
      List<List<DomainInfo>> groups = new List<List<DomainInfo>>();
      foreach (DomainInfo domain in this.domains)
      {
        List<DomainInfo> group = null;
        foreach (List<DomainInfo> existingGroup in groups)
        {
          if (domain.IsEquivalentTo(existingGroup[0]))
          {
            group = existingGroup;
            break;
          }
        }
        if (group == null)
        {
          group = new List<DomainInfo>();
          groups.Add(group);
        }
        group.Add(domain);
      }
      HashMap<DomainInfo, List<DomainInfo>> groupsByRepresentative = new HashMap<DomainInfo, List<DomainInfo>>((IEqualityComparer<DomainInfo>) EqualityComparers.ReferenceEqualityComparer<DomainInfo>.Instance);
      foreach (List<DomainInfo> group in groups)
      {
        group.Sort();
        DomainInfo key = group[0];
        group.RemoveAt(0);
        groupsByRepresentative.Add(key, group);
      }
      return groupsByRepresentative;
    }

    /// <summary>
    /// A new array is built on each access, so callers that change it do not affect the next
    /// caller.
    /// </summary>
    public static string[] ForbiddenAttributeNames => new string[2]
    {
      "FID",
      "JOB_VERSION"
    };

    public static string GeomAttributeName => "GEOM";

    /// <summary>
    /// Null or empty input gives DOMAIN, and a name that is blank after trimming gives Domain.
    /// Cutting happens before sanitizing, which is safe because SanitizeForDb replaces each
    /// character with exactly one.
    /// </summary>
    public static string GetTopobaseDomainName(string name)
    {
      if (string.IsNullOrEmpty(name))
        return "DOMAIN";
      name = name.Trim();
      if (name.Length > MAX_DOMAIN_NAME_LENGTH)
      {
        name = name.Substring(0, MAX_DOMAIN_NAME_LENGTH);
        name = name.Trim();
      }
      if (name.Length == 0)
        name = "Domain";
      name = MappingCreator.SanitizeForDb(name);
      return name;
    }

    /// <summary>
    /// Null or empty gives Topic. Otherwise the name is trimmed and cut to MAX_TOPIC_NAME_LENGTH,
    /// and Topic replaces it only if nothing is left.
    /// </summary>
    public static string GetTopobaseTopicName(string name)
    {
      if (string.IsNullOrEmpty(name))
        return "Topic";
      name = name.Trim();
      if (name.Length > MAX_TOPIC_NAME_LENGTH)
      {
        name = name.Substring(0, MAX_TOPIC_NAME_LENGTH);
        name = name.Trim();
      }
      if (name.Length == 0)
        name = "Topic";
      return name;
    }

    /// <summary>
    /// Chooses the compound or normal table limit and delegates.
    /// </summary>
    [DelegationMethod]
    public static string GetTopobaseTableName(
      string name,
      bool isCompoundParent,
      bool isLabelFc)
    {
      return MappingCreator.GetTopobaseTableName(name, isCompoundParent ? MAX_COMPOUND_TABLE_NAME_LENGTH : MAX_TABLE_NAME_LENGTH, isLabelFc);
    }

    /// <summary>
    /// Trims the name, drops a trailing _TBL in any case, reserves four characters when _TBL will
    /// be added back, cuts to the limit, falls back to Table, sanitizes, and prefixes U_ to a name
    /// starting with TB_ in any case. For a label class, Roads_tbl with limit 25 becomes Roads with
    /// limit 21, then Roads_TBL.
    /// </summary>
    public static string GetTopobaseTableName(
      string name,
      int maxNameLength,
      bool isLabelFc)
    {
      if (name == null)
        name = string.Empty;
      else
      {
        name = name.Trim();
        if (name.EndsWith("_TBL", StringComparison.OrdinalIgnoreCase))
        {
          name = name.Substring(0, name.Length - 4);
          name = name.Trim();
        }
      }
      if (isLabelFc)
        maxNameLength -= "_TBL".Length;
      if (name.Length > maxNameLength)
      {
        name = name.Substring(0, maxNameLength);
        name = name.Trim();
      }
      if (name.Length == 0)
      {
        name = "Table";
        if (name.Length > maxNameLength)
          name = name.Substring(0, maxNameLength);
      }
      name = MappingCreator.SanitizeForDb(name);
      // After U_ is added the name no longer starts with TB_, so the body runs at most once; the
      // cut then removes characters from the end.
      while (name.ToUpperInvariant().StartsWith("TB_"))
      {
        name = "U_" + name;
        if (name.Length > maxNameLength)
        {
          name = name.Substring(0, maxNameLength);
          name = name.Trim();
        }
      }
      return isLabelFc ? name + "_TBL" : name;
    }

    public static string GetTopobaseAttributeName(string name)
    {
      if (string.IsNullOrEmpty(name))
        return "ATTRIBUTE";
      name = name.Trim();
      if (name.Length > MAX_ATTRIBUTE_NAME_LENGTH)
      {
        name = name.Substring(0, MAX_ATTRIBUTE_NAME_LENGTH);
        name = name.Trim();
      }
      if (name.Length == 0)
        name = "Attribute";
      name = MappingCreator.SanitizeForDb(name);
      return name;
    }

    /// <summary>
    /// Replaces each character with exactly one. ASCII letters, digits and underscore stay;
    /// accented letters in the second table become the ASCII letter at the same index, so ä becomes
    /// a and ß becomes s; anything else becomes an underscore. A first character that is not an
    /// ASCII letter is overwritten with A, so 3D-Linie becomes AD_Linie.
    /// </summary>
    private static string SanitizeForDb(string name)
    {
      StringBuilder stringBuilder = new StringBuilder();
      foreach (char ch in name)
      {
        if (MappingCreator.GetIndex("ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz01234567890_", ch) >= 0)
        {
          stringBuilder.Append(ch);
        }
        else
        {
          int index = MappingCreator.GetIndex("ÄäËëÏïÖöÜüÁáÉéÍíÓóÚúÀàÈèÌìÒòÙùÂâÊêÎîÔôÛûÃãÑñÕõÅåÆæÇçÐðØøßÞþÝý", ch);
          if (index >= 0)
            stringBuilder.Append("AaEeIiOoUuAaEeIiOoUuAaEeIiOoUuAaEeIiOoUuAaNnOoAaAaCcDdOosTtYy"[index]);
          else
            stringBuilder.Append('_');
        }
      }
      // The name builders above replace empty names with a default before calling here. An empty
      // input would make stringBuilder[0] throw.
      char first = stringBuilder[0];
      if (('A' > first || first > 'Z') && ('a' > first || first > 'z'))
        stringBuilder[0] = 'A';
      return stringBuilder.ToString();
    }

    /// <summary>
    /// Linear search returning the index of the first match, or -1 if the character is absent.
    /// </summary>
    private static int GetIndex(string s, char c)
    {
      for (int index = 0; index < s.Length; ++index)
      {
        if (s[index] == c)
          return index;
      }
      return -1;
    }
  }
}
