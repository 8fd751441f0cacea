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
  /// Builds a default naming plan from a source data model. Names are shortened to per-kind length
  /// limits and cleaned to database-safe characters. Collisions are resolved by priority, then by
  /// parent or number suffixes.
  /// </summary>
  public class MappingCreator
  {
    /// <summary>
    /// Endings that GetSuffixName lifts off before adding a suffix and puts back afterwards, so an
    /// added suffix never lands after them.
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
    /// This is two less than the plain table limit, which leaves room for the "_L" label companion:
    /// 23 + 2 = 25.
    /// </summary>
    private const int MAX_COMPOUND_TABLE_NAME_LENGTH = 23;
    private const int MAX_ATTRIBUTE_NAME_LENGTH = 30;
    private const int MAX_DOMAIN_NAME_LENGTH = 24;

    [DelegationMethod]
    public MappingCreator(IDataModel model) : this(model, (MappingHints) null)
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
      // A null hints argument falls back to default hints, so the rest of the class never checks
      // hints for null.
      this.hints = hints == null ? new MappingHints() : hints;
      foreach (ITopic topic in model.Topics)
        this.CollectTopic((TopicInfo) null, topic);
      foreach (IDomain domain in model.Domains)
        this.CollectDomain((TopicInfo) null, (TableInfo) null, domain);
      // The lists are sorted after collection, so later naming and mapping passes run in a fixed
      // order, whatever order the model enumerated them in.
      this.topics.Sort();
      this.tables.Sort();
      this.domains.Sort();
    }

    /// <summary>
    /// This walks topics depth first. Each nested topic keeps its parent, which later serves as a
    /// name suffix on clashes.
    /// </summary>
    private void CollectTopic(TopicInfo parent, ITopic topic)
    {
      TopicInfo topicInfo = new TopicInfo(parent, topic);
      this.topics.Add(topicInfo);
      foreach (ITopic topic1 in topic.Topics)
        this.CollectTopic(topicInfo, topic1);
      foreach (ITable table in topic.Tables)
        this.CollectTable(topicInfo, (TableInfo) null, table);
      foreach (IDomain domain in topic.Domains)
        this.CollectDomain(topicInfo, (TableInfo) null, domain);
    }

    private void CollectTable(TopicInfo parentTopic, TableInfo parentTable, ITable table)
    {
      TableInfo tableInfo = new TableInfo(parentTopic, parentTable, table);
      this.tables.Add(tableInfo);
      foreach (ITable table1 in table.Tables)
        this.CollectTable(parentTopic, tableInfo, table1);
      foreach (IDomain domain in table.Domains)
        this.CollectDomain(parentTopic, tableInfo, domain);
    }

    private void CollectDomain(TopicInfo parentTopic, TableInfo parentTable, IDomain domain)
    {
      DomainInfo domainInfo = new DomainInfo(parentTopic, parentTable, domain);
      this.domains.Add(domainInfo);
    }

    /// <summary>
    /// The order matters. Topic, table and attribute names are settled first. Domains come last so
    /// they can avoid every table name already handed out.
    /// </summary>
    public Mapping CreateDefaultMapping()
    {
      Mapping mapping = new Mapping();
      mapping.Source.Name = this.sourceName;
      HashSet<string> forbiddenTopicNames = this.hints.GetForbiddenTopicNames();
      this.CreateDefaultTopicMappings(mapping, forbiddenTopicNames);
      HashSet<string> forbiddenTableNames = this.hints.GetForbiddenTableNames();
      HashSet<string> compared = this.CreateDefaultTableMappings(mapping, forbiddenTableNames);
      this.CreateDefaultAttributeMappings(mapping);
      this.CreateDefaultValueMappings(mapping);
      // Domains may not take a name that is a forbidden table name or a name given to a table.
      HashSet<string> forbidden = HashSet<string>.Union(forbiddenTableNames.Comparer, (IEnumerable<string>) forbiddenTableNames, (IEnumerable<string>) compared);
      this.CreateDefaultDomainMappings(mapping, forbidden);
      return mapping;
    }

    /// <summary>
    /// Sources that map to the same target name share one priority queue. The best priority claims
    /// the plain name first.
    /// </summary>
    private HashSet<string> CreateDefaultTopicMappings(
      Mapping mapping,
      HashSet<string> forbidden)
    {
      HashMap<string, PriorityQueue<int, TopicInfo>> prioritiesByName = new HashMap<string, PriorityQueue<int, TopicInfo>>((IEqualityComparer<string>) StringComparer.InvariantCulture);
      foreach (TopicInfo topic in this.topics)
      {
        TopicInfo info = topic;
        int p;
        string key = this.GetTopobaseName(info, out p);
        PriorityQueue<int, TopicInfo> priorityQueue;
        if (!prioritiesByName.TryGetValue(key, out priorityQueue))
        {
          priorityQueue = new PriorityQueue<int, TopicInfo>((IComparer<int>) Comparers.Int32Comparer.Instance);
          prioritiesByName.Add(key, priorityQueue);
        }
        priorityQueue.Add(p, info);
      }
      HashSet<string> returnValue = new HashSet<string>((IEqualityComparer<string>) StringComparer.InvariantCulture);
      HashMap<TopicInfo, string> hashMap = new HashMap<TopicInfo, string>((IEqualityComparer<TopicInfo>) EqualityComparers.ReferenceEqualityComparer<TopicInfo>.Instance);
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
          // The plain name is used when it is unique or the priority is above zero. Otherwise, on
          // a clash, a root topic gets a number and a nested topic gets its parent topic's name as
          // a suffix.
          string baseName = count <= 1 || nextPriority > 0 ? keyValuePair.Key : (nextValue.Parent == null ? this.GetSequenceName(keyValuePair.Key, 127, sequenceIndex++) : this.GetSuffixName(keyValuePair.Key, nextValue.Parent.Topic.Name, 127, 2));
          string str1 = baseName;
          // Put returns false when the name is already taken, which forces a new number. Priority
          // int.MaxValue skips that check and keeps a duplicate name, though forbidden names are
          // still always avoided.
          while (forbidden.Contains(str1) || !returnValue.Put(str1) && nextPriority < int.MaxValue)
            str1 = this.GetSequenceName(baseName, 127, sequenceIndex++);
          hashMap.Add(nextValue, str1);
        }
      }
      this.CreateTopicMappings(mapping, hashMap);
      return returnValue;
    }

    /// <summary>
    /// Returns every table name assigned, including "_L" companions, so that domain naming can
    /// avoid them.
    /// </summary>
    private HashSet<string> CreateDefaultTableMappings(
      Mapping mapping,
      HashSet<string> forbidden)
    {
      HashMap<string, PriorityQueue<int, TableInfo>> prioritiesByName = new HashMap<string, PriorityQueue<int, TableInfo>>((IEqualityComparer<string>) StringComparer.InvariantCultureIgnoreCase);
      HashMap<ITable, TableInfo> hashMap1 = new HashMap<ITable, TableInfo>((IEqualityComparer<ITable>) EqualityComparers.ReferenceEqualityComparer<ITable>.Instance);
      foreach (TableInfo table in this.tables)
      {
        // A child of a multi-line or multi-surface label parent gets no name of its own. It is
        // keyed by the parent table and later receives the parent's name plus "_L".
        IAttribute primaryGeometry = table.ParentTable == null ? (IAttribute) null : this.GetPrimaryGeometry(table.ParentTable);
        if (primaryGeometry != null && (primaryGeometry.Type == FeatureClassType.MultiLineLabelFC || primaryGeometry.Type == FeatureClassType.MultiSurfaceLabelFC))
          hashMap1.Add(table.ParentTable.Table, table);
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
      HashMap<TableInfo, string> hashMap2 = new HashMap<TableInfo, string>((IEqualityComparer<TableInfo>) EqualityComparers.ReferenceEqualityComparer<TableInfo>.Instance);
      HashMap<OrderedPair<string>, string> hashMap3 = new HashMap<OrderedPair<string>, string>((IEqualityComparer<OrderedPair<string>>) new EqualityComparers.OrderedPairEqualityComparer<string>((IEqualityComparer<string>) StringComparer.InvariantCulture));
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
          bool flag1 = primaryGeometry != null && (primaryGeometry.Type == FeatureClassType.MultiSurfaceLabelFC || primaryGeometry.Type == FeatureClassType.MultiLineLabelFC);
          // A compound parent needs space for the "_L" that its label child appends.
          int maxLength = flag1 ? MAX_COMPOUND_TABLE_NAME_LENGTH : 25;
          string str;
          string name;
          // When the hints give a table a parent and a label, tables with the same topic and
          // parent share one name. The first such table decides the name, and hashMap3 hands it to
          // the rest.
          bool flag2 = this.hints.GetParentAndLabel(nextValue, out str, out name) && name != null;
          string label = (string) null;
          if (flag2)
          {
            if (!hashMap3.TryGetValue(new OrderedPair<string>(nextValue.ParentTopic.Topic.Name, str), out label))
              label = (string) null;
          }
          if (label == null)
          {
            // Label tables keep the plain key. On a clash, other tables with priority 0 or less
            // take the parent table's name, or else the topic's name, as a suffix.
            string baseName = count <= 1 || flag2 || nextPriority > 0 ? keyValuePair.Key : (nextValue.ParentTable == null ? this.GetSuffixName(keyValuePair.Key, nextValue.ParentTopic.Topic.Name, maxLength, 2) : this.GetSuffixName(keyValuePair.Key, nextValue.ParentTable.Table.Name, maxLength, 2));
            baseName = MappingCreator.GetTopobaseTableName(baseName, flag1, flag2);
            label = baseName;
            string str3 = flag1 ? string.Format("{0}_L", (object) label) : (string) null;
            // A compound parent must find a name where both the name and name + "_L" are free. The
            // companion is reserved here through Put. The main name is reserved only after the
            // loop ends.
            while (forbidden.Contains(label) || returnValue.Contains(label) && nextPriority < int.MaxValue || flag1 && (forbidden.Contains(str3) || !returnValue.Put(str3) && nextPriority < int.MaxValue))
            {
              label = this.GetSequenceName(baseName, maxLength, sequenceIndex++);
              if (flag1)
                str3 = string.Format("{0}_L", (object) label);
            }
            returnValue.Put(label);
            if (flag2)
            {
              OrderedPair<string> key = new OrderedPair<string>(nextValue.ParentTopic.Topic.Name, str);
              hashMap3.Add(key, label);
            }
          }
          hashMap2.Add(nextValue, label);
          if (flag1)
            hashMap2.Add(hashMap1[nextValue.Table], string.Format("{0}_L", (object) label));
        }
      }
      this.CreateTableMappings(mapping, hashMap2);
      return returnValue;
    }

    /// <summary>
    /// Attribute names are unique per table only, so the forbidden set is rebuilt for each table.
    /// </summary>
    private void CreateDefaultAttributeMappings(Mapping mapping)
    {
      foreach (TableInfo info in this.tables)
      {
        HashSet<string> forbiddenAttributeNames = this.hints.GetForbiddenAttributeNames(info);
        foreach (string forbiddenAttributeName in MappingCreator.ForbiddenAttributeNames)
          forbiddenAttributeNames.Add(forbiddenAttributeName);
        IAttribute geometry = this.GetPrimaryGeometry(info);
        // The primary geometry is always mapped to GEOM. If GEOM is already forbidden, the
        // geometry attribute falls back to normal naming below.
        if (geometry != null && forbiddenAttributeNames.Put(MappingCreator.GeomAttributeName))
          this.CreateAttributeMapping(mapping, info, geometry, MappingCreator.GeomAttributeName);
        else
          geometry = (IAttribute) null;
        HashMap<string, PriorityQueue<int, IAttribute>> priorities = new HashMap<string, PriorityQueue<int, IAttribute>>((IEqualityComparer<string>) StringComparer.InvariantCultureIgnoreCase);
        foreach (IAttribute attribute in info.Table.Attributes)
        {
          // Skips the attribute that was already mapped to GEOM, comparing exact source names.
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
          int sequenceIndex = 1;
          while (priorityQueue.Count != 0)
          {
            IAttribute nextValue = priorityQueue.NextValue;
            priorityQueue.RemoveBest();
            // sequenceIndex keeps counting across one name group, so a second clash on "NAME"
            // moves on to "NAME_2" rather than trying "NAME_1" again.
            while (!forbiddenAttributeNames.Put(tbName))
              tbName = this.GetSequenceName(keyValuePair.Key, 30, sequenceIndex++);
            this.CreateAttributeMapping(mapping, info, nextValue, tbName);
          }
        }
      }
    }

    /// <summary>
    /// Value mappings come straight from the hints. Missing topic and table entries are created so
    /// that the values have a home.
    /// </summary>
    private void CreateDefaultValueMappings(Mapping mapping)
    {
      foreach (TableInfo info in this.tables)
      {
        ICollection<KeyValuePair<string, string>> values = this.hints.GetValues(info);
        if (values.Count != 0)
        {
          string name1 = info.ParentTopic.Topic.Name;
          TopicMapping topic;
          if (!mapping.TryGetValue(name1, out topic))
          {
            topic = new TopicMapping(name1, (string) null);
            mapping.Add(topic);
          }
          string name2 = info.Table.Name;
          TableMapping table;
          if (!topic.TryGetValue(name2, out table))
          {
            table = new TableMapping(name2, (string) null);
            topic.Add(table);
          }
          foreach (KeyValuePair<string, string> keyValuePair in (IEnumerable<KeyValuePair<string, string>>) values)
          {
            ValueMapping mapping1 = new ValueMapping(keyValuePair.Key, keyValuePair.Value);
            table.Add(mapping1);
          }
        }
      }
    }

    private HashSet<string> CreateDefaultDomainMappings(
      Mapping mapping,
      HashSet<string> forbidden)
    {
      // Only one representative of each equivalence group is named. The other members take its
      // name afterwards, at the end of this method.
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
      HashMap<DomainInfo, string> hashMap = new HashMap<DomainInfo, string>((IEqualityComparer<DomainInfo>) EqualityComparers.ReferenceEqualityComparer<DomainInfo>.Instance);
      foreach (KeyValuePair<string, PriorityQueue<int, DomainInfo>> keyValuePair in prioritiesByName)
      {
        PriorityQueue<int, DomainInfo> priorityQueue = keyValuePair.Value;
        while (priorityQueue.Count != 0)
        {
          int nextPriority = priorityQueue.NextPriority;
          DomainInfo nextValue = priorityQueue.NextValue;
          priorityQueue.RemoveBest();
          int sequenceIndex = 1;
          // Same rule as for tables. A clash falls back to the parent table, then the parent
          // topic, and a domain with neither parent gets a number.
          string baseName = keyValuePair.Value.Count <= 1 || nextPriority > 0 ? keyValuePair.Key : (nextValue.ParentTable == null ? (nextValue.ParentTopic == null ? this.GetSequenceName(keyValuePair.Key, 24, sequenceIndex++) : this.GetSuffixName(keyValuePair.Key, nextValue.ParentTopic.Topic.Name, 24, 2)) : this.GetSuffixName(keyValuePair.Key, nextValue.ParentTable.Table.Name, 24, 2));
          string str1 = baseName;
          while (forbidden.Contains(str1) || !returnValue.Put(str1) && nextPriority < int.MaxValue)
            str1 = this.GetSequenceName(baseName, 24, sequenceIndex++);
          hashMap.Add(nextValue, str1);
        }
      }
      foreach (KeyValuePair<DomainInfo, List<DomainInfo>> keyValuePair in equivalentLists)
      {
        string str = hashMap[keyValuePair.Key];
        foreach (DomainInfo domainInfo in keyValuePair.Value)
          hashMap.Add(domainInfo, str);
      }
      this.CreateDomainMappings(mapping, hashMap);
      return returnValue;
    }

    /// <summary>
    /// The plan only records names that change. An entry whose name stays the same is cleared, and
    /// it is removed once it carries nothing else.
    /// </summary>
    private void CreateTopicMappings(Mapping mapping, HashMap<TopicInfo, string> map)
    {
      foreach (TopicInfo topic in this.topics)
      {
        string name = topic.Topic.Name;
        string str = map[topic];
        bool flag = StringComparer.InvariantCulture.Equals(name, str);
        TopicMapping topicMapping;
        if (mapping.TryGetValue(name, out topicMapping))
        {
          topicMapping.TopobaseName = flag ? (string) null : str;
          if (topicMapping.IsNullMapping)
            mapping.RemoveTopic(topicMapping.OriginalName);
        }
        else if (!flag)
          mapping.Add(new TopicMapping(name, str));
      }
    }

    private void CreateTableMappings(Mapping mapping, HashMap<TableInfo, string> map)
    {
      foreach (TableInfo table in this.tables)
      {
        string name1 = table.Table.Name;
        string str1 = map[table];
        bool flag1 = StringComparer.InvariantCulture.Equals(name1, str1);
        // A table with hint parent and label data keeps its entry even if its name is unchanged,
        // so that the data is not lost.
        bool flag2 = this.hints.GetParentAndLabel(table, out string str2, out string str3);
        string name2 = table.ParentTopic.Topic.Name;
        TopicMapping topic;
        if (!mapping.TryGetValue(name2, out topic))
        {
          if (flag1 && !flag2)
            continue;
          topic = new TopicMapping(name2, (string) null);
          mapping.Add(topic);
        }
        TableMapping table1;
        if (topic.TryGetValue(name1, out table1))
        {
          table1.TopobaseName = flag1 ? (string) null : str1;
          if (flag2)
          {
            table1.ExplicitParentName = str2;
            table1.LabelAttributeName = str3;
          }
          if (table1.IsNullMapping)
            topic.RemoveTable(table1.OriginalName);
        }
        else if (!flag1 || flag2)
        {
          table1 = new TableMapping(name1, flag1 ? (string) null : str1);
          if (flag2)
          {
            table1.ExplicitParentName = str2;
            table1.LabelAttributeName = str3;
          }
          topic.Add(table1);
        }
        if (topic.IsNullMapping)
          mapping.RemoveTopic(topic.OriginalName);
      }
    }

    /// <summary>
    /// This only adds an entry when the name changes or a valid default value exists. Tables and
    /// topics that end up empty are pruned afterwards.
    /// </summary>
    private void CreateAttributeMapping(
      Mapping mapping,
      TableInfo info,
      IAttribute attribute,
      string tbName)
    {
      bool flag = StringComparer.InvariantCulture.Equals(attribute.Name, tbName);
      string defaultValue = this.hints.GetDefaultValue(info, attribute);
      // A default from the hints that the attribute rejects is dropped rather than stored.
      if (!attribute.ValidateDefaultValue(ref defaultValue))
        defaultValue = (string) null;
      string name1 = info.ParentTopic.Topic.Name;
      TopicMapping topic;
      if (!mapping.TryGetValue(name1, out topic))
      {
        if (flag && defaultValue == null)
          return;
        topic = new TopicMapping(name1, (string) null);
        mapping.Add(topic);
      }
      string name2 = info.Table.Name;
      TableMapping table;
      if (!topic.TryGetValue(name2, out table))
      {
        if (flag && defaultValue == null)
          return;
        table = new TableMapping(name2, (string) null);
        topic.Add(table);
      }
      AttributeMapping attributeMapping;
      if (table.TryGetValue(attribute.Name, out attributeMapping))
      {
        attributeMapping.TopobaseName = flag ? (string) null : tbName;
        attributeMapping.DefaultValue = defaultValue;
        if (attributeMapping.IsNullMapping)
          table.RemoveAttribute(attributeMapping.OriginalName);
      }
      else if (!flag || defaultValue != null)
      {
        attributeMapping = new AttributeMapping(attribute.Name, tbName);
        attributeMapping.DefaultValue = defaultValue;
        table.Add(attributeMapping);
      }
      if (!table.IsNullMapping)
        return;
      topic.RemoveTable(table.OriginalName);
      if (!topic.IsNullMapping)
        return;
      mapping.RemoveTopic(topic.OriginalName);
    }

    /// <summary>
    /// A domain's entry sits at model, topic or table level, matching where it was collected.
    /// </summary>
    private void CreateDomainMappings(Mapping mapping, HashMap<DomainInfo, string> map)
    {
      foreach (DomainInfo domain in this.domains)
      {
        string str1 = domain.Domain.Name;
        string str2 = map[domain];
        bool flag = StringComparer.InvariantCulture.Equals(str1, str2);
        DomainMapping domainMapping1;
        if (domain.ParentTopic == null)
        {
          if (mapping.TryGetValue(str1, out domainMapping1))
          {
            domainMapping1.TopobaseName = flag ? (string) null : str2;
            if (domainMapping1.IsNullMapping)
              mapping.RemoveDomain(domainMapping1.OriginalName);
          }
          else if (!flag)
            mapping.Add(new DomainMapping(str1, str2));
        }
        else
        {
          string name = domain.ParentTopic.Topic.Name;
          TopicMapping topic;
          if (!mapping.TryGetValue(name, out topic))
          {
            if (flag)
              continue;
            topic = new TopicMapping(name, (string) null);
            mapping.Add(topic);
          }
          if (domain.ParentTable == null)
          {
            if (topic.TryGetValue(str1, out domainMapping1))
            {
              domainMapping1.TopobaseName = flag ? (string) null : str2;
              if (domainMapping1.IsNullMapping)
                topic.RemoveDomain(domainMapping1.OriginalName);
            }
            else if (!flag)
              topic.Add(new DomainMapping(str1, str2));
            if (topic.IsNullMapping)
              mapping.RemoveTopic(topic.OriginalName);
          }
          else
          {
            string name2 = domain.ParentTable.Table.Name;
            TableMapping table;
            if (!topic.TryGetValue(name2, out table))
            {
              if (flag)
                continue;
              table = new TableMapping(name2, (string) null);
              topic.Add(table);
            }
            if (table.TryGetValue(str1, out domainMapping1))
            {
              domainMapping1.TopobaseName = flag ? (string) null : str2;
              if (domainMapping1.IsNullMapping)
                table.RemoveDomain(domainMapping1.OriginalName);
            }
            else if (!flag)
              table.Add(new DomainMapping(str1, str2));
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
    /// Picks the attribute whose target name equals GEOM, ignoring case. The highest priority wins,
    /// and on a tie the first one found is kept. Returns null when no attribute maps to GEOM.
    /// </summary>
    private IAttribute GetPrimaryGeometry(TableInfo info)
    {
      for (int index = 0; index < 2; ++index)
      {
        IAttribute attribute1 = (IAttribute) null;
        int num = int.MinValue;
        foreach (IAttribute attribute2 in info.Table.Attributes)
        {
          int priority;
          string topobaseAttributeName = this.GetTopobaseName(info, attribute2, out priority);
          if (StringComparer.InvariantCultureIgnoreCase.Equals(topobaseAttributeName, MappingCreator.GeomAttributeName) && (attribute1 == null || priority > num))
          {
            attribute1 = attribute2;
            num = priority;
          }
        }
        if (attribute1 != null)
          return attribute1;
      }
      return (IAttribute) null;
    }

    private string GetTopobaseName(TopicInfo topic, out int priority) => MappingCreator.GetTopobaseTopicName(this.hints.GetTopicName(topic, out priority));

    private string GetTopobaseName(TableInfo info, out int priority)
    {
      // Label and compound checks change the length limit and the "_TBL" ending, so the raw hint
      // name alone is not enough here.
      IAttribute primaryGeometry = this.GetPrimaryGeometry(info);
      bool flag1 = primaryGeometry != null && (primaryGeometry.Type == FeatureClassType.MultiSurfaceLabelFC || primaryGeometry.Type == FeatureClassType.MultiLineLabelFC);
      string tableName = this.hints.GetTableName(info, out priority);
      string parentName;
      string labelAttributeName;
      bool flag2 = this.hints.GetParentAndLabel(info, out parentName, out labelAttributeName) && !string.IsNullOrEmpty(labelAttributeName);
      return MappingCreator.GetTopobaseTableName(tableName, flag1, flag2);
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
    /// The minimum suffix length is the number of digits, so the sequence number itself is never
    /// cut. Only the prefix gets shorter.
    /// </summary>
    private string GetSequenceName(string baseName, int maxLength, int sequenceIndex)
    {
      string str = sequenceIndex.ToString((IFormatProvider) CultureInfo.InvariantCulture);
      return this.GetSuffixName(baseName, str, maxLength, str.Length);
    }

    /// <summary>
    /// Joins prefix and suffix with "_" within maxLength. The suffix shrinks first, but never below
    /// minSuffixLength, and then the prefix is cut. For a 22-character prefix, the suffix "Topic"
    /// and a limit of 25, the suffix becomes "To" and the result has 25 characters.
    /// </summary>
    private string GetSuffixName(
      string prefix,
      string suffix,
      int maxLength,
      int minSuffixLength)
    {
      string str = string.Empty;
      for (int index = 0; index < MappingCreator.specialEndings.Length; ++index)
      {
        if (prefix.EndsWith(MappingCreator.specialEndings[index], StringComparison.InvariantCultureIgnoreCase))
        {
          str = MappingCreator.specialEndings[index];
          prefix = prefix.Substring(0, prefix.Length - str.Length);
          maxLength -= str.Length;
          break;
        }
      }
      // This is the room left for the prefix once "_" and the whole suffix fit. A prefix within it
      // is used uncut.
      int num = maxLength - suffix.Length - 1;
      if (prefix.Length > num)
      {
        int maxValue = Math.Max(minSuffixLength, maxLength - prefix.Length - 1);
        if (suffix.Length > maxValue)
          suffix = suffix.Substring(0, maxValue);
        int length = maxLength - suffix.Length - 1;
        if (prefix.Length > length)
        {
          prefix = prefix.Substring(0, length);
          prefix = prefix.Trim();
        }
      }
      // No extra "_" is added after a prefix that already ends with one, so "A_" plus "2" gives
      // "A_2".
      return prefix.EndsWith("_") ? string.Format("{0}{1}{2}", (object) prefix, (object) suffix, (object) str) : string.Format("{0}_{1}{2}", (object) prefix, (object) suffix, (object) str);
    }

    /// <summary>
    /// Groups domains by IsEquivalentTo against each group's first member. After sorting, the
    /// smallest member becomes the key and the remaining members become the value list, which may
    /// be empty.
    /// </summary>
    private HashMap<DomainInfo, List<DomainInfo>> GroupDomainsByEquivalence()
    {
      List<List<DomainInfo>> domainInfoListList = new List<List<DomainInfo>>();
      foreach (DomainInfo domain1 in this.domains)
      {
        List<DomainInfo> domainInfoList = (List<DomainInfo>) null;
        foreach (List<DomainInfo> domainInfo in domainInfoListList)
        {
          if (domain1.IsEquivalentTo(domainInfo[0]))
          {
            domainInfoList = domainInfo;
            break;
          }
        }
        if (domainInfoList == null)
        {
          domainInfoList = new List<DomainInfo>();
          domainInfoListList.Add(domainInfoList);
        }
        domainInfoList.Add(domain1);
      }
      HashMap<DomainInfo, List<DomainInfo>> hashMap = new HashMap<DomainInfo, List<DomainInfo>>((IEqualityComparer<DomainInfo>) EqualityComparers.ReferenceEqualityComparer<DomainInfo>.Instance);
      foreach (List<DomainInfo> domainInfoList in domainInfoListList)
      {
        domainInfoList.Sort();
        DomainInfo key = domainInfoList[0];
        domainInfoList.RemoveAt(0);
        hashMap.Add(key, domainInfoList);
      }
      return hashMap;
    }

    public static string[] ForbiddenAttributeNames => new string[2]
    {
      "FID",
      "JOB_VERSION"
    };

    public static string GeomAttributeName => "GEOM";

    /// <summary>
    /// The result is never empty. Empty input gives "DOMAIN", and a name that is blank after
    /// trimming gives "Domain" before cleaning.
    /// </summary>
    public static string GetTopobaseDomainName(string name)
    {
      if (string.IsNullOrEmpty(name))
        return "DOMAIN";
      name = name.Trim();
      if (name.Length > 24)
      {
        name = name.Substring(0, 24);
        name = name.Trim();
      }
      if (name.Length == 0)
        name = "Domain";
      name = MappingCreator.SanitizeForDb(name);
      return name;
    }

    /// <summary>
    /// Topic names are only trimmed and cut to 127 characters. Unlike the other kinds, they are not
    /// cleaned of characters.
    /// </summary>
    public static string GetTopobaseTopicName(string name)
    {
      if (string.IsNullOrEmpty(name))
        return "Topic";
      name = name.Trim();
      if (name.Length > 127)
      {
        name = name.Substring(0, 127);
        name = name.Trim();
      }
      if (name.Length == 0)
        name = "Topic";
      return name;
    }

    [DelegationMethod]
    public static string GetTopobaseTableName(
      string name,
      bool isCompoundParent,
      bool isLabelFc)
    {
      return MappingCreator.GetTopobaseTableName(name, isCompoundParent ? MAX_COMPOUND_TABLE_NAME_LENGTH : 25, isLabelFc);
    }

    /// <summary>
    /// Any existing "_TBL" ending is removed first. For a label table, 4 characters are then
    /// reserved and "_TBL" is added back at the end, so the result still fits maxNameLength.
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
      // A name may not begin with "TB_" in any case. "U_" is put in front, and the loop repeats in
      // case cutting the name brings the prefix back, for example "tb_x" becomes "U_tb_x".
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
      if (name.Length > 30)
      {
        name = name.Substring(0, 30);
        name = name.Trim();
      }
      if (name.Length == 0)
        name = "Attribute";
      name = MappingCreator.SanitizeForDb(name);
      return name;
    }

    /// <summary>
    /// Keeps ASCII letters, digits and "_", maps listed accented letters to plain letters, and
    /// turns everything else into "_". The input must be non-empty, which the callers' fallbacks
    /// ensure.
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
      // A name must start with a letter. A leading digit or "_" is replaced by 'A', so "1abc"
      // becomes "Aabc".
      char ch1 = stringBuilder[0];
      if (('A' > ch1 || ch1 > 'Z') && ('a' > ch1 || ch1 > 'z'))
        stringBuilder[0] = 'A';
      return stringBuilder.ToString();
    }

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
